/*
 * Reads the employees' job clock-ins through LINQ to SQL and checks whether a user may clock into
 * a job. Every read goes through Query, which opens a read-only data context with the eager-load
 * options from the constructor and hands the WorkOrderCollections table to a lambda. ClockIn
 * narrows any such query to active collections. Each lambda must produce a list, a count or a
 * single entity within the call, because the context is disposed when Query returns.
 * CanUserClockIntoJob opens its own context and collects every reason that applies.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Persistence.WorkOrders.Dao;

namespace Lorrania.Persistence.WorkOrders.DaoImpl
{
    /// <summary>
    /// The labor collections (job clock-ins) of the employees. WorkOrderNumber, WorkOrderAssemblyNumber,
    /// WorkOrderProgramNumber and WorkOrderNestNumber hold the ids of what was worked on; a collection
    /// is clocked in while IsActive is true.
    /// </summary>
    public class WorkOrderCollectionDao : BaseDao<WorkOrderCollection>, IWorkOrderCollectionDao
    {
        /// <summary>
        /// These associations are fetched in the same query, so entities returned from a disposed
        /// context still have them filled; the options are kept in the inherited LoadOptions and
        /// applied by Query.
        /// </summary>
        public WorkOrderCollectionDao()
        {
            DataLoadOptions loadOptions = new DataLoadOptions();
            loadOptions.LoadWith<WorkOrderCollection>(workOrderCollection1 => workOrderCollection1.User);
            loadOptions.LoadWith<WorkOrderCollection>(workOrderCollection1 => workOrderCollection1.WorkCenter);
            loadOptions.LoadWith<WorkOrderCollection>(workOrderCollection1 => workOrderCollection1.Machine);
            loadOptions.LoadWith<WorkOrderCollection>(workOrderCollection1 => workOrderCollection1.Item);
            loadOptions.LoadWith<WorkOrderCollection>(workOrderCollection1 => workOrderCollection1.Router);
            loadOptions.LoadWith<WorkOrderCollection>(workOrderCollection1 => workOrderCollection1.WorkOrderTypeOfHour);
            loadOptions.LoadWith<WorkOrderCollection>(workOrderCollection1 => workOrderCollection1.TrackingComment);
            LoadOptions = loadOptions;
        }

        private T Query<T>(Func<LorraniaDataContext, IQueryable<WorkOrderCollection>, T> run)
        {
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // Turning tracking off makes the results read-only and also turns off deferred
                // loading, so only the associations named in LoadOptions get filled.
                dataContext.ObjectTrackingEnabled = false;
                // Must be set before the lambda runs its first query, since LINQ to SQL rejects a
                // change of LoadOptions once a query has run.
                dataContext.LoadOptions = LoadOptions;
                // The lambda also gets the context, for subqueries on other tables.
                return run(dataContext, dataContext.WorkOrderCollections);
            }
        }

        private static IQueryable<WorkOrderCollection> ClockIn(IQueryable<WorkOrderCollection> collections)
        {
            // The comparison with true counts a row as clocked in only when IsActive is exactly
            // true.
            return collections.Where(workOrderCollection1 => workOrderCollection1.IsActive == true);
        }

        public List<WorkOrderCollection> FindByWorkOrderId(int id)
        {
            // Returns every collection of the work order, active or not.
            return Query((dataContext, collections) => collections.Where(workOrderCollection1 => workOrderCollection1.WorkOrderNumber == id).ToList());
        }

        /// <summary>
        /// The collections of the work order on assemblies of the release.
        /// </summary>
        public List<WorkOrderCollection> FindByWorkOrderIdAndWorkOrderReleaseId(int workOrderId, int workOrderReleaseId)
        {
            // Any becomes a correlated EXISTS over WorkOrderAssemblies: a collection is kept when
            // its assembly id belongs to the release, and one with no matching assembly is
            // dropped.
            return Query((dataContext, collections) => collections.Where(workOrderCollection1 => workOrderCollection1.WorkOrderNumber == workOrderId
                && dataContext.WorkOrderAssemblies.Any(workOrderAssembly1 => workOrderAssembly1.WorkOrderReleaseFK == workOrderReleaseId
                    && workOrderAssembly1.WorkOrderAssemblyPK == workOrderCollection1.WorkOrderAssemblyNumber)).ToList());
        }

        public int CountClockInByUserId(int id)
        {
            // The count runs in SQL and gives the number of active collections, zero when there
            // are none.
            return Query((dataContext, collections) => ClockIn(collections).Count(workOrderCollection1 => workOrderCollection1.EmployeeFK == id));
        }

        public int CountClockInByWorkOrderNestId(int id)
        {
            return Query((dataContext, collections) => ClockIn(collections).Count(workOrderCollection1 => workOrderCollection1.WorkOrderNestNumber == id));
        }

        public int CountClockInByUserIdAndWorkOrderNestId(int userId, int workOrderNestId)
        {
            return Query((dataContext, collections) => ClockIn(collections).Count(workOrderCollection1 => workOrderCollection1.EmployeeFK == userId
                && workOrderCollection1.WorkOrderNestNumber == workOrderNestId));
        }

        public List<WorkOrderCollection> FindClockInByUserIdAndWorkOrderNestId(int userId, int workOrderNestId)
        {
            return Query((dataContext, collections) => ClockIn(collections).Where(workOrderCollection1 => workOrderCollection1.EmployeeFK == userId
                && workOrderCollection1.WorkOrderNestNumber == workOrderNestId).ToList());
        }

        public List<WorkOrderCollection> FindClockInByUserIdAndWorkOrderProgramId(int userId, int workOrderProgramId)
        {
            return Query((dataContext, collections) => ClockIn(collections).Where(workOrderCollection1 => workOrderCollection1.EmployeeFK == userId
                && workOrderCollection1.WorkOrderProgramNumber == workOrderProgramId).ToList());
        }

        public WorkOrderCollection FindClockInByUserIdAndWorkOrderAssemblyId(int userId, int woAssemblyId)
        {
            // Returns the first active match, or null when the user is not clocked into that
            // assembly; which match comes first is not ordered.
            return Query((dataContext, collections) => ClockIn(collections).FirstOrDefault(workOrderCollection1 => workOrderCollection1.EmployeeFK == userId
                && workOrderCollection1.WorkOrderAssemblyNumber == woAssemblyId));
        }

        public List<WorkOrderCollection> FindClockInByUserId(int userId)
        {
            return Query((dataContext, collections) => ClockIn(collections).Where(workOrderCollection1 => workOrderCollection1.EmployeeFK == userId).ToList());
        }

        public List<WorkOrderCollection> FindClockInByUserIdAndWorkCenterId(int userId, int workCenterId)
        {
            return Query((dataContext, collections) => ClockIn(collections).Where(workOrderCollection1 => workOrderCollection1.EmployeeFK == userId
                && workOrderCollection1.WorkCenterFK == workCenterId).ToList());
        }

        /// <summary>
        /// Returns every collection of the program, active or not.
        /// </summary>
        public List<WorkOrderCollection> FindByWorkOrderProgramId(int id)
        {
            return Query((dataContext, collections) => collections.Where(workOrderCollection1 => workOrderCollection1.WorkOrderProgramNumber == id).ToList());
        }

        /// <summary>
        /// The clocked-in collections of the employees of the department and shift, on the work
        /// center, where given.
        /// </summary>
        public List<ProductionOverviewData> FindProductionOverviewByFilter(int? departmentId, int? shiftId, int? workCenterId)
        {
            // Filters are composed before the query runs, so each given id adds a SQL condition
            // and a null id adds none.
            return Query((dataContext, collections) =>
            {
                collections = ClockIn(collections);
                if (departmentId != null)
                    collections = collections.Where(workOrderCollection1 => workOrderCollection1.User.DepartmentFK == departmentId);
                if (shiftId != null)
                    collections = collections.Where(workOrderCollection1 => workOrderCollection1.User.ShiftFK == shiftId);
                if (workCenterId != null)
                    collections = collections.Where(workOrderCollection1 => workOrderCollection1.WorkCenterFK == workCenterId);
                // One row per active collection, so an employee clocked into two jobs appears
                // twice.
                return collections.Select(workOrderCollection1 => new ProductionOverviewData
                {
                    EmployeeId = workOrderCollection1.User.UserPK,
                    EmployeeFirstName = workOrderCollection1.User.FirstName,
                    EmployeeLastName = workOrderCollection1.User.LastName
                }).ToList();
            });
        }

        /// <summary>
        /// Why the user may not clock into a job: not enabled; not clocked in on the time clock
        /// (hourly users, where the division checks the time clock with the job clock-in); or
        /// already on a job without being allowed on several.
        /// </summary>
        public List<WOCClockInError> CanUserClockIntoJob(int userId, Division division)
        {
            // An empty list means the user may clock in; several errors can be returned together.
            List<WOCClockInError> errors = new List<WOCClockInError>();
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                User user = dataContext.Users.FirstOrDefault(user1 => user1.UserPK == userId);
                // Enabled that is false or null counts as not active.
                if (user == null || user.Enabled != true)
                    errors.Add(WOCClockInError.UserNotActive);
                // Without a user the other checks cannot run, so only UserNotActive is returned.
                if (user == null)
                    return errors;

                // False when no division is given, when the division is not found (FirstOrDefault
                // of a bool gives false), or when its parameter is not true.
                bool checkTimeClock = division != null && dataContext.Divisions
                    .Where(division1 => division1.DivisionPK == division.Id)
                    .Select(division1 => division1.DivisionParameter.CheckTimeClockWithJobClockIn == true).FirstOrDefault();
                // Salary that is false or null counts as hourly; such a user passes only with a
                // current entry that has a clock-in and no clock-out.
                if (checkTimeClock && user.Salary != true && !dataContext.TimeClockEntries.Any(timeClockEntry1 => timeClockEntry1.UserFK == userId
                        && timeClockEntry1.IsCurrent == true && timeClockEntry1.ClockIn != null && timeClockEntry1.ClockOut == null))
                    errors.Add(WOCClockInError.UserNotTimeClockedIn);

                // Checked only when the user may not work on several jobs; any active collection
                // of the user then blocks another clock-in.
                if (!user.EnableEmployeeToWorkOnMultipleJobs && dataContext.WorkOrderCollections
                        .Any(workOrderCollection1 => workOrderCollection1.EmployeeFK == userId && workOrderCollection1.IsActive == true))
                    errors.Add(WOCClockInError.UserNotAllowedOnMultipleJobs);
            }
            return errors;
        }
    }
}
