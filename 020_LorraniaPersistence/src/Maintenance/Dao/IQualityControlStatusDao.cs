/*
 * Typed DAO contract for QualityControlStatus, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IQualityControlStatusDao : IBaseDao<QualityControlStatus>
    {
    }
}
