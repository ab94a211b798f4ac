/*
 * Both directions parse the value's string form with the binding culture. When the value is null
 * or does not parse, it is returned unchanged.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Lorrania.Client.Converter
{
    // Formats date/time values for display and parses them back to a DateTime
    public class DateAndTime : IValueConverter
    {
        public object Convert (object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                // 7/21/2014 9:49:00 AM
                string dateValue = value.ToString();
                DateTime dateTime;
                if (DateTime.TryParse(dateValue, culture, DateTimeStyles.None, out dateTime))
                {
                    // Two-digit month and day, four-digit year, then a 12-hour time without
                    // seconds plus the AM/PM designator. The culture supplies the date separator
                    // and designator text.
                    return dateTime.ToString("MM/dd/yyyy h:mm tt", culture);
                }
            }
            return value;
        }

        public object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                // 7/21/2014 9:49:00 AM
                string dateValue = value.ToString();
                DateTime dateTime;
                if (DateTime.TryParse(dateValue, culture, DateTimeStyles.None, out dateTime))
                {
                    return dateTime;
                }
            }
            return value;
        }
    }
}
