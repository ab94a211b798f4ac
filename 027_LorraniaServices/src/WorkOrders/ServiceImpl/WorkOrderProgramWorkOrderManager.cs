/*
 * Manages WorkOrderProgramWorkOrder records through the IWorkOrderProgramWorkOrderDao that the
 * constructor gets from DaoFactory. The two finders return the DAO's lists, and the bulk delete
 * hands a whole list to the DAO in one call.
 */
using System;
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.Persistence.WorkOrders.Dao;
using Lorrania.Persistence;
using Lorrania.Persistence.WorkOrders;

namespace Lorrania.Services.WorkOrders.ServiceImpl
{
    public class WorkOrderProgramWorkOrderManager :BaseManager<WorkOrderProgramWorkOrder>, IWorkOrderProgramWorkOrderManager
    {
        public WorkOrderProgramWorkOrderManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IWorkOrderProgramWorkOrderDao>();
        }

        public List<WorkOrderProgramWorkOrder> FindByWorkOrderProgramId(int workOrderProgramId)
        {
            IWorkOrderProgramWorkOrderDao dao = (IWorkOrderProgramWorkOrderDao)this.Dao;
            return dao.FindByWorkOrderProgramId(workOrderProgramId);
        }

        public List<WorkOrderProgramWorkOrder> FindByWorkOrderNestId(int workOrderNestId)
        {
            IWorkOrderProgramWorkOrderDao dao = (IWorkOrderProgramWorkOrderDao)this.Dao;
            return dao.FindByWorkOrderNestId(workOrderNestId);
        }

        /// <summary>
        /// The result is an Exception object passed back from the DAO, not thrown here, so callers
        /// must inspect the return value to learn the outcome.
        /// </summary>
        public Exception DeleteMultipleWorkOrderProgramWorkOrder(List<WorkOrderProgramWorkOrder> result)
        {
            var dao = (IWorkOrderProgramWorkOrderDao)this.Dao;
            return dao.DeleteMultipleWorkOrderProgramWorkOrder(result);
        }
    }
}
