/*
 * Builds the attendance summary layout: From and To date parameters in the short-date format, then
 * caption and field pairs for the employee, department and shift, followed by the four attendance
 * counts.
 */
namespace Lorrania.TimeClock.Report.Design
{
    /// <summary>Attendance summary (report type 031002) of AbsenteeReportScreen: the counts per employee.</summary>
    public class AttendanceSummaryReport : Lorrania.Controls.LorraniaReportLayout
    {
        public AttendanceSummaryReport()
            : base("Attendance Summary")
        {
            AddParameter("From", "attSummaryStartDate", typeof(System.DateTime), "{0:d}");
            AddParameter("To", "attSummaryEndDate", typeof(System.DateTime), "{0:d}");
            AddColumns(ReportHeader, Detail, "Employee", "EmployeeName", "Department", "Department", "Shift", "Shift",
                "Absent", "Absent", "Late", "Late", "Late From Lunch", "LateFromLunch", "Left Early", "LeftEarly");
        }
    }
}
