/*
 * Serves purchase RFQ statuses. The constructor sets the inherited Dao from the DaoFactory
 * singleton, and the class declares nothing else.
 */
using Lorrania.Persistence.PurchaseOrders.Dao;
using Lorrania.Services.PurchaseOrders.Service;
using Lorrania.Persistence;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.PurchaseOrders.ServiceImpl
{
    public class PurchaseRFQStatusManager : BaseManager<PurchaseRFQStatus>, IPurchaseRFQStatusManager
    {
        public PurchaseRFQStatusManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IPurchaseRFQStatusDao>();
        }

        #region Common Methods
        #endregion

    }
}
