/*
 * Holds the settings for a purchase-order search: status, search field and mode, a free search
 * value, an id window, a date window, a division and a row count. ResetAll returns every property
 * to its unset state. A freshly constructed instance is not reset, so its Count stays 0 until
 * ResetAll runs.
 */
using System;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.Persistence.PurchaseOrdersParameters
{
    using Lorrania.BusinessObjects.Enums;
    public class PurchaseOrderMainSearchCriteria
    {
        // the criteria to use to search purchase orders
        #region Public Properties
        public virtual PurchaseOrderStatus PurchaseOrderStatus { get; set; }

        #region SearchBy
        public virtual PurchaseOrderDictionary.PurchaseOrderSearchByEnum SearchBy { get; set; }
        #endregion

        #region SearchAt
        public virtual SearchDictionary.SearchAtEnumBasic SearchAt { get; set; }
        #endregion

        #region Count - count to show in the list
        public virtual int Count { get; set; }
        #endregion

        #region EndPOId - only serach purchase orders with id prior or equal to this id
        public virtual int EndPOId { get; set; }
        #endregion

        #region StartPOId - only serach purchase orders with id after or equal to this id
        public virtual int StartPOId { get; set; }
        #endregion

        #region SearchValue
        /// <summary>
        /// Typed as object, so it can hold a value of any type and reading code must cast it;
        /// ResetAll clears it to null.
        /// </summary>
        public virtual object SearchValue { get; set; }
        #endregion

        #region DateRangeFrom - the time range from
        public DateTime DateRangeFrom { get; set; }
        #endregion

        #region DateRangeTo - the time range to
        public DateTime DateRangeTo { get; set; }
        #endregion

        #region Division
        public Division Division { get; set; }
        #endregion
        #endregion

        #region PUBLIC METHODS

        #region ResetAll - reset the criteria
        /// <summary>
        /// Sets the unset markers: None for both enums, null for the reference properties, 0 for
        /// both id bounds and DateTime.MinValue for both dates. Nothing here checks that StartPOId
        /// &lt;= EndPOId or that DateRangeFrom &lt;= DateRangeTo.
        /// </summary>
        public void ResetAll()
        {
            SearchBy = PurchaseOrderDictionary.PurchaseOrderSearchByEnum.None;
            SearchAt = SearchDictionary.SearchAtEnumBasic.None;
            PurchaseOrderStatus = null;
            // 1000 is the default list size after a reset, unlike the 0 an unreset instance
            // carries.
            Count = 1000;
            EndPOId = 0;
            StartPOId = 0;
            SearchValue = null;
            DateRangeFrom = DateTime.MinValue;
            DateRangeTo = DateTime.MinValue;
            Division = null;
        }
        #endregion
        #endregion
    }
}
