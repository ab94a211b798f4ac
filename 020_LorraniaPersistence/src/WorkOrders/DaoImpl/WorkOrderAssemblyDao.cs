namespace Lorrania.Persistence.WorkOrders.DaoImpl
{
	using System;
	using System.Linq.Expressions;
	using System.Collections.Generic;
	using System.Linq;
	using Lorrania.BusinessObjects;
	using Lorrania.BusinessObjects.LoadOptions;
	using Lorrania.Persistence;
	using Lorrania.Persistence.WorkOrders.Dao;
	using System.Data.Linq;

	/// <summary>
	/// This class is for CRUD operations on WorkOrderAssembly object and its related objects.  See the comments for specific functions as some behavior may above and beyond.
	/// </summary>
	public partial class WorkOrderAssemblyDao : BaseDao<WorkOrderAssembly>, IWorkOrderAssemblyDao
	{
        /// <summary>
        /// Sets up the default load options with every related object.
        /// </summary>
        public WorkOrderAssemblyDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// To keep track of compiled functions.
        /// </summary>
        public override void CompileFunction(string functionName)
        {
            string compiledFunctionName = CompiledFunctionNameList.Where(functionName1 => functionName1 == functionName).FirstOrDefault();
            if (compiledFunctionName == null)
            {
                if (functionName == "FindByWorkOrderId")
                {
                    FindByWorkOrderId(-1);
                    CompiledFunctionNameList.Add(functionName);
                }
                else // Call the parent's compile function to compile the function if it was not in this class.
                {
                    base.CompileFunction(functionName);
                }
            }
        }

        public DataLoadOptions SetupLoadOptions(WorkOrderAssemblyDataLoadOptions loadOptions)
        {
            // Specify what other objects we want to load as well (https://msdn.microsoft.com/en-us/library/bb896272.aspx).  Make sure to turn off 
            // ObjectTrackingEnabled since we are never modifying and don't need it to be on.
            DataLoadOptions currentLoadOptions = new DataLoadOptions();

            if (loadOptions != null)  // If loadOptions was passed to this function, then setup the load options using the given load options.
            {
                if (loadOptions.WorkOrderLoadWithWorkOrderAssembly)
                {
                    currentLoadOptions.LoadWith<WorkOrderAssembly>(workOrderAssembly1 => workOrderAssembly1.WorkOrder);
                }

                if (loadOptions.PartyLoadWithWorkOrder)
                {
                    currentLoadOptions.LoadWith<WorkOrder>(workOrder1 => workOrder1.Party);
                }

                if (loadOptions.WorkOrderStatusLoadWithWorkOrder)
                {
                    currentLoadOptions.LoadWith<WorkOrder>(workOrder1 => workOrder1.WorkOrderStatus);
                }

                if (loadOptions.WorkOrderTotalLoadWithWorkOrder)
                {
                    currentLoadOptions.LoadWith<WorkOrder>(workOrder1 => workOrder1.WorkOrderTotal);
                }

                if (loadOptions.CurrentRouterLoadWithWorkOrderAssembly)
                {
                    currentLoadOptions.LoadWith<WorkOrderAssembly>(workOrderAssembly1 => workOrderAssembly1.Router2);
                }

                if (loadOptions.ParentRouterLoadWithWorkOrderAssembly)
                {
                    currentLoadOptions.LoadWith<WorkOrderAssembly>(workOrderAssembly1 => workOrderAssembly1.Router1);
                }

                if (loadOptions.ItemRouterLoadWithWorkOrderAssembly)
                {
                    currentLoadOptions.LoadWith<WorkOrderAssembly>(workOrderAssembly1 => workOrderAssembly1.Router);
                }

                if (loadOptions.ItemLoadWithRouter)
                {
                    currentLoadOptions.LoadWith<Router>(router1 => router1.Item);
                }

                if (loadOptions.ItemLoadWithWorkOrderAssembly)
                {
                    currentLoadOptions.LoadWith<WorkOrderAssembly>(workOrderAssembly1 => workOrderAssembly1.Item1);
                }

                if (loadOptions.ItemInventoryLoadWithItem)
                {
                    currentLoadOptions.LoadWith<Item>(item1 => item1.ItemInventory);
                }

                if (loadOptions.ItemTypeLoadWithItem)
                {
                    currentLoadOptions.LoadWith<Item>(item1 => item1.ItemType);
                }

                if (loadOptions.PartyLoadWithItem)
                {
                    currentLoadOptions.LoadWith<Item>(item1 => item1.Party);
                }

                if (loadOptions.OperationLoadWithWorkOrderAssembly)
                {
                    currentLoadOptions.LoadWith<WorkOrderAssembly>(workOrderAssembly1 => workOrderAssembly1.Operation);
                }

                if (loadOptions.SupplierLoadWithWorkOrderAssembly)
                {
                    currentLoadOptions.LoadWith<WorkOrderAssembly>(workOrderAssembly1 => workOrderAssembly1.Party);
                }

                if (loadOptions.UnitOfMeasureSetLoadWithWorkOrderAssembly)
                {
                    currentLoadOptions.LoadWith<WorkOrderAssembly>(workOrderAssembly1 => workOrderAssembly1.UnitOfMeasureSet);
                }

                if (loadOptions.WorkCenterLoadWithWorkOrderAssembly)
                {
                    currentLoadOptions.LoadWith<WorkOrderAssembly>(workOrderAssembly1 => workOrderAssembly1.WorkCenter);
                }

                if (loadOptions.WorkOrderAssemblyBOMStatusLoadWithWorkOrderAssembly)
                {
                    currentLoadOptions.LoadWith<WorkOrderAssembly>(workOrderAssembly1 => workOrderAssembly1.WorkOrderAssemblyBOMStatus);
                }

                if (loadOptions.WorkOrderAssemblyLaborStatusLoadWithWorkOrderAssembly)
                {
                    currentLoadOptions.LoadWith<WorkOrderAssembly>(workOrderAssembly1 => workOrderAssembly1.WorkOrderAssemblyLaborStatus);
                }

                if (loadOptions.WorkOrderReleaseLoadWithWorkOrderAssembly)
                {
                    currentLoadOptions.LoadWith<WorkOrderAssembly>(workOrderAssembly1 => workOrderAssembly1.WorkOrderRelease);
                }

                if (loadOptions.ItemLoadWithWorkOrderRelease)
                {
                    currentLoadOptions.LoadWith<WorkOrderRelease>(workOrderRelease1 => workOrderRelease1.Item2);
                }
            }
            else // If loadOptions was not passed to this function, then setup the load options using all the  possible load options.
            {
                currentLoadOptions.LoadWith<WorkOrderAssembly>(workOrderAssembly1 => workOrderAssembly1.WorkOrder);
                currentLoadOptions.LoadWith<WorkOrder>(workOrder1 => workOrder1.Party);
                currentLoadOptions.LoadWith<WorkOrder>(workOrder1 => workOrder1.WorkOrderStatus);
                currentLoadOptions.LoadWith<WorkOrder>(workOrder1 => workOrder1.WorkOrderTotal);
                currentLoadOptions.LoadWith<WorkOrderAssembly>(workOrderAssembly1 => workOrderAssembly1.Router2);
                currentLoadOptions.LoadWith<WorkOrderAssembly>(workOrderAssembly1 => workOrderAssembly1.Router1);
                currentLoadOptions.LoadWith<WorkOrderAssembly>(workOrderAssembly1 => workOrderAssembly1.Router);
                currentLoadOptions.LoadWith<Router>(router1 => router1.Item);
                currentLoadOptions.LoadWith<WorkOrderAssembly>(workOrderAssembly1 => workOrderAssembly1.Item1);
                currentLoadOptions.LoadWith<Item>(item1 => item1.ItemInventory);
                currentLoadOptions.LoadWith<Item>(item1 => item1.ItemType);
                currentLoadOptions.LoadWith<Item>(item1 => item1.Party);
                currentLoadOptions.LoadWith<WorkOrderAssembly>(workOrderAssembly1 => workOrderAssembly1.Operation);
                currentLoadOptions.LoadWith<WorkOrderAssembly>(workOrderAssembly1 => workOrderAssembly1.Party);
                currentLoadOptions.LoadWith<WorkOrderAssembly>(workOrderAssembly1 => workOrderAssembly1.UnitOfMeasureSet);
                currentLoadOptions.LoadWith<WorkOrderAssembly>(workOrderAssembly1 => workOrderAssembly1.WorkCenter);
                currentLoadOptions.LoadWith<WorkOrderAssembly>(workOrderAssembly1 => workOrderAssembly1.WorkOrderAssemblyBOMStatus);
                currentLoadOptions.LoadWith<WorkOrderAssembly>(workOrderAssembly1 => workOrderAssembly1.WorkOrderAssemblyLaborStatus);
                currentLoadOptions.LoadWith<WorkOrderAssembly>(workOrderAssembly1 => workOrderAssembly1.WorkOrderRelease);
                currentLoadOptions.LoadWith<WorkOrderRelease>(workOrderRelease1 => workOrderRelease1.Item2);
            }
            return currentLoadOptions;
        }

#region Compiled queries
        /// <summary>
        /// A compiled query that loads a labor by its id together with its routers, items, work center, labor status and work order.
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<WorkOrderAssembly>> FindLaborByIdFastQueryCompiledQuery { get; set; }

        /// <summary>
        /// For FindLaborByIdFastQuery, the compiled query already has these settings setup.  That compiled query is what it loads.
        /// </summary>
        public static DataLoadOptions FindLaborByIdFastQueryCompiledQueryLoadOptions { get; set; }

        public WorkOrderAssembly FindLaborByIdFast(int id)
        {
            WorkOrderAssembly rtn = null; // Return the entire entity.
            if (FindLaborByIdFastQueryCompiledQuery == null) 
            {
                WorkOrderAssemblyDataLoadOptions currentLoadOptions = new WorkOrderAssemblyDataLoadOptions();
                
                // Setup load options.
                currentLoadOptions.CurrentRouterLoadWithWorkOrderAssembly = true;
                currentLoadOptions.ItemRouterLoadWithWorkOrderAssembly = true;
                currentLoadOptions.ItemLoadWithWorkOrderAssembly = true;
                currentLoadOptions.ItemLoadWithRouter = true;
                currentLoadOptions.WorkCenterLoadWithWorkOrderAssembly = true;
                currentLoadOptions.WorkOrderAssemblyLaborStatusLoadWithWorkOrderAssembly = true;
                currentLoadOptions.WorkOrderLoadWithWorkOrderAssembly = true;
                
                FindLaborByIdFastQueryCompiledQueryLoadOptions = SetupLoadOptions(currentLoadOptions);
                    
                FindLaborByIdFastQueryCompiledQuery = global::System.Data.Linq.CompiledQuery.Compile(
                    (LorraniaDataContext dataContext1, int? id1) =>
                        dataContext1.WorkOrderAssemblies.Where(workOrderAssembly1 => workOrderAssembly1.WorkOrderAssemblyPK == id1).Select(workOrderAssembly => workOrderAssembly));
            }

            using (LorraniaDataContext lorraniaDataContext = new LorraniaDataContext())
            {
                lorraniaDataContext.ObjectTrackingEnabled = false;
                lorraniaDataContext.LoadOptions = FindLaborByIdFastQueryCompiledQueryLoadOptions;
                rtn = FindLaborByIdFastQueryCompiledQuery(lorraniaDataContext, id).FirstOrDefault();
            }

            return rtn;
        }


        /// <summary>
        /// A compiled query that loads everything for FindByWorkOrderId function.
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<WorkOrderAssembly>> FindByWorkOrderIdCompiledQuery { get; set; }

        /// <summary>
        /// For FindByWorkOrderId, the compiled query already has these settings setup.  That compiled query is what it loads.
        /// </summary>
        public static DataLoadOptions FindByWorkOrderIdCompiledQueryLoadOptions { get; set; }

        public List<WorkOrderAssembly> FindByWorkOrderId(int id)
        {
            List<WorkOrderAssembly> rtn = null;
            if (FindByWorkOrderIdCompiledQuery == null)
            {
                WorkOrderAssemblyDataLoadOptions currentLoadOptions = new WorkOrderAssemblyDataLoadOptions();

                // Setup load options.
                currentLoadOptions.CurrentRouterLoadWithWorkOrderAssembly = true;
                currentLoadOptions.ItemRouterLoadWithWorkOrderAssembly = true;
                currentLoadOptions.ItemLoadWithWorkOrderAssembly = true;
                currentLoadOptions.ItemLoadWithRouter = true;
                currentLoadOptions.ItemInventoryLoadWithItem = true;
                currentLoadOptions.ItemTypeLoadWithItem = true;
                currentLoadOptions.WorkCenterLoadWithWorkOrderAssembly = true;
                currentLoadOptions.WorkOrderAssemblyLaborStatusLoadWithWorkOrderAssembly = true;
                currentLoadOptions.WorkOrderAssemblyBOMStatusLoadWithWorkOrderAssembly = true;
                FindByWorkOrderIdCompiledQueryLoadOptions = SetupLoadOptions(currentLoadOptions);

                FindByWorkOrderIdCompiledQuery = global::System.Data.Linq.CompiledQuery.Compile(
                    (LorraniaDataContext dataContext1, int? id1) =>
                        dataContext1.WorkOrderAssemblies.Where(workOrderAssembly1 => workOrderAssembly1.WorkOrderFK == id1).Select(workOrderAssembly => workOrderAssembly));
            }

            using (LorraniaDataContext lorraniaDataContext = new LorraniaDataContext())
            {
                lorraniaDataContext.ObjectTrackingEnabled = false;
                lorraniaDataContext.LoadOptions = FindByWorkOrderIdCompiledQueryLoadOptions;
                rtn = FindByWorkOrderIdCompiledQuery(lorraniaDataContext, id).ToList();
            }

            return rtn;
        }

        /// <summary>
        /// A compiled query that loads everything for FindLaborByWorkOrderIdAndWorkOrderReleaseIdCompiledQuery function.
        /// </summary>
        public static Func<LorraniaDataContext, int?, int?, IQueryable<WorkOrderAssembly>> FindLaborByWorkOrderIdAndWorkOrderReleaseIdCompiledQuery { get; set; }

        /// <summary>
        /// For FindLaborByWorkOrderIdAndWorkOrderReleaseIdCompiledQuery, the compiled query already has these settings setup.  That compiled query
        /// is what it loads.
        /// </summary>
        public static DataLoadOptions FindLaborByWorkOrderIdAndWorkOrderReleaseIdCompiledQueryLoadOptions { get; set; }

        /// <summary>
        /// A compiled query that loads everything for FindBillOfMaterialByWorkOrderIdAndWorkOrderReleaseIdCompiledQuery function.
        /// </summary>
        public static Func<LorraniaDataContext, int?, int?, IQueryable<WorkOrderAssembly>> FindBillOfMaterialByWorkOrderIdAndWorkOrderReleaseIdCompiledQuery { get; set; }

        /// <summary>
        /// For FindBillOfMaterialByWorkOrderIdAndWorkOrderReleaseIdCompiledQuery, the compiled query already has these settings setup.  That compiled query
        /// is what it loads.
        /// </summary>
        public static DataLoadOptions FindBillOfMaterialByWorkOrderIdAndWorkOrderReleaseIdCompiledQueryLoadOptions { get; set; }

        /// <summary>
        /// A compiled query that loads everything for FindForKioskWOCollectionCompiledQuery function.
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<WorkOrderAssembly>> FindForKioskWOCollectionCompiledQuery { get; set; }

        /// <summary>
        /// For FindForKioskWOCollectionCompiledQuery, the compiled query already has these settings setup.  That compiled query
        /// is what it loads.
        /// </summary>
        public static DataLoadOptions FindForKioskWOCollectionCompiledQueryLoadOptions { get; set; }

        /// <summary>
        /// A compiled query that loads everything for FindToCreatePOCompiledQuery function.
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<WorkOrderAssembly>> FindToCreatePOCompiledQuery { get; set; }

        /// <summary>
        /// For FindToCreatePOCompiledQuery, the compiled query already has these settings setup.  That compiled query
        /// is what it loads.
        /// </summary>
        public static DataLoadOptions FindToCreatePOCompiledQueryLoadOptions { get; set; }
#endregion
	}
}
