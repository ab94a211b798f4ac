/*
 * Builds the attendance detail layout in code: a From and a To date parameter, each shown in the
 * short-date format, then one header caption and one detail field per column.
 */
namespace Lorrania.TimeClock.Report.Design
{
    /// <summary>Attendance detail (report type 031001) of AbsenteeReportScreen: one line per absence or late arrival.</summary>
    public class AttendanceDetailReport : Lorrania.Controls.LorraniaReportLayout
    {
        public AttendanceDetailReport()
            : base("Attendance Detail")
        {
            AddParameter("From", "attDetailStartDate", typeof(System.DateTime), "{0:d}");
            AddParameter("To", "attDetailEndDate", typeof(System.DateTime), "{0:d}");
            // The arguments are caption and field pairs after the two bands; "Date:{0:d}" has the
            // same form as the parameters' format strings, and the other fields have no format.
            AddColumns(ReportHeader, Detail, "Date", "Date:{0:d}", "Employee", "EmployeeName", "Department", "Department", "Shift", "Shift",
                "Shift In", "ShiftInTime", "Clock In", "ClockInTime", "Lunch Out", "LunchOutTime", "Lunch In", "LunchInTime",
                "Clock Out", "ClockOutTime", "Status", "Status");
        }
    }
}
