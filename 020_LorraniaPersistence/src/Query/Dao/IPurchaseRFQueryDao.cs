/*
 * Query contract typed on PurchaseRFQ, returning a DataTable selected through
 * PurchaseRFQuerySearchCriteria.
 */
using System.Data;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Persistence.Query.Dao
{
    public interface IPurchaseRFQueryDao : IBaseDao<PurchaseRFQ>
    {
        DataTable FindByCondition(PurchaseRFQuerySearchCriteria criteria);
    }
}
