using System.Collections.Generic;

using Lorrania.BusinessObjects;
using Lorrania.Persistence.AccountingParameters;

namespace Lorrania.Services.Accounting.Service
{
    /// <summary>
    /// Description: Declares methods for working with GeneralJournalEntry objects
    /// on the service layer.
    /// </summary>
    public interface IGeneralJournalEntryManager : IBaseManager<GeneralJournalEntry>
    {
        List<GeneralJournalEntry> FindByCriteria(GeneralJournalEntrySearchCriteria criteria);
    }
}
