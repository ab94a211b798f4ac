/*
 * Declares the data access contract for PurchaseOrderReceivingLineStatus, inheriting IBaseDao
 * unchanged.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.PurchaseOrders.Dao
{
    public interface IPurchaseOrderReceivingLineStatusDao : IBaseDao<PurchaseOrderReceivingLineStatus>
    {
    }
}
