/*
 * Wraps a ribbon drop-down button whose click opens the work-order BOM report.
 */
using System.Windows;
using Lorrania.WorkOrders.UIManager;

namespace Lorrania.WorkOrders.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for WorkOrderBOMReportButton.xaml
    /// </summary>
    public partial class WorkOrderBOMReportButton
    {
        public WorkOrderBOMReportButton()
        {
            this.InitializeComponent();
        }

        private void WorkOrderBOMReportButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            // The click arguments are not used, and the UIManager call does all the work.
            UIManager.UIManager.ShowWorkOrderBOMReport();
        }
    }
}
