/*
 * Data-access contract for PurchaseRFQ, adding a search whose filters arrive bundled in a
 * PurchaseRFQMainSearchCriteria object.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.PurchaseOrdersParameters;

namespace Lorrania.Persistence.PurchaseOrders.Dao
{
    public interface IPurchaseRFQDao : IBaseDao<PurchaseRFQ>
    {
        List<PurchaseRFQ> FindByCriteria(PurchaseRFQMainSearchCriteria criteria);
    }
}
