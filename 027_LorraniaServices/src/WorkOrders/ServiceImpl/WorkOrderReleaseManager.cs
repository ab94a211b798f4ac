/*
 * Manager for WorkOrderRelease records with a DAO from DaoFactory. It covers lookups by work order
 * or router, release sets for MRP and pick lists, batch deletion, filtered WorkOrderReleaseData
 * queries, and a combined save used by the cell main screen. Each method casts the inherited Dao
 * to IWorkOrderReleaseDao and delegates. Any grouping of the save or delete steps into one
 * transaction happens in the DAO, not here.
 */
using System;
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Persistence;
using Lorrania.Persistence.WorkOrders.Dao;
using Lorrania.Services.WorkOrders.Service;

namespace Lorrania.Services.WorkOrders.ServiceImpl {
    public class WorkOrderReleaseManager : BaseManager<WorkOrderRelease>, IWorkOrderReleaseManager {
        public WorkOrderReleaseManager() {
            Dao = DaoFactory.GetInstance().GetDao<IWorkOrderReleaseDao>();
        }

        public List<WorkOrderRelease> FindByWorkOrderId(int id) {
            IWorkOrderReleaseDao dao = (IWorkOrderReleaseDao) Dao;
            // This returns every release of the given work order as the DAO finds them.
            return dao.FindByWorkOrderId(id);
        }

        public List<WorkOrderRelease> FindByRouterId(int routerId) {
            IWorkOrderReleaseDao dao = (IWorkOrderReleaseDao)Dao;
            // This lists releases linked to a router id.
            return dao.FindByRouterId(routerId);
        }

        public List<WorkOrderRelease> FindForMRP() {
            IWorkOrderReleaseDao dao = (IWorkOrderReleaseDao)Dao;
            // No arguments are passed; which releases count for MRP is decided entirely by the DAO
            // query.
            return dao.FindForMRP();
        }


        public List<WorkOrderRelease> FindForPickList(int workorderID)
        {
            IWorkOrderReleaseDao dao = (IWorkOrderReleaseDao)Dao;
            // The work order id selects the releases that feed a pick list; the selection rule
            // lives in the DAO.
            return dao.FindForPickList(workorderID);
        }

        public void DeleteMultipeWorkOrderReleases(List<WorkOrderRelease> releases)
        {
            IWorkOrderReleaseDao dao = (IWorkOrderReleaseDao)Dao;
            // The whole list goes to the DAO in one call, and no result is returned, so failures
            // reach the caller only as exceptions.
            dao.DeleteMultipeWorkOrderReleases(releases);
        }

        public List<WorkOrderReleaseData> FindWorkOrderReleaseDataByCondition(int divisionID, int cellID,
            WorkOrderStatus woStatus, bool? isReleased, DateTime? woDueDateStart, DateTime? woDueDateEnd,
            BOMSorting? bomSorting, int? expediter)
        {
            // divisionID, cellID and woStatus are always supplied. The nullable isReleased, due
            // date bounds, bomSorting and expediter arrive at the DAO as given, null included; the
            // DAO decides whether a null means no filter. All eight arguments keep their declared
            // order.
            IWorkOrderReleaseDao dao = (IWorkOrderReleaseDao)Dao;
            return dao.FindWorkOrderReleaseDataByCondition(divisionID, cellID, woStatus, isReleased, woDueDateStart,
                woDueDateEnd, bomSorting, expediter);
        }

        public WorkOrderReleaseData FindWorkOrderReleaseDataById(int woReleaseID)
        {
            IWorkOrderReleaseDao dao = (IWorkOrderReleaseDao)Dao;
            // This returns a single WorkOrderReleaseData for one release id. What comes back when
            // no release has that id depends on the DAO.
            return dao.FindWorkOrderReleaseDataById(woReleaseID);
        }

        public bool SaveFromCellMain(List<WorkOrderReleaseData> worList, List<ScheduleDetail> saveScheduleDetailList,
            List<ScheduleDetail> deleteScheduleDetailList)
        {
            // This passes the release data, the schedule details to save and the schedule details
            // to delete to one DAO call. That call reports success or failure as a bool, which is
            // returned to the caller unchanged.
            IWorkOrderReleaseDao dao = (IWorkOrderReleaseDao) Dao;
            return dao.SaveFromCellMain(worList, saveScheduleDetailList, deleteScheduleDetailList);
        }
    }
}
