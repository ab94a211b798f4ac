/*
 * Extends IBaseDao<RouterWorkCenterMachine> with a list lookup by router work center id and a bulk
 * delete that takes a list of machines.
 */
namespace Lorrania.Persistence.WorkOrders.Dao
{
	using System.Collections.Generic;
	using Lorrania.BusinessObjects;
	using Lorrania.Persistence.WorkOrders.DaoImpl;
	
	public interface IRouterWorkCenterMachineDao : IBaseDao<RouterWorkCenterMachine>
	{
		List<RouterWorkCenterMachine> FindByRouterWorkCenterId(int routerWorkCenterId);
        void DeleteRouterWorkCenterMachineList(List<RouterWorkCenterMachine> routerWorkCenterMachineList);
	}
}
