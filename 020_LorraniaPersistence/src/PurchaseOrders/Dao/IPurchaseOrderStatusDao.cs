/*
 * Declares the data access contract for PurchaseOrderStatus, inheriting IBaseDao unchanged.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.PurchaseOrders.Dao
{
    public interface IPurchaseOrderStatusDao : IBaseDao<PurchaseOrderStatus>
    {
    }
}
