/*
 * Typed DAO contract for GeneralLedgerAccount, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IGeneralLedgerAccountDao : IBaseDao<GeneralLedgerAccount>
    {
    }
}
