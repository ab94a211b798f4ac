using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.BusinessObjects.Enums;
using Lorrania.BusinessObjects.Queries;
using CysaVio.Logging;
using CysaVio.Exceptions;
using System.Data.SqlClient;
using CysaVio.Database;
using Lorrania.Persistence.Utilities;
using Lorrania.Persistence.QueryParameters;
using System.Transactions;

namespace Lorrania.Persistence.PurchaseOrders.Dao
{
    public class PurchaseOrderLineStatusDao : BaseDao<PurchaseOrderLineStatus>, IPurchaseOrderLineStatusDao
    {
        public PurchaseOrderLineStatusDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }
                
        public DataLoadOptions SetupLoadOptions(PurchaseOrderLineStatusDataLoadOptions loadOptions)
        {
            DataLoadOptions dlo = new DataLoadOptions();

            return dlo;
        }
    }
}
