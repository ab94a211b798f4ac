/*
 * Declares no members of its own; all behaviour comes from
 * BaseDataLoadOptions<WorkOrderTypeOfHour>.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class WorkOrderTypeOfHourDataLoadOptions : BaseDataLoadOptions<WorkOrderTypeOfHour>
    {
    }
}
