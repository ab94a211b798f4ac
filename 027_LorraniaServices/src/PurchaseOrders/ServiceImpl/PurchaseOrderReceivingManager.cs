/*
 * Provides PurchaseOrderReceiving search and the unpost check by forwarding to the
 * IPurchaseOrderReceivingDao set in the constructor. Neither method adds logic, so results and
 * exceptions come straight from the DAO.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.PurchaseOrders.Service;
using Lorrania.Persistence.PurchaseOrders.Dao;
using Lorrania.Persistence;
using Lorrania.Persistence.PurchaseOrdersParameters;
namespace Lorrania.Services.PurchaseOrders.ServiceImpl
{
    public class PurchaseOrderReceivingManager : BaseManager<PurchaseOrderReceiving>, IPurchaseOrderReceivingManager
    {
        public PurchaseOrderReceivingManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IPurchaseOrderReceivingDao>();
        }

        /// <summary>
        /// Hands the criteria object to the DAO unchanged, so the DAO decides all filtering,
        /// including how null or empty fields are treated.
        /// </summary>
        public List<PurchaseOrderReceiving> FindByCriteria(PurchaseOrderReceivingMainSearchCriteria criteria)
        {
            List<PurchaseOrderReceiving> result = null;
            IPurchaseOrderReceivingDao dao = (IPurchaseOrderReceivingDao)this.Dao;
            result = dao.FindByCriteria(criteria);

            return result;
        }

        /// <summary>
        /// The boolean comes solely from the DAO for the given id.
        /// </summary>
        public bool CanUnpostPurchaseOrderReceiving(int id)
        {
            bool result = false;
            IPurchaseOrderReceivingDao dao = (IPurchaseOrderReceivingDao)this.Dao;
            result = dao.CanUnpostPurchaseOrderReceiving(id);

            return result;
        }
    }
}
