/*
 * Reads and deletes maintenance schedule work orders through LINQ to SQL. Each read opens a
 * short-lived data context with object tracking turned off. It attaches a DataLoadOptions built by
 * SetupLoadOptions, so related rows arrive with the same query, and it materializes the results
 * with ToList or FirstOrDefault before the context is disposed. Each delete runs inside a
 * LorraniaTransaction: it loads the matching rows, queues them for deletion and submits, and
 * completes the transaction only once the submit returns. Two compiled queries are cached in
 * static members: one is built at type initialization, and the other is built on the first report
 * lookup together with its own load options. Search filtering is done by a static helper that adds
 * Where clauses to any work order query passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Linq;
using LinqKit;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    /// <summary>
    /// DAO implementation for <see cref=" MachineMaintenanceScheduleWorkOrder"/> entity.
    /// </summary>
    public class MachineMaintenanceScheduleWorkOrderDao : BaseDao<MachineMaintenanceScheduleWorkOrder>, IMachineMaintenanceScheduleWorkOrderDao
    {
        #region Dependents

        /// <summary>
        /// Compiled once for the whole type and reused with every data context passed in. Rows are
        /// filtered by schedule foreign key. The final OrderBy on DueDateTime is the primary sort,
        /// so the earliest due orders come first. Take(1000) caps the result, so a schedule with
        /// more than 1000 work orders returns only the first 1000 in that order.
        /// </summary>
        private static Func<LorraniaDataContext, Int32, IQueryable<MachineMaintenanceScheduleWorkOrder>>
            compiledQueryFindByMachineMaintenanceScheduleId =
                CompiledQuery.Compile((LorraniaDataContext dataContext2, Int32 id) =>
                    dataContext2.MachineMaintenanceScheduleWorkOrders.
                        Where(machineMaintenanceScheduleWorkOrder1 => machineMaintenanceScheduleWorkOrder1.MachineMaintenanceScheduleFK == id).
                        OrderByDescending(machineMaintenanceScheduleWorkOrder1 => machineMaintenanceScheduleWorkOrder1.ProjectedStartDate).
                        OrderBy(machineMaintenanceScheduleWorkOrder1 => machineMaintenanceScheduleWorkOrder1.ProjectedStartDate).
                        Select(machineMaintenanceScheduleWorkOrder => machineMaintenanceScheduleWorkOrder).
                        OrderBy(machineMaintenanceScheduleWorkOrder1 => machineMaintenanceScheduleWorkOrder1.DueDateTime).
                        Take(1000));
        #endregion Dependents

        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public MachineMaintenanceScheduleWorkOrderDao()
        {
            // Each instance starts with the full default set of related rows.
            // FindByMachineMaintenanceScheduleId and the public FindByCondition both rely on this
            // instance set.
            this.LoadOptions = this.SetupLoadOptions(null);
        }
        #endregion Constructors

        #region Methods

        /// <summary>
        /// Builds a new DataLoadOptions on every call rather than changing a shared one, because
        /// LINQ to SQL freezes load options once a context that uses them has run a query. A null
        /// argument gives the default set. A non-null argument loads only the associations whose
        /// flags are true, so an all-false argument loads no related rows.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(MachineMaintenanceScheduleWorkOrderDataLoadOptions loadOptions)
        {
            DataLoadOptions newLoadOptions = new DataLoadOptions();

            //if load option is set then only set the load options to let the calling view to control which relationship to be included
            if (loadOptions != null)
            {
                // Each flag adds exactly one eager association, and the flags are independent of
                // each other.
                if (loadOptions.MachineLoadWithMachineMaintenanceScheduleWorkOrder)
                { 
                    newLoadOptions.LoadWith<MachineMaintenanceScheduleWorkOrder>(
                        machineMaintenanceScheduleWorkOrder => machineMaintenanceScheduleWorkOrder.Machine);
                }

                // The LoadWith<Machine> options only matter for work order queries when Machine
                // itself is loaded. If WorkCenterLoadWithMachine is set without
                // MachineLoadWithMachineMaintenanceScheduleWorkOrder, no machine rows are fetched
                // to attach work centers to.
                if (loadOptions.WorkCenterLoadWithMachine)
                { 
                    newLoadOptions.LoadWith<Machine>(
                        machine => machine.WorkCenter);
                }

                if (loadOptions.MachineTypeLoadWithMachine)
                { 
                    newLoadOptions.LoadWith<Machine>(
                        machine => machine.MachineType);
                }

                if (loadOptions.SiteLoadWithMachine)
                { 
                    newLoadOptions.LoadWith<Machine>(
                        machine => machine.Site);
                }

                if (loadOptions.MachineMaintenanceScheduleTypeLoadWithMachineMaintenanceScheduleWorkOrder)
                { 
                    newLoadOptions.LoadWith<MachineMaintenanceScheduleWorkOrder>(
                        machineMaintenanceScheduleWorkOrder => machineMaintenanceScheduleWorkOrder.MachineMaintenanceScheduleType);
                }

                // The cycle flags map onto numbered associations. The repeat flag loads
                // MachineMaintenanceCycleType2, the due-by flag loads MachineMaintenanceCycleType,
                // and the estimate-down-time flag loads MachineMaintenanceCycleType1.
                if (loadOptions.CycleRepeatTypeLoadWithMachineMaintenanceScheduleWorkOrder)
                { 
                    newLoadOptions.LoadWith<MachineMaintenanceScheduleWorkOrder>(
                        machineMaintenanceScheduleWorkOrder => machineMaintenanceScheduleWorkOrder.MachineMaintenanceCycleType2);
                }

                if (loadOptions.CycleDueByTypeLoadWithMachineMaintenanceScheduleWorkOrder)
                { 
                    newLoadOptions.LoadWith<MachineMaintenanceScheduleWorkOrder>(
                        machineMaintenanceScheduleWorkOrder => machineMaintenanceScheduleWorkOrder.MachineMaintenanceCycleType);
                }

                if (loadOptions.CycleEstimateDownTimeTypeLoadWithMachineMaintenanceScheduleWorkOrder)
                { 
                    newLoadOptions.LoadWith<MachineMaintenanceScheduleWorkOrder>(
                        machineMaintenanceScheduleWorkOrder => machineMaintenanceScheduleWorkOrder.MachineMaintenanceCycleType1);
                }

                if (loadOptions.FailureTypeLoadWithMachineMaintenanceScheduleWorkOrder)
                { 
                    newLoadOptions.LoadWith<MachineMaintenanceScheduleWorkOrder>(
                        machineMaintenanceScheduleWorkOrder => machineMaintenanceScheduleWorkOrder.FailureType);
                }

                // The person flags also map onto numbered associations. The creator flag loads
                // User, the supervisor flag loads User2, and the internal worker flag loads User1.
                if (loadOptions.CreatorLoadWithMachineMaintenanceScheduleWorkOrder)
                { 
                    newLoadOptions.LoadWith<MachineMaintenanceScheduleWorkOrder>(
                        machineMaintenanceScheduleWorkOrder => machineMaintenanceScheduleWorkOrder.User);
                }

                if (loadOptions.SupervisorLoadWithMachineMaintenanceScheduleWorkOrder)
                { 
                    newLoadOptions.LoadWith<MachineMaintenanceScheduleWorkOrder>(
                        machineMaintenanceScheduleWorkOrder => machineMaintenanceScheduleWorkOrder.User2);
                }

                if (loadOptions.InternalWorkerLoadWithMachineMaintenanceScheduleWorkOrder)
                { 
                    newLoadOptions.LoadWith<MachineMaintenanceScheduleWorkOrder>(
                        machineMaintenanceScheduleWorkOrder => machineMaintenanceScheduleWorkOrder.User1);
                }

                if (loadOptions.PartyLoadWithMachineMaintenanceScheduleWorkOrder)
                { 
                    newLoadOptions.LoadWith<MachineMaintenanceScheduleWorkOrder>(
                        machineMaintenanceScheduleWorkOrder => machineMaintenanceScheduleWorkOrder.Party);
                }

                if (loadOptions.MachineMaintenancePriorityLoadWithMachineMaintenanceScheduleWorkOrder)
                { 
                    newLoadOptions.LoadWith<MachineMaintenanceScheduleWorkOrder>(
                        machineMaintenanceScheduleWorkOrder => machineMaintenanceScheduleWorkOrder.MachineMaintenancePriority);
                }

                if (loadOptions.MachineMaintenanceReminderLoadWithMachineMaintenanceScheduleWorkOrder)
                { 
                    newLoadOptions.LoadWith<MachineMaintenanceScheduleWorkOrder>(
                        machineMaintenanceScheduleWorkOrder => machineMaintenanceScheduleWorkOrder.MachineMaintenanceReminder);
                }

                if (loadOptions.MachineMaintenanceScheduleWorkOrderStatusLoadWithMachineMaintenanceScheduleWorkOrder)
                { 
                    newLoadOptions.LoadWith<MachineMaintenanceScheduleWorkOrder>(
                        machineMaintenanceScheduleWorkOrder => machineMaintenanceScheduleWorkOrder.MachineMaintenanceScheduleWorkOrderStatus);
                }

                if (loadOptions.MachineMaintenanceScheduleLoadWithMachineMaintenanceScheduleWorkOrder)
                { 
                    newLoadOptions.LoadWith<MachineMaintenanceScheduleWorkOrder>(
                        machineMaintenanceScheduleWorkOrder => machineMaintenanceScheduleWorkOrder.MachineMaintenanceSchedule);
                }

            }
            else
            {
                // The default set loads everything the flags can request except Machine.Site and
                // MachineMaintenanceSchedule. Callers needing those must pass explicit options.
                newLoadOptions.LoadWith<MachineMaintenanceScheduleWorkOrder>(
                    machineMaintenanceScheduleWorkOrder => machineMaintenanceScheduleWorkOrder.Machine);
                newLoadOptions.LoadWith<Machine>(
                    machine => machine.WorkCenter);
                newLoadOptions.LoadWith<Machine>(
                    machine => machine.MachineType);
                newLoadOptions.LoadWith<MachineMaintenanceScheduleWorkOrder>(
                    machineMaintenanceScheduleWorkOrder => machineMaintenanceScheduleWorkOrder.MachineMaintenanceScheduleType);
                newLoadOptions.LoadWith<MachineMaintenanceScheduleWorkOrder>(
                    machineMaintenanceScheduleWorkOrder => machineMaintenanceScheduleWorkOrder.FailureType);
                newLoadOptions.LoadWith<MachineMaintenanceScheduleWorkOrder>(
                    machineMaintenanceScheduleWorkOrder => machineMaintenanceScheduleWorkOrder.MachineMaintenanceCycleType2);
                newLoadOptions.LoadWith<MachineMaintenanceScheduleWorkOrder>(
                    machineMaintenanceScheduleWorkOrder => machineMaintenanceScheduleWorkOrder.MachineMaintenanceCycleType);
                newLoadOptions.LoadWith<MachineMaintenanceScheduleWorkOrder>(
                    machineMaintenanceScheduleWorkOrder => machineMaintenanceScheduleWorkOrder.MachineMaintenanceCycleType1);
                newLoadOptions.LoadWith<MachineMaintenanceScheduleWorkOrder>(
                    machineMaintenanceScheduleWorkOrder => machineMaintenanceScheduleWorkOrder.User);
                newLoadOptions.LoadWith<MachineMaintenanceScheduleWorkOrder>(
                    machineMaintenanceScheduleWorkOrder => machineMaintenanceScheduleWorkOrder.User2);
                newLoadOptions.LoadWith<MachineMaintenanceScheduleWorkOrder>(
                    machineMaintenanceScheduleWorkOrder => machineMaintenanceScheduleWorkOrder.User1);
                newLoadOptions.LoadWith<MachineMaintenanceScheduleWorkOrder>(
                    machineMaintenanceScheduleWorkOrder => machineMaintenanceScheduleWorkOrder.Party);
                newLoadOptions.LoadWith<MachineMaintenanceScheduleWorkOrder>(
                    machineMaintenanceScheduleWorkOrder => machineMaintenanceScheduleWorkOrder.MachineMaintenancePriority);
                newLoadOptions.LoadWith<MachineMaintenanceScheduleWorkOrder>(
                    machineMaintenanceScheduleWorkOrder => machineMaintenanceScheduleWorkOrder.MachineMaintenanceReminder);
                newLoadOptions.LoadWith<MachineMaintenanceScheduleWorkOrder>(
                    machineMaintenanceScheduleWorkOrder => machineMaintenanceScheduleWorkOrder.MachineMaintenanceScheduleWorkOrderStatus);
            }

            return newLoadOptions;
        }
        /// <summary>
        /// Returns the work orders of one schedule in the compiled query's order, limited to 1000
        /// rows. An id with no matches yields an empty list.
        /// </summary>
        public List<MachineMaintenanceScheduleWorkOrder> FindByMachineMaintenanceScheduleId(Int32 id)
        {
            List<MachineMaintenanceScheduleWorkOrder> result = null;
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                //these 2 options makesure 
                //1. load with works
                //2. object tracking disable, as this dao is read only
                dataContext.LoadOptions = this.LoadOptions;
                // Tracking must be set before any query runs on the context. With tracking off,
                // LINQ to SQL does no deferred loading, so only the associations named in
                // LoadOptions are filled on the returned objects; every other association stays
                // empty after the context is disposed.
                dataContext.ObjectTrackingEnabled = false;

                // ToList runs the query while the context is still open. A lazily enumerated
                // result would fail after the using block disposes the context.
                result = compiledQueryFindByMachineMaintenanceScheduleId(dataContext, id).ToList();
            }
            return result;
        }

        /// <summary>
        /// Deletes every work order of the given schedule in one transaction.
        /// </summary>
        public void DeleteByMachineMaintenanceScheduleId(int id)
        {
            try
            {
                // The data context comes from the transaction object, so the delete runs as part
                // of that transaction.
                using (LorraniaTransaction tx = new LorraniaTransaction())
                {
                    using (LorraniaDataContext db = tx.DataContext)
                    {
                        IQueryable<MachineMaintenanceScheduleWorkOrder> q = db.MachineMaintenanceScheduleWorkOrders
                            .Where(machineMaintenanceScheduleWorkOrder => machineMaintenanceScheduleWorkOrder.MachineMaintenanceScheduleFK == id); ;

                        // The matching rows are fetched into memory first, because
                        // DeleteAllOnSubmit needs entity instances. SubmitChanges then issues one
                        // delete per fetched row. If nothing matches, no delete is sent and the
                        // transaction is still completed.
                        var items = q.Select(machineMaintenanceScheduleWorkOrder => machineMaintenanceScheduleWorkOrder).ToList();
                        db.MachineMaintenanceScheduleWorkOrders.DeleteAllOnSubmit(items);
                        db.SubmitChanges();
                    }

                    // Complete is reached only when SubmitChanges has not thrown. It runs after
                    // the inner using has already disposed the context.
                    tx.Complete();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// Works like DeleteByMachineMaintenanceScheduleId but also requires IsLocked to equal
        /// isLock. For example, passing false removes only the schedule's unlocked orders and
        /// leaves the locked ones in place.
        /// </summary>
        public void DeleteByMachineMaintenanceScheduleIdAndLock(int id, bool isLock)
        {
            try
            {
                using (LorraniaTransaction tx = new LorraniaTransaction())
                {
                    using (LorraniaDataContext db = tx.DataContext)
                    {
                        IQueryable<MachineMaintenanceScheduleWorkOrder> q = db.MachineMaintenanceScheduleWorkOrders
                            .Where(machineMaintenanceScheduleWorkOrder => machineMaintenanceScheduleWorkOrder.MachineMaintenanceScheduleFK == id && machineMaintenanceScheduleWorkOrder.IsLocked == isLock); ;

                        var items = q.Select(machineMaintenanceScheduleWorkOrder => machineMaintenanceScheduleWorkOrder).ToList();
                        db.MachineMaintenanceScheduleWorkOrders.DeleteAllOnSubmit(items);
                        db.SubmitChanges();
                    }

                    tx.Complete();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }



        #endregion Methods
        /// <summary>
        /// Static and shared by every instance. It stays null until the first report lookup fills
        /// it.
        /// </summary>
        public static DataLoadOptions FindForMachineMaintenanceSingleWorkOrderReportLoadOptions { get; set; }

        /// <summary>
        /// Filled in the same step as the report load options. Only the load options are tested for
        /// null, so the two are expected to be set together.
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<MachineMaintenanceScheduleWorkOrder>> FindForMachineMaintenanceSingleWorkOrderReportCompiledQuery { get; set; }

        /// <summary>
        /// Fetches one work order by primary key together with the related rows the single work
        /// order report needs. It returns null when no row has that key.
        /// </summary>
        public MachineMaintenanceScheduleWorkOrder FindForMachineMaintenanceSingleWorkOrderReport(int id)
        {
            MachineMaintenanceScheduleWorkOrder result = null;

            // The first call builds both cached members. Later calls reuse them, so changing the
            // report's options here has no effect until the static values are reset.
            if (FindForMachineMaintenanceSingleWorkOrderReportLoadOptions == null)
            {
                //instantiate our optimized load options 
                MachineMaintenanceScheduleWorkOrderDataLoadOptions optimizedLoadOptions = new MachineMaintenanceScheduleWorkOrderDataLoadOptions();
                // The report loads the schedule, the machine with its work center and site, the
                // internal worker (User1), the supervisor (User2), the priority, the status and
                // the party. It leaves out the failure type, cycle types, creator, reminder,
                // schedule type and machine type.
                optimizedLoadOptions.MachineMaintenanceScheduleLoadWithMachineMaintenanceScheduleWorkOrder = true;
                optimizedLoadOptions.MachineLoadWithMachineMaintenanceScheduleWorkOrder = true;
                optimizedLoadOptions.WorkCenterLoadWithMachine = true;
                optimizedLoadOptions.SiteLoadWithMachine = true;
                optimizedLoadOptions.InternalWorkerLoadWithMachineMaintenanceScheduleWorkOrder = true;
                optimizedLoadOptions.SupervisorLoadWithMachineMaintenanceScheduleWorkOrder = true;
                optimizedLoadOptions.MachineMaintenancePriorityLoadWithMachineMaintenanceScheduleWorkOrder = true;
                optimizedLoadOptions.MachineMaintenanceScheduleWorkOrderStatusLoadWithMachineMaintenanceScheduleWorkOrder = true;
                optimizedLoadOptions.PartyLoadWithMachineMaintenanceScheduleWorkOrder = true;

                //then store it to our load options
                FindForMachineMaintenanceSingleWorkOrderReportLoadOptions = this.SetupLoadOptions(optimizedLoadOptions);

                //compile our query
                FindForMachineMaintenanceSingleWorkOrderReportCompiledQuery =
                    CompiledQuery.Compile((LorraniaDataContext dataContext1, int? id1) =>
                        dataContext1.MachineMaintenanceScheduleWorkOrders.
                            Where(machineMaintenanceScheduleWorkOrder1 => machineMaintenanceScheduleWorkOrder1.MachineMaintenanceScheduleWorkOrderPK == id1).
                            Select(machineMaintenanceScheduleWorkOrder => machineMaintenanceScheduleWorkOrder));
            }

            //do sql command
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                ////these 2 options makesure 
                ////1. load with works
                ////2. object tracking disable, as this dao is read only
                dataContext.ObjectTrackingEnabled = false;
                // The cached options are shared across calls, which is possible because each call
                // attaches them to a new context without modifying them.
                dataContext.LoadOptions = FindForMachineMaintenanceSingleWorkOrderReportLoadOptions;

                // The int id converts implicitly to the compiled query's int? parameter.
                // FirstOrDefault runs the query before the context is disposed.
                result = FindForMachineMaintenanceSingleWorkOrderReportCompiledQuery(
                    dataContext, id).
                            FirstOrDefault();
            }

            //return our result
            return result;
        }

        /// <summary>
        /// The work orders of the work center (else of the division), narrowed by each filter given,
        /// whose due date falls within the dates given; the newest first.
        /// </summary>
        public List<MachineMaintenanceScheduleWorkOrder> FindByCondition(Division division, WorkCenter workCenter, Machine machine,
            MachineMaintenanceSchedule machineMaintenanceSchedule, Site site, User employee,
            System.Collections.ObjectModel.ObservableCollection<MachineMaintenanceScheduleWorkOrderStatus> machineMaintenanceScheduleWorkOrderStatusList,
            MachineMaintenancePriority machineMaintenancePriority, DateTime? fromDate, DateTime? toDate)
        {
            // A new read-only context is opened for each search. It uses the instance load
            // options, so related rows follow the same default set as the schedule lookup.
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = this.LoadOptions;
                // The ObservableCollection is passed on as an ICollection. ToList runs the
                // composed query inside the using block, while the context is still open.
                return FindByCondition(dataContext.MachineMaintenanceScheduleWorkOrders, division, workCenter, machine, machineMaintenanceSchedule, site,
                    employee, machineMaintenanceScheduleWorkOrderStatusList, machineMaintenancePriority, fromDate, toDate).ToList();
            }
        }

        /// <summary>
        /// Takes any work order query and adds one Where clause for each filter that is given, so a
        /// null filter imposes no restriction. Because it returns an IQueryable without running it,
        /// callers decide when and on which context it executes.
        /// </summary>
        internal static IQueryable<MachineMaintenanceScheduleWorkOrder> FindByCondition(IQueryable<MachineMaintenanceScheduleWorkOrder> query, Division division,
            WorkCenter workCenter, Machine machine, MachineMaintenanceSchedule machineMaintenanceSchedule, Site site, User employee,
            ICollection<MachineMaintenanceScheduleWorkOrderStatus> statusList, MachineMaintenancePriority machineMaintenancePriority, DateTime? fromDate, DateTime? toDate)
        {
            // The work center filter takes precedence. Division is used only when workCenter is
            // null, and when both are null the query is not narrowed by organization at all.
            if (workCenter != null)
                query = query.Where(workOrder1 => workOrder1.Machine.WorkCenterFK == (int?)workCenter.Id);
            else if (division != null)
                query = query.Where(workOrder1 => workOrder1.Machine.DivisionFK == division.Id);
            // Filters that compare through Machine (work center, division, site) are translated
            // into a join to the machine table. Machine and schedule filters compare foreign keys
            // directly on the work order.
            if (machine != null)
                query = query.Where(workOrder1 => workOrder1.MachineFK == machine.Id);
            if (machineMaintenanceSchedule != null)
                query = query.Where(workOrder1 => workOrder1.MachineMaintenanceScheduleFK == machineMaintenanceSchedule.Id);
            if (site != null)
                query = query.Where(workOrder1 => workOrder1.Machine.SiteFK == site.Id);
            // The employee filter matches the internal worker foreign key only, not the supervisor
            // or creator.
            if (employee != null)
                query = query.Where(workOrder1 => workOrder1.InternalWorkerFK == employee.Id);
            // A null or empty status list adds no status filter rather than matching nothing.
            if (statusList != null && statusList.Count > 0)
            {
                // The status ids are copied into a list of int? so that Contains compares against
                // the nullable status foreign key and is translated into SQL IN. For example,
                // statuses 2 and 5 keep only rows whose status key is 2 or 5, and rows with no
                // status are dropped.
                List<int?> statusIds = statusList.Select(status1 => (int?)status1.Id).ToList();
                query = query.Where(workOrder1 => statusIds.Contains(workOrder1.MachineMaintenanceScheduleWorkOrderStatusFK));
            }
            if (machineMaintenancePriority != null)
                query = query.Where(workOrder1 => workOrder1.MachineMaintenancePriorityFK == machineMaintenancePriority.Id);
            // Both date bounds are inclusive and compare the full date and time. If toDate falls
            // at midnight, a DueDateTime later on that same day is excluded.
            if (fromDate != null)
                query = query.Where(workOrder1 => workOrder1.DueDateTime >= fromDate);
            if (toDate != null)
                query = query.Where(workOrder1 => workOrder1.DueDateTime <= toDate);
            // The sort is on the primary key rather than on any date column, and it is applied
            // after all filters.
            return query.OrderByDescending(workOrder1 => workOrder1.MachineMaintenanceScheduleWorkOrderPK);
        }
    }
}
