/*
 * Data-access contract for PurchaseOrderRequest, adding one search that takes all its filters in a
 * PurchaseOrderRequestSearchCriteria object.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.PurchaseOrdersParameters;

namespace Lorrania.Persistence.PurchaseOrders.Dao
{
    public interface IPurchaseOrderRequestDao : IBaseDao<PurchaseOrderRequest>
    {
        List<PurchaseOrderRequest> FindByCriteria(PurchaseOrderRequestSearchCriteria criteria);
    }
}
