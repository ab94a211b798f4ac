/*
 * Holds five independent flags, each false until set, that choose which related records load with
 * an ItemInventoryTransaction: item, location, invoice, user and transaction type.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class ItemInventoryTransactionDataLoadOptions : BaseDataLoadOptions<ItemInventoryTransaction>
    {
        public bool ItemLoadWithItemInventoryTransaction { get; set; }
        public bool LocationLoadWithItemInventoryTransaction { get; set; }
        public bool InvoiceLoadWithItemInventoryTransaction { get; set; }
        public bool UserLoadWithItemInventoryTransaction { get; set; }
        public bool ItemInventoryTransactionTypeLoadItemWithInventoryTransaction { get; set; }
    }
}
