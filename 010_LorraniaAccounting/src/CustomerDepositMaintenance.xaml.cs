/*
 * Drives the customer deposit maintenance screen: a search panel fills the left list with deposits
 * matching a status and either a deposit-to account or a create-date range, and the loaded deposit
 * is shown in header fields bound to WorkingData and in a lines grid read from the line manager.
 * Opening an existing deposit sets View mode, and Edit switches to Modify only after taking or
 * taking over a record lock. A deposit whose status code is CUSTOMER_DEPOSIT_STATUS_CODE_003, the
 * status Post assigns, keeps its inputs, Edit, Post and line buttons disabled. Adding or removing
 * lines always ends in CustomerDeposit.Recalculate. Save, delete and post queue ActivityLog
 * entries that are written only after the deposit itself is persisted. IsProcessing is raised
 * around every change made in code, so the selection handlers return early and ignore those
 * changes.
 */
namespace Lorrania.Accounting
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using Lorrania.Accounting.UIManager;
    using Lorrania.Accounting.Util;
    using Lorrania.BusinessObjects;
    using Lorrania.BusinessObjects.Enums;
    using Lorrania.Client.Controls;
    using Lorrania.Client.Dictionary;
    using Lorrania.Client.Log;
    using Lorrania.Client.Security;
    using Lorrania.Client.Setup;
    using Lorrania.Client.UIManager;
    using Lorrania.Client.Util;
    using Lorrania.Controls;
    using Lorrania.Resources;
    using Lorrania.Services;
    using Lorrania.Services.Accounting.Service;
    using Lorrania.Services.Cache;
    using Lorrania.Persistence.AccountingParameters;
    using static Lorrania.BusinessObjects.Enums.AccountingDictionary;

    /// <summary>
    ///  Interaction logic for CustomerDepositMaintenance.xaml
    /// </summary>
    public partial class CustomerDepositMaintenance : LorraniaMaintenanceWindowUserControl
    {
        #region Variables

        /// <summary>
        /// Header manager, fetched in Initialize; used for criteria searches and to re-read a
        /// deposit by Id in GetData, CorrectSaveData and AddLine.
        /// </summary>
        private ICustomerDepositManager _customerDepositManager;
        /// <summary>
        /// Line manager; LoadCustomerDepositLinesDataGridData uses it to read a deposit's lines by
        /// the deposit Id.
        /// </summary>
        private ICustomerDepositLineManager _customerDepositLineManager;

        /// <summary>
        /// Line selected in the lines grid, which DeleteLine acts on; it is set by the selection
        /// handler, in SetupControlsForOpenExist (where the handler is blocked) and after a delete.
        /// </summary>
        private CustomerDepositLine _customerDepositLine;
        /// <summary>
        /// Cached status with the same code the deposit had when it was opened; SaveData compares
        /// its code with the current status to log a status change. It is assigned only when an
        /// existing deposit with a status is opened.
        /// </summary>
        private CustomerDepositStatus _originalStatus;
        /// <summary>
        /// Pending activity entries. A new list is made on each open and each create-new; save,
        /// post and delete append to it, and CreateLineActivityLogs writes the whole list at once.
        /// </summary>
        private List<ActivityLog> _activityLogs;

        /// <summary>
        /// Search criteria rebuilt from the search controls; SetupSearchControls creates it, and
        /// while it is null LoadMainListControlData only clears the list.
        /// </summary>
        private CustomerDepositSearchCriteria _criteria;
        /// <summary>
        /// View after an existing deposit is opened and Modify after a successful Edit;
        /// SetControlsStatus, SetMainButtonsStatus and the lines grid setup read it to decide what
        /// is enabled.
        /// </summary>
        private FileMode _mode;

        /// <summary>
        /// Extra per-user privileges for taking over another user's lock and for posting, filled in
        /// LoadSecurityPermissions.
        /// </summary>
        private CustomerDepositPermissions _customerDepositPermissions;

        #endregion

        #region Properties

        /// <summary>
        /// Typed view of the base WorkingData. The `as` cast yields null when WorkingData holds
        /// anything other than a CustomerDeposit, and the null checks throughout this class rely on
        /// that.
        /// </summary>
        private CustomerDeposit CustomerDeposit
        {
            get
            {
                return WorkingData as CustomerDeposit;
            }

            set
            {
                WorkingData = value;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The deposit is stored in EditData before InitializeComponent runs. Initialize later
        /// passes EditData != null to the base Initialize, so passing null starts the screen with
        /// no deposit preset.
        /// </summary>
        public CustomerDepositMaintenance(CustomerDeposit customerDeposit)
        {
            this.EditData = customerDeposit;
            this.InitializeComponent();
        }

        #endregion

        #region Initialize

        public override void Initialize()
        {
            // Both managers and the module codes are assigned before the base Initialize call at
            // the end, so any override it reaches already finds them set.
            this._customerDepositManager = ManagerFactory.GetInstance().GetManager<ICustomerDepositManager>();
            this._customerDepositLineManager = ManagerFactory.GetInstance().GetManager<ICustomerDepositLineManager>();

            this.MaintenanceModuleCode = ModuleCode.MODULE_CODE_1602;
            this.MaintenanceModulePermissionCode = ModuleCode.MODULE_CODE_1602_001;

            // The search result list is registered as the main list. The flag tells the base
            // Initialize whether the constructor received a deposit.
            this.MainListControl = this.mainListView;
            this.Initialize(this.EditData != null);
        }

        /// <summary>
        /// Each action compiles named manager functions ahead of use. The line manager's two
        /// functions share one action, so they run one after the other.
        /// </summary>
        protected override List<Action> CreateActionList()
        {
            return new List<Action>
            {
                new Action(() => this._customerDepositManager.CompileFunction("FindById")),
                new Action(() =>
                {
                    this._customerDepositLineManager.CompileFunction("FindById");
                    this._customerDepositLineManager.CompileFunction("FindByCustomerDepositId");
                }),
            };
        }

        protected override void LoadSecurityPermissions()
        {
            this._customerDepositPermissions = new CustomerDepositPermissions();
            // Both privileges are looked up for the current user and division under this screen's
            // module code, each with its own sub-code. Edit reads the unlock privilege and
            // SetMainButtonsStatus reads the post privilege.
            this._customerDepositPermissions.CustomerDepositUnlockCustomerDeposit = Security.GetPermission(this.UserContext.CurrentUser, this.UserContext.CurrentDivision, ModuleCode.MODULE_CODE_1602, ModuleCode.MODULE_CODE_1602_002);
            this._customerDepositPermissions.CustomerDepositPostCustomerDeposit = Security.GetPermission(this.UserContext.CurrentUser, this.UserContext.CurrentDivision, ModuleCode.MODULE_CODE_1602, ModuleCode.MODULE_CODE_1602_003);

            // The base call comes after the extra privileges are stored.
            base.LoadSecurityPermissions();
        }

        protected override void LoadControlsData()
        {
            // The search-by options come first, before the base loading step.
            this.LoadSearchByComboBoxData();

            base.LoadControlsData();
        }

        /// <summary>
        /// +Load the cached data into SearchByComboBox
        /// </summary>
        private void LoadSearchByComboBoxData()
        {
            this.IsProcessing = true;

            // The options come from a fixed dictionary whose keys are CustomerDepositSearchByEnum
            // values. SelectedValuePath is set to Key, so SelectedValue is the enum that the
            // search code casts directly.
            this.searchByComboBox.ItemsSource = CustomerDepositDictionary.CustomerDepositSearchBy;
            this.searchByComboBox.DisplayMemberPath = "Value";
            this.searchByComboBox.SelectedValuePath = "Key";

            this.IsProcessing = false;
        }

        protected override void LoadMainListControlData()
        {
            this.IsProcessing = true;

            // The list is cleared first. A null criteria, a null manager or a null result
            // therefore leaves it empty instead of showing the rows of an earlier search.
            this.mainListView.ItemsSource = null;

            if (this._criteria != null && this._customerDepositManager != null)
            {
                var customerDepositList = this._customerDepositManager.FindByCriteria(this._criteria);

                if (customerDepositList != null)
                {
                    // The result is wrapped in a new ObservableCollection before it is bound to
                    // the list.
                    this.mainListView.ItemsSource = new System.Collections.ObjectModel.ObservableCollection<CustomerDeposit>(customerDepositList);
                }
            }

            this.IsProcessing = false;

            base.LoadMainListControlData();
        }

        protected override void SetupMainListControl()
        {
            // The columns are built in this order: deposit-to account description (read through
            // GeneralLedgerAccount1), create date, memo and status description. The index variable
            // tracks the insert position.
            var gridView = new GridView { AllowsColumnReorder = true };
            gridView.Columns.Clear();
            int index = 0;

            var column = Setup.AddListViewTextColumn(ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "DepositToAccount"), TextAlignment.Center, "GeneralLedgerAccount1.Description", TextAlignment.Left, null, Double.NaN);
            gridView.Columns.Insert(index, column);
            index++;

            column = Setup.AddListViewDateColumn(ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "CreateDate"), TextAlignment.Center, "CreateDate", TextAlignment.Right, null, Double.NaN);
            gridView.Columns.Insert(index, column);
            index++;

            column = Setup.AddListViewTextColumn(ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "Memo"), TextAlignment.Center, "Memo", TextAlignment.Left, null, Double.NaN);
            gridView.Columns.Insert(index, column);
            index++;

            column = Setup.AddListViewTextColumn(ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "Status"), TextAlignment.Center, "CustomerDepositStatus.Description", TextAlignment.Left, null, Double.NaN);
            gridView.Columns.Insert(index, column);
            index++;

            this.mainListView.View = gridView;
        }

        #endregion

        #region Controls Data Handle

        #region Search Controls

        protected override void SetupControls()
        {
            // The search controls are set up first and the lines grid second. With no deposit
            // loaded the grid stays empty but still gets its columns and buttons.
            this.SetupSearchControls();

            this.LoadCustomerDepositLinesDataGridData();
        }

        protected override void SetupSearchControls()
        {
            this.IsProcessing = true;

            // A fresh criteria object replaces the previous one. Its status defaults to the cached
            // status with code CUSTOMER_DEPOSIT_STATUS_CODE_002, and FirstOrDefault leaves it null
            // if the cache has no such status.
            this._criteria = new CustomerDepositSearchCriteria();
            this._criteria.CustomerDepositStatus = CachedData.CustomerDepositStatusList.Where(customerDepositStatus1 => customerDepositStatus1.Code == CustomerDepositStatus.CUSTOMER_DEPOSIT_STATUS_CODE_002).FirstOrDefault();

            // SearchBy is set to DepositToAccount only when the search-by combo has items;
            // otherwise it keeps the value the new criteria starts with.
            if (this.searchByComboBox.Items.Count > 0)
            {
                this._criteria.SearchBy = CustomerDepositSearchByEnum.DepositToAccount;
            }

            this.searchCustomerDepositStatusComboBox.SelectedItem = this._criteria.CustomerDepositStatus;
            this.searchByComboBox.SelectedValue = this._criteria.SearchBy;
            // The account selection is cleared before the account list is reloaded or the combo is
            // disabled.
            this.searchValueComboBox.SelectedItem = null;

            if (this._criteria.SearchBy == CustomerDepositSearchByEnum.DepositToAccount)
            {
                this.searchValueComboBox.IsEnabled = true;
                this.LoadSearchDepositToAccountComboBoxData();
            }
            else
            {
                this.searchValueComboBox.IsEnabled = false;
            }

            this.IsProcessing = false;
        }

        /// <summary>
        /// +Load the cached data into SearchDepositToAccountComboBox
        /// </summary>
        private void LoadSearchDepositToAccountComboBoxData()
        {
            this.IsProcessing = true;

            // Only accounts of the current division whose type code is
            // GENERAL_LEDGER_ACCOUNT_TYPE_CODE_001 or GENERAL_LEDGER_ACCOUNT_TYPE_CODE_003 are
            // offered. LoadDepositToAccountComboBoxData uses the same filter, so the search and
            // the edit offer one account set.
            var generalLedgerAccountList = new System.Collections.ObjectModel.ObservableCollection<GeneralLedgerAccount>(CachedData.GeneralLedgerAccountFromCurrentDivisionList.Where(generalLedgerAccount1 => generalLedgerAccount1.GeneralLedgerAccountType.Code == GeneralLedgerAccountType.GENERAL_LEDGER_ACCOUNT_TYPE_CODE_001 || generalLedgerAccount1.GeneralLedgerAccountType.Code == GeneralLedgerAccountType.GENERAL_LEDGER_ACCOUNT_TYPE_CODE_003).ToList());

            GenericUtil<GeneralLedgerAccount>.LoadComboBoxCachedData(generalLedgerAccountList, this.searchValueComboBox);

            this.SetupSearchDepositToAccountComboBoxDataComboBox();

            this.IsProcessing = false;
        }

        /// <summary>
        /// +Setup the SearchDepositToAccountComboBox
        /// </summary>
        private void SetupSearchDepositToAccountComboBoxDataComboBox()
        {
            // The closed combo shows the combined number-and-description text, while the dropdown
            // shows number and description as two columns sorted by account number.
            this.searchValueComboBox.DisplayMemberPath = "AccountNumberAndDescription";

            this.searchValueComboBox.Columns.Clear();
            int index = 0;

            LorraniaDataGridTextColumn dataGridTextColumn = new LorraniaDataGridTextColumn();
            dataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AccountNumber"));
            dataGridTextColumn.ColumnMode = ColumnMode.Fixed;
            dataGridTextColumn.Binding = new Binding("AccountNumber");
            dataGridTextColumn.Width = DataGridLength.Auto;
            this.searchValueComboBox.Columns.Insert(index, dataGridTextColumn);
            index++;

            dataGridTextColumn = new LorraniaDataGridTextColumn();
            dataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            dataGridTextColumn.ColumnMode = ColumnMode.Fixed;
            dataGridTextColumn.Binding = new Binding("Description");
            dataGridTextColumn.Width = DataGridLength.Auto;
            this.searchValueComboBox.Columns.Insert(index, dataGridTextColumn);
            index++;

            this.searchValueComboBox.Sort("AccountNumber", ListSortDirection.Ascending);
        }

        /// <summary>
        /// +Load the CustomerDepositLinesDataGrid with cached data
        /// </summary>
        private void LoadCustomerDepositLinesDataGridData()
        {
            this.IsProcessing = true;

            // The grid is unbound first, so with no deposit loaded it stays empty and only its
            // columns and buttons are set up.
            this.customerDepositLinesDataGrid.ItemsSource = null;

            if (this.CustomerDeposit != null)
            {
                // The lines are read again by deposit Id on every call. A null result keeps
                // whatever list the deposit already holds, and a list that is still null becomes
                // empty, so the grid is always bound to the deposit's own collection and later
                // adds and removals on it show in the grid.
                var customerDepositLineList = this._customerDepositLineManager.FindByCustomerDepositId(this.CustomerDeposit.Id);

                if (customerDepositLineList != null)
                {
                    this.CustomerDeposit.CustomerDepositLineList = new System.Collections.ObjectModel.ObservableCollection<CustomerDepositLine>(customerDepositLineList);
                }

                if (this.CustomerDeposit.CustomerDepositLineList == null)
                {
                    this.CustomerDeposit.CustomerDepositLineList = new System.Collections.ObjectModel.ObservableCollection<CustomerDepositLine>();
                }

                this.customerDepositLinesDataGrid.ItemsSource = this.CustomerDeposit.CustomerDepositLineList;
            }

            this.SetupCustomerDepositLinesDataGrid();

            this.IsProcessing = false;
        }

        /// <summary>
        /// +Setup the CustomerDepositLinesDataGrid
        /// </summary>
        private void SetupCustomerDepositLinesDataGrid()
        {
            // The columns are cleared and rebuilt on every call, so Edit can call this again after
            // switching to Modify without duplicating them.
            this.customerDepositLinesDataGrid.Columns.Clear();
            int index = 0;

            LorraniaDataGridTextColumn dataGridTextColumn = new LorraniaDataGridTextColumn();
            dataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Customer"));
            dataGridTextColumn.ColumnMode = ColumnMode.Fixed;
            dataGridTextColumn.Binding = new Binding("Party.Name");
            dataGridTextColumn.Width = DataGridLength.Auto;
            this.customerDepositLinesDataGrid.Columns.Insert(index, dataGridTextColumn);
            index++;

            LorraniaDataGridTextColumn dataGridTextColumn1 = new LorraniaDataGridTextColumn();
            dataGridTextColumn1.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "FromAccount"));
            dataGridTextColumn1.ColumnMode = ColumnMode.Fixed;
            dataGridTextColumn1.Binding = new Binding("GeneralLedgerAccount.Description");
            dataGridTextColumn1.Width = DataGridLength.Auto;
            this.customerDepositLinesDataGrid.Columns.Insert(index, dataGridTextColumn1);
            index++;

            LorraniaDataGridTextColumn dataGridTextColumn2 = new LorraniaDataGridTextColumn();
            dataGridTextColumn2.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Memo"));
            dataGridTextColumn2.ColumnMode = ColumnMode.Fixed;
            dataGridTextColumn2.Binding = new Binding("Memo");
            dataGridTextColumn2.Width = DataGridLength.Auto;
            this.customerDepositLinesDataGrid.Columns.Insert(index, dataGridTextColumn2);
            index++;

            LorraniaDataGridTextColumn dataGridTextColumn3 = new LorraniaDataGridTextColumn();
            dataGridTextColumn3.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ReferenceNumber"));
            dataGridTextColumn3.ColumnMode = ColumnMode.Fixed;
            dataGridTextColumn3.Binding = new Binding("ReferenceNumber");
            dataGridTextColumn3.Width = DataGridLength.Auto;
            this.customerDepositLinesDataGrid.Columns.Insert(index, dataGridTextColumn3);
            index++;

            LorraniaDataGridTextColumn dataGridTextColumn4 = new LorraniaDataGridTextColumn();
            dataGridTextColumn4.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PaymentMethod"));
            dataGridTextColumn4.ColumnMode = ColumnMode.Fixed;
            dataGridTextColumn4.Binding = new Binding("PaymentMethod.Description");
            dataGridTextColumn4.Width = DataGridLength.Auto;
            this.customerDepositLinesDataGrid.Columns.Insert(index, dataGridTextColumn4);
            index++;

            LorraniaDataGridStandardCurrencyColumn standardCurrencyColumn = new LorraniaDataGridStandardCurrencyColumn();
            standardCurrencyColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Amount"));
            standardCurrencyColumn.ColumnMode = ColumnMode.Fixed;
            standardCurrencyColumn.Binding = new Binding("Amount");
            standardCurrencyColumn.Width = DataGridLength.Auto;
            this.customerDepositLinesDataGrid.Columns.Insert(index, standardCurrencyColumn);
            index++;
            
            // In Modify mode, add and delete are offered only when the status code is not
            // CUSTOMER_DEPOSIT_STATUS_CODE_003 and the user holds the matching privilege; the
            // middle flag stays false. For example, an open status with AddPrivilege true and
            // DeletePrivilege false gives ShowButtons(true, false, false). In any other mode only
            // the middle flag is true.
            if (this._mode == FileMode.Modify)
            {
                bool validCustomerDepositStatus = false;

                if (this.CustomerDeposit.CustomerDepositStatus != null)
                {
                    // A null status leaves the flag false, so no add or delete button is offered.
                    validCustomerDepositStatus = this.CustomerDeposit.CustomerDepositStatus.Code != CustomerDepositStatus.CUSTOMER_DEPOSIT_STATUS_CODE_003;
                }

                this.customerDepositLinesDataGrid.ShowButtons(validCustomerDepositStatus && this.MaintenancePermission.AddPrivilege == true, false, validCustomerDepositStatus && this.MaintenancePermission.DeletePrivilege == true);
            }
            else
            {
                this.customerDepositLinesDataGrid.ShowButtons(false, true, false);
            }

            // User preferences are applied last, after every column has been inserted.
            this.customerDepositLinesDataGrid.LoadUserPreferences();
        }

        protected override void ClearCachedControlsBinding()
        {
            this.IsProcessing = true;

            // The selection bindings of the two account combos are removed while their cached
            // lists are reloaded. SetCachedControlsBinding binds them to the deposit's properties
            // again.
            BindingOperations.ClearBinding(this.depositToAccountComboBox, Selector.SelectedItemProperty);
            BindingOperations.ClearBinding(this.cashBackAccountComboBox, Selector.SelectedItemProperty);

            this.IsProcessing = false;
        }

        protected override void LoadCachedControlsData()
        {
            // The search status list is loaded first, then the two account lists used by the
            // header inputs.
            this.LoadSearchCustomerDepositStatusComboBoxData();
            this.LoadDepositToAccountComboBoxData();
            this.LoadCashBackAccountComboBoxData();
        }

        /// <summary>
        /// +Load the cached data into SearchCustomerDepositStatusComboBox
        /// </summary>
        private void LoadSearchCustomerDepositStatusComboBoxData()
        {
            this.IsProcessing = true;

            GenericUtil<CustomerDepositStatus>.LoadComboBoxCachedData(CachedData.CustomerDepositStatusList, this.searchCustomerDepositStatusComboBox);
            // The list is sorted through the combo's items view by description, which is also the
            // text shown.
            this.searchCustomerDepositStatusComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            this.searchCustomerDepositStatusComboBox.DisplayMemberPath = "Description";

            this.IsProcessing = false;
        }

        #endregion

        #region Input Controls

        private void LoadDepositToAccountComboBoxData()
        {
            this.IsProcessing = true;

            // This uses the same account-type filter as the search account combo.
            var generalLedgerAccountList = new System.Collections.ObjectModel.ObservableCollection<GeneralLedgerAccount>(CachedData.GeneralLedgerAccountFromCurrentDivisionList.Where(generalLedgerAccount1 => generalLedgerAccount1.GeneralLedgerAccountType.Code == GeneralLedgerAccountType.GENERAL_LEDGER_ACCOUNT_TYPE_CODE_001 || generalLedgerAccount1.GeneralLedgerAccountType.Code == GeneralLedgerAccountType.GENERAL_LEDGER_ACCOUNT_TYPE_CODE_003).ToList());

            GenericUtil<GeneralLedgerAccount>.LoadComboBoxCachedData(generalLedgerAccountList, this.depositToAccountComboBox);

            this.SetupDepositToAccountComboBox();

            this.IsProcessing = false;
        }

        /// <summary>
        /// +Setup the DepositToAccountComboBox
        /// </summary>
        private void SetupDepositToAccountComboBox()
        {
            this.depositToAccountComboBox.DisplayMemberPath = "AccountNumberAndDescription";

            this.depositToAccountComboBox.Columns.Clear();
            int index = 0;

            LorraniaDataGridTextColumn dataGridTextColumn = new LorraniaDataGridTextColumn();
            dataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AccountNumber"));
            dataGridTextColumn.ColumnMode = ColumnMode.Fixed;
            dataGridTextColumn.Binding = new Binding("AccountNumber");
            dataGridTextColumn.Width = DataGridLength.Auto;
            this.depositToAccountComboBox.Columns.Insert(index, dataGridTextColumn);
            index++;

            dataGridTextColumn = new LorraniaDataGridTextColumn();
            dataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            dataGridTextColumn.ColumnMode = ColumnMode.Fixed;
            dataGridTextColumn.Binding = new Binding("Description");
            dataGridTextColumn.Width = DataGridLength.Auto;
            this.depositToAccountComboBox.Columns.Insert(index, dataGridTextColumn);
            index++;

            this.depositToAccountComboBox.Sort("AccountNumber", ListSortDirection.Ascending);
        }

        private void LoadCashBackAccountComboBoxData()
        {
            this.IsProcessing = true;

            // The cash-back combo offers every account of the current division, without the type
            // filter used for the deposit-to account.
            GenericUtil<GeneralLedgerAccount>.LoadComboBoxCachedData(CachedData.GeneralLedgerAccountFromCurrentDivisionList, this.cashBackAccountComboBox);

            this.SetupCashBackAccountComboBoxDataComboBox();

            this.IsProcessing = false;
        }
                
        /// <summary>
        /// +Setup the CashBackAccountComboBox
        /// </summary>
        private void SetupCashBackAccountComboBoxDataComboBox()
        {
            this.cashBackAccountComboBox.DisplayMemberPath = "AccountNumberAndDescription";

            this.cashBackAccountComboBox.Columns.Clear();
            int index = 0;

            LorraniaDataGridTextColumn dataGridTextColumn = new LorraniaDataGridTextColumn();
            dataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AccountNumber"));
            dataGridTextColumn.ColumnMode = ColumnMode.Fixed;
            dataGridTextColumn.Binding = new Binding("AccountNumber");
            dataGridTextColumn.Width = DataGridLength.Auto;
            this.cashBackAccountComboBox.Columns.Insert(index, dataGridTextColumn);
            index++;

            dataGridTextColumn = new LorraniaDataGridTextColumn();
            dataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            dataGridTextColumn.ColumnMode = ColumnMode.Fixed;
            dataGridTextColumn.Binding = new Binding("Description");
            dataGridTextColumn.Width = DataGridLength.Auto;
            this.cashBackAccountComboBox.Columns.Insert(index, dataGridTextColumn);
            index++;

            this.cashBackAccountComboBox.Sort("AccountNumber", ListSortDirection.Ascending);
        }

        protected override void SetCachedControlsBinding()
        {
            this.IsProcessing = true;

            // The paths resolve against the data context: the deposit-to combo binds to
            // GeneralLedgerAccount1, the same path the list's first column reads, and the
            // cash-back combo binds to GeneralLedgerAccount.
            this.depositToAccountComboBox.SetBinding(Selector.SelectedItemProperty, "GeneralLedgerAccount1");
            this.cashBackAccountComboBox.SetBinding(Selector.SelectedItemProperty, "GeneralLedgerAccount");

            this.IsProcessing = false;
        }

        protected override void SetCachedControls()
        {
            this.IsProcessing = true;

            // The criteria's status is selected again in the freshly loaded status list.
            // IsProcessing keeps the handler from writing it back.
            this.searchCustomerDepositStatusComboBox.SelectedItem = this._criteria.CustomerDepositStatus;

            this.IsProcessing = false;
        }

        #endregion

        #endregion

        #region Events

        private void SearchCustomerDepositStatusComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Changes made in code happen under IsProcessing and are ignored here, so only a
            // user's choice updates the criteria.
            if (this.IsProcessing)
            {
                return;
            }

            // A cleared selection stores null as the criteria status.
            this._criteria.CustomerDepositStatus = this.searchCustomerDepositStatusComboBox.SelectedItem as CustomerDepositStatus;
        }

        private void SearchByComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsProcessing)
            {
                return;
            }

            // A cleared selection (index -1) is ignored, so the enum cast below never unboxes a
            // null SelectedValue.
            if (this.searchByComboBox.SelectedIndex < 0)
            {
                return;
            }

            this._criteria.SearchBy = (CustomerDepositSearchByEnum)this.searchByComboBox.SelectedValue;

            // DepositToAccount enables the account chooser and reloads it. Any other choice
            // disables and clears the chooser and fills the date range picker instead, under
            // IsProcessing so the picker's change handlers ignore it.
            if (this._criteria.SearchBy == CustomerDepositSearchByEnum.DepositToAccount)
            {
                if (!this.searchValueComboBox.IsEnabled)
                {
                    this.searchValueComboBox.IsEnabled = true;
                }

                this.LoadSearchDepositToAccountComboBoxData();
            }
            else
            {
                this.IsProcessing = true;

                if (this.searchValueComboBox.IsEnabled)
                {
                    this.searchValueComboBox.IsEnabled = false;
                }

                this.searchValueComboBox.SelectedItem = null;

                // With no stored start date the picker shows the last month, from today minus one
                // month to today.
                if (this._criteria.DateRangeFrom == null)
                {
                    this.searchDateRangePicker.StartDate = DateTime.Today.Date.AddMonths(-1);
                    this.searchDateRangePicker.EndDate = DateTime.Today.Date;
                }
                else
                {
                    this.searchDateRangePicker.StartDate = this._criteria.DateRangeFrom;

                    if (this._criteria.DateRangeTo != null)
                    {
                        // The stored end is one day after the picked date (see
                        // SearchDateRangePicker_EndDateChanged), so one day is taken off before it
                        // is shown; a stored day N+1 appears as day N.
                        this.searchDateRangePicker.EndDate = this._criteria.DateRangeTo.Value.AddDays(-1);
                    }
                    else
                    {
                        this.searchDateRangePicker.EndDate = null;
                    }
                }

                this.IsProcessing = false;
            }
        }

        private void SearchDateRangePicker_StartDateChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (this.IsProcessing)
            {
                return;
            }

            // Only a non-null start is copied, so clearing the picker leaves the earlier start in
            // the criteria.
            if (this.searchDateRangePicker.StartDate != null)
            {
                this._criteria.DateRangeFrom = this.searchDateRangePicker.StartDate.Value;
            }
        }

        private void SearchDateRangePicker_EndDateChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (this.IsProcessing)
            {
                return;
            }

            if (this.searchDateRangePicker.EndDate != null)
            {
                // The criteria keeps the day after the picked end; a picked day N is stored as
                // midnight of day N+1. A cleared picker leaves the earlier value.
                this._criteria.DateRangeTo = this.searchDateRangePicker.EndDate.Value.AddDays(1);
            }
        }

        private void SearchButton_Click(object sender, RoutedEventArgs e)
        {
            this.Search();
        }

        #endregion

        #region Methods

        /// <summary>
        /// The criteria is rebuilt from the controls, and the search runs only when validation
        /// passes. A failed validation shows its own message and leaves the list unchanged.
        /// </summary>
        public void Search()
        {
            this.CorrectSearchData();

            if (this.ValidateSearchData())
            {
                this.LoadMainListControlData();
            }
        }

        protected virtual void CorrectSearchData()
        {
            // The criteria is reset and then filled entirely from the current control values, so
            // values from the handlers above are overwritten here.
            this._criteria.ResetAll();

            this._criteria.CustomerDepositStatus = this.searchCustomerDepositStatusComboBox.SelectedItem as CustomerDepositStatus;
            this._criteria.SearchBy = (CustomerDepositSearchByEnum)this.searchByComboBox.SelectedValue;

            if (this._criteria.SearchBy == CustomerDepositSearchByEnum.DepositToAccount)
            {
                // For DepositToAccount, the chosen account and any picked dates both go into the
                // criteria.
                this._criteria.SearchValue = this.searchValueComboBox.SelectedItem as GeneralLedgerAccount;

                if (this.searchDateRangePicker.StartDate != null)
                {
                    this._criteria.DateRangeFrom = this.searchDateRangePicker.StartDate.Value;
                }

                if (this.searchDateRangePicker.EndDate != null)
                {
                    this._criteria.DateRangeTo = this.searchDateRangePicker.EndDate.Value.AddDays(1);
                }

                // A reversed range is swapped. For example, a from of day 20 and a to of day 5
                // become a from of day 5 and a to of day 20. The same swap follows for CreateDate.
                if (this._criteria.DateRangeTo != null && this._criteria.DateRangeFrom != null && this._criteria.DateRangeTo < this._criteria.DateRangeFrom)
                {
                    DateTime searchDateRangeFrom = this._criteria.DateRangeTo.Value;
                    this._criteria.DateRangeTo = this._criteria.DateRangeFrom;
                    this._criteria.DateRangeFrom = searchDateRangeFrom;
                }
            }
            else if (this._criteria.SearchBy == CustomerDepositSearchByEnum.CreateDate)
            {
                if (this.searchDateRangePicker.StartDate != null)
                {
                    this._criteria.DateRangeFrom = this.searchDateRangePicker.StartDate.Value;
                }

                if (this.searchDateRangePicker.EndDate != null)
                {
                    this._criteria.DateRangeTo = this.searchDateRangePicker.EndDate.Value.AddDays(1);
                }
                
                if (this._criteria.DateRangeTo != null && this._criteria.DateRangeFrom != null && this._criteria.DateRangeTo < this._criteria.DateRangeFrom)
                {
                    DateTime searchDateRangeFrom = this._criteria.DateRangeTo.Value;
                    this._criteria.DateRangeTo = this._criteria.DateRangeFrom;
                    this._criteria.DateRangeFrom = searchDateRangeFrom;
                }
            }
        }

        protected virtual bool ValidateSearchData()
        {
            // Only DepositToAccount needs an account, and only CreateDate needs both dates; any
            // other search-by value passes with no check.
            if (this._criteria.SearchBy == CustomerDepositSearchByEnum.DepositToAccount && this.searchValueComboBox.SelectedItem == null)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("CustomerDepositMaintenance", "NoDepositToAccountSelectedDialogMessage"));
                return false;
            }

            if (this._criteria.SearchBy == CustomerDepositSearchByEnum.CreateDate)
            {
                if (this.searchDateRangePicker.StartDate == null)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "FromDateBlankValidationDialogMessage"));
                    return false;
                }
            }

            if (this._criteria.SearchBy == CustomerDepositSearchByEnum.CreateDate)
            {
                if (this.searchDateRangePicker.EndDate == null)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "ToDateBlankValidationDialogMessage"));
                    return false;
                }
            }

            return true;
        }

        #region Input Controls

        protected override void CreateData()
        {
            // A new deposit is built by AccountingParameter and seeded with the DepositToAccount
            // parameter of the current division.
            this.CustomerDeposit = AccountingParameter.CreateCustomerDeposit(this.UserContext.CurrentDivision.DivisionParameter.DepositToAccount);
        }

        protected override void SetBinding()
        {
            // The paths resolve against the data context. Status is shown through its description,
            // and the footer total is bound to DepositAmount.
            this.customerDepositStatusTextBox.SetBinding(TextBox.TextProperty, "CustomerDepositStatus.Description");

            this.createDateDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "CreateDate");
            this.memoTextBox.SetBinding(TextBox.TextProperty, "Memo");
            this.createDateDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "CreateDate");
            this.postDateTextBox.SetBinding(LorraniaDateTextBox.ValueProperty, "PostDate");

            this.cashBackAmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "CashBackAmount");
            this.cashBackMemoTextBox.SetBinding(TextBox.TextProperty, "CashBackMemo");
            this.totalAmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "DepositAmount");
        }

        protected override void SetControlsStatus()
        {
            // The six header inputs are editable only outside View mode, with ModifyPrivilege and
            // a status whose code is not CUSTOMER_DEPOSIT_STATUS_CODE_003. View mode, or no
            // deposit loaded, disables all six. The status and post-date fields are not touched
            // here.
            if (this.CustomerDeposit != null)
            {
                if (this._mode == FileMode.View)
                {
                    this.depositToAccountComboBox.IsEnabled = false;
                    this.createDateDatePicker.IsEnabled = false;
                    this.memoTextBox.IsEnabled = false;
                    this.cashBackAccountComboBox.IsEnabled = false;
                    this.cashBackAmountTextBox.IsEnabled = false;
                    this.cashBackMemoTextBox.IsEnabled = false;
                }
                else
                {
                    // A null status leaves the flag false, so a deposit without a status stays
                    // read-only even in Modify.
                    bool validCustomerDepositStatus = false;

                    if (this.CustomerDeposit.CustomerDepositStatus != null)
                    {
                        validCustomerDepositStatus = this.CustomerDeposit.CustomerDepositStatus.Code != CustomerDepositStatus.CUSTOMER_DEPOSIT_STATUS_CODE_003;
                    }

                    this.depositToAccountComboBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true && validCustomerDepositStatus;
                    this.createDateDatePicker.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true && validCustomerDepositStatus;
                    this.memoTextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true && validCustomerDepositStatus;
                    this.cashBackAccountComboBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true && validCustomerDepositStatus;
                    this.cashBackAmountTextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true && validCustomerDepositStatus;
                    this.cashBackMemoTextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true && validCustomerDepositStatus;
                }
            }
            else
            {
                this.depositToAccountComboBox.IsEnabled = false;
                this.createDateDatePicker.IsEnabled = false;
                this.memoTextBox.IsEnabled = false;
                this.cashBackAccountComboBox.IsEnabled = false;
                this.cashBackAmountTextBox.IsEnabled = false;
                this.cashBackMemoTextBox.IsEnabled = false;
            }
        }

        protected override void SetMainButtonsStatus()
        {
            // New depends only on AddPrivilege and stays available even when no deposit is loaded.
            this.newButton.IsEnabled = this.MaintenancePermission.AddPrivilege == true;

            if (this.CustomerDeposit != null)
            {
                bool validCustomerDepositStatus = false;

                if (this.CustomerDeposit.CustomerDepositStatus != null)
                {
                    validCustomerDepositStatus = this.CustomerDeposit.CustomerDepositStatus.Code != CustomerDepositStatus.CUSTOMER_DEPOSIT_STATUS_CODE_003;
                }

                // In View, Edit needs ModifyPrivilege and Post needs the post privilege, and both
                // need a status code other than CUSTOMER_DEPOSIT_STATUS_CODE_003. Once Post has
                // set that code, neither button is enabled again.
                if (this._mode == FileMode.View)
                {
                    this.editButton.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true && validCustomerDepositStatus;
                    this.saveButton.IsEnabled = false;
                    this.deleteButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;

                    if (this._customerDepositPermissions.CustomerDepositPostCustomerDeposit.AccessPrivilege == true && validCustomerDepositStatus == true)
                    {
                        this.postButton.IsEnabled = true;
                    }
                    else
                    {
                        this.postButton.IsEnabled = false;
                    }

                    this.printButton.IsEnabled = false;
                }
                else
                {
                    this.editButton.IsEnabled = false;

                    // Save is enabled only while IsEdit is true; SaveData and DeleteData set
                    // IsEdit back to false.
                    if (this.IsEdit)
                    {
                        this.saveButton.IsEnabled = true;
                    }
                    else
                    {
                        this.saveButton.IsEnabled = false;
                    }

                    this.deleteButton.IsEnabled = this.MaintenancePermission.DeletePrivilege == true;
                    this.resetButton.IsEnabled = true;
                    this.postButton.IsEnabled = false;
                }

                // This follows both branches, so Print ends enabled whenever a deposit is loaded,
                // in either mode.
                this.printButton.IsEnabled = true;
            }
            else
            {
                this.editButton.IsEnabled = false;
                this.saveButton.IsEnabled = false;
                this.deleteButton.IsEnabled = false;
                this.resetButton.IsEnabled = false;
                this.postButton.IsEnabled = false;
                this.printButton.IsEnabled = false;
            }
        }

        protected override void LoadControlsDataForCreateNew()
        {
            // A new deposit starts with an empty log list and a lines grid bound to its line
            // collection.
            this._originalStatus = null;
            this._activityLogs = new List<ActivityLog>();

            this.LoadCustomerDepositLinesDataGridData();
        }

        protected override void SetupControlsForCreateNew()
        {
            // A new deposit goes straight into Edit, which locks it by its Id and switches to
            // Modify; the totals are recalculated afterwards.
            this.Edit();
            
            this.RecalculateCustomerDeposit();
        }

        private void RecalculateCustomerDeposit()
        {
            // Recalculate runs under IsProcessing, so handlers that check the flag ignore the
            // value changes it causes.
            this.IsProcessing = true;

            this.CustomerDeposit.Recalculate();
            
            this.IsProcessing = false;
        }

        #endregion

        #region Save Data

        protected override bool ValidateSaveData()
        {
            // The only rule for saving is that a deposit-to account is set.
            if (this.CustomerDeposit.DepositToAccount == null)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("CustomerDepositMaintenance", "InvalidDepositToAccountValidationDialogMessage"));
                return false;
            }

            return true;
        }

        protected override void CorrectSaveData()
        {
            // Lines without a parent get one: for a new deposit the working object itself,
            // otherwise the deposit as read back by FindById, which is the same choice AddLine
            // makes. Lines that already have a parent are left unchanged.
            CustomerDeposit customerDeposit = this.CustomerDeposit;

            if (!this.CustomerDeposit.IsNew)
            {
                customerDeposit = this._customerDepositManager.FindById(this.CustomerDeposit.Id);
            }

            int count = this.CustomerDeposit.CustomerDepositLineList.Count;

            for (int index = 0; index < count; index++)
            {
                CustomerDepositLine customerDepositLine = this.CustomerDeposit.CustomerDepositLineList[index];

                if (customerDepositLine.CustomerDeposit == null)
                {
                    customerDepositLine.CustomerDeposit = customerDeposit;
                }
            }
        }

        protected override bool SaveData()
        {
            // With no deposit loaded, nothing is saved and the method still returns true.
            if (this.CustomerDeposit != null)
            {
                // IsNew is read before saving, so the creation entry below depends on the state
                // before the save call.
                bool isNew = this.CustomerDeposit.IsNew;
                
                // A status change since opening is logged with the new and old descriptions. After
                // Post this entry follows the post entry that Post queued.
                if (this._originalStatus != null && this._originalStatus.Code != this.CustomerDeposit.CustomerDepositStatus.Code)
                {
                    this._activityLogs.Add(LogActivity.CreatedBasicLog(TransactionCode.TRANSACTION_CODE_100, this.CustomerDeposit.CustomerDepositStatus.Description, this._originalStatus.Description, string.Empty));
                }

                this.IsProcessing = true;

                try
                {
                    // If saving throws, the error is shown, IsProcessing is cleared and false is
                    // returned. Queued log entries stay in the list and none are written.
                    AccountingParameter.SaveCustomerDeposit(this.CustomerDeposit);
                }
                catch (Exception exception)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("CustomerDepositMaintenance", "UnableSaveCustomerDepositErrorDialogMessage", exception.ToString()));
                    this.IsProcessing = false;

                    return false;
                }

                // The creation entry records the deposit Id as it stands after the save call.
                if (isNew)
                {
                    this._activityLogs.Add(LogActivity.CreatedBasicLog(TransactionCode.TRANSACTION_CODE_098, this.CustomerDeposit.Id.ToString(), string.Empty, string.Empty));
                }

                if (this._activityLogs.Count > 0)
                {
                    this.CreateLineActivityLogs(this._activityLogs, null);
                }

                // After a successful save IsEdit is cleared, which disables Save the next time the
                // button states are set.
                this.IsEdit = false;
                this.IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Every entry is stamped with the deposit Id and, when a line is given, with the line Id;
        /// then all entries are saved in one call. Callers here always pass null. A failure only
        /// shows a message, so the caller's save or delete still counts as successful.
        /// </summary>
        private void CreateLineActivityLogs(List<ActivityLog> logs, CustomerDepositLine customerDepositApply)
        {
            for (int index = 0; index < logs.Count; index++)
            {
                logs[index].CustomerDepositFK = this.CustomerDeposit.Id;

                if (customerDepositApply != null)
                {
                    logs[index].CustomerDepositLineFK = customerDepositApply.Id;
                }
            }

            try
            {
                LogActivity.SaveActivityLogs(logs);
            }
            catch (Exception exception)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveActivityLogsErrorDialogMessage", exception.ToString()));
            }
        }

        #endregion

        #region Delete Data

        protected override bool ConfirmDelete()
        {
            // Deletion goes ahead only when the user confirms this message.
            return Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("CustomerDepositMaintenance", "DeleteCustomerDepositConfirmationDialogMessage"));
        }

        protected override bool DeleteData()
        {
            // The delete entry is queued before the attempt. If the delete throws, false is
            // returned before any log is written; otherwise the logs are written afterwards,
            // stamped with the deposit's Id.
            this._activityLogs.Add(LogActivity.CreatedBasicLog(TransactionCode.TRANSACTION_CODE_099, string.Empty, string.Empty, string.Empty));

            if (this.CustomerDeposit != null)
            {
                this.IsProcessing = true;

                try
                {
                    AccountingParameter.DeleteCustomerDeposit(this.CustomerDeposit);
                }
                catch (Exception exception)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("CustomerDepositMaintenance", "UnableDeleteCustomerDepositErrorDialogMessage", exception.ToString()));
                    this.IsProcessing = false;

                    return false;
                }

                this.IsEdit = false;
                this.IsProcessing = false;
            }

            if (this._activityLogs.Count > 0)
            {
                this.CreateLineActivityLogs(this._activityLogs, null);
            }

            return true;
        }

        #endregion

        #region Edit Data

        private void EditButton_Click(object sender, RoutedEventArgs e)
        {
            this.Edit();
        }

        /// <summary>
        /// Returns without changing mode when no deposit is loaded, when another user holds the
        /// lock and the current user lacks the unlock privilege, or when that user declines to take
        /// the lock over.
        /// </summary>
        private void Edit()
        {
            if (this.CustomerDeposit == null)
            {
                return;
            }

            // The lock is looked up under the fixed code "007" and the deposit Id. A free record
            // is locked for the current user, and a lock the user already holds is reused as it
            // is.
            this.LockedFile = LockFile.FindLockedFile("007", this.CustomerDeposit.Id);
            
            if (this.LockedFile == null)
            {
                this.LockedFile = LockFile.LockAFile("007", this.UserContext, this.CustomerDeposit.Id);
            }
            else
            {
                // When another user holds the lock, a user with the unlock privilege is asked; on
                // yes that lock is deleted and a new one taken. Without the privilege, a message
                // naming the holder is shown and nothing changes.
                if (this.LockedFile.User.Id != this.UserContext.CurrentUser.Id)
                {
                    string showUserLockedMessage = LorraniaGUILanguage.GetGUIText("Common", "ShowLockedUserPartOneDialogMessage");
                    showUserLockedMessage += this.LockedFile.User.FullName;

                    if (this._customerDepositPermissions.CustomerDepositUnlockCustomerDeposit.AccessPrivilege == true)
                    {
                        showUserLockedMessage += LorraniaGUILanguage.GetGUIText("Common", "ShowLockedUserPartFourDialogMessage");
                        bool confirmation = Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(showUserLockedMessage);

                        if (confirmation == true)
                        {
                            LockFile.DeleteALockedFile(this.LockedFile);
                            this.LockedFile = LockFile.LockAFile("007", this.UserContext, this.CustomerDeposit.Id);
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        showUserLockedMessage += LorraniaGUILanguage.GetGUIText("Common", "ShowLockedUserPartThreeDialogMessage");
                        Lorrania.Client.UIManager.UIManager.ShowInformationMessageBox(showUserLockedMessage);
                        return;
                    }
                }
            }

            this._mode = FileMode.Modify;

            this.IsProcessing = true;

            // The selected line's position is remembered, the selection is cleared while the grid
            // is rebuilt for Modify, and then it is restored by index. IsProcessing keeps the
            // selection handler quiet. With no selection IndexOf gives -1, so the grid stays
            // unselected.
            CustomerDepositLine customerDepositLine = this.customerDepositLinesDataGrid.SelectedItem as CustomerDepositLine;
            int index = this.customerDepositLinesDataGrid.Items.IndexOf(customerDepositLine);

            this.customerDepositLinesDataGrid.SelectedIndex = -1;

            this.SetupCustomerDepositLinesDataGrid();

            this.customerDepositLinesDataGrid.SelectedIndex = index;

            this.IsProcessing = false;

            // Inputs and buttons are refreshed only after the mode has changed, so they reflect
            // Modify.
            this.SetControlsStatus();
            this.SetMainButtonsStatus();
        }

        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            // The deposit is read again by Id. The result is null when the passed entity is not a
            // CustomerDeposit or the manager has not been set.
            BusinessEntityBase query = null;
            CustomerDeposit customerDeposit = existData as CustomerDeposit;

            if (customerDeposit != null && this._customerDepositManager != null)
            {
                CustomerDeposit queriedCustomerDeposit = this._customerDepositManager.FindById(customerDeposit.Id);
                query = queriedCustomerDeposit;
            }

            return query;
        }

        #endregion

        #region Open Exist Data

        protected override void CorrectOpenData()
        {
            // Null amounts become 0, so the bound currency boxes start from a number.
            if (this.CustomerDeposit.DepositAmount == null)
            {
                this.CustomerDeposit.DepositAmount = 0;
            }

            if (this.CustomerDeposit.CashBackAmount == null)
            {
                this.CustomerDeposit.CashBackAmount = 0;
            }
        }

        protected override void LoadControlsDataForOpenExist()
        {
            // Opening always starts in View; only Edit moves the screen to Modify.
            this._mode = FileMode.View;
 
            if (this.CustomerDeposit != null)
            {
                if (this.CustomerDeposit.CustomerDepositStatus != null)
                {
                    // The cached status with the same code is kept as the original, not the
                    // deposit's own status object; SaveData compares them by code.
                    this._originalStatus = CachedData.CustomerDepositStatusList.Where(customerDepositStatus1 => customerDepositStatus1.Code == this.CustomerDeposit.CustomerDepositStatus.Code).FirstOrDefault();
                }
            }
            
            this._activityLogs = new List<ActivityLog>();

            this.LoadCustomerDepositLinesDataGridData();
        }

        protected override void SetupControlsForOpenExist()
        {
            // The totals are recalculated before the selection is set. The selection is reset to
            // -1 first and index 0 chosen only when rows exist. _customerDepositLine is assigned
            // directly because IsProcessing blocks the selection handler.
            this.RecalculateCustomerDeposit();

            this.IsProcessing = true;

            this.customerDepositLinesDataGrid.SelectedIndex = -1;

            if (this.customerDepositLinesDataGrid.Items.Count > 0)
            {
                this.customerDepositLinesDataGrid.SelectedIndex = 0;
            }

            this._customerDepositLine = this.customerDepositLinesDataGrid.SelectedItem as CustomerDepositLine;

            this.IsProcessing = false;

            base.SetupControlsForOpenExist();
        }

        #endregion

        #region Post Data

        private void PostButton_Click(object sender, RoutedEventArgs e)
        {
            this.Post();
        }

        /// <summary>
        /// Post asks for confirmation and validates. It then sets today as the post date only if
        /// none is set, switches the status to the cached entry with code
        /// CUSTOMER_DEPOSIT_STATUS_CODE_003, marks the deposit changed, queues the post entry and
        /// calls Save.
        /// </summary>
        private void Post()
        {
            if (this.CustomerDeposit == null)
            {
                return;
            }

            if (this.ConfirmPost())
            {
                if (this.ValidatePostData())
                {
                    if (this.CustomerDeposit.PostDate == null)
                    {
                        this.CustomerDeposit.PostDate = DateTime.Today;
                    }

                    this.CustomerDeposit.CustomerDepositStatus = CachedData.CustomerDepositStatusList.Where(customerDepositStatus1 => customerDepositStatus1.Code == CustomerDepositStatus.CUSTOMER_DEPOSIT_STATUS_CODE_003).FirstOrDefault();
                    // IsChanged is set explicitly because the status is assigned in code rather
                    // than through a bound control.
                    this.CustomerDeposit.IsChanged = true;

                    this._activityLogs.Add(LogActivity.CreatedBasicLog(TransactionCode.TRANSACTION_CODE_103, string.Empty, string.Empty, string.Empty));

                    this.Save();
                }
            }
        }

        private bool ConfirmPost()
        {
            return Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("CustomerDepositMaintenance", "PostCustomerDepositConfirmationDialogMessage"));
        }

        /// <summary>
        /// Posting uses the same rule as saving: a deposit-to account must be set.
        /// </summary>
        private bool ValidatePostData()
        {
            if (this.CustomerDeposit.DepositToAccount == null)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("CustomerDepositMaintenance", "InvalidDepositToAccountValidationDialogMessage"));
                return false;
            }

            return true;
        }
        #endregion

        #endregion

        #region CustomerDepositLinesDataGrid

        private void CustomerDepositLinesDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsProcessing)
            {
                return;
            }

            // The selected line is tracked, and the buttons are refreshed for it.
            this._customerDepositLine = this.customerDepositLinesDataGrid.SelectedItem as CustomerDepositLine;
            this.SetMainButtonsStatus();
        }

        private void CustomerDepositLinesDataGrid_Add(object sender, RoutedEventArgs e)
        {
            // The event is marked handled before the line is added.
            e.Handled = true;

            this.AddLine();
        }

        private void AddLine()
        {
            // The lines come from the payment-picker dialog for this deposit; a null result
            // changes nothing.
            System.Collections.ObjectModel.ObservableCollection<CustomerDepositLine> customerDepositLineList = UIManager.UIManager.ShowCustomerDepositPickCustomerPaymentDialog(this.CustomerDeposit);

            if (customerDepositLineList != null)
            {
                this.IsProcessing = true;

                // Each picked line gets as parent the deposit itself if it is new, otherwise the
                // deposit as read by FindById. Each line is marked changed and added through
                // AddCustomerDepositLine; then the totals are recalculated and ChangeEditStatus is
                // called.
                CustomerDeposit customerDeposit = this.CustomerDeposit;

                if (!this.CustomerDeposit.IsNew)
                {
                    customerDeposit = this._customerDepositManager.FindById(this.CustomerDeposit.Id);
                }

                int count = customerDepositLineList.Count;

                for (int index = 0; index < count; index++)
                {
                    CustomerDepositLine customerDepositLine = customerDepositLineList[index];
                    customerDepositLine.CustomerDeposit = customerDeposit;
                    customerDepositLine.IsChanged = true;

                    this.CustomerDeposit.AddCustomerDepositLine(customerDepositLine);
                }

                this.RecalculateCustomerDeposit();

                this.IsProcessing = false;

                this.ChangeEditStatus();
            }
        }

        private void CustomerDepositLinesDataGrid_Delete(object sender, RoutedEventArgs e)
        {
            e.Handled = true;

            this.DeleteLine();
        }

        /// <summary>
        /// Does nothing without a selected line or when the status code is
        /// CUSTOMER_DEPOSIT_STATUS_CODE_003. For a saved deposit the line is deleted in storage
        /// first and then only removed from the collection; for a new deposit
        /// DeleteCustomerDepositLine is used instead. A storage failure stops before the collection
        /// changes.
        /// </summary>
        private void DeleteLine()
        {
            if (this._customerDepositLine == null)
            {
                return;
            }

            if (this.CustomerDeposit.CustomerDepositStatus.Code == CustomerDepositStatus.CUSTOMER_DEPOSIT_STATUS_CODE_003)
            {
                return;
            }

            if (this.ConfirmDeleteLine())
            {
                if (!this.ValidateDeletePurchaseOrderLineData())
                {
                    return;
                }

                // The row index is taken before removal, so the next selection can be worked out
                // from it.
                int index = this.customerDepositLinesDataGrid.Items.IndexOf(this._customerDepositLine);

                if (!this.CustomerDeposit.IsNew)
                {
                    if (!this.DeleteCustomerDepositLineData())
                    {
                        this.IsProcessing = false;
                        return;
                    }
                }

                this.IsProcessing = true;

                if (!this.CustomerDeposit.IsNew)
                {
                    this.CustomerDeposit.CustomerDepositLineList.Remove(this._customerDepositLine);
                }
                else
                {
                    this.CustomerDeposit.DeleteCustomerDepositLine(this._customerDepositLine);
                }

                // Selection moves to the previous row while the grid still has rows, and stays at
                // index 0 when the first row was deleted. For example, deleting row 3 of 5 selects
                // row 2, deleting row 0 selects the new row 0, and deleting the only row clears
                // the selection.
                if (this.customerDepositLinesDataGrid.Items.Count > 0)
                {
                    if (index > 0)
                    {
                        index--;
                    }
                }
                else
                {
                    index = -1;
                }

                CustomerDepositLine customerDepositLine = null;

                if (index >= 0)
                {
                    customerDepositLine = this.customerDepositLinesDataGrid.Items.GetItemAt(index) as CustomerDepositLine;
                }

                this.customerDepositLinesDataGrid.SelectedItem = customerDepositLine;
                this._customerDepositLine = customerDepositLine;

                this.RecalculateCustomerDeposit();

                this.IsProcessing = false;

                // For a new deposit the removal is an unsaved change, so ChangeEditStatus is
                // called. For a saved deposit the line is already gone in storage, so only the
                // buttons are refreshed.
                if (this.CustomerDeposit.IsNew)
                {
                    this.ChangeEditStatus();
                }
                else
                {
                    this.SetMainButtonsStatus();
                }
            }
        }

        private bool ConfirmDeleteLine()
        {
            return Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("CustomerDepositMaintenance", "DeleteCustomerDepositLineConfirmationDialogMessage"));
        }

        private bool ValidateDeletePurchaseOrderLineData()
        {
            // Always returns true, so a line delete is gated only by the confirmation.
            return true;
        }

        /// <summary>
        /// Deletes the selected line through AccountingParameter. It returns false after showing
        /// the error if the delete throws, and true otherwise, including when no line is selected.
        /// </summary>
        private bool DeleteCustomerDepositLineData()
        {
            if (this._customerDepositLine != null)
            {
                this.IsProcessing = true;

                try
                {
                    AccountingParameter.DeleteCustomerDepositLine(this._customerDepositLine);
                }
                catch (Exception exception)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("CustomerDepositMaintenance", "UnableDeleteCustomerDepositErrorDialogMessage", exception.ToString()));
                    this.IsProcessing = false;

                    return false;
                }

                this.IsProcessing = false;
            }

            return true;
        }

        #endregion
    }
}
