/*
 * Service contract for Schedule records, adding a lookup by schedule type string and
 * reinitialization.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.WorkOrders.Service
{
    public interface IScheduleManager : IBaseManager<Schedule>
    {
        Schedule FindByScheduleType(string scheduleType);

        bool ReInitializeSchedule(Schedule schedule);
    }
}
