/*
 * Forwards ItemInventoryLocation queries and the default-location reset to the
 * IItemInventoryLocationDao held in the inherited Dao. Each method casts Dao and passes its
 * arguments through unchanged, so empty results and any exception come straight from the DAO. The
 * finders return lists or single records exactly as the DAO produces them.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class ItemInventoryLocationManager : BaseManager<ItemInventoryLocation>, IItemInventoryLocationManager
    {
        public ItemInventoryLocationManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IItemInventoryLocationDao>();
        }

        public List<ItemInventoryLocation> FindByItemId(int id)
        {
            List<ItemInventoryLocation> result = null;
            IItemInventoryLocationDao dao = (IItemInventoryLocationDao)this.Dao;
            result = dao.FindByItemId(id);

            return result;
        }

        /// <summary>
        /// Passes lotNumber as given, with no trimming and no null or empty check.
        /// </summary>
        public List<ItemInventoryLocation> FindByItemIdAndLotNumber(int itemId, string lotNumber)
        {
            List<ItemInventoryLocation> result = null;
            IItemInventoryLocationDao dao = (IItemInventoryLocationDao)this.Dao;
            result = dao.FindByItemIdAndLotNumber(itemId, lotNumber);

            return result;
        }

        /// <summary>
        /// Returns the single record that the DAO yields for the item id.
        /// </summary>
        public ItemInventoryLocation FindDefaultByItemId(int id)
        {
            ItemInventoryLocation result = null;
            IItemInventoryLocationDao dao = (IItemInventoryLocationDao)this.Dao;
            result = dao.FindDefaultByItemId(id);

            return result;
        }

        public ItemInventoryLocation FindDefaultReceivingByItemId(int id)
        {
            ItemInventoryLocation result = null;
            IItemInventoryLocationDao dao = (IItemInventoryLocationDao)this.Dao;
            result = dao.FindDefaultReceivingByItemId(id);

            return result;
        }

        /// <summary>
        /// Changes stored data rather than reading it. The ids go in the order id, itemId, and both
        /// are ints, so swapping them compiles but targets other rows.
        /// </summary>
        public void ClearDefaultLocation(int id, int itemId)
        {
            IItemInventoryLocationDao dao = (IItemInventoryLocationDao)this.Dao;
            dao.ClearDefaultLocation(id, itemId);
        }

        public List<ItemInventoryLocation> FindByLocationId(int id)
        {
            IItemInventoryLocationDao dao = (IItemInventoryLocationDao)this.Dao;
            return dao.FindByLocationId(id);
        }
    }
}
