/*
 * Activity log list report: a portrait layout titled Activity Log Report, given six heading and
 * property-path pairs, some reached through User and ActivityLogType.
 */
namespace Lorrania.Maintenance.Report.Design
{
    /// <summary>Activity log list (report type 001001) of ActivityLogReportMaintenance.</summary>
    public class ActivtyLogReport : Lorrania.Controls.LorraniaReportLayout
    {
        public ActivtyLogReport()
            : base(landscape: false, "Activity Log Report", "First Name", "User.FirstName", "Last Name", "User.LastName", "Date", "DateStamp", "Activity", "ActivityLogType.Description", "Old Value", "OldVal", "Comment", "Comment")
        {
        }
    }
}
