/*
 * Manager contract for PurchaseOrderReceivingStatus entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.PurchaseOrders.Service
{
    public interface IPurchaseOrderReceivingStatusManager : IBaseManager<PurchaseOrderReceivingStatus>
    {
    }
}
