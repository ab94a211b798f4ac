/*
 * Manages CapacityPlanningScheduleWorkCenter records through BaseManager using the DAO obtained
 * from DaoFactory, and hands the building of load options to that same DAO instance.
 */
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.CapacityPlanning.Dao;
using Lorrania.Persistence.QueryParameters;
using Lorrania.Services.CapacityPlanning.Service;

namespace Lorrania.Services.CapacityPlanning.ServiceImpl
{
    public class CapacityPlanningScheduleWorkCenterManager : BaseManager<CapacityPlanningScheduleWorkCenter>, ICapacityPlanningScheduleWorkCenterManager
    {
        public CapacityPlanningScheduleWorkCenterManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<ICapacityPlanningScheduleWorkCenterDao>();
        }

        /// <summary>
        /// The DAO turns the option object into LINQ to SQL DataLoadOptions. The cast throws
        /// InvalidCastException if Dao does not implement ICapacityPlanningScheduleWorkCenterDao.
        /// </summary>
        public System.Data.Linq.DataLoadOptions SetupLoadOptions(CapacityPlanningScheduleWorkCenterDataLoadOptions loadOptions)
        {
            ICapacityPlanningScheduleWorkCenterDao dao = (ICapacityPlanningScheduleWorkCenterDao)this.Dao;
            return dao.SetupLoadOptions(loadOptions);
        }
    }
}
