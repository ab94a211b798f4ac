/*
 * Drives a customer center window: a left-hand list of customers taken from the cached party list,
 * and, for the opened customer, a grid of general ledger transactions filtered by a show type, a
 * filter value and a date range. Search builds the customer list from whichever of three mutually
 * exclusive check boxes is ticked, or from the search text, and writes each customer's open
 * balance onto the cached Party objects before the list is bound. Opening a customer runs
 * SetupControlsForOpenExist, which fills the billing address, picks default filters and a
 * current-year date range, then calls SearchTransaction. SearchTransaction copies the controls
 * into the shared _criteria, loads and labels the transactions, and rebuilds the grid. The shared
 * IsProcessing flag is raised around every programmatic control change so the change handlers
 * return early instead of searching again; the report methods read the last loaded grid data and
 * _criteria.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using System.Linq;
using System.Windows;


using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;

 
using System.ComponentModel;

 
using Lorrania.Persistence.AccountingParameters;
using Lorrania.BusinessObjects;
using Lorrania.Services.Accounting.Service;
using Lorrania.Client.Setup;
using Lorrania.Controls;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Client;
using Lorrania.Client.UIManager;
using Lorrania.Client.Search;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Resources;
using Lorrania.Services.Cache;
using Lorrania.Client.Dictionary;
using Lorrania.Client.Report;
using CustomerCenterShowTypeEnum = Lorrania.BusinessObjects.Enums.AccountingDictionary.CustomerCenterShowTypeEnum;

namespace Lorrania.Accounting
{
    public partial class CustomerCenterMaintenance : Lorrania.Client.Controls.LorraniaMaintenanceWindowUserControl
    {      
        #region Private Members

        /// <summary>
        /// Typed view of the base class's WorkingData; the getter yields null whenever WorkingData
        /// is not a Party.
        /// </summary>
        private Party Customer
        {
            get { return WorkingData as Party; }
            set { WorkingData = value; }
        }
        
        /// <summary>
        /// The three managers are fetched in Initialize and stay null before then; the load methods
        /// check them for null and skip their work instead of failing.
        /// </summary>
        private IGeneralLedgerDetailManager _generalLedgerDetailManager;
        private ICustomerAgingManager _customerAgingManager;        
        private Lorrania.Services.Maintenance.Service.IAddressManager _addressManager;

        /// <summary>
        /// Customers shown in mainListView. Search replaces it, and the advanced search dialog can
        /// replace it through its ref argument.
        /// </summary>
        ObservableCollection<Party> _customerList;

        #region Criteria

        /// <summary>
        /// One criteria object is reused for every transaction search; CorrectSearchTransactionData
        /// resets and refills it each time, and the report parameters read from it afterwards.
        /// </summary>
        CustomerCenterSearchCriteria _criteria = new CustomerCenterSearchCriteria();

        #endregion Criteria

        #endregion Private Members

        #region Public Methods

        public CustomerCenterMaintenance()
        {
            InitializeComponent();
        }

        public override void Initialize()
        {
            // Managers are taken from the factory before base.Initialize runs, so they are
            // available to any loading the base step triggers.
            _generalLedgerDetailManager = ManagerFactory.GetInstance().GetManager<IGeneralLedgerDetailManager>();
            _customerAgingManager = ManagerFactory.GetInstance().GetManager<ICustomerAgingManager>();
            _addressManager = ManagerFactory.GetInstance().GetManager<Lorrania.Services.Maintenance.Service.IAddressManager>();

            ReportGroupCode = "067";

            // The list view is handed to the base class before base.Initialize is called.
            base.MainListControl = mainListView;

            base.Initialize();
        }

        #endregion Public Methods

        #region Control Data

        protected override void LoadControlsData()
        {
            // The show type combo is filled first so SetupControlsForOpenExist later has items to
            // select.
            LoadShowTypeComboBoxData();

            // Ticking the box under IsProcessing makes ActiveCustomersCheckBox_Checked return
            // early, so the single explicit Search below does the work instead of a second search.
            IsProcessing = true;
            activeCustomersCheckBox.IsChecked = true;
            IsProcessing = false;
            
            Search();
            
            base.LoadControlsData();

            // With no customer opened yet this binds no rows, but it still builds the transaction
            // grid columns.
            LoadTransactionsDataGridData();
        }

        private void LoadShowTypeComboBoxData()
        {
            IsProcessing = true;

            // ItemsSource is cleared before being set again so the combo rebinds to the
            // dictionary.
            showTypeComboBox.ItemsSource = null;
            showTypeComboBox.ItemsSource = CustomerCenterDictionary.CustomerCenterShowType;
            showTypeComboBox.DisplayMemberPath = "Value";
            showTypeComboBox.SelectedValuePath = "Key";

            IsProcessing = false;
        }        

        /// <summary>
        /// Exactly one branch picks the customers: all customers, only those with no InactiveDate,
        /// only those with a positive open balance, or a name search on the text box; each result
        /// is sorted by name.
        /// </summary>
        private void Search()
        {
            IsProcessing = true;

            // Cleared first, so the list view shows nothing if the code below throws before the
            // new collection is built.
            _customerList = null;
            
            List<Party> customerList = []; 

            if (allCustomersCheckBox.IsChecked == true)
            {
                customerList = [.. Lorrania.Services.Cache.CachedData.PartyList.Where(party1 => party1.Customer == true)
                    .OrderBy(party1 => party1.Name)];

                // Every branch computes balances on the customers it selects, so the BalanceTotal
                // column is filled whichever filter is used.
                LoadCustomerBalanceTotal(customerList);
            }
            else if (activeCustomersCheckBox.IsChecked == true)
            {
                customerList = [.. Lorrania.Services.Cache.CachedData.PartyList
                    .Where(party1 => party1.Customer == true && party1.InactiveDate == null)
                    .OrderBy(party1 => party1.Name)];

                LoadCustomerBalanceTotal(customerList);
            }
            else if (allCustomersWithOpenBalancesCheckBox.IsChecked == true)
            {
                customerList = [.. Lorrania.Services.Cache.CachedData.PartyList.Where(party1 => party1.Customer == true)
                    .OrderBy(party1 => party1.Name)];
                
                // Balances must be loaded before the filter on the next line, since the filter
                // reads BalanceTotal; a customer whose balance nets to zero or to a credit is left
                // out.
                LoadCustomerBalanceTotal(customerList);

                customerList = [.. customerList.Where(party1 => party1.BalanceTotal > 0)];
            }
            else
            {
                // A name matches when it contains the text anywhere, ignoring case under the
                // current culture. Empty text matches every customer, because IndexOf of an empty
                // string returns 0.
                string searchValue = searchValueTextBox.Text;

                customerList = [.. Lorrania.Services.Cache.CachedData.PartyList.Where(party1 => party1.Customer == true && 
                    (party1.Name.StartsWith(searchValue, StringComparison.CurrentCultureIgnoreCase) ||
                    party1.Name.EndsWith(searchValue, StringComparison.CurrentCultureIgnoreCase) ||
                    party1.Name.IndexOf(searchValue, StringComparison.CurrentCultureIgnoreCase) >= 0))
                    .OrderBy(party1 => party1.Name)];

                LoadCustomerBalanceTotal(customerList);
            }

            if (customerList != null)
            {
                // Wrapped in an ObservableCollection so the list view and the advanced search
                // dialog work on the same collection type.
                _customerList = new ObservableCollection<Party>(customerList);
            }

            IsProcessing = false;

            LoadMainListControlData();
        }

        /// <summary>
        /// Writes BalanceTotal onto each given Party. Party is a reference type, so these are the
        /// same objects held in CachedData.PartyList and the new values stay on the cached entries.
        /// </summary>
        private void LoadCustomerBalanceTotal(List<Party> customerList)
        {
            if (_customerAgingManager != null && customerList != null)
            {
                // Open balances are fetched once per call and then matched to each customer in
                // memory by CustomerFK.
                List<CustomerAging> customerAgingList = _customerAgingManager.FindOpenBalance();

                for (int i = 0, count = customerList.Count; i < count; i++)
                {
                    Party currentCustomer = customerList[i];

                    // Each aging row contributes net plus discount minus applied. For example,
                    // rows of (100 + 5 − 30) and (40 + 0 − 40) sum to 75 + 0 = 75; a customer with
                    // no rows gets 0.
                    decimal? balanceTotal = customerAgingList.Where(customerAging1 => customerAging1.CustomerFK == currentCustomer.Id)
                        .Sum(customerAging1 => (customerAging1.NetAmount + customerAging1.DiscountAmount) - customerAging1.AppliedAmount);
                    
                    if (balanceTotal != null)
                    {
                        currentCustomer.BalanceTotal = (decimal)balanceTotal;
                    }
                    else
                    {
                        currentCustomer.BalanceTotal = 0;
                    }
                }
            }
        }

        protected override void LoadMainListControlData()
        {
            IsProcessing = true;

            // Nulling ItemsSource first forces the list view to rebind even when _customerList is
            // the same instance, as after the advanced search dialog.
            mainListView.ItemsSource = null;
            mainListView.ItemsSource = _customerList;

            IsProcessing = false;

            base.LoadMainListControlData();
        }

        #endregion Control Data

        #region Control Setup

        protected override void SetupMainListControl()
        {
            // Columns can be dragged into a new order by the user.
            GridView gridView = new()
            {
                AllowsColumnReorder = true
            };
            
            gridView.Columns.Clear();

            // Name column: header centred, text left-aligned, width NaN so it sizes itself.
            GridViewColumn gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, 
                LorraniaGUILanguage.GetGUIText("Common", "Name"), TextAlignment.Center, 
                "Name", TextAlignment.Left, null, double.NaN);

            gridView.Columns.Insert(0, gridViewColumn);

            // Balance column bound to the BalanceTotal values written by LoadCustomerBalanceTotal,
            // shown as currency and right-aligned.
            gridViewColumn = Setup.AddListViewStandardCurrencyColumn(ColumnMode.ReadOnly, 
                LorraniaGUILanguage.GetGUIText("Common", "BalanceTotal"), TextAlignment.Center, 
                "BalanceTotal", TextAlignment.Right, null, double.NaN);

            gridView.Columns.Insert(1, gridViewColumn);            
            
            mainListView.View = gridView;

            //Set initial sorting
            mainListView.Sort("Name", ListSortDirection.Ascending);
        }

        /// <summary>
        /// Refills the filter combo for the chosen show type. Invoices and PaymentsAndCredits bind
        /// a key/value dictionary, and CustomPaymentMethod adds PaymentMethod objects directly. Any
        /// other show type leaves the combo empty.
        /// </summary>
        private void LoadFilterByComboBoxData(CustomerCenterShowTypeEnum showType)
        {
            IsProcessing = true;

            // WPF does not allow ItemsSource and direct Items content at the same time. Items
            // added directly by the payment method case are cleared here, and in every other case
            // ItemsSource is dropped so that Items.Add below is allowed.
            if (filterByComboBox.ItemsSource == null &&  filterByComboBox.Items.Count > 0)
            {
                filterByComboBox.Items.Clear();
            }
            else
            {
                filterByComboBox.ItemsSource = null;
            }

            switch (showType)
            {
                case CustomerCenterShowTypeEnum.PaymentsAndCredits:
                    filterByComboBox.ItemsSource = CustomerCenterDictionary.CustomerCenterPaymentsAndCreditsFilterBy;
                    filterByComboBox.DisplayMemberPath = "Value";
                    filterByComboBox.SelectedValuePath = "Key";
                    break;
                case CustomerCenterShowTypeEnum.Invoices:                    
                    filterByComboBox.ItemsSource = CustomerCenterDictionary.CustomerCenterInvoicesFilterBy;
                    filterByComboBox.DisplayMemberPath = "Value";
                    filterByComboBox.SelectedValuePath = "Key";
                    break;
                case CustomerCenterShowTypeEnum.CustomPaymentMethod:
                    filterByComboBox.ItemsSource = null;

                    // A first entry with only a description stands for all payment methods; its
                    // other fields keep their defaults.
                    PaymentMethod paymentMethod = new()
                    {
                        Description = LorraniaGUILanguage.GetGUIText("Common", "AllPaymentMethods")
                    };

                    filterByComboBox.Items.Add(paymentMethod);

                    // The remaining entries come from the cached payment methods, sorted by
                    // description.
                    List<PaymentMethod> sortedPaymentMethodList = [.. CachedData.PaymentMethodList.OrderBy(paymentMethod1 => paymentMethod1.Description)];

                    for (int i = 0, count = sortedPaymentMethodList.Count; i < count; i++)
                    {
                        PaymentMethod currentPaymentMethod = sortedPaymentMethodList[i];

                        filterByComboBox.Items.Add(currentPaymentMethod);
                    }

                    // No SelectedValuePath is set for this case; CorrectSearchTransactionData
                    // reads SelectedItem instead, so the filter receives the PaymentMethod object
                    // itself.
                    filterByComboBox.DisplayMemberPath = "Description";
                    break;
            }

            IsProcessing = false;
        }

        #endregion Control Setup

        #region Event Handler

        /// <summary>
        /// The three check boxes act as one choice. Checking one unchecks the others under
        /// IsProcessing, so their Unchecked handlers return without searching, and then a single
        /// Search runs.
        /// </summary>
        private void AllCustomersCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            IsProcessing = true;

            if (activeCustomersCheckBox.IsChecked == true)
            {
                activeCustomersCheckBox.IsChecked = false;
            }

            if (allCustomersWithOpenBalancesCheckBox.IsChecked == true)
            {
                allCustomersWithOpenBalancesCheckBox.IsChecked = false;
            }

            IsProcessing = false;

            Search();
        }

        /// <summary>
        /// Unchecking by the user leaves no box ticked, so Search falls through to the name search
        /// on the text box.
        /// </summary>
        private void AllCustomersCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            Search();
        }

        private void ActiveCustomersCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            IsProcessing = true;

            if (allCustomersCheckBox.IsChecked == true)
            {
                allCustomersCheckBox.IsChecked = false;
            }

            if (allCustomersWithOpenBalancesCheckBox.IsChecked == true)
            {
                allCustomersWithOpenBalancesCheckBox.IsChecked = false;
            }

            IsProcessing = false;

            Search();
        }

        private void ActiveCustomersCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            Search();
        }

        private void AllCustomersWithOpenBalancesCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            IsProcessing = true;

            if (allCustomersCheckBox.IsChecked == true)
            {
                allCustomersCheckBox.IsChecked = false;
            }

            if (activeCustomersCheckBox.IsChecked == true)
            {
                activeCustomersCheckBox.IsChecked = false;
            }

            IsProcessing = false;

            Search();
        }

        private void AllCustomersWithOpenBalancesCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            Search();
        }

        /// <summary>
        /// Typing switches to the name search by clearing all three boxes, so Search reaches its
        /// text branch.
        /// </summary>
        private void SearchValueTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            IsProcessing = true;
            
            if (allCustomersCheckBox.IsChecked == true)
            {
                allCustomersCheckBox.IsChecked = false;
            }

            if (activeCustomersCheckBox.IsChecked == true)
            {
                activeCustomersCheckBox.IsChecked = false;
            }

            if (allCustomersWithOpenBalancesCheckBox.IsChecked == true)
            {
                allCustomersWithOpenBalancesCheckBox.IsChecked = false;
            }

            IsProcessing = false;

            Search();
        }

        /// <summary>
        /// Runs Search with no IsProcessing guard, so it searches again even when nothing has
        /// changed.
        /// </summary>
        private void SearchButton_Click(object sender, RoutedEventArgs e)
        {
            Search();
        }

        private void AdvanceSearchButton_Click(object sender, RoutedEventArgs e)
        {
            // Held for the whole dialog so handlers fired while it is open do not start a search.
            IsProcessing = true;
            
            int customerType = 1;
            int partyType = 0;
            int filterType = 0;
            string filterKeyword = string.Empty;
            
            // The dialog receives _customerList by ref and may replace it; the value-type
            // arguments are set to fixed starting values before the call.
            Lorrania.Client.UIManager.UIManager.ShowPartyAdvanceSearchDialog(ref customerType, ref partyType, ref filterType, ref filterKeyword,
                null, true, ref _customerList, PartySearchEnum.Customer, true);

            IsProcessing = false;

            // Binds whatever collection the dialog left in _customerList.
            LoadMainListControlData();
        }

        #endregion Event Handler

        #region Binding

        /// <summary>
        /// Paths resolve against the controls' DataContext; Term.Description reads through the
        /// customer's Term, so a null Term shows no text.
        /// </summary>
        protected override void SetBinding()
        {
            customerTextBox.SetBinding(TextBox.TextProperty, "Name");
            emailTextBox.SetBinding(TextBox.TextProperty, "Email");
            phoneTextBox.SetBinding(TextBox.TextProperty, "Phone");
            faxTextBox.SetBinding(TextBox.TextProperty, "Fax");
            termTextBox.SetBinding(ComboBox.TextProperty, "Term.Description");
            notesTextBox.SetBinding(TextBox.TextProperty, "Notes");
                        
            base.SetBinding();
        }

        #endregion Data Binding

        #region Enabled Method

        /// <summary>
        /// Empty override: this window changes no control or button state of its own.
        /// </summary>
        protected override void SetControlsStatus()
        {
        }

        protected override void SetMainButtonsStatus()
        {
        }
        #endregion Enabled Method
        
        #region Override methods

        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            // An as-cast, so a non-Party entity comes back as null.
            BusinessEntityBase businessEntity = existData as Party;

            return businessEntity;
        }

        /// <summary>
        /// Opening a customer resets the show type to the first entry, resets the filter to its
        /// default and the dates to the current year, and then loads transactions once.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            IsProcessing = true;
     
            Address billingAddress = GetDefaultBillingAddress(Customer);
            LoadAddressDetailData(billingAddress, billToTextBox);

            int selectedIndex = -1;
            
            // Picks the first show type, or -1 when the combo is empty.
            if (showTypeComboBox.Items.Count > 0)
            {
                selectedIndex = 0;
            }

            showTypeComboBox.SelectedIndex = selectedIndex;

            IsProcessing = false;            

            // Read after IsProcessing is dropped; this cast needs a selected show type, because
            // casting a null SelectedValue to the enum throws.
            CustomerCenterShowTypeEnum showType = (CustomerCenterShowTypeEnum)showTypeComboBox.SelectedValue;

            LoadFilterByComboBoxData(showType);

            IsProcessing = true;

            selectedIndex = -1;

            if (filterByComboBox.Items.Count > 0)
            {
                // Invoices defaults to the second filter entry, every other show type to the
                // first; an empty filter combo gets -1.
                if (showType == CustomerCenterShowTypeEnum.Invoices)
                {
                    selectedIndex = 1;
                }
                else
                {
                    selectedIndex = 0;
                }
            }

            filterByComboBox.SelectedIndex = selectedIndex;

            DateTime today;

            today = DateTime.Today;
            // DayOfYear starts at 1, so on day 74 AddDays(-73) lands on day 1 of the year; the end
            // date is one year later minus one day, the last day of the same year.
            DateTime startOfYear = today.AddDays(1 - today.DayOfYear);

            filterDateDateRangePicker.StartDate = startOfYear;
            filterDateDateRangePicker.EndDate = startOfYear.AddYears(1).AddDays(-1);

            // All defaults are now set without any handler searching; the one SearchTransaction
            // call below uses them together.
            IsProcessing = false;

            SearchTransaction();

            base.SetupControlsForOpenExist();
        }

        /// <summary>
        /// Returns null when there is no customer or no address manager, which
        /// LoadAddressDetailData shows as an empty box.
        /// </summary>
        private Address GetDefaultBillingAddress(Party customer)
        {
            Address billingAddress = null;
                       
            if (customer != null && _addressManager != null)
            {
                billingAddress = _addressManager.FindFirstBillingAddressByPartyId(customer.Id);
            }
            
            return billingAddress;            
        }

        /// <summary>
        /// Builds a multi-line block: street lines, then a line of the form "City, StateCode Zip",
        /// each included only when non-empty. If Address1 is empty the text starts with a newline,
        /// and a missing city gives a line starting with ", ".
        /// </summary>
        private void LoadAddressDetailData(Address address, LorraniaTextBox textBox)
        {
            string addressData = string.Empty;
            
            if (address != null)
            {
                if (address.Address1 != null && address.Address1.Length > 0)
                {
                    addressData += address.Address1;
                }

                if (address.Address2 != null && address.Address2.Length > 0)
                {
                    addressData += "\n" + address.Address2;
                }

                if (address.AddressAlt != null && address.AddressAlt.Length > 0)
                {
                    addressData += "\n" + address.AddressAlt;
                }

                string location = string.Empty;

                if (address.City != null && address.City.Length > 0)
                {
                    location = location + address.City;
                }

                if (address.State != null)
                {
                    if (address.State.Code != null && address.State.Code.Length > 0)
                    {
                        location = location + ", " + address.State.Code;
                    }
                }

                if (address.ZipCode != null && address.ZipCode.Length > 0)
                {
                    location = location + " " + address.ZipCode;
                }

                if (location.Length > 0)
                {
                    addressData += "\n" + location;
                }

            }

            textBox.Text = addressData;
        }

        /// <summary>
        /// Always rebuilds the criteria first so the grid reflects the controls as they are now;
        /// loading only runs when validation passes.
        /// </summary>
        private void SearchTransaction()
        {
            CorrectSearchTransactionData();

            if (ValidateSearchTransactionData())
            {
                LoadTransactionsDataGridData();
            }
        }

        /// <summary>
        /// Virtual so a derived window can change how the controls map onto the criteria.
        /// </summary>
        protected virtual void CorrectSearchTransactionData()
        {
            // Clears whatever the previous search left in the shared criteria before it is filled
            // again.
            _criteria.ResetAll();
            _criteria.Customer = Customer;
            _criteria.ShowType = (CustomerCenterShowTypeEnum)showTypeComboBox.SelectedValue;
            
            if (_criteria.ShowType == CustomerCenterShowTypeEnum.CustomPaymentMethod)
            {
                // This show type's entries are PaymentMethod objects with no SelectedValuePath, so
                // the item itself is the filter value.
                _criteria.FilterBy = filterByComboBox.SelectedItem;
            }
            else
            {
                _criteria.FilterBy = filterByComboBox.SelectedValue;
            }
            
            if (filterDateDateRangePicker.StartDate != null)
            {
                _criteria.DateRangeFrom = (DateTime)filterDateDateRangePicker.StartDate;
            }

            if (filterDateDateRangePicker.EndDate != null)
            {
                _criteria.DateRangeTo = (DateTime)filterDateDateRangePicker.EndDate;
            }

            // A reversed range is swapped rather than rejected, so a start later than the end
            // still returns the rows between the two dates.
            if (_criteria.DateRangeTo != null && _criteria.DateRangeFrom != null &&
                _criteria.DateRangeTo < _criteria.DateRangeFrom)
            {
                DateTime date = (DateTime)_criteria.DateRangeTo;

                _criteria.DateRangeTo = _criteria.DateRangeFrom;
                _criteria.DateRangeFrom = date;
            }

        }

        /// <summary>
        /// Returns true in every case here; as a virtual method it lets a derived window block
        /// loading.
        /// </summary>
        protected virtual bool ValidateSearchTransactionData()
        {
            bool result = true;
            
            return result;
        }

        /// <summary>
        /// Loads ledger rows for the opened customer using _criteria, which must already be filled
        /// by CorrectSearchTransactionData. Without a customer or manager the grid is left with no
        /// items, but its columns are still rebuilt.
        /// </summary>
        private void LoadTransactionsDataGridData()
        {
            IsProcessing = true;

            transactionsDataGrid.ItemsSource = null;

            if (Customer != null && _generalLedgerDetailManager != null)
            {
                List<GeneralLedgerDetail> transactionList = _generalLedgerDetailManager.FindByCriteria(_criteria);

                if (transactionList != null)
                {
                    for (int i = 0, count = transactionList.Count; i < count; i++)
                    {
                        GeneralLedgerDetail transaction = transactionList[i];
                        
                        // The label comes from the first non-null source key, checked in this
                        // fixed order, so a row that links to several sources takes the earliest
                        // match. A row with none of these keys keeps its existing TransactionType.
                        if (transaction.GeneralJournalEntryFK != null)
                        {
                            transaction.TransactionType = LorraniaGUILanguage.GetGUIText("Common", "GeneralJournalEntry");
                        }
                        else if (transaction.BillPaymentFK != null)
                        {
                            transaction.TransactionType = LorraniaGUILanguage.GetGUIText("Common", "BillPayment");
                        }
                        else if (transaction.CustomerDepositFK != null)
                        {
                            transaction.TransactionType = LorraniaGUILanguage.GetGUIText("Common", "CustomerDeposit");
                        }
                        else if (transaction.CustomerPaymentFK != null)
                        {
                            CustomerPaymentType customerPaymentType = transaction.CustomerPaymentType;
                            if (customerPaymentType != null)
                            {
                                // Customer payments are split by payment type code into two
                                // labels; a payment with no payment type gets no label.
                                if (customerPaymentType.Code == "002")
                                {
                                    transaction.TransactionType = LorraniaGUILanguage.GetGUIText("Common", "UnappliedPayment");
                                }
                                else
                                {
                                    transaction.TransactionType = LorraniaGUILanguage.GetGUIText("Common", "CustomerPayment");
                                }
                            }
                                                        
                        }
                        else if (transaction.PurchaseOrderReceivingFK != null)
                        {
                            transaction.TransactionType = LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrderReceiving");
                        }
                        else if (transaction.InvoiceFK != null)
                        {
                            transaction.TransactionType = LorraniaGUILanguage.GetGUIText("Common", "Invoice");
                        }
                    }

                    // A new collection is bound each time; LoadReportData reads it back by this
                    // exact type.
                    transactionsDataGrid.ItemsSource = new ObservableCollection<GeneralLedgerDetail>(transactionList);

                }

            }

            // Columns are rebuilt on every load, including loads that find no rows.
            SetupTransactionsDataGrid();
            
            IsProcessing = false;
        }

        private void SetupTransactionsDataGrid()
        {
            // Cleared first so repeated loads do not add a second set of columns.
            transactionsDataGrid.Columns.Clear();

            // Incremented after each insert, so the seven columns appear in the order they are
            // added here.
            int columnIndex = 0;

            {
                LorraniaDataGridTextColumn textColumn = new()
                {
                    Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Type")),
                    ColumnMode = ColumnMode.ReadOnly,
                    Binding = new Binding("TransactionType"),
                    Width = DataGridLength.Auto
                };

                transactionsDataGrid.Columns.Insert(columnIndex, textColumn);
                columnIndex++;
            }

            {
                LorraniaDataGridTextColumn textColumn = new()
                {
                    Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Number")),
                    ColumnMode = ColumnMode.ReadOnly,
                        
                    Binding = new Binding("TransactionNumber")
                    {
                        Mode = BindingMode.OneWay
                    },

                    Width = DataGridLength.Auto
                };

                transactionsDataGrid.Columns.Insert(columnIndex, textColumn);
                columnIndex++;
            }

            {
                LorraniaDataGridDateColumn dateColumn = new()
                {
                    Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Date")),
                    ColumnMode = ColumnMode.ReadOnly,
                    Binding = new Binding("DateStamp"),
                    Width = DataGridLength.Auto
                };

                transactionsDataGrid.Columns.Insert(columnIndex, dateColumn);
                columnIndex++;
            }

            {
                LorraniaDataGridDateColumn dateColumn = new()
                {
                    Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DueDate")),
                    ColumnMode = ColumnMode.ReadOnly,
                    Binding = new Binding("DueDate"),
                    Width = DataGridLength.Auto
                };

                transactionsDataGrid.Columns.Insert(columnIndex, dateColumn);
                columnIndex++;
            }

            {
                LorraniaDataGridTextColumn textColumn = new()
                {
                    Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Account")),
                    ColumnMode = ColumnMode.ReadOnly,
                        
                    Binding = new Binding("Account")
                    {
                        Mode = BindingMode.OneWay
                    },

                    Width = DataGridLength.Auto
                };

                transactionsDataGrid.Columns.Insert(columnIndex, textColumn);
                columnIndex++;
            }

            {
                LorraniaDataGridStandardCurrencyColumn standardCurrencyColumn = new()
                {
                    Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Amount")),
                    ColumnMode = ColumnMode.ReadOnly,
                    Binding = new Binding("Amount"),
                    Width = DataGridLength.Auto
                };

                transactionsDataGrid.Columns.Insert(columnIndex, standardCurrencyColumn);
                columnIndex++;
            }

            {
                LorraniaDataGridTextColumn textColumn = new()
                {
                    Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Memo")),
                    ColumnMode = ColumnMode.ReadOnly,

                    Binding = new Binding("Memo")
                    {
                        Mode = BindingMode.OneWay
                    },

                    Width = DataGridLength.Auto
                };

                transactionsDataGrid.Columns.Insert(columnIndex, textColumn);
                columnIndex++;
            }

            // Called after all seven columns exist, so any stored column preferences are applied
            // to the complete set.
            transactionsDataGrid.LoadUserPreferences();
        }

        #endregion Binding Override methods

        #region Event Handler

        private void EditCustomerButton_Click(object sender, RoutedEventArgs e)
        {
            EditCustomer();
        }

        private void EditCustomer()
        {
            // Passes the current Customer, which is null if no customer has been opened.
            Lorrania.Maintenance.UIManager.UIManager.ShowPartyMaintenanceWindow(Customer);
        }

        /// <summary>
        /// Changing the show type refills the filter combo and picks its default entry under
        /// IsProcessing, then runs one transaction search, following the same steps as
        /// SetupControlsForOpenExist.
        /// </summary>
        private void ShowTypeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }
            
            // Safe to cast here only while the combo has a selection; the handler runs for user
            // changes because programmatic changes are made under IsProcessing.
            CustomerCenterShowTypeEnum showType = (CustomerCenterShowTypeEnum)(showTypeComboBox.SelectedValue);
            LoadFilterByComboBoxData(showType);

            IsProcessing = true;
            int selectedIndex = -1;

            if (filterByComboBox.Items.Count > 0)
            {
                if (showType == CustomerCenterShowTypeEnum.Invoices)
                {
                    selectedIndex = 1;
                }
                else
                {
                    selectedIndex = 0;
                }
            }

            filterByComboBox.SelectedIndex = selectedIndex;

            IsProcessing = false;

            SearchTransaction();
        }

        /// <summary>
        /// Filter and date changes made by the user each rerun the whole transaction search.
        /// </summary>
        private void FilterByComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            SearchTransaction();
        }

        private void FilterDateDateRangePicker_StartDateChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (IsProcessing)
            {
                return;
            }

            SearchTransaction();
        }

        private void FilterDateDateRangePicker_EndDateChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (IsProcessing)
            {
                return;
            }

            SearchTransaction();
        }


        /// <summary>
        /// Marking the event handled keeps the double click from bubbling further after a window
        /// has been opened.
        /// </summary>
        private void TransactionsDataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            OpenTransaction();
            e.Handled = true;
        }

        /// <summary>
        /// Opens the first linked source found, checking invoice, customer payment, customer
        /// deposit and journal entry in that order; other rows and an empty selection do nothing.
        /// </summary>
        private void OpenTransaction()
        {
            if (transactionsDataGrid.SelectedItem is GeneralLedgerDetail generalLedgerDetail)
            {
                if (generalLedgerDetail.Invoice != null)
                {
                    Lorrania.Invoices.UIManager.UIManager.ShowInvoiceWindow(generalLedgerDetail.Invoice, InvoiceMode.View);
                }
                else if (generalLedgerDetail.CustomerPayment != null)
                {
                    Lorrania.Accounting.UIManager.UIManager.ShowCustomerPaymentMaintenanceWindow(generalLedgerDetail.CustomerPayment);
                }
                else if (generalLedgerDetail.CustomerDeposit != null)
                {
                    Lorrania.Accounting.UIManager.UIManager.ShowCustomerDepositMaintenanceWindow(generalLedgerDetail.CustomerDeposit);
                }
                else if (generalLedgerDetail.GeneralJournalEntry != null)
                {
                    Lorrania.Accounting.UIManager.UIManager.ShowGeneralJournalEntryMaintenanceWindow(generalLedgerDetail.GeneralJournalEntry);
                }
            }
        }

        #endregion Event Handler

        #region Report
        /// <summary>
        /// Refreshing the cache reruns Search, which also recomputes every listed customer's
        /// balance.
        /// </summary>
        protected override void RefreshCachedControlsData()
        {
            Search();

            base.RefreshCachedControlsData();
        }

        protected override object LoadReportData(ReportDivision reportDivision)
        {
            // Returns the rows currently shown; when no rows were loaded ItemsSource is null, so
            // the report gets null.
            ObservableCollection<GeneralLedgerDetail> reportData = transactionsDataGrid.ItemsSource as ObservableCollection<GeneralLedgerDetail>;

            return reportData;
        }

        /// <summary>
        /// Values come from _criteria, that is from the last transaction search, not from the
        /// controls as they stand now.
        /// </summary>
        protected override void SetReportParameters(LorraniaReport report)
        {
            try
            {
                // Any exception thrown while these parameters are set, such as a missing parameter
                // name, is discarded by the empty catch, and the remaining assignments are
                // skipped.
                report.Parameters["DivisionName"].Value = UserContext.CurrentDivision.Name;

                if (_criteria.Customer != null)
                {
                    report.Parameters["CustomerName"].Value = _criteria.Customer.Name;
                }

                report.Parameters["ReportFromDate"].Value = _criteria.DateRangeFrom;
                report.Parameters["ReportToDate"].Value = _criteria.DateRangeTo;
            }
            catch { }
        }

        #endregion Report
    }   
}
