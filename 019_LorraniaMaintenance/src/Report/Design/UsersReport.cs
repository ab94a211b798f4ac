namespace Lorrania.Maintenance.Report.Design
{
    /// <summary>User list (report type 026001) of UserMaintenance.</summary>
    public class UsersReport : MaintenanceListReport
    {
        public UsersReport()
            : base("Users Report", "Code", "Code", "First Name", "FirstName", "Last Name", "LastName", "Enabled", "Enabled")
        {
        }
    }
}
