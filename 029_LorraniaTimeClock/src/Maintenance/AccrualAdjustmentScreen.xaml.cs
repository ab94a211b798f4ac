/*
 * Lets a user filter employees by department, shift, employment type, payroll cycle and hire-date
 * range, tick some of them, and either apply one accrual-hours adjustment or reset yearly accruals
 * for every ticked row. The base maintenance control drives the flow, and the overrides here are
 * its hooks: Initialize, LoadControlsData, LoadMainListControlData, SetupMainListControl,
 * SetControlsStatus, ValidateSaveData and SaveData. The list's ItemsSource is an
 * ObservableCollection<User>. Each user's SelectForAccuralAdjustment flag holds the selection
 * state that validation, saving and the yearly reset read through GetSelectedUsers. Any filter
 * change rebuilds the list from a fresh manager query.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Client.Controls;
using Lorrania.Persistence;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.TimeClock.Service;

namespace Lorrania.TimeClock.Maintenance
{
    public partial class AccrualAdjustmentScreen : LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// These managers stay null until Initialize resolves them from the ManagerFactory.
        /// SaveData and SaveResetYearlyAccrual check for null, but the list loading and
        /// ResetYearlyAccrual call their managers directly.
        /// </summary>
        private IUserAccrualLogManager _userAccrualLogManager;
        private IUserAccrualManager _userAccrualManager;
        private IUserManager _userManager;

        public AccrualAdjustmentScreen() : base()
        {
            InitializeComponent();
        }

        public override void Initialize()
        {
            _userAccrualLogManager = ManagerFactory.GetInstance().GetManager<IUserAccrualLogManager>();
            _userAccrualManager = ManagerFactory.GetInstance().GetManager<IUserAccrualManager>();
            _userManager = ManagerFactory.GetInstance().GetManager<IUserManager>();

            // The module and permission codes and the main list control are assigned before
            // base.Initialize runs, so they are already in place when the base logic starts.
            MaintenanceModuleCode = "415";
            MaintenanceModulePermissionCode = "415001";
            MainListControl = userListView;

            base.Initialize();
        }

        /// <summary>
        /// Fills every combo box, both the filters and the accrual-type and adjustment-type entry
        /// fields, before handing over to the base implementation.
        /// </summary>
        protected override void LoadControlsData()
        {
            LoadAccrualTypeComboBox();
            LoadAdjustmentTypeComboBox();
            LoadDepartmentComboBox();
            LoadEmploymentTypeComboBox();
            LoadPayrollCycleComboBox();
            LoadShiftComboBox();

            base.LoadControlsData();
        }

        /// <summary>
        /// Accrual types come from the cached list. Each entry shows its Name, and a
        /// SortDescription on the items view keeps them alphabetical whatever order the cache
        /// returns. IsProcessing is raised only for the duration of the load.
        /// </summary>
        private void LoadAccrualTypeComboBox()
        {
            IsProcessing = true;
            GenericUtil<TimeClockAccrual>.LoadComboBoxCachedData(CachedData.TimeClockAccrualList, accrualTypeComboBox.ComboBox);
            accrualTypeComboBox.DisplayMemberPath = "Name";
            accrualTypeComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            IsProcessing = false;
        }

        private void LoadAdjustmentTypeComboBox()
        {
            IsProcessing = true;
            // Clearing first means a repeated load does not add the two entries a second time.
            adjustmentTypeComboBox.ComboBox.Items.Clear();
            // The order of these two items matters. SaveData stores SelectedIndex as the
            // AdjustmentType, so "accrued" is saved as 0 and "hours taken" as 1.
            adjustmentTypeComboBox.ComboBox.Items.Add(LorraniaGUILanguage.GetGUIText("TimeClockCommon", "AdjustmentTypeAccrued"));
            adjustmentTypeComboBox.ComboBox.Items.Add(LorraniaGUILanguage.GetGUIText("TimeClockCommon", "AdjustmentTypeHoursTaken"));
            adjustmentTypeComboBox.ComboBox.SelectedIndex = 0;
            IsProcessing = false;
        }

        private void LoadDepartmentComboBox()
        {
            IsProcessing = true;
            GenericUtil<Department>.LoadComboBoxCachedData(CachedData.DepartmentFromCurrentDivisionList, departmentComboBox.ComboBox);
            departmentComboBox.DisplayMemberPath = "Name";
            departmentComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            IsProcessing = false;
        }

        private void LoadEmploymentTypeComboBox()
        {
            IsProcessing = true;
            GenericUtil<EmploymentType>.LoadComboBoxCachedData(CachedData.EmploymentTypeList, employmentTypeComboBox.ComboBox);
            employmentTypeComboBox.DisplayMemberPath = "Name";
            employmentTypeComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            IsProcessing = false;
        }

        private void LoadPayrollCycleComboBox()
        {
            IsProcessing = true;
            GenericUtil<PayrollCycle>.LoadComboBoxCachedData(CachedData.PayrollCycleList, payrollCycleComboBox.ComboBox);
            payrollCycleComboBox.DisplayMemberPath = "Name";
            payrollCycleComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            IsProcessing = false;
        }

        private void LoadShiftComboBox()
        {
            IsProcessing = true;
            GenericUtil<Shift>.LoadComboBoxCachedData(CachedData.ShiftList, shiftComboBox.ComboBox);
            shiftComboBox.DisplayMemberPath = "Name";
            shiftComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            IsProcessing = false;
        }

        /// <summary>
        /// Reads the current filter selections and asks the user manager for matching employees. An
        /// empty combo box yields null through the "as" cast, so that criterion is passed to the
        /// manager as null.
        /// </summary>
        protected override void LoadMainListControlData()
        {
            IsProcessing = true;
            userListView.ItemsSource = null;

            ObservableCollection<User> users = new ObservableCollection<User>();

            var department = departmentComboBox.ComboBox.SelectedItem as Department;
            var shift = shiftComboBox.ComboBox.SelectedItem as Shift;
            var employmentType = employmentTypeComboBox.ComboBox.SelectedItem as EmploymentType;
            var payrollCycle = payrollCycleComboBox.ComboBox.SelectedItem as PayrollCycle;
            var startHireDate = hireDateRangePicker.StartDate;
            var endHireDate = hireDateRangePicker.EndDate;

            var userResults = _userManager.FindForAccrualAdjustment(department, shift, employmentType, payrollCycle, startHireDate, endHireDate);
            // A null result leaves the empty collection in place, so the list shows no rows and
            // GetSelectedUsers still has a collection to filter.
            if (userResults != null)
            {
                users = new ObservableCollection<User>(userResults);
            }

            userListView.ItemsSource = users;
            base.LoadMainListControlData();
            IsProcessing = false;
        }

        /// <summary>
        /// Builds three columns in insert order: a read-write checkbox bound to
        /// SelectForAccuralAdjustment that the user ticks, then FullName and HiredDate as read-only
        /// text and date columns. The running index places each column after the previous one.
        /// </summary>
        protected override void SetupMainListControl()
        {
            var gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            int index = 0;
            GridViewColumn column = Lorrania.Client.Setup.Setup.AddListViewBooleanColumn(ColumnMode.ReadWrite, LorraniaGUILanguage.GetGUIText("Common", "AddListViewColumn"), TextAlignment.Center,
                "SelectForAccuralAdjustment", null, null, double.NaN, "addCheckBox");
            gridView.Columns.Insert(index, column);
            index++;

            column = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.Normal, LorraniaGUILanguage.GetGUIText("Common", "Name"), TextAlignment.Center,
                "FullName", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(index, column);
            index++;

            column = Lorrania.Client.Setup.Setup.AddListViewDateColumn(ColumnMode.Normal, LorraniaGUILanguage.GetGUIText("UserMaintenance", "HiredDateLabel"), TextAlignment.Center,
                "HiredDate", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(index, column);
            index++;

            // The list is sorted by FullName before the new view is attached.
            userListView.Sort("FullName", ListSortDirection.Ascending);

            userListView.View = gridView;
        }

        /// <summary>
        /// A null or false access privilege closes the window at once. The details grid is editable
        /// only when both the add and modify privileges are present and true, and a null privilege
        /// counts as false.
        /// </summary>
        protected override void SetControlsStatus()
        {
            if (MaintenancePermission.AccessPrivilege == null || !MaintenancePermission.AccessPrivilege.Value)
            {
                CloseWindow();
                return;
            }

            detailsInformationGrid.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value
                && MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
        }

        /// <summary>
        /// Returns the rows whose checkbox is ticked. It relies on LoadMainListControlData having
        /// set ItemsSource to an ObservableCollection&lt;User&gt;.
        /// </summary>
        private List<User> GetSelectedUsers()
        {
            ObservableCollection<User> users = userListView.ItemsSource as ObservableCollection<User>;
            var selectedUsers = users.Where(u => u.SelectForAccuralAdjustment).ToList();

            if (selectedUsers == null)
            {
                selectedUsers = new List<User>();
            }

            return selectedUsers;
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, usually moving focus to the
        /// offending field. The checks are: an accrual type is chosen, an adjustment value is
        /// entered, an empty comment is allowed only if the user confirms, and at least one user is
        /// ticked. A final confirmation dialog decides the result.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            if (accrualTypeComboBox.ComboBox.SelectedItem == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("AccrualAdjustmentScreen", "InvalidAccrualType"));
                accrualTypeComboBox.ComboBox.Focus();
                return false;
            }

            if (adjustmentTextBox.TextBox.Value == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("AccrualAdjustmentScreen", "InvalidAdjustValue"));
                adjustmentTextBox.TextBox.Focus();
                return false;
            }

            if (commentTextBox.Text.Length == 0)
            {
                if (!UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("AccrualAdjustmentScreen", "NoCommentWarningMessage")))
                {
                    commentTextBox.Focus();
                    return false;
                }
            }

            var selectedUsers = GetSelectedUsers();
            if (selectedUsers.Count == 0)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("AccrualAdjustmentScreen", "NoUserSelected"));
                return false;
            }

            return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("AccrualAdjustmentScreen", "ContinueDialogMessage"));
        }

        /// <summary>
        /// Builds a single UserAccrualLog as a template and passes it to the log manager along with
        /// the ticked users and the chosen accrual type. The manager then applies the adjustment to
        /// all of them.
        /// </summary>
        protected override bool SaveData()
        {
            if (_userAccrualLogManager != null)
            {
                IsProcessing = true;

                try
                {
                    UserAccrualLog accrualLog = new UserAccrualLog();
                    accrualLog.Comment = commentTextBox.Text;
                    // The forced .Value relies on ValidateSaveData having already rejected a null
                    // adjustment value.
                    accrualLog.EditHoursAmount = ((decimal?)adjustmentTextBox.TextBox.Value).Value;
                    // User here is the person logged in and making the change. The employees being
                    // adjusted are passed separately as the selected-user list.
                    accrualLog.User = UserContext.CurrentUser;
                    accrualLog.AdjustmentType = adjustmentTypeComboBox.ComboBox.SelectedIndex;

                    List<User> users = GetSelectedUsers();
                    // On success the form is cleared and a message is shown. If the manager
                    // returns false, nothing is shown, but IsEdit is still reset.
                    if (_userAccrualLogManager.SaveAccrualLogs(users, accrualLog, (TimeClockAccrual)accrualTypeComboBox.ComboBox.SelectedItem))
                    {
                        UIManager.UIManager.ShowSuccessMessage(LorraniaGUILanguage.GetGUIText("AccrualAdjustmentScreen", "AdjustedSuccessfulMessage"));
                        ClearSelection();
                    }

                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    // The dialog includes the full exception text. Returning false reports the
                    // failed save to the caller.
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", new string[] { ex.ToString() }));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }
            // True is returned whenever no exception was caught, including when the manager is
            // null or SaveAccrualLogs returns false.
            return true;
        }

        /// <summary>
        /// Resets the entry fields and the select-all box after a successful save. The per-row tick
        /// flags are left as they are.
        /// </summary>
        private void ClearSelection()
        {
            selectAllCheckBox.IsChecked = false;
            accrualTypeComboBox.ComboBox.SelectedItem = null;
            adjustmentTextBox.TextBox.Value = (double)0;
            commentTextBox.Text = "";
        }

        /// <summary>
        /// Every filter combo change re-runs the user query, replacing the list contents.
        /// </summary>
        private void Filter_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            LoadMainListControlData();
        }

        private void DateRangePicker_DateChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            LoadMainListControlData();
        }

        private void SelectAllCheckBox_Click(object sender, RoutedEventArgs e)
        {
            SelectAllUser(selectAllCheckBox.IsChecked.Value);
        }

        /// <summary>
        /// Sets or clears the tick on every listed user. It does nothing before the control is
        /// loaded.
        /// </summary>
        private void SelectAllUser(bool value)
        {
            if (!IsLoaded)
            {
                return;
            }

            ObservableCollection<User> users = userListView.ItemsSource as ObservableCollection<User>;
            int userCount = users.Count;

            for (int rowIndex = 0; rowIndex < userCount; rowIndex++)
            {
                User user = users[rowIndex];
                user.SelectForAccuralAdjustment = value;
                // Removing and reinserting the same user at the same index raises
                // collection-change notifications, so the ListView rebuilds that row and the
                // checkbox shows the new value. The count is unchanged, so the loop bound stays
                // valid.
                users.RemoveAt(rowIndex);
                users.Insert(rowIndex, user);
            }
        }

        private void ResetYearlyAccrualButton_Click(object sender, RoutedEventArgs e)
        {
            ResetYearlyAccrual();
        }
         
        /// <summary>
        /// Gathers every accrual record of every ticked user, sets each one's YearlyAccrual to 0
        /// and marks it changed, then saves them all in one batch. For example, two ticked users
        /// with three and two accrual records give five records saved.
        /// </summary>
        private void ResetYearlyAccrual()
        {
            // Get all user selected
            List<User> users = GetSelectedUsers();
            List<UserAccrual> accrualResults = new List<UserAccrual>();

            // Loop all the users
            int userCount = users.Count;
            for (int userIndex = 0; userIndex < userCount; userIndex++)
            {
                User user = users[userIndex];

                // Get all accrual by user id
                List<UserAccrual> accrualList = _userAccrualManager.FindAllByUserId(user.Id);

                // Reset all yearly accrual to 0
                int accrualCount = accrualList.Count;
                for (int accrualIndex = 0; accrualIndex < accrualCount; accrualIndex++)
                {
                    UserAccrual accrual = accrualList[accrualIndex];
                    accrual.YearlyAccrual = 0;
                    accrual.IsChanged = true;
                    accrualResults.Add(accrual);
                }
            }

            SaveResetYearlyAccrual(accrualResults);
        }

        /// <summary>
        /// Every Save runs inside one LorraniaTransaction, and Complete is reached only if every
        /// Save returns without throwing. Any exception is shown in an error dialog, and no success
        /// message follows either way.
        /// </summary>
        private void SaveResetYearlyAccrual(List<UserAccrual> accrualResutls)
        {
            if (accrualResutls != null && _userAccrualManager != null)
            {
                try
                {
                    using (LorraniaTransaction tran = new LorraniaTransaction())
                    {
                        int accrualCount = accrualResutls.Count;

                        for (int index = 0; index < accrualCount; index++)
                        {
                            UserAccrual accrual = accrualResutls[index];

                            _userAccrualManager.Save(accrual);
                        }

                        tran.Complete();
                    }
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", new string[] { ex.ToString() }));
                }
            }
        }
    }
}
