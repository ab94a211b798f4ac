/*
 * Looks up documents by their sales order key or their work order nest key, optionally keeping
 * only the active ones. Each lookup compiles its LINQ to SQL query into a static delegate the
 * first time it is needed, so all instances share and reuse that delegate. Each call then opens
 * its own data context with object tracking off and the class's LoadOptions applied. It runs the
 * matching delegate and materializes the rows before the context is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CysaVio;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;
using System.Data.Linq;
using System.Linq.Expressions;
using Lorrania.Resources;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public partial class DocumentDao : BaseDao<Document>, IDocumentDao
    {
        /// <summary>
        /// Encuentra los documentos con base en su sales order id
        /// </summary>
        /// <param name="salesOrderId"></param>
        public List<Document> FindBySalesOrderId(int salesOrderId, Boolean showOnlyActive)
        {
            List<Document> list = null;

            // Only the variant this call needs is compiled. For example, a first call with
            // showOnlyActive true leaves the all-documents delegate null until a call with false
            // arrives.
            if (showOnlyActive && CompiledQueryFindByActiveSalesOrderId == null)
            {
                CompiledQueryFindByActiveSalesOrderId = CompiledQuery.Compile(
                    (LorraniaDataContext dataContext1, int? salesOrderId1) => ((from document1 in dataContext1.Documents
                                                                           where document1.SalesOrderFK == salesOrderId1 && document1.Active == true
                                                                           select document1)).Select(document => document));
            }
            if (!showOnlyActive && CompiledQueryFindBySalesOrderId == null)
            {
                CompiledQueryFindBySalesOrderId = CompiledQuery.Compile(
                    (LorraniaDataContext dataContext1, int? salesOrderId1) => ((from document1 in dataContext1.Documents
                                                                           where document1.SalesOrderFK == salesOrderId1
                                                                           select document1)).Select(document => document));
            }
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // Tracking is turned off before any query runs, so the returned documents are
                // read-only results that this context does not track.
                dataContext.ObjectTrackingEnabled = false;
                // Load options must be assigned before the first query on this context executes.
                dataContext.LoadOptions = LoadOptions;
                if (showOnlyActive)
                {
                    // ToList runs the query here, inside the using block, because a deferred
                    // IQueryable read after disposal would hit a disposed context. The int
                    // argument converts implicitly to the delegate's int? parameter.
                    list = CompiledQueryFindByActiveSalesOrderId(dataContext, salesOrderId).ToList();
                }
                else
                {
                    list = CompiledQueryFindBySalesOrderId(dataContext, salesOrderId).ToList();
                }
            }
            // When no document matches, the result is an empty list, because ToList always yields
            // a list.
            return list;
        }

        /// <summary>
        /// Cached compiled queries for the nest lookup, which stay null until FindByWorkOrderNestId
        /// first compiles them.
        /// </summary>
        static private Func<LorraniaDataContext, int?, IQueryable<Document>> _compiledQueryFindByActiveWorkOrderNestId = null;
        static private Func<LorraniaDataContext, int?, IQueryable<Document>> _compiledQueryFindByWorkOrderNestId = null;
        /// <summary>
        /// Any caller can replace the cached delegate through this setter. A non-null value is used
        /// as it is and is not recompiled.
        /// </summary>
        static public Func<LorraniaDataContext, int?, IQueryable<Document>> CompiledQueryFindByActiveWorkOrderNestId
        {
            get { return _compiledQueryFindByActiveWorkOrderNestId; }
            set { _compiledQueryFindByActiveWorkOrderNestId = value; }
        }

        static public Func<LorraniaDataContext, int?, IQueryable<Document>> CompiledQueryFindByWorkOrderNestId
        {
            get { return _compiledQueryFindByWorkOrderNestId; }
            set { _compiledQueryFindByWorkOrderNestId = value; }
        }

        /// <summary>
        /// Encuentra los documentos con base en su work order nest id
        /// </summary>
        /// <param name="workOrderNestId"></param>
        public List<Document> FindByWorkOrderNestId(int workOrderNestId, Boolean showOnlyActive)
        {
            List<Document> list = null;

            // Same lazy compilation as the sales order lookup, but the filter is on
            // WorkOrderNestFK instead of SalesOrderFK.
            if (showOnlyActive && CompiledQueryFindByActiveWorkOrderNestId == null)
            {
                CompiledQueryFindByActiveWorkOrderNestId = CompiledQuery.Compile(
                    (LorraniaDataContext dataContext1, int? workOrderNestId1) => (
                        from document1 in dataContext1.Documents
                        where document1.WorkOrderNestFK == workOrderNestId1 && document1.Active == true
                        select document1).Select(document => document));
            }
            if (!showOnlyActive && CompiledQueryFindByWorkOrderNestId == null)
            {
                CompiledQueryFindByWorkOrderNestId = CompiledQuery.Compile(
                    (LorraniaDataContext dataContext1, int? workOrderNestId1) => (
                        from document1 in dataContext1.Documents
                        where document1.WorkOrderNestFK == workOrderNestId1
                        select document1).Select(document => document));
            }
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                if (showOnlyActive)
                {
                    // Only documents whose Active equals true are returned on this branch.
                    list = CompiledQueryFindByActiveWorkOrderNestId(dataContext, workOrderNestId).ToList();
                }
                else
                {
                    // Returns every document linked to the nest, whatever its Active value.
                    list = CompiledQueryFindByWorkOrderNestId(dataContext, workOrderNestId).ToList();
                }
            }
            return list;
        }
    }
}
