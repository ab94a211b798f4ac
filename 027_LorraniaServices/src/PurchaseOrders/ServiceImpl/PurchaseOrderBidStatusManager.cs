/*
 * Connects purchase order bid statuses to the DAO that the constructor takes from the shared
 * factory. No other members are declared, so every further operation is inherited from
 * BaseManager.
 */
using System.ServiceModel;

using Lorrania.Services.PurchaseOrders.Service;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.PurchaseOrders;
using Lorrania.Persistence.PurchaseOrders.Dao;

namespace Lorrania.Services.PurchaseOrders.ServiceImpl
{
    public class PurchaseOrderBidStatusManager : BaseManager<PurchaseOrderBidStatus>, IPurchaseOrderBidStatusManager
    {
        #region Constructors

        public PurchaseOrderBidStatusManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IPurchaseOrderBidStatusDao>();
        }
        
        #endregion
    }
}
