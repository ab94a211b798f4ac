using DMSLib;

namespace NorleFen
{
    public class LayoutSet
    {
        // Get a specific object by its ID
        public Layout this[int id] { get { return DMS.Cache.GetDocument<Layout>(id); } }
    }
}
