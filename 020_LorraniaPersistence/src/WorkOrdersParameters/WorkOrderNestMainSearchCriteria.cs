/*
 * Holds the criteria for a work order nest search: search type, status, count, search value and an
 * optional date range, with ResetAll restoring the defaults.
 */
using System;
using System.Linq.Expressions;
using Lorrania.BusinessObjects;
using DN = Lorrania.BusinessObjects.Enums.WorkOrderNestDictionary;

namespace Lorrania.Persistence.WorkOrdersParameters
{
    public class WorkOrderNestMainSearchCriteria
    {
        public DN.WorkOrderNestSearchTypeEnum Search { get; set; }
        public WorkOrderNestStatus WorkOrderNestStatus { get; set; }
        public int Count { get; set; }
        public string SeachValue { get; set; }
        public DateTime? DateRangeFrom { get; set; }
        public DateTime? DateRangeTo { get; set; }

        /// <summary>
        /// Defaults are Header search, a new WorkOrderNestStatus, Count 1000, an empty SeachValue
        /// and both dates at DateTime.MinValue, set rather than left null.
        /// </summary>
        public void ResetAll()
        {
            this.Search = DN.WorkOrderNestSearchTypeEnum.Header;
            this.WorkOrderNestStatus = new WorkOrderNestStatus();
            this.Count = 1000;
            this.SeachValue = String.Empty;
            this.DateRangeFrom = new DateTime(1, 1, 1);
            this.DateRangeTo = new DateTime(1, 1, 1);
        }
    }
}
