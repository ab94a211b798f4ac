/*
 * Indexers forward each lookup, by short id or by name, to the static Proc.ByID and Proc.ByName
 * methods.
 */
using Atom;

namespace NorleFen
{
    public class ProcSet
    {
        //Getters
        public Proc this[short id]
        {
            get
            {
                return Proc.ByID(id);
            }
        }
        public Proc this[string name]
        {
            get
            {
                return Proc.ByName(name);
            }
        }
    }
}
