namespace Lorrania.Accounting.Report.Design {
    partial class CompanyBalanceSheetReport {

        private void InitializeComponent() {
            DevExpress.XtraReports.UI.XRSummary xrSummary1 = new DevExpress.XtraReports.UI.XRSummary();
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.checkingSavingsIntervalLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.checkingSavingsAccountLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            this.DivisionName = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel47 = new DevExpress.XtraReports.UI.XRLabel();
            this.ReportDate = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel24 = new DevExpress.XtraReports.UI.XRLabel();
            this.intervalHeaderLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.xrPageInfo2 = new DevExpress.XtraReports.UI.XRPageInfo();
            this.assetsIntervalFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.assetsAccountFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            this.AssetsReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.AssestsDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.CurrentAssetsReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.CurrentAssetsDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.CurrentAssetsReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            this.CurrentAssetsReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
            this.currentAssetsAccountFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.currentAssetsIntervalFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.CheckingSavingsReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.CheckingSavingsDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.CheckingSavingsReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.xrLabel15 = new DevExpress.XtraReports.UI.XRLabel();
            this.CheckingSavingsReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
            this.checkingSavingsIntervalFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.checkingSavingsAccountFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.AccountsReceivableReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.AccountsReceivableDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.accountsReceivableIntervalLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.accountsReceivableAccountLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.AccountsReceivableReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.xrLabel17 = new DevExpress.XtraReports.UI.XRLabel();
            this.AccountsReceivableReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
            this.accountsReceivableIntervalFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.accountsReceivableAccountFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.OtherCurrentAssetsReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.OtherCurrentAssetsDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.otherCurrentAssetsIntervalLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.otherCurrentAssetsAccountLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.OtherCurrentAssetsReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.xrLabel20 = new DevExpress.XtraReports.UI.XRLabel();
            this.OtherCurrentAssetsReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
            this.otherCurrentAssetsIntervalFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.otherCurrentAssetsAccountFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.OtherAssetsReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.OtherAssetsDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.otherAssetsIntervalLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.otherAssetsAccountLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.OtherAssetsReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.xrLabel7 = new DevExpress.XtraReports.UI.XRLabel();
            this.OtherAssetsReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
            this.otherAssetsAccountFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.otherAssetsIntervalFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.AssetsReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.AssetsReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
            this.LiabilitiesEquityReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.LiabilitiesEquityDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.LiabilitiesReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.LiabilitiesDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.LiabilitiesReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.xrLabel9 = new DevExpress.XtraReports.UI.XRLabel();
            this.LiabilitiesReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
            this.liabilitiesAccountFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.liabilitiesIntervalFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.CurrentLiabilitiesReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.CurrentLiabilitiesDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.CurrentLiabilitiesReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.xrLabel13 = new DevExpress.XtraReports.UI.XRLabel();
            this.CurrentLiabilitiesReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
            this.currentLiabilitiesIntervalFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.currentLiabilitiesAccountFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.AccountsPayableReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.AccountsPayableDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.accountsPayableIntervalLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.accountsPayableAccountLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.AccountsPayableReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.xrLabel23 = new DevExpress.XtraReports.UI.XRLabel();
            this.AccountsPayableReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
            this.accountsPayableIntervalFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.accountsPayableAccountFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.CreditCardsReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.CreditCardsDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.creditCardsIntervalLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.creditCardsAccountLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.CreditCardsReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.xrLabel27 = new DevExpress.XtraReports.UI.XRLabel();
            this.CreditCardsReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
            this.creditCardsIntervalFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.creditCardsAccountFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.OtherCurrentLiabilitiesReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.OtherCurrentLiabilitiesDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.otherCurrentLiabilitiesIntervalLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.otherCurrentLiabilitiesAccountLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.OtherCurrentLiabilitiesReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.xrLabel30 = new DevExpress.XtraReports.UI.XRLabel();
            this.OtherCurrentLiabilitiesReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
            this.otherCurrentLiabilitiesIntervalFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.otherCurrentLiabilitiesAccountFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.LongTermLiabilitiesReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.LongTermLiabilitiesDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.longTermLiabilitiesIntervalLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.LongTermLiabilitiesAccountLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.LongTermLiabilitiesReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.xrLabel26 = new DevExpress.XtraReports.UI.XRLabel();
            this.LongTermLiabilitiesReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
            this.longTermLiabilitiesIntervalFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.longTermLiabilitiesAccountFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.EquityNetIncomeReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.EquiptyNetIncomeDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.EquityNetIncomeReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.xrLabel11 = new DevExpress.XtraReports.UI.XRLabel();
            this.EquityNetIncomeReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
            this.equityNetIncomeAccountFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.equityNetIncomeIntervalFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.EquityReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.EquityDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.equityIntervalLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.equityAccountLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.NetIncomeReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.NetIncomeDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.NetIncomeReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
            this.netIncomeIntervalFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.netIncomeAccountFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.LiabilitiesEquityReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.xrLabel4 = new DevExpress.XtraReports.UI.XRLabel();
            this.LiabilitiesEquityReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
            this.liabilitiesEquityAccountFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.liabilitiesEquityIntervalFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.ChildCheckingSavingsReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.ChildCheckingSavingsDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.ChildAccountsReceivableReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.ChildAccountsReceivableDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.ChildOtherCurrentAssetsReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.ChildOtherCurrentAssetsDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.ChildOtherAssetsReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.ChildOtherAssetsDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.ChildAccountsPayableReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.ChildAccountsPayableDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.ChildCreditCardsReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.ChildCreditCardsDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.ChildOtherCurrentLiabilitiesReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.ChildOtherCurrentLiabilitiesDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.ChildLongTermLiabilitiesReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.ChildLongTermLiabilitiesDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.ChildEquityReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.ChildEquityDetail = new DevExpress.XtraReports.UI.DetailBand();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Detail.HeightF = 0F;
            this.Detail.LockedInUserDesigner = true;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.StylePriority.UseFont = false;
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // checkingSavingsIntervalLabel
            // 
            this.checkingSavingsIntervalLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.checkingSavingsIntervalLabel.CanGrow = false;
            this.checkingSavingsIntervalLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.checkingSavingsIntervalLabel.LocationFloat = new DevExpress.Utils.PointFloat(350.9583F, 0F);
            this.checkingSavingsIntervalLabel.Name = "checkingSavingsIntervalLabel";
            this.checkingSavingsIntervalLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.checkingSavingsIntervalLabel.SizeF = new System.Drawing.SizeF(90.75F, 19.99999F);
            this.checkingSavingsIntervalLabel.StylePriority.UseBorders = false;
            this.checkingSavingsIntervalLabel.StylePriority.UseFont = false;
            this.checkingSavingsIntervalLabel.StylePriority.UsePadding = false;
            this.checkingSavingsIntervalLabel.StylePriority.UseTextAlignment = false;
            this.checkingSavingsIntervalLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // checkingSavingsAccountLabel
            // 
            this.checkingSavingsAccountLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.checkingSavingsAccountLabel.CanGrow = false;
            this.checkingSavingsAccountLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.checkingSavingsAccountLabel.LocationFloat = new DevExpress.Utils.PointFloat(35.33344F, 0F);
            this.checkingSavingsAccountLabel.Name = "checkingSavingsAccountLabel";
            this.checkingSavingsAccountLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.checkingSavingsAccountLabel.SizeF = new System.Drawing.SizeF(315.6249F, 20.00001F);
            this.checkingSavingsAccountLabel.StylePriority.UseBorders = false;
            this.checkingSavingsAccountLabel.StylePriority.UseFont = false;
            this.checkingSavingsAccountLabel.StylePriority.UsePadding = false;
            this.checkingSavingsAccountLabel.StylePriority.UseTextAlignment = false;
            this.checkingSavingsAccountLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // TopMargin
            // 
            this.TopMargin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel1,
            this.xrLabel47,
            this.xrLabel24});
            this.TopMargin.Font = new System.Drawing.Font("Tahoma", 8.25F);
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
            this.ReportDate.Value = new System.DateTime(((long)(0)));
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
            this.xrLabel24.Text = "BALANCE SHEET REPORT";
            this.xrLabel24.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // intervalHeaderLabel
            // 
            this.intervalHeaderLabel.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.intervalHeaderLabel.CanGrow = false;
            this.intervalHeaderLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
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
            // assetsIntervalFooterLabel
            // 
            this.assetsIntervalFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.assetsIntervalFooterLabel.CanGrow = false;
            this.assetsIntervalFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.assetsIntervalFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(350.9583F, 3.178914E-05F);
            this.assetsIntervalFooterLabel.Name = "assetsIntervalFooterLabel";
            this.assetsIntervalFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.assetsIntervalFooterLabel.SizeF = new System.Drawing.SizeF(90.75F, 19.99999F);
            this.assetsIntervalFooterLabel.StylePriority.UseBorders = false;
            this.assetsIntervalFooterLabel.StylePriority.UseFont = false;
            this.assetsIntervalFooterLabel.StylePriority.UsePadding = false;
            this.assetsIntervalFooterLabel.StylePriority.UseTextAlignment = false;
            this.assetsIntervalFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // assetsAccountFooterLabel
            // 
            this.assetsAccountFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.assetsAccountFooterLabel.CanGrow = false;
            this.assetsAccountFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.assetsAccountFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.assetsAccountFooterLabel.Name = "assetsAccountFooterLabel";
            this.assetsAccountFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.assetsAccountFooterLabel.SizeF = new System.Drawing.SizeF(350.9583F, 20.00001F);
            this.assetsAccountFooterLabel.StylePriority.UseBorders = false;
            this.assetsAccountFooterLabel.StylePriority.UseFont = false;
            this.assetsAccountFooterLabel.StylePriority.UsePadding = false;
            this.assetsAccountFooterLabel.StylePriority.UseTextAlignment = false;
            this.assetsAccountFooterLabel.Text = "TOTAL ASSETS";
            this.assetsAccountFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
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
            this.xrLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrLabel2.Name = "xrLabel2";
            this.xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.xrLabel2.SizeF = new System.Drawing.SizeF(353.1249F, 20F);
            this.xrLabel2.StylePriority.UseBorders = false;
            this.xrLabel2.StylePriority.UseFont = false;
            this.xrLabel2.StylePriority.UsePadding = false;
            this.xrLabel2.StylePriority.UseTextAlignment = false;
            this.xrLabel2.Text = "ASSETS";
            this.xrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // AssetsReport
            // 
            this.AssetsReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.AssestsDetail,
            this.CurrentAssetsReport,
            this.OtherAssetsReport,
            this.AssetsReportHeader,
            this.AssetsReportFooter});
            this.AssetsReport.Level = 0;
            this.AssetsReport.Name = "AssetsReport";
            // 
            // AssestsDetail
            // 
            this.AssestsDetail.HeightF = 0F;
            this.AssestsDetail.Name = "AssestsDetail";
            // 
            // CurrentAssetsReport
            // 
            this.CurrentAssetsReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.CurrentAssetsDetail,
            this.CurrentAssetsReportHeader,
            this.CurrentAssetsReportFooter,
            this.CheckingSavingsReport,
            this.AccountsReceivableReport,
            this.OtherCurrentAssetsReport});
            this.CurrentAssetsReport.Level = 0;
            this.CurrentAssetsReport.Name = "CurrentAssetsReport";
            // 
            // CurrentAssetsDetail
            // 
            this.CurrentAssetsDetail.HeightF = 0F;
            this.CurrentAssetsDetail.Name = "CurrentAssetsDetail";
            // 
            // CurrentAssetsReportHeader
            // 
            this.CurrentAssetsReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel3});
            this.CurrentAssetsReportHeader.HeightF = 20.00001F;
            this.CurrentAssetsReportHeader.Name = "CurrentAssetsReportHeader";
            // 
            // xrLabel3
            // 
            this.xrLabel3.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel3.CanGrow = false;
            this.xrLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(9.999998F, 0F);
            this.xrLabel3.Name = "xrLabel3";
            this.xrLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.xrLabel3.SizeF = new System.Drawing.SizeF(343.1249F, 20.00001F);
            this.xrLabel3.StylePriority.UseBorders = false;
            this.xrLabel3.StylePriority.UseFont = false;
            this.xrLabel3.StylePriority.UsePadding = false;
            this.xrLabel3.StylePriority.UseTextAlignment = false;
            this.xrLabel3.Text = "Current Assets";
            this.xrLabel3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // CurrentAssetsReportFooter
            // 
            this.CurrentAssetsReportFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.currentAssetsAccountFooterLabel,
            this.currentAssetsIntervalFooterLabel});
            this.CurrentAssetsReportFooter.HeightF = 20.00001F;
            this.CurrentAssetsReportFooter.Name = "CurrentAssetsReportFooter";
            // 
            // currentAssetsAccountFooterLabel
            // 
            this.currentAssetsAccountFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.currentAssetsAccountFooterLabel.CanGrow = false;
            this.currentAssetsAccountFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.currentAssetsAccountFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(9.999998F, 0F);
            this.currentAssetsAccountFooterLabel.Name = "currentAssetsAccountFooterLabel";
            this.currentAssetsAccountFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.currentAssetsAccountFooterLabel.SizeF = new System.Drawing.SizeF(340.9582F, 20.00001F);
            this.currentAssetsAccountFooterLabel.StylePriority.UseBorders = false;
            this.currentAssetsAccountFooterLabel.StylePriority.UseFont = false;
            this.currentAssetsAccountFooterLabel.StylePriority.UsePadding = false;
            this.currentAssetsAccountFooterLabel.StylePriority.UseTextAlignment = false;
            this.currentAssetsAccountFooterLabel.Text = "Total Current Assets";
            this.currentAssetsAccountFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // currentAssetsIntervalFooterLabel
            // 
            this.currentAssetsIntervalFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.currentAssetsIntervalFooterLabel.CanGrow = false;
            this.currentAssetsIntervalFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.currentAssetsIntervalFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(350.9583F, 0F);
            this.currentAssetsIntervalFooterLabel.Name = "currentAssetsIntervalFooterLabel";
            this.currentAssetsIntervalFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.currentAssetsIntervalFooterLabel.SizeF = new System.Drawing.SizeF(90.75F, 19.99999F);
            this.currentAssetsIntervalFooterLabel.StylePriority.UseBorders = false;
            this.currentAssetsIntervalFooterLabel.StylePriority.UseFont = false;
            this.currentAssetsIntervalFooterLabel.StylePriority.UsePadding = false;
            this.currentAssetsIntervalFooterLabel.StylePriority.UseTextAlignment = false;
            this.currentAssetsIntervalFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // CheckingSavingsReport
            // 
            this.CheckingSavingsReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.CheckingSavingsDetail,
            this.CheckingSavingsReportHeader,
            this.CheckingSavingsReportFooter,
            this.ChildCheckingSavingsReport});
            this.CheckingSavingsReport.Level = 0;
            this.CheckingSavingsReport.Name = "CheckingSavingsReport";
            this.CheckingSavingsReport.PrintOnEmptyDataSource = false;
            // 
            // CheckingSavingsDetail
            // 
            this.CheckingSavingsDetail.HeightF = 0F;
            this.CheckingSavingsDetail.Name = "CheckingSavingsDetail";
            // 
            // CheckingSavingsReportHeader
            // 
            this.CheckingSavingsReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel15});
            this.CheckingSavingsReportHeader.HeightF = 20.00001F;
            this.CheckingSavingsReportHeader.Name = "CheckingSavingsReportHeader";
            // 
            // xrLabel15
            // 
            this.xrLabel15.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel15.CanGrow = false;
            this.xrLabel15.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.xrLabel15.LocationFloat = new DevExpress.Utils.PointFloat(23.95836F, 0F);
            this.xrLabel15.Name = "xrLabel15";
            this.xrLabel15.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.xrLabel15.SizeF = new System.Drawing.SizeF(329.1666F, 20.00001F);
            this.xrLabel15.StylePriority.UseBorders = false;
            this.xrLabel15.StylePriority.UseFont = false;
            this.xrLabel15.StylePriority.UsePadding = false;
            this.xrLabel15.StylePriority.UseTextAlignment = false;
            this.xrLabel15.Text = "Checking / Savings";
            this.xrLabel15.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // CheckingSavingsReportFooter
            // 
            this.CheckingSavingsReportFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.checkingSavingsIntervalFooterLabel,
            this.checkingSavingsAccountFooterLabel});
            this.CheckingSavingsReportFooter.HeightF = 20.00002F;
            this.CheckingSavingsReportFooter.Name = "CheckingSavingsReportFooter";
            // 
            // checkingSavingsIntervalFooterLabel
            // 
            this.checkingSavingsIntervalFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.checkingSavingsIntervalFooterLabel.CanGrow = false;
            this.checkingSavingsIntervalFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.checkingSavingsIntervalFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(350.9583F, 0F);
            this.checkingSavingsIntervalFooterLabel.Name = "checkingSavingsIntervalFooterLabel";
            this.checkingSavingsIntervalFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.checkingSavingsIntervalFooterLabel.SizeF = new System.Drawing.SizeF(90.75F, 19.99999F);
            this.checkingSavingsIntervalFooterLabel.StylePriority.UseBorders = false;
            this.checkingSavingsIntervalFooterLabel.StylePriority.UseFont = false;
            this.checkingSavingsIntervalFooterLabel.StylePriority.UsePadding = false;
            this.checkingSavingsIntervalFooterLabel.StylePriority.UseTextAlignment = false;
            this.checkingSavingsIntervalFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // checkingSavingsAccountFooterLabel
            // 
            this.checkingSavingsAccountFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.checkingSavingsAccountFooterLabel.CanGrow = false;
            this.checkingSavingsAccountFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.checkingSavingsAccountFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(23.95836F, 0F);
            this.checkingSavingsAccountFooterLabel.Name = "checkingSavingsAccountFooterLabel";
            this.checkingSavingsAccountFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.checkingSavingsAccountFooterLabel.SizeF = new System.Drawing.SizeF(326.9998F, 20.00001F);
            this.checkingSavingsAccountFooterLabel.StylePriority.UseBorders = false;
            this.checkingSavingsAccountFooterLabel.StylePriority.UseFont = false;
            this.checkingSavingsAccountFooterLabel.StylePriority.UsePadding = false;
            this.checkingSavingsAccountFooterLabel.StylePriority.UseTextAlignment = false;
            this.checkingSavingsAccountFooterLabel.Text = "Total Checking / Savings";
            this.checkingSavingsAccountFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // AccountsReceivableReport
            // 
            this.AccountsReceivableReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.AccountsReceivableDetail,
            this.AccountsReceivableReportHeader,
            this.AccountsReceivableReportFooter,
            this.ChildAccountsReceivableReport});
            this.AccountsReceivableReport.Level = 1;
            this.AccountsReceivableReport.Name = "AccountsReceivableReport";
            this.AccountsReceivableReport.PrintOnEmptyDataSource = false;
            // 
            // AccountsReceivableDetail
            // 
            this.AccountsReceivableDetail.HeightF = 0F;
            this.AccountsReceivableDetail.Name = "AccountsReceivableDetail";
            // 
            // accountsReceivableIntervalLabel
            // 
            this.accountsReceivableIntervalLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.accountsReceivableIntervalLabel.CanGrow = false;
            this.accountsReceivableIntervalLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.accountsReceivableIntervalLabel.LocationFloat = new DevExpress.Utils.PointFloat(350.9583F, 0F);
            this.accountsReceivableIntervalLabel.Name = "accountsReceivableIntervalLabel";
            this.accountsReceivableIntervalLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.accountsReceivableIntervalLabel.SizeF = new System.Drawing.SizeF(90.75F, 19.99999F);
            this.accountsReceivableIntervalLabel.StylePriority.UseBorders = false;
            this.accountsReceivableIntervalLabel.StylePriority.UseFont = false;
            this.accountsReceivableIntervalLabel.StylePriority.UsePadding = false;
            this.accountsReceivableIntervalLabel.StylePriority.UseTextAlignment = false;
            this.accountsReceivableIntervalLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // accountsReceivableAccountLabel
            // 
            this.accountsReceivableAccountLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.accountsReceivableAccountLabel.CanGrow = false;
            this.accountsReceivableAccountLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.accountsReceivableAccountLabel.LocationFloat = new DevExpress.Utils.PointFloat(37.5F, 0F);
            this.accountsReceivableAccountLabel.Name = "accountsReceivableAccountLabel";
            this.accountsReceivableAccountLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.accountsReceivableAccountLabel.SizeF = new System.Drawing.SizeF(313.4583F, 20.00001F);
            this.accountsReceivableAccountLabel.StylePriority.UseBorders = false;
            this.accountsReceivableAccountLabel.StylePriority.UseFont = false;
            this.accountsReceivableAccountLabel.StylePriority.UsePadding = false;
            this.accountsReceivableAccountLabel.StylePriority.UseTextAlignment = false;
            this.accountsReceivableAccountLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // AccountsReceivableReportHeader
            // 
            this.AccountsReceivableReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel17});
            this.AccountsReceivableReportHeader.HeightF = 20.00001F;
            this.AccountsReceivableReportHeader.Name = "AccountsReceivableReportHeader";
            // 
            // xrLabel17
            // 
            this.xrLabel17.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel17.CanGrow = false;
            this.xrLabel17.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.xrLabel17.LocationFloat = new DevExpress.Utils.PointFloat(23.95836F, 0F);
            this.xrLabel17.Name = "xrLabel17";
            this.xrLabel17.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.xrLabel17.SizeF = new System.Drawing.SizeF(326.9999F, 20.00001F);
            this.xrLabel17.StylePriority.UseBorders = false;
            this.xrLabel17.StylePriority.UseFont = false;
            this.xrLabel17.StylePriority.UsePadding = false;
            this.xrLabel17.StylePriority.UseTextAlignment = false;
            this.xrLabel17.Text = "Accounts Receivable";
            this.xrLabel17.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // AccountsReceivableReportFooter
            // 
            this.AccountsReceivableReportFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.accountsReceivableIntervalFooterLabel,
            this.accountsReceivableAccountFooterLabel});
            this.AccountsReceivableReportFooter.HeightF = 20.00001F;
            this.AccountsReceivableReportFooter.Name = "AccountsReceivableReportFooter";
            // 
            // accountsReceivableIntervalFooterLabel
            // 
            this.accountsReceivableIntervalFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.accountsReceivableIntervalFooterLabel.CanGrow = false;
            this.accountsReceivableIntervalFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.accountsReceivableIntervalFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(350.9583F, 0F);
            this.accountsReceivableIntervalFooterLabel.Name = "accountsReceivableIntervalFooterLabel";
            this.accountsReceivableIntervalFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.accountsReceivableIntervalFooterLabel.SizeF = new System.Drawing.SizeF(90.75F, 19.99999F);
            this.accountsReceivableIntervalFooterLabel.StylePriority.UseBorders = false;
            this.accountsReceivableIntervalFooterLabel.StylePriority.UseFont = false;
            this.accountsReceivableIntervalFooterLabel.StylePriority.UsePadding = false;
            this.accountsReceivableIntervalFooterLabel.StylePriority.UseTextAlignment = false;
            this.accountsReceivableIntervalFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // accountsReceivableAccountFooterLabel
            // 
            this.accountsReceivableAccountFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.accountsReceivableAccountFooterLabel.CanGrow = false;
            this.accountsReceivableAccountFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.accountsReceivableAccountFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(23.95836F, 0F);
            this.accountsReceivableAccountFooterLabel.Name = "accountsReceivableAccountFooterLabel";
            this.accountsReceivableAccountFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.accountsReceivableAccountFooterLabel.SizeF = new System.Drawing.SizeF(326.9998F, 20.00001F);
            this.accountsReceivableAccountFooterLabel.StylePriority.UseBorders = false;
            this.accountsReceivableAccountFooterLabel.StylePriority.UseFont = false;
            this.accountsReceivableAccountFooterLabel.StylePriority.UsePadding = false;
            this.accountsReceivableAccountFooterLabel.StylePriority.UseTextAlignment = false;
            this.accountsReceivableAccountFooterLabel.Text = "Total Accounts Receivable";
            this.accountsReceivableAccountFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // OtherCurrentAssetsReport
            // 
            this.OtherCurrentAssetsReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.OtherCurrentAssetsDetail,
            this.OtherCurrentAssetsReportHeader,
            this.OtherCurrentAssetsReportFooter,
            this.ChildOtherCurrentAssetsReport});
            this.OtherCurrentAssetsReport.Level = 2;
            this.OtherCurrentAssetsReport.Name = "OtherCurrentAssetsReport";
            this.OtherCurrentAssetsReport.PrintOnEmptyDataSource = false;
            // 
            // OtherCurrentAssetsDetail
            // 
            this.OtherCurrentAssetsDetail.HeightF = 0F;
            this.OtherCurrentAssetsDetail.Name = "OtherCurrentAssetsDetail";
            // 
            // otherCurrentAssetsIntervalLabel
            // 
            this.otherCurrentAssetsIntervalLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.otherCurrentAssetsIntervalLabel.CanGrow = false;
            this.otherCurrentAssetsIntervalLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.otherCurrentAssetsIntervalLabel.LocationFloat = new DevExpress.Utils.PointFloat(348.7917F, 0F);
            this.otherCurrentAssetsIntervalLabel.Name = "otherCurrentAssetsIntervalLabel";
            this.otherCurrentAssetsIntervalLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.otherCurrentAssetsIntervalLabel.SizeF = new System.Drawing.SizeF(90.75F, 19.99999F);
            this.otherCurrentAssetsIntervalLabel.StylePriority.UseBorders = false;
            this.otherCurrentAssetsIntervalLabel.StylePriority.UseFont = false;
            this.otherCurrentAssetsIntervalLabel.StylePriority.UsePadding = false;
            this.otherCurrentAssetsIntervalLabel.StylePriority.UseTextAlignment = false;
            this.otherCurrentAssetsIntervalLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // otherCurrentAssetsAccountLabel
            // 
            this.otherCurrentAssetsAccountLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.otherCurrentAssetsAccountLabel.CanGrow = false;
            this.otherCurrentAssetsAccountLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.otherCurrentAssetsAccountLabel.LocationFloat = new DevExpress.Utils.PointFloat(35.33344F, 0F);
            this.otherCurrentAssetsAccountLabel.Name = "otherCurrentAssetsAccountLabel";
            this.otherCurrentAssetsAccountLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.otherCurrentAssetsAccountLabel.SizeF = new System.Drawing.SizeF(313.4583F, 20.00001F);
            this.otherCurrentAssetsAccountLabel.StylePriority.UseBorders = false;
            this.otherCurrentAssetsAccountLabel.StylePriority.UseFont = false;
            this.otherCurrentAssetsAccountLabel.StylePriority.UsePadding = false;
            this.otherCurrentAssetsAccountLabel.StylePriority.UseTextAlignment = false;
            this.otherCurrentAssetsAccountLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // OtherCurrentAssetsReportHeader
            // 
            this.OtherCurrentAssetsReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel20});
            this.OtherCurrentAssetsReportHeader.HeightF = 20.00001F;
            this.OtherCurrentAssetsReportHeader.Name = "OtherCurrentAssetsReportHeader";
            // 
            // xrLabel20
            // 
            this.xrLabel20.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel20.CanGrow = false;
            this.xrLabel20.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.xrLabel20.LocationFloat = new DevExpress.Utils.PointFloat(23.95836F, 0F);
            this.xrLabel20.Name = "xrLabel20";
            this.xrLabel20.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.xrLabel20.SizeF = new System.Drawing.SizeF(326.9999F, 20.00001F);
            this.xrLabel20.StylePriority.UseBorders = false;
            this.xrLabel20.StylePriority.UseFont = false;
            this.xrLabel20.StylePriority.UsePadding = false;
            this.xrLabel20.StylePriority.UseTextAlignment = false;
            this.xrLabel20.Text = "Other Current Assets";
            this.xrLabel20.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // OtherCurrentAssetsReportFooter
            // 
            this.OtherCurrentAssetsReportFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.otherCurrentAssetsIntervalFooterLabel,
            this.otherCurrentAssetsAccountFooterLabel});
            this.OtherCurrentAssetsReportFooter.HeightF = 20.00001F;
            this.OtherCurrentAssetsReportFooter.Name = "OtherCurrentAssetsReportFooter";
            // 
            // otherCurrentAssetsIntervalFooterLabel
            // 
            this.otherCurrentAssetsIntervalFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.otherCurrentAssetsIntervalFooterLabel.CanGrow = false;
            this.otherCurrentAssetsIntervalFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.otherCurrentAssetsIntervalFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(350.9583F, 0F);
            this.otherCurrentAssetsIntervalFooterLabel.Name = "otherCurrentAssetsIntervalFooterLabel";
            this.otherCurrentAssetsIntervalFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.otherCurrentAssetsIntervalFooterLabel.SizeF = new System.Drawing.SizeF(90.75F, 19.99999F);
            this.otherCurrentAssetsIntervalFooterLabel.StylePriority.UseBorders = false;
            this.otherCurrentAssetsIntervalFooterLabel.StylePriority.UseFont = false;
            this.otherCurrentAssetsIntervalFooterLabel.StylePriority.UsePadding = false;
            this.otherCurrentAssetsIntervalFooterLabel.StylePriority.UseTextAlignment = false;
            xrSummary1.Func = DevExpress.XtraReports.UI.SummaryFunc.Custom;
            this.otherCurrentAssetsIntervalFooterLabel.Summary = xrSummary1;
            this.otherCurrentAssetsIntervalFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // otherCurrentAssetsAccountFooterLabel
            // 
            this.otherCurrentAssetsAccountFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.otherCurrentAssetsAccountFooterLabel.CanGrow = false;
            this.otherCurrentAssetsAccountFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.otherCurrentAssetsAccountFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(23.95836F, 0F);
            this.otherCurrentAssetsAccountFooterLabel.Name = "otherCurrentAssetsAccountFooterLabel";
            this.otherCurrentAssetsAccountFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.otherCurrentAssetsAccountFooterLabel.SizeF = new System.Drawing.SizeF(326.9999F, 20.00001F);
            this.otherCurrentAssetsAccountFooterLabel.StylePriority.UseBorders = false;
            this.otherCurrentAssetsAccountFooterLabel.StylePriority.UseFont = false;
            this.otherCurrentAssetsAccountFooterLabel.StylePriority.UsePadding = false;
            this.otherCurrentAssetsAccountFooterLabel.StylePriority.UseTextAlignment = false;
            this.otherCurrentAssetsAccountFooterLabel.Text = "Total Other Current Assets";
            this.otherCurrentAssetsAccountFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // OtherAssetsReport
            // 
            this.OtherAssetsReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.OtherAssetsDetail,
            this.OtherAssetsReportHeader,
            this.OtherAssetsReportFooter,
            this.ChildOtherAssetsReport});
            this.OtherAssetsReport.Level = 1;
            this.OtherAssetsReport.Name = "OtherAssetsReport";
            this.OtherAssetsReport.PrintOnEmptyDataSource = false;
            // 
            // OtherAssetsDetail
            // 
            this.OtherAssetsDetail.HeightF = 0F;
            this.OtherAssetsDetail.Name = "OtherAssetsDetail";
            // 
            // otherAssetsIntervalLabel
            // 
            this.otherAssetsIntervalLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.otherAssetsIntervalLabel.CanGrow = false;
            this.otherAssetsIntervalLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.otherAssetsIntervalLabel.LocationFloat = new DevExpress.Utils.PointFloat(350.9582F, 0F);
            this.otherAssetsIntervalLabel.Name = "otherAssetsIntervalLabel";
            this.otherAssetsIntervalLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.otherAssetsIntervalLabel.SizeF = new System.Drawing.SizeF(90.75F, 19.99999F);
            this.otherAssetsIntervalLabel.StylePriority.UseBorders = false;
            this.otherAssetsIntervalLabel.StylePriority.UseFont = false;
            this.otherAssetsIntervalLabel.StylePriority.UsePadding = false;
            this.otherAssetsIntervalLabel.StylePriority.UseTextAlignment = false;
            this.otherAssetsIntervalLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // otherAssetsAccountLabel
            // 
            this.otherAssetsAccountLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.otherAssetsAccountLabel.CanGrow = false;
            this.otherAssetsAccountLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.otherAssetsAccountLabel.LocationFloat = new DevExpress.Utils.PointFloat(23.95823F, 0F);
            this.otherAssetsAccountLabel.Name = "otherAssetsAccountLabel";
            this.otherAssetsAccountLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.otherAssetsAccountLabel.SizeF = new System.Drawing.SizeF(326.9999F, 20.00001F);
            this.otherAssetsAccountLabel.StylePriority.UseBorders = false;
            this.otherAssetsAccountLabel.StylePriority.UseFont = false;
            this.otherAssetsAccountLabel.StylePriority.UsePadding = false;
            this.otherAssetsAccountLabel.StylePriority.UseTextAlignment = false;
            this.otherAssetsAccountLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // OtherAssetsReportHeader
            // 
            this.OtherAssetsReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel7});
            this.OtherAssetsReportHeader.HeightF = 20.00001F;
            this.OtherAssetsReportHeader.Name = "OtherAssetsReportHeader";
            // 
            // xrLabel7
            // 
            this.xrLabel7.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel7.CanGrow = false;
            this.xrLabel7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.xrLabel7.LocationFloat = new DevExpress.Utils.PointFloat(9.999998F, 0F);
            this.xrLabel7.Name = "xrLabel7";
            this.xrLabel7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.xrLabel7.SizeF = new System.Drawing.SizeF(340.9583F, 20.00001F);
            this.xrLabel7.StylePriority.UseBorders = false;
            this.xrLabel7.StylePriority.UseFont = false;
            this.xrLabel7.StylePriority.UsePadding = false;
            this.xrLabel7.StylePriority.UseTextAlignment = false;
            this.xrLabel7.Text = "Other Assets";
            this.xrLabel7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // OtherAssetsReportFooter
            // 
            this.OtherAssetsReportFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.otherAssetsAccountFooterLabel,
            this.otherAssetsIntervalFooterLabel});
            this.OtherAssetsReportFooter.HeightF = 20.00001F;
            this.OtherAssetsReportFooter.Name = "OtherAssetsReportFooter";
            // 
            // otherAssetsAccountFooterLabel
            // 
            this.otherAssetsAccountFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.otherAssetsAccountFooterLabel.CanGrow = false;
            this.otherAssetsAccountFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.otherAssetsAccountFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(9.999998F, 0F);
            this.otherAssetsAccountFooterLabel.Name = "otherAssetsAccountFooterLabel";
            this.otherAssetsAccountFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.otherAssetsAccountFooterLabel.SizeF = new System.Drawing.SizeF(340.9583F, 20.00001F);
            this.otherAssetsAccountFooterLabel.StylePriority.UseBorders = false;
            this.otherAssetsAccountFooterLabel.StylePriority.UseFont = false;
            this.otherAssetsAccountFooterLabel.StylePriority.UsePadding = false;
            this.otherAssetsAccountFooterLabel.StylePriority.UseTextAlignment = false;
            this.otherAssetsAccountFooterLabel.Text = "Total Other Assets";
            this.otherAssetsAccountFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // otherAssetsIntervalFooterLabel
            // 
            this.otherAssetsIntervalFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.otherAssetsIntervalFooterLabel.CanGrow = false;
            this.otherAssetsIntervalFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.otherAssetsIntervalFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(350.9583F, 0F);
            this.otherAssetsIntervalFooterLabel.Name = "otherAssetsIntervalFooterLabel";
            this.otherAssetsIntervalFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.otherAssetsIntervalFooterLabel.SizeF = new System.Drawing.SizeF(90.75F, 19.99999F);
            this.otherAssetsIntervalFooterLabel.StylePriority.UseBorders = false;
            this.otherAssetsIntervalFooterLabel.StylePriority.UseFont = false;
            this.otherAssetsIntervalFooterLabel.StylePriority.UsePadding = false;
            this.otherAssetsIntervalFooterLabel.StylePriority.UseTextAlignment = false;
            this.otherAssetsIntervalFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // AssetsReportHeader
            // 
            this.AssetsReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel2});
            this.AssetsReportHeader.Expanded = false;
            this.AssetsReportHeader.HeightF = 20F;
            this.AssetsReportHeader.Name = "AssetsReportHeader";
            // 
            // AssetsReportFooter
            // 
            this.AssetsReportFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.assetsAccountFooterLabel,
            this.assetsIntervalFooterLabel});
            this.AssetsReportFooter.HeightF = 20.00002F;
            this.AssetsReportFooter.Name = "AssetsReportFooter";
            // 
            // LiabilitiesEquityReport
            // 
            this.LiabilitiesEquityReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.LiabilitiesEquityDetail,
            this.LiabilitiesReport,
            this.EquityNetIncomeReport,
            this.LiabilitiesEquityReportHeader,
            this.LiabilitiesEquityReportFooter});
            this.LiabilitiesEquityReport.Level = 1;
            this.LiabilitiesEquityReport.Name = "LiabilitiesEquityReport";
            // 
            // LiabilitiesEquityDetail
            // 
            this.LiabilitiesEquityDetail.HeightF = 0F;
            this.LiabilitiesEquityDetail.Name = "LiabilitiesEquityDetail";
            // 
            // LiabilitiesReport
            // 
            this.LiabilitiesReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.LiabilitiesDetail,
            this.LiabilitiesReportHeader,
            this.LiabilitiesReportFooter,
            this.CurrentLiabilitiesReport});
            this.LiabilitiesReport.Level = 0;
            this.LiabilitiesReport.Name = "LiabilitiesReport";
            // 
            // LiabilitiesDetail
            // 
            this.LiabilitiesDetail.HeightF = 0F;
            this.LiabilitiesDetail.Name = "LiabilitiesDetail";
            // 
            // LiabilitiesReportHeader
            // 
            this.LiabilitiesReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel9});
            this.LiabilitiesReportHeader.HeightF = 20F;
            this.LiabilitiesReportHeader.Name = "LiabilitiesReportHeader";
            // 
            // xrLabel9
            // 
            this.xrLabel9.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel9.CanGrow = false;
            this.xrLabel9.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.xrLabel9.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 0F);
            this.xrLabel9.Name = "xrLabel9";
            this.xrLabel9.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.xrLabel9.SizeF = new System.Drawing.SizeF(340.9583F, 19.99995F);
            this.xrLabel9.StylePriority.UseBorders = false;
            this.xrLabel9.StylePriority.UseFont = false;
            this.xrLabel9.StylePriority.UsePadding = false;
            this.xrLabel9.StylePriority.UseTextAlignment = false;
            this.xrLabel9.Text = "Liabilities";
            this.xrLabel9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // LiabilitiesReportFooter
            // 
            this.LiabilitiesReportFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.liabilitiesAccountFooterLabel,
            this.liabilitiesIntervalFooterLabel});
            this.LiabilitiesReportFooter.HeightF = 20.00001F;
            this.LiabilitiesReportFooter.Name = "LiabilitiesReportFooter";
            // 
            // liabilitiesAccountFooterLabel
            // 
            this.liabilitiesAccountFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.liabilitiesAccountFooterLabel.CanGrow = false;
            this.liabilitiesAccountFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.liabilitiesAccountFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 0F);
            this.liabilitiesAccountFooterLabel.Name = "liabilitiesAccountFooterLabel";
            this.liabilitiesAccountFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.liabilitiesAccountFooterLabel.SizeF = new System.Drawing.SizeF(340.9582F, 19.99995F);
            this.liabilitiesAccountFooterLabel.StylePriority.UseBorders = false;
            this.liabilitiesAccountFooterLabel.StylePriority.UseFont = false;
            this.liabilitiesAccountFooterLabel.StylePriority.UsePadding = false;
            this.liabilitiesAccountFooterLabel.StylePriority.UseTextAlignment = false;
            this.liabilitiesAccountFooterLabel.Text = "Total Liabilities";
            this.liabilitiesAccountFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // liabilitiesIntervalFooterLabel
            // 
            this.liabilitiesIntervalFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.liabilitiesIntervalFooterLabel.CanGrow = false;
            this.liabilitiesIntervalFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.liabilitiesIntervalFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(350.9583F, 0F);
            this.liabilitiesIntervalFooterLabel.Name = "liabilitiesIntervalFooterLabel";
            this.liabilitiesIntervalFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.liabilitiesIntervalFooterLabel.SizeF = new System.Drawing.SizeF(90.75F, 19.99999F);
            this.liabilitiesIntervalFooterLabel.StylePriority.UseBorders = false;
            this.liabilitiesIntervalFooterLabel.StylePriority.UseFont = false;
            this.liabilitiesIntervalFooterLabel.StylePriority.UsePadding = false;
            this.liabilitiesIntervalFooterLabel.StylePriority.UseTextAlignment = false;
            this.liabilitiesIntervalFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // CurrentLiabilitiesReport
            // 
            this.CurrentLiabilitiesReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.CurrentLiabilitiesDetail,
            this.CurrentLiabilitiesReportHeader,
            this.CurrentLiabilitiesReportFooter,
            this.AccountsPayableReport,
            this.CreditCardsReport,
            this.OtherCurrentLiabilitiesReport,
            this.LongTermLiabilitiesReport});
            this.CurrentLiabilitiesReport.Level = 0;
            this.CurrentLiabilitiesReport.Name = "CurrentLiabilitiesReport";
            // 
            // CurrentLiabilitiesDetail
            // 
            this.CurrentLiabilitiesDetail.HeightF = 0F;
            this.CurrentLiabilitiesDetail.Name = "CurrentLiabilitiesDetail";
            // 
            // CurrentLiabilitiesReportHeader
            // 
            this.CurrentLiabilitiesReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel13});
            this.CurrentLiabilitiesReportHeader.HeightF = 20.00001F;
            this.CurrentLiabilitiesReportHeader.Name = "CurrentLiabilitiesReportHeader";
            // 
            // xrLabel13
            // 
            this.xrLabel13.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel13.CanGrow = false;
            this.xrLabel13.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.xrLabel13.LocationFloat = new DevExpress.Utils.PointFloat(23.95836F, 0F);
            this.xrLabel13.Name = "xrLabel13";
            this.xrLabel13.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.xrLabel13.SizeF = new System.Drawing.SizeF(326.9998F, 19.99995F);
            this.xrLabel13.StylePriority.UseBorders = false;
            this.xrLabel13.StylePriority.UseFont = false;
            this.xrLabel13.StylePriority.UsePadding = false;
            this.xrLabel13.StylePriority.UseTextAlignment = false;
            this.xrLabel13.Text = "Current Liabilities";
            this.xrLabel13.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // CurrentLiabilitiesReportFooter
            // 
            this.CurrentLiabilitiesReportFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.currentLiabilitiesIntervalFooterLabel,
            this.currentLiabilitiesAccountFooterLabel});
            this.CurrentLiabilitiesReportFooter.HeightF = 20.00001F;
            this.CurrentLiabilitiesReportFooter.Name = "CurrentLiabilitiesReportFooter";
            // 
            // currentLiabilitiesIntervalFooterLabel
            // 
            this.currentLiabilitiesIntervalFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.currentLiabilitiesIntervalFooterLabel.CanGrow = false;
            this.currentLiabilitiesIntervalFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.currentLiabilitiesIntervalFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(350.9583F, 0F);
            this.currentLiabilitiesIntervalFooterLabel.Name = "currentLiabilitiesIntervalFooterLabel";
            this.currentLiabilitiesIntervalFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.currentLiabilitiesIntervalFooterLabel.SizeF = new System.Drawing.SizeF(90.75F, 19.99999F);
            this.currentLiabilitiesIntervalFooterLabel.StylePriority.UseBorders = false;
            this.currentLiabilitiesIntervalFooterLabel.StylePriority.UseFont = false;
            this.currentLiabilitiesIntervalFooterLabel.StylePriority.UsePadding = false;
            this.currentLiabilitiesIntervalFooterLabel.StylePriority.UseTextAlignment = false;
            this.currentLiabilitiesIntervalFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // currentLiabilitiesAccountFooterLabel
            // 
            this.currentLiabilitiesAccountFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.currentLiabilitiesAccountFooterLabel.CanGrow = false;
            this.currentLiabilitiesAccountFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.currentLiabilitiesAccountFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(23.95836F, 0F);
            this.currentLiabilitiesAccountFooterLabel.Name = "currentLiabilitiesAccountFooterLabel";
            this.currentLiabilitiesAccountFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.currentLiabilitiesAccountFooterLabel.SizeF = new System.Drawing.SizeF(326.9998F, 19.99995F);
            this.currentLiabilitiesAccountFooterLabel.StylePriority.UseBorders = false;
            this.currentLiabilitiesAccountFooterLabel.StylePriority.UseFont = false;
            this.currentLiabilitiesAccountFooterLabel.StylePriority.UsePadding = false;
            this.currentLiabilitiesAccountFooterLabel.StylePriority.UseTextAlignment = false;
            this.currentLiabilitiesAccountFooterLabel.Text = "Total Current Liabilities";
            this.currentLiabilitiesAccountFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // AccountsPayableReport
            // 
            this.AccountsPayableReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.AccountsPayableDetail,
            this.AccountsPayableReportHeader,
            this.AccountsPayableReportFooter,
            this.ChildAccountsPayableReport});
            this.AccountsPayableReport.Level = 0;
            this.AccountsPayableReport.Name = "AccountsPayableReport";
            this.AccountsPayableReport.PrintOnEmptyDataSource = false;
            // 
            // AccountsPayableDetail
            // 
            this.AccountsPayableDetail.HeightF = 0F;
            this.AccountsPayableDetail.Name = "AccountsPayableDetail";
            // 
            // accountsPayableIntervalLabel
            // 
            this.accountsPayableIntervalLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.accountsPayableIntervalLabel.CanGrow = false;
            this.accountsPayableIntervalLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.accountsPayableIntervalLabel.LocationFloat = new DevExpress.Utils.PointFloat(348.7918F, 0F);
            this.accountsPayableIntervalLabel.Name = "accountsPayableIntervalLabel";
            this.accountsPayableIntervalLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.accountsPayableIntervalLabel.SizeF = new System.Drawing.SizeF(90.75F, 19.99999F);
            this.accountsPayableIntervalLabel.StylePriority.UseBorders = false;
            this.accountsPayableIntervalLabel.StylePriority.UseFont = false;
            this.accountsPayableIntervalLabel.StylePriority.UsePadding = false;
            this.accountsPayableIntervalLabel.StylePriority.UseTextAlignment = false;
            this.accountsPayableIntervalLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // accountsPayableAccountLabel
            // 
            this.accountsPayableAccountLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.accountsPayableAccountLabel.CanGrow = false;
            this.accountsPayableAccountLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.accountsPayableAccountLabel.LocationFloat = new DevExpress.Utils.PointFloat(47.83355F, 0F);
            this.accountsPayableAccountLabel.Name = "accountsPayableAccountLabel";
            this.accountsPayableAccountLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.accountsPayableAccountLabel.SizeF = new System.Drawing.SizeF(300.9582F, 19.99995F);
            this.accountsPayableAccountLabel.StylePriority.UseBorders = false;
            this.accountsPayableAccountLabel.StylePriority.UseFont = false;
            this.accountsPayableAccountLabel.StylePriority.UsePadding = false;
            this.accountsPayableAccountLabel.StylePriority.UseTextAlignment = false;
            this.accountsPayableAccountLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // AccountsPayableReportHeader
            // 
            this.AccountsPayableReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel23});
            this.AccountsPayableReportHeader.HeightF = 19.99995F;
            this.AccountsPayableReportHeader.Name = "AccountsPayableReportHeader";
            // 
            // xrLabel23
            // 
            this.xrLabel23.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel23.CanGrow = false;
            this.xrLabel23.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.xrLabel23.LocationFloat = new DevExpress.Utils.PointFloat(37.50002F, 0F);
            this.xrLabel23.Name = "xrLabel23";
            this.xrLabel23.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.xrLabel23.SizeF = new System.Drawing.SizeF(313.4582F, 19.99995F);
            this.xrLabel23.StylePriority.UseBorders = false;
            this.xrLabel23.StylePriority.UseFont = false;
            this.xrLabel23.StylePriority.UsePadding = false;
            this.xrLabel23.StylePriority.UseTextAlignment = false;
            this.xrLabel23.Text = "Accounts Payable";
            this.xrLabel23.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // AccountsPayableReportFooter
            // 
            this.AccountsPayableReportFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.accountsPayableIntervalFooterLabel,
            this.accountsPayableAccountFooterLabel});
            this.AccountsPayableReportFooter.HeightF = 19.99999F;
            this.AccountsPayableReportFooter.Name = "AccountsPayableReportFooter";
            // 
            // accountsPayableIntervalFooterLabel
            // 
            this.accountsPayableIntervalFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.accountsPayableIntervalFooterLabel.CanGrow = false;
            this.accountsPayableIntervalFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.accountsPayableIntervalFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(350.9583F, 0F);
            this.accountsPayableIntervalFooterLabel.Name = "accountsPayableIntervalFooterLabel";
            this.accountsPayableIntervalFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.accountsPayableIntervalFooterLabel.SizeF = new System.Drawing.SizeF(90.75F, 19.99999F);
            this.accountsPayableIntervalFooterLabel.StylePriority.UseBorders = false;
            this.accountsPayableIntervalFooterLabel.StylePriority.UseFont = false;
            this.accountsPayableIntervalFooterLabel.StylePriority.UsePadding = false;
            this.accountsPayableIntervalFooterLabel.StylePriority.UseTextAlignment = false;
            this.accountsPayableIntervalFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // accountsPayableAccountFooterLabel
            // 
            this.accountsPayableAccountFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.accountsPayableAccountFooterLabel.CanGrow = false;
            this.accountsPayableAccountFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.accountsPayableAccountFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(37.50002F, 0F);
            this.accountsPayableAccountFooterLabel.Name = "accountsPayableAccountFooterLabel";
            this.accountsPayableAccountFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.accountsPayableAccountFooterLabel.SizeF = new System.Drawing.SizeF(313.4582F, 19.99995F);
            this.accountsPayableAccountFooterLabel.StylePriority.UseBorders = false;
            this.accountsPayableAccountFooterLabel.StylePriority.UseFont = false;
            this.accountsPayableAccountFooterLabel.StylePriority.UsePadding = false;
            this.accountsPayableAccountFooterLabel.StylePriority.UseTextAlignment = false;
            this.accountsPayableAccountFooterLabel.Text = "Total Accounts Payable";
            this.accountsPayableAccountFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // CreditCardsReport
            // 
            this.CreditCardsReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.CreditCardsDetail,
            this.CreditCardsReportHeader,
            this.CreditCardsReportFooter,
            this.ChildCreditCardsReport});
            this.CreditCardsReport.Level = 1;
            this.CreditCardsReport.Name = "CreditCardsReport";
            this.CreditCardsReport.PrintOnEmptyDataSource = false;
            // 
            // CreditCardsDetail
            // 
            this.CreditCardsDetail.HeightF = 0F;
            this.CreditCardsDetail.Name = "CreditCardsDetail";
            // 
            // creditCardsIntervalLabel
            // 
            this.creditCardsIntervalLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.creditCardsIntervalLabel.CanGrow = false;
            this.creditCardsIntervalLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.creditCardsIntervalLabel.LocationFloat = new DevExpress.Utils.PointFloat(348.7917F, 0F);
            this.creditCardsIntervalLabel.Name = "creditCardsIntervalLabel";
            this.creditCardsIntervalLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.creditCardsIntervalLabel.SizeF = new System.Drawing.SizeF(90.75F, 19.99999F);
            this.creditCardsIntervalLabel.StylePriority.UseBorders = false;
            this.creditCardsIntervalLabel.StylePriority.UseFont = false;
            this.creditCardsIntervalLabel.StylePriority.UsePadding = false;
            this.creditCardsIntervalLabel.StylePriority.UseTextAlignment = false;
            this.creditCardsIntervalLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // creditCardsAccountLabel
            // 
            this.creditCardsAccountLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.creditCardsAccountLabel.CanGrow = false;
            this.creditCardsAccountLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.creditCardsAccountLabel.LocationFloat = new DevExpress.Utils.PointFloat(47.83344F, 0F);
            this.creditCardsAccountLabel.Name = "creditCardsAccountLabel";
            this.creditCardsAccountLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.creditCardsAccountLabel.SizeF = new System.Drawing.SizeF(300.9583F, 19.99995F);
            this.creditCardsAccountLabel.StylePriority.UseBorders = false;
            this.creditCardsAccountLabel.StylePriority.UseFont = false;
            this.creditCardsAccountLabel.StylePriority.UsePadding = false;
            this.creditCardsAccountLabel.StylePriority.UseTextAlignment = false;
            this.creditCardsAccountLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // CreditCardsReportHeader
            // 
            this.CreditCardsReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel27});
            this.CreditCardsReportHeader.HeightF = 19.99995F;
            this.CreditCardsReportHeader.Name = "CreditCardsReportHeader";
            // 
            // xrLabel27
            // 
            this.xrLabel27.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel27.CanGrow = false;
            this.xrLabel27.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.xrLabel27.LocationFloat = new DevExpress.Utils.PointFloat(37.5F, 0F);
            this.xrLabel27.Name = "xrLabel27";
            this.xrLabel27.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.xrLabel27.SizeF = new System.Drawing.SizeF(313.4582F, 19.99995F);
            this.xrLabel27.StylePriority.UseBorders = false;
            this.xrLabel27.StylePriority.UseFont = false;
            this.xrLabel27.StylePriority.UsePadding = false;
            this.xrLabel27.StylePriority.UseTextAlignment = false;
            this.xrLabel27.Text = "Credit Cards";
            this.xrLabel27.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // CreditCardsReportFooter
            // 
            this.CreditCardsReportFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.creditCardsIntervalFooterLabel,
            this.creditCardsAccountFooterLabel});
            this.CreditCardsReportFooter.HeightF = 19.99999F;
            this.CreditCardsReportFooter.Name = "CreditCardsReportFooter";
            // 
            // creditCardsIntervalFooterLabel
            // 
            this.creditCardsIntervalFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.creditCardsIntervalFooterLabel.CanGrow = false;
            this.creditCardsIntervalFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.creditCardsIntervalFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(350.9583F, 0F);
            this.creditCardsIntervalFooterLabel.Name = "creditCardsIntervalFooterLabel";
            this.creditCardsIntervalFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.creditCardsIntervalFooterLabel.SizeF = new System.Drawing.SizeF(90.75F, 19.99999F);
            this.creditCardsIntervalFooterLabel.StylePriority.UseBorders = false;
            this.creditCardsIntervalFooterLabel.StylePriority.UseFont = false;
            this.creditCardsIntervalFooterLabel.StylePriority.UsePadding = false;
            this.creditCardsIntervalFooterLabel.StylePriority.UseTextAlignment = false;
            this.creditCardsIntervalFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // creditCardsAccountFooterLabel
            // 
            this.creditCardsAccountFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.creditCardsAccountFooterLabel.CanGrow = false;
            this.creditCardsAccountFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.creditCardsAccountFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(37.5F, 0F);
            this.creditCardsAccountFooterLabel.Name = "creditCardsAccountFooterLabel";
            this.creditCardsAccountFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.creditCardsAccountFooterLabel.SizeF = new System.Drawing.SizeF(313.4582F, 19.99995F);
            this.creditCardsAccountFooterLabel.StylePriority.UseBorders = false;
            this.creditCardsAccountFooterLabel.StylePriority.UseFont = false;
            this.creditCardsAccountFooterLabel.StylePriority.UsePadding = false;
            this.creditCardsAccountFooterLabel.StylePriority.UseTextAlignment = false;
            this.creditCardsAccountFooterLabel.Text = "Total Credit Cards";
            this.creditCardsAccountFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // OtherCurrentLiabilitiesReport
            // 
            this.OtherCurrentLiabilitiesReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.OtherCurrentLiabilitiesDetail,
            this.OtherCurrentLiabilitiesReportHeader,
            this.OtherCurrentLiabilitiesReportFooter,
            this.ChildOtherCurrentLiabilitiesReport});
            this.OtherCurrentLiabilitiesReport.Level = 2;
            this.OtherCurrentLiabilitiesReport.Name = "OtherCurrentLiabilitiesReport";
            this.OtherCurrentLiabilitiesReport.PrintOnEmptyDataSource = false;
            // 
            // OtherCurrentLiabilitiesDetail
            // 
            this.OtherCurrentLiabilitiesDetail.HeightF = 0F;
            this.OtherCurrentLiabilitiesDetail.Name = "OtherCurrentLiabilitiesDetail";
            // 
            // otherCurrentLiabilitiesIntervalLabel
            // 
            this.otherCurrentLiabilitiesIntervalLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.otherCurrentLiabilitiesIntervalLabel.CanGrow = false;
            this.otherCurrentLiabilitiesIntervalLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.otherCurrentLiabilitiesIntervalLabel.LocationFloat = new DevExpress.Utils.PointFloat(350.9584F, 0F);
            this.otherCurrentLiabilitiesIntervalLabel.Name = "otherCurrentLiabilitiesIntervalLabel";
            this.otherCurrentLiabilitiesIntervalLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.otherCurrentLiabilitiesIntervalLabel.SizeF = new System.Drawing.SizeF(90.75F, 19.99999F);
            this.otherCurrentLiabilitiesIntervalLabel.StylePriority.UseBorders = false;
            this.otherCurrentLiabilitiesIntervalLabel.StylePriority.UseFont = false;
            this.otherCurrentLiabilitiesIntervalLabel.StylePriority.UsePadding = false;
            this.otherCurrentLiabilitiesIntervalLabel.StylePriority.UseTextAlignment = false;
            this.otherCurrentLiabilitiesIntervalLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // otherCurrentLiabilitiesAccountLabel
            // 
            this.otherCurrentLiabilitiesAccountLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.otherCurrentLiabilitiesAccountLabel.CanGrow = false;
            this.otherCurrentLiabilitiesAccountLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.otherCurrentLiabilitiesAccountLabel.LocationFloat = new DevExpress.Utils.PointFloat(50.00016F, 0F);
            this.otherCurrentLiabilitiesAccountLabel.Name = "otherCurrentLiabilitiesAccountLabel";
            this.otherCurrentLiabilitiesAccountLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.otherCurrentLiabilitiesAccountLabel.SizeF = new System.Drawing.SizeF(300.9582F, 19.99995F);
            this.otherCurrentLiabilitiesAccountLabel.StylePriority.UseBorders = false;
            this.otherCurrentLiabilitiesAccountLabel.StylePriority.UseFont = false;
            this.otherCurrentLiabilitiesAccountLabel.StylePriority.UsePadding = false;
            this.otherCurrentLiabilitiesAccountLabel.StylePriority.UseTextAlignment = false;
            this.otherCurrentLiabilitiesAccountLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // OtherCurrentLiabilitiesReportHeader
            // 
            this.OtherCurrentLiabilitiesReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel30});
            this.OtherCurrentLiabilitiesReportHeader.HeightF = 19.99995F;
            this.OtherCurrentLiabilitiesReportHeader.Name = "OtherCurrentLiabilitiesReportHeader";
            // 
            // xrLabel30
            // 
            this.xrLabel30.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel30.CanGrow = false;
            this.xrLabel30.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.xrLabel30.LocationFloat = new DevExpress.Utils.PointFloat(37.50002F, 0F);
            this.xrLabel30.Name = "xrLabel30";
            this.xrLabel30.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.xrLabel30.SizeF = new System.Drawing.SizeF(313.4582F, 19.99995F);
            this.xrLabel30.StylePriority.UseBorders = false;
            this.xrLabel30.StylePriority.UseFont = false;
            this.xrLabel30.StylePriority.UsePadding = false;
            this.xrLabel30.StylePriority.UseTextAlignment = false;
            this.xrLabel30.Text = "Other Current Liabilities";
            this.xrLabel30.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // OtherCurrentLiabilitiesReportFooter
            // 
            this.OtherCurrentLiabilitiesReportFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.otherCurrentLiabilitiesIntervalFooterLabel,
            this.otherCurrentLiabilitiesAccountFooterLabel});
            this.OtherCurrentLiabilitiesReportFooter.HeightF = 19.99999F;
            this.OtherCurrentLiabilitiesReportFooter.Name = "OtherCurrentLiabilitiesReportFooter";
            // 
            // otherCurrentLiabilitiesIntervalFooterLabel
            // 
            this.otherCurrentLiabilitiesIntervalFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.otherCurrentLiabilitiesIntervalFooterLabel.CanGrow = false;
            this.otherCurrentLiabilitiesIntervalFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.otherCurrentLiabilitiesIntervalFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(350.9583F, 0F);
            this.otherCurrentLiabilitiesIntervalFooterLabel.Name = "otherCurrentLiabilitiesIntervalFooterLabel";
            this.otherCurrentLiabilitiesIntervalFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.otherCurrentLiabilitiesIntervalFooterLabel.SizeF = new System.Drawing.SizeF(90.75F, 19.99999F);
            this.otherCurrentLiabilitiesIntervalFooterLabel.StylePriority.UseBorders = false;
            this.otherCurrentLiabilitiesIntervalFooterLabel.StylePriority.UseFont = false;
            this.otherCurrentLiabilitiesIntervalFooterLabel.StylePriority.UsePadding = false;
            this.otherCurrentLiabilitiesIntervalFooterLabel.StylePriority.UseTextAlignment = false;
            this.otherCurrentLiabilitiesIntervalFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // otherCurrentLiabilitiesAccountFooterLabel
            // 
            this.otherCurrentLiabilitiesAccountFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.otherCurrentLiabilitiesAccountFooterLabel.CanGrow = false;
            this.otherCurrentLiabilitiesAccountFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.otherCurrentLiabilitiesAccountFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(37.50002F, 0F);
            this.otherCurrentLiabilitiesAccountFooterLabel.Name = "otherCurrentLiabilitiesAccountFooterLabel";
            this.otherCurrentLiabilitiesAccountFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.otherCurrentLiabilitiesAccountFooterLabel.SizeF = new System.Drawing.SizeF(313.4582F, 19.99995F);
            this.otherCurrentLiabilitiesAccountFooterLabel.StylePriority.UseBorders = false;
            this.otherCurrentLiabilitiesAccountFooterLabel.StylePriority.UseFont = false;
            this.otherCurrentLiabilitiesAccountFooterLabel.StylePriority.UsePadding = false;
            this.otherCurrentLiabilitiesAccountFooterLabel.StylePriority.UseTextAlignment = false;
            this.otherCurrentLiabilitiesAccountFooterLabel.Text = "Total Other Current Liabilities";
            this.otherCurrentLiabilitiesAccountFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // LongTermLiabilitiesReport
            // 
            this.LongTermLiabilitiesReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.LongTermLiabilitiesDetail,
            this.LongTermLiabilitiesReportHeader,
            this.LongTermLiabilitiesReportFooter,
            this.ChildLongTermLiabilitiesReport});
            this.LongTermLiabilitiesReport.Level = 3;
            this.LongTermLiabilitiesReport.Name = "LongTermLiabilitiesReport";
            this.LongTermLiabilitiesReport.PrintOnEmptyDataSource = false;
            // 
            // LongTermLiabilitiesDetail
            // 
            this.LongTermLiabilitiesDetail.HeightF = 0F;
            this.LongTermLiabilitiesDetail.Name = "LongTermLiabilitiesDetail";
            // 
            // longTermLiabilitiesIntervalLabel
            // 
            this.longTermLiabilitiesIntervalLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.longTermLiabilitiesIntervalLabel.CanGrow = false;
            this.longTermLiabilitiesIntervalLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.longTermLiabilitiesIntervalLabel.LocationFloat = new DevExpress.Utils.PointFloat(348.7917F, 0F);
            this.longTermLiabilitiesIntervalLabel.Name = "longTermLiabilitiesIntervalLabel";
            this.longTermLiabilitiesIntervalLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.longTermLiabilitiesIntervalLabel.SizeF = new System.Drawing.SizeF(90.75F, 19.99999F);
            this.longTermLiabilitiesIntervalLabel.StylePriority.UseBorders = false;
            this.longTermLiabilitiesIntervalLabel.StylePriority.UseFont = false;
            this.longTermLiabilitiesIntervalLabel.StylePriority.UsePadding = false;
            this.longTermLiabilitiesIntervalLabel.StylePriority.UseTextAlignment = false;
            this.longTermLiabilitiesIntervalLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // LongTermLiabilitiesAccountLabel
            // 
            this.LongTermLiabilitiesAccountLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.LongTermLiabilitiesAccountLabel.CanGrow = false;
            this.LongTermLiabilitiesAccountLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.LongTermLiabilitiesAccountLabel.LocationFloat = new DevExpress.Utils.PointFloat(47.83344F, 0F);
            this.LongTermLiabilitiesAccountLabel.Name = "LongTermLiabilitiesAccountLabel";
            this.LongTermLiabilitiesAccountLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.LongTermLiabilitiesAccountLabel.SizeF = new System.Drawing.SizeF(300.9581F, 19.99995F);
            this.LongTermLiabilitiesAccountLabel.StylePriority.UseBorders = false;
            this.LongTermLiabilitiesAccountLabel.StylePriority.UseFont = false;
            this.LongTermLiabilitiesAccountLabel.StylePriority.UsePadding = false;
            this.LongTermLiabilitiesAccountLabel.StylePriority.UseTextAlignment = false;
            this.LongTermLiabilitiesAccountLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // LongTermLiabilitiesReportHeader
            // 
            this.LongTermLiabilitiesReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel26});
            this.LongTermLiabilitiesReportHeader.HeightF = 19.99995F;
            this.LongTermLiabilitiesReportHeader.Name = "LongTermLiabilitiesReportHeader";
            // 
            // xrLabel26
            // 
            this.xrLabel26.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel26.CanGrow = false;
            this.xrLabel26.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.xrLabel26.LocationFloat = new DevExpress.Utils.PointFloat(37.50002F, 0F);
            this.xrLabel26.Name = "xrLabel26";
            this.xrLabel26.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.xrLabel26.SizeF = new System.Drawing.SizeF(313.4581F, 19.99995F);
            this.xrLabel26.StylePriority.UseBorders = false;
            this.xrLabel26.StylePriority.UseFont = false;
            this.xrLabel26.StylePriority.UsePadding = false;
            this.xrLabel26.StylePriority.UseTextAlignment = false;
            this.xrLabel26.Text = "Long Term Liabilities";
            this.xrLabel26.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // LongTermLiabilitiesReportFooter
            // 
            this.LongTermLiabilitiesReportFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.longTermLiabilitiesIntervalFooterLabel,
            this.longTermLiabilitiesAccountFooterLabel});
            this.LongTermLiabilitiesReportFooter.HeightF = 20.00008F;
            this.LongTermLiabilitiesReportFooter.Name = "LongTermLiabilitiesReportFooter";
            // 
            // longTermLiabilitiesIntervalFooterLabel
            // 
            this.longTermLiabilitiesIntervalFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.longTermLiabilitiesIntervalFooterLabel.CanGrow = false;
            this.longTermLiabilitiesIntervalFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.longTermLiabilitiesIntervalFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(350.9583F, 0F);
            this.longTermLiabilitiesIntervalFooterLabel.Name = "longTermLiabilitiesIntervalFooterLabel";
            this.longTermLiabilitiesIntervalFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.longTermLiabilitiesIntervalFooterLabel.SizeF = new System.Drawing.SizeF(90.75F, 19.99999F);
            this.longTermLiabilitiesIntervalFooterLabel.StylePriority.UseBorders = false;
            this.longTermLiabilitiesIntervalFooterLabel.StylePriority.UseFont = false;
            this.longTermLiabilitiesIntervalFooterLabel.StylePriority.UsePadding = false;
            this.longTermLiabilitiesIntervalFooterLabel.StylePriority.UseTextAlignment = false;
            this.longTermLiabilitiesIntervalFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // longTermLiabilitiesAccountFooterLabel
            // 
            this.longTermLiabilitiesAccountFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.longTermLiabilitiesAccountFooterLabel.CanGrow = false;
            this.longTermLiabilitiesAccountFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.longTermLiabilitiesAccountFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(37.50002F, 0.0001271566F);
            this.longTermLiabilitiesAccountFooterLabel.Name = "longTermLiabilitiesAccountFooterLabel";
            this.longTermLiabilitiesAccountFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.longTermLiabilitiesAccountFooterLabel.SizeF = new System.Drawing.SizeF(313.4581F, 19.99995F);
            this.longTermLiabilitiesAccountFooterLabel.StylePriority.UseBorders = false;
            this.longTermLiabilitiesAccountFooterLabel.StylePriority.UseFont = false;
            this.longTermLiabilitiesAccountFooterLabel.StylePriority.UsePadding = false;
            this.longTermLiabilitiesAccountFooterLabel.StylePriority.UseTextAlignment = false;
            this.longTermLiabilitiesAccountFooterLabel.Text = "Total Long Term Liabilities";
            this.longTermLiabilitiesAccountFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // EquityNetIncomeReport
            // 
            this.EquityNetIncomeReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.EquiptyNetIncomeDetail,
            this.EquityNetIncomeReportHeader,
            this.EquityNetIncomeReportFooter,
            this.EquityReport,
            this.NetIncomeReport});
            this.EquityNetIncomeReport.Level = 1;
            this.EquityNetIncomeReport.Name = "EquityNetIncomeReport";
            // 
            // EquiptyNetIncomeDetail
            // 
            this.EquiptyNetIncomeDetail.HeightF = 0F;
            this.EquiptyNetIncomeDetail.Name = "EquiptyNetIncomeDetail";
            // 
            // EquityNetIncomeReportHeader
            // 
            this.EquityNetIncomeReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel11});
            this.EquityNetIncomeReportHeader.HeightF = 20F;
            this.EquityNetIncomeReportHeader.Name = "EquityNetIncomeReportHeader";
            // 
            // xrLabel11
            // 
            this.xrLabel11.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel11.CanGrow = false;
            this.xrLabel11.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.xrLabel11.LocationFloat = new DevExpress.Utils.PointFloat(10.00002F, 0F);
            this.xrLabel11.Name = "xrLabel11";
            this.xrLabel11.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.xrLabel11.SizeF = new System.Drawing.SizeF(340.9582F, 19.99995F);
            this.xrLabel11.StylePriority.UseBorders = false;
            this.xrLabel11.StylePriority.UseFont = false;
            this.xrLabel11.StylePriority.UsePadding = false;
            this.xrLabel11.StylePriority.UseTextAlignment = false;
            this.xrLabel11.Text = "Equity";
            this.xrLabel11.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // EquityNetIncomeReportFooter
            // 
            this.EquityNetIncomeReportFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.equityNetIncomeAccountFooterLabel,
            this.equityNetIncomeIntervalFooterLabel});
            this.EquityNetIncomeReportFooter.HeightF = 20.00001F;
            this.EquityNetIncomeReportFooter.Name = "EquityNetIncomeReportFooter";
            // 
            // equityNetIncomeAccountFooterLabel
            // 
            this.equityNetIncomeAccountFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.equityNetIncomeAccountFooterLabel.CanGrow = false;
            this.equityNetIncomeAccountFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.equityNetIncomeAccountFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(10.00002F, 0F);
            this.equityNetIncomeAccountFooterLabel.Name = "equityNetIncomeAccountFooterLabel";
            this.equityNetIncomeAccountFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.equityNetIncomeAccountFooterLabel.SizeF = new System.Drawing.SizeF(340.9582F, 19.99995F);
            this.equityNetIncomeAccountFooterLabel.StylePriority.UseBorders = false;
            this.equityNetIncomeAccountFooterLabel.StylePriority.UseFont = false;
            this.equityNetIncomeAccountFooterLabel.StylePriority.UsePadding = false;
            this.equityNetIncomeAccountFooterLabel.StylePriority.UseTextAlignment = false;
            this.equityNetIncomeAccountFooterLabel.Text = "Total Equipty";
            this.equityNetIncomeAccountFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // equityNetIncomeIntervalFooterLabel
            // 
            this.equityNetIncomeIntervalFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.equityNetIncomeIntervalFooterLabel.CanGrow = false;
            this.equityNetIncomeIntervalFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.equityNetIncomeIntervalFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(350.9583F, 0F);
            this.equityNetIncomeIntervalFooterLabel.Name = "equityNetIncomeIntervalFooterLabel";
            this.equityNetIncomeIntervalFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.equityNetIncomeIntervalFooterLabel.SizeF = new System.Drawing.SizeF(90.75F, 19.99999F);
            this.equityNetIncomeIntervalFooterLabel.StylePriority.UseBorders = false;
            this.equityNetIncomeIntervalFooterLabel.StylePriority.UseFont = false;
            this.equityNetIncomeIntervalFooterLabel.StylePriority.UsePadding = false;
            this.equityNetIncomeIntervalFooterLabel.StylePriority.UseTextAlignment = false;
            this.equityNetIncomeIntervalFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // EquityReport
            // 
            this.EquityReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.EquityDetail,
            this.ChildEquityReport});
            this.EquityReport.Level = 0;
            this.EquityReport.Name = "EquityReport";
            this.EquityReport.PrintOnEmptyDataSource = false;
            // 
            // EquityDetail
            // 
            this.EquityDetail.HeightF = 0F;
            this.EquityDetail.Name = "EquityDetail";
            // 
            // equityIntervalLabel
            // 
            this.equityIntervalLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.equityIntervalLabel.CanGrow = false;
            this.equityIntervalLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.equityIntervalLabel.LocationFloat = new DevExpress.Utils.PointFloat(350.9583F, 0F);
            this.equityIntervalLabel.Name = "equityIntervalLabel";
            this.equityIntervalLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.equityIntervalLabel.SizeF = new System.Drawing.SizeF(90.75F, 19.99999F);
            this.equityIntervalLabel.StylePriority.UseBorders = false;
            this.equityIntervalLabel.StylePriority.UseFont = false;
            this.equityIntervalLabel.StylePriority.UsePadding = false;
            this.equityIntervalLabel.StylePriority.UseTextAlignment = false;
            this.equityIntervalLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // equityAccountLabel
            // 
            this.equityAccountLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.equityAccountLabel.CanGrow = false;
            this.equityAccountLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.equityAccountLabel.LocationFloat = new DevExpress.Utils.PointFloat(23.95836F, 0F);
            this.equityAccountLabel.Name = "equityAccountLabel";
            this.equityAccountLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.equityAccountLabel.SizeF = new System.Drawing.SizeF(326.9998F, 19.99995F);
            this.equityAccountLabel.StylePriority.UseBorders = false;
            this.equityAccountLabel.StylePriority.UseFont = false;
            this.equityAccountLabel.StylePriority.UsePadding = false;
            this.equityAccountLabel.StylePriority.UseTextAlignment = false;
            this.equityAccountLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // NetIncomeReport
            // 
            this.NetIncomeReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.NetIncomeDetail,
            this.NetIncomeReportFooter});
            this.NetIncomeReport.Level = 1;
            this.NetIncomeReport.Name = "NetIncomeReport";
            // 
            // NetIncomeDetail
            // 
            this.NetIncomeDetail.HeightF = 0F;
            this.NetIncomeDetail.Name = "NetIncomeDetail";
            // 
            // NetIncomeReportFooter
            // 
            this.NetIncomeReportFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.netIncomeIntervalFooterLabel,
            this.netIncomeAccountFooterLabel});
            this.NetIncomeReportFooter.HeightF = 19.99999F;
            this.NetIncomeReportFooter.Name = "NetIncomeReportFooter";
            // 
            // netIncomeIntervalFooterLabel
            // 
            this.netIncomeIntervalFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.netIncomeIntervalFooterLabel.CanGrow = false;
            this.netIncomeIntervalFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.netIncomeIntervalFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(350.9583F, 0F);
            this.netIncomeIntervalFooterLabel.Name = "netIncomeIntervalFooterLabel";
            this.netIncomeIntervalFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.netIncomeIntervalFooterLabel.SizeF = new System.Drawing.SizeF(90.75F, 19.99999F);
            this.netIncomeIntervalFooterLabel.StylePriority.UseBorders = false;
            this.netIncomeIntervalFooterLabel.StylePriority.UseFont = false;
            this.netIncomeIntervalFooterLabel.StylePriority.UsePadding = false;
            this.netIncomeIntervalFooterLabel.StylePriority.UseTextAlignment = false;
            this.netIncomeIntervalFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // netIncomeAccountFooterLabel
            // 
            this.netIncomeAccountFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.netIncomeAccountFooterLabel.CanGrow = false;
            this.netIncomeAccountFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.netIncomeAccountFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(23.95836F, 0F);
            this.netIncomeAccountFooterLabel.Name = "netIncomeAccountFooterLabel";
            this.netIncomeAccountFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.netIncomeAccountFooterLabel.SizeF = new System.Drawing.SizeF(326.9998F, 19.99995F);
            this.netIncomeAccountFooterLabel.StylePriority.UseBorders = false;
            this.netIncomeAccountFooterLabel.StylePriority.UseFont = false;
            this.netIncomeAccountFooterLabel.StylePriority.UsePadding = false;
            this.netIncomeAccountFooterLabel.StylePriority.UseTextAlignment = false;
            this.netIncomeAccountFooterLabel.Text = "Net Income";
            this.netIncomeAccountFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // LiabilitiesEquityReportHeader
            // 
            this.LiabilitiesEquityReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel4});
            this.LiabilitiesEquityReportHeader.Expanded = false;
            this.LiabilitiesEquityReportHeader.HeightF = 20F;
            this.LiabilitiesEquityReportHeader.Name = "LiabilitiesEquityReportHeader";
            // 
            // xrLabel4
            // 
            this.xrLabel4.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel4.CanGrow = false;
            this.xrLabel4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.xrLabel4.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrLabel4.Name = "xrLabel4";
            this.xrLabel4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.xrLabel4.SizeF = new System.Drawing.SizeF(350.9583F, 19.99995F);
            this.xrLabel4.StylePriority.UseBorders = false;
            this.xrLabel4.StylePriority.UseFont = false;
            this.xrLabel4.StylePriority.UsePadding = false;
            this.xrLabel4.StylePriority.UseTextAlignment = false;
            this.xrLabel4.Text = "LIABILITIES & EQUITY";
            this.xrLabel4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // LiabilitiesEquityReportFooter
            // 
            this.LiabilitiesEquityReportFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.liabilitiesEquityAccountFooterLabel,
            this.liabilitiesEquityIntervalFooterLabel});
            this.LiabilitiesEquityReportFooter.Expanded = false;
            this.LiabilitiesEquityReportFooter.HeightF = 20F;
            this.LiabilitiesEquityReportFooter.Name = "LiabilitiesEquityReportFooter";
            // 
            // liabilitiesEquityAccountFooterLabel
            // 
            this.liabilitiesEquityAccountFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.liabilitiesEquityAccountFooterLabel.CanGrow = false;
            this.liabilitiesEquityAccountFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.liabilitiesEquityAccountFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.liabilitiesEquityAccountFooterLabel.Name = "liabilitiesEquityAccountFooterLabel";
            this.liabilitiesEquityAccountFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.liabilitiesEquityAccountFooterLabel.SizeF = new System.Drawing.SizeF(350.9582F, 19.99995F);
            this.liabilitiesEquityAccountFooterLabel.StylePriority.UseBorders = false;
            this.liabilitiesEquityAccountFooterLabel.StylePriority.UseFont = false;
            this.liabilitiesEquityAccountFooterLabel.StylePriority.UsePadding = false;
            this.liabilitiesEquityAccountFooterLabel.StylePriority.UseTextAlignment = false;
            this.liabilitiesEquityAccountFooterLabel.Text = "TOTAL LIABILITIES & EQUITY";
            this.liabilitiesEquityAccountFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // liabilitiesEquityIntervalFooterLabel
            // 
            this.liabilitiesEquityIntervalFooterLabel.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.liabilitiesEquityIntervalFooterLabel.CanGrow = false;
            this.liabilitiesEquityIntervalFooterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.liabilitiesEquityIntervalFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(350.9583F, 0F);
            this.liabilitiesEquityIntervalFooterLabel.Name = "liabilitiesEquityIntervalFooterLabel";
            this.liabilitiesEquityIntervalFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.liabilitiesEquityIntervalFooterLabel.SizeF = new System.Drawing.SizeF(90.75F, 19.99999F);
            this.liabilitiesEquityIntervalFooterLabel.StylePriority.UseBorders = false;
            this.liabilitiesEquityIntervalFooterLabel.StylePriority.UseFont = false;
            this.liabilitiesEquityIntervalFooterLabel.StylePriority.UsePadding = false;
            this.liabilitiesEquityIntervalFooterLabel.StylePriority.UseTextAlignment = false;
            this.liabilitiesEquityIntervalFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // ChildCheckingSavingsReport
            // 
            this.ChildCheckingSavingsReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.ChildCheckingSavingsDetail});
            this.ChildCheckingSavingsReport.Level = 0;
            this.ChildCheckingSavingsReport.Name = "ChildCheckingSavingsReport";
            // 
            // ChildCheckingSavingsDetail
            // 
            this.ChildCheckingSavingsDetail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.checkingSavingsIntervalLabel,
            this.checkingSavingsAccountLabel});
            this.ChildCheckingSavingsDetail.HeightF = 20.00001F;
            this.ChildCheckingSavingsDetail.Name = "ChildCheckingSavingsDetail";
            // 
            // ChildAccountsReceivableReport
            // 
            this.ChildAccountsReceivableReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.ChildAccountsReceivableDetail});
            this.ChildAccountsReceivableReport.Level = 0;
            this.ChildAccountsReceivableReport.Name = "ChildAccountsReceivableReport";
            // 
            // ChildAccountsReceivableDetail
            // 
            this.ChildAccountsReceivableDetail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.accountsReceivableIntervalLabel,
            this.accountsReceivableAccountLabel});
            this.ChildAccountsReceivableDetail.HeightF = 20.00001F;
            this.ChildAccountsReceivableDetail.Name = "ChildAccountsReceivableDetail";
            // 
            // ChildOtherCurrentAssetsReport
            // 
            this.ChildOtherCurrentAssetsReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.ChildOtherCurrentAssetsDetail});
            this.ChildOtherCurrentAssetsReport.Level = 0;
            this.ChildOtherCurrentAssetsReport.Name = "ChildOtherCurrentAssetsReport";
            // 
            // ChildOtherCurrentAssetsDetail
            // 
            this.ChildOtherCurrentAssetsDetail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.otherCurrentAssetsAccountLabel,
            this.otherCurrentAssetsIntervalLabel});
            this.ChildOtherCurrentAssetsDetail.HeightF = 20.00001F;
            this.ChildOtherCurrentAssetsDetail.Name = "ChildOtherCurrentAssetsDetail";
            // 
            // ChildOtherAssetsReport
            // 
            this.ChildOtherAssetsReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.ChildOtherAssetsDetail});
            this.ChildOtherAssetsReport.Level = 0;
            this.ChildOtherAssetsReport.Name = "ChildOtherAssetsReport";
            // 
            // ChildOtherAssetsDetail
            // 
            this.ChildOtherAssetsDetail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.otherAssetsAccountLabel,
            this.otherAssetsIntervalLabel});
            this.ChildOtherAssetsDetail.HeightF = 20.00001F;
            this.ChildOtherAssetsDetail.Name = "ChildOtherAssetsDetail";
            // 
            // ChildAccountsPayableReport
            // 
            this.ChildAccountsPayableReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.ChildAccountsPayableDetail});
            this.ChildAccountsPayableReport.Level = 0;
            this.ChildAccountsPayableReport.Name = "ChildAccountsPayableReport";
            // 
            // ChildAccountsPayableDetail
            // 
            this.ChildAccountsPayableDetail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.accountsPayableAccountLabel,
            this.accountsPayableIntervalLabel});
            this.ChildAccountsPayableDetail.HeightF = 19.99999F;
            this.ChildAccountsPayableDetail.Name = "ChildAccountsPayableDetail";
            // 
            // ChildCreditCardsReport
            // 
            this.ChildCreditCardsReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.ChildCreditCardsDetail});
            this.ChildCreditCardsReport.Level = 0;
            this.ChildCreditCardsReport.Name = "ChildCreditCardsReport";
            // 
            // ChildCreditCardsDetail
            // 
            this.ChildCreditCardsDetail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.creditCardsAccountLabel,
            this.creditCardsIntervalLabel});
            this.ChildCreditCardsDetail.HeightF = 19.99999F;
            this.ChildCreditCardsDetail.Name = "ChildCreditCardsDetail";
            // 
            // ChildOtherCurrentLiabilitiesReport
            // 
            this.ChildOtherCurrentLiabilitiesReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.ChildOtherCurrentLiabilitiesDetail});
            this.ChildOtherCurrentLiabilitiesReport.Level = 0;
            this.ChildOtherCurrentLiabilitiesReport.Name = "ChildOtherCurrentLiabilitiesReport";
            // 
            // ChildOtherCurrentLiabilitiesDetail
            // 
            this.ChildOtherCurrentLiabilitiesDetail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.otherCurrentLiabilitiesAccountLabel,
            this.otherCurrentLiabilitiesIntervalLabel});
            this.ChildOtherCurrentLiabilitiesDetail.HeightF = 19.99999F;
            this.ChildOtherCurrentLiabilitiesDetail.Name = "ChildOtherCurrentLiabilitiesDetail";
            // 
            // ChildLongTermLiabilitiesReport
            // 
            this.ChildLongTermLiabilitiesReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.ChildLongTermLiabilitiesDetail});
            this.ChildLongTermLiabilitiesReport.Level = 0;
            this.ChildLongTermLiabilitiesReport.Name = "ChildLongTermLiabilitiesReport";
            // 
            // ChildLongTermLiabilitiesDetail
            // 
            this.ChildLongTermLiabilitiesDetail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.LongTermLiabilitiesAccountLabel,
            this.longTermLiabilitiesIntervalLabel});
            this.ChildLongTermLiabilitiesDetail.HeightF = 19.99999F;
            this.ChildLongTermLiabilitiesDetail.Name = "ChildLongTermLiabilitiesDetail";
            // 
            // ChildEquityReport
            // 
            this.ChildEquityReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.ChildEquityDetail});
            this.ChildEquityReport.Level = 0;
            this.ChildEquityReport.Name = "ChildEquityReport";
            // 
            // ChildEquityDetail
            // 
            this.ChildEquityDetail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.equityAccountLabel,
            this.equityIntervalLabel});
            this.ChildEquityDetail.HeightF = 19.99999F;
            this.ChildEquityDetail.Name = "ChildEquityDetail";
            // 
            // CompanyBalanceSheetReport
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.PageHeader,
            this.AssetsReport,
            this.LiabilitiesEquityReport});
            this.Font = new System.Drawing.Font("Tahoma", 9.75F);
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
    }
}
