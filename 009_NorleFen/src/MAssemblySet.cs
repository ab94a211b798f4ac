using DMSLib;

namespace NorleFen
{
    public class MAssemblySet
    {
        // Get a specific object by its ID
        public MAssembly this[int id] { get { return MAssembly.ByID(id); } }
    }
}
