/*
 * Adds lookup of InvoicePayment records by invoice id to the shared manager operations.
 */
using System.Collections.Generic;

using Lorrania.BusinessObjects;

namespace Lorrania.Services.Invoices.Service
{
    public interface IInvoicePaymentManager : IBaseManager<InvoicePayment>
    {
        List<InvoicePayment> FindByInvoiceId(int invoiceId);
    }
}
