using System.Drawing;
using DevExpress.XtraReports.UI;

namespace Lorrania.WorkOrders.Report.Design
{
    /// <summary>
    /// The plain layout of the work order of the selected release (report type 049001) that WorkOrderMain prints, whose data is
    /// the work order with its selected release (SelectedWorkOrderReleaseList); under each release its jobs
    /// and its operations (WorkOrderAssemblyList), and under each operation its material, hardware,
    /// outside processing and attached assembly lists, as WorkOrderMain.LoadReportData builds them.
    /// The report division's stored layout takes its place when the screen loads it.
    /// </summary>
    public partial class WorkOrderMainReport
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            reportBindingSource = new System.Windows.Forms.BindingSource(components);
            WorkOrderWorkOrderRelease = new CalculatedField { Name = "WorkOrderWorkOrderRelease", DataMember = "SelectedWorkOrderReleaseList", Expression = "[WorkOrderNumber]" };
            CalculatedFields.Add(WorkOrderWorkOrderRelease);

            PageHeader = new PageHeaderBand { Name = "PageHeader", HeightF = 30f };
            label1 = NewLabel("label1", 0f, null);
            label1.Text = "Work Order";
            xrPageInfo1 = new XRPageInfo { Name = "xrPageInfo1", PageInfo = DevExpress.XtraPrinting.PageInfo.Number, LocationFloat = new DevExpress.Utils.PointFloat(550f, 0f), SizeF = new SizeF(100f, 23f) };
            PageHeader.Controls.AddRange(new XRControl[] { label1, xrPageInfo1 });

            Detail = new DetailBand { Name = "Detail", HeightF = 46f };
            xrBarCode1 = new XRBarCode { Name = "xrBarCode1", LocationFloat = new DevExpress.Utils.PointFloat(450f, 0f), SizeF = new SizeF(200f, 46f) };
            xrBarCode1.DataBindings.Add(new XRBinding("Text", null, "WorkOrderNumber"));
            Detail.Controls.AddRange(new XRControl[]
            {
                xrLabel1 = NewLabel("xrLabel1", 0f, "WorkOrderNumber"), xrLabel2 = NewLabel("xrLabel2", 110f, "PartNumber"),
                xrLabel3 = NewLabel("xrLabel3", 220f, "Customer.Name"), xrLabel9 = NewLabel("xrLabel9", 330f, "DueDate", "{0:d}"), xrBarCode1
            });

            WorkOrderReleaseReport = NewList("WorkOrderReleaseReport", "SelectedWorkOrderReleaseList", 0, WorkOrderReleaseReportDetail = NewRows("WorkOrderReleaseReportDetail",
                xrLabel12 = NewLabel("xrLabel12", 0f, "MainItem.PartNumber"), xrLabel13 = NewLabel("xrLabel13", 220f, "QuantityToFabricate", "{0:0.##}"),
                xrLabel14 = NewLabel("xrLabel14", 330f, "DueDate", "{0:d}")));
            WorkOrderJobReport = NewList("WorkOrderJobReport", "WorkOrderJobList", 0, workOrderJobReportDetail = NewRows("workOrderJobReportDetail",
                xrLabel16 = NewLabel("xrLabel16", 110f, "SalesOrderNumber"), xrLabel20 = NewLabel("xrLabel20", 220f, "Quantity", "{0:0.##}")));
            WorkOrderAssemblyReport = NewList("WorkOrderAssemblyReport", "WorkOrderAssemblyList", 1, WorkOrderAssemblyReportDetail = NewRows("WorkOrderAssemblyReportDetail",
                xrLabel24 = NewLabel("xrLabel24", 0f, "SequenceNumber"), xrLabel25 = NewLabel("xrLabel25", 110f, "WorkCenter.Description"),
                xrLabel27 = NewLabel("xrLabel27", 220f, "TotalEstimatedHours", "{0:0.00}")));
            WorkOrderMaterialAssemblyReport = NewList("WorkOrderMaterialAssemblyReport", "WorkOrderMaterialAssemblyList", 0, WorkOrderMaterialAssemblyReportDetail = NewRows("WorkOrderMaterialAssemblyReportDetail",
                xrLabel28 = NewLabel("xrLabel28", 110f, "MainItem.PartNumber"), xrLabel32 = NewLabel("xrLabel32", 330f, "QuantityRequired", "{0:0.####}")));
            WorkOrderHardwareAssemblyReport = NewList("WorkOrderHardwareAssemblyReport", "WorkOrderHardwareAssemblyList", 1, WorkOrderHardwareAssemblyReportDetail = NewRows("WorkOrderHardwareAssemblyReportDetail",
                xrLabel34 = NewLabel("xrLabel34", 110f, "MainItem.PartNumber"), xrLabel43 = NewLabel("xrLabel43", 330f, "QuantityRequired", "{0:0.####}")));
            WorkOrderOutsideProcessingAssemblyReport = NewList("WorkOrderOutsideProcessingAssemblyReport", "WorkOrderOutsideProcessingAssemblyList", 2, WorkOrderOutsideProcessingAssemblyReportDetail = NewRows("WorkOrderOutsideProcessingAssemblyReportDetail",
                xrLabel48 = NewLabel("xrLabel48", 110f, "MainItem.PartNumber"), xrLabel49 = NewLabel("xrLabel49", 330f, "QuantityRequired", "{0:0.####}")));
            WorkOrderAttchedAssemblyReport = NewList("WorkOrderAttchedAssemblyReport", "WorkOrderAttchedAssemblyList", 3, WorkOrderAttchedAssemblyReportDetail = NewRows("WorkOrderAttchedAssemblyReportDetail",
                xrLabel50 = NewLabel("xrLabel50", 110f, "MainItem.PartNumber"), xrLabel51 = NewLabel("xrLabel51", 330f, "QuantityRequired", "{0:0.####}")));
            WorkOrderAssemblyReport.Bands.AddRange(new Band[] { WorkOrderMaterialAssemblyReport, WorkOrderHardwareAssemblyReport, WorkOrderOutsideProcessingAssemblyReport, WorkOrderAttchedAssemblyReport });
            WorkOrderReleaseReport.Bands.AddRange(new Band[] { WorkOrderJobReport, WorkOrderAssemblyReport });

            BottomMargin = new BottomMarginBand { Name = "BottomMargin", HeightF = 50f };
            Bands.AddRange(new Band[] { PageHeader, Detail, WorkOrderReleaseReport, BottomMargin });
            Margins = new System.Drawing.Printing.Margins(100, 100, 50, 50);
            DataSource = reportBindingSource;
        }

        private static XRLabel NewLabel(string name, float left, string dataMember, string format = "")
        {
            XRLabel label = new XRLabel { Name = name, LocationFloat = new DevExpress.Utils.PointFloat(left, 0f), SizeF = new SizeF(110f, 23f) };
            if (dataMember != null)
                label.DataBindings.Add(new XRBinding("Text", null, dataMember, format));
            return label;
        }

        private static DetailBand NewRows(string name, params XRControl[] controls)
        {
            DetailBand rows = new DetailBand { Name = name, HeightF = 23f };
            rows.Controls.AddRange(controls);
            return rows;
        }

        private static DetailReportBand NewList(string name, string dataMember, int level, DetailBand rows)
        {
            DetailReportBand list = new DetailReportBand { Name = name, DataMember = dataMember, Level = level };
            list.Bands.Add(rows);
            return list;
        }
    }
}
