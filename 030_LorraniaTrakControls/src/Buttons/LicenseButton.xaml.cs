/*
 * A button control whose drop-down click asks UIManager to show the Trak license popup; the
 * code-behind does nothing else and keeps no state.
 */
using System.Windows;
using Lorrania.Client.UIManager;
using Lorrania.Controls;

namespace Lorrania.Trak.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for LicenseButton.xaml
    /// </summary>
    public partial class LicenseButton : LorraniaUserControl
    {
        public LicenseButton()
        {
            InitializeComponent();
        }

        private void LinceseButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIManager.ShowLicenseTrakPopup();
        }
    }
}
