/*
 * Extends IBaseManager for ItemInventoryLocation with list lookups by item id, item plus lot
 * number, or location id, and two single-result default lookups by item id.
 */
using System;
using System.Collections.Generic;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IItemInventoryLocationManager : IBaseManager<ItemInventoryLocation>
    {
        List<ItemInventoryLocation> FindByItemId(Int32 id);
        List<ItemInventoryLocation> FindByItemIdAndLotNumber(Int32 itemId, String lotNumber);
        ItemInventoryLocation FindDefaultByItemId(Int32 id);
        ItemInventoryLocation FindDefaultReceivingByItemId(Int32 id);
        /// <summary>
        /// Returns nothing, so the caller gets no outcome back. The first argument is an id and the
        /// second is the item id.
        /// </summary>
        void ClearDefaultLocation(Int32 id, Int32 itemId);
        List<ItemInventoryLocation> FindByLocationId(Int32 id);
    }
}
