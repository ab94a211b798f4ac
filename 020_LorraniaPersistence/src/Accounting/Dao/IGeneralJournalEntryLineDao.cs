/*
 * Declares data access for GeneralJournalEntryLine records, adding one lookup that returns a list
 * of lines for an int id.
 */
using System.Collections.Generic;

using Lorrania.Persistence;

using Lorrania.BusinessObjects;
using Lorrania.Persistence.AccountingParameters;

namespace Lorrania.Persistence.Accounting.Dao
{
    public interface IGeneralJournalEntryLineDao : IBaseDao<GeneralJournalEntryLine>
    {
        List<GeneralJournalEntryLine> FindByGeneralJournalEntryId(int id);
    }//end IGeneralJournalEntryLineDao
}
