/*
 * Manager for WorkOrderIssuing records with a DAO from DaoFactory. It lists the issuing rows for a
 * work order, either all of them or only those tied to one release of that work order.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.WorkOrders.Dao;
using Lorrania.Services.WorkOrders.Service;

namespace Lorrania.Services.WorkOrders.ServiceImpl {
    public class WorkOrderIssuingManager : BaseManager<WorkOrderIssuing>, IWorkOrderIssuingManager {
        public WorkOrderIssuingManager() {
            Dao = DaoFactory.GetInstance().GetDao<IWorkOrderIssuingDao>();
        }

        public List<WorkOrderIssuing> FindByWorkOrderId(int id) {
            // All issuings for the work order are returned, whatever release they belong to.
            IWorkOrderIssuingDao dao = (IWorkOrderIssuingDao) Dao;
            return dao.FindByWorkOrderId(id);
        }

        public List<WorkOrderIssuing> FindByWorkOrderIdAndWorkOrderReleaseId(int workOrderId, int workOrderReleaseId)
        {
            // Both ids go to the DAO in the order workOrderId, workOrderReleaseId. Swapping them
            // still compiles, since both are int, but the DAO would then receive the ids in each
            // other's places.
            IWorkOrderIssuingDao dao = (IWorkOrderIssuingDao) Dao;
            return dao.FindByWorkOrderIdAndWorkOrderReleaseId(workOrderId, workOrderReleaseId);
        }

    }
}
