/*
 * Reads sales orders for a project or for a customer through LINQ to SQL compiled queries, each
 * call in its own read-only data context. The customer query and its load options are built once,
 * under a lock, into static properties shared by all instances. Results are turned into lists
 * before the context is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LinqKit;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.SalesOrders.Dao;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;
using CysaVio;
using Lorrania.Persistence.SalesOrdersParameters;


namespace Lorrania.Persistence.SalesOrders.DaoImpl
{
    public partial class SalesOrderDao : BaseDao<SalesOrder>, ISalesOrderDao
    {
        public List<SalesOrder> FindByProject(int projectID)
        {
            List<SalesOrder> items = null;

            using (var dataContext = new LorraniaDataContext())
            {
                // Entities come back untracked and read-only; this must be set before the context
                // runs any query.
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                // ToList runs the query while the context is still open, so the list can be used
                // after disposal.
                items = compiledQueryFindByProject(dataContext, projectID).ToList();
            }

            return items;
        }

        /// <summary>
        /// Get Sales Orders... CACHEABLE
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<SalesOrder>> FindForCustomerSummaryCompiledQuery { get; set; }
        /// <summary>
        /// Load-Options... Cached alongside compiled-query
        /// </summary>
        public static DataLoadOptions FindForCustomerSummaryCompiledQueryLoadOptions { get; set; }
        /// <summary>
        /// Makes concurrent first calls build the customer query and load options only once.
        /// </summary>
        private static readonly object findForCustomerSummaryInitLock = new object();
        /// <summary>
        /// Find Sales Orders by specified Customer Party ID, leaving out Sales Orders with status code "002"
        /// </summary>
        /// <param name="partyID">Customer's Party ID</param>
        /// <returns>Sales Order records</returns>
        public List<SalesOrder> FindForCustomerSummary(int partyID)
        {
            List<SalesOrder> returnValue = null;

            // Cache to load for this
            lock (findForCustomerSummaryInitLock)
            if (FindForCustomerSummaryCompiledQuery == null)
            {
                var loadOption = new SalesOrderDataLoadOption();

                FindForCustomerSummaryCompiledQueryLoadOptions = this.SetupLoadOptions(loadOption);

                // The party ID is a query parameter, so this one compiled plan serves every
                // customer; orders with status code "002" are left out.
                FindForCustomerSummaryCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? partyID1) =>
                         (from salesOrder1 in dataContext1.SalesOrders
                         where salesOrder1.CustomerFK == partyID1 && salesOrder1.SalesOrderStatus.Code != "002"
                         select salesOrder1));
            }

            using (var dc = new LorraniaDataContext())
            {
                dc.ObjectTrackingEnabled = false;
                dc.LoadOptions = FindForCustomerSummaryCompiledQueryLoadOptions;
     
                // The int partyID widens to the query's int? parameter.
                returnValue = FindForCustomerSummaryCompiledQuery(dc, partyID).ToList();
            }

            return returnValue;
        }

    }
}
