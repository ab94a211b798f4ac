/*
 * Gives data access for capacity planning scheduled item bill of material records with no eager
 * loading. SetupLoadOptions ignores its argument and returns empty options, which the constructor
 * stores.
 */
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.CapacityPlanning.Dao;

namespace Lorrania.Persistence.CapacityPlanning.DaoImpl
{
    public class CapacityPlanningScheduledItemBillOfMaterialDao : BaseDao<CapacityPlanningScheduledItemBillOfMaterial>, ICapacityPlanningScheduledItemBillOfMaterialDao
    {
        public CapacityPlanningScheduledItemBillOfMaterialDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        public System.Data.Linq.DataLoadOptions SetupLoadOptions(CapacityPlanningScheduledItemBillOfMaterialDataLoadOptions loadOptions)
        { 
            var dataLoadOptions = new System.Data.Linq.DataLoadOptions();

            // No LoadWith calls are made, so no association is fetched together with these
            // records.
            return dataLoadOptions;
        }
    }
}
