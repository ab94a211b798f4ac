using CysaVio;
using System.Data.Linq;
using Lorrania.BusinessObjects;
using System.Transactions;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Persistence.PurchaseOrders.Dao
{
    /// <summary>
    /// implements IPurchaseRFQStatusDao interface
    /// </summary>
    public class PurchaseRFQStatusDao : BaseDao<PurchaseRFQStatus>, IPurchaseRFQStatusDao
    {
        /// <summary>
        /// constructor
        /// </summary>
        public PurchaseRFQStatusDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// setup the Data load Options according to the loadOptions
        /// </summary>
        /// <param name="loadOptions">Load Options</param>
        /// <returns>DataLoadOptions</returns>
        public DataLoadOptions SetupLoadOptions(PurchaseRFQStatusDataLoadOptions loadOptions)
        {
            DataLoadOptions dlo = new DataLoadOptions();
            return dlo;
        }
    }
}
