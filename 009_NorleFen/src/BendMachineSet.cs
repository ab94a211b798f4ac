using DMSLib;

namespace NorleFen
{
    public class BendMachineSet
    {
        // Get a specific object by its ID
        public BendMachine this[short id] { get { return BendMachine.ByID(id); } }

        // Get a specific object by its name (with cache)
        public BendMachine this[string name] { get { return BendMachine.ByName(name); } }
    }
}
