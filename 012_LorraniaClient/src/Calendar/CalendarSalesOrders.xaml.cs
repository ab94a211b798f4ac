/*
 * Shows jobs as appointments on a scheduler calendar and lets the user open a job's sales order by
 * trying to edit its appointment. The job list and the selection handler come in through the
 * constructor. Loading clears the appointment storage, sorts the jobs by due date and adds one
 * appointment for each job that has a due date. The edit handler reads the job number back out of
 * the appointment subject, looks it up in that same sorted list, raises ViewSelected with the
 * sales order and closes the window. Context menus and dragging are suppressed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Lorrania.Client.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Services;
using Lorrania.Services.SalesOrders.Service;
using Lorrania.Resources;
using Lorrania.Client.UIManager;
using System.Text.RegularExpressions;
using Lorrania.Services.PurchaseOrders.Service;
using System.Windows.Threading;
using DevExpress.XtraScheduler;
using DevExpress.Xpf.Scheduler;

namespace Lorrania.Client.Calendar
{
    /// <summary>
    /// Interaction logic for CalendarSalesOrders.xaml
    /// </summary>
    public partial class CalendarSalesOrders : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// Obtained in Initialize and used only by the edit handler to load the selected sales
        /// order.
        /// </summary>
        private ISalesOrderManager _salesOrderManager;
        public delegate void ViewSelectedEventHandler(BusinessEntityBase entity);
        public event ViewSelectedEventHandler ViewSelected;
        List<JobNumberQuery> _jobs;

        #region Initialize

        public CalendarSalesOrders(List<JobNumberQuery> jobs, ViewSelectedEventHandler eventHandler)
        {
            this.ViewSelected += eventHandler;
            _jobs = jobs;
            InitializeComponent();
        }

        public override void Initialize()
        {
            _salesOrderManager = ManagerFactory.GetInstance().GetManager<ISalesOrderManager>();
            base.Initialize();
        }

        #endregion

        #region Overrides

        protected override void LoadControlsData()
        {
            LoadCalendarSaleOrders();
            base.LoadControlsData();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Calendar Sale Orders
        /// </summary>
        private void LoadCalendarSaleOrders()
        {
            this.IsProcessing = true;
            //appointment storage
            this.saleOrdersListScheduler.Storage.AppointmentStorage.Clear();
            if (this._jobs != null)
            {
                // Sorting also replaces _jobs, so the edit handler searches in due-date order.
                // Jobs with no due date sort first and are skipped below.
                _jobs = this._jobs.OrderBy(j => j.DueDate).ToList();
                // prevDate starts at a 1900 sentinel so that a real due date differs from it and
                // starts a new group.
                DateTime prevDate = new DateTime(1900, 1, 1, 0, 0, 0);
                DateTime tmpDate = new DateTime(1900, 1, 1, 0, 0, 0);
                int minutCount = 0;
                for (int i = 0, j = _jobs.Count; i < j; i++)
                {
                    Appointment app = new Appointment();
                    JobNumberQuery job = _jobs[i];
                    if (job.DueDate == null)
                        continue;

                    DateTime curDate = job.DueDate.Value;
                    // Jobs with exactly the same due date and time are spread 15 minutes apart so
                    // they don't overlap: three jobs due at 09:00 are placed at 09:00, 09:15 and
                    // 09:30.
                    if (curDate != prevDate)
                    {
                        minutCount = 0;
                        prevDate = curDate;
                        tmpDate = curDate;
                    }
                    else
                    {
                        minutCount++;
                        prevDate = curDate;
                        tmpDate = curDate.AddMinutes(minutCount * 15);
                        // The counter resets once it reaches 96 (96 × 15 minutes is 24 hours). The
                        // job that reached 96 is still placed a full day later, and the next
                        // duplicate starts again at +15 minutes.
                        if (minutCount >= 96)// 1 day
                            minutCount = 0;
                    }
                    // Start equals End, so each appointment has zero length.
                    app.Start = tmpDate;
                    app.End = tmpDate;
                    // Null fields are left out of the subject; when JobNumber is null the subject
                    // begins with the space before "Status=".
                    string appSubject = null;
                    if (job.JobNumber != null)
                        appSubject = "Job#" + job.JobNumber.ToString();
                    if (job.SalesOrderLineLotStatus != null)
                        appSubject = appSubject + " Status=" + job.SalesOrderLineLotStatus.ToString();
                    if (job.PartNumber != null)
                        appSubject = appSubject + " Part#" + job.PartNumber.ToString();

                    app.Subject = appSubject;
                    saleOrdersListScheduler.Storage.AppointmentStorage.Add(app);
                }
            }
            this.IsProcessing = false;
        }

        #endregion
        #region Event Handlers

        private void SaleOrdersListScheduler_EditAppointmentFormShowing(object sender, EditAppointmentFormEventArgs e)
        {
            base.IsProcessing = true;
            // The default edit form is cancelled in every case; opening an appointment instead
            // tries to show its sales order.
            e.Cancel = true;
            if (e.Appointment.Subject != null && e.Appointment.Subject != string.Empty)
            {
                // Only digits followed by whitespace match. Groups[1] holds the last such run with
                // its trailing space, which int.TryParse accepts, so "Job#234554 Status=..."
                // yields 234554.
                Match match = Regex.Match(e.Appointment.Subject, @"((\d+)[\s])+"); //part up to first space "Job#234554 " 

                int jobNumber = 0;
                bool hasNumber = match.Success && int.TryParse(match.Groups[1].Value, out jobNumber);
                // hasNumber makes the filter empty when parsing failed, since jobNumber would then
                // still be 0.
                List<JobNumberQuery> JobNumberQuerys = _jobs.Where(j => hasNumber && j.JobNumber == jobNumber && j.JobNumber != null).ToList();

                if (JobNumberQuerys.Count > 0)
                {
                    // If several jobs share the number, the one with the earliest due date is
                    // used.
                    SalesOrder salesOrder = this._salesOrderManager.FindById(Convert.ToInt32(JobNumberQuerys[0].SalesOrderId));
                    if (salesOrder != null)
                    {
                        ViewSelected(salesOrder);
                        // The window closes only after a sales order was found and handed to the
                        // constructor's handler.
                        this.CloseWindow();
                    }
                }
            }
            base.IsProcessing = false;
        }

        private void SaleOrdersListScheduler_PopupMenuShowing(object sender, DevExpress.Xpf.Scheduler.SchedulerMenuEventArgs e)
        {
            // Marking the event handled suppresses the scheduler's popup menu.
            e.Handled = true;
        }

        private void SaleOrdersListScheduler_AppointmentDrag(object sender, DevExpress.XtraScheduler.AppointmentDragEventArgs e)
        {
            e.Handled = true;
            // Every drag is rejected, so appointment dates cannot be moved.
            e.Allow = false;
        }
        private void DayButton_Click(object sender, RoutedEventArgs e)
        {
            saleOrdersListScheduler.ActiveViewType = DevExpress.XtraScheduler.SchedulerViewType.Day;
        }

        private void WeekButton_Click(object sender, RoutedEventArgs e)
        {
            saleOrdersListScheduler.ActiveViewType = DevExpress.XtraScheduler.SchedulerViewType.Week;
        }

        private void MonthButton_Click(object sender, RoutedEventArgs e)
        {
            saleOrdersListScheduler.ActiveViewType = DevExpress.XtraScheduler.SchedulerViewType.Month;
        }

        private void TodayButton_Click(object sender, RoutedEventArgs e)
        {
            // The Today button switches to the Timeline view.
            saleOrdersListScheduler.ActiveViewType = DevExpress.XtraScheduler.SchedulerViewType.Timeline;
        }
        #endregion

    }

}
