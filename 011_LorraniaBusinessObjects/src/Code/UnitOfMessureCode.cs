/*
 * String constants for unit-of-measure codes; some values differ from their names, such as SHEETS
 * holding "SHTS", so always compare against the constant.
 */
namespace Lorrania.BusinessObjects.Code
{
    public class UnitOfMessureCode
    {
        #region Class Code

        public const string LBS = "LBS";
        public const string COIL = "COIL";
        public const string SHEETS = "SHTS";
        public const string EACH = "EACH";
        public const string CARTON = "CARTON";
        public const string EGG = "EGG";
        public const string DOZENEGGS = "DOZEGGS";

        #endregion
    }
}
