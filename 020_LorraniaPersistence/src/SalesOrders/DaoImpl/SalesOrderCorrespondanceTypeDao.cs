namespace Lorrania.Persistence.SalesOrders.DaoImpl
{
    using System.Data.Linq;
    using System.Linq.Expressions;

    using LinqKit;

    using Lorrania.Persistence.SalesOrders.Dao;

    using BusinessObjects;
    using BusinessObjects.LoadOptions;

    /// <summary>
    /// Contain all operation regarding to SalesOrderCorrespondanceType class.
    /// Repository class in Sales Order Module
    /// </summary>
    public class SalesOrderCorrespondanceTypeDao : BaseDao<SalesOrderCorrespondanceType>, ISalesOrderCorrespondanceTypeDao
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="SalesOrderCorrespondanceTypeDao"/> class.
        /// </summary>
        public SalesOrderCorrespondanceTypeDao()
            : base()
        {
            LoadOptions = this.SetupLoadOptions(null);
        }
        #endregion
        #region SetupLoadOptions

        /// <summary>
        /// Setups the load options.
        /// </summary>
        /// <param name="loadOptions">The load options.</param>
        /// <returns></returns>
        public DataLoadOptions SetupLoadOptions(SalesOrderCorrespondanceTypeDataLoadOptions loadOptions)
        {
            var options = new DataLoadOptions();
            return options;
        }
        #endregion
    }
}
