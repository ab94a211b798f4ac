/*
 * Indexers forward each lookup, by short id or by name, to the static Machine.ByID and
 * Machine.ByName methods.
 */
using Atom;

namespace NorleFen
{
    public class MachineSet
    {
        //Getters
        public Machine this[short id]
        {
            get
            {
                return Machine.ByID(id);
            }
        }
        public Machine this[string name]
        {
            get
            {
                return Machine.ByName(name);
            }
        }
    }
}
