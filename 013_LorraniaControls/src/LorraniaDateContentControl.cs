/*
 * A content control that formats its content with the current culture's short date pattern, read
 * once when the control is constructed.
 */
using System.Globalization;
using Lorrania.Controls;

namespace Lorrania.Controls
{
    public class LorraniaDateContentControl : LorraniaContentControl
    {
        public LorraniaDateContentControl()
        {
            this.ContentStringFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
        }
    }
}
