/*
 * Extends IBaseDao<RouterWorkCenter> with lookups by router id or item id, a tree query and a
 * parent query. It also declares a bulk delete of a RouterWorkCenter list.
 */
namespace Lorrania.Persistence.WorkOrders.Dao
{
	using System.Collections.Generic;
	using Lorrania.BusinessObjects;
	using Lorrania.Persistence.WorkOrders.DaoImpl;
	
	public interface IRouterWorkCenterDao : IBaseDao<RouterWorkCenter>
	{
		/// <summary>
		/// This id lookup takes an includeChild flag, whereas FindByRouterId selects its variant
		/// through a FindByRouterTypeId enum value.
		/// </summary>
		List<RouterWorkCenter> FindByRouterId2(int id, bool includeChild);
		void DeleteRouterWorkCenterList(List<RouterWorkCenter> routerWorkCenterList);
		RouterWorkCenter FindByRouterIdAndItemRouter(int routerId, int itemRouterId);
		List<RouterWorkCenter> FindByRouterId(int routerId, Lorrania.BusinessObjects.Enums.FindByRouterTypeId routerTypeId);
		List<RouterWorkCenter> FindByItemId(int itemId);
		List<RouterWorkCenter> ReturnCompleteTreeRouter(int routerId);
		List<RouterWorkCenter> GetRouterWorkCenterAndParents(int routerId);	
		List<RouterWorkCenter> GetRouterWorkCenterFindByItemId(int itemId);	
	}
}
