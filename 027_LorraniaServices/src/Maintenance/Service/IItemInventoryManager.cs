/*
 * Extends IBaseManager for ItemInventory with one lookup by item id that returns a single record.
 */
using System;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IItemInventoryManager : IBaseManager<ItemInventory>
    {
        ItemInventory FindByItemId(Int32 id);
    }
}
