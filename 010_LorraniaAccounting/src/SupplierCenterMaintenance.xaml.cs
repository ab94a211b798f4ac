/*
 * Provides a supplier center screen with a supplier list on one side and, for the chosen supplier,
 * its details, bill-to address and a filtered grid of general ledger transactions. Search builds
 * the supplier list from cached parties using one of three mutually exclusive checkboxes or the
 * search text, and fills each supplier's open balance from unpaid aging rows. Opening a supplier
 * sets the show type, filter and current-year date range, then SearchTransaction copies those
 * controls into a shared criteria object and reloads the transaction grid. The IsProcessing flag
 * is raised around every programmatic control change so that the event handlers return early
 * instead of searching again. The same criteria object later supplies the report parameters.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Data;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Client.Dictionary;
using Lorrania.Client.UIManager;
using Lorrania.Client.Setup;
using Lorrania.Controls;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.Accounting.Service;
using Lorrania.Persistence.AccountingParameters;
using Lorrania.Maintenance.UIManager;
using Lorrania.Resources;
using SupplierCenterShowTypeEnum = Lorrania.BusinessObjects.Enums.AccountingDictionary.SupplierCenterShowTypeEnum;

namespace Lorrania.Accounting
{
    /// <summary>
    /// Interaction logic for SupplierCenterMaintenance.xaml
    /// </summary>
    public partial class SupplierCenterMaintenance :
		LorraniaMaintenanceWindowUserControl
	{
        /// <summary>
        /// Assigned in Initialize; LoadTransactionsDataGridData shows no transactions while it is
        /// null.
        /// </summary>
        private IGeneralLedgerDetailManager _generalLedgerDetailManager;
        /// <summary>
        /// LoadSupplierBalanceTotal leaves balances unchanged while this is null.
        /// </summary>
        private ISupplierAgingManager _supplierAgingManager;
        /// <summary>
        /// GetDefaultBillingAddress returns null while this is null, which leaves the bill-to box
        /// empty.
        /// </summary>
        private IAddressManager _addressManager;
        /// <summary>
        /// The supplier being viewed, stored in the base class's WorkingData; the cast gives null
        /// when the working data is not a Party.
        /// </summary>
        private Party Supplier
        {
            get { return WorkingData as Party; }
            set { WorkingData = value; }
        }
        /// <summary>
        /// Rows bound to mainListView; rebuilt by Search and passed by reference to the advanced
        /// search dialog, which may replace it.
        /// </summary>
        private ObservableCollection<Party> _supplierList;
        /// <summary>
        /// Created once and reused: CorrectSearchTransactionData resets and refills it before each
        /// transaction query, and SetReportParameters reads it when a report is built.
        /// </summary>
        private SupplierCenterSearchCriteria _criteria = new SupplierCenterSearchCriteria();
        
		#region Constructor/Initialize/LoadControlsData

		public SupplierCenterMaintenance()
        {           
            InitializeComponent();
		}

        /// <summary>
        /// this function is used to initialize the window
        /// </summary>
        public override void Initialize()
        {
            // The loaders below skip their work when these managers are null, so they are fetched
            // before base.Initialize.
            _generalLedgerDetailManager = ManagerFactory.GetInstance().GetManager<IGeneralLedgerDetailManager>();
            _supplierAgingManager = ManagerFactory.GetInstance().GetManager<ISupplierAgingManager>();
            _addressManager = ManagerFactory.GetInstance().GetManager<IAddressManager>();

            ReportGroupCode = "070";
            MainListControl = mainListView;
            
            base.Initialize();
        }

        /// <summary>
        /// this function is used to load the control's data
        /// </summary>
        protected override void LoadControlsData()
        {
            // The show type list is filled first so that SetupControlsForOpenExist has an entry to
            // select when a supplier opens.
            LoadShowTypeComboBoxData();

            // Checking the box under IsProcessing makes ActiveSuppliersCheckBox_Checked return
            // early, so only the explicit Search below runs.
            IsProcessing = true;
            activeSuppliersCheckBox.IsChecked = true;
            IsProcessing = false;

            Search();

            base.LoadControlsData();

            // Runs after the base load; without an opened supplier it leaves the grid empty but
            // still builds its columns.
            LoadTransactionsDataGridData();
        }

        private void LoadShowTypeComboBoxData()
        {
            IsProcessing = true;

            // ItemsSource is cleared first so the combo box rebinds to the dictionary even when
            // the same instance is assigned again.
            showTypeComboBox.ItemsSource = null;
            showTypeComboBox.ItemsSource = SupplierCenterDictionary.SupplierCenterShowType;
            showTypeComboBox.DisplayMemberPath = "Value";
            showTypeComboBox.SelectedValuePath = "Key";

            IsProcessing = false;
        }

        /// <summary>
        /// Rebuilds the supplier list from CachedData.PartyList according to whichever checkbox is
        /// checked; with none checked it filters by the search text. Each branch sorts by name and
        /// computes balances before the list is bound.
        /// </summary>
        private void Search()
        {
            IsProcessing = true;

            // Cleared first so that when no branch produces a list the main list is bound to null
            // rather than to the previous result.
            _supplierList = null;

            List<Party> supplierList = null;
            if (allSuppliersCheckBox.IsChecked == true)
            {
                supplierList = CachedData.PartyList
                               .Where(party1 => party1.Supplier == true)
                               .OrderBy(party1 => party1.Name).ToList();
                LoadSupplierBalanceTotal(supplierList);
            }
            else if (activeSuppliersCheckBox.IsChecked == true)
            {
                supplierList = CachedData.PartyList
                               .Where(party1 => party1.Supplier == true && party1.InactiveDate == null)
                               .OrderBy(party1 => party1.Name).ToList();
                LoadSupplierBalanceTotal(supplierList);
            }
            else if (allSuppliersWithOpenBalancesCheckBox.IsChecked == true)
            {
                // Balances must be computed before the filter below, because the open-balance test
                // reads BalanceTotal. Only positive totals pass, so suppliers with a zero or
                // negative balance are left out.
                supplierList = CachedData.PartyList
                               .Where(party1 => party1.Supplier == true)
                               .OrderBy(party1 => party1.Name).ToList();
                LoadSupplierBalanceTotal(supplierList);
                supplierList = supplierList.Where(party1 => party1.BalanceTotal > 0).ToList();
            }
            else
            {
                // The match ignores case. An empty search text matches every supplier, because
                // StartsWith with an empty string is always true.
                string searchValue = searchValueTextBox.Text;
                supplierList = CachedData.PartyList
                               .Where(party1 => party1.Supplier == true &&
                               (party1.Name.StartsWith(searchValue, StringComparison.CurrentCultureIgnoreCase) ||
                                party1.Name.EndsWith(searchValue, StringComparison.CurrentCultureIgnoreCase) ||
                                party1.Name.IndexOf(searchValue, StringComparison.CurrentCultureIgnoreCase) >= 0))
                               .OrderBy(party1 => party1.Name).ToList();
                LoadSupplierBalanceTotal(supplierList);
            }

            if (supplierList != null)
            {
               _supplierList = new ObservableCollection<Party>(supplierList);
            }

            IsProcessing = false;

            LoadMainListControlData();
        }

        /// <summary>
        /// Sets BalanceTotal on each supplier to the sum of NetAmount minus AppliedAmount over its
        /// unpaid aging rows. For example, rows of 100 with 40 applied and 50 with none applied
        /// give 60 + 50 = 110. A supplier with no unpaid rows gets 0.
        /// </summary>
        private void LoadSupplierBalanceTotal(List<Party> supplierList)
        {
            if (_supplierAgingManager != null && supplierList != null)
            {
                // Loaded once per call and then scanned for every supplier, rather than queried
                // per supplier.
                List<SupplierAging> supplierAgingList = 
                    _supplierAgingManager.FindUnpaid();

                int maxSupplierLength = supplierList.Count;
                for (int i = 0; i < maxSupplierLength; i++)
                {
                    Party currentSupplier = supplierList[i];

                    decimal? balance = supplierAgingList.Where(supplierAging1 => 
                        supplierAging1.SupplierFK == currentSupplier.Id)
                        .Sum(supplierAging1 => supplierAging1.NetAmount - supplierAging1.AppliedAmount );
                    if (balance != null)
                    {
                       currentSupplier.BalanceTotal = (decimal)balance;
                    }
                    else
                    {
                        currentSupplier.BalanceTotal = 0;
                    }                    
                }
            }
        }

        /// <summary>
        /// This function is used to load the main list control data
        /// </summary>
        protected override void LoadMainListControlData()
        {
            IsProcessing = true;

            // Setting ItemsSource to null first forces the list view to rebind even if the same
            // collection is assigned again.
            mainListView.ItemsSource = null;
            mainListView.ItemsSource = _supplierList;
            
            IsProcessing = false;

            base.LoadMainListControlData();
        }

        /// <summary>
        /// this function is used to setup the main list control
        /// </summary>
        protected override void SetupMainListControl()
        {
            // Builds a two-column grid view of name and balance total, then sorts the list by
            // name.
            GridView mainListViewGridView = new GridView();
            mainListViewGridView.AllowsColumnReorder = true;
            mainListViewGridView.Columns.Clear();

            GridViewColumn column = Setup.AddListViewTextColumn(ColumnMode.Static, LorraniaGUILanguage.GetGUIText("Common", "Name"), TextAlignment.Center, "Name", TextAlignment.Left);
            mainListViewGridView.Columns.Insert(0, column);
            column = Setup.AddListViewStandardCurrencyColumn(ColumnMode.Static, LorraniaGUILanguage.GetGUIText("Common", "BalanceTotal"), TextAlignment.Center, "BalanceTotal", TextAlignment.Right);
            mainListViewGridView.Columns.Insert(1, column);

           
            mainListView.View = mainListViewGridView;
            mainListView.Sort("Name", ListSortDirection.Ascending);
        }

        
        #endregion Constructor/Initialize/LoadControlsData

        #region Search

        /// <summary>
        /// Refills the filter combo box for the chosen show type. Bill and bill payment use
        /// key/value dictionaries, while All and Expense list general ledger accounts of one type
        /// code, headed by an "all accounts" entry. Any other show type leaves the combo box empty.
        /// </summary>
        private void LoadFilterByComboBoxData(SupplierCenterShowTypeEnum showType)
        {
            IsProcessing = true;

            // WPF does not allow Items to be cleared while ItemsSource is set, so a list filled
            // item by item is cleared through Items and a bound list is released by clearing
            // ItemsSource.
            if (filterByComboBox.ItemsSource == null && filterByComboBox.Items.Count > 0)
            {
                filterByComboBox.Items.Clear();
            }
            else
            {
                filterByComboBox.ItemsSource = null;
            }

            switch (showType)
            {
                case SupplierCenterShowTypeEnum.Bill:
                    filterByComboBox.ItemsSource = SupplierCenterDictionary.SupplierCenterBillsFilterBy;
                    filterByComboBox.DisplayMemberPath = "Value";
                    filterByComboBox.SelectedValuePath = "Key";
                    break;
                case SupplierCenterShowTypeEnum.BillPayment:
                    filterByComboBox.ItemsSource = SupplierCenterDictionary.SupplierCenterBillPaymentsFilterBy;
                    filterByComboBox.DisplayMemberPath = "Value";
                    filterByComboBox.SelectedValuePath = "Key";
                    break;
                case SupplierCenterShowTypeEnum.All:
                    filterByComboBox.ItemsSource = null;
                    // This account has only a Description. It stands for every account and is the
                    // object CorrectSearchTransactionData passes as FilterBy when it is selected.
                    GeneralLedgerAccount allGeneralLedgerAccount = new GeneralLedgerAccount();
                    allGeneralLedgerAccount.Description = LorraniaGUILanguage.GetGUIText("Common", "AllAccounts");
                    filterByComboBox.Items.Add(allGeneralLedgerAccount);
                    List<GeneralLedgerAccount> generalLedgerAccountList =
                        CachedData.GeneralLedgerAccountList
                        .Where(generalLedgerAccount1 => generalLedgerAccount1.GeneralLedgerAccountType.Code == "001")
                        .ToList();
                    int maxGeneralLedgerAccount = generalLedgerAccountList.Count;
                    for (int i = 0; i < maxGeneralLedgerAccount; i++)
                    {
                        GeneralLedgerAccount currentGeneralLedgerAccount = generalLedgerAccountList[i];
                        filterByComboBox.Items.Add(currentGeneralLedgerAccount);
                    }
                    // Switches the combo box to a multi-column account layout, because these
                    // entries are account objects and not key/value pairs.
                    SetupAccountComboBox();                    
                    break;
                case SupplierCenterShowTypeEnum.Expense:
                    filterByComboBox.ItemsSource = null;
                    GeneralLedgerAccount allGeneralLedgerAccount1 = new GeneralLedgerAccount();
                    allGeneralLedgerAccount1.Description = LorraniaGUILanguage.GetGUIText("Common", "AllAccounts");
                    filterByComboBox.Items.Add(allGeneralLedgerAccount1);
                    List<GeneralLedgerAccount> generalLedgerAccountList1 =
                        CachedData.GeneralLedgerAccountList
                        .Where(generalLedgerAccount1 => generalLedgerAccount1.GeneralLedgerAccountType.Code == "007")
                        .ToList();
                    int maxGeneralLedgerAccount1 = generalLedgerAccountList1.Count;
                    for (int i = 0; i < maxGeneralLedgerAccount1; i++)
                    {
                        GeneralLedgerAccount currentGeneralLedgerAccount = generalLedgerAccountList1[i];
                        filterByComboBox.Items.Add(currentGeneralLedgerAccount);
                    }
                    SetupAccountComboBox();
                    break;
            }

            IsProcessing = false;
        }

        private void SetupAccountComboBox()
        {
            // The closed combo box shows this property, while the drop-down shows the number and
            // description columns built below.
            filterByComboBox.DisplayMemberPath = "AccountNumberAndDescription";

            filterByComboBox.Columns.Clear();
            int index = 0;

            LorraniaDataGridTextColumn accountNumberColumn = new LorraniaDataGridTextColumn();
            accountNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AccountNumber"));
            accountNumberColumn.ColumnMode = ColumnMode.Static;
            accountNumberColumn.Binding = new Binding("AccountNumber");
            accountNumberColumn.Width = DataGridLength.Auto;
            this.filterByComboBox.Columns.Insert(index, accountNumberColumn);
            index += 1;

            LorraniaDataGridTextColumn descriptionColumn = new LorraniaDataGridTextColumn();
            descriptionColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            descriptionColumn.ColumnMode = ColumnMode.Static;
            descriptionColumn.Binding = new Binding("Description");
            descriptionColumn.Width = DataGridLength.Auto;
            this.filterByComboBox.Columns.Insert(index, descriptionColumn);
            index += 1;

            // The drop-down is sorted by account number after the columns are built.
            filterByComboBox.Sort("AccountNumber", ListSortDirection.Ascending);
        }

        #endregion Search

        #region Event Handler

        #region Checked/Unchecked

        /// <summary>
        /// Together with the other Checked handlers, this makes the three checkboxes act as a
        /// single choice. Unchecking the other two under IsProcessing makes their Unchecked
        /// handlers return early, so Search runs only once.
        /// </summary>
        private void AllSuppliersCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            IsProcessing = true;
            if (activeSuppliersCheckBox.IsChecked == true)
            {
                activeSuppliersCheckBox.IsChecked = false;
            }
            if (allSuppliersWithOpenBalancesCheckBox.IsChecked == true)
            {
                allSuppliersWithOpenBalancesCheckBox.IsChecked = false;
            }
            IsProcessing = false;

            Search();
        }

        /// <summary>
        /// With every checkbox cleared, Search falls through to the search text branch.
        /// </summary>
        private void AllSuppliersCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            Search();
        }

        private void ActiveSuppliersCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            IsProcessing = true;
            if (allSuppliersCheckBox.IsChecked == true)
            {
                allSuppliersCheckBox.IsChecked = false;
            }
            if (allSuppliersWithOpenBalancesCheckBox.IsChecked == true)
            {
                allSuppliersWithOpenBalancesCheckBox.IsChecked = false;
            }
            IsProcessing = false;

            Search();
        }

        private void ActiveSuppliersCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            Search();
        }

        private void AllSuppliersWithOpenBalancesCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            IsProcessing = true;
            if (allSuppliersCheckBox.IsChecked == true)
            {
                allSuppliersCheckBox.IsChecked = false;
            }
            if (activeSuppliersCheckBox.IsChecked == true)
            {
                activeSuppliersCheckBox.IsChecked = false;
            }
            IsProcessing = false;

            Search();
        }

        private void AllSuppliersWithOpenBalancesCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            Search();
        }

        #endregion Checked/Unchecked

        #region TextChanged

        /// <summary>
        /// Typing clears all three checkboxes, so Search uses the search text branch. IsProcessing
        /// stops each unchecking from starting its own search.
        /// </summary>
        private void SearchValueTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (IsProcessing)
                return;

            IsProcessing = true;
            
            if (allSuppliersCheckBox.IsChecked == true)
            {
                allSuppliersCheckBox.IsChecked = false;
            }
            if (activeSuppliersCheckBox.IsChecked == true)
            {
                activeSuppliersCheckBox.IsChecked = false;
            }
            if (allSuppliersWithOpenBalancesCheckBox.IsChecked == true)
            {
                allSuppliersWithOpenBalancesCheckBox.IsChecked = false;
            }
            
            IsProcessing = false;

            Search();
        }

        #endregion TextChanged

        #region Button Click

        private void AdvanceSearchButton_Click(object sender, RoutedEventArgs e)
        {
            // Set for the whole dialog so control events raised meanwhile do not start a search;
            // the list is rebound afterwards from whatever the dialog left in _supplierList.
            IsProcessing = true;

            int searchWhat = 3; //3:name
            int searchIn = 0; //0:All
            int status = 0; //0:All

            string searchValue = string.Empty;

            // _supplierList is passed by reference, so the dialog's result replaces the current
            // list directly instead of going through Search.
            Lorrania.Client.UIManager.UIManager.ShowPartyAdvanceSearchDialog(ref searchWhat, ref searchIn, ref status, ref searchValue, null, true, ref _supplierList, PartySearchEnum.Supplier, true);

            IsProcessing = false;

            LoadMainListControlData();
        }

        #endregion Button Click

        #endregion Event Handler

        #region LorraniaMaintenanceWindowUserControl

        #region Set Binding

        /// <summary>
        /// this function is used to set the binding
        /// </summary>
        protected override void SetBinding()
        {
            // Binding paths are resolved against the control's data context, the opened Party; the
            // term box shows the nested Term.Description.
            supplierTextBox.SetBinding(TextBox.TextProperty, "Name");
            emailTextBox.SetBinding(TextBox.TextProperty, "Email");
            phoneTextBox.SetBinding(TextBox.TextProperty, "Phone");
            faxTextBox.SetBinding(TextBox.TextProperty, "Fax");
            termTextBox.SetBinding(ComboBox.TextProperty, "Term.Description");
            notesTextBox.SetBinding(TextBox.TextProperty, "Notes");

            base.SetBinding();
        }

        #endregion Set Binding

        #region Set Controls Status

        protected override void SetControlsStatus()
        {

        }

        protected override void SetMainButtonsStatus()
        {
        }

        /// <summary>
        /// Returns the existing data as a Party, or null when it is some other entity type.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase rs = existData as Party;

            return rs;
        }

        /// <summary>
        /// Prepares the screen for an opened supplier in a fixed order: address, show type, filter
        /// list, filter selection, date range and then a single transaction search. Every selection
        /// is made under IsProcessing so its change handler does not search early.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            IsProcessing = true;
            
            Address billingAddress = GetDefaultBillingAddress(Supplier);
            LoadAddressDetailData(billingAddress, billToTextBox);

            int index = -1;
            if (showTypeComboBox.Items.Count > 0)
            {
                index = 0;
            }
            // Index 0 selects the first show type; the cast of SelectedValue below assumes that an
            // entry is selected.
            showTypeComboBox.SelectedIndex = index;

            IsProcessing = false;

            SupplierCenterShowTypeEnum showType = 
                (SupplierCenterShowTypeEnum)showTypeComboBox.SelectedValue;
            // Called outside the guard because LoadFilterByComboBoxData raises and clears
            // IsProcessing itself.
            LoadFilterByComboBoxData(showType);

            IsProcessing = true;

            index = -1;
            if (filterByComboBox.Items.Count > 0)
            {
                index = 0;
            }
            // Index 0 picks the first filter entry; with an empty list, -1 leaves nothing
            // selected.
            filterByComboBox.SelectedIndex = index; 

            DateTime date = DateTime.Today;
            // Steps back to day 1 of the current year: on day 74, AddDays(-73) lands on the first
            // of January. The end date is one year later minus a day, the last day of the same
            // year.
            date = date.AddDays(-date.DayOfYear + 1);
            filterDateDateRangePicker.StartDate = date;
            filterDateDateRangePicker.EndDate = date.AddYears(1).AddDays(-1);


            IsProcessing = false;

            // Runs once after all controls are set, so the first transaction query already uses
            // the final show type, filter and dates.
            SearchTransaction();

            base.SetupControlsForOpenExist();
        }

        /// <summary>
        /// Looks up the first billing address for the supplier through the address manager, giving
        /// null when there is no supplier or no manager.
        /// </summary>
        private Address GetDefaultBillingAddress(Party supplier)
        {
            Address address = null;

            if (supplier != null && _addressManager != null)
            {
                address = _addressManager.FindFirstBillingAddressByPartyId(supplier.Id);
            }

            return address;
        }

        /// <summary>
        /// Formats an address as lines: Address1, Address2, AddressAlt, then a "city, state zip"
        /// line. For example, Address1 "A1", City "C", state code "S" and zip "Z" give "A1\nC, S
        /// Z". Empty parts are skipped, and a null address clears the text box.
        /// </summary>
        private void LoadAddressDetailData(Address address, LorraniaTextBox textBox)
        {
            string addressDetail = String.Empty;
            if (address != null)
            {
                if (address.Address1 != null && address.Address1.Length > 0)
                {
                    addressDetail += address.Address1;
                }

                if (address.Address2 != null && address.Address2.Length > 0)
                {
                    addressDetail += "\n" + address.Address2;
                }

                if (address.AddressAlt != null && address.AddressAlt.Length > 0)
                {
                    addressDetail += "\n" + address.AddressAlt;
                }

                string city = String.Empty;
                if (address.City != null && address.City.Length > 0)
                {
                    city += address.City;
                }

                if (address.State != null && address.State.Code != null && address.State.Code.Length > 0)
                {
                    city += ", " + address.State.Code;
                }

                if (address.ZipCode != null && address.ZipCode.Length > 0)
                {
                    city += " " + address.ZipCode;
                }

                // The city line is added only when at least one of city, state or zip is present.
                if (city.Length > 0)
                {
                    addressDetail += "\n" + city;
                }
            }

            textBox.Text = addressDetail;
        }

        #endregion Set Controls Status
        #region Reporting

		/// <summary>
		/// Reports print the rows currently shown in the transaction grid; this is null when no
		/// transactions have been loaded.
		/// </summary>
		protected override object LoadReportData(ReportDivision reportDivision)
		{
		    var selectedDatas = transactionsDataGrid.ItemsSource as ObservableCollection<GeneralLedgerDetail>;

            return selectedDatas;
		}

		/// <summary>
		/// This function is used to set report's parameters
		/// </summary>
		protected override void SetReportParameters(LorraniaReport report)
		{
            // Any exception while setting a parameter, such as a parameter name the report lacks,
            // is caught and ignored, which leaves that parameter and the ones after it unset.
            try
            {
                report.Parameters["DivisionName"].Value = UserContext.CurrentDivision.Name;
                // An empty name is used when no supplier is set in the criteria.
                report.Parameters["SupplierName"].Value = _criteria.Supplier != null ? _criteria.Supplier.Name : string.Empty;
                report.Parameters["ReportFromDate"].Value = _criteria.DateRangeFrom;
                report.Parameters["ReportToDate"].Value = _criteria.DateRangeTo;
            }
            catch ( Exception )
            {

            }
		}

		#endregion Reporting

        #endregion LorraniaMaintenanceWindowUserControl

        #region Search Transaction

        /// <summary>
        /// Copies the controls into _criteria, then reloads the grid only if validation passes.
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
        /// Rebuilds _criteria from the current controls. ResetAll runs first so that values from an
        /// earlier search do not carry over when a picker date is empty.
        /// </summary>
        protected virtual void CorrectSearchTransactionData()
        {
            _criteria.ResetAll();
            _criteria.Supplier = Supplier;
            _criteria.ShowType = (SupplierCenterShowTypeEnum)showTypeComboBox.SelectedValue;
            // Account-based show types pass the selected account object (possibly the "all
            // accounts" entry); dictionary-based show types pass the entry's Key.
            if (_criteria.ShowType == SupplierCenterShowTypeEnum.Expense || _criteria.ShowType == SupplierCenterShowTypeEnum.All)
            {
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

            // A reversed range is swapped: from day 10 to day 3 becomes from day 3 to day 10.
            if (_criteria.DateRangeTo != null && _criteria.DateRangeFrom != null && ((DateTime)_criteria.DateRangeTo) < ((DateTime)_criteria.DateRangeFrom))
            {
                DateTime tempDate = (DateTime)_criteria.DateRangeTo;
                _criteria.DateRangeTo = _criteria.DateRangeFrom;
                _criteria.DateRangeFrom = tempDate;
            }
        }

        /// <summary>
        /// Accepts every criteria; kept virtual so a derived class can block the query.
        /// </summary>
        protected virtual bool ValidateSearchTransactionData()
        {
            return true;
        }
        
        /// <summary>
        /// Queries general ledger details for _criteria and labels each row's TransactionType from
        /// its first non-null foreign key, checked in the order shown. The columns are rebuilt even
        /// when no supplier is open or the query returns null, in which case the grid stays empty.
        /// </summary>
        private void LoadTransactionsDataGridData()
        {
            IsProcessing = true;

            // Cleared first so a failed or skipped query does not leave the previous supplier's
            // rows showing.
            transactionsDataGrid.ItemsSource = null;
            if (Supplier != null && _generalLedgerDetailManager != null)
            {
                List<Lorrania.BusinessObjects.GeneralLedgerDetail> generalLedgerDetailList =
                    _generalLedgerDetailManager.FindByCriteria(_criteria);

                if (generalLedgerDetailList != null)
                {
                    int max = generalLedgerDetailList.Count;
                    for (int i = 0; i < max; i++)
                    {
                        Lorrania.BusinessObjects.GeneralLedgerDetail generalLedgerDetail = generalLedgerDetailList[i];
                        if (generalLedgerDetail.GeneralJournalEntryFK != null)
                        {
                            generalLedgerDetail.TransactionType = LorraniaGUILanguage.GetGUIText("Common", "GeneralJournalEntry");
                        }
                        else if (generalLedgerDetail.BillPaymentFK != null)
                        {
                            generalLedgerDetail.TransactionType = LorraniaGUILanguage.GetGUIText("Common", "BillPayment");
                        }
                        else if (generalLedgerDetail.CustomerDepositFK != null)
                        {
                            generalLedgerDetail.TransactionType = LorraniaGUILanguage.GetGUIText("Common", "CustomerDeposit");
                        }
                        else if (generalLedgerDetail.CustomerPaymentFK != null)
                        {
                            // A customer payment row whose payment type is null gets no label
                            // here; type code "002" is shown as an unapplied payment and any other
                            // code as a customer payment.
                            if (generalLedgerDetail.CustomerPaymentType != null)
                            {
                                if (generalLedgerDetail.CustomerPaymentType.Code == "002")
                                {
                                    generalLedgerDetail.TransactionType = LorraniaGUILanguage.GetGUIText("Common", "UnappliedPayment");
                                }
                                else
                                {
                                    generalLedgerDetail.TransactionType = LorraniaGUILanguage.GetGUIText("Common", "CustomerPayment");
                                }
                            }
                        }
                        else if (generalLedgerDetail.PurchaseOrderReceivingFK != null)
                        {
                            generalLedgerDetail.TransactionType = LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrderReceiving");
                        }
                        else if (generalLedgerDetail.InvoiceFK != null)
                        {
                            generalLedgerDetail.TransactionType = LorraniaGUILanguage.GetGUIText("Common", "Invoice");
                        }
                    }
                    // The grid gets a new collection, which LoadReportData later reads back as its
                    // report data.
                    transactionsDataGrid.ItemsSource = new ObservableCollection<GeneralLedgerDetail>(generalLedgerDetailList);
                }
            }

            SetupTransactionsDataGrid();
            
            IsProcessing = false;
        }

        /// <summary>
        /// Clears and rebuilds the six transaction columns on every load, then applies saved user
        /// preferences. The preferences must be loaded after the columns exist, so
        /// LoadUserPreferences stays last.
        /// </summary>
        private void SetupTransactionsDataGrid()
        {
            Binding binding = null;

            transactionsDataGrid.Columns.Clear();
            int index = 0;

            // Transaction Type
            LorraniaDataGridTextColumn transactionTypeColumn = new LorraniaDataGridTextColumn();
            transactionTypeColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Type"));
            transactionTypeColumn.ColumnMode = ColumnMode.Static;
            transactionTypeColumn.Binding = new Binding("TransactionType");
            transactionTypeColumn.Width = DataGridLength.Auto;
            transactionsDataGrid.Columns.Insert(index, transactionTypeColumn);
            index += 1;

            // Number
            LorraniaDataGridTextColumn numberColumn = new LorraniaDataGridTextColumn();
            numberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Number"));
            numberColumn.ColumnMode = ColumnMode.Static;
            binding = new Binding("TransactionNumber");
            // OneWay keeps the grid from writing edits back to TransactionNumber; the Account
            // column below uses the same mode.
            binding.Mode = BindingMode.OneWay;
            numberColumn.Binding = binding;
            numberColumn.Width = DataGridLength.Auto;
            transactionsDataGrid.Columns.Insert(index, numberColumn);
            index += 1;

            // Date
            LorraniaDataGridDateColumn dateColumn = new LorraniaDataGridDateColumn();
            dateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Date"));
            dateColumn.ColumnMode = ColumnMode.Static;
            dateColumn.Binding = new Binding("DateStamp");
            dateColumn.Width = DataGridLength.Auto;
            transactionsDataGrid.Columns.Insert(index, dateColumn);
            index += 1;

            // Due Date
            LorraniaDataGridDateColumn dueDateColumn = new LorraniaDataGridDateColumn();
            dueDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DueDate"));
            dueDateColumn.ColumnMode = ColumnMode.Static;
            dueDateColumn.Binding = new Binding("DueDate");
            dueDateColumn.Width = DataGridLength.Auto;
            transactionsDataGrid.Columns.Insert(index, dueDateColumn);
            index += 1;

            // Account
            LorraniaDataGridTextColumn accountColumn = new LorraniaDataGridTextColumn();
            accountColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Account"));
            accountColumn.ColumnMode = ColumnMode.Static;
            binding = new Binding("Account");
            binding.Mode = BindingMode.OneWay;
            accountColumn.Binding = binding;
            accountColumn.Width = DataGridLength.Auto;
            transactionsDataGrid.Columns.Insert(index, accountColumn);
            index += 1;

            // Amount
            LorraniaDataGridStandardCurrencyColumn amountColumn = new LorraniaDataGridStandardCurrencyColumn();
            amountColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Amount"));
            amountColumn.ColumnMode = ColumnMode.Static;
            amountColumn.Binding = new Binding("Amount");
            amountColumn.Width = DataGridLength.Auto;
            transactionsDataGrid.Columns.Insert(index, amountColumn);
            index += 1;

            // End      
            transactionsDataGrid.LoadUserPreferences();
        }
        #endregion Search Transaction

        #region Edit Supplier
        
        /// <summary>
        /// Opens the party maintenance window for the current supplier; Supplier is null when none
        /// is open.
        /// </summary>
        private void EditSupplierButton_Click(object sender, RoutedEventArgs e)
        {
            EditSupplier();
        }

        private void EditSupplier()
        {
            Lorrania.Maintenance.UIManager.UIManager.ShowPartyMaintenanceWindow(Supplier);
        }

        #endregion Edit Supplier

        #region Show Transaction

        private void ShowTypeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            // Rebuilds the filter list for the new show type and selects its first entry under
            // IsProcessing, so FilterByComboBox_SelectionChanged does not search before the single
            // SearchTransaction below.
            SupplierCenterShowTypeEnum showType =
                (SupplierCenterShowTypeEnum)showTypeComboBox.SelectedValue;
            LoadFilterByComboBoxData(showType);

            IsProcessing = true;

            int index = -1;
            if (filterByComboBox.Items.Count > 0)
            {
                index = 0;
            }
            filterByComboBox.SelectedIndex = index;

            IsProcessing = false;

            SearchTransaction();
        }

        /// <summary>
        /// Like the date handlers below, this re-runs the transaction search only for user changes,
        /// since programmatic changes happen under IsProcessing.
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

        #endregion Show Transaction

        #region Open Transaction

        private void TransactionsDataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            OpenTransaction();
            // Marking the event handled stops the double click from also reaching parent elements.
            e.Handled = true;
        }

        /// <summary>
        /// Only rows from a bill payment or a general journal entry open a window, bill payment
        /// taking precedence; double-clicking any other row does nothing.
        /// </summary>
        private void OpenTransaction()
        {
            if (transactionsDataGrid.SelectedItem is GeneralLedgerDetail generalLedgerDetail)
            {
                if (generalLedgerDetail.BillPaymentFK != null)
                {
                    Lorrania.Accounting.UIManager.UIManager.ShowBillPaymentMaintenanceWindow(generalLedgerDetail.BillPaymentFK.Value);
                }
                else if (generalLedgerDetail.GeneralJournalEntryFK != null)
                {
                    Lorrania.Accounting.UIManager.UIManager.ShowGeneralJournalEntryMaintenanceWindow(generalLedgerDetail.GeneralJournalEntryFK.Value);
                }
            }
        }

        #endregion Open Transaction
    }
}
