using CysaVio;
using System.Data.Linq;
using Lorrania.BusinessObjects;
using System.Transactions;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Persistence.PurchaseOrders.Dao
{
    /// <summary>
    /// implements IPurchaseOrderRequestStatusDao interface
    /// </summary>
    public class PurchaseOrderRequestStatusDao : BaseDao<PurchaseOrderRequestStatus>, IPurchaseOrderRequestStatusDao
    {
        /// <summary>
        /// constructor
        /// </summary>
        public PurchaseOrderRequestStatusDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }
     
        /// <summary>
        /// setup the Data load Options according to the loadOptions
        /// </summary>
        /// <param name="loadOptions">Load Options</param>
        /// <returns>DataLoadOptions</returns>
        public DataLoadOptions SetupLoadOptions(PurchaseOrderRequestStatusDataLoadOptions loadOptions)
        {
            DataLoadOptions dlo = new DataLoadOptions();

            return dlo;
        }
    }
}
