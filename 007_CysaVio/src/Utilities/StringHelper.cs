/*
 * Path strings: the parent folder of a file path is everything before its last separator
 * (C:\a\b\c.txt gives C:\a\b), or "" when there is none.
 */
namespace CysaVio.Utilities
{
    public static class StringHelper
    {
        public static string ExtractParentPath(string path)
        {
            int pos = path.LastIndexOfAny(new[] { '\\', '/' });
            return pos < 0 ? "" : path.Substring(0, pos);
        }
    }
}
