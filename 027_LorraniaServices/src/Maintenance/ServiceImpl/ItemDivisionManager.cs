/*
 * Manager for ItemDivision records. The constructor binds the inherited Dao to the
 * IItemDivisionDao from the DaoFactory singleton, and FindByItemId delegates to it.
 */
namespace Lorrania.Services.Maintenance.ServiceImpl
{
    using System.Collections.Generic;
    using Lorrania.BusinessObjects;
    using Lorrania.Persistence.WorkOrders;
    using Lorrania.Persistence.Maintenance;
    using Lorrania.Services.Maintenance.Service;
    using Lorrania.Services.WorkOrders.Service;
    using Lorrania.Persistence.Maintenance.Dao;

    public class ItemDivisionManager : BaseManager<ItemDivision>, IItemDivisionManager
    {
        #region Constructors
        public ItemDivisionManager()
            : base()
        {
            this.Dao = Persistence.DaoFactory.GetInstance().GetDao<IItemDivisionDao>();
        }
        #endregion

        #region ItemDivision Logic
        /// <summary>
        /// Returns whatever list IItemDivisionDao.FindByItemId yields for the item id, with no
        /// filtering or checks here.
        /// </summary>
        public List<ItemDivision> FindByItemId(int id)
        {
            List<ItemDivision> itemDiv = null;
            var dao = (IItemDivisionDao)this.Dao;
            itemDiv = dao.FindByItemId(id);

            return itemDiv;
        }
        #endregion
    }
}
