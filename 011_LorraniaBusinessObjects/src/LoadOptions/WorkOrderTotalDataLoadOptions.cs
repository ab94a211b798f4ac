/*
 * Declares no members of its own; all behaviour comes from BaseDataLoadOptions<WorkOrderTotal>.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class WorkOrderTotalDataLoadOptions : BaseDataLoadOptions<WorkOrderTotal>
    {
    }
}
