namespace Lorrania.TimeClock.Report.Design
{
    /// <summary>Pay period summary (report type 029002) of TimeCardMaintenance: one line per time card.</summary>
    public class PayPeriodSummaryReport : Lorrania.Controls.LorraniaReportLayout
    {
        public PayPeriodSummaryReport()
            : base("Pay Period Summary")
        {
            AddFields(Detail, "Pay Period", "Name", "From", "StartDate:{0:d}", "To", "EndDate:{0:d}");
            AddList(this, "TimeCards", "Employee", "User.FullName", "Total Hours", "TotalSum");
        }
    }
}
