/*
 * Label that formats decimal content with the current culture's currency symbol in front, grouping
 * and five decimal places.
 */
using System.Globalization;

namespace Lorrania.Controls
{
    public class LorraniaCurrencyContentControl : LorraniaDecimalContentControl
    {
        public LorraniaCurrencyContentControl() : base()
        {
            // The symbol is read once, at construction; a culture using "$" shows 1234.5 as
            // "$1,234.50000".
            ContentStringFormat = CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol + "#,##0.00000";
        }
    }
}
