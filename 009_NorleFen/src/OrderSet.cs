using DMSLib;

namespace NorleFen
{
    public class OrderSet
    {
        // Get a specific object by its ID
        public NorleFen.Order this[int id] { get { return DMS.Cache.GetDocument<NorleFen.Order>(id); } }
    }
}
