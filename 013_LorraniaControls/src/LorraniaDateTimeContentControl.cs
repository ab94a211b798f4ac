/*
 * Shows content as a date and time using the current culture's short date and short time patterns
 * joined by a space, for example "M/d/yyyy h:mm tt" under en-US. The format is fixed when the
 * control is constructed.
 */
using System.Windows.Controls;
using System.Globalization;
using System.Windows;

namespace Lorrania.Controls
{
    public class LorraniaDateTimeContentControl : LorraniaContentControl
    {
        public LorraniaDateTimeContentControl()
        {
            ContentStringFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
        }
    }
}
