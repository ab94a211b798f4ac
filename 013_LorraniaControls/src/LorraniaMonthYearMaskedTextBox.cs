/*
 * Masked text box whose mask takes two digits, a slash and two more digits.
 */
namespace Lorrania.Controls
{
    public class LorraniaMonthYearMaskedTextBox : LorraniaMaskedTextBox
    {
        public LorraniaMonthYearMaskedTextBox()
        {
            Mask = @"00/00";
        }
    }
}
