/*
 * Adds no members; it only fixes BaseDataLoadOptions to CapacityPlanningScheduleCalendar.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class CapacityPlanningScheduleCalendarDataLoadOptions : BaseDataLoadOptions<CapacityPlanningScheduleCalendar>
    {
    }
}
