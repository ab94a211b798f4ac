/*
 * Provides SalesTaxType data access through BaseDao, plus a SetupLoadOptions that ignores its
 * argument and returns empty DataLoadOptions, so no related rows are eager-loaded.
 */
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class SalesTaxTypeDao : BaseDao<SalesTaxType>, ISalesTaxTypeDao
    {
        public SalesTaxTypeDao()
        {
            SetupLoadOptions(null);
        }

        public System.Data.Linq.DataLoadOptions SetupLoadOptions(SalesTaxTypeDataLoadOptions loadOptions)
        {
            var loadOptions1 = new System.Data.Linq.DataLoadOptions();
            return loadOptions1;
        }
    }
}
