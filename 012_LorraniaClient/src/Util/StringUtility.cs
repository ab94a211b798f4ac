using System.Text.RegularExpressions;

namespace Lorrania.Client.Util
{
    public static class StringUtility
    {
        /// <summary>
        /// True when the text is one e-mail address: a local part, @, and a domain with a dot.
        /// </summary>
        public static bool ValidEmailAddress(string address)
        {
            return address != null && Regex.IsMatch(address, @"^[^@\s]+@[^@\s]+\.[^@\s.]+$");
        }

        /// <summary>
        /// The text after the first separator, or the whole text when it has none: a grid column
        /// header's "LorraniaDataGridColumnHeader: Part Number" gives " Part Number".
        /// </summary>
        public static string GetPartialString(string text, char separator)
        {
            return text.Substring(text.IndexOf(separator) + 1);
        }
    }
}
