/*
 * Button control whose click asks the static UIManager to show the payment method maintenance
 * window.
 */
using System.Windows;
using System.Windows.Controls;
using DevComponents.WpfRibbon;
using Lorrania.Controls;


namespace Lorrania.Maintenance.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for PaymentMethodButton.xaml
    /// </summary>
    public partial class PaymentMethodButton : LorraniaUserControl
    {

        public PaymentMethodButton()
        {
            // Loads the XAML-defined content; elements declared there exist only after this call.
            InitializeComponent();
        }

        private void PaymentMethodButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            // Sender and event arguments are unused, so each click makes the identical UIManager
            // call.
            Lorrania.Maintenance.UIManager.UIManager.ShowPaymentMethodMaintenanceWindow();
        }
    }
}
