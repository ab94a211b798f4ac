/*
 * Typed DAO contract for AccountingMethod, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IAccountingMethodDao : IBaseDao<AccountingMethod>
    {
    }
}
