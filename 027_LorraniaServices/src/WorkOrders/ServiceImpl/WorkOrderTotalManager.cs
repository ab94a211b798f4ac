/*
 * Serves work order total records through the inherited base manager operations and adds no
 * methods beyond choosing the data access object.
 */
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.WorkOrders.Dao;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.Persistence.Maintenance.DaoImpl;

namespace Lorrania.Services.WorkOrders.ServiceImpl
{
    public class WorkOrderTotalManager : BaseManager<WorkOrderTotal>, IWorkOrderTotalManager
    {
        public WorkOrderTotalManager()
        {
            // The factory supplies the implementation registered for IWorkOrderTotalDao, stored in
            // the inherited Dao property.
            Dao = DaoFactory.GetInstance().GetDao<IWorkOrderTotalDao>();
        }
    }
}
