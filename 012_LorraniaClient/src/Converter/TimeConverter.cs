/*
 * A WPF binding converter that shows any value whose text parses as a date and time as a short
 * clock time. It turns edited text back into a DateTime. Null or unparsable values pass through
 * unchanged in both directions.
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace Lorrania.Client.Converter
{
  public class TimeConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      if (value != null)
      {
        string str = value.ToString();
        DateTime dateTime;
        if (DateTime.TryParse(str, culture, System.Globalization.DateTimeStyles.None, out dateTime))
        {
          // With en-US culture, text parsed as 14:05 formats as "2:05 PM". The date part is
          // dropped.
          return dateTime.ToString("h:mm tt", culture);
        }
      }
      return value;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      if (value != null)
      {
        string str = value.ToString();
        DateTime dateTime;
        if (DateTime.TryParse(str, culture, System.Globalization.DateTimeStyles.None, out dateTime))
        {
          return dateTime;
        }
      }
      return value;
    }
  }
}
