/*
 * Gathers the documents tied to one work order from three sources and merges them into one list.
 * Direct documents carry the work order's key. Release documents belong to items of routers named
 * by the work order's releases. Issuing documents belong to items issued against it. Two flags
 * select one of four query sets, so every call runs exactly three queries inside one short-lived
 * data context.
 */
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;
using System.Collections.Generic;
using System.Linq;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public partial class DocumentDao : BaseDao<Document>, IDocumentDao
    {
        /// <summary>
        /// The four flag combinations each have their own branch, so the result is never null. When
        /// active is true, only documents with Active true are kept. When it is false, Active false
        /// or null are kept. When showAll is false, related documents are also limited to those
        /// marked PrintWithWorkOrder that have a URL.
        /// </summary>
        public List<Document> FindByWorkOrderId(int id, bool active, bool showAll)
        {
            List<Document> documents = null;

            // The context is disposed when this block ends, so every query is materialized with
            // ToList inside it.
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // Turning tracking off makes the context read-only; the returned documents are
                // detached and changes to them are not saved through this context.
                dataContext.ObjectTrackingEnabled = false;
                // LINQ to SQL requires load options to be assigned before any query runs on the
                // context, so this must stay ahead of the queries.
                dataContext.LoadOptions = base.LoadOptions;
                // For example, active true and showAll false gives active, printable documents
                // that have a URL.
                if (active && !showAll)
                {
                    // Unlike the other two sources in this branch, direct documents are not
                    // filtered on PrintWithWorkOrder, only on Active and URL.
                    var directDocuments = (from document in dataContext.Documents
                                           where document.WorkOrderFK == id && document.Active == true && document.URL != null
                                           select document).ToList();

                    // The nested Contains calls become SQL subqueries: work order releases give
                    // router keys, those routers give item keys, and documents on those items
                    // qualify.
                    var releaseDocuments = (from document in dataContext.Documents
                                            where (from router in dataContext.Routers
                                                   where (from workOrderRelease in dataContext.WorkOrderReleases
                                                          where workOrderRelease.WorkOrderFK == id
                                                          select workOrderRelease.RouterFK).Distinct().Contains(router.RouterPK)
                                                   select router.ItemFK).Distinct().Contains(document.ItemFK) && document.Active == true && document.PrintWithWorkOrder == true && document.URL != null
                                            select document).ToList();


                    // Issuings are matched on WorkOrderNumber against the id, not on a foreign key
                    // column.
                    var issuingDocuments = (from document in dataContext.Documents
                                            where (from workOrderIssuing in dataContext.WorkOrderIssuings
                                                   where workOrderIssuing.WorkOrderNumber == id
                                                   select workOrderIssuing.ItemFK).Distinct().Contains(document.ItemFK) && document.Active == true && document.PrintWithWorkOrder == true && document.URL != null
                                            select document).ToList();

                    // Union runs in memory on the three lists and drops entries the default
                    // equality comparer for Document treats as equal.
                    documents = directDocuments.Union(releaseDocuments).Union(issuingDocuments).ToList();
                }
                else if (active && showAll)
                {
                    // With showAll set, the URL and PrintWithWorkOrder filters are dropped from
                    // all three sources; only the Active test remains.
                    var directDocuments = (from document in dataContext.Documents
                                           where document.WorkOrderFK == id && document.Active == true 
                                           select document).ToList();

                    // This uses the same release, router and item chain as the first branch, with
                    // only the Active filter applied.
                    var releaseDocuments = (from document in dataContext.Documents
                                            where (from router in dataContext.Routers
                                                   where (from workOrderRelease in dataContext.WorkOrderReleases
                                                          where workOrderRelease.WorkOrderFK == id
                                                          select workOrderRelease.RouterFK).Distinct().Contains(router.RouterPK)
                                                   select router.ItemFK).Distinct().Contains(document.ItemFK) && document.Active == true
                                            select document).ToList();


                    // This uses the same issuing item lookup as the first branch, again filtered
                    // only on Active.
                    var issuingDocuments = (from document in dataContext.Documents
                                            where (from workOrderIssuing in dataContext.WorkOrderIssuings
                                                   where workOrderIssuing.WorkOrderNumber == id
                                                   select workOrderIssuing.ItemFK).Distinct().Contains(document.ItemFK) && document.Active == true
                                            select document).ToList();

                    documents = directDocuments.Union(releaseDocuments).Union(issuingDocuments).ToList();
                }
                else if (!active && !showAll)
                {
                    // A null Active counts as inactive. Here, unlike the active branch, direct
                    // documents must also be marked PrintWithWorkOrder.
                    var directDocuments = (from document in dataContext.Documents
                                           where document.WorkOrderFK == id && (document.Active == false || document.Active == null) && document.PrintWithWorkOrder == true && document.URL != null
                                           select document).ToList();

                    var releaseDocuments = (from document in dataContext.Documents
                                            where (from router in dataContext.Routers
                                                   where (from workOrderRelease in dataContext.WorkOrderReleases
                                                          where workOrderRelease.WorkOrderFK == id
                                                          select workOrderRelease.RouterFK).Distinct().Contains(router.RouterPK)
                                                   select router.ItemFK).Distinct().Contains(document.ItemFK) && (document.Active == false || document.Active == null) && document.PrintWithWorkOrder == true && document.URL != null
                                            select document).ToList();


                    var issuingDocuments = (from document in dataContext.Documents
                                            where (from workOrderIssuing in dataContext.WorkOrderIssuings
                                                   where workOrderIssuing.WorkOrderNumber == id
                                                   select workOrderIssuing.ItemFK).Distinct().Contains(document.ItemFK) && (document.Active == false || document.Active == null) && document.PrintWithWorkOrder == true && document.URL != null
                                            select document).ToList();

                    documents = directDocuments.Union(releaseDocuments).Union(issuingDocuments).ToList();
                }
                else
                {
                    // This branch is reached only when active is false and showAll is true, the
                    // one remaining combination. It returns all inactive or unset documents from
                    // the three sources, with no URL or print filters.
                    var directDocuments = (from document in dataContext.Documents
                                           where document.WorkOrderFK == id && (document.Active == null || document.Active == false)
                                           select document).ToList();

                    var releaseDocuments = (from document in dataContext.Documents
                                            where (from router in dataContext.Routers
                                                   where (from workOrderRelease in dataContext.WorkOrderReleases
                                                          where workOrderRelease.WorkOrderFK == id
                                                          select workOrderRelease.RouterFK).Distinct().Contains(router.RouterPK)
                                                   select router.ItemFK).Distinct().Contains(document.ItemFK) && (document.Active == false || document.Active == null)
                                            select document).ToList();


                    var issuingDocuments = (from document in dataContext.Documents
                                            where (from workOrderIssuing in dataContext.WorkOrderIssuings
                                                   where workOrderIssuing.WorkOrderNumber == id
                                                   select workOrderIssuing.ItemFK).Distinct().Contains(document.ItemFK) && (document.Active == false || document.Active == null)
                                            select document).ToList();

                    documents = directDocuments.Union(releaseDocuments).Union(issuingDocuments).ToList();
                }
            }

            // This holds the merged list from whichever branch ran; an empty list means no source
            // matched.
            return documents;
        }
    }
}
