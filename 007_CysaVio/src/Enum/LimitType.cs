/*
 * The licence limits that LicenseUtility.CheckLicenseLimit checks a count against.
 */
namespace CysaVio.Enum
{
    public enum LimitType
    {
        Files,
        Users
    }
}
