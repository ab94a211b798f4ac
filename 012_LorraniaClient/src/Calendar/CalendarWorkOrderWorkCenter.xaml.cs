/*
 * Shows the non-closed work order assemblies from a caller-supplied table as appointments in a
 * DevExpress scheduler, and lets the user open or reschedule them. Initialize fetches the two
 * managers from ManagerFactory, and LoadControlsData then rebuilds the appointments from _dt. Each
 * appointment carries its assembly key in Description and its work order number inside Subject.
 * Opening an appointment parses that number back out, raises ViewSelected and closes the window.
 * Dropping one writes the new start time back to the assembly inside a transaction, and
 * IsProcessing is raised while loading, opening, dropping and saving.
 */
using System;
using System.Windows;
using Lorrania.BusinessObjects;
using System.Data;
using Lorrania.Client.Controls;
using DevExpress.XtraScheduler;
using DevExpress.Xpf.Scheduler;
using DevExpress.XtraPrinting;
using Lorrania.Services;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Persistence;
using System.Windows.Controls;
using Lorrania.Client.UIManager;
using System.Text.RegularExpressions;
using Lorrania.Resources;

namespace Lorrania.Client.Calendar
{
    /// <summary>
    /// Interaction logic for CalendarWorkOrderWorkCenter.xaml
    /// </summary>
    public partial class CalendarWorkOrderWorkCenter : LorraniaMaintenanceDialogUserControl
    {
        #region Variable Declaration

        /// <summary>
        /// Set in Initialize and used to look up the work order named in an opened appointment's
        /// subject.
        /// </summary>
        private IWorkOrderManager _workOrderManager;
        /// <summary>
        /// Set in Initialize; the drop handler skips saving while this is still null.
        /// </summary>
        private IWorkOrderAssemblyManager _workOrderAssemblyManager;
        /// <summary>
        /// Read by LoadCalendarSaleOrders, so each row needs the WorkOrderStatus_Description,
        /// WorkOrder_* and WorkOrderAssembly_* columns used there; a null table leaves the
        /// scheduler empty.
        /// </summary>
        private DataTable _dt;

        #endregion

        #region Delegates

        /// <summary>
        /// Receives the work order found when the user opens an appointment.
        /// </summary>
        public delegate void ViewSelectedEventHandler(BusinessEntityBase entity);

        #endregion

        #region Events

        public event ViewSelectedEventHandler ViewSelected;

        #endregion

        #region Constructors

        public CalendarWorkOrderWorkCenter(DataTable dt, ViewSelectedEventHandler eventHandler)
        {
            // The caller's handler is the one that ViewSelected reaches when an appointment is
            // opened.
            this.ViewSelected += eventHandler;
            _dt = dt;
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the managers used by this control.
        /// </summary>
        public override void Initialize()
        {
            _workOrderManager = ManagerFactory.GetInstance().GetManager<IWorkOrderManager>();
            _workOrderAssemblyManager = ManagerFactory.GetInstance().GetManager<IWorkOrderAssemblyManager>();
            base.Initialize();
        }

        /// <summary>
        ///  Loads all control data.
        /// </summary>
        protected override void LoadControlsData()
        {
            LoadCalendarSaleOrders();
            base.LoadControlsData();
        }

        private void LoadCalendarSaleOrders()
        {
            IsProcessing = true;
            // Clearing first means a reload replaces the appointments rather than adding
            // duplicates.
            woWorkCenterListScheduler.Storage.AppointmentStorage.Clear();
            if (_dt != null)
            {
                int totalCount = _dt.Rows.Count;
                for (int count = 0; count < totalCount; count++)
                {
                    Appointment apt = new Appointment();
                    string statusDescription = _dt.Rows[count]["WorkOrderStatus_Description"].ToString();
                    // Only rows whose status text is exactly "Closed" are skipped; every other
                    // row, including one with an empty status, becomes an appointment.
                    if (statusDescription != "Closed")
                    {
                        string woNumber = _dt.Rows[count]["WorkOrder_WorkOrderNumber"] as string;
                        string woPartNumber = _dt.Rows[count]["WorkOrder_PartNumber"] as string;
                        // Stored later as the appointment Description so that a drop can find the
                        // assembly again; Convert.ToInt32 throws if this column holds DBNull.
                        int woaPK = Convert.ToInt32(_dt.Rows[count]["WorkOrderAssembly_WorkOrderAssemblyPK"]);
                        // The Schedule Start Date and Time cannot be null.
                        DateTime scheduleStartDateAndTime = _dt.Rows[count]["WorkOrderAssembly_ScheduleStartDateAndTime"] != DBNull.Value ?
                            Convert.ToDateTime(_dt.Rows[count]["WorkOrderAssembly_ScheduleStartDateAndTime"]) : DateTime.Now;
                        // A missing start or end falls back to the current time, so every
                        // appointment still gets a position on the calendar.
                        DateTime scheduleEndDateAndTime = _dt.Rows[count]["WorkOrderAssembly_ScheduleEndDateAndTime"] != DBNull.Value ?
                            Convert.ToDateTime(_dt.Rows[count]["WorkOrderAssembly_ScheduleEndDateAndTime"]) : DateTime.Now;
                        // The cast expects a decimal column; missing hours count as zero, so the
                        // drawn end is then the stored end.
                        decimal expectedHours = _dt.Rows[count]["WorkOrderAssembly_TotalEstimatedHours"] != DBNull.Value ?
                            (decimal)_dt.Rows[count]["WorkOrderAssembly_TotalEstimatedHours"] : 0.00m;

                        // Splits the estimate into whole hours and minutes, e.g. 2.75 gives 2
                        // hours and round(0.75 × 60) = 45 minutes.
                        int expectedHour = (int)Math.Truncate(expectedHours);

                        int expectedMin = (int)Math.Round((expectedHours - expectedHour) * 60m);

                        apt.Start = scheduleStartDateAndTime;
                        // The drawn end is the stored end plus the estimate, so a stored end of
                        // 08:00 with 2.75 hours shows as 10:45.
                        apt.End = scheduleEndDateAndTime.AddHours(expectedHour).AddMinutes(expectedMin);

                        // Only the parts that are present are appended, e.g. "WO#123 Status=Open
                        // Part#A7"; the edit handler reads the number back out of this text.
                        string subj = null;
                        if (woNumber != null)
                        {
                            subj = "WO#" + woNumber;
                        }
                        if (statusDescription != null)
                        {
                            subj = subj + " Status=" + statusDescription;
                        }
                        if (woPartNumber != null)
                        {
                            subj = subj + " Part#" + woPartNumber;
                        }
                        // Only positive keys are written; otherwise Description is not set.
                        if (woaPK > 0)
                        {
                            apt.Description = woaPK.ToString();
                        }

                        apt.Subject = subj;
                        woWorkCenterListScheduler.Storage.AppointmentStorage.Add(apt);
                    }
                }
            }
            IsProcessing = false;
        }

        private void woWorkCenterListScheduler_EditAppointmentFormShowing(object sender, EditAppointmentFormEventArgs e)
        {
            IsProcessing = true;
            // Cancelling suppresses the scheduler's own edit form; opening an appointment
            // navigates to its work order instead.
            e.Cancel = true;
            if (e.Appointment.Subject != null && e.Appointment.Subject != String.Empty)
            {
                // Matches a run of digits followed by whitespace, and Groups[2] holds the last
                // digits captured, so "WO#123 Status=Open Part#A7" yields "123".
                Match m = Regex.Match(e.Appointment.Subject, @"((\d+)[\s])+");
                WorkOrder wo = m.Success ? _workOrderManager.FindByWorkOrderNumber(m.Groups[2].Value) : null;
                // If no number is found or no work order matches it, the only effect is the
                // cancelled form.
                if (wo != null)
                {
                    // Handling ViewSelected EventHandler object and load selected business entity
                    ViewSelected(wo);
                    CloseWindow();
                    return;
                }
            }
            IsProcessing = false;
        }

        /// <summary>
        ///  Disable show any the scheduler popup menu.
        /// </summary>
        private void woWorkCenterListScheduler_PopupMenuShowing(object sender, SchedulerMenuEventArgs e)
        {
            e.Handled = true;
        }

        private void woWorkCenterListScheduler_AppointmentDrop(object sender, AppointmentDragEventArgs e)
        {
            IsProcessing = true;
            // EditedAppointment carries the times the appointment was dropped at.
            Appointment droppedAppointment = e.EditedAppointment;

            // Description must hold the assembly key written during loading, and Initialize must
            // have run so that the manager exists.
            if (droppedAppointment != null && droppedAppointment.Description != String.Empty && _workOrderAssemblyManager != null)
            {
                WorkOrderAssembly woa = _workOrderAssemblyManager.FindById(Convert.ToInt32(droppedAppointment.Description));
                if (woa != null)
                {
                    woa.ScheduleStartDateAndTime = droppedAppointment.Start;
                    // The end is stored equal to the new start, and the next load adds the
                    // estimated hours to it, so after a reload the appointment spans exactly the
                    // estimate.
                    woa.ScheduleEndDateAndTime = droppedAppointment.Start;
                    woa.IsChanged = true;
                    SaveWorkOrderAssemblyStartAndEndDateAndTime(woa);
                }
            }
            IsProcessing = false;
        }

        /// <summary>
        ///  Handles the day button click event
        /// </summary>
        private void DayButton_Click(object sender, RoutedEventArgs e)
        {
            this.woWorkCenterListScheduler.ActiveViewType = SchedulerViewType.Day;
        }

        /// <summary>
        ///  Handles the week button click event
        /// </summary>
        private void WeekButton_Click(object sender, RoutedEventArgs e)
        {
            this.woWorkCenterListScheduler.ActiveViewType = SchedulerViewType.Week;
        }

        /// <summary>
        ///  Handles the month button click event
        /// </summary>
        private void MonthButton_Click(object sender, RoutedEventArgs e)
        {
            this.woWorkCenterListScheduler.ActiveViewType = SchedulerViewType.Month;
        }

        /// <summary>
        ///  Handles the today button click event
        /// </summary>
        private void TodayButton_Click(object sender, RoutedEventArgs e)
        {
            // Switches to the work-week view.
            this.woWorkCenterListScheduler.ActiveViewType = SchedulerViewType.WorkWeek;
        }

        /// <summary>
        /// Returns false after showing an error if the save throws, and true otherwise, including
        /// when woa is null and nothing is saved.
        /// </summary>
        private bool SaveWorkOrderAssemblyStartAndEndDateAndTime(WorkOrderAssembly woa)
        {
            if (woa != null)
            {
                IsProcessing = true;
                try
                {
                    // Complete is reached only if Save does not throw.
                    using (LorraniaTransaction trans = new LorraniaTransaction())
                    {
                        _workOrderAssemblyManager.Save(woa);
                        trans.Complete();
                    }
                }
                catch (Exception ex)
                {
                    // The message includes the full exception text, stack trace included.
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", new string[] { ex.ToString() }));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }

            return true;
        }

        #endregion
    }
}
