/*
 * Exposes work order queries and state changes to the service layer, forwarding every call to the
 * IWorkOrderDao that the constructor obtains from the DAO factory. Release, unrelease and
 * recalculation are void and act only by id, so callers that need the updated order must read it
 * again, for example with FindByWorkOrderId.
 */
using System;
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.WorkOrders.Dao;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.Persistence;
using Lorrania.Persistence.WorkOrdersParameters;

namespace Lorrania.Services.WorkOrders.ServiceImpl
{
    public class WorkOrderManager : BaseManager<WorkOrder>, IWorkOrderManager
    {
        public WorkOrderManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IWorkOrderDao>();
        }

        public List<WorkOrder> FindClockedIntoWO(int userID)
        {
            return (Dao as IWorkOrderDao).FindClockedIntoWO(userID);
        }

        #region IWorkOrderManager Members

        /// <summary>
        /// All four date bounds are nullable and go to the DAO unchanged together with
        /// workorderNumber, so the DAO decides what an omitted bound or empty number means.
        /// </summary>
        public List<BusinessObjects.WorkOrder> FindReleasedWorkOrder(int divisionID, string workorderNumber, DateTime? createdStart, DateTime? createdEnd, DateTime? dueStart, DateTime? dueEnd)
        {
            return (Dao as IWorkOrderDao).FindReleasedWorkOrder(divisionID, workorderNumber, createdStart, createdEnd, dueStart, dueEnd);
        }

        #endregion

        #region IWorkOrderManager Members

        public void ReleaseWorkOrder(int id)
        {
            (Dao as IWorkOrderDao).ReleaseWorkOrder(id);
        }

        #endregion

        #region IWorkOrderManager Members


        public void UnreleaseWorkOrder(int id)
        {
            (Dao as IWorkOrderDao).UnreleaseWorkOrder(id);
        }
        #endregion

        #region IWorkOrderManager Members


        public void CalculateWorkOrder(int id)
        {
            (Dao as IWorkOrderDao).CalculateWorkOrder(id);
        }

        #endregion

        /// <summary>
        /// The division is passed apart from the criteria object, and both reach the DAO unchanged.
        /// </summary>
        public List<WorkOrder> FindByCriteria(WorkOrderMainSearchCriteria criteria, int divisionId)
        {
            return (Dao as IWorkOrderDao).FindByCriteria(criteria, divisionId);
        }

        #region IWorkOrderManager Members


        /// <summary>
        /// Returns a single WorkOrder rather than a list; what happens when no order, or several
        /// orders, share woNumber is up to the DAO.
        /// </summary>
        public WorkOrder FindByWorkOrderNumber(string woNumber)
        {
            return (Dao as IWorkOrderDao).FindByWorkOrderNumber(woNumber);
        }
        #endregion

        #region IWorkOrderManager Members

        public WorkOrder FindByWorkOrderId(int workOrderId)
        {
            return (Dao as IWorkOrderDao).FindByWorkOrderId(workOrderId);
        }
        #endregion

        #region IWorkOrderManager Members
        public List<WorkOrder> FindbyItem(int itemId)
        {
            return (Dao as IWorkOrderDao).FindbyItem(itemId);
        }
        #endregion
    }
}
