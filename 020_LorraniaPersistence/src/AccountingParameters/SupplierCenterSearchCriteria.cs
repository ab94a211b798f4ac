/*
 * Holds the filter values for a supplier center view: the supplier party, which records to show, a
 * filter value and an optional date range. ResetAll clears them and sets ShowType to
 * PurchaseOrderBalanceGreaterThanZero.
 */
#region

using System;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using static Lorrania.BusinessObjects.Enums.AccountingDictionary;

#endregion

namespace Lorrania.Persistence.AccountingParameters
{
    /// <summary>
    /// The supplier center search criteria class.
    /// </summary>
    public class SupplierCenterSearchCriteria
    {
        public Party Supplier { get; set; }
        public SupplierCenterShowTypeEnum ShowType { get; set; }
        /// <summary>
        /// Typed as Object, so any value can be stored here with no type check.
        /// </summary>
        public Object FilterBy { get; set; }
        public DateTime? DateRangeFrom { get; set; }
        public DateTime? DateRangeTo { get; set; }

        public void ResetAll()
        {
            Supplier = null;
            ShowType = SupplierCenterShowTypeEnum.PurchaseOrderBalanceGreaterThanZero;
            FilterBy = null;
            DateRangeFrom = null;
            DateRangeTo = null;
        }
    }
}
