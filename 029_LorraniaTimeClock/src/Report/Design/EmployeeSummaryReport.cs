/*
 * Lays out the employee summary: single fields for the employee and the names of the related
 * department, shift, employment type and payroll cycle, then a list bound to UserAccruals with
 * hours to two decimals.
 */
namespace Lorrania.TimeClock.Report.Design
{
    /// <summary>Employee summary (report type 035001) of EmployeeHRMaintenance: the employee and the accruals.</summary>
    public class EmployeeSummaryReport : Lorrania.Controls.LorraniaReportLayout
    {
        public EmployeeSummaryReport()
            : base("Employee Summary")
        {
            AddFields(Detail, "Employee", "FullName", "Code", "Code", "Department", "Department.Name", "Shift", "Shift.Name",
                "Employment Type", "EmploymentType.Name", "Payroll Cycle", "PayrollCycle.Name");
            AddList(this, "UserAccruals", "Accrual", "TimeClockAccrual.Name", "Accrued", "HoursAccrued:{0:0.00}",
                "Taken", "HoursTaken:{0:0.00}", "Balance", "TotalHours:{0:0.00}");
        }
    }
}
