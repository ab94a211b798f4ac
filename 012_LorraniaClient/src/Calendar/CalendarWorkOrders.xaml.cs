/*
 * Shows work orders from a caller-supplied `DataTable` as appointments in a DevExpress scheduler,
 * and hands the one the user opens back to the caller. `LoadControlsData` fills the scheduler,
 * skipping closed orders and staggering orders with the same due date so they don't overlap.
 * Opening an appointment parses the work order number out of its subject, looks it up through
 * `IWorkOrderManager`, raises `ViewSelected` and closes the dialog. Context menus and dragging are
 * suppressed, and four buttons switch the view.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows;
using DevExpress.Xpf.Scheduler;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.WorkOrders.Service;

namespace Lorrania.Client.Calendar
{
    /// <summary>
    /// Interaction logic for CalendarWorkOrders.xaml
    /// </summary>
    public partial class CalendarWorkOrders : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// Obtained in `Initialize`, so appointment lookups depend on `Initialize` having run
        /// first.
        /// </summary>
        private IWorkOrderManager _workOrderManager;
        private DataTable _dt;

        /// <summary>
        /// Raised with the looked-up work order. The constructor attaches the caller's handler, and
        /// this class never checks whether any handler is attached.
        /// </summary>
        public event ViewSelectedEventHandler ViewSelected;

        public delegate void ViewSelectedEventHandler(BusinessEntityBase entity);

        //---------------------------------------------------------------
        #region Constructors
        //---------------------------------------------------------------
        public CalendarWorkOrders(DataTable dt, ViewSelectedEventHandler eventHandler)
        {
            this.ViewSelected += eventHandler;
            _dt = dt;
            InitializeComponent();
        }
        #endregion

        //---------------------------------------------------------------
        #region Dialog Specific
        //---------------------------------------------------------------
        public override void Initialize()
        {
            // Fetched before `base.Initialize`, so the manager is already set before the base
            // initialization runs.
            _workOrderManager = ManagerFactory.GetInstance().GetManager<IWorkOrderManager>();

            base.Initialize();
        }

        protected override void LoadControlsData()
        {
            // Get Calendar WOs
            LoadCalendarSaleOrders();

            base.LoadControlsData();
        }
        #endregion

        //---------------------------------------------------------------
        #region Data Loaders
        //---------------------------------------------------------------
        private void LoadCalendarSaleOrders()
        {
            IsProcessing = true;

            // Clear our calendar wos
            workOrdersListScheduler.Storage.AppointmentStorage.Clear();

            // If we have workorder data, load it
            if (_dt != null)
            {
                // Tracks the due date of the previous kept row. The 1900 date is only a starting
                // value that a real due date is not expected to equal.
                DateTime tempListStart = new DateTime(1900, 1, 1, 0, 0, 0);
                DateTime tempListEnd = new DateTime(1900, 1, 1, 0, 0, 0);
                int count = 0;

                for (int i = 0, rowCount = _dt.Rows.Count; i < rowCount; i++)
                {
                    var appointment = new DevExpress.XtraScheduler.Appointment();
                    string tempStatus = _dt.Rows[i]["WorkOrderStatus_Description"].ToString();
                    // Compared with the exact text "Closed". A null cell becomes an empty string
                    // through `ToString` and is still shown.
                    if (tempStatus != "Closed")
                    {

                        DateTime tempListEvent = (DateTime)_dt.Rows[i]["WorkOrder_Duedate"];

                        // Only consecutive rows are compared. For example, three adjacent rows due
                        // at D are placed at D, D+15 min and D+30 min, and a different date resets
                        // the offset to zero.
                        if (tempListEvent != tempListStart)
                        {
                            count = 0;
                            tempListStart = tempListEvent;
                            tempListEnd = tempListEvent;
                        }
                        else
                        {
                            count = count + 1;
                            tempListStart = tempListEvent;
                            tempListEnd = tempListEvent.AddMinutes(count * 15);

                            // 96 × 15 minutes is 24 hours. The row at offset 96 lands a full day
                            // later, then the counter restarts, so the next duplicate is again at
                            // +15 minutes.
                            if (count >= 96)
                            {
                                count = 0;
                            }
                        }
                        // `as string` gives null for a `DBNull` cell, and each null part is simply
                        // left out of the subject.
                        var tempWONumber = _dt.Rows[i]["WorkOrder_WorkOrderNumber"] as string;
                        var tempPartNumber = _dt.Rows[i]["WorkOrder_PartNumber"] as string;

                        appointment.Start = tempListEnd;
                        appointment.End = tempListEnd;

                        // When the work order number is missing, the subject starts null.
                        // Concatenating null gives an empty string, so the text then begins with "
                        // Status=".
                        string subject = null;
                        if (tempWONumber != null)
                        {
                            subject = "WO#" + tempWONumber;
                        }
						if (tempStatus != null)
	                    {
		                 subject = subject + " Status=" + tempStatus;
	                    }
                        if (tempPartNumber != null)
                        {
                            subject = subject + " Part#" + tempPartNumber;
                        }

                        appointment.Subject = subject;


                        workOrdersListScheduler.Storage.AppointmentStorage.Add(appointment);
                    }
                }
            }

            IsProcessing = false;
        }
        #endregion

        //---------------------------------------------------------------
        #region Event Handlers
        //---------------------------------------------------------------
        private void WorkOrdersListScheduler_EditAppointmentFormShowing(object sender, EditAppointmentFormEventArgs e)
        {
            IsProcessing = true;

            // The scheduler's own editor is always cancelled. Opening an appointment only
            // navigates, and appointments are never edited here.
            e.Cancel = true; // Cancel actual edit form

            if (e.Appointment.Subject != null && e.Appointment.Subject != String.Empty)
            {
                // Finds runs of digits followed by whitespace. Group 2 holds the last run captured
                // in the first match, so for "WO#123 Status=Open Part#..." it is "123". A match is
                // needed before any lookup is made.
                Match m = Regex.Match(e.Appointment.Subject, @"((\d+)[\s])+");
                WorkOrder workOrder = m.Success ? _workOrderManager.FindByWorkOrderNumber(m.Groups[2].Value) : null;

                if (workOrder != null)
                {
                    // The caller gets the work order before this window closes. If no number
                    // parses, or the lookup finds nothing, the dialog stays open.
                    ViewSelected(workOrder);

                    CloseWindow();
                }
            }

            IsProcessing = false;
        }

        private void WorkOrdersListScheduler_PopupMenuShowing(object sender, SchedulerMenuEventArgs e)
        {
            // Marking the event handled stops the scheduler from showing its context menu.
            e.Handled = true;
        }

        private void WorkOrdersListScheduler_AppointmentDrag(object sender, DevExpress.XtraScheduler.AppointmentDragEventArgs e)
        {
            // Both flags are set so appointments cannot be moved. Their times come only from the
            // loaded table.
            e.Handled = true;
            e.Allow = false;
        }

        private void DayButton_Click(object sender, RoutedEventArgs e)
        {
            workOrdersListScheduler.ActiveViewType = DevExpress.XtraScheduler.SchedulerViewType.Day;
        }

        private void WeekButton_Click(object sender, RoutedEventArgs e)
        {
            workOrdersListScheduler.ActiveViewType = DevExpress.XtraScheduler.SchedulerViewType.Week;
        }

        private void MonthButton_Click(object sender, RoutedEventArgs e)
        {
            workOrdersListScheduler.ActiveViewType = DevExpress.XtraScheduler.SchedulerViewType.Month;
        }

        private void TodayButton_Click(object sender, RoutedEventArgs e)
        {
            workOrdersListScheduler.ActiveViewType = DevExpress.XtraScheduler.SchedulerViewType.Timeline;
        }
        #endregion
    }
}
