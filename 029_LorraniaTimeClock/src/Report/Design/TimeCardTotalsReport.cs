namespace Lorrania.TimeClock.Report.Design
{
    /// <summary>Totals subreport of the time card report: the hours of the card per entry type.</summary>
    public class TimeCardTotalsReport : Lorrania.Controls.LorraniaReportLayout
    {
        public TimeCardTotalsReport()
            : base("Totals")
        {
            AddList(this, "TimeCardTotals", "Entry Type", "TimeClockEntryType.Name", "Hours", "TotalHours:{0:0.00}");
        }
    }
}
