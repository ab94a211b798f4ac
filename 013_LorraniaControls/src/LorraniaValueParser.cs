/*
 * The text rules of the value editors, kept apart from the WPF controls that use them. A number is
 * read in the given culture with its currency symbol, group separators, sign or parentheses; an
 * empty text is no value, and a text that is no number is rejected so the editor keeps its value.
 * A date is read in the culture's patterns; a time is read as a time of day and put on the day of
 * the editor's value, or today when it has none. A text that shows the same as the editor's value
 * leaves the value as it is, so a value more precise than its display is not cut to it.
 */
using System;
using System.Globalization;

namespace Lorrania.Controls
{
    public static class LorraniaValueParser
    {
        public static bool TryParseDecimal(string text, CultureInfo culture, out decimal? value)
        {
            value = null;
            if (string.IsNullOrWhiteSpace(text))
                return true;

            decimal parsed;
            if (!decimal.TryParse(text.Trim(), NumberStyles.Currency, culture, out parsed))
                return false;

            value = parsed;
            return true;
        }

        /// <summary>
        /// Keeps value within the bounds that are set; a null bound is no bound.
        /// </summary>
        public static decimal Clamp(decimal value, decimal? minValue, decimal? maxValue)
        {
            if (minValue.HasValue && value < minValue.Value)
                return minValue.Value;
            if (maxValue.HasValue && value > maxValue.Value)
                return maxValue.Value;
            return value;
        }

        /// <summary>
        /// An empty string for no value, else the number in the format, e.g. 1234.5 with
        /// "#,##0.00" gives "1,234.50" in en-US; an empty format gives the number as it is.
        /// </summary>
        public static string FormatNumber(object value, string format, CultureInfo culture)
        {
            if (value == null)
                return string.Empty;

            return Convert.ToDecimal(value, culture).ToString(format, culture);
        }

        /// <summary>
        /// True when the text gives a new value for an editor that holds current: a number (kept
        /// within the bounds) or none for an empty text, which does not show the same as current.
        /// </summary>
        public static bool TryReadNumber(string text, object current, string format, decimal? minValue, decimal? maxValue, CultureInfo culture, out decimal? value)
        {
            if (!TryParseDecimal(text, culture, out value))
                return false;

            if (value.HasValue)
                value = Clamp(value.Value, minValue, maxValue);

            return FormatNumber(value, format, culture) != FormatNumber(current, format, culture);
        }

        public static bool TryParseDate(string text, CultureInfo culture, out DateTime? value)
        {
            value = null;
            if (string.IsNullOrWhiteSpace(text))
                return true;

            DateTime parsed;
            if (!DateTime.TryParse(text.Trim(), culture, DateTimeStyles.AllowWhiteSpaces, out parsed))
                return false;

            value = parsed;
            return true;
        }

        /// <summary>
        /// Reads a time of day, e.g. "14:30" or "2:30 PM" in en-US, and puts it on the date of day.
        /// </summary>
        public static bool TryParseTime(string text, DateTime day, CultureInfo culture, out DateTime? value)
        {
            DateTime? parsed;
            if (!TryParseDate(text, culture, out parsed))
            {
                value = null;
                return false;
            }

            value = parsed.HasValue ? day.Date + parsed.Value.TimeOfDay : (DateTime?)null;
            return true;
        }

        public static string FormatDate(DateTime? value, string pattern, CultureInfo culture)
        {
            return value.HasValue ? value.Value.ToString(pattern, culture) : string.Empty;
        }

        /// <summary>
        /// True when value does not show the same as current in the pattern.
        /// </summary>
        public static bool IsNewDate(DateTime? value, DateTime? current, string pattern, CultureInfo culture)
        {
            return FormatDate(value, pattern, culture) != FormatDate(current, pattern, culture);
        }
    }
}
