/*
 * Manager for CapacityPlanningScheduleCalendar entities that binds the inherited Dao to an
 * ICapacityPlanningScheduleCalendarDao at construction and passes load-option setup on to it.
 * SetupLoadOptions relies on that binding, because it casts Dao to the interface.
 */
using System.Data.Linq;

using Lorrania.Persistence;
using Lorrania.Persistence.CapacityPlanning.Dao;
using Lorrania.BusinessObjects;
using Lorrania.Services.CapacityPlanning.Service;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Services.CapacityPlanning.ServiceImpl
{
    public class CapacityPlanningScheduleCalendarManager 
            : BaseManager<CapacityPlanningScheduleCalendar>,  ICapacityPlanningScheduleCalendarManager
    {
        #region ICapacityPlanningScheduleCalendarManager Members

        public CapacityPlanningScheduleCalendarManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<ICapacityPlanningScheduleCalendarDao>();
        }

        /// <summary>
        /// Building the LINQ to SQL DataLoadOptions from the typed option flags happens entirely in
        /// the DAO; this method adds no logic and returns the DAO's result as is.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(CapacityPlanningScheduleCalendarDataLoadOptions loadOptions)
        {
            ICapacityPlanningScheduleCalendarDao dao = (ICapacityPlanningScheduleCalendarDao)Dao;
            DataLoadOptions dlo = dao.SetupLoadOptions(loadOptions);
            return dlo;
        }

        #endregion
    }
}
