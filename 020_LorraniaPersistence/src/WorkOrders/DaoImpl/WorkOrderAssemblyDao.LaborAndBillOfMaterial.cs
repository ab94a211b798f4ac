/*
 * Reads WorkOrderAssembly rows for a work order through LINQ to SQL compiled queries, and builds
 * raw SQL SELECT and FROM fragments over the same tables. Each finder builds its load options and
 * compiled query on first call, keeps both in members of the partial class, and reuses them on
 * later calls. Each call then runs the query in a new context with tracking off and returns a
 * list. The labor and bill-of-material finders differ only in the WorkCenterFK test, so the two
 * results split a release's rows between them. The select and join strings share table aliases and
 * must be changed together.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Transactions;

using Lorrania.BusinessObjects;
using LO = Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.WorkOrders.Dao;
using LinqKit;

namespace Lorrania.Persistence.WorkOrders.DaoImpl
{
	/// <summary>
	/// Table based data access object for WorkOrder/ WorkOrderAssembly tables in Linq
	/// </summary>
	public partial class WorkOrderAssemblyDao
		: BaseDao<WorkOrderAssembly>, IWorkOrderAssemblyDao
	{
		#region Dao Implementation

		/// <summary>
		/// Returns the labor rows of one release: assemblies matching both the work order and the
		/// release that have a work center assigned.
		/// </summary>
		public List<WorkOrderAssembly> FindLaborByWorkOrderIdAndWorkOrderReleaseId( int workOrderId, int workOrderReleaseId )
		{
			List<WorkOrderAssembly> workOrderAssemblies = null;

			// The first call builds the load options and compiled query, and later calls reuse
			// both. The load options are stored so that every run uses the same options the query
			// was compiled with.
			if ( FindLaborByWorkOrderIdAndWorkOrderReleaseIdCompiledQuery == null )
			{
				var loWOA = new LO.WorkOrderAssemblyDataLoadOptions();

				loWOA.CurrentRouterLoadWithWorkOrderAssembly = true;				
				loWOA.ItemRouterLoadWithWorkOrderAssembly = true;
				loWOA.ItemLoadWithWorkOrderAssembly = true;			
				loWOA.ItemLoadWithRouter = true;
				loWOA.ItemInventoryLoadWithItem = true;
				loWOA.ItemTypeLoadWithItem = true;
				loWOA.WorkCenterLoadWithWorkOrderAssembly = true;
				loWOA.WorkOrderAssemblyLaborStatusLoadWithWorkOrderAssembly = true;
				loWOA.WorkOrderAssemblyBOMStatusLoadWithWorkOrderAssembly = true;
				
				FindLaborByWorkOrderIdAndWorkOrderReleaseIdCompiledQueryLoadOptions = SetupLoadOptions( loWOA );
				// The parameters are Int32? so they compare directly with the nullable FK columns;
				// the int arguments convert implicitly. Rows whose WorkCenterFK is null are left
				// out here and returned by the bill-of-material finder instead.
				FindLaborByWorkOrderIdAndWorkOrderReleaseIdCompiledQuery = CompiledQuery.Compile( ( LorraniaDataContext dataContext1
					, Int32? workOrderId1
					, Int32? workOrderReleaseId1 ) =>
						dataContext1.WorkOrderAssemblies
							.Where( workOrderAssembly1 => ( workOrderAssembly1.WorkOrderFK == workOrderId1 && workOrderAssembly1.WorkOrderReleaseFK == workOrderReleaseId1 ) && workOrderAssembly1.WorkCenterFK != null )
							.Select( workOrderAssembly => workOrderAssembly ) );
			}

			using ( LorraniaDataContext dataContext = new LorraniaDataContext() )
			{
				// With tracking off, the entities are read-only snapshots and deferred loading is
				// unavailable, so related objects come only from the LoadOptions set next.
				dataContext.ObjectTrackingEnabled = false;
				dataContext.LoadOptions = FindLaborByWorkOrderIdAndWorkOrderReleaseIdCompiledQueryLoadOptions;
				// ToList runs the query before the context is disposed at the end of the using
				// block. If nothing matches, the result is an empty list, not null.
				workOrderAssemblies = FindLaborByWorkOrderIdAndWorkOrderReleaseIdCompiledQuery( dataContext, workOrderId, workOrderReleaseId ).ToList();
			}

			return workOrderAssemblies;
		}

		/// <summary>
		/// Returns the bill-of-material rows of one release: the rows that match both keys and have
		/// no work center. Together with the labor finder, this covers every row of the release.
		/// </summary>
		public List<WorkOrderAssembly> FindBillOfMaterialByWorkOrderIdAndWorkOrderReleaseId( int workOrderId, int workOrderReleaseId )
		{
			List<WorkOrderAssembly> workOrderAssemblies = null;

			if ( FindBillOfMaterialByWorkOrderIdAndWorkOrderReleaseIdCompiledQuery == null )
			{
				// Unlike the labor options, this set does not turn on ItemInventoryLoadWithItem,
				// so item inventory is not eager-loaded here.
				var loWOA = new LO.WorkOrderAssemblyDataLoadOptions();

				loWOA.ItemLoadWithWorkOrderAssembly = true;
				loWOA.CurrentRouterLoadWithWorkOrderAssembly = true;				
				loWOA.ItemRouterLoadWithWorkOrderAssembly = true;
				loWOA.ItemLoadWithRouter = true;			
				loWOA.ItemLoadWithWorkOrderAssembly = true;			
				loWOA.ItemTypeLoadWithItem = true;
				loWOA.WorkCenterLoadWithWorkOrderAssembly = true;
				loWOA.WorkOrderAssemblyLaborStatusLoadWithWorkOrderAssembly = true;
				loWOA.WorkOrderAssemblyBOMStatusLoadWithWorkOrderAssembly = true;
				
				FindBillOfMaterialByWorkOrderIdAndWorkOrderReleaseIdCompiledQueryLoadOptions = SetupLoadOptions( loWOA );
				// The only difference from the labor query is the WorkCenterFK == null test.
				FindBillOfMaterialByWorkOrderIdAndWorkOrderReleaseIdCompiledQuery = CompiledQuery.Compile( ( LorraniaDataContext dataContext1
					, Int32? workOrderId1
					, Int32? workOrderReleaseId1 ) =>
						dataContext1.WorkOrderAssemblies
							.Where( workOrderAssembly1 => ( workOrderAssembly1.WorkOrderFK == workOrderId1 && workOrderAssembly1.WorkOrderReleaseFK == workOrderReleaseId1 ) && workOrderAssembly1.WorkCenterFK == null )
							.Select( workOrderAssembly => workOrderAssembly ) );
			}

			using ( LorraniaDataContext dataContext = new LorraniaDataContext() )
			{
				dataContext.ObjectTrackingEnabled = false;
				dataContext.LoadOptions = FindBillOfMaterialByWorkOrderIdAndWorkOrderReleaseIdCompiledQueryLoadOptions;
				workOrderAssemblies = FindBillOfMaterialByWorkOrderIdAndWorkOrderReleaseIdCompiledQuery( dataContext, workOrderId, workOrderReleaseId ).ToList();
			}

			return workOrderAssemblies;
		}


		/// <summary>
		/// Returns every assembly of a work order across all releases, with or without a work
		/// center, eager-loading the work center, work order and current router.
		/// </summary>
		public List<WorkOrderAssembly> FindForKioskWOCollection( int workOrderId )
		{
			List<WorkOrderAssembly> workOrderAssemblies = null;

			if( FindForKioskWOCollectionCompiledQuery == null )
			{
				var loWOA = new LO.WorkOrderAssemblyDataLoadOptions();

				loWOA.WorkCenterLoadWithWorkOrderAssembly = true;
				loWOA.WorkOrderLoadWithWorkOrderAssembly = true;
				loWOA.CurrentRouterLoadWithWorkOrderAssembly = true;

				FindForKioskWOCollectionCompiledQueryLoadOptions = SetupLoadOptions( loWOA );
				FindForKioskWOCollectionCompiledQuery = CompiledQuery.Compile( ( LorraniaDataContext dataContext1, Int32? workOrderId1 ) =>
						dataContext1.WorkOrderAssemblies
						.Where( workOrderAssembly1 => workOrderAssembly1.WorkOrderFK == workOrderId1 )
						.Select( workOrderAssembly => workOrderAssembly ) );
			}

			using ( LorraniaDataContext dataContext = new LorraniaDataContext() )
			{
				dataContext.ObjectTrackingEnabled = false;
				dataContext.LoadOptions = FindForKioskWOCollectionCompiledQueryLoadOptions;
				// Rows are sorted by SequenceNumber after the compiled query runs. The order of
				// rows with equal sequence numbers is not fixed by this code.
				workOrderAssemblies = FindForKioskWOCollectionCompiledQuery( dataContext, workOrderId ).OrderBy( woa => woa.SequenceNumber ).ToList();
			}

			return workOrderAssemblies;
		}

		#endregion

		#region Select and Join strings

		/// <summary>
		/// Builds the SELECT column list. Each column is aliased as Prefix_Column, and the
		/// woa.Prior* and woa.*Description columns get prefixes other than WorkOrderAssembly_.
		/// </summary>
		private string WorkOrderAssemblyDataSelectString()
		{
			string selectString = "SELECT ";
			List<string> selectItems = new List<string>();

			selectItems.Add( "woa.WorkOrderAssemblyPK AS WorkOrderAssembly_WorkOrderAssemblyPK" );
			selectItems.Add( "woa.TotalEstimatedHours AS WorkOrderAssembly_TotalEstimatedHours" );
			selectItems.Add( "woa.SequenceNumber AS WorkOrderAssembly_SequenceNumber" );
			selectItems.Add( "woa.DefaultMachinesExist AS WorkOrderAssembly_DefaultMachinesExist" );
			selectItems.Add( "woa.WorkCenterFK AS WorkOrderAssembly_WorkCenterFK" );
			selectItems.Add( "woa.QuantityProduced AS WorkOrderAssembly_QuantityProduced" );
			selectItems.Add( "woa.PriorWorkCenter AS PriorWorkOrderAssembly_WorkCenter" );
			selectItems.Add( "woa.PriorTotalEstimatedHours AS PriorWorkOrderAssembly_TotalEstimatedHours" );
			selectItems.Add( "woa.MaterialDescription AS Material_MaterialDescription" );
			selectItems.Add( "woa.HardwareDescription AS Material_HardwareDescription" );
			selectItems.Add( "woa.OutsideProcessingDescription AS Material_OutsideProcessingDescription" );
			
			selectItems.Add( "wo.DueDate AS WorkOrder_DueDate" );
			selectItems.Add( "wo.WorkOrderNumber AS WorkOrder_WorkOrderNumber" );
			selectItems.Add( "wo.Priority AS WorkOrder_Priority" );

			selectItems.Add( "customer.Name AS Customer_Name" );
			
			selectItems.Add( "wor.DueDate AS WorkOrderRelease_DueDate" );
			selectItems.Add( "wor.QuantityToFabricate AS WorkOrderRelease_QuantityToFabricate" );
			
			selectItems.Add( "worItem.PartNumber AS WorkOrderReleaseItem_PartNumber" );

			selectItems.Add( "router.RouterNumber AS Router_RouterNumber" );

			selectItems.Add( "woaLaborStatus.Description AS WorkOrderAssemblyLaborStatus_Description" );

			// Every item except the last is followed by " , ". For example, items "a" and "b" give
			// "SELECT a , b". Empty items are skipped.
			int maxSelectItemIndex = selectItems.Count - 1;
			for ( int i = 0; i < selectItems.Count; i++ )
			{
				if ( selectItems[i] != String.Empty )
				{
					if ( i == maxSelectItemIndex )
					{
						selectString += selectItems[i];
					}
					else
					{
						selectString += ( selectItems[i] + " , " );
					}
				}
			}

			return selectString;
		}

		/// <summary>
		/// Builds the FROM clause with LEFT JOINs, so an assembly still appears when its work
		/// order, customer, release, router, labor status or item is missing, with those columns
		/// null.
		/// </summary>
		private string WorkOrderAssemblyDataJoinString()
		{
			string joinString = " FROM WorkOrderAssembly woa";
			joinString += " LEFT JOIN WorkOrder wo ON woa.WorkOrderFK = wo.WorkOrderPK ";
			joinString += " LEFT JOIN Party customer ON wo.CustomerFK = customer.PartyPK ";
			joinString += " LEFT JOIN WorkOrderRelease wor ON woa.WorkOrderReleaseFK = wor.WorkOrderReleasePK ";			
			joinString += " LEFT JOIN Router router ON woa.RouterFK = router.RouterPK ";
			joinString += " LEFT JOIN WorkOrderAssemblyLaborStatus woaLaborStatus ON woa.WorkOrderAssemblyLaborStatusFK = woaLaborStatus.WorkOrderAssemblyLaborStatusPK ";
			// This join uses the wor alias, so it must come after the WorkOrderRelease join. The
			// string ends here, with no WHERE clause.
			joinString += " LEFT JOIN Item worItem ON wor.ItemFK = worItem.ItemPK ";
			return joinString;
		}
		#endregion
	}
}
