/*
 * Gives CapacityPlanningScheduledItemBillOfMaterial a manager type, with members taken only from
 * IBaseManager<CapacityPlanningScheduledItemBillOfMaterial>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.CapacityPlanning.Service
{
    public interface ICapacityPlanningScheduledItemBillOfMaterialManager : IBaseManager<CapacityPlanningScheduledItemBillOfMaterial>
    {
    }
}
