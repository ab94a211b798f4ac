/*
 * Extends IBaseDao<ScheduleDetail> with whiteboard and cell queries and clear operations, each
 * scoped by a schedule id. It also declares a combined save and a slot search.
 */
namespace Lorrania.Persistence.WorkOrders.Dao
{
	using System;
	using System.Collections.Generic;
	using Lorrania.BusinessObjects;
	using Lorrania.Persistence.WorkOrders.DaoImpl;
	
	public interface IScheduleDetailDao : IBaseDao<ScheduleDetail>
	{
		bool ClearWhiteboardWorkCenterSchedule(int scheduleID, int workCenterID);
		void ClearCellSchedule(int scheduleID, int cellID);
		/// <summary>
		/// A single call takes both the rows to save and the rows to delete.
		/// </summary>
		void SaveScheduleDetailList( List<ScheduleDetail> saveList, List<ScheduleDetail> deleteList );
		/// <summary>
		/// startingAt is nullable, so a caller can omit the starting point; the machine and the
		/// required TimeSpan are always supplied.
		/// </summary>
		DateTime NextAvailableWhiteboardSlot(Machine machine, TimeSpan timeSpan, DateTime? startingAt);
		List<ScheduleDetail> FindWhiteboardByWorkCenter(int scheduleID, int workcenterID);
		List<ScheduleDetail> FindByCellID(int scheduleID, int cellID);
	}
}
