/*
 * Data access object for ActivityLogType records, built on BaseDao. The constructor stores the
 * result of SetupLoadOptions, which ignores its argument and returns an empty DataLoadOptions, so
 * no related data is eager-loaded.
 */
namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    using System.Data.Linq;
    using Lorrania.BusinessObjects;
    using Lorrania.Persistence.Maintenance.Dao;

    public class ActivityLogTypeDao : BaseDao<ActivityLogType>, IActivityLogTypeDao
    {
        public ActivityLogTypeDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        public DataLoadOptions SetupLoadOptions(BusinessObjects.LoadOptions.ActivityLogTypeDataLoadOptions loadOptions)
        {
            DataLoadOptions dataLoadOptions = new DataLoadOptions();

            return dataLoadOptions;
        }
    }
}
