/*
 * Loads Document rows linked to a purchase order or to a purchase order receiving, optionally only
 * active ones. Each lookup compiles its LINQ to SQL query the first time that variant is requested
 * and stores it in a static property, so later calls on any DocumentDao reuse the compiled
 * delegate. The query then runs in a new LorraniaDataContext with object tracking off and the
 * class's LoadOptions applied. Results are copied to a list before the context is disposed.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using LinqKit;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public partial class DocumentDao : BaseDao<Document>, IDocumentDao
    {
        public List<Document> FindByPurchaseOrderId(int purchaseOrderId, bool showOnlyActive)
        {
            List<Document> result = null;
            // Only the requested variant is compiled. For example, a first call with
            // showOnlyActive true leaves the unfiltered delegate null until a call with false
            // arrives.
            if (showOnlyActive && CompiledQueryFindByActivePurchaseOrderId == null)
            {
                // The delegate takes an int? parameter while callers pass an int, which converts
                // implicitly.
                CompiledQueryFindByActivePurchaseOrderId =
                    CompiledQuery.Compile<LorraniaDataContext, int?, IQueryable<Document>>(
                         (dataContext, purchaseOrderId1) =>
                         from document1 in dataContext.Documents
                         where document1.PurchaseOrderFK == purchaseOrderId1 && document1.Active == true
                         select document1);
            }
            if (showOnlyActive == false && CompiledQueryFindByPurchaseOrderId == null)
            {
                CompiledQueryFindByPurchaseOrderId =
                    CompiledQuery.Compile<LorraniaDataContext, int?, IQueryable<Document>>(
                         (dataContext, purchaseOrderId1) =>
                         from document1 in dataContext.Documents
                         where document1.PurchaseOrderFK == purchaseOrderId1
                         select document1);
            }
            using (var dataContext = new LorraniaDataContext())
            {
                // With tracking off, the returned entities are not change-tracked by this context.
                // LoadOptions must be assigned before the context runs its first query, so it is
                // set here, ahead of the call.
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                if (showOnlyActive)
                {
                    // ToList runs the query while the context is still open, because a deferred
                    // IQueryable could not be enumerated after disposal.
                    result = CompiledQueryFindByActivePurchaseOrderId(dataContext, purchaseOrderId).ToList();
                }
                else
                {
                    result = CompiledQueryFindByPurchaseOrderId(dataContext, purchaseOrderId).ToList();
                }
            }
            // One branch always assigns result, so no match yields an empty list rather than null.
            return result;
        }

        /// <summary>
        /// These static caches are shared by every instance and are filled on first use by
        /// FindByPurchaseOrderReceivingId.
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<Document>> CompiledQueryFindByActivePurchaseOrderReceivingId { get; set; }
        public static Func<LorraniaDataContext, int?, IQueryable<Document>> CompiledQueryFindByPurchaseOrderReceivingId { get; set; }
        /// <summary>
        /// Follows the same steps as FindByPurchaseOrderId but filters on PurchaseOrderReceivingFK.
        /// </summary>
        public List<Document> FindByPurchaseOrderReceivingId(int purchaseOrderReceivingId, bool showOnlyActive)
        {
            List<Document> result = null;
            if (showOnlyActive && CompiledQueryFindByActivePurchaseOrderReceivingId == null)
            {
                CompiledQueryFindByActivePurchaseOrderReceivingId =
                    CompiledQuery.Compile<LorraniaDataContext, int?, IQueryable<Document>>(
                         (dataContext, purchaseOrderReceivingId1) =>
                         from document1 in dataContext.Documents
                         where document1.PurchaseOrderReceivingFK == purchaseOrderReceivingId1 && document1.Active == true
                         select document1);
            }
            if (showOnlyActive == false && CompiledQueryFindByPurchaseOrderReceivingId == null)
            {
                CompiledQueryFindByPurchaseOrderReceivingId =
                    CompiledQuery.Compile<LorraniaDataContext, int?, IQueryable<Document>>(
                         (dataContext, purchaseOrderReceivingId1) =>
                         from document1 in dataContext.Documents
                         where document1.PurchaseOrderReceivingFK == purchaseOrderReceivingId1
                         select document1);
            }
            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                if (showOnlyActive)
                {
                    result = CompiledQueryFindByActivePurchaseOrderReceivingId(dataContext, purchaseOrderReceivingId).ToList();
                }
                else
                {
                    result = CompiledQueryFindByPurchaseOrderReceivingId(dataContext, purchaseOrderReceivingId).ToList();
                }
            }
            return result;
        }

        /// <summary>
        /// Static delegate slots with the same signature as the caches above, shared by every
        /// instance.
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<Document>> CompiledQueryFindByActiveProjectId { get; set; }
        public static Func<LorraniaDataContext, int?, IQueryable<Document>> CompiledQueryFindByProjectId { get; set; }
    }
}
