/*
 * Builds parameterized SQL for the flattened assembly rows, runs it through LINQ to SQL's
 * ExecuteQuery, and writes assembly sequence numbers. Each finder fills a SqlConditions with its
 * optional filters. FindWorkOrderAssemblyData then joins the select, join, WHERE and ORDER BY text
 * and passes the collected values as positional parameters. Labor status filters become key arrays
 * through LaborStatusKeys and an IN clause through AddLaborStatus. Conditions must go in through
 * Add so that the placeholder numbers stay in step with the Values list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Code;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Persistence.WorkOrders.Dao;

namespace Lorrania.Persistence.WorkOrders.DaoImpl
{
    /// <summary>
    /// The flattened assembly rows (WorkOrderAssemblyData) for the scheduling screens and the kiosk
    /// labor collection, read with the select and join strings of WorkOrderAssemblyDao.LaborAndBillOfMaterial, and the
    /// sequence update of the work order screen.
    /// </summary>
    public partial class WorkOrderAssemblyDao
    {
        /// <summary>
        /// A WHERE clause under construction; each value goes in as a parameter {n}.
        /// </summary>
        internal class SqlConditions
        {
            /// <summary>
            /// Condition texts, already renumbered, which Where joins with AND.
            /// </summary>
            public readonly List<string> Conditions = new List<string>();
            /// <summary>
            /// Parameter values in placeholder order: the value at index n fills {n} in the final
            /// query.
            /// </summary>
            public readonly List<object> Values = new List<object>();

            /// <summary>
            /// Adds condition, in which {0}, {1}... stand for the values given.
            /// </summary>
            public SqlConditions Add(string condition, params object[] values)
            {
                // Shifts the caller's local numbering past the values already held. Example: with
                // two values held, Add("a = {0} OR b = {1}", x, y) formats the text with "{2}" and
                // "{3}", giving "a = {2} OR b = {3}", and x and y land at indices 2 and 3. A
                // condition given no values is formatted with no arguments, so it must hold no
                // placeholders.
                string[] names = values.Select((value, i) => "{" + (Values.Count + i) + "}").ToArray();
                Conditions.Add(String.Format(condition, names));
                Values.AddRange(values);
                return this;
            }

            public string Where
            {
                // With no conditions this is an empty string and the query has no WHERE; otherwise
                // every condition must hold.
                get { return Conditions.Count == 0 ? String.Empty : " WHERE " + String.Join(" AND ", Conditions); }
            }
        }

        /// <summary>
        /// The labor status keys a sequence status filter keeps; null keeps all.
        /// </summary>
        internal static int[] LaborStatusKeys(SequenceStatusFilter? filter)
        {
            // A null filter, or any value not listed here, returns null, which AddLaborStatus
            // treats as no status restriction.
            switch (filter)
            {
                case SequenceStatusFilter.ALL:
                    return new[] { WorkOrderAssemblyLaborStatusCode.CurrentKey };
                case SequenceStatusFilter.ALLNOTSTARTED:
                    return new[] { WorkOrderAssemblyLaborStatusCode.CurrentKey, WorkOrderAssemblyLaborStatusCode.NotStartedKey };
                case SequenceStatusFilter.NOTSTARTED:
                    return new[] { WorkOrderAssemblyLaborStatusCode.NotStartedKey };
                case SequenceStatusFilter.OUTSIDEPROCESSING:
                    return new[] { WorkOrderAssemblyLaborStatusCode.AtOutsideProcessingKey };
                case SequenceStatusFilter.COMPLETED:
                    return new[] { WorkOrderAssemblyLaborStatusCode.CompleteKey };
                default:
                    return null;
            }
        }

        /// <summary>
        /// The labor status keys a kiosk labor status filter keeps; null keeps all.
        /// </summary>
        internal static int[] LaborStatusKeys(LaborStatusFilter? filter)
        {
            // Open adds outside processing to current and not started; null and unlisted values
            // return null, meaning no restriction.
            switch (filter)
            {
                case LaborStatusFilter.Current:
                    return new[] { WorkOrderAssemblyLaborStatusCode.CurrentKey };
                case LaborStatusFilter.CurrentAndNotStarted:
                    return new[] { WorkOrderAssemblyLaborStatusCode.CurrentKey, WorkOrderAssemblyLaborStatusCode.NotStartedKey };
                case LaborStatusFilter.Open:
                    return new[] { WorkOrderAssemblyLaborStatusCode.CurrentKey, WorkOrderAssemblyLaborStatusCode.NotStartedKey, WorkOrderAssemblyLaborStatusCode.AtOutsideProcessingKey };
                default:
                    return null;
            }
        }

        /// <summary>
        /// Builds "IN ({0}, {1}, ...)" with one local placeholder per key, and Add renumbers them:
        /// with three values already held and two keys, the clause reads IN ({3}, {4}). A null
        /// array adds nothing, and the same instance is returned for chaining.
        /// </summary>
        internal static SqlConditions AddLaborStatus(SqlConditions conditions, int[] keys)
        {
            if (keys != null)
                conditions.Add("woa.WorkOrderAssemblyLaborStatusFK IN (" + String.Join(", ", keys.Select((key, i) => "{" + i + "}")) + ")", keys.Cast<object>().ToArray());
            return conditions;
        }

        internal string WorkOrderAssemblyDataQuery(SqlConditions conditions)
        {
            // The order of parts matters: the WHERE text uses the aliases wo, woa and wor, which
            // the join string must define, and ORDER BY must come last. Rows sort by work order
            // number, then release, then sequence.
            return WorkOrderAssemblyDataSelectString() + WorkOrderAssemblyDataJoinString() + conditions.Where
                + " ORDER BY wo.WorkOrderNumber, woa.WorkOrderReleaseFK, woa.SequenceNumber";
        }

        private List<T> FindWorkOrderAssemblyData<T>(SqlConditions conditions)
        {
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // Values go in the same order as their {n} placeholders, and ToList runs the query
                // before the data context is disposed.
                return dataContext.ExecuteQuery<T>(WorkOrderAssemblyDataQuery(conditions), conditions.Values.ToArray()).ToList();
            }
        }

        /// <summary>
        /// Each non-null argument adds one AND condition, so with every filter null all assembly
        /// rows are returned. bomSorting does not filter; it is copied onto each row after the
        /// query.
        /// </summary>
        public List<WorkOrderAssemblyData> FindWorkOrderAssemblyDataByCondition(int? divisionID, int? workOrderReleaseID, WorkCenter workcenter, WorkOrderStatus woStatus, bool? isReleased, DateTime? woDueDateStart, DateTime? woDueDateEnd, BOMSorting? bomSorting, int? expediter, SequenceStatusFilter? laborStatus)
        {
            SqlConditions conditions = new SqlConditions();
            if (divisionID != null)
                conditions.Add("wo.DivisionFK = {0}", divisionID.Value);
            if (workOrderReleaseID != null)
                conditions.Add("woa.WorkOrderReleaseFK = {0}", workOrderReleaseID.Value);
            if (workcenter != null)
                conditions.Add("woa.WorkCenterFK = {0}", workcenter.Id);
            if (woStatus != null)
                conditions.Add("wo.WorkOrderStatusFK = {0}", woStatus.Id);
            // ISNULL makes an assembly with no release row, or with a null Released, count as not
            // released.
            if (isReleased != null)
                conditions.Add("ISNULL(wor.Released, 0) = {0}", isReleased.Value);
            // The time of day is dropped, so the start day is included from midnight.
            if (woDueDateStart != null)
                conditions.Add("wo.DueDate >= {0}", woDueDateStart.Value.Date);
            // The end bound is the next midnight, exclusive, so the whole end day is included: an
            // end of the 5th at 14:00 becomes DueDate < the 6th at 00:00.
            if (woDueDateEnd != null)
                conditions.Add("wo.DueDate < {0}", woDueDateEnd.Value.Date.AddDays(1));
            if (expediter != null)
                conditions.Add("wo.ExpediterNumber = {0}", expediter.Value);
            AddLaborStatus(conditions, LaborStatusKeys(laborStatus));

            List<WorkOrderAssemblyData> result = FindWorkOrderAssemblyData<WorkOrderAssemblyData>(conditions);
            result.ForEach(workOrderAssemblyData1 => workOrderAssemblyData1.SortingBOM = bomSorting);
            return result;
        }

        public WorkOrderAssemblyData FindWorkOrderAssemblyDataById(int workorderAssemblyID)
        {
            // Returns null when no row has that key.
            return FindWorkOrderAssemblyData<WorkOrderAssemblyData>(new SqlConditions().Add("woa.WorkOrderAssemblyPK = {0}", workorderAssemblyID)).FirstOrDefault();
        }

        /// <summary>
        /// The labor assemblies (those with a work center) at the work center, of the division's work
        /// orders, released or not as asked, in the labor statuses of the filter.
        /// </summary>
        internal static SqlConditions WorkOrderCollectionConditions(int? divisionID, int? workcenterID, bool? isReleased, LaborStatusFilter? laborStatus)
        {
            // Every collection query starts with this condition, so assemblies without a work
            // center are never returned.
            SqlConditions conditions = new SqlConditions().Add("woa.WorkCenterFK IS NOT NULL");
            if (divisionID != null)
                conditions.Add("wo.DivisionFK = {0}", divisionID.Value);
            if (workcenterID != null)
                conditions.Add("woa.WorkCenterFK = {0}", workcenterID.Value);
            if (isReleased != null)
                conditions.Add("ISNULL(wor.Released, 0) = {0}", isReleased.Value);
            return AddLaborStatus(conditions, LaborStatusKeys(laborStatus));
        }

        public List<ReleasedWorkOrderAssemblyData> FindForWorkOrderCollection(int? divisionID, int? workcenterID, bool? isReleased, LaborStatusFilter? laborStatus)
        {
            return FindWorkOrderAssemblyData<ReleasedWorkOrderAssemblyData>(WorkOrderCollectionConditions(divisionID, workcenterID, isReleased, laborStatus));
        }

        /// <summary>
        /// As above, restricted to the assemblies scheduled on the schedule (the whiteboard).
        /// </summary>
        public List<ReleasedWorkOrderAssemblyData> FindForWorkOrderCollection(int? divisionID, int? workcenterID, bool? isReleased, LaborStatusFilter? laborStatus, int scheduleID)
        {
            // EXISTS keeps each assembly at most once, even if the schedule lists it on several
            // detail rows.
            return FindWorkOrderAssemblyData<ReleasedWorkOrderAssemblyData>(WorkOrderCollectionConditions(divisionID, workcenterID, isReleased, laborStatus)
                .Add("EXISTS (SELECT 1 FROM ScheduleDetail sd WHERE sd.WorkOrderAssemblyFK = woa.WorkOrderAssemblyPK AND sd.ScheduleFK = {0})", scheduleID));
        }

        /// <summary>
        /// As above, restricted to the assemblies scheduled for the user on one of the schedules.
        /// </summary>
        public List<ReleasedWorkOrderAssemblyData> FindForWorkOrderCollection(int? divisionID, int? workcenterID, bool? isReleased, LaborStatusFilter? laborStatus, List<int> scheduleIDs, int userID)
        {
            // The schedule ids take local placeholders {0} to {n-1} and the user id takes {n},
            // matching the order of values. Example: ids 7 and 9 with user 5 give IN ({0}, {1})
            // AND EmployeeFK = {2}, which Add then shifts past the values already held.
            object[] values = scheduleIDs.Cast<object>().Concat(new object[] { userID }).ToArray();
            string scheduleList = String.Join(", ", scheduleIDs.Select((id, i) => "{" + i + "}"));
            return FindWorkOrderAssemblyData<ReleasedWorkOrderAssemblyData>(WorkOrderCollectionConditions(divisionID, workcenterID, isReleased, laborStatus)
                .Add("EXISTS (SELECT 1 FROM ScheduleDetail sd WHERE sd.WorkOrderAssemblyFK = woa.WorkOrderAssemblyPK AND sd.ScheduleFK IN (" + scheduleList
                    + ") AND sd.EmployeeFK = {" + scheduleIDs.Count + "})", values));
        }

        /// <summary>
        /// The labor assemblies of the release in the labor statuses of the filter.
        /// </summary>
        public List<ReleasedWorkOrderAssemblyData> FindForWorkOrderCollection(int workOrderReleaseID, LaborStatusFilter? laborStatus)
        {
            // Passing null for division, work center and release state leaves only the work center
            // presence and status filters, which this narrows to the release.
            return FindWorkOrderAssemblyData<ReleasedWorkOrderAssemblyData>(WorkOrderCollectionConditions(null, null, null, laborStatus)
                .Add("woa.WorkOrderReleaseFK = {0}", workOrderReleaseID));
        }

        /// <summary>
        /// Writes the SequenceNumber of each saved assembly of the list, in one transaction.
        /// </summary>
        public bool UpdateSequenceForWorkOrderAssemblyList(List<WorkOrderAssembly> workOrderAssemblyList)
        {
            using (LorraniaTransaction lorraniaTransaction = new LorraniaTransaction())
            {
                LorraniaDataContext dataContext = lorraniaTransaction.DataContext;
                // Assemblies still marked new are skipped, as they have no saved row; the others
                // are updated one at a time with parameterized commands.
                foreach (WorkOrderAssembly workOrderAssembly in workOrderAssemblyList.Where(workOrderAssembly1 => !workOrderAssembly1.IsNew))
                    dataContext.ExecuteCommand("UPDATE WorkOrderAssembly SET SequenceNumber = {0} WHERE WorkOrderAssemblyPK = {1}",
                        workOrderAssembly.SequenceNumber, workOrderAssembly.Id);
                // Reached only after every update has run; an exception in any update leaves the
                // using block without calling Complete.
                lorraniaTransaction.Complete();
            }
            // Returns true whenever no exception is thrown, including for an empty list or a list
            // holding only new assemblies.
            return true;
        }
    }
}
