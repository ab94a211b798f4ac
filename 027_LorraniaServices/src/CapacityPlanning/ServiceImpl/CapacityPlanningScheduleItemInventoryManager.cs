/*
 * Manager for CapacityPlanningScheduleItemInventory records, built on BaseManager with a DAO
 * fetched from DaoFactory. Its one extra operation hands load-option settings to the DAO and
 * returns the LINQ to SQL DataLoadOptions the DAO builds.
 */
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.CapacityPlanning.Dao;
using Lorrania.Services.CapacityPlanning.Service;

namespace Lorrania.Services.CapacityPlanning.ServiceImpl {
    public class CapacityPlanningScheduleItemInventoryManager : BaseManager<CapacityPlanningScheduleItemInventory>, ICapacityPlanningScheduleItemInventoryManager {
        public CapacityPlanningScheduleItemInventoryManager() {
            Dao = DaoFactory.GetInstance().GetDao<ICapacityPlanningScheduleItemInventoryDao>();
        }
        public DataLoadOptions SetupLoadOptions(CapacityPlanningScheduleItemInventoryDataLoadOptions loadOptions) {
            // The Dao is cast to the specific interface on every call because the inherited Dao is
            // used through its base type. A DAO of another type fails here with
            // InvalidCastException.
            ICapacityPlanningScheduleItemInventoryDao dao = (ICapacityPlanningScheduleItemInventoryDao)Dao;
            return dao.SetupLoadOptions(loadOptions);
        }
    }
}
