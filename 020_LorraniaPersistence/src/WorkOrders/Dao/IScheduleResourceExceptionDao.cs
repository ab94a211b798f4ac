/*
 * Extends IBaseDao<ScheduleResourceException> with one query that lists exceptions for a given
 * schedule resource id.
 */
namespace Lorrania.Persistence.WorkOrders.Dao
{
	using System.Collections.Generic;
	using Lorrania.BusinessObjects;
	using Lorrania.Persistence.WorkOrders.DaoImpl;
	
	public interface IScheduleResourceExceptionDao : IBaseDao<ScheduleResourceException>
	{
		List<ScheduleResourceException> FindByScheduleResourceID(int scheduleResourceID);
	}
}
