/*
 * Work-order ribbon button: opens the work order screen (WorkOrderMain) and its recent view, as the router button does.
 */
using System.Windows;
using Lorrania.Controls;

namespace Lorrania.WorkOrders.Controls.Buttons
{
    public partial class WorkOrderWindowButton : LorraniaUserControl
    {
        public WorkOrderWindowButton()
        {
            InitializeComponent();
        }

        private void WorkOrderWindowButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowWorkOrderWindow();
            UIManager.UIManager.ShowWorkOrderRecentViewWindow();
        }
    }
}
