/*
 * Typed DAO contract for DispositionType, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IDispositionTypeDao : IBaseDao<DispositionType>
    {
    }
}
