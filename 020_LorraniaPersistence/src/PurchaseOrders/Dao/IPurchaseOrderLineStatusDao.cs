/*
 * Declares the data access contract for PurchaseOrderLineStatus, inheriting IBaseDao unchanged.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.PurchaseOrders.Dao
{
    public interface IPurchaseOrderLineStatusDao : IBaseDao<PurchaseOrderLineStatus>
    {
    }
}
