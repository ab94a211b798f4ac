using DMSLib;

namespace NorleFen
{
    public class AssemblyItemSet
    {
        // Get a specific object by its ID
        public AssemblyItem this[int id] { get { return AssemblyItem.ByID(id); } }

    }
}
