/*
 * Gives access to purchase RFQ records through the BaseManager operations plus a criteria search
 * that hands a PurchaseRFQMainSearchCriteria object straight to the IPurchaseRFQDao set up in the
 * constructor.
 */
using System.Collections.Generic;
using Lorrania.Services.PurchaseOrders.Service;
using Lorrania.Persistence;
using Lorrania.Persistence.PurchaseOrders.DaoImpl;
using Lorrania.Persistence.PurchaseOrders.Dao;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.PurchaseOrdersParameters;

namespace Lorrania.Services.PurchaseOrders.ServiceImpl
{
    /// <summary>
    /// Summary description for PurchaseRFQManager
    /// </summary>
    public class PurchaseRFQManager : BaseManager<PurchaseRFQ>, IPurchaseRFQManager
    {
        /// <summary>
        /// The explicit base() call runs BaseManager's parameterless constructor first, so the Dao
        /// assigned below replaces any value the base set.
        /// </summary>
        public PurchaseRFQManager()
            : base()
        {
            this.Dao = Lorrania.Persistence.DaoFactory.GetInstance().GetDao<IPurchaseRFQDao>();
        }

        #region Read Functions

        /// <summary>
        /// Find by criteria
        /// </summary>
        /// <param name="criteria">criteria</param>
        /// <returns>list of purchase RFQ</returns>
        public List<PurchaseRFQ> FindByCriteria(PurchaseRFQMainSearchCriteria criteria)
        {
            // The null is only a placeholder; the method returns whatever list the DAO gives back.
            List<PurchaseRFQ> purchaseRFQs = null;
            IPurchaseRFQDao dao = (IPurchaseRFQDao)this.Dao;
            purchaseRFQs = dao.FindByCriteria(criteria);
            return purchaseRFQs;
        }

        #endregion
    }
}
