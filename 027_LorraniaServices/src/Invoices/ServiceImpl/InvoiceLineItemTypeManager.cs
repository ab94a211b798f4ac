/*
 * Supplies InvoiceLineItemType objects only through the inherited BaseManager operations. The
 * constructor's single step wires Dao to the IInvoiceLineItemTypeDao obtained from DaoFactory.
 */
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.Invoices.Dao;
using Lorrania.Services.Invoices.Service;

namespace Lorrania.Services.Invoices.ServiceImpl
{
    /// <summary>
    /// Description: Business logic for the InvoiceLineItemType object.
    /// </summary>
    public class InvoiceLineItemTypeManager : BaseManager<InvoiceLineItemType>, IInvoiceLineItemTypeManager
    {
        public InvoiceLineItemTypeManager()
        {
            base.Dao = DaoFactory.GetInstance().GetDao<IInvoiceLineItemTypeDao>();
        }
    }
}
