/*
 * Declares the controls and bands of a printable work order report derived from LorraniaReport,
 * and handles its construction and disposal. The report header, page header and main detail bands
 * hold labels, barcodes, page info fields, panels, a line and a table. The DetailReportBand fields
 * add nested sections, and each one is paired with its own DetailBand. The constructor only runs
 * InitializeComponent, and Dispose releases the component container together with the base report.
 */
using Lorrania.Resources;
using DevExpress.XtraReports.UI;
using Lorrania.BusinessObjects;
using Lorrania.Controls;
using Lorrania.Client;

namespace Lorrania.WorkOrders.Report.Design
{
    public partial class WorkOrderMainReport : LorraniaReport
    {
        /// <summary>
        /// Container for components that must be disposed along with the report. Dispose checks it
        /// for null, so it may never be assigned.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private XRLabel label6;
        private XRLabel xrLabel65;
        private XRLabel xrLabel43;
        private XRLabel xrLabel63;
        private XRLabel xrLabel95;
        private XRLabel xrLabel14;
        private XRBarCode xrBarCode6;
        private XRLabel xrLabel28;
        private XRLabel xrLabel104;
        /// <summary>
        /// XtraReports prints the report header band once, at the start of the report. The
        /// PageHeader band declared below repeats on every page instead.
        /// </summary>
        private ReportHeaderBand ReportHeader;
        private XRBarCode xrBarCode7;
        private XRLabel xrLabel55;
        private XRLabel xrLabel2;
        private XRLabel xrLabel13;
        private XRLabel xrLabel24;
        private XRLabel xrLabel27;
        private XRLabel xrLabel52;
        private XRLabel xrLabel68;
        private XRBarCode xrBarCode2;
        private XRPanel xrPanel2;
        private XRBarCode xrBarCode4;
        private XRLabel xrLabel70;
        private XRLabel xrLabel71;
        private XRLabel xrLabel74;
        private XRLabel xrLabel64;
        private XRLabel xrLabel96;
        private XRLabel xrLabel67;
        private XRLabel label4;
        private XRLabel xrLabel25;
        private XRLabel xrLabel98;
        private XRLabel xrLabel73;
        private XRLabel label7;
        /// <summary>
        /// XRPageInfo controls print page values, such as page numbers, that the report engine
        /// fills in while it renders each page.
        /// </summary>
        private XRPageInfo xrPageInfo3;
        private XRLabel label2;
        private XRPageInfo xrPageInfo1;
        private XRPanel xrPanel1;
        private XRLabel xrLabel53;
        private XRLabel xrLabel34;
        private XRLabel xrLabel59;
        private XRLabel xrLabel58;
        private XRLabel xrLabel75;
        private XRLabel xrLabel80;
        private XRBarCode xrBarCode3;
        private XRLabel xrLabel48;
        private XRLabel xrLabel49;
        private XRLabel xrLabel50;
        private XRLabel xrLabel51;
        private XRLabel xrLabel54;
        private XRLabel xrLabel56;
        private XRLabel xrLabel57;
        private XRLabel xrLabel62;
        private XRLabel xrLabel87;
        private XRLabel xrLabel88;
        private XRLabel xrLabel93;
        private XRLabel xrLabel94;
        private XRLabel xrLabel97;
        private XRLabel xrLabel118;
        private XRLabel xrLabel77;
        private XRLabel xrLabel113;
        private XRLabel xrLabel12;
        private XRLabel xrLabel10;
        private XRLabel xrLabel20;
        private XRLabel xrLabel112;
        private XRLabel xrLabel16;
        private XRPanel xrPanel3;
        private XRBarCode xrBarCode5;
        private XRLabel xrLabel69;
        private XRLabel xrLabel79;
        private XRLabel xrLabel83;
        private XRLabel xrLabel92;
        private XRLabel xrLabel9;
        private XRLabel label5;
        private XRLabel label1;
        private XRLabel xrLabel32;
        private PageHeaderBand PageHeader;
        private XRLabel xrLabel110;
        private XRLabel xrLabel111;
        private XRLabel xrLabel114;
        private XRLabel xrLabel117;
        private XRLabel xrLabel115;
        private XRLabel xrLabel116;
        private XRLabel xrLabel102;
        private XRLine xrLine1;
        private XRLabel xrLabel3;
        private XRLabel xrLabel1;
        private XRPanel xrPanel4;
        private XRLabel xrLabel100;
        private XRLabel xrLabel81;
        private XRLabel xrLabel84;
        private XRLabel xrLabel78;
        private XRLabel xrLabel89;
        private XRLabel xrLabel90;
        private XRLabel xrLabel91;
        private XRLabel xrLabel86;
        private XRLabel xrLabel85;
        private XRLabel xrLabel99;
        private XRLabel label9;
        /// <summary>
        /// XtraReports prints the main detail band once for each record of the report's data
        /// source.
        /// </summary>
        private DetailBand Detail;
        private XRLabel xrLabel11;
        private XRLabel xrLabel8;
        private XRLabel xrLabel5;
        private XRLabel xrLabel4;
        private XRLabel xrLabel23;
        private XRLabel xrLabel6;
        private XRLabel xrLabel7;
        private XRLabel xrLabel19;
        private XRLabel xrLabel22;
        private XRLabel xrLabel21;
        private XRLabel xrLabel18;
        private XRLabel xrLabel15;
        private XRLabel xrLabel17;
        private XRBarCode xrBarCode1;
        /// <summary>
        /// A DetailReportBand is a nested report over related data. It is paired with the
        /// DetailBand declared right after it, which prints once for each row of that data.
        /// </summary>
        private DetailReportBand WorkOrderReleaseReport;
        private DetailBand WorkOrderReleaseReportDetail;
        private XRLabel label14;
        private XRLabel label15;
        private XRLabel label13;
        private XRLabel label11;
        private XRLabel label12;
        private XRLabel label10;
        private XRLabel label8;
        private XRLabel label3;
        private XRTable xrTable1;
        private XRTableRow xrTableRow1;
        private XRTableCell xrTableCell1;
        private XRTableCell xrTableCell3;
        private XRLabel xrLabel46;
        private XRLabel xrLabel45;
        private XRLabel xrLabel30;
        private XRLabel xrLabel26;
        private XRLabel xrLabel31;
        private XRLabel xrLabel29;
        private XRLabel xrLabel33;
        private XRLabel xrLabel36;
        private XRLabel xrLabel41;
        private XRLabel xrLabel39;
        private DetailReportBand WorkOrderJobReport;
        private DetailBand workOrderJobReportDetail;
        private XRLabel xrLabel44;
        private XRLabel xrLabel42;
        private XRLabel xrLabel40;
        private XRLabel xrLabel38;
        private XRLabel xrLabel37;
        private XRLabel xrLabel35;
        private BottomMarginBand BottomMargin;
        /// <summary>
        /// The report engine evaluates a calculated field for each row, instead of reading the
        /// value straight from the data source.
        /// </summary>
        private CalculatedField WorkOrderWorkOrderRelease;
        /// <summary>
        /// The assembly band and the material, hardware, outside processing and attached assembly
        /// bands below all use the same pairing of a DetailReportBand with its DetailBand.
        /// </summary>
        private DetailReportBand WorkOrderAssemblyReport;
        private DetailBand WorkOrderAssemblyReportDetail;
        private DetailReportBand WorkOrderMaterialAssemblyReport;
        private DetailBand WorkOrderMaterialAssemblyReportDetail;
        private DetailReportBand WorkOrderHardwareAssemblyReport;
        private DetailBand WorkOrderHardwareAssemblyReportDetail;
        private DetailReportBand WorkOrderOutsideProcessingAssemblyReport;
        private DetailBand WorkOrderOutsideProcessingAssemblyReportDetail;
        private DetailReportBand WorkOrderAttchedAssemblyReport;
        private DetailBand WorkOrderAttchedAssemblyReportDetail;
        private XRLabel xrLabel60;
        private XRLabel xrLabel47;
        /// <summary>
        /// This Windows Forms BindingSource exposes whatever list or object is assigned to its
        /// DataSource.
        /// </summary>
        private System.Windows.Forms.BindingSource reportBindingSource;

        public WorkOrderMainReport()
        {
            // This call is the constructor's only work. The fields above have no initializers, so
            // each stays null until it is assigned, and using one earlier would throw a
            // NullReferenceException.
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose and not from a finalizer,
            // where managed objects may already have been finalized. The null check skips this
            // step when no container was ever created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base call runs on both paths, so the base report releases its own resources
            // whether or not the container was disposed.
            base.Dispose(disposing);
        }
    }
}
