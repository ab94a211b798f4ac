/*
 * Holds on/off flags that choose which related records are loaded together with purchase item
 * history rows; each name reads as what to load and what to load it with. The constructor sets
 * nothing, so every flag starts false.
 */
using System;
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class PurchaseItemHistoryQueryDataLoadOptions : BaseDataLoadOptions<PurchaseItemHistoryQuery>
    {
        #region Boolean Properties
        public bool PurchaseOrderReceivingLoadWithPurchaseItemHistoryQuery { get; set; }
        public bool PartyLoadWithPurchaseOrderReceiving { get; set; }
        public bool AddressLoadWithPurchaseOrderReceiving { get; set; }
        public bool SalesTaxTypesLoadWidthPurchaseOrder { get; set; }
        public bool ItemLoadWithPurchaseItemHistoryQuery { get; set; }
        public bool ItemInventoryLoadWithItem { get; set; }
        public bool UnitOfMeasureSetLoadWithPurchaseItemHistoryQuery { get; set; }
        #endregion

        public PurchaseItemHistoryQueryDataLoadOptions()
        {
        }
    }
}
