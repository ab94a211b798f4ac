/*
 * Holds the settings for searching purchase RFQs: status, search field and match mode, a result
 * count, a PO id range, a free search value, a date range and a division. ResetAll sets each one
 * back to a fixed default.
 */
using System;
using System.Data.SqlTypes;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.Persistence.PurchaseOrdersParameters
{
    public class PurchaseRFQMainSearchCriteria
    {
        public PurchaseRFQStatus PurchaseRFQStatus { set; get; }

        public PurchaseOrderDictionary.PurchaseRFQSearchByEnum SearchBy { set; get; }

        public SearchDictionary.SearchAtEnumBasic SearchAt { set; get; }

        public int Count { set; get; }

        public int EndPOId { set; get; }

        public int StartPOId { set; get; }

        public object SearchValue { set; get; }

        public DateTime DateRangeFrom { set; get; }

        public DateTime DateRangeTo { set; get; }

        public Division Division { set; get; }

        public void ResetAll()
        {
            SearchBy = PurchaseOrderDictionary.PurchaseRFQSearchByEnum.OrderDate;
            SearchAt = SearchDictionary.SearchAtEnumBasic.None;
            PurchaseRFQStatus = null;
            // After a reset the result count is 1000, both PO ids are 0, both dates are
            // DateTime.MinValue, and status, value and division are null.
            Count = 1000;
            EndPOId = 0;
            StartPOId = 0;
            SearchValue = null;
            DateRangeFrom = DateTime.MinValue;
            DateRangeTo = DateTime.MinValue;
            Division = null;
        }
    }
}
