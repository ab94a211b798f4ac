/*
 * Links purchase order request statuses to their DAO, which is taken from the shared factory and
 * stored in the inherited Dao at construction. The class adds no members of its own, so callers
 * use the operations of BaseManager.
 */
using System.ServiceModel;

using Lorrania.Services.PurchaseOrders.Service;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.PurchaseOrders;
using Lorrania.Persistence.PurchaseOrders.Dao;

namespace Lorrania.Services.PurchaseOrders.ServiceImpl
{
    public class PurchaseOrderRequestStatusManager : BaseManager<PurchaseOrderRequestStatus>, 
                                                     IPurchaseOrderRequestStatusManager
    {
        #region Constructors

        public PurchaseOrderRequestStatusManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IPurchaseOrderRequestStatusDao>();
        }
        
        #endregion
    }
}
