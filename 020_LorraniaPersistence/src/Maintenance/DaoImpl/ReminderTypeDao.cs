/*
 * Data access for ReminderType records on top of BaseDao; the constructor installs an empty set of
 * load options.
 */
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class ReminderTypeDao : BaseDao<ReminderType>, IReminderTypeDao
    {
        public ReminderTypeDao()
            : base()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// The argument is never read; every call returns a new empty DataLoadOptions with no eager
        /// loading.
        /// </summary>
        public System.Data.Linq.DataLoadOptions SetupLoadOptions(ReminderTypeDataLoadOptions loadOptions)
        {
            System.Data.Linq.DataLoadOptions dlo = new System.Data.Linq.DataLoadOptions();
            return dlo;
        }

    }
}
