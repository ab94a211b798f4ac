/*
 * Reads WorkOrderNest rows through LINQ to SQL in three ways: a search by criteria, a listing by
 * status code, and a listing of nests tied to active work order collections. Each finder opens its
 * own data context with object tracking off. It attaches DataLoadOptions built by
 * SetupLoadOptions, so related Division and status rows come back with each nest. Three queries
 * are compiled on first use and kept in static properties, so all instances share them after the
 * first call. FindByCriteria uses its compiled query only for one fixed due-date range and builds
 * ad hoc queries otherwise.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.WorkOrders.Dao;
using Lorrania.Persistence.WorkOrdersParameters;
using System.Linq;
using WorkOrderNestSearchTypeEnum = Lorrania.BusinessObjects.Enums.WorkOrderNestDictionary.WorkOrderNestSearchTypeEnum;
using WorkOrderNestStatus = Lorrania.BusinessObjects.WorkOrderNestStatus;

#endregion

namespace Lorrania.Persistence.WorkOrders.DaoImpl
{
    public class WorkOrderNestDao : BaseDao<Lorrania.BusinessObjects.WorkOrderNest>, IWorkOrderNestDao
    {
        #region CompiledQuery

        /// <summary>
        /// Compiled due-date query used by FindByCriteria. Its two int parameters are a status
        /// foreign key and a row cap. It stays null until the first matching call compiles it.
        /// </summary>
        public static System.Func<Lorrania.BusinessObjects.LorraniaDataContext, int, int,
                                      IOrderedQueryable<Lorrania.BusinessObjects.WorkOrderNest>> FindByCriteriaCompiledQuery
        {
            get; set;
        }

        /// <summary>
        /// Compiled on the first FindOpen call and reused by later calls on any instance.
        /// </summary>
        public static System.Func<Lorrania.BusinessObjects.LorraniaDataContext, IOrderedQueryable<Lorrania.BusinessObjects.WorkOrderNest>> FindOpenCompiledQuery
        {
            get; set;
        }

        /// <summary>
        /// Compiled on the first FindClockedIn call and reused by later calls on any instance.
        /// </summary>
        public static System.Func<Lorrania.BusinessObjects.LorraniaDataContext, IOrderedQueryable<Lorrania.BusinessObjects.WorkOrderNest>> FindClockedInCompiledQuery
        {
            get; set;
        }
        #endregion

        public WorkOrderNestDao()
        {
            // Default eager loading used by FindOpen, FindClockedIn and the compiled
            // FindByCriteria path. Passing null selects both Division and status.
            LoadOptions = SetupLoadOptions(null);
        }


        /// <summary>
        /// A null argument loads both Division and WorkOrderNestStatus. A supplied object loads
        /// only the associations whose flags are true, so one with both flags false adds no eager
        /// loading.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(WorkOrderNestDataLoadOptions loadOptions)
        {
            var options = new DataLoadOptions();
            if (loadOptions != null)
            {
                if (loadOptions.DivisionLoadWithWorkOrderNest)
                    options.LoadWith<Lorrania.BusinessObjects.WorkOrderNest>(workOrderNest1 => workOrderNest1.Division);
                if (loadOptions.WorkOrderNestStatusLoadWithWorkOrderNest)
                    options.LoadWith<Lorrania.BusinessObjects.WorkOrderNest>(workOrderNest1 => workOrderNest1.WorkOrderNestStatus);
            }
                
            else
            {
                options.LoadWith<Lorrania.BusinessObjects.WorkOrderNest>(workOrderNest1 => workOrderNest1.Division);
                options.LoadWith<Lorrania.BusinessObjects.WorkOrderNest>(workOrderNest1 => workOrderNest1.WorkOrderNestStatus);
            }
                

            return options;
        }


        public List<Lorrania.BusinessObjects.WorkOrderNest> FindByCriteria(WorkOrderNestMainSearchCriteria criteria)
        {
            List<Lorrania.BusinessObjects.WorkOrderNest> retVal = null;

            // The compiled path runs only for a due-date search on status code "001" whose range
            // runs from exactly one month before today to today, compared by date only. For
            // example, on 15 March a range of 15 February to 15 March qualifies. A range of 14
            // February to 15 March falls through to the ad hoc queries.
            if (criteria.Search == WorkOrderNestSearchTypeEnum.DueDate &&
                criteria.WorkOrderNestStatus != null &&
                criteria.WorkOrderNestStatus.Code == "001" && criteria.DateRangeFrom != null &&
                criteria.DateRangeFrom.Value.Date==DateTime.Today.Date.AddMonths(-1) &&
                criteria.DateRangeTo != null &&  criteria.DateRangeTo.Value.Date==DateTime.Today.Date)
            {
                // The compiled filter takes its bounds from DateTime.Today, not from the criteria
                // dates. It spans from one month back through the last millisecond of today. Rows
                // are sorted by nest number and capped at criteria.Count, which the ad hoc queries
                // do not cap.
                if (FindByCriteriaCompiledQuery == null)
                    FindByCriteriaCompiledQuery = System.Data.Linq.CompiledQuery.Compile(
                        (LorraniaDataContext dataContext1, int id1,
                         int count1) =>
                        dataContext1.WorkOrderNests.Where(
                            workOrderNest1 => (workOrderNest1.DueDate >= DateTime.Today.AddMonths(-1)) &&
                                              workOrderNest1.DueDate <= DateTime.Today.AddDays(1).AddMilliseconds(-1) &&
                                              workOrderNest1.WorkOrderNestStatusFK == id1).
                            Select(
                                workOrderNest => workOrderNest).OrderBy(workOrderNest1 => workOrderNest1.WorkOrderNestNumber).Take(count1).
                            OrderBy(workOrderNest1 => workOrderNest1.WorkOrderNestNumber));

                // Tracking is off because the results are only read and returned, not saved
                // through this context.
                using (var dataContext = new LorraniaDataContext {ObjectTrackingEnabled = false, LoadOptions = LoadOptions})
                {
                    retVal = FindByCriteriaCompiledQuery(dataContext, criteria.WorkOrderNestStatus.Id, criteria.Count).
                        ToList();
                }
            }
            else
            {
                using (var dataContext = new LorraniaDataContext())
                {
                    dataContext.ObjectTrackingEnabled = false;
                    // Only the status flag is set, so this path loads status rows eagerly but not
                    // Division.
                    var options = new WorkOrderNestDataLoadOptions();
                    options.WorkOrderNestStatusLoadWithWorkOrderNest = true;
                    dataContext.LoadOptions = SetupLoadOptions(options);
                    WorkOrderNestStatus wos = criteria.WorkOrderNestStatus;
                    // With no status in the criteria, no query runs and null is returned. The same
                    // happens for a search type outside the four cases.
                    if (wos != null)
                    {
                        switch (criteria.Search)
                        {
                            case WorkOrderNestSearchTypeEnum.ClosedDate:
                                // The upper bound becomes the last millisecond of the end day. A
                                // DateRangeTo of 10 May 00:00 gives 10 May 23:59:59.999, so rows
                                // closed at any time that day match. The three date cases read
                                // DateRangeTo.Value and so need an end date.
                                retVal =
                                    (from workOrderNest1 in dataContext.WorkOrderNests
                                     where
                        workOrderNest1.ClosedDate >= criteria.DateRangeFrom && workOrderNest1.ClosedDate <= criteria.DateRangeTo.Value.AddDays(1).AddMilliseconds(-1) &&
                                         workOrderNest1.WorkOrderNestStatusFK == criteria.WorkOrderNestStatus.Id
                                     select workOrderNest1).
                                        OrderBy(wo => wo.ClosedDate).ToList();
                                break;
                            case WorkOrderNestSearchTypeEnum.CreateDate:
                                // Same inclusive end-of-day bound as the closed-date case, applied
                                // to CreateDate and ordered by it.
                                retVal =
                                    (from workOrderNest1 in dataContext.WorkOrderNests
                                     where
                                         workOrderNest1.CreateDate >= criteria.DateRangeFrom &&
                                     workOrderNest1.CreateDate <= criteria.DateRangeTo.Value.AddDays(1).AddMilliseconds(-1) &&
                                         workOrderNest1.WorkOrderNestStatusFK == criteria.WorkOrderNestStatus.Id
                                     select workOrderNest1).
                                        OrderBy(wo => wo.CreateDate).ToList();
                                break;
                            case WorkOrderNestSearchTypeEnum.DueDate:
                                // Reached for due-date searches that missed the compiled path's
                                // exact range or status. It uses the caller's dates with the same
                                // end-of-day bound.
                                retVal =
                                    (from workOrderNest1 in dataContext.WorkOrderNests
                                     where
                                         workOrderNest1.DueDate >= criteria.DateRangeFrom && workOrderNest1.DueDate <= criteria.DateRangeTo.Value.AddDays(1).AddMilliseconds(-1) &&
                                         workOrderNest1.WorkOrderNestStatusFK == criteria.WorkOrderNestStatus.Id
                                     select workOrderNest1).
                                        OrderBy(wo => wo.DueDate).ToList();
                                break;
                            case WorkOrderNestSearchTypeEnum.WorkOrderNestNumber:
                                // Matches the number exactly, ignores the dates, and returns rows
                                // in no set order. A status must still be present, because the
                                // switch runs only inside the status check.
                                retVal =
                                    (from workOrderNest1 in dataContext.WorkOrderNests
                                     where workOrderNest1.WorkOrderNestNumber == criteria.SeachValue
                                     select workOrderNest1).ToList();
                                break;
                        }
                    }
                }
            }

            return retVal;
        }

        public List<Lorrania.BusinessObjects.WorkOrderNest> FindOpen()
        {
            List<Lorrania.BusinessObjects.WorkOrderNest> retVal = null;
            // Selects nests whose related status exists and has code "001", sorted by nest number.
            if (FindOpenCompiledQuery == null)
                FindOpenCompiledQuery = System.Data.Linq.CompiledQuery.Compile(
                    (LorraniaDataContext dataContext1) =>
                    dataContext1.WorkOrderNests.Where(
                        workOrderNest1 => workOrderNest1.WorkOrderNestStatus != null &&
                                          workOrderNest1.WorkOrderNestStatus.Code == "001").
                        Select(
                            workOrderNest => workOrderNest).
                        OrderBy(workOrderNest1 => workOrderNest1.WorkOrderNestNumber));

            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                // Uses the constructor's default options, so each nest arrives with its Division
                // and status.
                retVal = FindOpenCompiledQuery(dataContext).OrderBy(workOrder1 => workOrder1.WorkOrderNestNumber).
                    ToList();
            }

            return retVal;
        }

        public List<Lorrania.BusinessObjects.WorkOrderNest> FindClockedIn()
        {
            List<Lorrania.BusinessObjects.WorkOrderNest> retVal = null;
            // A nest qualifies when its primary key appears among the WorkOrderNestNumber values
            // of collections with IsActive true. A nest with several active collections still
            // appears once, because the outer query filters nests rather than joining collections.
            if (FindClockedInCompiledQuery == null)
                FindClockedInCompiledQuery = System.Data.Linq.CompiledQuery.Compile(
                    (LorraniaDataContext dataContext1) =>
                    dataContext1.WorkOrderNests.Where(
                        workOrderNest1 => dataContext1.WorkOrderCollections.Where(
                            workOrderCollection1 => workOrderCollection1.IsActive == true).Select(
                            workOrderCollection => workOrderCollection.WorkOrderNestNumber).Distinct().Contains(
                                workOrderNest1.WorkOrderNestPK)).
                        Select(
                            workOrderNest => workOrderNest).
                        OrderBy(workOrderNest1 => workOrderNest1.WorkOrderNestNumber));

            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                // ToList gives an empty list, not null, when no collection is active.
                retVal = FindClockedInCompiledQuery(dataContext).OrderBy(workOrder1 => workOrder1.WorkOrderNestNumber).
                    ToList();
            }

            return retVal;
        }
    }
}
