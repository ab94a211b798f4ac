/*
 * Serves purchase order requests through a DAO from the DaoFactory singleton. Its search passes a
 * PurchaseOrderRequestSearchCriteria object unchanged to that DAO and returns the matching list.
 */
using System.Collections.Generic;
using Lorrania.Persistence.PurchaseOrders.Dao;
using Lorrania.Services.PurchaseOrders.Service;
using Lorrania.Persistence;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.PurchaseOrdersParameters;

namespace Lorrania.Services.PurchaseOrders.ServiceImpl
{
    public class PurchaseOrderRequestManager : BaseManager<PurchaseOrderRequest>, IPurchaseOrderRequestManager
    {
        public PurchaseOrderRequestManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IPurchaseOrderRequestDao>();
        }

        #region Common Methods
        #endregion

        /* Custom Methods ...*/

        public List<PurchaseOrderRequest> FindByCriteria(PurchaseOrderRequestSearchCriteria criteria)
        {
            // No criteria are checked or defaulted here, so the DAO decides how empty or null
            // criteria are treated.
            IPurchaseOrderRequestDao dao = (IPurchaseOrderRequestDao)Dao;
            return dao.FindByCriteria(criteria);
        }
    }
}
