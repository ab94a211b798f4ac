/*
 * Service contract for ScheduleResourceException records, adding a lookup by the owning schedule
 * resource ID.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.WorkOrders.Service
{
    public interface IScheduleResourceExceptionManager : IBaseManager<ScheduleResourceException>
    {
        List<ScheduleResourceException> FindByScheduleResourceID(int scheduleResourceID);
    }
}
