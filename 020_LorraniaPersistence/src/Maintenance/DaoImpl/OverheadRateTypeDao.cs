/*
 * Data access for OverheadRateType records on top of BaseDao; the constructor installs an empty
 * set of load options.
 */
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class OverheadRateTypeDao : BaseDao<OverheadRateType>, IOverheadRateTypeDao
    {
        public OverheadRateTypeDao()
            : base()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Whatever is passed, including null, the result is empty, so no association loads
        /// together with OverheadRateType.
        /// </summary>
        public System.Data.Linq.DataLoadOptions SetupLoadOptions(OverheadRateTypeDataLoadOptions loadOptions)
        {
            System.Data.Linq.DataLoadOptions dlo = new System.Data.Linq.DataLoadOptions();
            return dlo;
        }

    }
}
