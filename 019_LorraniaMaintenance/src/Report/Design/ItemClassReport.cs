namespace Lorrania.Maintenance.Report.Design
{
    /// <summary>Item class list (report type 008001) of ItemClassMaintenance.</summary>
    public class ItemClassReport : Lorrania.Controls.LorraniaReportLayout
    {
        public ItemClassReport()
            : base(landscape: false, "Item Class Report", "Code", "Code", "Name", "Name")
        {
        }
    }
}
