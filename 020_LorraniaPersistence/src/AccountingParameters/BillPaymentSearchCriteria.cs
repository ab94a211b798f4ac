/*
 * Holds the filter values for selecting bill payment records: a status, a search field with its
 * untyped value, and a date field with an optional from/to range. ResetAll clears them so the
 * object can be reused.
 */
using System;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.Persistence.AccountingParameters
{
    /// <summary>
    /// Use at the time of selecting Bill Payment Records.
    /// </summary>
    public class BillPaymentSearchCriteria
    {
        public BillPaymentStatus BillPaymentStatus { get; set; }
        public AccountingDictionary.BillPaymentSearchByEnum SearchBy { get; set; }
        public object SearchValue { get; set; }
        public AccountingDictionary.BillPaymentSearchDateByEnum DateBy { get; set; }
        public DateTime? DateRangeFrom { get; set; }
        public DateTime? DateRangeTo { get; set; }

        /// <summary>
        /// Sets SearchBy to None and nulls the status, value and range, but leaves DateBy at
        /// whatever it was.
        /// </summary>
        public void ResetAll()
        {
            SearchBy = AccountingDictionary.BillPaymentSearchByEnum.None;
            BillPaymentStatus = null;
            SearchValue = null;
            DateRangeFrom = null;
            DateRangeTo = null;
        }
    }
}
