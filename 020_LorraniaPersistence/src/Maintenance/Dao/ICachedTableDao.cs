/*
 * Typed DAO contract for CachedTable, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface ICachedTableDao : IBaseDao<CachedTable>
    {
    }
}
