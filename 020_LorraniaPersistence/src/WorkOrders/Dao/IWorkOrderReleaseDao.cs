/*
 * Extends IBaseDao<WorkOrderRelease> with release lookups by work order, router, MRP and pick
 * list. It offers WorkOrderReleaseData projections by id or condition, and a bulk delete.
 */
namespace Lorrania.Persistence.WorkOrders.Dao
{
	using System;
	using System.Collections.Generic;
	using Lorrania.BusinessObjects;
	using Lorrania.Persistence.WorkOrders.DaoImpl;
	
	using Lorrania.BusinessObjects.Enums;
	
	public interface IWorkOrderReleaseDao : IBaseDao<WorkOrderRelease>
	{
		WorkOrderReleaseData FindWorkOrderReleaseDataById( int woReleaseID );
		List<WorkOrderRelease> FindByWorkOrderId(int id);
		List<WorkOrderRelease> FindByRouterId( int routerId );
		List<WorkOrderRelease> FindForMRP();
		List<WorkOrderRelease> FindForPickList(int workOrderID);
		/// <summary>
		/// divisionID and cellID are plain ints, while the released flag, due dates, sort and
		/// expediter are nullable.
		/// </summary>
		List<WorkOrderReleaseData> FindWorkOrderReleaseDataByCondition(int divisionID, int cellID, WorkOrderStatus woStatus, bool? isReleased, DateTime? woDueDateStart, DateTime? woDueDateEnd, Lorrania.BusinessObjects.Enums.BOMSorting? bomSorting, int? expediter);
		void DeleteMultipeWorkOrderReleases(List<WorkOrderRelease> releases);
		/// <summary>
		/// This call takes release data together with schedule detail save and delete lists and
		/// returns a bool.
		/// </summary>
		bool SaveFromCellMain(List<WorkOrderReleaseData> worList, List<ScheduleDetail> saveScheduleDetailList, List<ScheduleDetail> deleteScheduleDetailList);
	}
}
