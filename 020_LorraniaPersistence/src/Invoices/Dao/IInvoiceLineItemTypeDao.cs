/*
 * Typed DAO contract for InvoiceLineItemType, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Invoices.Dao
{
    public interface IInvoiceLineItemTypeDao : IBaseDao<InvoiceLineItemType>
    {
    }
}
