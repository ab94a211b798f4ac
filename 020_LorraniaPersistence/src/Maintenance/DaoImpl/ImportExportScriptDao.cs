/*
 * Reads the import/export script rows that belong to one import/export type through LINQ to SQL.
 * Each call opens its own short-lived data context with change tracking off and the DAO's
 * LoadOptions applied, then returns the matching rows as a list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class ImportExportScriptDao : BaseDao<Lorrania.BusinessObjects.ImportExportScript>, IImportExportScriptDao
    {
        #region FindByX Methods

        #region FindByImportExportTypeId (related by)

        /// <summary>
        /// Basic non-compiled method for SQLMetal-generated related one-to-many relationship
        /// </summary>
        /// <param name="importExportTypeId">Related field foreign key</param>
        /// <returns></returns>
        public List<ImportExportScript> FindByImportExportType(int importExportTypeId)
        {
            List<ImportExportScript> returnObjects = null;
            using (LorraniaDataContext dataContext2 = new LorraniaDataContext())
            {
                // Tracking is off because the rows are only read, so they are not attached for a
                // later SubmitChanges. LoadOptions has to be assigned before the context runs its
                // first query.
                dataContext2.ObjectTrackingEnabled = false;
                dataContext2.LoadOptions = LoadOptions;
                // ToList runs the query while the context is still open, because a deferred query
                // would fail once the using block disposes the context. If no script matches, the
                // result is an empty list rather than null.
                returnObjects = (from script in dataContext2.ImportExportScripts where script.ImportExportTypeFK == importExportTypeId select script).ToList();
            } // end using
            return returnObjects;
        } // end FindByImportExportTypeId
        #endregion

        #endregion
    }
}
