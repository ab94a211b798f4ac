/*
 * Reads work centers for a department, for a division, or for a division's whiteboard view. By
 * default it eager-loads the Department, WorkCenterType, Division and Operation associations. Each
 * finder opens its own data context, applies the LoadOptions set in the constructor and disables
 * tracking. It then materializes the rows sorted by Description before the context is disposed.
 * The division lookup goes through a query that is compiled once and shared by all instances.
 */
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class WorkCenterDao : BaseDao<WorkCenter>, IWorkCenterDao
    {
        /// <summary>
        /// Compiled once per application domain and reused with each new context, so the division
        /// filter is translated only once. Ordering is added by the caller on its result.
        /// </summary>
        private static readonly System.Func<LorraniaDataContext, int, IQueryable<WorkCenter>> compiledFindByDivision =
           System.Data.Linq.CompiledQuery.Compile((LorraniaDataContext dc, int divisionID) =>
           dc.WorkCenters.Where(wc => wc.DivisionFK == divisionID));

        public WorkCenterDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        public DataLoadOptions SetupLoadOptions(WorkCenterDataLoadOptions loadOptions)
        {
            var dataLoadOptions = new DataLoadOptions();

            // With an options object, each association is loaded only if its own flag is set. For
            // example, setting only DepartmentLoadWithWorkCenter to true yields settings that load
            // Department alone.
            if (loadOptions != null)
            {
                if (loadOptions.DefaultOperationLoadWithWorkCenter)
                    dataLoadOptions.LoadWith<WorkCenter>(workCenter1 => workCenter1.Operation);
                if (loadOptions.DepartmentLoadWithWorkCenter)
                    dataLoadOptions.LoadWith<WorkCenter>(workCenter1 => workCenter1.Department);
                if (loadOptions.WorkCenterTypeLoadWithWorkCenter)
                    dataLoadOptions.LoadWith<WorkCenter>(workCenter1 => workCenter1.WorkCenterType);
                if (loadOptions.DivisionLoadWithWorkCenter)
                    dataLoadOptions.LoadWith<WorkCenter>(workCenter1 => workCenter1.Division);                 
            }
            else
            {
                dataLoadOptions.LoadWith<WorkCenter>(workCenter1 => workCenter1.Department);
                dataLoadOptions.LoadWith<WorkCenter>(workCenter1 => workCenter1.WorkCenterType);
                dataLoadOptions.LoadWith<WorkCenter>(workCenter1 => workCenter1.Division);
                dataLoadOptions.LoadWith<WorkCenter>(workCenter1 => workCenter1.Operation);                
            }
            
            return dataLoadOptions;
        }


        /// <summary>
        /// Query the database for WorkCenter data for specific department.
        /// </summary>
        /// <param name="departmentID">The department's id.</param>
        public List<WorkCenter> FindByDepartment(int departmentID)
        {
            try
            {
                using (var dc = new LorraniaDataContext())
                {
                    dc.LoadOptions = LoadOptions;
                    // Tracking is switched off before the query executes. The returned work
                    // centers are detached snapshots, and associations outside LoadOptions are not
                    // loaded lazily.
                    dc.ObjectTrackingEnabled = false;

                    return dc.WorkCenters
                        .Where(wc => wc.DepartmentFK == departmentID)
                        .OrderBy(wc => wc.Description)
                        .ToList();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Query the database for WorkCenter data that need to be shown on the WhiteBoard.
        /// </summary>
        /// <param name="divisionID">Division's id</param>
        /// <param name="whiteboardWorkCenterOnly">Query Whiteboard WorkCenter only if true, otherwise query all WorkCenters in the Division</param>
        public List<WorkCenter> FindForWhiteboard(int divisionID, bool whiteboardWorkCenterOnly)
        {
            try
            {
                using (var dc = new LorraniaDataContext())
                {
                    dc.LoadOptions = LoadOptions;
                    dc.ObjectTrackingEnabled = false;

                    // When the flag is false, every work center in the division is returned,
                    // whatever its whiteboard setting.
                    if (!whiteboardWorkCenterOnly)
                        return dc.WorkCenters.Where(wc => wc.DivisionFK == divisionID).OrderBy(wc => wc.Description).ToList();

                    // DoNotShowOnWhiteboard is nullable, and null counts as shown. Rows with null
                    // or false are kept; only true is excluded.
                    return dc.WorkCenters.Where(wc => (wc.DoNotShowOnWhiteboard == null || wc.DoNotShowOnWhiteboard == false) && wc.DivisionFK == divisionID)
                        .OrderBy(wc => wc.Description)
                        .ToList();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the same result shape as the other finders, but the filter comes from the
        /// compiled query. An unknown division id gives an empty list.
        /// </summary>
        public List<WorkCenter> FindByDivision(int divisionID)
        {
            using (var dc = new LorraniaDataContext())
            {
                dc.LoadOptions = LoadOptions;
                dc.ObjectTrackingEnabled = false;

                return compiledFindByDivision(dc, divisionID)
                    .OrderBy(wc => wc.Description)
                    .ToList();
            }
        }
    }
}
