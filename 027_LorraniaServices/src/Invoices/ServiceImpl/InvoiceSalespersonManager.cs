using System.Collections.Generic;
using Lorrania.Services.Invoices.Service;
using Lorrania.Persistence;
using Lorrania.Persistence.Invoices.DaoImpl;
using Lorrania.Persistence.Invoices.Dao;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Invoices.ServiceImpl
{
    /// <summary>
    /// Summary description for InvoiceSalespersonManager
    /// </summary>
    public class InvoiceSalespersonManager : BaseManager<InvoiceSalesperson>, IInvoiceSalespersonManager
    {
        public InvoiceSalespersonManager()
        {
            this.Dao = Lorrania.Persistence.DaoFactory.GetInstance().GetDao<IInvoiceSalespersonDao>();
        }

        /// <summary>
        /// This function returns an array list of InvoiceSalesperson instances associated with the Invoice ID.
        /// </summary>
        /// <param name="invoiceId">Invoice</param>
        /// <returns>list of invoice salespersons</returns>
        public List<InvoiceSalesperson> FindByInvoiceId(int invoiceId)
        {
            IInvoiceSalespersonDao dao = (IInvoiceSalespersonDao)this.Dao;
            return dao.FindByInvoiceId(invoiceId);
        }

        /// <summary>
        /// This function returns an array list of InvoiceSalesperson instances associated with the SalesPerson ID.
        /// </summary>
        /// <param name="salesPersonId">SalesPerson</param>
        /// <returns>list of invoice salespersons</returns>
        public List<InvoiceSalesperson> FindBySalesPersonId(int salesPersonId)
        {
            IInvoiceSalespersonDao dao = (IInvoiceSalespersonDao)this.Dao;
            return dao.FindBySalesPersonId(salesPersonId);
        }
    }
}
