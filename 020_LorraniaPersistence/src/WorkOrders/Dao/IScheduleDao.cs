/*
 * Extends IBaseDao<Schedule> with a lookup by schedule type string and a bool-returning
 * reinitialize call.
 */
namespace Lorrania.Persistence.WorkOrders.Dao
{
	using Lorrania.BusinessObjects;
	using Lorrania.Persistence.WorkOrders.DaoImpl;
	
	public interface IScheduleDao : IBaseDao<Schedule>
	{
		Schedule FindByScheduleType(string scheduleType);
		bool ReInitializeSchedule(Schedule schedule);
	}
}
