using System.Collections.Generic;
using Lorrania.Services.SalesOrders.Service;
using Lorrania.Persistence;
using Lorrania.Persistence.SalesOrders.DaoImpl;
using Lorrania.Persistence.SalesOrders.Dao;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.SalesOrdersParameters;

namespace Lorrania.Services.SalesOrders.ServiceImpl
{
    /// <summary>
    /// Summary description for SalesOrderManager
    /// </summary>
    public class SalesOrderManager : BaseManager<SalesOrder>, ISalesOrderManager
    {
        public SalesOrderManager()
        {
            this.Dao = Lorrania.Persistence.DaoFactory.GetInstance().GetDao<ISalesOrderDao>();
        }

        /// <summary>
        /// This function returns the sales order records matching the criteria
        /// </summary>
        /// <returns></returns>
        public List<SalesOrder> FindByCriteria(SalesOrderMainSearchCriteria criteria)
        {
            ISalesOrderDao dao = (ISalesOrderDao)this.Dao;
            return dao.FindByCriteria(criteria);
        }

        /// <summary>
        /// This function returns all sales order records in the given project
        /// </summary>
        /// <returns></returns>
        public List<SalesOrder> FindByProject(int projectID)
        {
            ISalesOrderDao dao = this.Dao as ISalesOrderDao;
            return dao.FindByProject(projectID);
        }

        /// <summary>
        /// Find all SalesOrders for the given Party
        /// </summary>
        /// <param name="partyID">Party ID</param>
        /// <returns>list of sales orders for the Party</returns>
        public List<SalesOrder> FindForCustomerSummary(int partyID)
        {
            ISalesOrderDao dao = this.Dao as ISalesOrderDao;
            return dao.FindForCustomerSummary(partyID);
        }
    }
}
