/*
 * Typed DAO contract for Catalog, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface ICatalogDao : IBaseDao<Catalog>
    {
    }
}
