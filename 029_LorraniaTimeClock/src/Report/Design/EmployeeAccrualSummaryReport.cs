namespace Lorrania.TimeClock.Report.Design
{
    /// <summary>Employee accrual summary (report type 030001) of UserAccrualMaintenance: one line per user accrual listed.</summary>
    public class EmployeeAccrualSummaryReport : Lorrania.Controls.LorraniaReportLayout
    {
        public EmployeeAccrualSummaryReport()
            : base("Employee Accrual Summary")
        {
            AddColumns(ReportHeader, Detail, "Employee", "User.FullName", "Accrual", "TimeClockAccrual.Name", "Yearly", "YearlyAccrual:{0:0.00}",
                "Accrued", "HoursAccrued:{0:0.00}", "Taken", "HoursTaken:{0:0.00}", "Balance", "TotalHours:{0:0.00}");
        }
    }
}
