/*
 * Load options for ItemCatalogCategory with two switches, both false until set, naming the catalog
 * category and that category's catalog.
 */
using CysaVio;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class ItemCatalogCategoryDataLoadOptions : BaseDataLoadOptions<ItemCatalogCategory>
    {
        public bool CatalogCategoryLoadWithItemCatalogCategory {get;set;}
        public bool CatalogLoadWithCatalogCategory {get;set;}

    }
}
