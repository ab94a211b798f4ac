/*
 * Decimal box for percentages with three decimals; for example, 12.5 shows as 12.500, with no
 * percent sign added.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Lorrania.Controls
{
    public class LorraniaPercentTextBox : LorraniaDecimalTextBox
    {
        public LorraniaPercentTextBox()
            : base()
        {
            this.FormatString = "#,##0.000";
        }
    }
}
