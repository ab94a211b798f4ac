/*
 * Typed DAO contract for ConfirmingStatement, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IConfirmingStatementDao : IBaseDao<ConfirmingStatement>
    {
    }
}
