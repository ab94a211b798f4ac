/*
 * Declares the data access contract for WorkOrderTotal, inheriting IBaseDao unchanged.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.WorkOrders.Dao
{
    public interface IWorkOrderTotalDao : IBaseDao<WorkOrderTotal>
    {
    }
}
