/*
 * Manager for InvoiceStatus records with no logic of its own. Its constructor binds the inherited
 * Dao to the IInvoiceStatusDao from the DaoFactory singleton.
 */
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.Invoices.Dao;
using Lorrania.Services.Invoices.Service;

namespace Lorrania.Services.Invoices.ServiceImpl
{
    public class InvoiceStatusManager : BaseManager<InvoiceStatus>,  IInvoiceStatusManager
    {
        #region Constructors
        public InvoiceStatusManager()
            : base()
        {
            this.Dao = Persistence.DaoFactory.GetInstance().GetDao<IInvoiceStatusDao>();
        }
        #endregion
        #region InvoiceStatus Logic

        #endregion
    }
}
