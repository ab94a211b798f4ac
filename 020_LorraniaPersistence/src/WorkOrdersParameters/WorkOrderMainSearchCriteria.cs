/*
 * Holds the values a work order search is filtered by: where to search, the search type, two
 * WorkOrderStatus values, a party, a count, a search text and a date range. All are plain
 * auto-properties with no validation, and ResetAll sets most of them back to fixed defaults.
 */
#region

using System;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using static Lorrania.BusinessObjects.Enums.AccountingDictionary;
using static Lorrania.BusinessObjects.Enums.SearchDictionary;
using static Lorrania.BusinessObjects.Enums.WorkOrderDictionary;
using InvoiceAlias = Lorrania.BusinessObjects.Invoice;


#endregion Developer Defined Using

namespace Lorrania.Persistence.WorkOrdersParameters
{
    #region WorkOrdersParameters.WorkOrderMainSearchCriteria

    /// <summary>
    /// Represents the search criteria
    /// for filtering work orders from the backend
    /// </summary>
    public class WorkOrderMainSearchCriteria
    {
        public SearchAtEnumAdv SearchAt
        {
            get;
            set;
        }
        public WorkOrderSearchTypeEnum Search
        {
            get;
            set;
        }
        public WorkOrderStatus WorkOrderStatus
        {
            get;
            set;
        }
        public WorkOrderStatus CancelledStatus
        {
            get;
            set;
        }
        /// <summary>
        /// Typed as object, so it can hold any value; nothing here constrains it.
        /// </summary>
        public object party
        {
            get;
            set;
        }
        public int Count
        {
            get;
            set;
        }
        public string SeachValue
        {
            get;
            set;
        }
        public DateTime DateRangeFrom
        {
            get;
            set;
        }
        public DateTime DateRangeTo
        {
            get;
            set;
        }

        /// <summary>
        /// Reset all value of search criteria
        /// </summary>
        public void ResetAll()
        {
            #region Reset

            this.SearchAt = SearchAtEnumAdv.Table;
            this.Search = WorkOrderSearchTypeEnum.WorkOrderNumber;
            // Each status gets its own new instance, so a later change to one does not affect the
            // other.
            this.WorkOrderStatus = new WorkOrderStatus();
            this.CancelledStatus = new WorkOrderStatus();
            this.Count = 1000;

            this.SeachValue = string.Empty;
            // Both ends of the range reset to DateTime.MinValue rather than to a real date, so
            // code that reads them after a reset sees MinValue.
            this.DateRangeFrom = DateTime.MinValue;
            this.DateRangeTo = DateTime.MinValue;

            #endregion Reset
        }
    }

    #endregion WorkOrdersParameters.WorkOrderMainSearchCriteria
}
