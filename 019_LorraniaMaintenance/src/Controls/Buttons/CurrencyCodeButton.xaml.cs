/*
 * Button control whose click asks the static UIManager to show the currency code maintenance
 * window.
 */
using System.Windows;
using System.Windows.Controls;
using DevComponents.WpfRibbon;
using Lorrania.Controls;


namespace Lorrania.Maintenance.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for CurrencyCodeButton.xaml
    /// </summary>
    public partial class CurrencyCodeButton : LorraniaUserControl
    {

        public CurrencyCodeButton()
        {
            // Builds the visual content declared in the matching XAML before the control is
            // displayed.
            InitializeComponent();
        }

        private void CurrencyCodeButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            // No state is kept here; each click simply forwards to UIManager, whatever raised it.
            Lorrania.Maintenance.UIManager.UIManager.ShowCurrencyCodeMaintenanceWindow();
        }
    }
}
