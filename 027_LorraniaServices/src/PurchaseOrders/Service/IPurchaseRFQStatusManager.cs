/*
 * Manager contract for PurchaseRFQStatus entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.PurchaseOrders.Service
{
    public interface IPurchaseRFQStatusManager : IBaseManager<PurchaseRFQStatus>
    {
    }
}
