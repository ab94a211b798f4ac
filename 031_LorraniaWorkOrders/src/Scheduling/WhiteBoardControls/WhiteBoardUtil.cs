/*
 * Builds the list view items for the scheduling whiteboard and creates the schedule records it
 * works with. The two builders get managers from ManagerFactory and load the departments and work
 * centers of the current user's division. Each record is wrapped in a list view item that calls
 * back through the selection delegates passed in. The department builder nests work centers under
 * their department, while the work center builder returns them as a flat list. The other methods
 * build a ScheduleDetail from a machine and an assembly row, or save a new whiteboard or cell
 * Schedule and return it reloaded.
 */
using System.Collections.Generic;
using System.Windows;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Resources;
using Lorrania.BusinessObjects;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.WorkOrders.Service;

namespace Lorrania.WorkOrders.Scheduling.WhiteBoardControls
{
    public static class WhiteBoardUtil
    {
        #region Factory stuff

        /// <summary>
        /// Returns one DepartmentListViewItem per department found, each holding the work centers
        /// whose DepartmentFK matches its Id. A work center whose department is not in the
        /// department list gets no item at all.
        /// </summary>
        public static List<WhiteboardListViewItem> BuildWhiteboardDepartments(
            bool myDepartmentOnly, bool whiteboardWorkCenterOnly, bool showGraphs,
            DepartmentListViewItem.DepartmentListViewItemSelectedDelegate departmentSelected,
            WorkCenterListViewItem.WorkCenterSelectedDelegate wcSelected)
        {
            IDepartmentManager departmentManager = ManagerFactory.GetInstance().GetManager<IDepartmentManager>();
            IWorkCenterManager workCenterManager = ManagerFactory.GetInstance().GetManager<IWorkCenterManager>();

            // A null departmentID is passed on as is, so the department lookup is not narrowed to
            // the user's own department.
            int? departmentID = null;
            if (myDepartmentOnly)
                departmentID = UIManager.UIManager.CurrentUserContext.CurrentUser.DepartmentFK;

            List<Department> departments = departmentManager.FindForWhiteboard(UIManager.UIManager.CurrentUserContext.CurrentDivision.Id, departmentID);
            List<WorkCenter> workCenters = workCenterManager.FindForWhiteboard(UIManager.UIManager.CurrentUserContext.CurrentDivision.DivisionPK, whiteboardWorkCenterOnly);
            List<WhiteboardListViewItem> retList = new List<WhiteboardListViewItem>();
            
            foreach (Department department in departments)
            {
                DepartmentListViewItem depListViewItem = new DepartmentListViewItem(department, departmentSelected, showGraphs);

                // The Id is copied into a local that both lambdas below capture.
                int currentDepartmentID = department.Id;
                List<WorkCenter> workCentersThisDepartment = workCenters.FindAll(wc => wc.DepartmentFK == currentDepartmentID);

                // Matched work centers are removed, so later departments search a shorter list. If
                // two departments share an Id, the second one gets no work centers.
                workCenters.RemoveAll(wc => wc.DepartmentFK == currentDepartmentID);

                foreach (WorkCenter curWC in workCentersThisDepartment)
                {
                    WorkCenterListViewItem wcListViewItem = new WorkCenterListViewItem(curWC, depListViewItem, wcSelected, showGraphs);
                    depListViewItem.Children.Add(wcListViewItem);
                    // The same item goes into both the Children list and the visual stack panel.
                    depListViewItem.WorkCenterStackPanel.Children.Add(wcListViewItem);
                }

	            retList.Add(depListViewItem);
            }

            return retList;
        }

        /// <summary>
        /// Work centers are returned flat, each with a null parent department.
        /// </summary>
        public static List<WhiteboardListViewItem> BuildWhiteboardWorkCenters(bool whiteboardWorkCenterOnly, bool showGraphs, WorkCenterListViewItem.WorkCenterSelectedDelegate wcSelected)
        {
            IWorkCenterManager workCenterManager = ManagerFactory.GetInstance().GetManager<IWorkCenterManager>();

            List<WorkCenter> workCenters = workCenterManager.FindForWhiteboard(UIManager.UIManager.CurrentUserContext.CurrentDivision.DivisionPK, whiteboardWorkCenterOnly);
            List<WhiteboardListViewItem> retList = new List<WhiteboardListViewItem>();

            foreach (WorkCenter wc in workCenters)
            {
                WorkCenterListViewItem wcListViewItem = new WorkCenterListViewItem(wc, null, wcSelected, showGraphs);
                retList.Add(wcListViewItem);
            }

            return retList;
        }

        /// <summary>
        /// Shows an error box and returns null when the machine or the assembly row is null. The
        /// schedule is not checked and may be stored as null.
        /// </summary>
        public static ScheduleDetail CreateScheduleDetail(Machine machine, WorkOrderAssemblyData woaData, Schedule schedule)
        {
            if (machine == null || woaData == null)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("ScheduleMaintenance", "ErrorFailToCreateScheduleDetail"));
                return null;
            }

            ScheduleDetail detail = new ScheduleDetail();

            detail.Description = LorraniaGUILanguage.GetGUIText("WhiteboardMain", "WorkOrderAbreviation") + ": " + woaData.WorkOrder_WorkOrderNumber +
                "  " + LorraniaGUILanguage.GetGUIText("WhiteboardMain", "PartNumberAbreviation") + ": " + woaData.WorkOrderReleaseItem_PartNumber;

            detail.Schedule = schedule;
            detail.Machine = machine;
            detail.WorkOrderAssemblyFK = woaData.WorkOrderAssembly_WorkOrderAssemblyPK;
            detail.Customer = woaData.Customer_Name;
            detail.PartNumber = woaData.WorkOrderReleaseItem_PartNumber;
            detail.WorkOrderNumber = woaData.WorkOrder_WorkOrderNumber;
            detail.DueDate = woaData.WorkOrder_DueDate;
            detail.SubDueDate = woaData.WorkOrderRelease_DueDate;
            detail.RouterNumber = woaData.Router_RouterNumber;
            detail.EstimatedHours = woaData.WorkOrderAssembly_TotalEstimatedHours;
            detail.MaterialDescription = woaData.Material_MaterialDescription;
            detail.HardwareDescription = woaData.Material_HardwareDescription;
            detail.OutsideProcessingDescription = woaData.Material_OutsideProcessingDescription;
            // EffortMinutes is the estimate in hours times 60, truncated by the int cast. For
            // example, 2.5 gives 150 and 1.01 gives 60. A null estimate leaves it at 0.
            detail.EffortMinutes = 0;
            if (woaData.WorkOrderAssembly_TotalEstimatedHours != null)
                detail.EffortMinutes = (int)(woaData.WorkOrderAssembly_TotalEstimatedHours.Value * 60);

            return detail;
        }

        public static Schedule CreateWhiteboardSchedule()
        {
            Schedule wbSchedule = new Schedule();

            wbSchedule.CreatedDate = Lorrania.Client.Util.Util.GetServerDate();
            wbSchedule.Description = LorraniaGUILanguage.GetGUIText("Common", "Whiteboard");
            wbSchedule.ScheduleType = CachedData.ScheduleTypeWhiteboard;
            IScheduleManager scheduleManager = ManagerFactory.GetInstance().GetManager<IScheduleManager>();
            // The schedule is saved and then read back by the Id that Save sets, so the caller
            // receives the stored record rather than the local object.
            scheduleManager.Save(wbSchedule);
            wbSchedule = scheduleManager.FindById(wbSchedule.Id);
            return wbSchedule;
        }

        /// <summary>
        /// This works the same as CreateWhiteboardSchedule, but uses the cell schedule type and the
        /// cell description text.
        /// </summary>
        public static Schedule CreateCellSchedule()
        {
            Schedule wbSchedule = new Schedule();

            wbSchedule.CreatedDate = Lorrania.Client.Util.Util.GetServerDate();
            wbSchedule.Description = LorraniaGUILanguage.GetGUIText("Common", "Cell");
            wbSchedule.ScheduleType = CachedData.ScheduleTypeCell;
            IScheduleManager scheduleManager = ManagerFactory.GetInstance().GetManager<IScheduleManager>();
            scheduleManager.Save(wbSchedule);
            wbSchedule = scheduleManager.FindById(wbSchedule.Id);
            return wbSchedule;
        }

        #endregion Factory stuff
    }
}
