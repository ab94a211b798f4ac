using System;
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.Services.WorkOrders.Service
{
    public interface IRouterWorkCenterManager : IBaseManager<RouterWorkCenter>
    {
        List<RouterWorkCenter> FindByRouterId2(int id, Boolean includeChild);
        void DeleteRouterWorkCenterList(List<RouterWorkCenter> routerWorkCenterList);
        RouterWorkCenter FindByRouterIdAndItemRouter(int routerId, int itemRouterId);
        List<RouterWorkCenter> FindByRouterId(int routerId, FindByRouterTypeId routerTypeId);
        List<RouterWorkCenter> FindByItemId(int itemId);
        //Returns the complete tree of the router, this does basically the same thing as the FindByRouterId. The difference
        //is that it does a recursive query instead of expecting each level to be retrieved at the one time.
        List<RouterWorkCenter> ReturnCompleteTreeRouter(int routerId);

        List<RouterWorkCenter> GetRouterWorkCenterAndParents(int routerId);

        List<RouterWorkCenter> GetRouterWorkCenterFindByItemId(int itemId);
    }
}
