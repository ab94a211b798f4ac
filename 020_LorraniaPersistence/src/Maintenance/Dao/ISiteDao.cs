/*
 * Typed DAO contract for Site, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface ISiteDao : IBaseDao<Site>
    {
    }
}
