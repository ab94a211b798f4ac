using System;
using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.WorkOrders.Service
{
    public interface IWorkOrderProgramWorkOrderManager : IBaseManager<WorkOrderProgramWorkOrder>
    {
        /// <summary>
        /// Finds the work order program by workOrderProgramId
        /// </summary> 
        List<WorkOrderProgramWorkOrder> FindByWorkOrderProgramId(int workOrderProgramId);
        /// <summary>
        /// Finds the work order program by work order nest id
        /// </summary> 
        List<WorkOrderProgramWorkOrder> FindByWorkOrderNestId(int workOrderNestId);
        Exception DeleteMultipleWorkOrderProgramWorkOrder(List<WorkOrderProgramWorkOrder> result);
    }
}
