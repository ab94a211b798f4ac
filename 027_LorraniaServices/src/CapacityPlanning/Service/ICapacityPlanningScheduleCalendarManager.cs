/*
 * Gives CapacityPlanningScheduleCalendar a manager type; every member comes from IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.CapacityPlanning.Service
{
    public interface ICapacityPlanningScheduleCalendarManager : IBaseManager<CapacityPlanningScheduleCalendar>
    {
    }
}
