namespace Lorrania.Inventory.Report.Design
{
    /// <summary>
    /// Export of an inventory worksheet (report type 006003) for counting outside the program: no
    /// title, so that the first exported line is the column header that the worksheet's Import
    /// reads back (the line key, physical count, standard cost and comment columns).
    /// </summary>
    public class ExportWorksheetReport : Lorrania.Controls.LorraniaReportLayout
    {
        public ExportWorksheetReport()
            : base(landscape: true, null,
                   "ItemInventroyTransItemPK", "ItemInventoryWorkSheetItemPK", "Part Number", "PartNumber",
                   "Description", "Description", "Location", "ItemInventoryLocationDescription",
                   "Quantity On Hand", "QuantityOnHand", "Physical Count", "PhysicalCount",
                   "Standard Cost", "StandardCost", "Comment", "Comment")
        {
        }
    }
}
