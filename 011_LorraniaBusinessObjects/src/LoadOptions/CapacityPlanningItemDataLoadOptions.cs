/*
 * Adds no members; it only fixes BaseDataLoadOptions to CapacityPlanningItem.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class CapacityPlanningItemDataLoadOptions : BaseDataLoadOptions<CapacityPlanningItem>
    {
    }
}
