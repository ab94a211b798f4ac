/*
 * Manager contract for PurchaseOrderLineStatus entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.PurchaseOrders.Service
{
    public interface IPurchaseOrderLineStatusManager : IBaseManager<PurchaseOrderLineStatus>
    {
    }
}
