using System;
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Utilities;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Persistence.QueryParameters;


namespace Lorrania.Services.WorkOrders.Service
{
    public interface IWorkOrderAssemblyManager : IBaseManager<WorkOrderAssembly>
    {
        /// <summary>
        /// Find a work order data only.
        /// </summary>
        WorkOrderAssembly FindLaborByIdFast(int id);
        /// <summary>
        /// Finds labor by the supplied workOrder ID with at full scale
        /// </summary>
        List<WorkOrderAssembly> FindByWorkOrderId(int id);
        /// <summary>
        /// Finds labor by the supplied workOrder ID with at full scale
        /// </summary>
        List<WorkOrderAssembly> FindLaborByWorkOrderIdAndWorkOrderReleaseId(int workOrderId, int workOrderReleaseId);
        /// <summary>
        /// Finds Bill of Material by the supplied workOrder ID with at full scale
        /// </summary>
        List<WorkOrderAssembly> FindBillOfMaterialByWorkOrderIdAndWorkOrderReleaseId(int workOrderId, int workOrderReleaseId);


        bool UpdateSequenceForWorkOrderAssemblyList(List<WorkOrderAssembly> workOrderAssemblyList);

        /// <summary>
        /// Find the data for the cell main parent grid
        /// </summary>
        /// <param name="woStatus">filter on work order status</param>
        /// <param name="isReleased">filter on if work order is released</param>
        /// <param name="bomSorting">How the data is sorted</param>
        List<WorkOrderAssemblyData> FindWorkOrderAssemblyDataByCondition(int? divisionID, int? workOrderReleaseID, WorkCenter workcenter, WorkOrderStatus woStatus, bool? isReleased, DateTime? woDueDateStart, DateTime? woDueDateEnd, BOMSorting? bomSorting, int? expediter, SequenceStatusFilter? laborStatus);

        List<ReleasedWorkOrderAssemblyData> FindForWorkOrderCollection(
           int? divisionID, int? workcenterID, bool? isReleased, LaborStatusFilter? laborStatus);

        List<ReleasedWorkOrderAssemblyData> FindForWorkOrderCollection(int? divisionID, int? workcenterID, bool? isReleased, LaborStatusFilter? laborStatus, int scheduleID);

        /// <summary>
        /// Find the WorkOrderAssemblys and its data, (such as WorkOrder/WorkOrderRelease
        /// Used for WorkOrderCollection so just get what is needed
        /// </summary>
        /// <param name="divisionID">This is required</param>
        List<ReleasedWorkOrderAssemblyData> FindForWorkOrderCollection(int? divisionID, int? workcenterID, bool? isReleased, LaborStatusFilter? laborStatus, List<int> scheduleIDs, int userID);


        /// <summary>
        /// Find the WorkOrderAssemblys and its data, (such as WorkOrder/WorkOrderRelease
        /// only for the workOrderRelease ID, status
        /// Will use site same as divisionID... doesn't require cellID due to unique
        /// workOrderRelease IDs
        /// </summary>
        List<ReleasedWorkOrderAssemblyData> FindForWorkOrderCollection(int workOrderReleaseID, LaborStatusFilter? laborStatus);



        /// <summary>
        /// Finds the data for the given work order assembly ID.
        /// </summary>
        WorkOrderAssemblyData FindWorkOrderAssemblyDataById(int workorderAssemblyID);

        /// <summary>
        /// Finds the labors that match the given criteria.
        /// </summary>
        List<WorkOrderAssembly> FindToCreatePO(CreatePOParameter createPOParameter);

        /// <summary>
        /// Finds labor by the supplied workOrder ID with at full scale
        /// </summary>
        List<WorkOrderAssembly> FindForKioskWOCollection(int woID);

        /// <summary>
        /// Finds by WorkOrderWorkCenterLoadingSearchCriteria
        /// </summary>
        List<WorkOrderAssembly> FindByCriteria(WorkOrderWorkCenterLoadingSearchCriteria criteria);

    }
}
