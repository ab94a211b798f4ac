/*
 * Extends IBaseDao<Router> with router lookups by router number or item id, an existence check and
 * a conditional search.
 */
namespace Lorrania.Persistence.WorkOrders.Dao
{
	using System.Collections.Generic;
	using Lorrania.BusinessObjects;
	using Lorrania.Persistence.WorkOrders.DaoImpl;
	using Lorrania.BusinessObjects.Enums;
	
	public interface IRouterDao : IBaseDao<Router>
	{
		Router FindByRouterNumber(string routerNumber);
		Router FindDefaultByItemId(int itemId);
		Router FindLastByItemId(int itemId);
		List<Router> FindByItemId(int itemId);
		bool CheckForRouter(string routerNumber);
		/// <summary>
		/// The search field and the match mode come from enums nested in RouterDictionary and
		/// SearchDictionary, while the value to match is a plain string.
		/// </summary>
		List<Router> FindByCondition(RouterDictionary.RouterSearchByEnum conditionBy, SearchDictionary.SearchAtEnumAdv conditionAt, string conditionValue, Item parentItem);
	}
}
