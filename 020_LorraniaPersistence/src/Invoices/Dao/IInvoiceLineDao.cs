/*
 * Declares InvoiceLine lookups added on top of IBaseDao<InvoiceLine>, each returning a List
 * filtered by an id, by dates or by search criteria.
 */
namespace Lorrania.Persistence.Invoices.Dao
{
    using System;
    using System.Collections.Generic;

    using Lorrania.BusinessObjects;
    using Lorrania.Persistence.QueryParameters;

    public interface IInvoiceLineDao : IBaseDao<InvoiceLine>
    {
        List<InvoiceLine> FindByInvoiceId(int id);

        List<InvoiceLine> FindBySalesOrderId(int id);

        List<InvoiceLine> FindByItemId(int id);

        /// <summary>
        /// The bounds are plain DateTime values, and the interface does not say whether they are
        /// inclusive.
        /// </summary>
        List<InvoiceLine> FindByDatesAndItemId(int itemId, DateTime fromDate, DateTime toDate);

        List<InvoiceLine> FindByDates(InvoiceReportSearchCriteria criteria);
    }
}
