namespace Lorrania.WorkOrders.Report
{
    /// <summary>Labor collection report (report type 027001) of LaborCollectionReport: the rows of the screen's grid.</summary>
    public class LaborCollectionReport : Lorrania.Controls.LorraniaReportLayout
    {
        public LaborCollectionReport()
            : base("Labor Collection")
        {
            ListTableColumns();
        }
    }

    /// <summary>Work order report (report type 022001) of WorkOrderReport: the rows of the screen's grid.</summary>
    public class WorkOrderReport : Lorrania.Controls.LorraniaReportLayout
    {
        public WorkOrderReport()
            : base("Work Orders")
        {
            ListTableColumns();
        }
    }

    /// <summary>Work order tracking report (report type 022002) of WorkOrderReport: the rows of the screen's grid.</summary>
    public class WorkOrderTrackingReport : Lorrania.Controls.LorraniaReportLayout
    {
        public WorkOrderTrackingReport()
            : base("Work Order Tracking")
        {
            ListTableColumns();
        }
    }

    /// <summary>Work order bill of material report (report type 036001) of WorkOrderBOMReport: the rows of the screen's grid.</summary>
    public class WorkOrderBomReport : Lorrania.Controls.LorraniaReportLayout
    {
        public WorkOrderBomReport()
            : base("Work Order Bill of Material")
        {
            ListTableColumns();
        }
    }

    /// <summary>Work center loading report (report type 037001) of WorkOrderWorkCenterLoadingReport: the rows of the screen's grid.</summary>
    public class WorkOrderWorkCenterReport : Lorrania.Controls.LorraniaReportLayout
    {
        public WorkOrderWorkCenterReport()
            : base("Work Center Loading")
        {
            ListTableColumns();
        }
    }
}
