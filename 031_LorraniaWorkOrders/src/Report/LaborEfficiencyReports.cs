/*
 * Defines six labor efficiency layouts that differ only in title and subject column. Each passes
 * its title and its subject's caption and field to LaborEfficiencyReportLayout. That base class
 * adds the subject column, followed by the same six columns for every report.
 */
namespace Lorrania.WorkOrders.Report
{
    /// <summary>
    /// Labor efficiency reports of LaborEfficiencyReport (report types 028001, 038001, 039001 for one
    /// department, employee or work center, 040001-042001 for several): one line per
    /// LaborEfficiencyReportResults row of the screen's grid, grouped by its subject column.
    /// </summary>
    public class LaborEfficiencyReportLayout : Lorrania.Controls.LorraniaReportLayout
    {
        public LaborEfficiencyReportLayout(string title, string subjectCaption, string subjectField)
            : base(title)
        {
            // The arguments alternate caption and field, and a field may carry its format after a
            // colon, as in "Hours:{0:0.00}". The subject pair comes first, so the subject is the
            // leftmost column.
            AddColumns(ReportHeader, Detail, subjectCaption, subjectField, "Type of Hours", "WorkOrderTypeOfHour", "Period", "Period",
                "Hours", "Hours:{0:0.00}", "Est. Setup", "EstSetUpTime:{0:0.00}", "Est. Run", "EstRunTime:{0:0.00}", "Efficiency %", "Percentage:{0:0.00}");
        }
    }

    /// <summary>
    /// The single and multiple variants of each subject differ only in the title's plural.
    /// </summary>
    public class LaborEfficiencySingleDepartmentReport : LaborEfficiencyReportLayout
    {
        public LaborEfficiencySingleDepartmentReport() : base("Labor Efficiency by Department", "Department", "Department") { }
    }

    public class LaborEfficiencySingleEmployeeReport : LaborEfficiencyReportLayout
    {
        /// <summary>
        /// The employee column shows only the UserLastName field.
        /// </summary>
        public LaborEfficiencySingleEmployeeReport() : base("Labor Efficiency by Employee", "Employee", "UserLastName") { }
    }

    public class LaborEfficiencySingleWorkCenterReport : LaborEfficiencyReportLayout
    {
        public LaborEfficiencySingleWorkCenterReport() : base("Labor Efficiency by Work Center", "Work Center", "WorkCenter") { }
    }

    public class LaborEfficiencyMultipleDepartmentReport : LaborEfficiencyReportLayout
    {
        public LaborEfficiencyMultipleDepartmentReport() : base("Labor Efficiency by Departments", "Department", "Department") { }
    }

    public class LaborEfficiencyMultipleEmployeeReport : LaborEfficiencyReportLayout
    {
        public LaborEfficiencyMultipleEmployeeReport() : base("Labor Efficiency by Employees", "Employee", "UserLastName") { }
    }

    public class LaborEfficiencyMultipleWorkCenterReport : LaborEfficiencyReportLayout
    {
        public LaborEfficiencyMultipleWorkCenterReport() : base("Labor Efficiency by Work Centers", "Work Center", "WorkCenter") { }
    }
}
