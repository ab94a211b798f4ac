/*
 * Router work center manager whose constructor fetches the DAO from the factory. Each added query
 * or bulk delete casts the inherited Dao to the router work center DAO interface and forwards its
 * arguments unchanged, so filtering, tree building and ordering all happen in the DAO.
 */
using System.Collections.Generic;
using Lorrania.Persistence;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.WorkOrders.Dao;
using Lorrania.Services.WorkOrders.Service;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.Services.WorkOrders.ServiceImpl
{
    public class RouterWorkCenterManager : BaseManager<RouterWorkCenter>, IRouterWorkCenterManager
    {
        public RouterWorkCenterManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IRouterWorkCenterDao>();
        }

        /// <summary>
        /// The includeChild flag goes to the DAO untouched, and the DAO decides which child records
        /// it adds to the list.
        /// </summary>
        public List<RouterWorkCenter> FindByRouterId2(int id, bool includeChild)
        {
            return ((IRouterWorkCenterDao)Dao).FindByRouterId2(id, includeChild);
        }

        /// <summary>
        /// Removes the whole list in one DAO call and returns nothing, unlike the base Delete,
        /// which returns a status string.
        /// </summary>
        public void DeleteRouterWorkCenterList(List<RouterWorkCenter> routerWorkCenterList)
        {
            ((IRouterWorkCenterDao)Dao).DeleteRouterWorkCenterList(routerWorkCenterList);
        }

        public RouterWorkCenter FindByRouterIdAndItemRouter(int routerId, int itemRouterId)
        {
            return ((IRouterWorkCenterDao)Dao).FindByRouterIdAndItemRouter(routerId, itemRouterId);
        }

        /// <summary>
        /// The enum argument is passed through, and the DAO uses it to decide which router work
        /// centers count as matches.
        /// </summary>
        public List<RouterWorkCenter> FindByRouterId(int routerId, FindByRouterTypeId routerTypeId)
        {
            return ((IRouterWorkCenterDao)Dao).FindByRouterId(routerId, routerTypeId);
        }

        public List<RouterWorkCenter> FindByItemId(int itemId)
        {
            return ((IRouterWorkCenterDao)Dao).FindByItemId(itemId);
        }
        
        /// <summary>
        /// Returns the list the DAO builds for the router's full tree; this method does no ordering
        /// or nesting of its own.
        /// </summary>
        public List<RouterWorkCenter> ReturnCompleteTreeRouter(int routerId)
        {
            return ((IRouterWorkCenterDao)Dao).ReturnCompleteTreeRouter(routerId); 
        }

        /// <summary>
        /// Delegates the walk over parent records to the DAO, so the contents of the result are
        /// fixed there.
        /// </summary>
        public List<RouterWorkCenter> GetRouterWorkCenterAndParents(int routerId)
        {
            return ((IRouterWorkCenterDao)Dao).GetRouterWorkCenterAndParents(routerId);
        }

        public List<RouterWorkCenter> GetRouterWorkCenterFindByItemId(int itemId)
        {
            return ((IRouterWorkCenterDao)Dao).GetRouterWorkCenterFindByItemId(itemId);
        }
    }

}
