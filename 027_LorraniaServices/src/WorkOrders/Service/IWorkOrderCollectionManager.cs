using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.Services.WorkOrders.Service
{
    public interface IWorkOrderCollectionManager : IBaseManager<WorkOrderCollection>
    {
        /// <summary>
        /// Finds by work order id
        /// </summary> 
        List<WorkOrderCollection> FindByWorkOrderId(int id);
        /// <summary>
        /// Finds by work order release id, for the collection data only work order release should have
        /// </summary> 
        List<WorkOrderCollection> FindByWorkOrderIdAndWorkOrderReleaseId(int workOrderId, int workOrderReleaseId);


        /// <summary>
        /// Finds all clock in by user
        /// </summary>
        int CountClockInByUserId(int id);


        /// <summary>
        /// Finds the count of clock in's by  workOrderNest id
        /// </summary>
        int CountClockInByWorkOrderNestId(int id);

        /// <summary>
        /// Finds all clock in by user and  workOrderNest id
        /// </summary>
        int CountClockInByUserIdAndWorkOrderNestId(int userId, int workOrderNestId);

        /// <summary>
        /// Finds all clock in by user and  workOrderNest id
        /// </summary>
        List<WorkOrderCollection> FindClockInByUserIdAndWorkOrderNestId(int userId, int workOrderNestId);

        /// <summary>
        /// Finds all clock in by user and  workOrderProgram id
        /// </summary>
        List<WorkOrderCollection> FindClockInByUserIdAndWorkOrderProgramId(int userId, int workOrderProgramId);

        WorkOrderCollection FindClockInByUserIdAndWorkOrderAssemblyId(int userId, int woAssemblyId);

        /// <summary>
        /// Finds all clock in by user
        /// </summary>
        List<WorkOrderCollection> FindClockInByUserId(int userId);


        /// <summary>
        /// Finds all clock in by user and  workCenter id
        /// </summary>
        List<WorkOrderCollection> FindClockInByUserIdAndWorkCenterId(int userId, int workCenterId);

        /// <summary>
        /// Finds by work order program id
        /// </summary> 
        List<WorkOrderCollection> FindByWorkOrderProgramId(int id);


        List<ProductionOverviewData> FindProductionOverviewByFilter(int? departmentId, int? shiftId, int? workCenterId);

        /// <summary>
        /// Checks when you clock into a job, to see if the selected user meets job prequisites
        /// </summary>
        List<WOCClockInError> CanUserClockIntoJob(int userId,Division division);
    }
}
