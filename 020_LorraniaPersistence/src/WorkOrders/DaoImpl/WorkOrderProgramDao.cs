/*
 * Reads WorkOrderProgram rows for one WorkOrderNest through LINQ to SQL in three ways: all
 * programs of the nest, only those not referenced by the nest's active WorkOrderCollection rows,
 * or only those that are referenced. Each finder compiles its query on first use into a static
 * delegate that every instance shares. It then runs the query on a new non-tracking data context,
 * using the eager-load options built in the constructor. CompileFunction warms a query by name and
 * records the name so it is not warmed again; names it does not know go to the base class.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.WorkOrders.Dao;

namespace Lorrania.Persistence.WorkOrders.DaoImpl {
    public class WorkOrderProgramDao : BaseDao<WorkOrderProgram>, IWorkOrderProgramDao {

        #region
        /// <summary>
        /// These delegates are static, so the first call from any instance compiles the query and
        /// later instances reuse it. The null check inside each finder is what triggers
        /// compilation.
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<WorkOrderProgram>> FindByWorkOrderNestIdCompiledQuery { get; set; }

        public static Func<LorraniaDataContext, int?, IQueryable<WorkOrderProgram>> FindNotClockInByWorkOrderNestIdCompiledQuery { get; set; }

        public static Func<LorraniaDataContext, int?, IQueryable<WorkOrderProgram>> FindClockedInByWorkOrderNestIdCompiledQuery { get; set; }
        #endregion

        public WorkOrderProgramDao() {
            // Passing null eager-loads all four associations. This matters because, with tracking
            // off and the context disposed, only eager-loaded associations are filled in on the
            // returned programs.
            LoadOptions = SetupLoadOptions(null);
        }

        public override void CompileFunction(string functionName) {
            // A name already in the list means its query was warmed earlier, so the call does
            // nothing.
            string compiledFunctionName = CompiledFunctionNameList.Where(functionName1 => functionName1 == functionName)
                .FirstOrDefault();
            if(compiledFunctionName == null) {
                if(functionName == "FindByWorkOrderNestId") {
                    // The call with -1 only drives the lazy compile and one execution. Its result
                    // is discarded.
                    FindByWorkOrderNestId(-1);
                    CompiledFunctionNameList.Add(functionName);
                }
                else if(functionName == "FindNotClockInByWorkOrderNestId") {
                    FindNotClockInByWorkOrderNestId(-1);
                    CompiledFunctionNameList.Add(functionName);
                }
                else if(functionName == "FindClockedInByWorkOrderNestId") {
                    FindClockedInByWorkOrderNestId(-1);
                    CompiledFunctionNameList.Add(functionName);
                }
                else
                    base.CompileFunction(functionName);
            }
        }

        /// <summary>
        /// Each true flag adds one LoadWith. A non-null options object with every flag false loads
        /// nothing eagerly, whereas null loads all four associations.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(WorkOrderProgramDataLoadOptions loadOptions) {
            DataLoadOptions dataLoadOptions = new DataLoadOptions();
            if(loadOptions != null) {
                if(loadOptions.ItemLoadWithWorkOrderProgram)
                    dataLoadOptions.LoadWith<WorkOrderProgram>(workOrderProgram1 => workOrderProgram1.Item);

                if(loadOptions.MachineLoadWithWorkOrderProgram)
                    dataLoadOptions.LoadWith<WorkOrderProgram>(workOrderProgram1 => workOrderProgram1.Machine);

                if(loadOptions.WorkOrderNestLoadWithWorkOrderProgram)
                    dataLoadOptions.LoadWith<WorkOrderProgram>(workOrderProgram1 => workOrderProgram1.WorkOrderNest);

                if(loadOptions.WorkOrderNestStatusLoadWithWorkOrderProgram)
                    dataLoadOptions.LoadWith<WorkOrderProgram>(workOrderProgram1 => workOrderProgram1.WorkOrderNestStatus);
            }
            else {
                dataLoadOptions.LoadWith<WorkOrderProgram>(workOrderProgram1 => workOrderProgram1.Item);
                dataLoadOptions.LoadWith<WorkOrderProgram>(workOrderProgram1 => workOrderProgram1.Machine);
                dataLoadOptions.LoadWith<WorkOrderProgram>(workOrderProgram1 => workOrderProgram1.WorkOrderNest);
                dataLoadOptions.LoadWith<WorkOrderProgram>(workOrderProgram1 => workOrderProgram1.WorkOrderNestStatus);
            }
            return dataLoadOptions;
        }

        /// <summary>
        /// Returns every program whose WorkOrderNestFK equals id, with no check against
        /// collections.
        /// </summary>
        public List<WorkOrderProgram> FindByWorkOrderNestId(int id) {
            List<WorkOrderProgram> workOrderProgramList = null;
            if(FindByWorkOrderNestIdCompiledQuery == null) {
                FindByWorkOrderNestIdCompiledQuery = CompiledQuery.Compile(
                    (LorraniaDataContext dataContext1, int? id1) => dataContext1.WorkOrderPrograms
                        .Where(workOrderProgram1 =>
                            workOrderProgram1.WorkOrderNestFK == id1)
                        .Select(workOrderProgram => workOrderProgram)
                );
            }
            using(LorraniaDataContext dataContext = new LorraniaDataContext()) {
                // With object tracking off, LINQ to SQL also turns off deferred loading. The
                // results are detached snapshots, and LoadOptions alone decides which associations
                // they carry.
                dataContext.ObjectTrackingEnabled = false;
                // LoadOptions has to be assigned before the context runs its first query, which is
                // why it is set straight after construction.
                dataContext.LoadOptions = LoadOptions;
                // ToList runs the query inside the using block. Returning the bare IQueryable
                // would make it execute later against a disposed context.
                workOrderProgramList = FindByWorkOrderNestIdCompiledQuery(dataContext, id)
                    .ToList();
            }
            return workOrderProgramList;
        }

        /// <summary>
        /// Returns the programs of the nest that no active collection of the same nest points to.
        /// </summary>
        public List<WorkOrderProgram> FindNotClockInByWorkOrderNestId(int id) {
            List<WorkOrderProgram> workOrderProgramList = null;
            if(FindNotClockInByWorkOrderNestIdCompiledQuery == null) {
                // For example, if nest 5 has programs 10, 11 and 12 and its active collections
                // reference only 11, then id 5 yields 10 and 12. Inactive collections are ignored,
                // so a program referenced only by inactive rows counts as not clocked in.
                FindNotClockInByWorkOrderNestIdCompiledQuery = CompiledQuery.Compile(
                    (LorraniaDataContext dataContext1, int? id1) => dataContext1.WorkOrderPrograms
                        .Where(workOrderProgram1 =>
                            workOrderProgram1.WorkOrderNestFK == id1 &&
                            !dataContext1.WorkOrderCollections
                                .Where(workOrderCollection1 =>
                                    workOrderCollection1.WorkOrderNestNumber == id1 && workOrderCollection1.IsActive == true)
                                .Select(workOrderCollection =>
                                    workOrderCollection.WorkOrderProgramNumber)
                                        .Distinct()
                                        .Contains(workOrderProgram1.WorkOrderProgramPK))
                        .Select(workOrderProgram => workOrderProgram)
                );
            }
            using(LorraniaDataContext dataContext = new LorraniaDataContext()) {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                workOrderProgramList = FindNotClockInByWorkOrderNestIdCompiledQuery(dataContext, id)
                    .ToList();
            }
            return workOrderProgramList;
        }
        /// <summary>
        /// Returns the programs that active collections of the nest point to, whatever the
        /// program's own nest.
        /// </summary>
        public List<WorkOrderProgram> FindClockedInByWorkOrderNestId(int id) {
            List<WorkOrderProgram> workOrderProgramList = null;
            if(FindClockedInByWorkOrderNestIdCompiledQuery == null) {
                // Unlike the other two queries, this one does not filter on WorkOrderNestFK. A
                // program from another nest is returned if an active collection row for this nest
                // names it. Taking the nest 5 example above, only program 11 comes back.
                FindClockedInByWorkOrderNestIdCompiledQuery = CompiledQuery.Compile(
                    (LorraniaDataContext dataContext1, int? id1) => dataContext1.WorkOrderPrograms
                        .Where(workOrderProgram1 =>
                            dataContext1.WorkOrderCollections
                                .Where(workOrderCollection1 =>
                                    workOrderCollection1.WorkOrderNestNumber == id1 && workOrderCollection1.IsActive == true)
                                .Select(workOrderCollection =>
                                    workOrderCollection.WorkOrderProgramNumber)
                                        .Distinct()
                                        .Contains(workOrderProgram1.WorkOrderProgramPK))
                        .Select(workOrderProgram => workOrderProgram)
                );
            }
            // Same pattern as the other finders: a fresh context per call, no tracking, the shared
            // load options, and results materialized before disposal.
            using(LorraniaDataContext dataContext = new LorraniaDataContext()) {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                workOrderProgramList = FindClockedInByWorkOrderNestIdCompiledQuery(dataContext, id)
                    .ToList();
            }
            return workOrderProgramList;
        }
    }
}
