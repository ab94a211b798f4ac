/*
 * Reads documents for a project or a quality control through LINQ to SQL compiled queries, which
 * are built on first use and kept in static properties shared by every DocumentDao instance. Each
 * lookup compiles only the variant it needs, active-only or all. It then runs that query against a
 * fresh data context with tracking off and copies the rows into a list before the context is
 * disposed.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;

using Lorrania.BusinessObjects;
using CysaVio;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public partial class DocumentDao : BaseDao<Document>, IDocumentDao
    {
        #region queries for documents
        /// <summary>
        /// Returns every document whose ProjectFK equals projectId. With showOnlyActive, Active
        /// must also be true, so for projectId 7 a false flag returns active and inactive rows
        /// alike. When nothing matches, the result is an empty list, not null.
        /// </summary>
        public List<Document> FindByProjectId(int projectId, bool showOnlyActive)
        {
            List<Document> results = null;
            // Each variant is compiled once; later calls find the static delegate already set and
            // go straight to running it.
            if (showOnlyActive && CompiledQueryFindByActiveProjectId == null)
            {
                CompiledQueryFindByActiveProjectId = CompiledQuery.Compile<LorraniaDataContext, int?, IQueryable<Document>>((dataContext1, projectId1) =>
                                                            from document in dataContext1.Documents
                                                            where document.ProjectFK == projectId1 &&
                                                                  document.Active == true
                                                            select document);
            }
            if (!showOnlyActive && CompiledQueryFindByProjectId == null)
            {
                CompiledQueryFindByProjectId = CompiledQuery.Compile<LorraniaDataContext, int?, IQueryable<Document>>((dataContext1, projectId1) =>
                                                            from document in dataContext1.Documents
                                                            where document.ProjectFK == projectId1
                                                            select document);
            }

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // Tracking is off because the context is disposed before callers see the entities,
                // so change bookkeeping would serve no purpose.
                dataContext.ObjectTrackingEnabled = false;
                // LoadOptions decides which related data comes back with each document, and it has
                // to be assigned before the query runs.
                dataContext.LoadOptions = LoadOptions;

                if (showOnlyActive)
                {
                    // ToList runs the deferred query now, while the context is still open;
                    // enumerating it after the using block would fail on a disposed context.
                    results = CompiledQueryFindByActiveProjectId(dataContext, projectId).ToList(); 
                }
                else
                {
                    results = CompiledQueryFindByProjectId(dataContext, projectId).ToList(); 
                }
            }

            return results;
        }

        /// <summary>
        /// Cached compiled queries for the quality-control lookup, null until
        /// FindByQualityControlId first needs them; the int id is passed through the int?
        /// parameter.
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<Document>> CompiledQueryFindByActiveQualityControlId { get; set; }
        public static Func<LorraniaDataContext, int?, IQueryable<Document>> CompiledQueryFindByQualityControlId { get; set; }
        /// <summary>
        /// Works like FindByProjectId but filters on QualityControlFK, with the same caching,
        /// context set-up and active-only rule.
        /// </summary>
        public List<Document> FindByQualityControlId(int qualityControlId, bool showOnlyActive)
        {
            List<Document> results = null;
            if (showOnlyActive && CompiledQueryFindByActiveQualityControlId == null)
            {
                CompiledQueryFindByActiveQualityControlId = CompiledQuery.Compile<LorraniaDataContext, int?, IQueryable<Document>>((dataContext1, qualityControlId1) =>
                                                            from document in dataContext1.Documents
                                                            where document.QualityControlFK == qualityControlId1 &&
                                                                  document.Active == true
                                                            select document);
            }
            if (!showOnlyActive && CompiledQueryFindByQualityControlId == null)
            {
                CompiledQueryFindByQualityControlId = CompiledQuery.Compile<LorraniaDataContext, int?, IQueryable<Document>>((dataContext1, qualityControlId1) =>
                                                            from document in dataContext1.Documents
                                                            where document.QualityControlFK == qualityControlId1
                                                            select document);
            }

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                if (showOnlyActive)
                {
                    results = CompiledQueryFindByActiveQualityControlId(dataContext, qualityControlId).ToList();
                }
                else
                {
                    results = CompiledQueryFindByQualityControlId(dataContext, qualityControlId).ToList();
                }
            }

            return results;
        }

        public static Func<LorraniaDataContext, int?, IQueryable<Document>> CompiledQueryFindByActiveQuoteId { get; set; }
        public static Func<LorraniaDataContext, int?, IQueryable<Document>> CompiledQueryFindByQuoteId { get; set; }
        #endregion
    }
}
