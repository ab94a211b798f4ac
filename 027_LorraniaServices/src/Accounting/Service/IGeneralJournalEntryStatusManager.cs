/*
 * Declares the GeneralJournalEntryStatus manager, inheriting everything from IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Accounting.Service
{
    public interface IGeneralJournalEntryStatusManager : IBaseManager<GeneralJournalEntryStatus>
    {
    }
}
