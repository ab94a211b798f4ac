/*
 * Load options for WorkOrderProgramWorkOrder; adds no switches to those inherited from
 * BaseDataLoadOptions.
 */
using CysaVio;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class WorkOrderProgramWorkOrderDataLoadOptions : BaseDataLoadOptions<WorkOrderProgramWorkOrder>
    {

    }
}
