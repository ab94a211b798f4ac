/*
 * Service contract for WorkOrderProgram records of a nest, listing all programs or only those with
 * or without a clock-in.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.WorkOrders.Service
{
    public interface IWorkOrderProgramManager : IBaseManager<WorkOrderProgram>
    {
        List<WorkOrderProgram> FindByWorkOrderNestId(int id);

        List<WorkOrderProgram> FindNotClockInByWorkOrderNestId(int id);
        List<WorkOrderProgram > FindClockedInByWorkOrderNestId(int id);
    }
}
