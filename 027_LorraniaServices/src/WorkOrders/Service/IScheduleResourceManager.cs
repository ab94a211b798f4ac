/*
 * Service contract for ScheduleResource records, looked up by schedule ID alone or narrowed to one
 * work center.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.WorkOrders.Service
{
    public interface IScheduleResourceManager : IBaseManager<ScheduleResource>
    {
        List<ScheduleResource> FindByScheduleID(int scheduleID);

        List<ScheduleResource> FindByFilter(int scheduleID, WorkCenter workCenter);
    }
}
