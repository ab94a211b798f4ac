/*
 * User control that passes its drop-down button click straight to the static UIManager
 * receiving-report call; it keeps no state of its own.
 */
using Lorrania.PurchaseOrders.UIManager;
using System.Windows;
using Lorrania.Controls;

namespace Lorrania.PurchaseOrders.Controls.Buttons {
    /// <summary>
    /// Interaction logic for PurchaseOrderReceivingReportButton.xaml
    /// </summary>
    public partial class PurchaseOrderReceivingReportButton : LorraniaUserControl {
        public PurchaseOrderReceivingReportButton() {
            InitializeComponent();
        }
        /// <summary>
        /// Sender and event arguments go unused, so every click makes the same call.
        /// </summary>
        private void PurchaseOrderReportButtonDropDown_Click(object sender, RoutedEventArgs e) { UIManager.UIManager.ShowPurchaseOrdersReceivingReport(); }
    }
}
