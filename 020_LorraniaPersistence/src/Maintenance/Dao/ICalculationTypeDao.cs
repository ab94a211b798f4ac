/*
 * Typed DAO contract for CalculationType, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface ICalculationTypeDao : IBaseDao<CalculationType>
    {
    }
}
