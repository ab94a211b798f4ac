/*
 * Typed DAO contract for PriceType, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IPriceTypeDao : IBaseDao<PriceType>
    {
    }
}
