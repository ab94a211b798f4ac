using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.SalesOrdersParameters;

namespace Lorrania.Persistence.SalesOrders.Dao
{
    public interface ISalesOrderDao : IBaseDao<SalesOrder>
    {
        List<SalesOrder> FindByCriteria(SalesOrderMainSearchCriteria criteria);

        /// <summary>
        /// Find By Project
        /// </summary>
        /// <param name="projectID">Project ID</param>
        /// <returns>List of SalesOrders</returns>
        List<SalesOrder> FindByProject(int projectID);

        /// <summary>
        /// Find all sales orders for a specific customer.
        /// </summary>
        /// <param name="partyID">customer id(Party ID)</param>
        /// <returns>List</returns>
        List<SalesOrder> FindForCustomerSummary(int partyID);
    }
}
