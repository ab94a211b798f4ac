/*
 * Drives a WPF maintenance screen for user records. It lists users with optional scope, active and
 * name filters, edits one user's details, human-resource and pay fields, keeps an ID photo, and
 * manages the user's division memberships. The class overrides hooks that the base maintenance
 * control calls, and shares the record through the User property, which wraps WorkingData. The
 * photo is held in _picture and _clearedPicture until SaveData stores or deletes it around the
 * user save. For a stored user, division edits are written through the division manager at once.
 * For a new user they only change User.UserDivisionList. Event handlers check IsProcessing so that
 * selection changes made by the code itself are ignored.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.ComponentModel;
using Microsoft.Win32;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using System.Windows.Documents;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Client.Controls;
using Lorrania.Client.Report;
using Lorrania.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Resources;
using CysaVio;
using Lorrania.Client.Security;
using Lorrania.Maintenance.Report.Design;
using Lorrania.Client.Setup;
using Lorrania.Client.Util;
using Lorrania.Maintenance.UIManager;
using Lorrania.Services.Cache;

namespace Lorrania.Maintenance {
    /// <summary>
    /// Interaction logic for UserMaintenance.xaml
    /// </summary>
    public partial class UserMaintenance : LorraniaMaintenanceWindowUserControl {
        #region Data Member

        /// <summary>
        /// Resolved from ManagerFactory in Initialize. They are null until then, which is why
        /// GetData, SaveData, DeleteData and the division helpers test them for null.
        /// </summary>
        private IPictureManager _pictureManager;
        private IUserManager _userManager;
        private IUserDivisionManager _userDivisionManager;

        /// <summary>
        /// Photo shown in idPhotoImage. It is loaded by PictureFK in SetBinding, or created as a
        /// new Picture in SelectIdPhotoButton_Click. SaveData stores it only when it is new or
        /// flagged as changed.
        /// </summary>
        private Picture _picture;
        /// <summary>
        /// Stored picture the operator cleared. SaveData deletes it only after the user has been
        /// saved without a reference to it, and SetBinding resets it so a pending delete doesn't
        /// carry over to another record.
        /// </summary>
        private Picture _clearedPicture;
        /// <summary>
        /// Extra permissions under module 012, loaded in LoadSecurityPermissions and read in
        /// SetControlsStatus to gate the password button, the SSN fields and the pay-scale panel.
        /// </summary>
        private SecurityGroupModulePermission _changePasswordPermission;

        private SecurityGroupModulePermission _changeSSNPermision;

        private SecurityGroupModulePermission _changeWagesPermission;

        /// <summary>
        /// Division row currently selected in divisionsListView, and the target of EditDivision and
        /// DeleteDivision. It is null when no row is selected.
        /// </summary>
        private UserDivision _userDivision;

        private bool _changedPicture = false;

        #endregion

        #region Property

        /// <summary>
        /// Typed view of WorkingData. The as cast yields null when WorkingData holds anything other
        /// than a User.
        /// </summary>
        private User User {
            get { return this.WorkingData as User; }
            set { this.WorkingData = value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// The record to edit is stored in EditData before InitializeComponent builds the XAML
        /// controls.
        /// </summary>
        public UserMaintenance(User user) {
            this.EditData = user;

            this.InitializeComponent();
        }

        #endregion

        #region Override Method

        /// <summary>
        /// The managers and the module, permission and report codes are assigned before
        /// base.Initialize, so they are already in place when the base logic runs.
        /// </summary>
        public override void Initialize() {
            this._pictureManager = ManagerFactory.GetInstance().GetManager<IPictureManager>();
            this._userManager = ManagerFactory.GetInstance().GetManager<IUserManager>();
            this._userDivisionManager = ManagerFactory.GetInstance().GetManager<IUserDivisionManager>();

            this.MaintenanceModuleCode = "012";
            this.MaintenanceModulePermissionCode = "012001";
            this.ReportGroupCode = "026";

            this.MainListControl = userListListView;

            base.Initialize();
        }

        /// <summary>
        /// All three permissions are looked up for the current user in the current division, then
        /// the base loads the main maintenance permission.
        /// </summary>
        protected override void LoadSecurityPermissions() {
            this._changePasswordPermission = Security.GetPermission(this.UserContext.CurrentUser, this.UserContext.CurrentDivision, "012", "012002");
            this._changeSSNPermision = Security.GetPermission(this.UserContext.CurrentUser, this.UserContext.CurrentDivision, "012", "012003");
            this._changeWagesPermission = Security.GetPermission(this.UserContext.CurrentUser, this.UserContext.CurrentDivision, "012", "012004");

            base.LoadSecurityPermissions();
        }

        /// <summary>
        /// Fills every lookup combo box before the base continues, so the SelectedItem bindings
        /// made later in SetBinding have items to match against.
        /// </summary>
        protected override void LoadControlsData() {
            this.LoadCellComboBoxData();
            this.LoadDepartmentComboBoxData();
            this.LoadEmployeeTypeComboBoxData();
            this.LoadPayrollCycleComboBoxData();
            this.LoadShiftComboBoxData();
            this.LoadSexComboBox();
            this.LoadMaritalStatusComboBox();

            base.LoadControlsData();
        }

        /// <summary>
        /// Each cached-list loader follows the same steps: copy the cached list into the combo box,
        /// sort the items by Name, and display Name. IsProcessing is raised around the work.
        /// </summary>
        private void LoadCellComboBoxData() {
            this.IsProcessing = true;

            GenericUtil<Cell>.LoadComboBoxCachedData(CachedData.CellFromCurrentDivisionList, this.cellComboBox.ComboBox);

            this.cellComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            this.cellComboBox.ComboBox.DisplayMemberPath = "Name";

            this.IsProcessing = false;
        }

        private void LoadDepartmentComboBoxData() {
            this.IsProcessing = true;

            GenericUtil<Department>.LoadComboBoxCachedData(CachedData.DepartmentFromCurrentDivisionList, this.departmentComboBox.ComboBox);

            this.departmentComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            this.departmentComboBox.ComboBox.DisplayMemberPath = "Name";

            this.IsProcessing = false;
        }

        private void LoadEmployeeTypeComboBoxData() {
            this.IsProcessing = true;

            GenericUtil<EmploymentType>.LoadComboBoxCachedData(CachedData.EmploymentTypeList, this.employmentTypeComboBox.ComboBox);

            this.employmentTypeComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            this.employmentTypeComboBox.ComboBox.DisplayMemberPath = "Name";

            this.IsProcessing = false;
        }

        private void LoadPayrollCycleComboBoxData() {
            this.IsProcessing = true;

            GenericUtil<PayrollCycle>.LoadComboBoxCachedData(CachedData.PayrollCycleList, this.payrollCycleComboBox.ComboBox);
            this.payrollCycleComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            this.payrollCycleComboBox.ComboBox.DisplayMemberPath = "Name";

            this.IsProcessing = false;
        }

        private void LoadShiftComboBoxData() {
            this.IsProcessing = true;

            GenericUtil<Shift>.LoadComboBoxCachedData(CachedData.ShiftList, this.shiftComboBox.ComboBox);

            this.shiftComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            this.shiftComboBox.ComboBox.DisplayMemberPath = "Name";

            this.IsProcessing = false;
        }

        /// <summary>
        /// SetBinding binds SelectedIndex rather than SelectedItem, so an entry's position in this
        /// array is what ties the box to the stored Sex value.
        /// </summary>
        private void LoadSexComboBox() {
            this.sexComboBox.ItemsSource = Enum.GetValues(typeof(Sex));
        }

        /// <summary>
        /// Bound by SelectedIndex in SetBinding, the same way as the sex combo box.
        /// </summary>
        private void LoadMaritalStatusComboBox() {
            this.maritalStatusComboBox.ItemsSource = Enum.GetValues(typeof(MaritalStatus));
        }

        /// <summary>
        /// Rebuilds the main list from the cached user lists, either all users or those of the
        /// current division, and filters it by the active flag and by name. Nothing is done until
        /// both the manager and the list control exist.
        /// </summary>
        protected override void LoadMainListControlData() {
            if(this._userManager != null && this.MainListControl != null) {
                this.IsProcessing = true;

                ObservableCollection<User> userList = new ObservableCollection<User>();
                // IsChecked is a nullable bool, so comparing with true treats an indeterminate
                // state as unchecked and picks the division list.
                if(this.showAllUsersRadioButton.IsChecked == true) {
                    userList = CachedData.UserList;
                } else {
                    userList = CachedData.UserFromCurrentDivisionList;
                }

                bool activeUserOnly = this.showActiveUserCheckBox.IsChecked == true;

                String firstNameFilter = this.FirstNameFilterTextBox.Text.Trim();
                String lastNameFilter = this.LastNameFilterTextBox.Text.Trim();

                // A blank filter becomes null, which means no filtering. Other filters are
                // lower-cased so the match ignores case.
                firstNameFilter = String.IsNullOrEmpty(firstNameFilter) ? null : firstNameFilter.ToLower();
                lastNameFilter = String.IsNullOrEmpty(lastNameFilter) ? null : lastNameFilter.ToLower();

                // ItemsSource receives a deferred LINQ query, so the predicate runs whenever the
                // list view enumerates it. For example, with first-name filter "an", users "Dana"
                // and "ANNE" pass and "Bob" does not.
                this.userListListView.ItemsSource = userList.Where(user => {
                    if(activeUserOnly) {
                        // Enabled is nullable. With the active-only box checked, both false and
                        // null exclude the user.
                        if(user.Enabled != true) {
                            return false;
                        }
                    }

                    // A user whose FirstName is null is never excluded by the first-name filter.
                    // The last-name check below treats a null LastName the same way.
                    if(firstNameFilter != null && user.FirstName != null && !user.FirstName.ToLower().Contains(firstNameFilter)) {
                        return false;
                    }

                    if(lastNameFilter != null && user.LastName != null && !user.LastName.ToLower().Contains(lastNameFilter)) {
                        return false;
                    }

                    return true;
                });

                this.IsProcessing = false;

                base.LoadMainListControlData();
            }
        }

        /// <summary>
        /// Builds three read-only columns for the main list: first name, last name and an Enabled
        /// check column. AllowsColumnReorder lets the operator drag them.
        /// </summary>
        protected override void SetupMainListControl() {
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            GridViewColumn column = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "FirstName"), TextAlignment.Center, "FirstName", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(0, column);

            column = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "LastName"), TextAlignment.Center, "LastName", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(1, column);

            column = Setup.AddListViewBooleanColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Enabled"), TextAlignment.Center, "Enabled", null, null, double.NaN);
            gridView.Columns.Insert(2, column);

            this.userListListView.View = gridView;
        }

        /// <summary>
        /// Defaults for a new user: enabled, with the account, lock, credential, planner and
        /// supervisor flags all false. The organization is the cached one matching the current
        /// division's organization, or null if none is cached.
        /// </summary>
        protected override void CreateData() {
            this.User = new User();

            this.User.AccountExpired = false;
            this.User.AccountLocked = false;

            this.User.Enabled = true;
            this.User.EnableEmployeeToWorkOnMultipleJobs = false;

            this.User.CredentialsExpired = false;

            this.User.Planner = false;
            this.User.Supervisor = false;

            this.User.Organization = CachedData.OrganizationList.Where(o => o.Id == this.UserContext.CurrentDivision.Organization.Id).FirstOrDefault();

        }

        /// <summary>
        /// Binding paths are resolved against the bound record. Hired and termination dates are not
        /// bound. They are pushed into the pickers here and copied back by the two *_Changed
        /// handlers.
        /// </summary>
        protected override void SetBinding() {
            this.codeTextBox.TextBox.SetBinding(TextBox.TextProperty, "Code");
            this.firstNameTextBox.TextBox.SetBinding(TextBox.TextProperty, "FirstName");
            this.lastNameTextBox.TextBox.SetBinding(TextBox.TextProperty, "LastName");

            this.titleTextBox.SetBinding(TextBox.TextProperty, "Title");

            this.phone1TextBox.SetBinding(TextBox.TextProperty, "Phone1");
            this.phone2TextBox.SetBinding(TextBox.TextProperty, "Phone2");

            this.fax1TextBox.SetBinding(TextBox.TextProperty, "Fax1");
            this.fax2TextBox.SetBinding(TextBox.TextProperty, "Fax2");

            this.emailTextBox.SetBinding(TextBox.TextProperty, "Email");
            this.emailAltTextBox.SetBinding(TextBox.TextProperty, "EmailAlt");

            this.cell1TextBox.SetBinding(TextBox.TextProperty, "Cell1");
            this.cell2TextBox.SetBinding(TextBox.TextProperty, "Cell2");

            this.departmentComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "Department");

            this.supervisorCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Supervisor");

            this.enabledCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Enabled");

            this.accountExpiredCheckBox.SetBinding(CheckBox.IsCheckedProperty, "AccountExpired");
            this.accountLockedCheckBox.SetBinding(CheckBox.IsCheckedProperty, "AccountLocked");
            this.credentialsExpiredCheckBox.SetBinding(CheckBox.IsCheckedProperty, "CredentialsExpired");

            this.cellComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "Cell");

            this.plannerCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Planner");

            this.enableEmployeeToWorkOnMultipleJobsCheckBox.SetBinding(CheckBox.IsCheckedProperty, "EnableEmployeeToWorkOnMultipleJobs");

            // for human resource information
            this.middleNameTextBox.SetBinding(TextBox.TextProperty, "MiddleName");
            this.dobDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "DateOfBirth");
            this.sexComboBox.SetBinding(ComboBox.SelectedIndexProperty, "Sex");
            this.maritalStatusComboBox.SetBinding(ComboBox.SelectedIndexProperty, "MaritalStatus");
            this.ssnTextBox.SetBinding(TextBox.TextProperty, "SSN");
            this.formerNameTextBox.SetBinding(TextBox.TextProperty, "FormerName");
            this.marriageDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "MarriageDate");
            this.spouseNameTextBox.SetBinding(TextBox.TextProperty, "SpouseName");
            this.spouseDOBDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "SpouseDateOfBirth");
            this.spouseSSNTextBox.SetBinding(TextBox.TextProperty, "SpouseSSN");

            // for id photo
            this._clearedPicture = null;
            // When PictureFK points to no stored picture, FindById's result (null) is kept in
            // _picture and the image is blanked. A later save then leaves PictureFK as it is.
            if(this.User != null && this.User.PictureFK != null) {
                this._picture = this._pictureManager.FindById(this.User.PictureFK.Value);
                if(this._picture != null) {
                    // The stored bytes are turned into an image source for display.
                    // SelectIdPhotoButton_Click does the reverse when a new file is chosen.
                    this.idPhotoImage.Source = Util.GetImageFromBinary(this._picture.Photo);
                } else {
                    this.idPhotoImage.Source = null;
                }
            } else {
                this._picture = null;
                this.idPhotoImage.Source = null;
            }

            this.payrollCycleComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "PayrollCycle");
            this.employmentTypeComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "EmploymentType");
            this.shiftComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "Shift");
            this.salaryCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Salary");
            this.overheadTextBox.SetBinding(TextBox.TextProperty, "Overhead");
            this.overtimeWageTextBox.SetBinding(TextBox.TextProperty, "OvertimeWage");
            this.wageTextBox.SetBinding(TextBox.TextProperty, "Wage");
            // Assigned directly rather than bound. HiredDateDatePicker_Changed and
            // TerminationDateDatePicker_Changed write picker edits back to User.
            this.hiredDateDatePicker.DatePicker.Value = this.User.HiredDate;
            this.terminationDateDatePicker.DatePicker.Value = this.User.TerminationDate;

            // Shows the record's Id as its kiosk identifier. For a new, unsaved user it shows
            // whatever Id the new object holds.
            this.kioskIdLabel.Content = "Kiosk ID: " + this.User.Id;

            this.employmentTypeComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "EmploymentType");
        }

        /// <summary>
        /// The division selection is cleared while IsProcessing is true, so
        /// DivisionsListView_SelectionChanged ignores it. The details tab is then brought forward
        /// and the code box focused for entry.
        /// </summary>
        protected override void SetupControlsForCreateNew() {
            this.IsProcessing = true;

            this.divisionsListView.SelectedIndex = -1;

            this._userDivision = null;

            this.IsProcessing = false;

            if(!this.detailsInformationTabItem.IsSelected) {
                this.detailsInformationTabItem.IsSelected = true;
            }

            this.codeTextBox.Focus();

            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// Closes the window when the maintenance permission lacks access. Otherwise, new records
        /// enable fields by AddPrivilege and existing records by ModifyPrivilege. The
        /// human-resource tab is hidden for new records. For existing records it is visible only
        /// for certain UserContext.Project values.
        /// </summary>
        protected override void SetControlsStatus() {
            if(this.MaintenancePermission.AccessPrivilege != true) {
                this.CloseWindow();
                return;
            }

            // newly created data
            if(this.IsNew) {
                this.humanResourceTabItem.Visibility = Visibility.Hidden;
                // A user that has not been saved yet cannot have its password changed.
                this.changePasswordButton.IsEnabled = false;
                this.codeTextBox.IsEnabled = this.MaintenancePermission.AddPrivilege == true;
                this.firstNameTextBox.IsEnabled = this.MaintenancePermission.AddPrivilege == true;
                this.lastNameTextBox.IsEnabled = this.MaintenancePermission.AddPrivilege == true;
                this.titleTextBox.IsEnabled = this.MaintenancePermission.AddPrivilege == true;
                this.phone1TextBox.IsEnabled = this.MaintenancePermission.AddPrivilege == true;
                this.phone2TextBox.IsEnabled = this.MaintenancePermission.AddPrivilege == true;
                this.fax1TextBox.IsEnabled = this.MaintenancePermission.AddPrivilege == true;
                this.fax2TextBox.IsEnabled = this.MaintenancePermission.AddPrivilege == true;
                this.emailTextBox.IsEnabled = this.MaintenancePermission.AddPrivilege == true;
                this.emailAltTextBox.IsEnabled = this.MaintenancePermission.AddPrivilege == true;
                this.cell1TextBox.IsEnabled = this.MaintenancePermission.AddPrivilege == true;
                this.cell2TextBox.IsEnabled = this.MaintenancePermission.AddPrivilege == true;
                this.cellComboBox.IsEnabled = this.MaintenancePermission.AddPrivilege == true;
                this.departmentComboBox.IsEnabled = this.MaintenancePermission.AddPrivilege == true;
                this.enabledCheckBox.IsEnabled = this.MaintenancePermission.AddPrivilege == true;
                this.accountExpiredCheckBox.IsEnabled = this.MaintenancePermission.AddPrivilege == true;
                this.accountLockedCheckBox.IsEnabled = this.MaintenancePermission.AddPrivilege == true;
                this.credentialsExpiredCheckBox.IsEnabled = this.MaintenancePermission.AddPrivilege == true;
                this.plannerCheckBox.IsEnabled = this.MaintenancePermission.AddPrivilege == true;
                this.enableEmployeeToWorkOnMultipleJobsCheckBox.IsEnabled = this.MaintenancePermission.AddPrivilege == true;
                this.idPhotoImage.IsEnabled = this.MaintenancePermission.AddPrivilege == true;
                this.selectIdPhotoButton.IsEnabled = this.MaintenancePermission.AddPrivilege == true;
                this.clearIdPhotoButton.IsEnabled = this.MaintenancePermission.AddPrivilege == true;
            }

            // open exist data
            else {
                if(this.UserContext.Project == 1 || this.UserContext.Project == 8) {
                    this.humanResourceTabItem.Visibility = Visibility.Visible;

                } else {
                    this.humanResourceTabItem.Visibility = Visibility.Hidden;
                }

                // For stored users, the change-password button depends on its own permission
                // rather than on ModifyPrivilege.
                this.changePasswordButton.IsEnabled = this._changePasswordPermission.AccessPrivilege == true;
                this.codeTextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
                this.firstNameTextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
                this.lastNameTextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
                this.titleTextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
                this.phone1TextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
                this.phone2TextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
                this.fax1TextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
                this.fax2TextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
                this.emailTextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
                this.emailAltTextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
                this.cell1TextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
                this.cell2TextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
                this.cellComboBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
                this.departmentComboBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
                this.enabledCheckBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
                this.accountExpiredCheckBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
                this.accountLockedCheckBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
                this.credentialsExpiredCheckBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
                this.plannerCheckBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
                this.enableEmployeeToWorkOnMultipleJobsCheckBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
                this.idPhotoImage.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
                this.selectIdPhotoButton.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
                this.clearIdPhotoButton.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
            }

            // Exactly one of the pay-scale panel and its insufficient-privilege label is visible,
            // depending on the wages permission.
            bool permissionChangeWages = this._changeWagesPermission.AccessPrivilege == true;
            this.PayScaleInsufficientPrivilegeLabel.Visibility = permissionChangeWages ? Visibility.Hidden : Visibility.Visible;
            this.PayScalePanel.Visibility = permissionChangeWages ? Visibility.Visible : Visibility.Hidden;

            // Without the SSN permission, both SSN boxes are hidden rather than disabled, and a
            // label is shown in each place.
            bool permissionChangeSSN = this._changeSSNPermision.AccessPrivilege == true;
            this.ssnTextBox.Visibility = permissionChangeSSN ? Visibility.Visible : Visibility.Hidden;
            this.spouseSSNTextBox.Visibility = permissionChangeSSN ? Visibility.Visible : Visibility.Hidden;
            this.sSNInsufficientPrivilegeLabel.Visibility = permissionChangeSSN ? Visibility.Hidden : Visibility.Visible;
            this.spouseSSNPrivilegeLabel.Visibility = permissionChangeSSN ? Visibility.Hidden : Visibility.Visible;
        }

        /// <summary>
        /// Save and Reset are enabled only while IsEdit is set, then by AddPrivilege for new
        /// records or ModifyPrivilege for stored ones. New records can't be deleted or start
        /// another new record. The division buttons are set only for stored records. Edit and
        /// delete also need a selected row.
        /// </summary>
        protected override void SetMainButtonsStatus() {
            if(this.IsNew) {
                this.newButton.IsEnabled = false;
                if(!this.IsEdit) {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                } else {
                    this.saveButton.IsEnabled = this.MaintenancePermission.AddPrivilege == true;
                    this.resetButton.IsEnabled = this.MaintenancePermission.AddPrivilege == true;
                }
                this.deleteButton.IsEnabled = false;
            } else {
                this.newButton.IsEnabled = this.MaintenancePermission.AddPrivilege == true;

                if(!this.IsEdit) {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                } else {
                    this.saveButton.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
                    this.resetButton.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
                }

                this.deleteButton.IsEnabled = this.MaintenancePermission.DeletePrivilege == true;

                this.addDivisionButton.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
                if(this.divisionsListView.SelectedIndex >= 0) {
                    this.editDivisionButton.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
                    this.deleteDivisionButton.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
                } else {
                    this.editDivisionButton.IsEnabled = false;
                    this.deleteDivisionButton.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, which shows a warning, focuses the
        /// offending control and returns false. The order is email format, numeric code, blank
        /// code, duplicate code, first name, last name, and at least one division.
        /// </summary>
        protected override bool ValidateSaveData() {
            // An empty email box is allowed. Only non-empty text must pass
            // StringUtility.ValidEmailAddress.
            if(this.emailTextBox.Text.Length > 0 && !StringUtility.ValidEmailAddress(this.emailTextBox.Text)) {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "InvalidEmailValidationDialogMessage"));
                this.emailTextBox.Focus();
                return false;
            }

            // The parsed value is discarded. The call only tests that the code parses as a
            // decimal, so "00123" passes and "12a" fails. An empty code also throws
            // FormatException here and gets the numeric-code message.
            try {
                Convert.ToDecimal(this.codeTextBox.Text);
            } catch(FormatException) {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "CodeNumberValidationDialogMessage"));
                this.codeTextBox.Focus();
                return false;
            }

            if(this.codeTextBox.Text == string.Empty) {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "CodeBlankValidationDialogMessage"));
                this.codeTextBox.Focus();
                return false;
            }

            // Duplicates are found by exact string match in the cached list of all users. "0123"
            // and "123" count as different codes. A match with the same Id is the record being
            // edited and is accepted.
            User checkUser = CachedData.UserList.Where(u => u.Code == this.codeTextBox.Text).FirstOrDefault();
            if(checkUser != null && checkUser.Code == this.codeTextBox.Text) {
                if(this.User.Id != checkUser.Id) {
                    Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("UserMaintenance", "DuplicateUserCodeDialogMessage"));
                    this.codeTextBox.Focus();
                    return false;
                }
            }

            if(this.firstNameTextBox.Text == string.Empty) {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "FirstNameBlankValidationDialogMessage"));
                this.firstNameTextBox.Focus();
                return false;
            }

            if(this.lastNameTextBox.Text == string.Empty) {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "LastNameBlankValidationDialogMessage"));
                this.lastNameTextBox.Focus();
                return false;
            }

            // A user must belong to at least one division before saving. For new users this list
            // is built in memory by AddDivision.
            if(this.User.UserDivisionList.Count == 0) {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("UserMaintenance", "NoDivisionSelectedDialogMessage"));
                this.divisionsInformationTabItem.Focus();
                return false;
            }


            return true;
        }

        /// <summary>
        /// Reloads a fresh copy of the selected user from the manager by Id instead of editing the
        /// list instance. It returns null when the argument isn't a User or the manager isn't set.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData) {
            BusinessEntityBase data = null;

            User user = existData as User;

            if(user != null && this._userManager != null) {
                data = this._userManager.FindById(user.Id);
            }

            return data;
        }

        /// <summary>
        /// Nullable flags read from storage are set to false, so the bound check boxes show a
        /// definite state and a later save writes false instead of null.
        /// </summary>
        protected override void CorrectOpenData() {
            if(this.User.Supervisor == null) {
                this.User.Supervisor = false;
            }

            if(this.User.Enabled == null) {
                this.User.Enabled = false;
            }

            if(this.User.AccountExpired == null) {
                this.User.AccountExpired = false;
            }

            if(this.User.AccountLocked == null) {
                this.User.AccountLocked = false;
            }

            if(this.User.CredentialsExpired == null) {
                this.User.CredentialsExpired = false;
            }

            if(this.User.ShowInTimeKeeper == null) {
                this.User.ShowInTimeKeeper = false;
            }

            if(this.User.Salary == null) {
                this.User.Salary = false;
            }
        }

        /// <summary>
        /// Selects the division-users radio button while IsProcessing is true, so Filter_Changed
        /// returns without reloading the list. It then prepares an empty division list for the new
        /// user.
        /// </summary>
        protected override void LoadControlsDataForCreateNew() {
            this.IsProcessing = true;
            this.showDivisionUsersRadioButton.IsChecked = true;
            this.LoadDivisionsListViewData();
            this.IsProcessing = true;
        }

        /// <summary>
        /// For a stored user this reloads UserDivisionList from the division manager.
        /// </summary>
        protected override void LoadControlsDataForOpenExist() {
            this.LoadDivisionsListViewData();
        }

        /// <summary>
        /// Preselects the first division row, if any, with IsProcessing raised so the selection
        /// handler stays quiet. _userDivision is set directly to match.
        /// </summary>
        protected override void SetupControlsForOpenExist() {
            this.IsProcessing = true;

            int index = -1;
            if(this.divisionsListView.Items.Count > 0) {
                index = 0;
            }
            this.divisionsListView.SelectedIndex = index;
            if(index != -1) {
                this._userDivision = this.divisionsListView.Items.GetItemAt(index) as UserDivision;
            } else {
                this._userDivision = null;
            }

            this.IsProcessing = false;

            this.codeTextBox.Focus();

            base.SetupControlsForOpenExist();
        }

        protected override void CorrectSaveData() {
            base.CorrectSaveData();
        }

        /// <summary>
        /// Saves in three steps: a new or changed picture first, then the user, then the deletion
        /// of a cleared picture. Any exception shows the error text, lowers IsProcessing and
        /// returns false. IsEdit is cleared only on success.
        /// </summary>
        protected override bool SaveData() {
            if(this.User != null && this._userManager != null) {
                this.IsProcessing = true;

                try {
                    // Save Picture if neccessary
                    if(this._picture != null) {
                        if(this._picture.IsNew || this._picture.IsChanged) {
                            this._pictureManager.Save(this._picture);
                            // The picture is reloaded after saving so its stored Id can be written
                            // to User.PictureFK. IsChanged makes the user save carry the new key.
                            this._picture = this._pictureManager.FindById(this._picture.Id);
                            this.User.PictureFK = this._picture.Id;
                            this.User.IsChanged = true;
                        }
                    }

                    // Save User
                    this._userManager.Save(this.User);

                    // Delete the cleared picture once the saved user no longer refers to it
                    if(this._clearedPicture != null) {
                        this._pictureManager.Delete(this._clearedPicture);
                        this._clearedPicture = null;
                    }

                    this.IsEdit = false;
                } catch(Exception e) {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", e.ToString()));

                    this.IsProcessing = false;

                    return false;
                }

                this.IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Refreshes every cached user list the change can affect, so the main list and other
        /// screens reading CachedData see the saved values.
        /// </summary>
        protected override void EndSaveData() {
            CachedData.LoadUserList();
            CachedData.LoadUserFromCurrentDivisionList();
            CachedData.LoadActiveUsersList();
            CachedData.LoadSupervisorUserFromCurrentDivisionList();

            base.EndSaveData();
        }

        /// <summary>
        /// The user whose Id is 1 can never be deleted from this screen. An error is shown instead.
        /// </summary>
        protected override bool ValidateDeleteData() {
            if(this.User.Id == 1) {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("UserMaintenance", "UnableDeleteAdminAccountErrorDialogMessage"));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Deletes through the user manager. A failure shows the exception text and returns false,
        /// leaving IsEdit unchanged.
        /// </summary>
        protected override bool DeleteData() {
            if(this.User != null && this._userManager != null) {
                this.IsProcessing = true;

                try {
                    this._userManager.Delete(this.User);
                    this.IsEdit = false;
                } catch(Exception e) {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", e.ToString()));
                    this.IsProcessing = false;
                    return false;
                }

                this.IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Same cache refresh as EndSaveData, so the deleted user drops out of the cached lists.
        /// </summary>
        protected override void EndDeleteData() {
            CachedData.LoadUserList();
            CachedData.LoadUserFromCurrentDivisionList();

            CachedData.LoadActiveUsersList();
            CachedData.LoadSupervisorUserFromCurrentDivisionList();

            base.EndDeleteData();
        }

        /// <summary>
        /// The date pickers are not data-bound, so this copies the value into User and flags the
        /// record as edited.
        /// </summary>
        private void HiredDateDatePicker_Changed(object sender, RoutedPropertyChangedEventArgs<object> e) {
            this.User.HiredDate = this.hiredDateDatePicker.DatePicker.Value;

            this.ChangeEditStatus();
        }

        private void TerminationDateDatePicker_Changed(object sender, RoutedPropertyChangedEventArgs<object> e) {
            this.User.TerminationDate = this.terminationDateDatePicker.DatePicker.Value;

            this.ChangeEditStatus();
        }

        /// <summary>
        /// Opens the password dialog for this user. SetControlsStatus enables the button only for
        /// stored users who have the change-password permission.
        /// </summary>
        private void ChangePasswordButton_Click(object sender, RoutedEventArgs e) {
            Lorrania.Client.UIManager.UIManager.ShowChangePasswordDialog(this.User);
        }

        /// <summary>
        /// Loads an image chosen by the operator into the preview and stores its bytes in _picture.
        /// An existing Picture object is reused, so a stored picture is updated in place and marked
        /// IsChanged, while a new one is saved because IsNew is set.
        /// </summary>
        private void SelectIdPhotoButton_Click(object sender, RoutedEventArgs e) {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Image Files (*.JPG;*.BMP;*.GIF)|*.JPG;*.BMP;*.GIF|All Files (*.*)|*.*";
            openFileDialog.CheckFileExists = true;
            bool? result = openFileDialog.ShowDialog();
            if(result == true) {
                if(this._picture == null) {
                    this._picture = new Picture();
                }

                this.idPhotoImage.Source = Util.GetImageFromFile(openFileDialog.FileName);
                this._picture.Photo = Util.GetBinaryFromImageSource(this.idPhotoImage.Source);
                if(!this._picture.IsNew) {
                    this._picture.IsChanged = true;
                }

                this._changedPicture = true;
                this.ChangeEditStatus();
            }
        }

        /// <summary>
        /// Does nothing when there is no picture. After confirmation, a stored picture is
        /// remembered in _clearedPicture for deletion after the next save, while an unsaved one is
        /// simply dropped. PictureFK is nulled so the saved user no longer refers to it.
        /// </summary>
        private void ClearIdPhotoButton_Click(object sender, RoutedEventArgs e) {
            if(this._picture == null) {
                return;
            }

            if(Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "RemovePictureConfirmationDialogMessage"))) {
                if(!this._picture.IsNew) {
                    this._clearedPicture = this._picture;
                }

                this._picture = null;
                this.User.PictureFK = null;

                this.ChangeEditStatus();

                this.idPhotoImage.Source = null;
            }
        }

        #endregion

        #region Division

        /// <summary>
        /// Rebinds the division grid. ItemsSource is cleared first, then a stored user's
        /// memberships are reloaded from the division manager, replacing UserDivisionList. The list
        /// is created empty if still null, so later code can always add to it.
        /// </summary>
        private void LoadDivisionsListViewData() {
            this.IsProcessing = true;

            this.divisionsListView.ItemsSource = null;

            if(this.User == null) {
                return;
            }

            if(!this.User.IsNew && this._userDivisionManager != null) {
                List<UserDivision> userDivisionList = this._userDivisionManager.FindByUserId(this.User.Id);
                if(userDivisionList != null) {
                    this.User.UserDivisionList = new ObservableCollection<UserDivision>(userDivisionList);
                }
            }

            if(this.User.UserDivisionList == null) {
                this.User.UserDivisionList = new ObservableCollection<UserDivision>();
            }

            this.divisionsListView.ItemsSource = this.User.UserDivisionList;

            this.SetupDivisionsListView();

            this.IsProcessing = false;
        }

        /// <summary>
        /// Four read-only columns. Nested paths such as Division.Name read through the related
        /// objects of each UserDivision.
        /// </summary>
        private void SetupDivisionsListView() {
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            GridViewColumn column = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Division"), TextAlignment.Center, "Division.Name", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(0, column);

            column = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "SecurityGroup"), TextAlignment.Center, "SecurityGroup.Name", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(1, column);

            column = Setup.AddListViewBooleanColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Default"), TextAlignment.Center, "IsDefault", null, null, double.NaN);
            gridView.Columns.Insert(2, column);

            column = Setup.AddListViewBooleanColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Enabled"), TextAlignment.Center, "Enabled", null, null, double.NaN);
            gridView.Columns.Insert(3, column);

            this.divisionsListView.View = gridView;
        }

        /// <summary>
        /// Selection changes made by the code itself run under IsProcessing and are skipped.
        /// Operator selections update _userDivision and the division buttons.
        /// </summary>
        private void DivisionsListView_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            if(this.IsProcessing) {
                return;
            }

            this._userDivision = divisionsListView.SelectedItem as UserDivision;

            this.SetMainButtonsStatus();
        }

        private void DivisionsListView_MouseDoubleClick(object sender, MouseButtonEventArgs e) {
            this.EditDivision();
        }

        /// <summary>
        /// The dialog returns an edited UserDivision, or null when cancelled. A stored user's
        /// change is saved at once and replaced by the reloaded copy. For a new user only the
        /// in-memory list changes and the record is marked edited. The cached division users are
        /// then refreshed and the grid reloaded.
        /// </summary>
        private void EditDivision() {
            if(this._userDivision != null) {
                UserDivision userDivision = Lorrania.Maintenance.UIManager.UIManager.ShowUserDivisionMaintenanceDialog(this._userDivision);

                if(userDivision != null) {
                    this.CorrectSaveUserDivisionData(ref userDivision);

                    // If the immediate save fails, the method returns before touching the list, so
                    // the grid still shows the old row.
                    if(!this.User.IsNew && !this.SaveUserDivisionData(ref userDivision)) {
                        return;
                    }

                    this.IsProcessing = true;

                    this.User.ReplaceUserDivision(this._userDivision, userDivision);

                    this.divisionsListView.SelectedItem = userDivision;
                    this._userDivision = userDivision;

                    this.IsProcessing = false;

                    if(this.User.IsNew) {
                        this.ChangeEditStatus();
                    } else {
                        this.SetMainButtonsStatus();
                    }

                    CachedData.LoadUserFromCurrentDivisionList();

                    this.LoadDivisionsListViewData();
                }
            }
        }

        /// <summary>
        /// Fills a missing User on the division row with the cached copy matching this user's Id. A
        /// new user isn't in the cache yet, which is why AddDivision assigns this.User directly for
        /// new records.
        /// </summary>
        private void CorrectSaveUserDivisionData(ref UserDivision userDivision) {
            this.IsProcessing = true;

            if(userDivision.User == null) {
                userDivision.User = CachedData.UserList.Where(user1 => user1.Id == this.User.Id).FirstOrDefault();
            }

            this.IsProcessing = false;
        }

        /// <summary>
        /// Saves one division row and, through ref, hands the caller the reloaded copy with its
        /// stored Id. On an exception it shows the error and returns false. It returns true without
        /// saving when the row or the manager is null.
        /// </summary>
        private bool SaveUserDivisionData(ref UserDivision userDivision) {
            if(userDivision != null && this._userDivisionManager != null) {
                this.IsProcessing = true;

                try {
                    this._userDivisionManager.Save(userDivision);
                    userDivision = this._userDivisionManager.FindById(userDivision.Id);
                } catch(Exception e) {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveUserDivisionErrorDialogMessage", e.ToString()));

                    this.IsProcessing = false;

                    return false;
                }

                this.IsProcessing = false;
            }

            return true;
        }

        private void AddDivisionButton_Click(object sender, RoutedEventArgs e) {
            this.AddDivision();
        }

        /// <summary>
        /// Opens the division dialog with no row to create one. Stored users get the row saved
        /// immediately, while new users keep it in memory until SaveData. The added row becomes the
        /// selection and the grid is reloaded.
        /// </summary>
        private void AddDivision() {
            UserDivision userDivision = Lorrania.Maintenance.UIManager.UIManager.ShowUserDivisionMaintenanceDialog(null);

            if(userDivision != null) {
                if(!this.User.IsNew) {
                    this.CorrectSaveUserDivisionData(ref userDivision);
                } else {
                    userDivision.User = this.User;
                }

                if(!this.User.IsNew && !this.SaveUserDivisionData(ref userDivision)) {
                    return;
                }

                this.IsProcessing = true;

                this.User.AddUserDivision(userDivision);
                this.divisionsListView.SelectedItem = userDivision;
                this._userDivision = userDivision;

                this.IsProcessing = false;

                if(this.User.IsNew) {
                    this.ChangeEditStatus();
                } else {
                    this.SetMainButtonsStatus();
                }

                CachedData.LoadUserFromCurrentDivisionList();

                this.LoadDivisionsListViewData();
            }
        }

        private void EditDivisionButton_Click(object sender, RoutedEventArgs e) {
            this.EditDivision();
        }

        private void DeleteDivisionButton_Click(object sender, RoutedEventArgs e) {
            this.DeleteDivision();
        }

        /// <summary>
        /// Runs only with a selected row, the operator's confirmation and passing validation. For a
        /// stored user the row is deleted from storage first, and the list is left unchanged if
        /// that fails. The row's index is taken before removal.
        /// </summary>
        private void DeleteDivision() {
            if(this._userDivision != null && this.ConfirmDeleteDivision() && this.ValidateDeleteUserDivisionData()) {
                int index = this.divisionsListView.Items.IndexOf(this._userDivision);

                if(!this.User.IsNew && !this.DeleteUserDivisionData()) {
                    return;
                }

                this.IsProcessing = true;

                this.User.DeleteUserDivision(this._userDivision);

                // Picks the row just above the removed one, or the first row. For example,
                // removing index 2 of 3 selects index 1, removing index 0 of 3 keeps index 0 (the
                // former second row), and removing the only row selects nothing.
                if(this.divisionsListView.Items.Count > 0) {
                    if(index > 0) {
                        index--;
                    }
                } else {
                    index = -1;
                }

                UserDivision userDivision = null;
                if(index >= 0) {
                    userDivision = this.divisionsListView.Items.GetItemAt(index) as UserDivision;
                }
                this.divisionsListView.SelectedItem = userDivision;
                this._userDivision = userDivision;

                this.IsProcessing = false;

                if(this.User.IsNew) {
                    this.ChangeEditStatus();
                } else {
                    this.SetMainButtonsStatus();
                }

                CachedData.LoadUserFromCurrentDivisionList();
            }
        }

        /// <summary>
        /// Asks the operator to confirm and returns their answer. DeleteDivision stops on false.
        /// </summary>
        private bool ConfirmDeleteDivision() {
            return Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("UserMaintenance", "DeleteUserDivisionConfirmationDialogMessage"));
        }

        private bool ValidateDeleteUserDivisionData() {
            return true;
        }

        /// <summary>
        /// Deletes the selected row through the division manager. On an exception it shows the
        /// error and returns false, so DeleteDivision leaves the list alone.
        /// </summary>
        private bool DeleteUserDivisionData() {
            if(this._userDivision != null && this._userDivisionManager != null) {
                this.IsProcessing = true;

                try {
                    this._userDivisionManager.Delete(this._userDivision);
                } catch(Exception e) {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("UserMaintenance", "UnableDeleteUserDivisionErrorDialogMessage", e.ToString()));

                    this.IsProcessing = false;

                    return false;
                }

                this.IsProcessing = false;
            }

            return true;
        }

        #endregion

        #region Report

        /// <summary>
        /// Maps the report type code of the chosen report to a report class. Any other code, or a
        /// missing division or report, yields null.
        /// </summary>
        protected override LorraniaReport CreateReport(ReportDivision reportDivision) {
            LorraniaReport report = null;

            if(reportDivision != null) {
                Lorrania.BusinessObjects.Report rpt = reportDivision.Report;
                if(rpt != null) {
                    ReportType reportType = rpt.ReportType;
                    String reportTypeCode = reportType.Code;
                    switch(reportTypeCode) {
                        case "026001":
                            report = new UsersReport();
                            break;
                        default:
                            break;
                    }
                }
            }

            return report;
        }

        /// <summary>
        /// The report receives the full cached user list, not the filtered rows shown in the main
        /// list.
        /// </summary>
        protected override Object LoadReportData() {
            return CachedData.UserList;
        }

        #endregion

        /// <summary>
        /// Shared handler for the filter controls. Changes made while IsProcessing is true are
        /// ignored. Any other change rebuilds the filtered main list.
        /// </summary>
        private void Filter_Changed(object sender, RoutedEventArgs e) {
            if(this.IsProcessing) {
                return;
            }

            this.LoadMainListControlData();
        }
    }
}
