/*
 * Code-behind for a button control whose click handler asks UIManager to show the sales orders
 * report.
 */
using System.Windows;
using Lorrania.SalesOrders.UIManager;

namespace Lorrania.SalesOrders.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for SalesOrderReportButton.xaml
    /// </summary>
    public partial class SalesOrderReportButton
    {
        public SalesOrderReportButton()
        {
            InitializeComponent();
        }

        private void SalesOrdersButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            // The name is fully qualified because the imported namespace is also called UIManager.
            UIManager.UIManager.ShowSalesOrdersReport();
        }

    }
}
