using System.Collections.Generic;
using Lorrania.Persistence.Daos;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.WorkOrders.Service
{
    public interface IScheduleResourceExceptionManager : IBaseManager<ScheduleResourceException>
    {
        List<ScheduleResourceException> FindByScheduleResourceID(int scheduleResourceID);
    }
}
