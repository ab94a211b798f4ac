namespace Lorrania.Maintenance.Report.Design
{
    /// <summary>Item number list (report type 009001) of ItemNumberMaintenance.</summary>
    public class ItemNumberReport : Lorrania.Controls.LorraniaReportLayout
    {
        public ItemNumberReport()
            : base(landscape: false, "Item Number Report", "Code", "Code", "Name", "Name")
        {
        }
    }
}
