/*
 * Two one-way display converters for DateTime values: one shows only the time as 24-hour HH:mm,
 * the other the short weekday with day/month. A null value becomes an empty string, and
 * ConvertBack returns its input unchanged.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Lorrania.Kiosk.Converters
{
    public class TimeOnlyConverter: IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return "";
            }
            // A value that is not a DateTime makes the cast give null, and .Value then throws.
            string returnDate = (value as DateTime?).Value.ToString("HH:mm");
            return returnDate;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

    }

    public class DateOnlyConverter: IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return "";
            }
            // The day name and separator come from the current thread culture; for example, 5
            // March on a Tuesday gives "Tue 05/03" under English.
            string returnDate = (value as DateTime?).Value.ToString("ddd dd/MM");
            return returnDate;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

    }

}
