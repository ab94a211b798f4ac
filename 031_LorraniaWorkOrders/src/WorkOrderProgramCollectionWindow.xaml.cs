/*
 * Edits one hours entry (a WorkOrderProgramCollection) of a work order program inside a
 * maintenance dialog. The constructor stores the parent program and the entry to edit, and
 * Initialize resolves the collection manager from ManagerFactory. The overridden load methods fill
 * the employee and type-of-hour combo boxes from cached lists. For a new entry, CreateData builds
 * a default record tied to the program and the current user, and LoadControlsDataForCreateNew
 * selects that user and copies their wage and overhead. The IsProcessing flag lets the employee
 * change handler skip selections made by code, so only a user's pick recopies rates.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.ComponentModel;
using Lorrania.BusinessObjects;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.Client;
using Lorrania.Client.Util;
using Lorrania;
using DevComponents.WpfDock;
using Lorrania.Client.Controls;
using Lorrania.Controls;

namespace Lorrania.WorkOrders
{
    /// <summary>
    /// Interaction logic for WorkOrderProgramCollectionWindow.xaml
    /// </summary>
    public partial class WorkOrderProgramCollectionWindow : LorraniaMaintenanceDialogUserControl
    {
        #region Private Field

        /// <summary>
        /// Resolved in Initialize; GetData checks it for null to decide whether to return EditData.
        /// </summary>
        IWorkOrderProgramCollectionManager _workOrderCollectionManager;        
        /// <summary>
        /// Parent program, set only by the two-argument constructor; CreateData reads its Machine
        /// and Id.
        /// </summary>
        WorkOrderProgram _workOrderProgram;
        #endregion
        #region Properties
        /// <summary>
        /// Typed view over WorkingData; the as cast yields null when WorkingData holds any other
        /// type.
        /// </summary>
        public WorkOrderProgramCollection WorkOrderProgramCollection
        {
            get
            {
                return this.WorkingData as WorkOrderProgramCollection;
            }
            set
            {
                this.WorkingData = value;
            }
        }
        #endregion
        #region Constructors

        ///<summary>
        /// Constructs a window for editing an hours entry of the given work order program
        ///</summary>
        ///<param name="workOrderProgram">Work order program the entry belongs to</param>
        ///<param name="workOrderProgramCollection">Entry to edit</param>
        public WorkOrderProgramCollectionWindow(WorkOrderProgram workOrderProgram, WorkOrderProgramCollection workOrderProgramCollection)
        {
            _workOrderProgram = workOrderProgram;
            this.EditData = workOrderProgramCollection;

            InitializeComponent();
        }
        /// <summary>
        /// Only builds the visual tree; no parent program or entry is stored.
        /// </summary>
        public WorkOrderProgramCollectionWindow()
        {
            InitializeComponent();
        }
        #endregion

        #region Override Method
        public override void Initialize()
        {   
            // The manager is assigned before base.Initialize runs, so it is already set for
            // anything the base initialization calls.
            _workOrderCollectionManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<IWorkOrderProgramCollectionManager>();
            base.Initialize();
        }

        protected override void LoadControlsData()
        {
            // Both combo boxes are filled before base.LoadControlsData, so their item lists exist
            // by the time the base class continues.
            LoadEmployeeComboBoxData();
            LoadTypeOfHourComboBox();            
            base.LoadControlsData();
        }

        private void LoadEmployeeComboBoxData()
        {
            // IsProcessing stays true while items are loaded and sorted, so selection changes
            // raised by the reload are ignored by EmployeeComboBox_Changed.
            IsProcessing = true;
            GenericUtil<User>.LoadComboBoxCachedData(Lorrania.Services.Cache.CachedData.UserFromCurrentDivisionList, new ComboBox[] { employeeComboBox.ComboBox });
            employeeComboBox.ComboBox.Sort("FullName", ListSortDirection.Ascending);
            employeeComboBox.DisplayMemberPath = "FullName";
            IsProcessing = false;
        }

        private void LoadTypeOfHourComboBox()
        {
            // Type-of-hour items are sorted and displayed by Description; this load does not set
            // IsProcessing.
            GenericUtil<WorkOrderTypeOfHour>.LoadComboBoxCachedData(Lorrania.Services.Cache.CachedData.WorkOrderTypeOfHourList, new ComboBox[] { typeOfHoursComboBox.ComboBox });
            typeOfHoursComboBox.DisplayMemberPath = "Description";
            typeOfHoursComboBox.ComboBox.Sort("Description", ListSortDirection.Ascending);
        }
        #endregion

        #region Data Method
        protected override void CreateData()
        {
            // The four flags start false and the rate, overtime and unattended fields start at
            // zero, so the bound check boxes and decimal boxes open with definite values.
            WorkOrderProgramCollection = new WorkOrderProgramCollection();
            WorkOrderProgramCollection.CompletedFlag = false;
            WorkOrderProgramCollection.HelperFlag = false;
            WorkOrderProgramCollection.ReworkFlag = false;
            WorkOrderProgramCollection.UnattendedFlag = false;
            WorkOrderProgramCollection.EmployeeOverheadRate = 0;
            WorkOrderProgramCollection.EmployeeRate = 0;
            WorkOrderProgramCollection.OverTimeHours = 0;
            WorkOrderProgramCollection.UnattendedPercentage = 0;

            // Work center overhead comes from the cached WorkCenter whose Id matches the machine's
            // WorkCenterFK; a missing HourlyOverHead becomes 0, and a program without a machine
            // also gets 0.
            if (_workOrderProgram.Machine != null)
            {
                WorkCenter setupMachineWorkCenter = Lorrania.Services.Cache.CachedData.WorkCenterList.Where(w => w.Id == _workOrderProgram.Machine.WorkCenterFK).FirstOrDefault();
                WorkOrderProgramCollection.WorkCenterOverheadRate = setupMachineWorkCenter.HourlyOverHead.HasValue ? setupMachineWorkCenter.HourlyOverHead : 0;
            }
            else
            {
                WorkOrderProgramCollection.WorkCenterOverheadRate = 0;
            }

            // The entry is initially attributed to the signed-in user and linked to the parent
            // program by its Id.
            WorkOrderProgramCollection.User = this.UserContext.CurrentUser;
            WorkOrderProgramCollection.WorkOrderProgramFK = _workOrderProgram.Id;

            // The default type of hour is the cached entry with Code "004"; FirstOrDefault leaves
            // it null if none matches.
            WorkOrderProgramCollection.WorkOrderTypeOfHour = Lorrania.Services.Cache.CachedData.WorkOrderTypeOfHourList.Where(wt => wt.Code == "004").FirstOrDefault();
        }

        protected override void LoadControlsDataForCreateNew()
        {                        
            this.IsProcessing = true;

            // Selecting the current user happens while IsProcessing is true, so
            // EmployeeComboBox_Changed returns early and the rates are copied once, explicitly, on
            // the next lines.
            employeeComboBox.ComboBox.SelectedValue = this.UserContext.CurrentUser;
            User employeeSelected = employeeComboBox.ComboBox.SelectedItem as User;
            // CopyRateFromUser clears IsProcessing on exit, so the type-of-hour selection below
            // runs with the flag already false.
            this.CopyRateFromUser(employeeSelected);
            // Selects the same "004" type that CreateData assigns.
            typeOfHoursComboBox.ComboBox.SelectedItem = Lorrania.Services.Cache.CachedData.WorkOrderTypeOfHourList.Where(t => t.Code == "004").FirstOrDefault();

            this.IsProcessing = false;
        }

        protected override void SetupControlsForCreateNew()
        {
            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// Copies Wage into EmployeeRate and Overhead into EmployeeOverheadRate; a null employee,
        /// such as a cleared selection, leaves the current rates unchanged. It sets IsProcessing to
        /// false when done, whatever the caller had set.
        /// </summary>
        private void CopyRateFromUser(User employee)
        {
            this.IsProcessing = true;

            if (employee != null)
            {
                WorkOrderProgramCollection.EmployeeRate = employee.Wage;
                WorkOrderProgramCollection.EmployeeOverheadRate = employee.Overhead;
            }

            this.IsProcessing = false;
        }

        #endregion        

        #region Binding Data
        protected override void SetBinding()
        {
            // Each path names a property of WorkOrderProgramCollection; Hours, StartTime and
            // EndTime are bound but get no default in CreateData.
            completedCheckBox.SetBinding(CheckBox.IsCheckedProperty, "CompletedFlag");
            employeeComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "User");
            employeeOverHeadRateTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "EmployeeOverheadRate");
            employeeRateTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "EmployeeRate");
            endTimeTextBox.SetBinding(LorraniaTimeMaskedTextBox.TimeProperty, "EndTime");
            helperCheckBox.SetBinding(CheckBox.IsCheckedProperty, "HelperFlag");
            hoursTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Hours");
            overTimeHoursTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "OverTimeHours");
            reworkCheckBox.SetBinding(CheckBox.IsCheckedProperty, "ReworkFlag");
            startTimeTextBox.SetBinding(LorraniaTimeMaskedTextBox.TimeProperty, "StartTime");
            typeOfHoursComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "WorkOrderTypeOfHour");
            workCenterOverHeadRateTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "WorkCenterOverheadRate");
            unattendedCheckBox.SetBinding(CheckBox.IsCheckedProperty, "UnattendedFlag");
            unattendedPercentTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "UnattendedPercentage");
        }
        /// <summary>
        /// Returns EditData, the entry given to the constructor, once Initialize has resolved the
        /// manager; when the manager is null, toReturn is returned as null.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase toReturn = null;
            if (_workOrderCollectionManager == null)
            {
                if (existData is WorkOrderProgramCollection && _workOrderCollectionManager != null)
                {
                    WorkOrderProgramCollection collection = (WorkOrderProgramCollection)existData;
                    toReturn = _workOrderCollectionManager.FindById(collection.Id);

                }
            }
            else
            {
                toReturn = EditData;
            }
           
            return toReturn;
        }
        #endregion
        #region Override Void Method
        /// <summary>
        /// Existing entries may carry null flags; setting them to false keeps the bound check boxes
        /// out of the indeterminate state that a null IsChecked shows.
        /// </summary>
        protected override void CorrectOpenData()
        {
            if (!this.WorkOrderProgramCollection.CompletedFlag.HasValue)
                this.WorkOrderProgramCollection.CompletedFlag = false;

            if (!this.WorkOrderProgramCollection.HelperFlag.HasValue)
                this.WorkOrderProgramCollection.HelperFlag = false;

            if (!this.WorkOrderProgramCollection.ReworkFlag.HasValue)
                this.WorkOrderProgramCollection.ReworkFlag = false;

            if (!this.WorkOrderProgramCollection.UnattendedFlag.HasValue)
                this.WorkOrderProgramCollection.UnattendedFlag = false;
        }
        #endregion
        #region Save Method

        /// <summary>
        /// No manager call is made here; clearing IsEdit and returning true is all this save step
        /// does.
        /// </summary>
        protected override bool SaveData()
        {
            this.IsEdit = false;
            return true;
        }
        #endregion

        #region Event
        /// <summary>
        /// Recopies wage and overhead whenever the user picks another employee, overwriting any
        /// rates typed in; changes raised while IsProcessing is true are skipped.
        /// </summary>
        private void EmployeeComboBox_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (IsProcessing)
                return;

            // SelectedItem is read instead of e.NewValue; the as cast turns an empty or non-User
            // selection into null, which CopyRateFromUser ignores.
            User employeeSelected = employeeComboBox.ComboBox.SelectedItem as User;
            this.CopyRateFromUser(employeeSelected);
        }
        #endregion        
    }
}
