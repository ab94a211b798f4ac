/*
 * Extends IBaseDao<ScheduleResource> with a list by schedule id and a filtered list that also
 * takes a WorkCenter object.
 */
namespace Lorrania.Persistence.WorkOrders.Dao
{
	using System.Collections.Generic;
	using Lorrania.BusinessObjects;
	using Lorrania.Persistence.WorkOrders.DaoImpl;
	
	public interface IScheduleResourceDao : IBaseDao<ScheduleResource>
	{
		List<ScheduleResource> FindByScheduleID(int scheduleID);
		List<ScheduleResource> FindByFilter( int scheduleID, WorkCenter workCenter );
	}
}
