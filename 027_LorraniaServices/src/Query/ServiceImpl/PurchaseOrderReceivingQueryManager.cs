using System.Collections.Generic;
using Lorrania.Services.Query.Service;
using Lorrania.Persistence;
using Lorrania.Persistence.Query.DaoImpl;
using Lorrania.Persistence.Query.Dao;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.QueryParameters;
using System.Data;

namespace Lorrania.Services.Query.ServiceImpl
{
    /// <summary>
    /// Summary description for PurchaseOrderReceivingQueryManager
    /// </summary>
    public class PurchaseOrderReceivingQueryManager : BaseManager<PurchaseOrderReceivingQuery>, IPurchaseOrderReceivingQueryManager
    {
        public PurchaseOrderReceivingQueryManager()
        {
            this.Dao = Lorrania.Persistence.DaoFactory.GetInstance().GetDao<IPurchaseOrderReceivingQueryDao>();
        }

        /// <summary>
        /// This function returns the purchase order receiving query records matching the criteria
        /// </summary>
        /// <param name="criteria">the search criteria</param>
        /// <returns>List of PurchaseOrderReceivingQuery objects</returns>
        public List<PurchaseOrderReceivingQuery> FindByCriteria(PurchaseOrderReceivingQuerySearchCriteria criteria)
        {
            IPurchaseOrderReceivingQueryDao dao = (IPurchaseOrderReceivingQueryDao)this.Dao;
            return dao.FindByCriteria(criteria);
        }

        /// <summary>
        /// Find by condition
        /// </summary>
        /// <param name="criteria">the search criteria</param>
        /// <returns>return a data table of the results</returns>
        public DataTable FindByCondition(PurchaseOrderSearchCriteria criteria)
        {
            IPurchaseOrderReceivingQueryDao dao = (IPurchaseOrderReceivingQueryDao)this.Dao;
            return dao.FindByCondition(criteria);
        }
    }
}
