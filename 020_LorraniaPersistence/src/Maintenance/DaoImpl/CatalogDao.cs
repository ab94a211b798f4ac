/*
 * Builds the LINQ to SQL load options for Catalog reads. With no options object, the related
 * CatalogType is always fetched with each Catalog. Otherwise it is fetched only when
 * CatalogTypeLoadWithCatalog is set.
 */
using System.Windows.Forms;
using System.Data.Linq;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class CatalogDao :
        BaseDao<Catalog>, ICatalogDao
    {
        public CatalogDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        public DataLoadOptions SetupLoadOptions(CatalogDataLoadOptions loadOptions)
        {
            DataLoadOptions ds = new DataLoadOptions();
            if (loadOptions != null)
            {
                if (loadOptions.CatalogTypeLoadWithCatalog)
                {
                    ds.LoadWith<Catalog>(catalog => catalog.CatalogType);
                }
            }
            else
            {
                // A null argument, as the constructor passes, gives the default of eager loading
                // CatalogType.
                ds.LoadWith<Catalog>(catalog => catalog.CatalogType);
            }
            return ds;
        }
    }
}
