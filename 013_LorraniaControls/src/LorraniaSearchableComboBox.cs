/*
 * A LorraniaComboBox whose text the user can type; the typed text selects the first item whose
 * displayed text begins with it.
 */
namespace Lorrania.Controls
{
    public class LorraniaSearchableComboBox : LorraniaComboBox
    {
        public LorraniaSearchableComboBox()
        {
            IsEditable = true;
        }
    }
}
