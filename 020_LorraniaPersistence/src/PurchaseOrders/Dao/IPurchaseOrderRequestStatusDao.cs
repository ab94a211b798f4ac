/*
 * Declares the data access contract for PurchaseOrderRequestStatus, inheriting IBaseDao unchanged.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.PurchaseOrders.Dao
{
    public interface IPurchaseOrderRequestStatusDao : IBaseDao<PurchaseOrderRequestStatus>
    {
    }
}
