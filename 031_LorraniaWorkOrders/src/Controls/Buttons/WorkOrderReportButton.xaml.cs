/*
 * A button control whose click handler asks the UI manager to show the work orders report.
 */
using System.Windows;
using Lorrania.Controls;
using Lorrania.WorkOrders.UIManager;

namespace Lorrania.WorkOrders.Controls.Buttons
{
    public partial class WorkOrderReportButton : LorraniaUserControl
    {
        public WorkOrderReportButton()
        {
            // Loads the control's XAML-defined content; must run before the control is displayed.
            InitializeComponent();
        }

        private void WorkOrderReportButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            // Written as UIManager.UIManager because both the imported namespace and the class are
            // named UIManager.
            UIManager.UIManager.ShowWorkOrdersReport();
        }
    }
}
