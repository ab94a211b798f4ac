using DMSLib;

namespace NorleFen
{
    public class LayoutPartSet
    {
        // Get a specific object by its ID
        public LayoutPart this[int id] { get { return LayoutPart.ByID(id); } }
    }
}
