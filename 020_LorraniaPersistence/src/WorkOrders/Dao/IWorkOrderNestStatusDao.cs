/*
 * Declares the data access contract for WorkOrderNestStatus, inheriting IBaseDao unchanged.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.WorkOrders.Dao
{
    public interface IWorkOrderNestStatusDao : IBaseDao<WorkOrderNestStatus>
    {
    }
}
