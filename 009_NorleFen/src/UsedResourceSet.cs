using DMSLib;

namespace NorleFen
{
    public class UsedResourceSet
    {
        // Get a specific object by its ID
        public NorleFen.UsedResource this[int id] { get { return NorleFen.UsedResource.ByID(id); } }

    }
}
