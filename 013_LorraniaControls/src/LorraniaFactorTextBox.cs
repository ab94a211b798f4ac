/*
 * Decimal text box that shows group separators and nine decimal places.
 */
namespace Lorrania.Controls
{
    public class LorraniaFactorTextBox : LorraniaDecimalTextBox
    {
        public LorraniaFactorTextBox() 
        {
            FormatString = "#,##0.000000000";
        }
    }
}
