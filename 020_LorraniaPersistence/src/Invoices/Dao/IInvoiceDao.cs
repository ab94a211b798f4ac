/*
 * Declares data access for Invoice records, adding a search by InvoiceMainSearchCriteria and a
 * boolean query that takes an int id.
 */
using System.Collections.Generic;

using Lorrania.Persistence;

using Lorrania.BusinessObjects;
using Lorrania.Persistence.InvoicesParameters;

namespace Lorrania.Persistence.Invoices.Dao
{
    public interface IInvoiceDao : IBaseDao<Invoice>
    {
        List<Invoice> FindByCriteria(InvoiceMainSearchCriteria criteria);
        bool CanUnpostInvoice(int id);
    }//end IInvoiceDao
}
