/*
 * Manager contract for PurchaseOrderReceivingLineStatus entities, adding no members to
 * IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.PurchaseOrders.Service
{
    public interface IPurchaseOrderReceivingLineStatusManager : IBaseManager<PurchaseOrderReceivingLineStatus>
    {
    }
}
