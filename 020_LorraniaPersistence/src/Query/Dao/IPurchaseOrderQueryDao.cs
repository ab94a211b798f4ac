/*
 * Query contract typed on PurchaseOrder that returns its search results as a DataTable rather than
 * as entities.
 */
using System.Data;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Persistence.Query.Dao
{
    public interface IPurchaseOrderQueryDao : IBaseDao<PurchaseOrder>
    {
        DataTable FindByCondition(PurchaseOrderSearchCriteria criteria);
    }
}
