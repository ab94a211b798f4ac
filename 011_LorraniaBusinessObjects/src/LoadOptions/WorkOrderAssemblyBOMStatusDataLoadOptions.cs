/*
 * Declares no members of its own; all behaviour comes from
 * BaseDataLoadOptions<WorkOrderAssemblyBOMStatus>.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class WorkOrderAssemblyBOMStatusDataLoadOptions : BaseDataLoadOptions<WorkOrderAssemblyBOMStatus>
    {
    }
}
