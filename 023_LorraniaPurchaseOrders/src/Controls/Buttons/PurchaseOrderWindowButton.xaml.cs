/*
 * Purchase-order ribbon button: opens the purchase order screen (PurchaseOrderMain).
 */
using System.Windows;
using Lorrania.Controls;

namespace Lorrania.PurchaseOrders.Controls.Buttons
{
    public partial class PurchaseOrderWindowButton : LorraniaUserControl
    {
        public PurchaseOrderWindowButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Drop-down click handler that passes nothing on, so how the window opens, and whether an
        /// open one is reused, is up to UIManager.
        /// </summary>
        private void PurchaseOrderWindowButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowPurchaseOrderWindow();
        }
    }
}
