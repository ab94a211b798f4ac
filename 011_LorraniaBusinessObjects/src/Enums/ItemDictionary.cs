/*
 * Options of the inventory reports and the item screens. The first names are those of the
 * Lorrania.Client text dictionaries; the inventory report's and the DAOs' names for the same
 * option follow as synonyms.
 */
namespace Lorrania.BusinessObjects.Enums
{
    public class ItemDictionary
    {
        public enum InventoryOptionsDictionaryEnum
        {
            AllInventory, PositiveInventory, NegativeInventory, SlowMovingItems,
            ReorderGreaterThanOnhand, ReorderGreaterThanOnhandPlusWIP,
            AllocationsGreaterThanOnhand, AllocationsGreaterThanOnhandPlusWIP,
            Average, Current, Maximum, Minimum,
            All = AllInventory, PositiveOnly = PositiveInventory, NegativeOnly = NegativeInventory,
            ObsoleteOnly = SlowMovingItems, BelowReorderPoint = ReorderGreaterThanOnhand,
            BelowReorderPointWithWip = ReorderGreaterThanOnhandPlusWIP,
            RpMinusStockMinusWIP = ReorderGreaterThanOnhandPlusWIP,
            ExceedingDemand = AllocationsGreaterThanOnhand, BelowMaximum = AllocationsGreaterThanOnhand,
            ExceedingDemandWithWip = AllocationsGreaterThanOnhandPlusWIP,
            DemandMinusStockMinusWIP = AllocationsGreaterThanOnhandPlusWIP
        }

        public enum InventorySortOptionsEnum
        {
            None, PartNumber, Catalog, Class, Customer, Location, QuantityOnHand, SerialNumber,
            AverageCost, LastCost, StandardCost,
            Number = PartNumber
        }

        public enum InventoryTransactionSortOptionsEnum
        {
            None, ItemDescription, Date, TransactionType,
            Description = ItemDescription, Type = TransactionType
        }

        public enum ItemOpenOrdersEnum { PurchaseOrder, SalesOrder, WorkOrder }
    }
}
