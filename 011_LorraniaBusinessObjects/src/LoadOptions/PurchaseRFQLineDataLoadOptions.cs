/*
 * Extends BaseDataLoadOptions<PurchaseRFQLine> with two separate bool flags, each false until set.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class PurchaseRFQLineDataLoadOptions : BaseDataLoadOptions<PurchaseRFQLine>
    {
        public bool ItemLoadWithPurchaseRFQLine { get; set; }
        public bool PurchaseRFQLoadWithPurchaseRFQLine { get; set; }
    }
}
