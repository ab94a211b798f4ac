/*
 * Answers queries about work order collection records, many of them clock-ins. Every call is
 * forwarded to the collection DAO, which the constructor takes from the shared factory. Lookups
 * key on work order, release, program, nest, work center, assembly and user ids, and three methods
 * return counts instead of records. The last method returns a list of WOCClockInError values for a
 * user and a division, so callers inspect that list rather than a flag.
 */
using System.Collections.Generic;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.BusinessObjects;
using System.Data.Linq;
using Lorrania.Persistence;
using Lorrania.Persistence.WorkOrders.Dao;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.Services.WorkOrders.ServiceImpl
{
    public class WorkOrderCollectionManager : BaseManager<WorkOrderCollection>, IWorkOrderCollectionManager
    {
        #region Constructors

        public WorkOrderCollectionManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IWorkOrderCollectionDao>();
        }
        
        #endregion

        public List<WorkOrderCollection> FindByWorkOrderId(int id)
        {
            IWorkOrderCollectionDao dao = (IWorkOrderCollectionDao)this.Dao;
            return dao.FindByWorkOrderId(id);
        }

        /// <summary>
        /// The order is workOrderId, then workOrderReleaseId. Both are int, so swapped arguments
        /// still compile.
        /// </summary>
        public List<WorkOrderCollection> FindByWorkOrderIdAndWorkOrderReleaseId(int workOrderId, int workOrderReleaseId)
        {
            IWorkOrderCollectionDao dao = (IWorkOrderCollectionDao)this.Dao;
            return dao.FindByWorkOrderIdAndWorkOrderReleaseId(workOrderId, workOrderReleaseId);
        }

        /// <summary>
        /// Returns the DAO's count of clock-ins for one user id.
        /// </summary>
        public int CountClockInByUserId(int id)
        {
            IWorkOrderCollectionDao dao = (IWorkOrderCollectionDao)this.Dao;
            return dao.CountClockInByUserId(id);
        }

        public int CountClockInByWorkOrderNestId(int id)
        {
            IWorkOrderCollectionDao dao = (IWorkOrderCollectionDao)this.Dao;
            return dao.CountClockInByWorkOrderNestId(id);
        }

        /// <summary>
        /// Counts the clock-ins that match both a user and a nest; userId is passed first.
        /// </summary>
        public int CountClockInByUserIdAndWorkOrderNestId(int userId, int workOrderNestId)
        {
            IWorkOrderCollectionDao dao = (IWorkOrderCollectionDao)this.Dao;
            return dao.CountClockInByUserIdAndWorkOrderNestId(userId, workOrderNestId);
        }

        public List<WorkOrderCollection> FindClockInByUserIdAndWorkOrderNestId(int userId, int workOrderNestId)
        {
            IWorkOrderCollectionDao dao = (IWorkOrderCollectionDao)this.Dao;
            return dao.FindClockInByUserIdAndWorkOrderNestId(userId, workOrderNestId);
        }

        public List<WorkOrderCollection> FindClockInByUserIdAndWorkOrderProgramId(int userId, int workOrderProgramId)
        {
            IWorkOrderCollectionDao dao = (IWorkOrderCollectionDao)this.Dao;
            return dao.FindClockInByUserIdAndWorkOrderProgramId(userId, workOrderProgramId);
        }

        /// <summary>
        /// Unlike the neighbouring clock-in lookups, this one returns a single record rather than a
        /// list. Whether it can be null when nothing matches is up to the DAO.
        /// </summary>
        public WorkOrderCollection FindClockInByUserIdAndWorkOrderAssemblyId(int userId, int workOrderAssemblyId)
        {
            IWorkOrderCollectionDao dao = (IWorkOrderCollectionDao)this.Dao;
            return dao.FindClockInByUserIdAndWorkOrderAssemblyId(userId, workOrderAssemblyId);
        }

        public List<WorkOrderCollection> FindClockInByUserId(int userId)
        {
            IWorkOrderCollectionDao dao = (IWorkOrderCollectionDao)this.Dao;
            return dao.FindClockInByUserId(userId);
        }

        public List<WorkOrderCollection> FindClockInByUserIdAndWorkCenterId(int userId, int workCenterId)
        {
            IWorkOrderCollectionDao dao = (IWorkOrderCollectionDao)this.Dao;
            return dao.FindClockInByUserIdAndWorkCenterId(userId, workCenterId);
        }

        /// <summary>
        /// Lists the collections for one work order program id.
        /// </summary>
        public List<WorkOrderCollection> FindByWorkOrderProgramId(int id)
        {
            IWorkOrderCollectionDao dao = (IWorkOrderCollectionDao)this.Dao;
            return dao.FindByWorkOrderProgramId(id);
        }

        /// <summary>
        /// All three filters are nullable ints passed straight through, and their null handling is
        /// left to the DAO.
        /// </summary>
        public List<ProductionOverviewData> FindProductionOverviewByFilter(int? departmentId, int? shiftId, int? workCenterId)
        {
            IWorkOrderCollectionDao dao = (IWorkOrderCollectionDao)this.Dao;
            return dao.FindProductionOverviewByFilter(departmentId, shiftId, workCenterId);
        }


        /// <summary>
        /// The Division object is passed as given. The returned list holds whatever WOCClockInError
        /// entries the DAO reports for that user.
        /// </summary>
        public List<WOCClockInError> CanUserClockIntoJob(int userId, Division division)
        {
            IWorkOrderCollectionDao dao = (IWorkOrderCollectionDao)this.Dao;
            return dao.CanUserClockIntoJob(userId, division);
        }
    }
}
