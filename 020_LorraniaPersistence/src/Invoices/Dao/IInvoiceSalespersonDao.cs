/*
 * Extends IBaseDao<InvoiceSalesperson> with two list queries, one keyed by invoice id and one by
 * salesperson id, so the links can be read from either side.
 */
namespace Lorrania.Persistence.Invoices.Dao
{
    using System.Collections.Generic;

    using Lorrania.BusinessObjects;

    public interface IInvoiceSalespersonDao : IBaseDao<InvoiceSalesperson>
    {
        List<InvoiceSalesperson> FindByInvoiceId(int invoiceId);
        
        List<InvoiceSalesperson> FindBySalesPersonId(int salesPersonId);
    }
}
