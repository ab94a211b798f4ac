/*
 * Adds no members; it only fixes BaseDataLoadOptions to CapacityPlanningScheduleItemInventory.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class CapacityPlanningScheduleItemInventoryDataLoadOptions : BaseDataLoadOptions<CapacityPlanningScheduleItemInventory>
    {
    }
}
