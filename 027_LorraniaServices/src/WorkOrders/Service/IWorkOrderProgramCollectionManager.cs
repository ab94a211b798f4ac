using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.WorkOrders.Service
{
    public interface IWorkOrderProgramCollectionManager : IBaseManager<WorkOrderProgramCollection>
    {
        /// <summary>
        /// Finds by work order program id, for the collection data only work order program should have
        /// </summary> 
        List<WorkOrderProgramCollection> FindByWorkOrderProgramId(int id);
        /// <summary>
        /// Finds by work order nest id, for the collection data only work order nest should have
        /// </summary> 
        List<WorkOrderProgramCollection> FindByWorkOrderNestId(int id);
    }
}
