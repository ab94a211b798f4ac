/*
 * Read-only is 0 and edit is 1; the enum shares its name with System.IO.FileMode.
 */
namespace CysaVio.Enums
{
    public enum FileMode
    {
        ReadOnly = 0,
        Edit = 1
    }
}
