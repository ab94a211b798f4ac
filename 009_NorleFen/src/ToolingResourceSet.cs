using DMSLib;

namespace NorleFen
{
    public class ToolingResourceSet
    {
        // Get a specific object by its ID
        public ToolingResource this[short id] { get { return ToolingResource.ByID(id); } }

        // Get a specific object by its name
        public ToolingResource this[string name] { get { return ToolingResource.ByName(name); } }
    }
}
