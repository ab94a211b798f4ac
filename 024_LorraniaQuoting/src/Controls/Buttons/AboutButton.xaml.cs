/*
 * Code-behind for a user control whose click handler calls the static UIManager to show the splash
 * screen, passing false and a customer license constant.
 */
using Lorrania.Client.Util;
using Lorrania.Controls;
using System.Windows;

namespace Lorrania.Quoting.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for AboutButton.xaml
    /// </summary>
    public partial class AboutButton : LorraniaUserControl
    {
        public AboutButton()
        {
            // Builds the control from its XAML markup.
            InitializeComponent();
        }

        private void AboutButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            Lorrania.Quoting.UIManager.UIManager.ShowSplashScreen(false, LicenseQuoteIt.LIC_CUSTOMER);
        }
    }
}
