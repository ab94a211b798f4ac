/*
 * The indexer returns MacSheetData.ByID for a short id.
 */
using Atom;

namespace NorleFen
{
    public class MacSheetDataSet
    {
        //Getters
        public MacSheetData this[short id]
        {
            get
            {
                return MacSheetData.ByID(id);
            }
        }
    }
}
