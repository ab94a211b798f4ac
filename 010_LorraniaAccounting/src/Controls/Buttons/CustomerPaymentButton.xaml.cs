/*
 * Accounting ribbon button: opens the customer payment screen (CustomerPaymentMaintenance).
 */
using System.Windows;
using Lorrania.Controls;

namespace Lorrania.Accounting.Controls.Buttons
{
    public partial class CustomerPaymentButton : LorraniaUserControl
    {
        public CustomerPaymentButton()
        {
            // Builds the button from its XAML markup.
            InitializeComponent();
        }

        private void CustomerPaymentButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            // Only opens the customer payment maintenance window; no state of this control is read
            // or changed.
            UIManager.UIManager.ShowCustomerPaymentMaintenanceWindow();
        }
    }
}
