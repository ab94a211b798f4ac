/*
 * Extends IBaseManager for InvoiceQuery with two searches: one returns typed InvoiceQuery rows,
 * the other a DataTable.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.Query.Service;
using Lorrania.Persistence.QueryParameters;
using System.Data;

namespace Lorrania.Services.Query.Service
{
    public interface IInvoiceQueryManager : IBaseManager<InvoiceQuery>
    {
        /// <summary>
        /// Takes InvoiceQuerySearchCriteria, a different criteria type from the DataTable search
        /// below.
        /// </summary>
        List<InvoiceQuery> FindByCriteria(InvoiceQuerySearchCriteria criteria);

        DataTable FindByCondition(InvoiceReportSearchCriteria criteria);
    }
}
