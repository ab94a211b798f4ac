/*
 * Adds six bool flags to BaseDataLoadOptions<ItemInventoryWorkSheetItem>, all false until set.
 * Three name an intermediate anchor (Item, ItemInventoryLocation, Location) rather than the
 * worksheet item, and none depends on another here.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class ItemInventoryWorkSheetItemDataLoadOptions : BaseDataLoadOptions<ItemInventoryWorkSheetItem>
    {
        public bool ItemLoadWithItemInventoryWorkSheetItem { get; set; }
        public bool ItemInventoryItemLoadWithItem { get; set; }
        public bool ItemInventoryLocationLoadItemInventoryWorkSheetItem { get; set; }
        public bool LocationLoadWithItemInventoryLocation { get; set; }
        public bool LocationTypeLoadWithLocation { get; set; }
        public bool PartyLoadWithItemInventoryWorkSheetItem { get; set; }
    }
}
