/*
 * Fixed text for a division's default location: its code, description and notes;
 * DefaultDescription ends with a space.
 */
namespace Lorrania.BusinessObjects.Code
{
    public class DivisionParameterCodes
    {
        // Defaut Location for the Division
        public const string DefaultLocation = "DEFAULT";
        public const string DefaultDescription = "Default Location for Division ";
        public const string DefaultNotes = "DEFAULT LOCATION";
    }
}
