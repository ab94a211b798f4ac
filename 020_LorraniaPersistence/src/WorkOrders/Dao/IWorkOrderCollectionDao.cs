/*
 * Extends IBaseDao<WorkOrderCollection> with lookups by work order, release, program, user, nest,
 * assembly and work center. It adds int clock-in counts, a ProductionOverviewData query with
 * nullable department, shift and work center filters, and a clock-in eligibility check.
 */
namespace Lorrania.Persistence.WorkOrders.Dao
{
	using System.Collections.Generic;
	using Lorrania.BusinessObjects;
	using Lorrania.Persistence.WorkOrders.DaoImpl;
	using Lorrania.BusinessObjects.Enums;

	public interface IWorkOrderCollectionDao : IBaseDao<WorkOrderCollection>
	{
		List<WorkOrderCollection> FindByWorkOrderId(int id);
		List<WorkOrderCollection> FindByWorkOrderIdAndWorkOrderReleaseId(int workOrderId, int workOrderReleaseId);
		/// <summary>
		/// The three Count methods return int counts keyed by user id, by nest id, or by both
		/// together.
		/// </summary>
		int CountClockInByUserId(int id);
		int CountClockInByWorkOrderNestId(int id);
		int CountClockInByUserIdAndWorkOrderNestId(int userId, int workOrderNestId);
		List<WorkOrderCollection> FindClockInByUserIdAndWorkOrderNestId(int userId, int workOrderNestId);
		List<WorkOrderCollection> FindClockInByUserIdAndWorkOrderProgramId(int userId, int workOrderProgramId);
		WorkOrderCollection FindClockInByUserIdAndWorkOrderAssemblyId(int userId, int woAssemblyId);
		List<WorkOrderCollection> FindClockInByUserId(int userId);
		List<WorkOrderCollection> FindClockInByUserIdAndWorkCenterId(int userId, int workCenterId);
		List<WorkOrderCollection> FindByWorkOrderProgramId(int id);
		List<ProductionOverviewData> FindProductionOverviewByFilter(int? departmentId, int? shiftId, int? workCenterId);

		/// <summary>
		/// Instead of a bool, this returns a list of WOCClockInError, and it needs the Division as
		/// well as the user id.
		/// </summary>
		List<WOCClockInError> CanUserClockIntoJob(int userId, Division division);
	}
}
