/*
 * Manager for CapacityPlanningItem that takes its DAO from the DaoFactory singleton. It exposes
 * that DAO's conversion of CapacityPlanningItemDataLoadOptions into a LINQ to SQL DataLoadOptions
 * object.
 */
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.CapacityPlanning.Dao;
using Lorrania.Services.CapacityPlanning.Service;

namespace Lorrania.Services.CapacityPlanning.ServiceImpl {
    public class CapacityPlanningItemManager : BaseManager<CapacityPlanningItem>, ICapacityPlanningItemManager {
        public CapacityPlanningItemManager() {
            Dao = DaoFactory.GetInstance().GetDao<ICapacityPlanningItemDao>();
        }
        /// <summary>
        /// Only the conversion happens here. A DataLoadOptions object takes effect once it is
        /// assigned to a DataContext's LoadOptions, which LINQ to SQL permits only before that
        /// context runs its first query.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(CapacityPlanningItemDataLoadOptions loadOptions) {
            ICapacityPlanningItemDao dao = (ICapacityPlanningItemDao)Dao;
            return dao.SetupLoadOptions(loadOptions);
        }
    }
}
