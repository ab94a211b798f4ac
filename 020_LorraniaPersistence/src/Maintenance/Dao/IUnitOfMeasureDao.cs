/*
 * Typed DAO contract for UnitOfMeasure, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IUnitOfMeasureDao : IBaseDao<UnitOfMeasure>
    {
    }
}
