/*
 * Gives SalesOrderStatus queries an empty set of LINQ to SQL eager-loading rules, stored in the
 * inherited LoadOptions at construction.
 */
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.SalesOrders.Dao;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Linq.Expressions;
using System.Transactions;

namespace Lorrania.Persistence.SalesOrders.DaoImpl
{
    public class SalesOrderStatusDao : BaseDao<SalesOrderStatus>, ISalesOrderStatusDao
    {
        #region Constructors

        // constructors
        public SalesOrderStatusDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        #endregion

        #region Implementation of ISalesOrderStatusDao

        #endregion

        /// <summary>
        /// The argument is never read, so null or any option object returns fresh empty rules and
        /// no related records are fetched with a status.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(SalesOrderStatusDataLoadOptions loadOptions)
        {
            DataLoadOptions dataLoadOptions = new DataLoadOptions();

            return dataLoadOptions;
        }
    }
}
