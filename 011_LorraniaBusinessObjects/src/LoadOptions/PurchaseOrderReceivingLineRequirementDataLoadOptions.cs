/*
 * Load options for PurchaseOrderReceivingLineRequirement; one switch names its Item and a second
 * names that Item's ItemInventory.
 */
using CysaVio;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class PurchaseOrderReceivingLineRequirementDataLoadOptions : BaseDataLoadOptions<PurchaseOrderReceivingLineRequirement>
    {
        public bool ItemLoadWithPurchaseOrderReceivingLineRequirement { get; set; }
        public bool ItemInventoryLoadWithItem { get; set; }
    }
}
