/*
 * Data access object for CurrencyCode records, built on BaseDao, with empty load options.
 */
namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    using System.Data.Linq;
    using Lorrania.BusinessObjects;
    using Lorrania.Persistence.Maintenance.Dao;

    public class CurrencyCodeDao : BaseDao<CurrencyCode>, ICurrencyCodeDao
    {
        public CurrencyCodeDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Sets up the load options.
        /// </summary>
        /// <param name="loadOptions">The load options.</param>
        /// <returns></returns>
        public DataLoadOptions SetupLoadOptions(BusinessObjects.LoadOptions.CurrencyCodeDataLoadOptions loadOptions)
        {
            // Returns a new, empty DataLoadOptions whatever the argument is, so CurrencyCode
            // queries fetch no related entities eagerly.
            DataLoadOptions dlo = new DataLoadOptions();

            return dlo;
        }
    }
}
