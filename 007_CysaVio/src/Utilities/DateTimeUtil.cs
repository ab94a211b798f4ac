using System;
using System.Data.SqlTypes;
using System.Globalization;
using System.Text.RegularExpressions;

namespace CysaVio.Utilities
{
    /// <summary>
    /// Dates in the user's short date pattern; the entry fields take them as bare digits in the
    /// pattern's order (03152024 for 03/15/2024 in the US).
    /// </summary>
    public static class DateTimeUtil
    {
        public static string GetGloblizationShortDatePattern()
        {
            return CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
        }

        /// <summary>
        /// The short date pattern with a two-digit day and month and a four-digit year, with the
        /// date separators or without them (MM/dd/yyyy or MMddyyyy in the US).
        /// </summary>
        public static string SetDateFormatting(bool withSeparators)
        {
            string pattern = Regex.Replace(Regex.Replace(Regex.Replace(GetGloblizationShortDatePattern(), "d+", "dd"), "M+", "MM"), "y+", "yyyy");
            return withSeparators ? pattern : Regex.Replace(pattern, "[^dMy]", "");
        }

        /// <summary>
        /// The date that digits give in the order of SetDateFormatting(false); the date of
        /// SqlDateTime.MinValue when they give none.
        /// </summary>
        public static DateTime ConvertNumericDatesToRegion(string digits)
        {
            DateTime date;
            return DateTime.TryParseExact(digits, SetDateFormatting(false), CultureInfo.CurrentCulture, DateTimeStyles.None, out date)
                ? date : SqlDateTime.MinValue.Value;
        }

        public static string ToString(DateTime? dateTime)
        {
            return dateTime == null ? string.Empty : dateTime.Value.ToShortDateString();
        }
    }
}
