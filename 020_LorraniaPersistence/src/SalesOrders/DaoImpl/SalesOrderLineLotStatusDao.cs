/*
 * Data access for SalesOrderLineLotStatus that adds only load-option setup to its generic base.
 * SetupLoadOptions ignores its argument and always returns empty options, so no related entities
 * are eager-loaded.
 */
using Lorrania.BusinessObjects;
using Lorrania.Persistence.SalesOrders.Dao;
using Lorrania.BusinessObjects.LoadOptions;
using System.Data.Linq;
using System.Transactions;

namespace Lorrania.Persistence.SalesOrders.DaoImpl
{
    public class SalesOrderLineLotStatusDao : BaseDao<SalesOrderLineLotStatus>, ISalesOrderLineLotStatusDao
    {
        public SalesOrderLineLotStatusDao()
            : base()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        public DataLoadOptions SetupLoadOptions(SalesOrderLineLotStatusDataLoadOptions loadOptions)
        {
            DataLoadOptions loadOptionsReturn = new DataLoadOptions();
            return loadOptionsReturn;
        }

    }
}
