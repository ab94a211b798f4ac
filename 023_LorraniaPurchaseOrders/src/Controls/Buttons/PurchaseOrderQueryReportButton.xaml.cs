/*
 * Purchase-order ribbon button: opens the purchase order query report (PurchaseOrderQueryReport).
 */
using System.Windows;
using Lorrania.Controls;

namespace Lorrania.PurchaseOrders.Controls.Buttons
{
    public partial class PurchaseOrderQueryReportButton : LorraniaUserControl
    {
        public PurchaseOrderQueryReportButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Drop-down click handler that passes nothing on, so which window opens, and whether an
        /// open one is reused, is up to UIManager.
        /// </summary>
        private void PurchaseOrderQueryReportButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowPurchaseOrdersQueryReport();
        }
    }
}
