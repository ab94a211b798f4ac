/*
 * Manager contract for PurchaseOrderStatus entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.PurchaseOrders.Service
{
    public interface IPurchaseOrderStatusManager : IBaseManager<PurchaseOrderStatus>
    {
    }
}
