/*
 * Read-only displays of a value: a content control that shows its content in a fixed format, set
 * once when the control is built (the formats of the matching text boxes).
 */
using System.Globalization;
using System.Windows.Controls;

namespace Lorrania.Controls
{
    /// <summary>
    /// Shows a number or a time in a fixed format: each subclass's constructor sets
    /// ContentStringFormat, which WPF applies to Content when presenting it, while the two base
    /// classes add nothing and only group the formatted types. Quantity and Unit both use five
    /// decimals, and the integer and time displays derive from the plain content control, not the
    /// decimal one.
    /// </summary>
    public class LorraniaContentControl : ContentControl
    {
    }

    public class LorraniaDecimalContentControl : LorraniaContentControl
    {
    }

    public class LorraniaPercentContentControl : LorraniaDecimalContentControl
    {
        public LorraniaPercentContentControl()
        {
            // Three decimals with digit grouping: 12345.6 shows as 12,345.600 where the group
            // separator is a comma.
            ContentStringFormat = "#,##0.000";
        }
    }

    public class LorraniaRateContentControl : LorraniaDecimalContentControl
    {
        public LorraniaRateContentControl()
        {
            ContentStringFormat = "#,##0.00";
        }
    }

    public class LorraniaQuantityContentControl : LorraniaDecimalContentControl
    {
        public LorraniaQuantityContentControl()
        {
            ContentStringFormat = "#,##0.00000";
        }
    }

    public class LorraniaUnitContentControl : LorraniaDecimalContentControl
    {
        public LorraniaUnitContentControl()
        {
            ContentStringFormat = "#,##0.00000";
        }
    }

    public class LorraniaIntegerQuantityContentControl : LorraniaContentControl
    {
        public LorraniaIntegerQuantityContentControl()
        {
            ContentStringFormat = "#,##0";
        }
    }

    public class LorraniaTimeContentControl : LorraniaContentControl
    {
        public LorraniaTimeContentControl()
        {
            // The pattern is copied as a string at construction, so a later change of the current
            // culture leaves existing controls unchanged.
            ContentStringFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
        }
    }
}
