/*
 * Holds a single load flag for LorraniaFileWorkflowGroup. It is stored in a private auto-property
 * that starts false until it is set.
 */
namespace MelnoDex.LoadOptions
{
    public class LorraniaFileWorkflowGroupDLO : BaseDataLoadOptions<LorraniaFileWorkflowGroup>
    {
        private bool _LorraniaFileWorkflowGroup_LorraniaFileWorkflow { get; set; }
        public bool LorraniaFileWorkflowGroup_LorraniaFileWorkflow
        {
            get { return _LorraniaFileWorkflowGroup_LorraniaFileWorkflow; }
            set { _LorraniaFileWorkflowGroup_LorraniaFileWorkflow = value; }
        }
    }
}
