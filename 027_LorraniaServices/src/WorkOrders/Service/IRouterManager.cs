/*
 * Service contract for Router records, adding lookups by router number and by item, an existence
 * check on a router number, and a search driven by a search-by enum, a match mode and a value
 * under a parent item.
 */
using System;
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using static Lorrania.BusinessObjects.Enums.RouterDictionary;
using static Lorrania.BusinessObjects.Enums.SearchDictionary;

namespace Lorrania.Services.WorkOrders.Service
{
    public interface IRouterManager : IBaseManager<Router>
    {
        Router FindByRouterNumber(string routerNumber);
        Router FindDefaultByItemId(int itemId);//Can be null
        Router FindLastByItemId(int itemId);
        List<Router> FindByItemId(int itemId);
        Boolean CheckForRouter(string routerNumber);
        List<Router> FindByCondition(RouterSearchByEnum conditionBy, SearchAtEnumAdv conditionAt, String conditionValue, Item parentItem);
    }
}
