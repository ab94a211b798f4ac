/*
 * Extends BaseDataLoadOptions<WorkOrderNest> with two separate bool flags, each false until a
 * caller sets it.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class WorkOrderNestDataLoadOptions : BaseDataLoadOptions<WorkOrderNest>
    {
        public bool WorkOrderNestStatusLoadWithWorkOrderNest { get; set; }
        public bool DivisionLoadWithWorkOrderNest { get; set; }
    }
}
