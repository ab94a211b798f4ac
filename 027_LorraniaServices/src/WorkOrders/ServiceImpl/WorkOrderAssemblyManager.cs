/*
 * Gives the service layer its queries and updates for work order assemblies. Each method casts the
 * inherited Dao back to IWorkOrderAssemblyDao and forwards its arguments unchanged, so it depends
 * on the constructor having placed that factory DAO in Dao. Typed WorkOrderAssembly lists sit
 * beside projections built by the DAO, such as WorkOrderAssemblyData and
 * ReleasedWorkOrderAssemblyData. The four FindForWorkOrderCollection overloads differ by their
 * arguments. They take division and work center, then one schedule, then several schedules with a
 * user, or a single release.
 */
using System;
using System.Collections.Generic;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.BusinessObjects;
using System.Data.Linq;
using Lorrania.Persistence;
using Lorrania.Persistence.WorkOrders.Dao;
using Lorrania.BusinessObjects.Utilities;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Services.WorkOrders.ServiceImpl
{
    public class WorkOrderAssemblyManager : BaseManager<WorkOrderAssembly>, IWorkOrderAssemblyManager
    {
        #region Constructors

        public WorkOrderAssemblyManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IWorkOrderAssemblyDao>();
        }

        #endregion

        public List<WorkOrderAssembly> FindByWorkOrderId(int id)
        {
            IWorkOrderAssemblyDao dao = (IWorkOrderAssemblyDao)this.Dao;
            return dao.FindByWorkOrderId(id);
        }

        /// <summary>
        /// The ids are passed as workOrderId then workOrderReleaseId. Both are int, so swapping
        /// them still compiles and sends the wrong values to the query.
        /// </summary>
        public List<WorkOrderAssembly> FindLaborByWorkOrderIdAndWorkOrderReleaseId(int workOrderId, int workOrderReleaseId)
        {
            IWorkOrderAssemblyDao dao = (IWorkOrderAssemblyDao)this.Dao;
            return dao.FindLaborByWorkOrderIdAndWorkOrderReleaseId(workOrderId, workOrderReleaseId);
        }

        /// <summary>
        /// Uses the same argument order as the labor lookup above. The bill of material selection
        /// is made by the DAO.
        /// </summary>
        public List<WorkOrderAssembly> FindBillOfMaterialByWorkOrderIdAndWorkOrderReleaseId(int workOrderId, int workOrderReleaseId)
        {
            IWorkOrderAssemblyDao dao = (IWorkOrderAssemblyDao)this.Dao;
            return dao.FindBillOfMaterialByWorkOrderIdAndWorkOrderReleaseId(workOrderId, workOrderReleaseId);
        }

        /// <summary>
        /// Hands the whole list to the DAO in one call and returns its boolean as is. The list and
        /// its order are passed through untouched.
        /// </summary>
        public bool UpdateSequenceForWorkOrderAssemblyList(List<WorkOrderAssembly> workOrderAssemblyList)
        {
            IWorkOrderAssemblyDao dao = (IWorkOrderAssemblyDao)this.Dao;
            return dao.UpdateSequenceForWorkOrderAssemblyList(workOrderAssemblyList);
        }

        /// <summary>
        /// Ten filter arguments go to the DAO in declaration order, most of them nullable. What a
        /// null means for each is decided there.
        /// </summary>
        public List<WorkOrderAssemblyData> FindWorkOrderAssemblyDataByCondition(int? divisionID, int? workOrderReleaseID, WorkCenter workcenter, WorkOrderStatus woStatus, bool? isReleased, DateTime? woDueDateStart, DateTime? woDueDateEnd, BOMSorting? bomSorting, int? expediter, SequenceStatusFilter? laborStatus)
        {
            IWorkOrderAssemblyDao dao = (IWorkOrderAssemblyDao)this.Dao;
            return dao.FindWorkOrderAssemblyDataByCondition(divisionID, workOrderReleaseID, workcenter, woStatus, isReleased, woDueDateStart, woDueDateEnd, bomSorting, expediter, laborStatus);
        }


        /// <summary>
        /// This overload takes no schedule. The next two add either one schedule id, or a list of
        /// schedule ids plus a user id.
        /// </summary>
        public List<ReleasedWorkOrderAssemblyData> FindForWorkOrderCollection(int? divisionID, int? workcenterID, bool? isReleased, LaborStatusFilter? laborStatus)
        {
            IWorkOrderAssemblyDao dao = (IWorkOrderAssemblyDao)this.Dao;
            return dao.FindForWorkOrderCollection(divisionID, workcenterID, isReleased, laborStatus);
        }

        public List<ReleasedWorkOrderAssemblyData> FindForWorkOrderCollection(int? divisionID, int? workcenterID, bool? isReleased, LaborStatusFilter? laborStatus, int scheduleID)
        {
            IWorkOrderAssemblyDao dao = (IWorkOrderAssemblyDao)this.Dao;
            return dao.FindForWorkOrderCollection(divisionID, workcenterID, isReleased, laborStatus, scheduleID);
        }

        /// <summary>
        /// The scheduleIDs list is passed through as given, along with userID.
        /// </summary>
        public List<ReleasedWorkOrderAssemblyData> FindForWorkOrderCollection(int? divisionID, int? workcenterID, bool? isReleased, LaborStatusFilter? laborStatus, List<int> scheduleIDs, int userID)
        {
            IWorkOrderAssemblyDao dao = (IWorkOrderAssemblyDao)this.Dao;
            return dao.FindForWorkOrderCollection(divisionID, workcenterID, isReleased, laborStatus, scheduleIDs, userID);
        }

        public List<ReleasedWorkOrderAssemblyData> FindForWorkOrderCollection(int workOrderReleaseID, LaborStatusFilter? laborStatus)
        {
            IWorkOrderAssemblyDao dao = (IWorkOrderAssemblyDao)this.Dao;
            return dao.FindForWorkOrderCollection(workOrderReleaseID, laborStatus);
        }

        /// <summary>
        /// Returns one WorkOrderAssembly for the given id, straight from the DAO.
        /// </summary>
        public WorkOrderAssembly FindLaborByIdFast(int id)
        {
            IWorkOrderAssemblyDao dao = (IWorkOrderAssemblyDao)this.Dao;
            return dao.FindLaborByIdFast(id);
        }


        public WorkOrderAssemblyData FindWorkOrderAssemblyDataById(int workorderAssemblyID)
        {
            IWorkOrderAssemblyDao dao = (IWorkOrderAssemblyDao)this.Dao;
            return dao.FindWorkOrderAssemblyDataById(workorderAssemblyID);
        }

        /// <summary>
        /// The CreatePOParameter object is forwarded unchanged, so its contents alone define which
        /// assemblies come back.
        /// </summary>
        public List<WorkOrderAssembly> FindToCreatePO(CreatePOParameter createPOParameter)
        {
            IWorkOrderAssemblyDao dao = (IWorkOrderAssemblyDao)this.Dao;
            return dao.FindToCreatePO(createPOParameter);
        }

        /// <summary>
        /// Returns the assemblies for a single work order id, as the DAO selects them for the
        /// kiosk.
        /// </summary>
        public List<WorkOrderAssembly> FindForKioskWOCollection(int woID)
        {
            IWorkOrderAssemblyDao dao = (IWorkOrderAssemblyDao)this.Dao;
            return dao.FindForKioskWOCollection(woID);
        }

        /// <summary>
        /// Takes a work center loading search criteria object and returns the DAO's list.
        /// </summary>
        public List<WorkOrderAssembly> FindByCriteria(WorkOrderWorkCenterLoadingSearchCriteria criteria)
        {
            IWorkOrderAssemblyDao dao = (IWorkOrderAssemblyDao)this.Dao;
            return dao.FindByCriteria(criteria);
        }
    }
}
