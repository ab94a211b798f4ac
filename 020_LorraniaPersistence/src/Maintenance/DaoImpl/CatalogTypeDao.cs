namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    using System.Data.Linq;
    using System.Linq.Expressions;

    using LinqKit;

    using Lorrania.Persistence.Maintenance.Dao;

    using BusinessObjects;
    using BusinessObjects.LoadOptions;

    /// <summary>
    /// Contain all operation regarding to CatalogType class.
    /// Repository class in Maintenance Module
    /// </summary>
    public class CatalogTypeDao : BaseDao<CatalogType>, ICatalogTypeDao
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="CatalogTypeDao"/> class.
        /// </summary>
        public CatalogTypeDao()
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
        public DataLoadOptions SetupLoadOptions(CatalogTypeDataLoadOptions loadOptions)
        {
            var options = new DataLoadOptions();
            return options;
        }
        #endregion
    }
}
