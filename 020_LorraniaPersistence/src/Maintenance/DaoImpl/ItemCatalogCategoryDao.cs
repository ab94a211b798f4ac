/*
 * Reads the rows that link items to catalog categories, using LINQ to SQL. The constructor builds
 * the eager-load settings once by calling SetupLoadOptions with null. FindByItemId copies those
 * settings onto each short-lived data context it opens, so results arrive with their related rows
 * already filled in.
 */
using System.Collections.Generic;
using System.Linq;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class ItemCatalogCategoryDao : BaseDao<ItemCatalogCategory>, IItemCatalogCategoryDao
    {
        public ItemCatalogCategoryDao() {
            LoadOptions = SetupLoadOptions(null);
        }
        /// <summary>
        /// A null argument gives the full default of loading both links eagerly. A non-null options
        /// object turns on only the flags it sets, so one with both flags false yields empty
        /// settings.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(ItemCatalogCategoryDataLoadOptions loadOptions)
        {
            DataLoadOptions dataLoadOptions = new DataLoadOptions();

            if (loadOptions != null)
            {
                if (loadOptions.CatalogCategoryLoadWithItemCatalogCategory)
                {
                    dataLoadOptions.LoadWith<ItemCatalogCategory>( itemCatalogCategory1 => itemCatalogCategory1.CatalogCategory);
                }
                if (loadOptions.CatalogLoadWithCatalogCategory)
                {
                    dataLoadOptions.LoadWith<CatalogCategory>(catalogCategory1 => catalogCategory1.Catalog);
                }
            }
            else
            {
                // With both rules chained, each ItemCatalogCategory arrives with its
                // CatalogCategory, and that category arrives with its Catalog.
                dataLoadOptions.LoadWith<ItemCatalogCategory>(itemCatalogCategory1 => itemCatalogCategory1.CatalogCategory);
                dataLoadOptions.LoadWith<CatalogCategory>(catalogCategory1 => catalogCategory1.Catalog);
            }

            return dataLoadOptions;
        }

        public List<ItemCatalogCategory> FindByItemId(int id)
        {
            List<ItemCatalogCategory> itemCatalogCategories = null;

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                //Load options
                //Indicate that no object tracking is required
                dataContext.ObjectTrackingEnabled = false;
                // The list is read from a context that is disposed straight away, so only
                // relations covered by these load options come back filled in.
                dataContext.LoadOptions = LoadOptions;

                itemCatalogCategories = dataContext.ItemCatalogCategories
                                            .Where(itemCatalogCategory1 => itemCatalogCategory1.ItemFK == id)
                                            .Select(itemCatalogCategory => itemCatalogCategory)
                                            .ToList();
            }

            return itemCatalogCategories;
        }
    }
}
