namespace Lorrania.Accounting.Report.Design
{
    public partial class CompanyBalanceSheetReport : Lorrania.Controls.LorraniaReport
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.XRLabel xrLabel24;
        private DevExpress.XtraReports.UI.XRLabel xrLabel47;
        private DevExpress.XtraReports.UI.XRLabel checkingSavingsAccountLabel;
        private DevExpress.XtraReports.UI.XRLabel intervalHeaderLabel;
        private DevExpress.XtraReports.UI.XRLabel checkingSavingsIntervalLabel;
        private DevExpress.XtraReports.Parameters.Parameter ReportDate;
        private DevExpress.XtraReports.UI.XRLabel assetsIntervalFooterLabel;
        private DevExpress.XtraReports.UI.XRLabel assetsAccountFooterLabel;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private DevExpress.XtraReports.Parameters.Parameter DivisionName;
        public DevExpress.XtraReports.UI.DetailBand Detail;
        public DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel3;
        private DevExpress.XtraReports.UI.XRLabel xrLabel4;
        private DevExpress.XtraReports.UI.XRLabel liabilitiesEquityIntervalFooterLabel;
        private DevExpress.XtraReports.UI.XRLabel liabilitiesEquityAccountFooterLabel;
        private DevExpress.XtraReports.UI.XRLabel currentAssetsIntervalFooterLabel;
        private DevExpress.XtraReports.UI.XRLabel currentAssetsAccountFooterLabel;
        private DevExpress.XtraReports.UI.XRLabel xrLabel7;
        private DevExpress.XtraReports.UI.XRLabel otherAssetsIntervalFooterLabel;
        private DevExpress.XtraReports.UI.XRLabel otherAssetsAccountFooterLabel;
        private DevExpress.XtraReports.UI.XRLabel xrLabel9;
        private DevExpress.XtraReports.UI.XRLabel liabilitiesAccountFooterLabel;
        private DevExpress.XtraReports.UI.XRLabel liabilitiesIntervalFooterLabel;
        private DevExpress.XtraReports.UI.XRLabel xrLabel11;
        private DevExpress.XtraReports.UI.XRLabel equityNetIncomeIntervalFooterLabel;
        private DevExpress.XtraReports.UI.XRLabel equityNetIncomeAccountFooterLabel;
        private DevExpress.XtraReports.UI.ReportHeaderBand LiabilitiesReportHeader;
        private DevExpress.XtraReports.UI.XRLabel xrLabel13;
        private DevExpress.XtraReports.UI.XRLabel currentLiabilitiesIntervalFooterLabel;
        private DevExpress.XtraReports.UI.XRLabel currentLiabilitiesAccountFooterLabel;
        private DevExpress.XtraReports.UI.XRLabel xrLabel15;
        private DevExpress.XtraReports.UI.XRLabel checkingSavingsIntervalFooterLabel;
        private DevExpress.XtraReports.UI.XRLabel checkingSavingsAccountFooterLabel;
        private DevExpress.XtraReports.UI.XRLabel xrLabel17;
        private DevExpress.XtraReports.UI.XRLabel accountsReceivableIntervalFooterLabel;
        private DevExpress.XtraReports.UI.XRLabel accountsReceivableAccountFooterLabel;
        private DevExpress.XtraReports.UI.ReportHeaderBand OtherCurrentAssetsReportHeader;
        private DevExpress.XtraReports.UI.XRLabel xrLabel20;
        private DevExpress.XtraReports.UI.XRLabel otherCurrentAssetsIntervalFooterLabel;
        private DevExpress.XtraReports.UI.XRLabel otherCurrentAssetsAccountFooterLabel;
        private DevExpress.XtraReports.UI.XRLabel xrLabel23;
        private DevExpress.XtraReports.UI.XRLabel accountsPayableIntervalFooterLabel;
        private DevExpress.XtraReports.UI.XRLabel accountsPayableAccountFooterLabel;
        private DevExpress.XtraReports.UI.XRLabel xrLabel27;
        private DevExpress.XtraReports.UI.XRLabel creditCardsIntervalFooterLabel;
        private DevExpress.XtraReports.UI.XRLabel creditCardsAccountFooterLabel;
        private DevExpress.XtraReports.UI.XRLabel xrLabel30;
        private DevExpress.XtraReports.UI.XRLabel otherCurrentLiabilitiesIntervalFooterLabel;
        private DevExpress.XtraReports.UI.XRLabel otherCurrentLiabilitiesAccountFooterLabel;
        private DevExpress.XtraReports.UI.XRLabel netIncomeIntervalFooterLabel;
        private DevExpress.XtraReports.UI.XRLabel netIncomeAccountFooterLabel;
        public DevExpress.XtraReports.UI.DetailReportBand AssetsReport;
        public DevExpress.XtraReports.UI.DetailBand AssestsDetail;
        public DevExpress.XtraReports.UI.DetailReportBand LiabilitiesEquityReport;
        public DevExpress.XtraReports.UI.DetailReportBand CurrentAssetsReport;
        public DevExpress.XtraReports.UI.DetailReportBand OtherAssetsReport;
        public DevExpress.XtraReports.UI.ReportFooterBand AssetsReportFooter;
        public DevExpress.XtraReports.UI.DetailBand CurrentAssetsDetail;
        public DevExpress.XtraReports.UI.DetailBand OtherAssetsDetail;
        public DevExpress.XtraReports.UI.ReportFooterBand CurrentAssetsReportFooter;
        public DevExpress.XtraReports.UI.ReportFooterBand OtherAssetsReportFooter;
        public DevExpress.XtraReports.UI.ReportHeaderBand AssetsReportHeader;
        public DevExpress.XtraReports.UI.ReportHeaderBand CurrentAssetsReportHeader;
        public DevExpress.XtraReports.UI.DetailReportBand CheckingSavingsReport;
        public DevExpress.XtraReports.UI.DetailBand CheckingSavingsDetail;
        public DevExpress.XtraReports.UI.ReportHeaderBand CheckingSavingsReportHeader;
        public DevExpress.XtraReports.UI.DetailReportBand AccountsReceivableReport;
        public DevExpress.XtraReports.UI.DetailReportBand OtherCurrentAssetsReport;
        public DevExpress.XtraReports.UI.DetailBand LiabilitiesEquityDetail;
        public DevExpress.XtraReports.UI.DetailReportBand LiabilitiesReport;
        public DevExpress.XtraReports.UI.DetailBand LiabilitiesDetail;
        public DevExpress.XtraReports.UI.DetailReportBand EquityNetIncomeReport;
        public DevExpress.XtraReports.UI.ReportHeaderBand OtherAssetsReportHeader;
        public DevExpress.XtraReports.UI.ReportHeaderBand LiabilitiesEquityReportHeader;
        public DevExpress.XtraReports.UI.DetailReportBand CurrentLiabilitiesReport;
        public DevExpress.XtraReports.UI.DetailBand CurrentLiabilitiesDetail;
        public DevExpress.XtraReports.UI.ReportHeaderBand CurrentLiabilitiesReportHeader;
        public DevExpress.XtraReports.UI.ReportFooterBand CurrentLiabilitiesReportFooter;
        public DevExpress.XtraReports.UI.ReportFooterBand CheckingSavingsReportFooter;
        public DevExpress.XtraReports.UI.DetailBand AccountsReceivableDetail;
        public DevExpress.XtraReports.UI.ReportHeaderBand AccountsReceivableReportHeader;
        public DevExpress.XtraReports.UI.ReportFooterBand AccountsReceivableReportFooter;
        public DevExpress.XtraReports.UI.DetailBand OtherCurrentAssetsDetail;
        public DevExpress.XtraReports.UI.ReportFooterBand OtherCurrentAssetsReportFooter;
        public DevExpress.XtraReports.UI.DetailReportBand AccountsPayableReport;
        public DevExpress.XtraReports.UI.DetailBand AccountsPayableDetail;
        public DevExpress.XtraReports.UI.ReportHeaderBand AccountsPayableReportHeader;
        public DevExpress.XtraReports.UI.ReportFooterBand AccountsPayableReportFooter;
        public DevExpress.XtraReports.UI.DetailReportBand CreditCardsReport;
        public DevExpress.XtraReports.UI.DetailReportBand OtherCurrentLiabilitiesReport;
        public DevExpress.XtraReports.UI.DetailBand EquiptyNetIncomeDetail;
        public DevExpress.XtraReports.UI.ReportFooterBand LiabilitiesEquityReportFooter;
        public DevExpress.XtraReports.UI.ReportHeaderBand EquityNetIncomeReportHeader;
        public DevExpress.XtraReports.UI.ReportFooterBand EquityNetIncomeReportFooter;
        public DevExpress.XtraReports.UI.DetailReportBand EquityReport;
        public DevExpress.XtraReports.UI.DetailBand EquityDetail;
        public DevExpress.XtraReports.UI.DetailReportBand NetIncomeReport;
        public DevExpress.XtraReports.UI.DetailBand NetIncomeDetail;
        public DevExpress.XtraReports.UI.ReportFooterBand NetIncomeReportFooter;
        private DevExpress.XtraReports.UI.XRLabel accountsReceivableIntervalLabel;
        private DevExpress.XtraReports.UI.XRLabel accountsReceivableAccountLabel;
        private DevExpress.XtraReports.UI.XRLabel otherCurrentAssetsIntervalLabel;
        private DevExpress.XtraReports.UI.XRLabel otherCurrentAssetsAccountLabel;
        private DevExpress.XtraReports.UI.XRLabel accountsPayableIntervalLabel;
        private DevExpress.XtraReports.UI.XRLabel accountsPayableAccountLabel;
        private DevExpress.XtraReports.UI.XRLabel creditCardsIntervalLabel;
        private DevExpress.XtraReports.UI.XRLabel creditCardsAccountLabel;
        private DevExpress.XtraReports.UI.XRLabel otherCurrentLiabilitiesIntervalLabel;
        private DevExpress.XtraReports.UI.XRLabel otherCurrentLiabilitiesAccountLabel;
        private DevExpress.XtraReports.UI.XRLabel xrLabel26;
        private DevExpress.XtraReports.UI.XRLabel longTermLiabilitiesIntervalLabel;
        private DevExpress.XtraReports.UI.XRLabel LongTermLiabilitiesAccountLabel;
        private DevExpress.XtraReports.UI.XRLabel longTermLiabilitiesIntervalFooterLabel;
        private DevExpress.XtraReports.UI.XRLabel longTermLiabilitiesAccountFooterLabel;
        private DevExpress.XtraReports.UI.XRLabel equityIntervalLabel;
        private DevExpress.XtraReports.UI.XRLabel equityAccountLabel;
        private DevExpress.XtraReports.UI.XRLabel otherAssetsIntervalLabel;
        private DevExpress.XtraReports.UI.XRLabel otherAssetsAccountLabel;
        public DevExpress.XtraReports.UI.DetailReportBand LongTermLiabilitiesReport;
        public DevExpress.XtraReports.UI.DetailBand CreditCardsDetail;
        public DevExpress.XtraReports.UI.ReportHeaderBand CreditCardsReportHeader;
        public DevExpress.XtraReports.UI.ReportFooterBand CreditCardsReportFooter;
        public DevExpress.XtraReports.UI.DetailBand OtherCurrentLiabilitiesDetail;
        public DevExpress.XtraReports.UI.ReportHeaderBand OtherCurrentLiabilitiesReportHeader;
        public DevExpress.XtraReports.UI.ReportFooterBand OtherCurrentLiabilitiesReportFooter;
        public DevExpress.XtraReports.UI.DetailBand LongTermLiabilitiesDetail;
        public DevExpress.XtraReports.UI.ReportHeaderBand LongTermLiabilitiesReportHeader;
        public DevExpress.XtraReports.UI.ReportFooterBand LongTermLiabilitiesReportFooter;
        public DevExpress.XtraReports.UI.ReportFooterBand LiabilitiesReportFooter;
        public DevExpress.XtraReports.UI.DetailReportBand ChildCheckingSavingsReport;
        public DevExpress.XtraReports.UI.DetailBand ChildCheckingSavingsDetail;
        public DevExpress.XtraReports.UI.DetailReportBand ChildAccountsReceivableReport;
        public DevExpress.XtraReports.UI.DetailBand ChildAccountsReceivableDetail;
        public DevExpress.XtraReports.UI.DetailReportBand ChildOtherCurrentAssetsReport;
        public DevExpress.XtraReports.UI.DetailBand ChildOtherCurrentAssetsDetail;
        public DevExpress.XtraReports.UI.DetailReportBand ChildOtherAssetsReport;
        public DevExpress.XtraReports.UI.DetailBand ChildOtherAssetsDetail;
        public DevExpress.XtraReports.UI.DetailReportBand ChildAccountsPayableReport;
        public DevExpress.XtraReports.UI.DetailBand ChildAccountsPayableDetail;
        public DevExpress.XtraReports.UI.DetailReportBand ChildCreditCardsReport;
        public DevExpress.XtraReports.UI.DetailBand ChildCreditCardsDetail;
        public DevExpress.XtraReports.UI.DetailReportBand ChildOtherCurrentLiabilitiesReport;
        public DevExpress.XtraReports.UI.DetailBand ChildOtherCurrentLiabilitiesDetail;
        public DevExpress.XtraReports.UI.DetailReportBand ChildLongTermLiabilitiesReport;
        public DevExpress.XtraReports.UI.DetailBand ChildLongTermLiabilitiesDetail;
        public DevExpress.XtraReports.UI.DetailReportBand ChildEquityReport;
        public DevExpress.XtraReports.UI.DetailBand ChildEquityDetail;

        public CompanyBalanceSheetReport()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
			{
				if (components != null)
				components.Dispose();
			}
            base.Dispose(disposing);
        }
    }
}
