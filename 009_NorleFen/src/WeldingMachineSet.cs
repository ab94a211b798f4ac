using DMSLib;

namespace NorleFen
{
    public class WeldingMachineSet
    {
        // Get a specific object by its ID
        public WeldingMachine this[short id] { get { return WeldingMachine.ByID(id); } }

        // Get a specific object by its name
        public WeldingMachine this[string name] { get { return WeldingMachine.ByName(name); } }
    }
}
