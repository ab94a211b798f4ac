/*
 * Declares data access for GeneralJournalEntry records, adding a single search that takes
 * GeneralJournalEntrySearchCriteria and returns the matching entries as a list.
 */
using System.Collections.Generic;

using Lorrania.Persistence;

using Lorrania.BusinessObjects;
using Lorrania.Persistence.AccountingParameters;


namespace Lorrania.Persistence.Accounting.Dao
{
    public interface IGeneralJournalEntryDao : IBaseDao<GeneralJournalEntry>
    {
        List<GeneralJournalEntry> FindByCriteria(GeneralJournalEntrySearchCriteria criteria);
    }//end IGeneralJournalEntryDao
}
