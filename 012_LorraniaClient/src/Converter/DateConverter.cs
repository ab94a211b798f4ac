/*
 * Converts bound values to and from date text for WPF bindings. A value whose string form parses
 * as a date in the binding culture is shown as month/day/year, and ConvertBack turns such text
 * into a DateTime.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Lorrania.Client.Converter
{
    public class DateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                string s = value.ToString();

                DateTime date;
                if (DateTime.TryParse(s, culture, DateTimeStyles.None, out date))
                {
                    // In a custom format, '/' stands for the culture's date separator, so a
                    // culture using '.' yields MM.dd.yyyy; null and unparseable values are
                    // returned unchanged.
                    return date.ToString("MM/dd/yyyy", culture);
                }
            }
            return value;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                string s = value.ToString();

                DateTime date;
                if (DateTime.TryParse(s, culture, DateTimeStyles.None, out date))
                {
                    return date;
                }
            }
            return value; 
        }
    }
}
