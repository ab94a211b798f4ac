/*
 * Extends BaseDataLoadOptions<PurchaseOrderSupplier> with three separate bool flags, each false
 * until a caller sets it.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class PurchaseOrderSupplierDataLoadOptions : BaseDataLoadOptions<PurchaseOrderSupplier>
    {
        public bool ContactLoadWithPurchaseOrderSupplier { get; set; }
        public bool PurchaseOrderBidStatusLoadWithPurchaseOrderSupplier { get; set; }
        public bool SupplierLoadWithPurchaseOrderSupplier { get; set; }
    }
}
