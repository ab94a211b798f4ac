/*
 * Typed DAO contract for GeneralLedgerAccountType, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IGeneralLedgerAccountTypeDao : IBaseDao<GeneralLedgerAccountType>
    {
    }
}
