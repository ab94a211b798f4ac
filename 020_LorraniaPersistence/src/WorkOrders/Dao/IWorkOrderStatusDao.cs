/*
 * Declares the data access contract for WorkOrderStatus, inheriting IBaseDao unchanged.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.WorkOrders.Dao
{
    public interface IWorkOrderStatusDao : IBaseDao<WorkOrderStatus>
    {
    }
}
