/*
 * Indexers forward each lookup, by short id or by name, to the static MaterialType.ByID and
 * MaterialType.ByName methods.
 */
using Atom;

namespace NorleFen
{
    public class MaterialTypeSet
    {
        //Getters
        public MaterialType this[short id]
        {
            get
            {
                return MaterialType.ByID(id);
            }
        }
        public MaterialType this[string name]
        {
            get
            {
                return MaterialType.ByName(name);
            }
        }
    }
}
