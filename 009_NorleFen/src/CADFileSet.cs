using DMSLib;

namespace NorleFen
{
    public class CADFileSet
    {
        // Get a specific object by its ID
        public NorleFen.CADFile this[int id] { get { return DMS.Cache.GetDocument<NorleFen.CADFile>(id); } }
    }
}
