/*
 * Data access for RejectionType records. On construction it sets the inherited LoadOptions to an
 * empty DataLoadOptions, so no related data is marked for eager loading.
 */
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class RejectionTypeDao : BaseDao<RejectionType>, IRejectionTypeDao
    {
        #region CONSTRUCTORS
        public RejectionTypeDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }
        #endregion

        #region PUBLIC METHODS
        /// <summary>
        /// Ignores its argument and returns a new empty DataLoadOptions on each call, which is why
        /// the constructor can pass null.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(RejectionTypeDataLoadOptions loadOptions)
        {
            DataLoadOptions loadOps = new DataLoadOptions();
            return loadOps;
        } 
        #endregion
    }
}
