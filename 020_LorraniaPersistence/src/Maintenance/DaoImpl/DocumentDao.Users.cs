/*
 * Finds the documents whose employee key matches a user, optionally only the active ones. It uses
 * LINQ to SQL compiled queries kept in static properties, so each variant is compiled on first use
 * and shared by all instances. Each call opens its own data context with the class's load options
 * and returns a fully loaded list.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    /// <summary>
    /// Maintenance DataAccess class. Consider this a container for any methods that aid the retrieval of data.
    /// </summary>
    public partial class DocumentDao : BaseDao<Document>, IDocumentDao
    {
        public static Func<LorraniaDataContext, int?, IQueryable<Document>> CompiledQueryFindByActiveUserId { get; set; }
        public static Func<LorraniaDataContext, int?, IQueryable<Document>> CompiledQueryFindByUserId { get; set; }
        #region Document
        #region Find
        public List<Document> FindByUserId(int userId, bool showOnlyActive)
        {
            List<Document> documentList = null;
            // Each variant is compiled only when first requested, so one property can stay null
            // until a call with that flag arrives.
            if (showOnlyActive && CompiledQueryFindByActiveUserId == null)
            {
                CompiledQueryFindByActiveUserId =
                    CompiledQuery.Compile((LorraniaDataContext dataContext, int? id) =>
                        dataContext.Documents.Where(document => document.EmployeeFK == id && document.Active == true));
            }
            if (!showOnlyActive && CompiledQueryFindByUserId == null)
            {
                CompiledQueryFindByUserId =
                    CompiledQuery.Compile((LorraniaDataContext dataContext, int? id) =>
                        dataContext.Documents.Where(document => document.EmployeeFK == id));
            }
            using (var dataContext = new LorraniaDataContext())
            {
                // Tracking is turned off because the results are only read and never submitted
                // back through this context.
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                // ToList runs the query here, while the context is still open, so the returned
                // list stays usable after the context is disposed.
                if (showOnlyActive)
                    documentList = CompiledQueryFindByActiveUserId(dataContext, userId).ToList();
                else
                    documentList = CompiledQueryFindByUserId(dataContext, userId).ToList();
            }
            return documentList;
        }
        #endregion
        #endregion
    }
}
