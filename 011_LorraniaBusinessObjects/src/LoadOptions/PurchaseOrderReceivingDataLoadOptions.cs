/*
 * Extends BaseDataLoadOptions<PurchaseOrderReceiving> with seven bool auto-properties. Each starts
 * false and is read nowhere in this class, so no flag depends on another. Callers must use each
 * property name exactly as it is declared.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class PurchaseOrderReceivingDataLoadOptions : BaseDataLoadOptions<PurchaseOrderReceiving>
    {
        public bool DivisionLoadWithPurchaseOrderReceiving { get; set; }
        public bool SupplierLoadWithPurchaseOrderReceiving { get; set; }
        public bool ShippingAddressLoadWithPurchaseOrderReceiving { get; set; }
        public bool SalesTaxTypesLoadWidthPurchaseOrder { get; set; }
        public bool TermLoadWithPurchaseOrderReceiving { get; set; }
        public bool CurrencyCodeLoadWithPurchaseOrderReceiving { get; set; }
        public bool PurchaseOrderReceivingStatusLoadWithPurchaseOrderReceiving { get; set; }
    }
}
