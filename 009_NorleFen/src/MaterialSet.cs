/*
 * Indexers forward each lookup, by short id or by name, to the static Material.ByID and
 * Material.ByName methods.
 */
using Atom;

namespace NorleFen
{
    public class MaterialSet
    {
        //Getters
        public Material this[short id]
        {
            get
            {
                return Material.ByID(id);
            }
        }
        public Material this[string name]
        {
            get
            {
                return Material.ByName(name);
            }
        }
    }
}
