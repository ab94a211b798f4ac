/*
 * Drives a maintenance screen for bill payment checks by overriding hooks of a shared maintenance
 * base class, which the class relies on to call them in its own order. Initialize fetches the
 * check and apply managers and hands the list view to the base. SetupSearchControls builds the
 * shared _criteria, and Search then reloads the main list from the check manager using that
 * criteria. Opening a check records its status, resets the activity logs and reloads its applies
 * into the grid. The BillPaymentCheck property wraps the base's WorkingData, so every method reads
 * and writes the same current record through it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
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
using Lorrania.Persistence.AccountingParameters;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Accounting.Service;
using Lorrania.Services.Cache;

namespace Lorrania.Accounting
{
    /// <summary>
    /// Interaction logic for BillPaymentCheckMaintenance.xaml
    /// </summary>
    public partial class BillPaymentCheckMaintenance : LorraniaMaintenanceWindowUserControl
    {
        #region Manager Instances

        /// <summary>
        /// Both managers come from ManagerFactory in Initialize and stay null until then, so
        /// LoadMainListControlData guards against a null check manager.
        /// </summary>
        private IBillPaymentCheckManager _billPaymentCheckManager;
        private IBillPaymentApplyManager _billPaymentApplyManager;

        #endregion

        #region Other Variables

        /// <summary>
        /// Cached status instance whose Code matches the opened check's status; set only when the
        /// check and its status are non-null, otherwise it keeps its previous value.
        /// </summary>
        private BillPaymentCheckStatus _originalStatus;
        /// <summary>
        /// Replaced by a new empty list each time a check is created or opened.
        /// </summary>
        private List<ActivityLog> _activityLogs;
        /// <summary>
        /// Null until SetupSearchControls builds it; while null, LoadMainListControlData leaves the
        /// list empty.
        /// </summary>
        private BillPaymentCheckSearchCriteria _criteria;
        /// <summary>
        /// Set to FileMode.Open when a check is opened; the payment amount column becomes editable
        /// only when this equals FileMode.Edit.
        /// </summary>
        private FileMode _mode;
        /// <summary>
        /// Filled by LoadSecurityPermissions with the unlock and post permissions for the current
        /// user and division.
        /// </summary>
        private BillPaymentCheckPermissions _billPaymentCheckPermissions;

        #endregion

        #region Custom Properties

        /// <summary>
        /// Uses an 'as' cast, so it returns null whenever WorkingData is not a BillPaymentCheck,
        /// and callers check for null before use.
        /// </summary>
        private BillPaymentCheck BillPaymentCheck
        {
            get { return WorkingData as BillPaymentCheck; }
            set { WorkingData = value; }
        }

        #endregion

        /// <summary>
        /// EditData is assigned before InitializeComponent, so it is already set when Initialize
        /// later passes EditData != null to the base.
        /// </summary>
        public BillPaymentCheckMaintenance(BillPaymentCheck billPaymentCheck)
        {
            EditData = billPaymentCheck;

            InitializeComponent();
        }

        #region Initialize

        /// <summary>
        /// Managers are fetched before base.Initialize so the base's later calls into overridden
        /// hooks can use them. The boolean tells the base whether a check was passed to the
        /// constructor.
        /// </summary>
        public override void Initialize()
        {
            _billPaymentCheckManager = ManagerFactory.GetInstance().GetManager<IBillPaymentCheckManager>();
            _billPaymentApplyManager = ManagerFactory.GetInstance().GetManager<IBillPaymentApplyManager>();

            MaintenanceModuleCode = "1605";
            MaintenanceModulePermissionCode = "1605001";

            MainListControl = mainListView;

            base.Initialize(EditData != null);
        }

        #endregion

        #region Action

        /// <summary>
        /// Returns two actions, one per manager, and each asks its manager to compile the named
        /// finder functions. The second action covers both apply finders used by this screen.
        /// </summary>
        protected override List<Action> CreateActionList()
        {
            List<Action> toReturn = new List<Action>();

            toReturn.Add(new Action(() => _billPaymentCheckManager.CompileFunction("FindById")));

            toReturn.Add(new Action(() =>
                             {
                                 _billPaymentApplyManager.CompileFunction("FindById");
                                 _billPaymentApplyManager.CompileFunction("FindByBillPaymentCheckId");
                             }));

            return toReturn;
        }

        #endregion

        #region Security Permissions

        /// <summary>
        /// Both permissions are read under module "1605", with "1605002" for unlock and "1605003"
        /// for post. They are assigned before base.LoadSecurityPermissions runs.
        /// </summary>
        protected override void LoadSecurityPermissions()
        {
            _billPaymentCheckPermissions = new BillPaymentCheckPermissions
                                               {
                                                   BillPaymentCheckUnlockBillPaymentCheck = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "1605", "1605002"),
                                                   BillPaymentCheckPostBillPaymentCheck = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "1605", "1605003"),
                                               };
            base.LoadSecurityPermissions();
        }

        #endregion

        #region Main Grid Initial Data

        protected override void LoadControlsData()
        {
            LoadSearchByComboBoxData();

            base.LoadControlsData();
        }

        #region Search

        /// <summary>
        /// The search-by dictionary binds through Key and Value, so setting SelectedValue to a
        /// search-by enum in SetupSearchControls picks the entry whose Key equals it.
        /// </summary>
        private void LoadSearchByComboBoxData()
        {
            IsProcessing = true;

            searchByComboBox.ItemsSource = BillPaymentCheckDictionary.BillPaymentCheckSearchBy;
            searchByComboBox.DisplayMemberPath = "Value";
            searchByComboBox.SelectedValuePath = "Key";

            IsProcessing = false;
        }

        #endregion

        #endregion

        #region Main List Control Data

        /// <summary>
        /// The list is cleared first, so a null criteria, a missing manager or a null result all
        /// leave it empty instead of showing stale rows. A non-null result is wrapped in a new
        /// ObservableCollection each time.
        /// </summary>
        protected override void LoadMainListControlData()
        {
            IsProcessing = true;

            mainListView.ItemsSource = null;

            if (_criteria != null && _billPaymentCheckManager != null)
            {
                List<BillPaymentCheck> billPaymentChecks = _billPaymentCheckManager.FindByCriteria(_criteria);

                if (billPaymentChecks != null)
                {
                    mainListView.ItemsSource = new ObservableCollection<BillPaymentCheck>(billPaymentChecks);
                }
            }

            IsProcessing = false;
            
            base.LoadMainListControlData();
        }

        /// <summary>
        /// Builds a new GridView with five columns: check number, create date, amount, memo and
        /// status. columnCount advances after each insert, so each column is appended after the
        /// previous one. Status binds through the nested path BillPaymentCheckStatus.Description.
        /// </summary>
        protected override void SetupMainListControl()
        {
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;

            gridView.Columns.Clear();

            int columnCount = 0;

            GridViewColumn gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.IsMandatory, LorraniaGUILanguage.GetGUIText("Common", "CheckNumber"),
                                                                 TextAlignment.Center, "CheckNumber", TextAlignment.Left);
            gridView.Columns.Insert(columnCount, gridViewColumn);
            columnCount += 1;

            gridViewColumn = Setup.AddListViewDateColumn(ColumnMode.IsMandatory, LorraniaGUILanguage.GetGUIText("Common", "CreateDate"),
                                                         TextAlignment.Center, "CreateDate", TextAlignment.Right);
            gridView.Columns.Insert(columnCount, gridViewColumn);
            columnCount += 1;

            gridViewColumn = Setup.AddListViewStandardCurrencyColumn(ColumnMode.IsMandatory, LorraniaGUILanguage.GetGUIText("Common", "Amount"),
                                                                     TextAlignment.Center, "Amount", TextAlignment.Right, null, double.NaN);
            gridView.Columns.Insert(columnCount, gridViewColumn);
            columnCount += 1;

            gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.IsMandatory, LorraniaGUILanguage.GetGUIText("Common", "Memo"),
                                                                 TextAlignment.Center, "Memo", TextAlignment.Left);
            gridView.Columns.Insert(columnCount, gridViewColumn);
            columnCount += 1;

            gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.IsMandatory, LorraniaGUILanguage.GetGUIText("Common", "Status"),
                                                                 TextAlignment.Center, "BillPaymentCheckStatus.Description", TextAlignment.Left);
            gridView.Columns.Insert(columnCount, gridViewColumn);
            columnCount += 1;

            mainListView.View = gridView;
        }

        #endregion

        #region Setup Controls

        /// <summary>
        /// Resets the search controls, then reloads the applies grid for whatever check is current,
        /// which may be none.
        /// </summary>
        protected override void SetupControls()
        {
            SetupSearchControls();
            LoadBillPaymentCheckAppliesDataGridData();
        }

        #region Setup Search Controls

        /// <summary>
        /// Default criteria use the cached status with Code "002", or null if the cache has none.
        /// Supplier-name search is chosen only when the search-by combo has items, and date
        /// filtering is by create date. The value combo is enabled and filled with suppliers only
        /// for supplier-name search. LoadSupplierComboBoxData ends by setting IsProcessing to
        /// false, so the flag is already off for the remaining lines here.
        /// </summary>
        protected override void SetupSearchControls()
        {
            IsProcessing = true;

            _criteria = new BillPaymentCheckSearchCriteria();

            _criteria.BillPaymentCheckStatus =
                CachedData.BillPaymentCheckStatusList.Where(
                    billPaymentCheckStatus1 => billPaymentCheckStatus1.Code == "002").FirstOrDefault();

            if (searchByComboBox.Items.Count > 0)
            {
                _criteria.SearchBy = AccountingDictionary.BillPaymentCheckSearchByEnum.SupplierName;
            }

            _criteria.DateBy = AccountingDictionary.BillPaymentCheckSearchDateByEnum.CreateDate;

            searchBillPaymentCheckStatusComboBox.SelectedItem = _criteria.BillPaymentCheckStatus;
            searchByComboBox.SelectedValue = _criteria.SearchBy;
            searchValueComboBox.SelectedItem = null;

            if (_criteria.SearchBy == AccountingDictionary.BillPaymentCheckSearchByEnum.SupplierName)
            {
                searchValueComboBox.IsEnabled = true;
                LoadSupplierComboBoxData();
            }
            else
            {
                searchValueComboBox.IsEnabled = false;
            }

            searchCreateDateRadioButton.IsChecked = _criteria.DateBy == AccountingDictionary.BillPaymentCheckSearchDateByEnum.CreateDate;

            IsProcessing = false;
        }

        /// <summary>
        /// Fills the value combo from the current division's parties through the supplier loader,
        /// sorted and displayed by Name.
        /// </summary>
        private void LoadSupplierComboBoxData()
        {
            IsProcessing = true;

            GenericUtil<Party>.LoadSupplierComboBoxCachedData(CachedData.PartyFromCurrentDivisionList, searchValueComboBox);
            searchValueComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));

            searchValueComboBox.DisplayMemberPath = "Name";

            IsProcessing = false;
        }

        /// <summary>
        /// Same pattern as the supplier loader, but uses the customer loader.
        /// </summary>
        private void LoadCustomerComboBoxData()
        {
            IsProcessing = true;

            GenericUtil<Party>.LoadCustomerComboBoxCachedData(CachedData.PartyFromCurrentDivisionList, searchValueComboBox);
            searchValueComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));

            searchValueComboBox.DisplayMemberPath = "Name";

            IsProcessing = false;
        }

        /// <summary>
        /// Same pattern as the supplier loader, but uses the salesperson loader.
        /// </summary>
        private void LoadSalespersonComboBoxData()
        {
            IsProcessing = true;

            GenericUtil<Party>.LoadSalespersonComboBoxCachedData(CachedData.PartyFromCurrentDivisionList, searchValueComboBox);
            searchValueComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));

            searchValueComboBox.DisplayMemberPath = "Name";

            IsProcessing = false;
        }

        #endregion
        #region Setup Bill Payment Check Applies Data Grid

        /// <summary>
        /// When a check is current, its applies are fetched by check Id. A non-null result replaces
        /// the check's BillPaymentApplyList. If the list is still null, it is set to an empty
        /// collection, so the grid binding and CorrectSaveData always see a collection. The columns
        /// are rebuilt even when there is no check.
        /// </summary>
        private void LoadBillPaymentCheckAppliesDataGridData()
        {
            IsProcessing = true;

            billPaymentCheckAppliesDataGrid.ItemsSource = null;

            if (BillPaymentCheck != null)
            {
                List<BillPaymentApply> billPaymentApplyList =
                    _billPaymentApplyManager.FindByBillPaymentCheckId(BillPaymentCheck.Id);

                if (billPaymentApplyList != null)
                {
                    BillPaymentCheck.BillPaymentApplyList = new ObservableCollection<BillPaymentApply>(billPaymentApplyList);
                }

                // Reached when the manager returned null and the check had no list before.
                if (BillPaymentCheck.BillPaymentApplyList == null)
                {
                    BillPaymentCheck.BillPaymentApplyList = new ObservableCollection<BillPaymentApply>();
                }

                billPaymentCheckAppliesDataGrid.ItemsSource = BillPaymentCheck.BillPaymentApplyList;
            }

            SetupBillPaymentCheckAppliesDataGrid();
            IsProcessing = false;
        }

        /// <summary>
        /// Rebuilds three columns: account description, payment amount and memo. Payment amount is
        /// IsEditable only in Edit mode with a status whose Code is not "003". For example, Edit
        /// mode with status "002" makes it editable, while Open mode or status "003" gives
        /// IsMandatory. User preferences are loaded after all columns are inserted.
        /// </summary>
        private void SetupBillPaymentCheckAppliesDataGrid()
        {
            billPaymentCheckAppliesDataGrid.Columns.Clear();

            int columnCount = 0;

            LorraniaDataGridTextColumn lorraniaDataGridTextColumn = new LorraniaDataGridTextColumn();
            lorraniaDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Account"));
            lorraniaDataGridTextColumn.ColumnMode = ColumnMode.IsMandatory;
            lorraniaDataGridTextColumn.Binding = new Binding("GeneralLedgerAccount1.Description");
            lorraniaDataGridTextColumn.Width = DataGridLength.Auto;

            billPaymentCheckAppliesDataGrid.Columns.Insert(columnCount, lorraniaDataGridTextColumn);
            columnCount += 1;

            LorraniaDataGridStandardCurrencyColumn lorraniaDataGridStandardCurrencyColumn = new LorraniaDataGridStandardCurrencyColumn();
            lorraniaDataGridStandardCurrencyColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PaymentAmountShort"));
            // Null checks come before the status Code is read, so a missing check or status gives
            // IsMandatory rather than an exception.
            lorraniaDataGridStandardCurrencyColumn.ColumnMode = _mode == FileMode.Edit && BillPaymentCheck != null && BillPaymentCheck.BillPaymentCheckStatus != null && BillPaymentCheck.BillPaymentCheckStatus.Code != "003"
                                                               ? ColumnMode.IsEditable
                                                               : ColumnMode.IsMandatory;
            lorraniaDataGridStandardCurrencyColumn.Binding = new Binding("PaymentAmount");
            lorraniaDataGridStandardCurrencyColumn.Width = DataGridLength.Auto;
            
            billPaymentCheckAppliesDataGrid.Columns.Insert(columnCount, lorraniaDataGridStandardCurrencyColumn);
            columnCount += 1;

            LorraniaDataGridTextColumn lorraniaDataGridTextColumn1 = new LorraniaDataGridTextColumn();
            lorraniaDataGridTextColumn1.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Memo"));
            lorraniaDataGridTextColumn1.ColumnMode = ColumnMode.IsMandatory;
            lorraniaDataGridTextColumn1.Binding = new Binding("Memo");
            lorraniaDataGridTextColumn1.Width = DataGridLength.Auto;

            billPaymentCheckAppliesDataGrid.Columns.Insert(columnCount, lorraniaDataGridTextColumn1);
            columnCount += 1;

            billPaymentCheckAppliesDataGrid.LoadUserPreferences();
        }

        #endregion

        #endregion

        #region Clear Input Controls Initial Data

        /// <summary>
        /// Counterpart of SetCachedControlsBinding and removes the pay-from account's SelectedItem
        /// binding.
        /// </summary>
        protected override void ClearCachedControlsBinding()
        {
            IsProcessing = true;

            BindingOperations.ClearBinding(payFromAccountComboBox, Selector.SelectedItemProperty);

            IsProcessing = false;
        }

        #endregion

        #region Input Controls Initial Data

        protected override void LoadCachedControlsData()
        {
            LoadSearchBillPaymentCheckStatusComboBoxData();
            LoadPayFromAccountComboBoxData();
        }

        #region Search

        /// <summary>
        /// Fills the status filter from the cached status list, sorted and displayed by
        /// Description. SetupSearchControls later selects one of these cached instances.
        /// </summary>
        private void LoadSearchBillPaymentCheckStatusComboBoxData()
        {
            IsProcessing = true;

            GenericUtil<BillPaymentCheckStatus>.LoadComboBoxCachedData(CachedData.BillPaymentCheckStatusList, searchBillPaymentCheckStatusComboBox);
            searchBillPaymentCheckStatusComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));

            searchBillPaymentCheckStatusComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        #endregion
        #region Pay From Account

        /// <summary>
        /// Offers only accounts whose type Code is "001" or "003", then sets up the combo's columns
        /// and sort.
        /// </summary>
        private void LoadPayFromAccountComboBoxData()
        {
            IsProcessing = true;

            ObservableCollection<GeneralLedgerAccount> generalLedgerAccounts = new ObservableCollection<GeneralLedgerAccount>(CachedData.GeneralLedgerAccountFromCurrentDivisionList.Where(generalLedgerAccount1 => generalLedgerAccount1.GeneralLedgerAccountType.Code == "001" || generalLedgerAccount1.GeneralLedgerAccountType.Code == "003").ToList());
            GenericUtil<GeneralLedgerAccount>.LoadComboBoxCachedData(generalLedgerAccounts, payFromAccountComboBox);
            SetupPayFromAccountComboBox();

            IsProcessing = false;
        }

        /// <summary>
        /// Shows AccountNumberAndDescription in the closed combo and two columns, account number
        /// and description, in the drop-down, sorted by account number.
        /// </summary>
        private void SetupPayFromAccountComboBox()
        {
            payFromAccountComboBox.DisplayMemberPath = "AccountNumberAndDescription";
            payFromAccountComboBox.Columns.Clear();
            int columnCount = 0;

            LorraniaDataGridTextColumn lorraniaDataGridTextColumn = new LorraniaDataGridTextColumn();
            lorraniaDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AccountNumber"));
            lorraniaDataGridTextColumn.ColumnMode = ColumnMode.IsMandatory;
            lorraniaDataGridTextColumn.Binding = new Binding("AccountNumber");
            lorraniaDataGridTextColumn.Width = DataGridLength.Auto;

            payFromAccountComboBox.Columns.Insert(columnCount, lorraniaDataGridTextColumn);
            columnCount += 1;

            LorraniaDataGridTextColumn lorraniaDataGridTextColumn1 = new LorraniaDataGridTextColumn();
            lorraniaDataGridTextColumn1.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            lorraniaDataGridTextColumn1.ColumnMode = ColumnMode.IsMandatory;
            lorraniaDataGridTextColumn1.Binding = new Binding("Description");
            lorraniaDataGridTextColumn1.Width = DataGridLength.Auto;

            payFromAccountComboBox.Columns.Insert(columnCount, lorraniaDataGridTextColumn1);
            columnCount += 1;

            payFromAccountComboBox.Sort("AccountNumber", ListSortDirection.Ascending);
        }

        #endregion

        #endregion

        #region Input Controls Binding

        /// <summary>
        /// Binds the pay-from combo's selection to the GeneralLedgerAccount path of its data
        /// context. ClearCachedControlsBinding removes this binding.
        /// </summary>
        protected override void SetCachedControlsBinding()
        {
            IsProcessing = true;

            payFromAccountComboBox.SetBinding(Selector.SelectedItemProperty, "GeneralLedgerAccount");

            IsProcessing = false;
        }

        #endregion

        #region Set Input Controls Data

        protected override void SetCachedControls()
        {
        }

        #endregion

        #region Search Action

        #region Event

        private void SearchBillPaymentCheckStatusComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private void SearchByComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }
        private void SearchDateRangePicker_StartDateChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
        }

        private void SearchDateRangePicker_EndDateChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
        }

        #endregion

        private void SearchButton_Click(object sender, RoutedEventArgs e)
        {
            Search();
        }

        /// <summary>
        /// Runs the virtual correct step, then the validate step, and reloads the main list only if
        /// validation passes. With the defaults here, every search reloads.
        /// </summary>
        public void Search()
        {
            CorrectSearchData();

            if (ValidateSearchData())
            {
                LoadMainListControlData();
            }
        }

        /// <summary>
        /// Overridable hook that adjusts the search inputs before validation; it does nothing by
        /// default.
        /// </summary>
        protected virtual void CorrectSearchData()
        {
        }

        /// <summary>
        /// Overridable hook; returning false stops Search from reloading the list.
        /// </summary>
        protected virtual bool ValidateSearchData()
        {
            return true;
        }

        #endregion

        #region New Action

        /// <summary>
        /// After the base creates the record, the order is save, refresh the list, open the current
        /// working check as an existing record, then enter edit.
        /// </summary>
        protected override void CreateNew()
        {
            base.CreateNew();

            SaveData();

            Search();
            OpenExist(BillPaymentCheck);
            Edit();
        }

        protected override void CreateData()
        {
        }

        #endregion

        #region Control Binding
        /// <summary>
        /// Bindings resolve against the current data context. The status text box uses a nested
        /// path, so it shows nothing when the status is null.
        /// </summary>
        protected override void SetBinding()
        {
            #region BillPaymentCheck Information

            checkNumberTextBox.SetBinding(TextBox.TextProperty, "CheckNumber");
            createDateDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "CreateDate");
            postDateTextBox.SetBinding(LorraniaDateTextBox.ValueProperty, "PostDate");
            billPaymentCheckStatusTextBox.SetBinding(TextBox.TextProperty, "BillPaymentCheckStatus.Description");
            #endregion

        }

        #endregion

        #region Set Controls Status

        protected override void SetControlsStatus()
        {
        }

        #endregion

        #region Sets Main Buttons Status

        protected override void SetMainButtonsStatus()
        {

        }

        #endregion

        #region Setup Data

        #region For Create New

        /// <summary>
        /// Starts a new check with an empty activity log list.
        /// </summary>
        protected override void LoadControlsDataForCreateNew()
        {
            _activityLogs = new List<ActivityLog>();
        }

        #endregion

        #region Save

        /// <summary>
        /// For a check that already exists, each apply with no back-reference gets the check as
        /// reloaded from the manager by Id. New checks are skipped. The count is read once before
        /// the loop, and BillPaymentApplyList must be non-null, which
        /// LoadBillPaymentCheckAppliesDataGridData ensures for a loaded check.
        /// </summary>
        protected override void CorrectSaveData()
        {
            if (BillPaymentCheck.IsNew == false)
            {
                BillPaymentCheck originalBillPaymentCheck = _billPaymentCheckManager.FindById(BillPaymentCheck.Id);

                for (int count = BillPaymentCheck.BillPaymentApplyList.Count, counter = 0; counter < count; counter++)
                {
                    var billPaymentApply = BillPaymentCheck.BillPaymentApplyList[counter];
                    if (billPaymentApply.BillPaymentCheck == null)
                    {
                        billPaymentApply.BillPaymentCheck = originalBillPaymentCheck;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true without persisting anything, so CreateNew always continues past it.
        /// </summary>
        protected override bool SaveData()
        {
            return true;
        }

        /// <summary>
        /// Stamps every log with the current check's Id, and with the apply's Id when one is given,
        /// then saves them together. A save failure is shown in an error dialog with the exception
        /// text instead of being thrown. An empty list skips the loop but still reaches the save
        /// call.
        /// </summary>
        private void CreateLineActivityLogs(List<ActivityLog> logs, CustomerPaymentApply billPaymentApply)
        {
            for (int counter = 0; counter < logs.Count; counter++)
            {
                logs[counter].BillPaymentCheckFK = BillPaymentCheck.Id;

                if (billPaymentApply != null)
                {
                    logs[counter].BillPaymentApplyFK = billPaymentApply.Id;
                }
            }

            try
            {
                LogActivity.SaveActivityLogs(logs);
            }
            catch (Exception exception)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                                                                        "UnableSaveActivityLogsErrorDialogMessage",
                                                                        exception.ToString()));
            }
        }

        #endregion

        #region Delete

        /// <summary>
        /// Returns the user's answer from a confirmation dialog.
        /// </summary>
        protected override bool ConfirmDelete()
        {
            return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("BillPaymentCheckMaintenance", "DeleteBillPaymentCheckConfirmationDialogMessage"));
        }

        /// <summary>
        /// Reports success without removing anything.
        /// </summary>
        protected override bool DeleteData()
        {
            return true;
        }

        #endregion

        #region Edit

        private void EditButton_Click(object sender, RoutedEventArgs e)
        {
            Edit();
        }

        private void Edit()
        {

        }
        #endregion

        /// <summary>
        /// Returns null for every input.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BillPaymentCheck billPaymentCheck = null;

            return billPaymentCheck;
        }

        #endregion

        #region For Open Exist

        /// <summary>
        /// Also resets the activity log list and reloads the applies grid. Because _mode is set to
        /// Open first, the payment amount column is rebuilt as IsMandatory.
        /// </summary>
        protected override void LoadControlsDataForOpenExist()
        {
            _mode = FileMode.Open;

            if (BillPaymentCheck != null && BillPaymentCheck.BillPaymentCheckStatus != null)
            {
                _originalStatus =
                    CachedData.BillPaymentCheckStatusList.Where(
                        billPaymentCheckStatus1 => billPaymentCheckStatus1.Code == BillPaymentCheck.BillPaymentCheckStatus.Code)
                              .FirstOrDefault();
            }
            _activityLogs = new List<ActivityLog>();

            LoadBillPaymentCheckAppliesDataGridData();
        }

        /// <summary>
        /// The selection is reset to -1 and then moved to the first row if there is one, so no
        /// earlier selection carries over to the newly opened check.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            RecalculateBillPaymentCheck();

            IsProcessing = true;

            billPaymentCheckAppliesDataGrid.SelectedIndex = -1;
            if (billPaymentCheckAppliesDataGrid.Items.Count > 0)
            {
                billPaymentCheckAppliesDataGrid.SelectedIndex = 0;

            }

            IsProcessing = false;
            base.SetupControlsForOpenExist();
        }

        private void RecalculateBillPaymentCheck()
        {
        }

        #endregion


        #region Post

        private void PostButton_Click(object sender, RoutedEventArgs e)
        {
            Post();
        }

        private void Post()
        {
        }

        /// <summary>
        /// Returns the user's answer from the post confirmation dialog.
        /// </summary>
        private bool ConfirmPost()
        {
            return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("BillPaymentCheckMaintenance", "PostBillPaymentCheckConfirmationDialogMessage"));
        }

        /// <summary>
        /// Always allows posting.
        /// </summary>
        private bool ValidatePostData()
        {
            return true;
        }
        

        #endregion
    }
}
