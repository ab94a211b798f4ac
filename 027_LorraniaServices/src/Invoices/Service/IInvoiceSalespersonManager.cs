using System.Collections.Generic;

using Lorrania.BusinessObjects;

namespace Lorrania.Services.Invoices.Service
{
    /// <summary>
    /// Description: Declares methods for InvoiceSalesperson objects on the service layer.
    /// </summary>
    public interface IInvoiceSalespersonManager : IBaseManager<InvoiceSalesperson>
    {
        List<InvoiceSalesperson> FindByInvoiceId(int invoiceId);

        List<InvoiceSalesperson> FindBySalesPersonId(int salesPersonId);
    }
}
