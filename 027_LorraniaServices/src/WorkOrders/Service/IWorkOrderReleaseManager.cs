using System;
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Utilities;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.Services.WorkOrders.Service
{
    public interface IWorkOrderReleaseManager : IBaseManager<WorkOrderRelease>
    {
        /// <summary>
        /// Finds the data for the given work order release ID.
        /// </summary>
        WorkOrderReleaseData FindWorkOrderReleaseDataById(int woReleaseID);

        /// <summary>
        /// NOT to be used for work order component find, use work order assembly service instead
        /// To be used to find the work order and its basic data, regardless of release or not
        /// </summary>
        List<WorkOrderRelease> FindByRouterId(int routerId);
        List<WorkOrderRelease> FindByWorkOrderId(int id);
        List<WorkOrderRelease> FindForMRP();
        List<WorkOrderRelease> FindForPickList(int workOrderID);

        /// <summary>
        /// Find the data for the cell main parent grid
        /// </summary>
        /// <param name="woStatus">filter on work order status</param>
        /// <param name="isReleased">filter on if work order is released, not used, filter not required</param>
        /// <param name="bomSorting">How the data is sorted</param>
        List<WorkOrderReleaseData> FindWorkOrderReleaseDataByCondition(int divisionID, int cellID, WorkOrderStatus woStatus, bool? isReleased, DateTime? woDueDateStart, DateTime? woDueDateEnd, BOMSorting? bomSorting, int? expediter);

        /// <summary>
        /// Deletes all of the work order releases in the list supplied with all their respective children.
        /// </summary>
        /// <param name="releases">List of releases to be deleted.</param>
        void DeleteMultipeWorkOrderReleases(List<WorkOrderRelease> releases);


        bool SaveFromCellMain(List<WorkOrderReleaseData> worList, List<ScheduleDetail> saveScheduleDetailList, List<ScheduleDetail> deleteScheduleDetailList);
    }
}
