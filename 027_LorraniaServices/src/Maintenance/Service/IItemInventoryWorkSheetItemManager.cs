/*
 * Extends IBaseManager for ItemInventoryWorkSheetItem with list lookups by worksheet id and by
 * item id, each taking one Int32.
 */
using System;
using System.Collections.Generic;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IItemInventoryWorkSheetItemManager : IBaseManager<ItemInventoryWorkSheetItem>
    {
        List<ItemInventoryWorkSheetItem> FindByItemInventoryWorkSheetId(Int32 id);
        List<ItemInventoryWorkSheetItem> FindByItemId(Int32 id);
    }
}
