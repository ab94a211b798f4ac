/*
 * User control whose drop-down click handler forwards to the static UIManager RFQ report call; it
 * keeps no state of its own.
 */
using System.Windows;
using Lorrania.Controls;

namespace Lorrania.PurchaseOrders.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for PurchaseRFQReportWindowButton.xaml
    /// </summary>
    public partial class PurchaseRFQReportWindowButton : LorraniaUserControl
    {
        public PurchaseRFQReportWindowButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sender and event arguments are ignored, so each click makes the same parameterless
        /// static call.
        /// </summary>
        private void PurchaseRFQReportWindowButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            Lorrania.PurchaseOrders.UIManager.UIManager.ShowPurchaseRFQueryReport();
        }
    }
}
