/*
 * Typed DAO contract for GeneralJournalEntryStatus, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Accounting.Dao
{
    public interface IGeneralJournalEntryStatusDao : IBaseDao<GeneralJournalEntryStatus>
    {
    }
}
