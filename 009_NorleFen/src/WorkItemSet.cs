using DMSLib;

namespace NorleFen
{
    public class WorkItemSet
    {
        // Get a specific object by its ID
        public WorkItem this[int id] { get { return DMS.Cache.GetDocument<WorkItem>(id); } }
    }
}
