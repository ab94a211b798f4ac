/*
 * Manager for WorkOrderStatus records that only picks its DAO from DaoFactory and relies on the
 * operations inherited from BaseManager.
 */
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.WorkOrders.Dao;
using Lorrania.Services.WorkOrders.Service;

namespace Lorrania.Services.WorkOrders.ServiceImpl {
    public class WorkOrderStatusManager : BaseManager<WorkOrderStatus>, IWorkOrderStatusManager {
        public WorkOrderStatusManager() {
            Dao = DaoFactory.GetInstance().GetDao<IWorkOrderStatusDao>();
        }
    }
}
