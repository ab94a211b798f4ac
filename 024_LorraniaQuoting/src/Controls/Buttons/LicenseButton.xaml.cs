using Lorrania.Controls;
using System.Windows;

namespace Lorrania.Quoting.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for LicenseButton.xaml: the Quote It licence of the help bar.
    /// </summary>
    public partial class LicenseButton : LorraniaUserControl
    {
        public LicenseButton()
        {
            InitializeComponent();
        }

        private void LicenseButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            Lorrania.Quoting.UIManager.UIManager.ShowLicenseQuoteItPopup();
        }
    }
}
