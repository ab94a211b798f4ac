/*
 * Extends BaseDataLoadOptions<PurchaseRFQ> with four separate bool flags, each false until a
 * caller sets it.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class PurchaseRFQDataLoadOptions : BaseDataLoadOptions<PurchaseRFQ>
    {
        public bool AwardedToSupplierLoadWithPurchaseRFQ { get; set; }
        public bool DivisionLoadWithPurchaseRFQ { get; set; }
        public bool OrderBYLoadWithPurchaseRFQ { get; set; }
        public bool PurchaseRFQStatusLoadWithPurchaseRFQ { get; set; }
    }
}
