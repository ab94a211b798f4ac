/*
 * Serves work order type of hour records through the inherited base manager operations, adding
 * nothing beyond choosing the data access object.
 */
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.WorkOrders.Dao;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.Persistence.Maintenance.DaoImpl;

namespace Lorrania.Services.WorkOrders.ServiceImpl
{
    public class WorkOrderTypeOfHourManager : BaseManager<WorkOrderTypeOfHour>, IWorkOrderTypeOfHourManager
    {
        public WorkOrderTypeOfHourManager()
        {
            // The factory supplies the implementation registered for IWorkOrderTypeOfHourDao,
            // stored in the inherited Dao property.
            Dao = DaoFactory.GetInstance().GetDao<IWorkOrderTypeOfHourDao>();
        }
    }
}
