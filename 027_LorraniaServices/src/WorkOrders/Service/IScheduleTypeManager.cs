/*
 * Manager contract for ScheduleType entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.WorkOrders.Service
{
    public interface IScheduleTypeManager : IBaseManager<ScheduleType>
    {
    }
}
