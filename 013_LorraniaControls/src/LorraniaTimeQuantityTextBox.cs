/*
 * Decimal box for time quantities with grouping and exactly two decimals; for example, 1234.5
 * shows as 1,234.50.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Lorrania.Controls
{
    public class LorraniaTimeQuantityTextBox :LorraniaDecimalTextBox
    {
        public LorraniaTimeQuantityTextBox():base()
        {         
            this.FormatString = "#,##0.00";
        }
    }
}
