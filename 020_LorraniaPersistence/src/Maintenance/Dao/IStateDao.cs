/*
 * Typed DAO contract for State, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IStateDao : IBaseDao<State>
    {
    }
}
