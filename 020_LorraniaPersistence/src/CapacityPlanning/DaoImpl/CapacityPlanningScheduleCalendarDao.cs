/*
 * Data access for CapacityPlanningScheduleCalendar comes wholly from BaseDao; this class only
 * supplies the load options, which are always empty here.
 */
using Lorrania.Persistence.CapacityPlanning.Dao;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using System.Data.Linq;
using System.Linq.Expressions;

namespace Lorrania.Persistence.CapacityPlanning.DaoImpl
{
    public class CapacityPlanningScheduleCalendarDao : BaseDao<CapacityPlanningScheduleCalendar>, ICapacityPlanningScheduleCalendarDao
    {
        /**************************************************************************
         * Constructor(s)                                                         * 
         **************************************************************************/
        #region Constructor(s)
        public CapacityPlanningScheduleCalendarDao()
        {
            // SetupLoadOptions ignores its argument, so passing null changes nothing, and the
            // inherited queries run with no eager loading.
            LoadOptions = SetupLoadOptions(null);
        }
        #endregion

        /**************************************************************************
         * Method(s)                                                              * 
         **************************************************************************/
        #region Method(s)
        public DataLoadOptions SetupLoadOptions(CapacityPlanningScheduleCalendarDataLoadOptions loadOptions)
        {
            // Whatever loadOptions holds, the result is a fresh DataLoadOptions with no LoadWith
            // rules, so no related entity is loaded together with a calendar row.
            var loadOptionsTemp = new DataLoadOptions();

            return loadOptionsTemp;
        }
        #endregion
    }
}
