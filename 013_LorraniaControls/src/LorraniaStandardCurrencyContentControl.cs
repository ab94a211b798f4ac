/*
 * Decimal content control whose format puts the current culture's currency symbol, read at
 * construction, before a grouped two-decimal number. For example, with "$", 1234.5 shows as
 * $1,234.50.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Globalization;

namespace Lorrania.Controls
{
    public class LorraniaStandardCurrencyContentControl : LorraniaDecimalContentControl
    {        
        public LorraniaStandardCurrencyContentControl()
            : base()
        {
            this.ContentStringFormat = CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol + "#,##0.00";
        }
    }
}
