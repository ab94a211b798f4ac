namespace Lorrania.WorkOrders.Report.Design
{
    /// <summary>
    /// The plain layout of the work order with all its releases (report type 049005) that WorkOrderMain prints: the
    /// layout of WorkOrderMainReport over the work order's releases (WorkOrderReleaseList).
    /// The report division's stored layout takes its place when the screen loads it.
    /// </summary>
    public partial class WorkOrdersMainReport
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            reportBindingSource = new System.Windows.Forms.BindingSource(components);
            WorkOrderMainReport.LayOut(this, "WorkOrderReleaseList");
            DataSource = reportBindingSource;
        }
    }
}
