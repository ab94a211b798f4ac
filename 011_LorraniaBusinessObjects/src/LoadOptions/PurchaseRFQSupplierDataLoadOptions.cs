/*
 * Extends BaseDataLoadOptions<PurchaseRFQSupplier> with three separate bool flags, each false
 * until set.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class PurchaseRFQSupplierDataLoadOptions : BaseDataLoadOptions<PurchaseRFQSupplier>
    {
        public bool ContactLoadWithPurchaseRFQSupplier { get; set; }
        public bool PurchaseOrderBidStatusLoadWithPurchaseRFQSupplier { get; set; }
        public bool SupplierLoadWithPurchaseRFQSupplier { get; set; }
    }
}
