/*
 * The indexer forwards a short id lookup to the static Sheet.ByID method.
 */
using Atom;

namespace NorleFen
{
    public class SheetSet
    {
        //Getters
        public Sheet this[short id]
        {
            get
            {
                return Sheet.ByID(id);
            }
        }
    }
}
