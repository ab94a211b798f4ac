using DMSLib;

namespace NorleFen
{
    public class JobItemSet
    {
        // Get a specific object by its ID
        public JobItem this[int id] { get { return JobItem.ByID(id); } }

    }
}
