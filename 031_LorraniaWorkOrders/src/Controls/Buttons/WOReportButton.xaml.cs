/*
 * Work-order ribbon button: opens the production overview, the one work-order report screen no other button opens.
 */
using System.Windows;
using Lorrania.Controls;

namespace Lorrania.WorkOrders.Controls.Buttons
{
    public partial class WOReportButton : LorraniaUserControl
    {
        public WOReportButton()
        {
            InitializeComponent();
        }

        private void WOReportButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowProductionOverview();
        }
    }
}
