/*
 * Service-layer manager for CapacityPlanningScheduleOpenWorkOrder records. The constructor gets
 * the matching DAO from DaoFactory.GetInstance() and stores it in the inherited Dao field.
 * SetupLoadOptions casts that field back to the specific interface, passes the caller's load
 * options to it and returns the DataLoadOptions the DAO builds.
 */
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.CapacityPlanning.Dao;
using Lorrania.Services.CapacityPlanning.Service;

namespace Lorrania.Services.CapacityPlanning.ServiceImpl
{
    public class CapacityPlanningScheduleOpenWorkOrderManager :
        BaseManager<CapacityPlanningScheduleOpenWorkOrder>, ICapacityPlanningScheduleOpenWorkOrderManager
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CapacityPlanningScheduleOpenWorkOrderManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<ICapacityPlanningScheduleOpenWorkOrderDao>();
        }

        /// <summary>
        /// setupLoadOption
        /// </summary>
        /// <param name="loadOptions">loadOptions</param>
        /// <returns>DataLoadOptions</returns>
        public DataLoadOptions SetupLoadOptions(
            CapacityPlanningScheduleOpenWorkOrderDataLoadOptions loadOptions)
        {
            // This is an explicit cast, so it throws InvalidCastException rather than yielding
            // null if Dao does not implement this interface.
            ICapacityPlanningScheduleOpenWorkOrderDao WorkOrder  =
                (ICapacityPlanningScheduleOpenWorkOrderDao)Dao;
            return WorkOrder.SetupLoadOptions(loadOptions);

        }
    }
}
