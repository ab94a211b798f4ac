/*
 * Edits a work center employee record by picking a department and then a user from that
 * department, both drawn from cached lists for the current division. The department combo box
 * drives the employee combo box: changing the department reloads the employee items, and the
 * IsProcessing flag mutes the department handler while items are being replaced. Selection changes
 * in either box update the edit status. On save, the chosen user is attached to the working
 * record, and existing records are reloaded by Id through the manager.
 */
using System.Windows;
using System.Collections.ObjectModel;
using System.Linq ;
using System.Collections.Generic;

using Lorrania.BusinessObjects;
using Lorrania.Client.Util;
using Lorrania.Resources;
using Lorrania.Controls;
using Lorrania.Services.Cache ;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Client.Controls ;

namespace Lorrania.Maintenance
{
    /// <summary>
    /// Interaction logic for WorkCenterEmployeeMaintenance.xaml
    /// </summary>
    public partial class WorkCenterEmployeeMaintenance : LorraniaMaintenanceDialogUserControl
    {
        #region Data Member

        /// <summary>
        /// Set in Initialize. While it is null, GetData returns null for records that are not new.
        /// </summary>
        private IWorkCenterEmployeeManager _workCenterEmployeeManager ;
        /// <summary>
        /// Cached users of the current division, assigned in LoadControlsData. This is the source
        /// that LoadEmployeeComboBoxData filters, so it must be set before that method runs.
        /// </summary>
        private ObservableCollection<User> _userList ;

        #endregion
        #region Properties

        /// <summary>
        /// Typed view of WorkingData. The getter yields null if WorkingData holds another type.
        /// </summary>
        private WorkCenterEmployee WorkCenterEmployee
        {
            get { return WorkingData as WorkCenterEmployee; }
            set { WorkingData = value; }
        }

        #endregion


        #region Constructor

        public WorkCenterEmployeeMaintenance(WorkCenterEmployee currentWorkCenterEmployee)
        {
            EditData = currentWorkCenterEmployee;
            InitializeComponent();
        }

        #endregion

        #region Overrides of LorraniaUserControl

        public override void Initialize()
        {
            _workCenterEmployeeManager = ManagerFactory.GetInstance().GetManager<IWorkCenterEmployeeManager>();

            base.Initialize();
        }

        protected override void LoadControlsData()
        {
            // Must come before LoadEmployeeComboBoxData, which filters this list.
            _userList = CachedData.UserFromCurrentDivisionList;

            // Departments load first so the employee filter can read the department selection.
            // With nothing selected yet, every user is listed.
            LoadDeparmtentComboBoxData();
            LoadEmployeeComboBoxData();

            base.LoadControlsData();
        }
        private void LoadDeparmtentComboBoxData()
        {
            // Raised while the items are swapped so DepartmentComboBox_SelectionChanged ignores
            // the selection events this triggers.
            IsProcessing = true;

            List<Department> sortedItems = CachedData.DepartmentFromCurrentDivisionList.OrderBy(d => d.Name).ToList();
            ObservableCollection<Department> data = new ObservableCollection<Department>(sortedItems);
            GenericUtil<Department>.LoadComboBoxCachedData(data, departmentComboBox.ComboBox) ;

            // The items view also sorts by Name, so the display order does not depend on the
            // pre-sorted list.
            departmentComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
            departmentComboBox.DisplayMemberPath = "Name";

            IsProcessing = false;
        }

        protected override void CreateData()
        {
            WorkCenterEmployee = new WorkCenterEmployee();
        }

        protected override void SetBinding()
        {
        }

        #endregion

        #region Events Registration Handler

        private void DepartmentComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Skips events raised while either combo box is being reloaded.
            if (IsProcessing)
            {
                return;
            }

            // Restricts the employee list to the newly selected department.
            LoadEmployeeComboBoxData();

            ChangeEditStatus();
        }


        private void EmployeeComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            ChangeEditStatus();
        }

        #endregion

        #region Public Methods

        #endregion

        #region Non-Public Methods

        private void LoadEmployeeComboBoxData()
        {
            IsProcessing = true;

            // For example, a department with Id 5 keeps only users whose DepartmentFK is 5. With
            // no department selected, every user is kept.
            Department selectedDepartment = departmentComboBox.ComboBox.SelectedItem as Department;
            List<User> filteredDatas = new List<User>();
            if (selectedDepartment != null)
            {
                filteredDatas = _userList.Where(u => u.DepartmentFK == selectedDepartment.Id).OrderBy(u => u.LastName).ToList();
            }
            else
            {
                filteredDatas = _userList.ToList();
            }

            ObservableCollection<User> data = new ObservableCollection<User>(filteredDatas);
            GenericUtil<User>.LoadComboBoxCachedData(data, employeeComboBox.ComboBox) ;

            // The view sort by FullName decides the shown order, overriding the LastName ordering
            // above.
            employeeComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("FullName", System.ComponentModel.ListSortDirection.Ascending));
            employeeComboBox.DisplayMemberPath = "FullName";

            IsProcessing = false;
        }

        protected override void SetupControlsForCreateNew()
        {
            departmentComboBox.Focus();

            base.SetupControlsForCreateNew();
        }

        protected override void SetMainButtonsStatus()
        {
            // Reset is available only when an existing record is being edited.
            if (!IsEdit)
            {
                resetButton.IsEnabled = false;
            }
            else
            {
                resetButton.IsEnabled = true;
            }
        }

        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase returnedData = null;
            WorkCenterEmployee instance = existData as WorkCenterEmployee;
            // Returns null when existData is not a WorkCenterEmployee.
            if (instance != null)
            {
                // A new record has nothing stored yet, so it is cloned with its children into a
                // fresh instance instead of being fetched.
                if (instance.IsNew)
                {
                    WorkCenterEmployee newInstance = new WorkCenterEmployee();
                    newInstance.CopyIncludeChildrenFrom(instance);

                    returnedData = newInstance;
                }
                else
                {
                    if (_workCenterEmployeeManager != null)
                    {
                        // Existing records are re-read by Id so the dialog works on stored values.
                        returnedData = _workCenterEmployeeManager.FindById(instance.Id);
                    }
                }
            }

            return returnedData;
        }

        protected override void SetupControlsForOpenExist()
        {
            departmentComboBox.Focus();

            base.SetupControlsForOpenExist();
        }

        protected override void CorrectSaveData()
        {
            User selectedEmplpoyee = employeeComboBox.ComboBox.SelectedItem as User;
            // With no employee selected, the record's User is left unchanged.
            if (selectedEmplpoyee == null)
            {
                return;
            }

            // Takes the matching user from the full cached UserList by Id rather than keeping the
            // combo box item. If no Id matches, FirstOrDefault sets User to null.
            WorkCenterEmployee.User = CachedData.UserList.Where(u => u.Id == selectedEmplpoyee.Id).FirstOrDefault();
        }
        #endregion

    }
}
