/*
 * Decimal box for quantities with grouping and five decimals; for example, 0.5 shows as 0.50000.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Lorrania.Controls
{
    public class LorraniaQuantityTextBox : LorraniaDecimalTextBox
    {
        public LorraniaQuantityTextBox()
            : base()
        {
            this.FormatString = "#,##0.00000";
        }
    }
}
