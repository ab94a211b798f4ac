/*
 * Provides a query for the catalog categories linked to one item id.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System.Collections.Generic;

    using Lorrania.BusinessObjects;

    public interface IItemCatalogCategoryDao : IBaseDao<ItemCatalogCategory>
    {
        List<ItemCatalogCategory> FindByItemId(int id);
    }
}
