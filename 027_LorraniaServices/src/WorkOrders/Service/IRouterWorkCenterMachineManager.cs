/*
 * Service contract for RouterWorkCenterMachine links, adding a lookup by router work center ID and
 * deletion of a supplied list.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.WorkOrders.Service
{
    public interface IRouterWorkCenterMachineManager : IBaseManager<RouterWorkCenterMachine>
    {
        List<RouterWorkCenterMachine> FindByRouterWorkCenterId(int routerWorkCenterId);
        void DeleteRouterWorkCenterMachineList(List<RouterWorkCenterMachine> routerWorkCenterMachineList);
    }
}
