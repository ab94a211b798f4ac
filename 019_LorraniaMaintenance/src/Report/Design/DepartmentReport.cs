/*
 * Department list report: portrait layout titled Department Report, with heading and property-path
 * pairs for code, name and leader.
 */
namespace Lorrania.Maintenance.Report.Design
{
    /// <summary>Department list (report type 002001) of DepartmentMaintenance.</summary>
    public class DepartmentReport : Lorrania.Controls.LorraniaReportLayout
    {
        public DepartmentReport()
            : base(landscape: false, "Department Report", "Code", "Code", "Name", "Name", "Leader", "Leader")
        {
        }
    }
}
