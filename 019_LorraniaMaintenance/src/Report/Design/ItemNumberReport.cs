namespace Lorrania.Maintenance.Report.Design
{
    /// <summary>Item number list (report type 009001) of ItemNumberMaintenance.</summary>
    public class ItemNumberReport : MaintenanceListReport
    {
        public ItemNumberReport()
            : base("Item Number Report", "Code", "Code", "Name", "Name")
        {
        }
    }
}
