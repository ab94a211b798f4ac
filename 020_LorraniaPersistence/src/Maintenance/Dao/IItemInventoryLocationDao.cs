/*
 * Provides inventory location queries by item, by item and lot number, or by location, plus
 * default and default-receiving lookups that each return one record.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System.Collections.Generic;

    using Lorrania.BusinessObjects;

    public interface IItemInventoryLocationDao : IBaseDao<ItemInventoryLocation>
    {
        List<ItemInventoryLocation> FindByItemId(int id);

        List<ItemInventoryLocation> FindByItemIdAndLotNumber(int itemId, string lotNumber);

        ItemInventoryLocation FindDefaultByItemId(int id);

        ItemInventoryLocation FindDefaultReceivingByItemId(int id);

        /// <summary>
        /// Takes two ints, id and itemId, and returns nothing, so callers get no count of changed
        /// rows.
        /// </summary>
        void ClearDefaultLocation(int id, int itemId);

        List<ItemInventoryLocation> FindByLocationId(int id);
    }
}
