/*
 * Declares the data access contract for PurchaseOrderReceivingStatus, inheriting IBaseDao
 * unchanged.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.PurchaseOrders.Dao
{
    public interface IPurchaseOrderReceivingStatusDao : IBaseDao<PurchaseOrderReceivingStatus>
    {
    }
}
