using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Persistence.AccountingParameters;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Accounting.Service;
using Lorrania.Services.Cache;
using Lorrania.Client.Log;
using Lorrania.Client.Security;
using Lorrania.Client.Setup;
using Lorrania.Client.Dictionary;
using Lorrania.Accounting.Util;
using CustomerPaymentSearchByEnum = Lorrania.BusinessObjects.Enums.AccountingDictionary.CustomerPaymentSearchByEnum;
using CustomerPaymentSearchDateByEnum = Lorrania.BusinessObjects.Enums.AccountingDictionary.CustomerPaymentSearchDateByEnum;

namespace Lorrania.Accounting
{
    /// <summary>
    /// Interaction logic for CustomerPaymentMaintenance.xaml
    /// </summary>
    public partial class CustomerPaymentMaintenance : LorraniaMaintenanceWindowUserControl
    {
        #region Private Fields
        /// <summary>
        /// Manager services fetched from ManagerFactory in Initialize; LoadMainListControlData and
        /// GetData skip their work while the payment manager is still null.
        /// </summary>
        private ICustomerPaymentManager _customerPaymentManager;
        private ICustomerPaymentApplyManager _customerPaymentApplyManager;
        private ICustomerAgingManager _customerAgingManager;

        /// <summary>
        /// Status the payment had when it was opened, looked up again by code in the cached status
        /// list. SaveData compares it with the current status to log a change; it is null for a new
        /// payment, so no change log is written then.
        /// </summary>
        private CustomerPaymentStatus _originalStatus;

        /// <summary>
        /// Activity logs queued during a session: reset to an empty list on create-new and on open,
        /// appended by Post, SaveData and DeleteData, and written out by CreateLineActivityLogs.
        /// </summary>
        private List<ActivityLog> _activityLogs;

        /// <summary>
        /// Search criteria shared by the search controls and LoadMainListControlData; while it is
        /// null the main list stays empty.
        /// </summary>
        private CustomerPaymentSearchCriteria _criteria;
        /// <summary>
        /// View after a payment is opened and Edit after Edit has locked it; it decides whether the
        /// Select and payment amount grid columns are editable and which controls and buttons are
        /// enabled.
        /// </summary>
        private FileMode _mode;

        /// <summary>
        /// Unlock and post permissions loaded in LoadSecurityPermissions; Edit reads the unlock
        /// permission and SetMainButtonsStatus reads the post permission.
        /// </summary>
        private CustomerPaymentPermissions _customerPaymentPermissions;
        #endregion

        #region Properties
        /// <summary>
        /// Typed view of the base WorkingData; it returns null when nothing is loaded or the
        /// working data is not a CustomerPayment.
        /// </summary>
        private CustomerPayment CustomerPayment
        {
            get { return this.WorkingData as CustomerPayment; }
            set { this.WorkingData = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// The given payment is stored as EditData, and Initialize later treats a non-null EditData
        /// as a payment supplied by the caller.
        /// </summary>
        public CustomerPaymentMaintenance(CustomerPayment customerPayment)
        {
            EditData = customerPayment;

            InitializeComponent();
        }
        #endregion

        #region LorraniaMaintenanceWindowUserControl Members
        public override void Initialize()
        {
            // The payment manager is used by search, GetData and CorrectSaveData; the apply and
            // aging managers are used only by GetData and CreateActionList.
            _customerPaymentManager = ManagerFactory.GetInstance().GetManager<ICustomerPaymentManager>();
            _customerPaymentApplyManager = ManagerFactory.GetInstance().GetManager<ICustomerPaymentApplyManager>();
            _customerAgingManager = ManagerFactory.GetInstance().GetManager<ICustomerAgingManager>();

            // The module code 1601 is the same code used for the extra permissions read in
            // LoadSecurityPermissions.
            this.MaintenanceModuleCode = "1601";
            this.MaintenanceModulePermissionCode = "1601001";

            this.MainListControl = mainListView;

            //Provide edit data from outside calling.
            Initialize(this.EditData != null);
        }

        /// <summary>
        /// Returns one action per manager, each asking that manager to compile the named query
        /// functions: FindById on the payment manager, FindById and FindByCustomerPaymentId on the
        /// apply manager, and FindDueByCustomerId on the aging manager.
        /// </summary>
        protected override List<Action> CreateActionList()
        {
            return new List<Action>
            {
                new Action(() => _customerPaymentManager.CompileFunction("FindById")),
                new Action(() =>
                                {
                                    _customerPaymentApplyManager.CompileFunction("FindById");
                                    _customerPaymentApplyManager.CompileFunction("FindByCustomerPaymentId");
                                }),
                new Action(() => _customerAgingManager.CompileFunction("FindDueByCustomerId"))
            };
        }

        /// <summary>
        /// Reads the two extra permissions (codes 1601002 and 1601003) for the current user and
        /// division before the base loads its own permissions.
        /// </summary>
        protected override void LoadSecurityPermissions()
        {
            _customerPaymentPermissions = new CustomerPaymentPermissions();
            _customerPaymentPermissions.CustomerPaymentUnlockCustomerPayment = Client.Security.Security.GetPermission(this.UserContext.CurrentUser, this.UserContext.CurrentDivision, "1601", "1601002");
            _customerPaymentPermissions.CustomerPaymentPostCustomerPayment = Client.Security.Security.GetPermission(this.UserContext.CurrentUser, this.UserContext.CurrentDivision, "1601", "1601003");

            base.LoadSecurityPermissions();
        }

        /// <summary>
        /// The fixed search-by options are loaded before the base loads its own control data.
        /// </summary>
        protected override void LoadControlsData()
        {
            LoadSearchByComboBoxData();

            base.LoadControlsData();
        }
        #endregion

        /// <summary>
        /// Binds the search-by combo to the dictionary, showing each entry's Value and selecting by
        /// its Key, so SelectedValue yields the key that SearchByComboBox_SelectionChanged,
        /// CorrectSearchData and CreateNew cast to CustomerPaymentSearchByEnum.
        /// </summary>
        private void LoadSearchByComboBoxData()
        {
            this.IsProcessing = true;

            searchByComboBox.ItemsSource = CustomerPaymentDictionary.CustomerPaymentSearchBy;
            searchByComboBox.DisplayMemberPath = "Value";
            searchByComboBox.SelectedValuePath = "Key";

            this.IsProcessing = false;
        }

        #region LorraniaUserControl Members
        /// <summary>
        /// Fills the main list with the payments FindByCriteria returns for _criteria, wrapped in a
        /// new ObservableCollection. With no criteria, no manager or a null result the list stays
        /// empty.
        /// </summary>
        protected override void LoadMainListControlData()
        {
            this.IsProcessing = true;

            // The list is emptied first, so a skipped or empty search never leaves an older result
            // on screen.
            mainListView.ItemsSource = null;

            if (_criteria != null)
            {
                if(_customerPaymentManager != null)
                {
                    List<CustomerPayment> customerPaymentList = _customerPaymentManager.FindByCriteria(_criteria);

                    if (customerPaymentList != null)
                    {
                        mainListView.ItemsSource = new ObservableCollection<CustomerPayment>(customerPaymentList);
                    }
                }
            }

            this.IsProcessing = false;

            base.LoadMainListControlData();
        }

        /// <summary>
        /// Builds a fresh GridView with six read-only columns in this order: payment number,
        /// customer name, reference number, create date, amount and status description. Each column
        /// binds to a property path on CustomerPayment and takes its header text from the Common
        /// language section.
        /// </summary>
        protected override void SetupMainListControl()
        {
            GridView mainListViewGridView = new GridView();
            mainListViewGridView.AllowsColumnReorder = true;
            mainListViewGridView.Columns.Clear();

            int gridColumnIndex = 0;

            GridViewColumn gridColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "CustomerPaymentNumber"), TextAlignment.Center, "CustomerPaymentNumber", TextAlignment.Left);
            mainListViewGridView.Columns.Insert(gridColumnIndex, gridColumn);
            gridColumnIndex++;

            gridColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Customer"), TextAlignment.Center, "Party.Name", TextAlignment.Left);
            mainListViewGridView.Columns.Insert(gridColumnIndex, gridColumn);
            gridColumnIndex++;

            gridColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "ReferenceNumber"), TextAlignment.Center, "ReferenceNumber", TextAlignment.Left);
            mainListViewGridView.Columns.Insert(gridColumnIndex, gridColumn);
            gridColumnIndex++;

            gridColumn = Setup.AddListViewDateColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "CreateDate"), TextAlignment.Center, "CreateDate", TextAlignment.Right);
            mainListViewGridView.Columns.Insert(gridColumnIndex, gridColumn);
            gridColumnIndex++;

            gridColumn = Setup.AddListViewStandardCurrencyColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Amount"), TextAlignment.Center, "Amount", TextAlignment.Right);
            mainListViewGridView.Columns.Insert(gridColumnIndex, gridColumn);
            gridColumnIndex++;

            gridColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Status"), TextAlignment.Center, "CustomerPaymentStatus.Description", TextAlignment.Left);
            mainListViewGridView.Columns.Insert(gridColumnIndex, gridColumn);
            gridColumnIndex++;

            mainListView.View = mainListViewGridView;
        }
        #endregion

        #region LorraniaWindowUserControl Members
        /// <summary>
        /// Resets the search panel to its defaults and refreshes the apply grid for whatever
        /// payment is loaded, which may be none.
        /// </summary>
        protected override void SetupControls()
        {
            SetupSearchControls();

            LoadCustomerPaymentAppliesDataGridData();
        }

        /// <summary>
        /// Builds a new _criteria with defaults: the cached status with code 002, the cached type
        /// with code 001, customer-name search when the search-by combo has items, and create-date
        /// filtering. The controls are then set from it while IsProcessing is still raised, so
        /// their change handlers don't write back into the criteria.
        /// </summary>
        protected override void SetupSearchControls()
        {
            this.IsProcessing = true;

            _criteria = new CustomerPaymentSearchCriteria();
            // FirstOrDefault leaves the status or the type null when no cached entry has that
            // code.
            _criteria.CustomerPaymentStatus = CachedData.CustomerPaymentStatusList.Where(customerPaymentStatus1 => customerPaymentStatus1.Code == "002").FirstOrDefault();
            _criteria.CustomerPaymentType = CachedData.CustomerPaymentTypeList.Where(customerPaymentType1 => customerPaymentType1.Code == "001").FirstOrDefault();
            // SearchBy is only forced to CustomerName when the combo has options to show it.
            if (searchByComboBox.Items.Count > 0)
            {
                _criteria.SearchBy = CustomerPaymentSearchByEnum.CustomerName;
            }
            _criteria.DateBy = CustomerPaymentSearchDateByEnum.CreateDate;

            searchCustomerPaymentStatusComboBox.SelectedItem = _criteria.CustomerPaymentStatus;
            searchByComboBox.SelectedValue = _criteria.SearchBy;
            searchValueComboBox.SelectedItem = null;

            // The customer list is loaded only for name search; any other mode disables the value
            // combo.
            if (_criteria.SearchBy == CustomerPaymentSearchByEnum.CustomerName)
            {
                searchValueComboBox.IsEnabled = true;

                LoadCustomerComboBoxData();
            }
            else
            {
                searchValueComboBox.IsEnabled = false;
            }

            searchCreateDateRadioButton.IsChecked = _criteria.DateBy == CustomerPaymentSearchDateByEnum.CreateDate;

            this.IsProcessing = false;
        }

        /// <summary>
        /// Fills the search value combo with the current division's parties through the customer
        /// loader, sorted ascending and shown by Name.
        /// </summary>
        private void LoadCustomerComboBoxData()
        {
            this.IsProcessing = true;

            GenericUtil<Party>.LoadCustomerComboBoxCachedData(CachedData.PartyFromCurrentDivisionList, searchValueComboBox);

            searchValueComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));

            searchValueComboBox.DisplayMemberPath = "Name";

            this.IsProcessing = false;
        }

        /// <summary>
        /// Points the apply grid at the loaded payment's CustomerPaymentApplyList, or at nothing
        /// when no payment is loaded, then rebuilds its columns, whose editability depends on the
        /// current _mode and status.
        /// </summary>
        private void LoadCustomerPaymentAppliesDataGridData()
        {
            this.IsProcessing = true;

            customerPaymentAppliesDataGrid.ItemsSource = null;

            if (this.CustomerPayment != null)
            {
                // The grid shows the payment's own list, so row edits change the same apply lines
                // that SaveData and RecalculateCustomerPayment read.
                customerPaymentAppliesDataGrid.ItemsSource = this.CustomerPayment.CustomerPaymentApplyList;
            }

            SetupCustomerPaymentAppliesDataGrid();

            this.IsProcessing = false;
        }

        /// <summary>
        /// Rebuilds the apply grid's eight columns. Only the Select check box and the payment
        /// amount column become editable (Mandatory), and only when _mode is Edit and the payment's
        /// status code is known and is not 003, the code Post assigns; otherwise every column is
        /// read-only. A payment opened in View mode therefore shows all columns read-only until
        /// Edit calls this method again.
        /// </summary>
        private void SetupCustomerPaymentAppliesDataGrid()
        {
            Binding binding = null;

            // Columns are cleared first because this method runs again from Edit; otherwise each
            // call would add another full set.
            customerPaymentAppliesDataGrid.Columns.Clear();

            int gridColumnIndex = 0;

            LorraniaDataGridCheckBoxColumn gridCheckBoxColumn = new LorraniaDataGridCheckBoxColumn();
            // CustomerPaymentAppliesDataGrid_CellValueChanged recognises this column by its header
            // text, so the header must stay equal to the Select text.
            gridCheckBoxColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Select"));
            gridCheckBoxColumn.ColumnMode = (_mode == FileMode.Edit && this.CustomerPayment != null && this.CustomerPayment.CustomerPaymentStatus != null && this.CustomerPayment.CustomerPaymentStatus.Code != "003") ? ColumnMode.Mandatory : ColumnMode.ReadOnly;
            gridCheckBoxColumn.Binding = new Binding("Selected");
            gridCheckBoxColumn.Width = DataGridLength.Auto;
            customerPaymentAppliesDataGrid.Columns.Insert(gridColumnIndex, gridCheckBoxColumn);
            gridColumnIndex++;

            LorraniaDataGridDateColumn gridDateColumn = new LorraniaDataGridDateColumn();
            gridDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Date"));
            gridDateColumn.ColumnMode = ColumnMode.ReadOnly; ;
            // Date and invoice number come from the aging record's invoice, and the original
            // amount from the aging gross amount.
            gridDateColumn.Binding = new Binding("CustomerAging.Invoice.CreateDate");
            gridDateColumn.Width = DataGridLength.Auto;
            customerPaymentAppliesDataGrid.Columns.Insert(gridColumnIndex, gridDateColumn);
            gridColumnIndex++;

            LorraniaDataGridTextColumn gridTextColumn = new LorraniaDataGridTextColumn();
            gridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "InvoiceNumberShort"));
            gridTextColumn.ColumnMode = ColumnMode.ReadOnly; ;
            gridTextColumn.Binding = new Binding("CustomerAging.Invoice.InvoiceNumber");
            gridTextColumn.Width = DataGridLength.Auto;
            customerPaymentAppliesDataGrid.Columns.Insert(gridColumnIndex, gridTextColumn);
            gridColumnIndex++;

            LorraniaDataGridStandardCurrencyColumn gridStandardCurrencyColumn = new LorraniaDataGridStandardCurrencyColumn();
            gridStandardCurrencyColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "OriginalAmountShort"));
            gridStandardCurrencyColumn.ColumnMode = ColumnMode.ReadOnly;
            gridStandardCurrencyColumn.Binding = new Binding("CustomerAging.GrossAmount");
            gridStandardCurrencyColumn.Width = DataGridLength.Auto;
            customerPaymentAppliesDataGrid.Columns.Insert(gridColumnIndex, gridStandardCurrencyColumn);
            gridColumnIndex++;

            gridStandardCurrencyColumn = new LorraniaDataGridStandardCurrencyColumn();
            gridStandardCurrencyColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AmountDueShort"));
            gridStandardCurrencyColumn.ColumnMode = ColumnMode.ReadOnly;
            // AmountDue is bound one way, so the grid only displays it and never writes back to
            // the line.
            binding = new Binding("AmountDue");
            binding.Mode = BindingMode.OneWay;
            gridStandardCurrencyColumn.Binding = binding;
            gridStandardCurrencyColumn.Width = DataGridLength.Auto;
            customerPaymentAppliesDataGrid.Columns.Insert(gridColumnIndex, gridStandardCurrencyColumn);
            gridColumnIndex++;

            gridStandardCurrencyColumn = new LorraniaDataGridStandardCurrencyColumn();
            gridStandardCurrencyColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DiscountAmountShort"));
            gridStandardCurrencyColumn.ColumnMode = ColumnMode.ReadOnly; ;
            gridStandardCurrencyColumn.Binding = new Binding("DiscountAmount");
            gridStandardCurrencyColumn.Width = DataGridLength.Auto;
            customerPaymentAppliesDataGrid.Columns.Insert(gridColumnIndex, gridStandardCurrencyColumn);
            gridColumnIndex++;

            gridStandardCurrencyColumn = new LorraniaDataGridStandardCurrencyColumn();
            gridStandardCurrencyColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CreditAmountShort"));
            gridStandardCurrencyColumn.ColumnMode = ColumnMode.ReadOnly; ;
            gridStandardCurrencyColumn.Binding = new Binding("CreditAmount");
            gridStandardCurrencyColumn.Width = DataGridLength.Auto;
            customerPaymentAppliesDataGrid.Columns.Insert(gridColumnIndex, gridStandardCurrencyColumn);
            gridColumnIndex++;

            gridStandardCurrencyColumn = new LorraniaDataGridStandardCurrencyColumn();
            // CustomerPaymentAppliesDataGrid_CellValueChanged also recognises this column by its
            // header text, the PaymentAmountShort entry.
            gridStandardCurrencyColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PaymentAmountShort"));
            gridStandardCurrencyColumn.ColumnMode = (_mode == FileMode.Edit && this.CustomerPayment != null && this.CustomerPayment.CustomerPaymentStatus != null && this.CustomerPayment.CustomerPaymentStatus.Code != "003") ? ColumnMode.Mandatory : ColumnMode.ReadOnly;
            gridStandardCurrencyColumn.Binding = new Binding("PaymentAmount");
            gridStandardCurrencyColumn.Width = DataGridLength.Auto;
            customerPaymentAppliesDataGrid.Columns.Insert(gridColumnIndex, gridStandardCurrencyColumn);
            gridColumnIndex++;

            customerPaymentAppliesDataGrid.LoadUserPreferences();
        }
        
        /// <summary>
        /// Removes the two SelectedItem bindings that SetCachedControlsBinding creates on the
        /// payment method and deposit account combos.
        /// </summary>
        protected override void ClearCachedControlsBinding()
        {
            this.IsProcessing = true;

            BindingOperations.ClearBinding(paymentMethodComboBox, Selector.SelectedItemProperty);
            BindingOperations.ClearBinding(depositToAccountComboBox, Selector.SelectedItemProperty);

            this.IsProcessing = false;
        }

        /// <summary>
        /// Reloads the three combos whose items come from CachedData.
        /// </summary>
        protected override void LoadCachedControlsData()
        {
            LoadSearchCustomerPaymentStatusComboBoxData();
            LoadPaymentMethodComboBoxData();
            LoadDepositToAccountComboBoxData();
        }

        /// <summary>
        /// Fills the search status combo from the cached status list, sorted and shown by
        /// Description; SetCachedControls then selects the criteria's status in it.
        /// </summary>
        private void LoadSearchCustomerPaymentStatusComboBoxData()
        {
            this.IsProcessing = true;

            GenericUtil<CustomerPaymentStatus>.LoadComboBoxCachedData(CachedData.CustomerPaymentStatusList, searchCustomerPaymentStatusComboBox);

            searchCustomerPaymentStatusComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));

            searchCustomerPaymentStatusComboBox.DisplayMemberPath = "Description";

            this.IsProcessing = false;
        }

        private void LoadPaymentMethodComboBoxData()
        {
            this.IsProcessing = true;

            GenericUtil<PaymentMethod>.LoadComboBoxCachedData(CachedData.PaymentMethodList, paymentMethodComboBox);

            paymentMethodComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));

            paymentMethodComboBox.DisplayMemberPath = "Description";

            this.IsProcessing = false;
        }

        /// <summary>
        /// Offers as deposit targets only the current division's general ledger accounts whose
        /// account type code is 001 or 003, then sets up the combo's columns.
        /// </summary>
        private void LoadDepositToAccountComboBoxData()
        {
            this.IsProcessing = true;

            ObservableCollection<GeneralLedgerAccount> accountList = new ObservableCollection<GeneralLedgerAccount>(CachedData.GeneralLedgerAccountFromCurrentDivisionList.Where(generalLedgerAccount1 => generalLedgerAccount1.GeneralLedgerAccountType.Code == "001" || generalLedgerAccount1.GeneralLedgerAccountType.Code == "003").ToList());

            GenericUtil<GeneralLedgerAccount>.LoadComboBoxCachedData(accountList, depositToAccountComboBox);

            SetupDepositToAccountComboBox();

            this.IsProcessing = false;
        }

        /// <summary>
        /// Shows the combined AccountNumberAndDescription text in the closed combo and a two-column
        /// drop-down of account number and description, sorted by account number.
        /// </summary>
        private void SetupDepositToAccountComboBox()
        {
            depositToAccountComboBox.DisplayMemberPath = "AccountNumberAndDescription";

            depositToAccountComboBox.Columns.Clear();

            int columnIndex = 0;

            LorraniaDataGridTextColumn textColumn = new LorraniaDataGridTextColumn();
            textColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AccountNumber"));
            textColumn.ColumnMode = ColumnMode.ReadOnly;
            textColumn.Binding = new Binding("AccountNumber");
            textColumn.Width = DataGridLength.Auto;
            depositToAccountComboBox.Columns.Insert(columnIndex, textColumn);
            columnIndex++;

            textColumn = new LorraniaDataGridTextColumn();
            textColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            textColumn.ColumnMode = ColumnMode.ReadOnly;
            textColumn.Binding = new Binding("Description");
            textColumn.Width = DataGridLength.Auto;
            depositToAccountComboBox.Columns.Insert(columnIndex, textColumn);
            columnIndex++;

            depositToAccountComboBox.Sort("AccountNumber", System.ComponentModel.ListSortDirection.Ascending);
        }
        
        /// <summary>
        /// Binds the selected payment method and deposit account to the payment's PaymentMethod and
        /// GeneralLedgerAccount properties.
        /// </summary>
        protected override void SetCachedControlsBinding()
        {
            this.IsProcessing = true;

            this.paymentMethodComboBox.SetBinding(Selector.SelectedItemProperty, "PaymentMethod");
            this.depositToAccountComboBox.SetBinding(Selector.SelectedItemProperty, "GeneralLedgerAccount");

            this.IsProcessing = false;
        }

        /// <summary>
        /// Re-selects the criteria's status after the cached lists were reloaded, with IsProcessing
        /// raised so SearchCustomerPaymentStatusComboBox_SelectionChanged ignores the change.
        /// </summary>
        protected override void SetCachedControls()
        {
            this.IsProcessing = true;

            //set combo controls selected item from a criteria.
            searchCustomerPaymentStatusComboBox.SelectedItem = _criteria.CustomerPaymentStatus;

            this.IsProcessing = false;
        }

        #endregion

        #region Search
        /// <summary>
        /// Keeps _criteria.CustomerPaymentStatus in step with the user's choice; programmatic
        /// changes are ignored.
        /// </summary>
        private void SearchCustomerPaymentStatusComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsProcessing) return;

            _criteria.CustomerPaymentStatus = searchCustomerPaymentStatusComboBox.SelectedItem as CustomerPaymentStatus;
        }

        /// <summary>
        /// Switches the search mode. Choosing customer name enables and reloads the customer combo;
        /// any other choice disables and clears it and fills the date range picker, with one month
        /// back up to today when no start date is stored, or with the stored range otherwise.
        /// </summary>
        private void SearchByComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsProcessing) return;

            // A cleared selection has no value to cast, so it is ignored.
            if (searchByComboBox.SelectedIndex < 0) return;

            // SelectedValue is the dictionary Key set up in LoadSearchByComboBoxData, cast to the
            // enum.
            _criteria.SearchBy = (CustomerPaymentSearchByEnum)searchByComboBox.SelectedValue;

            if (_criteria.SearchBy == CustomerPaymentSearchByEnum.CustomerName)
            {
                if (!searchValueComboBox.IsEnabled) searchValueComboBox.IsEnabled = true;

                LoadCustomerComboBoxData();
            }
            else
            {
                // IsProcessing is raised here so setting the picker dates below doesn't run the
                // date handlers and overwrite _criteria.
                this.IsProcessing = true;

                //should ready to clear something before user input.
                if (searchValueComboBox.IsEnabled) searchValueComboBox.IsEnabled = false;

                // Clearing the customer choice means that a later switch back to name search needs
                // a new pick before ValidateSearchData passes.
                searchValueComboBox.SelectedItem = null;

                if (_criteria.DateRangeFrom == null)
                {
                    searchDateRangePicker.StartDate = DateTime.Today.Date.AddMonths(-1);
                    searchDateRangePicker.EndDate = DateTime.Today.Date;
                }
                else
                {
                    searchDateRangePicker.StartDate = _criteria.DateRangeFrom;
                    // The stored end date is one day past the picked day (EndDateChanged adds a
                    // day), so a day is taken off before showing it: a stored end of day 11 is
                    // shown as day 10.
                    searchDateRangePicker.EndDate = _criteria.DateRangeTo != null ? _criteria.DateRangeTo.Value.AddDays(-1) : null;
                }

                this.IsProcessing = false;
            }
        }

        /// <summary>
        /// Copies a non-null start date into _criteria; clearing the picker leaves the old value in
        /// place.
        /// </summary>
        private void SearchDateRangePicker_StartDateChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (this.IsProcessing) return;

            if (searchDateRangePicker.StartDate != null) _criteria.DateRangeFrom = searchDateRangePicker.StartDate.Value;
        }

        /// <summary>
        /// Stores the end date plus one day, so an end picked as day 10 is stored as day 11; a
        /// cleared picker leaves the old value.
        /// </summary>
        private void SearchDateRangePicker_EndDateChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (this.IsProcessing) return;

            if (searchDateRangePicker.EndDate != null) _criteria.DateRangeTo = searchDateRangePicker.EndDate.Value.AddDays(1);
        }

        private void SearchButton_Click(object sender, RoutedEventArgs e)
        {
            Search();
        }

        /// <summary>
        /// Rebuilds the criteria from the controls, validates them and only then reloads the main
        /// list; when validation fails an error box has been shown and the list keeps its contents.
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
        /// Calls ResetAll on the criteria, then reads the status, the search mode and that mode's
        /// value straight from the controls. In date mode the picker's dates are copied and swapped
        /// when the end comes before the start, so from day 20 to day 5 becomes from day 5 to day
        /// 20.
        /// </summary>
        protected virtual void CorrectSearchData()
        {
            _criteria.ResetAll();

            //Prepare search criteria.
            _criteria.CustomerPaymentStatus = searchCustomerPaymentStatusComboBox.SelectedItem as CustomerPaymentStatus;

            // SelectedValue is cast without a null check, so a search-by option must be selected
            // when this runs.
            _criteria.SearchBy = (CustomerPaymentSearchByEnum)searchByComboBox.SelectedValue;

            if (_criteria.SearchBy == CustomerPaymentSearchByEnum.CustomerName)
            {
                // The as-cast gives null when no party is selected.
                _criteria.SearchValue = searchValueComboBox.SelectedItem as Party;
            }
            else if (_criteria.SearchBy == CustomerPaymentSearchByEnum.CreateDate)
            {
                // Only non-null picker dates are copied, and here the end date is copied as
                // picked, without the extra day that EndDateChanged adds.
                if (searchDateRangePicker.StartDate != null) _criteria.DateRangeFrom = searchDateRangePicker.StartDate;

                if (searchDateRangePicker.EndDate != null) _criteria.DateRangeTo = searchDateRangePicker.EndDate;

                //Exchange date range value when user input wrong value.
                if (_criteria.DateRangeTo != null && _criteria.DateRangeFrom != null && _criteria.DateRangeTo < _criteria.DateRangeFrom)
                {
                    DateTime tempDate = _criteria.DateRangeTo.Value;
                    _criteria.DateRangeTo = _criteria.DateRangeFrom;
                    _criteria.DateRangeFrom = tempDate;
                }
            }
        }

        /// <summary>
        /// Checks only what the chosen mode needs: a selected customer for name search, and both a
        /// start and an end date for date search. The first failing check shows its error box and
        /// returns false; other modes always pass.
        /// </summary>
        protected virtual bool ValidateSearchData()
        {
            if (_criteria.SearchBy == CustomerPaymentSearchByEnum.CustomerName)
            {
                if (searchValueComboBox.SelectedItem == null)
                {
                    Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoCustomerSelectedDialogMessage"));
                    return false;
                }
            }

            if (_criteria.SearchBy == CustomerPaymentSearchByEnum.CreateDate)
            {
                if (searchDateRangePicker.StartDate == null)
                {
                    Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "FromDateBlankValidationDialogMessage"));
                    return false;
                }
            }

            if (_criteria.SearchBy == CustomerPaymentSearchByEnum.CreateDate)
            {
                if (searchDateRangePicker.EndDate == null)
                {
                    Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "ToDateBlankValidationDialogMessage"));
                    return false;
                }
            }

            return true;
        }
        #endregion

        #region Main Buttons
        /// <summary>
        /// Creates a payment for a customer picked in the party search dialog; when the dialog
        /// returns no party nothing happens. After base.CreateNew builds the working payment, the
        /// customer's data is copied into it, and in name-search mode with no customer chosen the
        /// search combo is set to this customer so the following Search passes validation. The
        /// payment is then saved, the list is searched, the payment is reopened and Edit locks it,
        /// leaving the user editing a stored record.
        /// </summary>
        protected override void CreateNew()
        {
            int customerTypeSearchByEnum = (int)PartyAdvancedSearchTypeEnum.Customer;
            int tempFirstSearchBy = 0;
            int tempSecondSearchBy = 0; //not necessary field for member search (not public), just a temp parameter.
            string tempSearchValue = string.Empty; //not necessary field for member search (not public), just a temp parameter.
            Party customerBeforeSearch = null;

            Client.UIManager.UIManager.ShowPartyAdvanceSearchDialog(ref customerTypeSearchByEnum, ref tempFirstSearchBy, ref tempSecondSearchBy, ref tempSearchValue, null, true, ref customerBeforeSearch, PartySearchEnum.PartyAddress, false);

            if (customerBeforeSearch != null)
            {
                this.IsProcessing = true;

                base.CreateNew();

                // CopyFromCustomer fills the new payment from the chosen party.
                AccountingParameter.CopyFromCustomer(this.CustomerPayment, customerBeforeSearch);

                if (((CustomerPaymentSearchByEnum)searchByComboBox.SelectedValue) == CustomerPaymentSearchByEnum.CustomerName &&
                    searchValueComboBox.SelectedItem == null)
                {
                    searchValueComboBox.SelectedItem = customerBeforeSearch;
                }

                this.IsProcessing = false;

                // SaveData runs before Search and OpenExist, so the payment is already stored when
                // the list is reloaded and the record is reopened by id.
                SaveData();
                Search();
                OpenExist(this.CustomerPayment);
                Edit();
            }
        }

        /// <summary>
        /// Makes the new working payment for the current division, passing the division parameter's
        /// undeposited funds account to the factory.
        /// </summary>
        protected override void CreateData()
        {
            Division thisDivision = this.UserContext.CurrentDivision;

            this.CustomerPayment = AccountingParameter.CreateCustomerPayment(thisDivision, thisDivision.DivisionParameter.UndepositedFundsAccount);
        }

        /// <summary>
        /// Binds the header controls to the payment's properties by path, relative to the controls'
        /// data context.
        /// </summary>
        protected override void SetBinding()
        {
            customerTextBox.SetBinding(TextBox.TextProperty, "Party.Name");
            customerPaymentNumberTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "CustomerPaymentNumber");
            createDateDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "CreateDate");
            postDateTextBox.SetBinding(LorraniaDateTextBox.ValueProperty, "PostDate");
            customerPaymentStatusTextBox.SetBinding(TextBox.TextProperty, "CustomerPaymentStatus.Description");
            referenceNumberTextBox.SetBinding(TextBox.TextProperty, "ReferenceNumber");
            cardNumberTextBox.SetBinding(TextBox.TextProperty, "CardNumber");
            expirationDateTextBox.SetBinding(TextBox.TextProperty, "ExpirationDate");
            memoTextBox.SetBinding(TextBox.TextProperty, "Memo");
            amountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Amount");
        }

        /// <summary>
        /// Enables the ten header editors only when a payment is loaded, _mode is not View, the
        /// user has the modify privilege and the status code is known and is not 003; a missing
        /// status counts as not editable. In View mode or with no payment loaded all ten are
        /// disabled.
        /// </summary>
        protected override void SetControlsStatus()
        {
            if (this.CustomerPayment != null)
            {
                if (_mode == FileMode.View)
                {
                    searchCustomerButton.IsEnabled = false;
                    editCustomerButton.IsEnabled = false;
                    amountTextBox.IsEnabled = false;
                    createDateDatePicker.IsEnabled = false;
                    paymentMethodComboBox.IsEnabled = false;
                    referenceNumberTextBox.IsEnabled = false;
                    cardNumberTextBox.IsEnabled = false;
                    expirationDateTextBox.IsEnabled = false;
                    memoTextBox.IsEnabled = false;
                    depositToAccountComboBox.IsEnabled = false;
                }
                else
                {
                    //Disable the header fields if post the file
                    Boolean isEnable = false;

                    if (this.CustomerPayment.CustomerPaymentStatus != null)
                    {
                        isEnable = this.CustomerPayment.CustomerPaymentStatus.Code != "003";
                    }

                    //Need authorization to edit.
                    searchCustomerButton.IsEnabled = (base.MaintenancePermission.ModifyPrivilege == true && isEnable == true) ? true : false;
                    editCustomerButton.IsEnabled = (base.MaintenancePermission.ModifyPrivilege == true && isEnable == true) ? true : false;
                    amountTextBox.IsEnabled = (base.MaintenancePermission.ModifyPrivilege == true && isEnable == true) ? true : false;
                    createDateDatePicker.IsEnabled = (base.MaintenancePermission.ModifyPrivilege == true && isEnable == true) ? true : false;
                    paymentMethodComboBox.IsEnabled = (base.MaintenancePermission.ModifyPrivilege == true && isEnable == true) ? true : false;
                    referenceNumberTextBox.IsEnabled = (base.MaintenancePermission.ModifyPrivilege == true && isEnable == true) ? true : false;
                    cardNumberTextBox.IsEnabled = (base.MaintenancePermission.ModifyPrivilege == true && isEnable == true) ? true : false;
                    expirationDateTextBox.IsEnabled = (base.MaintenancePermission.ModifyPrivilege == true && isEnable == true) ? true : false;
                    memoTextBox.IsEnabled = (base.MaintenancePermission.ModifyPrivilege == true && isEnable == true) ? true : false;
                    depositToAccountComboBox.IsEnabled = (base.MaintenancePermission.ModifyPrivilege == true && isEnable == true) ? true : false;
                }
            }
            else
            {
                searchCustomerButton.IsEnabled = false;
                editCustomerButton.IsEnabled = false;
                amountTextBox.IsEnabled = false;
                createDateDatePicker.IsEnabled = false;
                paymentMethodComboBox.IsEnabled = false;
                referenceNumberTextBox.IsEnabled = false;
                cardNumberTextBox.IsEnabled = false;
                expirationDateTextBox.IsEnabled = false;
                memoTextBox.IsEnabled = false;
                depositToAccountComboBox.IsEnabled = false;
            }
        }

        /// <summary>
        /// New depends only on the add privilege. In View mode a payment offers Edit (modify
        /// privilege and a status not 003) and Post (post permission and a status not 003). In Edit
        /// mode it offers Save while IsEdit is set, Delete with the delete privilege and Reset
        /// always; auto-apply and unapply need apply lines, and discount and credit need a selected
        /// grid row, all four also needing the modify privilege and an editable status. Print is
        /// then enabled for any loaded payment, overriding the View-mode false.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            newButton.IsEnabled = (base.MaintenancePermission.AddPrivilege == true) ? true : false;

            if (this.CustomerPayment != null)
            {
                bool isEnable = false;

                if (this.CustomerPayment.CustomerPaymentStatus != null)
                {
                    isEnable = this.CustomerPayment.CustomerPaymentStatus.Code != "003";
                }

                if (_mode == FileMode.View)
                {
                    editButton.IsEnabled = (base.MaintenancePermission.ModifyPrivilege == true && isEnable == true) ? true : false;
                    saveButton.IsEnabled = false;
                    deleteButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                    if (_customerPaymentPermissions.CustomerPaymentPostCustomerPayment.AccessPrivilege == true && this.CustomerPayment.CustomerPaymentStatus.Code != "003")
                    {
                        postButton.IsEnabled = true;//if user doesn't have privilege to process, does not need to post.
                    }
                    else
                    {
                        postButton.IsEnabled = false;
                    }
                    printButton.IsEnabled = false;
                    autoApplyPaymentButton.IsEnabled = false;
                    unapplyPaymentButton.IsEnabled = false;
                    discountButton.IsEnabled = false;
                    creditButton.IsEnabled = false;
                }
                else
                {
                    editButton.IsEnabled = false;
                    saveButton.IsEnabled = (this.IsEdit == true) ? true : false;
                    deleteButton.IsEnabled = (base.MaintenancePermission.DeletePrivilege == true) ? true : false;
                    resetButton.IsEnabled = true;
                    postButton.IsEnabled = false;
                    autoApplyPaymentButton.IsEnabled = (base.MaintenancePermission.ModifyPrivilege == true && isEnable != false && this.CustomerPayment.CustomerPaymentApplyList.Count > 0) ? true : false;
                    unapplyPaymentButton.IsEnabled = (base.MaintenancePermission.ModifyPrivilege == true && isEnable != false && this.CustomerPayment.CustomerPaymentApplyList.Count > 0) ? true : false;
                    discountButton.IsEnabled = (base.MaintenancePermission.ModifyPrivilege == true && isEnable != false && customerPaymentAppliesDataGrid.SelectedItem != null) ? true : false;
                    creditButton.IsEnabled = (base.MaintenancePermission.ModifyPrivilege == true && isEnable != false && customerPaymentAppliesDataGrid.SelectedItem != null) ? true : false;
                }

                printButton.IsEnabled = true;
            }
            else
            {
                editButton.IsEnabled = false;
                saveButton.IsEnabled = false;
                deleteButton.IsEnabled = false;
                resetButton.IsEnabled = false;
                postButton.IsEnabled = false;
                printButton.IsEnabled = false;
                autoApplyPaymentButton.IsEnabled = false;
                unapplyPaymentButton.IsEnabled = false;
                discountButton.IsEnabled = false;
                creditButton.IsEnabled = false;
            }
        }

        /// <summary>
        /// A new payment has no original status to compare with and starts with an empty log queue.
        /// </summary>
        protected override void LoadControlsDataForCreateNew()
        {
            _originalStatus = null;
            _activityLogs = new List<ActivityLog>();
        }

        /// <summary>
        /// Refuses to save when the selected lines' payment amounts add up to more than the
        /// payment's Amount, with nulls counted as zero and unselected lines ignored. Example: an
        /// Amount of 100 with selected lines of 60 and 50 totals 110 and fails, while 60 and 40
        /// totals 100 and passes, since equality is allowed.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            decimal paymentAmount = 0; //Just a total payment amount.
            if (this.CustomerPayment.Amount != null)
            {
                paymentAmount = this.CustomerPayment.Amount.Value;
            }

            decimal finalPaymentAmount = 0;
            for (int customerPaymentApplyIndex = 0, customerPaymentApplyCount = this.CustomerPayment.CustomerPaymentApplyList.Count; customerPaymentApplyIndex < customerPaymentApplyCount; customerPaymentApplyIndex++)
            {
                CustomerPaymentApply currentCustomerPaymentApply = this.CustomerPayment.CustomerPaymentApplyList[customerPaymentApplyIndex];

                if (currentCustomerPaymentApply.Selected == true)
                {
                    decimal currentPaymentAmount = 0;
                    if (currentCustomerPaymentApply.PaymentAmount != null)
                    {
                        currentPaymentAmount = currentCustomerPaymentApply.PaymentAmount.Value;
                    }

                    finalPaymentAmount = finalPaymentAmount + currentPaymentAmount;
                }
            }

            if (paymentAmount < finalPaymentAmount)
            {
                Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("CustomerPaymentMaintenance", "NotBalanceValidationDialogMessage"));
                return false;
            }

            return true;
        }

        /// <summary>
        /// For a payment that is already stored, fills in the parent payment on apply lines that
        /// have none, using a copy read by FindById; new payments are left unchanged.
        /// </summary>
        protected override void CorrectSaveData()
        {
            if (this.CustomerPayment.IsNew) return;

            // FindById runs once per save, before the loop, even when every line already has a
            // parent.
            CustomerPayment existCustomerPayment = _customerPaymentManager.FindById(this.CustomerPayment.Id);

            for (int customerPaymentApplyIndex = 0, customerPaymentApplyCount = this.CustomerPayment.CustomerPaymentApplyList.Count; customerPaymentApplyIndex < customerPaymentApplyCount; customerPaymentApplyIndex++)
            {
                CustomerPaymentApply currenctCustomerPaymentApply = this.CustomerPayment.CustomerPaymentApplyList[customerPaymentApplyIndex];

                if (currenctCustomerPaymentApply.CustomerPayment == null)
                {
                    currenctCustomerPaymentApply.CustomerPayment = existCustomerPayment;
                }
            }
        }

        /// <summary>
        /// Queues a status-change log when needed, removes unselected lines, saves, and on success
        /// queues the creation log for a new payment and writes all queued logs. A save exception
        /// shows an error box with its details and returns false without writing the logs. With no
        /// payment loaded it does nothing and returns true.
        /// </summary>
        protected override bool SaveData()
        {
            if (this.CustomerPayment != null)
            {
                // IsNew is read before the save call, and this captured value decides whether the
                // creation log is added afterwards.
                bool isNew = this.CustomerPayment.IsNew;

                // The change log needs both a loaded original status and a different current code;
                // for example a payment opened with code 002 and posted to 003 gets one 094 entry
                // with the current then the original description.
                if (_originalStatus != null && _originalStatus.Code != this.CustomerPayment.CustomerPaymentStatus.Code)
                {
                    _activityLogs.Add(LogActivity.CreatedBasicLog("094", this.CustomerPayment.CustomerPaymentStatus.Description, _originalStatus.Description));
                }

                this.IsProcessing = true;

                // Walks the list backwards so deleting a line doesn't shift the indexes of lines
                // not yet visited; the condition decrements first, so indexes run from Count-1
                // down to 0.
                for (int customerPaymentApplyIndex = this.CustomerPayment.CustomerPaymentApplyList.Count; (customerPaymentApplyIndex = customerPaymentApplyIndex - 1) >= 0; )
                {
                    CustomerPaymentApply currentCustomerPaymentApply = this.CustomerPayment.CustomerPaymentApplyList[customerPaymentApplyIndex];

                    if (currentCustomerPaymentApply.Selected == false)
                    {
                        this.CustomerPayment.DeleteCustomerPaymentApply(currentCustomerPaymentApply);
                    }
                }

                try
                {
                    AccountingParameter.SaveCustomerPayment(this.CustomerPayment);
                }
                catch (Exception exception)
                {
                    Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("CustomerPaymentMaintenance", "UnableSaveCustomerPaymentErrorDialogMessage", exception.ToString()));
                    this.IsProcessing = false;
                    return false;
                }

                if (isNew)
                {
                    // The creation log carries the payment's Id as read after the save.
                    _activityLogs.Add(LogActivity.CreatedBasicLog("092", this.CustomerPayment.Id.ToString()));
                }

                if (_activityLogs.Count > 0)
                {
                    CreateLineActivityLogs(_activityLogs, null);
                }

                // IsEdit goes false only after a successful save; SetMainButtonsStatus reads it to
                // enable Save.
                this.IsEdit = false;
                this.IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Stamps each log with the payment id, and with the apply line id when a line is given,
        /// then saves them in one call. A failure shows an error box and is otherwise swallowed, so
        /// the calling method still returns true.
        /// </summary>
        private void CreateLineActivityLogs(List<ActivityLog> logs, CustomerPaymentApply customerPaymentApply)
        {
            for (int logIndex = 0; logIndex < logs.Count; logIndex++)
            {
                logs[logIndex].CustomerPaymentFK = this.CustomerPayment.Id;
                if (customerPaymentApply != null)
                {
                    logs[logIndex].CustomerPaymentApplyFK = customerPaymentApply.Id;
                }
            }

            try
            {
                LogActivity.SaveActivityLogs(logs);
            }
            catch (Exception exception)
            {
                Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveActivityLogsErrorDialogMessage", exception.ToString()));
                return;
            }
        }

        /// <summary>
        /// Returns the user's answer to the delete confirmation.
        /// </summary>
        protected override bool ConfirmDelete()
        {
            return Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("CustomerPaymentMaintenance", "DeleteCustomerPaymentConfirmationDialogMessage"));
        }

        /// <summary>
        /// Queues the delete log (code 093), deletes the payment through AccountingParameter, then
        /// writes the queued logs stamped with the deleted payment's id. A delete exception shows
        /// an error box and returns false without writing the logs.
        /// </summary>
        protected override bool DeleteData()
        {
            _activityLogs.Add(LogActivity.CreatedBasicLog("093"));

            if (this.CustomerPayment != null)
            {
                try
                {
                    AccountingParameter.DeleteCustomerPayment(this.CustomerPayment);
                }
                catch (Exception exception)
                {
                    Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("CustomerPaymentMaintenance", "UnableDeleteCustomerPaymentErrorDialogMessage", exception.ToString()));
                    this.IsProcessing = false;
                    return false;
                }

                this.IsEdit = false;
                this.IsProcessing = false;
            }

            if (_activityLogs.Count > 0)
            {
                CreateLineActivityLogs(_activityLogs, null);
            }

            return true;
        }

        private void EditButton_Click(object sender, RoutedEventArgs e)
        {
            Edit();
        }

        /// <summary>
        /// Takes the edit lock (type 006) on the payment before switching to Edit mode. With no
        /// lock it creates one, and a lock held by the current user is reused. A lock held by
        /// someone else is removed and retaken only if the user has the unlock permission and
        /// confirms; otherwise an information box names the holder and the method returns with
        /// _mode unchanged.
        /// </summary>
        private void Edit()
        {
            if (this.CustomerPayment == null) return;

            // A lock found for this payment id is checked for its owner below; when none is found
            // this user takes a new lock.
            this.LockedFile = Client.Util.LockFile.FindLockedFile("006", this.CustomerPayment.Id);

            if (this.LockedFile == null)
            {
                this.LockedFile = Client.Util.LockFile.LockAFile("006", this.UserContext, this.CustomerPayment.Id);
            }
            else
            {
                if (this.LockedFile.User.Id != this.UserContext.CurrentUser.Id)
                {
                    string message = LorraniaGUILanguage.GetGUIText("Common", "ShowLockedUserPartOneDialogMessage");
                    message += this.LockedFile.User.FullName;

                    if (_customerPaymentPermissions.CustomerPaymentUnlockCustomerPayment.AccessPrivilege == true)
                    {
                        message += LorraniaGUILanguage.GetGUIText("Common", "ShowLockedUserPartFourDialogMessage");

                        bool result = Client.UIManager.UIManager.ShowConfirmationMessageBox(message);

                        if (result == true)
                        {
                            Client.Util.LockFile.DeleteALockedFile(this.LockedFile);
                            this.LockedFile = Client.Util.LockFile.LockAFile("006", this.UserContext, this.CustomerPayment.Id);
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        message += LorraniaGUILanguage.GetGUIText("Common", "ShowLockedUserPartThreeDialogMessage");

                        Client.UIManager.UIManager.ShowInformationMessageBox(message);

                        return;
                    }
                }
            }

            // _mode switches to Edit only once the lock is held; the early returns above leave it
            // as it was.
            _mode = FileMode.Edit;

            this.IsProcessing = true;

            //Need refresh the dataGrid.
            CustomerPaymentApply tempCustomerPaymentApply = customerPaymentAppliesDataGrid.SelectedItem as CustomerPaymentApply;
            // The selected row's index is saved and the selection cleared before the columns are
            // rebuilt, then restored, so the same row stays selected; IsProcessing makes handlers
            // that check it ignore these changes.
            int customerPaymentApplyIndex = customerPaymentAppliesDataGrid.Items.IndexOf(tempCustomerPaymentApply);
            customerPaymentAppliesDataGrid.SelectedIndex = -1;
            SetupCustomerPaymentAppliesDataGrid();
            customerPaymentAppliesDataGrid.SelectedIndex = customerPaymentApplyIndex;

            this.IsProcessing = false;

            //Reload the permissions because some of them may change after changing FileMode.
            SetControlsStatus();
            // Both status methods read _mode, so they run after it has changed.
            SetMainButtonsStatus();
        }

        /// <summary>
        /// Reloads the payment from the database and builds its apply list: saved lines come first
        /// and are all marked selected, then each due aging record of the customer that no saved
        /// line points to becomes a new unselected line. Example: saved lines for agings 5 and 7
        /// with due agings 5, 7 and 9 give three lines, only the one for 9 unselected. Returns null
        /// when the input is not a CustomerPayment, the manager is missing or the id is not found.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase result = null;

            CustomerPayment customerPayment = existData as CustomerPayment;
            if (customerPayment != null && _customerPaymentManager != null)
            {
                CustomerPayment customerPaymentFromDatabase = _customerPaymentManager.FindById(customerPayment.Id);
                if (customerPaymentFromDatabase != null)
                {
                    List<CustomerPaymentApply> customerPaymentApplyList = _customerPaymentApplyManager.FindByCustomerPaymentId(customerPaymentFromDatabase.Id);
                    if (customerPaymentApplyList != null)
                    {
                        // A null apply result keeps whatever list FindById returned, and the next
                        // check replaces a null list with an empty one.
                        customerPaymentFromDatabase.CustomerPaymentApplyList = new ObservableCollection<CustomerPaymentApply>(customerPaymentApplyList);
                    }

                    if (customerPaymentFromDatabase.CustomerPaymentApplyList == null)
                    {
                        customerPaymentFromDatabase.CustomerPaymentApplyList = new ObservableCollection<CustomerPaymentApply>();
                    }

                    //saved apply items are always selected.
                    int customerPaymentApplyListCount = customerPaymentFromDatabase.CustomerPaymentApplyList.Count;
                    for (int customerPaymentApplyIndex = 0; customerPaymentApplyIndex < customerPaymentApplyListCount; customerPaymentApplyIndex++)
                    {
                        CustomerPaymentApply customerPaymentApply = customerPaymentFromDatabase.CustomerPaymentApplyList[customerPaymentApplyIndex];
                        customerPaymentApply.Selected = true;
                    }

                    //append not 'Paid' or 'Void' aging.
                    Party currentCustomer = customerPaymentFromDatabase.Customer;
                    if (currentCustomer != null)
                    {
                        // FindDueByCustomerId supplies the candidate aging records; each one
                        // without a saved line becomes a new line.
                        List<CustomerAging> customerAgingList = _customerAgingManager.FindDueByCustomerId(currentCustomer.Id);

                        customerPaymentApplyListCount = customerAgingList.Count;
                        for (int customerPaymentApplyIndex = 0; customerPaymentApplyIndex < customerPaymentApplyListCount; customerPaymentApplyIndex++)
                        {
                            CustomerAging currentCustomerAging = customerAgingList[customerPaymentApplyIndex];

                            // Saved lines are matched by CustomerAgingFK against the aging Id, so
                            // an aging that already has a saved line is not added twice.
                            CustomerPaymentApply existCustomerPaymentApply = customerPaymentFromDatabase.CustomerPaymentApplyList.Where(customerPaymentApply1 => customerPaymentApply1.CustomerAgingFK == currentCustomerAging.Id).FirstOrDefault();

                            if (existCustomerPaymentApply == null)
                            {
                                CustomerPaymentApply currentCustomerPaymentApply = AccountingParameter.CreateCustomerPaymentApply(currentCustomerAging);
                                currentCustomerPaymentApply.Selected = false; //Any new apply item default is not selected.
                                customerPaymentFromDatabase.CustomerPaymentApplyList.Add(currentCustomerPaymentApply);
                            }
                        }
                    }
                }

                result = customerPaymentFromDatabase;
            }

            return result;
        }

        /// <summary>
        /// Treats a null Deposited flag as false when a payment is opened.
        /// </summary>
        protected override void CorrectOpenData()
        {
            if (this.CustomerPayment.Deposited == null) this.CustomerPayment.Deposited = false;
        }

        /// <summary>
        /// Opening always starts in View mode. The original status is looked up by code in the
        /// cached list, the log queue is reset, and the apply grid is bound last.
        /// </summary>
        protected override void LoadControlsDataForOpenExist()
        {
            _mode = FileMode.View;

            if (this.CustomerPayment != null && this.CustomerPayment.CustomerPaymentStatus != null)
            {
                // The lookup gives null when the code is not in the cache, and a null original
                // status turns off the change log in SaveData.
                _originalStatus = CachedData.CustomerPaymentStatusList.Where(customerPaymentStatus1 => customerPaymentStatus1.Code == this.CustomerPayment.CustomerPaymentStatus.Code).FirstOrDefault();
            }

            _activityLogs = new List<ActivityLog>();

            LoadCustomerPaymentAppliesDataGridData();
        }

        /// <summary>
        /// Refreshes the totals, then selects the first apply row if there is one, under
        /// IsProcessing, before the base setup runs.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            RecalculateCustomerPayment();

            this.IsProcessing = true;

            customerPaymentAppliesDataGrid.SelectedIndex = -1;
            if (customerPaymentAppliesDataGrid.Items.Count > 0)
            {
                customerPaymentAppliesDataGrid.SelectedIndex = 0;
            }

            this.IsProcessing = false;

            base.SetupControlsForOpenExist();
        }

        /// <summary>
        /// Sums AmountDue, DiscountAmount, CreditAmount and PaymentAmount over selected lines only,
        /// rounding each value to the division's extended amount digits before adding. Example with
        /// 2 digits: payments of 10.005 and 20.004 round to 10.00 (Math.Round rounds a midpoint to
        /// even) and 20.00, giving 30.00. IsProcessing is raised so a ValueChanged handler that
        /// checks the flag ignores the total updates.
        /// </summary>
        private void RecalculateCustomerPayment()
        {
            if (this.CustomerPayment == null) return;

            this.IsProcessing = true;

            // Two digits are used when the division parameter or its digit setting is missing.
            int extendedAmountDecimalDigits = 2;
            DivisionParameter divisionParameter = this.UserContext.CurrentDivision.DivisionParameter;
            if (divisionParameter != null)
            {
                if (divisionParameter.ExtendedAmountDecimalDigits != null) extendedAmountDecimalDigits = divisionParameter.ExtendedAmountDecimalDigits.Value;
            }

            decimal totalAmountDue = 0;
            decimal totalDiscountAmount = 0;
            decimal totalCreditAmount = 0;
            decimal totalPaymentAmount = 0;

            for (int customerPaymentApplyIndex = 0, customerPaymentApplyCount = this.CustomerPayment.CustomerPaymentApplyList.Count; customerPaymentApplyIndex < customerPaymentApplyCount; customerPaymentApplyIndex++)
            {
                CustomerPaymentApply currentCustomerPaymentApply = this.CustomerPayment.CustomerPaymentApplyList[customerPaymentApplyIndex];

                if (currentCustomerPaymentApply.Selected == true)
                {
                    if (currentCustomerPaymentApply.AmountDue != null) totalAmountDue = totalAmountDue + Math.Round(currentCustomerPaymentApply.AmountDue.Value, extendedAmountDecimalDigits);
                    if (currentCustomerPaymentApply.DiscountAmount != null) totalDiscountAmount = totalDiscountAmount + Math.Round(currentCustomerPaymentApply.DiscountAmount.Value, extendedAmountDecimalDigits);
                    if (currentCustomerPaymentApply.CreditAmount != null) totalCreditAmount = totalCreditAmount + Math.Round(currentCustomerPaymentApply.CreditAmount.Value, extendedAmountDecimalDigits);
                    if (currentCustomerPaymentApply.PaymentAmount != null) totalPaymentAmount = totalPaymentAmount + Math.Round(currentCustomerPaymentApply.PaymentAmount.Value, extendedAmountDecimalDigits);
                }
            }

            amountDueTextBox.Value = totalAmountDue;
            discountAmountAppliedTextBox.Value = totalDiscountAmount;
            creditAmountAppliedTextBox.Value = totalCreditAmount;
            amountAppliedTextBox.Value = totalPaymentAmount;

            this.IsProcessing = false;
        }
        #endregion

        #region Custom Buttons
        private void PostButton_Click(object sender, RoutedEventArgs e)
        {
            Post();
        }

        /// <summary>
        /// Posts after confirmation and validation: sets PostDate to today when it is empty,
        /// switches the status to the cached status with code 003, marks the payment changed,
        /// queues log 097 and calls the base Save.
        /// </summary>
        private void Post()
        {
            if (this.CustomerPayment == null)
            {
                return;
            }

            // ConfirmPost runs first, so validation errors appear only after the user has agreed.
            if (ConfirmPost() && ValidatePostData())
            {
                //Post payment.
                if (this.CustomerPayment.PostDate == null) this.CustomerPayment.PostDate = DateTime.Today;

                // Code 003 is the status that makes the grid and header editors read-only and
                // disables Edit and Post.
                this.CustomerPayment.CustomerPaymentStatus = CachedData.CustomerPaymentStatusList.Where(customerPaymentStatus1 => customerPaymentStatus1.Code == "003").FirstOrDefault();

                // IsChanged is set explicitly, marking the payment as modified for the save.
                this.CustomerPayment.IsChanged = true;

                _activityLogs.Add(LogActivity.CreatedBasicLog("097"));

                Save();
            }
        }

        /// <summary>
        /// Returns the user's answer to the post confirmation.
        /// </summary>
        private bool ConfirmPost()
        {
            return Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("CustomerPaymentMaintenance", "PostCustomerPaymentConfirmationDialogMessage"));
        }

        /// <summary>
        /// Requires a payment method; for code CHK, a reference number; for any other code, a
        /// reference number, plus card number and expiration date unless the code is $$$ or LC; and
        /// in every case a deposit account. The first missing value shows its error box and returns
        /// false. Only null counts as missing, so an empty string passes.
        /// </summary>
        private bool ValidatePostData()
        {
            PaymentMethod paymentMethod = this.CustomerPayment.PaymentMethod;

            if (paymentMethod == null)
            {
                Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("CustomerPaymentMaintenance", "InvalidPaymentMethodValidationDialogMessage"));
                return false;
            }

            if (paymentMethod.Code == "CHK")
            {
                if (this.CustomerPayment.ReferenceNumber == null)
                {
                    Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "BlankCheckNumberValidationDialogMessage"));
                    return false;
                }
            }
            else
            {
                if (paymentMethod.Code != "$$$" && paymentMethod.Code != "CHK" && paymentMethod.Code != "$$$" && paymentMethod.Code != "LC")
                {
                    if (this.CustomerPayment.CardNumber == null)
                    {
                        Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("CustomerPaymentMaintenance", "BlankCardNumberValidationDialogMessage"));
                        return false;
                    }

                    if (this.CustomerPayment.ExpirationDate == null)
                    {
                        Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("CustomerPaymentMaintenance", "BlankExpirationDateValidationDialogMessage"));
                        return false;
                    }
                }

                if (this.CustomerPayment.ReferenceNumber == null)
                {
                    Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("CustomerPaymentMaintenance", "BlankReferenceNumberValidationDialogMessage"));
                    return false;
                }
            }

            if (this.CustomerPayment.DepositToAccount == null)
            {
                Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("CustomerPaymentMaintenance", "InvalidDepositToAccountValidationDialogMessage"));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Recalculates the totals and flags the edit when a value box changes outside programmatic
        /// updates.
        /// </summary>
        private void CalculateTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (this.IsProcessing) return;

            RecalculateCustomerPayment();

            ChangeEditStatus();
        }
        #endregion

        #region Detail Controls
        private void SearchCustomerButton_Click(object sender, RoutedEventArgs e)
        {
            SearchCustomer();
        }

        /// <summary>
        /// Lets the user pick another customer in the party search dialog and, if one is returned,
        /// sets it on the payment and flags the edit; the apply lines are not rebuilt for the new
        /// customer here.
        /// </summary>
        private void SearchCustomer()
        {
            int customerTypeSearchByEnum = (int)PartyAdvancedSearchTypeEnum.Customer;
            int tempFirstSearchBy = 0;
            int tempSecondSearchBy = 0; //not necessary field for member search (not public), just a temp parameter.
            string tempSearchValue = string.Empty; //not necessary field for member search (not public), just a temp parameter.
            Party customerBeforeSearch = null;

            Client.UIManager.UIManager.ShowPartyAdvanceSearchDialog(ref customerTypeSearchByEnum, ref tempFirstSearchBy, ref tempSecondSearchBy, ref tempSearchValue, null, true, ref customerBeforeSearch, PartySearchEnum.PartyAddress, false);

            if (customerBeforeSearch != null)
            {
                SetupCustomer(customerBeforeSearch);
                ChangeEditStatus();
            }
        }

        /// <summary>
        /// Sets the customer under IsProcessing so handlers that check the flag ignore any changes
        /// this causes.
        /// </summary>
        private void SetupCustomer(Party customer)
        {
            this.IsProcessing = true;

            this.CustomerPayment.Customer = customer;

            this.IsProcessing = false;
        }

        private void EditCustomerButton_Click(object sender, RoutedEventArgs e)
        {
            EditCustomer();
        }

        /// <summary>
        /// Opens the party maintenance window for the payment's current customer.
        /// </summary>
        private void EditCustomer()
        {
            Maintenance.UIManager.UIManager.ShowPartyMaintenanceWindow(this.CustomerPayment.Customer);
        }

        /// <summary>
        /// Relabels the reference field as check number for code CHK and as reference number for
        /// any other method, then flags the edit; a null selection keeps the current label.
        /// </summary>
        private void PaymentMethodComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsProcessing) return;

            PaymentMethod paymentMethod = paymentMethodComboBox.SelectedItem as PaymentMethod;

            if (paymentMethod != null)
            {
                if (paymentMethod.Code == "CHK")
                {
                    referenceNumberLabel.Content = LorraniaGUILanguage.GetGUIText("Common", "CheckNumber");
                }
                else
                {
                    referenceNumberLabel.Content = LorraniaGUILanguage.GetGUIText("Common", "ReferenceNumber");
                }
            }

            ChangeEditStatus();
        }

        /// <summary>
        /// Reacts to edits in the grid's selected row, identifying the column by its header text. A
        /// payment amount edit clamps negatives to zero and makes Select follow the amount,
        /// selected when above zero. Ticking Select fills the payment with the line's open amount
        /// or with what is left of the payment's Amount, whichever is smaller, never below zero;
        /// unticking sets it to zero. Totals are then recalculated and the edit flagged.
        /// </summary>
        private void CustomerPaymentAppliesDataGrid_CellValueChanged(object sender, RoutedEventArgs e)
        {
            if (this.IsProcessing) return;

            CustomerPaymentApply customerPaymentApply = customerPaymentAppliesDataGrid.SelectedItem as CustomerPaymentApply;

            if (customerPaymentApply == null)
            {
                return;
            }

            this.IsProcessing = true;

            // The event's OriginalSource is taken as the edited column; any other source goes
            // straight to the recalculation.
            LorraniaDataGridBoundColumn currentColumn = e.OriginalSource as LorraniaDataGridBoundColumn;
            if (currentColumn != null)
            {
                LorraniaDataGridColumnHeader columnHeader = currentColumn.Header as LorraniaDataGridColumnHeader;
                if (columnHeader != null)
                {
                    // Header text is compared in the current GUI language, so it matches the
                    // headers set in SetupCustomerPaymentAppliesDataGrid.
                    if (columnHeader.Content.ToString() == LorraniaGUILanguage.GetGUIText("Common", "PaymentAmountShort"))
                    {
                        decimal itemPaymentAmount = 0;
                        if (customerPaymentApply.PaymentAmount != null)
                        {
                            itemPaymentAmount = customerPaymentApply.PaymentAmount.Value;
                        }

                        //reset the payment amount.
                        if (itemPaymentAmount < 0)
                        {
                            // A negative amount is written back to the line as 0.
                            itemPaymentAmount = 0;
                            customerPaymentApply.PaymentAmount = itemPaymentAmount;
                        }

                        //select the apply item.
                        if ( itemPaymentAmount > 0)
                        {
                            if (customerPaymentApply.Selected == false) customerPaymentApply.Selected = true;
                        }
                        else if ( customerPaymentApply.Selected == true) customerPaymentApply.Selected = false;

                        // IsChanged marks the line modified after these programmatic changes.
                        customerPaymentApply.IsChanged = true;
                    }
                    else if (columnHeader.Content.ToString() == LorraniaGUILanguage.GetGUIText("Common", "Select"))
                    {
                        if (customerPaymentApply.Selected == true)
                        {
                            decimal paymentAmount = 0;
                            if (this.CustomerPayment.Amount != null)
                            {
                                paymentAmount = this.CustomerPayment.Amount.Value;
                            }

                            //Count other selected items.
                            decimal tempPaymentAmount = 0;
                            for (int customerPaymentApplyIndex = 0, customerPaymentApplyCount = this.CustomerPayment.CustomerPaymentApplyList.Count; customerPaymentApplyIndex < customerPaymentApplyCount; customerPaymentApplyIndex++)
                            {
                                CustomerPaymentApply currentCustomerPaymentApply = this.CustomerPayment.CustomerPaymentApplyList[customerPaymentApplyIndex];

                                if (currentCustomerPaymentApply != customerPaymentApply)
                                {
                                    if (currentCustomerPaymentApply.Selected == true)
                                    {
                                        decimal currentPaymentAmount = 0;
                                        if (currentCustomerPaymentApply.PaymentAmount != null)
                                        {
                                            currentPaymentAmount = currentCustomerPaymentApply.PaymentAmount.Value;
                                        }

                                        tempPaymentAmount = tempPaymentAmount + currentPaymentAmount;
                                    }
                                }
                            }

                            paymentAmount = paymentAmount - tempPaymentAmount;

                            decimal amountDue = 0;
                            if (customerPaymentApply.AmountDue != null)
                            {
                                amountDue = customerPaymentApply.AmountDue.Value;
                            }

                            decimal discountAmount = 0;
                            if (customerPaymentApply.DiscountAmount != null)
                            {
                                discountAmount = customerPaymentApply.DiscountAmount.Value;
                            }

                            decimal creditAmount = 0;
                            if (customerPaymentApply.CreditAmount != null)
                            {
                                creditAmount = customerPaymentApply.CreditAmount.Value;
                            }

                            // Open amount of the line: amount due minus discount minus credit.
                            decimal finalPaymentAmount = amountDue - discountAmount - creditAmount;
                            if (paymentAmount >= finalPaymentAmount)
                            {
                                customerPaymentApply.PaymentAmount = finalPaymentAmount;
                            }
                            else
                            {
                                // Math.Max keeps the amount at 0 when other lines already use more
                                // than the payment's Amount.
                                customerPaymentApply.PaymentAmount = Math.Max(paymentAmount, 0);
                            }
                        }
                        else
                        {
                            // Unticking Select always zeroes the line's payment amount.
                            customerPaymentApply.PaymentAmount = 0;
                        }

                        customerPaymentApply.IsChanged = true;
                    }
                }
            }

            RecalculateCustomerPayment();

            this.IsProcessing = false;

            ChangeEditStatus();
        }

        private void AutoApplyPaymentButton_Click(object sender, RoutedEventArgs e)
        {
            AutoApplyPayment();
        }

        /// <summary>
        /// Spreads the payment's Amount over every apply line in list order and selects each one.
        /// Each line but the last gets its full open amount while enough is left; the first line
        /// that can't be covered, or the last line, takes the whole remainder, and any later line
        /// gets 0. Example: Amount 100 with open amounts 40, 80 and 30 gives 40, 60 and 0. The last
        /// line can receive more than its open amount: 200 over the same lines gives 40, 80 and 80.
        /// </summary>
        private void AutoApplyPayment()
        {
            this.IsProcessing = true;

            decimal paymentAmount = 0; //Just a total payment amount.
            if (this.CustomerPayment.Amount != null)
            {
                paymentAmount = this.CustomerPayment.Amount.Value;
            }

            for (int customerPaymentApplyIndex = 0, customerPaymentApplyCount = this.CustomerPayment.CustomerPaymentApplyList.Count; customerPaymentApplyIndex < customerPaymentApplyCount; customerPaymentApplyIndex++)
            {
                CustomerPaymentApply currentCustomerPaymentApply = this.CustomerPayment.CustomerPaymentApplyList[customerPaymentApplyIndex];

                decimal amountDue = 0;
                if (currentCustomerPaymentApply.AmountDue != null)
                {
                    amountDue = currentCustomerPaymentApply.AmountDue.Value;
                }

                decimal discountAmount = 0;
                if (currentCustomerPaymentApply.DiscountAmount != null)
                {
                    discountAmount = currentCustomerPaymentApply.DiscountAmount.Value;
                }

                decimal creditAmount = 0;
                if (currentCustomerPaymentApply.CreditAmount != null)
                {
                    creditAmount = currentCustomerPaymentApply.CreditAmount.Value;
                }

                decimal finalPaymentAmount = amountDue - discountAmount - creditAmount;
                // The index test keeps the last line on the else branch, so it always receives the
                // remainder.
                if (customerPaymentApplyIndex < customerPaymentApplyCount - 1 && paymentAmount >= finalPaymentAmount)
                {
                    currentCustomerPaymentApply.PaymentAmount = finalPaymentAmount;
                    paymentAmount = paymentAmount - finalPaymentAmount;
                }
                else
                {
                    // After this branch the remainder is 0, so every later line gets 0.
                    currentCustomerPaymentApply.PaymentAmount = paymentAmount;
                    paymentAmount = 0;
                }

                // Every line is selected, including those that end up with 0.
                currentCustomerPaymentApply.Selected = true;
                currentCustomerPaymentApply.IsChanged = true;
            }

            RecalculateCustomerPayment();

            this.IsProcessing = false;

            ChangeEditStatus();
        }

        private void UnapplyPaymentButton_Click(object sender, RoutedEventArgs e)
        {
            UnapplyPayment();
        }

        /// <summary>
        /// Clears every line's payment amount and Select flag and marks each one changed; the lines
        /// stay in the list until SaveData removes unselected ones.
        /// </summary>
        private void UnapplyPayment()
        {
            this.IsProcessing = true;

            for (int customerPaymentApplyIndex = 0, customerPaymentApplyCount = this.CustomerPayment.CustomerPaymentApplyList.Count; customerPaymentApplyIndex < customerPaymentApplyCount; customerPaymentApplyIndex++)
            {
                CustomerPaymentApply currentCustomerPaymentApply = this.CustomerPayment.CustomerPaymentApplyList[customerPaymentApplyIndex];

                currentCustomerPaymentApply.PaymentAmount = 0;
                currentCustomerPaymentApply.Selected = false;
                currentCustomerPaymentApply.IsChanged = true;
            }

            RecalculateCustomerPayment();

            this.IsProcessing = false;

            ChangeEditStatus();
        }

        private void DiscountButton_Click(object sender, RoutedEventArgs e)
        {
            Discount();
        }

        /// <summary>
        /// Opens the discount dialog for the selected line. A returned line replaces the original
        /// in the payment's list and is reselected so the grid stays on the same row, then the
        /// totals are recalculated; a null result leaves everything unchanged.
        /// </summary>
        private void Discount()
        {
            CustomerPaymentApply currentCustomerPaymentApply = customerPaymentAppliesDataGrid.SelectedItem as CustomerPaymentApply;
            if (currentCustomerPaymentApply == null) return;

            CustomerPaymentApply selectedCustomerPaymentApply = Accounting.UIManager.UIManager.ShowCustomerPaymentApplyDiscountMaintenanceDialog(currentCustomerPaymentApply);

            //The program will update the grid in same select index.
            if (selectedCustomerPaymentApply != null)
            {
                this.IsProcessing = true;

                // ReplaceCustomerPaymentApply puts the line returned by the dialog in place of the
                // original one.
                this.CustomerPayment.ReplaceCustomerPaymentApply(currentCustomerPaymentApply, selectedCustomerPaymentApply);

                // CurrentItem follows SelectedItem so the grid's current row and its selection
                // agree after the swap.
                customerPaymentAppliesDataGrid.SelectedItem = selectedCustomerPaymentApply;
                customerPaymentAppliesDataGrid.CurrentItem = customerPaymentAppliesDataGrid.SelectedItem;

                RecalculateCustomerPayment();

                this.IsProcessing = false;

                ChangeEditStatus();
            }
        }

        private void CreditButton_Click(object sender, RoutedEventArgs e)
        {
            Credit();
        }

        /// <summary>
        /// Same flow as Discount, but the credit dialog also receives the whole payment.
        /// </summary>
        public void Credit()
        {
            CustomerPaymentApply currentCustomerPaymentApply = customerPaymentAppliesDataGrid.SelectedItem as CustomerPaymentApply;
            if (currentCustomerPaymentApply == null) return;

            CustomerPaymentApply selectedCustomerpaymentApply = Accounting.UIManager.UIManager.ShowCustomerPaymentApplyCreditMaintenanceDialog(currentCustomerPaymentApply, this.CustomerPayment);

            //The program will update the grid in same select index.
            if (selectedCustomerpaymentApply != null)
            {
                this.IsProcessing = true;

                // The returned line replaces the original in the payment's list before it is
                // reselected and the totals are recalculated.
                this.CustomerPayment.ReplaceCustomerPaymentApply(currentCustomerPaymentApply, selectedCustomerpaymentApply);

                customerPaymentAppliesDataGrid.SelectedItem = selectedCustomerpaymentApply;
                customerPaymentAppliesDataGrid.CurrentItem = customerPaymentAppliesDataGrid.SelectedItem;

                RecalculateCustomerPayment();

                this.IsProcessing = false;

                ChangeEditStatus();
            }
        }
        #endregion
    }
}
