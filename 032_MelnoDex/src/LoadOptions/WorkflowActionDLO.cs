/*
 * Load options for WorkflowAction that declare no flags of their own.
 */
namespace MelnoDex.LoadOptions
{
    public class WorkflowActionDLO : BaseDataLoadOptions<WorkflowAction>
    {
    }
}
