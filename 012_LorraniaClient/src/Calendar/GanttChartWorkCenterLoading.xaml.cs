/*
 * Shows the rows of a work-order-assembly DataTable as appointments in a DevExpress scheduler and
 * lets the user act on them. LoadCalendarSaleOrders turns each row that is not closed into an
 * appointment, with the work order number in the Subject and the assembly key in the Description.
 * Those two fields are the only link back to the data. Opening an appointment parses the number
 * out of the Subject, looks up the work order, raises ViewSelected and closes the window. Dropping
 * an appointment reads the key from the Description, writes the new start into the assembly and
 * saves it inside a transaction.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Controls;

using Lorrania.Client.Util;
using Lorrania.Persistence;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;

using Lorrania.Services.WorkOrders.Service;
using DevExpress.Xpf.Scheduler;
using DevExpress.XtraPrinting;
using DevExpress.XtraScheduler;

namespace Lorrania.Client.Calendar
{
    /// <summary>
    /// Interaction logic for ganttChartWorkCenterLoading.xaml
    /// </summary>
    public partial class GanttChartWorkCenterLoading : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// Resolved in Initialize; the drop handler checks the assembly manager for null before
        /// using it.
        /// </summary>
        private IWorkOrderManager _workOrderManager;
        private IWorkOrderAssemblyManager _workOrderAssemblyManager;

        /// <summary>
        /// Rows supplied by the caller; read only when the controls load, so a null table gives an
        /// empty scheduler.
        /// </summary>
        private System.Data.DataTable _dt;

        public GanttChartWorkCenterLoading(System.Data.DataTable dt, ViewSelectedEventHandler eventHandler)
        {
            // The caller's handler is attached here, and the edit-form handler later invokes
            // ViewSelected with the chosen work order.
            ViewSelected += eventHandler;
            _dt = dt;
            InitializeComponent();
        }
        public delegate void ViewSelectedEventHandler(BusinessEntityBase entity);
        public event ViewSelectedEventHandler ViewSelected;
        /// <summary>
        /// Initializes the user control.
        /// </summary>
        public override void Initialize()
        {
            _workOrderManager = ManagerFactory.GetInstance().GetManager<IWorkOrderManager>();

            _workOrderAssemblyManager = ManagerFactory.GetInstance().GetManager<IWorkOrderAssemblyManager>();

            base.Initialize();
        }

        /// <summary>
        /// Loads the controls data.
        /// </summary>
        protected override void LoadControlsData()
        {
            LoadCalendarSaleOrders();

            base.LoadControlsData();
        }

        /// <summary>
        /// Rebuilds the scheduler contents from _dt, clearing existing appointments first so
        /// repeated loads do not duplicate them.
        /// </summary>
        private void LoadCalendarSaleOrders()
        {
            IsProcessing = true;

            woWorkCenterListScheduler.Storage.AppointmentStorage.Clear();

            if (_dt != null)
            {
                // The row count is read once into i, and j walks the rows from 0.
                for (int i = _dt.Rows.Count, j = 0; j < i; j++)
                {
                    DevExpress.XtraScheduler.Appointment apt = new DevExpress.XtraScheduler.Appointment();

                    String status = _dt.Rows[j]["WorkOrderStatus_Description"].ToString();
                    // The comparison is exact and case-sensitive, so only rows whose status text
                    // is exactly "Closed" are left off the chart.
                    if (status != "Closed")
                    {
                        string wonumber = _dt.Rows[j]["WorkOrder_WorkOrderNumber"] as String;
                        string drawingnumber = _dt.Rows[j]["WorkOrder_PartNumber"] as String;
                        int pk = Convert.ToInt32(_dt.Rows[j]["WorkOrderAssembly_WorkOrderAssemblyPK"]);
                        // A missing schedule start or end falls back to the current time, so such
                        // rows still appear on the chart.
                        DateTime startdatetime = _dt.Rows[j]["WorkOrderAssembly_ScheduleStartDateAndTime"] != DBNull.Value ? Convert.ToDateTime(_dt.Rows[j]["WorkOrderAssembly_ScheduleStartDateAndTime"]) : DateTime.Now;
                        DateTime estimatedenddatetime = _dt.Rows[j]["WorkOrderAssembly_ScheduleEndDateAndTime"] != DBNull.Value ? Convert.ToDateTime(_dt.Rows[j]["WorkOrderAssembly_ScheduleEndDateAndTime"]) : DateTime.Now;
                        // A null estimate counts as zero hours; the cast assumes the column holds
                        // decimal values.
                        decimal dechrs = _dt.Rows[j]["WorkOrderAssembly_TotalEstimatedHours"] != DBNull.Value ? (Decimal)_dt.Rows[j]["WorkOrderAssembly_TotalEstimatedHours"] : 0.00m;

                        // Splits the decimal hours into whole hours and rounded minutes, for
                        // example 2.75 gives hrs 2 and min 45, and 1.333 gives 1 and 20.
                        int hrs = (int)Math.Truncate(dechrs);
                        int min = (int)Math.Round((dechrs - hrs) * 60);
                        apt.Start = startdatetime;
                        apt.End = estimatedenddatetime.AddHours(hrs).AddMinutes(min);

                        // The subject starts as "WO#number" and appends status and part, for
                        // example "WO#1042 Status=Open Part#A-7"; the edit handler depends on the
                        // digits followed by a space.
                        String str = null;
                        if (wonumber != null)
                        {
                            str = "WO#" + wonumber;
                        }

                        if (status != null)
                        {
                            str = str + " Status=" + status;
                        }

                        if (drawingnumber != null)
                        {
                            str = str + " Part#" + drawingnumber;
                        }

                        // The key is stored only when positive, and the drop handler parses it
                        // back to find the assembly.
                        if (pk > 0)
                        {
                            apt.Description = pk.ToString();
                        }

                        apt.Subject = str;
                        woWorkCenterListScheduler.Storage.AppointmentStorage.Add(apt);
                    }
                }
            }

            IsProcessing = false;
        }

        /// <summary>
        /// Replaces the scheduler's built-in edit form with navigation to the work order.
        /// </summary>
        private void woWorkCenterListScheduler_EditAppointmentFormShowing(object sender, EditAppointmentFormEventArgs e)
        {
            IsProcessing = true;

            // Cancelling stops DevExpress from showing its own appointment dialog.
            e.Cancel = true;

            if (e.Appointment.Subject != null && e.Appointment.Subject != string.Empty)
            {
                // The pattern matches runs of digits each followed by whitespace, and group 2
                // holds the digits of the last run; for "WO#1042 Status=Open" it yields "1042".
                System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(e.Appointment.Subject, @"((\d+)[\s])+");

                WorkOrder workOrder = match.Success ? _workOrderManager.FindByWorkOrderNumber(match.Groups[2].Value) : null;
                if (workOrder != null)
                {
                    ViewSelected(workOrder);
                    CloseWindow();

                    return;
                }
            }

            // Reached only when no work order was found; the found case closes the window and
            // returns first.
            IsProcessing = false;
        }

        private void woWorkCenterListScheduler_PopupMenuShowing(object sender, SchedulerMenuEventArgs e)
        {
            // Marking the event handled suppresses the scheduler's context menu.
            e.Handled = true;
        }

        /// <summary>
        /// Persists a drag-and-drop move by copying the appointment's new start onto the assembly
        /// identified by its Description.
        /// </summary>
        private void woWorkCenterListScheduler_AppointmentDrop(object sender, DevExpress.XtraScheduler.AppointmentDragEventArgs e)
        {
            IsProcessing = true;

            DevExpress.XtraScheduler.Appointment editedApt =e.EditedAppointment;

            if (editedApt != null && editedApt.Description != string.Empty && _workOrderAssemblyManager != null) 
            {
                WorkOrderAssembly woa = _workOrderAssemblyManager.FindById(Convert.ToInt32(editedApt.Description));
                if (woa != null)
                {
                    woa.ScheduleStartDateAndTime = editedApt.Start;
                    woa.ScheduleEndDateAndTime = editedApt.Start;

                    // Flags the entity as modified before it is passed to the save routine.
                    woa.IsChanged = true;

                    SaveWorkOrderAssemblyStartAndEndDateAndTime(woa);
                }
            }
            
            IsProcessing = false;
        }

        /// <summary>
        /// Handles the Click event of the DayButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void DayButton_Click(object sender, RoutedEventArgs e)
        {
            woWorkCenterListScheduler.ActiveViewType = SchedulerViewType.Day;

            return;
        }

        /// <summary>
        /// Handles the Click event of the WeekButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void WeekButton_Click(object sender, RoutedEventArgs e)
        {
            woWorkCenterListScheduler.ActiveViewType = SchedulerViewType.Week;

            return;
        }

        /// <summary>
        /// Handles the Click event of the MonthButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void MonthButton_Click(object sender, RoutedEventArgs e)
        {
            woWorkCenterListScheduler.ActiveViewType = SchedulerViewType.Month;

            return;
        }

        private void TodayButton_Click(object sender, RoutedEventArgs e)
        {
            // Despite the button name, this switches to the timeline view and does not move to the
            // current date.
            woWorkCenterListScheduler.ActiveViewType = SchedulerViewType.Timeline;

            return;
        }

        private void PreviousButton_Click(object sender, RoutedEventArgs e)
        {
            return;
        }

        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            return;
        }
        /// <summary>
        /// Saves the data.
        /// </summary>
        /// <returns></returns>
        private bool SaveWorkOrderAssemblyStartAndEndDateAndTime(WorkOrderAssembly woa)
        {
            if (woa != null)
            {
                IsProcessing = true;

                try
                {
                    using (LorraniaTransaction trans = new LorraniaTransaction())
                    {
                        _workOrderAssemblyManager.Save(woa);

                        // Reached only when Save did not throw, so a failed save leaves the
                        // transaction uncompleted.
                        trans.Complete();
                    }
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText(
                        "Common", "UnableSaveDataErrorDialogMessage",
                        ex.ToString()));

                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }
    }
}
