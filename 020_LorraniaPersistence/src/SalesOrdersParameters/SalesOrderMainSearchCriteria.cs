/*
 * Holds the filters for a sales order search: the status, the division, the field to search and
 * how to match the value, a date window and a cap on the result count. The properties have no
 * initializers, so a new instance has Count 0 and both dates at DateTime.MinValue until ResetAll
 * fills in the defaults.
 */
using System;

using Lorrania.BusinessObjects;

using static Lorrania.BusinessObjects.Enums.SearchDictionary;
using static Lorrania.BusinessObjects.Enums.SalesOrderDictionary;

namespace Lorrania.Persistence.SalesOrdersParameters
{
    public class SalesOrderMainSearchCriteria
    {
        public SalesOrderStatus SalesOrderStatus { get; set; }
        public int Count { get; set; }
        public SearchAtEnumAdv SearchAt { get; set; }
        public SalesOrderSearchByEnum SearchBy { get; set; }
        public Object SearchValue { get; set; }
        public DateTime DateRangeFrom { get; set; }
        public DateTime DateRangeTo { get; set; }
        public Division Division { get; set; }

        /// <summary>
        /// Restores the defaults: up to 1000 results and a contains-text match on the sales order
        /// number. It also sets a date window from DateTime.MinValue to DateTime.MaxValue, which
        /// spans every representable date. Status, division and search value are cleared to null.
        /// </summary>
        public void ResetAll()
        {
            SalesOrderStatus = null;
            Count = 1000;
            SearchAt = SearchAtEnumAdv.ContainsText;
            SearchBy = SalesOrderSearchByEnum.SalesOrderNumber;
            SearchValue = null;
            DateRangeFrom = DateTime.MinValue;
            DateRangeTo = DateTime.MaxValue;
            Division = null;
        }
    }
}
