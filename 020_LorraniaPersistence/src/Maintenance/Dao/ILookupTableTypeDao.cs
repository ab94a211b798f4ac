/*
 * Typed DAO contract for LookupTableType, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface ILookupTableTypeDao : IBaseDao<LookupTableType>
    {
    }
}
