/*
 * Typed DAO contract for CapacityPlanningScheduleCalendar, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.CapacityPlanning.Dao
{
    public interface ICapacityPlanningScheduleCalendarDao : IBaseDao<CapacityPlanningScheduleCalendar>
    {
    }
}
