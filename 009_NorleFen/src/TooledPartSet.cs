using DMSLib;

namespace NorleFen
{
    public class TooledPartSet
    {
        // Get a specific object by its ID
        public TooledPart this[int id] { get { return DMS.Cache.GetDocument<TooledPart>(id); } }
    }
}
