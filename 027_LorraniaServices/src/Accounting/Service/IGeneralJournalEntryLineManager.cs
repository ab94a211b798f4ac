using System.Collections.Generic;

using Lorrania.BusinessObjects;

namespace Lorrania.Services.Accounting.Service
{
    /// <summary>
    /// Description: Declares methods for working with GeneralJournalEntryLine objects
    /// on the service layer.
    /// </summary>
    public interface IGeneralJournalEntryLineManager : IBaseManager<GeneralJournalEntryLine>
    {
        List<GeneralJournalEntryLine> FindByGeneralJournalEntryId(int id);
    }
}
