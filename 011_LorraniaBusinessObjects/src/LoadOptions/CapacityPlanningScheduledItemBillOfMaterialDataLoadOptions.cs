/*
 * Adds no members; it only fixes BaseDataLoadOptions to
 * CapacityPlanningScheduledItemBillOfMaterial.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class CapacityPlanningScheduledItemBillOfMaterialDataLoadOptions : BaseDataLoadOptions<CapacityPlanningScheduledItemBillOfMaterial>
    {
    }
}
