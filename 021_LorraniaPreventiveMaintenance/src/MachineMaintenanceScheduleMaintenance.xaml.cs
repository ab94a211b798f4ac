/*
 * Maintains machine maintenance schedules in a WPF window whose generic load, bind, save and
 * delete flow comes from LorraniaMaintenanceWindowUserControl; this class supplies the overrides
 * and event handlers. A work-center combo narrows the machine list and the machine combo. Two
 * radio buttons choose whether the main schedule list shows every schedule in that work center or
 * only those of one machine picked from the list. Opening a stored schedule fills its
 * required-items and work-orders grids. Edits to those grids are saved at once for a stored
 * schedule but kept only in memory while the schedule is new. The IsProcessing flag is shared by
 * all loaders and makes the selection and check handlers return early while controls are changed
 * from code.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using CysaVio.Utilities;
using Lorrania.Persistence;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.BusinessObjects;
using WPF = System.Windows.Controls;

namespace Lorrania.PreventiveMaintenance
{
    /// <summary>
    /// Interaction logic for MachineMaintenanceScheduleMaintenance.xaml
    /// </summary>
    public partial class MachineMaintenanceScheduleMaintenance : Lorrania.Client.Controls.LorraniaMaintenanceWindowUserControl
    {
        #region Member Variable

        /// <summary>
        /// Managers are fetched once in Initialize; several methods check them for null before use
        /// and quietly skip their work when one is missing.
        /// </summary>
        private IDocumentManager _documentManager;
        private IMachineMaintenanceScheduleManager _machineMaintenanceScheduleManager;
        private IMachineManager _machineManager;
        private IMachineMaintenanceCycleTypeManager _machineMaintenanceCycleTypeManager;
        private IMachineMaintenancePriorityManager _machineMaintenancePriorityManager;
        private IMachineMaintenanceRequiredItemManager _machineMaintenanceRequiredItemManager;
        private IMachineMaintenanceScheduleWorkOrderManager _machineMaintenanceScheduleWorkOrderManager;

        /// <summary>
        /// Filled from the cache after base.Initialize and filtered per machine when the type combo
        /// is loaded; it must be set before any path reaches that loader, or the Where call meets a
        /// null list.
        /// </summary>
        private ObservableCollection<MachineMaintenanceScheduleType> _machineMaintenanceScheduleTypeList;

        /// <summary>
        /// Current work-center filter. Null means no filter, so the machine list, the machine combo
        /// and the "all machines" schedule list take every machine of the current division.
        /// </summary>
        private WorkCenter _workCenter = null;
        /// <summary>
        /// Machine that filters the main list in "specified machine" mode, and the default Machine
        /// of a schedule made by CreateData; in "all machines" mode it keeps whatever value it last
        /// had.
        /// </summary>
        private Machine _machine = null;
        /// <summary>
        /// Row picked in the required-items grid, and the target of edit and delete; it is updated
        /// only when the grid's selection handler runs with IsProcessing clear, or by the add, edit
        /// and delete flows.
        /// </summary>
        private MachineMaintenanceRequiredItem _machineMaintenanceRequiredItem = null;
        /// <summary>
        /// Row picked in the work-orders grid, kept the same way as the required-item selection and
        /// used by the edit and delete flows.
        /// </summary>
        private MachineMaintenanceScheduleWorkOrder _machineMaintenanceScheduleWorkOrder = null;

        /// <summary>
        /// Work-order permissions are read in LoadSecurityPermissions, and only their
        /// AccessPrivilege flag is checked to enable the generate, edit and delete actions.
        /// </summary>
        private SecurityGroupModulePermission _generateWorkOrderPermission;
        private SecurityGroupModulePermission _editWorkOrderPermission;
        private SecurityGroupModulePermission _deleteWorkOrderPermission;
        /// <summary>
        /// Governs every item in the delete-work-order button's drop-down menu, which holds the
        /// delete-all and delete-all-unlocked commands.
        /// </summary>
        private SecurityGroupModulePermission _deleteAllWorkOrdersPermission;
        /// <summary>
        /// Looked up under a different module and permission code pair from the rest; it enables
        /// the document button only for a stored schedule.
        /// </summary>
        private SecurityGroupModulePermission _documentPermission;

        #endregion

        #region Constructor

        /// <summary>
        /// Typed view of WorkingData. The "as" cast gives null when no working data is set or it
        /// holds another type, which is what the null checks in the load and save methods guard
        /// against.
        /// </summary>
        private MachineMaintenanceSchedule MachineMaintenanceSchedule
        {
            get { return this.WorkingData as MachineMaintenanceSchedule; }
            set { 
                this.WorkingData = value; 
            }
        }

        /// <summary>
        /// The schedule passed in is stored in EditData before InitializeComponent builds the XAML
        /// controls.
        /// </summary>
        public MachineMaintenanceScheduleMaintenance(MachineMaintenanceSchedule machineMaintenanceSchedule)
        {
            this.EditData = machineMaintenanceSchedule;

            this.InitializeComponent();
        }

        #endregion
        #region Support Function

        //Initial the private member. For the manager, can get from factory. For the list, can get from cached class
        override public void Initialize()
        {
            // Each manager comes from the shared ManagerFactory instance through its interface
            // type.
            _documentManager = ManagerFactory.GetInstance().GetManager<IDocumentManager>();
            _machineMaintenanceScheduleManager = ManagerFactory.GetInstance().GetManager<IMachineMaintenanceScheduleManager>();
            _machineManager = ManagerFactory.GetInstance().GetManager<IMachineManager>();
            _machineMaintenanceCycleTypeManager = ManagerFactory.GetInstance().GetManager<IMachineMaintenanceCycleTypeManager>();
            _machineMaintenancePriorityManager = ManagerFactory.GetInstance().GetManager<IMachineMaintenancePriorityManager>();
            _machineMaintenanceRequiredItemManager = ManagerFactory.GetInstance().GetManager<IMachineMaintenanceRequiredItemManager>();
            _machineMaintenanceScheduleWorkOrderManager = ManagerFactory.GetInstance().GetManager<IMachineMaintenanceScheduleWorkOrderManager>();

            // Module and permission codes, and MainListControl below, are assigned before
            // base.Initialize is called.
            this.MaintenanceModuleCode = "805";
            this.MaintenanceModulePermissionCode = "805001";

            // Points the base class's main list at the schedule list view, which
            // LoadMainListControlData fills and SetupMainListControl gives its columns.
            this.MainListControl = this.machineMaintenanceScheduleListListView;

            base.Initialize();

            // The type list is read from the cache only after the base call returns.
            _machineMaintenanceScheduleTypeList = CachedData.MachineMaintenanceScheduleTypeList;
        }

        protected override void LoadSecurityPermissions()
        {
            // Each permission is resolved for the current user in the current division; the four
            // work-order actions share module code "805" and differ only in permission code.
            _generateWorkOrderPermission = Lorrania.Client.Security.Security.GetPermission(this.UserContext.CurrentUser, this.UserContext.CurrentDivision, "805", "805002");
            _editWorkOrderPermission = Lorrania.Client.Security.Security.GetPermission(this.UserContext.CurrentUser, this.UserContext.CurrentDivision, "805", "805003");
            _deleteWorkOrderPermission = Lorrania.Client.Security.Security.GetPermission(this.UserContext.CurrentUser, this.UserContext.CurrentDivision, "805", "805004");
            _deleteAllWorkOrdersPermission = Lorrania.Client.Security.Security.GetPermission(this.UserContext.CurrentUser, this.UserContext.CurrentDivision, "805", "805005");

            // The document permission comes from its own module code pair, separate from the
            // work-order ones.
            _documentPermission = Lorrania.Client.Security.Security.GetPermission(this.UserContext.CurrentUser, this.UserContext.CurrentDivision, "049", "049001");

            // The base call comes last, after all five fields are filled.
            base.LoadSecurityPermissions();
        }

        /// <summary>
        /// Order matters: the work center must be chosen before the machine list and the machine
        /// combo are loaded, because both filter on _workCenter. The screen then starts in "all
        /// machines" mode with no machine picked and the machine list disabled.
        /// </summary>
        protected override void LoadControlsData()
        {
            this.LoadWorkCenterComboBoxData();

            // IsProcessing makes WorkCenterComboBox_SelectionChanged return at once, so picking
            // the first work center here does not trigger its reload and CreateNew.
            this.IsProcessing = true;
            int workCenterIndex = -1;
            // With an empty combo the index stays -1 and _workCenter becomes null, so later
            // loaders show every machine of the division. With three work centers, index 0 picks
            // the first item in the combo's sorted view.
            if (this.workCenterComboBox.ComboBox.Items.Count > 0)
            {
                workCenterIndex = 0;
            }
            this.workCenterComboBox.ComboBox.SelectedIndex = workCenterIndex;
            if (workCenterIndex != -1)
            {
                _workCenter = this.workCenterComboBox.ComboBox.Items.GetItemAt(workCenterIndex) as WorkCenter;
            }
            else
            {
                _workCenter = null;
            }
            this.IsProcessing = false;

            this.LoadMachineListListViewData();

            this.IsProcessing = true;
            // Checking the radio under IsProcessing keeps ForAllMachineRadioButton_Checked from
            // reloading the schedule list before the other combos are filled.
            this.forAllMachineRadioButton.IsChecked = true;
            this.machineListListView.SelectedIndex = -1;
            this._machine = null;
            this.machineListListView.IsEnabled = false;
            this.IsProcessing = false;

            // These loaders run after _workCenter is set, so the machine combo holds only that
            // work center's machines.
            this.LoadMachineComboBoxData();
            this.LoadMachineMaintenancePriorityComboBoxData();
            this.LoadUserComboBoxesData();
            this.LoadPartyComboBoxData();

            base.LoadControlsData();
        }

        #region work center

        /// <summary>
        /// Fills the work-center combo from the division's cached list, sorted ascending by
        /// Description, which is also the text shown.
        /// </summary>
        private void LoadWorkCenterComboBoxData()
        {
            this.IsProcessing = true;

            GenericUtil<WorkCenter>.LoadComboBoxCachedData(CachedData.WorkCenterFromCurrentDivisionList, this.workCenterComboBox.ComboBox);
            this.workCenterComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
            this.workCenterComboBox.ComboBox.DisplayMemberPath = "Description";


            this.IsProcessing = false;
        }

        #endregion

        #region machine list

        /// <summary>
        /// Rebuilds the machine list for the current work center. Example: if work center 4 is
        /// picked, only cached machines with WorkCenterFK 4 appear; with no work center, every
        /// cached machine of the division appears.
        /// </summary>
        private void LoadMachineListListViewData()
        {
            this.IsProcessing = true;

            // Clearing ItemsSource first drops the previous work center's machines even when the
            // new filter matches none.
            this.machineListListView.ItemsSource = null;
            if (_workCenter != null)
            {
                ObservableCollection<Machine> machineFromCurrentDivisionList = new ObservableCollection<Machine>(CachedData.MachineFromCurrentDivisionList.Where(m => m.WorkCenterFK == _workCenter.Id).ToList());
                GenericUtil<Machine>.LoadListViewCachedData(machineFromCurrentDivisionList, this.machineListListView);
            }
            else
            { 
                GenericUtil<Machine>.LoadListViewCachedData(CachedData.MachineFromCurrentDivisionList, this.machineListListView);
            }

            // The single-column grid view is rebuilt on every load.
            SetupMachineListListView();

            this.IsProcessing = false;
        }

        /// <summary>
        /// Gives the machine list view one reorderable column, bound to MachineDescription, with a
        /// localized "Description" header.
        /// </summary>
        private void SetupMachineListListView()
        {
            System.Windows.Controls.GridView gridView = new System.Windows.Controls.GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            System.Windows.Controls.GridViewColumn gridViewColumn;

            gridViewColumn = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.Separate, LorraniaGUILanguage.GetGUIText("Common", "Description"), System.Windows.TextAlignment.Center, "MachineDescription", System.Windows.TextAlignment.Left, null);
            gridView.Columns.Insert(0, gridViewColumn);

            this.machineListListView.View = gridView;
        }


        #endregion

        #region machine

        /// <summary>
        /// Fills the machine combo with the same work-center filter as the machine list, sorted and
        /// displayed by MachineDescription, so both controls offer the same machines.
        /// </summary>
        private void LoadMachineComboBoxData()
        {
            this.IsProcessing = true;


            if (_workCenter != null)
            {
                ObservableCollection<Machine> machineFromCurrentDivisionList = new ObservableCollection<Machine>(CachedData.MachineFromCurrentDivisionList.Where(m => m.WorkCenterFK == _workCenter.Id).ToList());
                GenericUtil<Machine>.LoadComboBoxCachedData(machineFromCurrentDivisionList, this.machineComboBox.ComboBox);
            }
            else
            {
                GenericUtil<Machine>.LoadComboBoxCachedData(CachedData.MachineFromCurrentDivisionList, this.machineComboBox.ComboBox);
            }
            this.machineComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("MachineDescription", System.ComponentModel.ListSortDirection.Ascending));
            this.machineComboBox.ComboBox.DisplayMemberPath = "MachineDescription";


            this.IsProcessing = false;
        }

       #endregion

        #region machine maintenance schedule type
        /// <summary>
        /// Rebuilds the schedule-type combo for the machine chosen in the machine combo. It lists
        /// the types tied to that machine plus the types whose MachineFK is null. If no machine is
        /// picked, no new items are loaded.
        /// </summary>
        private void LoadMachineMaintenanceScheduleTypeComboBoxData()
        {
            this.IsProcessing = true;

            // The binding and items are cleared in every state except when IsNew and IsEdit are
            // both true; in that state the existing binding and items stay in place.
            if (!IsNew || !IsEdit)
            {
                // The binding is removed before the items are reset. Selector.SelectedItem binds
                // two-way by default, so a reset that clears the selection would otherwise write a
                // null type into the bound schedule. SetBinding puts the binding back afterwards.
                System.Windows.Data.BindingOperations.ClearBinding(this.machineMaintenanceScheduleTypeComboBox.ComboBox, WPF.Primitives.Selector.SelectedItemProperty);
                this.machineMaintenanceScheduleTypeComboBox.ComboBox.ItemsSource = null;
            }

            Machine selectedMachine = this.machineComboBox.ComboBox.SelectedItem as Machine;
            if (selectedMachine != null)
            {
                // Example: for machine Id 7 with types whose MachineFK is 7, 9 and null, only the
                // types for 7 and null are offered.
                List<MachineMaintenanceScheduleType> machineMaintenanceScheduleTypeByMachine = _machineMaintenanceScheduleTypeList.Where(m => (m.MachineFK == selectedMachine.Id) || (m.MachineFK == null)).ToList();
                GenericUtil<MachineMaintenanceScheduleType>.LoadComboBoxCachedData(new ObservableCollection<MachineMaintenanceScheduleType>(machineMaintenanceScheduleTypeByMachine), this.machineMaintenanceScheduleTypeComboBox.ComboBox);
            }
            // The sort and display settings are applied even when no machine is picked and the
            // combo gets no new items.
            this.machineMaintenanceScheduleTypeComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
            this.machineMaintenanceScheduleTypeComboBox.ComboBox.DisplayMemberPath = "Description";

            this.IsProcessing = false;
        }
        #endregion

        #region machine maintenance priority
        /// <summary>
        /// Fills the priority combo from the cached priority list, sorted and shown by Description;
        /// SetBinding later ties its selection to MachineMaintenancePriority.
        /// </summary>
        private void LoadMachineMaintenancePriorityComboBoxData()
        {
            this.IsProcessing = true;

            GenericUtil<MachineMaintenancePriority>.LoadComboBoxCachedData(CachedData.MachineMaintenancePriorityList, this.machineMaintenancePriorityComboBox.ComboBox);
            this.machineMaintenancePriorityComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
            this.machineMaintenancePriorityComboBox.ComboBox.DisplayMemberPath = "Description";

            this.IsProcessing = false;
        }
        #endregion

        #region user
        /// <summary>
        /// Fills two user combos: the supervisor combo from the division's supervisor list and the
        /// employee combo from all division users. Both are sorted and shown by FullName.
        /// </summary>
        private void LoadUserComboBoxesData()
        {
            this.IsProcessing = true;

            GenericUtil<User>.LoadComboBoxCachedData(CachedData.SupervisorUserFromCurrentDivisionList, this.supervisorComboBox.ComboBox);
            this.supervisorComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("FullName", System.ComponentModel.ListSortDirection.Ascending));
            this.supervisorComboBox.ComboBox.DisplayMemberPath = "FullName";

            GenericUtil<User>.LoadComboBoxCachedData(CachedData.UserFromCurrentDivisionList, this.employeeComboBox.ComboBox);
            this.employeeComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("FullName", System.ComponentModel.ListSortDirection.Ascending));
            this.employeeComboBox.ComboBox.DisplayMemberPath = "FullName";


            this.IsProcessing = false;
        }
        #endregion

        #region party
        /// <summary>
        /// Fills the contractor combo from the division's cached parties, sorted and shown by Name;
        /// SetBinding ties it to the schedule's Party.
        /// </summary>
        private void LoadPartyComboBoxData()
        {
            this.IsProcessing = true;

            GenericUtil<Party>.LoadComboBoxCachedData(CachedData.PartyFromCurrentDivisionList, this.contractorComboBox.ComboBox);
            this.contractorComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
            this.contractorComboBox.ComboBox.DisplayMemberPath = "Name";


            this.IsProcessing = false;
        }
        #endregion

        /// <summary>
        /// Reloads the main schedule list. It fetches every schedule through FindAll on each call
        /// and filters them in memory by the radio mode. In "all machines" mode it filters by work
        /// center; in "specified machine" mode it filters by _machine. In "specified machine" mode
        /// with no machine picked, the list keeps its previous contents and the base method is not
        /// called.
        /// </summary>
        protected override void LoadMainListControlData()
        {
            List<MachineMaintenanceSchedule> machineMaintenanceScheduleList = null;

            // FindAll runs only when both the manager and MainListControl exist; otherwise the
            // list stays null and the view is emptied below.
            if (_machineMaintenanceScheduleManager != null && this.MainListControl != null)
            {
                machineMaintenanceScheduleList = _machineMaintenanceScheduleManager.FindAll();
            }

            if (machineMaintenanceScheduleList != null)
            {
                // IsChecked is a nullable bool, so it is compared with true.
                if (this.forAllMachineRadioButton.IsChecked == true)
                {
                    this.IsProcessing = true;

                    if (_workCenter != null)
                    {
                        // Filters through each schedule's loaded Machine, so every schedule
                        // returned by FindAll needs a non-null Machine here. Example: schedules on
                        // machines in work centers 4, 4 and 6 with work center 4 picked leave two
                        // rows.
                        ObservableCollection<MachineMaintenanceSchedule> machineMaintenanceScheduleListByWorkCenter = new ObservableCollection<MachineMaintenanceSchedule>(machineMaintenanceScheduleList.Where(ms => ms.Machine.WorkCenterFK == _workCenter.Id).ToList());
                        GenericUtil<MachineMaintenanceSchedule>.LoadListViewCachedData(machineMaintenanceScheduleListByWorkCenter, this.MainListControl as Lorrania.Controls.LorraniaListView);
                    }
                    else
                    {
                        GenericUtil<MachineMaintenanceSchedule>.LoadListViewCachedData(new ObservableCollection<MachineMaintenanceSchedule>(machineMaintenanceScheduleList), this.MainListControl as Lorrania.Controls.LorraniaListView);
                    }
                    this.IsProcessing = false;

                    base.LoadMainListControlData();
                }
                else if (_machine != null)
                {
                    this.IsProcessing = true;

                    // Example: with _machine.Id 12, only schedules whose MachineFK is 12 are
                    // listed.
                    ObservableCollection<MachineMaintenanceSchedule> machineMaintenanceScheduleListByMachine = new ObservableCollection<MachineMaintenanceSchedule>(machineMaintenanceScheduleList.Where(ms => ms.MachineFK == _machine.Id).ToList());
                    GenericUtil<MachineMaintenanceSchedule>.LoadListViewCachedData(machineMaintenanceScheduleListByMachine, this.MainListControl as Lorrania.Controls.LorraniaListView);

                    this.IsProcessing = false;

                    base.LoadMainListControlData();
                }
            }
            else
            {
                // A null result from FindAll, or a missing manager, empties the schedule list.
                Lorrania.Controls.LorraniaListView machineMaintenanceScheduleListListView = this.MainListControl as Lorrania.Controls.LorraniaListView;

                this.IsProcessing = true;
                machineMaintenanceScheduleListListView.ItemsSource = null;
                this.IsProcessing = false;

                base.LoadMainListControlData();
            }

            // The condition fails only for a new schedule that is not being edited. In every other
            // state, if the machine list has a selection, the base selection handler is run again
            // with null arguments to reload the current row.
            if (!(IsNew) || IsEdit)
            {
                if (this.machineListListView.SelectedItem != null)
                {
                    this.MainListControl_SelectionChanged(null, null);
                }
            }
        }
        /// <summary>
        /// Gives the schedule list view one reorderable column bound to the schedule's Description.
        /// </summary>
        protected override void SetupMainListControl()
        {
            System.Windows.Controls.GridView gridView = new System.Windows.Controls.GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            System.Windows.Controls.GridViewColumn gridViewColumn;

            gridViewColumn = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.Separate, LorraniaGUILanguage.GetGUIText("Common", "Description"), System.Windows.TextAlignment.Center, "Description", System.Windows.TextAlignment.Left, null);
            gridView.Columns.Insert(0, gridViewColumn);

            this.machineMaintenanceScheduleListListView.View = gridView;
        }

        /// <summary>
        /// Builds the default schedule for a new entry. It takes the current machine, division,
        /// user and the present time. Repeat, due-by and estimated-down-time each get 1 of the
        /// cycle type looked up by code "002", starting at "8:00". Its priority is the one looked
        /// up by code "003".
        /// </summary>
        protected override void CreateData()
        {
            // A new object replaces WorkingData, so the controls now point at it.
            this.MachineMaintenanceSchedule = new MachineMaintenanceSchedule();

            // In "all machines" mode _machine may be null, and the machine combo then starts
            // empty; ValidateSaveData makes the user pick one before saving.
            this.MachineMaintenanceSchedule.Machine = _machine;
            this.MachineMaintenanceSchedule.Division = this.UserContext.CurrentDivision;
            this.MachineMaintenanceSchedule.CycleStartFrom = DateTime.Now;
            this.MachineMaintenanceSchedule.CycleStartAt = "8:00";
            // Each cycle type is looked up by code on every call; if the lookup returns null,
            // SetCycleTypeDescription shows an empty text for that type.
            this.MachineMaintenanceSchedule.CycleRepeatType = _machineMaintenanceCycleTypeManager.FindByCode("002");
            this.MachineMaintenanceSchedule.CycleRepeats = 1;
            this.MachineMaintenanceSchedule.CycleDueByType = _machineMaintenanceCycleTypeManager.FindByCode("002");
            this.MachineMaintenanceSchedule.CycleDueBy = 1;
            this.MachineMaintenanceSchedule.CycleEstimateDownTimeType = _machineMaintenanceCycleTypeManager.FindByCode("002");
            this.MachineMaintenanceSchedule.CycleEstimateDownTime = 1;
            this.MachineMaintenanceSchedule.CreateDateTime = DateTime.Now;
            this.MachineMaintenanceSchedule.User = this.UserContext.CurrentUser;
            this.MachineMaintenanceSchedule.MachineMaintenancePriority = _machineMaintenancePriorityManager.FindByCode("003");
                        
        }

        /// <summary>
        /// Ties the controls to the schedule's properties through binding paths. The machine combo
        /// is bound first, and the type combo is then reloaded for that machine before its binding
        /// is restored, so the schedule's current type can be found among the combo's items.
        /// </summary>
        protected override void SetBinding()
        {
            this.machineComboBox.ComboBox.SetBinding(WPF.Primitives.Selector.SelectedItemProperty, "Machine");
            this.LoadMachineMaintenanceScheduleTypeComboBoxData();
            this.machineMaintenanceScheduleTypeComboBox.ComboBox.SetBinding(WPF.Primitives.Selector.SelectedItemProperty, "MachineMaintenanceScheduleType");

            this.codeTextBox.TextBox.SetBinding(WPF.TextBox.TextProperty, "Code");
            this.displayTextBox.TextBox.SetBinding(WPF.TextBox.TextProperty, "Name");
            this.descriptionTextBox.TextBox.SetBinding(WPF.TextBox.TextProperty, "Description");

            this.machineMaintenancePriorityComboBox.ComboBox.SetBinding(WPF.Primitives.Selector.SelectedItemProperty, "MachineMaintenancePriority");

            // The cycle fields have no bindings; they are shown as text built by
            // SetCycleTypeDescription, which runs again after the cycle dialog changes them.
            this.SetCycleTypeDescription();
            
            // The supervisor combo is bound to User2 and the employee combo to User1.
            this.supervisorComboBox.ComboBox.SetBinding(WPF.Primitives.Selector.SelectedItemProperty, "User2");
            this.employeeComboBox.ComboBox.SetBinding(WPF.Primitives.Selector.SelectedItemProperty, "User1");
            this.contractorComboBox.ComboBox.SetBinding(WPF.Primitives.Selector.SelectedItemProperty, "Party");

            // Instructions and notes are bound through the inner TextBox like the code, name and
            // description fields.
            this.instructionsTextBox.TextBox.SetBinding(WPF.TextBox.TextProperty, "Instructions");

            this.notesTextBox.TextBox.SetBinding(WPF.TextBox.TextProperty, "Notes");
        }

        /// <summary>
        /// Builds the two cycle labels from the schedule's cycle fields and turns each null part
        /// into an empty string. With the CreateData defaults the second label reads "Repeat every
        /// 1 X at 8:00 for 1 X", where X is the Description of the cycle type found by code "002".
        /// </summary>
        private void SetCycleTypeDescription()
        {
            string startFrom = string.Empty;
            // A null start date leaves the first label as "Start from " with nothing after it.
            if (!(MachineMaintenanceSchedule.CycleStartFrom == null))
            {
                startFrom = DateTimeUtil.ToString(MachineMaintenanceSchedule.CycleStartFrom);
            }
            this.cycleTypeDescription1Label.Content = "Start from " + startFrom;

            string repeats = string.Empty;
            if (MachineMaintenanceSchedule.CycleRepeats != null)
            {
                repeats = MachineMaintenanceSchedule.CycleRepeats.ToString();
            }
            string repeatType = string.Empty;
            if (MachineMaintenanceSchedule.CycleRepeatType != null)
            {
                repeatType = MachineMaintenanceSchedule.CycleRepeatType.Description;
            }
            // CycleStartAt is used as it stands; a null value adds nothing to the string, because
            // C# string concatenation treats null as empty.
            string startAt = MachineMaintenanceSchedule.CycleStartAt;
            string dueBy = string.Empty;
            if (MachineMaintenanceSchedule.CycleDueBy != null)
            {
                dueBy = MachineMaintenanceSchedule.CycleDueBy.ToString();
            }
            string dueByType = string.Empty;
            if (MachineMaintenanceSchedule.CycleDueByType != null)
            {
                dueByType = MachineMaintenanceSchedule.CycleDueByType.Description;
            }
            // Estimated down time is not part of this text; only repeat, start time and due-by
            // appear.
            this.cycleTypeDescription2Label.Content = "Repeat every " + repeats + " " + repeatType + " at " + startAt + " for " + dueBy + " " + dueByType;
        }

        /// <summary>
        /// Sets which fields can be edited. Without access privilege the window closes at once. A
        /// new schedule follows AddPrivilege and hides both child tabs. A stored one follows
        /// ModifyPrivilege and shows the required-items tab; the work-orders tab is left to
        /// SetMainButtonsStatus.
        /// </summary>
        protected override void SetControlsStatus()
        {
            // AccessPrivilege is nullable-style compared with true, so a missing value counts as
            // no access.
            if (MaintenancePermission.AccessPrivilege != true)
            {
                this.CloseWindow();
                return;
            }

            if (IsNew)
            {
                this.machineComboBox.IsEnabled = (MaintenancePermission.AddPrivilege == true);

                this.machineMaintenanceScheduleTypeComboBox.IsEnabled = (MaintenancePermission.AddPrivilege == true);

                this.codeTextBox.IsEnabled = (MaintenancePermission.AddPrivilege == true);

                this.displayTextBox.IsEnabled = (MaintenancePermission.AddPrivilege == true);

                this.descriptionTextBox.IsEnabled = (MaintenancePermission.AddPrivilege == true);

                this.machineMaintenancePriorityComboBox.IsEnabled = (MaintenancePermission.AddPrivilege == true);

                this.supervisorComboBox.IsEnabled = (MaintenancePermission.AddPrivilege == true);

                this.employeeComboBox.IsEnabled = (MaintenancePermission.AddPrivilege == true);

                this.contractorComboBox.IsEnabled = (MaintenancePermission.AddPrivilege == true);

                this.instructionsTextBox.IsEnabled = (MaintenancePermission.AddPrivilege == true);

                this.notesTextBox.IsEnabled = (MaintenancePermission.AddPrivilege == true);

                // Both child tabs are hidden while the schedule is new; the return below skips the
                // stored-schedule settings, including the generate-work-orders button.
                this.requiredItemsInformationTabItem.Visibility = System.Windows.Visibility.Hidden;
                this.workOrdersInformationTabItem.Visibility = System.Windows.Visibility.Hidden;

                return;
            }

            // Each field follows ModifyPrivilege for a stored schedule.
            this.machineComboBox.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);

            this.machineMaintenanceScheduleTypeComboBox.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);

            this.codeTextBox.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);

            this.displayTextBox.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);

            this.descriptionTextBox.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);

            this.machineMaintenancePriorityComboBox.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);

            this.supervisorComboBox.IsEnabled = (MaintenancePermission.ModifyPrivilege == true); 

            this.employeeComboBox.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);

            this.contractorComboBox.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);

            this.instructionsTextBox.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);

            this.notesTextBox.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);

            // Generating work orders needs only the separate generate permission, not
            // ModifyPrivilege.
            this.generateWorkOrdersButton.IsEnabled = (_generateWorkOrderPermission.AccessPrivilege == true);

            this.requiredItemsInformationTabItem.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Sets the button states from IsNew, IsEdit and the permissions. It also hides the
        /// work-orders tab while a stored schedule has unsaved edits and shows it again once IsEdit
        /// is false. It runs again after every grid selection change and every child add, edit or
        /// delete.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            // For a new schedule New, Documents and Delete are off, and Save and Reset need both
            // pending edits and AddPrivilege.
            if (IsNew)
            {
                this.newButton.IsEnabled = false;
                this.documentButton.IsEnabled = false;
                if (!IsEdit)
                {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                }
                else
                {
                    this.saveButton.IsEnabled = (MaintenancePermission.AddPrivilege == true);
                    this.resetButton.IsEnabled = (MaintenancePermission.AddPrivilege == true);
                }
                this.deleteButton.IsEnabled = false;

                return;
            }

            // The work-orders tab is only toggled between Hidden and Visible here;
            // SetControlsStatus keeps it hidden for new schedules.
            if (IsEdit)
            {
                if (this.workOrdersInformationTabItem.Visibility == System.Windows.Visibility.Visible)
                {
                    this.workOrdersInformationTabItem.Visibility = System.Windows.Visibility.Hidden;
                }
            }
            else
            {
                if (this.workOrdersInformationTabItem.Visibility == System.Windows.Visibility.Hidden)
                {
                    this.workOrdersInformationTabItem.Visibility = System.Windows.Visibility.Visible;
                }
            }

            // For a stored schedule New follows AddPrivilege, Documents the document permission,
            // and Delete the DeletePrivilege.
            this.newButton.IsEnabled = (MaintenancePermission.AddPrivilege == true);
            this.documentButton.IsEnabled = (_documentPermission.AccessPrivilege == true);
            // Save and Reset stay off until an edit is pending, for example after
            // ChangeEditStatus.
            if (!IsEdit)
            {
                this.saveButton.IsEnabled = false;
                this.resetButton.IsEnabled = false;
            }
            else
            {
                this.saveButton.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
                this.resetButton.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
            }
            this.deleteButton.IsEnabled = (MaintenancePermission.DeletePrivilege == true);

            // Adding required items needs ModifyPrivilege; editing or deleting also needs a row
            // picked, since SelectedIndex is -1 when none is.
            this.addRequiredItemButton.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
            if (this.requiredItemsDataGrid.SelectedIndex < 0)
            {
                this.editRequiredItemButton.IsEnabled = false;
                this.deleteRequiredItemButton.IsEnabled = false;
            }
            else
            {
                this.editRequiredItemButton.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
                this.deleteRequiredItemButton.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
            }

            this.generateWorkOrdersButton.IsEnabled = (_generateWorkOrderPermission.AccessPrivilege == true);
            // Work-order edit and delete need a picked row plus their own permissions.
            if (this.workOrdersDataGrid.SelectedIndex < 0)
            {
                this.editWorkOrderButton.IsEnabled = false;
                this.deleteWorkOrderButton.IsEnabled = false;
            }
            else
            {
                this.editWorkOrderButton.IsEnabled = (_editWorkOrderPermission.AccessPrivilege == true);
                this.deleteWorkOrderButton.IsEnabled = (_deleteWorkOrderPermission.AccessPrivilege == true);

                // Every drop-down entry on the delete button follows the delete-all permission,
                // and each one is cast to LorraniaMenuItem. The menu is updated only when a work
                // order is picked, so with no row picked its entries keep their last state.
                int deleteWorkOrdersMenuItemCount = this.deleteWorkOrderButton.DropDownMenu.Items.Count;
                for (int i = 0; i < deleteWorkOrdersMenuItemCount; i++)
                {
                    Lorrania.Controls.LorraniaMenuItem menuItem = this.deleteWorkOrderButton.DropDownMenu.Items[i] as Lorrania.Controls.LorraniaMenuItem;
                    menuItem.IsEnabled = (_deleteAllWorkOrdersPermission.AccessPrivilege == true);
                }
            }
        }

        /// <summary>
        /// Prepares a blank schedule: it shows the details tab, focuses the code box and refreshes
        /// the document count before the base setup runs.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            this.machineMaintenanceScheduleInformationTabControl.SelectedItem = this.detailsInformationTabItem;
            this.codeTextBox.Focus();

            // For a new schedule the count reflects its current Id, and the document button stays
            // disabled while the schedule is new.
            this.LoadDocumentAmount();

            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// Checks the required fields in a fixed order: machine, schedule type, description,
        /// priority, supervisor. The first gap shows a localized warning, moves focus to that
        /// control and returns false. Code, name, employee, contractor, instructions and notes are
        /// not checked.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            if (this.machineComboBox.ComboBox.SelectedItem == null)
            {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "MachineBlankValidationDialogMessage"));
                this.machineComboBox.Focus();
                return false;
            }
            if (this.machineMaintenanceScheduleTypeComboBox.ComboBox.SelectedItem == null)
            {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "MachineMaintenanceScheduleTypeBlankValidationDialogMessage"));
                this.machineMaintenanceScheduleTypeComboBox.Focus();
                return false;
            }
            // Only an exactly empty string fails this check; a description of spaces passes.
            if (this.descriptionTextBox.Text == string.Empty)
            {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DescriptionBlankValidationDialogMessage"));
                this.descriptionTextBox.Focus();
                return false;
            }
            if (this.machineMaintenancePriorityComboBox.ComboBox.SelectedItem == null)
            {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "MachineMaintenancePriorityBlankValidationDialogMessage"));
                this.machineMaintenancePriorityComboBox.Focus();
                return false;
            }
            if (this.supervisorComboBox.ComboBox.SelectedItem == null)
            {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "SupervisorBlankValidationDialogMessage"));
                this.supervisorComboBox.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reloads the stored schedule by Id so the form edits fresh data. It returns null when the
        /// argument is not a schedule or the manager is missing.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase data = null;
            MachineMaintenanceSchedule existMachineMaintenanceSchedule = existData as MachineMaintenanceSchedule;
            if (existMachineMaintenanceSchedule != null && _machineMaintenanceScheduleManager != null)
            {
                data = _machineMaintenanceScheduleManager.FindById(existMachineMaintenanceSchedule.Id);
            }
            return data;
        }

        /// <summary>
        /// Fills both child grids when a stored schedule is opened.
        /// </summary>
        protected override void LoadControlsDataForOpenExist()
        {
            this.LoadRequiredItemsDataGridData();
            this.LoadWorkOrdersDataGridData();
        }

        /// <summary>
        /// Loads the schedule's required items and hands the grid the same ObservableCollection the
        /// schedule holds. Add, replace and delete therefore act on the collection the grid shows.
        /// A null result from the manager keeps any list the schedule already had, and a missing
        /// list becomes an empty one.
        /// </summary>
        private void LoadRequiredItemsDataGridData()
        {
            IsProcessing = true;
            // The grid is cleared under IsProcessing, so its selection handler returns early and
            // _machineMaintenanceRequiredItem keeps its old value until the user picks again.
            requiredItemsDataGrid.ItemsSource = null;
            if (this.MachineMaintenanceSchedule != null && _machineMaintenanceRequiredItemManager != null)
            {
                List<MachineMaintenanceRequiredItem> machineMaintenanceRequiredItemList = _machineMaintenanceRequiredItemManager.FindByMachineMaintenanceScheduleId(MachineMaintenanceSchedule.Id);
                if (machineMaintenanceRequiredItemList != null)
                {
                    MachineMaintenanceSchedule.MachineMaintenanceRequiredItemList = new ObservableCollection<MachineMaintenanceRequiredItem>(machineMaintenanceRequiredItemList);
                }
            }
            if (MachineMaintenanceSchedule.MachineMaintenanceRequiredItemList == null)
            {
                MachineMaintenanceSchedule.MachineMaintenanceRequiredItemList = new ObservableCollection<MachineMaintenanceRequiredItem>();
            }
            // Bound after the null check, so the grid never gets a null source from this method.
            requiredItemsDataGrid.ItemsSource = MachineMaintenanceSchedule.MachineMaintenanceRequiredItemList;
            requiredItemsDataGrid.SelectedIndex = -1;

            // Columns are rebuilt after the data is bound, on every load.
            this.SetupRequiredItemsDataGrid();

            IsProcessing = false;
        }

        /// <summary>
        /// Rebuilds the seven required-item columns in a fixed order, with i counting insert
        /// positions, and then applies the user's saved column preferences over that default
        /// layout.
        /// </summary>
        private void SetupRequiredItemsDataGrid()
        {
            this.requiredItemsDataGrid.Columns.Clear();
            int i = 0;

            //Name
            Lorrania.Controls.LorraniaDataGridTextColumn nameColumn = new LorraniaDataGridTextColumn();
            nameColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Name"));
            nameColumn.ColumnMode = ColumnMode.Separate;
            nameColumn.Binding = new System.Windows.Data.Binding("Name");
            nameColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            this.requiredItemsDataGrid.Columns.Insert(i, nameColumn);
            i++;

            //Supplier Name
            Lorrania.Controls.LorraniaDataGridTextColumn itemPartyColumn = new LorraniaDataGridTextColumn();
            itemPartyColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SupplierName"));
            itemPartyColumn.ColumnMode = ColumnMode.Separate;
            // Nested path; a row with no Party shows an empty cell, because a WPF binding yields
            // no value when a step in its path is null.
            itemPartyColumn.Binding = new System.Windows.Data.Binding("Party.Name");
            itemPartyColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            this.requiredItemsDataGrid.Columns.Insert(i, itemPartyColumn);
            i++;

            //Quantity
            Lorrania.Controls.LorraniaDataGridQuantityColumn quantityColumn = new LorraniaDataGridQuantityColumn();
            quantityColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
            quantityColumn.ColumnMode = ColumnMode.Separate;
            quantityColumn.Binding = new System.Windows.Data.Binding("Quantity");
            quantityColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            this.requiredItemsDataGrid.Columns.Insert(i, quantityColumn);
            i++;

            //Unit Price
            Lorrania.Controls.LorraniaDataGridStandardCurrencyColumn unitPriceColumn = new LorraniaDataGridStandardCurrencyColumn();
            unitPriceColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "UnitPrice"));
            unitPriceColumn.ColumnMode = ColumnMode.Separate;
            unitPriceColumn.Binding = new System.Windows.Data.Binding("UnitPrice");
            unitPriceColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            this.requiredItemsDataGrid.Columns.Insert(i, unitPriceColumn);
            i++;

            //Extended Price
            Lorrania.Controls.LorraniaDataGridStandardCurrencyColumn extendedPriceColumn = new LorraniaDataGridStandardCurrencyColumn();
            extendedPriceColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ExtendedPrice"));
            extendedPriceColumn.ColumnMode = ColumnMode.Separate;
            // ExtendedPrice is read from the item as it is; nothing in this grid computes it.
            extendedPriceColumn.Binding = new System.Windows.Data.Binding("ExtendedPrice");
            extendedPriceColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            this.requiredItemsDataGrid.Columns.Insert(i, extendedPriceColumn);
            i++;

            //Part Number
            Lorrania.Controls.LorraniaDataGridTextColumn itemPartNumberColumn = new LorraniaDataGridTextColumn();
            itemPartNumberColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            itemPartNumberColumn.ColumnMode = ColumnMode.Separate;
            // Part number comes through the row's Item, so rows without an Item show an empty
            // cell.
            itemPartNumberColumn.Binding = new System.Windows.Data.Binding("Item.PartNumber");
            itemPartNumberColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            this.requiredItemsDataGrid.Columns.Insert(i, itemPartNumberColumn);
            i++;

            //Notes
            Lorrania.Controls.LorraniaDataGridTextColumn notesColumn = new LorraniaDataGridTextColumn();
            notesColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Notes"));
            notesColumn.ColumnMode = ColumnMode.Separate;
            notesColumn.Binding = new System.Windows.Data.Binding("Notes");
            notesColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            this.requiredItemsDataGrid.Columns.Insert(i, notesColumn);
            i++;

           // Loaded only after all columns exist, so saved order and widths can apply to every
           // column.
           this.requiredItemsDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// Loads the schedule's work orders in the same way as the required items: it fetches them
        /// by schedule Id, stores them on the schedule, falls back to an empty list and binds the
        /// grid to that collection with no row selected.
        /// </summary>
        private void LoadWorkOrdersDataGridData()
        {
            IsProcessing = true;
            workOrdersDataGrid.ItemsSource = null;
            if (this.MachineMaintenanceSchedule != null && _machineMaintenanceScheduleWorkOrderManager != null)
            {
                // Called again after work orders are generated or bulk-deleted, so the grid shows
                // what the store now holds.
                List<MachineMaintenanceScheduleWorkOrder> machineMaintenanceScheduleWorkOrderList = _machineMaintenanceScheduleWorkOrderManager.FindByMachineMaintenanceScheduleId(MachineMaintenanceSchedule.Id);
                if (machineMaintenanceScheduleWorkOrderList != null)
                {
                    MachineMaintenanceSchedule.MachineMaintenanceScheduleWorkOrderList = new ObservableCollection<MachineMaintenanceScheduleWorkOrder>(machineMaintenanceScheduleWorkOrderList);
                }
            }
            if (MachineMaintenanceSchedule.MachineMaintenanceScheduleWorkOrderList == null)
            {
                MachineMaintenanceSchedule.MachineMaintenanceScheduleWorkOrderList = new ObservableCollection<MachineMaintenanceScheduleWorkOrder>();
            }
            workOrdersDataGrid.ItemsSource = MachineMaintenanceSchedule.MachineMaintenanceScheduleWorkOrderList;
            workOrdersDataGrid.SelectedIndex = -1;

            this.SetupWorkOrdersDataGrid();

            IsProcessing = false;
        }

        /// <summary>
        /// Rebuilds the thirteen work-order columns in a fixed order and then applies saved user
        /// preferences. The create date uses a date-only column, and the projected, due and actual
        /// times use date-time columns.
        /// </summary>
        private void SetupWorkOrdersDataGrid()
        {
            this.workOrdersDataGrid.Columns.Clear();
            int i = 0;

            //Is Locked
            Lorrania.Controls.LorraniaDataGridCheckBoxColumn isLockedColumn = new LorraniaDataGridCheckBoxColumn();
            isLockedColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "IsLocked"));
            isLockedColumn.ColumnMode = ColumnMode.Separate;
            isLockedColumn.Binding = new System.Windows.Data.Binding("IsLocked");
            isLockedColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            this.workOrdersDataGrid.Columns.Insert(i, isLockedColumn);
            i++;

            //Work Order Number
            Lorrania.Controls.LorraniaDataGridIntegerColumn numberColumn = new LorraniaDataGridIntegerColumn();
            numberColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNumber"));
            numberColumn.ColumnMode = ColumnMode.Separate;
            numberColumn.Binding = new System.Windows.Data.Binding("MachineMaintenanceScheduleWorkOrderNumber");
            numberColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            this.workOrdersDataGrid.Columns.Insert(i, numberColumn);
            i++;

            //Work Order Code
            Lorrania.Controls.LorraniaDataGridTextColumn codeColumn = new LorraniaDataGridTextColumn();
            codeColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkOrderCode"));
            codeColumn.ColumnMode = ColumnMode.Separate;
            codeColumn.Binding = new System.Windows.Data.Binding("Code");
            codeColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            this.workOrdersDataGrid.Columns.Insert(i, codeColumn);
            i++;

            //Description
            Lorrania.Controls.LorraniaDataGridTextColumn descriptionColumn = new LorraniaDataGridTextColumn();
            descriptionColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            descriptionColumn.ColumnMode = ColumnMode.Separate;
            descriptionColumn.Binding = new System.Windows.Data.Binding("Description");
            descriptionColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            this.workOrdersDataGrid.Columns.Insert(i, descriptionColumn);
            i++;

            //Status
            Lorrania.Controls.LorraniaDataGridTextColumn statusColumn = new LorraniaDataGridTextColumn();
            statusColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Status"));
            statusColumn.ColumnMode = ColumnMode.Separate;
            // Status and priority are shown through the Description of the related object, so a
            // row missing either shows an empty cell.
            statusColumn.Binding = new System.Windows.Data.Binding("MachineMaintenanceScheduleWorkOrderStatus.Description");
            statusColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            this.workOrdersDataGrid.Columns.Insert(i, statusColumn);
            i++;

            //Employee
            Lorrania.Controls.LorraniaDataGridTextColumn employeeColumn = new LorraniaDataGridTextColumn();
            employeeColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Employee"));
            employeeColumn.ColumnMode = ColumnMode.Separate;
            // The employee column reads FullName through the work order's User1.
            employeeColumn.Binding = new System.Windows.Data.Binding("User1.FullName");
            employeeColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            this.workOrdersDataGrid.Columns.Insert(i, employeeColumn);
            i++;

            //Create Date
            Lorrania.Controls.LorraniaDataGridDateColumn createDateColumn = new LorraniaDataGridDateColumn();
            createDateColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CreateDate"));
            createDateColumn.ColumnMode = ColumnMode.Separate;
            createDateColumn.Binding = new System.Windows.Data.Binding("CreateDateTime");
            createDateColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            this.workOrdersDataGrid.Columns.Insert(i, createDateColumn);
            i++;

            //Projected Start Date
            Lorrania.Controls.LorraniaDataGridDateTimeColumn projectedStartDateColumn = new LorraniaDataGridDateTimeColumn();
            projectedStartDateColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ProjectedStartDate"));
            projectedStartDateColumn.ColumnMode = ColumnMode.Separate;
            projectedStartDateColumn.Binding = new System.Windows.Data.Binding("ProjectedStartDate");
            projectedStartDateColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            this.workOrdersDataGrid.Columns.Insert(i, projectedStartDateColumn);
            i++;

            //Due Date
            Lorrania.Controls.LorraniaDataGridDateTimeColumn dueDateColumn = new LorraniaDataGridDateTimeColumn();
            dueDateColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DueDate"));
            dueDateColumn.ColumnMode = ColumnMode.Separate;
            dueDateColumn.Binding = new System.Windows.Data.Binding("DueDateTime");
            dueDateColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            this.workOrdersDataGrid.Columns.Insert(i, dueDateColumn);
            i++;

            //Actual Start
            Lorrania.Controls.LorraniaDataGridDateTimeColumn actualStartColumn = new LorraniaDataGridDateTimeColumn();
            actualStartColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ActualStart"));
            actualStartColumn.ColumnMode = ColumnMode.Separate;
            actualStartColumn.Binding = new System.Windows.Data.Binding("StartDateTime");
            actualStartColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            this.workOrdersDataGrid.Columns.Insert(i, actualStartColumn);
            i++;

            //Actual End
            Lorrania.Controls.LorraniaDataGridDateTimeColumn actualEndColumn = new LorraniaDataGridDateTimeColumn();
            actualEndColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ActualEnd"));
            actualEndColumn.ColumnMode = ColumnMode.Separate;
            actualEndColumn.Binding = new System.Windows.Data.Binding("EndDateTime");
            actualEndColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            this.workOrdersDataGrid.Columns.Insert(i, actualEndColumn);
            i++;

            //Priority 
            Lorrania.Controls.LorraniaDataGridTextColumn priorityColumn = new LorraniaDataGridTextColumn();
            priorityColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Priority"));
            priorityColumn.ColumnMode = ColumnMode.Separate;
            priorityColumn.Binding = new System.Windows.Data.Binding("MachineMaintenancePriority.Description");
            priorityColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            this.workOrdersDataGrid.Columns.Insert(i, priorityColumn);
            i++;

            //Progress 
            Lorrania.Controls.LorraniaDataGridIntegerColumn progressColumn = new LorraniaDataGridIntegerColumn();
            progressColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Progress"));
            progressColumn.ColumnMode = ColumnMode.Separate;
            // Progress is shown as an integer column bound as it is.
            progressColumn.Binding = new System.Windows.Data.Binding("Progress");
            progressColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            this.workOrdersDataGrid.Columns.Insert(i, progressColumn);
            i++;


            // Saved preferences are applied last, over the default order built above.
            this.workOrdersDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// Focuses the code box and refreshes the document count for the opened schedule before the
        /// base setup runs.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            this.codeTextBox.Focus();
            this.LoadDocumentAmount();

            base.SetupControlsForOpenExist();
        }

        /// <summary>
        /// Saves the whole working schedule through the manager and clears IsEdit on success. A
        /// failure shows the exception text in a localized error box, clears IsProcessing and
        /// returns false. A missing schedule or manager returns true without saving.
        /// </summary>
        protected override bool SaveData()
        {
            if (MachineMaintenanceSchedule != null && _machineMaintenanceScheduleManager != null)
            {
                IsProcessing = true;
                try
                {
                    _machineMaintenanceScheduleManager.Save(MachineMaintenanceSchedule);
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }

        /// <summary>
        /// Deletes the schedule's required items by schedule Id first, then the schedule itself,
        /// inside one LorraniaTransaction. Complete is reached only when both calls succeed. An
        /// exception shows an error box and returns false before Complete, and the using block then
        /// disposes the transaction.
        /// </summary>
        protected override bool DeleteData()
        {
            // The required-item manager is checked too, because the child rows are removed through
            // it.
            if (MachineMaintenanceSchedule != null && _machineMaintenanceScheduleManager != null && _machineMaintenanceRequiredItemManager != null)
            {
                IsProcessing = true;

                using (LorraniaTransaction trans = new LorraniaTransaction())
                {
                    try
                    {
                        _machineMaintenanceRequiredItemManager.DeleteByMachineMaintenanceScheduleId(MachineMaintenanceSchedule.Id);
                        _machineMaintenanceScheduleManager.Delete(MachineMaintenanceSchedule);

                        trans.Complete();
                        IsEdit = false;
                    }
                    catch (Exception ex)
                    {
                        Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", ex.ToString()));
                        IsProcessing = false;
                        return false;
                    }
                }

                IsProcessing = false;
            }
            return true;
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Switches the work center. It refilters the machine list, picks its first machine, starts
        /// a new blank schedule and resets the form. In "specified machine" mode it then puts that
        /// machine into the combo; otherwise it clears the combo.
        /// </summary>
        private void WorkCenterComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (this.IsProcessing)
            {
                return;
            }

            // The selection comes from the combo itself; a cleared selection makes _workCenter
            // null and lifts the filter.
            _workCenter = this.workCenterComboBox.ComboBox.SelectedItem as WorkCenter;
            
            this.LoadMachineListListViewData();

            // The first machine is picked under IsProcessing so
            // MachineListListView_SelectionChanged does not run a second reset. With an empty
            // list, _machine becomes null.
            this.IsProcessing = true;
            int machineIndex = -1;
            if (this.machineListListView.Items.Count > 0)
            {
                machineIndex = 0;
            }
            this.machineListListView.SelectedIndex = machineIndex;
            if (machineIndex != -1)
            {
                _machine = this.machineListListView.Items.GetItemAt(machineIndex) as Machine;
            }
            else
            {
                _machine = null;
            }
            this.IsProcessing = false;

            // A new schedule is created before ResetForm reloads the combos and the schedule list
            // for the new _workCenter and _machine.
            this.CreateNew();
            this.ResetForm();

            // Reading IsChecked.Value expects the radio to hold true or false.
            if (this.forASpecifiedMachineRadioButton.IsChecked.Value)
            {
                this.machineComboBox.ComboBox.SelectedItem = _machine;
            }
            else
            {
                this.machineComboBox.ComboBox.SelectedItem = null;
            }
        }

        /// <summary>
        /// Reloads the machine combo, the type combo and the main list for the current filters. It
        /// then blanks the code, name, description, instructions and notes boxes and clears the
        /// supervisor, employee and contractor choices; the priority choice is left as it is.
        /// </summary>
        private void ResetForm()
        {
            // The machine combo is refilled first, so the type combo that follows is built for
            // whatever machine stays selected.
            this.LoadMachineComboBoxData();
            this.LoadMachineMaintenanceScheduleTypeComboBoxData();
            this.LoadMainListControlData();


            this.codeTextBox.TextBox.Text = string.Empty;
            this.displayTextBox.TextBox.Text = string.Empty;
            this.descriptionTextBox.TextBox.Text = string.Empty;
            this.supervisorComboBox.ComboBox.SelectedItem = null;
            this.employeeComboBox.ComboBox.SelectedItem = null;
            this.contractorComboBox.ComboBox.SelectedItem = null;
            this.instructionsTextBox.Text = string.Empty;
            this.notesTextBox.Text = string.Empty;
        }

        /// <summary>
        /// Switches to "all machines" mode: the machine list is disabled, the machine combo is
        /// cleared and the schedule list is refiltered by work center only. _machine is not cleared
        /// here.
        /// </summary>
        private void ForAllMachineRadioButton_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.IsProcessing)
            {
                return;
            }

            this.machineListListView.IsEnabled = false;
            this.machineComboBox.ComboBox.SelectedItem = null;
            this.LoadMainListControlData();
        }

        /// <summary>
        /// Switches to "specified machine" mode. Under IsProcessing it picks the first machine in
        /// the list, enables the list and puts that machine into the combo; MachineComboBox_Changed
        /// therefore returns early and the type combo is not rebuilt here. The schedule list is
        /// reloaded after the flag is cleared.
        /// </summary>
        private void ForASpecifiedMachineRadioButton_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.IsProcessing)
            {
                return;
            }

            this.IsProcessing = true;
            // With no machines in the list, _machine becomes null and LoadMainListControlData
            // leaves the schedule list unchanged.
            int machineIndex = -1;
            if (this.machineListListView.Items.Count > 0)
            {
                machineIndex = 0;
            }
            this.machineListListView.SelectedIndex = machineIndex;
            if (machineIndex != -1)
            {
                _machine = this.machineListListView.Items.GetItemAt(machineIndex) as Machine;
            }
            else
            {
                _machine = null;
            }
            this.machineListListView.IsEnabled = true;

            this.machineComboBox.ComboBox.SelectedItem = _machine;
            this.IsProcessing = false;
            this.LoadMainListControlData();
        }

        /// <summary>
        /// Picks a machine from the list. The form is reset first, while _machine still holds the
        /// previous machine, so the schedule list loads once for it and once more below for the new
        /// one. A blank new schedule is created last.
        /// </summary>
        private void MachineListListView_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (this.IsProcessing)
            {
                return;
            }

            this.ResetForm();
            _machine = this.machineListListView.SelectedItem as Machine;
            // Putting the machine into the combo here, with IsProcessing clear, lets
            // MachineComboBox_Changed rebuild the type combo for it.
            this.machineComboBox.ComboBox.SelectedItem = _machine;
            this.LoadMainListControlData();

            this.CreateNew();
            
        }

        /// <summary>
        /// Rebuilds the schedule types offered whenever the machine changes, unless the change came
        /// from code under IsProcessing.
        /// </summary>
        private void MachineComboBox_Changed(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
        {
            if (this.IsProcessing)
            {
                return;
            }

            this.LoadMachineMaintenanceScheduleTypeComboBoxData();
        }

        /// <summary>
        /// Opens the cycle dialog on the working schedule. A non-null result is copied back,
        /// including its children, into the same object; the cycle labels are then rebuilt and the
        /// form is marked as edited. A null result changes nothing.
        /// </summary>
        private void EditCycleTypeButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            MachineMaintenanceSchedule machineMaintenanceSchedule = UIManager.UIManager.ShowMachineMaintenanceScheduleCycleMaintenanceDialog(MachineMaintenanceSchedule);
            if (machineMaintenanceSchedule != null)
            {
                MachineMaintenanceSchedule.CopyIncludeChildrenFrom(machineMaintenanceSchedule);
                this.SetCycleTypeDescription();
                ChangeEditStatus();
            }
        }

        /// <summary>
        /// Opens the schedule-type maintenance window; the cached type list used by the combo is
        /// not reloaded here.
        /// </summary>
        private void MachineMaintenanceScheduleTypeComboBox_LookUp(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
        {
            UIManager.UIManager.ShowMachineMaintenanceScheduleTypeMaintenanceWindow();
        }
        #endregion


        #region Required Items
        /// <summary>
        /// Saves the user's column order whenever a required-item column is moved, so
        /// LoadUserPreferences restores it next time.
        /// </summary>
        private void RequiredItemsDataGrid_ColumnDisplayIndexChanged(object sender, System.Windows.Controls.DataGridColumnEventArgs e)
        {
            this.requiredItemsDataGrid.SaveUserPreferences();
        }

        /// <summary>
        /// Tracks the picked required item and refreshes the button states, so edit and delete
        /// enable only while a row is picked.
        /// </summary>
        private void RequiredItemsDataGrid_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (this.IsProcessing)
            {
                return;
            }

            _machineMaintenanceRequiredItem = this.requiredItemsDataGrid.SelectedItem as MachineMaintenanceRequiredItem;

            this.SetMainButtonsStatus();
        }

        /// <summary>
        /// A double-click edits the row only with ModifyPrivilege, the same right that enables the
        /// edit button.
        /// </summary>
        private void RequiredItemsDataGrid_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (MaintenancePermission.ModifyPrivilege != true)
            {
                return;
            }

            this.EditRequiredItem();
        }

        /// <summary>
        /// Edits the picked required item through a dialog. The dialog's result gets its schedule
        /// link set. For a stored schedule it is saved and reloaded at once, and a failed save
        /// stops the flow. It then replaces the old item in the schedule's collection and becomes
        /// the selection. A new schedule is only marked as edited, and its items wait for the
        /// schedule's own save.
        /// </summary>
        private void EditRequiredItem()
        {
            if (_machineMaintenanceRequiredItem != null)
            {
                MachineMaintenanceRequiredItem newMachineMaintenanceRequiredItem = UIManager.UIManager.ShowMachineMaintenanceRequiredItemMaintenanceDialog(_machineMaintenanceRequiredItem, false);
                if (newMachineMaintenanceRequiredItem != null)
                {
                    CorrectSaveMachineMaintenanceRequiredItemData(ref newMachineMaintenanceRequiredItem);
                    // The && short-circuit means the item is saved only when the schedule is
                    // already stored; for a new schedule the save is skipped and the flow goes on.
                    if (!(MachineMaintenanceSchedule.IsNew) && (!(this.SaveMachineMaintenanceRequiredItemData(ref newMachineMaintenanceRequiredItem))))
                    {
                        return;
                    }
                    // The replace and reselect run under IsProcessing, so the grid's handler does
                    // not fire; the field is set by hand on the next lines.
                    this.IsProcessing = true;
                    MachineMaintenanceSchedule.ReplaceMachineMaintenanceRequiredItem(_machineMaintenanceRequiredItem, newMachineMaintenanceRequiredItem);
                    this.requiredItemsDataGrid.SelectedItem = newMachineMaintenanceRequiredItem;
                    _machineMaintenanceRequiredItem = newMachineMaintenanceRequiredItem;
                    this.IsProcessing = false;
                    // For a new schedule ChangeEditStatus marks the form edited, so Save becomes
                    // the way to store the items; stored schedules only refresh their buttons.
                    if (MachineMaintenanceSchedule.IsNew)
                    {
                        this.ChangeEditStatus();
                        return;
                    }
                    this.SetMainButtonsStatus();
                }
            }
        }

        /// <summary>
        /// Fills in a missing schedule link on a required item. A new schedule links to the working
        /// object itself. A stored one links to a fresh copy loaded by Id, not to the form's
        /// working object. An item that already has a link is left alone.
        /// </summary>
        private void CorrectSaveMachineMaintenanceRequiredItemData(ref MachineMaintenanceRequiredItem machineMaintenanceRequiredItem)
        {
            IsProcessing = true;
            if (machineMaintenanceRequiredItem.MachineMaintenanceSchedule == null)
            {
                if (MachineMaintenanceSchedule.IsNew)
                {
                    machineMaintenanceRequiredItem.MachineMaintenanceSchedule = MachineMaintenanceSchedule;
                }
                else
                {
                    machineMaintenanceRequiredItem.MachineMaintenanceSchedule = _machineMaintenanceScheduleManager.FindById(MachineMaintenanceSchedule.Id);
                }
            }
            IsProcessing = false;
        }

        /// <summary>
        /// Saves one required item and then reloads it by Id through the ref parameter, so the
        /// caller goes on with the stored copy rather than the dialog's object. The reload uses the
        /// Id after Save. A null item or manager returns true without saving.
        /// </summary>
        private bool SaveMachineMaintenanceRequiredItemData(ref MachineMaintenanceRequiredItem machineMaintenanceRequiredItem)
        {
            if (machineMaintenanceRequiredItem != null && _machineMaintenanceRequiredItemManager != null)
            {
                IsProcessing = true;
                try
                {
                    _machineMaintenanceRequiredItemManager.Save(machineMaintenanceRequiredItem);
                    machineMaintenanceRequiredItem = _machineMaintenanceRequiredItemManager.FindById(machineMaintenanceRequiredItem.Id);
                }
                catch (Exception ex)
                {
                    // Error texts for child rows come from this window's own language section; the
                    // text includes the exception.
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("MachineMaintenanceScheduleMaintenance", "UnableSaveMachineMaintenanceRequiredItemErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }

        private void AddRequiredItemButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.AddRequiredItem();
        }

        /// <summary>
        /// Adds a required item: the dialog opened with null returns a new item or null on cancel.
        /// It then follows the same link, save, select and edit-status steps as editing, but
        /// appends the item to the schedule instead of replacing one.
        /// </summary>
        private void AddRequiredItem()
        {
            MachineMaintenanceRequiredItem newMachineMaintenanceRequiredItem = UIManager.UIManager.ShowMachineMaintenanceRequiredItemMaintenanceDialog(null, false);
            if (newMachineMaintenanceRequiredItem != null)
            {
                CorrectSaveMachineMaintenanceRequiredItemData(ref newMachineMaintenanceRequiredItem);
                if (!(MachineMaintenanceSchedule.IsNew) && (!(this.SaveMachineMaintenanceRequiredItemData(ref newMachineMaintenanceRequiredItem))))
                {
                    return;
                }
                this.IsProcessing = true;
                // Appended under IsProcessing; since the grid is bound to the schedule's
                // collection, the new row can be selected right after.
                MachineMaintenanceSchedule.AddMachineMaintenanceRequiredItem(newMachineMaintenanceRequiredItem);
                this.requiredItemsDataGrid.SelectedItem = newMachineMaintenanceRequiredItem;
                _machineMaintenanceRequiredItem = newMachineMaintenanceRequiredItem;
                this.IsProcessing = false;
                if (MachineMaintenanceSchedule.IsNew)
                {
                    this.ChangeEditStatus();
                    return;
                }
                this.SetMainButtonsStatus();
            }
        }

        private void EditRequiredItemButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.EditRequiredItem();
        }

        private void DeleteRequiredItemButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.DeleteRequiredItem();
        }

        /// <summary>
        /// Deletes the picked required item after confirmation. It removes it from the store only
        /// for a stored schedule, then from the schedule's collection. The selection then moves to
        /// the previous row. Example: with rows A, B, C, deleting B (index 1) selects A; deleting A
        /// (index 0) selects B, now first; deleting the only row leaves nothing selected.
        /// </summary>
        private void DeleteRequiredItem()
        {
            if (_machineMaintenanceRequiredItem != null)
            {
                if (!(this.ConfirmDeleteRequiredItem()))
                {
                    return;
                }
                if (!(this.ValidateDeleteMachineMaintenanceRequiredItemData()))
                {
                    return;
                }
                // The index is taken before removal, because the item is no longer in the grid's
                // items afterwards.
                int selectedIndex = this.requiredItemsDataGrid.Items.IndexOf(_machineMaintenanceRequiredItem);
                // For a stored schedule a failed store delete stops here, leaving the row in the
                // grid.
                if (!(MachineMaintenanceSchedule.IsNew) && (!(this.DeleteMachineMaintenanceRequiredItemData())))
                {
                    return;
                }
                this.IsProcessing = true;
                MachineMaintenanceSchedule.DeleteMachineMaintenanceRequiredItem(_machineMaintenanceRequiredItem);
                // After removal, an index above 0 steps back one row, index 0 stays on the new
                // first row, and an empty grid gives -1.
                if (this.requiredItemsDataGrid.Items.Count > 0)
                {
                    if (selectedIndex > 0)
                    {
                        selectedIndex = (selectedIndex - 1);
                    }
                }
                else
                {
                    selectedIndex = -1;
                }
                MachineMaintenanceRequiredItem newMachineMaintenanceRequiredItem = null;
                if (selectedIndex >= 0)
                {
                    newMachineMaintenanceRequiredItem = this.requiredItemsDataGrid.Items.GetItemAt(selectedIndex) as MachineMaintenanceRequiredItem;
                }
                this.requiredItemsDataGrid.SelectedItem = newMachineMaintenanceRequiredItem;
                _machineMaintenanceRequiredItem = newMachineMaintenanceRequiredItem;
                this.IsProcessing = false;
                if (MachineMaintenanceSchedule.IsNew)
                {
                    ChangeEditStatus();
                    return;
                }
                this.SetMainButtonsStatus();
            }
        }

        /// <summary>
        /// Returns the user's answer from the localized confirmation box; false stops the delete.
        /// </summary>
        private bool ConfirmDeleteRequiredItem()
        {
            return Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("MachineMaintenanceScheduleMaintenance", "DeleteMachineMaintenanceRequiredItemConfirmationDialogMessage"));
        }

        /// <summary>
        /// Returns true in every case, so a delete is gated only by the confirmation.
        /// </summary>
        private bool ValidateDeleteMachineMaintenanceRequiredItemData()
        {
            return true;
        }

        /// <summary>
        /// Deletes the picked required item through its manager. On failure it shows the exception
        /// in an error box and returns false; a missing item or manager returns true without
        /// deleting.
        /// </summary>
        private bool DeleteMachineMaintenanceRequiredItemData()
        {
            if (_machineMaintenanceRequiredItem != null && _machineMaintenanceRequiredItemManager != null)
            {
                IsProcessing = true;
                try
                {
                    _machineMaintenanceRequiredItemManager.Delete(_machineMaintenanceRequiredItem);
                }
                catch (Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("MachineMaintenanceScheduleMaintenance", "UnableDeleteMachineMaintenanceRequiredItemErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }

        #endregion

        #region Work Orders

        /// <summary>
        /// Saves the work-order grid's column order whenever a column is moved.
        /// </summary>
        private void WorkOrdersDataGrid_ColumnDisplayIndexChanged(object sender, System.Windows.Controls.DataGridColumnEventArgs e)
        {
            this.workOrdersDataGrid.SaveUserPreferences();
        }

        /// <summary>
        /// Tracks the picked work order and refreshes the button states, including the delete
        /// drop-down entries.
        /// </summary>
        private void WorkOrdersDataGrid_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (this.IsProcessing)
            {
                return;
            }

            _machineMaintenanceScheduleWorkOrder = this.workOrdersDataGrid.SelectedItem as MachineMaintenanceScheduleWorkOrder;

            this.SetMainButtonsStatus();
        }

        /// <summary>
        /// A double-click edits only with the edit-work-order permission, matching the edit button,
        /// not ModifyPrivilege.
        /// </summary>
        private void WorkOrdersDataGrid_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (_editWorkOrderPermission.AccessPrivilege != true)
            {
                return;
            }

            this.EditWorkOrder();
        }

        /// <summary>
        /// Edits the picked work order through a dialog that also receives the working schedule.
        /// The result follows the same steps as required items: set the link, save and reload at
        /// once for a stored schedule, replace in the schedule's collection, reselect, then mark
        /// the form edited for a new schedule or refresh the buttons.
        /// </summary>
        private void EditWorkOrder()
        {
            if (_machineMaintenanceScheduleWorkOrder != null)
            {
                MachineMaintenanceScheduleWorkOrder newMachineMaintenanceScheduleWorkOrder = UIManager.UIManager.ShowMachineMaintenanceScheduleWorkOrderMaintenanceDialog(_machineMaintenanceScheduleWorkOrder, MachineMaintenanceSchedule);
                if (newMachineMaintenanceScheduleWorkOrder != null)
                {
                    CorrectSaveMachineMaintenanceScheduleWorkOrderData(ref newMachineMaintenanceScheduleWorkOrder);
                    if (!(MachineMaintenanceSchedule.IsNew) && (!(this.SaveMachineMaintenanceScheduleWorkOrderData(ref newMachineMaintenanceScheduleWorkOrder))))
                    {
                        return;
                    }
                    this.IsProcessing = true;
                    MachineMaintenanceSchedule.ReplaceMachineMaintenanceScheduleWorkOrder(_machineMaintenanceScheduleWorkOrder, newMachineMaintenanceScheduleWorkOrder);
                    this.workOrdersDataGrid.SelectedItem = newMachineMaintenanceScheduleWorkOrder;
                    _machineMaintenanceScheduleWorkOrder = newMachineMaintenanceScheduleWorkOrder;
                    this.IsProcessing = false;
                    if (MachineMaintenanceSchedule.IsNew)
                    {
                        this.ChangeEditStatus();
                        return;
                    }
                    this.SetMainButtonsStatus();
                }
            }
        }

        /// <summary>
        /// Fills in a missing schedule link on a work order the same way as for required items: the
        /// working object for a new schedule, or a fresh copy loaded by Id for a stored one.
        /// </summary>
        private void CorrectSaveMachineMaintenanceScheduleWorkOrderData(ref MachineMaintenanceScheduleWorkOrder machineMaintenanceScheduleWorkOrder)
        {
            IsProcessing = true;
            if (machineMaintenanceScheduleWorkOrder.MachineMaintenanceSchedule == null)
            {
                if (MachineMaintenanceSchedule.IsNew)
                {
                    machineMaintenanceScheduleWorkOrder.MachineMaintenanceSchedule = MachineMaintenanceSchedule;
                }
                else
                {
                    machineMaintenanceScheduleWorkOrder.MachineMaintenanceSchedule = _machineMaintenanceScheduleManager.FindById(MachineMaintenanceSchedule.Id);
                }
            }
            IsProcessing = false;
        }

        /// <summary>
        /// Saves one work order and reloads it by Id through the ref parameter, so the caller holds
        /// the stored copy. A failure shows the exception and returns false; a missing work order
        /// or manager returns true without saving.
        /// </summary>
        private bool SaveMachineMaintenanceScheduleWorkOrderData(ref MachineMaintenanceScheduleWorkOrder machineMaintenanceScheduleWorkOrder)
        {
            if (machineMaintenanceScheduleWorkOrder != null && _machineMaintenanceScheduleWorkOrderManager != null)
            {
                IsProcessing = true;
                try
                {
                    _machineMaintenanceScheduleWorkOrderManager.Save(machineMaintenanceScheduleWorkOrder);
                    machineMaintenanceScheduleWorkOrder = _machineMaintenanceScheduleWorkOrderManager.FindById(machineMaintenanceScheduleWorkOrder.Id);
                }
                catch (Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("MachineMaintenanceScheduleMaintenance", "UnableSaveMachineMaintenanceScheduleWorkOrderErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }

        /// <summary>
        /// Opens the generation dialog for the working schedule. A non-null result only signals
        /// success; the grid is reloaded from the store rather than from the returned object. A
        /// null result leaves the grid as it is.
        /// </summary>
        private void GenerateWorkOrdersButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
      
            MachineMaintenanceSchedule newMachineMaintenanceSchedule = UIManager.UIManager.ShowGenerationWorkOrderDialog(MachineMaintenanceSchedule);

            if (newMachineMaintenanceSchedule != null)
            {
                this.LoadWorkOrdersDataGridData();
                this.SetMainButtonsStatus();
            }
        }

        private void EditWorkOrderButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.EditWorkOrder();
        }

        private void DeleteWorkOrderButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.DeleteWorkOrder();
        }

        /// <summary>
        /// Deletes the picked work order after confirmation, from the store only for a stored
        /// schedule, then from the schedule's collection. The selection then moves to the previous
        /// row with the same index steps as for required items: deleting index 2 of 3 selects index
        /// 1, and deleting the last remaining row clears the selection.
        /// </summary>
        private void DeleteWorkOrder()
        {
            if (_machineMaintenanceScheduleWorkOrder != null)
            {
                if (!(this.ConfirmDeleteWorkOrder()))
                {
                    return;
                }
                if (!(this.ValidateDeleteMachineMaintenanceScheduleWorkOrderData()))
                {
                    return;
                }
                // The index is read before removal, while the work order is still in the grid's
                // items.
                int selectedIndex = this.workOrdersDataGrid.Items.IndexOf(_machineMaintenanceScheduleWorkOrder);
                if (!(MachineMaintenanceSchedule.IsNew) && (!(this.DeleteMachineMaintenanceScheduleWorkOrderData())))
                {
                    return;
                }
                this.IsProcessing = true;
                MachineMaintenanceSchedule.DeleteMachineMaintenanceScheduleWorkOrder(_machineMaintenanceScheduleWorkOrder);
                if (this.workOrdersDataGrid.Items.Count > 0)
                {
                    if (selectedIndex > 0)
                    {
                        selectedIndex = (selectedIndex - 1);
                    }
                }
                else
                {
                    selectedIndex = -1;
                }
                MachineMaintenanceScheduleWorkOrder newMachineMaintenanceScheduleWorkOrder = null;
                if (selectedIndex >= 0)
                {
                    newMachineMaintenanceScheduleWorkOrder = this.workOrdersDataGrid.Items.GetItemAt(selectedIndex) as MachineMaintenanceScheduleWorkOrder;
                }
                this.workOrdersDataGrid.SelectedItem = newMachineMaintenanceScheduleWorkOrder;
                _machineMaintenanceScheduleWorkOrder = newMachineMaintenanceScheduleWorkOrder;
                this.IsProcessing = false;
                if (MachineMaintenanceSchedule.IsNew)
                {
                    ChangeEditStatus();
                    return;
                }
                this.SetMainButtonsStatus();
            }
        }

        /// <summary>
        /// Returns the user's answer from the localized confirmation box for a single work-order
        /// delete.
        /// </summary>
        private bool ConfirmDeleteWorkOrder()
        {
            return Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("MachineMaintenanceScheduleMaintenance", "DeleteMachineMaintenanceScheduleWorkOrderConfirmationDialogMessage"));
        }

        /// <summary>
        /// Returns true in every case, so only the confirmation gates a single work-order delete.
        /// </summary>
        private bool ValidateDeleteMachineMaintenanceScheduleWorkOrderData()
        {
            return true;
        }

        /// <summary>
        /// Deletes the picked work order through its manager; on failure it shows the exception and
        /// returns false, and a missing work order or manager returns true.
        /// </summary>
        private bool DeleteMachineMaintenanceScheduleWorkOrderData()
        {
            if (_machineMaintenanceScheduleWorkOrder != null && _machineMaintenanceScheduleWorkOrderManager != null)
            {
                IsProcessing = true;
                try
                {
                    _machineMaintenanceScheduleWorkOrderManager.Delete(_machineMaintenanceScheduleWorkOrder);
                }
                catch (Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("MachineMaintenanceScheduleMaintenance", "UnableDeleteMachineMaintenanceScheduleWorkOrderErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }

        /// <summary>
        /// Handler for the delete-all drop-down entry, which SetMainButtonsStatus enables through
        /// the delete-all permission.
        /// </summary>
        private void DeleteAllWorkOrdersMenuItem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.DeleteAllWorkOrders();
        }

        /// <summary>
        /// Deletes every work order of the schedule in the store after confirmation, then reloads
        /// the grid from the store and refreshes the buttons; a failure leaves the grid unchanged.
        /// </summary>
        private void DeleteAllWorkOrders()
        {
            if (!(this.ConfirmDeleteAllWorkOrders()))
            {
                return;
            }
            if (this.DeleteAllMachineMaintenanceScheduleWorkOrdersData())
            {
                this.LoadWorkOrdersDataGridData();
                this.SetMainButtonsStatus();
            }
        }

        private bool ConfirmDeleteAllWorkOrders()
        {
            return Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("MachineMaintenanceScheduleMaintenance", "DeleteAllMachineMaintenanceScheduleWorkOrdersConfirmationDialogMessage"));
        }


        /// <summary>
        /// Deletes by schedule Id in one manager call, so rows shown in the grid do not matter
        /// here. A missing schedule or manager returns true, and the caller then reloads the grid.
        /// </summary>
        private bool DeleteAllMachineMaintenanceScheduleWorkOrdersData()
        {
            if (MachineMaintenanceSchedule != null && _machineMaintenanceScheduleWorkOrderManager != null)
            {
                IsProcessing = true;
                try
                {
                    _machineMaintenanceScheduleWorkOrderManager.DeleteByMachineMaintenanceScheduleId(MachineMaintenanceSchedule.Id);
                }
                catch (Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("MachineMaintenanceSchedule", "UnableDeleteAllWorkOrderErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }


        /// <summary>
        /// Handler for the second drop-down entry, which deletes only work orders selected by their
        /// lock flag.
        /// </summary>
        private void DeleteAllUnLockWorkOrdersMenuItem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.DeleteAllUnlockWorkOrders();
        }

        /// <summary>
        /// Same flow as deleting all, but the store call passes false as the lock argument.
        /// </summary>
        private void DeleteAllUnlockWorkOrders()
        {
            if (!(this.ConfirmDeleteAllUnlockWorkOrders()))
            {
                return;
            }
            if (this.DeleteAllUnlockMachineMaintenanceScheduleWorkOrdersData())
            {
                this.LoadWorkOrdersDataGridData();
                this.SetMainButtonsStatus();
            }
        }

        private bool ConfirmDeleteAllUnlockWorkOrders()
        {
            return Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("MachineMaintenanceScheduleMaintenance", "DeleteAllUnlockMachineMaintenanceScheduleWorkOrdersConfirmationDialogMessage"));
        }

        /// <summary>
        /// Deletes the schedule's work orders through DeleteByMachineMaintenanceScheduleIdAndLock
        /// with false, and on success also clears IsEdit. The next SetMainButtonsStatus therefore
        /// disables Save and Reset and shows the work-orders tab even if other edits were pending.
        /// </summary>
        private bool DeleteAllUnlockMachineMaintenanceScheduleWorkOrdersData()
        {
            if (MachineMaintenanceSchedule != null && _machineMaintenanceScheduleWorkOrderManager != null)
            {
                IsProcessing = true;
                try
                {
                    _machineMaintenanceScheduleWorkOrderManager.DeleteByMachineMaintenanceScheduleIdAndLock(MachineMaintenanceSchedule.Id, false);
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("MachineMaintenanceSchedule", "UnableDeleteAllUnlockWorkOrderErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }
        #endregion

        #region Document Button

        /// <summary>
        /// Opens the document picker for this schedule, keyed by its Id as a string and the cached
        /// document type with code "003". FirstOrDefault gives null when no such type is cached.
        /// The count on the button is refreshed afterwards.
        /// </summary>
        private void DocumentButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            DocumentType documentType = CachedData.DocumentTypeList.Where(dt => dt.Code == "003").FirstOrDefault();

            Lorrania.Client.UIManager.UIManager.ShowPickDocumentWindow(MachineMaintenanceSchedule.Id.ToString(), documentType);
            this.LoadDocumentAmount();
        }



        /// <summary>
        /// Counts the schedule's documents through the document manager, passing true as the second
        /// argument, and returns the count as a decimal. It returns 0 with no working schedule or a
        /// null list.
        /// </summary>
        private decimal GetDocumentCount()
        {
            if (this.MachineMaintenanceSchedule == null)
            {
                return 0;
            }

            List<Document> documentList = _documentManager.FindByMachineMaintenanceScheduleId(this.MachineMaintenanceSchedule.Id, true);
            if(documentList == null)
            {
                return 0;
            }

            return documentList.Count;
        }

        /// <summary>
        /// Puts the document count into the button caption through the localized "Documents" text,
        /// which receives the count as a string; this runs on opening, on creating new and after
        /// the picker closes.
        /// </summary>
        private void LoadDocumentAmount()
        {
            decimal documentAmount = this.GetDocumentCount();
            this.documentButton.Content = LorraniaGUILanguage.GetGUIText("Common", "Documents", documentAmount.ToString());
        }

        #endregion
    }
}
