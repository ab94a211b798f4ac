/*
 * Extends BaseDataLoadOptions<RequestForQuoteLine> with thirteen bool flags, each false on a new
 * instance. Some are named for RequestForQuoteLine. Others are named for Kits or Item, and each
 * stands alone in this class.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class RequestForQuoteLineDataLoadOptions : BaseDataLoadOptions<RequestForQuoteLine>
    {
        public bool UserLoadWithRequestForQuoteLine { get; set; }
        public bool PriceTypeLoadWithRequestForQuoteLine { get; set; }
        public bool KitsLoadWithRequestForQuoteLine { get; set; }
        /// <summary>
        /// Named for Kits. It is independent of KitsLoadWithRequestForQuoteLine and of
        /// ItemLoadWithRequestForQuoteLine.
        /// </summary>
        public bool ItemLoadWithKits { get; set; }
        public bool RequestForQuoteLoadWithRequestForQuoteLine { get; set; }
        public bool ItemLoadWithRequestForQuoteLine { get; set; }
        public bool ItemInventoryLoadWithItem { get; set; }
        public bool ItemTypeLoadWithItem { get; set; }
        /// <summary>
        /// A separate flag from PriceTypeLoadWithRequestForQuoteLine; setting one leaves the other
        /// false.
        /// </summary>
        public bool PriceTypeLoadWithItem { get; set; }
        public bool KitComponentsShowTypeLoad { get; set; }
        public bool QuoteLoadWithRequestForQuoteLine { get; set; }
        /// <summary>
        /// AlternativeUnitOfMeasureSet and UnitOfMeasureSet have their own flags and must be set
        /// one by one.
        /// </summary>
        public bool AlternativeUnitOfMeasureSetLoadWithRequestForQuoteLine { get; set; }
        public bool UnitOfMeasureSetLoadWithRequestForQuoteLine { get; set; }
    }
}
