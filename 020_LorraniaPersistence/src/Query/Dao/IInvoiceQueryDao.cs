/*
 * Query contract over InvoiceQuery with two searches. One returns typed InvoiceQuery objects; the
 * other returns a DataTable built from report criteria.
 */
using System.Collections.Generic;
using System.Data;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Persistence.Query.Dao
{
    public interface IInvoiceQueryDao : IBaseDao<InvoiceQuery>
    {
        List<InvoiceQuery> FindByCriteria(InvoiceQuerySearchCriteria criteria);
        DataTable FindByCondition(InvoiceReportSearchCriteria criteria);
    }
}
