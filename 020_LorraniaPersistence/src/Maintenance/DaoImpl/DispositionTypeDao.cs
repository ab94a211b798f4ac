using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    /// <summary>
    /// Maintenance DataAccess class. Consider this a container for any methods that aid the retrieval of data.
    /// </summary>
    public class DispositionTypeDao : BaseDao<DispositionType>, IDispositionTypeDao
    {
        #region Constructor
        /// <summary>
        /// Setup the LoadOptions
        /// </summary>
        public DispositionTypeDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Setup the LoadOptions
        /// </summary>
        public DataLoadOptions SetupLoadOptions(DispositionTypeDataLoadOptions loadOptions)
        {
            var dataLoadOptions = new DataLoadOptions();
            return dataLoadOptions;
        }
        #endregion
    }
}
