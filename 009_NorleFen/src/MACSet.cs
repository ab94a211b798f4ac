/*
 * Indexers forward each lookup, by short id or by name, to the static MAC.ByID and MAC.ByName
 * methods.
 */
using Atom;

namespace NorleFen
{
    public class MACSet
    {
        //Getters
        public MAC this[short id]
        {
            get
            {
                return MAC.ByID(id);
            }
        }
        public MAC this[string name]
        {
            get
            {
                return MAC.ByName(name);
            }
        }
    }
}
