/*
 * Adds criteria search for invoices and a check of whether an invoice, given by id, may be
 * unposted.
 */
using System.Collections.Generic;

using Lorrania.BusinessObjects;
using Lorrania.Persistence.InvoicesParameters;

namespace Lorrania.Services.Invoices.Service
{
    public interface IInvoiceManager : IBaseManager<Invoice>
    {
        List<Invoice> FindByCriteria(InvoiceMainSearchCriteria criteria);

        bool CanUnpostInvoice(int id);
    }
}
