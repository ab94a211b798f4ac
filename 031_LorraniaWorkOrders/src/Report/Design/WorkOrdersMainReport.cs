namespace Lorrania.WorkOrders.Report.Design
{
    public partial class WorkOrdersMainReport : Lorrania.Controls.LorraniaReport
    {
        public WorkOrdersMainReport()
        {
            this.InitializeComponent();
        }
    }
}
