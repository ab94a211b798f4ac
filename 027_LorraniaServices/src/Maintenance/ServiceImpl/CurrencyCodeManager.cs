using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.BusinessObjects.LoadOptions;
using System.Data.Linq;


namespace Lorrania.Services.Maintenance.ServiceImpl
{
    /// <summary>
    /// This service handles all method invocations for CurrencyCode .
    /// </summary>
    public class CurrencyCodeManager : BaseManager<CurrencyCode>, ICurrencyCodeManager
    {
         /// <summary>
        /// This is an empty constructor that just inherits the base CTOR and sets the DAO.
        /// </summary>
        public CurrencyCodeManager() : base() 
        {
            this.Dao = DaoFactory.GetInstance().GetDao<ICurrencyCodeDao>();
        }

        #region ICurrencyCodeService Methods
        /// <summary>
        /// Sets up a data load option to support data load options in the future.
        /// </summary>
        /// <param name="loadOptions">Load options that will be setup.</param>
        /// <returns>A configured data load option.</returns>
        public DataLoadOptions SetupLoadOptions(CurrencyCodeDataLoadOptions loadOptions)
        {
            ICurrencyCodeDao dao = (ICurrencyCodeDao)this.Dao;

            return dao.SetupLoadOptions(loadOptions);
        }
        #endregion ICurrencyCodeService Methods

    }
}
