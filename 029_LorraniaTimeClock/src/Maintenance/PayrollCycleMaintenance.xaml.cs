/*
 * Maintains payroll cycle records on a list-and-detail screen, where each cycle is monthly (up to
 * four pay days in a month), weekly (start date plus a week interval) or user-defined. It
 * overrides hooks of LorraniaMaintenanceWindowUserControl to load and sort the cached cycle list,
 * fetch or create the working record, bind it to the form, validate, save and delete through
 * IPayrollCycleManager. The record being edited is the base WorkingData, seen through the
 * PayrollCycle property. The monthly day combos cascade: each later combo offers only days after
 * the one before it, and changing an earlier day clears the later ones and rebuilds the lists. The
 * IsProcessing flag is shared state that the combo loaders raise while they refill lists, so that
 * the selection handlers skip their cascade logic. An existing cycle that time cards already
 * reference has its type and schedule controls locked.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Setup;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.TimeClock.Service;

#endregion

namespace Lorrania.TimeClock.Maintenance
{
    public partial class PayrollCycleMaintenance : LorraniaMaintenanceWindowUserControl
    {
        #region Public Const Fields

        /// <summary>
        /// Upper bound for the day-of-month lists: the first monthly combo gets 1 to 31, and each
        /// later combo stops at 31.
        /// </summary>
        public const Int32 MAX_DAYS_IN_MONTH = 31;

        #endregion

        #region Private Fields

        /// <summary>
        /// Both managers are obtained from ManagerFactory in Initialize and are null before it
        /// runs.
        /// </summary>
        private IPayrollCycleManager _payrollCycleManager;
        private ITimeCardManager _timeCardManager;

        #endregion

        #region Constructors and DeInitializer

        /// <summary>
        ///   The UserControl Constructure
        /// </summary>
        public PayrollCycleMaintenance()
        {
            InitializeComponent();
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// Typed view of the base WorkingData; because of the as-cast it is null whenever
        /// WorkingData is not a PayrollCycle.
        /// </summary>
        private PayrollCycle PayrollCycle
        {
            get { return WorkingData as PayrollCycle; }
            set { WorkingData = value; }
        }

        #endregion

        #region Class Override Methods

        public override void Initialize()
        {
            // The managers and the combo items are set up before base.Initialize is called at the
            // end of this method.
            _payrollCycleManager = ManagerFactory.GetInstance().GetManager<IPayrollCycleManager>();
            _timeCardManager = ManagerFactory.GetInstance().GetManager<ITimeCardManager>();
            MaintenanceModuleCode = "404";
            MaintenanceModulePermissionCode = "404001";
            MainListControl = listView;
            LoadFirstMonthlyDayComboBox();
            LoadFirstDayOfWeekComboBox();
            base.Initialize();
        }

        #endregion

        #region Class Method

        /// <summary>
        /// Days are added Sunday first, so each item's index equals the DayOfWeek value (Sunday 0
        /// through Saturday 6); datePickerStartingDate_Changed relies on this to select an item by
        /// index.
        /// </summary>
        private void LoadFirstDayOfWeekComboBox()
        {
            IsProcessing = true;
            cboFirstDayOfWeek.ComboBox.Items.Add(LorraniaGUILanguage.GetGUIText("Common", "Sunday"));
            cboFirstDayOfWeek.ComboBox.Items.Add(LorraniaGUILanguage.GetGUIText("Common", "Monday"));
            cboFirstDayOfWeek.ComboBox.Items.Add(LorraniaGUILanguage.GetGUIText("Common", "Tuesday"));
            cboFirstDayOfWeek.ComboBox.Items.Add(LorraniaGUILanguage.GetGUIText("Common", "Wednesday"));
            cboFirstDayOfWeek.ComboBox.Items.Add(LorraniaGUILanguage.GetGUIText("Common", "Thursday"));
            cboFirstDayOfWeek.ComboBox.Items.Add(LorraniaGUILanguage.GetGUIText("Common", "Friday"));
            cboFirstDayOfWeek.ComboBox.Items.Add(LorraniaGUILanguage.GetGUIText("Common", "Saturday"));
            cboFirstDayOfWeek.ComboBox.SelectedIndex = 0;
            IsProcessing = false;
        }

        /// <summary>
        /// Adds the boxed integers 1 to 31 (i + 1 for i from 0 to 30), so that SelectedValue can be
        /// matched against and cast to the cycle's Int32? day fields.
        /// </summary>
        private void LoadFirstMonthlyDayComboBox()
        {
            IsProcessing = true;
            for (Int32 i = 0; i < MAX_DAYS_IN_MONTH; i++)
            {
                cbo1stMonthly.ComboBox.Items.Add((i + 1));
            }
            cbo1stMonthly.ComboBox.SelectedIndex = 0;
            IsProcessing = false;
        }

        /// <summary>
        /// Rebuilds the 2nd to 4th monthly combos from the day fields of the model. For example,
        /// with FirstMonthDay 15 the loop runs i from 15 to 30, so the 2nd combo gets 16 to 31. The
        /// 3rd combo then starts after SecondMonthDay, and the 4th after ThirdMonthDay.
        /// FirstMonthDay must have a value when this runs, because .Value is read. If the first day
        /// is 31, the 2nd list ends up empty.
        /// </summary>
        private void LoadOtherMonthlyComboBoxes()
        {
            IsProcessing = true;
            if (PayrollCycle == null)
            {
                return;
            }

            // The 3rd and 4th combos start disabled and are enabled below only when the day before
            // them has a value. The 2nd combo is never disabled here.
            cbo3rdMonthly.IsEnabled = false;
            cbo4thMonthly.IsEnabled = false;
            cbo2ndMonthly.Items.Clear();
            cbo3rdMonthly.Items.Clear();
            cbo4thMonthly.Items.Clear();

            // Resynchronises the first combo with the model before the dependent lists are built
            // from it.
            cbo1stMonthly.ComboBox.SelectedValue = PayrollCycle.FirstMonthDay;

            if (PayrollCycle.SecondMonthDay != null)
            {
                for (Int32 i = PayrollCycle.FirstMonthDay.Value; i < MAX_DAYS_IN_MONTH; i++)
                {
                    cbo2ndMonthly.Items.Add(i + 1);
                }

                cbo3rdMonthly.IsEnabled = true;

                cbo2ndMonthly.SelectedValue = PayrollCycle.SecondMonthDay;
            }
            else
            {
                // No second day has been chosen yet, so only the 2nd list is filled, and the 3rd
                // and 4th combos stay empty and disabled.
                for (Int32 i = PayrollCycle.FirstMonthDay.Value; i < MAX_DAYS_IN_MONTH; i++)
                {
                    cbo2ndMonthly.Items.Add(i + 1);
                }

                IsProcessing = false;
                return;
            }

            if (PayrollCycle.ThirdMonthDay != null)
            {
                for (Int32 i = PayrollCycle.SecondMonthDay.Value; i < MAX_DAYS_IN_MONTH; i++)
                {
                    cbo3rdMonthly.Items.Add(i + 1);
                }

                cbo3rdMonthly.IsEnabled = true;

                cbo4thMonthly.IsEnabled = true;

                cbo3rdMonthly.SelectedValue = PayrollCycle.ThirdMonthDay;
            }
            else
            {
                // A second day is set but no third, so the 3rd list is offered while the 4th combo
                // stays empty and disabled.
                for (Int32 i = PayrollCycle.SecondMonthDay.Value; i < MAX_DAYS_IN_MONTH; i++)
                {
                    cbo3rdMonthly.Items.Add(i + 1);
                }

                cbo3rdMonthly.IsEnabled = true;

                IsProcessing = false;
                return;
            }

            // All three earlier days are set, so the 4th list holds the days after ThirdMonthDay,
            // and any stored ForthMonthDay is reselected.
            for (Int32 i = PayrollCycle.ThirdMonthDay.Value; i < MAX_DAYS_IN_MONTH; i++)
            {
                cbo4thMonthly.Items.Add(i + 1);
            }

            cbo4thMonthly.SelectedValue = PayrollCycle.ForthMonthDay;

            IsProcessing = false;
        }

        #endregion

        #region General Handler Methods

        /// <summary>
        /// For a new record, returns the same instance. For an existing record, it reloads the
        /// cycle by Id through the manager, so that editing starts from stored data. The result is
        /// null when the input is null or not a PayrollCycle, or when the manager is missing.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase newData = null;

            PayrollCycle user = existData as PayrollCycle;

            if (user != null)
            {
                if (user.IsNew)
                {
                    UserDivision userDivision = new UserDivision();
                    userDivision.CopyIncludeChildrenFrom(user);

                    newData = user;
                }
                else if (_payrollCycleManager != null)
                {
                    newData = _payrollCycleManager.FindById(user.Id);
                }
            }
            return newData;
        }

        protected override void LoadMainListControlData()
        {
            if (MainListControl != null)
            {
                IsProcessing = true;
                // Fills the list from the client-side cached cycle list, not straight from the
                // manager.
                GenericUtil<PayrollCycle>.LoadListViewCachedData(CachedData.PayrollCycleList,
                                                                 MainListControl as LorraniaListView);
                // Sorts the list by Name in ascending order.
                listView.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
                IsProcessing = false;
                base.LoadMainListControlData();
            }
        }

        /// <summary>
        /// Builds a grid view with a single Name column, whose column order the user may change.
        /// </summary>
        protected override void SetupMainListControl()
        {
            GridView mainListViewGridView = new GridView();
            mainListViewGridView.AllowsColumnReorder = true;
            mainListViewGridView.Columns.Clear();

            GridViewColumn intervalCodeColumn = Setup.AddListViewTextColumn(ColumnMode.AutoFitContent,
                                                                            LorraniaGUILanguage.GetGUIText("Common", "Name"),
                                                                            TextAlignment.Left, "Name",
                                                                            TextAlignment.Left, null);
            mainListViewGridView.Columns.Insert(0, intervalCodeColumn);

            listView.View = mainListViewGridView;
        }

        protected override void SetupControlsForCreateNew()
        {
            txtName.Focus();
            base.SetupControlsForCreateNew();
        }

        protected override void SetupControlsForOpenExist()
        {
            txtName.Focus();
            base.SetupControlsForOpenExist();
        }

        /// <summary>
        /// A new cycle defaults to monthly with pay day 1 and the name "Untitled". The other day
        /// fields, the start date and the interval keep the defaults of PayrollCycle.
        /// </summary>
        protected override void CreateData()
        {
            PayrollCycle = new PayrollCycle();
            PayrollCycle.Monthly = true;
            PayrollCycle.Weekly = false;
            PayrollCycle.UserDefined = false;
            PayrollCycle.Name = "Untitled";
            PayrollCycle.FirstMonthDay = 1;
        }

        protected override void SetBinding()
        {
            // The monthly lists are rebuilt first, so that the SelectedValue assignments below can
            // find matching items.
            if (PayrollCycle.Monthly == true)
            {
                LoadOtherMonthlyComboBoxes();
            }

            // AllowChanges runs after the monthly lists are rebuilt and then enables or locks the
            // schedule controls. When it unlocks them, it also re-enables the 3rd and 4th combos
            // that LoadOtherMonthlyComboBoxes had disabled.
            AllowChanges();

            // Bound by property path, which resolves against the control's DataContext. The radios
            // and combos are set by hand instead, and SaveData reads them back.
            txtName.SetBinding(TextBox.TextProperty, "Name");
            radioMonthly.IsChecked = PayrollCycle.Monthly;
            radioWeekly.IsChecked = PayrollCycle.Weekly;
            radioUserDefine.IsChecked = PayrollCycle.UserDefined;
            txtIntervals.SetBinding(LorraniaIntegerTextBox.ValueProperty, "WeekIntervals");
            cbo1stMonthly.ComboBox.SelectedValue = PayrollCycle.FirstMonthDay;
            cbo2ndMonthly.SelectedValue = PayrollCycle.SecondMonthDay;
            cbo3rdMonthly.SelectedValue = PayrollCycle.ThirdMonthDay;
            cbo4thMonthly.SelectedValue = PayrollCycle.ForthMonthDay;
            datePickerStartingDate.DatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "FirstStartDate");
        }

        protected override void SetControlsStatus()
        {
            // A null privilege counts as no access as well, and the window is closed before any
            // controls are enabled.
            if (MaintenancePermission.AccessPrivilege != true)
            {
                CloseWindow();
                return;
            }

            detailsInformationGrid.IsEnabled = SecurityUtil.SetControlSecurity(WorkingData, MaintenancePermission);
        }

        protected override void SetMainButtonsStatus()
        {
            // For a new record, New and Delete are off, and Save and Reset need pending edits plus
            // AddPrivilege. For an existing record, New needs AddPrivilege, Save and Reset need
            // edits plus ModifyPrivilege, and Delete needs DeletePrivilege. Because each
            // comparison is with true, a null privilege disables the button.
            if (IsNew == true)
            {
                newButton.IsEnabled = false;

                if (IsEdit == false)
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
                else
                {
                    saveButton.IsEnabled = (MaintenancePermission.AddPrivilege == true);
                    resetButton.IsEnabled = (MaintenancePermission.AddPrivilege == true);
                }

                deleteButton.IsEnabled = false;
            }
            else
            {
                newButton.IsEnabled = (MaintenancePermission.AddPrivilege == true);

                if (IsEdit == false)
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
                else
                {
                    saveButton.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
                    resetButton.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
                }

                deleteButton.IsEnabled = (MaintenancePermission.DeletePrivilege == true);
            }
        }

        protected override Boolean ValidateSaveData()
        {
            // To validate weekly cycle has to have a start date and the week interval can not be blank.
            if (radioWeekly.IsChecked == true)
            {
                if (!datePickerStartingDate.DatePicker.Value.HasValue)
                {
                    UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("PayrollCycleMaintenance", "RequireStartDateError"));
                    datePickerStartingDate.Focus();
                    return false;
                }

                // The interval must be present and at least 1. For example, 0 is rejected and the
                // focus moves to the interval box.
                if (txtIntervals.Value == null || (Int32) txtIntervals.Value < 1)
                {
                    UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("PayrollCycleMaintenance", "RequireWeekIntervalError"));
                    txtIntervals.Focus();
                    return false;
                }
            }
            // Monthly and user-defined cycles pass validation without any checks.
            return true;
        }

        /// <summary>
        /// Copies the checked radio and the fields for that cycle type into the model, then saves
        /// it. If no radio is checked, the type flags stay as they were.
        /// </summary>
        protected override Boolean SaveData()
        {
            IsProcessing = true;
            if (radioWeekly.IsChecked.HasValue && radioWeekly.IsChecked.Value)
            {
                PayrollCycle.Weekly = true;
                PayrollCycle.Monthly = false;
                PayrollCycle.UserDefined = false;
                // Strips the time of day, so a start of 14:30 becomes midnight of the same day.
                // This relies on FirstStartDate holding a value; ValidateSaveData rejects a weekly
                // save whose start date picker is empty.
                PayrollCycle.FirstStartDate = PayrollCycle.FirstStartDate.Value.Subtract(PayrollCycle.FirstStartDate.Value.TimeOfDay);
                // Becomes null if the control's value is not an Int32.
                PayrollCycle.WeekIntervals = txtIntervals.Value as Int32?;
            }
            else if (radioMonthly.IsChecked.HasValue && radioMonthly.IsChecked.Value)
            {
                PayrollCycle.Weekly = false;
                PayrollCycle.Monthly = true;
                PayrollCycle.UserDefined = false;
                // Unboxing casts: a combo with nothing selected stores null for that day.
                PayrollCycle.FirstMonthDay = (Int32?)cbo1stMonthly.ComboBox.SelectedValue;
                PayrollCycle.SecondMonthDay = (Int32?) cbo2ndMonthly.SelectedValue;
                PayrollCycle.ThirdMonthDay = (Int32?) cbo3rdMonthly.SelectedValue;
                PayrollCycle.ForthMonthDay = (Int32?) cbo4thMonthly.SelectedValue;
            }
            else if (radioUserDefine.IsChecked.HasValue && radioUserDefine.IsChecked.Value)
            {
                // For user-defined cycles only the flags change, and the monthly and weekly fields
                // keep their previous values.
                PayrollCycle.Weekly = false;
                PayrollCycle.Monthly = false;
                PayrollCycle.UserDefined = true;
            }

            if (PayrollCycle != null && _payrollCycleManager != null)
            {
                IsProcessing = true;

                try
                {
                    // On success IsEdit is cleared. If any exception occurs, an error is shown,
                    // IsEdit stays set and false is returned.
                    _payrollCycleManager.Save(PayrollCycle);
                    IsEdit = false;
                }
                catch
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage"));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            // When the cycle or the manager is null, nothing is saved, yet true is still returned.
            IsProcessing = false;
            return true;
        }

        protected override void EndSaveData()
        {
            // Reloads the cache that LoadMainListControlData reads, so the list reflects the saved
            // record.
            CachedData.LoadPayrollCycleList();
            base.EndSaveData();
        }

        protected override Boolean DeleteData()
        {
            if (PayrollCycle != null && _payrollCycleManager != null)
            {
                IsProcessing = true;

                try
                {
                    // Any exception while deleting is reported with the in-use data message, and
                    // false is returned.
                    _payrollCycleManager.Delete(PayrollCycle);
                    IsEdit = false;
                }
                catch
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableToDeleteInUseData"));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }

        protected override void EndDeleteData()
        {
            // Refreshes the cached cycle list after a deletion.
            CachedData.LoadPayrollCycleList();
            base.EndDeleteData();
        }

        #endregion

        #region Control Event Handlers

        /// <summary>
        /// Looks up the time cards for this cycle. For an existing cycle that has any time cards,
        /// or a null result, it disables the cycle type and schedule controls and shows the warning
        /// label. Otherwise it enables them all and hides the label. The name box is never touched
        /// here. For a new cycle the query still runs, but its result is ignored.
        /// </summary>
        private void AllowChanges()
        {
            List<TimeCard> timeCards = _timeCardManager.FindByPayrollCycle(PayrollCycle.Id);

            if (!PayrollCycle.IsNew)
            {
                if (timeCards == null || timeCards.Count > 0)
                {
                    radioMonthly.IsEnabled = false;
                    radioWeekly.IsEnabled = false;
                    radioUserDefine.IsEnabled = false;
                    cbo1stMonthly.IsEnabled = false;
                    cbo2ndMonthly.IsEnabled = false;
                    cbo3rdMonthly.IsEnabled = false;
                    cbo4thMonthly.IsEnabled = false;
                    datePickerStartingDate.IsEnabled = false;
                    txtIntervals.IsEnabled = false;
                    DeleteWarningLabel.Visibility = Visibility.Visible;

                    return;
                } 
            }

            radioMonthly.IsEnabled = true;
            radioWeekly.IsEnabled = true;
            radioUserDefine.IsEnabled = true;
            cbo1stMonthly.IsEnabled = true;
            cbo2ndMonthly.IsEnabled = true;
            cbo3rdMonthly.IsEnabled = true;
            cbo4thMonthly.IsEnabled = true;
            datePickerStartingDate.IsEnabled = true;
            txtIntervals.IsEnabled = true;
            DeleteWarningLabel.Visibility = Visibility.Hidden;
        }

        private void radioMonthly_Checked(Object sender, RoutedEventArgs e)
        {
            // Marks the record as edited and switches the visible tab page to the one for monthly
            // cycles.
            ChangeEditStatus();
            ChangeToMonthlyCycle();
        }

        private void ChangeToMonthlyCycle()
        {
            // The tab control holds only the tab of the active cycle type, so it is cleared and
            // the matching tab is added back.
            tabCycles.Items.Clear();
            tabCycles.Items.Add(tabItemMonthly);
            tabCycles.Visibility = Visibility.Visible;
            tabItemMonthly.Visibility = Visibility.Visible;
            tabItemWeekly.Visibility = Visibility.Hidden;
            tabItemMonthly.IsSelected = true;
        }

        private void radioWeekly_Checked(Object sender, RoutedEventArgs e)
        {
            ChangeEditStatus();
            ChangeToWeeklyCycle();
        }

        private void ChangeToWeeklyCycle()
        {
            tabCycles.Items.Clear();
            tabCycles.Items.Add(tabItemWeekly);
            tabCycles.Visibility = Visibility.Visible;
            tabItemWeekly.Visibility = Visibility.Visible;
            tabItemMonthly.Visibility = Visibility.Hidden;
            tabItemWeekly.IsSelected = true;
        }

        private void radioUserDefine_Checked(Object sender, RoutedEventArgs e)
        {
            ChangeEditStatus();
            ChangeToUserDefine();
        }

        private void ChangeToUserDefine()
        {
            // User-defined cycles have no settings tab, so the whole tab control is hidden and its
            // items are left unchanged.
            tabCycles.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Ignored while IsProcessing is set. Picking a new first day clears the 2nd to 4th days in
        /// the model and rebuilds their lists. For example, picking 10 gives a 2nd list of 11 to
        /// 31, and the 3rd and 4th combos empty and disabled.
        /// </summary>
        private void cbo1stMonthly_Changed(Object sender, RoutedPropertyChangedEventArgs<Object> e)
        {
            if (IsProcessing == false)
            {
                ChangeEditStatus();
                PayrollCycle.FirstMonthDay = (Int32)(cbo1stMonthly.ComboBox.SelectedValue);
                PayrollCycle.SecondMonthDay = null;
                PayrollCycle.ThirdMonthDay = null;
                PayrollCycle.ForthMonthDay = null;
                LoadOtherMonthlyComboBoxes();
            }
        }

        private void cbo2ndMonthly_SelectionChanged(Object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing == false)
            {
                ChangeEditStatus();
                // The Items.Clear calls in LoadOtherMonthlyComboBoxes run while IsProcessing is
                // set, so this cast does not run for the selection changes that clearing causes.
                PayrollCycle.SecondMonthDay = (Int32) cbo2ndMonthly.SelectedItem;
                PayrollCycle.ThirdMonthDay = null;
                PayrollCycle.ForthMonthDay = null;
                LoadOtherMonthlyComboBoxes();
            }
        }

        private void cbo3rdMonthly_SelectionChanged(Object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing == false)
            {
                ChangeEditStatus();
                // Clears only the 4th day, then rebuilds the lists so the 4th combo offers the
                // days after the new third day.
                PayrollCycle.ThirdMonthDay = (Int32) cbo3rdMonthly.SelectedItem;
                PayrollCycle.ForthMonthDay = null;
                LoadOtherMonthlyComboBoxes();
            }
        }

        private void cbo4thMonthly_SelectionChanged(Object sender, SelectionChangedEventArgs e)
        {
            // The 4th combo has no combo after it, so a change there only marks the record as
            // edited.
            ChangeEditStatus();
        }

        private void txtName_TextChanged(Object sender, TextChangedEventArgs e)
        {
            ChangeEditStatus();
        }

        private void txtIntervals_ValueChanged(object sender, RoutedPropertyChangedEventArgs<Object> e)
        {
            ChangeEditStatus();
        }

        private void txtIntervals_TextChanged(object sender, TextChangedEventArgs e)
        {
            ChangeEditStatus();
        }

        private void datePickerStartingDate_Changed(Object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ChangeEditStatus();

            // Selects the first day of the week that matches the chosen start date, using the
            // DayOfWeek value as the item index (Sunday 0 through Saturday 6).
            if (datePickerStartingDate.DatePicker.Value != null)
                cboFirstDayOfWeek.ComboBox.SelectedIndex = (Int32)datePickerStartingDate.DatePicker.Value.Value.DayOfWeek;
        }

        #endregion
    }
}
