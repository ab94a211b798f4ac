namespace Lorrania.Maintenance.Report.Design
{
    /// <summary>Location list (report type 010001) of LocationMaintenance.</summary>
    public class LocationReport : MaintenanceListReport
    {
        public LocationReport()
            : base("Location Report", "Code", "Code", "Description", "Description", "Full Location", "FullLocation")
        {
        }
    }
}
