/*
 * Holds the filters for a general ledger detail search: a date range, an account, a filter object
 * and lists of IDs and codes.
 */
using System;
using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.MaintenanceParameters
{
    public class GeneralLedgerDetailSearchCriteria
    {
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public GeneralLedgerAccount GeneralLedgerAccount { get; set; }
        public Object FilterBy { get; set; }
        public List<int> IdList { get; set; }
        public List<string> CodeList { get; set; }

        /// <summary>
        /// Sets every property to null, matching a newly constructed instance, so one object can be
        /// reused for a fresh search.
        /// </summary>
        public void ResetAll() 
        {
            FromDate = null;
            ToDate = null;
            GeneralLedgerAccount = null;
            FilterBy = null;
            IdList = null;
            CodeList = null;
        }
    }
}
