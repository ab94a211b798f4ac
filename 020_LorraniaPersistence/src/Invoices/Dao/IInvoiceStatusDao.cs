/*
 * Typed DAO contract for InvoiceStatus, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Invoices.Dao
{
    public interface IInvoiceStatusDao : IBaseDao<InvoiceStatus>
    {
    }
}
