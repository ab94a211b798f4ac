/*
 * Hosts a drop-down button whose Click handler passes window opening to the static UIManager.
 */
using System.Windows;
using Lorrania.Controls;
using Lorrania.PurchaseOrders.UIManager;


namespace Lorrania.PurchaseOrders.Controls.Buttons
{
    public partial class PurchaseOrderRequestWindowButton : LorraniaUserControl
    {
        public PurchaseOrderRequestWindowButton()
        {
            // Builds the drop-down defined in the XAML and attaches its Click handler.
            InitializeComponent();
        }

        private void PurchaseOrderRequestWindowButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.PurchaseOrderRequestWindow();
        }

    }
}
