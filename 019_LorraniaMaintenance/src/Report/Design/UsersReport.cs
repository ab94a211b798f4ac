/*
 * User list report: portrait layout titled Users Report, with heading and property-path pairs for
 * code, first and last names and the enabled flag.
 */
namespace Lorrania.Maintenance.Report.Design
{
    /// <summary>User list (report type 026001) of UserMaintenance.</summary>
    public class UsersReport : Lorrania.Controls.LorraniaReportLayout
    {
        public UsersReport()
            : base(landscape: false, "Users Report", "Code", "Code", "First Name", "FirstName", "Last Name", "LastName", "Enabled", "Enabled")
        {
        }
    }
}
