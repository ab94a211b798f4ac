/*
 * Manager for ItemInventory entities whose constructor binds Dao to IItemInventoryDao and whose
 * one query looks up inventory by item ID.
 */
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class ItemInventoryManager : BaseManager<ItemInventory>,  IItemInventoryManager
    {

        #region IItemInventoryManager Members

        public ItemInventoryManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IItemInventoryDao>();
        }

        /// <summary>
        /// Returns a single ItemInventory rather than a list, exactly as the DAO yields it.
        /// </summary>
        public ItemInventory FindByItemId(int id)
        {
            IItemInventoryDao dao = (IItemInventoryDao)Dao;
            return dao.FindByItemId(id);
        }

        #endregion
    }
}
