/*
 * Extends IBaseDao<InvoicePayment> with one query that returns the payments linked to an invoice
 * id.
 */
namespace Lorrania.Persistence.Invoices.Dao
{
    using System.Collections.Generic;

    using Lorrania.BusinessObjects;

    public interface IInvoicePaymentDao : IBaseDao<InvoicePayment>
    {
        List<InvoicePayment> FindByInvoiceId(int invoiceId);
    }
}
