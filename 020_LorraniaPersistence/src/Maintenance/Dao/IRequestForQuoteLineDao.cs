/*
 * Data-access contract for RequestForQuoteLine, listing lines either by request for quote id or by
 * item id.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IRequestForQuoteLineDao : IBaseDao<RequestForQuoteLine>
    {
        List<RequestForQuoteLine> FindByRequestForQuoteId(int id);
        List<RequestForQuoteLine> FindByItemId(int id);
    }
}
