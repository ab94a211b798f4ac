/*
 * Typed DAO contract for QualityLevel, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IQualityLevelDao : IBaseDao<QualityLevel>
    {
    }
}
