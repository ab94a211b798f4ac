/*
 * Opens the work-order work-center loading report on a drop-down click, passing the request to the
 * static UIManager and holding no state itself.
 */
using System.Windows;
using Lorrania.Controls;
using Lorrania.WorkOrders.UIManager;

namespace Lorrania.WorkOrders.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for WorkOrderWorkCenterLoadingButton.xaml
    /// </summary>
    public partial class WorkOrderWorkCenterLoadingReportButton : LorraniaUserControl
    {
        public WorkOrderWorkCenterLoadingReportButton()
        {
            InitializeComponent();
        }

        private void WorkOrderWorkCenterLoadingReportButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the router button, this requests only one window.
            UIManager.UIManager.ShowWorkOrderWorkCenterLoadingReport();
        }
    }
}
