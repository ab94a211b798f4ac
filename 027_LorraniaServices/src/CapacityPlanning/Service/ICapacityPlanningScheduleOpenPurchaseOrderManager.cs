/*
 * Gives CapacityPlanningScheduleOpenPurchaseOrder a manager type; its members all come from
 * IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.CapacityPlanning.Service
{
    public interface ICapacityPlanningScheduleOpenPurchaseOrderManager : IBaseManager<CapacityPlanningScheduleOpenPurchaseOrder>
    {
    }
}
