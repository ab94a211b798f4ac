/*
 * Manager contract for PurchaseRFQSupplier entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.PurchaseOrders.Service
{
    public interface IPurchaseRFQSupplierManager : IBaseManager<PurchaseRFQSupplier>
    {
    }
}
