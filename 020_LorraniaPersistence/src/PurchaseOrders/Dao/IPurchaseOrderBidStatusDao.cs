/*
 * Declares the data access contract for PurchaseOrderBidStatus, inheriting IBaseDao unchanged.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.PurchaseOrders.Dao
{
    public interface IPurchaseOrderBidStatusDao : IBaseDao<PurchaseOrderBidStatus>
    {
    }
}
