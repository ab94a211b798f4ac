/*
 * String helpers for working copies of files: names are built by prefixing the file's key, and
 * names and extensions are tested or extracted by plain string search.
 */
using System;
using System.Linq;
using System.IO;

namespace CysaVio.Utilities
{
    public class NamingUtil
    {
        public static bool IsCheckedOutFileName(string fname)
        {
            // True whenever a backslash is directly followed by an underscore anywhere in the
            // path, as in temp\_a.doc; a null name throws.
            if (fname.IndexOf("\\_") < 0)
                return false;
            return true;
        }
        /// <summary>
        /// Generate the checkout name from LorraniaFile PK and File name
        /// </summary>
        /// <param name="pk"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string FileNameForCheckOut(int pk, string fileName)
        {
            // For key 42 and a.doc this gives checkout(42)a.doc.
            return "checkout(" + pk + ")" + fileName;
        }

        /// <summary>
        /// Generate the readonly name from LorraniaFile PK and File name
        /// </summary>
        /// <param name="pk"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string FileNameForReadOnly(int pk, string fileName)
        {
            return "readonly(" + pk + ")" + fileName;
        }

        public static string GetFileExtension(string filename)
        {
            int pos = filename.LastIndexOf('.');
            // The extension keeps its dot, so a.b.txt gives .txt; a name with no dot, or with only
            // a leading dot, returns the literal marker below instead of an empty string.
            if (pos > 0)
            {
                return filename.Substring(pos);
            }
            else
                return "filetypenotfoundgiveblank";
        }


    }
}
