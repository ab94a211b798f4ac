/*
 * Declares InvoiceLine lookups for the service layer. It adds search by invoice, by sales order,
 * by item, by an item within a date range, and by report criteria to the shared IBaseManager
 * operations.
 */
using System.Collections.Generic;
using System;

using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Services.Invoices.Service
{
    /// <summary>
    /// Description: Declares methods for the InvoiceLineManager.
    /// </summary>
    public interface IInvoiceLineManager : IBaseManager<InvoiceLine>
    {
        List<InvoiceLine> FindByInvoiceId(int id);

        List<InvoiceLine> FindBySalesOrderId(int id);

        List<InvoiceLine> FindByItemId(int id);

        List<InvoiceLine> FindByDatesAndItemId(int itemId, DateTime fromDate, DateTime toDate);

        List<InvoiceLine> FindByDates(InvoiceReportSearchCriteria criteria);
    }
}
