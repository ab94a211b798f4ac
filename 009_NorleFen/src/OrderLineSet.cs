using DMSLib;

namespace NorleFen
{
    public class OrderLineSet
    {
        // Get a specific object by its ID
        public OrderLine this[int id] { get { return OrderLine.ByID(id); } }

        // Get a specific object by its name (with cache)
        public OrderLine this[string name] { get { return OrderLine.ByName(name); } }
    }
}
