/*
 * WPF user control code-behind whose only logic is loading its XAML-defined layout when
 * constructed.
 */
using System.Windows;
using System.Windows.Controls;

namespace Lorrania.Controls.ButtonLabel
{
    /// <summary>
    /// Interaction logic for AddButtonLabel.xaml
    /// </summary>
    public partial class AddButtonLabel : LorraniaUserControl
    {
        public AddButtonLabel()
        {
            // Builds the XAML content; named elements stay null until this call.
            InitializeComponent();
        }
    }
}
