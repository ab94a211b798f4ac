#region Imported namespace declarations

using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.WorkOrders.Dao;

#endregion

namespace Lorrania.Persistence.WorkOrders.DaoImpl
{
    public class ScheduleTypeDao : BaseDao<BusinessObjects.ScheduleType>, IScheduleTypeDao
    {
        /// <summary>
        ///     Initializes a new instance of the ScheduleType data access object.
        /// </summary>
        public ScheduleTypeDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        ///     Setups the load options of the data access object.
        /// </summary>
        /// <param name="loadOptions">
        ///     The load options for the instance of the ScheduleType data access object.
        /// </param>
        /// <returns>
        ///     An instance of the DataLoadOptions class that contains
        ///     all load options for ScheduleType data access object.
        /// </returns>
        public DataLoadOptions SetupLoadOptions(ScheduleTypeDataLoadOptions loadOptions)
        {
            var options = new DataLoadOptions();
            return options;
        }
    }
}
