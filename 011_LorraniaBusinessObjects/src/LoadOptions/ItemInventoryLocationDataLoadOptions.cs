/*
 * Adds three bool flags to BaseDataLoadOptions<ItemInventoryLocation>, all starting false.
 * LocationTypeLoadWithLocation is named against Location rather than the inventory location.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class ItemInventoryLocationDataLoadOptions : BaseDataLoadOptions<ItemInventoryLocation>
    {
        public bool ItemLoadWithItemInventoryLocation { get; set; }
        public bool LocationLoadWithItemInventoryLocation { get; set; }
        public bool LocationTypeLoadWithLocation { get; set; }
    }
}
