/*
 * Gathers the documents tied to one invoice, either directly or through the invoice's lines, by
 * running four read-only LINQ to SQL queries on one short-lived data context and merging the
 * results. The invoice lines supply item keys and job numbers. Job numbers lead through work order
 * jobs to work orders, and those work orders lead through issuings to more item keys. Two flags
 * pick one of four filter sets: active chooses Active true or Active null-or-false. When showAll
 * is false, the filters also require a non-null URL and, except for directly attached active
 * documents, PrintWithPackingSlip true. The merged list is fully built before the context is
 * disposed.
 */
using System.Collections.Generic;
using System.Linq;
using Lorrania.BusinessObjects;
using System;
using System.Linq.Expressions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl {
    public partial class DocumentDao : BaseDao<Document>, IDocumentDao {
        /// <summary>
        /// Returns the union of four document sets for invoice id. An invoice with no lines still
        /// yields its directly attached documents, and an unknown id yields an empty list rather
        /// than null.
        /// </summary>
        public List<Document> FindByInvoiceId(int id, bool active, bool showAll) {
            // Assigned inside the using block and returned after the context is disposed.
            List<Document> results = null;
            using (LorraniaDataContext lorraniaDataContext = new LorraniaDataContext()) {
                // Turns off change tracking so the context only reads. LINQ to SQL requires this
                // to be set before the first query runs, and entities read this way cannot be
                // submitted through this context.
                lorraniaDataContext.ObjectTrackingEnabled = false;
                // Applies the inherited load options before any query, as LINQ to SQL requires.
                // With tracking off, deferred loading is not done, so any related data the caller
                // reads after return must be eagerly loaded through these options.
                lorraniaDataContext.LoadOptions = LoadOptions;
                // One list per source: results2 holds documents attached to the invoice, results3
                // documents for invoiced items, results4 documents for work orders reached through
                // job numbers, and results5 documents for items issued to those work orders. Every
                // branch assigns all four, so the union below never receives a null list.
                List<Document> results2 = null;
                List<Document> results3 = null;
                List<Document> results4 = null;
                List<Document> results5 = null;
                // Active and not showAll: results2 needs only Active true and a URL, while the
                // other three queries also need PrintWithPackingSlip true.
                if (active && !showAll) {
                    // Documents linked straight to the invoice through InvoiceFK.
                    results2 = (from document1 in lorraniaDataContext.Documents
                                where document1.InvoiceFK == id && document1.Active == true && document1.URL != null
                                select document1).AsEnumerable().Select((Document document) => {
                                    return document;
                                }).ToList<Document>();
                    // The nested query becomes a set-membership filter in SQL: documents whose
                    // ItemFK matches any item on the invoice's lines. For example, lines for items
                    // 7, 7 and 9 select documents of items 7 and 9, and a repeated item key does
                    // not repeat documents.
                    results3 = (from document1 in lorraniaDataContext.Documents
                                where ((from invoiceLine1 in lorraniaDataContext.InvoiceLines
                                        where invoiceLine1.InvoiceFK == id
                                        select invoiceLine1.ItemFK)).Distinct().Contains(document1.ItemFK) && document1.Active == true && document1.PrintWithPackingSlip == true && document1.URL != null
                                select document1).AsEnumerable().Select((Document document) => {
                                    return document;
                                }).ToList<Document>();
                    // Two levels. Invoice line job numbers select the work order jobs whose sales
                    // order line has that job number, and those jobs' WorkOrderFK values select
                    // documents by WorkOrderFK. For example, lines with job J1, whose work order
                    // jobs belong to work order 100, return the documents on work order 100.
                    results4 = (from document1 in lorraniaDataContext.Documents
                                where ((from workOrderJob1 in lorraniaDataContext.WorkOrderJobs
                                        where ((from invoiceLine1 in lorraniaDataContext.InvoiceLines
                                                where invoiceLine1.InvoiceFK == id
                                                select invoiceLine1.JobNumber)).Distinct().Contains(workOrderJob1.SalesOrderLine.JobNumber)
                                        select workOrderJob1.WorkOrderFK)).Distinct().Contains(document1.WorkOrderFK) && document1.Active == true && document1.PrintWithPackingSlip == true && document1.URL != null
                                select document1).AsEnumerable().Select((Document document) => {
                                    return document;
                                }).ToList<Document>();
                    // Three levels. Issuings are matched against the same work orders as results4
                    // by WorkOrderNumber, and issuings without a WorkOrderNumber are skipped. The
                    // issued ItemFK values then select documents, so items issued to work order
                    // 100 bring in their documents even when those items are not on the invoice.
                    results5 = (from document1 in lorraniaDataContext.Documents
                                where ((from workOrderIssuing1 in lorraniaDataContext.WorkOrderIssuings
                                        where workOrderIssuing1.WorkOrderNumber != (int?)null
                                        where ((from workOrderJob1 in lorraniaDataContext.WorkOrderJobs
                                                where ((from invoiceLine1 in lorraniaDataContext.InvoiceLines
                                                        where invoiceLine1.InvoiceFK == id
                                                        select invoiceLine1.JobNumber)).Distinct().Contains(workOrderJob1.SalesOrderLine.JobNumber)
                                                select workOrderJob1.WorkOrderFK)).Distinct().Contains((int)workOrderIssuing1.WorkOrderNumber)
                                        select workOrderIssuing1.ItemFK)).Distinct().Contains(document1.ItemFK) && document1.Active == true && document1.PrintWithPackingSlip == true && document1.URL != null
                                select document1).AsEnumerable().Select((Document document) => {
                                    return document;
                                }).ToList<Document>();
                }
                else if (active && showAll != false) {
                    results2 = (from document1 in lorraniaDataContext.Documents
                                where document1.InvoiceFK == id && document1.Active == true
                                select document1).AsEnumerable().Select((Document document) => {
                                    return document;
                                }).ToList<Document>();
                    results3 = (from document1 in lorraniaDataContext.Documents
                                where ((from invoiceLine1 in lorraniaDataContext.InvoiceLines
                                        where invoiceLine1.InvoiceFK == id
                                        select invoiceLine1.ItemFK)).Distinct().Contains(document1.ItemFK) && document1.Active == true
                                select document1).AsEnumerable().Select((Document document) => {
                                    return document;
                                }).ToList<Document>();
                    results4 = (from document1 in lorraniaDataContext.Documents
                                where ((from workOrderJob1 in lorraniaDataContext.WorkOrderJobs
                                        where ((from invoiceLine1 in lorraniaDataContext.InvoiceLines
                                                where invoiceLine1.InvoiceFK == id
                                                select invoiceLine1.JobNumber)).Distinct().Contains(workOrderJob1.SalesOrderLine.JobNumber)
                                        select workOrderJob1.WorkOrderFK)).Distinct().Contains(document1.WorkOrderFK) && document1.Active == true
                                select document1).AsEnumerable().Select((Document document) => {
                                    return document;
                                }).ToList<Document>();
                    results5 = (from document1 in lorraniaDataContext.Documents
                                where ((from workOrderIssuing1 in lorraniaDataContext.WorkOrderIssuings
                                        where workOrderIssuing1.WorkOrderNumber != (int?)null
                                        where ((from workOrderJob1 in lorraniaDataContext.WorkOrderJobs
                                                where ((from invoiceLine1 in lorraniaDataContext.InvoiceLines
                                                        where invoiceLine1.InvoiceFK == id
                                                        select invoiceLine1.JobNumber)).Distinct().Contains(workOrderJob1.SalesOrderLine.JobNumber)
                                                select workOrderJob1.WorkOrderFK)).Distinct().Contains((int)workOrderIssuing1.WorkOrderNumber)
                                        select workOrderIssuing1.ItemFK)).Distinct().Contains(document1.ItemFK) && document1.Active == true
                                select document1).AsEnumerable().Select((Document document) => {
                                    return document;
                                }).ToList<Document>();
                }
                else if (!active && !showAll) {
                    results2 = (from document1 in lorraniaDataContext.Documents
                                where document1.InvoiceFK == id && ((document1.Active == null) || document1.Active == false) && document1.PrintWithPackingSlip == true && document1.URL != null
                                select document1).AsEnumerable().Select((Document document) => {
                                    return document;
                                }).ToList<Document>();
                    results3 = (from document1 in lorraniaDataContext.Documents
                                where ((from invoiceLine1 in lorraniaDataContext.InvoiceLines
                                        where invoiceLine1.InvoiceFK == id
                                        select invoiceLine1.ItemFK)).Distinct().Contains(document1.ItemFK) && ((document1.Active == null) || document1.Active == false) && document1.PrintWithPackingSlip == true && document1.URL != null
                                select document1).AsEnumerable().Select((Document document) => {
                                    return document;
                                }).ToList<Document>();
                    results4 = (from document1 in lorraniaDataContext.Documents
                                where ((from workOrderJob1 in lorraniaDataContext.WorkOrderJobs
                                        where ((from invoiceLine1 in lorraniaDataContext.InvoiceLines
                                                where invoiceLine1.InvoiceFK == id
                                                select invoiceLine1.JobNumber)).Distinct().Contains(workOrderJob1.SalesOrderLine.JobNumber)
                                        select workOrderJob1.WorkOrderFK)).Distinct().Contains(document1.WorkOrderFK) && ((document1.Active == null) || document1.Active == false) && document1.PrintWithPackingSlip == true && document1.URL != null
                                select document1).AsEnumerable().Select((Document document) => {
                                    return document;
                                }).ToList<Document>();
                    results5 = (from document1 in lorraniaDataContext.Documents
                                where ((from workOrderIssuing1 in lorraniaDataContext.WorkOrderIssuings
                                        where workOrderIssuing1.WorkOrderNumber != (int?)null
                                        where ((from workOrderJob1 in lorraniaDataContext.WorkOrderJobs
                                                where ((from invoiceLine1 in lorraniaDataContext.InvoiceLines
                                                        where invoiceLine1.InvoiceFK == id
                                                        select invoiceLine1.JobNumber)).Distinct().Contains(workOrderJob1.SalesOrderLine.JobNumber)
                                                select workOrderJob1.WorkOrderFK)).Distinct().Contains((int)workOrderIssuing1.WorkOrderNumber)
                                        select workOrderIssuing1.ItemFK)).Distinct().Contains(document1.ItemFK) && ((document1.Active == null) || document1.Active == false) && document1.PrintWithPackingSlip == true && document1.URL != null
                                select document1).AsEnumerable().Select((Document document) => {
                                    return document;
                                }).ToList<Document>();
                }
                else {
                    results2 = (from document1 in lorraniaDataContext.Documents
                                where document1.InvoiceFK == id && ((document1.Active == null) || document1.Active == false)
                                select document1).AsEnumerable().Select((Document document) => {
                                    return document;
                                }).ToList<Document>();
                    results3 = (from document1 in lorraniaDataContext.Documents
                                where ((from invoiceLine1 in lorraniaDataContext.InvoiceLines
                                        where invoiceLine1.InvoiceFK == id
                                        select invoiceLine1.ItemFK)).Distinct().Contains(document1.ItemFK) && ((document1.Active == null) || document1.Active == false)
                                select document1).AsEnumerable().Select((Document document) => {
                                    return document;
                                }).ToList<Document>();
                    results4 = (from document1 in lorraniaDataContext.Documents
                                where ((from workOrderJob1 in lorraniaDataContext.WorkOrderJobs
                                        where ((from invoiceLine1 in lorraniaDataContext.InvoiceLines
                                                where invoiceLine1.InvoiceFK == id
                                                select invoiceLine1.JobNumber)).Distinct().Contains(workOrderJob1.SalesOrderLine.JobNumber)
                                        select workOrderJob1.WorkOrderFK)).Distinct().Contains(document1.WorkOrderFK) && ((document1.Active == null) || document1.Active == false)
                                select document1).AsEnumerable().Select((Document document) => {
                                    return document;
                                }).ToList<Document>();
                    results5 = (from document1 in lorraniaDataContext.Documents
                                where ((from workOrderIssuing1 in lorraniaDataContext.WorkOrderIssuings
                                        where workOrderIssuing1.WorkOrderNumber != (int?)null
                                        where ((from workOrderJob1 in lorraniaDataContext.WorkOrderJobs
                                                where ((from invoiceLine1 in lorraniaDataContext.InvoiceLines
                                                        where invoiceLine1.InvoiceFK == id
                                                        select invoiceLine1.JobNumber)).Distinct().Contains(workOrderJob1.SalesOrderLine.JobNumber)
                                                select workOrderJob1.WorkOrderFK)).Distinct().Contains((int)workOrderIssuing1.WorkOrderNumber)
                                        select workOrderIssuing1.ItemFK)).Distinct().Contains(document1.ItemFK) && ((document1.Active == null) || document1.Active == false)
                                select document1).AsEnumerable().Select((Document document) => {
                                    return document;
                                }).ToList<Document>();
                }
                // Union runs in memory on the four built lists. It keeps first-seen order (direct,
                // item, work order, then issued item) and drops repeats as judged by Document's
                // equality. ToList completes the work before the context is disposed.
                results = results2.Union<Document>(results3).Union<Document>(results4).Union<Document>(results5).ToList<Document>();
            }
            // The list is fully materialized, so it does not depend on the disposed context. If
            // any query throws, the exception propagates after disposal and nothing is returned.
            return results;
        }
    }
}
