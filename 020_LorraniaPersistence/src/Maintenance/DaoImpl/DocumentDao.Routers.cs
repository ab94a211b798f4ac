/*
 * Looks up Document rows by router, router work center or sales order foreign key through LINQ to
 * SQL compiled queries held in static properties. Each Find method first makes sure the query it
 * needs is compiled, compiling it on first use. It then runs that query in a short-lived,
 * read-only data context and copies the rows into a list before the context is disposed. The
 * compiled delegates are static, so every DocumentDao instance shares them, while LoadOptions
 * comes from the calling instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;
using System.Transactions;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public partial class DocumentDao : BaseDao<Document>, IDocumentDao
    {
        #region FindByRouterId
        /// <summary>
        /// Returns all documents whose RouterFK equals routerId, or only those with Active set when
        /// showOnlyActive is true; with no match the result is an empty list, not null.
        /// </summary>
        public List<Document> FindByRouterId(int routerId, bool showOnlyActive)
        {
            
            List<Document> _ret = null;

            #region Compile
            if (showOnlyActive)
            {
                // A null delegate means this variant has not yet been compiled, so only the first
                // call per flag value pays for compilation and later calls reuse the stored
                // delegate.
                if (CompiledQueryFindByActiveRouterId == null)
                {
                    CompiledQueryFindByActiveRouterId = CompiledQuery.Compile(
                        (LorraniaDataContext dataContext1, int? routerId1) =>
                            from document1 in dataContext1.Documents
                            where document1.RouterFK == routerId1
                                && document1.Active == true
                            select document1);
                }
            }
            else
            {
                if (CompiledQueryFindByRouterId == null)
                {
                    CompiledQueryFindByRouterId = CompiledQuery.Compile(
                        (LorraniaDataContext dataContext1, int? routerId1) =>
                            from document1 in dataContext1.Documents
                            where document1.RouterFK == routerId1
                            select document1);
                }
            }
            #endregion

            // A new context per call owns the connection, and the using block disposes it once the
            // results are read.
            using (LorraniaDataContext _dataContext = new LorraniaDataContext())
            {
                // With tracking off, the returned entities are detached, so changes made to them
                // cannot be submitted through this context.
                _dataContext.ObjectTrackingEnabled = false;
                // LINQ to SQL accepts LoadOptions only before the context runs its first query, so
                // it is set here ahead of executing the compiled query.
                _dataContext.LoadOptions = this.LoadOptions;

                // ToList runs the query while the context is still open; enumerating the
                // IQueryable after disposal would fail.
                if (showOnlyActive)
                    _ret = CompiledQueryFindByActiveRouterId(_dataContext, routerId).ToList();
                else
                    _ret = CompiledQueryFindByRouterId(_dataContext, routerId).ToList();

            }
            return (_ret);
        }
        #endregion

        #region FindByRouterWorkCenterId

        /// <summary>
        /// Backing store for the compiled active-only work center query, shared across all
        /// instances.
        /// </summary>
        private static Func<LorraniaDataContext, int?, IQueryable<Document>>
            _compiledQueryFindByActiveRouterWorkCenterId;

        public static Func<LorraniaDataContext, int?, IQueryable<Document>>
            CompiledQueryFindByActiveRouterWorkCenterId
        {
            get { return _compiledQueryFindByActiveRouterWorkCenterId; }
            set { _compiledQueryFindByActiveRouterWorkCenterId = value; }
        }

        private static Func<LorraniaDataContext, int?, IQueryable<Document>>
            _compiledQueryFindByRouterWorkCenterId;

        public static Func<LorraniaDataContext, int?, IQueryable<Document>>
            CompiledQueryFindByRouterWorkCenterId
        {
            get { return _compiledQueryFindByRouterWorkCenterId; }
            set { _compiledQueryFindByRouterWorkCenterId = value; }
        }

        /// <summary>
        /// Same flow as FindByRouterId, but filters on RouterWorkCenterFK, using its own pair of
        /// compiled queries.
        /// </summary>
        public List<Document> FindByRouterWorkCenterId(int routerWorkCenterId, bool showOnlyActive)
        {

            List<Document> _ret = null;

            #region Compile
            if (showOnlyActive)
            {
                // The int argument converts implicitly to the int? parameter of the compiled
                // delegate, so the comparison against RouterWorkCenterFK is never against null.
                if (CompiledQueryFindByActiveRouterWorkCenterId == null)
                {
                    CompiledQueryFindByActiveRouterWorkCenterId = CompiledQuery.Compile(
                        (LorraniaDataContext dataContext1, int? routerWorkCenterId1) =>
                            from document1 in dataContext1.Documents
                            where document1.RouterWorkCenterFK == routerWorkCenterId1
                                && document1.Active == true
                            select document1);
                }
            }
            else
            {
                if (CompiledQueryFindByRouterWorkCenterId == null)
                {
                    CompiledQueryFindByRouterWorkCenterId = CompiledQuery.Compile(
                        (LorraniaDataContext dataContext1, int? routerWorkCenterId1) =>
                            from document1 in dataContext1.Documents
                            where document1.RouterWorkCenterFK == routerWorkCenterId1
                            select document1);
                }
            }
            #endregion

            using (LorraniaDataContext _dataContext = new LorraniaDataContext())
            {
                _dataContext.ObjectTrackingEnabled = false;
                _dataContext.LoadOptions = this.LoadOptions;

                // Picks the delegate that matches the branch compiled above, so both branches rely
                // on the same showOnlyActive value.
                if (showOnlyActive)
                    _ret = CompiledQueryFindByActiveRouterWorkCenterId(_dataContext, 
                        routerWorkCenterId).ToList();
                else
                    _ret = CompiledQueryFindByRouterWorkCenterId(_dataContext, 
                        routerWorkCenterId).ToList();

            }
            return (_ret);
        }
        #endregion

        #region FindBySalesOrderId

        /// <summary>
        /// Static slots for the sales order variants, with the same shape and sharing as the router
        /// queries: an active-only form and an unfiltered form.
        /// </summary>
        private static Func<LorraniaDataContext, int?, IQueryable<Document>>
            _compiledQueryFindByActiveSalesOrderId;

        public static Func<LorraniaDataContext, int?, IQueryable<Document>> 
            CompiledQueryFindByActiveSalesOrderId
        {
            get { return _compiledQueryFindByActiveSalesOrderId; }
            set { _compiledQueryFindByActiveSalesOrderId = value; }
        }
        
        private static Func<LorraniaDataContext, int?, IQueryable<Document>> 
            _compiledQueryFindBySalesOrderId;

        /// <summary>
        /// The setter allows any caller to replace the shared delegate for every instance.
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<Document>> CompiledQueryFindBySalesOrderId
        {
            get { return _compiledQueryFindBySalesOrderId; }
            set { _compiledQueryFindBySalesOrderId = value; }
        }
        #endregion
    }
}
