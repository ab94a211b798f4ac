/*
 * Binds PurchaseOrderReceivingStatus records to the IPurchaseOrderReceivingStatusDao from
 * DaoFactory, so all of its operations come from BaseManager.
 */
using Lorrania.Services.PurchaseOrders.Service;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.PurchaseOrders.Dao;
using Lorrania.Persistence;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Services.PurchaseOrders.ServiceImpl
{
    public class PurchaseOrderReceivingStatusManager : BaseManager<PurchaseOrderReceivingStatus>, IPurchaseOrderReceivingStatusManager
    {
        public PurchaseOrderReceivingStatusManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IPurchaseOrderReceivingStatusDao>();
        }
    }
}
