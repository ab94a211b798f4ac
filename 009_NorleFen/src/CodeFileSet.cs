using DMSLib;

namespace NorleFen
{
    public class CodeFileSet
    {
        // Get a specific object by its ID
        public NorleFen.CodeFile this[int id] { get { return DMS.Cache.GetDocument<NorleFen.CodeFile>(id); } }
    }
}
