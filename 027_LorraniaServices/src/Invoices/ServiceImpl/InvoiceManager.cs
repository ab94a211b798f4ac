/*
 * Provides Invoice search and the unpost check by forwarding to the IInvoiceDao that the
 * constructor gets from DaoFactory.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.Invoices.Service;
using Lorrania.Persistence.Invoices.Dao;
using Lorrania.Persistence;
using Lorrania.Persistence.InvoicesParameters;
namespace Lorrania.Services.Invoices.ServiceImpl
{
    public class InvoiceManager : BaseManager<Invoice>, IInvoiceManager
    {
        public InvoiceManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IInvoiceDao>();
        }

        public List<Invoice> FindByCriteria(InvoiceMainSearchCriteria criteria)
        {
            // The DAO call sets result, so callers receive exactly the list the DAO returns.
            List<Invoice> result = null;
            IInvoiceDao dao = (IInvoiceDao)this.Dao;
            result = dao.FindByCriteria(criteria);

            return result;
        }

        public bool CanUnpostInvoice(int id)
        {
            // As with the search, the answer comes solely from the DAO.
            bool result = false;
            IInvoiceDao dao = (IInvoiceDao)this.Dao;
            result = dao.CanUnpostInvoice(id);

            return result;
        }
    }
}
