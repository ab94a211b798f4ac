/*
 * Data access for HREvaluationType records, built on BaseDao. The constructor fills the inherited
 * LoadOptions from SetupLoadOptions, which returns an empty DataLoadOptions, so queries that use
 * it eager-load no related records.
 */
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.HumanResource.Dao;

using System.Transactions;
using LinqKit;

namespace Lorrania.Persistence.HumanResource.DaoImpl
{
    public class HREvaluationTypeDao : BaseDao<HREvaluationType>, IHREvaluationTypeDao
    {
        public HREvaluationTypeDao()
        {
            // Provide default load options instance 
            LoadOptions = SetupLoadOptions(null);
        }

        // ***********************************************
        //  Data Loading Options Section
        // ***********************************************

        #region SetUpDataLoadOptions

        public DataLoadOptions SetupLoadOptions(HREvaluationTypeDLO loadOptions)
        {
            // The argument is not read, so any input, null included, yields the same empty
            // options.
            var options = new DataLoadOptions();
            return options;
        }
        #endregion SetUpDataLoadOptions

    }
}
