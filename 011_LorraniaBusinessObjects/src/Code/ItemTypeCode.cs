/*
 * Gives each item type two fixed identifiers, a zero-padded string code and an integer primary
 * key.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;


namespace Lorrania.BusinessObjects.Code
{
    public class ItemTypeCode
    {
        public const string Standard = "001";
        public const string Material = "002";
        public const string HardwareSupplies = "003";
        public const string Miscellaneous = "004";
        public const string OutsideProcessing = "005";
        public const string Kit = "006";
        public const string Tooling = "007";

        /// <summary>
        /// The keys run parallel to the codes: Kit is "006" and KitPK is 6, so changing one set
        /// means changing the other.
        /// </summary>
        public const int StandardPK = 1;
        public const int MaterialPK = 2;
        public const int HardwareSuppliesPK = 3;
        public const int MiscellaneousPK = 4;
        public const int OutsideProcessingPK = 5;
        public const int KitPK = 6;
        public const int ToolingPK = 7;
    }
}
