/*
 * Reads maintenance schedule requests through LINQ to SQL and decides which related entities are
 * fetched in the same query as each request. The constructor calls SetupLoadOptions with null,
 * which registers every relation, and stores the result in the inherited LoadOptions. Both finder
 * methods then copy that object onto a new LorraniaDataContext before querying. Each finder opens
 * and disposes its own context with object tracking off, so the returned entities are detached,
 * read-only snapshots. Only the relations named in LoadOptions are populated on them.
 * FindByCondition builds a filtered list, while FindFirstByMachineMaintenanceScheduleWorkOrderId
 * returns a single request linked to a work order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using System.Linq.Expressions;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class MachineMaintenanceScheduleRequestDao : BaseDao<MachineMaintenanceScheduleRequest>, IMachineMaintenanceScheduleRequestDao
    {
        public MachineMaintenanceScheduleRequestDao()
            : base()
        {
            // Null selects the full set of eager loads in SetupLoadOptions, so by default every
            // finder pulls all listed relations of a request along with it.
            this.LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Turns the caller's flags into LoadWith rules and returns a new DataLoadOptions without
        /// storing it; a null argument means load everything rather than nothing.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(MachineMaintenanceScheduleRequestDataLoadOptions loadOptions)
        {
            DataLoadOptions options = new DataLoadOptions();

            if (loadOptions != null)
            {
                if (loadOptions.MachineLoadWithMachineMaintenanceScheduleRequest)
                {
                    options.LoadWith<MachineMaintenanceScheduleRequest>(machineMaintenanceScheduleRequest1 => machineMaintenanceScheduleRequest1.Machine);
                }
                // This rule targets Machine, not the request, so it only has an effect when the
                // Machine relation above is also loaded; then one query brings the request, its
                // machine and that machine's work center.
                if (loadOptions.WorkCenterLoadWithMachine)
                {
                    options.LoadWith<Machine>(machine1 => machine1.WorkCenter);
                }
                if (loadOptions.MachineMaintenanceScheduleTypeLoadWithMachineMaintenanceScheduleRequest)
                {
                    options.LoadWith<MachineMaintenanceScheduleRequest>(machineMaintenanceScheduleRequest1 => machineMaintenanceScheduleRequest1.MachineMaintenanceScheduleType);
                }
                if (loadOptions.DivisionLoadWithMachineMaintenanceScheduleRequest)
                {
                    options.LoadWith<MachineMaintenanceScheduleRequest>(machineMaintenanceScheduleRequest1 => machineMaintenanceScheduleRequest1.Division);
                }
                // The three cycle flags map to numbered properties: repeat type to
                // MachineMaintenanceCycleType2, due-by type to MachineMaintenanceCycleType1 and
                // estimated downtime type to MachineMaintenanceCycleType.
                if (loadOptions.CycleRepeatTypeLoadWithMachineMaintenanceScheduleRequest)
                {
                    options.LoadWith<MachineMaintenanceScheduleRequest>(machineMaintenanceScheduleRequest1 => machineMaintenanceScheduleRequest1.MachineMaintenanceCycleType2);
                }
                if (loadOptions.CycleDueByTypeLoadWithMachineMaintenanceScheduleRequest)
                {
                    options.LoadWith<MachineMaintenanceScheduleRequest>(machineMaintenanceScheduleRequest1 => machineMaintenanceScheduleRequest1.MachineMaintenanceCycleType1);
                }
                if (loadOptions.CycleEstimateDownTimeTypeLoadWithMachineMaintenanceScheduleRequest)
                {
                    options.LoadWith<MachineMaintenanceScheduleRequest>(machineMaintenanceScheduleRequest1 => machineMaintenanceScheduleRequest1.MachineMaintenanceCycleType);
                }
                // The three user flags map likewise: creator to User, internal worker to User1 and
                // supervisor to User2.
                if (loadOptions.CreatorLoadWithMachineMaintenanceScheduleRequest)
                {
                    options.LoadWith<MachineMaintenanceScheduleRequest>(machineMaintenanceScheduleRequest1 => machineMaintenanceScheduleRequest1.User);
                }
                if (loadOptions.InternalWorkerLoadWithMachineMaintenanceScheduleRequest)
                {
                    options.LoadWith<MachineMaintenanceScheduleRequest>(machineMaintenanceScheduleRequest1 => machineMaintenanceScheduleRequest1.User1);
                }
                if (loadOptions.SupervisorLoadWithMachineMaintenanceScheduleRequest)
                {
                    options.LoadWith<MachineMaintenanceScheduleRequest>(machineMaintenanceScheduleRequest1 => machineMaintenanceScheduleRequest1.User2);
                }
                if (loadOptions.PartyLoadWithMachineMaintenanceScheduleRequest)
                {
                    options.LoadWith<MachineMaintenanceScheduleRequest>(machineMaintenanceScheduleRequest1 => machineMaintenanceScheduleRequest1.Party);
                }
                if (loadOptions.MachineMaintenancePriorityLoadWithMachineMaintenanceScheduleRequest)
                {
                    options.LoadWith<MachineMaintenanceScheduleRequest>(machineMaintenanceScheduleRequest1 => machineMaintenanceScheduleRequest1.MachineMaintenancePriority);
                }
                if (loadOptions.MachineMaintenanceReminderLoadWithMachineMaintenanceScheduleRequest)
                {
                    options.LoadWith<MachineMaintenanceScheduleRequest>(machineMaintenanceScheduleRequest1 => machineMaintenanceScheduleRequest1.MachineMaintenanceReminder);
                }
                if (loadOptions.MachineMaintenanceScheduleRequestStatusLoadWithMachineMaintenanceScheduleRequest)
                {
                    options.LoadWith<MachineMaintenanceScheduleRequest>(machineMaintenanceScheduleRequest1 => machineMaintenanceScheduleRequest1.MachineMaintenanceScheduleRequestStatus);
                }
                if (loadOptions.MachineAvailabilityLoadWithMachineMaintenanceScheduleRequest)
                {
                    options.LoadWith<MachineMaintenanceScheduleRequest>(machineMaintenanceScheduleRequest1 => machineMaintenanceScheduleRequest1.MachineAvailability);
                }
                if (loadOptions.FailureTypeLoadWithMachineMaintenanceScheduleRequest)
                {
                    options.LoadWith<MachineMaintenanceScheduleRequest>(machineMaintenanceScheduleRequest1 => machineMaintenanceScheduleRequest1.FailureType);
                }
                // This one flag drives two rules: the work order itself here and, in the next
                // check, the status of that work order, so setting it fetches both levels.
                if (loadOptions.MachineMaintenanceScheduleWorkOrderLoadWithMachineMaintenanceScheduleRequest)
                {
                    options.LoadWith<MachineMaintenanceScheduleRequest>(machineMaintenanceScheduleRequest1 => machineMaintenanceScheduleRequest1.MachineMaintenanceScheduleWorkOrder);
                }
                // The rule is declared on the work order type, so it applies to work orders
                // reached through the request's MachineMaintenanceScheduleWorkOrder relation.
                if (loadOptions.MachineMaintenanceScheduleWorkOrderLoadWithMachineMaintenanceScheduleRequest)
                {
                    options.LoadWith<MachineMaintenanceScheduleWorkOrder>(machineMaintenanceScheduleWorkOrder1 => machineMaintenanceScheduleWorkOrder1.MachineMaintenanceScheduleWorkOrderStatus);
                }
            }
            else
            {
                // With no flags given, every relation handled in the branch above is registered,
                // including the nested work center and work order status rules.
                options.LoadWith<MachineMaintenanceScheduleRequest>(machineMaintenanceScheduleRequest1 => machineMaintenanceScheduleRequest1.Machine);
                options.LoadWith<Machine>(machine1 => machine1.WorkCenter);
                options.LoadWith<MachineMaintenanceScheduleRequest>(machineMaintenanceScheduleRequest1 => machineMaintenanceScheduleRequest1.MachineMaintenanceScheduleType);
                options.LoadWith<MachineMaintenanceScheduleRequest>(machineMaintenanceScheduleRequest1 => machineMaintenanceScheduleRequest1.Division);
                options.LoadWith<MachineMaintenanceScheduleRequest>(machineMaintenanceScheduleRequest1 => machineMaintenanceScheduleRequest1.MachineMaintenanceCycleType2);
                options.LoadWith<MachineMaintenanceScheduleRequest>(machineMaintenanceScheduleRequest1 => machineMaintenanceScheduleRequest1.MachineMaintenanceCycleType1);
                options.LoadWith<MachineMaintenanceScheduleRequest>(machineMaintenanceScheduleRequest1 => machineMaintenanceScheduleRequest1.MachineMaintenanceCycleType);
                options.LoadWith<MachineMaintenanceScheduleRequest>(machineMaintenanceScheduleRequest1 => machineMaintenanceScheduleRequest1.User);
                options.LoadWith<MachineMaintenanceScheduleRequest>(machineMaintenanceScheduleRequest1 => machineMaintenanceScheduleRequest1.User1);
                options.LoadWith<MachineMaintenanceScheduleRequest>(machineMaintenanceScheduleRequest1 => machineMaintenanceScheduleRequest1.User2);
                options.LoadWith<MachineMaintenanceScheduleRequest>(machineMaintenanceScheduleRequest1 => machineMaintenanceScheduleRequest1.Party);
                options.LoadWith<MachineMaintenanceScheduleRequest>(machineMaintenanceScheduleRequest1 => machineMaintenanceScheduleRequest1.MachineMaintenancePriority);
                options.LoadWith<MachineMaintenanceScheduleRequest>(machineMaintenanceScheduleRequest1 => machineMaintenanceScheduleRequest1.MachineMaintenanceReminder);
                options.LoadWith<MachineMaintenanceScheduleRequest>(machineMaintenanceScheduleRequest1 => machineMaintenanceScheduleRequest1.MachineMaintenanceScheduleRequestStatus);
                options.LoadWith<MachineMaintenanceScheduleRequest>(machineMaintenanceScheduleRequest1 => machineMaintenanceScheduleRequest1.MachineAvailability);
                options.LoadWith<MachineMaintenanceScheduleRequest>(machineMaintenanceScheduleRequest1 => machineMaintenanceScheduleRequest1.FailureType);
                options.LoadWith<MachineMaintenanceScheduleRequest>(machineMaintenanceScheduleRequest1 => machineMaintenanceScheduleRequest1.MachineMaintenanceScheduleWorkOrder);
                options.LoadWith<MachineMaintenanceScheduleWorkOrder>(machineMaintenanceScheduleWorkOrder1 => machineMaintenanceScheduleWorkOrder1.MachineMaintenanceScheduleWorkOrderStatus);
            }
            return options;
        }


        /// <summary>
        /// Returns requests matching every non-null filter, highest
        /// MachineMaintenanceScheduleRequestPK first, or an empty list when nothing matches.
        /// workCenter takes precedence over division: when a work center is passed, division is not
        /// used at all, and when it is null, division must be non-null because its Id is read when
        /// the query runs.
        /// </summary>
        public List<MachineMaintenanceScheduleRequest> FindByCondition(Division division, WorkCenter workCenter, Machine machine
                                                                  , User requester, MachineMaintenanceScheduleRequestStatus machineMaintenanceScheduleRequestStatus
                                                                  , DateTime? fromDate, DateTime? toDate)
        {
            List<MachineMaintenanceScheduleRequest> result = null;

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // Tracking is off because results are only read; with tracking off, LINQ to SQL
                // also treats deferred loading as disabled, so relations outside LoadOptions stay
                // unloaded after the context is disposed.
                dataContext.ObjectTrackingEnabled = false;
                // Assigned before the query executes, since LINQ to SQL does not accept new load
                // options on a context that has already returned results.
                dataContext.LoadOptions = this.LoadOptions;

                // Cast to IQueryable so each optional Where below can reassign query; the filters
                // compose into one SQL statement that ToList executes.
                var query = dataContext.MachineMaintenanceScheduleRequests as IQueryable<MachineMaintenanceScheduleRequest>;

                // Work center filtering goes through the request's Machine, so requests are
                // matched by the work center of their machine rather than by a column on the
                // request.
                if (workCenter != null)
                    query = query.Where(machineMaintenanceScheduleRequest1 => machineMaintenanceScheduleRequest1.Machine.WorkCenterFK == workCenter.Id);
                else
                    query = query.Where(machineMaintenanceScheduleRequest1 => machineMaintenanceScheduleRequest1.DivisionFK == division.Id);                    

                if (machine != null)
                    query = query.Where(machineMaintenanceScheduleRequest1 => machineMaintenanceScheduleRequest1.MachineFK == machine.Id);
                if (requester != null)
                    query = query.Where(machineMaintenanceScheduleRequest1 => machineMaintenanceScheduleRequest1.CreatorFK == requester.Id);
                if (machineMaintenanceScheduleRequestStatus != null)
                    query = query.Where(machineMaintenanceScheduleRequest1 => machineMaintenanceScheduleRequest1.MachineMaintenanceScheduleRequestStatusFK == machineMaintenanceScheduleRequestStatus.Id);
                // The date range applies only when both bounds are given, and both ends are
                // inclusive; if just one of fromDate or toDate is set, no date filter is added.
                if(fromDate!=null && toDate!=null)
                    query = query.Where(machineMaintenanceScheduleRequest1 => machineMaintenanceScheduleRequest1.CreateDateTime >= fromDate && machineMaintenanceScheduleRequest1.CreateDateTime <= toDate);

                // ToList runs the query while the context is still open, so the list holds the
                // requests with their eager-loaded relations already filled.
                result = query.OrderByDescending(machineMaintenanceScheduleRequest1 => machineMaintenanceScheduleRequest1.MachineMaintenanceScheduleRequestPK).ToList<MachineMaintenanceScheduleRequest>();
            }

            return result;
        }

        /// <summary>
        /// Among requests whose MachineMaintenanceScheduleWorkOrderFK equals id, returns the one
        /// with the highest primary key, or null when none match.
        /// </summary>
        public MachineMaintenanceScheduleRequest FindFirstByMachineMaintenanceScheduleWorkOrderId(int id)
        {
            MachineMaintenanceScheduleRequest result = null;

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.LoadOptions = this.LoadOptions;
                dataContext.ObjectTrackingEnabled = false;

                var query = dataContext.MachineMaintenanceScheduleRequests.Where(machineMaintenanceScheduleRequest1 => machineMaintenanceScheduleRequest1.MachineMaintenanceScheduleWorkOrderFK == id);
                // Selecting each element unchanged keeps the same rows and type; the ordering and
                // the single-row limit below are applied to this query.
                var selectedQuery = query.Select(machineMaintenanceScheduleRequest => machineMaintenanceScheduleRequest);

                // Ordering descending before FirstOrDefault makes the choice deterministic when
                // several requests share a work order: for keys 5, 9 and 12, the request with key
                // 12 is returned.
                result = selectedQuery.OrderByDescending(machineMaintenanceScheduleRequest1 => machineMaintenanceScheduleRequest1.MachineMaintenanceScheduleRequestPK).FirstOrDefault<MachineMaintenanceScheduleRequest>();
            }

            return result;
        }
    }
}
