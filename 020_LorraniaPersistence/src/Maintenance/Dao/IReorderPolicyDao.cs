/*
 * Typed DAO contract for ReorderPolicy, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IReorderPolicyDao : IBaseDao<ReorderPolicy>
    {
    }
}
