/*
 * Supplies data access for CalendarPeriod records on top of BaseDao, setting LoadOptions to an
 * empty DataLoadOptions when an instance is created.
 */
namespace Lorrania.Persistence.Maintenance.DaoImpl {
    using System.Data.Linq;
    using Lorrania.BusinessObjects;
    using Lorrania.BusinessObjects.LoadOptions;
    using Lorrania.Persistence.Maintenance.Dao;

    /// <summary>
    /// CalendarPeriodDao Class
    /// </summary>
    public class CalendarPeriodDao : BaseDao<CalendarPeriod>, ICalendarPeriodDao
    {
        public CalendarPeriodDao() {
            // Passing null is harmless, since SetupLoadOptions never reads its argument.
            this.LoadOptions = SetupLoadOptions(null);
        }

        #region Methods
        /// <summary>
        /// Sets up load options.
        /// </summary>
        /// <returns>DataLoadOptions</returns>
        public DataLoadOptions SetupLoadOptions(CalendarPeriodDataLoadOptions loadOptions)
        {
            var dlo = new DataLoadOptions();

            // No LoadWith or AssociateWith rules are added, so the options request no related data
            // up front, whatever argument is given.
            return dlo;
        }
        #endregion
    }
}
