/*
 * Data-access contract for PurchaseOrderReceivingLine, listing lines by receiving id, or by item
 * id within a from and to date.
 */
using System;
using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.PurchaseOrders.Dao
{
    public interface IPurchaseOrderReceivingLineDao : IBaseDao<PurchaseOrderReceivingLine>
    {
        List<PurchaseOrderReceivingLine> FindByPurchaseOrderReceivingId(int id);
        List<PurchaseOrderReceivingLine> FindByDatesAndItemId(int itemId, DateTime fromDate, DateTime toDate);
    }
}
