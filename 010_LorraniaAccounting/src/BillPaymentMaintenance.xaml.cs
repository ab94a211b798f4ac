/*
 * Runs a WPF screen that searches bill payments, shows one payment with its apply lines, and lets
 * the user edit, save, post or delete it, on top of a maintenance base class that calls the
 * overrides below. The search toolbar writes into the shared _criteria, which CorrectSearchData
 * rebuilds from the controls before LoadMainListControlData queries with it. The open payment
 * lives in WorkingData; its apply lines are the stored applies plus open supplier aging entries
 * not yet linked, and grid edits recompute the totals. _mode switches between view (on open) and
 * edit (after Edit takes a file lock), and _activityLogs collects log entries that SaveData and
 * DeleteData write out. Handlers return early while IsProcessing is true, so programmatic control
 * changes do not feed back into the data.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using static Lorrania.BusinessObjects.Enums.AccountingDictionary;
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
using Lorrania.Accounting.UIManager;
using Lorrania.Accounting.Util;
using ClientUIManager = Lorrania.Client.UIManager.UIManager;


#endregion

namespace Lorrania.Accounting
{
    /// <summary>
    /// Interaction logic for BillPaymentMaintenance.xaml
    /// </summary>
    public partial class BillPaymentMaintenance : LorraniaMaintenanceWindowUserControl
    {
        #region Global Variables

        /// <summary>
        /// Manager fields stay null until Initialize fetches them from ManagerFactory.
        /// LoadMainListControlData and GetData check _billPaymentManager for null before using it,
        /// while the other methods assume Initialize has already run.
        /// </summary>
        private IBillPaymentManager _billPaymentManager;
        private IBillPaymentApplyManager _billPaymentApplyManager;
        private ISupplierAgingManager _supplierAgingManager;
        
        //Miscellaneous
        private BillPaymentStatus _originalStatus;
        /// <summary>
        /// Pending activity log entries. LoadControlsDataForCreateNew and
        /// LoadControlsDataForOpenExist replace the list. Post, SaveData and DeleteData append to
        /// it, and CreateLineActivityLogs writes the whole list out.
        /// </summary>
        private List<ActivityLog> _activityLogs;

        /// <summary>
        /// Search criteria shared by the toolbar handlers and Search. SetupSearchControls creates
        /// it, the SelectionChanged and date handlers update single fields, and CorrectSearchData
        /// re-reads every field it uses from the controls before each search. While it is null,
        /// LoadMainListControlData leaves the list empty.
        /// </summary>
        private BillPaymentSearchCriteria _criteria;
        /// <summary>
        /// LoadControlsDataForOpenExist sets ViewMode and Edit sets EditMode. The value decides
        /// whether the Select and PaymentAmount grid columns are editable and which controls and
        /// buttons SetControlsStatus and SetMainButtonsStatus enable.
        /// </summary>
        private FileMode _mode;

        /// <summary>
        /// Filled by LoadSecurityPermissions. Edit and SetMainButtonsStatus read its properties
        /// without a null check, so permissions must be loaded before either of them runs.
        /// </summary>
        private BillPaymentPermissions _billPaymentPermissions;

        #endregion

        #region Properties
        
        /// <summary>
        /// Typed view of the base WorkingData. The "as" cast yields null when WorkingData is null
        /// or not a BillPayment, which is why most methods below test BillPayment for null first.
        /// </summary>
        private BillPayment BillPayment
        {
            get { return WorkingData as BillPayment; }
            set { WorkingData = value; }
        }

        #endregion

        #region Constructor (1)

        /// <summary>
        /// Create instance of the BillPaymentMaintenance class
        /// </summary>
        public BillPaymentMaintenance(BillPayment billPayment)
        {
            // The payment passed in is stored as EditData before the XAML is built. Initialize
            // later passes whether it was non-null to the base initialization.
            EditData = billPayment;

            InitializeComponent();
        }

        #endregion

        #region Procedural Methods

        /// <summary>
        /// Initialize.
        /// </summary>
        public override void Initialize()
        {
            //Manager
            _billPaymentManager = ManagerFactory.GetInstance().GetManager<IBillPaymentManager>();
            // Each manager is requested from the shared factory. Only _billPaymentManager is
            // null-checked later; the apply and aging managers are used directly.
            _billPaymentApplyManager = ManagerFactory.GetInstance().GetManager<IBillPaymentApplyManager>();
            _supplierAgingManager = ManagerFactory.GetInstance().GetManager<ISupplierAgingManager>();

            //Modules
            MaintenanceModuleCode = "1604";
            // The module code "1604" is the same code LoadSecurityPermissions uses when it looks
            // up the unlock and post permissions.
            MaintenanceModulePermissionCode = "1604001";

            //Controls
            MainListControl = mainListView;

            // The managers, module codes and MainListControl are assigned above, so they are in
            // place when the base initialization runs. The flag tells the base whether the
            // constructor received an existing payment.
            base.Initialize(EditData != null);
        }

        #endregion

        #region Abstract Methods

        #region AsyncCallCascade

        /// <summary>
        /// Create Action List
        /// </summary>
        protected override List<Action> CreateActionList()
        {
            // Two actions. The first compiles FindById on the bill payment manager, which GetData
            // and CorrectSaveData call. The second compiles FindById and FindByBillPaymentId on
            // the apply manager; LoadBillPaymentAppliesDataGridData calls FindByBillPaymentId.
            return new List<Action>
                       {
                           () => _billPaymentManager.CompileFunction("FindById"),
                           () =>
                               {
                                   _billPaymentApplyManager.CompileFunction("FindById");
                                   _billPaymentApplyManager.CompileFunction("FindByBillPaymentId");
                               }
                       };
        }

        #endregion

        #region Permissions

        /// <summary>
        /// Load Security Permissions
        /// </summary>
        protected override void LoadSecurityPermissions()
        {
            // Two extra permissions under module "1604". The unlock permission lets Edit remove
            // another user's lock. The post permission enables postButton in view mode.
            _billPaymentPermissions = new BillPaymentPermissions
                                          {
                                              BillPaymentUnlockBillPayment = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "1604", "1604002"),
                                              BillPaymentPostBillPayment = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "1604", "1604003")
                                          };
            // The screen-specific permissions are built before the base loads its own
            // MaintenancePermission.
            base.LoadSecurityPermissions();
        }

        #endregion

        #region Cached Data

        /// <summary>
        /// Load Controls Data.
        /// </summary>
        protected override void LoadControlsData()
        {
            // The search-by combo is filled before base.LoadControlsData. SetupSearchControls
            // checks this combo's item count to decide whether to default to a supplier search.
            LoadSearchByComboBoxData();
            base.LoadControlsData();
        }

        #region ComboBox

        /// <summary>
        /// Load Search By Combo Box Data.
        /// </summary>
        private void LoadSearchByComboBoxData()
        {
            // With IsProcessing true, SearchByComboBox_SelectionChanged returns at once, so
            // assigning ItemsSource does not write into _criteria.
            IsProcessing = true;

            // Items are key/value pairs. Value is shown, and Key is returned as SelectedValue,
            // which SearchByComboBox_SelectionChanged and CorrectSearchData cast to
            // BillPaymentSearchByEnum.
            searchByComboBox.ItemsSource = BillPaymentDictionary.BillPaymentSearchBy;
            searchByComboBox.DisplayMemberPath = "Value";
            searchByComboBox.SelectedValuePath = "Key";

            IsProcessing = false;
        }

        #endregion

        #endregion

        #region MainListControl

        /// <summary>
        /// Load Main List Control Data.
        /// </summary>
        protected override void LoadMainListControlData()
        {
            IsProcessing = true;

            // Cleared first, so a null criteria, a missing manager or a null query result leaves
            // an empty list rather than the rows of the previous search.
            mainListView.ItemsSource = null;
            if (_criteria != null && _billPaymentManager != null)
            {
                var billPaymentList = _billPaymentManager.FindByCriteria(_criteria);
                if (billPaymentList != null)
                {
                    // The result is copied into an ObservableCollection, so later additions to or
                    // removals from that collection show up in the list view.
                    mainListView.ItemsSource = new ObservableCollection<BillPayment>(billPaymentList);
                }
            }

            IsProcessing = false;

            // Runs after the items are set, and after IsProcessing is cleared.
            base.LoadMainListControlData();
        }

        /// <summary>
        /// Setup Main List Control.
        /// </summary>
        protected override void SetupMainListControl()
        {
            // A new GridView is built on every call with five read-only columns. i only tracks the
            // insert position, so each column lands after the previous one.
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            int i = 0;
            gridView.Columns.Insert(i, Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "BillPaymentNumber"), TextAlignment.Center, "BillPaymentNumber", TextAlignment.Left, null, Double.NaN));
            i++;
            gridView.Columns.Insert(i, Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "ReferenceNumber"), TextAlignment.Center, "ReferenceNumber", TextAlignment.Left, null, Double.NaN));
            i++;
            gridView.Columns.Insert(i, Setup.AddListViewDateColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "CreateDate"), TextAlignment.Center, "CreateDate", TextAlignment.Right, null, Double.NaN));
            i++;
            gridView.Columns.Insert(i, Setup.AddListViewStandardCurrencyColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Amount"), TextAlignment.Center, "Amount", TextAlignment.Right, null, Double.NaN));
            i++;
            // The status column binds the nested path BillPaymentStatus.Description, so a row with
            // a null status shows an empty cell.
            gridView.Columns.Insert(i, Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Status"), TextAlignment.Center, "BillPaymentStatus.Description", TextAlignment.Left, null, Double.NaN));
            i++;

            mainListView.View = gridView;
        }

        #endregion

        #region Controls

        /// <summary>
        /// Setup Controls.
        /// </summary>
        protected override void SetupControls()
        {
            //SearchControls
            SetupSearchControls();

            //Controls
            IsProcessing = true;
            // Default filter is "show all" with today's date. Because IsProcessing is true,
            // ShowByRadio_Checked returns early here, and the apply grid is loaded explicitly
            // below instead.
            showAllRadioButton.IsChecked = true;
            dueDateDatePicker.Value = DateTime.Today;

            IsProcessing = false;

            //BillPaymentApplyDataGrid
            LoadBillPaymentAppliesDataGridData();
        }

        /// <summary>
        /// Setups the search controls.
        /// </summary>
        protected override void SetupSearchControls()
        {
            IsProcessing = true;

            // New criteria whose default status is the cached status with code "002".
            // FirstOrDefault gives null when the cache has no status with that code.
            _criteria = new BillPaymentSearchCriteria
                            {
                                BillPaymentStatus = Services.Cache.CachedData.BillPaymentStatusList.Where(billPaymentStatus1 => billPaymentStatus1.Code == "002").FirstOrDefault()
                            };
            // The supplier search is chosen only when the search-by combo has items; otherwise
            // SearchBy keeps its default enum value. DateBy always starts as CreateDate.
            if (searchByComboBox.Items.Count > 0) _criteria.SearchBy = BillPaymentSearchByEnum.Supplier;
            _criteria.DateBy = BillPaymentSearchDateByEnum.CreateDate;

            // Pushes the criteria into the controls while IsProcessing is true, so their
            // SelectionChanged handlers do not write the same values back.
            searchBillPaymentStatusComboBox.SelectedItem = _criteria.BillPaymentStatus;
            searchByComboBox.SelectedValue = _criteria.SearchBy;
            searchValueComboBox.SelectedItem = null;
            // Supplier searches need a supplier pick, so the value combo is enabled and filled.
            // Any other mode leaves it disabled.
            if (_criteria.SearchBy == BillPaymentSearchByEnum.Supplier)
            {
                searchValueComboBox.IsEnabled = true;
                LoadSupplierComboBoxData();
            }
            else
            {
                searchValueComboBox.IsEnabled = false;
            }
            // True only when DateBy is CreateDate. CorrectSearchData later treats an unchecked
            // create-date button as a post-date search.
            searchCreateDateRadioButton.IsChecked = _criteria.DateBy == BillPaymentSearchDateByEnum.CreateDate;

            IsProcessing = false;
        }

        #region ComboBox

        /// <summary>
        /// Load Supplier Combo Box Data.
        /// </summary>
        private void LoadSupplierComboBoxData()
        {
            IsProcessing = true;

            // Parties come from the current-division cache. The helper is given the target combo,
            // and the list is then sorted and shown by Name.
            GenericUtil<Party>.LoadSupplierComboBoxCachedData(Services.Cache.CachedData.PartyFromCurrentDivisionList, searchValueComboBox);
            searchValueComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            searchValueComboBox.DisplayMemberPath = "Name";

            IsProcessing = false;
        }

        #endregion

        #endregion

        #region DataGrid

        #region BillPaymentApplies

        /// <summary>
        /// Load Bill Payment Applies Data Grid Data.
        /// </summary>
        private void LoadBillPaymentAppliesDataGridData()
        {
            // Builds the apply list in three steps. First, the stored applies for this payment
            // replace the list and are marked Selected. Second, unless the status code is "003",
            // each open supplier aging entry that no line references yet (matched on
            // SupplierAgingFK against the aging Id) is added unselected. For example, stored
            // applies for agings 5 and 7 plus FindDue returning 5, 7 and 9 give three rows, with
            // only the row for aging 9 unselected.
            IsProcessing = true;

            billPaymentAppliesDataGrid.ItemsSource = null;
            if (BillPayment != null)
            {
                //Get Bill Payment Applies data
                List<BillPaymentApply> billPaymentApplyList = _billPaymentApplyManager.FindByBillPaymentId(BillPayment.Id);
                // When FindByBillPaymentId returns null, the list already on the payment (for
                // example one made by CreateData) is kept. The next step replaces it only if it is
                // still null.
                if (billPaymentApplyList != null)
                {
                    BillPayment.BillPaymentApplyList = new ObservableCollection<BillPaymentApply>(billPaymentApplyList);
                }

                //Create if null
                if (BillPayment.BillPaymentApplyList == null)
                {
                    BillPayment.BillPaymentApplyList = new ObservableCollection<BillPaymentApply>();
                }

                //Get Bill Payment Applies which has been fetched
                int i = BillPayment.BillPaymentApplyList.Count;
                for (int j = 0; j < i; j++)
                {
                    BillPaymentApply billPaymentApply = BillPayment.BillPaymentApplyList[j];
                    billPaymentApply.Selected = true;
                }

                //Fetch Bill Payment Applies from Supplier Aging
                if (BillPayment.BillPaymentStatus != null && BillPayment.BillPaymentStatus.Code != "003")
                {
                    List<SupplierAging> supplierAgingList = null;
                    // "Show all", or an empty due date, queries every due aging entry. Otherwise
                    // only entries due by the picked date are fetched.
                    if (showAllRadioButton.IsChecked == true || dueDateDatePicker.Value == null)
                    {
                        supplierAgingList = _supplierAgingManager.FindDue();
                    }
                    else
                    {
                        supplierAgingList = _supplierAgingManager.FindDueByDate(dueDateDatePicker.Value.Value);
                    }

                    i = supplierAgingList.Count;
                    for (int j = 0; j < i; j++)
                    {
                        SupplierAging currentSupplierAging = supplierAgingList[j];
                        // A linear search for each aging entry. An aging Id that already has a
                        // line is skipped, so no aging entry appears twice.
                        BillPaymentApply billPaymentApplyAlreadyExist = BillPayment.BillPaymentApplyList.Where(
                            billPaymentApply1 => (billPaymentApply1.SupplierAgingFK == currentSupplierAging.Id)).FirstOrDefault();
                        if (billPaymentApplyAlreadyExist == null)
                        {
                            // A candidate line is built from the aging entry and the payment's
                            // PayFromAccount. It stays unselected, so SaveData drops it unless the
                            // user selects it.
                            BillPaymentApply newBillPaymentApply = AccountingParameter.CreateBillPaymentApply(currentSupplierAging, BillPayment.PayFromAccount);
                            newBillPaymentApply.Selected = false;
                            BillPayment.BillPaymentApplyList.Add(newBillPaymentApply);
                        }
                    }
                }

                // The grid is bound to the payment's own collection, so edits in the grid change
                // the BillPaymentApply objects the payment will save.
                billPaymentAppliesDataGrid.ItemsSource = BillPayment.BillPaymentApplyList;
            }
            // Columns are rebuilt even when no payment is loaded, so the empty grid still shows
            // its headers.
            SetupBillPaymentAppliesDataGrid();

            IsProcessing = false;
        }

        /// <summary>
        /// Setup Bill Payment Applies Data Grid.
        /// </summary>
        private void SetupBillPaymentAppliesDataGrid()
        {
            Binding binding = null;
            

            // The column set depends on the payment's status, so old columns are removed and i
            // tracks the insert position. With no payment, a null status or status code "003", the
            // Select column is left out and Supplier becomes the first column.
            billPaymentAppliesDataGrid.Columns.Clear();

            int i = 0;
            if (BillPayment != null && BillPayment.BillPaymentStatus != null && BillPayment.BillPaymentStatus.Code != "003")
            {
                #region SelectedColumn

                LorraniaDataGridCheckBoxColumn selectedColumn = new LorraniaDataGridCheckBoxColumn();
                selectedColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Select")); 
                // Editable only in EditMode. The status tests repeat the outer condition, so
                // inside this block only _mode decides.
                selectedColumn.ColumnMode = _mode == FileMode.EditMode && BillPayment != null && BillPayment.BillPaymentStatus != null && BillPayment.BillPaymentStatus.Code != "003" ? ColumnMode.Editable : ColumnMode.ReadOnly;
                selectedColumn.Binding = new Binding("Selected");
                selectedColumn.Width = DataGridLength.Auto;
                billPaymentAppliesDataGrid.Columns.Insert(i, selectedColumn);

                i++;

                #endregion
            }

            #region SupplierColumn

            LorraniaDataGridTextColumn supplierColumn = new LorraniaDataGridTextColumn();
            supplierColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Supplier"));
            supplierColumn.ColumnMode = ColumnMode.ReadOnly;
            // Bound through the SupplierAging navigation property. If SupplierAging or Party is
            // null, WPF shows an empty cell instead of failing.
            supplierColumn.Binding = new Binding("SupplierAging.Party.Name");
            supplierColumn.Width = DataGridLength.Auto;
            billPaymentAppliesDataGrid.Columns.Insert(i, supplierColumn);

            i++;

            #endregion

            #region WRNumberColumn

            LorraniaDataGridTextColumn wrNumberColumn = new LorraniaDataGridTextColumn();
            wrNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrderReceivingNumberShort"));
            wrNumberColumn.ColumnMode = ColumnMode.ReadOnly;
            wrNumberColumn.Binding = new Binding("SupplierAging.PurchaseOrderReceiving.PurchaseOrderReceivingNumber");
            wrNumberColumn.Width = DataGridLength.Auto;
            billPaymentAppliesDataGrid.Columns.Insert(i, wrNumberColumn);

            i++;

            #endregion

            #region WRCreateDateColumn

            LorraniaDataGridDateColumn wrCreateDateColumn = new LorraniaDataGridDateColumn();
            wrCreateDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CreateDate"));
            wrCreateDateColumn.ColumnMode = ColumnMode.ReadOnly;
            wrCreateDateColumn.Binding = new Binding("SupplierAging.PurchaseOrderReceiving.CreateDate");
            wrCreateDateColumn.Width = DataGridLength.Auto;
            billPaymentAppliesDataGrid.Columns.Insert(i, wrCreateDateColumn);

            i++;

            #endregion

            #region DueDateColumn

            LorraniaDataGridDateColumn dueDateColumn = new LorraniaDataGridDateColumn();
            dueDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DueDate"));
            dueDateColumn.ColumnMode = ColumnMode.ReadOnly;
            dueDateColumn.Binding = new Binding("SupplierAging.DueDate");
            dueDateColumn.Width = DataGridLength.Auto;
            billPaymentAppliesDataGrid.Columns.Insert(i, dueDateColumn);

            i++;

            #endregion

            #region InvoiceNumberColumn

            LorraniaDataGridTextColumn billNumberColumn = new LorraniaDataGridTextColumn();
            billNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "InvoiceNumberShort"));
            billNumberColumn.ColumnMode = ColumnMode.ReadOnly;
            billNumberColumn.Binding = new Binding("SupplierAging.PurchaseOrderReceiving.InvoiceNumber");
            billNumberColumn.Width = DataGridLength.Auto;
            billPaymentAppliesDataGrid.Columns.Insert(i, billNumberColumn);

            i++;

            #endregion

            #region OriginalAmountColumn

            LorraniaDataGridStandardCurrencyColumn originalAmountColumn = new LorraniaDataGridStandardCurrencyColumn();
            originalAmountColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "OriginalAmountShort"));
            originalAmountColumn.ColumnMode = ColumnMode.ReadOnly;
            originalAmountColumn.Binding = new Binding("SupplierAging.GrossAmount");
            originalAmountColumn.Width = DataGridLength.Auto;
            billPaymentAppliesDataGrid.Columns.Insert(i, originalAmountColumn);

            i++;

            #endregion

            #region AmountDueColumn

            LorraniaDataGridStandardCurrencyColumn amountDueColumn = new LorraniaDataGridStandardCurrencyColumn();
            amountDueColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AmountDueShort"));
            amountDueColumn.ColumnMode = ColumnMode.ReadOnly;
            // OneWay, so the grid only displays AmountDue and never writes it back. The Select
            // handler and SelectAll derive PaymentAmount from it.
            binding = new Binding("AmountDue");
            binding.Mode = BindingMode.OneWay;
            amountDueColumn.Binding = binding;
            amountDueColumn.Width = DataGridLength.Auto;
            billPaymentAppliesDataGrid.Columns.Insert(i, amountDueColumn);

            i++;

            #endregion

            #region DiscountAmountColumn

            LorraniaDataGridStandardCurrencyColumn discountAmountColumn = new LorraniaDataGridStandardCurrencyColumn();
            discountAmountColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DiscountAmountShort"));
            discountAmountColumn.ColumnMode = ColumnMode.ReadOnly;
            // Read-only here. Discount and credit amounts change only through the Discount and
            // Credit dialogs, which replace the whole line.
            discountAmountColumn.Binding = new Binding("DiscountAmount");
            discountAmountColumn.Width = DataGridLength.Auto;
            billPaymentAppliesDataGrid.Columns.Insert(i, discountAmountColumn);

            i++;

            #endregion

            #region CreditAmountColumn

            LorraniaDataGridStandardCurrencyColumn creditAmountColumn = new LorraniaDataGridStandardCurrencyColumn();
            creditAmountColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CreditAmountShort"));
            creditAmountColumn.ColumnMode = ColumnMode.ReadOnly;
            creditAmountColumn.Binding = new Binding("CreditAmount");
            creditAmountColumn.Width = DataGridLength.Auto;
            billPaymentAppliesDataGrid.Columns.Insert(i, creditAmountColumn);

            i++;

            #endregion

            #region PaymentAmountColumn

            LorraniaDataGridStandardCurrencyColumn paymentAmountColumn = new LorraniaDataGridStandardCurrencyColumn();
            paymentAmountColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PaymentAmountShort"));
            // Editable under the same conditions as the Select column. Edits here reach
            // BillPaymentAppliesDataGrid_CellValueChanged, which clamps negatives and syncs
            // Selected.
            paymentAmountColumn.ColumnMode = _mode == FileMode.EditMode && BillPayment != null && BillPayment.BillPaymentStatus != null && BillPayment.BillPaymentStatus.Code != "003" ? ColumnMode.Editable : ColumnMode.ReadOnly;
            paymentAmountColumn.Binding = new Binding("PaymentAmount");
            paymentAmountColumn.Width = DataGridLength.Auto;
            billPaymentAppliesDataGrid.Columns.Insert(i, paymentAmountColumn);

            i++;

            #endregion

            // Called after all columns exist, so the saved user layout is applied to the full
            // column set of this rebuild.
            billPaymentAppliesDataGrid.LoadUserPreferences();
        }

        #endregion 

        #endregion

        #endregion

        #region CachedControlsData

        /// <summary>
        /// Clear Cached Controls Binding.
        /// </summary>
        protected override void ClearCachedControlsBinding()
        {
            IsProcessing = true;

            // Detaches the two-way SelectedItem bindings made in SetCachedControlsBinding. Once
            // detached, changing the combos' items or selection no longer writes PaymentMethod or
            // GeneralLedgerAccount on the bound data.
            BindingOperations.ClearBinding(paymentMethodComboBox, Selector.SelectedItemProperty);
            BindingOperations.ClearBinding(payFromAccountComboBox, Selector.SelectedItemProperty);

            IsProcessing = false;
        }

        /// <summary>
        /// Load Cached Controls Data.
        /// </summary>
        protected override void LoadCachedControlsData()
        {
            // The cache is refreshed first, because every combo filled below reads its list from
            // CachedData.
            CachedData.LoadLatestCachedTableList();

            LoadSearchBillPaymentStatusComboBoxData();

            LoadPaymentMethodComboBoxData();
        }

        #region ComboBox

        /// <summary>
        /// Load Search Bill Payment Status ComboBox Data.
        /// </summary>
        private void LoadSearchBillPaymentStatusComboBoxData()
        {
            IsProcessing = true;

            // The helper gets the cached status list and the combo; the items are then sorted and
            // shown by Description.
            GenericUtil<BillPaymentStatus>.LoadComboBoxCachedData(Services.Cache.CachedData.BillPaymentStatusList, searchBillPaymentStatusComboBox);
            searchBillPaymentStatusComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            searchBillPaymentStatusComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        /// <summary>
        /// Load Payment Method Combo Box Data.
        /// </summary>
        private void LoadPaymentMethodComboBoxData()
        {
            IsProcessing = true;

            // Payment methods from the cache, shown and sorted by Description. The selected method
            // decides which accounts LoadPayFromAccountComboBoxData offers.
            GenericUtil<PaymentMethod>.LoadComboBoxCachedData(Services.Cache.CachedData.PaymentMethodList, paymentMethodComboBox);
            paymentMethodComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            paymentMethodComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        /// <summary>
        /// Load Pay From Account Combo Box Data.
        /// </summary>
        private void LoadPayFromAccountComboBoxData()
        {
            IsProcessing = true;

            // Stays null when no payment method is selected, so the account combo is loaded with a
            // null list.
            ObservableCollection<GeneralLedgerAccount> generalLedgerAccountList = null;
            var paymentMethod = paymentMethodComboBox.SelectedItem as PaymentMethod;
            if (paymentMethod != null)
            {
                // The listed method codes restrict accounts to general ledger account type "001";
                // any other method uses type "007". Both lists come from the current-division
                // account cache.
                if(paymentMethod.Code == "$$$" || paymentMethod.Code == "CHK" || paymentMethod.Code == "LC" || paymentMethod.Code == "$$$")
                {
                    generalLedgerAccountList = new ObservableCollection<GeneralLedgerAccount>(
                        Services.Cache.CachedData.GeneralLedgerAccountFromCurrentDivisionList.Where(
                            generalLedgerAccount1 => generalLedgerAccount1.GeneralLedgerAccountType.Code == "001").ToList());
                }
                else
                {
                    generalLedgerAccountList = new ObservableCollection<GeneralLedgerAccount>(
                        Services.Cache.CachedData.GeneralLedgerAccountFromCurrentDivisionList.Where(
                            generalLedgerAccount1 => generalLedgerAccount1.GeneralLedgerAccountType.Code == "007").ToList());
                }
            }
            
            // The column setup runs after each reload, so the drop-down columns and sort are
            // rebuilt each time the account list changes.
            GenericUtil<GeneralLedgerAccount>.LoadComboBoxCachedData(generalLedgerAccountList, payFromAccountComboBox);
            SetupPayFromAccountComboBox();

            IsProcessing = false;
        }

        /// <summary>
        /// Setup Pay From Account Combo Box.
        /// </summary>
        private void SetupPayFromAccountComboBox()
        {
            // The closed combo shows AccountNumberAndDescription, while the drop-down shows two
            // read-only columns. The list is sorted by AccountNumber.
            payFromAccountComboBox.DisplayMemberPath = "AccountNumberAndDescription";
            payFromAccountComboBox.Columns.Clear();
            int i = 0;

            LorraniaDataGridTextColumn accountNumberColumn = new LorraniaDataGridTextColumn();
            accountNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AccountNumber"));
            accountNumberColumn.ColumnMode = ColumnMode.ReadOnly;
            accountNumberColumn.Binding = new Binding("AccountNumber");
            accountNumberColumn.Width = DataGridLength.Auto;
            payFromAccountComboBox.Columns.Insert(i, accountNumberColumn);
            i++;

            LorraniaDataGridTextColumn descriptionColumn = new LorraniaDataGridTextColumn();
            descriptionColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            descriptionColumn.ColumnMode = ColumnMode.ReadOnly;
            descriptionColumn.Binding = new Binding("Description");
            descriptionColumn.Width = DataGridLength.Auto;
            payFromAccountComboBox.Columns.Insert(i, descriptionColumn);
            i++;

            payFromAccountComboBox.Sort("AccountNumber", ListSortDirection.Ascending);
        }

        #endregion

        #endregion

        #region ControlsData

        #region Bindings

        /// <summary>
        /// Set Cached Controls Binding.
        /// </summary>
        protected override void SetCachedControlsBinding()
        {
            IsProcessing = true;

            // The payment method is bound first. LoadPayFromAccountComboBoxData filters accounts
            // by the selected method, so the list matches the payment's method before the account
            // binding below selects its account.
            paymentMethodComboBox.SetBinding(Selector.SelectedItemProperty, "PaymentMethod");

            IsProcessing = false;

            // IsProcessing is cleared first because LoadPayFromAccountComboBoxData sets and clears
            // the flag itself.
            LoadPayFromAccountComboBoxData();

            IsProcessing = true;

            // Binding to GeneralLedgerAccount selects the payment's account among the items just
            // loaded, with IsProcessing true so PayFromAccountComboBox_SelectionChanged does not
            // copy it onto every line.
            payFromAccountComboBox.SetBinding(Selector.SelectedItemProperty, "GeneralLedgerAccount");

            IsProcessing = false;
        }

        #endregion

        #region Cached Controls Properties

        /// <summary>
        /// Set Cached Controls Properties.
        /// </summary>
        protected override void SetCachedControls()
        {
            IsProcessing = true;

            // Restores the toolbar status combo from the criteria, for example after
            // LoadCachedControlsData has refilled the combo.
            searchBillPaymentStatusComboBox.SelectedItem = _criteria.BillPaymentStatus;

            IsProcessing = false;
        }

        #endregion

        #endregion

        #region EventControl

        #region BillPaymentInformation

        #region toolBar

        #region searchBillPaymentStatusComboBox

        /// <summary>
        /// Toolbar handlers return while IsProcessing is true, so they react only to user input.
        /// </summary>
        private void SearchBillPaymentStatusComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            // A null selection stores a null status. CorrectSearchData re-reads this combo before
            // each search anyway.
            _criteria.BillPaymentStatus =
                searchBillPaymentStatusComboBox.SelectedItem as BillPaymentStatus;
        }

        #endregion

        #region searchByComboBox

        private void SearchByComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            // The negative-index check keeps a missing selection from reaching the enum cast
            // below.
            if (searchByComboBox.SelectedIndex < 0)
            {
                return;
            }
            _criteria.SearchBy = (BillPaymentSearchByEnum) searchByComboBox.SelectedValue;
            
            // Supplier mode re-enables and refills the supplier combo. Every other mode clears the
            // supplier choice and fills the date range picker under IsProcessing, so the picker's
            // change handlers do not run.
            if (_criteria.SearchBy == BillPaymentSearchByEnum.Supplier)
            {
                if (!searchValueComboBox.IsEnabled) searchValueComboBox.IsEnabled = true;
                LoadSupplierComboBoxData();
            }
            else
            {
                IsProcessing = true;

                if (searchValueComboBox.IsEnabled) searchValueComboBox.IsEnabled = false;
                searchValueComboBox.SelectedItem = null;
                // With no stored start date, the picker defaults to the month up to today.
                // Otherwise it is restored from the criteria.
                if (_criteria.DateRangeFrom == null)
                {
                    searchDateRangePicker.StartDate = DateTime.Today.Date.AddMonths(-1);
                    searchDateRangePicker.EndDate = DateTime.Today.Date;
                }
                else
                {
                    searchDateRangePicker.StartDate = _criteria.DateRangeFrom;
                    if (_criteria.DateRangeTo != null)
                    {
                        // DateRangeTo is kept one day past the chosen end date, so a day is
                        // subtracted for display. For example, a stored DateRangeTo of 11 March
                        // shows 10 March in the picker.
                        searchDateRangePicker.EndDate = _criteria.DateRangeTo.Value.AddDays(-1);
                    }
                    else
                    {
                        searchDateRangePicker.EndDate = null;
                    }   
                }

                IsProcessing = false;
            }
        }

        #endregion

        #region searchDateRangePicker

        private void SearchDateRangePicker_StartDateChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (IsProcessing)
            {
                return;
            }

            if (searchDateRangePicker.StartDate != null)
            {
                // A cleared picker leaves the previous DateRangeFrom in the criteria.
                _criteria.DateRangeFrom = searchDateRangePicker.StartDate.Value;
            }
        }

        private void SearchDateRangePicker_EndDateChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (IsProcessing)
            {
                return;
            }

            if (searchDateRangePicker.EndDate != null)
            {
                // Stores an exclusive upper bound one day past the chosen date. For example,
                // picking 10 March stores 11 March, so the whole of 10 March is inside the range.
                _criteria.DateRangeTo = searchDateRangePicker.EndDate.Value.AddDays(1);
            }
        }

        #endregion

        #region searchButton

        private void SearchButton_Click(object sender, RoutedEventArgs e)
        {
            Search();
        }

        /// <summary>
        /// Search.
        /// </summary>
        public void Search()
        {
            // The criteria are rebuilt from the controls first, then validated. The list reloads
            // only when validation passes.
            CorrectSearchData();

            if (ValidateSearchData())
            {
                LoadMainListControlData();
            }
        }

        /// <summary>
        /// Corrects the search data.
        /// </summary>
        protected virtual void CorrectSearchData()
        {
            // After ResetAll, every criteria field that the search uses is read again from the
            // toolbar controls, so values written earlier by the handlers do not carry over.
            _criteria.ResetAll();

            _criteria.BillPaymentStatus =
                searchBillPaymentStatusComboBox.SelectedItem as BillPaymentStatus;
            _criteria.SearchBy = (BillPaymentSearchByEnum) searchByComboBox.SelectedValue;

            // An unchecked create-date radio means a post-date search; no third option is checked.
            if (searchCreateDateRadioButton.IsChecked == true)
            {
                _criteria.DateBy = BillPaymentSearchDateByEnum.CreateDate;
            }
            else
            {
                _criteria.DateBy = BillPaymentSearchDateByEnum.PostDate;
            }

            if (_criteria.SearchBy == BillPaymentSearchByEnum.Supplier)
            {
                // The "as" cast gives null when no party is selected. ValidateSearchData then
                // rejects the search.
                _criteria.SearchValue = searchValueComboBox.SelectedItem as Party;
            } 
            else if (_criteria.SearchBy == BillPaymentSearchByEnum.DateRange)
            {
                if (searchDateRangePicker.StartDate != null)
                {
                    _criteria.DateRangeFrom = searchDateRangePicker.StartDate.Value;
                }

                if (searchDateRangePicker.EndDate != null)
                {
                    // Same exclusive upper bound as in SearchDateRangePicker_EndDateChanged: the
                    // picked end date plus one day.
                    _criteria.DateRangeTo = searchDateRangePicker.EndDate.Value.AddDays(1);
                }

                // Reversed bounds are swapped. For example, a start date of 20 March and an end
                // date of 10 March (stored as 11 March) become From 11 March and To 20 March.
                if (_criteria.DateRangeTo != null && _criteria.DateRangeFrom != null && _criteria.DateRangeTo < _criteria.DateRangeFrom)
                {
                    var temp = _criteria.DateRangeTo.Value;
                    _criteria.DateRangeTo = _criteria.DateRangeFrom;
                    _criteria.DateRangeFrom = temp;
                }
            }
        }

        /// <summary>
        /// Validates the search data.
        /// </summary>
        /// <returns></returns>
        protected virtual bool ValidateSearchData()
        {
            // Validation reads the controls rather than the criteria. The first failing check
            // shows its message and returns false, so at most one message appears.
            if (_criteria.SearchBy == BillPaymentSearchByEnum.Supplier)
            {
                if (searchValueComboBox.SelectedItem == null)
                {
                    ClientUIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoSupplierSelectedDialogMessage"));
                    return false;
                }
            } 

            if (_criteria.SearchBy == BillPaymentSearchByEnum.DateRange)
            {
                if (searchDateRangePicker.StartDate == null)
                {
                    ClientUIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "FromDateBlankValidationDialogMessage"));
                    return false;
                }
            }

            if (_criteria.SearchBy == BillPaymentSearchByEnum.DateRange)
            {
                if (searchDateRangePicker.EndDate == null)
                {
                    ClientUIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "ToDateBlankValidationDialogMessage"));
                    return false;
                }
            }

            return true;
        }

        #endregion

        #region newButton

        /// <summary>
        /// Create New.
        /// </summary>
        protected override void CreateNew()
        {
            #region Check Open Bill Payment

            // A new payment is refused while IsOpenExist reports an existing open one, and the
            // user is prompted instead.
            if (_billPaymentManager.IsOpenExist())
            {
                ClientUIManager.ShowPromptMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NeedToPostOpenBillPaymentValidationDialogMessage"));
                return;
            }

            #endregion

            // After base.CreateNew, the payment is saved at once, reopened with OpenExist and
            // switched into edit mode, so the user edits a stored record.
            base.CreateNew();
            SaveData();
            OpenExist(BillPayment);

            Edit();
        }

        /// <summary>
        /// Create Data.
        /// </summary>
        protected override void CreateData()
        {
            var currentDivision = UserContext.CurrentDivision;
            // The new payment is built for the current division with that division's accounts
            // payable account. This needs DivisionParameter to be set on the division.
            BillPayment = AccountingParameter.CreateBillPayment(currentDivision, currentDivision.DivisionParameter.AccountsPayableAccount);
        }

        #endregion

        #region controls

        #region Bindings

        /// <summary>
        /// Set Control Bindings.
        /// </summary>
        protected override void SetBinding()
        {
            // Plain property bindings resolved against the control's data context. The status box
            // shows the nested BillPaymentStatus.Description.
            billPaymentNumberTextBox.SetBinding(TextBox.TextProperty, "BillPaymentNumber");
            createDateDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "CreateDate");
            postDateTextBox.SetBinding(LorraniaDateTextBox.ValueProperty, "PostDate");
            billPaymentStatusTextBox.SetBinding(TextBox.TextProperty, "BillPaymentStatus.Description");
            referenceNumberTextBox.SetBinding(TextBox.TextProperty, "ReferenceNumber");
        }

        #endregion

        #region Controls Properties

        /// <summary>
        /// Set Controls Status.
        /// </summary>
        protected override void SetControlsStatus()
        {
            // No payment, or view mode, disables every editable control. In edit mode, controls
            // are enabled only with modify privilege and a status whose code is not "003".
            if (BillPayment != null)
            {
                //If File Mode View
                if (_mode == FileMode.ViewMode)
                {
                    createDateDatePicker.IsEnabled = false;
                    paymentMethodComboBox.IsEnabled = false;
                    referenceNumberTextBox.IsEnabled = false;
                    paymentMethodComboBox.IsEnabled = false;
                    payFromAccountComboBox.IsEnabled = false;

                    showAllRadioButton.IsEnabled = false;
                    dueDateRadioButton.IsEnabled = false;
                    dueDateDatePicker.IsEnabled = false;
                }
                //If File Mode Edit
                else
                {
                    bool excludedStatusExist = false;
                    if(BillPayment.BillPaymentStatus != null)
                    {
                        // In this method the flag is true when the code is not "003" (in
                        // SetMainButtonsStatus the same name means the opposite). A null status
                        // leaves it false, so everything stays disabled.
                        excludedStatusExist = BillPayment.BillPaymentStatus.Code != "003";
                    }

                    createDateDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege == true && excludedStatusExist;
                    paymentMethodComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true && excludedStatusExist;
                    referenceNumberTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true && excludedStatusExist;
                    paymentMethodComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true && excludedStatusExist;
                    payFromAccountComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true && excludedStatusExist;

                    showAllRadioButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true && excludedStatusExist;
                    dueDateRadioButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true && excludedStatusExist;
                    dueDateDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege == true && excludedStatusExist;
                }
            }
            else
            {
                createDateDatePicker.IsEnabled = false;
                paymentMethodComboBox.IsEnabled = false;
                referenceNumberTextBox.IsEnabled = false;
                paymentMethodComboBox.IsEnabled = false;
                payFromAccountComboBox.IsEnabled = false;

                showAllRadioButton.IsEnabled = false;
                dueDateRadioButton.IsEnabled = false;
                dueDateDatePicker.IsEnabled = false;
            }
        }

        /// <summary>
        /// Set Main Buttons Status.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            // The New button depends only on the add privilege, whatever payment or mode is
            // current.
            newButton.IsEnabled = MaintenancePermission.AddPrivilege == true;

            if (BillPayment != null)
            {
                bool excludedStatusExist = false;
                if (BillPayment.BillPaymentStatus != null)
                {
                    // Here the flag is true when the status code is "003"; a null status counts as
                    // not "003".
                    excludedStatusExist = BillPayment.BillPaymentStatus.Code == "003";
                }

                if (_mode == FileMode.ViewMode)
                {
                    editButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true && !excludedStatusExist;
                    saveButton.IsEnabled = false;
                    deleteButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                    // Post is offered only in view mode, with the post permission and a status
                    // other than "003".
                    if(_billPaymentPermissions.BillPaymentPostBillPayment.AccessPrivilege == true && !excludedStatusExist)
                    {
                        postButton.IsEnabled = true;
                    }
                    else
                    {
                        postButton.IsEnabled = false;
                    }
                    viewCheckButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;

                    printButton.IsEnabled = false;

                    selectAllButton.IsEnabled = false;
                    deselectAllButton.IsEnabled = false;
                    discountButton.IsEnabled = false;
                    creditButton.IsEnabled = false;
                }
                else
                {
                    editButton.IsEnabled = false;
                    // In edit mode, Save is enabled only after a change has set IsEdit.
                    if (IsEdit) saveButton.IsEnabled = true;
                    else saveButton.IsEnabled = false;
                    deleteButton.IsEnabled = MaintenancePermission.DeletePrivilege == true;
                    resetButton.IsEnabled = true;

                    postButton.IsEnabled = false;
                    viewCheckButton.IsEnabled = false;
                    
                    // Select all and deselect all need modify privilege, a status other than
                    // "003", and at least one apply line. LoadBillPaymentAppliesDataGridData
                    // leaves the list non-null, so Count is safe after a load.
                    selectAllButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true 
                        && !excludedStatusExist && BillPayment.BillPaymentApplyList.Count > 0;
                    deselectAllButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true 
                        && !excludedStatusExist && BillPayment.BillPaymentApplyList.Count > 0;
                    // Discount and credit work on a single line, so they also need a row selected
                    // in the grid.
                    discountButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true 
                        && !excludedStatusExist && billPaymentAppliesDataGrid.SelectedItem != null;
                    creditButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true 
                        && !excludedStatusExist && billPaymentAppliesDataGrid.SelectedItem != null;
                }
                // Runs after both mode branches, so printing is enabled whenever a payment is
                // loaded.
                printButton.IsEnabled = true;
            }
            else
            {
                editButton.IsEnabled = false;
                saveButton.IsEnabled = false;
                deleteButton.IsEnabled = false;
                resetButton.IsEnabled = false;

                postButton.IsEnabled = false;
                viewCheckButton.IsEnabled = false;

                printButton.IsEnabled = false;

                selectAllButton.IsEnabled = false;
                deselectAllButton.IsEnabled = false;
                discountButton.IsEnabled = false;
                creditButton.IsEnabled = false;
            }
        }

        #endregion

        #region Control Data

        /// <summary>
        /// Load Controls Data For CreateNew.
        /// </summary>
        protected override void LoadControlsDataForCreateNew()
        {
            // A new payment has no original status to compare against, so SaveData writes no
            // status-change log for it.
            _originalStatus = null;
            _activityLogs = new List<ActivityLog>();
        }

        /// <summary>
        /// Setup Controls For CreateNew.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            // Loads the apply grid for the fresh payment before the base finishes the create-new
            // setup.
            LoadBillPaymentAppliesDataGridData();

            base.SetupControlsForCreateNew();
        }

        #endregion

        #region Save

        /// <summary>
        /// Correct Save Data.
        /// </summary>
        protected override void CorrectSaveData()
        {
            // New payments are skipped. For a stored payment, every line without a BillPayment
            // reference (such as candidates added from supplier aging) is pointed at the payment
            // as fetched again with FindById.
            if (BillPayment.IsNew)
            {
                return;
            }
            var existBillPayment = _billPaymentManager.FindById(BillPayment.Id);

            int i = BillPayment.BillPaymentApplyList.Count;
            for (int j = 0; j < i; j++)
            {
                BillPaymentApply billPaymentApply = BillPayment.BillPaymentApplyList[j];
                if (billPaymentApply.BillPayment == null)
                {
                    billPaymentApply.BillPayment = existBillPayment;
                }
                
            }
        }

        /// <summary>
        /// Save Data.
        /// </summary>
        protected override bool SaveData()
        {
            if (BillPayment != null)
            {
                // Captured before saving, so the creation log below depends on whether the payment
                // was new before this save.
                bool logNew = BillPayment.IsNew;

                #region Activity Logs

                // A status-change log holding the new and old descriptions is added when the code
                // differs from the one recorded at open. Nothing is logged when _originalStatus is
                // null.
                if (_originalStatus != null && _originalStatus.Code != BillPayment.BillPaymentStatus.Code)
                {
                    _activityLogs.Add(LogActivity.CreatedBasicLog("116", BillPayment.BillPaymentStatus.Description, _originalStatus.Description, string.Empty));
                }

                #endregion

                IsProcessing = true;

                // Walks from the end, so indices still to be visited stay valid if
                // DeleteBillPaymentApply removes the line. For example, with three lines, i takes
                // 2, 1 and 0.
                var i = BillPayment.BillPaymentApplyList.Count;
                while ((i = i - 1) >= 0)
                {
                    BillPaymentApply billPaymentApply = BillPayment.BillPaymentApplyList[i];
                    if (!billPaymentApply.Selected)
                    {
                        BillPayment.DeleteBillPaymentApply(billPaymentApply);
                    }
                }

                // On failure the exception text is shown, IsProcessing is cleared and false is
                // returned. Unselected lines already removed above are not put back, and no logs
                // are written.
                try
                {
                    AccountingParameter.SaveBillPayment(BillPayment, UserContext.CurrentDivision);
                }
                catch (Exception e)
                {
                    ClientUIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("BillPaymentMaintenance", "UnableSaveBillPaymentErrorDialogMessage", new[] { e.ToString() }));
                    IsProcessing = false;
                    return false;
                }

                #region Log new bill payment

                // Added after the save, so the log carries the payment's Id as it stands after
                // saving.
                if (logNew)
                {
                    _activityLogs.Add(LogActivity.CreatedBasicLog("114", BillPayment.Id.ToString(), string.Empty, string.Empty));
                }

                #endregion

                #region Save Activity Logs

                // Pending logs are written only when there are any. CreateLineActivityLogs reports
                // its own errors, so SaveData still returns true if log saving fails.
                if (_activityLogs.Count > 0)
                {
                    CreateLineActivityLogs(_activityLogs, null);
                }

                #endregion

                // Clearing IsEdit disables Save in edit mode until another change sets it again.
                IsEdit = false;

                IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Create Line Activity Logs.
        /// </summary>
        private void CreateLineActivityLogs(List<ActivityLog> logs, BillPaymentApply billPaymentApply)
        {
            // Each log is tied to the current payment's Id and, when a line is given, to that
            // line's Id. Both callers here pass null for the line.
            for (var i = 0; i < logs.Count; i++)
            {
                logs[i].BillPaymentFK = BillPayment.Id;

                if (billPaymentApply != null)
                {
                    logs[i].BillPaymentApplyFK = billPaymentApply.Id;
                }
            }
            // A failure to save the logs only shows a message; the exception is not rethrown, so
            // the caller's result is unchanged.
            try
            {
                LogActivity.SaveActivityLogs(logs);
            }
            catch (Exception e)
            {
                ClientUIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveActivityLogsErrorDialogMessage", new[] { e.ToString() }));
            }
        }

        #endregion

        #region Delete

        /// <summary>
        /// Delete.
        /// </summary>
        protected override void Delete()
        {
            //Confirm Delete
            if (ConfirmDelete())
            {
                // The payment's position in the main list is recorded before deletion, while it
                // can still be found there.
                MainListControlDeletedItemIndex = GetMainListControlItemIndexOf(WorkingData);

                //Validate
                if (ValidateDeleteData())
                {
                    if (DeleteData())
                    {
                        EndDeleteData();
                    }

                    // If the base left a payment in WorkingData after the delete, that payment is
                    // opened. Otherwise the screen is reset to an empty state, with IsNew and
                    // IsEdit both false and the controls and buttons disabled by the null payment.
                    if (WorkingData != null)
                    {
                        OpenExist(WorkingData);
                    }
                    else
                    {
                        LoadControlsDataForCreateNew();
                        LoadData();
                        SetupControlsForCreateNew();
                        IsNew = false;
                        IsEdit = false;
                        SetControlsStatus();
                        SetMainButtonsStatus();
                    }
                }
            }
        }

        /// <summary>
        /// Confirm Delete.
        /// </summary>
        protected override bool ConfirmDelete()
        {
            // The delete proceeds only if the user confirms the message box.
            return ClientUIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("BillPaymentMaintenance", "DeleteBillPaymentConfirmationDialogMessage"));
        }

        /// <summary>
        /// Delete Data.
        /// </summary>
        protected override bool DeleteData()
        {
            // The delete log is queued before the delete runs. If the delete fails, false is
            // returned and the entry stays in _activityLogs unwritten.
            _activityLogs.Add(LogActivity.CreatedBasicLog("115", string.Empty, string.Empty, string.Empty));
            if (BillPayment != null)
            {
                try
                {
                    AccountingParameter.DeleteBillPayment(BillPayment);
                }
                catch (Exception e)
                {
                    ClientUIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("BillPaymentMaintenance", "UnableDeleteBillPaymentErrorDialogMessage", new[] { e.ToString() }));
                    IsProcessing = false;
                    return false;
                }
                // IsEdit is cleared after a successful delete so no unsaved-change state remains.
                IsEdit = false;
                IsProcessing = false;
            }

            #region Save Activity Logs

            if (_activityLogs.Count > 0)
            {
                CreateLineActivityLogs(_activityLogs, null);
            }

            #endregion

            return true;
        }
        #endregion

        #region EditButton

        private void EditButton_Click(object sender, RoutedEventArgs e)
        {
            Edit();
        }

        /// <summary>
        /// Edit.
        /// </summary>
        private void Edit()
        {
            // Editing needs a lock of type "009" on this payment's Id. With no lock, one is taken.
            // A lock held by the current user is reused. Another user's lock can be removed and
            // retaken only with the unlock permission and the user's confirmation; otherwise the
            // method stops after an information message.
            if (BillPayment == null)
            {
                return;
            }

            //Check Locked File
            LockedFile = LockFile.FindLockedFile("009", BillPayment.Id);
            if (LockedFile == null)
            {
                //if no one has locked, proceed it
                LockedFile = LockFile.LockAFile("009", UserContext, BillPayment.Id);
            }
            else
            {
                //If the locked is not created by current user, not allow to edit
                if (LockedFile.User.Id != UserContext.CurrentUser.Id)
                {
                    string message = LorraniaGUILanguage.GetGUIText("Common", "ShowLockedUserPartOneDialogMessage");
                    message += LockedFile.User.FullName;
                    if (_billPaymentPermissions.BillPaymentUnlockBillPayment.AccessPrivilege == true)
                    {
                        message += LorraniaGUILanguage.GetGUIText("Common", "ShowLockedUserPartFourDialogMessage");
                        bool result = ClientUIManager.ShowConfirmationMessageBox(message);
                        if (result)
                        {
                            LockFile.DeleteALockedFile(LockedFile);
                            LockedFile = LockFile.LockAFile("009", UserContext, BillPayment.Id);
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        message += LorraniaGUILanguage.GetGUIText("Common", "ShowLockedUserPartThreeDialogMessage");
                        ClientUIManager.ShowInformationMessageBox(message);
                        return;
                    }
                }
            }

            // Switching to EditMode before the grid rebuild makes the Select and PaymentAmount
            // columns editable.
            _mode = FileMode.EditMode;

            IsProcessing = true;
            // The selected row's index is saved, the selection is cleared while the columns are
            // rebuilt, and then it is restored, all under IsProcessing so no handler reacts. With
            // no selected row, the index is -1 and nothing is reselected.
            var billPaymentApply = billPaymentAppliesDataGrid.SelectedItem as BillPaymentApply;
            var index = billPaymentAppliesDataGrid.Items.IndexOf(billPaymentApply);

            billPaymentAppliesDataGrid.SelectedIndex = -1;
            SetupBillPaymentAppliesDataGrid();
            billPaymentAppliesDataGrid.SelectedIndex = index;
            IsProcessing = false;

            // The controls and buttons are refreshed for the new mode.
            SetControlsStatus();
            SetMainButtonsStatus();
            
        }

        #endregion

        #region Data

        /// <summary>
        /// Get Data. (can't edit)
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            // The payment is fetched again by Id. The result is null when existData is not a
            // BillPayment, the manager is not yet set, or FindById finds nothing.
            BusinessEntityBase data = null;
            var billPayment = existData as BillPayment;
            if (billPayment != null && _billPaymentManager != null)
            {
                var result = _billPaymentManager.FindById(billPayment.Id);
                data = result;
            }

            return data;
        }

        /// <summary>
        /// Load Controls Data for Open Exist.
        /// </summary>
        protected override void LoadControlsDataForOpenExist()
        {
            // Every open starts in view mode; the user must press Edit, which takes the lock,
            // before changing anything.
            _mode = FileMode.ViewMode;

            if (BillPayment != null && BillPayment.BillPaymentStatus != null)
            {
                // The status at open time is looked up in the cache by code, so SaveData can log a
                // status change such as the one made by Post.
                _originalStatus = Services.Cache.CachedData.BillPaymentStatusList.Where(
                            billPaymentStatus1 => billPaymentStatus1.Code == BillPayment.BillPaymentStatus.Code).
                            FirstOrDefault();
            }

            _activityLogs = new List<ActivityLog>();
        }

        /// <summary>
        /// Setup Controls for Open Exist.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            // After the grid loads, the first row is selected under IsProcessing, so Discount and
            // Credit have a target and no handler fires. Totals are then recalculated.
            LoadBillPaymentAppliesDataGridData();
            IsProcessing = true;
            billPaymentAppliesDataGrid.SelectedIndex = -1;
            if (billPaymentAppliesDataGrid.Items.Count > 0) billPaymentAppliesDataGrid.SelectedIndex = 0;
            IsProcessing = false;

            RecalculateBillPayment();

            base.SetupControlsForOpenExist();
        }

        /// <summary>
        /// Recalculates the bill payment.
        /// </summary>
        private void RecalculateBillPayment()
        {
            // Sums the discount, credit and payment amounts of selected lines whose Void is not
            // true, counting null amounts as 0. For example, selected lines paying 100 and 50 (the
            // second with a discount of 5) plus an unselected 30 give 150 applied and 5 discount.
            if (BillPayment == null)
            {
                return;
            }
            IsProcessing = true;
            decimal totalDiscountAmount = 0;
            decimal totalCreditAmount = 0;
            decimal totalPaymentAmount = 0;

            var i = BillPayment.BillPaymentApplyList.Count;
            for (int j = 0; j < i; j++)
            {
                BillPaymentApply billPaymentApply = BillPayment.BillPaymentApplyList[j];
                if (!billPaymentApply.Selected) continue;

                var isVoid = billPaymentApply.Void;
                // Only an explicit true skips the line; a null Void is counted.
                if (isVoid == true) continue;
                
                if (billPaymentApply.DiscountAmount != null)
                    totalDiscountAmount += billPaymentApply.DiscountAmount.Value;

                if (billPaymentApply.CreditAmount != null)
                    totalCreditAmount += billPaymentApply.CreditAmount.Value;

                if (billPaymentApply.PaymentAmount != null)
                    totalPaymentAmount += billPaymentApply.PaymentAmount.Value;
            }

            // Only the three total boxes are updated; the payment's own amount fields are not set
            // here.
            discountAmountAppliedTextBox.Value = totalDiscountAmount;
            creditAmountAppliedTextBox.Value = totalCreditAmount;
            amountAppliedTextBox.Value = totalPaymentAmount;

            IsProcessing = false;
        }

        #endregion

        #endregion

        #endregion

        #endregion

        #region BillPaymentCreatedList

        #region controls

        #region Clicked Method

        #region PostButton

        private void PostButton_Click(object sender, RoutedEventArgs e)
        {
            Post();
        }

        /// <summary>
        /// Posting needs confirmation and then a valid payment method and pay-from account. A
        /// missing post date becomes today, the status becomes the cached code "003", and a post
        /// log is queued before Save.
        /// </summary>
        private void Post()
        {
            if (BillPayment == null)
            {
                return;
            }

            if (ConfirmPost() && ValidatePostData())
            {
                if (BillPayment.PostDate == null)
                {
                    BillPayment.PostDate = DateTime.Today;
                }

                BillPayment.BillPaymentStatus =
                    Services.Cache.CachedData.BillPaymentStatusList.Where(
                        billPaymentStatus1 => billPaymentStatus1.Code == "003").
                        FirstOrDefault();
                // IsChanged marks the payment as modified so the save includes the new status and
                // date.
                BillPayment.IsChanged = true;

                _activityLogs.Add(LogActivity.CreatedBasicLog("119", string.Empty, string.Empty, string.Empty));
                
                // After this save, status "003" makes SetControlsStatus disable editing, removes
                // the Select column, and stops Post and Edit from being offered.
                Save();
            }
        }

        /// <summary>
        /// Confirm Post.
        /// </summary>
        private bool ConfirmPost()
        {
            return ClientUIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("BillPaymentMaintenance", "PostBillPaymentConfirmationDialogMessage"));
        }

        /// <summary>
        /// Validates the post data.
        /// </summary>
        /// <returns></returns>
        private bool ValidatePostData()
        {
            // Both checks read the payment itself, not the combos, so values are validated as they
            // will be saved.
            var paymentMethod = BillPayment.PaymentMethod;
            if (paymentMethod == null)
            {
                ClientUIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("BillPaymentMaintenance", "InvalidPaymentMethodValidationDialogMessage"));
                return false;
            }
            if (BillPayment.PayFromAccount == null)
            {
                ClientUIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("BillPaymentMaintenance", "InvalidPayFromAccountValidationDialogMessage"));
                return false;
            }
            return true;
        }
        #endregion

        #region ViewCheckButton

        private void ViewCheckButton_Click(object sender, RoutedEventArgs e)
        {
            ViewCheck();
        }

        private void ViewCheck()
        {
            // The current mode is passed along with the payment, so the dialog is told whether the
            // screen is in view or edit mode.
            UIManager.UIManager.ShowBillPaymentViewCheckDialog(BillPayment, _mode);
        }

        #endregion

        #endregion

        #region Changed Method

        #region BillPaymentAppliesByParameter

        #region RadioButton

        private void ShowByRadio_Checked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            // Reloads the apply lines so the aging query follows the radio choice and the due
            // date. The reload happens only when the user changes a radio button, because the
            // handler returns while IsProcessing is true.
            LoadBillPaymentAppliesDataGridData();
        }

        #endregion

        #region DataGrid
        #region BillPaymentAppliesDataGrid

        /// <summary>
        /// Edits in the Payment and Select columns are kept consistent, then the totals are
        /// recalculated and the edit status is raised. The handler acts on the grid's selected row,
        /// so it does nothing when no row is selected.
        /// </summary>
        private void BillPaymentAppliesDataGrid_CellValueChanged(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            var selectedItem = billPaymentAppliesDataGrid.SelectedItem as BillPaymentApply;
            if (selectedItem == null)
            {
                return;
            }
            IsProcessing = true;
            var column = e.OriginalSource as LorraniaDataGridBoundColumn;
            if (column != null)
            {
                var header = column.Header as LorraniaDataGridColumnHeader;
                if (header != null)
                {
                    #region PaymentAmountColumn changed

                    // Columns are identified by their localized header text, the same text
                    // SetupBillPaymentAppliesDataGrid gave them.
                    if (header.Content.ToString() == LorraniaGUILanguage.GetGUIText("Common", "PaymentAmountShort"))
                    {
                        decimal payment = 0;
                        if (selectedItem.PaymentAmount != null)
                        {
                            payment = selectedItem.PaymentAmount.Value;
                        }
                        // A negative payment is reset to 0 on the line. Any positive amount then
                        // selects the line, and zero deselects it, so a selected line carries a
                        // payment.
                        if (payment < 0)
                        {
                            payment = 0;
                            selectedItem.PaymentAmount = payment;
                        }

                        if (payment > 0)
                        {
                            if (!selectedItem.Selected)
                            {
                                selectedItem.Selected = true;
                            }
                        }
                        else
                        {
                            if (selectedItem.Selected)
                            {
                                selectedItem.Selected = false;
                            }
                        }
                        selectedItem.IsChanged = true;
                    }
                    #endregion

                    #region SelectedColumn changed

                    else if (header.Content.ToString() == LorraniaGUILanguage.GetGUIText("Common", "Select"))
                    {
                        // Selecting a line sets its payment to AmountDue minus discount minus
                        // credit, with null amounts counted as 0. For example, 1000 due with 20
                        // discount and 30 credit pays 950. A negative result pays 0 and undoes the
                        // selection. Deselecting sets the payment to 0.
                        if (selectedItem.Selected)
                        {
                            var amountDue = selectedItem.AmountDue;
                            decimal discountAmount = 0;
                            if (selectedItem.DiscountAmount != null) discountAmount = selectedItem.DiscountAmount.Value;
                            decimal creditAmount = 0;
                            if (selectedItem.CreditAmount != null) creditAmount = selectedItem.CreditAmount.Value;

                            var payment = amountDue - discountAmount - creditAmount;
                            if (payment < 0)
                            {
                                payment = 0;
                                selectedItem.Selected = false;
                            }
                            selectedItem.PaymentAmount = payment;
                        }
                        else
                        {
                            selectedItem.PaymentAmount = 0;
                        }
                        selectedItem.IsChanged = true;
                    }

                    #endregion
                }
            }
            // Totals are recalculated before IsProcessing is cleared, and ChangeEditStatus runs
            // last, even when the edited column was neither of the two.
            RecalculateBillPayment();
            IsProcessing = false;
            ChangeEditStatus();
        }
        #endregion
        #endregion

        #region Button

        private void SelectAllButton_Click(object sender, RoutedEventArgs e)
        {
            SelectAll();
        }

        /// <summary>
        /// Every line gets the same payment as a manual select: AmountDue minus discount minus
        /// credit. Lines where that is negative pay 0 and stay unselected. Void lines are included
        /// here, though RecalculateBillPayment leaves them out of the totals.
        /// </summary>
        private void SelectAll()
        {
            IsProcessing = true;

            var i = BillPayment.BillPaymentApplyList.Count;
            for (int j = 0; j < i; j++)
            {
                var billPaymentApply = BillPayment.BillPaymentApplyList[j];

                var amountDue = billPaymentApply.AmountDue;
                decimal discountAmount = 0;
                if (billPaymentApply.DiscountAmount != null) discountAmount = billPaymentApply.DiscountAmount.Value;
                decimal creditAmount = 0;
                if (billPaymentApply.CreditAmount != null) creditAmount = billPaymentApply.CreditAmount.Value;

                var payment = amountDue - discountAmount - creditAmount;
                if (payment < 0)
                {
                    payment = 0;
                    billPaymentApply.Selected = false;
                }
                else
                {
                    billPaymentApply.Selected = true;
                }
                billPaymentApply.PaymentAmount = payment;
                billPaymentApply.IsChanged = true;
            }
            RecalculateBillPayment();
            IsProcessing = false;
            ChangeEditStatus();
        }
        
        
        private void DeselectAllButton_Click(object sender, RoutedEventArgs e)
        {
            DeselectAll();
        }

        /// <summary>
        /// Every line is unselected with a payment of 0. SaveData will then delete all lines that
        /// are still unselected.
        /// </summary>
        private void DeselectAll()
        {
            IsProcessing = true;

            var i = BillPayment.BillPaymentApplyList.Count;
            for (int j = 0; j < i; j++)
            {
                var billPaymentApply = BillPayment.BillPaymentApplyList[j];
                billPaymentApply.PaymentAmount = 0;
                billPaymentApply.Selected = false;
                billPaymentApply.IsChanged = true;
            }
            RecalculateBillPayment();
            IsProcessing = false;
            ChangeEditStatus();
        }

        private void DiscountButton_Click(object sender, RoutedEventArgs e)
        {
            Discount();
        }

        /// <summary>
        /// The dialog returns a replacement line, or null when nothing is to change. The
        /// replacement takes the old line's place in the payment, becomes the selected and current
        /// row, and the totals are recalculated.
        /// </summary>
        private void Discount()
        {
            var selectedItem = billPaymentAppliesDataGrid.SelectedItem as BillPaymentApply;
            if (selectedItem == null)
            {
                return;
            }
            var newBillPaymentApply = UIManager.UIManager.ShowBillPaymentApplyDiscountMaintenanceDialog(selectedItem);
            if (newBillPaymentApply != null)
            {
                IsProcessing = true;
                BillPayment.ReplaceBillPaymentApply(selectedItem, newBillPaymentApply);
                billPaymentAppliesDataGrid.SelectedItem = newBillPaymentApply;
                billPaymentAppliesDataGrid.CurrentItem = billPaymentAppliesDataGrid.SelectedItem;
                RecalculateBillPayment();
                IsProcessing = false;
                ChangeEditStatus();
            }
        }

        private void CreditButton_Click(object sender, RoutedEventArgs e)
        {
            Credit();
        }

        /// <summary>
        /// Same flow as Discount, using the credit dialog. The grid's selected line is replaced by
        /// the returned line only when the dialog returns one.
        /// </summary>
        public void Credit()
        {
            var selectedItem = billPaymentAppliesDataGrid.SelectedItem as BillPaymentApply;
            if (selectedItem == null)
            {
                return;
            }
            var newBillPaymentApply = UIManager.UIManager.ShowBillPaymentApplyCreditMaintenanceDialog(selectedItem);
            if (newBillPaymentApply != null)
            {
                IsProcessing = true;
                BillPayment.ReplaceBillPaymentApply(selectedItem, newBillPaymentApply);
                billPaymentAppliesDataGrid.SelectedItem = newBillPaymentApply;
                billPaymentAppliesDataGrid.CurrentItem = billPaymentAppliesDataGrid.SelectedItem;
                RecalculateBillPayment();
                IsProcessing = false;
                ChangeEditStatus();
            }
        }

        #endregion

        #region ComboBox
        private void PaymentMethodComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            // Changing the payment method reloads the account list, which is filtered by the new
            // method's code.
            LoadPayFromAccountComboBoxData();
        }

        private void PayFromAccountComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            // A chosen account is copied to every line's ExpenseGeneralLedgerAccount, and each
            // line is marked changed. A null selection changes no line, but ChangeEditStatus still
            // runs.
            var generalLedgerAccount = payFromAccountComboBox.SelectedItem as GeneralLedgerAccount;
            if (generalLedgerAccount != null)
            {
                int i = BillPayment.BillPaymentApplyList.Count;
                for (int j = 0; j < i; j++)
                {
                    BillPaymentApply billPaymentApply = BillPayment.BillPaymentApplyList[j];
                    billPaymentApply.ExpenseGeneralLedgerAccount = generalLedgerAccount;
                    billPaymentApply.IsChanged = true;
                }              
            }

            ChangeEditStatus();
        }

        #endregion
        #endregion
    }
    #endregion

    #endregion
    #endregion

    #endregion
}
