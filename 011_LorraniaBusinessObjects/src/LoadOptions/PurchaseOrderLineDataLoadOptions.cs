/*
 * Extends BaseDataLoadOptions<PurchaseOrderLine> with five separate bool flags, each false on a
 * new instance.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class PurchaseOrderLineDataLoadOptions : BaseDataLoadOptions<PurchaseOrderLine>
    {
        public bool ItemLoadWithPurchaseOrderLine { get; set; }
        /// <summary>
        /// Stands alone: setting this flag leaves ItemLoadWithPurchaseOrderLine false, and the
        /// class does nothing to keep the two consistent.
        /// </summary>
        public bool ItemInventoryLoadWithItem { get; set; }
        public bool UnitOfMeasureSetLoadWithPurchaseOrderLine { get; set; }
        public bool GeneralLedgerAccountLoadWithPurchaseOrderLine { get; set; }
        public bool PurchaseOrderLineStatusLoadWithPurchaseOrderLine { get; set; }
    }
}
