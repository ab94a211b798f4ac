namespace Lorrania.Inventory.Report.Design
{
    /// <summary>
    /// Reconciliation (report type 006002) of an inventory worksheet: the quantity on hand beside
    /// the physical count and the costs of each item.
    /// </summary>
    public class ReconciliationReport : Lorrania.Controls.LorraniaReportLayout
    {
        public ReconciliationReport()
            : base(landscape: true, "Inventory Reconciliation",
                   "Part Number", "PartNumber", "Description", "Description", "Location", "ItemInventoryLocationDescription",
                   "On Hand", "QuantityOnHand", "Physical Count", "PhysicalCount",
                   "Standard Cost", "StandardCost", "Last Cost", "LastCost")
        {
        }
    }
}
