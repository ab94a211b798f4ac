/*
 * Opens the purchase order receiving window when the control's drop-down is clicked, by calling
 * the static UIManager; the control holds no state of its own.
 */
using Lorrania.Controls;
using Lorrania.PurchaseOrders.UIManager;
using Lorrania.Services;
using System.Windows;
using System.Windows.Controls;

namespace Lorrania.PurchaseOrders.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for PurchaseOrderReceivingWindowButton.xaml
    /// </summary>
    public partial class PurchaseOrderReceivingWindowButton : LorraniaUserControl
    {
        public PurchaseOrderReceivingWindowButton()
        {
            // Loads the control's XAML markup.
            InitializeComponent();
        }

        private void PurchaseOrderReceivingWindowButtonDropDown_Click( object sender, RoutedEventArgs e )
        {
            // UIManager is both the namespace and the class name here, so the call is qualified;
            // sender and event args are ignored.
            UIManager.UIManager.ShowPurchaseOrderReceivingWindow();
        }
    }
}
