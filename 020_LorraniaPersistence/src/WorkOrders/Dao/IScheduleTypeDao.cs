/*
 * Declares the data access contract for ScheduleType, inheriting IBaseDao unchanged.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.WorkOrders.Dao
{
    public interface IScheduleTypeDao : IBaseDao<ScheduleType>
    {
    }
}
