namespace Lorrania.Maintenance.Report.Design
{
    /// <summary>Department list (report type 002001) of DepartmentMaintenance.</summary>
    public class DepartmentReport : MaintenanceListReport
    {
        public DepartmentReport()
            : base("Department Report", "Code", "Code", "Name", "Name", "Leader", "Leader")
        {
        }
    }
}
