/*
 * Reads WorkOrderIssuing rows through LINQ to SQL, either by work order number alone or by work
 * order number together with a work order release. SetupLoadOptions turns a set of boolean flags
 * into a DataLoadOptions that eager-loads the chosen related entities, and the constructor uses it
 * to load all of them by default. Each finder builds its compiled query and its load options on
 * first use, keeps both in static properties shared by every instance, and reuses them on later
 * calls. Each call opens its own data context with object tracking turned off and materializes the
 * results before that context is disposed.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.WorkOrders.Dao;

namespace Lorrania.Persistence.WorkOrders.DaoImpl
{
	public class WorkOrderIssuingDao : BaseDao<WorkOrderIssuing>, IWorkOrderIssuingDao
	{
		#region Constructors

		/// <summary>
		/// Default Constructor
		/// </summary>
		public WorkOrderIssuingDao()
		{
			// Passing null selects the branch that eager-loads all ten associations, so this
			// instance's default options fetch every related entity.
			LoadOptions = SetupLoadOptions(null);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Finds WorkOrderIssuing by its WorkOrderNumber
		/// </summary>
		private static Func<LorraniaDataContext, int?, IQueryable<WorkOrderIssuing>> FindByWorkOrderIdCompiledQuery { get; set; }

		/// <summary>
		/// Built on the same first call as FindByWorkOrderIdCompiledQuery and always set on the
		/// context before that query runs, so every execution uses the options it was first run
		/// with.
		/// </summary>
		private static DataLoadOptions FindByWorkOrderIdLoadOptions { get; set; }

		/// <summary>
		/// Finds WorkOrderIssuing by its WorkOrderId and WorkOrderReleaseId
		/// </summary>
		private static Func<LorraniaDataContext, int?, int?, IQueryable<WorkOrderIssuing>> FindByWorkOrderIdAndWorkOrderReleaseIdCompiledQuery { get; set; }

		private static DataLoadOptions FindByWorkOrderIdAndWorkOrderReleaseIdLoadOptions { get; set; }

		#endregion

		#region Methods

		/// <summary>
		/// Adds one LoadWith per true flag when options are given, and all ten associations when
		/// they are null. Note that the SubstituteItemLoadWithRouter flag loads
		/// WorkOrderIssuing.Item1, not a Router member.
		/// </summary>
		public DataLoadOptions SetupLoadOptions(WorkOrderIssuingDataLoadOptions loadOptions)
		{
			var loadOpts = new DataLoadOptions();

			if (loadOptions != null)
			{
				if (loadOptions.EmployeeLoadWithWorkOrderIssuing)
				{
					loadOpts.LoadWith<WorkOrderIssuing>(workOrderIssuing1 => workOrderIssuing1.User);
				}

				if (loadOptions.ItemLoadWithWorkOrderIssuing)
				{
					loadOpts.LoadWith<WorkOrderIssuing>(workOrderIssuing1 => workOrderIssuing1.Item);
				}

				if (loadOptions.ItemInventoryLoadWithItem)
				{
					// This and the other LoadWith calls on Item, ItemInventoryLocation and Router
					// only take effect when the parent entity is itself loaded, for example
					// through ItemLoadWithWorkOrderIssuing.
					loadOpts.LoadWith<Item>(item1 => item1.ItemInventory);
				}

				if (loadOptions.ItemInventoryLocationLoadWithWorkOrderIssuing)
				{
					loadOpts.LoadWith<WorkOrderIssuing>(workOrderIssuing1 => workOrderIssuing1.ItemInventoryLocation);
				}

				if (loadOptions.LocationLoadWithItemInventoryLocation)
				{
					loadOpts.LoadWith<ItemInventoryLocation>(itemInventoryLocation1 => itemInventoryLocation1.Location);
				}

				if (loadOptions.PurchaseOrderLoadWithWorkOrderIssuing)
				{
					loadOpts.LoadWith<WorkOrderIssuing>(workOrderIssuing1 => workOrderIssuing1.PurchaseOrder);
				}

				if (loadOptions.RouterLoadWithWorkOrderIssuing)
				{
					loadOpts.LoadWith<WorkOrderIssuing>(workOrderIssuing1 => workOrderIssuing1.Router);
				}

				if (loadOptions.ItemLoadWithRouter)
				{
					loadOpts.LoadWith<Router>(router1 => router1.Item);
				}

				if (loadOptions.SubstituteItemLoadWithRouter)
				{
					loadOpts.LoadWith<WorkOrderIssuing>(workOrderIssuing1 => workOrderIssuing1.Item1);
				}

				if (loadOptions.VendorLoadWithWorkOrderIssuing)
				{
					loadOpts.LoadWith<WorkOrderIssuing>(workOrderIssuing1 => workOrderIssuing1.Party);
				}
			}
			else
			{
				loadOpts.LoadWith<WorkOrderIssuing>(workOrderIssuing1 => workOrderIssuing1.User);
				loadOpts.LoadWith<WorkOrderIssuing>(workOrderIssuing1 => workOrderIssuing1.Item);
				loadOpts.LoadWith<Item>(item1 => item1.ItemInventory);
				loadOpts.LoadWith<WorkOrderIssuing>(workOrderIssuing1 => workOrderIssuing1.ItemInventoryLocation);
				loadOpts.LoadWith<ItemInventoryLocation>(itemInventoryLocation1 => itemInventoryLocation1.Location);
				loadOpts.LoadWith<WorkOrderIssuing>(workOrderIssuing1 => workOrderIssuing1.PurchaseOrder);
				loadOpts.LoadWith<WorkOrderIssuing>(workOrderIssuing1 => workOrderIssuing1.Router);
				loadOpts.LoadWith<Router>(router1 => router1.Item);
				loadOpts.LoadWith<WorkOrderIssuing>(workOrderIssuing1 => workOrderIssuing1.Item1);
				loadOpts.LoadWith<WorkOrderIssuing>(workOrderIssuing1 => workOrderIssuing1.Party);
			}

			return loadOpts;
		}

		/// <summary>
		/// Finds WorkOrderIssuing by its WorkOrderNumber
		/// </summary>
		/// <param name="id"></param>
		/// <returns><see cref="WorkOrderIssuing"/></returns>
		public List<WorkOrderIssuing> FindByWorkOrderId(int id)
		{
			List<WorkOrderIssuing> results = null;

			// Only the first call reaches this block. It fills both static properties, which later
			// calls reuse.
			if (FindByWorkOrderIdCompiledQuery == null)
			{
				// Eight flags are set here. ItemLoadWithRouter and SubstituteItemLoadWithRouter
				// stay false, so Router.Item and Item1 are not eager-loaded by this query.
				var loadOptions2 = new WorkOrderIssuingDataLoadOptions
				                   	{
				                   		EmployeeLoadWithWorkOrderIssuing = true,
										RouterLoadWithWorkOrderIssuing = true,
										ItemLoadWithWorkOrderIssuing = true,
										ItemInventoryLoadWithItem = true,
										ItemInventoryLocationLoadWithWorkOrderIssuing = true,
										LocationLoadWithItemInventoryLocation = true,
										PurchaseOrderLoadWithWorkOrderIssuing = true,
										VendorLoadWithWorkOrderIssuing = true
				                   	};

				FindByWorkOrderIdLoadOptions = SetupLoadOptions(loadOptions2);
				// The parameter is int? so that it can be compared with the nullable
				// WorkOrderNumber column. The int id passed in converts to it implicitly.
				FindByWorkOrderIdCompiledQuery = CompiledQuery.Compile(
					(LorraniaDataContext dataContext2, int? id2) => from workOrderIssuing in dataContext2.WorkOrderIssuings
					                                           where workOrderIssuing.WorkOrderNumber == id2
					                                           select workOrderIssuing);
			}

			using (var dataContext = new LorraniaDataContext())
			{
				// Rows are read without change tracking, so the returned entities are not tracked
				// for updates through this context.
				dataContext.ObjectTrackingEnabled = false;
				// Load options must be assigned before the context runs any query.
				dataContext.LoadOptions = FindByWorkOrderIdLoadOptions;
				// ToList runs the query while the context is still open. A deferred sequence
				// returned past the using block would fail once the context is disposed.
				results = FindByWorkOrderIdCompiledQuery(dataContext, id).ToList();
			}

			return results;
		}

		/// <summary>
		/// Finds WorkOrderIssuing by its WorkOrderId and WorkOrderReleaseId
		/// </summary>
		/// <param name="workOrderId"></param>
		/// <param name="workOrderReleaseId"></param>
		/// <returns><see cref="WorkOrderIssuing"/></returns>
		public List<WorkOrderIssuing> FindByWorkOrderIdAndWorkOrderReleaseId(int workOrderId, int workOrderReleaseId)
		{
			List<WorkOrderIssuing> results = null;

			if (FindByWorkOrderIdAndWorkOrderReleaseIdCompiledQuery == null)
			{
				var loadOptions2 = new WorkOrderIssuingDataLoadOptions
				{
					EmployeeLoadWithWorkOrderIssuing = true,
					RouterLoadWithWorkOrderIssuing = true,
					ItemLoadWithWorkOrderIssuing = true,
					ItemInventoryLoadWithItem = true,
					ItemInventoryLocationLoadWithWorkOrderIssuing = true,
					LocationLoadWithItemInventoryLocation = true,
					PurchaseOrderLoadWithWorkOrderIssuing = true,
					VendorLoadWithWorkOrderIssuing = true
				};

				FindByWorkOrderIdAndWorkOrderReleaseIdLoadOptions = SetupLoadOptions(loadOptions2);
				// A row matches when its WorkOrderNumber equals workOrderId2 and its
				// WorkOrderAssemblyNumber is one of the WorkOrderAssemblyPK values whose
				// WorkOrderReleaseFK equals workOrderReleaseId2. The check against default(int?),
				// which is null, drops rows with no assembly before the cast to int inside
				// Contains. For example, if release 7 owns assemblies 3 and 5, only issuings for
				// the given work order that point at assembly 3 or 5 are returned.
				FindByWorkOrderIdAndWorkOrderReleaseIdCompiledQuery = CompiledQuery.Compile(
					(LorraniaDataContext dataContext2, int? workOrderId2, int? workOrderReleaseId2) => from workOrderIssuing in dataContext2.WorkOrderIssuings
					                                           where workOrderIssuing.WorkOrderNumber == workOrderId2 && workOrderIssuing.WorkOrderAssemblyNumber != default(int?) && 
																   (from workOrderAssembly in dataContext2.WorkOrderAssemblies 
																	where workOrderAssembly.WorkOrderReleaseFK == workOrderReleaseId2 
																	select workOrderAssembly.WorkOrderAssemblyPK).Contains((int)workOrderIssuing.WorkOrderAssemblyNumber)
					                                           select workOrderIssuing);
			}

			using (var dataContext = new LorraniaDataContext())
			{
				dataContext.ObjectTrackingEnabled = false;
				// Uses the options built alongside the compiled query, so this query always runs
				// with the same eager loads.
				dataContext.LoadOptions = FindByWorkOrderIdAndWorkOrderReleaseIdLoadOptions;
				// The int arguments convert to the int? parameters of the compiled query, and the
				// list is built before the context is disposed.
				results = FindByWorkOrderIdAndWorkOrderReleaseIdCompiledQuery(dataContext, workOrderId, workOrderReleaseId).ToList();
			}

			return results;
		}

		#endregion
	}
}
