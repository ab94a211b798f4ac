using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Persistence;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.Persistence.WorkOrders.Dao;


namespace Lorrania.Services.WorkOrders.ServiceImpl
{
    /// <summary>
    /// This service handles all method invocations for Router .
    /// </summary>
    public class RouterManager : BaseManager<Router>, IRouterManager
    {
         /// <summary>
        /// This is an empty constructor that just inherits the base CTOR and sets the DAO.
        /// </summary>
        public RouterManager() : base() 
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IRouterDao>();
        }

        /// <summary>
        /// Finds the router by its Router Number.
        /// </summary>
        /// <param name="routerNumber">Router number to find.</param>
        /// <returns>Found Router instance with matching Router Number.</returns>
        public Router FindByRouterNumber(string routerNumber)
        {
            IRouterDao dao = (IRouterDao)this.Dao;
            return dao.FindByRouterNumber(routerNumber);
        }

        /// <summary>
        /// Finds the default router by its Item id
        /// </summary>
        /// <param name="itemId">Item Id to find.</param>
        /// <returns>Found Router instance with Item id.</returns>
        public Router FindDefaultByItemId(int itemId)
        {
            IRouterDao dao = (IRouterDao)this.Dao;
            return dao.FindDefaultByItemId(itemId);
        }

        /// <summary>
        /// Finds the last router by its Item id
        /// </summary>
        /// <param name="itemId">Item Id to find.</param>
        /// <returns>Found Router instance with Item id.</returns>
        public Router FindLastByItemId(int itemId)
        {
            IRouterDao dao = (IRouterDao)this.Dao;
            return dao.FindLastByItemId(itemId);
        }

        /// <summary>
        /// Finds the all routers by its Item .
        /// </summary>
        /// <param name="itemId">Item Id to find.</param>
        /// <returns>Found List of matching Routers.</returns>
        public List<Router> FindByItemId(int itemId)
        {
            IRouterDao dao = (IRouterDao)this.Dao;
            return dao.FindByItemId(itemId);
        }

        /// <summary>
        /// Check the existance of a Router based on its Number.
        /// </summary>
        /// <param name="routerNumber">Router number to check.</param>
        /// <returns>True if the Router exists, false otherwise.</returns>
        public bool CheckForRouter(string routerNumber)
        {
            IRouterDao dao = (IRouterDao)this.Dao;
            return dao.CheckForRouter(routerNumber);
        }

        /// <summary>
        /// Finds Router by criteria
        /// </summary>
        /// <param name="conditionBy">Field name</param>
        /// <param name="conditionAt">Condition</param>
        /// <param name="conditionValue">Condition value</param>
        /// <param name="parentItem">Parent Item</param>
        /// <returns>List of matching Routers.</returns>
        public List<Router> FindByCondition(RouterDictionary.RouterSearchByEnum conditionBy, SearchDictionary.SearchAtEnumAdv conditionAt, string conditionValue, Item parentItem)
        {
            IRouterDao dao = (IRouterDao)this.Dao;
            return dao.FindByCondition(conditionBy, conditionAt, conditionValue, parentItem);
        }
    }
}
