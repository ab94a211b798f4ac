/*
 * Location list report: portrait layout titled Location Report, with heading and property-path
 * pairs for code, description and full location.
 */
namespace Lorrania.Maintenance.Report.Design
{
    /// <summary>Location list (report type 010001) of LocationMaintenance.</summary>
    public class LocationReport : Lorrania.Controls.LorraniaReportLayout
    {
        public LocationReport()
            : base(landscape: false, "Location Report", "Code", "Code", "Description", "Description", "Full Location", "FullLocation")
        {
        }
    }
}
