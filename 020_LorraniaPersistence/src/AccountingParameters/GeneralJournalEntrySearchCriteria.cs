/*
 * Holds the filters for a general journal entry search, which are a status plus an optional from
 * and to date, and ResetAll sets all three back to null.
 */
using System;
using Lorrania.BusinessObjects.Enums;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.AccountingParameters
{
    public class GeneralJournalEntrySearchCriteria
    {
        public GeneralJournalEntryStatus GeneralJournalEntryStatus { get; set; }
        public DateTime? DateRangeFrom { get; set; }
        public DateTime? DateRangeTo { get; set; }

        public void ResetAll()
        {
            GeneralJournalEntryStatus = null;
            DateRangeFrom = null;
            DateRangeTo = null;
        }


    }
}
