/*
 * Catalog type codes as three-digit strings from "001" to "006"; being strings, they match only
 * with the leading zeros intact.
 */
namespace Lorrania.BusinessObjects.Code
{
    public class CatalogTypeCode
    {
        #region Class Code

        public const string HardwareSupplies = "001";
        public const string Kit = "002";
        public const string Material = "003";
        public const string Miscellaneous = "004";
        public const string OutsideProcesses = "005";
        public const string Standard = "006";

        #endregion
    }
}
