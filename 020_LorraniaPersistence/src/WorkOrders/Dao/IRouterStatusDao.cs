/*
 * Declares the data access contract for RouterStatus, inheriting IBaseDao unchanged.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.WorkOrders.Dao
{
    public interface IRouterStatusDao : IBaseDao<RouterStatus>
    {
    }
}
