/*
 * Decimal text box that shows group separators and two decimals, so 1234.5 shows as 1,234.50.
 */
namespace Lorrania.Controls
{
    using Lorrania.Resources;

    public class LorraniaCommonDecimalTextBox : LorraniaDecimalTextBox
    {
        public LorraniaCommonDecimalTextBox()
        {
            FormatString = "#,##0.00";
        }
    }
}
