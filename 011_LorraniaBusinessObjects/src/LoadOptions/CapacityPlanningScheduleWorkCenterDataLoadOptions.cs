/*
 * Adds no members; it only fixes BaseDataLoadOptions to CapacityPlanningScheduleWorkCenter.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class CapacityPlanningScheduleWorkCenterDataLoadOptions : BaseDataLoadOptions<CapacityPlanningScheduleWorkCenter>
    {
    }
}
