/*
 * Item inventory report: portrait layout titled Item Inventory Report, pairing headings with
 * property paths; the four quantity columns read through the item's ItemInventory relation.
 */
namespace Lorrania.Maintenance.Report.Design
{
    /// <summary>Inventory of the open item of ItemMaintenance.</summary>
    public class ItemInventoryReport : Lorrania.Controls.LorraniaReportLayout
    {
        public ItemInventoryReport()
            : base(landscape: false, "Item Inventory Report", "Part Number", "PartNumber", "Description", "Description", "On Hand", "ItemInventory.QuantityOnHand", "Reserved", "ItemInventory.QuantityReserved", "Ordered", "ItemInventory.QuantityOrdered", "Work In Process", "ItemInventory.QuantityWorkInProcess")
        {
        }
    }
}
