/*
 * Lays out the landscape inventory transaction list as eight columns, each handed to the shared
 * report layout as a heading followed by the data field it shows.
 */
namespace Lorrania.Inventory.Report.Design
{
    /// <summary>Inventory transaction list (report type 005001) of the rows the transaction query shows.</summary>
    public class InventoryTransactionReport : Lorrania.Controls.LorraniaReportLayout
    {
        /// <summary>
        /// The field names carry an entity prefix and an underscore
        /// (ItemInventoryTransactionType_Name for the type), so a renamed source column means
        /// changing the matching string here.
        /// </summary>
        public InventoryTransactionReport()
            : base(landscape: true, "Inventory Transaction Report",
                   "Part Number", "ItemInventoryTransaction_PartNumber", "Location", "ItemInventoryTransaction_Location",
                   "Date", "ItemInventoryTransaction_TransactionDate", "Type", "ItemInventoryTransactionType_Name",
                   "Quantity", "ItemInventoryTransaction_Quantity", "On Hand", "ItemInventoryTransaction_QuantityOnHand",
                   "Cost", "ItemInventoryTransaction_Cost", "Comment", "ItemInventoryTransaction_Comment")
        {
        }
    }
}
