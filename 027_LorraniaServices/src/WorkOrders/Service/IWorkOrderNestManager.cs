/*
 * Service contract for WorkOrderNest records, adding a criteria search and parameterless queries
 * for open nests and for nests with clock activity.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.WorkOrdersParameters;

namespace Lorrania.Services.WorkOrders.Service
{
    public interface IWorkOrderNestManager : IBaseManager<WorkOrderNest>
    {
        List<WorkOrderNest> FindByCriteria(WorkOrderNestMainSearchCriteria criteria);
        List<WorkOrderNest> FindOpen();
        /// <summary>
        /// Finds all clocked in and clocked out
        /// </summary> 
        List<WorkOrderNest> FindClockedIn();
    }
}
