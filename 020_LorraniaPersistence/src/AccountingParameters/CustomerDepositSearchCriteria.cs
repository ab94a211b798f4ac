/*
 * Holds the filters for a customer deposit search: a status, a search-by field with its value, and
 * an optional date range. ResetAll puts all five back to their cleared state.
 */
using System;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.Persistence.AccountingParameters
{
    public class CustomerDepositSearchCriteria
    {
        public CustomerDepositStatus CustomerDepositStatus { get; set; }
        public AccountingDictionary.CustomerDepositSearchByEnum SearchBy { get; set; }
        public object SearchValue { get; set; }
        public DateTime? DateRangeFrom { get; set; }
        public DateTime? DateRangeTo { get; set; }

        public void ResetAll() {
            // Unlike the other four filters, SearchBy is reset to DocumentNumber rather than to
            // null.
            SearchBy = AccountingDictionary.CustomerDepositSearchByEnum.DocumentNumber;
            CustomerDepositStatus = null;
            SearchValue = null;
            DateRangeFrom = null;
            DateRangeTo = null;
        }


    }
}
