/*
 * Holds the filters for a customer payment search: status, type, a search field with its value,
 * and a date field with an optional range. ResetAll clears all seven, leaving both enums at their
 * zero value and every other member null.
 */
using System;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.Persistence.AccountingParameters
{
    public class CustomerPaymentSearchCriteria
    {
        public CustomerPaymentStatus CustomerPaymentStatus { get; set; }
        public CustomerPaymentType CustomerPaymentType { get; set; }

        public AccountingDictionary.CustomerPaymentSearchByEnum SearchBy { get; set; }

        public object SearchValue { get; set; }

        public AccountingDictionary.CustomerPaymentSearchDateByEnum DateBy { get; set; }

        public DateTime? DateRangeFrom { get; set; }

        public DateTime? DateRangeTo { get; set; }

        public void ResetAll()
        {
            SearchBy = 0;
            CustomerPaymentStatus = null;
            CustomerPaymentType = null;
            DateBy = 0;
            SearchValue = null;
            DateRangeFrom = null;
            DateRangeTo = null;
        }
    }
}
