using System.Windows;
using System.Windows.Controls;
using Lorrania.Accounting.UIManager;
using Lorrania.Accounting.Windows.CustomerDeposit;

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
            UIManager.UIManager.ShowCustomerDepositMaintenanceWindow();
        }
    }
}
