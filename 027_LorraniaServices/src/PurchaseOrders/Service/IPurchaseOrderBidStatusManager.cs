/*
 * Manager contract for PurchaseOrderBidStatus entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.PurchaseOrders.Service
{
    public interface IPurchaseOrderBidStatusManager : IBaseManager<PurchaseOrderBidStatus>
    {
    }
}
