/*
 * Holds the filter values for a bill payment check search: an optional status, a field to search
 * with its value, a date field and an optional date range. ResetAll puts SearchBy back to
 * Description and clears the status, value and both range ends.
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
    /// The bill payment check search criteria class.
    /// </summary>
    public class BillPaymentCheckSearchCriteria
    {
        public BillPaymentCheckStatus BillPaymentCheckStatus { get; set; }
        public BillPaymentCheckSearchByEnum SearchBy { get; set; }
        /// <summary>
        /// Typed as Object, so any value can be stored here, and nothing here checks it against the
        /// SearchBy choice.
        /// </summary>
        public Object SearchValue { get; set; }
        public BillPaymentCheckSearchDateByEnum DateBy { get; set; }
        /// <summary>
        /// Both range ends are nullable and are left null by ResetAll.
        /// </summary>
        public DateTime? DateRangeFrom { get; set; }
        public DateTime? DateRangeTo { get; set; }

        public void ResetAll()
        {
            SearchBy = BillPaymentCheckSearchByEnum.Description;
            BillPaymentCheckStatus = null;
            SearchValue = null;
            DateRangeFrom = null;
            DateRangeTo = null;
        }
    }
}
