/*
 * Extends IBaseManager for ItemInventoryTransaction with list lookups by item, invoice or work
 * order id, and one lookup by item id within a date range.
 */
using System;
using System.Collections.Generic;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IItemInventoryTransactionManager : IBaseManager<ItemInventoryTransaction>
    {
        /// <summary>
        /// The arguments go id, then start, then end.
        /// </summary>
        List<ItemInventoryTransaction> FindByDatesAndItemId(Int32 id, DateTime start, DateTime end);
        List<ItemInventoryTransaction> FindByInvoiceId(Int32 id);
        List<ItemInventoryTransaction> FindByItemId(Int32 id);
        List<ItemInventoryTransaction> FindByWorkOrderId(Int32 id);
    }
}
