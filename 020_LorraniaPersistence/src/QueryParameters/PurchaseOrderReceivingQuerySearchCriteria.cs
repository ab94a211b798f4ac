/*
 * Holds the criteria for a purchase order receiving lookup: supplier, division, a SearchBy mode
 * with its SearchValue, and a ShowClosed flag. ResetAll clears each of them.
 */
namespace Lorrania.Persistence.QueryParameters
{
    public class PurchaseOrderReceivingQuerySearchCriteria
    {
        public BusinessObjects.Party Supplier {get;set;}
        public BusinessObjects.Enums.PurchaseOrderReceivingDictionary.PurchaseOrderReceivingLookupByEnum SearchBy { get; set; }
        /// <summary>
        /// Typed as object, so SearchValue can hold a value of any type; nothing here checks it
        /// against SearchBy.
        /// </summary>
        public object SearchValue {get;set;}
        public BusinessObjects.Division Division { get; set; }
        public bool ShowClosed { get; set; }

        /// <summary>
        /// Sets Supplier and Division to null, unlike the GlobalSchedulingSearchCriteria reset,
        /// which gives its entity properties new instances.
        /// </summary>
        public void ResetAll()
        {
            Supplier = null;
            SearchBy = BusinessObjects.Enums.PurchaseOrderReceivingDictionary.PurchaseOrderReceivingLookupByEnum.None;
            SearchValue = null;
            Division = null;
            ShowClosed = false;
        }
    }  
}
