/*
 * Data access for ItemPackaging records. On construction it sets the inherited LoadOptions to an
 * empty DataLoadOptions, so no related data is marked for eager loading.
 */
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class ItemPackagingDao : BaseDao<ItemPackaging>, IItemPackagingDao
    {
        #region Constructors
        public ItemPackagingDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }
        #endregion

        #region PUBLIC METHODS
        /// <summary>
        /// Ignores its argument and returns a new empty DataLoadOptions on each call, which is why
        /// the constructor can pass null.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(ItemPackagingDataLoadOptions loadOptions)
        {
            DataLoadOptions loadOps = new DataLoadOptions();
            return loadOps;
        } 
        #endregion
    }
}
