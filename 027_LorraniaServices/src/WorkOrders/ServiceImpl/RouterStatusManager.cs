/*
 * Provides the generic BaseManager operations for RouterStatus records, backed by the DAO that the
 * shared DaoFactory instance resolves for IRouterStatusDao when the manager is constructed.
 */
using Lorrania.Services.WorkOrders.Service;
using Lorrania.Persistence;
using Lorrania.Persistence.WorkOrders.DaoImpl;
using Lorrania.Persistence.WorkOrders.Dao;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.WorkOrders.ServiceImpl
{
    /// <summary>
    /// Summary description for RouterStatusManager
    /// </summary>
    public class RouterStatusManager : BaseManager<RouterStatus>, IRouterStatusManager
    {
        public RouterStatusManager()
        {
            this.Dao = Lorrania.Persistence.DaoFactory.GetInstance().GetDao<IRouterStatusDao>();
        }
    }
}
