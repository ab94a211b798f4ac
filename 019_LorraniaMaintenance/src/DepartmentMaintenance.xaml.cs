/*
 * Provides the department maintenance screen: a list of the current division's departments, a
 * detail form for code, name, leader and comment, and a tab listing the department's employees.
 * The overrides plug into the base maintenance window's life cycle. Creating a record ties it to
 * the current division, opening one reloads it by Id and then loads its employees, and saving or
 * deleting goes through the department manager and then refreshes the cached department lists.
 * Access, add, modify and delete privileges decide which fields and buttons are enabled, and a
 * missing privilege value counts as denied.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Maintenance.Report.Design;
using Lorrania.BusinessObjects;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Maintenance
{
    /// <summary>
    /// Interaction logic for DepartmentMaintenance.xaml
    /// </summary>
    public partial class DepartmentMaintenance : LorraniaMaintenanceWindowUserControl
    {
        #region Private Members...
        /// <summary>
        /// Obtained in Initialize; the null checks in later methods skip work if the factory
        /// returned no manager.
        /// </summary>
        private IDepartmentManager _departmentManager;
        private IUserManager _userManager;

        /// <summary>
        /// Employee chosen when an existing department is opened: the first row of the employees
        /// list, or null when it has none.
        /// </summary>
        private User _user;
        #endregion

        #region Private Properties...
        /// <summary>
        /// Typed view of the base WorkingData; it reads as null whenever WorkingData holds
        /// something other than a Department.
        /// </summary>
        private Department Department
        {
            get
            {
                return this.WorkingData as Department;
            }
            set
            {
                this.WorkingData = value;
            }
        }
        #endregion
        #region Constructor...

        public DepartmentMaintenance()
        {
            InitializeComponent();
        }
        #endregion


        #region Override Methods...

        public override void Initialize()
        {
            // Managers...
            _departmentManager = ManagerFactory.GetInstance().GetManager<IDepartmentManager>();
            // Used only to load the employees of an opened department.
            _userManager = ManagerFactory.GetInstance().GetManager<IUserManager>();

            // Base...
            this.MaintenanceModuleCode = "022";
            // Module, permission and report group codes go to the base before base.Initialize()
            // runs, together with the main list control.
            this.MaintenanceModulePermissionCode = "022001";
            this.ReportGroupCode = "002";

            // The department list must be assigned before base.Initialize(), because
            // LoadMainListControlData does nothing while MainListControl is null.
            this.MainListControl = this.departmentListListView;
            base.Initialize();

        }

        protected override void LoadMainListControlData()
        {
            if(_departmentManager != null && this.MainListControl != null)
            {
                // The list is filled from the cached current-division department list, not from
                // the manager, so it shows whatever that cache last loaded.
                base.IsProcessing = true;
                GenericUtil<Department>.LoadListViewCachedData(CachedData.DepartmentFromCurrentDivisionList,
                                                               this.MainListControl as LorraniaListView);
                base.IsProcessing = false;

                base.LoadMainListControlData();
            }
        }

        protected override void SetupMainListControl()
        {
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            // All three columns are fixed mode with NaN width, centred headers and left-aligned
            // cells, and they bind to the Code, Name and Leader properties of each Department.
            GridViewColumn column = Client.Setup.Setup.AddListViewTextColumn(
                Lorrania.Controls.ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "Code"), System.Windows.TextAlignment.Center,
                "Code", System.Windows.TextAlignment.Left, null, Double.NaN);
            gridView.Columns.Insert(0, column);

            column = Client.Setup.Setup.AddListViewTextColumn(
                Lorrania.Controls.ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "Name"), System.Windows.TextAlignment.Center,
                "Name", System.Windows.TextAlignment.Left, null, Double.NaN);
            gridView.Columns.Insert(1, column);

            column = Client.Setup.Setup.AddListViewTextColumn(
                Lorrania.Controls.ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "Leader"), System.Windows.TextAlignment.Center,
                "Leader", System.Windows.TextAlignment.Left, null, Double.NaN);
            gridView.Columns.Insert(2, column);

            // Sorts by Code ascending before the view is attached.
            this.departmentListListView.Sort("Code", System.ComponentModel.ListSortDirection.Ascending);

            this.departmentListListView.View = gridView;
        }

        protected override void CreateData()
        {
            // A new department starts in the user's current division, the same division whose
            // cached list feeds the main list and whose departments feed the report.
            this.Department = new Department();
            this.Department.Division = base.UserContext.CurrentDivision;
        }

        protected override void SetBinding()
        {
            // Binding paths name Department properties; the name and leader controls are
            // composite, so the binding targets their inner TextBox.
            codeTextBox.SetBinding(TextBox.TextProperty, "Code");
            nameTextBox.TextBox.SetBinding(TextBox.TextProperty, "Name");
            leaderTextBox.TextBox.SetBinding(TextBox.TextProperty, "Leader");
            commentTextBox.SetBinding(TextBox.TextProperty, "Comment");
        }

        protected override void SetupControlsForCreateNew()
        {
            // The details tab is selected first so that the code box being focused is on the
            // visible tab.
            if(!detailsInformationTabItem.IsSelected)
            {
                detailsInformationTabItem.IsSelected = true;
            }
            codeTextBox.Focus();

            base.SetupControlsForCreateNew();
        }
        
        protected override void SetControlsStatus()
        {
            // Check permission..
            if(!(base.MaintenancePermission.AccessPrivilege.GetValueOrDefault() && base.MaintenancePermission.AccessPrivilege.HasValue))
            {
                this.CloseWindow();

                return;
            }

            // Check if new data...
            if (base.IsNew)
            {
                // The employees tab is hidden for a new department because employees are only
                // loaded in LoadControlsDataForOpenExist, which runs for existing records.
                employeesTabItem.Visibility = Visibility.Hidden;

                // New records follow AddPrivilege; existing ones use ModifyPrivilege instead. In
                // both cases a null privilege disables the field.
                codeTextBox.IsEnabled = (base.MaintenancePermission.AddPrivilege.GetValueOrDefault() && base.MaintenancePermission.AddPrivilege.HasValue);
                nameTextBox.IsEnabled = (base.MaintenancePermission.AddPrivilege.GetValueOrDefault() && base.MaintenancePermission.AddPrivilege.HasValue);
                leaderTextBox.IsEnabled = (base.MaintenancePermission.AddPrivilege.GetValueOrDefault() && base.MaintenancePermission.AddPrivilege.HasValue);
                commentTextBox.IsEnabled = (base.MaintenancePermission.AddPrivilege.GetValueOrDefault() && base.MaintenancePermission.AddPrivilege.HasValue);
            }
            else
            {
                employeesTabItem.Visibility = Visibility.Visible;

                // Maintenance Controls...
                codeTextBox.IsEnabled = (base.MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && base.MaintenancePermission.ModifyPrivilege.HasValue);
                nameTextBox.IsEnabled = (base.MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && base.MaintenancePermission.ModifyPrivilege.HasValue);
                leaderTextBox.IsEnabled = (base.MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && base.MaintenancePermission.ModifyPrivilege.HasValue);

                commentTextBox.IsEnabled = (base.MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && base.MaintenancePermission.ModifyPrivilege.HasValue);                
            }
        }

        protected override void SetMainButtonsStatus()
        {
            // Check if new data...
            if (base.IsNew)
            {
                // For a new record New and Delete are always off. Save and Reset turn on only
                // after an edit, and then only with AddPrivilege.
                newButton.IsEnabled = false; 
                if(!base.IsEdit)
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
                else
                {
                    saveButton.IsEnabled = (base.MaintenancePermission.AddPrivilege.GetValueOrDefault()
                        && base.MaintenancePermission.AddPrivilege.HasValue);
                    resetButton.IsEnabled = (base.MaintenancePermission.AddPrivilege.GetValueOrDefault()
                        && base.MaintenancePermission.AddPrivilege.HasValue);
                }
                deleteButton.IsEnabled = false;
            }
            else
            {
                // Existing record: New follows AddPrivilege and Delete follows DeletePrivilege.
                // Save and Reset follow ModifyPrivilege once edited. For example, unedited with
                // Add true and Delete null gives New on and Save, Reset and Delete off.
                newButton.IsEnabled = (base.MaintenancePermission.AddPrivilege.GetValueOrDefault()
                    && base.MaintenancePermission.AddPrivilege.HasValue);
                if(!base.IsEdit)
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
                else
                {
                    saveButton.IsEnabled = (base.MaintenancePermission.ModifyPrivilege.GetValueOrDefault()
                        && base.MaintenancePermission.ModifyPrivilege.HasValue);
                    resetButton.IsEnabled = (base.MaintenancePermission.ModifyPrivilege.GetValueOrDefault()
                        && base.MaintenancePermission.ModifyPrivilege.HasValue);
                }
                deleteButton.IsEnabled = (base.MaintenancePermission.DeletePrivilege.GetValueOrDefault()
                    && base.MaintenancePermission.DeletePrivilege.HasValue);
            }
        }

        protected override bool ValidateSaveData()
        {
            // Checks run in order, name then leader. The first blank field shows its warning,
            // takes focus and stops validation, so only one message appears per attempt. Text made
            // only of spaces is not String.Empty and passes.
            if(this.nameTextBox.Text == String.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NameBlankValidationDialogMessage"));
                this.nameTextBox.Focus();

                return false;
            }
            else if (this.leaderTextBox.Text == String.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("DepartmentMaintenance", "LeaderBlankValidationDialogMessage"));
                this.leaderTextBox.Focus();

                return false;
            }

            return true;
        }

        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase returnData = null;
            // Reloads the entity from the manager by Id. It returns null when the input isn't a
            // Department or no manager exists.
            Department company = existData as Department;
            if(company != null && _departmentManager != null)
            {
                returnData = _departmentManager.FindById(company.Id);
            }

            return returnData;

        }

        protected override void LoadControlsDataForOpenExist()
        {
            // Employee data is loaded only for existing departments; SetupControlsForOpenExist
            // then selects from the rows filled here.
            LoadEmployeesListViewData();
        }

        private void LoadEmployeesListViewData()
        {
            base.IsProcessing = true;

            // ItemsSource is detached before EmployeeList is replaced, then reattached to the new
            // collection.
            this.employeesListView.ItemsSource = null;
            if (this.Department != null && this._userManager != null)
            {
                // A non-null result replaces EmployeeList with a fresh ObservableCollection. A
                // null result leaves any earlier list in place, and the next check swaps a missing
                // list for an empty one so the view always has a source.
                List<User> userList = this._userManager.FindByDepartmentId(this.Department.Id);
                if (userList != null)
                {
                    this.Department.EmployeeList = new ObservableCollection<User>(userList);
                }
            }

            // Empty...
            if(this.Department.EmployeeList == null)
            {
                this.Department.EmployeeList = new ObservableCollection<User>();
            }

            this.employeesListView.ItemsSource = this.Department.EmployeeList;
            // Columns are rebuilt on every load, replacing the previous view.
            SetupEmployeesListView();

            base.IsProcessing = false;
        }

        private void SetupEmployeesListView()
        {
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            GridViewColumn column = Client.Setup.Setup.AddListViewTextColumn(
                Lorrania.Controls.ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "Title"), System.Windows.TextAlignment.Center,
                "Title", System.Windows.TextAlignment.Left, null, Double.NaN);
            gridView.Columns.Insert(0, column);

            column = Client.Setup.Setup.AddListViewTextColumn(
                Lorrania.Controls.ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "FirstName"), System.Windows.TextAlignment.Center,
                "FirstName", System.Windows.TextAlignment.Left, null, Double.NaN);
            gridView.Columns.Insert(1, column);

            column = Client.Setup.Setup.AddListViewTextColumn(
                Lorrania.Controls.ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "LastName"), System.Windows.TextAlignment.Center,
                "LastName", System.Windows.TextAlignment.Left, null, Double.NaN);
            gridView.Columns.Insert(2, column);

            // The Phone header is bound to the Phone1 property of each User.
            column = Client.Setup.Setup.AddListViewTextColumn(
                Lorrania.Controls.ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "Phone"), System.Windows.TextAlignment.Center,
                "Phone1", System.Windows.TextAlignment.Left, null, Double.NaN);
            gridView.Columns.Insert(3, column);

            this.employeesListView.View = gridView;
        }
        
        protected override void SetupControlsForOpenExist()
        {
            base.IsProcessing = true;

            // Selects the first employee when any exist, else -1 clears the selection. _user
            // mirrors that choice: for example, three rows give index 0 and _user is the first
            // row's User, while zero rows give -1 and null.
            int index = -1;
            if(this.employeesListView.Items.Count > 0)
            {
                index =  0;
            }

            this.employeesListView.SelectedIndex = index;
            if(index != -1)
            {
                this._user = this.employeesListView.Items.GetItemAt(index) as User;
            }
            else
            {
                this._user = null;
            }

            this.codeTextBox.Focus();

            base.IsProcessing = false;
            base.SetupControlsForOpenExist();
        }

        /// <summary>
        /// With no department or no manager, nothing is sent and true is returned. A thrown
        /// exception shows an error with the exception text, clears IsProcessing and returns false
        /// with IsEdit unchanged.
        /// </summary>
        protected override bool SaveData()
        {
            if (this.Department != null && this._departmentManager != null)
            {
                base.IsProcessing = true;

                // Save data...
                try
                {
                    this._departmentManager.Save(this.Department);
                    // IsEdit is cleared only after Save returns without throwing.
                    base.IsEdit = false;
                }
                catch (Exception exception)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", exception.ToString()));
                    base.IsProcessing = false;

                    return false;
                }

                base.IsProcessing = false;
            }

            return true;
        }

        protected override void EndSaveData()
        {
            // Both cached department lists are reloaded before the base end step, so the main
            // list, which reads the current-division cache, can reflect the saved record.
            CachedData.LoadDepartmentList();
            CachedData.LoadDepartmentFromCurrentDivisionList();

            base.EndSaveData();
        }

        /// <summary>
        /// Follows the same pattern as SaveData. Success clears IsEdit; a failure shows the
        /// exception text and returns false.
        /// </summary>
        protected override bool DeleteData()
        {
            if (this.Department != null && this._departmentManager != null)
            {
                base.IsProcessing = true;

                // Delete data...
                try
                {
                    this._departmentManager.Delete(this.Department);
                    base.IsEdit = false;
                }
                catch (Exception exception)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", exception.ToString()));
                    base.IsProcessing = false;

                    return false;
                }

                base.IsProcessing = false;
            }

            return true;
        }

        protected override void EndDeleteData()
        {
            // Reloads the caches the same way as after a save, so the deleted department drops out
            // of the cached lists.
            CachedData.LoadDepartmentList();
            CachedData.LoadDepartmentFromCurrentDivisionList();

            base.EndDeleteData();
        }

        /// <summary>
        /// Picks the report design from the report type code; only "002001" is matched. A null
        /// division entry, a null report or any other code returns null.
        /// </summary>
        protected override LorraniaReport CreateReport(ReportDivision reportDivision)
        {
            LorraniaReport report = null;
            if(reportDivision != null)
            {
                Lorrania.BusinessObjects.Report currentReport = reportDivision.Report;
                if(currentReport != null)
                {
                    switch(currentReport.ReportType.Code)
                    {
                        case "002001":
                            report = new DepartmentReport();
                            break;
                    }
                }
            }

            return report;
        }

        protected override object LoadReportData()
        {
            // Report rows come straight from the manager for the current division, not from the
            // cached list used by the main list.
            ObservableCollection<Department> reportData = new ObservableCollection<Department>(this._departmentManager.FindAllByDivisionId(base.UserContext.CurrentDivision.Id));
            return reportData;
        }

        #endregion


        #region Event Handlers...

        private void CommentTextBoxEditButton_Click(object sender, RoutedEventArgs e)
        {
            // The popup starts from the current comment text. Only a non-null result is written to
            // Department.Comment, so a null result leaves the comment as it was.
            string returnTedxString = UIManager.UIManager.ShowCommentEditorPopup("102", this.commentTextBox.Text);
            if (returnTedxString != null)
            {
                Department.Comment = returnTedxString;
            }
        }
        #endregion
    }
}
