/*
 * Constructor side of the partial class: it stores the empty load options from
 * SetupLoadOptions(null) as this object's defaults.
 */
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.CapacityPlanning.Dao;

namespace Lorrania.Persistence.CapacityPlanning.DaoImpl
{
    public partial class CapacityPlanningScheduleOpenPurchaseOrderDao : BaseDao<CapacityPlanningScheduleOpenPurchaseOrder>, ICapacityPlanningScheduleOpenPurchaseOrderDao
    {
        public CapacityPlanningScheduleOpenPurchaseOrderDao()
        {
            this.LoadOptions = SetupLoadOptions(null);
        }
    }
}
