namespace Lorrania.TimeClock.Report.Design
{
    /// <summary>Attendance summary (report type 031002) of AbsenteeReportScreen: the counts per employee.</summary>
    public class AttendanceSummaryReport : TimeClockReportLayout
    {
        public AttendanceSummaryReport()
            : base("Attendance Summary")
        {
            AddDateParameter(ReportHeader, "From", "attSummaryStartDate");
            AddDateParameter(ReportHeader, "To", "attSummaryEndDate");
            AddColumns(ReportHeader, Detail, "Employee", "EmployeeName", "Department", "Department", "Shift", "Shift",
                "Absent", "Absent", "Late", "Late", "Late From Lunch", "LateFromLunch", "Left Early", "LeftEarly");
        }
    }
}
