/*
 * Reads SalesOrderSalesperson rows through LINQ to SQL by primary key, by sales order key or by
 * salesperson key. The three queries are compiled once and shared by every instance. Each lookup
 * opens its own short-lived data context with object tracking off and applies the load options
 * built in the constructor, which by default eager-load the related Party.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.SalesOrders.Dao;
using System.Data.Linq.SqlClient;

#endregion

namespace Lorrania.Persistence.SalesOrders.DaoImpl
{
    public class SalesOrderSalespersonDao : BaseDao<SalesOrderSalesperson>, ISalesOrderSalespersonDao 
    {
        #region Compiled Queries - High Performance Queries
        public static Func<LorraniaDataContext, int, IQueryable<SalesOrderSalesperson>> compiledQueryFindById;
        public static Func<LorraniaDataContext, int, IQueryable<SalesOrderSalesperson>> compiledQueryFindBySalesOrderId;
        public static Func<LorraniaDataContext, int, IQueryable<SalesOrderSalesperson>> compiledQueryFindBySalesPersonId;

        /// <summary>
        /// A static constructor runs once before the type is first used, so the compile cost is
        /// paid a single time for all lookups.
        /// </summary>
        static SalesOrderSalespersonDao()
        {
            compiledQueryFindById = CompiledQuery.Compile((LorraniaDataContext context, int theId) => context.SalesOrderSalespersons.Where(p => p.SalesOrderSalespersonPK == theId));
            compiledQueryFindBySalesOrderId = CompiledQuery.Compile((LorraniaDataContext context, int theId) => context.SalesOrderSalespersons.Where(p => p.SalesOrderFK == theId));
            compiledQueryFindBySalesPersonId = CompiledQuery.Compile((LorraniaDataContext context, int theId) => context.SalesOrderSalespersons.Where(p => p.SalesPersonFK == theId));
        }
        #endregion
        public SalesOrderSalespersonDao()
            : base()
        {
            // Passing null takes the default branch, so Party is eager-loaded with every row.
            LoadOptions = SetupLoadOptions(null);
        }
        public DataLoadOptions SetupLoadOptions(SalesOrderSalespersonDataLoadOptions loadOptions)
        {
            var loadOps = new DataLoadOptions();

            // A null argument always loads Party; a non-null one loads Party only when its flag is
            // set, so an options object with the flag false yields empty load options.
            if (loadOptions != null)
            {
                if (loadOptions.PartyLoadWithSalesOrderSalesperson)
                    loadOps.LoadWith<SalesOrderSalesperson>(salesOrderSalesPerson => salesOrderSalesPerson.Party);
            }
            else
                loadOps.LoadWith<SalesOrderSalesperson>(salesOrderSalesPerson => salesOrderSalesPerson.Party);
            return loadOps;

        }
        #region Public Overrides

        public override SalesOrderSalesperson FindById(int id)
        {
            SalesOrderSalesperson salesOrderSalesPerson = null;
            using (var context = new LorraniaDataContext())
            {
                // Load options are assigned before the first query, because LINQ to SQL rejects
                // changing them once the context has run a query.
                context.ObjectTrackingEnabled = false;
                context.LoadOptions = this.LoadOptions;
                // Returns null when no row has this key.
                salesOrderSalesPerson = compiledQueryFindById(context, id).FirstOrDefault();
            }
            return salesOrderSalesPerson;
        }

        #endregion
        public List<SalesOrderSalesperson> FindBySalesOrderId(int id)
        {
            List<SalesOrderSalesperson> salesOrderSalespersons = null;
            using (var context = new LorraniaDataContext())
            {
                context.ObjectTrackingEnabled = false;
                context.LoadOptions = this.LoadOptions;
                // ToList runs the query inside the using block, since deferred enumeration after
                // the context is disposed would fail; no match gives an empty list.
                salesOrderSalespersons = compiledQueryFindBySalesOrderId(context, id).ToList();
            }
            return salesOrderSalespersons;
        }
        public SalesOrderSalesperson FindBySalesPersonId(int salesPersonID)
        {
            SalesOrderSalesperson salesOrderSalesPerson = null;
            using (var context = new LorraniaDataContext())
            {
                context.ObjectTrackingEnabled = false;
                context.LoadOptions = this.LoadOptions;
                // Returns only the first matching row, or null when the salesperson has none.
                salesOrderSalesPerson = compiledQueryFindBySalesPersonId(context, salesPersonID).FirstOrDefault();
            }
            return salesOrderSalesPerson;
        }

    }
}
