/*
 * Declares the data access contract for WorkOrderTypeOfHour, inheriting IBaseDao unchanged.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.WorkOrders.Dao
{
    public interface IWorkOrderTypeOfHourDao : IBaseDao<WorkOrderTypeOfHour>
    {
    }
}
