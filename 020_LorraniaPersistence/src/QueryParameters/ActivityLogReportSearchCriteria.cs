/*
 * Holds the filter settings for an activity log report search: keys for the saved filter,
 * division, report type and owning user, a public or private flag, a user range and a date range.
 * ResetAll puts every property back to a fixed starting value; until it runs, the user properties
 * are null.
 */
using System;
using Lorrania.BusinessObjects;
using System.Data.SqlTypes;

namespace Lorrania.Persistence.QueryParameters
{
    public class ActivityLogReportSearchCriteria
    {
        public int ReportFilterCriteriaPK {get; set;}
        public string FilterName { get; set; }
        public int DivisionPK { get; set; }
        public int ReportTypePK { get; set; }
        public bool PublicSearch { get; set; }  //T = public else private (to User only)
        public int UserPK {get; set;}

        public User UserFrom { get; set; }
        public User UserTo { get; set; }
        
        public DateTime DateRangeFrom { get; set; }
        public DateTime DateRangeTo { get; set; }

        /// <summary>
        /// This function should clear all the search criteria arguments.
        /// </summary>
        public void ResetAll()
        {
	        ReportFilterCriteriaPK = -1;
            FilterName = "";
            DivisionPK = -1;
            ReportTypePK = -1;
            PublicSearch = false;
            UserPK = -1;

            UserFrom = new User();
            UserTo = new User();
            // The lower bound is the earliest value SqlDateTime can hold, while the upper bound is
            // DateTime.MaxValue, so the default range covers every date.
            DateRangeFrom = SqlDateTime.MinValue.Value;
            DateRangeTo = DateTime.MaxValue;
	    }
    }
}
