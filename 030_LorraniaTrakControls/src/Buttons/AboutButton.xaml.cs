/*
 * Code-behind for a drop-down button that asks UIManager to show the about dialog when clicked.
 */
using System.Windows;
using System.Windows.Controls;

using Lorrania.Client.Util;
using Lorrania.Client.UIManager;

namespace Lorrania.Trak.Controls.Buttons
{
    public partial class AboutButton : Lorrania.Controls.LorraniaUserControl
    {
        public AboutButton()
        {
            InitializeComponent();
        }

        private void AboutButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
			// Passes false, a numeric literal formatted as text, and the license's customer value.
			UIManager.ShowAboutDialog(false, 2011.0828.ToString(), LicenseTrak.LIC_CUSTOMER);
		}
    }
}
