/*
 * Reads and deletes WorkOrderProgramWorkOrder rows through LINQ to SQL. Each finder builds its
 * compiled query on first use and keeps it in a static property shared by all instances.
 * CompileFunction warms a finder by calling it once and records the name so that warm-up runs only
 * once. The program-id finder then uses the same untracked data context to load each row's
 * WorkOrder and assemblies and attach them to the row. Deletion opens a separate context and
 * submit for each row and returns the first failure instead of throwing it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Linq;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.WorkOrders.Dao;

namespace Lorrania.Persistence.WorkOrders.DaoImpl
{
    public class WorkOrderProgramWorkOrderDao : BaseDao<WorkOrderProgramWorkOrder>, IWorkOrderProgramWorkOrderDao
    {
        /// <summary>
        /// Null until the first FindByWorkOrderProgramId call compiles it; after that every
        /// instance reuses the same delegate.
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<WorkOrderProgramWorkOrder>> FindByWorkOrderProgramIdCompiledQuery { get; set; }
        public static Func<LorraniaDataContext, int?, IQueryable<WorkOrderProgramWorkOrder>> FindByWorkOrderNestIdCompiledQuery { get; set; }
        public WorkOrderProgramWorkOrderDao()
        {
            // SetupLoadOptions ignores its argument and returns an empty DataLoadOptions, so no
            // related entities are eager-loaded by the compiled queries.
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Names already in CompiledFunctionNameList are skipped; names this class does not handle
        /// are passed to the base implementation, which may record them itself.
        /// </summary>
        public override void CompileFunction(string functionName)
        {
            string result = (from functionName1 in CompiledFunctionNameList where (functionName1 == functionName) select functionName1).FirstOrDefault<string>();
            if (result == null)
            {
                if (functionName == "FindByWorkOrderProgramId")
                {
                    // The rows returned are discarded; the call exists to build and cache the
                    // compiled query before real use.
                    FindByWorkOrderProgramId(-1);
                    CompiledFunctionNameList.Add(functionName);
                    return;
                }

                if (functionName == "FindByWorkOrderNestId")
                {
                    FindByWorkOrderNestId(-1);
                    CompiledFunctionNameList.Add(functionName);
                    return;
                }

                base.CompileFunction(functionName);
            }
        }

        public DataLoadOptions SetupLoadOptions(WorkOrderProgramWorkOrderDataLoadOptions loadOptions)
        {
            DataLoadOptions dlo = new DataLoadOptions();

            return dlo;
        }

        public List<WorkOrderProgramWorkOrder> FindByWorkOrderProgramId(int id)
        {
            List<WorkOrderProgramWorkOrder> workOrderProgramList = null;
            LorraniaDataContext dataContext = null;
            if (FindByWorkOrderProgramIdCompiledQuery == null)
            {
                // The int argument is passed as int?, so the nullable foreign key is compared to a
                // non-null value and rows with a null WorkOrderProgramFK never match.
                FindByWorkOrderProgramIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? id1) => from workOrderProgramWorkOrder in dataContext1.WorkOrderProgramWorkOrders
                                                                                                                         where (workOrderProgramWorkOrder.WorkOrderProgramFK == id1)
                                                                                                                         select workOrderProgramWorkOrder);
            }
            using (dataContext = new LorraniaDataContext())
            {
                // Tracking and LoadOptions must be set before the first query on this context,
                // because LINQ to SQL rejects changes to them after a query has run; with tracking
                // off, the returned entities are detached and read-only.
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                workOrderProgramList = FindByWorkOrderProgramIdCompiledQuery(dataContext, id).ToList<WorkOrderProgramWorkOrder>();

                List<WorkOrder> workOrderList = new List<WorkOrder>();
                int workOrderProgramCount = workOrderProgramList.Count;
                for (int workOrderProgramIndex = 0; workOrderProgramIndex < workOrderProgramCount; ++workOrderProgramIndex)
                {
                    WorkOrderProgramWorkOrder currentWorkOrderProgramWorkOrder = workOrderProgramList[workOrderProgramIndex];

                    decimal? totalEstimatedHours = currentWorkOrderProgramWorkOrder.EstimatedHours;
                    if (totalEstimatedHours != null)
                    {
                        decimal totalEstimatedHoursValue = currentWorkOrderProgramWorkOrder.EstimatedHours.Value;
                    }


                    WorkOrder currentWorkOrder = null;

                    WorkOrderAssembly currentWorkOrderAssembly = null;
                    // A null WorkOrderNumber becomes 0, and any value of 0 or less skips all
                    // lookups, so that row ends with both WorkOrder and WorkOrderAssembly set to
                    // null.
                    int workOrderId = currentWorkOrderProgramWorkOrder.WorkOrderNumber.HasValue ? currentWorkOrderProgramWorkOrder.WorkOrderNumber.Value : 0;

                    if (workOrderId > 0)
                    {
                        currentWorkOrder = (from workOrder1 in dataContext.WorkOrders where (workOrder1.WorkOrderPK == workOrderId) select workOrder1).FirstOrDefault<WorkOrder>();
                        // workOrderList holds each distinct work order once, keyed by Id, even
                        // when several rows point to the same work order.
                        WorkOrder alreadyAddedWorkOrder = workOrderList.Where(workOrder1 => workOrder1.Id == workOrderId).FirstOrDefault();
                        if (alreadyAddedWorkOrder == null)
                        {
                            workOrderList.Add(currentWorkOrder);
                        }

                        currentWorkOrder.WorkOrderAssemblyList = new ObservableCollection<WorkOrderAssembly>();
                        List<WorkOrderAssembly> currentWorkOrderAssemblyList = (from workOrderAssembly1 in dataContext.WorkOrderAssemblies where (workOrderAssembly1.WorkOrderFK == workOrderId) select workOrderAssembly1).ToList<WorkOrderAssembly>();
                        if (currentWorkOrderAssemblyList != null)
                        {
                            // Replaces the empty collection with every assembly whose WorkOrderFK
                            // is this work order, not only the one named by the row.
                            currentWorkOrder.WorkOrderAssemblyList = new ObservableCollection<WorkOrderAssembly>(currentWorkOrderAssemblyList);
                        }


                        int workOrderAssemblyId = currentWorkOrderProgramWorkOrder.WorkOrderAssemblyNumber.HasValue ? currentWorkOrderProgramWorkOrder.WorkOrderAssemblyNumber.Value : 0;
                        if (workOrderAssemblyId > 0)
                        {
                            // The row's WorkOrderAssemblyNumber is searched among the loaded
                            // assemblies by primary key; for example, number 7 attaches the
                            // assembly with PK 7 only if it belongs to this work order, otherwise
                            // the row's WorkOrderAssembly stays null.
                            currentWorkOrderAssembly = currentWorkOrder.WorkOrderAssemblyList.Where(workOrderAssembly1 => workOrderAssembly1.WorkOrderAssemblyPK == workOrderAssemblyId).FirstOrDefault<WorkOrderAssembly>();

                            if (currentWorkOrderAssembly != null)
                            {
                                // The matched assembly is fetched again by Id and added through
                                // AddWorkOrderAssembly, on top of the list already loaded.
                                currentWorkOrderAssembly = (from workOrderAssembly1 in dataContext.WorkOrderAssemblies where (workOrderAssembly1.WorkOrderAssemblyPK == currentWorkOrderAssembly.Id) select workOrderAssembly1).FirstOrDefault<WorkOrderAssembly>();
                                currentWorkOrder.AddWorkOrderAssembly(currentWorkOrderAssembly);
                            }
                        }
                    }

                    // Both references are set even when null, so callers can test them to tell
                    // whether the row had a work order or assembly.
                    currentWorkOrderProgramWorkOrder.WorkOrder = currentWorkOrder;
                    currentWorkOrderProgramWorkOrder.WorkOrderAssembly = currentWorkOrderAssembly;
                }
            }

            return workOrderProgramList;
        }

        /// <summary>
        /// Rows are filtered through the WorkOrderProgram navigation property, which LINQ to SQL
        /// turns into a join on the nest key; unlike the program-id finder, no WorkOrder or
        /// assembly is attached.
        /// </summary>
        public List<WorkOrderProgramWorkOrder> FindByWorkOrderNestId(int id)
        {
            List<WorkOrderProgramWorkOrder> workOrderProgramList = null;
            LorraniaDataContext dataContext = null;
            if (FindByWorkOrderNestIdCompiledQuery == null)
            {
                FindByWorkOrderNestIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? id1) => from workOrderProgramWorkOrder in dataContext1.WorkOrderProgramWorkOrders
                                                                                                                         where (workOrderProgramWorkOrder.WorkOrderProgram.WorkOrderNestFK == id1)
                                                                                                                         select workOrderProgramWorkOrder);
            }
            using (dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                workOrderProgramList = FindByWorkOrderNestIdCompiledQuery(dataContext, id).ToList<WorkOrderProgramWorkOrder>();
            }

            return workOrderProgramList;
        }

        /// <summary>
        /// Deletes rows one at a time, each with its own context and SubmitChanges, so every
        /// deletion is committed on its own and there is no rollback across the list. First throws
        /// when a row's Id no longer exists; that exception, or any other, stops the loop and is
        /// returned. For example, with three rows where the second is missing, the first is
        /// deleted, the exception is returned and the third is left in place.
        /// </summary>
        public Exception DeleteMultipleWorkOrderProgramWorkOrder(List<WorkOrderProgramWorkOrder> result)
        {
            LorraniaDataContext dataContext;
            WorkOrderProgramWorkOrder workOrderProgramWorkOrder;
            for (int i = 0; i < result.Count; ++i)
            {
                try
                {
                    using (dataContext = new LorraniaDataContext())
                    {
                        workOrderProgramWorkOrder = (from w in dataContext.WorkOrderProgramWorkOrders
                                                     where w.WorkOrderProgramWorkOrderPK == result[i].Id
                                                     select w).First();
                        dataContext.WorkOrderProgramWorkOrders.DeleteOnSubmit(workOrderProgramWorkOrder);
                        dataContext.SubmitChanges();
                    }
                }
                catch (Exception ex)
                {
                    return ex;
                }
            }

            // Null means every row in the list was deleted; an empty list also returns null.
            return null;
        }
    }
}
