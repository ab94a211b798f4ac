/*
 * Looks up ItemInventoryWorkSheetItem records for the maintenance area. The constructor stores the
 * factory's IItemInventoryWorkSheetItemDao in Dao, and both finders cast it back and return the
 * DAO's list.
 */
using System.Collections.Generic;
using Lorrania.Services.Maintenance.Service;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class ItemInventoryWorkSheetItemManager : BaseManager<ItemInventoryWorkSheetItem>, IItemInventoryWorkSheetItemManager
    {
        public ItemInventoryWorkSheetItemManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IItemInventoryWorkSheetItemDao>();
        }
        /// <summary>
        /// Returns the items that belong to one worksheet. The id passes through unchanged, and the
        /// DAO handles unknown ids.
        /// </summary>
        public List<ItemInventoryWorkSheetItem> FindByItemInventoryWorkSheetId(int id)
        {
            List<ItemInventoryWorkSheetItem> lstResults = null;
            IItemInventoryWorkSheetItemDao dao = (IItemInventoryWorkSheetItemDao)this.Dao;
            lstResults = dao.FindByItemInventoryWorkSheetId(id);
            return lstResults;
        }
        /// <summary>
        /// Here the same int parameter name holds an item id rather than a worksheet id, and the
        /// DAO selects the rows for it.
        /// </summary>
        public List<ItemInventoryWorkSheetItem> FindByItemId(int id)
        {
            List<ItemInventoryWorkSheetItem> lstResults = null;
            IItemInventoryWorkSheetItemDao dao = (IItemInventoryWorkSheetItemDao)this.Dao;
            lstResults = dao.FindByItemId(id);
            return lstResults;
        }     
    }
}
