namespace Lorrania.Maintenance.Report.Design
{
    /// <summary>Inventory of the open item of ItemMaintenance.</summary>
    public class ItemInventoryReport : MaintenanceListReport
    {
        public ItemInventoryReport()
            : base("Item Inventory Report", "Part Number", "PartNumber", "Description", "Description", "On Hand", "ItemInventory.QuantityOnHand", "Reserved", "ItemInventory.QuantityReserved", "Ordered", "ItemInventory.QuantityOrdered", "Work In Process", "ItemInventory.QuantityWorkInProcess")
        {
        }
    }
}
