/*
 * Code-behind for a button control whose drop-down click opens the purchase RFQ window through the
 * static UIManager call.
 */
using System.Windows;
using System.Windows.Controls;

namespace Lorrania.PurchaseOrders.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for PurchaseRFQWindowButton.xaml
    /// </summary>
    public partial class PurchaseRFQWindowButton
    {
        public PurchaseRFQWindowButton ()
        {
            // Loads the control's XAML markup, so its elements exist before any click handler
            // runs.
            this.InitializeComponent ();
        }

        private void PurchaseRFQWindowButtonDropDown_Click (object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowPurchaseRFQWindow ();
        }
    }
}
