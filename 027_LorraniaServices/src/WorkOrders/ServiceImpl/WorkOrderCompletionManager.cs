/*
 * Retrieves work order completion records by item, by item within a date span, or by work order,
 * each finder delegating to the IWorkOrderCompletionDao that the constructor obtains from the DAO
 * factory.
 */
using System;
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.WorkOrders.Dao;
using Lorrania.Services.WorkOrders.Service;
using System.Data.Linq;

namespace Lorrania.Services.WorkOrders.ServiceImpl
{
    public class WorkOrderCompletionManager : BaseManager<WorkOrderCompletion>, IWorkOrderCompletionManager
    {
        public WorkOrderCompletionManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IWorkOrderCompletionDao>();
        }

        /// <summary>
        /// fromDate and toDate are passed as given, so whether the range is inclusive and how the
        /// time of day counts are decided by the DAO.
        /// </summary>
        public List<WorkOrderCompletion> FindByDatesAndItemId(int itemId, DateTime fromDate, DateTime toDate)
        {
            return (Dao as IWorkOrderCompletionDao).FindByDatesAndItemId(itemId, fromDate, toDate);
        }

        public List<WorkOrderCompletion> FindByItem(int itemId)
        {
            return (Dao as IWorkOrderCompletionDao).FindByItem(itemId);
        }

        #region IWorkOrderCompletionManager Members

        public List<BusinessObjects.WorkOrderCompletion> FindByWorkOrder(int workOrderId)
        {
            return (Dao as IWorkOrderCompletionDao).FindByWorkOrder(workOrderId);
        }
        #endregion
    }
}
