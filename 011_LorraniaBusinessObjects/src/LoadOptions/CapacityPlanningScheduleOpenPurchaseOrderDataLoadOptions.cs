/*
 * Adds no members; it only fixes BaseDataLoadOptions to CapacityPlanningScheduleOpenPurchaseOrder.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class CapacityPlanningScheduleOpenPurchaseOrderDataLoadOptions : BaseDataLoadOptions<CapacityPlanningScheduleOpenPurchaseOrder>
    {
    }
}
