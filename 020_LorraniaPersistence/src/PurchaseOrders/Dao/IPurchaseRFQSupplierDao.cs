/*
 * Declares the data access contract for PurchaseRFQSupplier, inheriting IBaseDao unchanged.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.PurchaseOrders.Dao
{
    public interface IPurchaseRFQSupplierDao : IBaseDao<PurchaseRFQSupplier>
    {
    }
}
