/*
 * Holds the filter values for a work order search, and ResetAll clears every property back to a
 * blank state.
 */
using System;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.Persistence.QueryParameters
{
    public class NewWorkOrderSearchCriteria
    {
        public WorkOrderSearchType WorkOrderSearchType { get; set; }
        public Item Item { get; set; }
        public Party Party { get; set; }
        public DateTime? DueDateRangeFrom { get; set; }
        public DateTime? DueDateRangeTo { get; set; }
        public DateTime? ExpectedReleaseDateRangeFrom { get; set; }
        public DateTime? ExpectedReleaseDateRangeTo { get; set; }
        public bool IncludeForecast { get; set; }
        public bool IncludeJobsWithWO { get; set; }
        public bool IncludePlanned { get; set; }
        public int JobNumber { get; set; }
        public int SalesOrderNumber { get; set; }
        public string WorkOrderNumber { get; set; }


        /// <summary>
        /// Item and Party get new instances instead of null, and WorkOrderNumber gets an empty
        /// string. Numbers go to zero, flags to false and both date ranges to null.
        /// </summary>
        public void ResetAll()
        {
            WorkOrderSearchType = new WorkOrderSearchType();
            Item = new Item();
            Party = new Party();
            DueDateRangeFrom = null;
            DueDateRangeTo = null;
            ExpectedReleaseDateRangeFrom = null;
            ExpectedReleaseDateRangeTo = null;
            IncludeForecast = false;
            IncludeJobsWithWO = false;
            IncludePlanned = false;
            JobNumber = 0;
            SalesOrderNumber = 0;
            WorkOrderNumber = string.Empty;

        }

    }
}
