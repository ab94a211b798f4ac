/*
 * Code-behind for a user control whose click handler calls the static UIManager to open the help
 * file; the control keeps no state of its own.
 */
using Lorrania.Controls;
using System.Windows;

namespace Lorrania.Quoting.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for HelpButton.xaml
    /// </summary>
    public partial class HelpButton : LorraniaUserControl
    {
        public HelpButton()
        {
            InitializeComponent();
        }

        private void HelpButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            Lorrania.Quoting.UIManager.UIManager.ShowHelpFile();
        }
    }
}
