using System.Windows;
using System.Windows.Controls;
using CysaVio;
using System.Windows.Media;
using System.Windows.Controls.Primitives;

namespace Lorrania.Controls
{
    /// <summary>
    /// Represents a standard LORRANIA Combo Box with ability to search item based on input characters.
    /// </summary>
    public class LorraniaAdvSearchableComboBox : LorraniaAdvComboBox
    {
        public LorraniaAdvSearchableComboBox()
            : base(true)
        {
            ComboBox.Background = Brushes.WhiteSmoke;
        }
    }
}
