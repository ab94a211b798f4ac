/*
 * Load options for PickListItem: flags for its pick list, item and item inventory location, plus
 * one naming that location's Location record.
 */
using Lorrania.BusinessObjects.LoadOptions;
using System.Data.Linq;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class PickListItemDataLoadOptions : BaseDataLoadOptions<PickListItem>
    {
        public bool PickListItem_PickList { get; set; }
        public bool PickListItem_Item { get; set; }
        public bool PickListItem_ItemInventoryLocation { get; set; }
        public bool ItemInventoryLocation_Location { get; set; }
        
        
        
    }
}
