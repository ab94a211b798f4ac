/*
 * Typed DAO contract for CatalogCategory, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface ICatalogCategoryDao : IBaseDao<CatalogCategory>
    {
    }
}
