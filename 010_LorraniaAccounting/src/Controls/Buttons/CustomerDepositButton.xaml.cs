/*
 * Code-behind for a button control: the constructor loads its XAML layout, and the drop-down click
 * handler opens the customer deposit maintenance window through a static UIManager call.
 */
using System.Windows;
using System.Windows.Controls;
using Lorrania.Accounting.UIManager;

namespace Lorrania.Accounting.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for CustomerDepositButton.xaml
    /// </summary>
    public partial class CustomerDepositButton
    {
        public CustomerDepositButton()
        {
            InitializeComponent();
        }

        private void CustomerDepositButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            // Written as UIManager.UIManager because a bare UIManager here resolves to the
            // namespace rather than the class.
            UIManager.UIManager.ShowCustomerDepositMaintenanceWindow();
        }
    }
}
