/*
 * Builds the document list for a work order by reading the Documents table through a LINQ to SQL
 * data context that exists only for one call. A document can be linked to the work order directly
 * by its foreign key, or through its item. That item link runs either through the routers of the
 * order's releases or through the order's issuings. The active and showAll flags choose which of
 * these links are queried and which filters apply. The resulting lists are then merged into one.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using System.Data.SqlClient;
using System.Data.SqlTypes;

using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;

using LinqKit;

namespace Lorrania.Persistence.Maintenance.DaoImpl { 
    public partial class DocumentDao : BaseDao<Document>, IDocumentDao {
        /// <summary>
        /// Every branch drops documents whose SecureDocument is true. A null SecureDocument counts
        /// as not secure. Without showAll, only direct links that have a URL are returned, and
        /// active adds the Active filter. With showAll, the item-linked documents are added. If
        /// active is true, all three queries use the Active filter and none checks URL. If active
        /// is false, all three check URL and none uses the Active filter.
        /// </summary>
        public List<Document> FindByKioskWorkOrderId(int id, bool active, bool showAll) {
            List<Document> list = null;
            using (LorraniaDataContext dataContext = new LorraniaDataContext()) {
                // The entities are only read and returned after the context is disposed, so change
                // tracking is turned off.
                dataContext.ObjectTrackingEnabled = false;
                // LINQ to SQL only accepts load options set before the first query runs on the
                // context.
                dataContext.LoadOptions = LoadOptions;

                List<Document> documents = null;
                List<Document> documentsSecure = null;
                List<Document> documents2 = null;

                if (!showAll && active == true)
                {
                    documents = dataContext.Documents.Where(document1 => document1.WorkOrderFK == id && document1.Active == true && document1.URL != null && (document1.SecureDocument == false || document1.SecureDocument == null)).Select(document => document).ToList();
                }
                else if (!showAll && active == false)
                {
                    documents = dataContext.Documents.Where(document1 => document1.WorkOrderFK == id && document1.URL != null && (document1.SecureDocument == false || document1.SecureDocument == null)).Select(document => document).ToList();
                }
                else if (showAll && active == true)
                {
                    documents = dataContext.Documents.Where(document1 => document1.WorkOrderFK == id && document1.Active == true && document1.Active == true && (document1.SecureDocument == false || document1.SecureDocument == null)).Select(document => document).ToList();

                    // Items come from the routers named by this order's releases; the nested
                    // Contains calls become SQL subqueries instead of loading the lists.
                    documents2 = dataContext.Documents.Where(document1 => dataContext.Routers.Where(router1 => dataContext.WorkOrderReleases.Where(workOrderRelease1 => workOrderRelease1.WorkOrderFK == id).Select(workOrderRelease => workOrderRelease.RouterFK).Distinct().Contains(router1.RouterPK)).Select(router => router.ItemFK).Distinct().Contains(document1.ItemFK) && document1.Active == true && (document1.SecureDocument == false || document1.SecureDocument == null)).Select(document => document).ToList();
                    // Issuings are matched on WorkOrderNumber, not WorkOrderFK, against the same
                    // id.
                    documentsSecure = dataContext.Documents.Where(document1 => dataContext.WorkOrderIssuings.Where(workOrderIssuing1 => workOrderIssuing1.WorkOrderNumber == id).Select(workOrderIssuing => workOrderIssuing.ItemFK).Distinct().Contains(document1.ItemFK) && document1.Active == true && (document1.SecureDocument == false || document1.SecureDocument == null)).Select(document => document).ToList();
                }
                else
                {
                    documents = dataContext.Documents.Where(document1 => document1.WorkOrderFK == id && document1.URL != null && (document1.SecureDocument == false || document1.SecureDocument == null)).Select(document => document).ToList();

                    documentsSecure = dataContext.Documents.Where(document1 => dataContext.WorkOrderIssuings.Where(workOrderIssuing1 => workOrderIssuing1.WorkOrderNumber == id).Select(workOrderIssuing => workOrderIssuing.ItemFK).Distinct().Contains(document1.ItemFK) && document1.URL != null && (document1.SecureDocument == false || document1.SecureDocument == null)).Select(document => document).ToList();
                    
                    documents2 = dataContext.Documents.Where(document1 => dataContext.Routers.Where(router1 => dataContext.WorkOrderReleases.Where(workOrderRelease1 => workOrderRelease1.WorkOrderFK == id).Select(workOrderRelease => workOrderRelease.RouterFK).Distinct().Contains(router1.RouterPK)).Select(router => router.ItemFK).Distinct().Contains(document1.ItemFK) && document1.URL != null && (document1.SecureDocument == false || document1.SecureDocument == null)).Select(document => document).ToList();
                    
                }

                // documents2 is assigned only in the two showAll branches, which also assign
                // documentsSecure, so the three-way union never gets a null list.
                if (documents2 != null)
                {
                    // Union drops repeats within and across the lists using Document's equality.
                    // Order is kept: direct links first, then router items, then issuing items.
                    list = Enumerable.Union(Enumerable.Union(documents, documents2), documentsSecure).ToList();
                }
                else
                {
                    list = documents;
                }
            }
            return list;
        }
    }
}
