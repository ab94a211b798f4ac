/*
 * Manager contract for PurchaseOrderRequestStatus entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.PurchaseOrders.Service
{
    public interface IPurchaseOrderRequestStatusManager : IBaseManager<PurchaseOrderRequestStatus>
    {
    }
}
