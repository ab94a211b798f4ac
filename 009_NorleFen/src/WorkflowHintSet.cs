using DMSLib;

namespace NorleFen
{
    public class WorkflowHintSet
    {
        // Get a specific object by its ID
        public WorkflowHint this[int id] { get { return DMS.Cache.GetDocument<WorkflowHint>(id); } }
    }
}
