/*
 * Provides ItemInventoryTransaction lists by item, invoice or work order id, plus an item query
 * bounded by a start and an end DateTime.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System;
    using System.Collections.Generic;

    using Lorrania.BusinessObjects;

    public interface IItemInventoryTransactionDao : IBaseDao<ItemInventoryTransaction>
    {
        List<ItemInventoryTransaction> FindByDatesAndItemId(int id, DateTime start, DateTime end);

        List<ItemInventoryTransaction> FindByInvoiceId(int id);

        List<ItemInventoryTransaction> FindByItemId(int id);

        List<ItemInventoryTransaction> FindByWorkOrderId(int id);
    }
}
