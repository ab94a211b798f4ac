/*
 * Clocks the current user in on every work order of one work order program in a single step from a
 * touch-screen dialog. The constructor keeps the nest and program, Initialize fetches four
 * managers from ManagerFactory before base initialization, and LoadControlsData fills a list of
 * hour types from cached data. SaveData builds one WorkOrderCollection per program work order,
 * copying the on-screen flags and comment and giving each order its share of the program's
 * estimated hours. It then saves them all inside one LorraniaTransaction that is completed only
 * after every save returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Setup;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Persistence;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.WorkOrders.Service;

namespace Lorrania.Kios.WorkOrders
{
    /// <summary>
    /// Interaction logic for ClockInWorkOrderProgram.xaml
    /// </summary>
    public partial class ClockInWorkOrderProgram : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// These stay null until Initialize runs, and SaveData returns false while any of them is
        /// still null.
        /// </summary>
        private IWorkOrderProgramWorkOrderManager _workOrderProgramWorkOrderManager;
        private IWorkOrderManager _workOrderManager;
        private IWorkOrderAssemblyManager _workOrderAssemblyManager;
        private IWorkOrderCollectionManager _workOrderCollectionManager;

        /// <summary>
        /// Both come from the constructor. Their Id values become the nest and program numbers on
        /// each new record, and the program also supplies Machine and the total EstimatedHours.
        /// </summary>
        private WorkOrderNest _workOrderNest;
        private WorkOrderProgram _workOrderProgram;

        public ClockInWorkOrderProgram(WorkOrderNest workOrderNest, WorkOrderProgram workOrderProgram)
        {
            this._workOrderNest = workOrderNest;
            this._workOrderProgram = workOrderProgram;

            this.InitializeComponent();
        }

        public override void Initialize()
        {
            _workOrderProgramWorkOrderManager = ManagerFactory.GetInstance().GetManager<IWorkOrderProgramWorkOrderManager>();
            _workOrderManager = ManagerFactory.GetInstance().GetManager<IWorkOrderManager>();
            _workOrderAssemblyManager = ManagerFactory.GetInstance().GetManager<IWorkOrderAssemblyManager>();
            _workOrderCollectionManager = ManagerFactory.GetInstance().GetManager<IWorkOrderCollectionManager>();

            base.Initialize(this.EditData != null);
        }

        /// <summary>
        /// This must be overriden so the functions this control needs are loaded.
        /// </summary>
        protected override List<Action> CreateActionList()
        {
            // Each action precompiles one named manager function. FindByWorkOrderProgramId is the
            // query that SaveData runs to get the program's work orders.
            return new List<Action>()
            {
                () => _workOrderProgramWorkOrderManager.CompileFunction("FindByWorkOrderProgramId"),
                () => _workOrderManager.CompileFunction("FindById")
            };
        }

        /// <summary>
        /// This must be overriden so someone can load data done after connection to database made (for launcher use).
        /// </summary>
        protected override void LoadControlsData()
        {
            this.LoadTypeOfHoursListViewData();
        }

        /// <summary>
        /// Load listview data.
        /// </summary>
        private void LoadTypeOfHoursListViewData()
        {
            this.IsProcessing = true;

            // Clearing ItemsSource first makes the list drop its old items before the new query is
            // bound.
            this.typeOfHoursListView.ItemsSource = null;
            // The LINQ query is deferred, so the cached hour types are enumerated and sorted by
            // Description when the list view reads them.
            this.typeOfHoursListView.ItemsSource = from type in CachedData.WorkOrderTypeOfHourList
                                                   orderby type.Description
                                                   select type;
            this.SetupTypeOfHoursListView();

            this.IsProcessing = false;
        }

        /// <summary>
        /// Setup the TypeOfHoursListView listview control.
        /// </summary>
        private void SetupTypeOfHoursListView()
        {
            // FindResource throws if the TouchScreenListViewItem style cannot be found in the
            // resource lookup.
            this.typeOfHoursListView.ItemContainerStyle = (Style)this.FindResource("TouchScreenListViewItem");

            GridView gridView = new GridView();

            // Define whether the user can change column order
            gridView.AllowsColumnReorder = true;

            gridView.Columns.Clear();

            int indexTmp = 0;

            // This is the only column: a localized TypeOfHours header bound to each hour type's
            // Description path.
            GridViewColumn gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "TypeOfHours"), TextAlignment.Center, "Description", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(indexTmp, gridViewColumn);

            this.typeOfHoursListView.View = gridView;
        }

        /// <summary>
        /// Perform service to save data.
        /// </summary>
        /// <returns>True if successfull.</returns>
        protected override bool SaveData()
        {
            // Guards against SaveData running before Initialize has populated the managers; it
            // fails quietly with no message.
            if (_workOrderCollectionManager == null ||
                _workOrderProgramWorkOrderManager == null ||
                _workOrderManager == null ||
                _workOrderAssemblyManager == null)
            {
                return false;
            }

            // An hour type must be selected. With no selection, nothing is built or saved and
            // false is returned.
            WorkOrderTypeOfHour typeOfHour = this.typeOfHoursListView.SelectedItem as WorkOrderTypeOfHour;
            if (typeOfHour == null)
            {
                return false;
            }

            List<WorkOrderCollection> list = new List<WorkOrderCollection>();

            // One server time, formatted as 24-hour HH:mm, is shared as TimeOn by every record, so
            // all orders get the same clock-in time.
            DateTime serverDateTime = Client.Util.Util.GetServerDate();
            string time = serverDateTime.ToString("HH:mm");

            // A null program estimate counts as 0, which makes every MultiplePercent below 0.
            decimal workOrderProgramEstimatedHours = 0;

            if (this._workOrderProgram.EstimatedHours != null)
            {
                workOrderProgramEstimatedHours = (decimal)this._workOrderProgram.EstimatedHours;
            }

            // If this list is empty, both loops do nothing and SaveData still returns true without
            // saving anything.
            List<WorkOrderProgramWorkOrder> workOrderProgramWorkOrders = _workOrderProgramWorkOrderManager.FindByWorkOrderProgramId(this._workOrderProgram.Id);
            int num = workOrderProgramWorkOrders.Count;
            for (int i = 0; i < num; i++)
            {
                WorkOrderProgramWorkOrder wopwo = workOrderProgramWorkOrders[i];

                decimal estimatedHours = 0;

                if (wopwo.EstimatedHours != null)
                {
                    estimatedHours = (decimal)wopwo.EstimatedHours;
                }

                WorkOrderAssembly woa = wopwo.WorkOrderAssembly;

                // Each record starts from the order's assembly and the current user, and the
                // assignments below set its remaining fields from screen input and the program.
                WorkOrderCollection tempWorkOrderCollection = WorkOrderParameter.CreateWorkOrderCollection(woa, this.UserContext.CurrentUser);

                // Each flag is true only when its checkbox is checked; an indeterminate (null)
                // checkbox gives false.
                tempWorkOrderCollection.Rework = this.reworkCheckBox.IsChecked.GetValueOrDefault() && this.reworkCheckBox.IsChecked.HasValue;
                tempWorkOrderCollection.Unattended = this.unattendedCheckBox.IsChecked.GetValueOrDefault() && this.unattendedCheckBox.IsChecked.HasValue;
                // The unattended percentage is copied as entered and may be null.
                tempWorkOrderCollection.UnattendedPercentage = (decimal?)this.unattendedPercentTextBox.Value;
                tempWorkOrderCollection.Helper = this.helperCheckBox.IsChecked.GetValueOrDefault() && this.helperCheckBox.IsChecked.HasValue;
                tempWorkOrderCollection.IsOvertime = this.isOvertimeCheckBox.IsChecked.GetValueOrDefault() && this.isOvertimeCheckBox.IsChecked.HasValue;
                tempWorkOrderCollection.Comment = this.commentTextBox.Text;
                tempWorkOrderCollection.IsActive = true;

                tempWorkOrderCollection.WorkOrderTypeOfHour = typeOfHour;
                tempWorkOrderCollection.WorkOrderProgramNumber = this._workOrderProgram.Id;
                tempWorkOrderCollection.WorkOrderNestNumber = this._workOrderNest.Id;
                tempWorkOrderCollection.Machine = this._workOrderProgram.Machine;

                // This is the order's share of the program estimate. For example, an order
                // estimated at 1.5 hours in a program estimated at 6 gets 0.25. A zero program
                // estimate skips the division and gives 0.
                if (workOrderProgramEstimatedHours != 0)
                {
                    tempWorkOrderCollection.MultiplePercent = estimatedHours / workOrderProgramEstimatedHours;
                }
                else
                {
                    tempWorkOrderCollection.MultiplePercent = 0;
                }

                tempWorkOrderCollection.TimeOn = time;

                list.Add(tempWorkOrderCollection);
            }

            try
            {
                // An exception from any Save skips Complete, and the using block then disposes the
                // transaction uncompleted.
                using (LorraniaTransaction transaction = new LorraniaTransaction())
                {
                    num = list.Count;
                    for (int i = 0; i < num; i++)
                    {
                        WorkOrderCollection workOrderCollection = list[i];

                        workOrderCollection.IsChanged = true;

                        _workOrderCollectionManager.Save(workOrderCollection);
                    }

                    transaction.Complete();
                }
            }
            catch (Exception ex)
            {
                // Any failure shows the exception text in a localized error box, clears
                // IsProcessing and returns false; the records built in memory are discarded.
                Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));

                this.IsProcessing = false;

                return false;
            }

            return true;
        }
    }
}
