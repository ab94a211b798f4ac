/*
 * Runs purchase order queries that return an untyped DataTable rather than PurchaseOrder objects.
 * It delegates to the IPurchaseOrderQueryDao that the constructor gets from DaoFactory.
 */
using Lorrania.BusinessObjects;
using Lorrania.Services.Query.Service;
using Lorrania.Persistence.Query.Dao;
using Lorrania.Persistence;
using System.Data;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Services.Query.ServiceImpl
{
    public class PurchaseOrderQueryManager:BaseManager<PurchaseOrder>, IPurchaseOrderQueryManager
    {
        public PurchaseOrderQueryManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IPurchaseOrderQueryDao>();
        }

        /// <summary>
        /// Passes the criteria through unchanged. The DAO determines the DataTable's columns.
        /// </summary>
        public DataTable FindByCondition(PurchaseOrderSearchCriteria criteria)
        {
            IPurchaseOrderQueryDao dao = (IPurchaseOrderQueryDao)this.Dao;
            return dao.FindByCondition(criteria);
        }
    }
}
