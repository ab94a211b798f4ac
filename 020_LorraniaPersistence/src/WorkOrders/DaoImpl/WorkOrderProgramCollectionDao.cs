/*
 * Reads WorkOrderProgramCollection rows through LINQ to SQL, filtered either by their own
 * WorkOrderProgram foreign key or by the nest key of their WorkOrderProgram. The constructor
 * builds eager-loading options once, and each finder applies them to a fresh, non-tracking data
 * context. Each finder compiles its query into a static delegate on first use, so later calls from
 * any instance reuse it. Results are materialized into lists before the context is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.WorkOrders.Dao;

namespace Lorrania.Persistence.WorkOrders.DaoImpl
{
    public class WorkOrderProgramCollectionDao : BaseDao<WorkOrderProgramCollection>, IWorkOrderProgramCollectionDao
    {
        /// <summary>
        /// Holds the compiled program-id query; null until the first FindByWorkOrderProgramId call
        /// fills it.
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<WorkOrderProgramCollection>> FindByWorkOrderProgramIdCompiledQuery { get; set; }
        public static Func<LorraniaDataContext, int?, IQueryable<WorkOrderProgramCollection>> FindByWorkOrderNestIdCompiledQuery { get; set; }
        /// <summary>
        /// With no options given, SetupLoadOptions eager-loads User, WorkOrderProgram and
        /// WorkOrderTypeOfHour for every query this instance runs.
        /// </summary>
        public WorkOrderProgramCollectionDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }
        /// <summary>
        /// A null argument loads all three associations, while a non-null one loads only the flags
        /// set to true, so all-false flags give no eager loading.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(WorkOrderProgramCollectionDataLoadOptions loadOptions)
        {
            DataLoadOptions retVal = new DataLoadOptions();

            if (loadOptions != null)
            {
                if (loadOptions.UserLoadWithWorkOrderProgramCollection)
                    retVal.LoadWith<WorkOrderProgramCollection>(workOrderProgramCollection1 => workOrderProgramCollection1.User);
                if (loadOptions.WorkOrderProgramLoadWithWorkOrderProgramCollection)
                    retVal.LoadWith<WorkOrderProgramCollection>(workOrderProgramCollection1 => workOrderProgramCollection1.WorkOrderProgram);
                if (loadOptions.WorkOrderTypeOfHourLoadWithWorkOrderProgramCollection)
                    retVal.LoadWith<WorkOrderProgramCollection>(workOrderProgramCollection1 => workOrderProgramCollection1.WorkOrderTypeOfHour);
            }
            else
            {
                retVal.LoadWith<WorkOrderProgramCollection>(workOrderProgramCollection1 => workOrderProgramCollection1.User);
                retVal.LoadWith<WorkOrderProgramCollection>(workOrderProgramCollection1 => workOrderProgramCollection1.WorkOrderProgram);
                retVal.LoadWith<WorkOrderProgramCollection>(workOrderProgramCollection1 => workOrderProgramCollection1.WorkOrderTypeOfHour);
            }
            return retVal;
        }

        public List<WorkOrderProgramCollection> FindByWorkOrderProgramId(int id)
        {
            List<WorkOrderProgramCollection> retVal = null;
    
            // The int? parameter matches the nullable foreign key in the comparison, and the int
            // id converts to it implicitly when invoked.
            if (FindByWorkOrderProgramIdCompiledQuery == null)
                FindByWorkOrderProgramIdCompiledQuery =
                    CompiledQuery.Compile(
                        (LorraniaDataContext dataContext1, int? id1) =>
                        dataContext1.WorkOrderProgramCollections.Where(
                            workOrderProgramCollection1 => workOrderProgramCollection1.WorkOrderProgramFK == id1).Select(
                                workOrderProgramCollection => workOrderProgramCollection));
    
            using (LorraniaDataContext lorraniaDataContext = new LorraniaDataContext())
            {
                lorraniaDataContext.ObjectTrackingEnabled = false;
                // LINQ to SQL only accepts LoadOptions before a context runs a query, so this must
                // precede the Invoke.
                lorraniaDataContext.LoadOptions = LoadOptions;
                // ToList runs the query while the context is still open, because deferred
                // enumeration after disposal would fail.
                retVal = FindByWorkOrderProgramIdCompiledQuery.Invoke(lorraniaDataContext, id).ToList();
            }
            return retVal;
        }

        public List<WorkOrderProgramCollection> FindByWorkOrderNestId(int id)
        {
            List<WorkOrderProgramCollection> retVal = null;
    
            if (FindByWorkOrderNestIdCompiledQuery == null)
                FindByWorkOrderNestIdCompiledQuery =
                    CompiledQuery.Compile(
                        (LorraniaDataContext dataContext1, int? id1) =>
                        dataContext1.WorkOrderProgramCollections.Where(
                            workOrderProgramCollection1 => workOrderProgramCollection1.WorkOrderProgram.WorkOrderNestFK == id1).Select(
                                workOrderProgramCollection => workOrderProgramCollection));
    
            using (LorraniaDataContext lorraniaDataContext = new LorraniaDataContext())
            {
                lorraniaDataContext.ObjectTrackingEnabled = false;
                lorraniaDataContext.LoadOptions = LoadOptions;
                // The result is an empty list, not null, when no row matches.
                retVal = FindByWorkOrderNestIdCompiledQuery.Invoke(lorraniaDataContext, id).ToList();
            }
            return retVal;
        }

    }
}
