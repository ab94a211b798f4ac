using DMSLib;

namespace NorleFen
{
    public class CustomerSet
    {
        // Get a specific object by its ID
        public Customer this[short id] { get { return Customer.ByID(id); } }

        // Get a specific object by its name (with cache)
        public Customer this[string name] { get { return Customer.ByName(name); } }
    }
}
