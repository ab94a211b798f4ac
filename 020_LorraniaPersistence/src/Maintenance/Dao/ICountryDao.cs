/*
 * Typed DAO contract for Country, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface ICountryDao : IBaseDao<Country>
    {
    }
}
