/*
 * Drives an invoice query screen. The user fills filter controls, SetCriteria copies them into the
 * shared _searchCriteria object, and SearchData hands that object to the invoice query manager.
 * DisplayResult then shows the returned DataTable in a new or replacing dock window, and the
 * grid's columns depend on the chosen summary mode: detail, invoice or customer. In customer mode,
 * GetFilteredResults first reshapes the table into per-period rows. Named filters are saved by
 * flattening _searchCriteria into the numbered Criteria01–Criteria26 strings of a
 * ReportFilterCriteria, and are restored by parsing the same slots back and pushing them into the
 * controls with SetFilterForm.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Linq;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using DevComponents.WpfDock;
using DevComponents.WpfRibbon;
using DevExpress.XtraReports.UI;
using Lorrania.BusinessObjects;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Client.Dictionary;
using Lorrania.Client.Security;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Invoices.Reports;
using Lorrania.Invoices.Util;
using Lorrania.Persistence.QueryParameters;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.Query.Service;

using InvoiceDictionary = Lorrania.Client.Dictionary.InvoiceDictionary;
using InvoiceSortOptionsDetailEnum = Lorrania.BusinessObjects.Enums.InvoiceDictionary.InvoiceSortOptionsDetailEnum;
using InvoiceSortOptionsCustomerEnum = Lorrania.BusinessObjects.Enums.InvoiceDictionary.InvoiceSortOptionsCustomerEnum;
using InvoiceStatusTypeEnum = Lorrania.BusinessObjects.Enums.InvoiceDictionary.InvoiceStatusTypeEnum;
using InvoiceDateRangeOptionsEnum = Lorrania.BusinessObjects.Enums.InvoiceDictionary.InvoiceDateRangeOptionsEnum;

#endregion

namespace Lorrania.Invoices
{
	/// <summary>
	/// Interaction logic for InvoiceReport.xaml
	/// </summary>
	public partial class InvoiceReport : LorraniaQueryWindowUserControl
	{
		#region Private Variables

		#region Services

		/// <summary>
		/// Used only by ValidateSearchData, to confirm that an exact-match part number resolves to
		/// an existing item before a search runs.
		/// </summary>
		private IItemManager _itemManager;
        /// <summary>
        /// Used only by SetFilterCriteria, to attach a report type to a filter record before it is
        /// saved.
        /// </summary>
        private IReportTypeManager _reportTypeManager;
        /// <summary>
        /// Loads, saves, re-reads and deletes the saved filters. Several methods test it for null
        /// and quietly skip their work, so these paths do nothing until Initialize has assigned it.
        /// </summary>
        private IReportFilterCriteriaManager _reportFilterCriterialManager;
		/// <summary>
		/// Runs the actual search in SearchData and returns the DataTable that DisplayResult turns
		/// into a grid.
		/// </summary>
		private IInvoiceQueryManager _invoiceQueryManager;

        #endregion Services

		/// <summary>
		/// Backs the predefined-filter combo box. It stays null until
		/// LoadPredefinedCriteriaComboBoxesData gets a non-null list. Save, SaveAs and
		/// DeleteCriteria then change this same instance in place, so the combo sees added,
		/// replaced and removed filters without being reloaded.
		/// </summary>
		private ObservableCollection<ReportFilterCriteria> _reportFilterCriteria = null;

        /// <summary>
        /// The division whose data fills the division-dependent combos (calendar periods,
        /// customers, fiscal calendars). Each loader compares it with UserContext.CurrentDivision
        /// to choose between the cached lists and a fresh query through a manager.
        /// </summary>
        private Division _division;

        /// <summary>
        /// Built in LoadSecurityPermissions. The amounts flag hides the second customer sort combo,
        /// and the prices flag decides whether the detail grid gets a price column.
        /// </summary>
        private InvoicePermissions _invoicePermissions;

        /// <summary>
        /// Shared scratch object. SetCriteria and SetCriteriaForSearchSave rebuild it from the
        /// controls, the predefined-filter handler rebuilds it from a saved record, and SearchData,
        /// ShowDockWindow, SetFilterForm and SetFilterCriteria read it. Whichever of these ran last
        /// decides its contents.
        /// </summary>
        private InvoiceReportSearchCriteria _searchCriteria;

        /// <summary>
        /// Remembered detail-mode sort choices. They start as these defaults for the first load,
        /// are captured from the three sort combos when the user switches to customer summary, and
        /// are written back by LoadAllSortOptions when detail or invoice summary is chosen again.
        /// </summary>
        private InvoiceSortOptionsDetailEnum _invoiceSortOptionsDetailOneEnum = InvoiceSortOptionsDetailEnum.InvoiceNumber;
        private InvoiceSortOptionsDetailEnum _invoiceSortOptionsDetailTwoEnum = InvoiceSortOptionsDetailEnum.Customer;
        private InvoiceSortOptionsDetailEnum _invoiceSortOptionsDetailThreeEnum = InvoiceSortOptionsDetailEnum.DueDate;

        /// <summary>
        /// Remembered customer-mode sort choices. They are captured only when leaving customer
        /// summary while the first sort combo still holds a customer enum value, and are restored
        /// by LoadCustomerSortOptions.
        /// </summary>
        private InvoiceSortOptionsCustomerEnum _invoiceSortOptionsCustomerOneEnum = InvoiceSortOptionsCustomerEnum.Customer;
        private InvoiceSortOptionsCustomerEnum _invoiceSortOptionsCustomerTwoEnum = InvoiceSortOptionsCustomerEnum.Count;

        /// <summary>
        /// Width of the navigation pane's dock before it was collapsed. The collapse, expand and
        /// size-change handlers share it so the pane can return to its earlier size.
        /// </summary>
        private double _oldDockSize;

        #endregion Private Variables

        /// <summary>
        /// Initializes a new instance of the <see cref="InvoiceReport" /> class.
        /// </summary>
        public InvoiceReport()
        {
            // Only builds the XAML-defined controls. The manager fields, FilterCriteria and
            // _searchCriteria are assigned later, in Initialize.
            InitializeComponent();
        }

		/// <summary>
		/// Initializes this instance.
		/// </summary>
		public override void Initialize()
		{
            // Singleton factory access
            _reportFilterCriterialManager = ManagerFactory.GetInstance().GetManager<IReportFilterCriteriaManager>();
            // Each manager comes from the shared factory instance. They are fetched before
            // base.Initialize(), so any work that call triggers already sees non-null managers.
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _reportTypeManager = ManagerFactory.GetInstance().GetManager<IReportTypeManager>();
            _invoiceQueryManager = ManagerFactory.GetInstance().GetManager<IInvoiceQueryManager>();

            // Both criteria objects are created up front, so FilterCriteria and _searchCriteria
            // are non-null before the user picks or saves a filter.
            FilterCriteria = new ReportFilterCriteria();
			_searchCriteria = new InvoiceReportSearchCriteria();

			// Setup the report group code.
			ReportGroupCode = "032";

			// Setup the maintenance security codes.
			MaintenanceModuleCode = "107";
			MaintenanceModulePermissionCode = "107001";

            // Starting with the user's own division makes each division-dependent loader take its
            // "same division" branch and use the cached current-division lists. It is assigned
            // before base.Initialize() so any loading done during that call sees it.
            _division = UserContext.CurrentDivision;
			
			base.Initialize();
		}

		/// <summary>
		/// Reads the two invoice-specific permissions for the current user and division before
		/// calling the base method. Afterwards it copies the amount flag into
		/// InvoiceDictionary.ShowAmount. That member is reached through the type name, so it is
		/// static and the setting applies to every other reader of InvoiceDictionary in the
		/// process.
		/// </summary>
		protected override void LoadSecurityPermissions()
		{
            _invoicePermissions = new InvoicePermissions();
            // InvoiceShowAmounts later decides whether LoadCustomerSortOptions shows the second
            // customer sort combo. InvoiceShowPrices decides whether SummaryByDetails adds the
            // price column.
            _invoicePermissions.InvoiceShowAmounts = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "107", "107002");
            _invoicePermissions.InvoiceShowPrices = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "107", "107003");

			base.LoadSecurityPermissions();

            // AccessPrivilege is read with .Value, so the privilege must carry a value here; a
            // null one throws instead of being treated as false.
            InvoiceDictionary.ShowAmount = _invoicePermissions.InvoiceShowAmounts.AccessPrivilege.Value;
		}

        /// <summary>
        /// Fills every combo box after the base class has loaded its own data. The loaders are
        /// independent except that LoadPredefinedCriteriaComboBoxesData raises and lowers
        /// IsProcessing around its own work.
        /// </summary>
        protected override void LoadControlsData()
        {
            base.LoadControlsData();
            LoadCalendarPeriodComboBox();
            LoadClassComboboxes();
            LoadCustomerComboboxes();
            LoadDateOptionsComboBox();
            LoadDivisionComboBox();
            LoadFiscalCalendarComboBox();
            LoadInvoiceComboBox();
            LoadPredefinedCriteriaComboBoxesData();
            LoadSortOptionsComboBoxes();
        }

        /// <summary>
        /// Chooses a source list in three cases. With no division it uses the full cached
        /// CalendarPeriodList. With a division other than the user's it queries the manager by that
        /// division's Id. With the user's own division it uses the cached list again. A null query
        /// result leaves an empty collection, so the combo becomes empty rather than keeping old
        /// items.
        /// </summary>
        private void LoadCalendarPeriodComboBox()
        {
            ICalendarPeriodManager calendarPeriodManager = ManagerFactory.GetInstance().GetManager<ICalendarPeriodManager>();
            ObservableCollection<CalendarPeriod> calendarPeriods = new ObservableCollection<CalendarPeriod>();

            // True when _division is null or differs from the user's division. The inner test then
            // separates the null case (fall back to the cache) from the other-division case (query
            // the manager).
            if (_division == null || _division.Id != UserContext.CurrentDivision.Id)
            {
                if (_division != null)
                {
                    List<CalendarPeriod> calendarPeriodList = calendarPeriodManager.FindAllByDivisionId(_division.Id);

                    if (calendarPeriodList != null)
                        calendarPeriods = new ObservableCollection<CalendarPeriod>(calendarPeriodList);
                }
                else
                    calendarPeriods = CachedData.CalendarPeriodList;

                // Both branches end in the same loader call; only the source list differs.
                GenericUtil<CalendarPeriod>.LoadComboBoxCachedData(calendarPeriods, new ComboBox[] { calendarPeriodComboBox.ComboBox });
            }
            else
            {
                GenericUtil<CalendarPeriod>.LoadComboBoxCachedData(CachedData.CalendarPeriodList, new ComboBox[] { calendarPeriodComboBox.ComboBox });
            }

            // Items are shown by Description and sorted ascending by it. A sort description is
            // added on every call, and DivisionComboBox_SelectionChanged calls this method again.
            calendarPeriodComboBox.DisplayMemberPath = "Description";
            calendarPeriodComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description",
                System.ComponentModel.ListSortDirection.Ascending));
        }

        /// <summary>
        /// Item classes do not depend on the division, so both range combos always get the cached
        /// list. Because they share one source and the same Name sort, the From and To indexes
        /// refer to the same ordering, and CorrectSearchData relies on that when it compares and
        /// swaps them.
        /// </summary>
        private void LoadClassComboboxes()
        {
            ComboBox[] itemClassList = new ComboBox[] { itemClassRangeFromComboBox.ComboBox, itemClassRangeToComboBox.ComboBox };

            GenericUtil<ItemClass>.LoadComboBoxCachedData(CachedData.ItemClassList, itemClassList);

            itemClassRangeFromComboBox.DisplayMemberPath = "Name";
            itemClassRangeToComboBox.DisplayMemberPath = "Name";

            itemClassRangeFromComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name",
                System.ComponentModel.ListSortDirection.Ascending));
            itemClassRangeToComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name",
                System.ComponentModel.ListSortDirection.Ascending));
        }

        /// <summary>
        /// Fills the From/To customer range combos and the customer group combo. The range combos
        /// follow the same three-way division choice as the calendar loaders. Both get one list and
        /// the same Name sort, so their indexes line up for the range check in CorrectSearchData.
        /// Customer groups always come from the cache.
        /// </summary>
        private void LoadCustomerComboboxes()
        {
            ComboBox[] customerComboBoxes = new ComboBox[] { customerRangeFromComboBox.ComboBox, customerRangeToComboBox.ComboBox };

            IPartyManager partyManager = ManagerFactory.GetInstance().GetManager<IPartyManager>();

            if (_division == null || _division.Id != UserContext.CurrentDivision.Id)
            {
                //// Get party list from the selected division.
                ObservableCollection<Party> partyList = new ObservableCollection<Party>();

                if (_division != null)
                {
                    // Customers of another division come from the party manager. A null result
                    // keeps the empty collection created above, so both range combos are emptied.
                    List<Party> partyCollection = partyManager.FindByDivisionId(_division.Id);

                    if (partyCollection != null)
                        partyList = new ObservableCollection<Party>(partyCollection);
                }
                else
                {
                    // With no division selected, the active-party cache is used rather than the
                    // current-division cache used in the else branch.
                    partyList = CachedData.PartyActiveList;
                }

                GenericUtil<Party>.LoadCustomerComboBoxCachedData(partyList, customerComboBoxes);
            }
            else
            {
                GenericUtil<Party>.LoadCustomerComboBoxCachedData(CachedData.PartyFromCurrentDivisionList, customerComboBoxes);
            }

            customerRangeFromComboBox.DisplayMemberPath = "Name";
            customerRangeToComboBox.DisplayMemberPath = "Name";

            customerRangeFromComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name",
                System.ComponentModel.ListSortDirection.Ascending));
            customerRangeToComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name",
                System.ComponentModel.ListSortDirection.Ascending));

            // Customer groups are not filtered by division, so this runs the same way whichever
            // division is selected.
            GenericUtil<CustomerGroup>.LoadComboBoxCachedData(CachedData.CustomerGroupList, new ComboBox[] { customerGroupComboBox.ComboBox });

            customerGroupComboBox.DisplayMemberPath = "Description";

            customerGroupComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description",
                System.ComponentModel.ListSortDirection.Ascending));
        }

        /// <summary>
        /// The source is a key/value dictionary: Value is displayed and Key becomes SelectedValue.
        /// Other methods therefore select entries by assigning InvoiceDateRangeOptionsEnum values
        /// to SelectedValue, not by index.
        /// </summary>
        private void LoadDateOptionsComboBox()
        {
            dateOptionsComboBox.ComboBox.ItemsSource = InvoiceDictionary.InvoiceDateRangeOptions;
            dateOptionsComboBox.DisplayMemberPath = "Value";
            dateOptionsComboBox.ComboBox.SelectedValuePath = "Key";
        }

        /// <summary>
        /// Lists every cached division by Name. SetControlDefaultValues selects the user's current
        /// division, and DivisionComboBox_SelectionChanged reacts to changes here.
        /// </summary>
        private void LoadDivisionComboBox()
        {
            GenericUtil<Division>.LoadComboBoxCachedData(CachedData.DivisionList, new ComboBox[] { divisionComboBox.ComboBox });

            divisionComboBox.DisplayMemberPath = "Name";

            divisionComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name",
                System.ComponentModel.ListSortDirection.Ascending));
        }

        /// <summary>
        /// Same three-way source choice as LoadCalendarPeriodComboBox, applied to fiscal calendars:
        /// full cache with no division, a manager query for another division (null gives an empty
        /// list), and the cache for the user's own division.
        /// </summary>
        private void LoadFiscalCalendarComboBox()
        {
            IFiscalCalendarManager fiscalCalendarManager = ManagerFactory.GetInstance().GetManager<IFiscalCalendarManager>();
            ObservableCollection<FiscalCalendar> fiscalCalendars = new ObservableCollection<FiscalCalendar>();

            if (_division == null || _division.Id != UserContext.CurrentDivision.Id)
            {
                if (_division != null)
                {
                    List<FiscalCalendar> fiscalCalendarList = fiscalCalendarManager.FindAllByDivisionId(_division.Id);

                    if (fiscalCalendarList != null)
                        fiscalCalendars = new ObservableCollection<FiscalCalendar>(fiscalCalendarList);
                }
                else
                    fiscalCalendars = CachedData.FiscalCalendarList;

                GenericUtil<FiscalCalendar>.LoadComboBoxCachedData(fiscalCalendars, new ComboBox[] { fiscalCalendarComboBox.ComboBox });
            }
            else
            {
                GenericUtil<FiscalCalendar>.LoadComboBoxCachedData(CachedData.FiscalCalendarList, new ComboBox[] { fiscalCalendarComboBox.ComboBox });
            }
            
			fiscalCalendarComboBox.DisplayMemberPath = "Description";

            fiscalCalendarComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description",
                System.ComponentModel.ListSortDirection.Ascending));
        }

        /// <summary>
        /// Keyed like the date options: Value is shown and the InvoiceStatusTypeEnum key is the
        /// SelectedValue that SetCriteria casts back to the enum.
        /// </summary>
        private void LoadInvoiceComboBox()
        {
            invoiceComboBox.ComboBox.ItemsSource = InvoiceDictionary.InvoiceStatusType;
            invoiceComboBox.DisplayMemberPath = "Value";
            invoiceComboBox.ComboBox.SelectedValuePath = "Key";
        }

        /// <summary>
        /// Reloads the saved filters for the current division and user. The ItemsSource is cleared
        /// first, so when the manager is missing or returns null the combo ends up empty. In that
        /// case _reportFilterCriteria keeps its previous value, which is null on the first load.
        /// </summary>
        private void LoadPredefinedCriteriaComboBoxesData()
        {
            IsProcessing = true;

            predefinedCriterialComboBox.ItemsSource = null;

            if (_reportFilterCriterialManager != null)
            {
                // This report-type code matches the one SetFilterCriteria attaches on save, so
                // filters saved from this screen are the ones this query finds again.
                List<ReportFilterCriteria> filterCriteria = _reportFilterCriterialManager.FindByCondition("007001", UserContext.CurrentDivision.Id, UserContext.CurrentUser.Id);

                if (filterCriteria != null)
                {
                    _reportFilterCriteria = new ObservableCollection<ReportFilterCriteria>(filterCriteria);
                    predefinedCriterialComboBox.ItemsSource = _reportFilterCriteria;
                    predefinedCriterialComboBox.DisplayMemberPath = "ReportFilterName";
                    predefinedCriterialComboBox.Sort("ReportFilterName", System.ComponentModel.ListSortDirection.Ascending);
                }
            }

            IsProcessing = false;
        }

        /// <summary>
        /// Always starts in detail mode, with three sort combos. Customer mode replaces these items
        /// only when that summary option is checked.
        /// </summary>
        private void LoadSortOptionsComboBoxes()
        {
            LoadAllSortOptions();
        }

        /// <summary>
        /// Puts the detail sort options into all three combos and makes the second and third
        /// visible again, undoing LoadCustomerSortOptions. The items source is set before the
        /// selected value, so the remembered enum values can be matched against the new keys.
        /// </summary>
        private void LoadAllSortOptions()
        {
            sortByComboBox1.ComboBox.ItemsSource = InvoiceDictionary.InvoiceSortOptionsDetail;
            sortByComboBox1.DisplayMemberPath = "Value";
            sortByComboBox1.ComboBox.SelectedValuePath = "Key";

            sortByLabel2.Visibility = Visibility.Visible;
            sortByComboBox2.Visibility = Visibility.Visible;
            sortByComboBox2.ComboBox.ItemsSource = InvoiceDictionary.InvoiceSortOptionsDetail;
            sortByComboBox2.DisplayMemberPath = "Value";
            sortByComboBox2.ComboBox.SelectedValuePath = "Key";

            sortByLabel3.Visibility = Visibility.Visible;
            sortByComboBox3.Visibility = Visibility.Visible;
            sortByComboBox3.ComboBox.ItemsSource = InvoiceDictionary.InvoiceSortOptionsDetail;
            sortByComboBox3.DisplayMemberPath = "Value";
            sortByComboBox3.ComboBox.SelectedValuePath = "Key";

            // Restores the detail sort choices saved in the fields, or their defaults on first
            // load.
            sortByComboBox1.ComboBox.SelectedValue = _invoiceSortOptionsDetailOneEnum;
            sortByComboBox2.ComboBox.SelectedValue = _invoiceSortOptionsDetailTwoEnum;
            sortByComboBox3.ComboBox.SelectedValue = _invoiceSortOptionsDetailThreeEnum;
        }

        /// <summary>
        /// Swaps the first two sort combos to the customer sort options and always hides the third.
        /// The second combo stays visible only when the user has the show-amounts permission. The
        /// remembered customer choices are assigned after the new items are in place.
        /// </summary>
        private void LoadCustomerSortOptions()
        {
            sortByComboBox1.ComboBox.ItemsSource = InvoiceDictionary.InvoiceSortOptionsCustomer;
            sortByComboBox1.DisplayMemberPath = "Value";
            sortByComboBox1.ComboBox.SelectedValuePath = "Key";

            sortByComboBox2.ComboBox.ItemsSource = InvoiceDictionary.InvoiceSortOptionsCustomer;
            sortByComboBox2.DisplayMemberPath = "Value";
            sortByComboBox2.ComboBox.SelectedValuePath = "Key";

            // Without the amounts privilege only one sort combo shows. The second one still keeps
            // a selected value, and SetCriteria reads it.
            if (!_invoicePermissions.InvoiceShowAmounts.AccessPrivilege.Value)
            {
                sortByLabel2.Visibility = Visibility.Collapsed;
                sortByComboBox2.Visibility = Visibility.Collapsed;
            }

            sortByLabel3.Visibility = Visibility.Collapsed;
            sortByComboBox3.Visibility = Visibility.Collapsed;

            sortByComboBox1.ComboBox.SelectedValue = _invoiceSortOptionsCustomerOneEnum;
            sortByComboBox2.ComboBox.SelectedValue = _invoiceSortOptionsCustomerTwoEnum;
        }

        /// <summary>
        /// IsProcessing stays raised while the base setup and the default values run. Handlers that
        /// check the flag, such as the item search buttons, therefore ignore these programmatic
        /// changes.
        /// </summary>
        protected override void SetupControls()
        {
            IsProcessing = true;
            base.SetupControls();
            SetControlDefaultValues();
            IsProcessing = false;
        }

        /// <summary>
        /// Puts every filter back to its default. The customer range spans the whole list, groups
        /// and item classes are cleared, the division is the user's own, status and date options
        /// are All, and the dates run from today to one month ahead. Calendar options are disabled
        /// because detail summary is the default mode. DeleteCriteria also uses this method to
        /// clear the form after removing a filter.
        /// </summary>
        protected override void SetControlDefaultValues()
        {
            replaceCurrentWindowCheckBox.IsChecked = false;

            predefinedCriterialComboBox.SelectedItem = null;

            // Customer Range
            customerRangeRadioButton.IsChecked = true;
            customerRangeFromComboBox.ComboBox.SelectedIndex = 0;
            // Selects the whole list: with 10 customers, From is index 0 and To is index 9. An
            // empty list gives -1 for both.
            customerRangeToComboBox.ComboBox.SelectedIndex = customerRangeToComboBox.ComboBox.Items.Count - 1;

            // Customer Group
            customerGroupRadioButton.IsChecked = false;
            // The group combo is cleared and disabled because the customer range radio button is
            // the checked option.
            customerGroupComboBox.ComboBox.SelectedIndex = -1;
            customerGroupComboBox.IsEnabled = false;

            // Item
            exactMatchCheckBox.IsChecked = false;
            searchPartNumberFromTextBox.Text = string.Empty;
            searchPartNumberToTextBox.Text = string.Empty;

            // Item Class
            itemClassRangeFromComboBox.ComboBox.SelectedIndex = -1;
            itemClassRangeToComboBox.ComboBox.SelectedIndex = -1;

            // Division
            divisionComboBox.ComboBox.SelectedItem = UserContext.CurrentDivision;

            // Item Types
            allRadioButton.IsChecked = true;

            // Status
            invoiceComboBox.ComboBox.SelectedValue = InvoiceStatusTypeEnum.All;

            // Calendar Options
            calendarOptionsNoneRadioButton.IsChecked = true;
            calendarPeriodComboBox.ComboBox.SelectedIndex = -1;
            fiscalCalendarComboBox.ComboBox.SelectedIndex = -1;
            // Calendar options apply only to the customer summary, so they start disabled along
            // with their combos.
            SetCalendarOptions(false);
            
            // Date Range
            dateOptionsComboBox.ComboBox.SelectedValue = InvoiceDateRangeOptionsEnum.All;
            // The default window is today to one month ahead. SetCriteria later sends the end date
            // plus one day.
            dateRangePicker.StartDate = DateTime.Today;
            dateRangePicker.EndDate = DateTime.Today.AddMonths(1);

            // Summary By
            summaryByDetailRadioButton.IsChecked = true;
        }

        /// <summary>
        /// Runs the base status logic and then disables the customer group combo, matching the
        /// default where the range radio button is checked.
        /// </summary>
        protected override void SetControlsStatus()
        {
            base.SetControlsStatus();
            customerGroupComboBox.IsEnabled = false;
        }

        /// <summary>
        /// Printing needs at least one result window in the dock group. DisplayResult and
        /// DockWindow_Closing call this after adding or removing windows.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            printButton.IsEnabled = mainDockWindowGroup.Items.Count > 0;
        }

        /// <summary>
        /// Loads a saved filter chosen from the combo. It replaces FilterCriteria and builds a
        /// fresh _searchCriteria from the numbered Criteria slots, in the same slot order
        /// SetFilterCriteria writes, then pushes the result into the controls with SetFilterForm.
        /// Clearing the selection (SelectedItem null) does nothing.
        /// </summary>
        private void PredefinedCriterialComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The cast assumes the event came from a LorraniaComboBox. A selection change bubbling
            // up from any other control type would throw here.
            LorraniaComboBox ctl = (LorraniaComboBox)e.OriginalSource;

            if (ctl.SelectedItem != null)
            {
                FilterCriteria = ctl.SelectedItem as ReportFilterCriteria;

                _searchCriteria = new InvoiceReportSearchCriteria();
                // ResetAll runs before any slot is read, so fields whose slot is skipped (for
                // example an Id of 0) keep whatever ResetAll set.
                _searchCriteria.ResetAll();

                try
                {
                    _searchCriteria.ReportFilterCriteriaPK = FilterCriteria.ReportFilterCriteriaPK;
                    _searchCriteria.FilterName = FilterCriteria.ReportFilterName;
                    // The foreign keys and the public flag are nullable and read with .Value, so a
                    // record missing any of them fails here and goes straight to the catch.
                    _searchCriteria.DivisionPK = FilterCriteria.DivisionFK.Value;
                    _searchCriteria.ReportTypePK = FilterCriteria.ReportTypeFK.Value;
                    _searchCriteria.PublicSearch = FilterCriteria.PublicFlag.Value;
                    _searchCriteria.UserPK = FilterCriteria.UserFK.Value;

                    // Slot map: 01–03 calendar option flags, 04 calendar period Id, 05–06 item
                    // class range Ids, 07 customer group Id, 08–09 customer range Ids, 10 exact
                    // match, 11 date option name, 12–13 dates, 14 fiscal calendar Id, 15 status
                    // name, 16–17 part numbers, 18 item type Id, 19–20 customer mode flags, 21–23
                    // sort names, 24–26 summary flags.
                    _searchCriteria.CalendarOptionsFiscal = Convert.ToBoolean(FilterCriteria.Criteria01);
                    _searchCriteria.CalendarOptionsNone = Convert.ToBoolean(FilterCriteria.Criteria02);
                    _searchCriteria.CalendarOptionsPeriod = Convert.ToBoolean(FilterCriteria.Criteria03);
                    // An Id is looked up only when it is above zero. FirstOrDefault gives null
                    // when the cached list no longer has that Id, and SetFilterForm then reads .Id
                    // from that null.
                    if (Convert.ToInt32(FilterCriteria.Criteria04) > 0)
                        _searchCriteria.CalendarPeriod = CachedData.CalendarPeriodList.Where(cpl => cpl.Id == Convert.ToInt32(FilterCriteria.Criteria04)).FirstOrDefault();
                    if (Convert.ToInt32(FilterCriteria.Criteria05) > 0)
                        _searchCriteria.ItemClassRangeFrom = CachedData.ItemClassList.Where(icl => icl.Id == Convert.ToInt32(FilterCriteria.Criteria05)).FirstOrDefault();
                    if (Convert.ToInt32(FilterCriteria.Criteria06) > 0)
                        _searchCriteria.ItemClassRangeTo = CachedData.ItemClassList.Where(icl => icl.Id == Convert.ToInt32(FilterCriteria.Criteria06)).FirstOrDefault();
                    if (Convert.ToInt32(FilterCriteria.Criteria07) > 0)
                        _searchCriteria.CustomerGroup = CachedData.CustomerGroupList.Where(icl => icl.Id == Convert.ToInt32(FilterCriteria.Criteria07)).FirstOrDefault();
                    // Customers are looked up in the full cached PartyList, not in the
                    // division-specific list shown in the range combos. Selecting the object in a
                    // combo that does not contain it leaves that combo without a selection.
                    if (Convert.ToInt32(FilterCriteria.Criteria08) > 0)
                        _searchCriteria.CustomerRangeFrom = CachedData.PartyList.Where(icl => icl.Id == Convert.ToInt32(FilterCriteria.Criteria08)).FirstOrDefault();
                    if (Convert.ToInt32(FilterCriteria.Criteria09) > 0)
                        _searchCriteria.CustomerRangeTo = CachedData.PartyList.Where(icl => icl.Id == Convert.ToInt32(FilterCriteria.Criteria09)).FirstOrDefault();
                    _searchCriteria.ExactMatch = Convert.ToBoolean(FilterCriteria.Criteria10);
                    // Enum names are parsed back from the strings SetFilterCriteria stored with
                    // ToString. A name that no longer exists in the enum throws and lands in the
                    // catch.
                    _searchCriteria.InvoiceDateRangeOptionsEnum = (InvoiceDateRangeOptionsEnum)Enum.Parse(typeof(InvoiceDateRangeOptionsEnum), FilterCriteria.Criteria11);
                    // The dates are parsed from their stored text. Criteria13 holds the exclusive
                    // end that SetCriteriaForSearchSave computed (picker end plus one day).
                    _searchCriteria.DateRangeFrom = Convert.ToDateTime(FilterCriteria.Criteria12);
                    _searchCriteria.DateRangeTo = Convert.ToDateTime(FilterCriteria.Criteria13);
                    if (Convert.ToInt32(FilterCriteria.Criteria14) > 0)
                        _searchCriteria.FiscalCalendar = CachedData.FiscalCalendarList.Where(cpl => cpl.Id == Convert.ToInt32(FilterCriteria.Criteria14)).FirstOrDefault();
                    _searchCriteria.InvoiceStatusTypeEnum = (InvoiceStatusTypeEnum)Enum.Parse(typeof(InvoiceStatusTypeEnum), FilterCriteria.Criteria15);
                    _searchCriteria.ItemRangeFrom = FilterCriteria.Criteria16;
                    _searchCriteria.ItemRangeTo = FilterCriteria.Criteria17;
                    if (Convert.ToInt32(FilterCriteria.Criteria18) > 0)
                        _searchCriteria.ItemType = CachedData.ItemTypeList.Where(icl => icl.Id == Convert.ToInt32(FilterCriteria.Criteria18)).FirstOrDefault();
                    _searchCriteria.SearchByCustomerGroup = Convert.ToBoolean(FilterCriteria.Criteria19);
                    _searchCriteria.SearchByCustomerRange = Convert.ToBoolean(FilterCriteria.Criteria20);

                    // Criteria24 is the customer-summary flag. It decides whether slots 21–23 hold
                    // three detail sort names or two customer sort names. Slot 23 is stored empty
                    // in customer mode and is only parsed in detail mode.
                    if (!Convert.ToBoolean(FilterCriteria.Criteria24))
                    {
                        _searchCriteria.InvoiceSortOptionsDetailOneEnum = (InvoiceSortOptionsDetailEnum)Enum.Parse(typeof(InvoiceSortOptionsDetailEnum), FilterCriteria.Criteria21);
                        _searchCriteria.InvoiceSortOptionsDetailTwoEnum = (InvoiceSortOptionsDetailEnum)Enum.Parse(typeof(InvoiceSortOptionsDetailEnum), FilterCriteria.Criteria22);
                        _searchCriteria.InvoiceSortOptionsDetailThreeEnum = (InvoiceSortOptionsDetailEnum)Enum.Parse(typeof(InvoiceSortOptionsDetailEnum), FilterCriteria.Criteria23);
                    }
                    else
                    {
                        _searchCriteria.InvoiceSortOptionsCustomerOneEnum = (InvoiceSortOptionsCustomerEnum)Enum.Parse(typeof(InvoiceSortOptionsCustomerEnum), FilterCriteria.Criteria21);
                        _searchCriteria.InvoiceSortOptionsCustomerTwoEnum = (InvoiceSortOptionsCustomerEnum)Enum.Parse(typeof(InvoiceSortOptionsCustomerEnum), FilterCriteria.Criteria22);
                    }

                    _searchCriteria.SummaryByCustomer = Convert.ToBoolean(FilterCriteria.Criteria24);
                    _searchCriteria.SummaryByDetail = Convert.ToBoolean(FilterCriteria.Criteria25);
                    _searchCriteria.SummaryByInvioce = Convert.ToBoolean(FilterCriteria.Criteria26);

                    // The controls are updated only after every slot has parsed. On a failure the
                    // form keeps its old values, but FilterCriteria and _searchCriteria have
                    // already been replaced by then.
                    SetFilterForm();
                }
                catch (Exception ex)
                {
                    // Any parse or lookup error in the block above is shown with its full
                    // exception text instead of being rethrown.
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableToOpenReportFilterCriteriaErrorDialogMessage", new string[] { ex.ToString() }));
                }
            }
        }

        /// <summary>
        /// Copies _searchCriteria into the controls. This is the reverse of
        /// SetCriteriaForSearchSave. An Id of 0 clears a combo's selection, DateTime.MinValue
        /// clears a date, and the stored end date is moved back one day. The sort combos are filled
        /// according to the customer-summary flag.
        /// </summary>
        protected override void SetFilterForm()
        {
            customerRangeRadioButton.IsChecked = _searchCriteria.SearchByCustomerRange;

            // An Id of 0 means no selection was saved. The object itself is selected otherwise, so
            // the combo matches it against its current items.
            if (_searchCriteria.CustomerRangeFrom.Id != 0)
                customerRangeFromComboBox.ComboBox.SelectedItem = _searchCriteria.CustomerRangeFrom;
            else
                customerRangeFromComboBox.ComboBox.SelectedItem = null;

            if (_searchCriteria.CustomerRangeTo.Id != 0)
                customerRangeToComboBox.ComboBox.SelectedItem = _searchCriteria.CustomerRangeTo;
            else
                customerRangeToComboBox.ComboBox.SelectedItem = null;

            customerGroupRadioButton.IsChecked = _searchCriteria.SearchByCustomerGroup;

            if (_searchCriteria.CustomerGroup.Id != 0)
                customerGroupComboBox.ComboBox.SelectedItem = _searchCriteria.CustomerGroup;
            else
                customerGroupComboBox.ComboBox.SelectedItem = null;

            exactMatchCheckBox.IsChecked = _searchCriteria.ExactMatch;

            searchPartNumberFromTextBox.Text = _searchCriteria.ItemRangeFrom;
            searchPartNumberToTextBox.Text = _searchCriteria.ItemRangeTo;

            if (_searchCriteria.ItemClassRangeFrom.Id != 0)
                itemClassRangeFromComboBox.ComboBox.SelectedItem = _searchCriteria.ItemClassRangeFrom;
            else
                itemClassRangeFromComboBox.ComboBox.SelectedItem = null;

            if (_searchCriteria.ItemClassRangeTo.Id != 0)
                itemClassRangeToComboBox.ComboBox.SelectedItem = _searchCriteria.ItemClassRangeTo;
            else
                itemClassRangeToComboBox.ComboBox.SelectedItem = null;

            // Maps the stored item type code to its radio button, using the same code-to-button
            // pairs as SetCriteria. Any other code, including the code of the empty ItemType saved
            // for "all", checks the all button.
            switch (_searchCriteria.ItemType.Code)
            {
                case "003":
                    hardwareRadioButton.IsChecked = true;
                    break;
                case "006":
                    kitRadioButton.IsChecked = true;
                    break;
                case "002":
                    materialRadioButton.IsChecked = true;
                    break;
                case "004":
                    miscRadioButton.IsChecked = true;
                    break;
                case "005":
                    outsideProcessRadioButton.IsChecked = true;
                    break;
                case "001":
                    standardRadioButton.IsChecked = true;
                    break;
                default:
                    allRadioButton.IsChecked = true;
                    break;
            }

            // The date option is restored before the status. IsProcessing is raised only around
            // the status assignment.
            dateOptionsComboBox.ComboBox.SelectedValue = _searchCriteria.InvoiceDateRangeOptionsEnum;
            IsProcessing = true;
            invoiceComboBox.ComboBox.SelectedValue = _searchCriteria.InvoiceStatusTypeEnum;
            IsProcessing = false;
            calendarOptionsFiscalRadioButton.IsChecked = _searchCriteria.CalendarOptionsFiscal;
            calendarOptionsNoneRadioButton.IsChecked = _searchCriteria.CalendarOptionsNone;
            calendarOptionsPeriodRadioButton.IsChecked = _searchCriteria.CalendarOptionsPeriod;
            
            if (_searchCriteria.CalendarPeriod.Id != 0)
                calendarPeriodComboBox.ComboBox.SelectedItem = _searchCriteria.CalendarPeriod;
            else
                calendarPeriodComboBox.ComboBox.SelectedItem = null;

            if (_searchCriteria.FiscalCalendar.Id != 0)
                fiscalCalendarComboBox.ComboBox.SelectedItem = _searchCriteria.FiscalCalendar;
            else
                fiscalCalendarComboBox.ComboBox.SelectedItem = null;

            // DateTime.MinValue is treated as no date saved and clears the picker's start.
            if (_searchCriteria.DateRangeFrom != DateTime.MinValue)
                dateRangePicker.StartDate = _searchCriteria.DateRangeFrom;
            else
                dateRangePicker.StartDate = null;

            // Subtracting one day undoes the extra day added when the criteria were built. A
            // stored end at the start of the 1st of a month shows as the last day of the previous
            // month.
            if (_searchCriteria.DateRangeTo != DateTime.MinValue)
                dateRangePicker.EndDate = _searchCriteria.DateRangeTo.AddDays(-1);
            else
                dateRangePicker.EndDate = null;

            summaryByCustomerRadioButton.IsChecked = _searchCriteria.SummaryByCustomer;
            summaryByDetailRadioButton.IsChecked = _searchCriteria.SummaryByDetail;
            summaryByInvioceRadioButton.IsChecked = _searchCriteria.SummaryByInvioce;

            // The sort values are chosen by the stored summary flag: three detail values, or two
            // customer values when the filter was a customer summary.
            if (!_searchCriteria.SummaryByCustomer)
            {
                sortByComboBox1.ComboBox.SelectedValue = _searchCriteria.InvoiceSortOptionsDetailOneEnum;
			    sortByComboBox2.ComboBox.SelectedValue = _searchCriteria.InvoiceSortOptionsDetailTwoEnum;
			    sortByComboBox3.ComboBox.SelectedValue = _searchCriteria.InvoiceSortOptionsDetailThreeEnum;
            }
            else
            {
                sortByComboBox1.ComboBox.SelectedValue = _searchCriteria.InvoiceSortOptionsCustomerOneEnum;
			    sortByComboBox2.ComboBox.SelectedValue = _searchCriteria.InvoiceSortOptionsCustomerTwoEnum;
            }

            // The public flag comes from the filter record itself, not from
            // _searchCriteria.PublicSearch.
            publicCheckBox.IsChecked = FilterCriteria.PublicFlag.Value;
            FilterName = _searchCriteria.FilterName;
        }

        /// <summary>
        /// Casts SelectedIndex, not SelectedValue, to the enum, so this relies on InvoiceStatusType
        /// listing its entries in enum-value order. Approved switches the date option to the
        /// confirm date and Billed to the post date; other statuses leave the date option as it is.
        /// </summary>
        private void InvoiceComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            switch ((InvoiceStatusTypeEnum)invoiceComboBox.ComboBox.SelectedIndex)
            {
                case InvoiceStatusTypeEnum.Approved:
                    dateOptionsComboBox.ComboBox.SelectedValue = InvoiceDateRangeOptionsEnum.ByConfirmDate;
                    break;
                case InvoiceStatusTypeEnum.Billed:
                    dateOptionsComboBox.ComboBox.SelectedValue = InvoiceDateRangeOptionsEnum.ByPostDate;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Also casts SelectedIndex to the enum, so the same ordering rule applies to
        /// InvoiceDateRangeOptions. The confirm-date option clears both dates. Any other option
        /// fills in today to one month ahead, but only when the start date is empty, so a range the
        /// user entered is kept.
        /// </summary>
        private void DateOptionsComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            switch ((InvoiceDateRangeOptionsEnum)dateOptionsComboBox.ComboBox.SelectedIndex)
            {
                case InvoiceDateRangeOptionsEnum.ByConfirmDate:
                    dateRangePicker.StartDate = null;
                    dateRangePicker.EndDate = null;
                    break;
                default:
                    if (!dateRangePicker.StartDate.HasValue)
                    {
                        dateRangePicker.StartDate = DateTime.Today;
                        dateRangePicker.EndDate = DateTime.Today.AddMonths(1);
                    }
                    break;
            }
        }

        /// <summary>
        /// Makes the newly selected division drive the dependent combos. The three
        /// division-dependent lists are reloaded, and then the customer range is reset to span the
        /// whole new list, because the old selections belong to the previous list. When nothing is
        /// selected, _division becomes null and the loaders fall back to the full caches.
        /// </summary>
        private void DivisionComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            _division = divisionComboBox.ComboBox.SelectedItem as Division;

            LoadCalendarPeriodComboBox();
            LoadCustomerComboboxes();
            LoadFiscalCalendarComboBox();

            // IsProcessing is raised only while the range indexes are set; the reloads above run
            // without it.
            IsProcessing = true;

            // Party Range
            customerRangeFromComboBox.ComboBox.SelectedIndex = 0;
            customerRangeToComboBox.ComboBox.SelectedIndex = customerRangeToComboBox.ComboBox.Items.Count - 1;

            IsProcessing = false;
        }

        /// <summary>
        /// Range mode: the group combo is cleared and disabled, and the range combos are enabled
        /// and reset to cover the whole list. The IsChecked test makes the handler ignore events
        /// raised while the button is not checked.
        /// </summary>
        private void CustomerRangeRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            if (customerRangeRadioButton.IsChecked ?? false)
            {
                customerGroupComboBox.IsEnabled = false;
                customerGroupComboBox.ComboBox.SelectedIndex = -1;

                customerRangeFromComboBox.IsEnabled = true;
                customerRangeToComboBox.IsEnabled = true;
                customerRangeFromComboBox.ComboBox.SelectedIndex = 0;
                customerRangeToComboBox.ComboBox.SelectedIndex = customerRangeToComboBox.ComboBox.Items.Count - 1;
            }
        }

        /// <summary>
        /// Group mode: the first group is preselected and both range combos are disabled and
        /// cleared. SetCriteria then sends no customer range, because it only reads the From combo
        /// when its index is above -1.
        /// </summary>
        private void CustomerGroupRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            if (customerGroupRadioButton.IsChecked ?? false)
            {
                customerGroupComboBox.IsEnabled = true;
                customerGroupComboBox.ComboBox.SelectedIndex = 0;

                customerRangeFromComboBox.IsEnabled = false;
                customerRangeToComboBox.IsEnabled = false;
                customerRangeFromComboBox.ComboBox.SelectedIndex = -1;
                customerRangeToComboBox.ComboBox.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Switches the sort combos and calendar options between customer and other summary modes.
        /// The current sort selections are saved to the fields before the combo items are swapped,
        /// so each mode returns to its own last choices.
        /// </summary>
        private void SummaryByRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            if ((bool)summaryByCustomerRadioButton.IsChecked)
            {
                // In customer mode the three combos still hold detail enums at this point, so
                // these casts capture them before LoadCustomerSortOptions replaces the items. A
                // combo with no selection makes the cast from null throw.
                _invoiceSortOptionsDetailOneEnum = (InvoiceSortOptionsDetailEnum)sortByComboBox1.ComboBox.SelectedValue;
                _invoiceSortOptionsDetailTwoEnum = (InvoiceSortOptionsDetailEnum)sortByComboBox2.ComboBox.SelectedValue;
                _invoiceSortOptionsDetailThreeEnum = (InvoiceSortOptionsDetailEnum)sortByComboBox3.ComboBox.SelectedValue;

                SetCalendarOptions(true);
                LoadCustomerSortOptions();
            }
            else
            {
                // The type check tells a real exit from customer mode apart from a move between
                // detail and invoice summary. In the second case the combos hold detail enums, and
                // casting them to the customer enum would throw.
                if (sortByComboBox1.ComboBox.SelectedValue.GetType() == typeof(InvoiceSortOptionsCustomerEnum))
                {
                    _invoiceSortOptionsCustomerOneEnum = (InvoiceSortOptionsCustomerEnum)sortByComboBox1.ComboBox.SelectedValue;
                    _invoiceSortOptionsCustomerTwoEnum = (InvoiceSortOptionsCustomerEnum)sortByComboBox2.ComboBox.SelectedValue;
                }

                SetCalendarOptions(false);
                LoadAllSortOptions();
            }
        }

        /// <summary>
        /// Turns all calendar-option radio buttons and both calendar combos on or off together.
        /// Only customer summary passes true.
        /// </summary>
        private void SetCalendarOptions(bool p)
        {
            calendarOptionsNoneRadioButton.IsEnabled = p;
            calendarOptionsFiscalRadioButton.IsEnabled = p;
            calendarOptionsPeriodRadioButton.IsEnabled = p;
            fiscalCalendarComboBox.IsEnabled = p;
            calendarPeriodComboBox.IsEnabled = p;
        }

        /// <summary>
        /// Clears whichever calendar combo the checked option does not use: fiscal clears the
        /// period, period clears the fiscal calendar, and none clears both. A combo disabled for
        /// another option therefore cannot leave a stale selection that SetCriteria would send.
        /// </summary>
        private void CalendarOptionsRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            if (calendarOptionsFiscalRadioButton.IsChecked.Value)
                calendarPeriodComboBox.ComboBox.SelectedIndex = -1;
            else if (calendarOptionsPeriodRadioButton.IsChecked.Value)
                fiscalCalendarComboBox.ComboBox.SelectedIndex = -1;
            else
            {
                calendarPeriodComboBox.ComboBox.SelectedIndex = -1;
                fiscalCalendarComboBox.ComboBox.SelectedIndex = -1;
            }
            
        }

        /// <summary>
        /// Returns false at the first failed rule after showing its message. Customer summary with
        /// no calendar option needs both dates. The period option needs a start date and a selected
        /// calendar period. The fiscal option needs a selected fiscal calendar. Exact match needs a
        /// part number that resolves to an item.
        /// </summary>
        protected override bool ValidateSearchData()
        {
            if (summaryByCustomerRadioButton.IsChecked.Value)
            {
                if (calendarOptionsNoneRadioButton.IsChecked.Value)
                {
                    if (dateRangePicker.StartDate == null)
                    {
                        UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "FromDateBlankValidationDialogMessage"));
                        return false;
                    }
                }
            }

            if (summaryByCustomerRadioButton.IsChecked.Value)
            {
                if (calendarOptionsNoneRadioButton.IsChecked.Value)
                {
                    if (dateRangePicker.EndDate == null)
                    {
                        UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "ToDateBlankValidationDialogMessage"));
                        return false;
                    }
                }
            }

            if (calendarOptionsPeriodRadioButton.IsChecked.Value)
            {
                if (dateRangePicker.StartDate == null)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "FromDateBlankValidationDialogMessage"));
                    return false;
                }
            }

            if (calendarOptionsPeriodRadioButton.IsChecked.Value)
            {
                if (dateRangePicker.StartDate == null)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "FromDateBlankValidationDialogMessage"));
                    return false;
                }
            }

            if (calendarOptionsFiscalRadioButton.IsChecked.Value && fiscalCalendarComboBox.ComboBox.SelectedItem == null)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "SelectFiscalCalendarValidationDialogMessage"));
                return false;
            }

            if (calendarOptionsPeriodRadioButton.IsChecked.Value && calendarPeriodComboBox.ComboBox.SelectedItem == null)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "SelectCalendarPeriodValidationDialogMessage"));
                return false;
            }

            // Validate Exact part number.
            if (exactMatchCheckBox.IsChecked.Value)
            {
                // Only the From part number is checked, because CorrectSearchData clears the To
                // text when exact match is on. An empty box is passed to the lookup as is.
                Item item = _itemManager.FindByPartNumber(searchPartNumberFromTextBox.Text);

                if (item == null)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoItemDialogMessage1"));
                    searchPartNumberFromTextBox.Focus();
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Reshapes the customer-summary table into one object per row. The Name column becomes
        /// CustomerName, and every other column, in table order, fills Period01, Period02 and so
        /// on, while being added to Total. Example: columns Name, A, B, C holding "Acme", 10,
        /// empty, 5 give Period01=10, Period02=0, Period03=5 and Total=15.
        /// </summary>
        private List<SummarybyCustomerItemResults> GetFilteredResults(DataTable dt)
        {
            List<SummarybyCustomerItemResults> results = new List<SummarybyCustomerItemResults>();

            int colCount;

            decimal colTotal;
            SummarybyCustomerItemResults row;

            for (int rowCount = 0; rowCount < dt.Rows.Count; rowCount++ )
            {
                // colCount starts at 1 for each row and rises only for non-Name columns, so the
                // Name column's position does not shift the period numbering.
                colCount = 1;
                colTotal = 0;
                row = new SummarybyCustomerItemResults();

                for(int s=0; s < dt.Rows[rowCount].Table.Columns.Count; s++)
                {
                    var column = dt.Rows[rowCount].Table.Columns[s];
                    var columnName = column.ToString();

                    if(columnName == "Name")
                    {
                        row.CustomerName = dt.Rows[rowCount][s].ToString();
                    }
                    else
                    {
                        var col = dt.Rows[rowCount][s];

                        decimal colValue = 0;

                        // Empty text, including a database null whose ToString is empty, counts as
                        // 0. Any other text must convert to decimal or the exception propagates.
                        if (col.ToString() != string.Empty)
                            colValue = Convert.ToDecimal(col);

                        // Only 26 period properties exist. A 27th or later numeric column matches
                        // no case, so its value is not stored but is still added to Total.
                        switch (colCount)
                        {
                            case 1:
                                row.Period01 = colValue;
                                break;
                            case 2:
                                row.Period02 = colValue;
                                break;
                            case 3:
                                row.Period03 = colValue;
                                break;
                            case 4:
                                row.Period04 = colValue;
                                break;
                            case 5:
                                row.Period05 = colValue;
                                break;
                            case 6:
                                row.Period06 = colValue;
                                break;
                            case 7:
                                row.Period07 = colValue;
                                break;
                            case 8:
                                row.Period08 = colValue;
                                break;
                            case 9:
                                row.Period09 = colValue;
                                break;
                            case 10:
                                row.Period10 = colValue;
                                break;
                            case 11:
                                row.Period11 = colValue;
                                break;
                            case 12:
                                row.Period12 = colValue;
                                break;
                            case 13:
                                row.Period13 = colValue;
                                break;
                            case 14:
                                row.Period14 = colValue;
                                break;
                            case 15:
                                row.Period15 = colValue;
                                break;
                            case 16:
                                row.Period16 = colValue;
                                break;
                            case 17:
                                row.Period17 = colValue;
                                break;
                            case 18:
                                row.Period18 = colValue;
                                break;
                            case 19:
                                row.Period19 = colValue;
                                break;
                            case 20:
                                row.Period20 = colValue;
                                break;
                            case 21:
                                row.Period21 = colValue;
                                break;
                            case 22:
                                row.Period22 = colValue;
                                break;
                            case 23:
                                row.Period23 = colValue;
                                break;
                            case 24:
                                row.Period24 = colValue;
                                break;
                            case 25:
                                row.Period25 = colValue;
                                break;
                            case 26:
                                row.Period26 = colValue;
                                break;
                            
                        }

                        colTotal += colValue;
                        colCount += 1;
                    }
                }

                row.Total = colTotal;

                results.Add(row);
            }

            // With no calendar option, each row's Total is replaced by the sum over all rows, and
            // Percentage becomes the row's Period01 share of it. Example: row totals 15 and 5 give
            // a grand total of 20 on both rows, and a row with Period01=10 gets 0.5. A grand total
            // of 0 gives 0 instead of dividing.
            if (calendarOptionsNoneRadioButton.IsChecked.Value)
            {
                decimal colTot = results.Sum(sdr => sdr.Total);

                for (int i = 0; i < results.Count; i++ )
                {
                    results[i].Total = colTot;
                    results[i].Percentage = colTot != 0 ? results[i].Period01 / colTot : 0;
                }
            }

            return results;
        }

		/// <summary>
		/// ShowDockWindow builds the window and already places it in mainDockWindowGroup. This
		/// method then hooks Closing and records the window in DockWindows, appending it or putting
		/// it in place of the selected entry when the replace box is checked. The print button is
		/// refreshed at the end because the window count may have changed.
		/// </summary>
		protected override void DisplayResult(object resultData)
		{
			DataTable displayData = resultData as DataTable;

            DockWindow = ShowDockWindow(displayData);
            DockWindow.Closing += DockWindow_Closing;

			// In replace mode the selected entry is found by its IsSelected flag. When none is
			// selected, the last entry is replaced; when the list is empty, the window is simply
			// added.
			if (!(bool)replaceCurrentWindowCheckBox.IsChecked)
			{
				DockWindows.Add(DockWindow);
			}
			else
			{
                int selectedIndex = -1;

                for (int i = 0; i < DockWindows.Count; i++)
				{
                    if (DockWindows[i].IsSelected)
					{
						selectedIndex = i;
						break;
					}
				}

				if (selectedIndex != -1)
				{
					DockWindows.RemoveAt(selectedIndex);
					DockWindows.Insert(selectedIndex, DockWindow);
				}
				else
				{
					if (DockWindows.Count > 0)
					{
						selectedIndex = DockWindows.Count - 1;
						DockWindows.RemoveAt(selectedIndex);
						DockWindows.Insert(selectedIndex, DockWindow);
					}
					else
					{
						DockWindows.Add(DockWindow);
					}
				}
			}

            SetMainButtonsStatus();
		}

        /// <summary>
        /// Removes the closing window from the dock group and selects its left neighbour. Example:
        /// closing the window at index 2 selects index 1. Closing index 0, or a window not found
        /// (index -1), ends below zero and is clamped to 0.
        /// </summary>
        private void DockWindow_Closing(object sender, CancelSourceRoutedEventArgs e)
        {
            CloseChildWindow = true;

            DockWindow = sender as LorraniaDockWindow;
            int selectedIndex = mainDockWindowGroup.Items.IndexOf(DockWindow);
            if (selectedIndex >= 0)
            {
                mainDockWindowGroup.Items.RemoveAt(selectedIndex);
                selectedIndex--;
            }

            if (selectedIndex < 0)
                selectedIndex = 0;

            mainDockWindowGroup.SelectedIndex = selectedIndex;

            SetMainButtonsStatus();
        }

        /// <summary>
        /// SetCriteria must run first, because it rebuilds _searchCriteria from the controls
        /// (through CorrectSearchData) and the query reads only that object.
        /// </summary>
        protected override object SearchData()
        {
            SetCriteria();

            DataTable resultsData = _invoiceQueryManager.FindByCondition(_searchCriteria);

			return resultsData;
        }

        #region Methods

        /// <summary>
        /// Builds the search criteria from the controls. CorrectSearchData normalises the controls
        /// first, ResetAll clears the previous values, and only the filled filters are then copied
        /// in. Calendar fields count only for customer summary, and the end date is sent as one day
        /// past the chosen day.
        /// </summary>
        private void SetCriteria()
        {
            // Normalising before ResetAll means the indexes and texts read below have already been
            // ordered and deduplicated, so To is never before From.
            CorrectSearchData();

            _searchCriteria.ResetAll();

            if (customerRangeFromComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.CustomerRangeFrom = customerRangeFromComboBox.ComboBox.SelectedItem as Party;

                // To is set only when it differs from From. Choosing one customer for both ends
                // therefore sends a From bound with no To bound.
                if (customerRangeToComboBox.ComboBox.SelectedIndex > -1 && customerRangeFromComboBox.ComboBox.SelectedIndex != customerRangeToComboBox.ComboBox.SelectedIndex)
                {
                    _searchCriteria.CustomerRangeTo = customerRangeToComboBox.ComboBox.SelectedItem as Party;
                }
            }

            if (customerGroupComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.CustomerGroup = customerGroupComboBox.ComboBox.SelectedItem as CustomerGroup;
            }

            // The To part number is read only when From has text, and CorrectSearchData has
            // already emptied it for exact matches and for copies of From.
            if (searchPartNumberFromTextBox.Text != string.Empty)
            {
                _searchCriteria.ItemRangeFrom = searchPartNumberFromTextBox.Text.Trim();
                _searchCriteria.ItemRangeTo = searchPartNumberToTextBox.Text.Trim();
            }

            _searchCriteria.ExactMatch = exactMatchCheckBox.IsChecked.Value;

            if (itemClassRangeFromComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.ItemClassRangeFrom = itemClassRangeFromComboBox.ComboBox.SelectedItem as ItemClass;

                if (itemClassRangeToComboBox.ComboBox.SelectedIndex > -1 && itemClassRangeFromComboBox.ComboBox.SelectedIndex != itemClassRangeToComboBox.ComboBox.SelectedIndex)
                {
                    _searchCriteria.ItemClassRangeTo = itemClassRangeToComboBox.ComboBox.SelectedItem as ItemClass;
                }
            }

			// "All" sends a new, empty ItemType instead of a cached one. Each other radio button
			// looks its type up by code in the cache, and a code missing from the cache leaves
			// null.
			if (allRadioButton.IsChecked ?? false)
			{
				_searchCriteria.ItemType = new ItemType();
			}
			else if (standardRadioButton.IsChecked ?? false)
			{
                _searchCriteria.ItemType = CachedData.ItemTypeList.Where(itl => itl.Code == "001").FirstOrDefault();
            }
			else if (materialRadioButton.IsChecked ?? false)
			{
                _searchCriteria.ItemType = CachedData.ItemTypeList.Where(itl => itl.Code == "002").FirstOrDefault();
            }
            else if (hardwareRadioButton.IsChecked ?? false)
            {
                _searchCriteria.ItemType = CachedData.ItemTypeList.Where(itl => itl.Code == "003").FirstOrDefault();
            }
            else if (outsideProcessRadioButton.IsChecked ?? false)
            {
                _searchCriteria.ItemType = CachedData.ItemTypeList.Where(itl => itl.Code == "005").FirstOrDefault();
            }
            else if (miscRadioButton.IsChecked ?? false)
            {
                _searchCriteria.ItemType = CachedData.ItemTypeList.Where(itl => itl.Code == "004").FirstOrDefault();
            }
            else if (kitRadioButton.IsChecked ?? false)
            {
                _searchCriteria.ItemType = CachedData.ItemTypeList.Where(itl => itl.Code == "006").FirstOrDefault();
            }

            // The division combo decides the division searched, independently of the _division
            // field that drives the dependent lists.
            if (divisionComboBox.ComboBox.SelectedIndex > -1)
            {
				_searchCriteria.Division = divisionComboBox.ComboBox.SelectedItem as Division;
            }

            _searchCriteria.InvoiceStatusTypeEnum = (InvoiceStatusTypeEnum)invoiceComboBox.ComboBox.SelectedValue;

            // Outside customer summary the calendar settings are forced to "none" with empty
            // period and fiscal objects, so disabled controls cannot leak stale selections into
            // the query.
            if (summaryByCustomerRadioButton.IsChecked.Value)
            {
                _searchCriteria.CalendarOptionsFiscal = calendarOptionsFiscalRadioButton.IsChecked.Value;
                _searchCriteria.CalendarOptionsNone = calendarOptionsNoneRadioButton.IsChecked.Value;
                _searchCriteria.CalendarOptionsPeriod = calendarOptionsPeriodRadioButton.IsChecked.Value;
                if (calendarPeriodComboBox.ComboBox.SelectedItem != null)
                    _searchCriteria.CalendarPeriod = calendarPeriodComboBox.ComboBox.SelectedItem as CalendarPeriod;
                if(fiscalCalendarComboBox.ComboBox.SelectedItem != null)
                    _searchCriteria.FiscalCalendar = fiscalCalendarComboBox.ComboBox.SelectedItem as FiscalCalendar;
            }
            else
            {
                _searchCriteria.CalendarOptionsFiscal = false;
                _searchCriteria.CalendarOptionsNone = true;
                _searchCriteria.CalendarOptionsPeriod = false;
                _searchCriteria.CalendarPeriod = new CalendarPeriod();
                _searchCriteria.FiscalCalendar = new FiscalCalendar();
            }
			
            _searchCriteria.InvoiceDateRangeOptionsEnum = (InvoiceDateRangeOptionsEnum)dateOptionsComboBox.ComboBox.SelectedValue;

            // An empty picker leaves the value ResetAll set for each bound. SetFilterForm treats
            // DateTime.MinValue as no date.
            if (dateRangePicker.StartDate != null)
            {
                _searchCriteria.DateRangeFrom = dateRangePicker.StartDate.Value;
            }

            if (dateRangePicker.EndDate != null)
            {
                // One day is added to the chosen end date, so the bound sent lies one day past the
                // last day picked. SetFilterForm subtracts the day again when a saved filter is
                // loaded.
                _searchCriteria.DateRangeTo = dateRangePicker.EndDate.Value.AddDays(1);
            }

            _searchCriteria.SummaryByCustomer = summaryByCustomerRadioButton.IsChecked.Value;
            _searchCriteria.SummaryByDetail = summaryByDetailRadioButton.IsChecked.Value;
            _searchCriteria.SummaryByInvioce = summaryByInvioceRadioButton.IsChecked.Value;

            // The sort combos are cast to the enum of the current mode. In customer mode only two
            // values are read, because the third combo is hidden.
            if (!_searchCriteria.SummaryByCustomer)
            {
                _searchCriteria.InvoiceSortOptionsDetailOneEnum = (InvoiceSortOptionsDetailEnum)sortByComboBox1.ComboBox.SelectedValue;
                _searchCriteria.InvoiceSortOptionsDetailTwoEnum = (InvoiceSortOptionsDetailEnum)sortByComboBox2.ComboBox.SelectedValue;
                _searchCriteria.InvoiceSortOptionsDetailThreeEnum = (InvoiceSortOptionsDetailEnum)sortByComboBox3.ComboBox.SelectedValue;
            }
            else
            {
                _searchCriteria.InvoiceSortOptionsCustomerOneEnum = (InvoiceSortOptionsCustomerEnum)sortByComboBox1.ComboBox.SelectedValue;
                _searchCriteria.InvoiceSortOptionsCustomerTwoEnum = (InvoiceSortOptionsCustomerEnum)sortByComboBox2.ComboBox.SelectedValue;
            }
        }

        /// <summary>
        /// Builds the grid for the current summary mode and wraps it in a grid, a content holder
        /// and a closable dock window. It then adds the window to mainDockWindowGroup, or puts it
        /// in place of the selected one in replace mode, makes the group and its split panel
        /// visible, and selects and focuses the new window.
        /// </summary>
        private LorraniaDockWindow ShowDockWindow(DataTable displayData)
        {
            LorraniaDataGrid invoicesDataGrid = new LorraniaDataGrid();
            invoicesDataGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            invoicesDataGrid.VerticalAlignment = VerticalAlignment.Stretch;
            invoicesDataGrid.Margin = new Thickness(10, 10, 10, 10);
            invoicesDataGrid.ItemsSource = displayData.DefaultView;

            invoicesDataGrid.Columns.Clear();

            // The mode is read from _searchCriteria, as set by the last SetCriteria, not from the
            // radio buttons. Customer summary binds a list of SummarybyCustomerItemResults; the
            // other modes bind the table's DefaultView.
            if (_searchCriteria.SummaryByCustomer)
            {
                var colNames = GetColumnHeaders(displayData);
                invoicesDataGrid = SummaryByCustomers(colNames);
                invoicesDataGrid.ItemsSource = GetFilteredResults(displayData);
            }
            else if (_searchCriteria.SummaryByDetail)
            {
                invoicesDataGrid = SummaryByDetails();
                invoicesDataGrid.ItemsSource = displayData.DefaultView;
            }
            else
            {
                invoicesDataGrid = SummaryByInvoices();
                invoicesDataGrid.ItemsSource = displayData.DefaultView;
            }

            // Reordering columns in any result grid saves that grid's user preferences through
            // DataGrid_ColumnDisplayIndexChanged.
            invoicesDataGrid.ColumnDisplayIndexChanged += DataGrid_ColumnDisplayIndexChanged;

            LorraniaGrid theGrid = new LorraniaGrid();
            theGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            theGrid.VerticalAlignment = VerticalAlignment.Stretch;
            theGrid.Children.Add(invoicesDataGrid);
            Grid.SetColumn(invoicesDataGrid, 0);
            Grid.SetRow(invoicesDataGrid, 0);

            LorraniaContentControl contentHolder = new LorraniaContentControl();
            contentHolder.Content = theGrid;

            // Create the window to contain the results panel.
            LorraniaDockWindow dockWindowResults = new LorraniaDockWindow();
            dockWindowResults.CloseButtonVisibility = Visibility.Visible;
            dockWindowResults.Header = LorraniaGUILanguage.GetGUIText("Common", "Result");
            dockWindowResults.Content = contentHolder;

            // The window at the group's SelectedIndex is removed and the new one inserted at the
            // same position, so tab order is kept. Without replace mode, or with no windows yet,
            // the new window is appended.
            if ((bool)replaceCurrentWindowCheckBox.IsChecked && mainDockWindowGroup.Items.Count > 0)
            {
                int selectedIndex = mainDockWindowGroup.SelectedIndex;
                mainDockWindowGroup.Items.RemoveAt(selectedIndex);
                mainDockWindowGroup.Items.Insert(selectedIndex, dockWindowResults);
            }
            else
            {
                mainDockWindowGroup.Items.Add(dockWindowResults);
            }

            // The group and its split panel may be collapsed before the first result, so both are
            // made visible here.
            if (mainDockWindowGroup.Visibility == Visibility.Collapsed)
            {
                mainDockWindowGroup.Visibility = Visibility.Visible;
            }

            LorraniaSplitPanel tmp = mainDockWindowGroup.Parent as LorraniaSplitPanel;
            if (tmp != null)
            {
                if (tmp.Visibility == Visibility.Collapsed)
                {
                    tmp.Visibility = Visibility.Visible;
                }
            }

            dockWindowResults.IsSelected = true;

            dockWindowResults.FocusContent();

            return dockWindowResults;
        }

        /// <summary>
        /// Returns one header per non-Name column, in table order, so header i lines up with
        /// PeriodNN where NN is i+1. With a calendar option, the table's own column names are used.
        /// With no option, every header is the date picker range written as "&lt;start&gt; to
        /// &lt;end&gt;".
        /// </summary>
        private List<string> GetColumnHeaders(DataTable dt)
        {
            List<string> colNames = new List<string>();
            for (int i=0; i < dt.Columns.Count; i++)
            {
                if (dt.Columns[i].ToString() != "Name")
                {
                    if (!(bool)calendarOptionsNoneRadioButton.IsChecked)
                        colNames.Add(dt.Columns[i].ToString());
                    else
                    {
                        // StartDate and EndDate are read with .Value. ValidateSearchData requires
                        // both dates for customer summary with no calendar option, which is the
                        // only case that reaches this branch.
                        string headerName = dateRangePicker.StartDate.Value.ToShortDateString() + " to " + dateRangePicker.EndDate.Value.ToShortDateString();
                        colNames.Add(headerName);
                    }
                }
            }

            return colNames;
        }

        /// <summary>
        /// Builds the customer-summary grid: a Customer column bound to CustomerName, then one
        /// currency column per header bound by position to Period01–Period26. A Total column
        /// follows for the fiscal option, and Percentage plus Total follow when no option is
        /// checked. The period option gets neither.
        /// </summary>
        private LorraniaDataGrid SummaryByCustomers(List<string> columnNames)
        {
            LorraniaDataGrid invoicesDataGrid = new LorraniaDataGrid();
            invoicesDataGrid.Columns.Clear();

            int colCount = 0;

            LorraniaDataGridTextColumn custAmount = new LorraniaDataGridTextColumn();
            custAmount.ColumnMode = ColumnMode.SortValue;
            custAmount.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Customer"));
            custAmount.Binding = new Binding("CustomerName");
            custAmount.Width = DataGridLength.Auto;
            invoicesDataGrid.Columns.Insert(colCount, custAmount);
            colCount++;

            for (int i = 0; i < columnNames.Count; i++)
            {
                LorraniaDataGridStandardCurrencyColumn colAmount = new LorraniaDataGridStandardCurrencyColumn();
                colAmount.Header = columnNames[i];
                colAmount.ColumnMode = ColumnMode.SortValue;
                // The binding is chosen by position, so the first header always shows Period01. A
                // 27th or later header matches no case and gets a column with no binding.
                switch (i)
                {
                    case 0:
                        colAmount.Binding = new Binding("Period01");
                        break;
                    case 1:
                        colAmount.Binding = new Binding("Period02");
                        break;
                    case 2:
                        colAmount.Binding = new Binding("Period03");
                        break;
                    case 3:
                        colAmount.Binding = new Binding("Period04");
                        break;
                    case 4:
                        colAmount.Binding = new Binding("Period05");
                        break;
                    case 5:
                        colAmount.Binding = new Binding("Period06");
                        break;
                    case 6:
                        colAmount.Binding = new Binding("Period07");
                        break;
                    case 7:
                        colAmount.Binding = new Binding("Period08");
                        break;
                    case 8:
                        colAmount.Binding = new Binding("Period09");
                        break;
                    case 9:
                        colAmount.Binding = new Binding("Period10");
                        break;
                    case 10:
                        colAmount.Binding = new Binding("Period11");
                        break;
                    case 11:
                        colAmount.Binding = new Binding("Period12");
                        break;
                    case 12:
                        colAmount.Binding = new Binding("Period13");
                        break;
                    case 13:
                        colAmount.Binding = new Binding("Period14");
                        break;
                    case 14:
                        colAmount.Binding = new Binding("Period15");
                        break;
                    case 15:
                        colAmount.Binding = new Binding("Period16");
                        break;
                    case 16:
                        colAmount.Binding = new Binding("Period17");
                        break;
                    case 17:
                        colAmount.Binding = new Binding("Period18");
                        break;
                    case 18:
                        colAmount.Binding = new Binding("Period19");
                        break;
                    case 19:
                        colAmount.Binding = new Binding("Period20");
                        break;
                    case 20:
                        colAmount.Binding = new Binding("Period21");
                        break;
                    case 21:
                        colAmount.Binding = new Binding("Period22");
                        break;
                    case 22:
                        colAmount.Binding = new Binding("Period23");
                        break;
                    case 23:
                        colAmount.Binding = new Binding("Period24");
                        break;
                    case 24:
                        colAmount.Binding = new Binding("Period25");
                        break;
                    case 25:
                        colAmount.Binding = new Binding("Period26");
                        break;
                }

                colAmount.Width = DataGridLength.Auto;
                invoicesDataGrid.Columns.Insert(colCount, colAmount);
                colCount++;
            }

            // Add Total if Fiscal is checked
            if (calendarOptionsFiscalRadioButton.IsChecked.Value)
            {
                LorraniaDataGridStandardCurrencyColumn totalAmount = new LorraniaDataGridStandardCurrencyColumn();
                totalAmount.ColumnMode = ColumnMode.SortValue;
                totalAmount.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "TotalAmount"));
                totalAmount.Binding = new Binding("Total");
                totalAmount.Width = DataGridLength.Auto;
                invoicesDataGrid.Columns.Insert(colCount, totalAmount);
                colCount++;
            }

            // Add Total and Percentage if none is checked
            if (calendarOptionsNoneRadioButton.IsChecked.Value)
            {
                // With no calendar option, GetFilteredResults has put the grand total in every
                // row's Total and the Period01 share in Percentage, so these two columns show the
                // same total on each line.
                LorraniaDataGridPercentColumn pct = new LorraniaDataGridPercentColumn();
                pct.ColumnMode = ColumnMode.SortValue;
                pct.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Percentage"));
                pct.Binding = new Binding("Percentage");
                pct.Width = DataGridLength.Auto;
                invoicesDataGrid.Columns.Insert(colCount, pct);
                colCount++;

                LorraniaDataGridStandardCurrencyColumn totalAmount = new LorraniaDataGridStandardCurrencyColumn();
                totalAmount.ColumnMode = ColumnMode.SortValue;
                totalAmount.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "TotalAmount"));
                totalAmount.Binding = new Binding("Total");
                totalAmount.Width = DataGridLength.Auto;
                invoicesDataGrid.Columns.Insert(colCount, totalAmount);
                colCount++;
            }

            // Every column exists before LoadUserPreferences is called, and the grid's Name is
            // assigned before that call.
            invoicesDataGrid.Name = "InvoiceCalendarReport";

            invoicesDataGrid.LoadUserPreferences();
            
            return invoicesDataGrid;
        }

        /// <summary>
        /// Builds the line-level detail grid. Each binding path must match a column name of the
        /// DataTable returned by the query, such as Invoice_InvoiceNumber or
        /// SalesOrderLine_JobNumber. A path with no matching column shows empty cells.
        /// </summary>
        private LorraniaDataGrid SummaryByDetails()
        {
            LorraniaDataGrid dataGrid = new LorraniaDataGrid();
            dataGrid.Columns.Clear();

            int colCount = 0;

            LorraniaDataGridTextColumn invoicenum = new LorraniaDataGridTextColumn();
            invoicenum.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "InvoiceNumberShort"));
            invoicenum.ColumnMode = ColumnMode.SortValue;
            invoicenum.Binding = new Binding("Invoice_InvoiceNumber");
            invoicenum.Width = DataGridLength.Auto;
            dataGrid.Columns.Insert(colCount, invoicenum);
            colCount++;

            LorraniaDataGridTextColumn custAmount = new LorraniaDataGridTextColumn();
            custAmount.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Customer"));
            custAmount.ColumnMode = ColumnMode.SortValue;
            custAmount.Binding = new Binding("Party_Name");
            custAmount.Width = DataGridLength.Auto;
            dataGrid.Columns.Insert(colCount, custAmount);
            colCount++;

            LorraniaDataGridTextColumn jobNumber = new LorraniaDataGridTextColumn();
            jobNumber.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "JobNumber"));
            jobNumber.ColumnMode = ColumnMode.SortValue;
            jobNumber.Binding = new Binding("SalesOrderLine_JobNumber");
            jobNumber.Width = DataGridLength.Auto;
            dataGrid.Columns.Insert(colCount, jobNumber);
            colCount++;

            LorraniaDataGridTextColumn lotNumber = new LorraniaDataGridTextColumn();
            lotNumber.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LotNumber"));
            lotNumber.ColumnMode = ColumnMode.SortValue;
            lotNumber.Binding = new Binding("SalesOrderLineLot_UserDefined");
            lotNumber.Width = DataGridLength.Auto;
            dataGrid.Columns.Insert(colCount, lotNumber);
            colCount++;

            LorraniaDataGridTextColumn partnum = new LorraniaDataGridTextColumn();
            partnum.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            partnum.ColumnMode = ColumnMode.SortValue;
            partnum.Binding = new Binding("SalesOrderLine_PartNumber");
            partnum.Width = DataGridLength.Auto;
            dataGrid.Columns.Insert(colCount, partnum);
            colCount++;

            LorraniaDataGridTextColumn revision = new LorraniaDataGridTextColumn();
            revision.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Revision"));
            revision.ColumnMode = ColumnMode.SortValue;
            revision.Binding = new Binding("SalesOrderLine_Revision");
            revision.Width = DataGridLength.Auto;
            dataGrid.Columns.Insert(colCount, revision);
            colCount++;

            LorraniaDataGridTextColumn purchaseOrderNum = new LorraniaDataGridTextColumn();
            purchaseOrderNum.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrder"));
            purchaseOrderNum.ColumnMode = ColumnMode.SortValue;
            purchaseOrderNum.Binding = new Binding("SalesOrder_PurchaseOrderNumber");
            purchaseOrderNum.Width = DataGridLength.Auto;
            dataGrid.Columns.Insert(colCount, purchaseOrderNum);
            colCount++;

            LorraniaDataGridDecimalColumn qtyShipped = new LorraniaDataGridDecimalColumn();
            qtyShipped.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityToShip"));
            qtyShipped.ColumnMode = ColumnMode.SortValue;
            qtyShipped.Binding = new Binding("InvoiceLine_Quantity");
            qtyShipped.Width = DataGridLength.Auto;
            dataGrid.Columns.Insert(colCount, qtyShipped);
            colCount++;

            // The price column exists only with the show-prices privilege, so every later column's
            // position depends on that permission.
            if (_invoicePermissions.InvoiceShowPrices.AccessPrivilege.Value)
            {
                LorraniaDataGridStandardCurrencyColumn PriceLine = new LorraniaDataGridStandardCurrencyColumn();
                PriceLine.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Price"));
                PriceLine.ColumnMode = ColumnMode.SortValue;
                PriceLine.Binding = new Binding("InvoiceLine_Price");
                PriceLine.Width = DataGridLength.Auto;
                dataGrid.Columns.Insert(colCount, PriceLine);
                colCount++;
            }
                
            LorraniaDataGridStandardCurrencyColumn extAmount = new LorraniaDataGridStandardCurrencyColumn();
            extAmount.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ExtendedAmount"));
            extAmount.ColumnMode = ColumnMode.SortValue;
            extAmount.Binding = new Binding("InvoiceLine_ExtendedAmount");
            extAmount.Width = DataGridLength.Auto;
            dataGrid.Columns.Insert(colCount, extAmount);
            colCount++;

            LorraniaDataGridDateColumn dueDate = new LorraniaDataGridDateColumn();
            dueDate.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DueDate"));
            dueDate.ColumnMode = ColumnMode.SortValue;
            dueDate.Binding = new Binding("InvoiceLine_DueDate");
            dueDate.Width = DataGridLength.Auto;
            dataGrid.Columns.Insert(colCount, dueDate);
            colCount++;

            LorraniaDataGridDateColumn shipDate = new LorraniaDataGridDateColumn();
            shipDate.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ShipDate"));
            shipDate.ColumnMode = ColumnMode.SortValue;
            shipDate.Binding = new Binding("Invoice_ShipDate");
            shipDate.Width = DataGridLength.Auto;
            dataGrid.Columns.Insert(colCount, shipDate);
            colCount++;

            LorraniaDataGridDateColumn confDate = new LorraniaDataGridDateColumn();
            confDate.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ConfirmedDate"));
            confDate.ColumnMode = ColumnMode.SortValue;
            confDate.Binding = new Binding("Invoice_ConfirmedDate");
            confDate.Width = DataGridLength.Auto;
            dataGrid.Columns.Insert(colCount, confDate);
            colCount++;

            LorraniaDataGridDateColumn postedDate = new LorraniaDataGridDateColumn();
            postedDate.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PostedDate"));
            postedDate.ColumnMode = ColumnMode.SortValue;
            postedDate.Binding = new Binding("Invoice_PostDate");
            postedDate.Width = DataGridLength.Auto;
            dataGrid.Columns.Insert(colCount, postedDate);
            colCount++;

            // This name is assigned before LoadUserPreferences, and SummaryByInvoices gives its
            // grid the same name.
            dataGrid.Name = "SalesOrdersLotReport";

            dataGrid.LoadUserPreferences();

            return dataGrid;
        }

        /// <summary>
        /// Builds the invoice-level grid with amounts, tax, freight, weight, discount and key
        /// dates. As in the detail grid, each binding path must name a column of the query's
        /// DataTable. Three headers come from the "InvoiceReport" text section instead of "Common".
        /// </summary>
        private LorraniaDataGrid SummaryByInvoices()
        {
            LorraniaDataGrid dataGrid = new LorraniaDataGrid();
            dataGrid.Columns.Clear();

            int colCount = 0;

            LorraniaDataGridTextColumn invoicenum = new LorraniaDataGridTextColumn();
            invoicenum.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "InvoiceNumberShort"));
            invoicenum.ColumnMode = ColumnMode.SortValue;
            invoicenum.Binding = new Binding("Invoice_InvoiceNumber");
            invoicenum.Width = DataGridLength.Auto;
            dataGrid.Columns.Insert(colCount, invoicenum);
            colCount++;

            LorraniaDataGridTextColumn custAmount = new LorraniaDataGridTextColumn();
            custAmount.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Customer"));
            custAmount.ColumnMode = ColumnMode.SortValue;
            custAmount.Binding = new Binding("Party_Name");
            custAmount.Width = DataGridLength.Auto;
            dataGrid.Columns.Insert(colCount, custAmount);
            colCount++;

            LorraniaDataGridTextColumn purchaseOrderNum = new LorraniaDataGridTextColumn();
            purchaseOrderNum.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrder"));
            purchaseOrderNum.ColumnMode = ColumnMode.SortValue;
            purchaseOrderNum.Binding = new Binding("SalesOrder_PurchaseOrderNumber");
            purchaseOrderNum.Width = DataGridLength.Auto;
            dataGrid.Columns.Insert(colCount, purchaseOrderNum);
            colCount++;

            LorraniaDataGridDecimalColumn qtyShipped = new LorraniaDataGridDecimalColumn();
            qtyShipped.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
            qtyShipped.ColumnMode = ColumnMode.SortValue;
            qtyShipped.Binding = new Binding("InvoiceLine_Quantity");
            qtyShipped.Width = DataGridLength.Auto;
            dataGrid.Columns.Insert(colCount, qtyShipped);
            colCount++;

            LorraniaDataGridStandardCurrencyColumn nonTaxAmount = new LorraniaDataGridStandardCurrencyColumn();
            nonTaxAmount.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("InvoiceReport", "NonTaxAmountColumnHeaders"));
            nonTaxAmount.ColumnMode = ColumnMode.SortValue;
            nonTaxAmount.Binding = new Binding("Invoice_NonTaxAmount");
            nonTaxAmount.Width = DataGridLength.Auto;
            dataGrid.Columns.Insert(colCount, nonTaxAmount);
            colCount++;
            
            LorraniaDataGridStandardCurrencyColumn TaxAmount = new LorraniaDataGridStandardCurrencyColumn();
            TaxAmount.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("InvoiceReport", "TaxableAmountColumnHeaders"));
            TaxAmount.ColumnMode = ColumnMode.SortValue;
            TaxAmount.Binding = new Binding("Invoice_TaxableAmount");
            TaxAmount.Width = DataGridLength.Auto;
            dataGrid.Columns.Insert(colCount, TaxAmount);
            colCount++;           

            LorraniaDataGridStandardCurrencyColumn taxAmount = new LorraniaDataGridStandardCurrencyColumn();
            taxAmount.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SalesTax"));
            taxAmount.ColumnMode = ColumnMode.SortValue;
            taxAmount.Binding = new Binding("Invoice_SalesTaxAmount");
            taxAmount.Width = DataGridLength.Auto;
            dataGrid.Columns.Insert(colCount, taxAmount);
            colCount++;

            LorraniaDataGridStandardCurrencyColumn totalAmount = new LorraniaDataGridStandardCurrencyColumn();
            totalAmount.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "TotalAmount"));
            totalAmount.ColumnMode = ColumnMode.SortValue;
            totalAmount.Binding = new Binding("Invoice_TotalAmount");
            totalAmount.Width = DataGridLength.Auto;
            dataGrid.Columns.Insert(colCount, totalAmount);
            colCount++;

            LorraniaDataGridStandardCurrencyColumn freightAmount = new LorraniaDataGridStandardCurrencyColumn();
            freightAmount.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Freight"));
            freightAmount.ColumnMode = ColumnMode.SortValue;
            freightAmount.Binding = new Binding("Invoice_FreightCharge");
            freightAmount.Width = DataGridLength.Auto;
            dataGrid.Columns.Insert(colCount, freightAmount);
            colCount++;

            LorraniaDataGridDecimalColumn unitWeight = new LorraniaDataGridDecimalColumn();
            unitWeight.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("InvoiceReport", "TotalUnitWeightColumnHeaders"));
            unitWeight.ColumnMode = ColumnMode.SortValue;
            unitWeight.Binding = new Binding("Invoice_TotalUnitWeight");
            unitWeight.Width = DataGridLength.Auto;
            dataGrid.Columns.Insert(colCount, unitWeight);
            colCount++;

            LorraniaDataGridPercentColumn discountPer = new LorraniaDataGridPercentColumn();
            discountPer.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DiscountPercentage"));
            discountPer.ColumnMode = ColumnMode.SortValue;
            discountPer.Binding = new Binding("Invoice_DiscountPercentage");
            discountPer.Width = DataGridLength.Auto;
            dataGrid.Columns.Insert(colCount, discountPer);
            colCount++;

            LorraniaDataGridDateColumn shipDate = new LorraniaDataGridDateColumn();
            shipDate.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ShipDate"));
            shipDate.ColumnMode = ColumnMode.SortValue;
            shipDate.Binding = new Binding("Invoice_ShipDate");
            shipDate.Width = DataGridLength.Auto;
            dataGrid.Columns.Insert(colCount, shipDate);
            colCount++;

            LorraniaDataGridDateColumn confDate = new LorraniaDataGridDateColumn();
            confDate.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ConfirmedDate"));
            confDate.ColumnMode = ColumnMode.SortValue;
            confDate.Binding = new Binding("Invoice_ConfirmedDate");
            confDate.Width = DataGridLength.Auto;
            dataGrid.Columns.Insert(colCount, confDate);
            colCount++;

            LorraniaDataGridDateColumn postedDate = new LorraniaDataGridDateColumn();
            postedDate.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PostedDate"));
            postedDate.ColumnMode = ColumnMode.SortValue;
            postedDate.Binding = new Binding("Invoice_PostDate");
            postedDate.Width = DataGridLength.Auto;
            dataGrid.Columns.Insert(colCount, postedDate);
            colCount++;

            dataGrid.Name = "SalesOrdersLotReport";

            dataGrid.LoadUserPreferences();

            return dataGrid;
        }

        /// <summary>
        /// Runs when the user drags a column to a new position and saves that grid's preferences
        /// immediately.
        /// </summary>
        private void DataGrid_ColumnDisplayIndexChanged(object sender, DataGridColumnEventArgs e)
        {
            LorraniaDataGrid _dataGrid = sender as LorraniaDataGrid;

            _dataGrid.SaveUserPreferences();
        }

		/// <summary>
		/// Returns a report only when the division's report type has this code; any other code, or
		/// a null division or report, returns null.
		/// </summary>
		protected override LorraniaReport CreateReport(ReportDivision reportDivision)
		{
            LorraniaReport report = null;

            if (reportDivision != null)
            {
                Report r = reportDivision.Report;

                if (r != null)
                {
                    ReportType reportType = r.ReportType;

                    if (reportType.Code == "032001")
                    {
                        report = new InvoiceReportReport();
                    }
                }
            }

            return report;
		}

        /// <summary>
        /// The printed data is whatever the selected result grid shows, not a new query.
        /// </summary>
        protected override object LoadReportData(ReportDivision reportDivision)
        {
            DataTable resultData = GetCurrentDataTable(reportDivision);

            return resultData;
        }
        
		/// <summary>
		/// Takes the table behind the selected result grid. It returns null when there is no grid
		/// or when the grid's source is not a DataView, which is the case for the customer-summary
		/// list.
		/// </summary>
		private DataTable GetCurrentDataTable(ReportDivision reportDivision)
        {
            LorraniaDataGrid dataGrid = GetSelectedLorraniaDataGrid();

            if (dataGrid == null)
                return null;

            DataView dataView = dataGrid.ItemsSource as DataView;

            // The summary by customer shows a list, which the invoice report does not print.
            if (dataView == null)
                return null;

            DataTable dataTable = dataView.Table;

            // The name is assigned on the grid's own table, so the shown result keeps this name
            // after printing.
            dataTable.TableName = "ReportDataTable";

            return dataTable;
        }

        protected override void SetReportParameters(LorraniaReport report)
        {
            
        }

        #endregion Methods

        #region Events 

        /// <summary>
        /// While the search pane is collapsed, a size change whose previous width differs from the
        /// stored size expands the pane again. The current dock size is stored first, and the
        /// Expanded handler then uses it.
        /// </summary>
        private void NavigationPane_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (!searchCriteriaNavigationPane.IsExpanded)
            {
                if (e.PreviousSize.Width != _oldDockSize)
                {
                    _oldDockSize = DockSite.GetDockSize(navigationPane);
                    searchCriteriaNavigationPane.IsExpanded = true;
                }
            }
        }

        /// <summary>
        /// Stores the current dock width before shrinking the dock to the pane's collapsed width
        /// plus 8, so expanding can restore it.
        /// </summary>
        private void SearchCriteriaNavigationPane_Collapsed(object sender, RoutedEventArgs e)
        {
            _oldDockSize = DockSite.GetDockSize(navigationPane);
            DockSite.SetDockSize(navigationPane, searchCriteriaNavigationPane.CollapsedWidth + 8);
        }

        /// <summary>
        /// Restores the stored width plus 8. The same 8 is added when collapsing.
        /// </summary>
        private void SearchCriteriaNavigationPane_Expanded(object sender, RoutedEventArgs e)
        {
            DockSite.SetDockSize(navigationPane, _oldDockSize + 8);
        }

        #endregion Events

        /// <summary>
        /// Opens or closes every criteria expander at once.
        /// </summary>
        protected override void SetExpansion(bool p)
        {
            calendarExpander.IsExpanded = p;
            customerExpander.IsExpanded = p;
            dateExpander.IsExpanded = p;
            divisionExpander.IsExpanded = p;
            itemClassExpander.IsExpanded = p;
            itemExpander.IsExpanded = p;
            itemTypeOptionsExpander.IsExpanded = p;
            summaryByExpander.IsExpanded = p;
            sortByExpander.IsExpanded = p;
            statusOptionsExpander.IsExpanded = p;
        }

        #region Criteria methods

        /// <summary>
        /// Saves the current controls as a filter. With no filter, or a new one, it first asks for
        /// a name; a null name cancels. An existing filter is updated in place. After a successful
        /// save the record is read back by Id, put into the combo's list at its old position (or
        /// appended), and selected.
        /// </summary>
        protected override void Save()
        {
            if (FilterCriteria == null || FilterCriteria.IsNew)
            {
                string filterName = UIManager.UIManager.ShowNameDialog();

                if (filterName == null)
                {
                    return;
                }

                FilterCriteria = new ReportFilterCriteria();
                FilterCriteria.ReportFilterName = filterName;
            }

            // CorrectSearchData and ResetAll run inside SetCriteriaForSearchSave, and
            // SetFilterCriteria then flattens the rebuilt _searchCriteria into the Criteria slots.
            // This order matters because SetFilterCriteria reads only _searchCriteria.
            SetCriteriaForSearchSave();
            FilterCriteria = SetFilterCriteria();

            int idx = -1;
            // For an existing filter, its position in the bound list is found before saving so the
            // re-read copy can take its place there. A new filter keeps idx -1 and is appended.
            if (!FilterCriteria.IsNew)
            {
                FilterCriteria.IsChanged = true;
                idx = _reportFilterCriteria.IndexOf(FilterCriteria);
            }

            if (!SaveReportFilterCriteriaData())
                return;

            // The object that was saved is replaced by a fresh copy from the manager, so the list
            // and the selection hold the stored version.
            FilterCriteria = _reportFilterCriterialManager.FindById(FilterCriteria.Id);

            if (idx > -1)
            {
                _reportFilterCriteria.RemoveAt(idx);
                _reportFilterCriteria.Insert(idx, FilterCriteria);
            }
            else
                _reportFilterCriteria.Add(FilterCriteria);

            predefinedCriterialComboBox.SelectedItem = FilterCriteria;
        }

        /// <summary>
        /// Always creates a new record under a newly asked name, even when a saved filter is
        /// loaded. A null name cancels before anything changes. The saved copy is re-read by Id,
        /// appended to the list and selected.
        /// </summary>
        protected override void SaveAs()
        {
            string filterName = UIManager.UIManager.ShowNameDialog();

            if (filterName == null)
            {
                return;
            }

            FilterCriteria = new ReportFilterCriteria();
            FilterCriteria.ReportFilterName = filterName;

            SetCriteriaForSearchSave();
            FilterCriteria = SetFilterCriteria();

            if (!SaveReportFilterCriteriaData())
                return;

            FilterCriteria = _reportFilterCriterialManager.FindById(FilterCriteria.Id);
            _reportFilterCriteria.Add(FilterCriteria);
            predefinedCriterialComboBox.SelectedItem = FilterCriteria;
        }

        /// <summary>
        /// Returns false only when the manager's Save throws; the exception text is shown and
        /// IsProcessing lowered. When the criteria or the manager is null, nothing is saved and
        /// true is returned.
        /// </summary>
        protected override bool SaveReportFilterCriteriaData()
        {
            if (FilterCriteria != null && _reportFilterCriterialManager != null)
            {
                IsProcessing = true;

                try
                {
                    _reportFilterCriterialManager.Save(FilterCriteria);
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveReportFilterCriteriaErrorDialogMessage", new string[] { ex.ToString() }));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }
            return true;
        }

        /// <summary>
        /// Like SetCriteria but for saving. It also records which customer mode radio is checked
        /// and the public flag, and it keeps the To bounds even when they equal From. It does not
        /// record the division. The same calendar and date rules apply, including the extra day on
        /// the end date.
        /// </summary>
        private void SetCriteriaForSearchSave()
        {
            CorrectSearchData();

            _searchCriteria.ResetAll();

            // .Value is used on these nullable checkbox states, so each radio button must have a
            // definite checked state.
            _searchCriteria.SearchByCustomerGroup = customerGroupRadioButton.IsChecked.Value;
            _searchCriteria.SearchByCustomerRange = customerRangeRadioButton.IsChecked.Value;

            // To is copied whenever From is selected. CorrectSearchData has already set a missing
            // To to From's index.
            if (customerRangeFromComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.CustomerRangeFrom = customerRangeFromComboBox.ComboBox.SelectedItem as Party;
                _searchCriteria.CustomerRangeTo = customerRangeToComboBox.ComboBox.SelectedItem as Party;
            }

            if (customerGroupComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.CustomerGroup = customerGroupComboBox.ComboBox.SelectedItem as CustomerGroup;
            }

            if (searchPartNumberFromTextBox.Text != string.Empty)
            {
                _searchCriteria.ItemRangeFrom = searchPartNumberFromTextBox.Text.Trim();
                _searchCriteria.ItemRangeTo = searchPartNumberToTextBox.Text.Trim();
            }

            _searchCriteria.ExactMatch = exactMatchCheckBox.IsChecked.Value;

            if (itemClassRangeFromComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.ItemClassRangeFrom = itemClassRangeFromComboBox.ComboBox.SelectedItem as ItemClass;
                _searchCriteria.ItemClassRangeTo = itemClassRangeToComboBox.ComboBox.SelectedItem as ItemClass;
            }

            if (allRadioButton.IsChecked ?? false)
            {
                _searchCriteria.ItemType = new ItemType();
            }
            else if (standardRadioButton.IsChecked ?? false)
            {
                _searchCriteria.ItemType = CachedData.ItemTypeList.Where(itl => itl.Code == "001").FirstOrDefault();
            }
            else if (materialRadioButton.IsChecked ?? false)
            {
                _searchCriteria.ItemType = CachedData.ItemTypeList.Where(itl => itl.Code == "002").FirstOrDefault();
            }
            else if (hardwareRadioButton.IsChecked ?? false)
            {
                _searchCriteria.ItemType = CachedData.ItemTypeList.Where(itl => itl.Code == "003").FirstOrDefault();
            }
            else if (outsideProcessRadioButton.IsChecked ?? false)
            {
                _searchCriteria.ItemType = CachedData.ItemTypeList.Where(itl => itl.Code == "005").FirstOrDefault();
            }
            else if (miscRadioButton.IsChecked ?? false)
            {
                _searchCriteria.ItemType = CachedData.ItemTypeList.Where(itl => itl.Code == "004").FirstOrDefault();
            }
            else if (kitRadioButton.IsChecked ?? false)
            {
                _searchCriteria.ItemType = CachedData.ItemTypeList.Where(itl => itl.Code == "006").FirstOrDefault();
            }

            _searchCriteria.InvoiceStatusTypeEnum = (InvoiceStatusTypeEnum)invoiceComboBox.ComboBox.SelectedValue;

            if (summaryByCustomerRadioButton.IsChecked.Value)
            {
                _searchCriteria.CalendarOptionsFiscal = calendarOptionsFiscalRadioButton.IsChecked.Value;
                _searchCriteria.CalendarOptionsNone = calendarOptionsNoneRadioButton.IsChecked.Value;
                _searchCriteria.CalendarOptionsPeriod = calendarOptionsPeriodRadioButton.IsChecked.Value;
                if(calendarPeriodComboBox.ComboBox.SelectedItem != null)
                    _searchCriteria.CalendarPeriod = calendarPeriodComboBox.ComboBox.SelectedItem as CalendarPeriod;
                if(fiscalCalendarComboBox.ComboBox.SelectedItem != null)
                    _searchCriteria.FiscalCalendar = fiscalCalendarComboBox.ComboBox.SelectedItem as FiscalCalendar;
            }
            else
            {
                _searchCriteria.CalendarOptionsFiscal = false;
                _searchCriteria.CalendarOptionsNone = true;
                _searchCriteria.CalendarOptionsPeriod = false;
                _searchCriteria.CalendarPeriod = new CalendarPeriod();
                _searchCriteria.FiscalCalendar = new FiscalCalendar();
            }

            _searchCriteria.InvoiceDateRangeOptionsEnum = (InvoiceDateRangeOptionsEnum)dateOptionsComboBox.ComboBox.SelectedValue;

            if (dateRangePicker.StartDate != null)
            {
                _searchCriteria.DateRangeFrom = dateRangePicker.StartDate.Value;
            }

            if (dateRangePicker.EndDate != null)
            {
                _searchCriteria.DateRangeTo = dateRangePicker.EndDate.Value.AddDays(1);
            }

            _searchCriteria.SummaryByCustomer = summaryByCustomerRadioButton.IsChecked.Value;
            _searchCriteria.SummaryByDetail = summaryByDetailRadioButton.IsChecked.Value;
            _searchCriteria.SummaryByInvioce = summaryByInvioceRadioButton.IsChecked.Value;

            if (!_searchCriteria.SummaryByCustomer)
            {
                _searchCriteria.InvoiceSortOptionsDetailOneEnum = (InvoiceSortOptionsDetailEnum)sortByComboBox1.ComboBox.SelectedValue;
                _searchCriteria.InvoiceSortOptionsDetailTwoEnum = (InvoiceSortOptionsDetailEnum)sortByComboBox2.ComboBox.SelectedValue;
                _searchCriteria.InvoiceSortOptionsDetailThreeEnum = (InvoiceSortOptionsDetailEnum)sortByComboBox3.ComboBox.SelectedValue;
            }
            else
            {
                _searchCriteria.InvoiceSortOptionsCustomerOneEnum = (InvoiceSortOptionsCustomerEnum)sortByComboBox1.ComboBox.SelectedValue;
                _searchCriteria.InvoiceSortOptionsCustomerTwoEnum = (InvoiceSortOptionsCustomerEnum)sortByComboBox2.ComboBox.SelectedValue;
            }

            // The public flag is kept here; SetFilterCriteria reads the checkbox directly for the
            // record's PublicFlag.
            _searchCriteria.PublicSearch = publicCheckBox.IsChecked.Value;
        }

        /// <summary>
        /// Makes the controls consistent before criteria are read. Missing To indexes copy From,
        /// and reversed ranges are swapped. A missing date option gets the first entry. The To part
        /// number is cleared when unused. The three sort combos are filled up and deduplicated.
        /// </summary>
        protected override void CorrectSearchData()
        {
            // A To index of -1 takes From's index, so a one-sided range becomes a single entry.
            // When From is also -1, both stay -1.
            if (customerRangeToComboBox.ComboBox.SelectedIndex == -1)
                customerRangeToComboBox.ComboBox.SelectedIndex = customerRangeFromComboBox.ComboBox.SelectedIndex;

            // Reversed ranges are swapped by index, which is valid because both combos share one
            // sorted list. Example: From 5 and To 2 become From 2 and To 5.
            if (customerRangeToComboBox.ComboBox.SelectedIndex < customerRangeFromComboBox.ComboBox.SelectedIndex)
            {
                int temp = customerRangeToComboBox.ComboBox.SelectedIndex;
                customerRangeToComboBox.ComboBox.SelectedIndex = customerRangeFromComboBox.ComboBox.SelectedIndex;
                customerRangeFromComboBox.ComboBox.SelectedIndex = temp;
            }

            if (itemClassRangeToComboBox.ComboBox.SelectedIndex == -1)
                itemClassRangeToComboBox.ComboBox.SelectedIndex = itemClassRangeFromComboBox.ComboBox.SelectedIndex;

            if (itemClassRangeToComboBox.ComboBox.SelectedIndex < itemClassRangeFromComboBox.ComboBox.SelectedIndex)
            {
                int temp = itemClassRangeToComboBox.ComboBox.SelectedIndex;
                itemClassRangeToComboBox.ComboBox.SelectedIndex = itemClassRangeFromComboBox.ComboBox.SelectedIndex;
                itemClassRangeFromComboBox.ComboBox.SelectedIndex = temp;
            }

            // A missing date option becomes the first entry, so SetCriteria's cast of
            // SelectedValue does not meet null.
            if (dateOptionsComboBox.ComboBox.SelectedItem == null)
            {
                dateOptionsComboBox.ComboBox.SelectedIndex = 0;
            }

            // The To part number is dropped when From is empty, when it repeats From, or when
            // exact match is on. In each case only From is meaningful.
            if (searchPartNumberFromTextBox.Text == string.Empty || searchPartNumberFromTextBox.Text == searchPartNumberToTextBox.Text || (exactMatchCheckBox.IsChecked ?? false))
            {
                searchPartNumberToTextBox.Text = string.Empty;
            }

            // Collects the selected sort indexes in combo order, skipping empty combos, then pads
            // the list to three with index 0 and writes it back. Example: selections 2, none and 1
            // give [2, 1], padded to [2, 1, 0], so the combos become 2, 1 and 0.
            List<int> sortOptions = new List<int>();

            if (sortByComboBox1.ComboBox.SelectedIndex > -1)
            {
                sortOptions.Add(sortByComboBox1.ComboBox.SelectedIndex);
            }
            if (sortByComboBox2.ComboBox.SelectedIndex > -1)
            {
                sortOptions.Add(sortByComboBox2.ComboBox.SelectedIndex);
            }
            if (sortByComboBox3.ComboBox.SelectedIndex > -1)
            {
                sortOptions.Add(sortByComboBox3.ComboBox.SelectedIndex);
            }

            // Rewriting happens only when a combo was empty. When all three have a selection, the
            // loop is skipped and only the duplicate checks below apply.
            if (sortOptions.Count < 3)
            {
                for (int i = 0; i < 3; i++)
                {
                    sortOptions.Add(0);

                    if (sortOptions.Count == 3)
                        break;
                }

                for (int p = 0; p < sortOptions.Count; p++)
                {
                    switch (p)
                    {
                        case 0:
                            sortByComboBox1.ComboBox.SelectedIndex = sortOptions[p];
                            break;

                        case 1:
                            sortByComboBox2.ComboBox.SelectedIndex = sortOptions[p];
                            break;

                        case 2:
                            sortByComboBox3.ComboBox.SelectedIndex = sortOptions[p];
                            break;
                    }
                }
            }

            // Duplicates are reset to index 0, third combo first. Example: 1, 1, 1 sets the third
            // to 0 and then the second to 0, ending at 1, 0, 0.
            if ((sortByComboBox3.ComboBox.SelectedIndex == sortByComboBox2.ComboBox.SelectedIndex)
                ||
                (sortByComboBox3.ComboBox.SelectedIndex == sortByComboBox1.ComboBox.SelectedIndex))
            {
                sortByComboBox3.ComboBox.SelectedIndex = 0;
            }

            if (sortByComboBox2.ComboBox.SelectedIndex == sortByComboBox1.ComboBox.SelectedIndex)
            {
                sortByComboBox2.ComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Writes _searchCriteria into the Criteria slots in the same order the predefined-filter
        /// handler reads them back. Booleans, enum names and dates are stored as text and entities
        /// as Ids. Slots 27–60 are emptied so no stale values stay on an updated record.
        /// </summary>
        protected override ReportFilterCriteria SetFilterCriteria()
        {
            if (FilterCriteria == null)
            {
                FilterCriteria = new ReportFilterCriteria();
            }

            FilterCriteria.DivisionFK = UserContext.CurrentDivision.DivisionPK;
            // This code is the one LoadPredefinedCriteriaComboBoxesData queries with, so saved
            // filters show up in this screen's list.
            FilterCriteria.ReportType = _reportTypeManager.FindByCode("007001");
            FilterCriteria.UserFK = UserContext.CurrentUser.UserPK;

            // The record's public flag comes straight from the checkbox, and the current division
            // and user become the owner.
            FilterCriteria.PublicFlag = publicCheckBox.IsChecked.Value;

            FilterCriteria.Criteria01 = _searchCriteria.CalendarOptionsFiscal.ToString();
            FilterCriteria.Criteria02 =_searchCriteria.CalendarOptionsNone.ToString();
            FilterCriteria.Criteria03 = _searchCriteria.CalendarOptionsPeriod.ToString();
            // Entity slots store .Id, so every referenced object (period, classes, group,
            // customers, fiscal calendar, item type) must be non-null here. An Id of 0 is later
            // read as "nothing selected".
            FilterCriteria.Criteria04 = _searchCriteria.CalendarPeriod.Id.ToString();
            FilterCriteria.Criteria05 = _searchCriteria.ItemClassRangeFrom.Id.ToString();
            FilterCriteria.Criteria06 = _searchCriteria.ItemClassRangeTo.Id.ToString();
            FilterCriteria.Criteria07 = _searchCriteria.CustomerGroup.Id.ToString();
            FilterCriteria.Criteria08 = _searchCriteria.CustomerRangeFrom.Id.ToString();
            FilterCriteria.Criteria09 = _searchCriteria.CustomerRangeTo.Id.ToString();
            FilterCriteria.Criteria10 = _searchCriteria.ExactMatch.ToString();
            FilterCriteria.Criteria11 = _searchCriteria.InvoiceDateRangeOptionsEnum.ToString();
            FilterCriteria.Criteria12 = _searchCriteria.DateRangeFrom.ToString();
            FilterCriteria.Criteria13 = _searchCriteria.DateRangeTo.ToString();
            FilterCriteria.Criteria14 = _searchCriteria.FiscalCalendar.Id.ToString();
            FilterCriteria.Criteria15 = _searchCriteria.InvoiceStatusTypeEnum.ToString();
            FilterCriteria.Criteria16 = _searchCriteria.ItemRangeFrom;
            FilterCriteria.Criteria17 = _searchCriteria.ItemRangeTo;
            FilterCriteria.Criteria18 = _searchCriteria.ItemType.Id.ToString();
            FilterCriteria.Criteria19 = _searchCriteria.SearchByCustomerGroup.ToString();
            FilterCriteria.Criteria20 = _searchCriteria.SearchByCustomerRange.ToString();

            // Customer mode stores only two sort names and an empty third slot. The reader relies
            // on the Criteria24 summary flag to interpret slots 21–23.
            if (!_searchCriteria.SummaryByCustomer)
            {
                FilterCriteria.Criteria21 = _searchCriteria.InvoiceSortOptionsDetailOneEnum.ToString();
                FilterCriteria.Criteria22 = _searchCriteria.InvoiceSortOptionsDetailTwoEnum.ToString();
                FilterCriteria.Criteria23 = _searchCriteria.InvoiceSortOptionsDetailThreeEnum.ToString();
            }
            else
            {
                FilterCriteria.Criteria21 = _searchCriteria.InvoiceSortOptionsCustomerOneEnum.ToString();
                FilterCriteria.Criteria22 = _searchCriteria.InvoiceSortOptionsCustomerTwoEnum.ToString();
                FilterCriteria.Criteria23 = string.Empty;
            }

            FilterCriteria.Criteria24 = _searchCriteria.SummaryByCustomer.ToString();
            FilterCriteria.Criteria25 = _searchCriteria.SummaryByDetail.ToString();
            FilterCriteria.Criteria26 = _searchCriteria.SummaryByInvioce.ToString();
            // The unused slots are cleared rather than left alone, so an updated record carries no
            // leftover values.
            FilterCriteria.Criteria27 = string.Empty;
            FilterCriteria.Criteria28 = string.Empty;
            FilterCriteria.Criteria29 = string.Empty;
            FilterCriteria.Criteria30 = string.Empty;
            FilterCriteria.Criteria31 = string.Empty;
            FilterCriteria.Criteria32 = string.Empty;
            FilterCriteria.Criteria33 = string.Empty;
            FilterCriteria.Criteria34 = string.Empty;
            FilterCriteria.Criteria35 = string.Empty;
            FilterCriteria.Criteria36 = string.Empty;
            FilterCriteria.Criteria37 = string.Empty;
            FilterCriteria.Criteria38 = string.Empty;
            FilterCriteria.Criteria39 = string.Empty;
            FilterCriteria.Criteria40 = string.Empty;
            FilterCriteria.Criteria41 = string.Empty;
            FilterCriteria.Criteria42 = string.Empty;
            FilterCriteria.Criteria43 = string.Empty;
            FilterCriteria.Criteria44 = string.Empty;
            FilterCriteria.Criteria45 = string.Empty;
            FilterCriteria.Criteria46 = string.Empty;
            FilterCriteria.Criteria47 = string.Empty;
            FilterCriteria.Criteria48 = string.Empty;
            FilterCriteria.Criteria49 = string.Empty;
            FilterCriteria.Criteria50 = string.Empty;
            FilterCriteria.Criteria51 = string.Empty;
            FilterCriteria.Criteria52 = string.Empty;
            FilterCriteria.Criteria53 = string.Empty;
            FilterCriteria.Criteria54 = string.Empty;
            FilterCriteria.Criteria55 = string.Empty;
            FilterCriteria.Criteria56 = string.Empty;
            FilterCriteria.Criteria57 = string.Empty;
            FilterCriteria.Criteria58 = string.Empty;
            FilterCriteria.Criteria59 = string.Empty;
            FilterCriteria.Criteria60 = string.Empty;

            return FilterCriteria;
        }

        /// <summary>
        /// After confirmation it deletes the stored filter, removes it from the combo's list, and
        /// clears the selection and FilterCriteria under IsProcessing. The controls are then reset
        /// to their defaults. A failed delete returns early and leaves both the list and the form
        /// untouched.
        /// </summary>
        protected override void DeleteCriteria()
        {
            if (FilterCriteria != null)
            {
                if (ConfirmDeleteCriteria())
                {
                    if (!DeleteReportFilterCriteriaData())
                        return;

                    _reportFilterCriteria.Remove(FilterCriteria);

                    // The selection is cleared before FilterCriteria is nulled, and the
                    // predefined-filter handler ignores a null selection.
                    IsProcessing = true;
                    predefinedCriterialComboBox.SelectedItem = null;
                    FilterCriteria = null;
                    IsProcessing = false;

                    SetControlDefaultValues();
                }
            }
        }

        /// <summary>
        /// Returns false only when the manager's Delete throws, after showing the error. The guard
        /// checks the loaded list and the manager, not FilterCriteria, which DeleteCriteria has
        /// already tested.
        /// </summary>
        protected override bool DeleteReportFilterCriteriaData()
        {
            if (_reportFilterCriteria != null && _reportFilterCriterialManager != null)
            {
                IsProcessing = true;

                try
                {
                    _reportFilterCriterialManager.Delete(FilterCriteria);
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteReportFilterCriteriaErrorDialogMessage", new string[] { ex.ToString() }));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }
            return true;
        }

        #endregion Criteria methods

        #region Item search methods

        /// <summary>
        /// Opens the item search for the From part number. It starts from the current text and the
        /// remembered type, by and at settings, and is limited to the selected division when there
        /// is one. A chosen item stores the dialog's settings and writes its part number. No item,
        /// including a cancelled dialog, empties the text. Nothing happens while IsProcessing is
        /// raised.
        /// </summary>
        private void SearchItemFromButton_Click(object sender, RoutedEventArgs e)
        {
            if (!IsProcessing)
            {
                Division currDivision = divisionComboBox.ComboBox.SelectedItem as Division;
                int searchType = ItemFromSearchType;
                int searchBy = ItemFromSearchBy;
                int searchAt = ItemFromSearchAt;
                string searchValue = searchPartNumberFromTextBox.Text.Trim();
                Item item = null;

                // The settings and text go by ref, so the dialog can change them; they are only
                // kept when an item comes back.
                if (currDivision != null)
                    UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt, ref searchValue, ref item, currDivision.Id);
                else
                    UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt, ref searchValue, ref item);

                if (item != null)
                {
                    ItemFromSearchType = searchType;
                    ItemFromSearchBy = searchBy;
                    ItemFromSearchAt = searchAt;

                    searchPartNumberFromTextBox.Text = item.PartNumber;
                }
                else
                    searchPartNumberFromTextBox.Text = string.Empty;
            }
        }

        /// <summary>
        /// Enter or Return in the From part number box opens the same search as the button, passing
        /// null sender and arguments, which the click handler does not use.
        /// </summary>
        private void SearchPartNumberFromTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Enter)
                SearchItemFromButton_Click(null, null);
        }

        /// <summary>
        /// Mirrors the From search for the To part number, with its own remembered ItemTo settings
        /// so the two searches keep separate dialog state. Cancelling or choosing nothing also
        /// empties the To text.
        /// </summary>
        private void SearchItemToButton_Click(object sender, RoutedEventArgs e)
        {
            if (!IsProcessing)
            {
                Division currDivision = divisionComboBox.ComboBox.SelectedItem as Division;
                int searchType = ItemToSearchType;
                int searchBy = ItemToSearchBy;
                int searchAt = ItemToSearchAt;
                string searchValue = searchPartNumberToTextBox.Text.Trim();
                Item item = null;

                if (currDivision != null)
                    UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt, ref searchValue, ref item, currDivision.Id);
                else
                    UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt, ref searchValue, ref item);

                if (item != null)
                {
                    ItemToSearchType = searchType;
                    ItemToSearchBy = searchBy;
                    ItemToSearchAt = searchAt;

                    searchPartNumberToTextBox.Text = item.PartNumber;
                }
                else
                    searchPartNumberToTextBox.Text = string.Empty;
            }
        }

        #endregion Part search methods
    }
}
