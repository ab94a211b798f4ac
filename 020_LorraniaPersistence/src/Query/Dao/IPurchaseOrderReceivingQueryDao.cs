/*
 * Query contract for PurchaseOrderReceivingQuery. One search returns typed rows from its own
 * criteria; the other returns a DataTable from the PurchaseOrderSearchCriteria that
 * IPurchaseOrderQueryDao also takes.
 */
using System.Collections.Generic;
using System.Data;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Persistence.Query.Dao
{
    public interface IPurchaseOrderReceivingQueryDao : IBaseDao<PurchaseOrderReceivingQuery>
    {
        List<PurchaseOrderReceivingQuery> FindByCriteria(PurchaseOrderReceivingQuerySearchCriteria criteria);
        DataTable FindByCondition(PurchaseOrderSearchCriteria criteria);
    }
}
