/*
 * Manager for PurchaseOrderStatus entities with no members of its own; its constructor only binds
 * the inherited Dao to IPurchaseOrderStatusDao.
 */
using Lorrania.Persistence;
using Lorrania.Persistence.PurchaseOrders.Dao;
using Lorrania.BusinessObjects;
using Lorrania.Services.PurchaseOrders.Service;

namespace Lorrania.Services.PurchaseOrders.ServiceImpl
{
    public class PurchaseOrderStatusManager : BaseManager<PurchaseOrderStatus>,  IPurchaseOrderStatusManager
    {

        #region IPurchaseOrderStatusManager Members

        public PurchaseOrderStatusManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IPurchaseOrderStatusDao>();
        }

        #endregion
    }
}
