namespace Lorrania.Maintenance.Report.Design
{
    /// <summary>Item class list (report type 008001) of ItemClassMaintenance.</summary>
    public class ItemClassReport : MaintenanceListReport
    {
        public ItemClassReport()
            : base("Item Class Report", "Code", "Code", "Name", "Name")
        {
        }
    }
}
