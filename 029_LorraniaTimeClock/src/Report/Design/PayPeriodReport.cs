namespace Lorrania.TimeClock.Report.Design
{
    /// <summary>Pay period report (report type 029001) of TimeCardMaintenance: each time card with its totals.</summary>
    public class PayPeriodReport : Lorrania.Controls.LorraniaReportLayout
    {
        public PayPeriodReport()
            : base("Pay Period Report")
        {
            AddFields(Detail, "Pay Period", "Name", "From", "StartDate:{0:d}", "To", "EndDate:{0:d}");
            AddList(AddList(this, "TimeCards", "Employee", "User.FullName", "Total Hours", "TotalSum"),
                "TimeCards.TimeCardTotals", "Entry Type", "TimeClockEntryType.Name", "Hours", "TotalHours:{0:0.00}");
        }
    }
}
