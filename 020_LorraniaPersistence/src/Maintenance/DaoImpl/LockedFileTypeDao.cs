/*
 * Data access for LockedFileType records on top of BaseDao; the constructor installs an empty set
 * of load options.
 */
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class LockedFileTypeDao : BaseDao<LockedFileType>, ILockedFileTypeDao
    {
        public LockedFileTypeDao()
            : base()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Ignores its argument and always returns empty options, so no related entity is loaded
        /// eagerly.
        /// </summary>
        public System.Data.Linq.DataLoadOptions SetupLoadOptions(LockedFileDataLoadOptions loadOptions)
        {
            System.Data.Linq.DataLoadOptions dlo = new System.Data.Linq.DataLoadOptions();
            return dlo;
        }

    }
}
