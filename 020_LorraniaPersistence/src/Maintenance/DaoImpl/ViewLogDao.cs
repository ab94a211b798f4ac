/*
 * Reads and deletes view log records through LINQ to SQL. The constructor builds eager-load
 * options that each finder applies to a fresh data context, so each returned log already holds its
 * user and module, with change tracking off. The finders return logs newest first by view time.
 * Deletion runs in the context owned by a transaction and removes all matching rows in one submit.
 */
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class ViewLogDao : BaseDao<ViewLog>, IViewLogDao
    {
        public ViewLogDao()
        {
            // Passing null takes the branch that eager-loads both user and module, so the finders
            // can return logs whose associations stay usable after their context is disposed.
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// A non-null argument loads only the flagged associations; with both flags false, nothing
        /// extra is loaded.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(ViewLogDataLoadOptions loadOptions)
        {
            var options = new DataLoadOptions();
            if (loadOptions != null)
            {
                if (loadOptions.UserLoadViewLog)
                {
                    options.LoadWith<ViewLog>(viewLog => viewLog.User);
                }
                if (loadOptions.ModuleLoadViewLog)
                {
                    options.LoadWith<ViewLog>(viewLog => viewLog.Module);
                }
            }
            else
            {
                options.LoadWith<ViewLog>(viewLog => viewLog.User);
                options.LoadWith<ViewLog>(viewLog => viewLog.Module);
            }

            return options;
        }

        public List<ViewLog> FindByModuleId(int id)
        {
            List<ViewLog> viewLogs = null;
            using (var context = new LorraniaDataContext())
            {
                // Tracking off makes the results read-only, and LINQ to SQL requires both this
                // setting and the load options to be set before the context runs its first query.
                context.ObjectTrackingEnabled = false;
                context.LoadOptions = LoadOptions;
                //load user and module in this time loaded
                viewLogs = context.ViewLogs.Where(viewLog => viewLog.ModuleFK == id).OrderByDescending(viewLog => viewLog.ViewTime).Select(viewLog => viewLog).ToList();
            }
            return viewLogs;
        }
        public List<ViewLog> FindByUserIdAndModuleId(int userId, int moduleId)
        {
            List<ViewLog> viewLogs = null;
            using (var context = new LorraniaDataContext())
            {
                context.ObjectTrackingEnabled = false;
                context.LoadOptions = LoadOptions;
                //load user and module in this time loaded
                viewLogs = context.ViewLogs.Where(viewLog => viewLog.UserFK == userId && viewLog.ModuleFK == moduleId).OrderByDescending(viewLog => viewLog.ViewTime).Select(viewLog => viewLog).ToList();
            }
            return viewLogs;
        }
        /// <summary>
        /// The module code is matched through the Module association, which the query translates
        /// into a join on the module table.
        /// </summary>
        public List<ViewLog> FindByUserIdAndModuleCode(int userId, string moduleCode)
        {
            List<ViewLog> viewLogs = null;
            using (var context = new LorraniaDataContext())
            {
                context.ObjectTrackingEnabled = false;
                context.LoadOptions = LoadOptions;
                //load user and module in this time loaded
                viewLogs = context.ViewLogs.Where(viewLog => viewLog.UserFK == userId && viewLog.Module.Code == moduleCode).OrderByDescending(viewLog => viewLog.ViewTime).Select(viewLog => viewLog).ToList();
            }
            return viewLogs;
        }
        public void DeleteByUserIdAndModuleCodeAndViewId(int userId, string moduleCode, string viewId)
        {
            using (var transaction = new LorraniaTransaction())
            {
                using (var context = transaction.DataContext)
                {
                    try
                    {
                        // The query is deferred: rows are fetched when DeleteAllOnSubmit
                        // enumerates it and removed only by SubmitChanges, which does nothing when
                        // no row matches.
                        var viewLogs = context.ViewLogs.Where(viewLog => viewLog.UserFK == userId && viewLog.Module.Code == moduleCode && viewLog.ViewId == viewId);

                        context.ViewLogs.DeleteAllOnSubmit(viewLogs);

                        context.SubmitChanges();

                        // Completion is reached only after a successful submit; an exception skips
                        // it and is rethrown.
                        transaction.Complete();
                    }
                    catch (System.Exception ex)
                    {
                        // Provide for exceptions.
                        var message = ex.Message;
                        throw;
                    }
                }
            }
        }
    }
}
