using DevExpress.XtraReports.UI;

namespace Lorrania.Accounting.Report.Design
{
    /// <summary>
    /// Plain layout of the customer balances by aging range (CustomerAgingSummaryReport gives the rows
    /// of ICustomerAgingManager.FindSummaryByCriteria). The screen binds nameLabel, and binds and
    /// clones the interval header, row and footer labels to the right of each other, one per range.
    /// </summary>
    public class CustomerAgingSummaryReport : AccountingReportLayout
    {
        private const float NameWidth = 140f;
        private const float IntervalWidth = 54f;

        public CustomerAgingSummaryReport() : base("CUSTOMER AGING SUMMARY")
        {
            AddDivisionAndDateParameters();
            PageHeader.Controls.Add(Label("nameHeaderLabel", "Name", 0f, 0f, NameWidth, BoldFont));
            PageHeader.Controls.Add(Label("intervalHeaderLabel", null, NameWidth + 2, 0f, IntervalWidth, BoldFont));
            Detail.Controls.Add(Label("nameLabel", null, 0f, 0f, NameWidth, null));
            Detail.Controls.Add(Label("intervalLabel", null, NameWidth + 2, 0f, IntervalWidth, null));
            ReportFooter.Controls.Add(Label("totalFooterLabel", "Total", 0f, 0f, NameWidth, BoldFont));
            ReportFooter.Controls.Add(Label("intervalFooterLabel", null, NameWidth + 2, 0f, IntervalWidth, BoldFont));
            PageHeader.HeightF = Detail.HeightF = ReportFooter.HeightF = RowHeight;
        }
    }
}
