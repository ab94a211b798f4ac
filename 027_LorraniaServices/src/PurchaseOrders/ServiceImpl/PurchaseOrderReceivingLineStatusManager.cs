/*
 * Gives PurchaseOrderReceivingLineStatus records the inherited BaseManager behaviour. The
 * constructor sets Dao to the IPurchaseOrderReceivingLineStatusDao from DaoFactory, and no members
 * are added.
 */
using Lorrania.BusinessObjects;
using Lorrania.Services.PurchaseOrders.Service;
using Lorrania.Persistence.PurchaseOrders.Dao;
using Lorrania.Persistence;
using Lorrania.Persistence.PurchaseOrdersParameters;


namespace Lorrania.Services.PurchaseOrders.ServiceImpl
{
    public class PurchaseOrderReceivingLineStatusManager : BaseManager<PurchaseOrderReceivingLineStatus>, IPurchaseOrderReceivingLineStatusManager
    {
        public PurchaseOrderReceivingLineStatusManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IPurchaseOrderReceivingLineStatusDao>();
        }
    }
}
