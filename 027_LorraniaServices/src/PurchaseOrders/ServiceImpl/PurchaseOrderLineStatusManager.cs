/*
 * Manages purchase order line statuses; its constructor only assigns the
 * IPurchaseOrderLineStatusDao from DaoFactory to the inherited Dao property, so every operation it
 * offers is inherited from BaseManager.
 */
using System.ServiceModel;

using Lorrania.BusinessObjects;
using Lorrania.Services.PurchaseOrders.Service;

using ServiceImpl = Lorrania.Services.PurchaseOrders.ServiceImpl;

using Lorrania.Persistence;
using Lorrania.Persistence.PurchaseOrders.Dao;

namespace Lorrania.Services.PurchaseOrders.ServiceImpl
{
    #region PurchaseOrderLineStatus Manager
    public class PurchaseOrderLineStatusManager : BaseManager<PurchaseOrderLineStatus>, IPurchaseOrderLineStatusManager
    {
        public PurchaseOrderLineStatusManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IPurchaseOrderLineStatusDao>();
        }
    }
    #endregion
}
