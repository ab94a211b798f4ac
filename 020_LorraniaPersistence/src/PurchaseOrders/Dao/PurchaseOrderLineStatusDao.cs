/*
 * Data-access object for PurchaseOrderLineStatus records, built on BaseDao. The constructor sets
 * LoadOptions from SetupLoadOptions(null), which returns an empty DataLoadOptions, so LINQ to SQL
 * adds no eager loading of related entities.
 */
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.BusinessObjects.Enums;
using System.Data.SqlClient;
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
                
        /// <summary>
        /// Returns a new DataLoadOptions with no LoadWith or AssociateWith rules, and never reads
        /// the argument, so any caller gets the same empty options.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(PurchaseOrderLineStatusDataLoadOptions loadOptions)
        {
            DataLoadOptions dlo = new DataLoadOptions();

            return dlo;
        }
    }
}
