/*
 * Adds no members; it only fixes BaseDataLoadOptions to CapacityPlanningScheduleOpenWorkOrder.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class CapacityPlanningScheduleOpenWorkOrderDataLoadOptions : BaseDataLoadOptions<CapacityPlanningScheduleOpenWorkOrder>
    {
    }
}
