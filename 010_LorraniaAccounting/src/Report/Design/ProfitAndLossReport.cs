/*
 * Lays out a landscape profit and loss report as a tree of nested detail reports, each drawing one
 * section with a header caption, per-account rows and a totals footer. Ordinary Income / Expense
 * holds Gross Profit (Income, then Cost Of Goods Sold) followed by Expense, and Other Income /
 * Expense holds Other Income followed by Other Expense. A report footer carries the Net Income
 * line. The account-name and interval-amount labels get only position and style here, while the
 * page title is bound to the two parameters. The constructor runs InitializeComponent, which
 * builds every band before the report is used.
 */
namespace Lorrania.Accounting.Report.Design {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Text;
    using System.Windows.Forms;
    using DevExpress.XtraReports.UI;
    
    /// <summary>
    /// Summary description for Profit & Loss Report.
    /// </summary>
    public class ProfitAndLossReport : Lorrania.Controls.LorraniaReport {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.XRLabel xrLabel24;
        private DevExpress.XtraReports.UI.XRLabel xrLabel47;
        private DevExpress.XtraReports.UI.XRLabel intervalHeaderLabel;
        /// <summary>
        /// Typed as DateTime and formatted by xrLabel47 with "As of {0:MMMM, dd, yyyy}" in the top
        /// margin.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter ReportDate;
        private DevExpress.XtraReports.UI.XRLabel ordinaryIncomeExpenseIntervalFooterLabel;
        private DevExpress.XtraReports.UI.XRLabel ordinaryIncomeExpenseAccountFooterLabel;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        /// <summary>
        /// Bound to the Text of xrLabel1, the first title line in the top margin.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter DivisionName;
        /// <summary>
        /// The report's own detail band is 20 high and holds accountLabel and intervalLabel.
        /// Section rows come from the nested detail reports instead.
        /// </summary>
        public DevExpress.XtraReports.UI.DetailBand Detail;
        public DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel4;
        private DevExpress.XtraReports.UI.XRLabel otherIncomeExpenseIntervalFooterLabel;
        private DevExpress.XtraReports.UI.XRLabel otherIncomeExpenseAccountFooterLabel;
        private DevExpress.XtraReports.UI.XRLabel xrLabel9;
        private DevExpress.XtraReports.UI.XRLabel otherIncomeAccountFooterLabel;
        private DevExpress.XtraReports.UI.XRLabel otherIncomeIntervalFooterLabel;
        private DevExpress.XtraReports.UI.XRLabel xrLabel11;
        private DevExpress.XtraReports.UI.XRLabel otherExpenseIntervalFooterLabel;
        private DevExpress.XtraReports.UI.XRLabel otherExpenseAccountFooterLabel;
        /// <summary>
        /// Top-level section with Level 0, so it prints before OtherIncomeExpenseReport (Level 1).
        /// Its own detail band has height 0, so only its header, footer and nested sections take
        /// space.
        /// </summary>
        public DevExpress.XtraReports.UI.DetailReportBand OrdinaryIncomeExpenseReport;
        public DevExpress.XtraReports.UI.DetailBand OrdinaryIncomeExpenseDetail;
        /// <summary>
        /// Unlike most nested sections, it does not set PrintOnEmptyDataSource to false. Its header
        /// and Net Other Income footer therefore keep the default behaviour for an empty source.
        /// </summary>
        public DevExpress.XtraReports.UI.DetailReportBand OtherIncomeExpenseReport;
        public DevExpress.XtraReports.UI.ReportFooterBand OrdinaryIncomeExpenseReportFooter;
        public DevExpress.XtraReports.UI.ReportHeaderBand OrdinaryIncomeExpenseReportHeader;
        public DevExpress.XtraReports.UI.DetailBand OtherIncomeExpenseDetail;
        public DevExpress.XtraReports.UI.DetailReportBand OtherIncomeReport;
        public DevExpress.XtraReports.UI.DetailBand OtherIncomeDetail;
        public DevExpress.XtraReports.UI.DetailReportBand OtherExpenseReport;
        public DevExpress.XtraReports.UI.ReportHeaderBand OtherIncomeExpenseReportHeader;
        public DevExpress.XtraReports.UI.DetailBand OtherExpenseDetail;
        public DevExpress.XtraReports.UI.ReportFooterBand OtherIncomeExpenseReportFooter;
        public DevExpress.XtraReports.UI.ReportHeaderBand OtherExpenseReportHeader;
        public DevExpress.XtraReports.UI.ReportFooterBand OtherExpenseReportFooter;
        public DevExpress.XtraReports.UI.ReportFooterBand OtherIncomeReportFooter;
        private DevExpress.XtraReports.UI.XRLabel grossProfitIntervalFooterLabel;
        private DevExpress.XtraReports.UI.XRLabel grossProfitAccountFooterLabel;
        private DevExpress.XtraReports.UI.XRLabel incomeIntervalFooterLabel;
        private DevExpress.XtraReports.UI.XRLabel incomeAccountFooterLabel;
        /// <summary>
        /// Amount column for each income account row. Like every interval label, it is 90.75 wide
        /// and starts near x 351–353, so amounts line up under intervalHeaderLabel at 350.9583.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLabel incomeIntervalLabel;
        private DevExpress.XtraReports.UI.XRLabel incomeAccountLabel;
        private DevExpress.XtraReports.UI.XRLabel costOfGoodsSoldIntervalFooterLabel;
        private DevExpress.XtraReports.UI.XRLabel costOfGoodsSoldAccountFooterLabel;
        private DevExpress.XtraReports.UI.XRLabel costOfGoodsSoldIntervalLabel;
        private DevExpress.XtraReports.UI.XRLabel costOfGoodsSoldAccountLabel;
        private DevExpress.XtraReports.UI.XRLabel expenseIntervalFooterLabel;
        private DevExpress.XtraReports.UI.XRLabel expenseAccountFooterLabel;
        private DevExpress.XtraReports.UI.ReportHeaderBand IncomeReportHeader;
        private DevExpress.XtraReports.UI.XRLabel xrLabel8;
        private DevExpress.XtraReports.UI.XRLabel xrLabel10;
        private DevExpress.XtraReports.UI.XRLabel expenseIntervalLabel;
        private DevExpress.XtraReports.UI.XRLabel expenseAccountLabel;
        private DevExpress.XtraReports.UI.XRLabel xrLabel12;
        private DevExpress.XtraReports.UI.XRLabel otherIncomeIntervalLabel;
        private DevExpress.XtraReports.UI.XRLabel otherIncomeAccountLabel;
        private DevExpress.XtraReports.UI.XRLabel otherExpenseIntervalLabel;
        private DevExpress.XtraReports.UI.XRLabel otherExpenseAccountLabel;
        private DevExpress.XtraReports.UI.XRLabel intervalFooterLabel;
        private DevExpress.XtraReports.UI.XRLabel accountFooterLabel;
        public DevExpress.XtraReports.UI.DetailReportBand IncomeReport;
        public DevExpress.XtraReports.UI.DetailBand IncomeDetail;
        public DevExpress.XtraReports.UI.ReportFooterBand IncomeReportFooter;
        public DevExpress.XtraReports.UI.DetailReportBand CostOfGoodsSoldReport;
        public DevExpress.XtraReports.UI.DetailBand CostOfGoodsSoldDetail;
        public DevExpress.XtraReports.UI.ReportHeaderBand CostOfGoodsSoldReportHeader;
        public DevExpress.XtraReports.UI.DetailReportBand ChildIncomeReport;
        public DevExpress.XtraReports.UI.DetailBand ChildIncomeDetail;
        public DevExpress.XtraReports.UI.DetailReportBand ChildCostOfGoodsSoldReport;
        public DevExpress.XtraReports.UI.ReportHeaderBand OtherIncomeReportHeader;
        public DevExpress.XtraReports.UI.DetailBand GrossProfitDetail;
        public DevExpress.XtraReports.UI.ReportFooterBand GrossProfitReportFooter;
        public DevExpress.XtraReports.UI.DetailReportBand ExpenseReport;
        public DevExpress.XtraReports.UI.DetailBand ExpenseDetail;
        public DevExpress.XtraReports.UI.ReportFooterBand ExpenseReportFooter;
        public DevExpress.XtraReports.UI.ReportHeaderBand ExpenseReportHeader;
        public DevExpress.XtraReports.UI.DetailBand ChildCostOfGoodsSoldDetail;
        public DevExpress.XtraReports.UI.DetailReportBand ChildExpenseReport;
        public DevExpress.XtraReports.UI.DetailBand ChildExpenseDetail;
        public DevExpress.XtraReports.UI.DetailReportBand ChildOtherIncomeReport;
        public DevExpress.XtraReports.UI.DetailBand ChildOtherIncomeDetail;
        public DevExpress.XtraReports.UI.DetailReportBand ChildOtherExpenseReport;
        public DevExpress.XtraReports.UI.DetailBand ChildOtherExpenseDetail;
        /// <summary>
        /// Uses Level 0 against ExpenseReport's Level 1, so Gross Profit prints before Expense.
        /// Inside it, IncomeReport (Level 0) prints before CostOfGoodsSoldReport (Level 1).
        /// PrintOnEmptyDataSource false drops the whole block, Gross Profit footer included, when
        /// its source has no rows.
        /// </summary>
        public DevExpress.XtraReports.UI.DetailReportBand GrossProfitReport;
        public DevExpress.XtraReports.UI.ReportFooterBand CostOfGoodsSoldReportFooter;
        /// <summary>
        /// Prints once after both top-level sections and shows the Net Income caption beside
        /// intervalFooterLabel.
        /// </summary>
        public DevExpress.XtraReports.UI.ReportFooterBand ReportFooter;
        /// <summary>
        /// Spans x 0 to 350.9582, and intervalLabel starts at 350.958. The two labels tile the row
        /// with the amount column ending near 441.7. Section labels are indented from this edge: 10
        /// for top sections, about 24 and 40 for subsections, and about 49–51 for account rows.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLabel accountLabel;
        private DevExpress.XtraReports.UI.XRLabel intervalLabel;
        
        /// <summary>
        /// Releases the components container when it exists, then lets the base report dispose its
        /// bands and controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.accountLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.intervalLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            this.DivisionName = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel47 = new DevExpress.XtraReports.UI.XRLabel();
            this.ReportDate = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel24 = new DevExpress.XtraReports.UI.XRLabel();
            this.intervalHeaderLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.xrPageInfo2 = new DevExpress.XtraReports.UI.XRPageInfo();
            this.ordinaryIncomeExpenseIntervalFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.ordinaryIncomeExpenseAccountFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            this.OrdinaryIncomeExpenseReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.OrdinaryIncomeExpenseDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.OrdinaryIncomeExpenseReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.OrdinaryIncomeExpenseReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
            this.GrossProfitReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.GrossProfitDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.GrossProfitReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
            this.grossProfitIntervalFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.grossProfitAccountFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.IncomeReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.IncomeDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.IncomeReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
            this.incomeIntervalFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.incomeAccountFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.IncomeReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.xrLabel8 = new DevExpress.XtraReports.UI.XRLabel();
            this.ChildIncomeReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.ChildIncomeDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.incomeAccountLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.incomeIntervalLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.CostOfGoodsSoldReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.CostOfGoodsSoldDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.CostOfGoodsSoldReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
            this.costOfGoodsSoldIntervalFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.costOfGoodsSoldAccountFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.CostOfGoodsSoldReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.xrLabel10 = new DevExpress.XtraReports.UI.XRLabel();
            this.ChildCostOfGoodsSoldReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.ChildCostOfGoodsSoldDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.costOfGoodsSoldAccountLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.costOfGoodsSoldIntervalLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.ExpenseReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.ExpenseDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.ExpenseReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
            this.expenseIntervalFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.expenseAccountFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.ExpenseReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.xrLabel12 = new DevExpress.XtraReports.UI.XRLabel();
            this.ChildExpenseReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.ChildExpenseDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.expenseAccountLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.expenseIntervalLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.OtherIncomeExpenseReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.OtherIncomeExpenseDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.OtherIncomeReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.OtherIncomeDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.OtherIncomeReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.xrLabel9 = new DevExpress.XtraReports.UI.XRLabel();
            this.OtherIncomeReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
            this.otherIncomeAccountFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.otherIncomeIntervalFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.ChildOtherIncomeReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.ChildOtherIncomeDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.otherIncomeAccountLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.otherIncomeIntervalLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.OtherExpenseReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.OtherExpenseDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.OtherExpenseReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.xrLabel11 = new DevExpress.XtraReports.UI.XRLabel();
            this.OtherExpenseReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
            this.otherExpenseAccountFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.otherExpenseIntervalFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.ChildOtherExpenseReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.ChildOtherExpenseDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.otherExpenseAccountLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.otherExpenseIntervalLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.OtherIncomeExpenseReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.xrLabel4 = new DevExpress.XtraReports.UI.XRLabel();
            this.OtherIncomeExpenseReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
            this.otherIncomeExpenseAccountFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.otherIncomeExpenseIntervalFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.intervalFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.accountFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.ReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.accountLabel,
            this.intervalLabel});
            this.Detail.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Detail.HeightF = 20;
            this.Detail.LockedInUserDesigner = true;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.StylePriority.UseFont = false;
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // accountLabel
            // 
            this.accountLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.accountLabel.CanGrow = false;
            this.accountLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.accountLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.accountLabel.Name = "accountLabel";
            this.accountLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.accountLabel.SizeF = new System.Drawing.SizeF(350.9582F, 19.99995F);
            this.accountLabel.StylePriority.UseBorders = false;
            this.accountLabel.StylePriority.UseFont = false;
            this.accountLabel.StylePriority.UsePadding = false;
            this.accountLabel.StylePriority.UseTextAlignment = false;
            this.accountLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // intervalLabel
            // 
            this.intervalLabel.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.intervalLabel.CanGrow = false;
            this.intervalLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.intervalLabel.LocationFloat = new DevExpress.Utils.PointFloat(350.958F, 0F);
            this.intervalLabel.Name = "intervalLabel";
            this.intervalLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.intervalLabel.SizeF = new System.Drawing.SizeF(90.75F, 19.99999F);
            this.intervalLabel.StylePriority.UseBorders = false;
            this.intervalLabel.StylePriority.UseFont = false;
            this.intervalLabel.StylePriority.UsePadding = false;
            this.intervalLabel.StylePriority.UseTextAlignment = false;
            this.intervalLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // TopMargin
            // 
            this.TopMargin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel1,
            this.xrLabel47,
            this.xrLabel24});
            this.TopMargin.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TopMargin.HeightF = 104.8334F;
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.StylePriority.UseFont = false;
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLabel1
            // 
            this.xrLabel1.BorderColor = System.Drawing.SystemColors.ControlText;
            this.xrLabel1.CanGrow = false;
            this.xrLabel1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.DivisionName, "Text", "")});
            this.xrLabel1.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.xrLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(132)))), ((int)(((byte)(213)))));
            this.xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 10.00001F);
            this.xrLabel1.Name = "xrLabel1";
            this.xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel1.SizeF = new System.Drawing.SizeF(990F, 31.58334F);
            this.xrLabel1.StylePriority.UseBorderColor = false;
            this.xrLabel1.StylePriority.UseFont = false;
            this.xrLabel1.StylePriority.UseForeColor = false;
            this.xrLabel1.StylePriority.UseTextAlignment = false;
            this.xrLabel1.Text = "xrLabel1";
            this.xrLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // DivisionName
            // 
            this.DivisionName.Name = "DivisionName";
            this.DivisionName.Value = "";
            // 
            // xrLabel47
            // 
            this.xrLabel47.CanGrow = false;
            this.xrLabel47.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.ReportDate, "Text", "As of {0:MMMM, dd, yyyy}")});
            this.xrLabel47.Font = new System.Drawing.Font("Tahoma", 10F);
            this.xrLabel47.LocationFloat = new DevExpress.Utils.PointFloat(0F, 79.83335F);
            this.xrLabel47.Name = "xrLabel47";
            this.xrLabel47.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.xrLabel47.SizeF = new System.Drawing.SizeF(990.0001F, 25F);
            this.xrLabel47.StylePriority.UseFont = false;
            this.xrLabel47.StylePriority.UsePadding = false;
            this.xrLabel47.StylePriority.UseTextAlignment = false;
            this.xrLabel47.Text = "xrLabel47";
            this.xrLabel47.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // ReportDate
            // 
            this.ReportDate.Name = "ReportDate";
            this.ReportDate.Type = typeof(System.DateTime);
            this.ReportDate.Value = new System.DateTime(0L);
            // 
            // xrLabel24
            // 
            this.xrLabel24.BorderColor = System.Drawing.SystemColors.ControlText;
            this.xrLabel24.CanGrow = false;
            this.xrLabel24.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.xrLabel24.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(132)))), ((int)(((byte)(213)))));
            this.xrLabel24.LocationFloat = new DevExpress.Utils.PointFloat(0F, 48.25001F);
            this.xrLabel24.Name = "xrLabel24";
            this.xrLabel24.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel24.SizeF = new System.Drawing.SizeF(990.0001F, 31.58334F);
            this.xrLabel24.StylePriority.UseBorderColor = false;
            this.xrLabel24.StylePriority.UseFont = false;
            this.xrLabel24.StylePriority.UseForeColor = false;
            this.xrLabel24.StylePriority.UseTextAlignment = false;
            this.xrLabel24.Text = "PROFIT & LOSS REPORT";
            this.xrLabel24.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // intervalHeaderLabel
            // 
            this.intervalHeaderLabel.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.intervalHeaderLabel.CanGrow = false;
            this.intervalHeaderLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.intervalHeaderLabel.LocationFloat = new DevExpress.Utils.PointFloat(350.9583F, 0F);
            this.intervalHeaderLabel.Name = "intervalHeaderLabel";
            this.intervalHeaderLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.intervalHeaderLabel.SizeF = new System.Drawing.SizeF(90.75F, 19.99999F);
            this.intervalHeaderLabel.StylePriority.UseBorders = false;
            this.intervalHeaderLabel.StylePriority.UseFont = false;
            this.intervalHeaderLabel.StylePriority.UsePadding = false;
            this.intervalHeaderLabel.StylePriority.UseTextAlignment = false;
            this.intervalHeaderLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // BottomMargin
            // 
            this.BottomMargin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrPageInfo2});
            this.BottomMargin.HeightF = 44F;
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrPageInfo2
            // 
            this.xrPageInfo2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xrPageInfo2.Format = "Page {0} of {1}";
            this.xrPageInfo2.LocationFloat = new DevExpress.Utils.PointFloat(882.0001F, 10.00001F);
            this.xrPageInfo2.Name = "xrPageInfo2";
            this.xrPageInfo2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfo2.SizeF = new System.Drawing.SizeF(108F, 25F);
            this.xrPageInfo2.StylePriority.UseFont = false;
            this.xrPageInfo2.StylePriority.UseTextAlignment = false;
            this.xrPageInfo2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // ordinaryIncomeExpenseIntervalFooterLabel
            // 
            this.ordinaryIncomeExpenseIntervalFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.ordinaryIncomeExpenseIntervalFooterLabel.CanGrow = false;
            this.ordinaryIncomeExpenseIntervalFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ordinaryIncomeExpenseIntervalFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(350.9583F, 3.178914E-05F);
            this.ordinaryIncomeExpenseIntervalFooterLabel.Name = "ordinaryIncomeExpenseIntervalFooterLabel";
            this.ordinaryIncomeExpenseIntervalFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.ordinaryIncomeExpenseIntervalFooterLabel.SizeF = new System.Drawing.SizeF(90.75F, 19.99999F);
            this.ordinaryIncomeExpenseIntervalFooterLabel.StylePriority.UseBorders = false;
            this.ordinaryIncomeExpenseIntervalFooterLabel.StylePriority.UseFont = false;
            this.ordinaryIncomeExpenseIntervalFooterLabel.StylePriority.UsePadding = false;
            this.ordinaryIncomeExpenseIntervalFooterLabel.StylePriority.UseTextAlignment = false;
            this.ordinaryIncomeExpenseIntervalFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // ordinaryIncomeExpenseAccountFooterLabel
            // 
            this.ordinaryIncomeExpenseAccountFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.ordinaryIncomeExpenseAccountFooterLabel.CanGrow = false;
            this.ordinaryIncomeExpenseAccountFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ordinaryIncomeExpenseAccountFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(9.999998F, 0F);
            this.ordinaryIncomeExpenseAccountFooterLabel.Name = "ordinaryIncomeExpenseAccountFooterLabel";
            this.ordinaryIncomeExpenseAccountFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.ordinaryIncomeExpenseAccountFooterLabel.SizeF = new System.Drawing.SizeF(340.9583F, 20.00001F);
            this.ordinaryIncomeExpenseAccountFooterLabel.StylePriority.UseBorders = false;
            this.ordinaryIncomeExpenseAccountFooterLabel.StylePriority.UseFont = false;
            this.ordinaryIncomeExpenseAccountFooterLabel.StylePriority.UsePadding = false;
            this.ordinaryIncomeExpenseAccountFooterLabel.StylePriority.UseTextAlignment = false;
            this.ordinaryIncomeExpenseAccountFooterLabel.Text = "Net Ordinary Income";
            this.ordinaryIncomeExpenseAccountFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // PageHeader
            // 
            this.PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.intervalHeaderLabel});
            this.PageHeader.HeightF = 19.99999F;
            this.PageHeader.LockedInUserDesigner = true;
            this.PageHeader.Name = "PageHeader";
            // 
            // xrLabel2
            // 
            this.xrLabel2.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel2.CanGrow = false;
            this.xrLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(10.00002F, 0F);
            this.xrLabel2.Name = "xrLabel2";
            this.xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.xrLabel2.SizeF = new System.Drawing.SizeF(343.1249F, 20F);
            this.xrLabel2.StylePriority.UseBorders = false;
            this.xrLabel2.StylePriority.UseFont = false;
            this.xrLabel2.StylePriority.UsePadding = false;
            this.xrLabel2.StylePriority.UseTextAlignment = false;
            this.xrLabel2.Text = "Ordinary Income / Expense";
            this.xrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // OrdinaryIncomeExpenseReport
            // 
            this.OrdinaryIncomeExpenseReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.OrdinaryIncomeExpenseDetail,
            this.OrdinaryIncomeExpenseReportHeader,
            this.OrdinaryIncomeExpenseReportFooter,
            this.GrossProfitReport,
            this.ExpenseReport});
            this.OrdinaryIncomeExpenseReport.Level = 0;
            this.OrdinaryIncomeExpenseReport.Name = "OrdinaryIncomeExpenseReport";
            // 
            // OrdinaryIncomeExpenseDetail
            // 
            this.OrdinaryIncomeExpenseDetail.HeightF = 0F;
            this.OrdinaryIncomeExpenseDetail.Name = "OrdinaryIncomeExpenseDetail";
            // 
            // OrdinaryIncomeExpenseReportHeader
            // 
            this.OrdinaryIncomeExpenseReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel2});
            this.OrdinaryIncomeExpenseReportHeader.HeightF = 20F;
            this.OrdinaryIncomeExpenseReportHeader.Name = "OrdinaryIncomeExpenseReportHeader";
            // 
            // OrdinaryIncomeExpenseReportFooter
            // 
            this.OrdinaryIncomeExpenseReportFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.ordinaryIncomeExpenseAccountFooterLabel,
            this.ordinaryIncomeExpenseIntervalFooterLabel});
            this.OrdinaryIncomeExpenseReportFooter.HeightF = 20.00002F;
            this.OrdinaryIncomeExpenseReportFooter.Name = "OrdinaryIncomeExpenseReportFooter";
            // 
            // GrossProfitReport
            // 
            this.GrossProfitReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.GrossProfitDetail,
            this.GrossProfitReportFooter,
            this.IncomeReport,
            this.CostOfGoodsSoldReport});
            this.GrossProfitReport.Level = 0;
            this.GrossProfitReport.Name = "GrossProfitReport";
            this.GrossProfitReport.PrintOnEmptyDataSource = false;
            // 
            // GrossProfitDetail
            // 
            this.GrossProfitDetail.HeightF = 0F;
            this.GrossProfitDetail.Name = "GrossProfitDetail";
            // 
            // GrossProfitReportFooter
            // 
            this.GrossProfitReportFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.grossProfitIntervalFooterLabel,
            this.grossProfitAccountFooterLabel});
            this.GrossProfitReportFooter.Expanded = false;
            this.GrossProfitReportFooter.HeightF = 20.00001F;
            this.GrossProfitReportFooter.Name = "GrossProfitReportFooter";
            // 
            // grossProfitIntervalFooterLabel
            // 
            this.grossProfitIntervalFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.grossProfitIntervalFooterLabel.CanGrow = false;
            this.grossProfitIntervalFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grossProfitIntervalFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(350.9583F, 0F);
            this.grossProfitIntervalFooterLabel.Name = "grossProfitIntervalFooterLabel";
            this.grossProfitIntervalFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.grossProfitIntervalFooterLabel.SizeF = new System.Drawing.SizeF(90.75F, 19.99999F);
            this.grossProfitIntervalFooterLabel.StylePriority.UseBorders = false;
            this.grossProfitIntervalFooterLabel.StylePriority.UseFont = false;
            this.grossProfitIntervalFooterLabel.StylePriority.UsePadding = false;
            this.grossProfitIntervalFooterLabel.StylePriority.UseTextAlignment = false;
            this.grossProfitIntervalFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // grossProfitAccountFooterLabel
            // 
            this.grossProfitAccountFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.grossProfitAccountFooterLabel.CanGrow = false;
            this.grossProfitAccountFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grossProfitAccountFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(23.95836F, 0F);
            this.grossProfitAccountFooterLabel.Name = "grossProfitAccountFooterLabel";
            this.grossProfitAccountFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.grossProfitAccountFooterLabel.SizeF = new System.Drawing.SizeF(327F, 20.00001F);
            this.grossProfitAccountFooterLabel.StylePriority.UseBorders = false;
            this.grossProfitAccountFooterLabel.StylePriority.UseFont = false;
            this.grossProfitAccountFooterLabel.StylePriority.UsePadding = false;
            this.grossProfitAccountFooterLabel.StylePriority.UseTextAlignment = false;
            this.grossProfitAccountFooterLabel.Text = "Gross Profit";
            this.grossProfitAccountFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // IncomeReport
            // 
            this.IncomeReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.IncomeDetail,
            this.IncomeReportFooter,
            this.IncomeReportHeader,
            this.ChildIncomeReport});
            this.IncomeReport.Level = 0;
            this.IncomeReport.Name = "IncomeReport";
            this.IncomeReport.PrintOnEmptyDataSource = false;
            // 
            // IncomeDetail
            // 
            this.IncomeDetail.HeightF = 0F;
            this.IncomeDetail.Name = "IncomeDetail";
            // 
            // IncomeReportFooter
            // 
            this.IncomeReportFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.incomeIntervalFooterLabel,
            this.incomeAccountFooterLabel});
            this.IncomeReportFooter.HeightF = 20.00001F;
            this.IncomeReportFooter.Name = "IncomeReportFooter";
            // 
            // incomeIntervalFooterLabel
            // 
            this.incomeIntervalFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.incomeIntervalFooterLabel.CanGrow = false;
            this.incomeIntervalFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.incomeIntervalFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(353.1249F, 0F);
            this.incomeIntervalFooterLabel.Name = "incomeIntervalFooterLabel";
            this.incomeIntervalFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.incomeIntervalFooterLabel.SizeF = new System.Drawing.SizeF(90.75F, 19.99999F);
            this.incomeIntervalFooterLabel.StylePriority.UseBorders = false;
            this.incomeIntervalFooterLabel.StylePriority.UseFont = false;
            this.incomeIntervalFooterLabel.StylePriority.UsePadding = false;
            this.incomeIntervalFooterLabel.StylePriority.UseTextAlignment = false;
            this.incomeIntervalFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // incomeAccountFooterLabel
            // 
            this.incomeAccountFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.incomeAccountFooterLabel.CanGrow = false;
            this.incomeAccountFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.incomeAccountFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(39.66673F, 0F);
            this.incomeAccountFooterLabel.Name = "incomeAccountFooterLabel";
            this.incomeAccountFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.incomeAccountFooterLabel.SizeF = new System.Drawing.SizeF(313.4582F, 20.00001F);
            this.incomeAccountFooterLabel.StylePriority.UseBorders = false;
            this.incomeAccountFooterLabel.StylePriority.UseFont = false;
            this.incomeAccountFooterLabel.StylePriority.UsePadding = false;
            this.incomeAccountFooterLabel.StylePriority.UseTextAlignment = false;
            this.incomeAccountFooterLabel.Text = "Total Income";
            this.incomeAccountFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // IncomeReportHeader
            // 
            this.IncomeReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel8});
            this.IncomeReportHeader.HeightF = 20.00001F;
            this.IncomeReportHeader.Name = "IncomeReportHeader";
            // 
            // xrLabel8
            // 
            this.xrLabel8.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel8.CanGrow = false;
            this.xrLabel8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrLabel8.LocationFloat = new DevExpress.Utils.PointFloat(39.66673F, 0F);
            this.xrLabel8.Name = "xrLabel8";
            this.xrLabel8.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.xrLabel8.SizeF = new System.Drawing.SizeF(313.4582F, 20.00001F);
            this.xrLabel8.StylePriority.UseBorders = false;
            this.xrLabel8.StylePriority.UseFont = false;
            this.xrLabel8.StylePriority.UsePadding = false;
            this.xrLabel8.StylePriority.UseTextAlignment = false;
            this.xrLabel8.Text = "Income";
            this.xrLabel8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // ChildIncomeReport
            // 
            this.ChildIncomeReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.ChildIncomeDetail});
            this.ChildIncomeReport.Level = 0;
            this.ChildIncomeReport.Name = "ChildIncomeReport";
            this.ChildIncomeReport.PrintOnEmptyDataSource = false;
            // 
            // ChildIncomeDetail
            // 
            this.ChildIncomeDetail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.incomeAccountLabel,
            this.incomeIntervalLabel});
            this.ChildIncomeDetail.HeightF = 19.99999F;
            this.ChildIncomeDetail.Name = "ChildIncomeDetail";
            // 
            // incomeAccountLabel
            // 
            this.incomeAccountLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.incomeAccountLabel.CanGrow = false;
            this.incomeAccountLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.incomeAccountLabel.LocationFloat = new DevExpress.Utils.PointFloat(51.12491F, 0F);
            this.incomeAccountLabel.Name = "incomeAccountLabel";
            this.incomeAccountLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.incomeAccountLabel.SizeF = new System.Drawing.SizeF(301.9999F, 19.99995F);
            this.incomeAccountLabel.StylePriority.UseBorders = false;
            this.incomeAccountLabel.StylePriority.UseFont = false;
            this.incomeAccountLabel.StylePriority.UsePadding = false;
            this.incomeAccountLabel.StylePriority.UseTextAlignment = false;
            this.incomeAccountLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // incomeIntervalLabel
            // 
            this.incomeIntervalLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.incomeIntervalLabel.CanGrow = false;
            this.incomeIntervalLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.incomeIntervalLabel.LocationFloat = new DevExpress.Utils.PointFloat(353.1248F, 0F);
            this.incomeIntervalLabel.Name = "incomeIntervalLabel";
            this.incomeIntervalLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.incomeIntervalLabel.SizeF = new System.Drawing.SizeF(90.75F, 19.99999F);
            this.incomeIntervalLabel.StylePriority.UseBorders = false;
            this.incomeIntervalLabel.StylePriority.UseFont = false;
            this.incomeIntervalLabel.StylePriority.UsePadding = false;
            this.incomeIntervalLabel.StylePriority.UseTextAlignment = false;
            this.incomeIntervalLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // CostOfGoodsSoldReport
            // 
            this.CostOfGoodsSoldReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.CostOfGoodsSoldDetail,
            this.CostOfGoodsSoldReportFooter,
            this.CostOfGoodsSoldReportHeader,
            this.ChildCostOfGoodsSoldReport});
            this.CostOfGoodsSoldReport.Level = 1;
            this.CostOfGoodsSoldReport.Name = "CostOfGoodsSoldReport";
            this.CostOfGoodsSoldReport.PrintOnEmptyDataSource = false;
            // 
            // CostOfGoodsSoldDetail
            // 
            this.CostOfGoodsSoldDetail.HeightF = 0F;
            this.CostOfGoodsSoldDetail.Name = "CostOfGoodsSoldDetail";
            // 
            // CostOfGoodsSoldReportFooter
            // 
            this.CostOfGoodsSoldReportFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.costOfGoodsSoldIntervalFooterLabel,
            this.costOfGoodsSoldAccountFooterLabel});
            this.CostOfGoodsSoldReportFooter.HeightF = 20.00001F;
            this.CostOfGoodsSoldReportFooter.Name = "CostOfGoodsSoldReportFooter";
            // 
            // costOfGoodsSoldIntervalFooterLabel
            // 
            this.costOfGoodsSoldIntervalFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.costOfGoodsSoldIntervalFooterLabel.CanGrow = false;
            this.costOfGoodsSoldIntervalFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.costOfGoodsSoldIntervalFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(353.1249F, 0F);
            this.costOfGoodsSoldIntervalFooterLabel.Name = "costOfGoodsSoldIntervalFooterLabel";
            this.costOfGoodsSoldIntervalFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.costOfGoodsSoldIntervalFooterLabel.SizeF = new System.Drawing.SizeF(90.75F, 19.99999F);
            this.costOfGoodsSoldIntervalFooterLabel.StylePriority.UseBorders = false;
            this.costOfGoodsSoldIntervalFooterLabel.StylePriority.UseFont = false;
            this.costOfGoodsSoldIntervalFooterLabel.StylePriority.UsePadding = false;
            this.costOfGoodsSoldIntervalFooterLabel.StylePriority.UseTextAlignment = false;
            this.costOfGoodsSoldIntervalFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // costOfGoodsSoldAccountFooterLabel
            // 
            this.costOfGoodsSoldAccountFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.costOfGoodsSoldAccountFooterLabel.CanGrow = false;
            this.costOfGoodsSoldAccountFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.costOfGoodsSoldAccountFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(39.66673F, 0F);
            this.costOfGoodsSoldAccountFooterLabel.Name = "costOfGoodsSoldAccountFooterLabel";
            this.costOfGoodsSoldAccountFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.costOfGoodsSoldAccountFooterLabel.SizeF = new System.Drawing.SizeF(313.4582F, 20.00001F);
            this.costOfGoodsSoldAccountFooterLabel.StylePriority.UseBorders = false;
            this.costOfGoodsSoldAccountFooterLabel.StylePriority.UseFont = false;
            this.costOfGoodsSoldAccountFooterLabel.StylePriority.UsePadding = false;
            this.costOfGoodsSoldAccountFooterLabel.StylePriority.UseTextAlignment = false;
            this.costOfGoodsSoldAccountFooterLabel.Text = "Total COGS";
            this.costOfGoodsSoldAccountFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // CostOfGoodsSoldReportHeader
            // 
            this.CostOfGoodsSoldReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel10});
            this.CostOfGoodsSoldReportHeader.HeightF = 20.00001F;
            this.CostOfGoodsSoldReportHeader.Name = "CostOfGoodsSoldReportHeader";
            // 
            // xrLabel10
            // 
            this.xrLabel10.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel10.CanGrow = false;
            this.xrLabel10.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrLabel10.LocationFloat = new DevExpress.Utils.PointFloat(39.66673F, 0F);
            this.xrLabel10.Name = "xrLabel10";
            this.xrLabel10.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.xrLabel10.SizeF = new System.Drawing.SizeF(313.4583F, 20.00001F);
            this.xrLabel10.StylePriority.UseBorders = false;
            this.xrLabel10.StylePriority.UseFont = false;
            this.xrLabel10.StylePriority.UsePadding = false;
            this.xrLabel10.StylePriority.UseTextAlignment = false;
            this.xrLabel10.Text = "Cost Of Goods Sold";
            this.xrLabel10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // ChildCostOfGoodsSoldReport
            // 
            this.ChildCostOfGoodsSoldReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.ChildCostOfGoodsSoldDetail});
            this.ChildCostOfGoodsSoldReport.Level = 0;
            this.ChildCostOfGoodsSoldReport.Name = "ChildCostOfGoodsSoldReport";
            this.ChildCostOfGoodsSoldReport.PrintOnEmptyDataSource = false;
            // 
            // ChildCostOfGoodsSoldDetail
            // 
            this.ChildCostOfGoodsSoldDetail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.costOfGoodsSoldAccountLabel,
            this.costOfGoodsSoldIntervalLabel});
            this.ChildCostOfGoodsSoldDetail.HeightF = 19.99999F;
            this.ChildCostOfGoodsSoldDetail.Name = "ChildCostOfGoodsSoldDetail";
            // 
            // costOfGoodsSoldAccountLabel
            // 
            this.costOfGoodsSoldAccountLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.costOfGoodsSoldAccountLabel.CanGrow = false;
            this.costOfGoodsSoldAccountLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.costOfGoodsSoldAccountLabel.LocationFloat = new DevExpress.Utils.PointFloat(48.95824F, 0F);
            this.costOfGoodsSoldAccountLabel.Name = "costOfGoodsSoldAccountLabel";
            this.costOfGoodsSoldAccountLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.costOfGoodsSoldAccountLabel.SizeF = new System.Drawing.SizeF(301.9999F, 19.99995F);
            this.costOfGoodsSoldAccountLabel.StylePriority.UseBorders = false;
            this.costOfGoodsSoldAccountLabel.StylePriority.UseFont = false;
            this.costOfGoodsSoldAccountLabel.StylePriority.UsePadding = false;
            this.costOfGoodsSoldAccountLabel.StylePriority.UseTextAlignment = false;
            this.costOfGoodsSoldAccountLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // costOfGoodsSoldIntervalLabel
            // 
            this.costOfGoodsSoldIntervalLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.costOfGoodsSoldIntervalLabel.CanGrow = false;
            this.costOfGoodsSoldIntervalLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.costOfGoodsSoldIntervalLabel.LocationFloat = new DevExpress.Utils.PointFloat(350.9581F, 0F);
            this.costOfGoodsSoldIntervalLabel.Name = "costOfGoodsSoldIntervalLabel";
            this.costOfGoodsSoldIntervalLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.costOfGoodsSoldIntervalLabel.SizeF = new System.Drawing.SizeF(90.75F, 19.99999F);
            this.costOfGoodsSoldIntervalLabel.StylePriority.UseBorders = false;
            this.costOfGoodsSoldIntervalLabel.StylePriority.UseFont = false;
            this.costOfGoodsSoldIntervalLabel.StylePriority.UsePadding = false;
            this.costOfGoodsSoldIntervalLabel.StylePriority.UseTextAlignment = false;
            this.costOfGoodsSoldIntervalLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // ExpenseReport
            // 
            this.ExpenseReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.ExpenseDetail,
            this.ExpenseReportFooter,
            this.ExpenseReportHeader,
            this.ChildExpenseReport});
            this.ExpenseReport.Expanded = false;
            this.ExpenseReport.Level = 1;
            this.ExpenseReport.Name = "ExpenseReport";
            this.ExpenseReport.PrintOnEmptyDataSource = false;
            // 
            // ExpenseDetail
            // 
            this.ExpenseDetail.HeightF = 0F;
            this.ExpenseDetail.Name = "ExpenseDetail";
            // 
            // ExpenseReportFooter
            // 
            this.ExpenseReportFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.expenseIntervalFooterLabel,
            this.expenseAccountFooterLabel});
            this.ExpenseReportFooter.HeightF = 20.00001F;
            this.ExpenseReportFooter.Name = "ExpenseReportFooter";
            // 
            // expenseIntervalFooterLabel
            // 
            this.expenseIntervalFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.expenseIntervalFooterLabel.CanGrow = false;
            this.expenseIntervalFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.expenseIntervalFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(353.1249F, 0F);
            this.expenseIntervalFooterLabel.Name = "expenseIntervalFooterLabel";
            this.expenseIntervalFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.expenseIntervalFooterLabel.SizeF = new System.Drawing.SizeF(90.75F, 19.99999F);
            this.expenseIntervalFooterLabel.StylePriority.UseBorders = false;
            this.expenseIntervalFooterLabel.StylePriority.UseFont = false;
            this.expenseIntervalFooterLabel.StylePriority.UsePadding = false;
            this.expenseIntervalFooterLabel.StylePriority.UseTextAlignment = false;
            this.expenseIntervalFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // expenseAccountFooterLabel
            // 
            this.expenseAccountFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.expenseAccountFooterLabel.CanGrow = false;
            this.expenseAccountFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.expenseAccountFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(39.66673F, 0F);
            this.expenseAccountFooterLabel.Name = "expenseAccountFooterLabel";
            this.expenseAccountFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.expenseAccountFooterLabel.SizeF = new System.Drawing.SizeF(313.4581F, 20.00001F);
            this.expenseAccountFooterLabel.StylePriority.UseBorders = false;
            this.expenseAccountFooterLabel.StylePriority.UseFont = false;
            this.expenseAccountFooterLabel.StylePriority.UsePadding = false;
            this.expenseAccountFooterLabel.StylePriority.UseTextAlignment = false;
            this.expenseAccountFooterLabel.Text = "Total Expense";
            this.expenseAccountFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // ExpenseReportHeader
            // 
            this.ExpenseReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel12});
            this.ExpenseReportHeader.Expanded = false;
            this.ExpenseReportHeader.HeightF = 20.00001F;
            this.ExpenseReportHeader.Name = "ExpenseReportHeader";
            // 
            // xrLabel12
            // 
            this.xrLabel12.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel12.CanGrow = false;
            this.xrLabel12.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrLabel12.LocationFloat = new DevExpress.Utils.PointFloat(39.66673F, 0F);
            this.xrLabel12.Name = "xrLabel12";
            this.xrLabel12.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.xrLabel12.SizeF = new System.Drawing.SizeF(313.4582F, 20.00001F);
            this.xrLabel12.StylePriority.UseBorders = false;
            this.xrLabel12.StylePriority.UseFont = false;
            this.xrLabel12.StylePriority.UsePadding = false;
            this.xrLabel12.StylePriority.UseTextAlignment = false;
            this.xrLabel12.Text = "Expense";
            this.xrLabel12.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // ChildExpenseReport
            // 
            this.ChildExpenseReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.ChildExpenseDetail});
            this.ChildExpenseReport.Level = 0;
            this.ChildExpenseReport.Name = "ChildExpenseReport";
            this.ChildExpenseReport.PrintOnEmptyDataSource = false;
            // 
            // ChildExpenseDetail
            // 
            this.ChildExpenseDetail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.expenseAccountLabel,
            this.expenseIntervalLabel});
            this.ChildExpenseDetail.HeightF = 19.99999F;
            this.ChildExpenseDetail.Name = "ChildExpenseDetail";
            // 
            // expenseAccountLabel
            // 
            this.expenseAccountLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.expenseAccountLabel.CanGrow = false;
            this.expenseAccountLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.expenseAccountLabel.LocationFloat = new DevExpress.Utils.PointFloat(51.12526F, 0F);
            this.expenseAccountLabel.Name = "expenseAccountLabel";
            this.expenseAccountLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.expenseAccountLabel.SizeF = new System.Drawing.SizeF(301.9998F, 19.99995F);
            this.expenseAccountLabel.StylePriority.UseBorders = false;
            this.expenseAccountLabel.StylePriority.UseFont = false;
            this.expenseAccountLabel.StylePriority.UsePadding = false;
            this.expenseAccountLabel.StylePriority.UseTextAlignment = false;
            this.expenseAccountLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // expenseIntervalLabel
            // 
            this.expenseIntervalLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.expenseIntervalLabel.CanGrow = false;
            this.expenseIntervalLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.expenseIntervalLabel.LocationFloat = new DevExpress.Utils.PointFloat(353.1251F, 0F);
            this.expenseIntervalLabel.Name = "expenseIntervalLabel";
            this.expenseIntervalLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.expenseIntervalLabel.SizeF = new System.Drawing.SizeF(90.75F, 19.99999F);
            this.expenseIntervalLabel.StylePriority.UseBorders = false;
            this.expenseIntervalLabel.StylePriority.UseFont = false;
            this.expenseIntervalLabel.StylePriority.UsePadding = false;
            this.expenseIntervalLabel.StylePriority.UseTextAlignment = false;
            this.expenseIntervalLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // OtherIncomeExpenseReport
            // 
            this.OtherIncomeExpenseReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.OtherIncomeExpenseDetail,
            this.OtherIncomeReport,
            this.OtherExpenseReport,
            this.OtherIncomeExpenseReportHeader,
            this.OtherIncomeExpenseReportFooter});
            this.OtherIncomeExpenseReport.Expanded = false;
            this.OtherIncomeExpenseReport.Level = 1;
            this.OtherIncomeExpenseReport.Name = "OtherIncomeExpenseReport";
            // 
            // OtherIncomeExpenseDetail
            // 
            this.OtherIncomeExpenseDetail.HeightF = 0F;
            this.OtherIncomeExpenseDetail.Name = "OtherIncomeExpenseDetail";
            // 
            // OtherIncomeReport
            // 
            this.OtherIncomeReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.OtherIncomeDetail,
            this.OtherIncomeReportHeader,
            this.OtherIncomeReportFooter,
            this.ChildOtherIncomeReport});
            this.OtherIncomeReport.Level = 0;
            this.OtherIncomeReport.Name = "OtherIncomeReport";
            this.OtherIncomeReport.PrintOnEmptyDataSource = false;
            // 
            // OtherIncomeDetail
            // 
            this.OtherIncomeDetail.HeightF = 0F;
            this.OtherIncomeDetail.Name = "OtherIncomeDetail";
            // 
            // OtherIncomeReportHeader
            // 
            this.OtherIncomeReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel9});
            this.OtherIncomeReportHeader.Expanded = false;
            this.OtherIncomeReportHeader.HeightF = 20F;
            this.OtherIncomeReportHeader.Name = "OtherIncomeReportHeader";
            // 
            // xrLabel9
            // 
            this.xrLabel9.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel9.CanGrow = false;
            this.xrLabel9.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrLabel9.LocationFloat = new DevExpress.Utils.PointFloat(23.95836F, 0F);
            this.xrLabel9.Name = "xrLabel9";
            this.xrLabel9.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.xrLabel9.SizeF = new System.Drawing.SizeF(327F, 19.99995F);
            this.xrLabel9.StylePriority.UseBorders = false;
            this.xrLabel9.StylePriority.UseFont = false;
            this.xrLabel9.StylePriority.UsePadding = false;
            this.xrLabel9.StylePriority.UseTextAlignment = false;
            this.xrLabel9.Text = "Other Income";
            this.xrLabel9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // OtherIncomeReportFooter
            // 
            this.OtherIncomeReportFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.otherIncomeAccountFooterLabel,
            this.otherIncomeIntervalFooterLabel});
            this.OtherIncomeReportFooter.HeightF = 20.00001F;
            this.OtherIncomeReportFooter.Name = "OtherIncomeReportFooter";
            // 
            // otherIncomeAccountFooterLabel
            // 
            this.otherIncomeAccountFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.otherIncomeAccountFooterLabel.CanGrow = false;
            this.otherIncomeAccountFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.otherIncomeAccountFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(23.95836F, 0F);
            this.otherIncomeAccountFooterLabel.Name = "otherIncomeAccountFooterLabel";
            this.otherIncomeAccountFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.otherIncomeAccountFooterLabel.SizeF = new System.Drawing.SizeF(326.9998F, 19.99995F);
            this.otherIncomeAccountFooterLabel.StylePriority.UseBorders = false;
            this.otherIncomeAccountFooterLabel.StylePriority.UseFont = false;
            this.otherIncomeAccountFooterLabel.StylePriority.UsePadding = false;
            this.otherIncomeAccountFooterLabel.StylePriority.UseTextAlignment = false;
            this.otherIncomeAccountFooterLabel.Text = "Total Other Income";
            this.otherIncomeAccountFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // otherIncomeIntervalFooterLabel
            // 
            this.otherIncomeIntervalFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.otherIncomeIntervalFooterLabel.CanGrow = false;
            this.otherIncomeIntervalFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.otherIncomeIntervalFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(350.9583F, 0F);
            this.otherIncomeIntervalFooterLabel.Name = "otherIncomeIntervalFooterLabel";
            this.otherIncomeIntervalFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.otherIncomeIntervalFooterLabel.SizeF = new System.Drawing.SizeF(90.75F, 19.99999F);
            this.otherIncomeIntervalFooterLabel.StylePriority.UseBorders = false;
            this.otherIncomeIntervalFooterLabel.StylePriority.UseFont = false;
            this.otherIncomeIntervalFooterLabel.StylePriority.UsePadding = false;
            this.otherIncomeIntervalFooterLabel.StylePriority.UseTextAlignment = false;
            this.otherIncomeIntervalFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // ChildOtherIncomeReport
            // 
            this.ChildOtherIncomeReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.ChildOtherIncomeDetail});
            this.ChildOtherIncomeReport.Expanded = false;
            this.ChildOtherIncomeReport.Level = 0;
            this.ChildOtherIncomeReport.Name = "ChildOtherIncomeReport";
            this.ChildOtherIncomeReport.PrintOnEmptyDataSource = false;
            // 
            // ChildOtherIncomeDetail
            // 
            this.ChildOtherIncomeDetail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.otherIncomeAccountLabel,
            this.otherIncomeIntervalLabel});
            this.ChildOtherIncomeDetail.HeightF = 19.99999F;
            this.ChildOtherIncomeDetail.Name = "ChildOtherIncomeDetail";
            // 
            // otherIncomeAccountLabel
            // 
            this.otherIncomeAccountLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.otherIncomeAccountLabel.CanGrow = false;
            this.otherIncomeAccountLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.otherIncomeAccountLabel.LocationFloat = new DevExpress.Utils.PointFloat(39.66695F, 0F);
            this.otherIncomeAccountLabel.Name = "otherIncomeAccountLabel";
            this.otherIncomeAccountLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.otherIncomeAccountLabel.SizeF = new System.Drawing.SizeF(311.2914F, 19.99995F);
            this.otherIncomeAccountLabel.StylePriority.UseBorders = false;
            this.otherIncomeAccountLabel.StylePriority.UseFont = false;
            this.otherIncomeAccountLabel.StylePriority.UsePadding = false;
            this.otherIncomeAccountLabel.StylePriority.UseTextAlignment = false;
            this.otherIncomeAccountLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // otherIncomeIntervalLabel
            // 
            this.otherIncomeIntervalLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.otherIncomeIntervalLabel.CanGrow = false;
            this.otherIncomeIntervalLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.otherIncomeIntervalLabel.LocationFloat = new DevExpress.Utils.PointFloat(350.9584F, 0F);
            this.otherIncomeIntervalLabel.Name = "otherIncomeIntervalLabel";
            this.otherIncomeIntervalLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.otherIncomeIntervalLabel.SizeF = new System.Drawing.SizeF(90.75F, 19.99999F);
            this.otherIncomeIntervalLabel.StylePriority.UseBorders = false;
            this.otherIncomeIntervalLabel.StylePriority.UseFont = false;
            this.otherIncomeIntervalLabel.StylePriority.UsePadding = false;
            this.otherIncomeIntervalLabel.StylePriority.UseTextAlignment = false;
            this.otherIncomeIntervalLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // OtherExpenseReport
            // 
            this.OtherExpenseReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.OtherExpenseDetail,
            this.OtherExpenseReportHeader,
            this.OtherExpenseReportFooter,
            this.ChildOtherExpenseReport});
            this.OtherExpenseReport.Expanded = false;
            this.OtherExpenseReport.Level = 1;
            this.OtherExpenseReport.Name = "OtherExpenseReport";
            this.OtherExpenseReport.PrintOnEmptyDataSource = false;
            // 
            // OtherExpenseDetail
            // 
            this.OtherExpenseDetail.HeightF = 0F;
            this.OtherExpenseDetail.Name = "OtherExpenseDetail";
            // 
            // OtherExpenseReportHeader
            // 
            this.OtherExpenseReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel11});
            this.OtherExpenseReportHeader.Expanded = false;
            this.OtherExpenseReportHeader.HeightF = 20F;
            this.OtherExpenseReportHeader.Name = "OtherExpenseReportHeader";
            // 
            // xrLabel11
            // 
            this.xrLabel11.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel11.CanGrow = false;
            this.xrLabel11.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrLabel11.LocationFloat = new DevExpress.Utils.PointFloat(23.95836F, 0F);
            this.xrLabel11.Name = "xrLabel11";
            this.xrLabel11.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.xrLabel11.SizeF = new System.Drawing.SizeF(326.9999F, 19.99995F);
            this.xrLabel11.StylePriority.UseBorders = false;
            this.xrLabel11.StylePriority.UseFont = false;
            this.xrLabel11.StylePriority.UsePadding = false;
            this.xrLabel11.StylePriority.UseTextAlignment = false;
            this.xrLabel11.Text = "Other Expense";
            this.xrLabel11.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // OtherExpenseReportFooter
            // 
            this.OtherExpenseReportFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.otherExpenseAccountFooterLabel,
            this.otherExpenseIntervalFooterLabel});
            this.OtherExpenseReportFooter.HeightF = 20.00001F;
            this.OtherExpenseReportFooter.Name = "OtherExpenseReportFooter";
            // 
            // otherExpenseAccountFooterLabel
            // 
            this.otherExpenseAccountFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.otherExpenseAccountFooterLabel.CanGrow = false;
            this.otherExpenseAccountFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.otherExpenseAccountFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(23.95836F, 0F);
            this.otherExpenseAccountFooterLabel.Name = "otherExpenseAccountFooterLabel";
            this.otherExpenseAccountFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.otherExpenseAccountFooterLabel.SizeF = new System.Drawing.SizeF(326.9999F, 19.99995F);
            this.otherExpenseAccountFooterLabel.StylePriority.UseBorders = false;
            this.otherExpenseAccountFooterLabel.StylePriority.UseFont = false;
            this.otherExpenseAccountFooterLabel.StylePriority.UsePadding = false;
            this.otherExpenseAccountFooterLabel.StylePriority.UseTextAlignment = false;
            this.otherExpenseAccountFooterLabel.Text = "Total Other Expense";
            this.otherExpenseAccountFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // otherExpenseIntervalFooterLabel
            // 
            this.otherExpenseIntervalFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.otherExpenseIntervalFooterLabel.CanGrow = false;
            this.otherExpenseIntervalFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.otherExpenseIntervalFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(350.9583F, 0F);
            this.otherExpenseIntervalFooterLabel.Name = "otherExpenseIntervalFooterLabel";
            this.otherExpenseIntervalFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.otherExpenseIntervalFooterLabel.SizeF = new System.Drawing.SizeF(90.75F, 19.99999F);
            this.otherExpenseIntervalFooterLabel.StylePriority.UseBorders = false;
            this.otherExpenseIntervalFooterLabel.StylePriority.UseFont = false;
            this.otherExpenseIntervalFooterLabel.StylePriority.UsePadding = false;
            this.otherExpenseIntervalFooterLabel.StylePriority.UseTextAlignment = false;
            this.otherExpenseIntervalFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // ChildOtherExpenseReport
            // 
            this.ChildOtherExpenseReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.ChildOtherExpenseDetail});
            this.ChildOtherExpenseReport.Level = 0;
            this.ChildOtherExpenseReport.Name = "ChildOtherExpenseReport";
            this.ChildOtherExpenseReport.PrintOnEmptyDataSource = false;
            // 
            // ChildOtherExpenseDetail
            // 
            this.ChildOtherExpenseDetail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.otherExpenseAccountLabel,
            this.otherExpenseIntervalLabel});
            this.ChildOtherExpenseDetail.HeightF = 19.99999F;
            this.ChildOtherExpenseDetail.Name = "ChildOtherExpenseDetail";
            // 
            // otherExpenseAccountLabel
            // 
            this.otherExpenseAccountLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.otherExpenseAccountLabel.CanGrow = false;
            this.otherExpenseAccountLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.otherExpenseAccountLabel.LocationFloat = new DevExpress.Utils.PointFloat(39.66672F, 0F);
            this.otherExpenseAccountLabel.Name = "otherExpenseAccountLabel";
            this.otherExpenseAccountLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.otherExpenseAccountLabel.SizeF = new System.Drawing.SizeF(311.2914F, 19.99995F);
            this.otherExpenseAccountLabel.StylePriority.UseBorders = false;
            this.otherExpenseAccountLabel.StylePriority.UseFont = false;
            this.otherExpenseAccountLabel.StylePriority.UsePadding = false;
            this.otherExpenseAccountLabel.StylePriority.UseTextAlignment = false;
            this.otherExpenseAccountLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // otherExpenseIntervalLabel
            // 
            this.otherExpenseIntervalLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.otherExpenseIntervalLabel.CanGrow = false;
            this.otherExpenseIntervalLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.otherExpenseIntervalLabel.LocationFloat = new DevExpress.Utils.PointFloat(350.9581F, 0F);
            this.otherExpenseIntervalLabel.Name = "otherExpenseIntervalLabel";
            this.otherExpenseIntervalLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.otherExpenseIntervalLabel.SizeF = new System.Drawing.SizeF(90.75F, 19.99999F);
            this.otherExpenseIntervalLabel.StylePriority.UseBorders = false;
            this.otherExpenseIntervalLabel.StylePriority.UseFont = false;
            this.otherExpenseIntervalLabel.StylePriority.UsePadding = false;
            this.otherExpenseIntervalLabel.StylePriority.UseTextAlignment = false;
            this.otherExpenseIntervalLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // OtherIncomeExpenseReportHeader
            // 
            this.OtherIncomeExpenseReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel4});
            this.OtherIncomeExpenseReportHeader.Expanded = false;
            this.OtherIncomeExpenseReportHeader.HeightF = 20F;
            this.OtherIncomeExpenseReportHeader.Name = "OtherIncomeExpenseReportHeader";
            // 
            // xrLabel4
            // 
            this.xrLabel4.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel4.CanGrow = false;
            this.xrLabel4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrLabel4.LocationFloat = new DevExpress.Utils.PointFloat(9.999998F, 0F);
            this.xrLabel4.Name = "xrLabel4";
            this.xrLabel4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.xrLabel4.SizeF = new System.Drawing.SizeF(340.9583F, 19.99995F);
            this.xrLabel4.StylePriority.UseBorders = false;
            this.xrLabel4.StylePriority.UseFont = false;
            this.xrLabel4.StylePriority.UsePadding = false;
            this.xrLabel4.StylePriority.UseTextAlignment = false;
            this.xrLabel4.Text = "Other Income / Expense";
            this.xrLabel4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // OtherIncomeExpenseReportFooter
            // 
            this.OtherIncomeExpenseReportFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.otherIncomeExpenseAccountFooterLabel,
            this.otherIncomeExpenseIntervalFooterLabel});
            this.OtherIncomeExpenseReportFooter.HeightF = 20F;
            this.OtherIncomeExpenseReportFooter.Name = "OtherIncomeExpenseReportFooter";
            // 
            // otherIncomeExpenseAccountFooterLabel
            // 
            this.otherIncomeExpenseAccountFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.otherIncomeExpenseAccountFooterLabel.CanGrow = false;
            this.otherIncomeExpenseAccountFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.otherIncomeExpenseAccountFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(10.00002F, 0F);
            this.otherIncomeExpenseAccountFooterLabel.Name = "otherIncomeExpenseAccountFooterLabel";
            this.otherIncomeExpenseAccountFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.otherIncomeExpenseAccountFooterLabel.SizeF = new System.Drawing.SizeF(340.9582F, 19.99995F);
            this.otherIncomeExpenseAccountFooterLabel.StylePriority.UseBorders = false;
            this.otherIncomeExpenseAccountFooterLabel.StylePriority.UseFont = false;
            this.otherIncomeExpenseAccountFooterLabel.StylePriority.UsePadding = false;
            this.otherIncomeExpenseAccountFooterLabel.StylePriority.UseTextAlignment = false;
            this.otherIncomeExpenseAccountFooterLabel.Text = "Net Other Income";
            this.otherIncomeExpenseAccountFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // otherIncomeExpenseIntervalFooterLabel
            // 
            this.otherIncomeExpenseIntervalFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.otherIncomeExpenseIntervalFooterLabel.CanGrow = false;
            this.otherIncomeExpenseIntervalFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.otherIncomeExpenseIntervalFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(350.9583F, 0F);
            this.otherIncomeExpenseIntervalFooterLabel.Name = "otherIncomeExpenseIntervalFooterLabel";
            this.otherIncomeExpenseIntervalFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.otherIncomeExpenseIntervalFooterLabel.SizeF = new System.Drawing.SizeF(90.75F, 19.99999F);
            this.otherIncomeExpenseIntervalFooterLabel.StylePriority.UseBorders = false;
            this.otherIncomeExpenseIntervalFooterLabel.StylePriority.UseFont = false;
            this.otherIncomeExpenseIntervalFooterLabel.StylePriority.UsePadding = false;
            this.otherIncomeExpenseIntervalFooterLabel.StylePriority.UseTextAlignment = false;
            this.otherIncomeExpenseIntervalFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // intervalFooterLabel
            // 
            this.intervalFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.intervalFooterLabel.CanGrow = false;
            this.intervalFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.intervalFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(350.958F, 0F);
            this.intervalFooterLabel.Name = "intervalFooterLabel";
            this.intervalFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.intervalFooterLabel.SizeF = new System.Drawing.SizeF(90.75F, 19.99999F);
            this.intervalFooterLabel.StylePriority.UseBorders = false;
            this.intervalFooterLabel.StylePriority.UseFont = false;
            this.intervalFooterLabel.StylePriority.UsePadding = false;
            this.intervalFooterLabel.StylePriority.UseTextAlignment = false;
            this.intervalFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // accountFooterLabel
            // 
            this.accountFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.accountFooterLabel.CanGrow = false;
            this.accountFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.accountFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.accountFooterLabel.Name = "accountFooterLabel";
            this.accountFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.accountFooterLabel.SizeF = new System.Drawing.SizeF(350.9582F, 19.99995F);
            this.accountFooterLabel.StylePriority.UseBorders = false;
            this.accountFooterLabel.StylePriority.UseFont = false;
            this.accountFooterLabel.StylePriority.UsePadding = false;
            this.accountFooterLabel.StylePriority.UseTextAlignment = false;
            this.accountFooterLabel.Text = "Net Income";
            this.accountFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // ReportFooter
            // 
            this.ReportFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.accountFooterLabel,
            this.intervalFooterLabel});
            this.ReportFooter.HeightF = 19.99999F;
            this.ReportFooter.Name = "ReportFooter";
            // 
            // ProfitAndLossReport
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.PageHeader,
            this.OrdinaryIncomeExpenseReport,
            this.OtherIncomeExpenseReport,
            this.ReportFooter});
            this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Italic);
            this.Landscape = true;
            this.Margins = new System.Drawing.Printing.Margins(50, 50, 105, 44);
            this.PageHeight = 850;
            this.PageWidth = 1100;
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.ReportDate,
            this.DivisionName});
            this.RequestParameters = false;
            this.Version = "9.3";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion
        
        /// <summary>
        /// Page is 1100 by 850, landscape, with margins 50, 50, 105 and 44. The printable width is
        /// 1100 − 50 − 50 = 1000, so the 990-wide title labels fit. RequestParameters is false, so
        /// the parameters are not requested before the report is built.
        /// </summary>
        public ProfitAndLossReport() {
            //
            // Required for Windows Forms Designer support
            //
            InitializeComponent();
        }
    }
}
