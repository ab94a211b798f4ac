/*
 * Lets a user build and edit the ordered list of operation quote assemblies that sit under one
 * master quote and, optionally, under one parent quote assembly. Initialize resolves the managers
 * and the permission codes, LoadMainListControlData fetches the existing assemblies with their
 * setup and run formula variables, and choosing a row routes through OpenExist to bind the details
 * panel. Picking an operation from the pick list runs CreateNew: a fresh QuoteAssembly copies the
 * operation's defaults and formula variables, is costed, and is appended to the chosen grid. Edits
 * recalculate setup and run figures in memory, and deletions wait in a queue until SaveAllData
 * deletes and saves everything in one transaction. The shared IsProcessing flag is raised around
 * programmatic control changes so that the event handlers below ignore them; machine rows are the
 * exception and are written to storage at once for assemblies that already exist.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

using Lorrania.BusinessObjects;
using Lorrania.Client.Setup;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.Persistence;
using Lorrania.Quoting.UIManager;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Quoting
{
    /// <summary>
    /// Interaction logic for QuoteOperation.xaml
    /// </summary>
    public partial class QuoteOperation : LorraniaMaintenanceWindowUserControl
    {
        #region Private variables

        /// <summary>
        /// Service managers resolved from ManagerFactory in Initialize; they stay null until then,
        /// which is why several loaders test them before use.
        /// </summary>
        private IOperationManager _operationManager;
        private IOperationFormulaVariableManager _operationFormulaVariableManager;
        private IPictureManager _pictureManager;
        private IQuoteAssemblyFormulaVariableManager _quoteAssemblyFormulaVariableManager;
        private IQuoteAssemblyMachineManager _quoteAssemblyMachineManager;
        private IQuoteAssemblyManager _quoteAssemblyManager;
        private IQuoteManager _quoteManager;
        private IItemManager _itemManager;

        /// <summary>
        /// Machine row currently selected in the machine list; it is updated by the list's
        /// selection handler and by the add, edit and delete machine paths, and it is the row that
        /// EditMachine and DeleteMachine act on.
        /// </summary>
        private QuoteAssemblyMachine _quoteAssemblyMachine;
        /// <summary>
        /// Quote whose operations are listed; only the three-argument constructor sets it, and
        /// Initialize reads its Item without a null check, so it must be supplied before Initialize
        /// runs.
        /// </summary>
        private Lorrania.BusinessObjects.Quote _masterQuote;
        /// <summary>
        /// Parent assembly of the listed operations, or null for the quote's top level; its Id
        /// becomes the parent filter of the list query, and on save it becomes the parent link of
        /// newly added rows.
        /// </summary>
        private QuoteAssembly _parentQuoteAssembly;
        /// <summary>
        /// Row where a drag began, captured on the left mouse button press and cleared on release;
        /// a null value makes MouseMove do nothing.
        /// </summary>
        private QuoteAssembly _sourceQuoteAssembly;
        /// <summary>
        /// Row currently under the pointer during a drag; the release handler moves the source row
        /// to this row's position.
        /// </summary>
        private QuoteAssembly _targetQuoteAssembly;

        /// <summary>
        /// Item whose measurements prefill the special run formula variables in CopyRunFormula;
        /// Initialize takes it from the parent's quote when one exists, else from the master quote.
        /// </summary>
        private Item _currentQuoteItem;

        /// <summary>
        /// Assemblies removed from the chosen grid but not yet removed from storage; SaveAllData
        /// deletes the stored ones inside its transaction, and rows that were never saved are
        /// simply dropped.
        /// </summary>
        private ObservableCollection<QuoteAssembly> _deletedQuoteAssemblyList = new ObservableCollection<QuoteAssembly>();

        /// <summary>
        /// Raised after any successful SaveAllData; CanClose turns it into DialogResult OK,
        /// otherwise the window closes with Cancel.
        /// </summary>
        private bool _changeData;

        /// <summary>
        /// Tells whether the machine list has been loaded for the currently selected assembly, so
        /// the machine tab's GotFocus handler loads it once per selection rather than on every
        /// focus.
        /// </summary>
        private bool _machineTabLoad;

        #endregion

        #region #### Properties ###############################################################

        /// <summary>
        /// Typed view of WorkingData; it returns null whenever the working entity is absent or is
        /// not a QuoteAssembly, and most methods below test it before touching the details panel.
        /// </summary>
        public QuoteAssembly QuoteAssembly
        {
            get { return WorkingData as QuoteAssembly; }
            set { WorkingData = value; }
        }

        #endregion

        #region #### Constructor ###############################################################

        /// <summary>
        /// Constructor
        /// </summary>
        public QuoteOperation()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="masterQuote">Master Quote object</param>
        /// <param name="parentQuoteAssembly">QuoteAssembly object</param>
        public QuoteOperation(Lorrania.BusinessObjects.Quote masterQuote, QuoteAssembly parentQuoteAssembly, QuoteAssembly currentQuoteAssembly)
        {
            // Save communication data
            _masterQuote = masterQuote;
            // A null parent means the list shows the operations at the master quote's top level.
            _parentQuoteAssembly = parentQuoteAssembly;

            // Save edit data
            EditData = currentQuoteAssembly;

            // EditData is held here and consulted by Initialize to pick which row is selected
            // first.
            InitializeComponent();
        }

        #endregion

        #region #### Init User Control ########################################################

        /// <summary>
        /// Resolves managers, sets permission codes, points the base class at the chosen grid, runs
        /// the base initialization, selects the first row and finally fixes the item used for run
        /// formula defaults.
        /// </summary>
        public override void Initialize()
        {
            // Get service instances
            _operationManager = ManagerFactory.GetInstance().GetManager<IOperationManager>();
            // Each manager comes from the shared factory instance; later methods rely on these
            // fields rather than asking the factory again.
            _operationFormulaVariableManager = ManagerFactory.GetInstance().GetManager<IOperationFormulaVariableManager>();
            _pictureManager = ManagerFactory.GetInstance().GetManager<IPictureManager>();
            _quoteAssemblyFormulaVariableManager = ManagerFactory.GetInstance().GetManager<IQuoteAssemblyFormulaVariableManager>();
            _quoteAssemblyMachineManager = ManagerFactory.GetInstance().GetManager<IQuoteAssemblyMachineManager>();
            _quoteAssemblyManager = ManagerFactory.GetInstance().GetManager<IQuoteAssemblyManager>();
            _quoteManager = ManagerFactory.GetInstance().GetManager<IQuoteManager>();
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();

            // Set maintenance privileges
            MaintenanceModuleCode = "201";
            // These codes are assigned before base.Initialize(false) runs; MaintenancePermission,
            // which is read by SetControlsStatus and the button handlers, is used alongside them.
            MaintenanceModulePermissionCode = "201001";

            // The base class's main-list helpers, such as SelectMainListControlItem and
            // GetMainListControlItemCount, work on this grid.
            MainListControl = operationChosenListDataGrid;

            // Call init base
            base.Initialize(false);

            // Select first main list control item
            if (EditData != null)
            {
                // When the caller passed an assembly to edit, that row is selected; otherwise the
                // first row is selected if the list has any, and an empty list leaves nothing
                // selected.
                SelectMainListControlItem(EditData);
            }
            else if (GetMainListControlItemCount() > 0)
            {
                SelectMainListControlItem(GetMainListControlItem(0));
            }

            // Set current quote item
            _currentQuoteItem = _masterQuote.Item;
            // The parent's quote item takes precedence over the master quote's item, but only when
            // every link in the chain is non-null.
            if (_parentQuoteAssembly != null && _parentQuoteAssembly.Quote != null && _parentQuoteAssembly.Quote.Item != null) _currentQuoteItem = _parentQuoteAssembly.Quote.Item;
            // The item is reloaded by Id so that the measurement fields read in CopyRunFormula
            // come from the stored record; a null item stays null and the special variables are
            // then not prefilled.
            if (_currentQuoteItem != null) _currentQuoteItem = _itemManager.FindByIdFast(_currentQuoteItem.Id);
        }

        #endregion

        #region #### Load UC Control Data ####################################################

        /// <summary>
        /// Fills the operation pick list and both formula combo boxes before handing over to the
        /// base loader.
        /// </summary>
        protected override void LoadControlsData()
        {
            LoadOperationPickListDataGridData();
            LoadSetupOperationFormulaComboBoxData();
            LoadRunOperationFormulaComboBoxData();

            base.LoadControlsData();
        }

        /// <summary>
        /// Rebuilds the operation pick list from the cached operation lists, ordered by operation
        /// Code.
        /// </summary>
        private void LoadOperationPickListDataGridData()
        {
            IsProcessing = true;

            operationPickListView.ItemsSource = null;

            // A checked box shows operations from all divisions; unchecked or indeterminate (null)
            // shows only the current division's operations.
            if (includeAllDivisionsCheckBox.IsChecked == true && includeAllDivisionsCheckBox.IsChecked != null)
            {
                operationPickListView.ItemsSource = CachedData.OperationList.OrderBy(operation1 => operation1.Code).ToList();
            }
            else
            {
                operationPickListView.ItemsSource = CachedData.OperationFromCurrentDivisionList.OrderBy(operation1 => operation1.Code).ToList();
            }

            // The grid view is rebuilt on every load, replacing any previous view.
            SetupOperationPickListDataGrid();

            IsProcessing = false;
        }

        /// <summary>
        /// Builds a one-column, reorderable grid view that shows each operation's Name.
        /// </summary>
        private void SetupOperationPickListDataGrid()
        {
            GridView myGridView = new GridView();
            myGridView.AllowsColumnReorder = true;

            myGridView.Columns.Clear();

            // Add operation name column
            int nextColumnIndex;

            nextColumnIndex = 0;

            GridViewColumn gridViewNumericColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("QuoteOperation", "OperationNameDataGridColumnHeader"), TextAlignment.Center, "Name", TextAlignment.Left);
            myGridView.Columns.Insert(nextColumnIndex, gridViewNumericColumn);
            nextColumnIndex++;

            // Set grid view to Main Grid
            operationPickListView.View = myGridView;
        }

        /// <summary>
        /// Fills the setup formula combo box with the cached formulas whose type Code is "002"; an
        /// empty match leaves an empty list.
        /// </summary>
        private void LoadSetupOperationFormulaComboBoxData()
        {
            IsProcessing = true;

            setupFormulaComboBox.ItemsSource = null;

            List<OperationFormula> operationFormulaList = CachedData.OperationFormulaList.Where(operationFormula1 => operationFormula1.OperationFormulaType.Code.Equals("002")).ToList();
            if (operationFormulaList != null)
            {
                setupFormulaComboBox.ItemsSource = new ObservableCollection<OperationFormula>(operationFormulaList);
            }

            // Sorting is done through the items view by Name, so the underlying collection order
            // is not changed.
            setupFormulaComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            setupFormulaComboBox.DisplayMemberPath = "Name";

            IsProcessing = false;
        }

        /// <summary>
        /// Fills the run formula combo box with the cached formulas whose type Code is "001",
        /// sorted by Name in the same way as the setup combo box.
        /// </summary>
        private void LoadRunOperationFormulaComboBoxData()
        {
            IsProcessing = true;

            runFormulaComboBox.ItemsSource = null;

            List<OperationFormula> operationFormulaList = CachedData.OperationFormulaList.Where(operationFormula1 => operationFormula1.OperationFormulaType.Code.Equals("001")).ToList();
            if (operationFormulaList != null)
            {
                runFormulaComboBox.ItemsSource = new ObservableCollection<OperationFormula>(operationFormulaList);
            }

            runFormulaComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            runFormulaComboBox.DisplayMemberPath = "Name";

            IsProcessing = false;
        }

        #endregion

        #region #### Load Main List Control Data ##############################################”

        /// <summary>
        /// Load main list control data
        /// </summary>
        protected override void LoadMainListControlData()
        {
            // Rebuilds the chosen-operations grid from storage for the master quote and the
            // parent; if the quote or either manager is missing, the grid is left with no items
            // source.
            IsProcessing = true;

            operationChosenListDataGrid.ItemsSource = null;

            if (_masterQuote != null && _quoteAssemblyManager != null && _quoteAssemblyFormulaVariableManager != null)
            {
                int? parentQuoteAssemblyId;
                parentQuoteAssemblyId = null;
                // A null parent Id asks the manager for the operations attached directly to the
                // quote.
                if (_parentQuoteAssembly != null) parentQuoteAssemblyId = _parentQuoteAssembly.Id;

                // One query returns the operation assemblies; then each assembly gets two further
                // queries, one for its setup variables and one for its run variables.
                List<QuoteAssembly> quoteAssemblyList = _quoteAssemblyManager.FindQuoteAssemblyOperationByQuoteIdAndParentQuoteAssemblyId(_masterQuote.Id, parentQuoteAssemblyId);
                if (quoteAssemblyList != null)
                {
                    int quoteAssemblyCount = quoteAssemblyList.Count;
                    for (int i = 0; i < quoteAssemblyCount; i++)
                    {
                        QuoteAssembly quoteAssembly = quoteAssemblyList[i];

                        // The formula-type flag false selects setup variables and true selects run
                        // variables, the same flags CopySetupFormula and CopyRunFormula write on
                        // new variables.
                        List<QuoteAssemblyFormulaVariable> quoteAssemblyFormulaVariableList = _quoteAssemblyFormulaVariableManager.FindByQuoteAssemblyIdAndFormulaType(quoteAssembly.Id, false);
                        if (quoteAssemblyFormulaVariableList != null)
                        {
                            quoteAssembly.SetupQuoteAssemblyFormulaVariableList = new ObservableCollection<QuoteAssemblyFormulaVariable>(quoteAssemblyFormulaVariableList);
                        }
                        // A missing list is replaced by an empty collection so later code can read
                        // Count, add, delete and bind without null checks.
                        if (quoteAssembly.SetupQuoteAssemblyFormulaVariableList == null)
                        {
                            quoteAssembly.SetupQuoteAssemblyFormulaVariableList = new ObservableCollection<QuoteAssemblyFormulaVariable>();
                        }

                        quoteAssemblyFormulaVariableList = _quoteAssemblyFormulaVariableManager.FindByQuoteAssemblyIdAndFormulaType(quoteAssembly.Id, true);
                        if (quoteAssemblyFormulaVariableList != null)
                        {
                            quoteAssembly.RunQuoteAssemblyFormulaVariableList = new ObservableCollection<QuoteAssemblyFormulaVariable>(quoteAssemblyFormulaVariableList);
                        }
                        if (quoteAssembly.RunQuoteAssemblyFormulaVariableList == null)
                        {
                            quoteAssembly.RunQuoteAssemblyFormulaVariableList = new ObservableCollection<QuoteAssemblyFormulaVariable>();
                        }
                    }

                    // The grid gets an ObservableCollection; several methods cast ItemsSource back
                    // to this type to add, remove and move rows, and they see null if the list was
                    // never loaded.
                    operationChosenListDataGrid.ItemsSource = new ObservableCollection<QuoteAssembly>(quoteAssemblyList);
                }
            }

            IsProcessing = false;

            base.LoadMainListControlData();
        }

        /// <summary>
        /// Setup main list control
        /// </summary>
        protected override void SetupMainListControl()
        {
            // Column sorting is turned off because row order is the operation sequence:
            // UpdateSequenceNumbers numbers rows from their positions in the collection.
            operationChosenListDataGrid.CanUserSortColumns = false;
            operationChosenListDataGrid.Columns.Clear();

            // Add sequence number column
            int nextColumnIndex;

            nextColumnIndex = 0;

            LorraniaDataGridIntegerColumn sequenceNumberDataGridTextColumn;

            sequenceNumberDataGridTextColumn = new LorraniaDataGridIntegerColumn();
            sequenceNumberDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SequenceNumberShort"));
            sequenceNumberDataGridTextColumn.ColumnMode = ColumnMode.ReadOnly;
            // Each column is read-only and bound by property path to the QuoteAssembly in the row;
            // the values are edited in the details panel, not in the grid.
            sequenceNumberDataGridTextColumn.Binding = new Binding("SequenceNumber");
            sequenceNumberDataGridTextColumn.Width = DataGridLength.Auto;
            operationChosenListDataGrid.Columns.Insert(nextColumnIndex, sequenceNumberDataGridTextColumn);
            nextColumnIndex++;

            // Add operation name column
            LorraniaDataGridTextColumn operationNameDataGridTextColumn;

            operationNameDataGridTextColumn = new LorraniaDataGridTextColumn();
            operationNameDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("QuoteOperation", "OperationNameDataGridColumnHeader"));
            operationNameDataGridTextColumn.ColumnMode = ColumnMode.ReadOnly;
            operationNameDataGridTextColumn.Binding = new Binding("Operation.Name");
            operationNameDataGridTextColumn.Width = DataGridLength.Auto;
            operationChosenListDataGrid.Columns.Insert(nextColumnIndex, operationNameDataGridTextColumn);
            nextColumnIndex++;

            // Add setup time column
            LorraniaDataGridQuantityColumn setupTimeDataGridTextColumn;

            setupTimeDataGridTextColumn = new LorraniaDataGridQuantityColumn();
            setupTimeDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SetupTime"));
            setupTimeDataGridTextColumn.ColumnMode = ColumnMode.ReadOnly;
            setupTimeDataGridTextColumn.Binding = new Binding("SetupTime");
            setupTimeDataGridTextColumn.Width = DataGridLength.Auto;
            operationChosenListDataGrid.Columns.Insert(nextColumnIndex, setupTimeDataGridTextColumn);
            nextColumnIndex++;

            // Add setup cost column
            LorraniaDataGridCurrencyColumn setupCostDataColumn;

            setupCostDataColumn = new LorraniaDataGridCurrencyColumn();
            setupCostDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SetupCost"));
            setupCostDataColumn.ColumnMode = ColumnMode.ReadOnly;
            setupCostDataColumn.Binding = new Binding("SetupCost");
            setupCostDataColumn.Width = DataGridLength.Auto;
            operationChosenListDataGrid.Columns.Insert(nextColumnIndex, setupCostDataColumn);
            nextColumnIndex++;

            // Add setup price column
            LorraniaDataGridCurrencyColumn setupPriceDataColumn;

            setupPriceDataColumn = new LorraniaDataGridCurrencyColumn();
            setupPriceDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SetupPrice"));
            setupPriceDataColumn.ColumnMode = ColumnMode.ReadOnly;
            setupPriceDataColumn.Binding = new Binding("SetupPrice");
            setupPriceDataColumn.Width = DataGridLength.Auto;
            operationChosenListDataGrid.Columns.Insert(nextColumnIndex, setupPriceDataColumn);
            nextColumnIndex++;

            // Add run time column
            LorraniaDataGridQuantityColumn runTimeDataColumn;

            runTimeDataColumn = new LorraniaDataGridQuantityColumn();
            runTimeDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "RunTime"));
            runTimeDataColumn.ColumnMode = ColumnMode.ReadOnly;
            runTimeDataColumn.Binding = new Binding("RunTime");
            runTimeDataColumn.Width = DataGridLength.Auto;
            operationChosenListDataGrid.Columns.Insert(nextColumnIndex, runTimeDataColumn);
            nextColumnIndex++;

            // Add run cost column
            LorraniaDataGridCurrencyColumn runCostDataColumn;

            runCostDataColumn = new LorraniaDataGridCurrencyColumn();
            runCostDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "RunCost"));
            runCostDataColumn.ColumnMode = ColumnMode.ReadOnly;
            runCostDataColumn.Binding = new Binding("RunCost");
            runCostDataColumn.Width = DataGridLength.Auto;
            operationChosenListDataGrid.Columns.Insert(nextColumnIndex, runCostDataColumn);
            nextColumnIndex++;

            // Add run price column
            LorraniaDataGridCurrencyColumn runPriceDataColumn;

            runPriceDataColumn = new LorraniaDataGridCurrencyColumn();
            runPriceDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "RunPrice"));
            runPriceDataColumn.ColumnMode = ColumnMode.ReadOnly;
            runPriceDataColumn.Binding = new Binding("RunPrice");
            runPriceDataColumn.Width = DataGridLength.Auto;
            operationChosenListDataGrid.Columns.Insert(nextColumnIndex, runPriceDataColumn);
            nextColumnIndex++;

            // Enable selection and show buttons
            operationChosenListDataGrid.SelectionMode = DataGridSelectionMode.Single;
            // Single selection matters because the details panel, delete and move actions all work
            // on one selected assembly.
            operationChosenListDataGrid.ShowButtons(true, false, true);

            // Load user preferences
            operationChosenListDataGrid.LoadUserPreferences();
        }

        #endregion

        #region #### Setup UC Controls #######################################################

        /// <summary>
        /// Selects the first pick-list operation, or none if the list is empty, and clears the
        /// chosen grid's selection; the flag keeps the selection handlers from reacting.
        /// </summary>
        protected override void SetupControls()
        {
            IsProcessing = true;

            int selectedIndex = -1;
            if (operationPickListView.Items.Count > 0) selectedIndex = 0;
            operationPickListView.SelectedIndex = selectedIndex;

            operationChosenListDataGrid.SelectedIndex = -1;

            IsProcessing = false;
        }

        /// <summary>
        /// Without access privilege the window closes at once; otherwise the details controls are
        /// enabled from the modify privilege, where a null privilege counts as no privilege.
        /// </summary>
        protected override void SetControlsStatus()
        {
            if (MaintenancePermission.AccessPrivilege != true || MaintenancePermission.AccessPrivilege == null)
            {
                CloseWindow();
                return;
            }

            // The details grid is usable only while a working assembly exists; inside it each
            // editable field follows the modify privilege.
            if (QuoteAssembly != null)
            {
                detailsInformationGrid.IsEnabled = true;
                runOperationOverHeadRateTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true && MaintenancePermission.ModifyPrivilege != null;
                runFormulaComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true && MaintenancePermission.ModifyPrivilege != null;
                runEmployeesTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true && MaintenancePermission.ModifyPrivilege != null;
                batchSizeTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true && MaintenancePermission.ModifyPrivilege != null;
                runEmployeeRateTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true && MaintenancePermission.ModifyPrivilege != null;
                runEmployeeOverHeadRateTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true && MaintenancePermission.ModifyPrivilege != null;
                runMarkupPercentageTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true && MaintenancePermission.ModifyPrivilege != null;

                setupOperationOverHeadRateTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true && MaintenancePermission.ModifyPrivilege != null;
                setupFormulaComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true && MaintenancePermission.ModifyPrivilege != null;
                setupEmployeesTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true && MaintenancePermission.ModifyPrivilege != null;
                setupEmployeeRateTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true && MaintenancePermission.ModifyPrivilege != null;
                setupEmployeeOverHeadRateTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true && MaintenancePermission.ModifyPrivilege != null;
                setupMarkupPercentageTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true && MaintenancePermission.ModifyPrivilege != null;

                setupFormulaInformationDataGrid.IsEnabled = MaintenancePermission.ModifyPrivilege == true && MaintenancePermission.ModifyPrivilege != null;
                runFormulaInformationDataGrid.IsEnabled = MaintenancePermission.ModifyPrivilege == true && MaintenancePermission.ModifyPrivilege != null;

                commentTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true && MaintenancePermission.ModifyPrivilege != null;
                stopSequenceCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true && MaintenancePermission.ModifyPrivilege != null;
            }
            else
            {
                detailsInformationGrid.IsEnabled = false;
            }
        }

        /// <summary>
        /// Set main button status
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            // Save and reset need both pending edits and the modify privilege; move up and move
            // down depend only on an assembly being selected, because reordering also marks the
            // form as edited.
            if (QuoteAssembly != null)
            {
                if (IsEdit)
                {
                    this.saveButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true && MaintenancePermission.ModifyPrivilege != null;
                    this.resetButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true && MaintenancePermission.ModifyPrivilege != null;
                }
                else
                {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                }
                moveUpButton.IsEnabled = true;
                moveDownButton.IsEnabled = true;
            }
            else
            {
                this.saveButton.IsEnabled = false;
                this.resetButton.IsEnabled = false;
                moveUpButton.IsEnabled = false;
                moveDownButton.IsEnabled = false;
            }
        }

        #endregion

        #region #### New Button Control ######################################################

        /// <summary>
        /// Adding a row always goes through the full create sequence below.
        /// </summary>
        protected override void New()
        {
            CreateNew();
        }

        /// <summary>
        /// Order matters: CreateData builds the working assembly, the create-new loader binds the
        /// formula grids to its variable lists, LoadData binds the details panel,
        /// SetupControlsForCreateNew appends the row and sets focus, and only then are the status
        /// flags and buttons refreshed.
        /// </summary>
        protected override void CreateNew()
        {
            // Create new data
            CreateData();

            // Load controls data for create new
            LoadControlsDataForCreateNew();

            // Load data into controls
            LoadData();

            // Setup controls for create new
            SetupControlsForCreateNew();

            // Load data into controls
            LoadDefaultParameters();

            // Create done !!!
            IsNew = true;

            // Set controls status
            SetControlsStatus();

            // Set main buttons status
            SetMainButtonsStatus();
        }

        /// <summary>
        /// Builds a new working assembly from the operation selected in the pick list, fills its
        /// defaults, copies both formulas' variables and computes the first setup and run figures.
        /// </summary>
        protected override void CreateData()
        {
            Operation operation = operationPickListView.SelectedItem as Operation;

            // Setting the processing flag
            IsProcessing = true;

            // Create new work data
            QuoteAssembly = new QuoteAssembly();
            QuoteAssembly.Operation = operation;

            // Copy all defaults from operation
            QuoteAssembly.CopyFromOperation(operation);

            // Setup default value
            if (_masterQuote.OverheadRateType != null)
            {
                QuoteAssembly.OverheadRateTypeCode = _masterQuote.OverheadRateType.Code;
            }
            else
            {
                QuoteAssembly.OverheadRateTypeCode = "001";  // Standard overhead type
            }
            // All computed totals start at zero and the batch size starts at 1 before the first
            // calculation.
            QuoteAssembly.SetupTime = 0;
            QuoteAssembly.SetupCost = 0;
            QuoteAssembly.SetupPrice = 0;
            QuoteAssembly.RunTime = 0;
            QuoteAssembly.RunCost = 0;
            QuoteAssembly.BatchSize = 1;
            QuoteAssembly.RunPrice = 0;

            // The unattended percentage is reset only when the operation copy left the unattended
            // flag unset; a value copied from the operation is kept.
            if (QuoteAssembly.UnattendedOperation == null)
            {
                QuoteAssembly.UnattendedOperation = false;
                QuoteAssembly.UnattendedPercentage = 0;
            }
            QuoteAssembly.DoNotUseDeliverySchedule = false;

            // Clearing the processing flag
            IsProcessing = false;

            // Copy Setup formula
            CopySetupFormula();

            // Copy Run formula
            CopyRunFormula();

            // Setting the processing flag
            IsProcessing = true;

            // Calculate setup
            QuoteAssembly.CalculateSetup(CachedData.LookupTableValueList);

            // Calculate run
            QuoteAssembly.CalculateRun(CachedData.LookupTableValueList);

            // Set change status
            QuoteAssembly.IsChanged = true;

            // Clearing the processing flag
            IsProcessing = false;
        }

        /// <summary>
        /// Replaces the working assembly's setup variables with fresh copies of the selected setup
        /// formula's variables, carrying each variable's default lookup table and default value.
        /// </summary>
        private void CopySetupFormula()
        {
            // Check work data object
            if (QuoteAssembly == null) return;

            // Clear current Setup Quote Assembly formula variable list
            while (true)
            {
                // The list is emptied from the end through the assembly's delete method; the loop
                // stops only when Count reaches zero, so that method must remove the item. For
                // three variables it deletes indexes 2, 1 and then 0.
                int count = QuoteAssembly.SetupQuoteAssemblyFormulaVariableList.Count;
                if (count == 0) break;

                QuoteAssembly.DeleteSetupQuoteAssemblyFormulaVariable(QuoteAssembly.SetupQuoteAssemblyFormulaVariableList[count - 1]);
            }

            // Copy Setup formula
            if ((QuoteAssembly.SetupOperationFormula != null) && (_operationFormulaVariableManager != null))
            {
                // Setting the processing flag
                IsProcessing = true;

                // Setup new formula text
                QuoteAssembly.SetupFormula = QuoteAssembly.SetupOperationFormula.Formula;

                // Extends new variable value
                QuoteAssembly quoteAssembly = QuoteAssembly;
                // A stored assembly is reloaded by Id and that copy becomes the parent link of the
                // new variables; a new assembly links to the working object itself.
                if (!QuoteAssembly.IsNew)
                {
                    quoteAssembly = _quoteAssemblyManager.FindById(QuoteAssembly.Id);
                }

                // Get operation formula variable
                List<OperationFormulaVariable> operationFormulaVariableList = _operationFormulaVariableManager.FindByFormulaId(QuoteAssembly.SetupOperationFormula.Id);

                // Copy operation formula variable to quote assembly formula variable
                int operationFormulaVariableListCount = operationFormulaVariableList.Count;
                for (int i = 0; i < operationFormulaVariableListCount; i++)
                {
                    OperationFormulaVariable operationFormulaVariable = operationFormulaVariableList[i];

                    QuoteAssemblyFormulaVariable quoteAssemblyFormulaVariable = new QuoteAssemblyFormulaVariable();

                    // Set attributes data for the quote assembly formula variable
                    quoteAssemblyFormulaVariable.QuoteAssembly = quoteAssembly;
                    quoteAssemblyFormulaVariable.OperationFormulaVariable = operationFormulaVariable;

                    // Set values from the operation formula variable
                    if (operationFormulaVariable.DefaultLookupTable != null)
                    {
                        quoteAssemblyFormulaVariable.LookupTable = operationFormulaVariable.DefaultLookupTable;
                    }
                    else
                    {
                        quoteAssemblyFormulaVariable.LookupTable = null;
                    }
                    // A default value goes into the lookup value when the variable has a lookup
                    // table type, otherwise into the plain value; with no default, the lookup
                    // value is cleared and the plain value becomes 0.
                    if (operationFormulaVariable.DefaultValue != null)
                    {
                        if (operationFormulaVariable.LookupTableType != null)
                        {
                            quoteAssemblyFormulaVariable.VariableLookupValue = operationFormulaVariable.DefaultValue;
                        }
                        else
                        {
                            quoteAssemblyFormulaVariable.VariableValue = operationFormulaVariable.DefaultValue;
                        }
                    }
                    else
                    {
                        quoteAssemblyFormulaVariable.VariableLookupValue = null;
                        quoteAssemblyFormulaVariable.VariableValue = 0;
                    }
                    // False marks these as setup variables, matching the flag used when the list
                    // is loaded from storage.
                    quoteAssemblyFormulaVariable.FormulaType = false;

                    // Set changes flag
                    quoteAssemblyFormulaVariable.IsChanged = true;

                    // Add quote assembly formula variable to list
                    QuoteAssembly.AddSetupQuoteAssemblyFormulaVariable(quoteAssemblyFormulaVariable);
                }

                // Clearing the processing flag
                IsProcessing = false;
            }
        }

        /// <summary>
        /// Same rebuild as CopySetupFormula but for the run formula, with one addition: some
        /// variable types are prefilled from the current quote item's measurements.
        /// </summary>
        private void CopyRunFormula()
        {
            // Check work data object
            if (QuoteAssembly == null) return;

            // Clear current Run Quote Assembly formula variable list
            while (true)
            {
                int count = QuoteAssembly.RunQuoteAssemblyFormulaVariableList.Count;
                if (count == 0) break;

                QuoteAssembly.DeleteRunQuoteAssemblyFormulaVariable(QuoteAssembly.RunQuoteAssemblyFormulaVariableList[count - 1]);
            }

            // Copy Run formula
            if ((QuoteAssembly.RunOperationFormula != null) && (_operationFormulaVariableManager != null))
            {
                // Setting the processing flag
                IsProcessing = true;

                // Setup new formula text
                QuoteAssembly.RunFormula = QuoteAssembly.RunOperationFormula.Formula;

                // Extends new variable value
                QuoteAssembly quoteAssembly = QuoteAssembly;
                if (!QuoteAssembly.IsNew)
                {
                    quoteAssembly = _quoteAssemblyManager.FindById(QuoteAssembly.Id);
                }

                // Get operation formula variable
                List<OperationFormulaVariable> operationFormulaVariableList = _operationFormulaVariableManager.FindByFormulaId(QuoteAssembly.RunOperationFormula.Id);

                // Copy operation formula variable to quote assembly formula variable
                int operationFormulaVariableListCount = operationFormulaVariableList.Count;
                for (int i = 0; i < operationFormulaVariableListCount; i++)
                {
                    OperationFormulaVariable operationFormulaVariable = operationFormulaVariableList[i];

                    QuoteAssemblyFormulaVariable quoteAssemblyFormulaVariable = new QuoteAssemblyFormulaVariable();

                    // Set attributes data for the quote assembly formula variable
                    quoteAssemblyFormulaVariable.QuoteAssembly = quoteAssembly;
                    quoteAssemblyFormulaVariable.OperationFormulaVariable = operationFormulaVariable;

                    // Set values from the operation formula variable
                    if (operationFormulaVariable.DefaultLookupTable != null)
                    {
                        quoteAssemblyFormulaVariable.LookupTable = operationFormulaVariable.DefaultLookupTable;
                    }
                    else
                    {
                        quoteAssemblyFormulaVariable.LookupTable = null;
                    }
                    if (operationFormulaVariable.DefaultValue != null)
                    {
                        if (operationFormulaVariable.LookupTableType != null)
                        {
                            quoteAssemblyFormulaVariable.VariableLookupValue = operationFormulaVariable.DefaultValue;
                        }
                        else
                        {
                            quoteAssemblyFormulaVariable.VariableValue = operationFormulaVariable.DefaultValue;
                        }
                    }
                    else
                    {
                        quoteAssemblyFormulaVariable.VariableLookupValue = null;
                        quoteAssemblyFormulaVariable.VariableValue = 0;
                    }

                    // Get value for special variables
                    if (_currentQuoteItem != null && operationFormulaVariable.OperationFormulaVariableType != null && operationFormulaVariable.OperationFormulaVariableType.Code != null)
                    {
                        string operationFormulaVariableCode = operationFormulaVariable.OperationFormulaVariableType.Code;
                        decimal? value = 0;
                        if (operationFormulaVariableCode.Equals("005")) value = _currentQuoteItem.CutTime;
                        else if (operationFormulaVariableCode.Equals("006")) value = _currentQuoteItem.CutLength;
                        else if (operationFormulaVariableCode.Equals("007")) value = _currentQuoteItem.Pierces;
                        else if (operationFormulaVariableCode.Equals("008")) value = _currentQuoteItem.Tools;
                        else if (operationFormulaVariableCode.Equals("009")) value = _currentQuoteItem.TurrentChanges;
                        else if (operationFormulaVariableCode.Equals("010")) value = _currentQuoteItem.PartWidth;
                        else if (operationFormulaVariableCode.Equals("011")) value = _currentQuoteItem.PartLength;
                        else if (operationFormulaVariableCode.Equals("013")) value = _currentQuoteItem.PartArea;
                        else if (operationFormulaVariableCode.Equals("014")) value = _currentQuoteItem.Thickness;
                        // The destination is chosen by whether the formula variable itself has a
                        // lookup table: with one, the item value becomes the lookup value,
                        // otherwise the plain value.
                        if (operationFormulaVariable.LookupTable != null)
                        {
                            quoteAssemblyFormulaVariable.VariableLookupValue = value;
                        }
                        else
                        {
                            quoteAssemblyFormulaVariable.VariableValue = value;
                        }
                    }

                    // True marks these as run variables, matching the flag used when the list is
                    // loaded from storage.
                    quoteAssemblyFormulaVariable.FormulaType = true;

                    // Set changes flag
                    quoteAssemblyFormulaVariable.IsChanged = true;

                    // Add quote assembly formula variable to list
                    QuoteAssembly.AddRunQuoteAssemblyFormulaVariable(quoteAssemblyFormulaVariable);
                }

                // Clearing the processing flag
                IsProcessing = false;
            }
        }

        /// <summary>
        /// Load create new controls data
        /// </summary>
        protected override void LoadControlsDataForCreateNew()
        {
            // Binds both formula grids and the concurrent-machines grid to the new working
            // assembly.
            LoadSetupFormulaInformationDataGrid();
            LoadRunFormulaInformationDataGrid();
            LoadConCurrentMachinesDataGridData();
        }

        /// <summary>
        /// Binds the setup formula grid directly to the assembly's own variable collection, so adds
        /// and deletes made by CopySetupFormula appear in the grid and cell edits write into the
        /// assembly's variables.
        /// </summary>
        private void LoadSetupFormulaInformationDataGrid()
        {
            IsProcessing = true;

            setupFormulaInformationDataGrid.ItemsSource = null;

            if (QuoteAssembly != null)
            {
                setupFormulaInformationDataGrid.ItemsSource = QuoteAssembly.SetupQuoteAssemblyFormulaVariableList;
            }

            SetupSetupFormulaInformationDataGrid();

            IsProcessing = false;
        }

        /// <summary>
        /// Rebuilds four columns: a disabled description, the plain value, a lookup table picker
        /// and the lookup value.
        /// </summary>
        private void SetupSetupFormulaInformationDataGrid()
        {
            setupFormulaInformationDataGrid.Columns.Clear();

            // Add quote assembly formula variable name column
            int nextColumnIndex;

            nextColumnIndex = 0;

            LorraniaDataGridTextColumn quoteAssemblyFormulaVariableNameDataGridTextColumn;

            quoteAssemblyFormulaVariableNameDataGridTextColumn = new LorraniaDataGridTextColumn();
            quoteAssemblyFormulaVariableNameDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            quoteAssemblyFormulaVariableNameDataGridTextColumn.IsEnabled = false;
            quoteAssemblyFormulaVariableNameDataGridTextColumn.Binding = new Binding("OperationFormulaVariable.Description");
            quoteAssemblyFormulaVariableNameDataGridTextColumn.Width = DataGridLength.Auto;
            setupFormulaInformationDataGrid.Columns.Insert(nextColumnIndex, quoteAssemblyFormulaVariableNameDataGridTextColumn);
            nextColumnIndex++;

            // Add default value column
            LorraniaDataGridQuantityColumn quoteAssemblyFormulaVariableValueDataGridTextColumn;

            quoteAssemblyFormulaVariableValueDataGridTextColumn = new LorraniaDataGridQuantityColumn();
            quoteAssemblyFormulaVariableValueDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "VariableValue"));
            quoteAssemblyFormulaVariableValueDataGridTextColumn.Binding = new Binding("VariableValue");
            quoteAssemblyFormulaVariableValueDataGridTextColumn.Width = DataGridLength.Auto;
            setupFormulaInformationDataGrid.Columns.Insert(nextColumnIndex, quoteAssemblyFormulaVariableValueDataGridTextColumn);
            nextColumnIndex++;

            // Add defalt lookup table column
            LorraniaDataGridComboBoxColumn lookupTableDataGridComboBoxColumn;

            lookupTableDataGridComboBoxColumn = new LorraniaDataGridComboBoxColumn();
            lookupTableDataGridComboBoxColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LookupTable"));
            lookupTableDataGridComboBoxColumn.ColumnMode = ColumnMode.ReadWrite;
            // The lookup table picker gets its choices per row through SetItemsSource, because
            // each row's allowed tables depend on that variable's lookup table type.
            lookupTableDataGridComboBoxColumn.SetItemsSource = SetItemsSource;
            lookupTableDataGridComboBoxColumn.DisplayMemberPath = "Name";
            lookupTableDataGridComboBoxColumn.Binding = new Binding("LookupTable");
            lookupTableDataGridComboBoxColumn.Width = DataGridLength.Auto;
            setupFormulaInformationDataGrid.Columns.Insert(nextColumnIndex, lookupTableDataGridComboBoxColumn);
            nextColumnIndex++;

            // Add default lookup table value dolumn
            LorraniaDataGridDecimalColumn variableLookupValueDataGridTextColumn;

            variableLookupValueDataGridTextColumn = new LorraniaDataGridDecimalColumn();
            variableLookupValueDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "VariableLookupValue"));
            variableLookupValueDataGridTextColumn.Binding = new Binding("VariableLookupValue");
            variableLookupValueDataGridTextColumn.Width = DataGridLength.Auto;
            setupFormulaInformationDataGrid.Columns.Insert(nextColumnIndex, variableLookupValueDataGridTextColumn);
            nextColumnIndex++;

            // Load user preferences
            setupFormulaInformationDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// Called by the combo box column for a row; it fills the picker only when the row is a
        /// quote assembly variable linked to an operation formula variable, otherwise the picker is
        /// left untouched.
        /// </summary>
        private void SetItemsSource(LorraniaComboBox comboBox, object dataItem)
        {
            QuoteAssemblyFormulaVariable quoteAssemblyFormulaVariable = dataItem as QuoteAssemblyFormulaVariable;
            if (quoteAssemblyFormulaVariable != null)
            {
                OperationFormulaVariable operationFormulaVariable = quoteAssemblyFormulaVariable.OperationFormulaVariable;
                if (operationFormulaVariable != null)
                {
                    LoadLookupTableComboBoxData(comboBox, operationFormulaVariable.LookupTableType);
                }
            }
        }

        /// <summary>
        /// Fills a picker with the cached lookup tables whose type Code matches the given type's
        /// Code; a null type leaves the picker with no items.
        /// </summary>
        private void LoadLookupTableComboBoxData(LorraniaComboBox comboBox, LookupTableType lookupTableType)
        {

            IsProcessing = true;

            comboBox.ItemsSource = null;

            if (lookupTableType != null)
            {
                List<LookupTable> lookupTableList = CachedData.LookupTableList.Where(lookupTable1 => lookupTable1.LookupTableType.Code == lookupTableType.Code).ToList(); ;
                ObservableCollection<LookupTable> lookupTableCollection = new ObservableCollection<LookupTable>(lookupTableList);
                if (lookupTableCollection == null) lookupTableCollection = new ObservableCollection<LookupTable>();
                // The filtered tables, possibly none, are handed to the shared combo box loader.
                GenericUtil<LookupTable>.LoadComboBoxCachedData(lookupTableCollection, comboBox);
            }

            IsProcessing = false;
        }

        /// <summary>
        /// Binds the run formula grid directly to the assembly's run variable collection, with the
        /// same effect as the setup version.
        /// </summary>
        private void LoadRunFormulaInformationDataGrid()
        {
            IsProcessing = true;

            runFormulaInformationDataGrid.ItemsSource = null;

            if (QuoteAssembly != null)
            {
                runFormulaInformationDataGrid.ItemsSource = QuoteAssembly.RunQuoteAssemblyFormulaVariableList;
            }

            SetupRunFormulaInformationDataGrid();

            IsProcessing = false;
        }

        /// <summary>
        /// Builds the same four columns as the setup grid, sharing the same SetItemsSource callback
        /// for the lookup table picker.
        /// </summary>
        private void SetupRunFormulaInformationDataGrid()
        {
            runFormulaInformationDataGrid.Columns.Clear();

            // Add quote assembly formula variable name column
            int nextColumnIndex;

            nextColumnIndex = 0;

            LorraniaDataGridTextColumn quoteAssemblyFormulaVariableNameDataGridTextColumn;

            quoteAssemblyFormulaVariableNameDataGridTextColumn = new LorraniaDataGridTextColumn();
            quoteAssemblyFormulaVariableNameDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            quoteAssemblyFormulaVariableNameDataGridTextColumn.IsEnabled = false;
            quoteAssemblyFormulaVariableNameDataGridTextColumn.Binding = new Binding("OperationFormulaVariable.Description");
            quoteAssemblyFormulaVariableNameDataGridTextColumn.Width = DataGridLength.Auto;
            runFormulaInformationDataGrid.Columns.Insert(nextColumnIndex, quoteAssemblyFormulaVariableNameDataGridTextColumn);
            nextColumnIndex++;

            // Add default value column
            LorraniaDataGridQuantityColumn quoteAssemblyFormulaVariableValueDataGridTextColumn;

            quoteAssemblyFormulaVariableValueDataGridTextColumn = new LorraniaDataGridQuantityColumn();
            quoteAssemblyFormulaVariableValueDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "VariableValue"));
            quoteAssemblyFormulaVariableValueDataGridTextColumn.Binding = new Binding("VariableValue");
            quoteAssemblyFormulaVariableValueDataGridTextColumn.Width = DataGridLength.Auto;
            runFormulaInformationDataGrid.Columns.Insert(nextColumnIndex, quoteAssemblyFormulaVariableValueDataGridTextColumn);
            nextColumnIndex++;

            // Add defalt lookup table column
            LorraniaDataGridComboBoxColumn lookupTableDataGridComboBoxColumn;

            lookupTableDataGridComboBoxColumn = new LorraniaDataGridComboBoxColumn();
            lookupTableDataGridComboBoxColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LookupTable"));
            lookupTableDataGridComboBoxColumn.ColumnMode = ColumnMode.ReadWrite;
            lookupTableDataGridComboBoxColumn.SetItemsSource = SetItemsSource;
            lookupTableDataGridComboBoxColumn.DisplayMemberPath = "Name";
            lookupTableDataGridComboBoxColumn.Binding = new Binding("LookupTable");
            lookupTableDataGridComboBoxColumn.Width = DataGridLength.Auto;
            runFormulaInformationDataGrid.Columns.Insert(nextColumnIndex, lookupTableDataGridComboBoxColumn);
            nextColumnIndex++;

            // Add default lookup table value dolumn
            LorraniaDataGridDecimalColumn variableLookupValueDataGridTextColumn;

            variableLookupValueDataGridTextColumn = new LorraniaDataGridDecimalColumn();
            variableLookupValueDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "VariableLookupValue"));
            variableLookupValueDataGridTextColumn.Binding = new Binding("VariableLookupValue");
            variableLookupValueDataGridTextColumn.Width = DataGridLength.Auto;
            runFormulaInformationDataGrid.Columns.Insert(nextColumnIndex, variableLookupValueDataGridTextColumn);
            nextColumnIndex++;

            // Load user preferences
            runFormulaInformationDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// Setup control for create new
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            // Sets the overhead radio button, appends the new assembly to the chosen grid, selects
            // it and puts the cursor on the first field to edit.
            if (QuoteAssembly != null)
            {
                // Set Overhead rate type for create new operation from parent
                if (QuoteAssembly != null && QuoteAssembly.OverheadRateTypeCode != null)
                {
                    // A code outside "001" to "004" leaves every radio button as it was.
                    switch (QuoteAssembly.OverheadRateTypeCode)
                    {
                        case "001":
                            standardRadioButton.IsChecked = true;
                            break;
                        case "002":
                            prototypeRadioButton.IsChecked = true;
                            break;
                        case "003":
                            productionRadioButton.IsChecked = true;
                            break;
                        case "004":
                            expediteRadioButton.IsChecked = true;
                            break;
                        default:
                            break;
                    }
                }

                // Setting the processing flag
                IsProcessing = true;

                // Add work data into data grid
                ObservableCollection<QuoteAssembly> quoteAssemblyList = operationChosenListDataGrid.ItemsSource as ObservableCollection<QuoteAssembly>;
                QuoteAssembly.SequenceNumber = quoteAssemblyList.Count + 1;
                quoteAssemblyList.Add(QuoteAssembly);

                // Select work data from selected item
                if (operationChosenListDataGrid.SelectedItem != QuoteAssembly)
                {
                    operationChosenListDataGrid.SelectedItem = QuoteAssembly;
                }

                int selectedIndex;

                // Select first row from setup formula information datagrid
                selectedIndex = -1;
                if (setupFormulaInformationDataGrid.Items.Count > 0) selectedIndex = 0;
                setupFormulaInformationDataGrid.SelectedIndex = selectedIndex;

                // Select first row from run formula information datagrid
                selectedIndex = -1;
                if (runFormulaInformationDataGrid.Items.Count > 0) selectedIndex = 0;
                runFormulaInformationDataGrid.SelectedIndex = selectedIndex;

                // Clearing the processing flag
                IsProcessing = false;

                // Set focus
                if (detailsInformationTabItem.IsSelected)
                {
                    // Details tab
                    if (setupFormulaInformationDataGrid.Items.Count > 0)
                    {
                        // Set editing on first cell from datagrid
                        setupFormulaInformationDataGrid.Focus();
                        if (setupFormulaInformationDataGrid.SelectedIndex != -1)
                        {
                            DataGridRow dataGridRow = setupFormulaInformationDataGrid.GetRow(setupFormulaInformationDataGrid.SelectedIndex);
                            // The target column is found by comparing each header's text with the
                            // localized "VariableValueDataGridColumnHeader" text; if no header
                            // matches, only the grid receives focus and no cell edit starts.
                            LorraniaDataGridBoundColumn dataGridColumn = setupFormulaInformationDataGrid.Columns.Where(column1 => (column1.Header as LorraniaDataGridColumnHeader).Content.ToString().Equals(LorraniaGUILanguage.GetGUIText("QuoteOperation", "VariableValueDataGridColumnHeader"))).FirstOrDefault() as LorraniaDataGridBoundColumn;
                            if (dataGridRow != null && dataGridColumn != null)
                            {
                                DataGridCell dataGridCell = setupFormulaInformationDataGrid.GetCell(dataGridRow.GetIndex(), setupFormulaInformationDataGrid.Columns.IndexOf(dataGridColumn));
                                if (dataGridCell != null)
                                {
                                    // Setting the processing flag
                                    IsProcessing = true;

                                    // Begin edit
                                    dataGridCell.Focus();
                                    // Edit mode starts while the flag is raised, so cell-change
                                    // handlers ignore the start of the edit.
                                    setupFormulaInformationDataGrid.BeginEdit();

                                    // Clearing the processing flag
                                    IsProcessing = false;
                                }
                            }
                        }
                    }
                    else if (runFormulaInformationDataGrid.Items.Count > 0)
                    {
                        // Set editing on first cell from datagrid
                        runFormulaInformationDataGrid.Focus();
                        if (runFormulaInformationDataGrid.SelectedIndex != -1)
                        {
                            DataGridRow dataGridRow = runFormulaInformationDataGrid.GetRow(runFormulaInformationDataGrid.SelectedIndex);
                            LorraniaDataGridBoundColumn dataGridColumn = runFormulaInformationDataGrid.Columns.Where(column1 => (column1.Header as LorraniaDataGridColumnHeader).Content.ToString().Equals(LorraniaGUILanguage.GetGUIText("QuoteOperation", "VariableValueDataGridColumnHeader"))).FirstOrDefault() as LorraniaDataGridBoundColumn;
                            if (dataGridRow != null && dataGridColumn != null)
                            {
                                DataGridCell dataGridCell = runFormulaInformationDataGrid.GetCell(dataGridRow.GetIndex(), runFormulaInformationDataGrid.Columns.IndexOf(dataGridColumn));
                                if (dataGridCell != null)
                                {
                                    // Setting the processing flag
                                    IsProcessing = true;

                                    // Begin edit
                                    dataGridCell.Focus();
                                    runFormulaInformationDataGrid.BeginEdit();

                                    // Clearing the processing flag
                                    IsProcessing = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        setupEmployeesTextBox.Focus();
                    }
                }
                else
                {
                    // Operations tab
                    setupOperationSellRateTextBox.Focus();
                }

                // Set edit status
                if (!IsEdit)
                {
                    IsEdit = true;
                }
            }
        }

        /// <summary>
        /// Load open exist controls data
        /// </summary>
        protected override void LoadControlsDataForOpenExist()
        {
            // Recalculation comes before binding so the grids and fields show current figures;
            // each recalculation also marks the opened assembly as changed.
            RecalculateSetupInformation();
            RecalculateRunInformation();
            LoadSetupFormulaInformationDataGrid();
            LoadRunFormulaInformationDataGrid();
            LoadConCurrentMachinesDataGridData();
        }

        #endregion

        #region #### Details panel ###########################################################

        #region ### Main button functions ###

        /// <summary>
        /// Load data
        /// </summary>
        protected override void LoadData()
        {
            // Binds the details panel to the working assembly and refreshes its control bindings.
            IsProcessing = true;

            // Setup datacontext
            detailsInformationGrid.DataContext = null;    // Clear this will force refresh
            // Clearing DataContext first makes every binding refresh even when the same assembly
            // is set again; with no working data the panel stays unbound.
            if (WorkingData != null)
            {
                detailsInformationGrid.DataContext = WorkingData;
            }

            // Set binding
            SetBinding();

            // Clearing the processing flag
            IsProcessing = false;
        }

        /// <summary>
        /// Binding controls
        /// </summary>
        protected override void SetBinding()
        {
            // Bindings use property paths relative to the DataContext set in LoadData, so they
            // follow whichever assembly is working.
            setupEmployeesTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "SetupEmployees");
            setupMarkupPercentageTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SetupMarkupPercentage");

            runEmployeesTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "RunEmployees");
            batchSizeTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "BatchSize");
            runMarkupPercentageTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "RunMarkupPercentage");

            setupOperationSellRateTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SetupOperationSellRate");
            setupOperationProfitRateTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SetupOperationProfitRate");
            setupOperationOverHeadRateTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SetupOperationOverHeadRate");
            setupEmployeeRateTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SetupEmployeeRate");
            setupEmployeeOverHeadRateTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SetupEmployeeOverHeadRate");
            setupFormulaComboBox.SetBinding(ComboBox.SelectedValueProperty, "OperationFormula1");
            
            runOperationSellRateTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "RunOperationSellRate");
            runOperationProfitRateTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "RunOperationProfitRate");
            runOperationOverHeadRateTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "RunOperationOverHeadRate");
            runEmployeeRateTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "RunEmployeeRate");
            runEmployeeOverHeadRateTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "RunEmployeeOverHeadRate");
            runFormulaComboBox.SetBinding(ComboBox.SelectedValueProperty, "OperationFormula");

            commentTextBox.SetBinding(TextBox.TextProperty, "Comment");
            stopSequenceCheckBox.SetBinding(CheckBox.IsCheckedProperty, "StopSequence");
            unattendedOperationCheckBox.SetBinding(CheckBox.IsCheckedProperty, "UnattendedOperation");
            unattendedPercentTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "UnattendedPercentage");
            doNotUseDeliveryScheduleCheckBox.SetBinding(CheckBox.IsCheckedProperty, "DoNotUseDeliverySchedule");

            // A null stop-sequence value from the bound assembly is shown as unchecked.
            if (stopSequenceCheckBox.IsChecked == null)
            {
                stopSequenceCheckBox.IsChecked = false;
            }
            // The formula picture is looked up only when the assembly has an operation formula:
            // the cached formula is found by Id, its PictureFK is loaded through the picture
            // manager, and any missing step clears the image.
            if (QuoteAssembly != null && QuoteAssembly.OperationFormula != null)
            {
                OperationFormula operationFormula = CachedData.OperationFormulaList.Where(operationFormula1 => operationFormula1.Id == QuoteAssembly.OperationFormula.Id).FirstOrDefault();
                if (operationFormula != null)
                {
                    if (operationFormula.PictureFK != null)
                    {
                        Picture picture = _pictureManager.FindById((int)operationFormula.PictureFK);
                        if (picture != null)
                        {
                            formulaPictureImage.Source = Util.GetImageFromBinary(picture.Photo);
                        }
                        else
                        {
                            formulaPictureImage.Source = null;
                        }
                    }
                    else
                    {
                        formulaPictureImage.Source = null;
                    }
                }
                else
                {
                    formulaPictureImage.Source = null;
                }
            }
        }

        /// <summary>
        /// Opens an assembly chosen in the grid. When GetData yields an assembly, its nulls are
        /// corrected, figures recomputed, grids bound and focus set; otherwise the working data
        /// becomes null and the create-new loaders leave the grids empty.
        /// </summary>
        protected override void OpenExist(BusinessEntityBase existData)
        {
            BusinessEntityBase editData = GetData(existData);
            if (editData != null)
            {
                WorkingData = editData;

                // Correct open data
                CorrectOpenData();

                // Load controls data for open exist
                LoadControlsDataForOpenExist();

                // Load data into controls
                LoadData();

                // Setup controls for open exist
                SetupControlsForOpenExist();

                // Load default parameters
                LoadDefaultParameters();

                // Open exist done !!!
                IsNew = false;

                // Set controls status
                SetControlsStatus();

                // Set main buttons status
                SetMainButtonsStatus();
            }
            else
            {
                WorkingData = editData;

                // Load controls data for open exist
                LoadControlsDataForCreateNew();

                // Load data into controls
                LoadData();

                // Setup controls for open exist
                SetupControlsForOpenExist();

                // Load default parameters
                LoadDefaultParameters();

                // Open exist done !!!
                IsNew = false;

                // Set controls status
                SetControlsStatus();

                // Set main buttons status
                SetMainButtonsStatus();
            }
        }

        /// <summary>
        /// Any entity that is not a QuoteAssembly becomes null, which sends OpenExist down its
        /// second branch.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            return existData as QuoteAssembly;
        }

        /// <summary>
        /// Replaces null flags with false and a null batch size with 0 so the bound check boxes and
        /// numeric boxes always receive a value.
        /// </summary>
        protected override void CorrectOpenData()
        {
            if (QuoteAssembly.UnattendedOperation == null)
            {
                QuoteAssembly.UnattendedOperation = false;
            }
            if (QuoteAssembly.DoNotUseDeliverySchedule == null)
            {
                QuoteAssembly.DoNotUseDeliverySchedule = false;
            }
            if (QuoteAssembly.BatchSize == null)
            {
                QuoteAssembly.BatchSize = 0;
            }
        }

        /// <summary>
        /// Setup control for open exist
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            // Selects the opened row and the first formula rows under the flag, sets the overhead
            // radio button, then places focus by tab.
            IsProcessing = true;

            // Select work data
            if (operationChosenListDataGrid.SelectedItem != QuoteAssembly)
            {
                operationChosenListDataGrid.SelectedItem = QuoteAssembly;
            }

            // Select first row from setup formula information datagrid
            setupFormulaInformationDataGrid.SelectedIndex = setupFormulaInformationDataGrid.Items.Count > 0 ? 0 : -1;

            // Select first row from run formula information datagrid
            runFormulaInformationDataGrid.SelectedIndex = runFormulaInformationDataGrid.Items.Count > 0 ? 0 : -1;

            // Select standard radio button by default
            standardRadioButton.IsChecked = true;

            // Select overhead radio button
            if (QuoteAssembly != null && QuoteAssembly.OverheadRateTypeCode != null)
            {
                switch (QuoteAssembly.OverheadRateTypeCode)
                {
                    case "002":
                        prototypeRadioButton.IsChecked = true;
                        break;
                    case "003":
                        productionRadioButton.IsChecked = true;
                        break;
                    case "004":
                        expediteRadioButton.IsChecked = true;
                        break;
                    default:
                        standardRadioButton.IsChecked = true;
                        break;
                }
            }

            // Clearing the processing flag
            IsProcessing = false;

            // Set focus
            if (detailsInformationTabItem.IsSelected)
            {
                // Details tab
                if (setupFormulaInformationDataGrid.Items.Count > 0)
                {
                    // Set editing on first cell from datagrid
                    setupFormulaInformationDataGrid.Focus();
                    if (setupFormulaInformationDataGrid.SelectedIndex != -1)
                    {
                        DataGridRow dataGridRow = setupFormulaInformationDataGrid.GetRow(setupFormulaInformationDataGrid.SelectedIndex);
                        LorraniaDataGridBoundColumn dataGridColumn = setupFormulaInformationDataGrid.Columns.Where(column1 => (column1.Header as LorraniaDataGridColumnHeader).Content.ToString().Equals(LorraniaGUILanguage.GetGUIText("QuoteOperation", "VariableValueDataGridColumnHeader"))).FirstOrDefault() as LorraniaDataGridBoundColumn;
                        if (dataGridRow != null && dataGridColumn != null)
                        {
                            DataGridCell dataGridCell = setupFormulaInformationDataGrid.GetCell(dataGridRow.GetIndex(), setupFormulaInformationDataGrid.Columns.IndexOf(dataGridColumn));
                            if (dataGridCell != null)
                            {
                                // Setting the processing flag
                                IsProcessing = true;

                                // Begin edit
                                dataGridCell.Focus();
                                setupFormulaInformationDataGrid.BeginEdit();

                                // Clearing the processing flag
                                IsProcessing = false;
                            }
                        }
                    }
                }
                else if (runFormulaInformationDataGrid.Items.Count > 0)
                {
                    // Set editing on first cell from datagrid
                    runFormulaInformationDataGrid.Focus();
                    if (runFormulaInformationDataGrid.SelectedIndex != -1)
                    {
                        DataGridRow dataGridRow = runFormulaInformationDataGrid.GetRow(runFormulaInformationDataGrid.SelectedIndex);
                        LorraniaDataGridBoundColumn dataGridColumn = runFormulaInformationDataGrid.Columns.Where(column1 => (column1.Header as LorraniaDataGridColumnHeader).Content.ToString().Equals(LorraniaGUILanguage.GetGUIText("QuoteOperation", "VariableValueDataGridColumnHeader"))).FirstOrDefault() as LorraniaDataGridBoundColumn;
                        if (dataGridRow != null && dataGridColumn != null)
                        {
                            DataGridCell dataGridCell = runFormulaInformationDataGrid.GetCell(dataGridRow.GetIndex(), runFormulaInformationDataGrid.Columns.IndexOf(dataGridColumn));
                            if (dataGridCell != null)
                            {
                                // Setting the processing flag
                                IsProcessing = true;

                                // Begin edit
                                dataGridCell.Focus();
                                runFormulaInformationDataGrid.BeginEdit();

                                // Clearing the processing flag
                                IsProcessing = false;
                            }
                        }
                    }
                }
                else
                {
                    setupEmployeesTextBox.Focus();
                }
            }
            else if (machineInformationTabItem.IsSelected)
            {
                // Machines tab
                LoadMachineListViewData();
                _machineTabLoad = true;
            }
            else
            {
                // Operation tab
                setupOperationSellRateTextBox.Focus();
            }
        }

        /// <summary>
        /// Validate save data
        /// </summary>
        /// <returns></returns>
        protected override bool ValidateSaveData()
        {
            // No save-time checks are made; SaveAllData is reached directly.
            return true;
        }

        #endregion

        #region ### Delete button functions ###

        /// <summary>
        /// Delete button action
        /// </summary>
        protected override void Delete()
        {
            // The row index is captured before removal so EndDeleteData can select the row that
            // takes its place; afterwards OpenExist shows whatever EndDeleteData left as working
            // data.
            if (ConfirmDelete())
            {
                MainListControlDeletedItemIndex = GetMainListControlItemIndexOf(WorkingData);

                if (ValidateDeleteData())
                {
                    if (DeleteData())
                    {
                        EndDeleteData();
                    }

                    OpenExist(WorkingData);
                }
            }
        }

        /// <summary>
        /// Validate delete data
        /// </summary>
        /// <returns></returns>
        protected override bool ValidateDeleteData()
        {
            // No delete-time checks are made.
            return true;
        }

        /// <summary>
        /// Delete data
        /// </summary>
        /// <returns></returns>
        protected override bool DeleteData()
        {
            // Deletion only queues the assembly; storage is changed when SaveAllData runs.
            _deletedQuoteAssemblyList.Add(QuoteAssembly);
            return true;
        }

        /// <summary>
        /// End save data
        /// </summary>
        /// <returns></returns>
        protected override void EndDeleteData()
        {
            // Removes the row from the grid, renumbers the rest and selects a neighbour. For
            // example, deleting index 3 of four rows leaves three, so the index is clamped to 2;
            // deleting the only row gives -1 and nothing is selected.
            IsProcessing = true;

            ObservableCollection<QuoteAssembly> quoteAssemblyList = operationChosenListDataGrid.ItemsSource as ObservableCollection<QuoteAssembly>;
            quoteAssemblyList.Remove(QuoteAssembly);

            IsProcessing = false;

            // Update sequence number after delete
            UpdateSequenceNumbers();

            // Select the item after delete
            int itemDeletedItemIndex = MainListControlDeletedItemIndex;
            int itemCount = GetMainListControlItemCount();
            int maxIndex = itemCount - 1;
            if (itemDeletedItemIndex > maxIndex) itemDeletedItemIndex = maxIndex;

            IsProcessing = true;

            SelectMainListControlItem(itemDeletedItemIndex);

            IsProcessing = false;

            // Set work data
            WorkingData = GetMainListControlSelectedItem();

            // Set change event
            ChangeEditStatus();
        }

        /// <summary>
        /// Renumbers every row from its position, starting at 1, and marks each as changed so every
        /// row is saved with its new number.
        /// </summary>
        private void UpdateSequenceNumbers()
        {
            IsProcessing = true;

            ObservableCollection<QuoteAssembly> quoteAssemblyList = operationChosenListDataGrid.ItemsSource as ObservableCollection<QuoteAssembly>;
            int quoteAssemblyListCount = quoteAssemblyList.Count;

            for (int i = 0; i < quoteAssemblyListCount; i++)
            {
                QuoteAssembly quoteAssembly = quoteAssemblyList[i];
                quoteAssembly.SequenceNumber = i + 1;
                quoteAssembly.IsChanged = true;
            }

            IsProcessing = false;
        }

        #endregion

        #region ### Refresh button functions ###

        /// <summary>
        /// Refresh control
        /// </summary>
        protected override void ResetData()
        {
            // Force to reload current lookup
            LoadMainListControlData();

            // Call base
            base.ResetData();
        }

        #endregion

        #region ### Save button functions ###

        /// <summary>
        /// Save button action
        /// </summary>
        protected override void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            // Saves everything and, on success, closes the window.
            SaveAll();
        }

        protected bool SaveAll()
        {
            // Save all data
            if (!SaveAllData())
            {
                // A failed save keeps the window open; the error was already shown.
                return false;
            }

            // Close window
            this.CloseWindow();

            // Save all done
            return true;
        }

        /// <summary>
        /// Writes the whole list at once. The quote, the parent and the parent's item quote are
        /// reloaded by Id; then, inside one transaction, queued stored deletions are removed and
        /// every row is saved, with new rows linked to the reloaded parents. Without an assembly
        /// manager it returns true without saving.
        /// </summary>
        protected bool SaveAllData()
        {
            // Check Quote Assembly manager
            if (_quoteAssemblyManager != null)
            {
                // Setting the processing flag
                IsProcessing = true;

                // Save all data
                try
                {
                    // Get current quote
                    Lorrania.BusinessObjects.Quote masterQuote = _quoteManager.FindById(_masterQuote.Id);

                    // Get current quote assembly
                    QuoteAssembly parentQuoteAssembly = null;
                    // Stays null when there is no parent or the parent has no item quote, and is
                    // then written as a null link on new rows.
                    Lorrania.BusinessObjects.Quote itemQuote = null;
                    if (_parentQuoteAssembly != null)
                    {
                        parentQuoteAssembly = _quoteAssemblyManager.FindById(_parentQuoteAssembly.Id);
                        if (parentQuoteAssembly.ItemQuote != null)
                        {
                            itemQuote = _quoteManager.FindById(parentQuoteAssembly.ItemQuote.Id);
                        }
                    }

                    ObservableCollection<QuoteAssembly> quoteAssemblyList = operationChosenListDataGrid.ItemsSource as ObservableCollection<QuoteAssembly>;

                    //Start the transaction
                    using (LorraniaTransaction transaction = new LorraniaTransaction())
                    {
                        // Delete all quote assemblies
                        int deletedQuoteAssemblyListCount = _deletedQuoteAssemblyList.Count;
                        for (int i = 0; i < deletedQuoteAssemblyListCount; i++)
                        {
                            QuoteAssembly quoteAssembly = _deletedQuoteAssemblyList[i];
                            // Rows that were never stored have nothing to delete.
                            if (!quoteAssembly.IsNew)
                            {
                                _quoteAssemblyManager.Delete(quoteAssembly);
                            }
                        }

                        // Save all quote assemblies
                        int quoteAssemblyListCount = quoteAssemblyList.Count;
                        for (int i = 0; i < quoteAssemblyListCount; i++)
                        {
                            QuoteAssembly quoteAssembly = quoteAssemblyList[i];

                            // Update links if quote assembly is new
                            if (quoteAssembly.IsNew)
                            {
                                quoteAssembly.MasterQuote = masterQuote;
                                quoteAssembly.ParentQuoteAssembly = parentQuoteAssembly;
                                quoteAssembly.ParentQuote = itemQuote;
                            }

                            _quoteAssemblyManager.Save(quoteAssembly);
                        }

                        //Commit the transaction
                        transaction.Complete();
                    }
                }
                catch (Exception exc)
                {
                    // Show error message
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("QuoteOperation", "UnableSaveQuoteOperationErrorDialogMessage", exc.ToString()));

                    // Clearing the processing flag
                    IsProcessing = false;

                    // Save all fail
                    return false;
                }

                // Clearing the processing flag
                IsProcessing = false;

                // A successful save clears the pending-edit state and records that data changed
                // for the dialog result.
                IsEdit = false;

                if (!_changeData) _changeData = true;
            }

            // Save all done
            return true;
        }

        /// <summary>
        /// On close with pending edits the user is asked to save: yes with a failing save keeps the
        /// window open, and no discards the edits. The dialog result reports whether any save
        /// succeeded.
        /// </summary>
        protected override bool CanClose()
        {
            if (IsEdit)
            {
                if (ConfirmSaveAll())
                {
                    if (!SaveAllData())
                    {
                        return false;
                    }
                }
            }

            if (_changeData)
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            else
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }

            return true;
        }

        protected bool ConfirmSaveAll()
        {
            return Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "SaveConfirmationDialogMessage"));
        }

        #endregion

        #endregion

        #region #### Operations events ########################################################

        /// <summary>
        /// Changing the division filter reloads the pick list and selects its first operation; the
        /// flag stops this running while the form is being filled.
        /// </summary>
        private void IncludeAllDivisionsCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing) return;
                    
            // Loead operation pick list data grid
            LoadOperationPickListDataGridData();

            // Setting the processing flag
            IsProcessing = true;

            int selectedIndex = -1;
            if (operationPickListView.Items.Count > 0) selectedIndex = 0;
            operationPickListView.SelectedIndex = selectedIndex;

            // Clearing the processing flag
            IsProcessing = false;
        }

        private void IncludeAllDivisionsCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing) return;

            // Loead operation pick list data grid
            LoadOperationPickListDataGridData();

            // Setting the processing flag
            IsProcessing = true;

            int selectedIndex = -1;
            if (operationPickListView.Items.Count > 0) selectedIndex = 0;
            operationPickListView.SelectedIndex = selectedIndex;

            // Clearing the processing flag
            IsProcessing = false;
        }

        /// <summary>
        /// Double-clicking an operation adds it unless the add privilege is explicitly false; a
        /// null privilege does not block the add.
        /// </summary>
        private void OperationPickListDataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Check add privilege
            if (MaintenancePermission.AddPrivilege == false) return;

            // Call create new
            New();
        }

        /// <summary>
        /// Reacts only to user selections that add an item: the selected assembly is opened, and
        /// the machine list is loaded at once if its tab is showing, otherwise marked as not loaded
        /// for the new row.
        /// </summary>
        private void OperationChosenListDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing) return;
            if (e.AddedItems.Count == 0) return;

            int selectedItemIndex = GetMainListControlSelectedIndex();
            if (selectedItemIndex != -1)
            {
                BusinessEntityBase selectedItem = GetMainListControlItem(selectedItemIndex);
                if (selectedItem != null)
                {
                    OpenExist(selectedItem);
                }
            }

            // Machines tab
            if (machineInformationTabItem.IsSelected)
            {
                LoadMachineListViewData();
                _machineTabLoad = true;
            }
            else
            {
                _machineTabLoad = false;
            }
        }

        private void OperationChosenListDataGrid_Add(object sender, RoutedEventArgs e)
        {
            New();
        }

        private void OperationChosenListDataGrid_Delete(object sender, RoutedEventArgs e)
        {
            Delete();
        }

        /// <summary>
        /// Starts a possible drag: the row under the pointer is hit-tested and stored as the
        /// source, and its operation name is put in the drag popup's text.
        /// </summary>
        private void OperationChosenListGrid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            UIElement uiElement;

            uiElement = sender as UIElement;
            if (uiElement != null)
            {
                Point position = e.GetPosition(operationChosenListDataGrid);
                UIElement dataGridElement = uiElement.InputHitTest(position) as UIElement;
                if (dataGridElement != null)
                {
                    DataGridRow dataGridRow = GetNearestContainer(dataGridElement);
                    if (dataGridRow != null)
                    {
                        _sourceQuoteAssembly = dataGridRow.Item as QuoteAssembly;
                        if (_sourceQuoteAssembly.Operation != null)
                        {
                            // Relies on the popup's content being a Border holding a
                            // LorraniaStackPanel whose first child is a LorraniaTextBlock;
                            // changing that layout breaks this cast chain.
                            LorraniaTextBlock lorraniaTextBlock = ((dragDropPopup.Child as Border).Child as LorraniaStackPanel).Children[0] as LorraniaTextBlock;
                            lorraniaTextBlock.Text = _sourceQuoteAssembly.Operation.Name;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks up the visual tree from the hit element until it reaches a DataGridRow, returning
        /// null when it reaches the root without finding one.
        /// </summary>
        private DataGridRow GetNearestContainer(UIElement element)
        {
            // Walk up the element tree to the nearest tree view item.
            DataGridRow dataGridRow = element as DataGridRow;

            while ((dataGridRow == null) && (element != null))
            {
                element = VisualTreeHelper.GetParent(element) as UIElement;
                dataGridRow = element as DataGridRow;
            }
            return dataGridRow;
        }

        /// <summary>
        /// While a drag source exists, opens the popup, places it at the pointer and records the
        /// row under the pointer as the drop target; the flag stops reentrant handling.
        /// </summary>
        private void OperationChosenListGrid_MouseMove(object sender, MouseEventArgs e)
        {
            if (IsProcessing) return;
            if (_sourceQuoteAssembly == null) return;
            
            IsProcessing = true;
            if(!dragDropPopup.IsOpen) dragDropPopup.IsOpen = true;

            Point position = e.GetPosition(operationChosenListDataGrid);
            Size size = new Size(dragDropPopup.ActualWidth, dragDropPopup.ActualHeight);

            dragDropPopup.PlacementRectangle = new Rect(position, size);
           
            UIElement element = operationChosenListDataGrid.InputHitTest(position) as UIElement;
            if (element != null)
            {
                DataGridRow dataGridRow = GetNearestContainer(element);
                if (dataGridRow != null)
                {
                    _targetQuoteAssembly = dataGridRow.Item as QuoteAssembly;

                }
            }

            IsProcessing = false;
        }

        /// <summary>
        /// On release the popup closes and, when source and target are different rows, the source
        /// row moves to the target's position. For example, with rows A, B, C, D, dropping A on C
        /// gives B, C, A, D.
        /// </summary>
        private void OperationChosenListGrid_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (dragDropPopup.IsOpen) dragDropPopup.IsOpen = false;
            if (_sourceQuoteAssembly != null && _targetQuoteAssembly != null && _sourceQuoteAssembly != _targetQuoteAssembly)
            {
                ObservableCollection<QuoteAssembly> quoteAssemblyList = operationChosenListDataGrid.ItemsSource as ObservableCollection<QuoteAssembly>;
                if (quoteAssemblyList != null)
                {
                    IsProcessing = true;

                    int sourceIndex = quoteAssemblyList.IndexOf(_sourceQuoteAssembly);
                    int targetIndex = quoteAssemblyList.IndexOf(_targetQuoteAssembly);
                    quoteAssemblyList.Move(sourceIndex, targetIndex);

                    IsProcessing = false;

                    // Renumbering runs after the move, with the flag lowered, so sequence numbers
                    // follow the new positions.
                    UpdateSequenceNumbers();

                    IsProcessing = true;
                    // The selection is cleared and set again on the moved row while the flag is
                    // raised, so the selection handler does not reopen the assembly.
                    operationChosenListDataGrid.SelectedIndex = -1;
                    int index = operationChosenListDataGrid.Items.IndexOf(_sourceQuoteAssembly);
                    operationChosenListDataGrid.SelectedIndex = index;
                    IsProcessing = false;

                    ChangeEditStatus();
                }
            }
            // Drag state is cleared on every release, whether or not a move happened.
            _sourceQuoteAssembly = null;
            _targetQuoteAssembly = null;
        }

        /// <summary>
        /// Moves the selected row one place up, for example from index 2 to index 1; the first row
        /// does not move.
        /// </summary>
        private void MoveUpButton_Click(object sender, RoutedEventArgs e)
        {
            QuoteAssembly quoteAssembly = operationChosenListDataGrid.SelectedItem as QuoteAssembly;
            if (quoteAssembly != null)
            {
                ObservableCollection<QuoteAssembly> quoteAssemblyList = operationChosenListDataGrid.ItemsSource as ObservableCollection<QuoteAssembly>;
                if (quoteAssemblyList != null)
                {
                    int sourceIndex = quoteAssemblyList.IndexOf(quoteAssembly);
                    if (sourceIndex > 0)
                    {
                        int destIndex = sourceIndex - 1;

                        IsProcessing = true;

                        quoteAssemblyList.Move(sourceIndex, destIndex);

                        IsProcessing = false;

                        UpdateSequenceNumbers();

                        IsProcessing = true;
                        operationChosenListDataGrid.SelectedIndex = -1;
                        int index = operationChosenListDataGrid.Items.IndexOf(quoteAssembly);
                        operationChosenListDataGrid.SelectedIndex = index;
                        IsProcessing = false;

                        ChangeEditStatus();
                    }
                }
            }
        }

        private void MoveDownButton_Click(object sender, RoutedEventArgs e)
        {
            QuoteAssembly quoteAssembly = operationChosenListDataGrid.SelectedItem as QuoteAssembly;
            if (quoteAssembly != null)
            {
                ObservableCollection<QuoteAssembly> quoteAssemblyList = operationChosenListDataGrid.ItemsSource as ObservableCollection<QuoteAssembly>;
                if (quoteAssemblyList != null)
                {
                    int sourceIndex = quoteAssemblyList.IndexOf(quoteAssembly);
                    // The last row does not move down; any other row swaps with the row below it.
                    if (sourceIndex < quoteAssemblyList.Count - 1)
                    {
                        int destIndex = sourceIndex + 1;

                        IsProcessing = true;

                        quoteAssemblyList.Move(sourceIndex, destIndex);

                        IsProcessing = false;

                        UpdateSequenceNumbers();

                        IsProcessing = true;
                        operationChosenListDataGrid.SelectedIndex = -1;
                        int index = operationChosenListDataGrid.Items.IndexOf(quoteAssembly);
                        operationChosenListDataGrid.SelectedIndex = index;
                        IsProcessing = false;

                        ChangeEditStatus();
                    }
                }
            }
        }

        /// <summary>
        /// A setup field change recalculates setup figures and marks the form as edited, unless it
        /// came from code under the flag.
        /// </summary>
        private void SetupTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (IsProcessing) return;

            RecalculateSetupInformation();

            ChangeEditStatus();
        }

        /// <summary>
        /// Recomputes the setup sell rate, then the setup figures from cached lookup values, and
        /// marks the assembly as changed; it does nothing while the flag is raised, so callers
        /// lower the flag first.
        /// </summary>
        private void RecalculateSetupInformation()
        {
            if (IsProcessing) return;

            if (QuoteAssembly != null)
            {
                // Setting the processing flag
                IsProcessing = true;

                // Calculate Setup Information
                QuoteAssembly.CalculateSetupOperationSellRate();
                QuoteAssembly.CalculateSetup(CachedData.LookupTableValueList);

                // Set changes flag
                QuoteAssembly.IsChanged = true;

                // Clearing the processing flag
                IsProcessing = false;
            }
        }

        /// <summary>
        /// A run field change recalculates run figures and marks the form as edited, unless it came
        /// from code under the flag.
        /// </summary>
        private void RunTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (IsProcessing) return;

            RecalculateRunInformation();

            ChangeEditStatus();
        }

        /// <summary>
        /// Same as the setup recalculation but for run: the run sell rate is computed before
        /// CalculateRun.
        /// </summary>
        private void RecalculateRunInformation()
        {
            if (IsProcessing) return;

            if (QuoteAssembly != null)
            {
                // Setting the processing flag
                IsProcessing = true;

                // Calculate Setup Information
                QuoteAssembly.CalculateRunOperationSellRate();
                QuoteAssembly.CalculateRun(CachedData.LookupTableValueList);

                // Set changes flag
                QuoteAssembly.IsChanged = true;

                // Clearing the processing flag
                IsProcessing = false;
            }
        }

        /// <summary>
        /// A new setup formula replaces the setup variables with the new formula's copies, then
        /// recalculates setup figures.
        /// </summary>
        private void SetupFormulaComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing) return;

            // Copy Formula
            CopySetupFormula();

            // Operation setup formula variable changed
            RecalculateSetupInformation();

            ChangeEditStatus();
        }

        /// <summary>
        /// A new run formula replaces the run variables, including item-based prefills, then
        /// recalculates run figures.
        /// </summary>
        private void RunFormulaComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing) return;

            // Copy Formula
            CopyRunFormula();

            // Operation run formula variable changed
            RecalculateRunInformation();

            ChangeEditStatus();
        }

        /// <summary>
        /// After a setup cell edit the selected variable is marked as changed and setup figures are
        /// recalculated; the edited row is taken to be the selected row.
        /// </summary>
        private void SetupFormulaInformationDataGrid_CellValueChanged(object sender, RoutedEventArgs e)
        {
            if (IsProcessing) return;

            // Set work status
            QuoteAssemblyFormulaVariable quoteAssemblyFormulaVariable = setupFormulaInformationDataGrid.SelectedItem as QuoteAssemblyFormulaVariable;
            if (quoteAssemblyFormulaVariable != null)
            {
                // Setting the processing flag
                IsProcessing = true;

                // Set changes flag
                quoteAssemblyFormulaVariable.IsChanged = true;

                // Clearing the processing flag
                IsProcessing = false;

                // Operation setup formula variable changed
                RecalculateSetupInformation();

                ChangeEditStatus();
            }
        }

        /// <summary>
        /// After a run cell edit the selected variable is marked as changed and run figures are
        /// recalculated.
        /// </summary>
        private void RunFormulaInformationDataGrid_CellValueChanged(object sender, RoutedEventArgs e)
        {
            if (IsProcessing) return;

            // Set work status
            QuoteAssemblyFormulaVariable quoteAssemblyFormulaVariable = runFormulaInformationDataGrid.SelectedItem as QuoteAssemblyFormulaVariable;
            if (quoteAssemblyFormulaVariable != null)
            {
                // Setting the processing flag
                IsProcessing = true;

                // Set changes flag
                quoteAssemblyFormulaVariable.IsChanged = true;

                // Clearing the processing flag
                IsProcessing = false;

                // Operation run formula variable changed
                RecalculateRunInformation();

                ChangeEditStatus();
            }
        }

        /// <summary>
        /// The unattended flag affects both parts of the costing, so setup and run are both
        /// recalculated.
        /// </summary>
        private void UnattendedOperationCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing) return;

            // Operation setup formula variable changed
            RecalculateSetupInformation();
            RecalculateRunInformation();

            ChangeEditStatus();
        }

        private void UnattendedOperationCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing) return;

            // Operation setup formula variable changed
            RecalculateSetupInformation();
            RecalculateRunInformation();

            ChangeEditStatus();
        }

        /// <summary>
        /// A null or negative batch size is reset to 0; that assignment raises this handler again,
        /// and the second pass finds 0 and only marks the form edited. No recalculation is done
        /// here.
        /// </summary>
        private void BatchSizeTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (IsProcessing) return;

            // Check number
            if (batchSizeTextBox.Value == null || (decimal)batchSizeTextBox.Value < 0)
            {
                batchSizeTextBox.Value = 0;
            }

            ChangeEditStatus();
        }

        /// <summary>
        /// Shows the assembly's five fixed fabrication quantity and concurrent setup pairs as five
        /// editable rows, numbered 1 to 5, after the assembly sorts them.
        /// </summary>
        private void LoadConCurrentMachinesDataGridData()
        {
            IsProcessing = true;

            conCurrentMachinesDataGrid.ItemsSource = null;

            if (QuoteAssembly != null)
            {
                QuoteAssembly.SortConcurrentMachiness();

                ObservableCollection<ConcurrentMachines> concurrentMachinesList = new ObservableCollection<ConcurrentMachines>();

                ConcurrentMachines concurrentMachines;

                concurrentMachines = new ConcurrentMachines();
                concurrentMachines.OrderNumber = 1;
                // The rows are separate ConcurrentMachines objects holding copies of the values;
                // edits reach the assembly only through
                // ConCurrentMachinesDataGrid_CellValueChanged, which uses OrderNumber to find the
                // field pair.
                concurrentMachines.FabricationQuantity = QuoteAssembly.FabricationQuantity1;
                concurrentMachines.ConcurrentSetups = QuoteAssembly.ConcurrentSetups1;
                concurrentMachinesList.Add(concurrentMachines);

                concurrentMachines = new ConcurrentMachines();
                concurrentMachines.OrderNumber = 2;
                concurrentMachines.FabricationQuantity = QuoteAssembly.FabricationQuantity2;
                concurrentMachines.ConcurrentSetups = QuoteAssembly.ConcurrentSetups2;
                concurrentMachinesList.Add(concurrentMachines);

                concurrentMachines = new ConcurrentMachines();
                concurrentMachines.OrderNumber = 3;
                concurrentMachines.FabricationQuantity = QuoteAssembly.FabricationQuantity3;
                concurrentMachines.ConcurrentSetups = QuoteAssembly.ConcurrentSetups3;
                concurrentMachinesList.Add(concurrentMachines);

                concurrentMachines = new ConcurrentMachines();
                concurrentMachines.OrderNumber = 4;
                concurrentMachines.FabricationQuantity = QuoteAssembly.FabricationQuantity4;
                concurrentMachines.ConcurrentSetups = QuoteAssembly.ConcurrentSetups4;
                concurrentMachinesList.Add(concurrentMachines);

                concurrentMachines = new ConcurrentMachines();
                concurrentMachines.OrderNumber = 5;
                concurrentMachines.FabricationQuantity = QuoteAssembly.FabricationQuantity5;
                concurrentMachines.ConcurrentSetups = QuoteAssembly.ConcurrentSetups5;
                concurrentMachinesList.Add(concurrentMachines);

                conCurrentMachinesDataGrid.ItemsSource = concurrentMachinesList;
            }
            
            // Setup grid
            SetupConCurrentMachinesDataGrid();

            // The layout is updated while the flag is still raised so that any events it raises
            // are ignored.
            conCurrentMachinesDataGrid.UpdateLayout();

            IsProcessing = false;
        }

        /// <summary>
        /// Rebuilds the two editable decimal columns bound to the row objects' fabrication quantity
        /// and concurrent setups.
        /// </summary>
        private void SetupConCurrentMachinesDataGrid()
        {
            conCurrentMachinesDataGrid.Columns.Clear();

            int nextColumnIndex;

            nextColumnIndex = 0;

            LorraniaDataGridDecimalColumn fabricationQuantityDataColumn;

            fabricationQuantityDataColumn = new LorraniaDataGridDecimalColumn();
            fabricationQuantityDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("QuoteOperation", "FabricationQuantityDataColumn"));
            fabricationQuantityDataColumn.ColumnMode = ColumnMode.ReadWrite;
            fabricationQuantityDataColumn.Binding = new Binding("FabricationQuantity");
            fabricationQuantityDataColumn.Width = DataGridLength.Auto;
            conCurrentMachinesDataGrid.Columns.Insert(nextColumnIndex, fabricationQuantityDataColumn);
            nextColumnIndex++;

            LorraniaDataGridDecimalColumn concurrentSetupsDataColum;

            concurrentSetupsDataColum = new LorraniaDataGridDecimalColumn();
            concurrentSetupsDataColum.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("QuoteOperation", "ConcurrentSetupsDataColumn"));
            concurrentSetupsDataColum.ColumnMode = ColumnMode.ReadWrite;
            concurrentSetupsDataColum.Binding = new Binding("ConcurrentSetups");
            concurrentSetupsDataColum.Width = DataGridLength.Auto;
            conCurrentMachinesDataGrid.Columns.Insert(nextColumnIndex, concurrentSetupsDataColum);
            nextColumnIndex++;

            // Load user preferences
            conCurrentMachinesDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// Writes the edited row's two values back to the assembly field pair picked by its
        /// OrderNumber, for example row 3 to FabricationQuantity3 and ConcurrentSetups3; an unknown
        /// number writes nothing. Then both parts are recalculated and the form is marked as
        /// edited.
        /// </summary>
        private void ConCurrentMachinesDataGrid_CellValueChanged(object sender, RoutedEventArgs e)
        {
            if (IsProcessing) return;

            ConcurrentMachines concurrentMachines = conCurrentMachinesDataGrid.SelectedItem as ConcurrentMachines;
            if (concurrentMachines == null) return;

            IsProcessing = true;

            // Update concurrent machine info
            switch (concurrentMachines.OrderNumber)
            {
                case 1:
                    QuoteAssembly.FabricationQuantity1 = concurrentMachines.FabricationQuantity;
                    QuoteAssembly.ConcurrentSetups1 = concurrentMachines.ConcurrentSetups;
                    break;
                case 2:
                    QuoteAssembly.FabricationQuantity2 = concurrentMachines.FabricationQuantity;
                    QuoteAssembly.ConcurrentSetups2 = concurrentMachines.ConcurrentSetups;
                    break;
                case 3:
                    QuoteAssembly.FabricationQuantity3 = concurrentMachines.FabricationQuantity;
                    QuoteAssembly.ConcurrentSetups3 = concurrentMachines.ConcurrentSetups;
                    break;
                case 4:
                    QuoteAssembly.FabricationQuantity4 = concurrentMachines.FabricationQuantity;
                    QuoteAssembly.ConcurrentSetups4 = concurrentMachines.ConcurrentSetups;
                    break;
                case 5:
                    QuoteAssembly.FabricationQuantity5 = concurrentMachines.FabricationQuantity;
                    QuoteAssembly.ConcurrentSetups5 = concurrentMachines.ConcurrentSetups;
                    break;
                default:
                    break;
            }

            // The selection is moved to the grid's current item so that later edits read the row
            // being edited.
            if (conCurrentMachinesDataGrid.SelectedItem != conCurrentMachinesDataGrid.CurrentItem)
            {
                conCurrentMachinesDataGrid.SelectedItem = conCurrentMachinesDataGrid.CurrentItem;
            }

            IsProcessing = false;

            // Recalculate all
            RecalculateSetupInformation();
            RecalculateRunInformation();

            ChangeEditStatus();

            IsEdit = true;

            SetMainButtonsStatus();
        }

        /// <summary>
        /// Loads the machine list the first time the tab gains focus for the selected assembly.
        /// </summary>
        private void MachineInformationTabItem_GotFocus(object sender, RoutedEventArgs e)
        {
            // Refresh machine list
            if (!_machineTabLoad)
            {
                LoadMachineListViewData();
                _machineTabLoad = true;
            }
        }

        /// <summary>
        /// Binds the machine list to the assembly's machine collection, which is fetched from
        /// storage only when it is empty, so an assembly whose machines were all removed is queried
        /// again on the next load.
        /// </summary>
        private void LoadMachineListViewData()
        {
            IsProcessing = true;

            machineListView.ItemsSource = null;

            if (QuoteAssembly == null)
            {
                IsProcessing = false;
                return;
            }

            if (QuoteAssembly.QuoteAssemblyMachineList == null)
            {
                QuoteAssembly.QuoteAssemblyMachineList = new ObservableCollection<QuoteAssemblyMachine>();
            }

            if (QuoteAssembly != null && _quoteAssemblyMachineManager != null && QuoteAssembly.QuoteAssemblyMachineList.Count == 0)
            {
                // Get quote assembly machine list
                List<QuoteAssemblyMachine> quoteAssemblyMachineList = _quoteAssemblyMachineManager.FindByQuoteAssemblyId(QuoteAssembly.Id);
                if (quoteAssemblyMachineList != null)
                {
                    // Create quote assembly machine list for viewing
                    QuoteAssembly.QuoteAssemblyMachineList = new ObservableCollection<QuoteAssemblyMachine>(quoteAssemblyMachineList);
                }
            }

            if (QuoteAssembly.QuoteAssemblyMachineList == null)
            {
                QuoteAssembly.QuoteAssemblyMachineList = new ObservableCollection<QuoteAssemblyMachine>();
            }

            //Assign first to avoid console errors and glitches in the UI when changing tabs
            machineListView.ItemsSource = QuoteAssembly.QuoteAssemblyMachineList;

            // Despite its name, this builds the machine number and machine description columns of
            // the machine list.
            SetupSalespersonsListView();

            IsProcessing = false;
        }

        private void SetupSalespersonsListView()
        {
            GridView myGridView = new GridView();
            myGridView.AllowsColumnReorder = true;

            myGridView.Columns.Clear();

            // Add operation name column
            int nextColumnIndex;

            nextColumnIndex = 0;

            GridViewColumn gridViewNumericColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "MachineNumber"), TextAlignment.Center, "Machine.MachineNumber", TextAlignment.Left);
            myGridView.Columns.Insert(nextColumnIndex, gridViewNumericColumn);
            nextColumnIndex++;

            gridViewNumericColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "MachineDescription"), TextAlignment.Center, "Machine.MachineDescription", TextAlignment.Left);
            myGridView.Columns.Insert(nextColumnIndex, gridViewNumericColumn);
            nextColumnIndex++;

            // Set grid view to Main Grid
            machineListView.View = myGridView;
        }

        /// <summary>
        /// Tracks the selected machine row for the edit and delete actions.
        /// </summary>
        private void MachineListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing) return;

            // Show selected conditions data
            _quoteAssemblyMachine = machineListView.SelectedItem as QuoteAssemblyMachine;
        }

        /// <summary>
        /// Double-click editing needs the modify privilege to be true; null counts as not allowed.
        /// </summary>
        private void MachineListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (MaintenancePermission.ModifyPrivilege == null || MaintenancePermission.ModifyPrivilege == false) return;

            EditMachine();
        }

        /// <summary>
        /// Edits the selected machine in a dialog limited to the operation's work center; a null
        /// result means nothing changed. For a stored assembly the machine is saved at once and
        /// reloaded, and the returned copy replaces the old row in the assembly's list.
        /// </summary>
        private void EditMachine()
        {
            if (_quoteAssemblyMachine != null)
            {
                // Show quote assembly machine dialog
                QuoteAssemblyMachine quoteAssemblyMachine = Lorrania.Quoting.UIManager.UIManager.ShowQuoteAssemblyMachineDialog(_quoteAssemblyMachine, QuoteAssembly.Operation.WorkCenter);
                if (quoteAssemblyMachine != null)
                {
                    // Correct save conditons data
                    CorrectSaveQuoteAssemblyMachineData(ref quoteAssemblyMachine);

                    // Save conditions data
                    if (!QuoteAssembly.IsNew)
                    {
                        // A failed immediate save stops here, leaving the list and selection
                        // unchanged.
                        if (!SaveQuoteAssemblyMachineData(ref quoteAssemblyMachine)) return;
                    }

                    IsProcessing = true;

                    // Replace the current item with the new one and display it
                    QuoteAssembly.ReplaceQuoteAssemblyMachine(_quoteAssemblyMachine, quoteAssemblyMachine);
                    machineListView.SelectedItem = quoteAssemblyMachine;
                    _quoteAssemblyMachine = quoteAssemblyMachine;
                    
                    IsProcessing = false;

                    // For a new assembly the machine change waits for the main save, so the form
                    // is marked as edited; for a stored one it is already saved and only the
                    // buttons are refreshed.
                    if (QuoteAssembly.IsNew)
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

        /// <summary>
        /// Gives the machine a link to the stored copy of the working assembly when it has none;
        /// the parameter object is changed, not replaced.
        /// </summary>
        private void CorrectSaveQuoteAssemblyMachineData(ref QuoteAssemblyMachine QuoteAssemblyMachine)
        {
            IsProcessing = true;

            if (QuoteAssemblyMachine.QuoteAssembly == null)
            {
                QuoteAssemblyMachine.QuoteAssembly = _quoteAssemblyManager.FindById(QuoteAssembly.Id);
            }

            IsProcessing = false;
        }

        /// <summary>
        /// Saves one machine in its own transaction, then replaces the caller's reference with the
        /// copy reloaded by Id; on an error it shows a message and returns false.
        /// </summary>
        private bool SaveQuoteAssemblyMachineData(ref QuoteAssemblyMachine quoteAssemblyMachine)
        {
            if (quoteAssemblyMachine != null && _quoteAssemblyMachineManager != null)
            {
                // Setting the processing flag
                IsProcessing = true;
                
                try
                {
                    // Save data
                    using (LorraniaTransaction transaction = new LorraniaTransaction())
                    {
                        _quoteAssemblyMachineManager.Save(quoteAssemblyMachine);
                        transaction.Complete();
                    }

                    // Reload object
                    quoteAssemblyMachine = _quoteAssemblyMachineManager.FindById(quoteAssemblyMachine.Id);
                }
                catch (Exception exc)
                {
                    // Show error message
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", exc.ToString()));

                    // Clearing the processing flag
                    IsProcessing = false;

                    //Save data fail
                    return false;
                }

                // Clearing the processing flag
                IsProcessing = false;
            }

            return true;
        }

        private void AddMachineButton_Click(object sender, RoutedEventArgs e)
        {
            AddMachine();
        }

        /// <summary>
        /// Adds a machine through the same dialog with no starting machine, then follows the same
        /// save-now-or-later rule as EditMachine before adding it to the list and selecting it.
        /// </summary>
        private void AddMachine()
        {
            // Show quote assembly machine dialog
            QuoteAssemblyMachine quoteAssemblyMachine = Lorrania.Quoting.UIManager.UIManager.ShowQuoteAssemblyMachineDialog(null, QuoteAssembly.Operation.WorkCenter);
            if (quoteAssemblyMachine != null)
            {
                // Correct save conditons data
                CorrectSaveQuoteAssemblyMachineData(ref quoteAssemblyMachine);

                // Save condition data
                if (!QuoteAssembly.IsNew)
                {
                    if (!SaveQuoteAssemblyMachineData(ref quoteAssemblyMachine)) return;
                }

                IsProcessing = true;

                // Refresh the viewed item
                QuoteAssembly.AddQuoteAssemblyMachine(quoteAssemblyMachine);
                machineListView.SelectedItem = quoteAssemblyMachine;
                _quoteAssemblyMachine = quoteAssemblyMachine;
                
                IsProcessing = false;

                if (QuoteAssembly.IsNew)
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
        /// Removes the selected machine after confirmation; a stored assembly's machine is deleted
        /// from storage first, and a failed delete leaves the list unchanged.
        /// </summary>
        private void DeleteMachine()
        {
            if (_quoteAssemblyMachine != null && ConfirmDeleteMachine() && ValidateDeleteQuoteAssemblyMachineData())
            {
                // Get current index
                int currentIndex = machineListView.Items.IndexOf(_quoteAssemblyMachine);

                // Delete data
                if (!QuoteAssembly.IsNew)
                {
                    if (!DeleteQuoteAssemblyMachineData()) return;
                }

                IsProcessing = true;

                // Refresh the viewed item
                QuoteAssembly.DeleteQuoteAssemblyMachine(_quoteAssemblyMachine);

                // The selection steps back one row, for example from index 2 to index 1; deleting
                // index 0 selects the row that moved into index 0, and an empty list selects
                // nothing.
                if (machineListView.Items.Count > 0)
                {
                    if (currentIndex > 0) currentIndex--;
                }
                else
                {
                    currentIndex = -1;
                }

                QuoteAssemblyMachine quoteAssemblyMachine = null;
                if (currentIndex >= 0)
                {
                    quoteAssemblyMachine = machineListView.Items.GetItemAt(currentIndex) as QuoteAssemblyMachine;
                }
                machineListView.SelectedItem = quoteAssemblyMachine;
                _quoteAssemblyMachine = quoteAssemblyMachine;

                IsProcessing = false;

                if (QuoteAssembly.IsNew)
                {
                    ChangeEditStatus();
                }
                else
                {
                    SetMainButtonsStatus();
                }
            }
        }

        private bool ConfirmDeleteMachine()
        {
            return Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteConfirmationDialogMessage"));
        }

        /// <summary>
        /// No checks are made before deleting a machine.
        /// </summary>
        private bool ValidateDeleteQuoteAssemblyMachineData()
        {
            return true;
        }

        /// <summary>
        /// Deletes the selected machine directly through its manager; on an error it shows a
        /// message and returns false so the caller keeps the row.
        /// </summary>
        private bool DeleteQuoteAssemblyMachineData()
        {
            if (_quoteAssemblyMachine != null && _quoteAssemblyMachineManager != null)
            {
                // Setting the processing flag
                IsProcessing = true;

                try
                {
                    // Delete opration formula
                    _quoteAssemblyMachineManager.Delete(_quoteAssemblyMachine);
                }
                catch (Exception exc)
                {
                    // Show error message
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", exc.ToString()));

                    // Clearing the processing flag
                    IsProcessing = false;

                    // Delete data fail
                    return false;
                }

                // Clearing the processing flag
                IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Copies the profit and employee rates for setup and run from the operation's tier that
        /// matches each checked button, and records the matching overhead type code; it does
        /// nothing without an operation or while the flag is raised.
        /// </summary>
        private void OHRateTypeButton_Checked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing) return;

            // Get operation
            Operation operation = QuoteAssembly.Operation;
            if (operation == null) return;

            // Update the Quote Assembly rates based on the selected button
            if ((bool)standardRadioButton.IsChecked)
            {
                setupOperationSellRateTextBox.Text = QuoteAssembly.SetupOperationSellRate.ToString();
                runOperationProfitRateTextBox.Text = QuoteAssembly.RunOperationSellRate.ToString();

                QuoteAssembly.SetupOperationProfitRate = operation.SetupOperationProfitRate;
                QuoteAssembly.SetupEmployeeRate = operation.SetupEmployeeRate;
                QuoteAssembly.RunOperationProfitRate = operation.RunOperationProfitRate;
                QuoteAssembly.RunEmployeeRate = operation.RunEmployeeRate;
                QuoteAssembly.OverheadRateTypeCode = "001";
            }
            if ((bool)prototypeRadioButton.IsChecked)
            {
                QuoteAssembly.SetupOperationProfitRate = operation.SetupOperationProfitRatePrototype;
                QuoteAssembly.SetupEmployeeRate = operation.SetupEmployeeRatePrototype;
                QuoteAssembly.RunOperationProfitRate = operation.RunOperationProfitRatePrototype;
                QuoteAssembly.RunEmployeeRate = operation.RunEmployeeRatePrototype;
                QuoteAssembly.OverheadRateTypeCode = "002";
            }
            if ((bool)productionRadioButton.IsChecked)
            {
                QuoteAssembly.SetupOperationProfitRate = operation.SetupOperationProfitRateProduction;
                QuoteAssembly.SetupEmployeeRate = operation.SetupEmployeeRateProduction;
                QuoteAssembly.RunOperationProfitRate = operation.RunOperationProfitRateProduction;
                QuoteAssembly.RunEmployeeRate = operation.RunEmployeeRateProduction;
                QuoteAssembly.OverheadRateTypeCode = "003";
            }
            else if ((bool)expediteRadioButton.IsChecked)
            {
                QuoteAssembly.SetupOperationProfitRate = operation.SetupOperationProfitRateExpedite;
                QuoteAssembly.SetupEmployeeRate = operation.SetupEmployeeRateExpedite;
                QuoteAssembly.RunOperationProfitRate = operation.RunOperationProfitRateExpedite;
                QuoteAssembly.RunEmployeeRate = operation.RunEmployeeRateExpedite;
                QuoteAssembly.OverheadRateTypeCode = "004";
            }
        }

        /// <summary>
        /// Opens the comment editor with code "304" for operations under a parent assembly and
        /// "302" otherwise; a null result keeps the existing comment.
        /// </summary>
        private void CommentTextBoxEditButton_Click(object sender, RoutedEventArgs e)
        {
            if (_parentQuoteAssembly != null)
            {
                string newComments = Lorrania.Client.UIManager.UIManager.ShowCommentEditorPopup("304", commentTextBox.Text);
                if (newComments != null)
                {
                    QuoteAssembly.Comment = newComments;
                    return;
                }
            }
            else
            {
                string newComments = Lorrania.Client.UIManager.UIManager.ShowCommentEditorPopup("302", commentTextBox.Text);
                if (newComments != null)
                {
                    QuoteAssembly.Comment = newComments;
                }
            }
        }

        #endregion

    }
}
