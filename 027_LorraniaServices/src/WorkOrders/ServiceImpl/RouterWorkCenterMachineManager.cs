/*
 * Router work center machine manager that obtains its DAO from the factory. It adds a lookup by
 * router work center id and a bulk delete, both cast to the DAO interface and passed through
 * unchanged.
 */
using System.Collections.Generic;
using Lorrania.Persistence;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.WorkOrders.Dao;
using Lorrania.Services.WorkOrders.Service;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Services.WorkOrders.ServiceImpl
{
    public class RouterWorkCenterMachineManager : BaseManager<RouterWorkCenterMachine>, IRouterWorkCenterMachineManager
    {

        public RouterWorkCenterMachineManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IRouterWorkCenterMachineDao>();
        }

        public List<RouterWorkCenterMachine> FindByRouterWorkCenterId(int routerWorkCenterId)
        {
            return((IRouterWorkCenterMachineDao)Dao).FindByRouterWorkCenterId(routerWorkCenterId);
        }

        /// <summary>
        /// Unlike the inherited Delete, this returns no status string, so the caller gets no error
        /// text back from the bulk removal.
        /// </summary>
        public void DeleteRouterWorkCenterMachineList(List<RouterWorkCenterMachine> routerWorkCenterMachineList)
        {
            ((IRouterWorkCenterMachineDao)Dao).DeleteRouterWorkCenterMachineList(routerWorkCenterMachineList);
        }
    }
}
