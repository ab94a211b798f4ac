/*
 * Provides a WPF dialog for creating or editing one labour activity on a machine maintenance work
 * order: its date, comments, employee, hours and hourly rate. Its overrides are hooks of the base
 * maintenance dialog. They resolve the needed managers, fill and sort the employee list, seed
 * defaults for a new entry, supply the record to edit and bind each control to a property of that
 * record. The record is kept in the base class's WorkingData and reached through a typed property.
 * Choosing an employee replaces the hourly rate with that employee's wage.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Lorrania.Client.Util;
using Lorrania.BusinessObjects;
using Lorrania.Controls;
using Lorrania.Client.Controls;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.PreventiveMaintenance
{
    public partial class MaintenanceWorkOrderActivityMaintenance : LorraniaMaintenanceDialogUserControl
    {
        private IItemManager _itemManager;
        private IMachineMaintenanceScheduleWorkOrderActivityManager _machineMaintenanceScheduleWorkOrderActivityManager;

        #region Property

        /// <summary>
        /// Typed view of WorkingData; the getter returns null when WorkingData is empty or holds a
        /// different type.
        /// </summary>
        private MachineMaintenanceScheduleWorkOrderActivity MachineMaintenanceScheduleWorkOrderActivity
        {
            get { return WorkingData as MachineMaintenanceScheduleWorkOrderActivity; }
            set { WorkingData = value; }
        }

        #endregion

        #region Constructor

        public MaintenanceWorkOrderActivityMaintenance(MachineMaintenanceScheduleWorkOrderActivity currentMachineMaintenanceScheduleWorkOrderActivity)
        {
            EditData = currentMachineMaintenanceScheduleWorkOrderActivity;
            InitializeComponent();
        }

        #endregion

        #region Override Method

        public override void Initialize()
        {
            // Both managers are set before base.Initialize runs, so anything it triggers can
            // already use them.
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _machineMaintenanceScheduleWorkOrderActivityManager = ManagerFactory.GetInstance().GetManager<IMachineMaintenanceScheduleWorkOrderActivityManager>();

            base.Initialize();
        }

        #endregion

        #region Overriding Methods

        protected override void LoadControlsData()
        {
            // The employee list is filled before the base class loads its own control data.
            LoadEmployeeComboBoxData();
            base.LoadControlsData();
        }

        #endregion

        #region Class Methods

        private void LoadEmployeeComboBoxData()
        {
            IsProcessing = true;
            // The list comes from cached users of the current division rather than a fresh query.
            GenericUtil<User>.LoadComboBoxCachedData(CachedData.UserFromCurrentDivisionList,
                employeeComboBox.ComboBox);
            // The sort is applied to the items view, so entries appear in ascending FullName
            // order, which is also the text each entry displays.
            employeeComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("FullName", System.ComponentModel.ListSortDirection.Ascending));
            employeeComboBox.ComboBox.DisplayMemberPath = "FullName";
            IsProcessing = false;
        }

        protected override void SetControlsStatus()
        {
        }

        protected override void CreateData()
        {
            // A new activity starts with today's date, the signed-in user as employee, and that
            // user's wage as the hourly rate.
            MachineMaintenanceScheduleWorkOrderActivity = new MachineMaintenanceScheduleWorkOrderActivity();
            MachineMaintenanceScheduleWorkOrderActivity.Date = DateTime.Today;
            MachineMaintenanceScheduleWorkOrderActivity.User = UserContext.CurrentUser;
            MachineMaintenanceScheduleWorkOrderActivity.HourlyRate = UserContext.CurrentUser.Wage;
        }

        protected override void SetBinding()
        {
            activityDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "Date");
            commentTextBox.SetBinding(TextBox.TextProperty, "Comments");
            employeeComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "User");
            hoursTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Hours");
            hourlyRateTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "HourlyRate");
        }

        protected override void SetupControlsForCreateNew()
        {
            activityDatePicker.Focus();
            base.SetupControlsForCreateNew();
        }

        protected override void SetMainButtonsStatus()
        {
            // Reset is enabled only while an existing record is being edited.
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
            BusinessEntityBase editData = null;
            // Input that is null or of another type falls through and the method returns null.
            MachineMaintenanceScheduleWorkOrderActivity workOrderActivity = existData as MachineMaintenanceScheduleWorkOrderActivity;

            if (workOrderActivity != null)
            {
                // An unsaved activity has no stored copy to reload, so a fresh instance is filled
                // from it with CopyIncludeChildrenFrom.
                if (workOrderActivity.IsNew)
                {
                    MachineMaintenanceScheduleWorkOrderActivity newWorkOrderActivity = new MachineMaintenanceScheduleWorkOrderActivity();
                    newWorkOrderActivity.CopyIncludeChildrenFrom(workOrderActivity);
                    editData = newWorkOrderActivity;
                }
                else
                {
                    // A saved activity is re-read by Id. If the manager was never resolved,
                    // editData stays null.
                    if (_machineMaintenanceScheduleWorkOrderActivityManager != null)
                    {
                        editData = _machineMaintenanceScheduleWorkOrderActivityManager.FindById(workOrderActivity.Id);
                    }
                }
            }
            return editData;
        }

        protected override void SetupControlsForOpenExist()
        {
            activityDatePicker.Focus();
            base.SetupControlsForOpenExist();
        }

        protected override bool ValidateSaveData()
        {
            // No checks apply here, so every save passes validation.
            return true;
        }

        protected override void CorrectSaveData()
        {
            base.CorrectSaveData();
        }

        #endregion

        #region Event Handlers

        private void EmployeeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            User selectedEmployee = employeeComboBox.ComboBox.SelectedItem as User;
            // Clearing the selection leaves the current rate as it is. Any other choice overwrites
            // a rate typed by hand, for example a rate of 30 becomes 25 when the chosen employee's
            // wage is 25.
            if (selectedEmployee != null)
            {
                MachineMaintenanceScheduleWorkOrderActivity.HourlyRate = selectedEmployee.Wage;
            }
        }

        #endregion
    }
}
