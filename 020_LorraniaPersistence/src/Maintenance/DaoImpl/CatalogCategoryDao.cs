/*
 * Builds the LINQ to SQL eager-loading rules for catalog categories. The constructor installs a
 * default that fetches each category's Catalog, and that catalog's CatalogType, in the same query.
 * Callers can build a narrower set by passing flags.
 */
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
/// <summary>
/// DAO for <c>CatalogCategory</c> entity
/// </summary>
public class CatalogCategoryDao : BaseDao<CatalogCategory>, ICatalogCategoryDao
{
    #region Data Load

    public CatalogCategoryDao()
    {
        LoadOptions = SetupLoadOptions(null);
    }
    
    public DataLoadOptions SetupLoadOptions(CatalogCategoryDataLoadOptions loadOptions)
    {
        DataLoadOptions options = new DataLoadOptions();
        // A null argument means load everything; otherwise each flag adds one association, e.g.
        // only CatalogLoadWithCatalogCategory true gives Catalog without its CatalogType.
        if (loadOptions != null)
        {
            if (loadOptions.CatalogLoadWithCatalogCategory)
                options.LoadWith<CatalogCategory>(catalogCategory => catalogCategory.Catalog);
            if (loadOptions.CatalogTypeLoadWithCatalog)
                options.LoadWith<Catalog>(catalog => catalog.CatalogType);
        }
        else
        {
            options.LoadWith<CatalogCategory>(catalogCategory => catalogCategory.Catalog);
            options.LoadWith<Catalog>(catalog => catalog.CatalogType);
        }

        return options;
    }

    #endregion
}
}
