using DevExpress.XtraReports.UI;

namespace Lorrania.TimeClock.Report.Design
{
    /// <summary>
    /// Time card (report type 029003) of TimeCardMaintenance: the card's entries, then its totals in
    /// the subreport "totalsSubreport", which the screen fills with a TimeCardTotalsReport.
    /// </summary>
    public class TimeCardReport : Lorrania.Controls.LorraniaReportLayout
    {
        public TimeCardReport()
            : base("Time Card", withReportFooter: true)
        {
            AddFields(Detail, "Employee", "User.FullName", "Pay Period", "PayPeriod.Name", "Dates", "DisplayName");
            AddList(this, "TimeClockEntries", "Type", "TimeClockEntryType.Name", "Clock In", "ClockIn:{0:g}", "Lunch Out", "LunchOut:{0:t}",
                "Lunch In", "LunchIn:{0:t}", "Clock Out", "ClockOut:{0:t}", "Lunch", "LunchHours:{0:0.00}", "Hours", "TotalHours:{0:0.00}");
            ReportFooter.HeightF = 2 * RowHeight;
            ReportFooter.Controls.Add(new XRSubreport
            {
                Name = "totalsSubreport",
                LocationFloat = new DevExpress.Utils.PointFloat(0f, RowHeight),
                SizeF = new System.Drawing.SizeF(PageContentWidth, RowHeight)
            });
        }
    }
}
