/*
 * Declares no members of its own; all behaviour comes from
 * BaseDataLoadOptions<WorkOrderAssemblyLaborStatus>.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class WorkOrderAssemblyLaborStatusDataLoadOptions : BaseDataLoadOptions<WorkOrderAssemblyLaborStatus>
    {
    }
}
