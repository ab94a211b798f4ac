/*
 * Extends IBaseDao<WorkOrderAssembly> with many read paths. Some return WorkOrderAssembly
 * entities, found by id, by work order, by work order and release, or by parameter objects for
 * purchase orders, kiosks and work center loading. Others return projection types,
 * WorkOrderAssemblyData and ReleasedWorkOrderAssemblyData, for filtered listings. The only write
 * call updates sequences for a list and reports a bool.
 */
namespace Lorrania.Persistence.WorkOrders.Dao
{
	using System;
	using System.Collections.Generic;
	using Lorrania.BusinessObjects;
	using Lorrania.Persistence.WorkOrders.DaoImpl;
	using Lorrania.BusinessObjects.Utilities;
	using Lorrania.Persistence.QueryParameters;
	
	public interface IWorkOrderAssemblyDao : IBaseDao<WorkOrderAssembly>
	{
		WorkOrderAssembly FindLaborByIdFast(int id);
		List<WorkOrderAssembly> FindByWorkOrderId(int id);
		List<WorkOrderAssembly> FindLaborByWorkOrderIdAndWorkOrderReleaseId(int workOrderId, int workOrderReleaseId);
		List<WorkOrderAssembly> FindBillOfMaterialByWorkOrderIdAndWorkOrderReleaseId(int workOrderId, int workOrderReleaseId);
		bool UpdateSequenceForWorkOrderAssemblyList(List<WorkOrderAssembly> workOrderAssemblyList);
		/// <summary>
		/// Eight of the ten filter parameters are declared nullable; workcenter and woStatus are
		/// the two that are not.
		/// </summary>
		List<WorkOrderAssemblyData> FindWorkOrderAssemblyDataByCondition(int? divisionID, int? workOrderReleaseID, WorkCenter workcenter, WorkOrderStatus woStatus, bool? isReleased, DateTime? woDueDateStart, DateTime? woDueDateEnd, Lorrania.BusinessObjects.Enums.BOMSorting? bomSorting, int? expediter, Lorrania.BusinessObjects.Enums.SequenceStatusFilter? laborStatus);
		/// <summary>
		/// Four overloads share this name. Three take the same division, work center, released and
		/// labor-status filters and add either nothing, one schedule id, or a schedule id list plus
		/// a user id. The fourth keys on a work order release id instead.
		/// </summary>
		List<ReleasedWorkOrderAssemblyData> FindForWorkOrderCollection (int? divisionID, int? workcenterID, bool? isReleased, Lorrania.BusinessObjects.Enums.LaborStatusFilter? laborStatus);
		List<ReleasedWorkOrderAssemblyData> FindForWorkOrderCollection(int? divisionID, int? workcenterID, bool? isReleased, Lorrania.BusinessObjects.Enums.LaborStatusFilter? laborStatus, int scheduleID);
		List<ReleasedWorkOrderAssemblyData> FindForWorkOrderCollection(int? divisionID, int? workcenterID, bool? isReleased, Lorrania.BusinessObjects.Enums.LaborStatusFilter? laborStatus, List<int> scheduleIDs, int userID);
		List<ReleasedWorkOrderAssemblyData> FindForWorkOrderCollection(int workOrderReleaseID, Lorrania.BusinessObjects.Enums.LaborStatusFilter? laborStatus);
		WorkOrderAssemblyData FindWorkOrderAssemblyDataById(int workorderAssemblyID);

		List<WorkOrderAssembly> FindToCreatePO(CreatePOParameter createPOParameter);
		List<WorkOrderAssembly> FindForKioskWOCollection(int woID);
		List<WorkOrderAssembly> FindByCriteria(WorkOrderWorkCenterLoadingSearchCriteria criteria);
	}
}
