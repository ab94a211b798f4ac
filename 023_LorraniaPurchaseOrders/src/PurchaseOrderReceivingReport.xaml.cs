/*
 * Drives a WPF query screen for purchase-order receiving lines. The user sets filters for dates,
 * supplier range, part range, item type, catalog, status, division, posting options and up to
 * three sort keys. SearchData turns the controls into a PurchaseOrderSearchCriteria and asks the
 * receiving query manager for a DataTable, which DisplayResult shows in a new or replaced dock
 * window holding a fixed-column grid. Saved filters are ReportFilterCriteria records whose
 * numbered string slots Criteria01 to Criteria22 are written by SetFilterCriteria and read back in
 * PredefinedCriterialComboBox_SelectionChanged. The shared _purchaseOrderSearchCriteria object is
 * reset and refilled by the search, save and load paths. The IsProcessing flag is raised around
 * programmatic changes so the date and division selection handlers return early.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using DevComponents.WpfDock;
using DevExpress.XtraReports.UI;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.PurchaseOrders.Report.Design;
using Lorrania.PurchaseOrders.Util;
using Lorrania.Persistence.QueryParameters;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.Query.Service;

namespace Lorrania.PurchaseOrders
{
    /// <summary>
    /// Interaction logic for PurchaseOrderReceivingReport.xaml
    /// </summary>
    public partial class PurchaseOrderReceivingReport : LorraniaQueryWindowUserControl
    {
        #region Private Instance Fields

        /// <summary>
        /// Used only by ValidateSearchData, to check that the "from" part number exists when exact
        /// match is on.
        /// </summary>
        private IItemManager _itemManager;

        /// <summary>
        /// Used by SetFilterCriteria to look up the report type that a saved filter is stored
        /// under.
        /// </summary>
        private IReportTypeManager _reportTypeManager;

        /// <summary>
        /// Lists, saves, reloads and deletes saved filters. Every use is guarded by a null check,
        /// or follows code that has already used it.
        /// </summary>
        private IReportFilterCriteriaManager _reportFilterCriterialManager;

        /// <summary>
        /// Runs the search in SearchData and returns the result set that DisplayResult casts to a
        /// DataTable.
        /// </summary>
        private IPurchaseOrderReceivingQueryManager _purchaseOrderReceivingQueryManager;

        /// <summary>
        /// Bound as the ItemsSource of the predefined filter combo, so Add, Insert, RemoveAt and
        /// Remove in Save, SaveAs and DeleteCriteria change the list the user sees. It is assigned
        /// only when the manager returns a non-null list.
        /// </summary>
        private ObservableCollection<ReportFilterCriteria> _reportFilterCriteria;

        /// <summary>
        /// Holds one entry for each result grid built by ShowDockWindow, matched by grid name. It
        /// is created lazily and only added to in this class.
        /// </summary>
        private List<PurchaseOrderReceivingHelper> _poHelper;

        /// <summary>
        /// Name of the grid last found by GetSelectedLorraniaDataGrid. SetReportParameters uses it
        /// to pick the matching entry in _poHelper.
        /// </summary>
        private string _gridName = string.Empty;

        /// <summary>
        /// Division whose suppliers fill the two supplier combos. It starts as the user's current
        /// division and follows the division combo. Null means suppliers from all cached parties.
        /// </summary>
        private Division _division;

        /// <summary>
        /// Shared, mutable criteria object. The search, save and load paths reset it with ResetAll
        /// and fill it again. ShowDockWindow reads it right after a search to record the settings
        /// used for that grid.
        /// </summary>
        private PurchaseOrderSearchCriteria _purchaseOrderSearchCriteria;

        /// <summary>
        /// Width of the navigation pane, saved when the criteria pane collapses and reused when it
        /// expands again.
        /// </summary>
        private double _oldDockSize;

        /// <summary>
        /// Increments once per result grid so each grid gets a distinct name: "Grid0", then
        /// "Grid1", and so on.
        /// </summary>
        private int _gridCounter;

        #endregion

        #region Public Constructors

        /// <summary>
        /// Builds only the XAML tree. The managers, criteria and division stay null until
        /// Initialize runs.
        /// </summary>
        public PurchaseOrderReceivingReport()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Instance Methods

        /// <summary>
        /// Sets up managers, a blank filter, a reset criteria object, the report group and the
        /// division, then calls base.Initialize last.
        /// </summary>
        public override void Initialize()
        {
            // Initialize Service Manager
            _reportFilterCriterialManager = ManagerFactory.GetInstance().GetManager<IReportFilterCriteriaManager>();
            // The managers are fetched here rather than in the constructor, so the load and save
            // methods below depend on Initialize having run.
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _reportTypeManager = ManagerFactory.GetInstance().GetManager<IReportTypeManager>();
            _purchaseOrderReceivingQueryManager = ManagerFactory.GetInstance().GetManager<IPurchaseOrderReceivingQueryManager>();

            // Initialize Filter Criteria Data
            FilterCriteria = new ReportFilterCriteria();
            // Every fresh criteria object in this class is followed by ResetAll before any of its
            // fields are read.
            _purchaseOrderSearchCriteria = new PurchaseOrderSearchCriteria();
            _purchaseOrderSearchCriteria.ResetAll();

            // Report Group Code
            ReportGroupCode = "058";

            // Get Current Division
            _division = UserContext.CurrentDivision;

            // Called after _division is set. LoadSupplierComboboxes reads that field to decide
            // which supplier list to load.
            base.Initialize();
        }

        #endregion

        #region Protected Instance Methods

        /// <summary>
        /// Fills the item sources of all criteria combos before the base class runs its own
        /// loading. Defaults are applied separately in SetControlDefaultValues.
        /// </summary>
        protected override void LoadControlsData()
        {

            // Catalog categories are not loaded here. They are filled only when a catalog is
            // picked, in CatalogComboBox_SelectionChanged.
            LoadCatalogComboBox();

            LoadDateOptionsComboBox();

            LoadDivisionComboBox();

            LoadItemTypeComboBox();

            LoadPredefinedCriteriaComboBoxesData();

            LoadSortOptionsComboBoxes();

            LoadStatusComboBox();

            // Depends on _division from Initialize. With the current division it uses the cached
            // current-division party list and does not call the party manager.
            LoadSupplierComboboxes();

            base.LoadControlsData();
        }

        /// <summary>
        /// Brackets base setup and the default values with IsProcessing so the date and division
        /// handlers do nothing while controls are filled in code. SetControlDefaultValues clears
        /// the flag itself before it returns.
        /// </summary>
        protected override void SetupControls()
        {
            // Set form to processing state
            IsProcessing = true;

            base.SetupControls();

            // Set other controls default values
            SetControlDefaultValues();

            // Set form not to processing state
            IsProcessing = false;
        }

        /// <summary>
        /// Puts every criteria control into its starting state. SetupControls calls it, and so does
        /// DeleteCriteria after a saved filter is removed.
        /// </summary>
        protected override void SetControlDefaultValues()
        {
            // Show new window if search button clicked
            replaceCurrentWindowCheckBox.IsChecked = true;

            // Predefined Criterias
            // Predefined Filter Combo Box
            predefinedCriterialComboBox.SelectedItem = null;

            // Item Type Filters
            // Filtered Combo Box
            itemTypeComboBox.ComboBox.SelectedIndex = 0;

            // Catalog and Catalog Category Combo Boxes
            catalogComboBox.ComboBox.SelectedIndex = -1;
            // Categories stay empty and disabled until a catalog is chosen.
            catalogCategoriesComboBox.ComboBox.SelectedIndex = -1;
            catalogCategoriesComboBox.IsEnabled = false;

            // Date
            // Half Expander
            // Date Options
            daysIntegerUpDown.Value = 0;

            // Date Range
            dateRangePicker.StartDate = DateTime.Today.AddMonths(-2);
            dateRangePicker.EndDate = DateTime.Today;

            // Item
            // Item Range Expander
            // Exact Match
            exactMatchCheckBox.IsChecked = false;
            // Empty "from" text means SetPurchaseOrderSearchCriteria sends no part range.
            searchPartNumberFromTextBox.Text = string.Empty;
            searchPartNumberToTextBox.Text = string.Empty;

            // Sort By
            // Sort By Expander
            sortByComboBox1.ComboBox.SelectedIndex = 2;
            sortByComboBox2.ComboBox.SelectedIndex = 0;
            sortByComboBox3.ComboBox.SelectedIndex = 0;

            // Supplier Range
            // Supplier Range Expander
            if (supplierRangeFromComboBox.ComboBox.Items.Count > 0)
            {
                supplierRangeFromComboBox.ComboBox.SelectedIndex = 0;
                supplierRangeToComboBox.ComboBox.SelectedIndex = supplierRangeFromComboBox.ComboBox.Items.Count - 1;
            }
            else
            {
                // With no suppliers loaded, both combos are left without a selection, and
                // SetPurchaseOrderSearchCriteria sends no supplier range.
                supplierRangeFromComboBox.ComboBox.SelectedIndex = -1;
                supplierRangeToComboBox.ComboBox.SelectedIndex = -1;
            }

            // Option
            // Options Expander
            postedCheckBox.IsChecked = true;
            notPostedCheckBox.IsChecked = true;
            approvedCheckBox.IsChecked = false;
            exportedCheckBox.IsChecked = false;
            paidInFullCheckBox.IsChecked = false;

            // Raised so that setting the date option and the division below does not trigger their
            // handlers, which would clear the dates or reload the supplier combos.
            IsProcessing = true;

            // Default date combo to today.
            dateOptionsComboBox.ComboBox.SelectedIndex = 0;

            // Division
            // Division Expander
            // Default to current division
            divisionComboBox.ComboBox.SelectedItem = UserContext.CurrentDivision;

            // Cleared here, so SetupControls' own reset to false after this call changes nothing.
            IsProcessing = false;
        }

        /// <summary>
        /// Runs the base status logic, then keeps the category combo disabled. Only
        /// CatalogComboBox_SelectionChanged enables it.
        /// </summary>
        protected override void SetControlsStatus()
        {
            base.SetControlsStatus();

            // Disable catalog category
            catalogCategoriesComboBox.IsEnabled = false;
        }

        /// <summary>
        /// Print is possible only while at least one result window is open. DisplayResult and
        /// DockWindow_Closing call this after changing the window group.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            // Print button
            printButton.IsEnabled = (mainDockWindowGroup.Items.Count > 0);
        }

        /// <summary>
        /// Copies a loaded _purchaseOrderSearchCriteria back into the controls. For the lookup
        /// fields, an Id of 0 means nothing was stored, and the matching combo selection is
        /// cleared.
        /// </summary>
        protected override void SetFilterForm()
        {
            // Show public checkbox according to current filter if filter is a system filter
            publicCheckBox.IsChecked = FilterCriteria.PublicFlag.Value;

            // Filter Name
            FilterName = _purchaseOrderSearchCriteria.FilterName;

            // Date
            // Half Expander
            // Date Range
            if (_purchaseOrderSearchCriteria.DateRangeFrom != DateTime.MinValue)
            {
                dateRangePicker.StartDate = _purchaseOrderSearchCriteria.DateRangeFrom;
                dateRangePicker.EndDate = _purchaseOrderSearchCriteria.DateRangeTo;
            }
            else
            {
                dateRangePicker.StartDate = null;
                dateRangePicker.EndDate = null;
            }

            // Days
            daysIntegerUpDown.Value = _purchaseOrderSearchCriteria.Expediter;

            // Combobox needs to be set to value before setting processing as false.
            IsProcessing = true;
            dateOptionsComboBox.ComboBox.SelectedValue = _purchaseOrderSearchCriteria.PurchaseOrderReceivingDateRangeOptionsEnum;
            IsProcessing = false;

            // Item Type Filters
            // Status
            if (_purchaseOrderSearchCriteria.PurchaseOrderReceivingStatus.Id != 0)
                statusComboBox.ComboBox.SelectedItem = _purchaseOrderSearchCriteria.PurchaseOrderReceivingStatus;
            else
                statusComboBox.ComboBox.SelectedItem = null;

            // Supplier Range
            // Supplier Range Expander
            // Supplier Range From
            if (_purchaseOrderSearchCriteria.CustomerRangeFrom.Id != 0)
                supplierRangeFromComboBox.ComboBox.SelectedItem = _purchaseOrderSearchCriteria.CustomerRangeFrom;
            else
                supplierRangeFromComboBox.ComboBox.SelectedItem = null;

            // Supplier Range To
            if (_purchaseOrderSearchCriteria.CustomerRangeTo.Id != 0)
                supplierRangeToComboBox.ComboBox.SelectedItem = _purchaseOrderSearchCriteria.CustomerRangeTo;
            else
                supplierRangeToComboBox.ComboBox.SelectedItem = null;

            // Item
            // Item Type
            if (_purchaseOrderSearchCriteria.ItemType.Id != 0)

                itemTypeComboBox.ComboBox.SelectedItem = _purchaseOrderSearchCriteria.ItemType;
            else
                itemTypeComboBox.ComboBox.SelectedItem = null;

            // Item Range
            // Item Range Expander
            // Exact Match
            // Part Number
            searchPartNumberFromTextBox.Text = _purchaseOrderSearchCriteria.ItemRangeFrom;
            searchPartNumberToTextBox.Text = _purchaseOrderSearchCriteria.ItemRangeTo;
            exactMatchCheckBox.IsChecked = _purchaseOrderSearchCriteria.ExactMatch;

            // Catalog
            // Catalog Expander
            // Catalog
            if (_purchaseOrderSearchCriteria.Catalog.Id != 0)
                catalogComboBox.ComboBox.SelectedItem = _purchaseOrderSearchCriteria.Catalog;
            else
                catalogComboBox.ComboBox.SelectedItem = null;

            // Catalog Category
            if (_purchaseOrderSearchCriteria.CatalogCategory.Id != 0)
                catalogCategoriesComboBox.ComboBox.SelectedItem = _purchaseOrderSearchCriteria.CatalogCategory;
            else
                catalogCategoriesComboBox.ComboBox.SelectedItem = null;

            // Division
            // Division Expander
            IsProcessing = true;
            if (_purchaseOrderSearchCriteria.Division.Id != 0)
                divisionComboBox.ComboBox.SelectedItem = _purchaseOrderSearchCriteria.Division;
            else
                divisionComboBox.ComboBox.SelectedItem = null;
            IsProcessing = false;

            // Option
            // Options Expander
            postedCheckBox.IsChecked = _purchaseOrderSearchCriteria.Posted;
            notPostedCheckBox.IsChecked = _purchaseOrderSearchCriteria.NotPosted;
            paidInFullCheckBox.IsChecked = _purchaseOrderSearchCriteria.PaidInFull;
            approvedCheckBox.IsChecked = _purchaseOrderSearchCriteria.ApprovedReceivers;
            exportedCheckBox.IsChecked = _purchaseOrderSearchCriteria.ExportedReceivers;

            // Sort By
            // Sort By custom 2 line
            sortByComboBox1.ComboBox.SelectedValue = _purchaseOrderSearchCriteria.PurchaseOrderReceivingSortOptionsEnumOne;
            sortByComboBox2.ComboBox.SelectedValue = _purchaseOrderSearchCriteria.PurchaseOrderReceivingSortOptionsEnumTwo;
            sortByComboBox3.ComboBox.SelectedValue = _purchaseOrderSearchCriteria.PurchaseOrderReceivingSortOptionsEnumThree;
        }

        #endregion

        #region Private Instance Methods

        /// <summary>
        /// Fills the catalog combo from the cached list, shown and sorted by Name. It also disables
        /// the category combo until a catalog is selected.
        /// </summary>
        private void LoadCatalogComboBox()
        {
            GenericUtil<Catalog>.LoadComboBoxCachedData(CachedData.CatalogList, catalogComboBox.ComboBox);
            catalogComboBox.DisplayMemberPath = "Name";

            // Sort
            catalogComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));

            // Disable catalog category
            catalogCategoriesComboBox.IsEnabled = false;
        }

        /// <summary>
        /// Items are dictionary entries: Value is shown and Key is the enum. The search, save and
        /// load code casts SelectedValue straight to PurchaseOrderReceivingDateRangeOptionsEnum.
        /// </summary>
        private void LoadDateOptionsComboBox()
        {
            dateOptionsComboBox.ComboBox.ItemsSource = Lorrania.Client.Dictionary.PurchaseOrderDictionary.PurchaseOrderReceivingDateRangeOptions;
            dateOptionsComboBox.DisplayMemberPath = "Value";
            dateOptionsComboBox.ComboBox.SelectedValuePath = "Key";
        }

        /// <summary>
        /// Fills the division combo from the cached division list, sorted by Name.
        /// </summary>
        private void LoadDivisionComboBox()
        {
            GenericUtil<Division>.LoadComboBoxCachedData(CachedData.DivisionList, divisionComboBox.ComboBox);
            divisionComboBox.DisplayMemberPath = "Name";

            // Sort
            divisionComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
        }

        /// <summary>
        /// Fills the item type combo from the cache, shown and sorted by Description.
        /// </summary>
        private void LoadItemTypeComboBox()
        {
            GenericUtil<ItemType>.LoadComboBoxCachedData(CachedData.ItemTypeList, itemTypeComboBox.ComboBox);
            itemTypeComboBox.DisplayMemberPath = "Description";

            // Sort
            itemTypeComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
        }

        /// <summary>
        /// Loads the saved filters of code "043001" for the current division and user into the
        /// predefined combo. IsProcessing is raised while the source changes.
        /// </summary>
        private void LoadPredefinedCriteriaComboBoxesData()
        {
            // Set to processing
            IsProcessing = true;

            // Load Criterias
            predefinedCriterialComboBox.ItemsSource = null;
            if (_reportFilterCriterialManager != null)
            {
                // "043001" is also the report type code that SetFilterCriteria stores on saved
                // filters, so filters saved here appear in this list.
                List<ReportFilterCriteria> reportFilterCriteria = _reportFilterCriterialManager.FindByCondition("043001", UserContext.CurrentDivision.Id, UserContext.CurrentUser.Id);
                if (reportFilterCriteria != null)
                {
                    _reportFilterCriteria = new ObservableCollection<ReportFilterCriteria>(reportFilterCriteria);
                    predefinedCriterialComboBox.ItemsSource = _reportFilterCriteria;
                    predefinedCriterialComboBox.DisplayMemberPath = "ReportFilterName";
                    predefinedCriterialComboBox.Sort("ReportFilterName", ListSortDirection.Ascending);
                }
            }

            // Set to NOT processing
            IsProcessing = false;
        }

        /// <summary>
        /// Fills the status combo from the cached receiving status list, sorted by Description.
        /// </summary>
        private void LoadStatusComboBox()
        {
            GenericUtil<PurchaseOrderReceivingStatus>.LoadComboBoxCachedData(CachedData.PurchaseOrderReceivingStatusList, statusComboBox.ComboBox);
            statusComboBox.DisplayMemberPath = "Description";

            // Sort
            statusComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
        }

        /// <summary>
        /// Chooses the party source from _division and keeps only parties flagged as suppliers.
        /// Null _division uses all cached parties. The user's current division uses the cached
        /// current-division list. Any other division is queried through the party manager, and a
        /// null answer leaves both combos empty.
        /// </summary>
        private void LoadSupplierComboboxes()
        {

            // Both combos receive the same supplier list, so their indexes line up and
            // CorrectSearchData can compare them as a range.
            ComboBox[] comboBoxes = new ComboBox[2];
            comboBoxes[0] = supplierRangeFromComboBox.ComboBox;
            comboBoxes[1] = supplierRangeToComboBox.ComboBox;
            ObservableCollection<Party> partiesList = new ObservableCollection<Party>();
            if (_division == null)
            {
                partiesList = new ObservableCollection<Party>(CachedData.PartyList.Where(p => p.Supplier == true).ToList());
            }
            else if (_division.Id == UserContext.CurrentDivision.Id)
            {
                partiesList = new ObservableCollection<Party>(CachedData.PartyFromCurrentDivisionList.Where(p => p.Supplier == true).ToList());
            }
            else
            {
                // This is the only path that reaches the database. It runs when the division combo
                // is set to a division other than the user's own.
                var partyManager = ManagerFactory.GetInstance().GetManager<IPartyManager>();
                List<Party> partyListFromDivisionList = partyManager.FindByDivisionId(_division.Id);
                if (partyListFromDivisionList != null)
                {
                    partiesList = new ObservableCollection<Party>(partyListFromDivisionList.Where(p => p.Supplier == true).ToList());
                }
            }
            GenericUtil<Party>.LoadComboBoxCachedData(partiesList, comboBoxes);
            supplierRangeFromComboBox.DisplayMemberPath = "Name";
            supplierRangeToComboBox.DisplayMemberPath = "Name";

            // Sort
            supplierRangeFromComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            supplierRangeToComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
        }

        /// <summary>
        /// The three sort combos share one options source, so the same index means the same sort
        /// option in each. CorrectSearchData and SetPurchaseOrderSearchCriteria rely on this.
        /// </summary>
        private void LoadSortOptionsComboBoxes()
        {
            //Combobox 1
            sortByComboBox1.ComboBox.ItemsSource = Lorrania.Client.Dictionary.PurchaseOrderDictionary.PurchaseOrderReceivingSortOptions;
            sortByComboBox1.DisplayMemberPath = "Value";
            sortByComboBox1.ComboBox.SelectedValuePath = "Key";

            //Combobox 2
            sortByComboBox2.ComboBox.ItemsSource = Lorrania.Client.Dictionary.PurchaseOrderDictionary.PurchaseOrderReceivingSortOptions;
            sortByComboBox2.DisplayMemberPath = "Value";
            sortByComboBox2.ComboBox.SelectedValuePath = "Key";

            //Combobox 3
            sortByComboBox3.ComboBox.ItemsSource = Lorrania.Client.Dictionary.PurchaseOrderDictionary.PurchaseOrderReceivingSortOptions;
            sortByComboBox3.DisplayMemberPath = "Value";
            sortByComboBox3.ComboBox.SelectedValuePath = "Key";
        }


        /// <summary>
        /// Loads a saved filter by decoding its string slots into a new criteria object, then calls
        /// SetFilterForm. Slots: 01 approved, 02 catalog id, 03 category id, 04 and 05 supplier
        /// from and to ids, 06 date option name, 07 and 08 dates, 09 division id, 10 exact match,
        /// 11 days, 12 exported, 13 and 14 part range, 15 item type id, 16 not posted, 17 paid in
        /// full, 18 status id, 19 posted, 20 to 22 sort option names.
        /// </summary>
        private void PredefinedCriterialComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Undo any changes made by user and load with filter criteria data
            LorraniaComboBox lorraniaComboBox = (LorraniaComboBox)e.OriginalSource;

            // Check if current filter is empty
            if (lorraniaComboBox.SelectedItem != null)
            {
                // Set filter criteria
                FilterCriteria = lorraniaComboBox.SelectedItem as ReportFilterCriteria;

                // A new object replaces the shared criteria, so values from an earlier search or
                // load do not carry over into this filter.
                _purchaseOrderSearchCriteria = new PurchaseOrderSearchCriteria();
                _purchaseOrderSearchCriteria.ResetAll();

                // Any failed cast, conversion or enum parse jumps to the catch. The form is then
                // not updated, and _purchaseOrderSearchCriteria stays filled up to the failing
                // slot.
                try
                {
                    // Reading Parameters
                    _purchaseOrderSearchCriteria.ReportFilterCriteriaPK = FilterCriteria.ReportFilterCriteriaPK;
                    _purchaseOrderSearchCriteria.FilterName = FilterCriteria.ReportFilterName;
                    // These header fields are nullable on the filter. The explicit casts throw
                    // when a value is missing, and the catch reports it.
                    _purchaseOrderSearchCriteria.DivisionPK = (int)FilterCriteria.DivisionFK;
                    _purchaseOrderSearchCriteria.ReportTypePK = (int)FilterCriteria.ReportTypeFK;
                    _purchaseOrderSearchCriteria.PublicSearch = (bool)FilterCriteria.PublicFlag;
                    _purchaseOrderSearchCriteria.UserPK = (int)FilterCriteria.UserFK;

                    _purchaseOrderSearchCriteria.ApprovedReceivers = Convert.ToBoolean(FilterCriteria.Criteria01);
                    // Id slots hold the Id written by SetFilterCriteria. A value above 0 selects
                    // the object with that Id from the cache, and FirstOrDefault gives null when
                    // none matches. Zero leaves the reset value.
                    if (Convert.ToInt32(FilterCriteria.Criteria02) > 0)
                        _purchaseOrderSearchCriteria.Catalog = CachedData.CatalogList.Where(c => c.Id == Convert.ToInt32(FilterCriteria.Criteria02)).FirstOrDefault();
                    if (Convert.ToInt32(FilterCriteria.Criteria03) > 0)
                        _purchaseOrderSearchCriteria.CatalogCategory = CachedData.CatalogCategoryList.Where(cc => cc.Id == Convert.ToInt32(FilterCriteria.Criteria03)).FirstOrDefault();
                    if (Convert.ToInt32(FilterCriteria.Criteria04) > 0)
                        _purchaseOrderSearchCriteria.CustomerRangeFrom = CachedData.PartyList.Where(p => p.Id == Convert.ToInt32(FilterCriteria.Criteria04)).FirstOrDefault();
                    if (Convert.ToInt32(FilterCriteria.Criteria05) > 0)
                        _purchaseOrderSearchCriteria.CustomerRangeTo = CachedData.PartyList.Where(p => p.Id == Convert.ToInt32(FilterCriteria.Criteria05)).FirstOrDefault();
                    // The date option and sort slots hold enum names from ToString in
                    // SetFilterCriteria, so Enum.Parse turns them back into the same members.
                    _purchaseOrderSearchCriteria.PurchaseOrderReceivingDateRangeOptionsEnum = (PurchaseOrderDictionary.PurchaseOrderReceivingDateRangeOptionsEnum)Enum.Parse(typeof(PurchaseOrderDictionary.PurchaseOrderReceivingDateRangeOptionsEnum), FilterCriteria.Criteria06);
                    // Empty date slots are skipped. Otherwise the short date text is parsed with
                    // the current culture, the same culture ToShortDateString wrote it with.
                    if (FilterCriteria.Criteria07 != String.Empty)
                        _purchaseOrderSearchCriteria.DateRangeFrom = Convert.ToDateTime(FilterCriteria.Criteria07);
                    if (FilterCriteria.Criteria08 != String.Empty)
                        _purchaseOrderSearchCriteria.DateRangeTo = Convert.ToDateTime(FilterCriteria.Criteria08);
                    if (Convert.ToInt32(FilterCriteria.Criteria09) > 0)
                        _purchaseOrderSearchCriteria.Division = CachedData.DivisionList.Where(d => d.Id == Convert.ToInt32(FilterCriteria.Criteria09)).FirstOrDefault();
                    _purchaseOrderSearchCriteria.ExactMatch = Convert.ToBoolean(FilterCriteria.Criteria10);
                    // The days slot goes back into Expediter, which SetFilterForm shows in the
                    // days box.
                    _purchaseOrderSearchCriteria.Expediter = Convert.ToInt32(FilterCriteria.Criteria11);
                    _purchaseOrderSearchCriteria.ExportedReceivers = Convert.ToBoolean(FilterCriteria.Criteria12);
                    _purchaseOrderSearchCriteria.ItemRangeFrom = FilterCriteria.Criteria13;
                    _purchaseOrderSearchCriteria.ItemRangeTo = FilterCriteria.Criteria14;
                    if (Convert.ToInt32(FilterCriteria.Criteria15) > 0)
                        _purchaseOrderSearchCriteria.ItemType = CachedData.ItemTypeList.Where(c => c.Id == Convert.ToInt32(FilterCriteria.Criteria15)).FirstOrDefault();
                    _purchaseOrderSearchCriteria.NotPosted = Convert.ToBoolean(FilterCriteria.Criteria16);
                    _purchaseOrderSearchCriteria.PaidInFull = Convert.ToBoolean(FilterCriteria.Criteria17);
                    if (Convert.ToInt32(FilterCriteria.Criteria18) > 0)
                        _purchaseOrderSearchCriteria.PurchaseOrderReceivingStatus = CachedData.PurchaseOrderReceivingStatusList.Where(p => p.Id == Convert.ToInt32(FilterCriteria.Criteria18)).FirstOrDefault();
                    _purchaseOrderSearchCriteria.Posted = Convert.ToBoolean(FilterCriteria.Criteria19);
                    _purchaseOrderSearchCriteria.PurchaseOrderReceivingSortOptionsEnumOne = (PurchaseOrderDictionary.PurchaseOrderReceivingSortOptionsEnum)Enum.Parse(typeof(PurchaseOrderDictionary.PurchaseOrderReceivingSortOptionsEnum), FilterCriteria.Criteria20);
                    _purchaseOrderSearchCriteria.PurchaseOrderReceivingSortOptionsEnumTwo = (PurchaseOrderDictionary.PurchaseOrderReceivingSortOptionsEnum)Enum.Parse(typeof(PurchaseOrderDictionary.PurchaseOrderReceivingSortOptionsEnum), FilterCriteria.Criteria21);
                    _purchaseOrderSearchCriteria.PurchaseOrderReceivingSortOptionsEnumThree = (PurchaseOrderDictionary.PurchaseOrderReceivingSortOptionsEnum)Enum.Parse(typeof(PurchaseOrderDictionary.PurchaseOrderReceivingSortOptionsEnum), FilterCriteria.Criteria22);

                    // Setup Form
                    SetFilterForm();
                }
                catch (Exception exception)
                {
                    // Show error message
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableToOpenReportFilterCriteriaErrorDialogMessage", exception.ToString()));
                }
            }
        }

        /// <summary>
        /// Enables the category combo and loads the chosen catalog's categories. When the catalog
        /// is cleared, it disables the combo and drops its items, so no category from another
        /// catalog can stay selected.
        /// </summary>
        private void CatalogComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (catalogComboBox.ComboBox.SelectedIndex > -1)
            {
                Catalog catalog = catalogComboBox.ComboBox.SelectedItem as Catalog;
                catalogCategoriesComboBox.IsEnabled = true;
                LoadCatalogCatagoriesComboBoxes(catalog.Id);
            }
            else
            {
                catalogCategoriesComboBox.IsEnabled = false;
                catalogCategoriesComboBox.ComboBox.ItemsSource = null;
            }
        }

        /// <summary>
        /// Receives the selected catalog's Id from CatalogComboBox_SelectionChanged and keeps the
        /// cached categories whose CatalogFK equals it.
        /// </summary>
        private void LoadCatalogCatagoriesComboBoxes(int catalogCategoryID)
        {
            // The source is set to null before the filtered list is assigned.
            catalogCategoriesComboBox.ComboBox.ItemsSource = null;
            catalogCategoriesComboBox.ComboBox.ItemsSource = CachedData.CatalogCategoryList.Where(c => c.CatalogFK == catalogCategoryID).ToList();
            catalogCategoriesComboBox.DisplayMemberPath = "Name";
        }

        /// <summary>
        /// Adjusts the date pickers when the user changes the date option. All clears both dates.
        /// Any other option fills an empty range with today through two months ahead, for example
        /// 10 Jan to 10 Mar, and keeps dates already entered.
        /// </summary>
        private void DateOptionsComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // If processing don't do anything.
            if (IsProcessing)
                return;

            // SelectedIndex -1 means the option was cleared, and the pickers are left alone.
            if (dateOptionsComboBox.ComboBox.SelectedIndex > -1)
            {
                var dateOption = (PurchaseOrderDictionary.PurchaseOrderReceivingDateRangeOptionsEnum)dateOptionsComboBox.ComboBox.SelectedValue;
                if (dateOption == PurchaseOrderDictionary.PurchaseOrderReceivingDateRangeOptionsEnum.All)
                {
                    dateRangePicker.StartDate = null;
                    dateRangePicker.EndDate = null;
                }
                else
                {
                    if (dateRangePicker.StartDate == null)
                    {
                        dateRangePicker.StartDate = DateTime.Today;
                        dateRangePicker.EndDate = DateTime.Today.AddMonths(2);
                    }
                }
            }
        }

        /// <summary>
        /// Points the supplier combos at the newly chosen division's suppliers and selects the full
        /// range. A cleared division sets _division to null, which loads suppliers from all cached
        /// parties.
        /// </summary>
        private void DivisionComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Do not do anything if the form is currently processing
            if (IsProcessing)
                return;

            _division = divisionComboBox.ComboBox.SelectedItem as Division;

            LoadSupplierComboboxes();

            // Setup supplier range
            IsProcessing = true;
            supplierRangeFromComboBox.ComboBox.SelectedIndex = 0;
            supplierRangeToComboBox.ComboBox.SelectedIndex = supplierRangeToComboBox.ComboBox.Items.Count - 1;
            IsProcessing = false;
        }

        /// <summary>
        /// Blocks the search only when exact match is on and the "from" part number has no item. It
        /// then shows a message, focuses the box and returns false. With exact match off, any text
        /// passes.
        /// </summary>
        protected override bool ValidateSearchData()
        {
            if (exactMatchCheckBox.IsChecked.Value)
            {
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
        /// Receives the DataTable from SearchData. ShowDockWindow builds the window and already
        /// places it in mainDockWindowGroup, while this method keeps the DockWindows list in step
        /// using the same replace rule.
        /// </summary>
        protected override void DisplayResult(Object resultData)
        {
            DataTable displayData = (DataTable)resultData;

            //Get dock window and set to the dock window member variable
            DockWindow = ShowDockWindow(displayData);

            //When the dock window is closed, let's do something.
            DockWindow.Closing += DockWindow_Closing;

            // Unchecked: the new window is appended.
            if (replaceCurrentWindowCheckBox.IsChecked.Value == false)
            {
                DockWindows.Add(DockWindow);
            }
            else
            {
                // Checked: the selected window is replaced at its position. If none is selected,
                // the last one is replaced. If there are none, the window is appended. For
                // example, with three windows and the second selected, index 1 is replaced.
                var found = -1;
                for (int i = 0; i < DockWindows.Count; i++)
                {
                    if (DockWindows[i].IsSelected)
                    {
                        found = i;
                        break;
                    }
                }

                if (found != -1)
                {
                    DockWindows.RemoveAt(found);
                    DockWindows.Insert(found, DockWindow);
                }
                else if (DockWindows.Count > 0)
                {
                    found = DockWindows.Count - 1;
                    DockWindows.RemoveAt(found);
                    DockWindows.Insert(found, DockWindow);
                }
                else
                    DockWindows.Add(DockWindow);
            }

            SetMainButtonsStatus();
        }

        /// <summary>
        /// Removes the closing window from the group and selects the tab before it. Closing tab 2
        /// selects tab 1. Closing tab 0, or a window not found in the group, selects index 0.
        /// </summary>
        private void DockWindow_Closing(object sender, CancelSourceRoutedEventArgs e)
        {
            // Set before the window is removed from the group.
            CloseChildWindow = true;
            DockWindow = (LorraniaDockWindow)sender;
            var found = mainDockWindowGroup.Items.IndexOf(DockWindow);

            if (found >= 0)
            {
                mainDockWindowGroup.Items.RemoveAt(found);
                found--;
            }

            //Setup previous DockWindow
            if (found < 0)
                found = 0;
            mainDockWindowGroup.SelectedIndex = found;

            //Update Main buttons
            SetMainButtonsStatus();
        }

        /// <summary>
        /// The criteria come from the controls at the moment of the search, after CorrectSearchData
        /// has normalized them.
        /// </summary>
        protected override Object SearchData()
        {
            var dt = _purchaseOrderReceivingQueryManager.FindByCondition(SetPurchaseOrderSearchCriteria());
            return dt;
        }

        /// <summary>
        /// Rebuilds the shared criteria from the controls for a search. The steps are: reset, call
        /// CorrectSearchData to normalize the controls, then copy each filter that has a selection.
        /// Unselected filters keep their reset values.
        /// </summary>
        private PurchaseOrderSearchCriteria SetPurchaseOrderSearchCriteria()
        {
            //Search Criteria object intialization
            _purchaseOrderSearchCriteria.ResetAll();

            //Correct Search Data
            CorrectSearchData();

            // Dates, the date option and the days value are sent only when a date option is chosen
            // and a start date exists. Option All clears the pickers, so All sends none of them.
            if (dateOptionsComboBox.ComboBox.SelectedIndex > -1)
            {
                if (dateRangePicker.StartDate != null)
                {
                    _purchaseOrderSearchCriteria.PurchaseOrderReceivingDateRangeOptionsEnum = (PurchaseOrderDictionary.PurchaseOrderReceivingDateRangeOptionsEnum)dateOptionsComboBox.ComboBox.SelectedValue;
                    if (dateRangePicker.StartDate != null)
                    {
                        _purchaseOrderSearchCriteria.DateRangeFrom = dateRangePicker.StartDate.Value;
                        // One day is added so the end day is covered in full. For example, an end
                        // date of 31 Mar becomes 1 Apr at midnight.
                        if (dateRangePicker.EndDate != null)
                            _purchaseOrderSearchCriteria.DateRangeTo = dateRangePicker.EndDate.Value.AddDays(1);
                    }
                    if (daysIntegerUpDown.Value != null)
                    {
                        _purchaseOrderSearchCriteria.Expediter = Convert.ToInt32(daysIntegerUpDown.Value);
                    }
                }
            }

            if (statusComboBox.ComboBox.SelectedIndex > -1)
            {
                _purchaseOrderSearchCriteria.PurchaseOrderReceivingStatus = statusComboBox.ComboBox.SelectedItem as PurchaseOrderReceivingStatus;
            }

            // The "to" supplier is sent only when it differs from the "from" supplier. If both
            // combos sit on index 3, only CustomerRangeFrom is set.
            if (supplierRangeFromComboBox.ComboBox.SelectedIndex > -1)
            {
                _purchaseOrderSearchCriteria.CustomerRangeFrom = supplierRangeFromComboBox.ComboBox.SelectedItem as Party;
                if (supplierRangeToComboBox.ComboBox.SelectedIndex > -1 && (supplierRangeFromComboBox.ComboBox.SelectedIndex != supplierRangeToComboBox.ComboBox.SelectedIndex))
                    _purchaseOrderSearchCriteria.CustomerRangeTo = supplierRangeToComboBox.ComboBox.SelectedItem as Party;
            }

            if (itemTypeComboBox.ComboBox.SelectedIndex > -1)
            {
                _purchaseOrderSearchCriteria.ItemType = itemTypeComboBox.ComboBox.SelectedItem as ItemType;
            }

            // The part range and exact match are sent only when the "from" text is non-empty.
            // CorrectSearchData may already have emptied the "to" text.
            if (searchPartNumberFromTextBox.Text != String.Empty)
            {
                _purchaseOrderSearchCriteria.ItemRangeFrom = searchPartNumberFromTextBox.Text.Trim();
                _purchaseOrderSearchCriteria.ItemRangeTo = searchPartNumberToTextBox.Text.Trim();
                _purchaseOrderSearchCriteria.ExactMatch = exactMatchCheckBox.IsChecked.Value;
            }

            if (catalogComboBox.ComboBox.SelectedIndex > -1)
            {
                _purchaseOrderSearchCriteria.Catalog = catalogComboBox.ComboBox.SelectedItem as Catalog;
                if (catalogCategoriesComboBox.ComboBox.SelectedIndex > -1)
                {
                    _purchaseOrderSearchCriteria.CatalogCategory = catalogCategoriesComboBox.ComboBox.SelectedItem as CatalogCategory;
                }
            }

            if (divisionComboBox.ComboBox.SelectedIndex > -1)
            {
                _purchaseOrderSearchCriteria.Division = divisionComboBox.ComboBox.SelectedItem as Division;
            }

            // The five option checkboxes are copied every time, whatever the other filters are.
            _purchaseOrderSearchCriteria.NotPosted = notPostedCheckBox.IsChecked.Value;
            _purchaseOrderSearchCriteria.Posted = postedCheckBox.IsChecked.Value;
            _purchaseOrderSearchCriteria.ApprovedReceivers = approvedCheckBox.IsChecked.Value;
            _purchaseOrderSearchCriteria.ExportedReceivers = exportedCheckBox.IsChecked.Value;
            _purchaseOrderSearchCriteria.PaidInFull = paidInFullCheckBox.IsChecked.Value;

            // The second key is sent only if it differs from the first. The third is sent only if
            // its index is above 0 and differs from both. With the defaults 2, 0, 0, keys one and
            // two are sent and key three is not.
            if (sortByComboBox1.ComboBox.SelectedIndex > -1)
            {
                _purchaseOrderSearchCriteria.PurchaseOrderReceivingSortOptionsEnumOne = (PurchaseOrderDictionary.PurchaseOrderReceivingSortOptionsEnum)sortByComboBox1.ComboBox.SelectedValue;
            }
            if (sortByComboBox2.ComboBox.SelectedIndex > -1 && (sortByComboBox2.ComboBox.SelectedIndex != sortByComboBox1.ComboBox.SelectedIndex))
            {
                _purchaseOrderSearchCriteria.PurchaseOrderReceivingSortOptionsEnumTwo = (PurchaseOrderDictionary.PurchaseOrderReceivingSortOptionsEnum)sortByComboBox2.ComboBox.SelectedValue;
            }
            if (sortByComboBox3.ComboBox.SelectedIndex > 0 && (sortByComboBox3.ComboBox.SelectedIndex != sortByComboBox1.ComboBox.SelectedIndex) && (sortByComboBox3.ComboBox.SelectedIndex != sortByComboBox2.ComboBox.SelectedIndex))
            {
                _purchaseOrderSearchCriteria.PurchaseOrderReceivingSortOptionsEnumThree = (PurchaseOrderDictionary.PurchaseOrderReceivingSortOptionsEnum)sortByComboBox3.ComboBox.SelectedValue;
            }

            return _purchaseOrderSearchCriteria;
        }

        /// <summary>
        /// Builds a result grid of 22 fixed columns bound to the DataTable's column names, wraps it
        /// in a content control inside a closable dock window, and places it in
        /// mainDockWindowGroup. It also records the sort and date settings of this search in
        /// _poHelper under the grid's unique name.
        /// </summary>
        private LorraniaDockWindow ShowDockWindow(DataTable displayData)
        {
            LorraniaDataGrid lorraniaGrid = new LorraniaDataGrid();
            // Saves preferences whenever the user drags a column to a new position.
            lorraniaGrid.ColumnDisplayIndexChanged += DataGrid_ColumnDisplayIndexChanged;
            //- Grid Layouts
            lorraniaGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            lorraniaGrid.VerticalAlignment = VerticalAlignment.Stretch;
            lorraniaGrid.Margin = new Thickness(10, 10, 10, 10);

            //- Bind Data to Grid
            lorraniaGrid.ItemsSource = displayData.DefaultView;

            // Clear the columns
            lorraniaGrid.Columns.Clear();

            // Setup columns
            int columnCount = 0;

            // - Purchase Order Receiving No
            LorraniaDataGridTextColumn textColumn = new LorraniaDataGridTextColumn();
            // Each column takes its header from localized GUI text and binds to a DataTable
            // column, so these binding names must match what the query returns.
            textColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrderReceivingNumberShort"));
            textColumn.ColumnMode = ColumnMode.None;
            textColumn.Binding = new Binding("PurchaseOrderReceiving_PurchaseOrderReceivingNumber");
            textColumn.Width = DataGridLength.Auto;
            lorraniaGrid.Columns.Insert(columnCount, textColumn);
            columnCount++;

            // - Purchase Order Number
            textColumn = new LorraniaDataGridTextColumn();
            textColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrderNumberShort"));
            textColumn.ColumnMode = ColumnMode.None;
            textColumn.Binding = new Binding("PurchaseOrderReceiving_PurchaseOrderNumber");
            textColumn.Width = DataGridLength.Auto;
            lorraniaGrid.Columns.Insert(columnCount, textColumn);
            columnCount++;

            // - Line No
            textColumn = new LorraniaDataGridTextColumn();
            textColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LineNumberShort"));
            textColumn.ColumnMode = ColumnMode.None;
            textColumn.Binding = new Binding("PurchaseOrderReceivingLine_LineReferenceNumber");
            textColumn.Width = DataGridLength.Auto;
            lorraniaGrid.Columns.Insert(columnCount, textColumn);
            columnCount++;

            // - Status
            textColumn = new LorraniaDataGridTextColumn();
            textColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Status"));
            textColumn.ColumnMode = ColumnMode.None;
            textColumn.Binding = new Binding("PurchaseOrderReceivingStatus_Description");
            textColumn.Width = DataGridLength.Auto;
            lorraniaGrid.Columns.Insert(columnCount, textColumn);
            columnCount++;

            // - Item No
            textColumn = new LorraniaDataGridTextColumn();
            textColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            textColumn.ColumnMode = ColumnMode.None;
            textColumn.Binding = new Binding("PurchaseOrderReceivingLine_PartNumber");
            textColumn.Width = DataGridLength.Auto;
            lorraniaGrid.Columns.Insert(columnCount, textColumn);
            columnCount++;

            // - Item Type
            textColumn = new LorraniaDataGridTextColumn();
            textColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ItemType"));
            textColumn.ColumnMode = ColumnMode.None;
            textColumn.Binding = new Binding("ItemType_Description");
            textColumn.Width = DataGridLength.Auto;
            lorraniaGrid.Columns.Insert(columnCount, textColumn);
            columnCount++;

            // - Stock Length
            LorraniaDataGridDecimalColumn decimalColumn = new LorraniaDataGridDecimalColumn();
            decimalColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StockLengthShort"));
            decimalColumn.ColumnMode = ColumnMode.None;
            decimalColumn.Binding = new Binding("PurchaseOrderReceivingLine_StockLength");
            decimalColumn.Width = DataGridLength.Auto;
            lorraniaGrid.Columns.Insert(columnCount, decimalColumn);
            columnCount++;

            // - Stock Width
            decimalColumn = new LorraniaDataGridDecimalColumn();
            decimalColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StockWidthShort"));
            decimalColumn.ColumnMode = ColumnMode.None;
            decimalColumn.Binding = new Binding("PurchaseOrderReceivingLine_StockWidth");
            decimalColumn.Width = DataGridLength.Auto;
            lorraniaGrid.Columns.Insert(columnCount, decimalColumn);
            columnCount++;

            // - Quantity
            decimalColumn = new LorraniaDataGridDecimalColumn();
            decimalColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
            decimalColumn.ColumnMode = ColumnMode.None;
            decimalColumn.Binding = new Binding("PurchaseOrderReceivingLine_Quantity");
            decimalColumn.Width = DataGridLength.Auto;
            lorraniaGrid.Columns.Insert(columnCount, decimalColumn);
            columnCount++;

            //- Price
            LorraniaDataGridStandardCurrencyColumn currencyColumn = new LorraniaDataGridStandardCurrencyColumn();
            currencyColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "BasePrice"));
            currencyColumn.ColumnMode = ColumnMode.None;
            currencyColumn.Binding = new Binding("PurchaseOrderReceivingLine_Price");
            currencyColumn.Width = DataGridLength.Auto;
            lorraniaGrid.Columns.Insert(columnCount, currencyColumn);
            columnCount++;

            //- Extended Amount
            currencyColumn = new LorraniaDataGridStandardCurrencyColumn();
            currencyColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ExtendedAmount"));
            currencyColumn.ColumnMode = ColumnMode.None;
            currencyColumn.Binding = new Binding("PurchaseOrderReceivingLine_ExtendedAmount");
            currencyColumn.Width = DataGridLength.Auto;
            lorraniaGrid.Columns.Insert(columnCount, currencyColumn);
            columnCount++;

            //- Create Date
            LorraniaDataGridDateColumn dateColumn = new LorraniaDataGridDateColumn();
            dateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CreateDate"));
            dateColumn.ColumnMode = ColumnMode.None;
            dateColumn.Binding = new Binding("PurchaseOrderReceiving_CreateDate");
            dateColumn.Width = DataGridLength.Auto;
            lorraniaGrid.Columns.Insert(columnCount, dateColumn);
            columnCount++;

            //- Due Date
            dateColumn = new LorraniaDataGridDateColumn();
            dateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DueDate"));
            dateColumn.ColumnMode = ColumnMode.None;
            dateColumn.Binding = new Binding("PurchaseOrderReceivingLine_DueDate");
            dateColumn.Width = DataGridLength.Auto;
            lorraniaGrid.Columns.Insert(columnCount, dateColumn);
            columnCount++;

            //- Receive Date
            dateColumn = new LorraniaDataGridDateColumn();
            dateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ReceiveDate"));
            dateColumn.ColumnMode = ColumnMode.None;
            dateColumn.Binding = new Binding("PurchaseOrderReceivingLine_ReceiveDate");
            dateColumn.Width = DataGridLength.Auto;
            lorraniaGrid.Columns.Insert(columnCount, dateColumn);
            columnCount++;

            //- Voucher
            textColumn = new LorraniaDataGridTextColumn();
            textColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Voucher"));
            textColumn.ColumnMode = ColumnMode.None;
            textColumn.Binding = new Binding("PurchaseOrderReceiving_Voucher");
            textColumn.Width = DataGridLength.Auto;
            lorraniaGrid.Columns.Insert(columnCount, textColumn);
            columnCount++;

            //- Lot Number
            textColumn = new LorraniaDataGridTextColumn();
            textColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LotNumber"));
            textColumn.ColumnMode = ColumnMode.None;
            textColumn.Binding = new Binding("PurchaseOrderReceivingLine_LotNumber");
            textColumn.Width = DataGridLength.Auto;
            lorraniaGrid.Columns.Insert(columnCount, textColumn);
            columnCount++;

            //- Vendor
            textColumn = new LorraniaDataGridTextColumn();
            textColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Vendor"));
            textColumn.ColumnMode = ColumnMode.None;
            // The vendor column shows the party name from the result row.
            textColumn.Binding = new Binding("Party_Name");
            textColumn.Width = DataGridLength.Auto;
            lorraniaGrid.Columns.Insert(columnCount, textColumn);
            columnCount++;

            //- Account Number
            textColumn = new LorraniaDataGridTextColumn();
            textColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AccountNumber"));
            textColumn.ColumnMode = ColumnMode.None;
            textColumn.Binding = new Binding("GeneralLedgerAccount_AccountNumber");
            textColumn.Width = DataGridLength.Auto;
            lorraniaGrid.Columns.Insert(columnCount, textColumn);
            columnCount++;

            //- Account Description
            textColumn = new LorraniaDataGridTextColumn();
            textColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            textColumn.ColumnMode = ColumnMode.None;
            textColumn.Binding = new Binding("GeneralLedgerAccount_Description");
            textColumn.Width = DataGridLength.Auto;
            lorraniaGrid.Columns.Insert(columnCount, textColumn);
            columnCount++;

            //- Rejected
            decimalColumn = new LorraniaDataGridDecimalColumn();
            decimalColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Rejected"));
            decimalColumn.ColumnMode = ColumnMode.None;
            decimalColumn.Binding = new Binding("PurchaseOrderReceivingLine_RejectedQuantity");
            decimalColumn.Width = DataGridLength.Auto;
            lorraniaGrid.Columns.Insert(columnCount, decimalColumn);
            columnCount++;

            //- Catalog
            textColumn = new LorraniaDataGridTextColumn();
            textColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Catalog"));
            textColumn.ColumnMode = ColumnMode.None;
            textColumn.Binding = new Binding("Catalog_Name");
            textColumn.Width = DataGridLength.Auto;
            lorraniaGrid.Columns.Insert(columnCount, textColumn);
            columnCount++;

            //- Category
            textColumn = new LorraniaDataGridTextColumn();
            textColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Category"));
            textColumn.ColumnMode = ColumnMode.None;
            textColumn.Binding = new Binding("CatalogCategory_Name");
            textColumn.Width = DataGridLength.Auto;
            lorraniaGrid.Columns.Insert(columnCount, textColumn);
            columnCount++;

            // Every result grid is given this name before LoadUserPreferences runs. The wrapping
            // LorraniaGrid gets the unique name.
            lorraniaGrid.Name = "PurchaseOrderReport";
            lorraniaGrid.LoadUserPreferences();

            //Grid will containt all the other controls
            LorraniaGrid myGrid = new LorraniaGrid();
            myGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            myGrid.VerticalAlignment = VerticalAlignment.Stretch;
            myGrid.Children.Add(lorraniaGrid);
            Grid.SetColumn(lorraniaGrid, 0);
            Grid.SetRow(lorraniaGrid, 0);
            // With _gridCounter at 0, the name is "Grid0" and the counter becomes 1. The same name
            // is stored in the helper entry below.
            var gridName = "Grid" + _gridCounter;
            _gridCounter++;
            myGrid.Name = gridName;

            //Content Control will hold the Grid
            LorraniaContentControl contentControl = new LorraniaContentControl();
            contentControl.Content = myGrid;

            // Dock Window settings
            LorraniaDockWindow dockWindow = new LorraniaDockWindow();
            dockWindow.CloseButtonVisibility = Visibility.Visible;
            dockWindow.Header = LorraniaGUILanguage.GetGUIText("Common", "Result");
            // Set content of dock window
            dockWindow.Content = contentControl;

            //Add dockwindow to the dock window group
            if (replaceCurrentWindowCheckBox.IsChecked.Value == false || mainDockWindowGroup.Items.Count == 0)
            {
                mainDockWindowGroup.Items.Add(dockWindow);
            }
            else
            {
                var found = mainDockWindowGroup.SelectedIndex;
                mainDockWindowGroup.Items.RemoveAt(found);
                mainDockWindowGroup.Items.Insert(found, dockWindow);
            }

            // Make sure dock window group is not hidden
            if (mainDockWindowGroup.Visibility == Visibility.Collapsed)
            {
                mainDockWindowGroup.Visibility = Visibility.Visible;
            }

            // Ensure the parent container is not hidden
            var splitPanel = mainDockWindowGroup.Parent as LorraniaSplitPanel;
            if (splitPanel != null)
            {
                if (splitPanel.Visibility == Visibility.Collapsed)
                {
                    splitPanel.Visibility = Visibility.Visible;
                }
            }

            // Select and focus
            dockWindow.IsSelected = true;
            dockWindow.FocusContent();

            // Records the settings of the search that produced this grid. Printing later uses the
            // grid that is selected, not whatever the controls show by then.
            var poHelperData = new PurchaseOrderReceivingHelper();
            poHelperData.Name = gridName;

            // The sort fields are nullable enums. An unset key is stored as the text "None".
            poHelperData.SortOptionOne = _purchaseOrderSearchCriteria.PurchaseOrderReceivingSortOptionsEnumOne != null ?
                _purchaseOrderSearchCriteria.PurchaseOrderReceivingSortOptionsEnumOne.ToString() : "None";

            poHelperData.SortOptionTwo = _purchaseOrderSearchCriteria.PurchaseOrderReceivingSortOptionsEnumTwo != null ?
                _purchaseOrderSearchCriteria.PurchaseOrderReceivingSortOptionsEnumTwo.ToString() : "None";

            poHelperData.SortOptionThree = _purchaseOrderSearchCriteria.PurchaseOrderReceivingSortOptionsEnumThree != null ?
                _purchaseOrderSearchCriteria.PurchaseOrderReceivingSortOptionsEnumThree.ToString() : "None";

            poHelperData.DateOptions = _purchaseOrderSearchCriteria.PurchaseOrderReceivingDateRangeOptionsEnum.ToString();

            // A start date left at DateTime.MinValue becomes an empty string. Otherwise the date
            // part is formatted as a short date.
            poHelperData.DateTimeFrom = _purchaseOrderSearchCriteria.DateRangeFrom != null ?
                !(_purchaseOrderSearchCriteria.DateRangeFrom > DateTime.MinValue) ?
                string.Empty : _purchaseOrderSearchCriteria.DateRangeFrom.Date.ToShortDateString() : string.Empty;

            poHelperData.DateTimeTo = _purchaseOrderSearchCriteria.DateRangeTo != null ?
                !(_purchaseOrderSearchCriteria.DateRangeFrom > DateTime.MinValue) ?
                string.Empty : _purchaseOrderSearchCriteria.DateRangeTo.Date.ToShortDateString() : string.Empty;

            if (_poHelper == null)
                _poHelper = new List<PurchaseOrderReceivingHelper>();

            _poHelper.Add(poHelperData);
            return dockWindow;
        }

        /// <summary>
        /// Saves the grid's preferences after a column move.
        /// </summary>
        private void DataGrid_ColumnDisplayIndexChanged(object sender, DataGridColumnEventArgs e)
        {
            LorraniaDataGrid dataGrid = sender as LorraniaDataGrid;
            dataGrid.SaveUserPreferences();
        }

        /// <summary>
        /// Returns the data grid in the selected result window, or null when none is selected. As a
        /// side effect it stores that window's grid name in _gridName for SetReportParameters.
        /// </summary>
        protected override LorraniaDataGrid GetSelectedLorraniaDataGrid()
        {
            // Retrieve selected data grid
            for (int i = 0; i < DockWindows.Count; i++)
            {
                if (DockWindows[i].IsSelected)
                {
                    var lorraniaContentControl = DockWindows[i].Content as LorraniaContentControl;
                    var myGrid = (LorraniaGrid)lorraniaContentControl.Content;
                    _gridName = myGrid.Name;
                    // The data grid is the only child added to the LorraniaGrid in ShowDockWindow.
                    return (LorraniaDataGrid)myGrid.Children[0];
                }
            }

            // No data grid selected, return null;
            return null;
        }

        /// <summary>
        /// Maps the report type code to one of six report designs, all with codes under "058". A
        /// null division, null report or unknown code returns null.
        /// </summary>
        protected override LorraniaReport CreateReport(ReportDivision reportDivision)
        {
            //Initialize Xtra Report
            LorraniaReport lorraniaReport = null;

            // Check ReportDivision based on reportdivision id
            if (reportDivision != null)
            {
                Lorrania.BusinessObjects.Report report = reportDivision.Report;
                if (report != null)
                {
                    switch (report.ReportType.Code)
                    {
                        case "058001":
                            lorraniaReport = new PurchaseOrderReceivingByReceiverReport();
                            break;
                        case "058002":
                            lorraniaReport = new PurchaseOrderReceivingByPONumberReport();
                            break;
                        case "058003":
                            lorraniaReport = new PurchaseOrderReceivingByItemReport();
                            break;
                        case "058004":
                            lorraniaReport = new PurchaseOrderReceivingByVendorReceivingReport();
                            break;
                        case "058005":
                            lorraniaReport = new PurchaseOrderReceivingByVendorItemDeliveryReport();
                            break;
                        case "058006":
                            lorraniaReport = new PurchaseOrderReceivingByVendorItemReport();
                            break;
                    }
                }
            }
            return lorraniaReport;
        }

        /// <summary>
        /// The report data is the table behind the selected result grid, not a new query.
        /// </summary>
        protected override object LoadReportData(ReportDivision reportDivision)
        {
            return GetCurrentDataTable(reportDivision);
        }

        /// <summary>
        /// Returns the DataTable behind the selected result grid, or null when no result window is
        /// selected.
        /// </summary>
        private DataTable GetCurrentDataTable(ReportDivision reportDivision)
        {
            // Declair local variable
            LorraniaDataGrid lorraniaDataGrid = GetSelectedLorraniaDataGrid();

            //if any is null return null
            if (lorraniaDataGrid == null)
                return null;

            // Cast selected item source to data table
            var dataView = lorraniaDataGrid.ItemsSource as DataView;
            // This is the grid's own table, so the rename below also applies to the data the grid
            // shows.
            DataTable dataTable = dataView.Table;
            dataTable.TableName = "ReportDataTable";
            return dataTable;
        }

        /// <summary>
        /// Fills the report parameters from the helper entry of the selected grid. It relies on
        /// _gridName having been set by GetSelectedLorraniaDataGrid, which GetCurrentDataTable
        /// calls. If no entry matches, the parameters keep their values.
        /// </summary>
        protected override void SetReportParameters(LorraniaReport report)
        {
            PurchaseOrderReceivingHelper poItem = _poHelper.Where(po => po.Name == _gridName).FirstOrDefault();
            if (poItem != null)
            {
                // These parameter names must exist in each report design that CreateReport can
                // return.
                report.Parameters["SortOptionOne"].Value = poItem.SortOptionOne;
                report.Parameters["SortOptionTwo"].Value = poItem.SortOptionTwo;
                report.Parameters["SortOptionThree"].Value = poItem.SortOptionThree;
                report.Parameters["DateOptions"].Value = poItem.DateOptions;
                report.Parameters["DateRangeFrom"].Value = poItem.DateTimeFrom;
                report.Parameters["DateRangeTo"].Value = poItem.DateTimeTo;
            }
        }

        /// <summary>
        /// Handles size changes of the navigation pane while the criteria pane is collapsed. When
        /// the previous width differs from the stored size, it records the current dock size and
        /// expands the criteria pane again.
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
        /// Remembers the pane's width, then shrinks it to the collapsed width plus 8. A collapsed
        /// width of 30 gives 38.
        /// </summary>
        private void SearchCriteriaNavigationPane_Collapsed(object sender, RoutedEventArgs e)
        {
            _oldDockSize = DockSite.GetDockSize(navigationPane);
            DockSite.SetDockSize(navigationPane, searchCriteriaNavigationPane.CollapsedWidth + 8);
        }

        /// <summary>
        /// Restores the width remembered at collapse, plus 8. A remembered 300 gives 308.
        /// </summary>
        private void SearchCriteriaNavigationPane_Expanded(object sender, RoutedEventArgs e)
        {
            DockSite.SetDockSize(navigationPane, _oldDockSize + 8);
        }

        /// <summary>
        /// Opens or closes all nine criteria expanders together.
        /// </summary>
        protected override void SetExpansion(Boolean p)
        {
            // Item Type Filters Expander
            itemTypeFiltersExpander.IsExpanded = p;

            // Catalog Expander
            catalogExpander.IsExpanded = p;

            // Date Expander
            dateExpander.IsExpanded = p;

            // Division Expander
            divisionExpander.IsExpanded = p;

            // Item Expander
            itemExpander.IsExpanded = p;

            // Option Expander
            optionsExpander.IsExpanded = p;

            // Sort By
            sortByExpander.IsExpanded = p;

            // Status Expander
            statusExpander.IsExpanded = p;

            // Supplier Expander
            supplierExpander.IsExpanded = p;

        }

        /// <summary>
        /// Saves the current controls into the selected filter, or into a new named one when none
        /// is loaded. Cancelling the name dialog stops before anything changes. An existing filter
        /// is replaced at its place in the combo list. A new one is appended. Either way the record
        /// reread from the database becomes the combo's selection.
        /// </summary>
        protected override void Save()
        {
            // Get filter name if filter criteria is empty
            string filterNameData;
            if (FilterCriteria == null || FilterCriteria.IsNew)
            {
                filterNameData = UIManager.UIManager.ShowNameDialog();
                if (filterNameData == null)
                    return;

                // The name is kept on a new object. SetFilterCriteria below reuses this object
                // because it is not null.
                FilterCriteria = new ReportFilterCriteria();
                FilterCriteria.ReportFilterName = filterNameData;
            }

            // Get criteria for search save
            _purchaseOrderSearchCriteria = SetCriteriaForSearchSave();

            // Set filter criteria
            FilterCriteria = SetFilterCriteria();

            // Set index of filter to be replaced
            Int32 filterIndex = -1;

            // Check if index is not new and if so replace old filter with new one
            if (!FilterCriteria.IsNew)
            {
                // Set is changed to true to indicate that we will update the older record
                FilterCriteria.IsChanged = true;

                // Keep filter index
                filterIndex = _reportFilterCriteria.IndexOf(FilterCriteria);
            }

            // Save report filter criteria data
            if (!SaveReportFilterCriteriaData())
                return;

            // Get new data from database
            FilterCriteria = _reportFilterCriterialManager.FindById(FilterCriteria.Id);

            // Add to combo if new or change binding to new updated filter with new id from database
            if (filterIndex > -1)
            {
                _reportFilterCriteria.RemoveAt(filterIndex);
                _reportFilterCriteria.Insert(filterIndex, FilterCriteria);
            }
            else
            {
                _reportFilterCriteria.Add(FilterCriteria);
            }

            // Set selected item
            predefinedCriterialComboBox.SelectedItem = FilterCriteria;
        }

        /// <summary>
        /// Always creates a new filter under a new name, even when a saved one is loaded, and
        /// appends it to the combo list. Cancelling the name dialog does nothing.
        /// </summary>
        protected override void SaveAs()
        {
            // Get filter name
            String filterName = UIManager.UIManager.ShowNameDialog();
            if (filterName == null)
                return;
            FilterCriteria = new ReportFilterCriteria();
            FilterCriteria.ReportFilterName = filterName;

            // Get criteria for search save
            _purchaseOrderSearchCriteria = SetCriteriaForSearchSave();

            // Set filter criteria
            FilterCriteria = SetFilterCriteria();

            // Save report filter criteria data
            if (!SaveReportFilterCriteriaData())
                return;

            // Get new data from database
            FilterCriteria = _reportFilterCriterialManager.FindById(FilterCriteria.Id);

            // Add to combo if new or change binding to new updated filter with new id from database
            _reportFilterCriteria.Add(FilterCriteria);
            // Set selected item
            predefinedCriterialComboBox.SelectedItem = FilterCriteria;
        }

        /// <summary>
        /// Saves FilterCriteria with IsProcessing raised. A failure shows the error, lowers the
        /// flag and returns false. A missing filter or manager returns true without saving.
        /// </summary>
        protected override Boolean SaveReportFilterCriteriaData()
        {
            if (FilterCriteria != null && _reportFilterCriterialManager != null)
            {
                // Set to processing
                IsProcessing = true;
                try
                {
                    // Save to database
                    _reportFilterCriterialManager.Save(FilterCriteria);
                }
                catch (Exception exception)
                {
                    // Show error message
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveReportFilterCriteriaErrorDialogMessage", exception.ToString()));

                    // Turn off processing
                    IsProcessing = false;

                    // Return false
                    return false;
                }

                // Turn off processing
                IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Builds the criteria to be stored in a saved filter. Unlike the search path, it keeps the
        /// picked end date without adding a day, stores the date option, dates, exact match and the
        /// "to" supplier unconditionally, takes sort values as nullable enums, and records the
        /// public flag.
        /// </summary>
        private PurchaseOrderSearchCriteria SetCriteriaForSearchSave()
        {
            //Correct Search Data
            CorrectSearchData();

            //Set Variables
            _purchaseOrderSearchCriteria.ResetAll();

            if (catalogComboBox.ComboBox.SelectedIndex > -1)
            {
                _purchaseOrderSearchCriteria.Catalog = catalogComboBox.ComboBox.SelectedItem as Catalog;
                if (catalogCategoriesComboBox.ComboBox.SelectedIndex > -1)
                {
                    _purchaseOrderSearchCriteria.CatalogCategory = catalogCategoriesComboBox.ComboBox.SelectedItem as CatalogCategory;
                }
            }
            // CorrectSearchData has just made sure a date option is selected, so SelectedValue can
            // be cast to the enum.
            _purchaseOrderSearchCriteria.PurchaseOrderReceivingDateRangeOptionsEnum = (PurchaseOrderDictionary.PurchaseOrderReceivingDateRangeOptionsEnum)dateOptionsComboBox.ComboBox.SelectedValue;
            if (dateRangePicker.StartDate != null)
            {
                _purchaseOrderSearchCriteria.DateRangeFrom = dateRangePicker.StartDate.Value;
                if (dateRangePicker.EndDate != null)
                    _purchaseOrderSearchCriteria.DateRangeTo = dateRangePicker.EndDate.Value;
            }
            if (divisionComboBox.ComboBox.SelectedIndex > -1)
            {
                _purchaseOrderSearchCriteria.Division = divisionComboBox.ComboBox.SelectedItem as Division;
            }
            if (daysIntegerUpDown.Value != null)
            {
                _purchaseOrderSearchCriteria.Expediter = Convert.ToInt32(daysIntegerUpDown.Value);
            }
            if (itemTypeComboBox.ComboBox.SelectedIndex > -1)
            {
                _purchaseOrderSearchCriteria.ItemType = itemTypeComboBox.ComboBox.SelectedItem as ItemType;
            }
            if (statusComboBox.ComboBox.SelectedIndex > -1)
            {
                _purchaseOrderSearchCriteria.PurchaseOrderReceivingStatus = statusComboBox.ComboBox.SelectedItem as PurchaseOrderReceivingStatus;
            }
            if (searchPartNumberFromTextBox.Text != String.Empty)
            {
                _purchaseOrderSearchCriteria.ItemRangeFrom = searchPartNumberFromTextBox.Text.Trim();
                _purchaseOrderSearchCriteria.ItemRangeTo = searchPartNumberToTextBox.Text.Trim();
            }
            _purchaseOrderSearchCriteria.ExactMatch = exactMatchCheckBox.IsChecked.Value;
            if (supplierRangeFromComboBox.ComboBox.SelectedIndex > -1)
            {
                _purchaseOrderSearchCriteria.CustomerRangeFrom = supplierRangeFromComboBox.ComboBox.SelectedItem as Party;
                _purchaseOrderSearchCriteria.CustomerRangeTo = supplierRangeToComboBox.ComboBox.SelectedItem as Party;
            }
            _purchaseOrderSearchCriteria.Posted = postedCheckBox.IsChecked.Value;
            _purchaseOrderSearchCriteria.NotPosted = notPostedCheckBox.IsChecked.Value;
            _purchaseOrderSearchCriteria.ApprovedReceivers = approvedCheckBox.IsChecked.Value;
            _purchaseOrderSearchCriteria.ExportedReceivers = exportedCheckBox.IsChecked.Value;
            _purchaseOrderSearchCriteria.PaidInFull = paidInFullCheckBox.IsChecked.Value;
            // A sort combo with no selection gives a null SelectedValue, which the nullable cast
            // keeps as null.
            _purchaseOrderSearchCriteria.PurchaseOrderReceivingSortOptionsEnumOne = (PurchaseOrderDictionary.PurchaseOrderReceivingSortOptionsEnum?)sortByComboBox1.ComboBox.SelectedValue;
            _purchaseOrderSearchCriteria.PurchaseOrderReceivingSortOptionsEnumTwo = (PurchaseOrderDictionary.PurchaseOrderReceivingSortOptionsEnum?)sortByComboBox2.ComboBox.SelectedValue;
            _purchaseOrderSearchCriteria.PurchaseOrderReceivingSortOptionsEnumThree = (PurchaseOrderDictionary.PurchaseOrderReceivingSortOptionsEnum?)sortByComboBox3.ComboBox.SelectedValue;
            _purchaseOrderSearchCriteria.PublicSearch = publicCheckBox.IsChecked.Value;

            return _purchaseOrderSearchCriteria;

        }

        /// <summary>
        /// Normalizes the controls before a search or save: it completes or swaps the supplier
        /// range, selects a date option, writes catalog and date values into the criteria, trims
        /// the part range, and compacts and de-duplicates the three sort keys.
        /// </summary>
        protected override void CorrectSearchData()
        {

            //Checks that the customer range to and customer range from are filled. From takes precidence over To
            if (supplierRangeToComboBox.ComboBox.SelectedIndex == -1)
            {
                supplierRangeToComboBox.ComboBox.SelectedIndex = supplierRangeFromComboBox.ComboBox.SelectedIndex;
            }
            else if (supplierRangeToComboBox.ComboBox.SelectedIndex < supplierRangeFromComboBox.ComboBox.SelectedIndex)
            {
                //If the From is alphabetically higher than the To, switch 'em!
                int temp = supplierRangeToComboBox.ComboBox.SelectedIndex;
                supplierRangeToComboBox.ComboBox.SelectedIndex = supplierRangeFromComboBox.ComboBox.SelectedIndex;
                supplierRangeFromComboBox.ComboBox.SelectedIndex = temp;
            }

            //Checks that the dates combo is set to something
            if (dateOptionsComboBox.ComboBox.SelectedItem == null)
            {
                dateOptionsComboBox.ComboBox.SelectedIndex = 0; // Sets to All by default.
            }

            //Checks Sort By combos
            List<int> _sortByValues = new List<int>();
            if (sortByComboBox1.ComboBox.SelectedIndex > -1)
            {
                _sortByValues.Add(sortByComboBox1.ComboBox.SelectedIndex);
            }
            if (sortByComboBox2.ComboBox.SelectedIndex > -1)
            {
                _sortByValues.Add(sortByComboBox2.ComboBox.SelectedIndex);
            }
            if (sortByComboBox3.ComboBox.SelectedIndex > -1)
            {
                _sortByValues.Add(sortByComboBox3.ComboBox.SelectedIndex);
            }

            //Set Catalog and Category if not null
            // - Catalog
            if (catalogComboBox.ComboBox.SelectedIndex > -1)
            {
                _purchaseOrderSearchCriteria.Catalog = catalogComboBox.ComboBox.SelectedItem as Catalog;
                // - Catalog Category
                if (catalogCategoriesComboBox.ComboBox.SelectedIndex > -1)
                {
                    _purchaseOrderSearchCriteria.CatalogCategory = catalogCategoriesComboBox.ComboBox.SelectedItem as CatalogCategory;
                }
            }

            //Set Date Options
            _purchaseOrderSearchCriteria.PurchaseOrderReceivingDateRangeOptionsEnum = (PurchaseOrderDictionary.PurchaseOrderReceivingDateRangeOptionsEnum)dateOptionsComboBox.ComboBox.SelectedValue;
            if (dateRangePicker.StartDate != null)
            {
                _purchaseOrderSearchCriteria.DateRangeFrom = dateRangePicker.StartDate.Value;
                if (dateRangePicker.EndDate != null)
                    _purchaseOrderSearchCriteria.DateRangeTo = dateRangePicker.EndDate.Value.AddDays(1);
            }

            //Checks the part range against the Exact Match checkbox
            if ((searchPartNumberFromTextBox.Text == string.Empty) || (searchPartNumberFromTextBox.Text == searchPartNumberToTextBox.Text) || exactMatchCheckBox.IsChecked == true)
            {
                //Keep the end part only for a distinct part range without exact match
                searchPartNumberToTextBox.Text = string.Empty;
            }

            //SORT BY PROBLEM.
            //You should not be able to be able to select the same sort option in a specific combo box for more than one sort.
            //eg. you can't sort by Part No, Part No ,Part No  if you do the stored procedure blows up. 
            //This logic is a guarantee that a possibility like that won't blow up the Store Procedure. At the moment you can sort by up to three different categories.
            //Should we ever not restrict it to only 3 sorts... this and the Store Procedure will fail. 

            // - Checks to see if there are three categories to search by 
            if (_sortByValues.Count < 3)
            {
                //Set an empty int to make our counters work properly
                for (int i = 0; i < 3; i++)
                {
                    _sortByValues.Add(0);
                    if (_sortByValues.Count == 3)
                        break;
                }
                //Checks the sortByValues to set each correct sort value 
                for (int i = 0; i < _sortByValues.Count; i++)
                {
                    switch (i)
                    {
                        case 0:
                            {//Sets sortByComboBox1
                                sortByComboBox1.ComboBox.SelectedIndex = _sortByValues[i];
                                break;
                            }
                        case 1:
                            {//Sets sortByComboBox2
                                sortByComboBox2.ComboBox.SelectedIndex = _sortByValues[i];
                                break;
                            }
                        case 2:
                            {//Sets sortByComboBox3 
                                sortByComboBox3.ComboBox.SelectedIndex = _sortByValues[i];
                                break;
                            }
                    }
                }
            }

            //Check if any of the items selected index's equal another 
            //If they equal another, revert said item to All
            if (sortByComboBox3.ComboBox.SelectedIndex == sortByComboBox2.ComboBox.SelectedIndex ||
                sortByComboBox3.ComboBox.SelectedIndex == sortByComboBox1.ComboBox.SelectedIndex)
            {
                sortByComboBox3.ComboBox.SelectedIndex = 0;
            }

            if (sortByComboBox2.ComboBox.SelectedIndex == sortByComboBox1.ComboBox.SelectedIndex)
            {
                sortByComboBox2.ComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Writes the header fields and the 22 used slots from _purchaseOrderSearchCriteria as
        /// strings: lookups as their Id, booleans and enums via ToString, dates as short date text.
        /// Every slot set below from Criteria23 onward is blanked.
        /// </summary>
        protected override ReportFilterCriteria SetFilterCriteria()
        {
            if (FilterCriteria == null)
                FilterCriteria = new ReportFilterCriteria();

            FilterCriteria.DivisionFK = UserContext.CurrentDivision.DivisionPK;
            // Stored under "043001", the code that LoadPredefinedCriteriaComboBoxesData uses to
            // list saved filters.
            FilterCriteria.ReportType = _reportTypeManager.FindByCode("043001");
            FilterCriteria.UserFK = UserContext.CurrentUser.UserPK;
            FilterCriteria.PublicFlag = publicCheckBox.IsChecked.Value;
            FilterCriteria.Criteria01 = _purchaseOrderSearchCriteria.ApprovedReceivers.ToString();
            FilterCriteria.Criteria02 = _purchaseOrderSearchCriteria.Catalog.Id.ToString();
            FilterCriteria.Criteria03 = _purchaseOrderSearchCriteria.CatalogCategory.Id.ToString();
            FilterCriteria.Criteria04 = _purchaseOrderSearchCriteria.CustomerRangeFrom.Id.ToString();
            FilterCriteria.Criteria05 = _purchaseOrderSearchCriteria.CustomerRangeTo.Id.ToString();
            FilterCriteria.Criteria06 = _purchaseOrderSearchCriteria.PurchaseOrderReceivingDateRangeOptionsEnum.ToString();
            // An unset date is DateTime.MinValue. In a US culture that gives "1/1/0001", which
            // loads back as MinValue, and SetFilterForm then clears the pickers.
            FilterCriteria.Criteria07 = _purchaseOrderSearchCriteria.DateRangeFrom.ToShortDateString();
            FilterCriteria.Criteria08 = _purchaseOrderSearchCriteria.DateRangeTo.ToShortDateString();
            FilterCriteria.Criteria09 = _purchaseOrderSearchCriteria.Division.Id.ToString();
            FilterCriteria.Criteria10 = _purchaseOrderSearchCriteria.ExactMatch.ToString();
            FilterCriteria.Criteria11 = _purchaseOrderSearchCriteria.Expediter.ToString();
            FilterCriteria.Criteria12 = _purchaseOrderSearchCriteria.ExportedReceivers.ToString();
            FilterCriteria.Criteria13 = _purchaseOrderSearchCriteria.ItemRangeFrom;
            FilterCriteria.Criteria14 = _purchaseOrderSearchCriteria.ItemRangeTo;
            FilterCriteria.Criteria15 = _purchaseOrderSearchCriteria.ItemType.Id.ToString();
            FilterCriteria.Criteria16 = _purchaseOrderSearchCriteria.NotPosted.ToString();
            FilterCriteria.Criteria17 = _purchaseOrderSearchCriteria.PaidInFull.ToString();
            FilterCriteria.Criteria18 = _purchaseOrderSearchCriteria.PurchaseOrderReceivingStatus.Id.ToString();
            FilterCriteria.Criteria19 = _purchaseOrderSearchCriteria.Posted.ToString();
            // An unset nullable sort key gives an empty string here.
            FilterCriteria.Criteria20 = _purchaseOrderSearchCriteria.PurchaseOrderReceivingSortOptionsEnumOne.ToString();
            FilterCriteria.Criteria21 = _purchaseOrderSearchCriteria.PurchaseOrderReceivingSortOptionsEnumTwo.ToString();
            FilterCriteria.Criteria22 = _purchaseOrderSearchCriteria.PurchaseOrderReceivingSortOptionsEnumThree.ToString();
            FilterCriteria.Criteria23 = string.Empty;
            FilterCriteria.Criteria24 = string.Empty;
            FilterCriteria.Criteria25 = string.Empty;
            FilterCriteria.Criteria26 = string.Empty;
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
            FilterCriteria.Criteria57 = string.Empty;
            FilterCriteria.Criteria58 = string.Empty;
            FilterCriteria.Criteria59 = string.Empty;
            FilterCriteria.Criteria60 = string.Empty;

            return FilterCriteria;
        }

        /// <summary>
        /// After the user confirms, deletes the loaded filter from the database, removes it from
        /// the combo list, clears the selection under IsProcessing, and restores the default
        /// control values. A failed delete stops before the list is touched.
        /// </summary>
        protected override void DeleteCriteria()
        {
            // Make sure filter criteria is not null
            if (FilterCriteria != null && ConfirmDeleteCriteria())
            {
                // Remove database
                if (!DeleteReportFilterCriteriaData())
                    return;

                // Remove from report filter criterial filterList
                _reportFilterCriteria.Remove(FilterCriteria);

                // Set to processing
                IsProcessing = true;
                // Clearing the selection makes PredefinedCriterialComboBox_SelectionChanged return
                // at its null check.
                predefinedCriterialComboBox.SelectedItem = null;
                FilterCriteria = null;

                // Re-setup the controls
                IsProcessing = false;

                // Set Other Control Data
                SetControlDefaultValues();
            }
        }

        /// <summary>
        /// Deletes FilterCriteria with IsProcessing raised. A failure shows the error, lowers the
        /// flag and returns false. A missing list or manager returns true without deleting.
        /// </summary>
        protected override Boolean DeleteReportFilterCriteriaData()
        {
            if (_reportFilterCriteria != null && _reportFilterCriterialManager != null)
            {
                // Set to processing
                IsProcessing = true;
                try
                {
                    // Delete from database
                    _reportFilterCriterialManager.Delete(FilterCriteria);
                }
                catch (Exception exception)
                {
                    // Show error message
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteReportFilterCriteriaErrorDialogMessage", exception.ToString()));

                    // Turn off processing
                    IsProcessing = false;

                    // Return false
                    return false;
                }

                // Turn off processing
                IsProcessing = false;
            }

            return true;
        }

        #endregion

        /// <summary>
        /// Opens the item search dialog for the "from" part, seeded with the box's text and the
        /// last search settings, and limited to the selected division when one is chosen. A picked
        /// item fills the box and its settings are remembered. No pick empties the box.
        /// </summary>
        private void SearchItemFromButton_Click(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
                return;

            var division = divisionComboBox.ComboBox.SelectedItem as Division;
            var searchType = ItemFromSearchType;
            var searchBy = ItemFromSearchBy;
            var searchAt = ItemFromSearchAt;
            var searchFrom = searchPartNumberFromTextBox.Text.Trim();
            Item item = null;

            if (division != null)
                UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt, ref searchFrom, ref item, division.Id);
            else
                UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt, ref searchFrom, ref item);

            if (item != null)
            {
                ItemFromSearchType = searchType;
                ItemFromSearchBy = searchBy;
                ItemFromSearchAt = searchAt;
                searchPartNumberFromTextBox.Text = item.PartNumber;
            }
            else
            {
                searchPartNumberFromTextBox.Text = string.Empty;
            }
        }

        /// <summary>
        /// Enter or Return runs the same lookup. The handler ignores its sender and arguments, so
        /// nulls are passed.
        /// </summary>
        private void SearchPartNumberFromTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter || e.Key == Key.Return)
            {
                SearchItemFromButton_Click(null, null);
            }
        }

        /// <summary>
        /// Same lookup as the "from" button, but it reads and writes the "to" part box and its own
        /// remembered search settings.
        /// </summary>
        private void SearchItemToButton_Click(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
                return;

            var division = divisionComboBox.ComboBox.SelectedItem as Division;
            var searchType = ItemToSearchType;
            var searchBy = ItemToSearchBy;
            var searchAt = ItemToSearchAt;
            var searchFrom = searchPartNumberToTextBox.Text.Trim();
            Item item = null;

            if (division != null)
                UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt, ref searchFrom, ref item, division.Id);
            else
                UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt, ref searchFrom, ref item);

            if (item != null)
            {
                ItemToSearchType = searchType;
                ItemToSearchBy = searchBy;
                ItemToSearchAt = searchAt;
                searchPartNumberToTextBox.Text = item.PartNumber;
            }
            else
            {
                searchPartNumberToTextBox.Text = string.Empty;
            }
        }
    }
}
