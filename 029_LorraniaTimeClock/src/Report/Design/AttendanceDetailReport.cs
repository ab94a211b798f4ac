namespace Lorrania.TimeClock.Report.Design
{
    /// <summary>Attendance detail (report type 031001) of AbsenteeReportScreen: one line per absence or late arrival.</summary>
    public class AttendanceDetailReport : TimeClockReportLayout
    {
        public AttendanceDetailReport()
            : base("Attendance Detail")
        {
            AddDateParameter(ReportHeader, "From", "attDetailStartDate");
            AddDateParameter(ReportHeader, "To", "attDetailEndDate");
            AddColumns(ReportHeader, Detail, "Date", "Date:{0:d}", "Employee", "EmployeeName", "Department", "Department", "Shift", "Shift",
                "Shift In", "ShiftInTime", "Clock In", "ClockInTime", "Lunch Out", "LunchOutTime", "Lunch In", "LunchInTime",
                "Clock Out", "ClockOutTime", "Status", "Status");
        }
    }
}
