/*
 * Supplies the Linq to SQL eager-loading settings for PurchaseOrderBidStatus queries made through
 * the inherited data access base, and the constructor stores the result in the inherited
 * LoadOptions.
 */
using System.Data.Common;
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.PurchaseOrders.Dao;
using System.Linq.Expressions;

namespace Lorrania.Persistence.PurchaseOrders.Dao
{
    /// <summary>
    /// This class is used to perform Linq to SQL queries against the PurchaseOrderBidStatus table.
    /// </summary>

    public class PurchaseOrderBidStatusDao : BaseDao<PurchaseOrderBidStatus>, IPurchaseOrderBidStatusDao
    {
        #region Constructors
        public PurchaseOrderBidStatusDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }
        #endregion
        #region Public functions
        /// <summary>
        /// No associations are registered here, so the argument is ignored: a null or a populated
        /// options object both produce an empty DataLoadOptions.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(PurchaseOrderBidStatusDataLoadOptions loadOptions)
        {
            DataLoadOptions dataLoadOptions = new DataLoadOptions();

            return dataLoadOptions;
        }
        #endregion

    }
}
