/*
 * Typed DAO contract for UnitOfMeasureSet, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IUnitOfMeasureSetDao : IBaseDao<UnitOfMeasureSet>
    {
    }
}
