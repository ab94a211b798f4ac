/*
 * Declares the data access contract for PurchaseRFQStatus, inheriting IBaseDao unchanged.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.PurchaseOrders.Dao
{
    public interface IPurchaseRFQStatusDao : IBaseDao<PurchaseRFQStatus>
    {
    }
}
