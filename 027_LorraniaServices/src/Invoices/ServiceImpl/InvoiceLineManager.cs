/*
 * Reads invoice lines for the service layer. The constructor fetches an invoice line data access
 * object from the factory, and each query method casts the inherited Dao to IInvoiceLineDao and
 * returns that object's list unchanged. Lookups run by invoice, sales order or item id, by item
 * within a date range, or by a report criteria object.
 */
using System;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.Invoices.Dao;
using Lorrania.Services.Invoices.Service;
using System.Collections.Generic;
using Lorrania.Persistence.Maintenance.DaoImpl;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Services.Invoices.ServiceImpl
{
    public class InvoiceLineManager : BaseManager<InvoiceLine>, IInvoiceLineManager
    {
        public InvoiceLineManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IInvoiceLineDao>();
        }

        public List<InvoiceLine> FindByInvoiceId(int invoiceId)
        {
            // Each method repeats this cast instead of caching it, so each one depends on Dao
            // still holding an IInvoiceLineDao when it is called.
            var dao = (IInvoiceLineDao)Dao;
            return dao.FindByInvoiceId(invoiceId);
        }

        public List<InvoiceLine> FindBySalesOrderId(int salesOrderId)
        {
            var dao = (IInvoiceLineDao)Dao;
            return dao.FindBySalesOrderId(salesOrderId);
        }

        public List<InvoiceLine> FindByItemId(int itemId)
        {
            var dao = (IInvoiceLineDao)Dao;
            return dao.FindByItemId(itemId);
        }

        public List<InvoiceLine> FindByDatesAndItemId(int itemId, DateTime fromDate, DateTime toDate)
        {
            var dao = (IInvoiceLineDao)Dao;
            // There is no check here that fromDate comes before toDate; the pair goes to the data
            // access object exactly as given.
            return dao.FindByDatesAndItemId(itemId, fromDate, toDate);
        }

        public List<InvoiceLine> FindByDates(InvoiceReportSearchCriteria criteria)
        {
            var dao = (IInvoiceLineDao)Dao;
            // The whole criteria object is forwarded without inspection, so a null criteria
            // reaches the data access object unchanged.
            return dao.FindByDates(criteria);
        }
    }
}
