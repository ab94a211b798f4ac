/*
 * Displays a decimal with group separators and exactly five decimals, e.g. 1234.5 as
 * "1,234.50000".
 */
using System.Windows;
using System.Windows.Controls;

namespace Lorrania.Controls
{
    public class LorraniaMeasureContentControl : LorraniaDecimalContentControl
    {
        public LorraniaMeasureContentControl():base ()
        {
            ContentStringFormat = "#,##0.00000";
        }
    }
}
