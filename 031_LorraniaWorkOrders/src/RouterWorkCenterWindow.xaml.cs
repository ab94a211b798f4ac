/*
 * Edits the ordered list of work-center steps for one router in a WPF maintenance window. The
 * division combo filters a list of active production work centers, and double-clicking one appends
 * a new step to the chosen-steps grid. That grid's ObservableCollection is the shared working set:
 * selecting a row loads its fields, operation combo, machine list and concurrent-machine rows.
 * Reorders and deletes only renumber rows in memory, while deleted saved rows wait in a queue
 * until SaveData writes them. Machine edits on saved steps are stored at once; on new steps they
 * wait for SaveData. IsProcessing is raised around programmatic changes so the event handlers skip
 * them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data.Linq;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using DevComponents.WpfDock;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Client.Log;
using Lorrania.Client.Report;
using Lorrania.Client.Security;
using Lorrania.Client.Setup;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.Persistence;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.Client.Util;

namespace Lorrania.WorkOrders
{
  /// <summary>
  /// Interaction logic for RouterWorkCenterWindow.xaml
  /// </summary>
  public partial class RouterWorkCenterWindow : LorraniaMaintenanceWindowUserControl
  {
    #region Variables

    /// <summary>
    /// Managers are fetched in Initialize and stay null before that, which is why SaveData,
    /// DeleteData and the list loaders test them before use.
    /// </summary>
    private IOperationManager _operationManager;
    private IRouterManager _routerManager;
    private IRouterWorkCenterManager _routerWorkCenterManager;
    private IRouterWorkCenterMachineManager _routerWorkCenterMachineManager;
    private IWorkCenterManager _workCenterManager;
    /// <summary>
    /// Saved steps removed from the grid are queued here and deleted from the database only when
    /// SaveData runs. The list is created on the first Delete and set back to null when an existing
    /// record is opened.
    /// </summary>
    private List<RouterWorkCenter> _deletedRouterWorkCenters
    {
      get;
      set;
    }
    /// <summary>
    /// Refilled by EndSaveData after a successful save, so a caller can read the router's steps as
    /// they were stored.
    /// </summary>
    public List<RouterWorkCenter> RouterWorkCenterList { get; set; }
    /// <summary>
    /// Set only by the two-argument constructor. Its Id drives the step query, new steps'
    /// MasterRouter and every activity log, so the window must be built with a router before any
    /// data loads.
    /// </summary>
    private Router _router;
    /// <summary>
    /// The machine row currently selected in machineListView, used as the target for edit and
    /// delete. Code that changes the selection while IsProcessing is raised also sets this field
    /// directly, because the selection handler skips those changes.
    /// </summary>
    private RouterWorkCenterMachine _routerWorkCenterMachine;
    /// <summary>
    /// The work center whose operations fill the operation combo. It is set by a double-click in
    /// the work-center list, by grid selection, by opening a record, by GetData and by
    /// EndDeleteData.
    /// </summary>
    private WorkCenter _workingWorkCenter;
    /// <summary>
    /// Read in SetMainButtonsStatus to enable the document button, so LoadSecurityPermissions must
    /// have run before button states are set.
    /// </summary>
    private SecurityGroupModulePermission _documentPermission;

    #endregion Variables

    #region Public Properties

    /// <summary>
    /// Typed view of WorkingData. The as-cast yields null when WorkingData is null or holds some
    /// other entity, so callers that dereference it assume a step is loaded.
    /// </summary>
    public RouterWorkCenter RouterWorkCenter
    {
      get { return (this.WorkingData as RouterWorkCenter); }
      set { this.WorkingData = value; }
    }

    #endregion Public Properties

    #region Maintenance Window Common

    public RouterWorkCenterWindow()
    {
      InitializeComponent();
    }

    /// <summary>
    /// The step to open is stored in EditData, and the router in _router, before
    /// InitializeComponent runs.
    /// </summary>
    public RouterWorkCenterWindow(
      Router router, 
      RouterWorkCenter currentRouterWorkCenter)
    {
      this._router = router;

      this.EditData = currentRouterWorkCenter;
      InitializeComponent();
    }

    /// <summary>
    /// The managers, codes and MainListControl are assigned first and base.Initialize is called
    /// last, after all of them are in place.
    /// </summary>
    public override void Initialize()
    {
      _operationManager = ManagerFactory.GetInstance().GetManager<IOperationManager>();
      _routerManager = ManagerFactory.GetInstance().GetManager<IRouterManager>();
      _routerWorkCenterManager = ManagerFactory.GetInstance().GetManager<IRouterWorkCenterManager>();
      _routerWorkCenterMachineManager = ManagerFactory.GetInstance().GetManager<IRouterWorkCenterMachineManager>();
      _workCenterManager = ManagerFactory.GetInstance().GetManager<IWorkCenterManager>();
      
      this.MaintenanceModuleCode = "500";
      this.MaintenanceModulePermissionCode = "500001";
      this.ReportGroupCode = "018";

      this.MainListControl = this.routerWorkCenterChosenListDataGrid;

      base.Initialize();
    }

    /// <summary>
    /// The document permission is looked up with its own module and permission codes, separate from
    /// the window's maintenance permission, for the current user and division.
    /// </summary>
    protected override void LoadSecurityPermissions()
    {
      _documentPermission = Security.GetPermission(
        this.UserContext.CurrentUser,
        this.UserContext.CurrentDivision,
        "049",
        "049001");

      base.LoadSecurityPermissions();
    }

    /// <summary>
    /// The division combo is set to the user's current division before LoadWorkCenterListView runs,
    /// because that method filters work centers by the combo's selected division.
    /// </summary>
    protected override void LoadControlsData()
    {
      LoadDivisionComboBoxData();
      this.divisionComboBox.SelectedItem = this.UserContext.CurrentDivision;

      LoadWorkCenterListView();

      base.LoadControlsData();
    }

    private void LoadDivisionComboBoxData()
    {
      this.IsProcessing = true;

      GenericUtil<Division>.LoadComboBoxCachedData(CachedData.DivisionList, divisionComboBox);
      this.divisionComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
      this.divisionComboBox.DisplayMemberPath = "Name";

      this.IsProcessing = false;
    }

    /// <summary>
    /// Loads the router's steps with FindByRouterTypeId.ByRouting and wraps them in an
    /// ObservableCollection. Many methods here cast ItemsSource back to that type, so the grid must
    /// be fed this collection type. When the manager or its result is null, the existing
    /// ItemsSource is left in place.
    /// </summary>
    protected override void LoadMainListControlData()
    {
      this.IsProcessing = true;

      if (_routerWorkCenterManager != null)
      {
        List<RouterWorkCenter> fullList = _routerWorkCenterManager.FindByRouterId(_router.Id, FindByRouterTypeId.ByRouting);

        if (fullList != null)
        {
          // Prepare a little data
          ObservableCollection<RouterWorkCenter> collection = new ObservableCollection<RouterWorkCenter>(fullList);

          this.routerWorkCenterChosenListDataGrid.ItemsSource = collection;
        }
      }

      this.IsProcessing = false;

      base.LoadMainListControlData();
    }

    /// <summary>
    /// Rebuilds the grid's read-only columns in order: sequence, work center, operation, setup time
    /// and run time. User column sorting is turned off and the grid is sorted by SequenceNumber,
    /// because the move buttons and renumbering treat row order as sequence order.
    /// </summary>
    protected override void SetupMainListControl()
    {
      int currentDataColumnIndex = 0;

      this.routerWorkCenterChosenListDataGrid.CanUserSortColumns = false;
      this.routerWorkCenterChosenListDataGrid.Columns.Clear();

      // Seq #
      LorraniaDataGridIntegerColumn seqNoNumberColumn = new LorraniaDataGridIntegerColumn();
      seqNoNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(
        "Common",
        "SequenceNumberShort"));
      seqNoNumberColumn.ColumnMode = ColumnMode.ReadOnly;
      seqNoNumberColumn.Binding = new Binding("SequenceNumber");
      seqNoNumberColumn.Width = DataGridLength.Auto;
      this.routerWorkCenterChosenListDataGrid.Columns.Insert(currentDataColumnIndex, seqNoNumberColumn);
      currentDataColumnIndex += 1;

      // Work Center
      LorraniaDataGridTextColumn workCenterDescriptionColumn = new LorraniaDataGridTextColumn();
      workCenterDescriptionColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(
       "Common",
       "WorkCenter"));
      workCenterDescriptionColumn.ColumnMode = ColumnMode.ReadOnly;
      workCenterDescriptionColumn.Binding = new Binding("WorkCenter.Description");
      workCenterDescriptionColumn.Width = DataGridLength.Auto;
      this.routerWorkCenterChosenListDataGrid.Columns.Insert(currentDataColumnIndex, workCenterDescriptionColumn);
      currentDataColumnIndex += 1;

      // Operation
      LorraniaDataGridTextColumn operationNameColumn = new LorraniaDataGridTextColumn();
      operationNameColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(
       "Common",
       "Operation"));
      operationNameColumn.ColumnMode = ColumnMode.ReadOnly;
      operationNameColumn.Binding = new Binding("Operation.Name");
      operationNameColumn.Width = DataGridLength.Auto;
      this.routerWorkCenterChosenListDataGrid.Columns.Insert(currentDataColumnIndex, operationNameColumn);
      currentDataColumnIndex += 1;
      
      // Setup Time
      LorraniaDataGridDecimalColumn setupTimeColumn = new LorraniaDataGridDecimalColumn();
      setupTimeColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(
       "Common",
       "SetupTime"));
      setupTimeColumn.ColumnMode = ColumnMode.ReadOnly;
      setupTimeColumn.Binding = new Binding("SetupTime");
      setupTimeColumn.Width = DataGridLength.Auto;
      this.routerWorkCenterChosenListDataGrid.Columns.Insert(currentDataColumnIndex, setupTimeColumn);
      currentDataColumnIndex += 1;

      // Run Time
      LorraniaDataGridDecimalColumn runTimeColumn = new LorraniaDataGridDecimalColumn();
      runTimeColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(
       "Common",
       "RunTime"));
      runTimeColumn.ColumnMode = ColumnMode.ReadOnly;
      // The column captioned as run time shows MinutesPerPart, the same property the run time text
      // box edits.
      runTimeColumn.Binding = new Binding("MinutesPerPart");
      runTimeColumn.Width = DataGridLength.Auto;
      this.routerWorkCenterChosenListDataGrid.Columns.Insert(currentDataColumnIndex, runTimeColumn);
      currentDataColumnIndex += 1;


      // Show Buttons, Sort
      this.routerWorkCenterChosenListDataGrid.ShowButtons(
        false,
        false,
        true);

      this.routerWorkCenterChosenListDataGrid.Sort("SequenceNumber", System.ComponentModel.ListSortDirection.Ascending);
      this.routerWorkCenterChosenListDataGrid.LoadUserPreferences();
    }

    /// <summary>
    /// Picks the work-center source from the division combo. With no division selected it uses the
    /// whole cached list, and with the user's own division it uses the cached current-division
    /// list. Any other division is queried through the manager. In all three cases only rows with
    /// Active true and NonProductionAsset false are kept. The result is then sorted by Code and the
    /// columns are rebuilt.
    /// </summary>
    private void LoadWorkCenterListView()
    {
      // The list view null test covers calls that arrive before the visual tree exists, such as a
      // division selection change raised while the window is still loading.
      if (_workCenterManager != null && this.workCenterListView != null)
      {
        this.IsProcessing = true;

        List<WorkCenter> workCenterList = null;
        Division currentDivision = this.divisionComboBox.SelectedItem as Division;

        if (currentDivision == null)
        {
          // All
          workCenterList = CachedData.WorkCenterList.Where(wc => wc.Active == true && wc.NonProductionAsset == false).ToList();
        }
        else if (this.UserContext.CurrentDivision.Id == currentDivision.Id)
        {
          // Current Division
          workCenterList = CachedData.WorkCenterFromCurrentDivisionList.Where(wc => wc.Active == true && wc.NonProductionAsset == false).ToList();
        }
        else
        {
          // Specific Division
          workCenterList = _workCenterManager.FindAllByDivisionId(currentDivision.Id);
          workCenterList = workCenterList.Where(wc => wc.Active == true && wc.NonProductionAsset == false).ToList();
        }

        // Prepare a little data
        ObservableCollection<WorkCenter> collection = null;

        // A null list becomes an empty collection, so the list view always receives a bound
        // collection.
        if (workCenterList != null)
        {
          collection = new ObservableCollection<WorkCenter>(workCenterList);
        }
        else
        {
          collection = new ObservableCollection<WorkCenter>();
        }

        GenericUtil<WorkCenter>.LoadListViewCachedData(collection, this.workCenterListView);
        this.workCenterListView.Items.SortDescriptions.Add(new SortDescription("Code", ListSortDirection.Ascending));

        this.IsProcessing = false;

        SetupWorkCenterListView();
      }
    }

    /// <summary>
    /// A new GridView is built on every reload with two read-only columns, Code and Description,
    /// inserted at fixed positions 0 and 1.
    /// </summary>
    private void SetupWorkCenterListView()
    {
      GridView workCenterGridView = new GridView();
      workCenterGridView.AllowsColumnReorder = true;
      workCenterGridView.Columns.Clear();

      GridViewColumn column = Setup.AddListViewTextColumn(
         ColumnMode.ReadOnly,
         LorraniaGUILanguage.GetGUIText(
         "Common",
         "Code"),
         TextAlignment.Center,
         "Code",
         TextAlignment.Left,
         null,
         double.NaN);
      workCenterGridView.Columns.Insert(0, column);

      column = Setup.AddListViewTextColumn(
       ColumnMode.ReadOnly,
       LorraniaGUILanguage.GetGUIText(
       "Common",
       "WorkCenter"),
       TextAlignment.Center,
       "Description",
       TextAlignment.Left,
       null,
       double.NaN);
      workCenterGridView.Columns.Insert(1, column);

      this.workCenterListView.Sort("Code", ListSortDirection.Ascending);

      this.workCenterListView.View = workCenterGridView;
    }

    protected override void CreateData()
    {
      // No extra works needed
    }

    /// <summary>
    /// When the grid already has rows, create-new does not start blank: it fetches the first row
    /// fresh by Id and selects it. New steps are added only through AddRouterWorkCenter. With an
    /// empty grid and no current step, nothing further loads.
    /// </summary>
    protected override void LoadControlsDataForCreateNew()
    {
      this.IsProcessing = true;

      if (this.routerWorkCenterChosenListDataGrid.Items.Count > 0)
      {
        // Auto Select the First Value
        this.RouterWorkCenter = _routerWorkCenterManager.FindById(
          (this.routerWorkCenterChosenListDataGrid.Items[0] as RouterWorkCenter).Id);

        this.routerWorkCenterChosenListDataGrid.SelectedItem = this.RouterWorkCenter;
      }

      if (this.RouterWorkCenter != null)
      {
        // The work center is fetched fresh by Id here instead of taken from the step, and its Id
        // then scopes the operation combo.
        _workingWorkCenter = _workCenterManager.FindById(this.RouterWorkCenter.WorkCenter.Id);
        LoadOperationComboBox();
        LoadMainListControlData();
        LoadConCurrentMachinesDataGridData();
      }

      this.IsProcessing = false;
    }

    /// <summary>
    /// Each binding path is resolved against the controls' data context, and the SelectedItem
    /// binding on the operation combo is two-way by default. After binding, whichever of run time
    /// and pieces per hour is missing is derived from the other.
    /// </summary>
    protected override void SetBinding()
    {
      this.batchSizeTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "BatchSize");
      this.lagTimeTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "LagTime");
      this.operationComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "Operation");
      this.overlapTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Overlap");
      this.piecesPerHourTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "PiecesPerHour");
      this.runEmployeesTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "RunEmployees");
      this.runTimeTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "MinutesPerPart");
      this.setupEmployeesTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "SetupEmployees");
      this.setupTimeTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SetupTime");
      this.splitMachinesTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "SplitMachines");
      this.stagingTimeTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "StagingTime");
      this.stopSequenceCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "StopSequence");
      this.tearDownTimeTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "TearDownTime");
      this.transitTimeTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "TransitTime");
      this.unattendedOperationCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "UnattendedOperation");
      this.unattendedPercentTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "UnattendedPercentage");
      this.userDefinedOneTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "UserDefined1");
      this.userDefinedTwoTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "UserDefined2");
      this.userDefinedThreeTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "UserDefined3");
      this.waitTimeTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "WaitTime");
      this.commentTextBox.SetBinding(LorraniaTextBox.TextProperty, "Comment");
      this.instructionsTextBox.SetBinding(LorraniaTextBox.TextProperty, "Instructions");
      this.tollingCommentTextBox.SetBinding(LorraniaTextBox.TextProperty, "ToolingComment");

      // Minutes per part and pieces per hour are linked as 60 divided by the other. For example, a
      // run time of 0.5 minutes per part gives 120 pieces per hour.
      if (this.piecesPerHourTextBox.Value == null &&
        this.runTimeTextBox.Value != null && ((decimal)this.runTimeTextBox.Value > 0))
      {
        this.piecesPerHourTextBox.Value = 60 / ((decimal)this.runTimeTextBox.Value);
      }

      // The reverse case: 30 pieces per hour gives a run time of 2 minutes. A zero or negative
      // value is left alone, so no division by zero happens.
      if (this.runTimeTextBox.Value == null &&
        this.piecesPerHourTextBox.Value != null && ((decimal)this.piecesPerHourTextBox.Value > 0))
      {
        this.runTimeTextBox.Value = 60 / ((decimal)this.piecesPerHourTextBox.Value);
      }
    }
    protected override void SetupControlsForCreateNew()
    {
      // No extra works needed
    }

    /// <summary>
    /// The main list loads before IsProcessing is raised. The selection is then set under
    /// IsProcessing so the grid's SelectionChanged handler returns early instead of reloading the
    /// step a second time.
    /// </summary>
    protected override void LoadControlsDataForOpenExist()
    {
      LoadMainListControlData();

      this.IsProcessing = true;

      // Fetched fresh by Id; requires the opened step to carry a WorkCenter.
      _workingWorkCenter = _workCenterManager.FindById(this.RouterWorkCenter.WorkCenter.Id);

      this.routerWorkCenterChosenListDataGrid.SelectedItem = this.RouterWorkCenter;
      LoadOperationComboBox();
      LoadMachineListViewData();
      LoadConCurrentMachinesDataGridData();

      this.IsProcessing = false;
    }

    protected override void SetupControlsForOpenExist()
    {
      // Opening an existing record discards any queued deletions, so a later save does not delete
      // rows removed earlier.
      _deletedRouterWorkCenters = null;
    }

    /// <summary>
    /// Fills the operation only when none is selected, using the work center's default operation.
    /// The match is looked up by Id in the cached OperationList, which is the same source the
    /// combo's items come from, so the selected object is one of the combo's items.
    /// </summary>
    protected override void LoadDefaultParameters()
    {
      if (_workingWorkCenter != null && _workingWorkCenter.Operation != null &&
        this.operationComboBox.ComboBox.SelectedItem == null)
      {
        this.operationComboBox.ComboBox.SelectedItem = CachedData.OperationList.Where( o => o.Id == _workingWorkCenter.Operation.Id).FirstOrDefault();
      }
    }

    /// <summary>
    /// Without access privilege the window closes immediately. Otherwise each field is enabled only
    /// when ModifyPrivilege is exactly true, so a null privilege counts as false.
    /// </summary>
    protected override void SetControlsStatus()
    {
      if (this.MaintenancePermission.AccessPrivilege != true)
      {
        this.CloseWindow();
        return;
      }

      this.setupEmployeesTextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
      this.runEmployeesTextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
      this.splitMachinesTextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
      this.stopSequenceCheckBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
      this.unattendedOperationCheckBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
      this.lagTimeTextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
      this.runTimeTextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
      this.setupTimeTextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
      this.stagingTimeTextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
      this.transitTimeTextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
      this.tearDownTimeTextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
      this.waitTimeTextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
      this.overlapTextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
      this.piecesPerHourTextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
      this.userDefinedOneTextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
      this.userDefinedTwoTextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
      this.userDefinedThreeTextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
      this.commentTextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
      this.instructionsTextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
      this.tollingCommentTextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;

      this.setupTimeTextBox.Focus();

      // The machine buttons also need a current step, because the machine dialogs and list belong
      // to RouterWorkCenter.
      if (this.MaintenancePermission.ModifyPrivilege == true)
      {
        this.addMachineButton.IsEnabled = (this.RouterWorkCenter == null ? false : true);
        this.editMachineButton.IsEnabled = (this.RouterWorkCenter == null ? false : true);
        this.deleteMachineButton.IsEnabled = (this.RouterWorkCenter == null ? false : true);
      }
      else
      {
        this.addMachineButton.IsEnabled = false;
        this.editMachineButton.IsEnabled = false;
        this.deleteMachineButton.IsEnabled = false;
      }
    }

    /// <summary>
    /// Save, reset and document buttons are live only while the window is in edit state. The
    /// document button follows the separate document permission rather than the maintenance one.
    /// </summary>
    protected override void SetMainButtonsStatus()
    {
      if (this.IsEdit)
      {
        this.saveButton.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
        this.resetButton.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
        this.documentItemButton.IsEnabled = (_documentPermission.AccessPrivilege == true);
      }
      else
      {
        this.saveButton.IsEnabled = false;
        this.resetButton.IsEnabled = false;
        this.documentItemButton.IsEnabled = false;
      }
    }

    /// <summary>
    /// ItemsSource is cleared first so that with no working work center the combo is left empty.
    /// Otherwise it shows only the cached operations whose WorkCenterFK matches the work center's
    /// Id, sorted by Name.
    /// </summary>
    private void LoadOperationComboBox()
    {
      this.operationComboBox.ComboBox.ItemsSource = null;
      
      if (_workingWorkCenter != null)
      {
        this.operationComboBox.ComboBox.ItemsSource =
        CachedData.OperationList.Where(o => o.WorkCenterFK == _workingWorkCenter.Id).ToList();

        this.operationComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
        this.operationComboBox.DisplayMemberPath = "Name";
      }
    }

    /// <summary>
    /// Removing the current step and inserting it again at the same index raises collection
    /// notifications, so the grid redraws that row with the edited values. The step must be in the
    /// collection for IndexOf to give a valid index.
    /// </summary>
    protected override void CorrectSaveData()
    {      
      if (this.RouterWorkCenter != null && this.RouterWorkCenter.IsChanged)
      {
        this.IsProcessing = true;
        // Do some final correction in the main list control
        ObservableCollection<RouterWorkCenter> data = this.routerWorkCenterChosenListDataGrid.ItemsSource as ObservableCollection<RouterWorkCenter>;
       
        int indexOfData = data.IndexOf(this.RouterWorkCenter);
        data.RemoveAt(indexOfData);
        data.Insert(indexOfData, this.RouterWorkCenter);

        this.IsProcessing = false;
      }
    }

    /// <summary>
    /// Steps run in order: validate, correct, save, refresh, then close. IsEdit is cleared before
    /// CloseWindow so that CanClose, which checks IsEdit, does not offer to save again.
    /// </summary>
    protected override void Save()
    {
      if (ValidateSaveData())
      {
        CorrectSaveData();

        if (SaveData())
        {
          EndSaveData();
          this.IsEdit = false;
          this.CloseWindow();
        }
      }
    }

    /// <summary>
    /// Runs in three phases. First, for new steps it links any machine with no parent back to its
    /// step and prepares a creation log entry. Next, it saves every grid row inside one
    /// transaction, then deletes the queued steps. Activity logs are saved last. Any exception
    /// shows an error and returns false. If either manager is null, nothing is saved and true is
    /// returned.
    /// </summary>
    protected override bool SaveData()
    {
      if (_routerWorkCenterManager != null && _routerWorkCenterMachineManager != null)
      {
        try
        {
          List<ActivityLog> activityLogs = new List<ActivityLog>();

          // Check if one/more work center newly added
          ObservableCollection<RouterWorkCenter> workingData =
            this.routerWorkCenterChosenListDataGrid.ItemsSource as ObservableCollection<RouterWorkCenter>;

          int currentNumberOfWorkData = workingData.Count;

          for (int currentData = 0; currentData < currentNumberOfWorkData; currentData++)
          {
            RouterWorkCenter routerWorkCenter = workingData[currentData];

            if (routerWorkCenter.IsNew)
            {
              // Check for machine lists for this router work center
              int numberOfMachineList = routerWorkCenter.RouterWorkCenterMachineList.Count;
              RouterWorkCenterMachine routerWorkCenterMachine;

              for (int currentMachine = 0; currentMachine < numberOfMachineList; currentMachine++)
              {
                routerWorkCenterMachine = routerWorkCenter.RouterWorkCenterMachineList[currentMachine];

                // Machines added to a step before it was saved may have no parent yet, so they are
                // pointed at the step here, before the step and its machine list are saved.
                if (routerWorkCenterMachine.RouterWorkCenter == null)
                {
                  routerWorkCenterMachine.RouterWorkCenter = routerWorkCenter;
                }
              }

              // The log entry names the step by WorkCenterName and is tied to the router through
              // RouterFK. It is saved only after the database writes below succeed.
              string documentNumbers = routerWorkCenter.WorkCenterName; 
              ActivityLog activityLog = LogActivity.CreatedBasicLog("051", string.Empty, string.Empty, documentNumbers);
              activityLog.RouterFK = _router.Id;
              activityLogs.Add(activityLog);
            }
          }

          // Complete is reached only after Save has returned for each row. An exception leaves the
          // scope without Complete and goes straight to the catch block.
          using (LorraniaTransaction scope = new LorraniaTransaction())
          {
            for (int currentData = 0; currentData < currentNumberOfWorkData; currentData++)
            {
              RouterWorkCenter routerWorkCenetr = workingData[currentData];
              _routerWorkCenterManager.Save(routerWorkCenetr);
            }

            scope.Complete();
          }

          // The queued deletions run after the transaction block. For each queued step, its
          // machine list is deleted first, and then the whole queue of steps is deleted in one
          // call.
          if (_deletedRouterWorkCenters != null)
          {
            currentNumberOfWorkData = _deletedRouterWorkCenters.Count;

            for (int currentData = 0; currentData < currentNumberOfWorkData; currentData++)
            {
              RouterWorkCenter routerWorkCenter = _deletedRouterWorkCenters[currentData];

              if (routerWorkCenter.DeletedRouterWorkCenterMachineList != null &&
                routerWorkCenter.RouterWorkCenterMachineList.Count > 0)
              {
                _routerWorkCenterMachineManager.DeleteRouterWorkCenterMachineList(
                  routerWorkCenter.RouterWorkCenterMachineList.ToList<RouterWorkCenterMachine>());
              }
            }

            _routerWorkCenterManager.DeleteRouterWorkCenterList(_deletedRouterWorkCenters);
          }

          LogActivity.SaveActivityLogs(activityLogs);
        }
        catch (Exception ex)
        {
          Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(
          LorraniaGUILanguage.GetGUIText(
          "RouterWorkCenter",
          "UnableSaveRouterWorkCenterErrorDialogMessage",
          ex.ToString()));
          
          this.IsProcessing = false;

          return false;
        }

        this.IsProcessing = false;
      }

      return true;
    }

    /// <summary>
    /// Reloads the router's steps so RouterWorkCenterList matches what is now stored, including new
    /// Ids and renumbered sequences.
    /// </summary>
    protected override void EndSaveData()
    {
      this.RouterWorkCenterList = _routerWorkCenterManager.FindByRouterId(_router.Id, FindByRouterTypeId.ByRouting);
    }

    /// <summary>
    /// Reloads the grid from the database, which drops unsaved additions and reorders, then reopens
    /// the current record through the base OpenExist.
    /// </summary>
    protected override void ResetData()
    {
      LoadMainListControlData();
      OpenExist(this.WorkingData);
    }

    /// <summary>
    /// Unsaved rows have nothing in the database, so they are simply removed from the collection.
    /// Saved rows go through Delete, which queues them for SaveData.
    /// </summary>
    private void RouterWorkCenterDataGrid_Delete(object sender, RoutedEventArgs e)
    {
      RouterWorkCenter workingData = this.routerWorkCenterChosenListDataGrid.SelectedItem as RouterWorkCenter;

      if(workingData == null)
        return;

      if(workingData.IsNew)
      {
        DeleteNew(workingData);
        return;
      }

      this.RouterWorkCenter = workingData;
      Delete();
    }

    /// <summary>
    /// Removes the unsaved row from a copy sorted by sequence, renumbers the rest 1..n and rebinds
    /// the grid. For example, with rows numbered 1, 2, 3, deleting row 2 renumbers the old third
    /// row to 2 and, if that row was saved, flags it changed.
    /// </summary>
    private void DeleteNew(RouterWorkCenter center)
    {
      if(ConfirmDelete())
      {
        ObservableCollection<RouterWorkCenter> wokingdata = this.routerWorkCenterChosenListDataGrid.ItemsSource as ObservableCollection<RouterWorkCenter>;

          wokingdata = new ObservableCollection<RouterWorkCenter>(
                wokingdata.OrderBy(c => c.SequenceNumber).ToList());
        wokingdata.Remove(center);

        wokingdata = UpdateAndSaveSequenceNumbers(wokingdata);

        // Setting ItemsSource to null first makes the grid drop its old items before it binds the
        // new collection.
        this.routerWorkCenterChosenListDataGrid.ItemsSource = null;
        this.routerWorkCenterChosenListDataGrid.ItemsSource = wokingdata;
      }
    }

    /// <summary>
    /// Marks a saved step for deletion. It records the step's grid index, adds the step to the
    /// queue and writes the deletion log immediately, while the database delete waits for SaveData.
    /// EndDeleteData then removes and renumbers the row and picks a neighbour, whose fields are
    /// reloaded here.
    /// </summary>
    protected override void Delete()
    {
      if (ConfirmDelete())
      {
        this.MainListControlDeletedItemIndex =
          GetMainListControlItemIndexOf(this.WorkingData);

        if(_deletedRouterWorkCenters == null)
        {
          _deletedRouterWorkCenters = new List<RouterWorkCenter>();
        }
        _deletedRouterWorkCenters.Add(this.RouterWorkCenter);

        string documentNumbers = this.RouterWorkCenter.WorkCenterName;
        ActivityLog activityLog = LogActivity.CreatedBasicLog("052", string.Empty, string.Empty, documentNumbers);
        activityLog.RouterFK = _router.Id;

        // A failure to log is reported but does not stop the removal, which continues below.
        try
        {
          LogActivity.SaveActivityLog(activityLog);
        }
        catch (Exception ex)
        {
          Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(
          LorraniaGUILanguage.GetGUIText(
          "Common",
          "UnableSaveActivityLogsErrorDialogMessage",
          ex.ToString()));
        }

        EndDeleteData();

        // After EndDeleteData, WorkingData is non-null only when a neighbouring row could be
        // selected.
        if (this.WorkingData != null)
        {
          if (this.RouterWorkCenter.Operation != null)
          {
            // The operation Id is captured before LoadData so that the selection can be restored
            // by Id after the combo's items are rebuilt.
            int idxToMatch = this.RouterWorkCenter.Operation.Id;

            LoadData();

            this.IsProcessing = true;
            LoadOperationComboBox();
            this.operationComboBox.ComboBox.SelectedItem = CachedData.OperationList.Where(
              o => o.Id == idxToMatch).FirstOrDefault();
            this.IsProcessing = false;
          }
          else
          {
            LoadData();
            LoadOperationComboBox();
          }

          this.IsNew = false;
          this.IsEdit = true;

          SetControlsStatus();
          SetMainButtonsStatus();
        }
        else
        {
          // Data is empty, disabled all controls
          this.IsProcessing = true;
          int selectedIndex = -1;
          SelectMainListControlItem(selectedIndex);
          this.IsProcessing = false;
        }
      }
    }

    /// <summary>
    /// Deletes the current step straight through the manager. A failure shows an error and returns
    /// false. When there is no step or manager, it does nothing and returns true.
    /// </summary>
    protected override bool DeleteData()
    {
      if (this.RouterWorkCenter != null && _routerWorkCenterManager != null)
      {
        this.IsProcessing = true;

        try
        {
          _routerWorkCenterManager.Delete(this.RouterWorkCenter);
        }
        catch (Exception ex)
        {
          Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(
          LorraniaGUILanguage.GetGUIText(
          "Common",
          "UnableDeleteDataErrorDialogMessage",
          ex.ToString()));

          this.IsProcessing = false;

          return false;
        }

        this.IsProcessing = false;
      }

      return true;
    }

    /// <summary>
    /// Removes the deleted step from a sequence-sorted copy, renumbers and rebinds, then selects
    /// the row at the same index or the one before it. With three rows, deleting index 2 leaves
    /// Count 2, so the index becomes 1. Deleting the only row at index 0 leaves Count 0, so the
    /// index becomes -1 and nothing is selected.
    /// </summary>
    protected override void EndDeleteData() 
    {
      ObservableCollection<RouterWorkCenter> data = this.routerWorkCenterChosenListDataGrid.ItemsSource as ObservableCollection<RouterWorkCenter>;

      data = new ObservableCollection<RouterWorkCenter>(
                      data.OrderBy(c => c.SequenceNumber).ToList());

      data.Remove(this.RouterWorkCenter);

      data = UpdateAndSaveSequenceNumbers(data);

      this.IsProcessing = true;

      this.routerWorkCenterChosenListDataGrid.ItemsSource = null;

      this.routerWorkCenterChosenListDataGrid.ItemsSource = data;

      if (this.MainListControlDeletedItemIndex >= data.Count)
      {
        this.MainListControlDeletedItemIndex -= 1;
      }
      else if (data.Count == 0)
      {
        this.MainListControlDeletedItemIndex = -1;
      }

      RouterWorkCenter newData = null;
      // The selection is set while IsProcessing is raised, so SelectionChanged skips it, which is
      // why the current step and its work center are assigned by hand below.
      if (this.MainListControlDeletedItemIndex != -1)
      {
        this.routerWorkCenterChosenListDataGrid.SelectedIndex = this.MainListControlDeletedItemIndex;
        newData = this.routerWorkCenterChosenListDataGrid.SelectedItem as RouterWorkCenter;
      }
      this.RouterWorkCenter = newData;

      if (this.RouterWorkCenter != null)
      {
        _workingWorkCenter = this.RouterWorkCenter.WorkCenter;
      }
      else
      {
        _workingWorkCenter = null;
      }

      this.IsProcessing = false;
    }

    /// <summary>
    /// Returns null for null input. For a WorkCenter it also returns null, but first takes the list
    /// view's selected work center as the working one. For a step it returns a fresh copy fetched
    /// by Id.
    /// </summary>
    protected override BusinessEntityBase GetData(BusinessEntityBase existData)
    {
      BusinessEntityBase workingData = null;

      if (existData == null)
      {
        return null;
      }

      if (existData.GetType() == typeof(WorkCenter))
      {
        _workingWorkCenter = this.workCenterListView.SelectedItem as WorkCenter;
      }
      else if ((existData as RouterWorkCenter) != null && _routerWorkCenterManager != null)
      {
        workingData = _routerWorkCenterManager.FindById(((RouterWorkCenter)existData).Id);
      }

      return workingData;
    }

    /// <summary>
    /// Programmatic combo changes are ignored. A user choice sets OperationFK and copies the
    /// operation's run and setup employees and unattended settings onto the step, replacing what
    /// was there, then marks the window changed.
    /// </summary>
    private void OperationComboBox_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
    {
      if (this.IsProcessing == true)
      {
        // Do nothing
        return;
      }
      
      // Get the selected value
      Operation operation = this.operationComboBox.ComboBox.SelectedItem as Operation;
      if (operation == null)
      {
        return;
      }
      this.RouterWorkCenter.OperationFK = operation.Id;
      
      this.RouterWorkCenter.RunEmployees = operation.RunEmployees;
      this.RouterWorkCenter.SetupEmployees = operation.SetupEmployees;
      this.RouterWorkCenter.UnattendedOperation = operation.UnattendedOperation;
      this.RouterWorkCenter.UnattendedPercentage = operation.UnattendedPercentage;

      ChangeEditStatus();
    }

    /// <summary>
    /// Closing is allowed freely unless the window is in edit state and the user agrees to save. In
    /// that case, failed validation or a failed save cancels the close. Declining to save closes
    /// without saving.
    /// </summary>
    protected override bool CanClose()
    {
      if (base.IsEdit == true && ConfirmSave())
      {
        if (ValidateSaveData() == false)
        {
          return false;
        }

        CorrectSaveData();

        if (SaveData() == false)
        {
          return false;
        }

        EndSaveData();
      }

      return true;
    }

    /// <summary>
    /// Ignored during programmatic updates or when no work center is selected. Otherwise the
    /// selected work center becomes the working one and a new step is appended for it.
    /// </summary>
    private void WorkCenterListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
      if (this.IsProcessing == true)
      {
        return;
      }

      _workingWorkCenter = this.workCenterListView.SelectedItem as WorkCenter;
      if (_workingWorkCenter == null)
      {
        return;
      }

      AddRouterWorkCenter();
    }

    /// <summary>
    /// Builds a new step from the working work center and appends it to the grid. The work center's
    /// time defaults are copied, with null times becoming 0, and the comment is copied only when
    /// the division's CopyWorkCenterComments is true. The window is then put in edit state even
    /// though the step's own IsNew flag stays true until SaveData stores it.
    /// </summary>
    private void AddRouterWorkCenter()
    {
      this.RouterWorkCenter = new RouterWorkCenter();

      // The master router is fetched fresh by Id instead of reusing the _router passed to the
      // constructor.
      this.RouterWorkCenter.MasterRouter = _routerManager.FindById(_router.Id);
      this.RouterWorkCenter.WorkCenter = CachedData.WorkCenterList.Where(wc => wc.Id == _workingWorkCenter.Id).FirstOrDefault();
      var workCenter = this.RouterWorkCenter.WorkCenter;

      if (workCenter != null)
      {
        // valores que dependen de WorkCenter
        this.RouterWorkCenter.LagTime = workCenter.LagTime == null ? null : workCenter.LagTime;
        RouterWorkCenter.MinutesPerPart = workCenter.MinutesPerPart != null
          ? workCenter.MinutesPerPart
          : 0;

        RouterWorkCenter.SetupTime = workCenter.SetupTime != null
          ? workCenter.SetupTime
          : 0;
        RouterWorkCenter.TearDownTime = workCenter.TearDownTime != null
           ? workCenter.TearDownTime
           : 0;
        RouterWorkCenter.TransitTime = workCenter.TransitTime != null
           ? workCenter.TransitTime
           : 0;
        RouterWorkCenter.StagingTime = workCenter.StagingTime != null
           ? workCenter.StagingTime
           : 0;

        if (this.UserContext.CurrentDivision != null && 
          this.UserContext.CurrentDivision.DivisionParameter != null &&
          this.UserContext.CurrentDivision.DivisionParameter.CopyWorkCenterComments == true)
        {
          RouterWorkCenter.Comment = workCenter.Comment;
        }
        else
        {
          RouterWorkCenter.Comment = string.Empty;
        }
      }
      else
      {
        // valores por defecto
        RouterWorkCenter.MinutesPerPart = 0;
        RouterWorkCenter.SetupTime = 0;
        RouterWorkCenter.TearDownTime = 0;
        RouterWorkCenter.TransitTime = 0;
        RouterWorkCenter.StagingTime = 0;
        RouterWorkCenter.Comment = string.Empty;
      }

      // por defecto
      RouterWorkCenter.RunEmployees = 1;
      RouterWorkCenter.SetupEmployees = 1;
      // The new step goes to the end of the list: with four rows in the grid it gets sequence
      // number 5.
      RouterWorkCenter.SequenceNumber = this.routerWorkCenterChosenListDataGrid.Items.Count + 1;
      RouterWorkCenter.StopSequence = false;
      RouterWorkCenter.UnattendedOperation = false;
      RouterWorkCenter.UnattendedPercentage = 0;

      // referesca visual
      ObservableCollection<RouterWorkCenter> data = this.routerWorkCenterChosenListDataGrid.ItemsSource as ObservableCollection<RouterWorkCenter>;
      data.Add(this.RouterWorkCenter);
      this.WorkingData = this.RouterWorkCenter;

      // The selection is set under IsProcessing so SelectionChanged does not treat the new row as
      // a switch away from the current step.
      this.IsProcessing = true;
      routerWorkCenterChosenListDataGrid.SelectedItem = this.RouterWorkCenter; 
      this.IsProcessing = false;

      LoadData();
      LoadOperationComboBox(); //  selección de operación

      LoadMachineListViewData();

      if (this.RouterWorkCenter.WorkCenter != null &&
          this.RouterWorkCenter.WorkCenter.Operation != null)
      {
        this.operationComboBox.ComboBox.SelectedItem = CachedData.OperationList
                .Where(o => o.Id == this.RouterWorkCenter.WorkCenter.Operation.Id)
                .FirstOrDefault();
      }

      // IsNew here is the window's state, not the entity's. The step keeps IsNew true, which
      // SaveData and the machine methods rely on.
      this.IsNew = false;
      this.IsEdit = true;

      SetControlsStatus();
      SetMainButtonsStatus();
    }

    /// <summary>
    /// Recomputes pieces per hour as 60 divided by minutes per part; for example, 0.25 minutes
    /// gives 240. IsProcessing is raised around the write so the pieces-per-hour handler it
    /// triggers returns early instead of writing run time back. A null or zero run time clears
    /// pieces per hour.
    /// </summary>
    private void RunTimeTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
    {
      if (this.IsProcessing == true)
      {
        return;
      }

      this.IsProcessing = true;
      decimal minutesPerPart = 0;

      if (this.runTimeTextBox.Value != null)
      {
        minutesPerPart = (decimal)this.runTimeTextBox.Value;
      }

      if (minutesPerPart != 0)
      {
        this.piecesPerHourTextBox.Value = 60 / minutesPerPart;
      }
      else
      {
        this.piecesPerHourTextBox.Value = null;
      }

      this.IsProcessing = false;

      ChangeEditStatus();
    }

    /// <summary>
    /// The mirror of the run-time handler: 20 pieces per hour sets run time to 3 minutes, and a
    /// null or zero value clears run time. IsProcessing stops the two handlers from triggering each
    /// other.
    /// </summary>
    private void PiecesPerHourTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
    {
      if (this.IsProcessing == true)
      {
        return;
      }

      this.IsProcessing = true;

      if (this.piecesPerHourTextBox.Value != null && (decimal)this.piecesPerHourTextBox.Value != 0)
      {
        decimal runTime = 60 / (decimal)this.piecesPerHourTextBox.Value;
        this.runTimeTextBox.Value = runTime;
      }
      else
      {
        this.runTimeTextBox.Value = null;
      }

      this.IsProcessing = false;

      ChangeEditStatus();
    }

    /// <summary>
    /// Empty or negative batch sizes are forced to 0. IsProcessing is not raised, so the write
    /// re-enters this handler, which then sees 0, leaves the value alone and marks the window
    /// changed again.
    /// </summary>
    private void BatchSizeTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
    {
      if (this.IsProcessing == true)
      {
        return;
      }
      
      if (this.batchSizeTextBox.Value == null ||
        (decimal)this.batchSizeTextBox.Value < 0)
      {
        this.batchSizeTextBox.Value = 0;
      }

      ChangeEditStatus();
    }

    /// <summary>
    /// Needs a selected row. The comment editor is keyed by that row's WorkCenterFK and seeded with
    /// the current comment text. A non-null result is stored in the current step's Text, and a null
    /// result leaves the step unchanged.
    /// </summary>
    protected override void AddComment()
    {
      if (this.routerWorkCenterChosenListDataGrid.SelectedIndex < 0)
      {
        return;
      }
      
      string id = (this.routerWorkCenterChosenListDataGrid.SelectedItem as RouterWorkCenter).WorkCenterFK.ToString();
      string windowValue = Lorrania.Client.UIManager.UIManager.ShowCommentEditorPopup("402", id, this.commentTextBox.Text);

      if (windowValue != null)
      {
        this.RouterWorkCenter.Text = windowValue;
      }
    }

    #region Drag and Drop

    private void RouterWorkCenterChosenListGrid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
    }

    /// <summary>
    /// Walks up the visual tree from the element until it reaches a DataGridRow. It returns null
    /// when the element has no row ancestor.
    /// </summary>
    private DataGridRow GetNearestContainer(UIElement element)
    {
      DataGridRow container = element as DataGridRow;

      while (container == null && element != null)
      {
        element = VisualTreeHelper.GetParent(element) as UIElement;
        container = element as DataGridRow;
      }

      return container;
    }

    private void RouterWorkCenterChosenListGrid_MouseMove(object sender, MouseEventArgs e)
    {
    }

    private void RouterWorkCenterChosenListGrid_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
    }

    #endregion Drag and Drop

    /// <summary>
    /// Numbers the rows 1..n in their current order and flags each saved row as changed, so
    /// SaveData's per-row Save writes the new numbers. New rows are saved anyway. Nothing is
    /// written to the database here, and the same collection is returned.
    /// </summary>
    private ObservableCollection<RouterWorkCenter> UpdateAndSaveSequenceNumbers(ObservableCollection<RouterWorkCenter> collection)
    {
      this.IsProcessing = true;

      for (int index = 0; index < collection.Count; index++)
      {
        collection[index].SequenceNumber = index + 1;

        if (collection[index].IsNew == false)
        {
          collection[index].IsChanged = true;
        }
      }

      this.IsProcessing = false;
      return collection;
    }
    
    /// <summary>
    /// Moves the selected step one place earlier in a sequence-sorted copy, renumbers and rebinds
    /// the grid, then reloads the fields. For example, A1, B2, C3 with C selected becomes A1, C2,
    /// B3. The first row cannot move up, so the order is left unchanged.
    /// </summary>
    private void MoveUpButton_Click(object sender, RoutedEventArgs e)
    {
      RouterWorkCenter currentCenter = this.routerWorkCenterChosenListDataGrid.SelectedItem as RouterWorkCenter;

      if (currentCenter != null)
      {
        ObservableCollection<RouterWorkCenter> data = 
           this.routerWorkCenterChosenListDataGrid.ItemsSource as ObservableCollection<RouterWorkCenter>;

        List<RouterWorkCenter> list = data.ToList();
        data = new ObservableCollection<RouterWorkCenter>(list.OrderBy(c => c.SequenceNumber).ToList());

        if (data != null)
        {
          // DataContext is cleared before the grid is rebound, and LoadData runs after the move.
          this.DataContext = null;

          int oldIndex = data.IndexOf(currentCenter);
          if (oldIndex > 0)
          {
            var newIndex = oldIndex - 1;
            data.Move(oldIndex, newIndex);

            data = UpdateAndSaveSequenceNumbers(data);

            // The grid is rebound and reselected under IsProcessing so SelectionChanged does not
            // reload the step mid-move.
            this.IsProcessing = true;

            this.routerWorkCenterChosenListDataGrid.ItemsSource = null;

            this.routerWorkCenterChosenListDataGrid.ItemsSource = data;

            this.routerWorkCenterChosenListDataGrid.SelectedItem = this.RouterWorkCenter;

            this.IsProcessing = false;
          }

          LoadData();
        }
      }
    }

    /// <summary>
    /// Moves the selected step one place later. For example, A1, B2, C3 with A selected becomes B1,
    /// A2, C3. The last row stays where it is, but LoadData still runs.
    /// </summary>
    private void MoveDownButton_Click(object sender, RoutedEventArgs e)
    {
      RouterWorkCenter currentCenter = this.routerWorkCenterChosenListDataGrid.SelectedItem as RouterWorkCenter;

      if (currentCenter != null)
      {
        ObservableCollection<RouterWorkCenter> data = 
           this.routerWorkCenterChosenListDataGrid.ItemsSource as ObservableCollection<RouterWorkCenter>;

        // Sort by sequence number
        data = new ObservableCollection<RouterWorkCenter>(
                  data.OrderBy(c => c.SequenceNumber).ToList());

        if (data != null)
        {
          // fuerza la actualización de la lista
          this.DataContext = null;

          int currentIndex = data.IndexOf(currentCenter);
          if (currentIndex < (data.Count - 1))
          {
            int newIndex = currentIndex + 1;

            this.IsProcessing = true;
            data.Move(currentIndex, newIndex);
            this.IsProcessing = false;

            data = UpdateAndSaveSequenceNumbers(data);

            this.IsProcessing = true;

            this.routerWorkCenterChosenListDataGrid.ItemsSource = null;

            this.routerWorkCenterChosenListDataGrid.ItemsSource = data;

            this.routerWorkCenterChosenListDataGrid.SelectedItem = this.RouterWorkCenter;

            this.IsProcessing = false;
          }

          LoadData();
        }
      }
    }

    /// <summary>
    /// User selections only. Before switching, the step being left is refreshed in the grid if it
    /// changed, as CorrectSaveData does. The chosen row then becomes the current step and work
    /// center, and its fields, operation and machines are loaded, after which the window enters
    /// edit state.
    /// </summary>
    private void RouterWorkCenterChosenListDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (this.IsProcessing)
      {
        return;
      }

      RouterWorkCenter workingData = this.routerWorkCenterChosenListDataGrid.SelectedItem as RouterWorkCenter;
      if (workingData == null)
      {
        return;
      }

      // Do some final correction in the main list control
      if (this.RouterWorkCenter.IsChanged)
      {
        ObservableCollection<RouterWorkCenter> data = this.routerWorkCenterChosenListDataGrid.ItemsSource as ObservableCollection<RouterWorkCenter>;
        int indexOfData = data.IndexOf(this.RouterWorkCenter);

        // The index check skips the refresh when the step being left is not in the current
        // collection, for example after the grid was rebound.
        if (indexOfData > -1)
        {
          data.RemoveAt(indexOfData);
          data.Insert(indexOfData, this.RouterWorkCenter);
        }
      }

      this.RouterWorkCenter = workingData;

      this._workingWorkCenter = workingData.WorkCenter;
      
      this.WorkingData = this.RouterWorkCenter;

      LoadData();

      // The operation is read before the combo's items are replaced, because clearing ItemsSource
      // can clear the two-way bound selection and, with it, the step's Operation.
      Operation operation = this.RouterWorkCenter.Operation;

      this.IsProcessing = true;

      LoadOperationComboBox();

      this.operationComboBox.ComboBox.SelectedItem = operation;

      LoadMachineListViewData();

      this.IsProcessing = false;

      this.IsNew = false;
      this.IsEdit = true;

      SetControlsStatus();
      SetMainButtonsStatus();
    }

    /// <summary>
    /// Shows the current step's machines. An empty list is loaded from the database by step Id,
    /// while a list that already has entries, such as unsaved additions, is kept. The list view is
    /// bound to the step's own collection.
    /// </summary>
    private void LoadMachineListViewData()
    {
      this.IsProcessing = true;
      this.machineListView.ItemsSource = null;

      if (this.RouterWorkCenter.RouterWorkCenterMachineList == null)
      {
        this.RouterWorkCenter.RouterWorkCenterMachineList = 
          new ObservableCollection<RouterWorkCenterMachine>();
      }

      // If router work center is not null and router work center machine list from database is empty
      if (this.RouterWorkCenter != null && 
          _routerWorkCenterMachineManager != null && 
          this.RouterWorkCenter.RouterWorkCenterMachineList.Count == 0)
      {
        List<RouterWorkCenterMachine> machineList = 
          _routerWorkCenterMachineManager.FindByRouterWorkCenterId(RouterWorkCenter.Id);
     
        if (machineList != null)
        {
          this.RouterWorkCenter.RouterWorkCenterMachineList = new ObservableCollection<RouterWorkCenterMachine>(machineList);
        }
      }

      if (this.RouterWorkCenter.RouterWorkCenterMachineList == null)
      {
        this.RouterWorkCenter.RouterWorkCenterMachineList = new ObservableCollection<RouterWorkCenterMachine>();
      }

      this.machineListView.ItemsSource = this.RouterWorkCenter.RouterWorkCenterMachineList;

      SetupSalespersonsListView();

      this.IsProcessing = false;
    }

    /// <summary>
    /// Despite its name, this builds the machine list columns: machine number and machine
    /// description, both read-only and read through the Machine reference.
    /// </summary>
    private void SetupSalespersonsListView()
    {
      GridView machineListViewGridView = new GridView();
      machineListViewGridView.AllowsColumnReorder = true;
      machineListViewGridView.Columns.Clear();

      int currentColumnIndex = 0;

      //Machine Number
      GridViewColumn machineNumberColumn = Setup.AddListViewTextColumn(
        ColumnMode.ReadOnly,
        LorraniaGUILanguage.GetGUIText(
        "Common", 
        "MachineNumber"),
        TextAlignment.Center,
        "Machine.MachineNumber",
        TextAlignment.Left,
        null,
        double.NaN);
      machineListViewGridView.Columns.Insert(currentColumnIndex, machineNumberColumn);
      currentColumnIndex += 1;

      // Machine Desctiption
      GridViewColumn machineDescriptionColumn = Setup.AddListViewTextColumn(
        ColumnMode.ReadOnly,
        LorraniaGUILanguage.GetGUIText(
        "Common",
        "MachineDescription"),
        TextAlignment.Center,
        "Machine.MachineDescription",
        TextAlignment.Left,
        null,
        double.NaN);
      machineListViewGridView.Columns.Insert(currentColumnIndex, machineDescriptionColumn);
      currentColumnIndex += 1;

      this.machineListView.View = machineListViewGridView;
    }

    /// <summary>
    /// Programmatic selection changes are ignored here, so the code that makes them sets
    /// _routerWorkCenterMachine itself.
    /// </summary>
    private void MachineListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (this.IsProcessing)
      {
        return;
      }

      _routerWorkCenterMachine = this.machineListView.SelectedItem as RouterWorkCenterMachine;
    }

    /// <summary>
    /// A double-click edits only when the user has modify privilege, matching the disabled edit
    /// button.
    /// </summary>
    private void MachineListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
      if (this.MaintenancePermission.ModifyPrivilege != true)
      {
        return;
      }

      EditMachine();
    }

    /// <summary>
    /// Opens the machine dialog on the selected machine and gets back an edited copy, or null. For
    /// a saved step the copy is stored at once and reloaded, then swapped into the list. For a new
    /// step it is only swapped in and the window is marked changed, since SaveData will store it
    /// with the step.
    /// </summary>
    private void EditMachine()
    {
      if (_routerWorkCenterMachine != null)
      {
        RouterWorkCenterMachine tempCenterMachine = Lorrania.WorkOrders.UIManager.UIManager.ShowRouterWorkCenterMachineDialog(_routerWorkCenterMachine, RouterWorkCenter.WorkCenter);

        if (tempCenterMachine != null)
        {
          CorrectSaveRouterWorkCenterMachineData(ref tempCenterMachine);

          if (this.RouterWorkCenter.IsNew == false &&
            !SaveRouterWorkCenterMachineData(ref tempCenterMachine))
          {
            return;
          }

          this.IsProcessing = true;

          this.RouterWorkCenter.ReplaceRouterWorkCenterMachine(_routerWorkCenterMachine, tempCenterMachine);

          this.machineListView.SelectedItem = tempCenterMachine;
          _routerWorkCenterMachine = tempCenterMachine;

          this.IsProcessing = false;

          if (this.RouterWorkCenter.IsNew == true)
          {
            ChangeEditStatus();
          }
          else
          {
            // A saved step's machine is already stored, so only the buttons are refreshed and the
            // window is not marked changed.
            SetMainButtonsStatus();
          }
        }
      }
    }

    /// <summary>
    /// When the machine has no parent, the current step is fetched from the database by Id and
    /// attached to it.
    /// </summary>
    private void CorrectSaveRouterWorkCenterMachineData(ref RouterWorkCenterMachine RouterWorkCenterMachine)
    {
      this.IsProcessing = true;

      if (RouterWorkCenterMachine.RouterWorkCenter == null)
      {
        RouterWorkCenterMachine.RouterWorkCenter = _routerWorkCenterManager.FindById(this.RouterWorkCenter.Id);
      }

      this.IsProcessing = false;
    }

    /// <summary>
    /// Saves the machine in its own transaction, then replaces the caller's reference, through ref,
    /// with a fresh copy fetched by Id. A failure shows an error and returns false, and the callers
    /// then leave the list untouched. With a null machine or manager, nothing is saved and true is
    /// returned.
    /// </summary>
    private bool SaveRouterWorkCenterMachineData(ref RouterWorkCenterMachine routerWorkCenterMachine)
    {
      if (routerWorkCenterMachine != null && _routerWorkCenterMachineManager != null)
      {
        this.IsProcessing = true;
        try
        {
          using (LorraniaTransaction scope = new LorraniaTransaction())
          {
            _routerWorkCenterMachineManager.Save(routerWorkCenterMachine);
            scope.Complete();
          }

          routerWorkCenterMachine = _routerWorkCenterMachineManager.FindById(routerWorkCenterMachine.Id);
        }
        catch (Exception ex)
        {
          Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(
            LorraniaGUILanguage.GetGUIText("Common", 
            "UnableSaveDataErrorDialogMessage", 
            ex.ToString()));
          this.IsProcessing = false;
          return false;
        }
        this.IsProcessing = false;
      }

      return true;
    }

    private void AddMachineButton_Click(object sender, RoutedEventArgs e)
    {
      AddMachine();
    }

    /// <summary>
    /// Passing null to the dialog asks it for a new machine for the step's work center. After that,
    /// the flow matches EditMachine, but the machine is added instead of swapped in.
    /// </summary>
    private void AddMachine()
    {
      RouterWorkCenterMachine routerWorkCenterMachine = Lorrania.WorkOrders.UIManager.UIManager.ShowRouterWorkCenterMachineDialog(null, RouterWorkCenter.WorkCenter);

      if (routerWorkCenterMachine != null)
      {
        CorrectSaveRouterWorkCenterMachineData(ref routerWorkCenterMachine);

        if (this.RouterWorkCenter.IsNew == false &&
          !SaveRouterWorkCenterMachineData(ref routerWorkCenterMachine))
        {
          return;
        }

        this.IsProcessing = true;

        this.RouterWorkCenter.AddRouterWorkCenterMachine(routerWorkCenterMachine);

        this.machineListView.SelectedItem = routerWorkCenterMachine;
        _routerWorkCenterMachine = routerWorkCenterMachine;

        this.IsProcessing = false;

        if (this.RouterWorkCenter.IsNew == true)
        {
          ChangeEditStatus();
        }
        else
        {
          SetMainButtonsStatus();
        }
      }
    }

    private void EditMachineButton_Click(object sender, RoutedEventArgs e)
    {
      EditMachine();
    }

    private void DeleteMachineButton_Click(object sender, RoutedEventArgs e)
    {
      DeleteMachine();
    }

    /// <summary>
    /// After confirmation, the machine is deleted from the database only when the step is already
    /// saved, then removed from the step in memory. The selection moves to the previous row. For
    /// example, with rows 0, 1, 2, deleting row 2 selects row 1, while deleting row 0 keeps index
    /// 0, which is now the next machine. An empty list selects nothing.
    /// </summary>
    private void DeleteMachine()
    {      
      if (_routerWorkCenterMachine != null)
      {
        // Confirm Deletion
        if (ConfirmDeleteMachine())
        {
          // Validate Delete Data
          if (ValidateDeleteRouterWorkCenterMachineData())
          {
            // The index is taken before removal, since the selected machine will no longer be in
            // the list afterwards.
            int selectIndex = this.machineListView.Items.IndexOf(_routerWorkCenterMachine);

            if (this.RouterWorkCenter.IsNew == false)
            {
              // Delete Data in Database
              if (!DeleteRouterWorkCenterMachineData())
              {
                return;
              }
            }

            this.IsProcessing = true;

            this.RouterWorkCenter.DeleteRouterWorkCenterMachine(_routerWorkCenterMachine);

            if (this.machineListView.Items.Count > 0)
            {
              // To prevent the selection is set to -1, if the index is zero just leave
              if (selectIndex > 0)
              {
                selectIndex--;
              }
            }
            else
            {
              selectIndex = -1;
            }

            RouterWorkCenterMachine tempRouterWorkCenterMachine = null;
            if (selectIndex >= 0)
            {
              tempRouterWorkCenterMachine = this.machineListView.Items.GetItemAt(selectIndex) as RouterWorkCenterMachine;
            }

            this.machineListView.SelectedItem = tempRouterWorkCenterMachine;
            _routerWorkCenterMachine = tempRouterWorkCenterMachine;

            this.IsProcessing = false;

            if (this.RouterWorkCenter.IsNew == true)
            {
              ChangeEditStatus();
            }
            else
            {
              SetMainButtonsStatus();
            }
          }
        }
      }
    }

    private bool ConfirmDeleteMachine()
    {
      return Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(
        LorraniaGUILanguage.GetGUIText("Common", 
        "DeleteConfirmationDialogMessage"));
    }

    /// <summary>
    /// Always allows the delete.
    /// </summary>
    private bool ValidateDeleteRouterWorkCenterMachineData()
    {
      return true;
    }

    /// <summary>
    /// Deletes the selected machine through the manager. A failure shows an error and returns
    /// false, which stops DeleteMachine before anything is removed in memory.
    /// </summary>
    private bool DeleteRouterWorkCenterMachineData()
    {
      if (_routerWorkCenterMachine != null && _routerWorkCenterMachineManager != null)
      {
        this.IsProcessing = true;
        try
        {
          _routerWorkCenterMachineManager.Delete(_routerWorkCenterMachine);
        }
        catch (Exception ex)
        {
          Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(
            LorraniaGUILanguage.GetGUIText("Common", 
            "UnableDeleteDataErrorDialogMessage", 
            ex.ToString()));
          this.IsProcessing = false;
          return false;
        }
        this.IsProcessing = false;
      }

      return true;
    }

    /// <summary>
    /// Opens the document picker for the selected step's Id, with the document type found in the
    /// cache by its code. When no type matches, FirstOrDefault gives null and that null is passed
    /// on.
    /// </summary>
    private void DocumentItemButton_Click(object sender, RoutedEventArgs e)
    {
      RouterWorkCenter workCenter = routerWorkCenterChosenListDataGrid.SelectedItem as RouterWorkCenter;

      if (workCenter == null)
      {
        return;
      }

      DocumentType documentType = CachedData.DocumentTypeList.Where(dt => dt.Code == "010").FirstOrDefault();

      // Show pick document window
      Lorrania.Client.UIManager.UIManager.ShowPickDocumentWindow(workCenter.Id.ToString(), documentType);
    }

    private void DivisionComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      LoadWorkCenterListView();
    }

    /// <summary>
    /// SortConcurrentMachiness is called on the step, and then its numbered fabrication quantity
    /// and concurrent setups property pairs 1 to 5 are turned into five grid rows. Each row's
    /// OrderNumber, 1 to 5, tells CellValueChanged which pair to write back to. With no current
    /// step, the grid keeps only its columns.
    /// </summary>
    private void LoadConCurrentMachinesDataGridData()
    {
      this.IsProcessing = true;
      this.conCurrentMachinesDataGrid.ItemsSource = null;

      if (this.RouterWorkCenter != null)
      {
        RouterWorkCenter.SortConcurrentMachiness();

        ObservableCollection<ConcurrentMachines> collection = new ObservableCollection<ConcurrentMachines>();
        ConcurrentMachines concurrentMachines = new ConcurrentMachines();
        concurrentMachines.OrderNumber = 1;
        concurrentMachines.FabricationQuantity = this.RouterWorkCenter.FabricationQuantity1;
        concurrentMachines.ConcurrentSetups = this.RouterWorkCenter.ConcurrentSetups1;
        collection.Add(concurrentMachines);
      
        concurrentMachines = new ConcurrentMachines();
        concurrentMachines.OrderNumber = 2;
        concurrentMachines.FabricationQuantity = this.RouterWorkCenter.FabricationQuantity2;
        concurrentMachines.ConcurrentSetups = this.RouterWorkCenter.ConcurrentSetups2;
        collection.Add(concurrentMachines);
      
        concurrentMachines = new ConcurrentMachines();
        concurrentMachines.OrderNumber = 3;
        concurrentMachines.FabricationQuantity = this.RouterWorkCenter.FabricationQuantity3;
        concurrentMachines.ConcurrentSetups = this.RouterWorkCenter.ConcurrentSetups3;
        collection.Add(concurrentMachines);
      
        concurrentMachines = new ConcurrentMachines();
        concurrentMachines.OrderNumber = 4;
        concurrentMachines.FabricationQuantity = this.RouterWorkCenter.FabricationQuantity4;
        concurrentMachines.ConcurrentSetups = this.RouterWorkCenter.ConcurrentSetups4;
        collection.Add(concurrentMachines);
      
        concurrentMachines = new ConcurrentMachines();
        concurrentMachines.OrderNumber = 5;
        concurrentMachines.FabricationQuantity = this.RouterWorkCenter.FabricationQuantity5;
        concurrentMachines.ConcurrentSetups = this.RouterWorkCenter.ConcurrentSetups5;
        collection.Add(concurrentMachines);

        this.conCurrentMachinesDataGrid.ItemsSource = collection;
      }

      SetupConCurrentMachinesDataGrid();

      this.conCurrentMachinesDataGrid.UpdateLayout();
      this.IsProcessing = false;
    }

    /// <summary>
    /// Both columns are editable in place, unlike the main grid, because edits here are written
    /// back to the step through CellValueChanged.
    /// </summary>
    private void SetupConCurrentMachinesDataGrid()
    {
      this.conCurrentMachinesDataGrid.Columns.Clear();

      int currentDataColumnIndex = 0;

      // Fabrication Quantity Column
      LorraniaDataGridDecimalColumn fabricationQuantityColumn = new LorraniaDataGridDecimalColumn();
      fabricationQuantityColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(
        "QuoteOperation", "FabricationQuantityDataColumn"));
      fabricationQuantityColumn.ColumnMode = ColumnMode.ReadWriteInline;
      fabricationQuantityColumn.Binding = new Binding("FabricationQuantity");
      fabricationQuantityColumn.Width = DataGridLength.Auto;
      this.conCurrentMachinesDataGrid.Columns.Insert(currentDataColumnIndex, fabricationQuantityColumn);
      currentDataColumnIndex += 1;

      // Concurrent Setups Column
      LorraniaDataGridDecimalColumn concurrentSetupsColumn = new LorraniaDataGridDecimalColumn();
       concurrentSetupsColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(
        "QuoteOperation", "ConcurrentSetupsDataColumn"));
      concurrentSetupsColumn.ColumnMode = ColumnMode.ReadWriteInline;
      concurrentSetupsColumn.Binding = new Binding("ConcurrentSetups");
      concurrentSetupsColumn.Width = DataGridLength.Auto;
      this.conCurrentMachinesDataGrid.Columns.Insert(currentDataColumnIndex, concurrentSetupsColumn);
      currentDataColumnIndex += 1;

      this.conCurrentMachinesDataGrid.LoadUserPreferences();
    }

    /// <summary>
    /// Copies the edited row back into the matching numbered properties of the step, chosen by
    /// OrderNumber; any other number matches no case and changes nothing. The selection is then
    /// aligned with the current cell's row, and the window is marked changed and put in edit state
    /// so Save becomes available.
    /// </summary>
    private void ConCurrentMachinesDataGrid_CellValueChanged(object sender, RoutedEventArgs e)
    {
      if (this.IsProcessing)
      {
        return;
      }

      ConcurrentMachines workingData = this.conCurrentMachinesDataGrid.SelectedItem as ConcurrentMachines;
      if (workingData == null)
      {
        return;
      }

      this.IsProcessing = true;

      switch (workingData.OrderNumber)
      {
        case 1:
          this.RouterWorkCenter.FabricationQuantity1 = workingData.FabricationQuantity;
          this.RouterWorkCenter.ConcurrentSetups1 = workingData.ConcurrentSetups;
          break;
		  
        case 2:
          this.RouterWorkCenter.FabricationQuantity2 = workingData.FabricationQuantity;
          this.RouterWorkCenter.ConcurrentSetups2 = workingData.ConcurrentSetups;
          break;
		  
        case 3:
          this.RouterWorkCenter.FabricationQuantity3 = workingData.FabricationQuantity;
          this.RouterWorkCenter.ConcurrentSetups3 = workingData.ConcurrentSetups;
          break;
		  
        case 4:
          this.RouterWorkCenter.FabricationQuantity4 = workingData.FabricationQuantity;
          this.RouterWorkCenter.ConcurrentSetups4 = workingData.ConcurrentSetups;
          break;
		  
        case 5:
          this.RouterWorkCenter.FabricationQuantity5 = workingData.FabricationQuantity;
          this.RouterWorkCenter.ConcurrentSetups5 = workingData.ConcurrentSetups;
          break;
      }

      if (this.conCurrentMachinesDataGrid.SelectedItem != this.conCurrentMachinesDataGrid.CurrentItem)
      {
        this.conCurrentMachinesDataGrid.SelectedItem = this.conCurrentMachinesDataGrid.CurrentItem;
      }

      this.IsProcessing = false;

      ChangeEditStatus();

      this.IsEdit = true;

      SetMainButtonsStatus();
    }

    #endregion Maintenance Window Common
  }
}
