/*
 * Gives InvoiceStatus a manager type, adding nothing beyond the inherited
 * IBaseManager<InvoiceStatus>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Invoices.Service
{
    public interface IInvoiceStatusManager : IBaseManager<InvoiceStatus>
    {
    }
}
