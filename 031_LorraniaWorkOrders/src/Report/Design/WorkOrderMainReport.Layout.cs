/*
 * Builds the work order report's bands in code rather than in a designer: a page header with a
 * title and page number, a detail band with the work order's fields and a barcode of its number,
 * then nested detail report bands for the releases, each release's jobs and operations, and each
 * operation's four item lists. InitializeComponent passes "SelectedWorkOrderReleaseList" to the
 * static LayOut, which the other work order report also calls with its own release list. NewLabel,
 * NewRows and NewList are the shared builders for every label, row band and list band.
 */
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
        /// <summary>
        /// The BindingSource is created with the components container, so the container disposes
        /// it. The report's DataSource is that binding source, so the data given to it flows into
        /// every band.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            reportBindingSource = new System.Windows.Forms.BindingSource(components);
            LayOut(this, "SelectedWorkOrderReleaseList");
            DataSource = reportBindingSource;
        }

        /// <summary>Lays the work order's bands into report, with the releases of releaseList (WorkOrdersMainReport's are all of them).</summary>
        internal static void LayOut(XtraReport report, string releaseList)
        {
            // The field is evaluated over releaseList, so it follows whichever release list the
            // caller passes.
            report.CalculatedFields.Add(new CalculatedField { Name = "WorkOrderWorkOrderRelease", DataMember = releaseList, Expression = "[WorkOrderNumber]" });

            PageHeaderBand pageHeader = new PageHeaderBand { Name = "PageHeader", HeightF = 30f };
            // A null data member leaves the title as fixed text.
            XRLabel title = NewLabel("label1", 0f, null);
            title.Text = "Work Order";
            // The page number sits at x 550 and is 100 wide, so its right edge is at 650, the same
            // as the barcode's.
            XRPageInfo pageInfo = new XRPageInfo { Name = "xrPageInfo1", PageInfo = DevExpress.XtraPrinting.PageInfo.Number, LocationFloat = new DevExpress.Utils.PointFloat(550f, 0f), SizeF = new SizeF(100f, 23f) };
            pageHeader.Controls.AddRange(new XRControl[] { title, pageInfo });

            DetailBand detail = new DetailBand { Name = "Detail", HeightF = 46f };
            // The barcode is as tall as the 46-high detail band. It spans x 450 to 650 and shows
            // the same WorkOrderNumber as the first label.
            XRBarCode barCode = new XRBarCode { Name = "xrBarCode1", LocationFloat = new DevExpress.Utils.PointFloat(450f, 0f), SizeF = new SizeF(200f, 46f) };
            barCode.DataBindings.Add(new XRBinding("Text", null, "WorkOrderNumber"));
            // Labels are 110 wide at x 0, 110, 220 and 330, so they abut and end at 440, which
            // leaves 10 before the barcode.
            detail.Controls.AddRange(new XRControl[]
            {
                NewLabel("xrLabel1", 0f, "WorkOrderNumber"), NewLabel("xrLabel2", 110f, "PartNumber"),
                NewLabel("xrLabel3", 220f, "Customer.Name"), NewLabel("xrLabel9", 330f, "DueDate", "{0:d}"), barCode
            });

            DetailReportBand releases = NewList("WorkOrderReleaseReport", releaseList, 0, NewRows("WorkOrderReleaseReportDetail",
                NewLabel("xrLabel12", 0f, "MainItem.PartNumber"), NewLabel("xrLabel13", 220f, "QuantityToFabricate", "{0:0.##}"),
                NewLabel("xrLabel14", 330f, "DueDate", "{0:d}")));
            // Jobs and operations are sibling lists under each release, and their levels 0 and 1
            // print the jobs first. Job rows leave the x 0 and 330 slots empty.
            DetailReportBand jobs = NewList("WorkOrderJobReport", "WorkOrderJobList", 0, NewRows("workOrderJobReportDetail",
                NewLabel("xrLabel16", 110f, "SalesOrderNumber"), NewLabel("xrLabel20", 220f, "Quantity", "{0:0.##}")));
            DetailReportBand assemblies = NewList("WorkOrderAssemblyReport", "WorkOrderAssemblyList", 1, NewRows("WorkOrderAssemblyReportDetail",
                NewLabel("xrLabel24", 0f, "SequenceNumber"), NewLabel("xrLabel25", 110f, "WorkCenter.Description"),
                NewLabel("xrLabel27", 220f, "TotalEstimatedHours", "{0:0.00}")));
            // Levels 0 to 3 print material, hardware, outside processing, then attached lists
            // under each operation. Every row puts the part number at 110 and the quantity, with
            // up to four decimals, at 330.
            assemblies.Bands.AddRange(new Band[]
            {
                NewList("WorkOrderMaterialAssemblyReport", "WorkOrderMaterialAssemblyList", 0, NewRows("WorkOrderMaterialAssemblyReportDetail",
                    NewLabel("xrLabel28", 110f, "MainItem.PartNumber"), NewLabel("xrLabel32", 330f, "QuantityRequired", "{0:0.####}"))),
                NewList("WorkOrderHardwareAssemblyReport", "WorkOrderHardwareAssemblyList", 1, NewRows("WorkOrderHardwareAssemblyReportDetail",
                    NewLabel("xrLabel34", 110f, "MainItem.PartNumber"), NewLabel("xrLabel43", 330f, "QuantityRequired", "{0:0.####}"))),
                NewList("WorkOrderOutsideProcessingAssemblyReport", "WorkOrderOutsideProcessingAssemblyList", 2, NewRows("WorkOrderOutsideProcessingAssemblyReportDetail",
                    NewLabel("xrLabel48", 110f, "MainItem.PartNumber"), NewLabel("xrLabel49", 330f, "QuantityRequired", "{0:0.####}"))),
                NewList("WorkOrderAttchedAssemblyReport", "WorkOrderAttchedAssemblyList", 3, NewRows("WorkOrderAttchedAssemblyReportDetail",
                    NewLabel("xrLabel50", 110f, "MainItem.PartNumber"), NewLabel("xrLabel51", 330f, "QuantityRequired", "{0:0.####}")))
            });
            releases.Bands.AddRange(new Band[] { jobs, assemblies });

            // The 50-high bottom margin band matches the bottom value of Margins(left 100, right
            // 100, top 50, bottom 50).
            report.Bands.AddRange(new Band[] { pageHeader, detail, releases, new BottomMarginBand { Name = "BottomMargin", HeightF = 50f } });
            report.Margins = new System.Drawing.Printing.Margins(100, 100, 50, 50);
        }

        /// <summary>
        /// Every label is 110 by 23 at the top of its band. When dataMember is null, no binding is
        /// added. The format is passed to the binding, so "{0:d}" shows a date as a short date.
        /// </summary>
        private static XRLabel NewLabel(string name, float left, string dataMember, string format = "")
        {
            XRLabel label = new XRLabel { Name = name, LocationFloat = new DevExpress.Utils.PointFloat(left, 0f), SizeF = new SizeF(110f, 23f) };
            if (dataMember != null)
                label.DataBindings.Add(new XRBinding("Text", null, dataMember, format));
            return label;
        }

        /// <summary>
        /// The row band is 23 high, the height of one label.
        /// </summary>
        private static DetailBand NewRows(string name, params XRControl[] controls)
        {
            DetailBand rows = new DetailBand { Name = name, HeightF = 23f };
            rows.Controls.AddRange(controls);
            return rows;
        }

        /// <summary>
        /// Level sets the list's order among its sibling lists under the same parent band.
        /// </summary>
        private static DetailReportBand NewList(string name, string dataMember, int level, DetailBand rows)
        {
            DetailReportBand list = new DetailReportBand { Name = name, DataMember = dataMember, Level = level };
            list.Bands.Add(rows);
            return list;
        }
    }
}
