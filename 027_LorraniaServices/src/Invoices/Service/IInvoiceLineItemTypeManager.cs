/*
 * Gives InvoiceLineItemType a manager type; every member is inherited from IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Invoices.Service
{
    public interface IInvoiceLineItemTypeManager : IBaseManager<InvoiceLineItemType>
    {
    }
}
