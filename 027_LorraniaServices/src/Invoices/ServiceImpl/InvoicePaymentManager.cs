/*
 * Serves payments recorded against invoices. The constructor stores the invoice payment DAO from
 * the shared factory in the inherited Dao. The lookup by invoice id casts it back to
 * IInvoicePaymentDao and returns that DAO's list as is.
 */
using System.Collections.Generic;
using Lorrania.Services.Invoices.Service;
using Lorrania.BusinessObjects;
using System.Data.Linq;
using Lorrania.Persistence;
using Lorrania.Persistence.Invoices.Dao;

namespace Lorrania.Services.Invoices.ServiceImpl
{
    public class InvoicePaymentManager : BaseManager<InvoicePayment>, IInvoicePaymentManager
    {
        #region Constructors

        public InvoicePaymentManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IInvoicePaymentDao>();
        }
        
        #endregion

        #region IInvoicePaymentManager Members

        public List<InvoicePayment> FindByInvoiceId(int invoiceId)
        {
            IInvoicePaymentDao dao = (IInvoicePaymentDao)this.Dao;
            return dao.FindByInvoiceId(invoiceId);
        }
        #endregion
    }
}
