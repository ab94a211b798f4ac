/*
 * Drives an inventory transaction search screen: a side pane of filter controls is filled from
 * cached lists, read into an InventoryTransactionReportCriteria and passed to the item query
 * manager, and the DataTable it returns is shown in a new result dock window or one that replaces
 * the current window. Before every search or save, CorrectSearchData normalizes the controls
 * (range order, empty "to" values, duplicate sort keys), and SetCriteria or
 * SetCriteriaForSearchSave then copies them into the shared _searchCriteria field. Saved filters
 * round-trip through ReportFilterCriteria: SetFilterCriteria writes each criterion into a numbered
 * string slot, and the predefined-filter selection handler parses the same slots back before
 * SetFilterForm pushes them into the controls. The IsProcessing flag is raised while controls are
 * changed in code, so the division and item-search handlers ignore events during that time.
 * Printing uses the DataTable behind the selected result grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Collections.ObjectModel;
using DevComponents.WpfDock;
using Lorrania.BusinessObjects;
using static Lorrania.BusinessObjects.Enums.ItemDictionary;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.Inventory.Report.Design;
using Lorrania.Persistence.QueryParameters;
using Lorrania.Resources;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.Query.Service;
using Lorrania.Client.Util;

namespace Lorrania.Inventory
{
    /// <summary>
    /// Interaction logic for InventoryTransactionReport.xaml
    /// </summary>
    public partial class InventoryTransactionReport : Client.Controls.LorraniaQueryWindowUserControl
    {
        #region Constructor

        /// <summary>
        /// Default Constructor
        /// </summary>
        public InventoryTransactionReport()
        {
            //initialize UI components
            InitializeComponent();
        }

        #endregion

        #region Variables

        /// <summary>
        /// Used by ValidateSearchData to confirm that an exact-match part number names an existing
        /// item.
        /// </summary>
        private IItemManager _itemManager;
        /// <summary>
        /// Runs the transaction search itself in SearchData.
        /// </summary>
        private IItemQueryManager _itemQueryManager;
        /// <summary>
        /// Resolves the report type stored on a saved filter, looked up by ReportGroupCode plus
        /// "001".
        /// </summary>
        private IReportTypeManager _reportTypeManager;
        /// <summary>
        /// Loads, saves and deletes the saved filters. When it is null,
        /// LoadPredefinedCriteriaComboBoxesData, SaveReportFilterCriteriaData and
        /// DeleteReportFilterCriteriaData skip their calls.
        /// </summary>
        private IReportFilterCriteriaManager _reportFilterCriterialManager;
        /// <summary>
        /// List bound to the predefined-criteria combo box. Save, SaveAs and DeleteCriteria edit it
        /// in place so the combo box follows without a reload. It stays null until
        /// LoadPredefinedCriteriaComboBoxesData gets a non-null list.
        /// </summary>
        private ObservableCollection<ReportFilterCriteria> _reportFilterCriteria;
        /// <summary>
        /// Shared criteria object. It is replaced with a fresh instance on each search and when a
        /// saved filter is selected, but SetCriteriaForSearchSave only resets it in place, and
        /// SetFilterCriteria then serializes the values it holds.
        /// </summary>
        private InventoryTransactionReportCriteria _searchCriteria;
        /// <summary>
        /// Division whose locations fill the location range combo boxes. It starts as the user's
        /// current division and then follows the division combo box.
        /// </summary>
        private Division _division;
        /// <summary>
        /// Navigation pane dock width remembered when the search pane collapses, so that expanding
        /// can restore it.
        /// </summary>
        private double _oldDockSize;

        #endregion

        #region Initialize

        /// <summary>
        /// Used to initialize everything in the UI
        /// </summary>
        public override void Initialize()
        {
            //set the manager factory
            _reportFilterCriterialManager = Services.ManagerFactory.GetInstance().GetManager<IReportFilterCriteriaManager>();
            _itemManager = Services.ManagerFactory.GetInstance().GetManager<IItemManager>();
            _itemQueryManager = Services.ManagerFactory.GetInstance().GetManager<IItemQueryManager>();
            _reportTypeManager = Services.ManagerFactory.GetInstance().GetManager<IReportTypeManager>();

            //set search criteria
            _searchCriteria = new InventoryTransactionReportCriteria();
            // ResetAll gives the new object its default values before LoadControlsData or a search
            // reads it.
            _searchCriteria.ResetAll();

            //set filter criteria
            FilterCriteria = new ReportFilterCriteria();

            // Group code "005". Joined with "001" it gives "005001", the code used to query saved
            // filters and to look up the report type, and the one CreateReport matches.
            ReportGroupCode = "005";

            // These fields are assigned before base.Initialize runs, and
            // LoadLocationSearchComboBoxes and LoadPredefinedCriteriaComboBoxesData read _division
            // and ReportGroupCode. Starting from the current division makes the first location
            // load take the cached current-division branch, because the Ids then match.
            _division = UserContext.CurrentDivision;

            //call parents
            base.Initialize();
        }

        /// <summary>
        /// Runs the base loading first, then binds every combo box in the search pane. Each loader
        /// sets its own display path and, where it has one, its sort.
        /// </summary>
        protected override void LoadControlsData()
        {
            base.LoadControlsData();

            LoadClassComboboxes();
            LoadDivisionComboBox();
            LoadItemTypeComboBoxes();
            LoadLocationSearchComboBoxes();
            LoadLocationTypeComboBox();
            LoadPredefinedCriteriaComboBoxesData();
            LoadSearchComboBoxes();
            LoadTransactionTypeComboBox();
        }

        private void LoadClassComboboxes()
        {
            // One call binds the same cached class list to both the "from" and "to" combo boxes.
            // The name sort added after it makes SelectedIndex positions follow name order, and
            // CorrectSearchData relies on that order when it swaps a reversed range.
            GenericUtil<ItemClass>.LoadComboBoxCachedData(CachedData.ItemClassList, itemClassRangeFromComboBox.ComboBox, itemClassRangeToComboBox.ComboBox);

            itemClassRangeFromComboBox.DisplayMemberPath = "Name";
            itemClassRangeFromComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            itemClassRangeToComboBox.DisplayMemberPath = "Name";
            itemClassRangeToComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
        }

        private void LoadDivisionComboBox()
        {
            // Selecting an entry here rebuilds the location combos through
            // DivisionComboBox_SelectionChanged.
            GenericUtil<Division>.LoadComboBoxCachedData(CachedData.DivisionList, divisionComboBox.ComboBox);

            divisionComboBox.DisplayMemberPath = "Name";
            divisionComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
        }

        private void LoadItemTypeComboBoxes()
        {
            // Item types get no sort description, and their SelectedValuePath is the description
            // text rather than an id.
            GenericUtil<ItemType>.LoadComboBoxCachedData(CachedData.ItemTypeList, itemTypeComboBox.ComboBox);

            itemTypeComboBox.DisplayMemberPath = "Description";
            itemTypeComboBox.ComboBox.SelectedValuePath = "Description";
        }

        private void LoadLocationSearchComboBoxes()
        {
            // There are three cases. If _division matches the user's current division, the cached
            // current-division list is used. Another division loads its locations through
            // ILocationManager. With no division selected (null), the full cached location list is
            // shown. Example: choosing a second division sets _division to it, the Id check fails,
            // and FindAllByDivisionId is called with that division's Id.
            if (_division == null || _division.Id != UserContext.CurrentDivision.Id)
            {
                //get the managers
                var locationManager = Services.ManagerFactory.GetInstance().GetManager<ILocationManager>();

                //load the division location list
                ObservableCollection<Location> locationsFromDivisionList = new ObservableCollection<Location>();
                if (_division != null)
                {
                    List<Location> l = locationManager.FindAllByDivisionId(_division.Id);
                    // A null result leaves the new list empty, so the location combos show no
                    // entries instead of failing.
                    if (l != null)
                    {
                        locationsFromDivisionList = new ObservableCollection<Location>(l);
                    }
                }
                else
                {
                    // With no division, the unfiltered cached list of all locations is bound.
                    locationsFromDivisionList = CachedData.LocationList;
                }

                GenericUtil<Location>.LoadComboBoxCachedData(locationsFromDivisionList, locationRangeFromComboBox.ComboBox, locationRangeToComboBox.ComboBox);
            }
            else
            {
                GenericUtil<Location>.LoadComboBoxCachedData(CachedData.LocationFromCurrentDivisionList, locationRangeFromComboBox.ComboBox, locationRangeToComboBox.ComboBox);
            }

            // The display path and the FullLocation sort are applied after every reload, whichever
            // branch filled the items. SelectedIndex positions therefore follow FullLocation
            // order.
            locationRangeFromComboBox.DisplayMemberPath = "FullLocation";
            locationRangeToComboBox.DisplayMemberPath = "FullLocation";

            locationRangeFromComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("FullLocation", ListSortDirection.Ascending));
            locationRangeToComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("FullLocation", ListSortDirection.Ascending));
        }

        /// <summary>
        /// IsProcessing is raised while the location type list is bound, so handlers that check the
        /// flag stay quiet during the bind.
        /// </summary>
        private void LoadLocationTypeComboBox()
        {
            //set as processing
            IsProcessing = true;

            // Location types are sorted by description and shown by the same property.
            GenericUtil<LocationType>.LoadComboBoxCachedData(CachedData.LocationTypeList, locationTypeComboBox.ComboBox);
            locationTypeComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));

            locationTypeComboBox.DisplayMemberPath = "Description";

            //reset IsProcessing flag
            IsProcessing = false;
        }

        private void LoadSearchComboBoxes()
        {
            // All three sort combos share one dictionary source. With SelectedValuePath "Key",
            // SelectedValue is the dictionary key. SetCriteria and SetCriteriaForSearchSave cast
            // that key straight to InventoryTransactionSortOptionsEnum, and SetFilterForm assigns
            // it from that enum.
            sortByComboBox1.ComboBox.ItemsSource = Client.Dictionary.InventoryDictionary.InventoryTransactionSortOptions;
            sortByComboBox1.DisplayMemberPath = "Value";
            sortByComboBox1.ComboBox.SelectedValuePath = "Key";

            sortByComboBox2.ComboBox.ItemsSource = Client.Dictionary.InventoryDictionary.InventoryTransactionSortOptions;
            sortByComboBox2.DisplayMemberPath = "Value";
            sortByComboBox2.ComboBox.SelectedValuePath = "Key";

            sortByComboBox3.ComboBox.ItemsSource = Client.Dictionary.InventoryDictionary.InventoryTransactionSortOptions;
            sortByComboBox3.DisplayMemberPath = "Value";
            sortByComboBox3.ComboBox.SelectedValuePath = "Key";
        }

        private void LoadTransactionTypeComboBox()
        {
            // Transaction types are sorted by name. The default entry is chosen by Code in
            // SetControlDefaultValues and CorrectSearchData.
            GenericUtil<ItemInventoryTransactionType>.LoadComboBoxCachedData(CachedData.ItemInventoryTransactionTypeList, transactionTypeComboBox.ComboBox);
            transactionTypeComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));

            transactionTypeComboBox.DisplayMemberPath = "Name";
        }

        /// <summary>
        /// The binding is cleared first so a reload never shows a stale list. When the manager or
        /// the returned list is null, the combo box stays unbound and _reportFilterCriteria keeps
        /// its previous value.
        /// </summary>
        private void LoadPredefinedCriteriaComboBoxesData()
        {
            //set as processing
            IsProcessing = true;

            //cleanup combobox binding
            predefinedCriterialComboBox.ItemsSource = null;

            //load data
            if (_reportFilterCriterialManager != null)
            {
                // ReportGroupCode + "001" gives "005001". The query is narrowed by the current
                // division Id and the current user Id.
                List<ReportFilterCriteria> list = _reportFilterCriterialManager.FindByCondition(ReportGroupCode + "001", UserContext.CurrentDivision.Id,UserContext.CurrentUser.Id);

                if (list != null)
                {
                    // Wrapping the result in an ObservableCollection lets Save, SaveAs and
                    // DeleteCriteria change the list and have the combo box update.
                    _reportFilterCriteria = new ObservableCollection<ReportFilterCriteria>(list);
                    predefinedCriterialComboBox.ItemsSource = _reportFilterCriteria;
                    predefinedCriterialComboBox.DisplayMemberPath = "ReportFilterName";
                    predefinedCriterialComboBox.Sort("ReportFilterName", ListSortDirection.Ascending);
                }
            }

            //reset IsProcessing flag
            IsProcessing = false;
        }

        /// <summary>
        /// Rebuilds _searchCriteria from the selected saved filter and pushes it into the search
        /// pane. A null selection, such as when DeleteCriteria clears the combo box, does nothing.
        /// FilterCriteria is replaced before parsing starts.
        /// </summary>
        private void PredefinedCriterialComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //only load column settings, do not touch the search criteria
            LorraniaComboBox cb = (LorraniaComboBox)e.OriginalSource;

            if (cb.SelectedItem != null)
            {
                //set criteria
                FilterCriteria = cb.SelectedItem as ReportFilterCriteria;

                //new object
                _searchCriteria = new InventoryTransactionReportCriteria();
                //reset
                _searchCriteria.ResetAll();

                // Every conversion below runs inside one try block. A nullable key without a
                // value, or a slot that is not a valid number, date, boolean or enum name, lands
                // in the catch and shows a single error dialog. In that case the form is not
                // refreshed, although FilterCriteria and _searchCriteria have already been
                // replaced.
                try
                {
                    _searchCriteria.ReportFilterCriteriaPK = FilterCriteria.ReportFilterCriteriaPK;
                    _searchCriteria.FilterName = FilterCriteria.ReportFilterName;
                    // Calling .Value on these nullable keys throws when the stored filter has no
                    // value, which sends control to the catch below.
                    _searchCriteria.DivisionPK = FilterCriteria.DivisionFK.Value;
                    _searchCriteria.ReportTypePK = FilterCriteria.ReportTypeFK.Value;
                    _searchCriteria.PublicSearch = FilterCriteria.PublicFlag.Value;
                    _searchCriteria.UserPK = FilterCriteria.UserFK.Value;
                    // Slots 01 and 02 hold the date range as written by DateTime.ToString in
                    // SetFilterCriteria. Both that call and Convert.ToDateTime use the current
                    // culture.
                    _searchCriteria.DateRangeFrom = Convert.ToDateTime(FilterCriteria.Criteria01);
                    _searchCriteria.DateRangeTo = Convert.ToDateTime(FilterCriteria.Criteria02);

                    //get search by divisioncode
                    if (Convert.ToInt32(FilterCriteria.Criteria03) > 0)
                    {
                        // Slots holding ids trigger a lookup only when the value is positive. Zero
                        // or a negative value keeps the ResetAll default. FirstOrDefault gives
                        // null when the cached list no longer contains that Id.
                        _searchCriteria.Division = CachedData.DivisionList
                            .Where(d => d.Id == Convert.ToInt32(FilterCriteria.Criteria03))
                            .FirstOrDefault();
                    }
                 
                    // Slot 04 holds the text produced by bool.ToString, which Convert.ToBoolean
                    // reads back.
                    _searchCriteria.ExactMatch = Convert.ToBoolean(FilterCriteria.Criteria04);
                    // Slot 05 feeds the first sort key, slot 06 the third and slot 07 the second,
                    // matching the order in which SetFilterCriteria writes them. Enum.Parse
                    // expects the member name that ToString produced there.
                    _searchCriteria.InventoryTransactionSortOptionsEnumOne = (InventoryTransactionSortOptionsEnum)Enum.Parse(typeof(InventoryTransactionSortOptionsEnum), FilterCriteria.Criteria05);
                    _searchCriteria.InventoryTransactionSortOptionsEnumThree = (InventoryTransactionSortOptionsEnum)Enum.Parse(typeof(InventoryTransactionSortOptionsEnum), FilterCriteria.Criteria06);
                    _searchCriteria.InventoryTransactionSortOptionsEnumTwo = (InventoryTransactionSortOptionsEnum)Enum.Parse(typeof(InventoryTransactionSortOptionsEnum), FilterCriteria.Criteria07);

                    if (Convert.ToInt32(FilterCriteria.Criteria08) > 0)
                    {
                        // Slots 08 and 09 are the class range ids, looked up in the cached class
                        // list.
                        _searchCriteria.ItemClassRangeFrom = CachedData.ItemClassList
                            .Where(i => i.Id == Convert.ToInt32(FilterCriteria.Criteria08))
                            .FirstOrDefault();
                    }
                    if (Convert.ToInt32(FilterCriteria.Criteria09) > 0)
                    {
                        _searchCriteria.ItemClassRangeTo = CachedData.ItemClassList
                            .Where(i => i.Id == Convert.ToInt32(FilterCriteria.Criteria09))
                            .FirstOrDefault();
                    }
                    if (Convert.ToInt32(FilterCriteria.Criteria10) > 0)
                    {
                        // Slot 10 is the transaction type id.
                        _searchCriteria.ItemInventoryTransactionType = CachedData.ItemInventoryTransactionTypeList
                            .Where(i => i.Id == Convert.ToInt32(FilterCriteria.Criteria10))
                            .FirstOrDefault();
                    }
                    // Slots 11 and 12 hold the part number range as plain text, copied without
                    // conversion.
                    _searchCriteria.ItemRangeFrom = FilterCriteria.Criteria11;
                    _searchCriteria.ItemRangeTo = FilterCriteria.Criteria12;
                    if (Convert.ToInt32(FilterCriteria.Criteria13) > 0)
                    {
                        // Slot 13 is the item type id.
                        _searchCriteria.ItemType = CachedData.ItemTypeList
                            .Where(i => i.Id == Convert.ToInt32(FilterCriteria.Criteria13))
                            .FirstOrDefault();
                    }
                    if (Convert.ToInt32(FilterCriteria.Criteria14) > 0)
                    {
                        // Locations in slots 14 and 15 are looked up in the full cached location
                        // list, not in the division-filtered list bound to the combo boxes.
                        _searchCriteria.LocationRangeFrom = CachedData.LocationList
                            .Where(l => l.Id == Convert.ToInt32(FilterCriteria.Criteria14))
                            .FirstOrDefault();
                    }
                    if (Convert.ToInt32(FilterCriteria.Criteria15) > 0)
                    {
                        _searchCriteria.LocationRangeTo = CachedData.LocationList
                            .Where(l => l.Id == Convert.ToInt32(FilterCriteria.Criteria15))
                            .FirstOrDefault();
                    }

                    if (Convert.ToInt32(FilterCriteria.Criteria16) > 0)
                    {
                        // Slot 16 is the location type id.
                        _searchCriteria.LocationType = CachedData.LocationTypeList
                            .Where(l => l.Id == Convert.ToInt32(FilterCriteria.Criteria16))
                            .FirstOrDefault();
                    }

                 

                    //set fields status in search criteria pane
                    SetFilterForm();

                }
                catch (Exception eh)
                {
                    // The exception text is passed into the localized message shown to the user.
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableToOpenReportFilterCriteriaErrorDialogMessage", eh.ToString()));
                }
            }
        }

        /// <summary>
        /// Copies _searchCriteria into the search pane controls. Most lookups set their combo box
        /// when the Id is non-zero and clear it when the Id is 0. Item type uses a positive test
        /// instead. The division combo box changes only for a positive Id, so a filter without a
        /// division keeps whatever division is showing.
        /// </summary>
        protected override void SetFilterForm()
        {
            if (_searchCriteria.Division.Id > 0)
            {
                divisionComboBox.ComboBox.SelectedItem = _searchCriteria.Division;
            }
            if (_searchCriteria.ItemInventoryTransactionType.Id != 0)
            {
                transactionTypeComboBox.ComboBox.SelectedItem = _searchCriteria.ItemInventoryTransactionType;
            }
            else
            {
                transactionTypeComboBox.ComboBox.SelectedItem = null;
            }
            if (_searchCriteria.ItemClassRangeFrom.Id != 0)
            {
                itemClassRangeFromComboBox.ComboBox.SelectedItem = _searchCriteria.ItemClassRangeFrom;
            }
            else
            {
                itemClassRangeFromComboBox.ComboBox.SelectedItem = null;
            }

            // The "from" part number control is reached through its inner TextBox, while the "to"
            // control exposes Text directly.
            searchPartNumberFromTextBox.TextBox.Text = _searchCriteria.ItemRangeFrom;
            searchPartNumberToTextBox.Text = _searchCriteria.ItemRangeTo;
            exactMatchCheckBox.IsChecked = Convert.ToBoolean(_searchCriteria.ExactMatch);
            if (_searchCriteria.ItemType.Id > 0)
            {
                itemTypeComboBox.ComboBox.SelectedItem = _searchCriteria.ItemType;
            }
            else
            {
                itemTypeComboBox.ComboBox.SelectedItem = null;
            }

            // An unset start date (DateTime.MinValue) clears both ends of the picker, even if an
            // end date was stored.
            if (_searchCriteria.DateRangeFrom != DateTime.MinValue)
            {
                dateRangePicker.StartDate = _searchCriteria.DateRangeFrom;
                dateRangePicker.EndDate = _searchCriteria.DateRangeTo;
            }
            else
            {
                dateRangePicker.StartDate = null;
                dateRangePicker.EndDate = null;
            }
           
            if (_searchCriteria.ItemClassRangeTo.Id != 0)
            {
                itemClassRangeToComboBox.ComboBox.SelectedItem = _searchCriteria.ItemClassRangeTo;
            }
            else
            {
                itemClassRangeToComboBox.ComboBox.SelectedItem = null;
            }
            if (_searchCriteria.LocationRangeFrom.Id != 0)
            {
                locationRangeFromComboBox.ComboBox.SelectedItem = _searchCriteria.LocationRangeFrom;
            }
            else
            {
                locationRangeFromComboBox.ComboBox.SelectedItem = null;
            }
            if (_searchCriteria.LocationType.Id != 0)
            {
                locationTypeComboBox.ComboBox.SelectedItem = _searchCriteria.LocationType;
            }
            else
            {
                locationTypeComboBox.ComboBox.SelectedItem = null;
            }
            if (_searchCriteria.LocationRangeTo.Id != 0)
            {
                locationRangeToComboBox.ComboBox.SelectedItem = _searchCriteria.LocationRangeTo;
            }
            else
            {
                locationRangeToComboBox.ComboBox.SelectedItem = null;
            }

            // The sort combos are selected by enum value, which matches the Key used as
            // SelectedValuePath.
            sortByComboBox1.ComboBox.SelectedValue = _searchCriteria.InventoryTransactionSortOptionsEnumOne;
            sortByComboBox2.ComboBox.SelectedValue = _searchCriteria.InventoryTransactionSortOptionsEnumTwo;
            sortByComboBox3.ComboBox.SelectedValue = _searchCriteria.InventoryTransactionSortOptionsEnumThree;

            publicCheckBox.IsChecked = _searchCriteria.PublicSearch;
            FilterName = _searchCriteria.FilterName;
        }

        /// <summary>
        /// Ignored while IsProcessing is set, so assigning the default division inside
        /// SetupControls does not reload locations. A user's choice stores the division and
        /// rebuilds both location combos.
        /// </summary>
        private void DivisionComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //block executing events
            if (IsProcessing)
                return;

            _division = divisionComboBox.ComboBox.SelectedItem as Division;
            LoadLocationSearchComboBoxes();
        }

        /// <summary>
        /// Used to initialize all navigation pane controls settings
        /// </summary>
        protected override void SetupControls()
        {
            //set IsProcessing flag
            IsProcessing = true;

            //call parents
            base.SetupControls();

            //set default values
            SetControlDefaultValues();

            //reset IsProcessing flag
            IsProcessing = false;

        }

        /// <summary>
        /// set controls default values
        /// </summary>
        protected override void SetControlDefaultValues()
        {
            //set replace current window checkbox
            replaceCurrentWindowCheckBox.IsChecked = false;

            //predefined criterial
            predefinedCriterialComboBox.SelectedItem = null;

            // The default transaction type is the first cached entry whose Code is "001", or no
            // selection when there is no such entry.
            transactionTypeComboBox.ComboBox.SelectedItem = CachedData.ItemInventoryTransactionTypeList.Where(i => i.Code == "001").FirstOrDefault();

            // Index -1 clears both ends of the class range.
            itemClassRangeFromComboBox.ComboBox.SelectedIndex = -1;
            itemClassRangeToComboBox.ComboBox.SelectedIndex = -1;

            //last first month
            dateRangePicker.StartDate = DateTime.Today.AddMonths(-1);
            // The default date range runs from one month before today through today.
            dateRangePicker.EndDate = DateTime.Today;

            exactMatchCheckBox.IsChecked = false;
            searchPartNumberFromTextBox.TextBox.Text = string.Empty;
            searchPartNumberToTextBox.Text = string.Empty;

            locationRangeFromComboBox.ComboBox.SelectedIndex = -1;
            locationRangeToComboBox.ComboBox.SelectedIndex = -1;

            // When called from SetupControls this runs with IsProcessing set, so locations are not
            // reloaded. When called from DeleteCriteria the flag is already cleared, so a changed
            // division reloads them through DivisionComboBox_SelectionChanged.
            divisionComboBox.ComboBox.SelectedItem = UserContext.CurrentDivision;

            // The default sort keys are the entries at positions 1, 2 and 0 of the shared sort
            // options list.
            sortByComboBox1.ComboBox.SelectedIndex = 1;
            sortByComboBox2.ComboBox.SelectedIndex = 2;
            sortByComboBox3.ComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Enables the search button before the base class sets the rest of the control states.
        /// </summary>
        protected override void SetControlsStatus()
        {
            //buttons
            searchButton.IsEnabled = true;

            //call parents' methods
            base.SetControlsStatus();
        }

        /// <summary>
        /// Print stays disabled until at least one result window is in the dock group.
        /// DisplayResult and DockWindow_Closing call this after they change the group.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            //buttons
            printButton.IsEnabled = mainDockWindowGroup.Items.Count > 0;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// A search needs a "from" part number. With exact match checked, that number must also
        /// name an existing item, which FindByPartNumber checks. On failure an error is shown,
        /// focus returns to the text box, and false stops the search. Text made only of spaces
        /// passes the empty check here and is trimmed later in SetCriteria.
        /// </summary>
        protected override bool ValidateSearchData()
        {
            //must input part number first
            if (searchPartNumberFromTextBox.TextBox.Text == string.Empty)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoItemDialogMessage"));
                searchPartNumberFromTextBox.Focus();
                return false;
            }

            // Only with exact match on is the item looked up; a partial number is passed through
            // unchecked.
            if (exactMatchCheckBox.IsChecked.Value)
            {
                Item i = _itemManager.FindByPartNumber(searchPartNumberFromTextBox.TextBox.Text);
                if (i == null)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoItemDialogMessage1"));
                    searchPartNumberFromTextBox.Focus();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Builds and shows the result window, which ShowDockWindow has already placed in
        /// mainDockWindowGroup. It then makes the same change in the DockWindows list. With
        /// "replace current window" off it appends the window. With it on, it replaces the selected
        /// list entry, or the last entry if none is selected, or appends to an empty list.
        /// </summary>
        protected override void DisplayResult(object resultData)
        {
            //cast data
            DataTable displayData = resultData as DataTable;

            //create
            DockWindow = ShowDockWindow(displayData);
            // Subscribing to Closing lets DockWindow_Closing remove the window from the group and
            // refresh the print button.
            DockWindow.Closing += DockWindow_Closing;

            //save
            if (!replaceCurrentWindowCheckBox.IsChecked.Value)
            {
                DockWindows.Add(DockWindow);
            }
            else
            {
                // Index -1 means no selected window was found. Example: with three windows and the
                // second selected, the index is 1, so the new window takes position 1.
                int index = -1;

                //find selected window
                for (int i = 0; i < DockWindows.Count; i++)
                {
                    if (DockWindows[i].IsSelected)
                    {
                        index = i;
                        break;
                    }
                }

                if (index != -1)
                {
                    //remove
                    DockWindows.RemoveAt(index);

                    //add new
                    DockWindows.Insert(index, DockWindow);
                }
                else
                {
                    // Example: with two windows and none selected, the entry at index 1 is
                    // replaced.
                    if (DockWindows.Count > 0)
                    {
                        index = DockWindows.Count - 1;
                        //remove
                        DockWindows.RemoveAt(index);

                        //add new
                        DockWindows.Insert(index, DockWindow);
                    }
                    else
                    {
                        DockWindows.Add(DockWindow);
                    }
                }

            }

            //set control status
            SetMainButtonsStatus();
        }

        /// <summary>
        /// Removes the closing window from the dock group and selects the window to its left.
        /// Example: closing the window at position 2 removes it and selects position 1. Closing
        /// position 0, or a window not found in the group (IndexOf gives -1), selects position 0.
        /// The closing window is also recorded in the base DockWindow property, with
        /// CloseChildWindow set.
        /// </summary>
        private void DockWindow_Closing(object sender, CancelSourceRoutedEventArgs e)
        {
            LorraniaDockWindow dockWindow = sender as LorraniaDockWindow;
            CloseChildWindow = true;
            DockWindow = dockWindow;
            int index = mainDockWindowGroup.Items.IndexOf(dockWindow);
            if (index >= 0)
            {
                mainDockWindowGroup.Items.RemoveAt(index);

                index--;
            }

            if (index < 0)
            {
                index = 0;
            }

            mainDockWindowGroup.SelectedIndex = index;

            //set control status
            SetMainButtonsStatus();
        }

        /// <summary>
        /// SetCriteria must run first. It normalizes the controls and rebuilds _searchCriteria,
        /// which FindByTransactionCondition then receives. The returned DataTable is handed back as
        /// the search result.
        /// </summary>
        protected override object SearchData()
        {
            //get seach criteria
            SetCriteria();

            //search
            DataTable dt = _itemQueryManager.FindByTransactionCondition(_searchCriteria);

            return dt;
        }

        /// <summary>
        /// Builds a fresh criteria object from the controls after CorrectSearchData has normalized
        /// them. Each optional control overwrites its ResetAll default only when something is
        /// selected, so unselected controls leave the defaults in place.
        /// </summary>
        private void SetCriteria()
        {
            //correct search data first
            CorrectSearchData();

            // A new instance for each search means a previous search or a loaded filter cannot
            // carry values into this one.
            _searchCriteria = new InventoryTransactionReportCriteria();
            //reset
            _searchCriteria.ResetAll();

            //set search criteria
            //transaction type combo box
            if (transactionTypeComboBox.ComboBox.SelectedIndex > -1)
            {
                // Without a selection the reset transaction type stays, though CorrectSearchData
                // has already tried to select the Code "001" entry.
                _searchCriteria.ItemInventoryTransactionType = transactionTypeComboBox.ComboBox.SelectedItem as ItemInventoryTransactionType;
            }

            if (itemTypeComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.ItemType = itemTypeComboBox.ComboBox.SelectedItem as ItemType;
            }

            //get date range
            if (dateRangePicker.StartDate != null)
            {
                _searchCriteria.DateRangeFrom = dateRangePicker.StartDate.Value;
            }
            if (dateRangePicker.EndDate != null)
            {
                // The end date is moved one day forward before the query, so an end day of the
                // 10th becomes the 11th. SetCriteriaForSearchSave stores the picker's own end date
                // instead.
                _searchCriteria.DateRangeTo = dateRangePicker.EndDate.Value.AddDays(1);
            }

            // The "to" part number is taken only together with a "from" one. CorrectSearchData has
            // already emptied "to" when it equals "from" or when exact match is checked.
            if (searchPartNumberFromTextBox.TextBox.Text != string.Empty)
            {
                _searchCriteria.ItemRangeFrom = searchPartNumberFromTextBox.TextBox.Text.Trim();
                _searchCriteria.ItemRangeTo = searchPartNumberToTextBox.Text.Trim();
            }

            //exact match
            _searchCriteria.ExactMatch = exactMatchCheckBox.IsChecked.Value;

            // A "to" class is set only when its position differs from the "from" one. After
            // CorrectSearchData copies "from" into an empty "to", a single chosen class leaves
            // ItemClassRangeTo at its reset value. Example: "from" at position 3 and "to" empty
            // gives both at 3, so only ItemClassRangeFrom is set.
            if (itemClassRangeFromComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.ItemClassRangeFrom = itemClassRangeFromComboBox.ComboBox.SelectedItem as ItemClass;
                if (itemClassRangeToComboBox.ComboBox.SelectedIndex > -1
                    && itemClassRangeFromComboBox.ComboBox.SelectedIndex != itemClassRangeToComboBox.ComboBox.SelectedIndex)
                {
                    _searchCriteria.ItemClassRangeTo = itemClassRangeToComboBox.ComboBox.SelectedItem as ItemClass;
                }
            }
            // Locations follow the same rule: "to" is kept only when it is a different entry from
            // "from".
            if (locationRangeFromComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.LocationRangeFrom = locationRangeFromComboBox.ComboBox.SelectedItem as Location;
                if (locationRangeToComboBox.ComboBox.SelectedIndex > -1
                    && locationRangeFromComboBox.ComboBox.SelectedIndex != locationRangeToComboBox.ComboBox.SelectedIndex)
                {
                    _searchCriteria.LocationRangeTo = locationRangeToComboBox.ComboBox.SelectedItem as Location;
                }
            }


            if (locationTypeComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.LocationType = locationTypeComboBox.ComboBox.SelectedItem as LocationType;
            }

            // The division is always selected after defaults, so the criteria normally carry one.
            if (divisionComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.Division = divisionComboBox.ComboBox.SelectedItem as Division;
            }


            // These casts need a value in every sort box. When fewer than three are selected,
            // CorrectSearchData assigns positions to all three before this runs.
            _searchCriteria.InventoryTransactionSortOptionsEnumOne = (InventoryTransactionSortOptionsEnum)sortByComboBox1.ComboBox.SelectedValue;
            _searchCriteria.InventoryTransactionSortOptionsEnumTwo = (InventoryTransactionSortOptionsEnum)sortByComboBox2.ComboBox.SelectedValue;
            _searchCriteria.InventoryTransactionSortOptionsEnumThree = (InventoryTransactionSortOptionsEnum)sortByComboBox3.ComboBox.SelectedValue;
        }

        /// <summary>
        /// Creates a grid over the result table's DefaultView with a fixed set of columns, then
        /// wraps it in a grid, a content control and a closable dock window. It appends the window
        /// to mainDockWindowGroup, or replaces the selected window when "replace current window" is
        /// checked and the group is not empty. It then makes the group and its parent split panel
        /// visible, selects the new window and focuses its content.
        /// </summary>
        private LorraniaDockWindow ShowDockWindow(DataTable displayData)
        {
            LorraniaDataGrid dataGrid = new LorraniaDataGrid();

            //register events
            dataGrid.ColumnDisplayIndexChanged += DataGrid_ColumnDisplayIndexChanged;

            //init
            dataGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            dataGrid.VerticalAlignment = VerticalAlignment.Stretch;

            dataGrid.Margin = new Thickness(10, 10, 10, 10);

            // Binding to DefaultView keeps the DataTable reachable through dataGrid.ItemsSource,
            // which GetCurrentDataTable uses for printing.
            dataGrid.ItemsSource = displayData.DefaultView;

            //clean UI
            dataGrid.Columns.Clear();

            // counter is the insertion position, so the columns appear in the order they are added
            // here. Each Binding path names a column of the DataTable returned by
            // FindByTransactionCondition.
            int counter = 0;

            //set columns
            LorraniaDataGridTextColumn itemDataGridTextColumn = new LorraniaDataGridTextColumn();
            itemDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            itemDataGridTextColumn.Binding = new System.Windows.Data.Binding("ItemInventoryTransaction_PartNumber");
            itemDataGridTextColumn.ColumnMode = ColumnMode.Auto;
            itemDataGridTextColumn.Width = DataGridLength.Auto;
            dataGrid.Columns.Insert(counter, itemDataGridTextColumn);
            counter++;

            //set columns
            LorraniaDataGridTextColumn itemDataGridTextColumn2 = new LorraniaDataGridTextColumn();
            itemDataGridTextColumn2.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Location"));
            itemDataGridTextColumn2.Binding = new System.Windows.Data.Binding("ItemInventoryTransaction_Location");
            itemDataGridTextColumn2.ColumnMode = ColumnMode.Auto;
            itemDataGridTextColumn2.Width = DataGridLength.Auto;
            dataGrid.Columns.Insert(counter, itemDataGridTextColumn2);
            counter++;

            //set columns
            LorraniaDataGridTextColumn itemDataGridTextColumn4 = new LorraniaDataGridTextColumn();
            itemDataGridTextColumn4.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ItemDescription"));
            itemDataGridTextColumn4.Binding = new System.Windows.Data.Binding("Item_Description");
            itemDataGridTextColumn4.ColumnMode = ColumnMode.Auto;
            itemDataGridTextColumn4.Width = DataGridLength.Auto;
            dataGrid.Columns.Insert(counter, itemDataGridTextColumn4);
            counter++;

            //set columns
            LorraniaDataGridTextColumn itemDataGridTextColumn3 = new LorraniaDataGridTextColumn();
            itemDataGridTextColumn3.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ItemType"));
            itemDataGridTextColumn3.Binding = new System.Windows.Data.Binding("ItemType_Description");
            itemDataGridTextColumn3.ColumnMode = ColumnMode.Auto;
            itemDataGridTextColumn3.Width = DataGridLength.Auto;
            dataGrid.Columns.Insert(counter, itemDataGridTextColumn3);
            counter++;

            //set columns
            LorraniaDataGridTextColumn itemBusinessPartnerDataGridTextColumn = new LorraniaDataGridTextColumn();
            // The date and type headers come from the report's own language section rather than
            // "Common".
            itemBusinessPartnerDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("InventoryTransactionReport", "TransationDateColumnHeader"));
            itemBusinessPartnerDataGridTextColumn.Binding = new System.Windows.Data.Binding("ItemInventoryTransaction_TransactionDate");
            itemBusinessPartnerDataGridTextColumn.ColumnMode = ColumnMode.Auto;
            itemBusinessPartnerDataGridTextColumn.Width = DataGridLength.Auto;
            dataGrid.Columns.Insert(counter, itemBusinessPartnerDataGridTextColumn);
            counter++;

            LorraniaDataGridTextColumn itemBusinessPartnerDataGridTextColumn2 = new LorraniaDataGridTextColumn();
            itemBusinessPartnerDataGridTextColumn2.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("InventoryTransactionReport", "TransationTypeColumnHeader"));
            itemBusinessPartnerDataGridTextColumn2.Binding = new System.Windows.Data.Binding("ItemInventoryTransactionType_Name");
            itemBusinessPartnerDataGridTextColumn2.ColumnMode = ColumnMode.Auto;
            itemBusinessPartnerDataGridTextColumn2.Width = DataGridLength.Auto;
            dataGrid.Columns.Insert(counter, itemBusinessPartnerDataGridTextColumn2);
            counter++;

            // Quantity and the cost figures use decimal columns; the other fields use text
            // columns.
            LorraniaDataGridDecimalColumn itemDecimalColumn = new LorraniaDataGridDecimalColumn();
            itemDecimalColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
            itemDecimalColumn.Binding = new System.Windows.Data.Binding("ItemInventoryTransaction_Quantity");
            itemDecimalColumn.ColumnMode = ColumnMode.Auto;
            itemDecimalColumn.Width = DataGridLength.Auto;
            dataGrid.Columns.Insert(counter, itemDecimalColumn);
            counter++;

            //set columns
            LorraniaDataGridDecimalColumn itemDecimalColumn7 = new LorraniaDataGridDecimalColumn();
            itemDecimalColumn7.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityOnHand"));
            itemDecimalColumn7.Binding = new System.Windows.Data.Binding("ItemInventoryTransaction_QuantityOnHand");
            itemDecimalColumn7.ColumnMode = ColumnMode.Auto;
            itemDecimalColumn7.Width = DataGridLength.Auto;
            dataGrid.Columns.Insert(counter, itemDecimalColumn7);
            counter++;

            //cost
            LorraniaDataGridDecimalColumn itemDecimalColumn2 = new LorraniaDataGridDecimalColumn();
            itemDecimalColumn2.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Cost"));
            itemDecimalColumn2.Binding = new System.Windows.Data.Binding("ItemInventoryTransaction_Cost");
            itemDecimalColumn2.ColumnMode = ColumnMode.Auto;
            itemDecimalColumn2.Width = DataGridLength.Auto;
            dataGrid.Columns.Insert(counter, itemDecimalColumn2);
            counter++;

            LorraniaDataGridDecimalColumn itemDecimalColumn3 = new LorraniaDataGridDecimalColumn();
            itemDecimalColumn3.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AverageCost"));
            itemDecimalColumn3.Binding = new System.Windows.Data.Binding("ItemInventoryTransaction_AverageCost");
            itemDecimalColumn3.ColumnMode = ColumnMode.Auto;
            itemDecimalColumn3.Width = DataGridLength.Auto;
            dataGrid.Columns.Insert(counter, itemDecimalColumn3);
            counter++;

            LorraniaDataGridDecimalColumn itemDecimalColumn4 = new LorraniaDataGridDecimalColumn();
            itemDecimalColumn4.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StandardCost"));
            itemDecimalColumn4.Binding = new System.Windows.Data.Binding("ItemInventoryTransaction_StandardCost");
            itemDecimalColumn4.ColumnMode = ColumnMode.Auto;
            itemDecimalColumn4.Width = DataGridLength.Auto;
            dataGrid.Columns.Insert(counter, itemDecimalColumn4);
            counter++;

            LorraniaDataGridDecimalColumn itemDecimalColumn5 = new LorraniaDataGridDecimalColumn();
            itemDecimalColumn5.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LastCost"));
            itemDecimalColumn5.Binding = new System.Windows.Data.Binding("ItemInventoryTransaction_LastCost");
            itemDecimalColumn5.ColumnMode = ColumnMode.Auto;
            itemDecimalColumn5.Width = DataGridLength.Auto;
            dataGrid.Columns.Insert(counter, itemDecimalColumn5);
            counter++;

            //comment
            LorraniaDataGridTextColumn itemBusinessPartnerDataGridTextColumn3 = new LorraniaDataGridTextColumn();
            itemBusinessPartnerDataGridTextColumn3.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Comment"));
            itemBusinessPartnerDataGridTextColumn3.Binding = new System.Windows.Data.Binding("ItemInventoryTransaction_Comment");
            // The comment column uses LongString mode, while every other column uses Auto.
            itemBusinessPartnerDataGridTextColumn3.ColumnMode = ColumnMode.LongString;
            itemBusinessPartnerDataGridTextColumn3.Width = DataGridLength.Auto;
            dataGrid.Columns.Insert(counter, itemBusinessPartnerDataGridTextColumn3);
            counter++;
            
            //init data grid settings
            dataGrid.Name = "InventoryTransactionReport";
            // The grid's Name is set just before LoadUserPreferences.
            // DataGrid_ColumnDisplayIndexChanged later calls SaveUserPreferences on this same grid
            // when a column is moved.
            dataGrid.LoadUserPreferences();

            //display
            LorraniaGrid dataGridMainGrid = new LorraniaGrid();
            dataGridMainGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            dataGridMainGrid.VerticalAlignment = VerticalAlignment.Stretch;

            dataGridMainGrid.Children.Add(dataGrid);
            Grid.SetColumn(dataGrid, 0);
            Grid.SetRow(dataGrid, 0);

            LorraniaContentControl contenControl = new LorraniaContentControl();
            contenControl.Content = dataGridMainGrid;

            LorraniaDockWindow dockWindow = new LorraniaDockWindow();
            dockWindow.CloseButtonVisibility = Visibility.Visible;
            dockWindow.Header = LorraniaGUILanguage.GetGUIText("Common", "Result");
            dockWindow.Content = contenControl;

            // With replacement on, the window at SelectedIndex is removed and the new one is
            // inserted at the same position. The Count check keeps an empty group on the append
            // path. DisplayResult applies the matching change to DockWindows.
            if (!replaceCurrentWindowCheckBox.IsChecked.Value || mainDockWindowGroup.Items.Count == 0)
            {
                mainDockWindowGroup.Items.Add(dockWindow);
            }
            else
            {
                //find the selected one
                int index = mainDockWindowGroup.SelectedIndex;

                //remove orginal window
                mainDockWindowGroup.Items.RemoveAt(index);

                //add a new results window
                mainDockWindowGroup.Items.Insert(index, dockWindow);
            }

            // The group can be collapsed at first; the first result makes it visible.
            if (mainDockWindowGroup.Visibility == Visibility.Collapsed)
            {
                mainDockWindowGroup.Visibility = Visibility.Visible;
            }

            // The parent is changed only when it is a LorraniaSplitPanel.
            LorraniaSplitPanel splitPanel = mainDockWindowGroup.Parent as LorraniaSplitPanel;
            if (splitPanel != null)
            {
                if (splitPanel.Visibility == Visibility.Collapsed)
                {
                    splitPanel.Visibility = Visibility.Visible;
                }
            }

            // Selecting the new window makes it the target of the next replace.
            dockWindow.IsSelected = true;
            dockWindow.FocusContent();

            return dockWindow;
        }

        /// <summary>
        /// Saves the grid's preferences each time a column is moved.
        /// </summary>
        private void DataGrid_ColumnDisplayIndexChanged(object sender, DataGridColumnEventArgs e)
        {
            LorraniaDataGrid dataGrid = sender as LorraniaDataGrid;
            dataGrid.SaveUserPreferences();
        }

        /// <summary>
        /// Only the report type code "005001" (ReportGroupCode plus "001") maps to the design
        /// report. Any other code, or a missing division or report, returns null.
        /// </summary>
        protected override LorraniaReport CreateReport(ReportDivision reportDivision)
        {
            LorraniaReport report = null;
            if (reportDivision != null)
            {
                if (reportDivision.Report != null)
                {
                    switch (reportDivision.Report.ReportType.Code)
                    {
                        //inventory transaction search
                        case "005001":
                            report = new Lorrania.Inventory.Report.Design.InventoryTransactionReport();
                            break;
                    }
                }
            }
            return report;
        }

        /// <summary>
        /// Printing uses whatever table the selected result grid shows.
        /// </summary>
        protected override object LoadReportData(ReportDivision reportDivision)
        {
            return GetCurrentDataTable(reportDivision);
        }

        /// <summary>
        /// Returns null when no result grid is selected. DataView.Table is the table behind the
        /// grid, not a copy, so renaming it also renames the table the grid is showing.
        /// </summary>
        private DataTable GetCurrentDataTable(ReportDivision reportDivision)
        {
            //get current selected ids
            LorraniaDataGrid dataGrid = GetSelectedLorraniaDataGrid();

            if (dataGrid == null)
                return null;

            DataView dataView = dataGrid.ItemsSource as DataView;

            DataTable dt = dataView.Table;
            dt.TableName = "ReportDataTable";

            return dt;
        }

        protected override void SetReportParameters(LorraniaReport report)
        {
            //no parameters set
        }

        /// <summary>
        /// While the search pane is collapsed, a width change that differs from the stored size,
        /// such as the user dragging the dock, stores the new dock size and expands the pane again.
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
        /// Remembers the expanded dock width, then shrinks the dock to the pane's collapsed width
        /// plus 8. Example: a collapsed width of 30 gives a dock size of 38.
        /// </summary>
        private void SearchCriteriaNavigationPane_Collapsed(object sender, RoutedEventArgs e)
        {
            _oldDockSize = DockSite.GetDockSize(navigationPane);
            DockSite.SetDockSize(navigationPane, searchCriteriaNavigationPane.CollapsedWidth + 8);
        }

        private void SearchCriteriaNavigationPane_Expanded(object sender, RoutedEventArgs e)
        {
            // Restores the remembered width plus the same 8.
            DockSite.SetDockSize(navigationPane, _oldDockSize + 8);
        }

        /// <summary>
        /// All seven expanders take the same state.
        /// </summary>
        protected override void SetExpansion(bool p)
        {
            //expand/collapse
            dateExpander.IsExpanded = p;
            divisionExpander.IsExpanded = p;
            itemClassExpander.IsExpanded = p;
            itemExpander.IsExpanded = p;
            locationExpander.IsExpanded = p;
            sortByExpander.IsExpanded = p;
            transactionFiltersExpander.IsExpanded = p;
        }

        /// <summary>
        /// Saves the current controls into the selected filter. When there is no filter or it is
        /// new, it first asks for a name, and a null name cancels. After a successful save, the
        /// filter is read back by Id, put into _reportFilterCriteria at its old position (or
        /// appended when new), and selected in the combo box.
        /// </summary>
        protected override void Save()
        {
            //prompt user if the filter hasn't have a name yet
            if (FilterCriteria == null || FilterCriteria.IsNew)
            {
                string name = UIManager.UIManager.ShowNameDialog();
                if (name == null)
                {
                    return;
                }

                FilterCriteria = new ReportFilterCriteria();
                FilterCriteria.ReportFilterName = name;
            }

            // Order matters. SetCriteriaForSearchSave fills _searchCriteria from the controls, and
            // SetFilterCriteria then serializes that object into the filter's slots.
            SetCriteriaForSearchSave();
            FilterCriteria = SetFilterCriteria();

            //find index
            int index = -1;
            if (!FilterCriteria.IsNew)
            {
                FilterCriteria.IsChanged = true;
                // The position is found before saving, while FilterCriteria is still the same
                // instance that the list holds.
                index = _reportFilterCriteria.IndexOf(FilterCriteria);
            }

            // A failed save has already shown its error, and the list and selection are left
            // untouched.
            if (!SaveReportFilterCriteriaData())
            {
                return;
            }

            // The saved filter is read back by Id, so the list holds the stored version instead of
            // the edited object.
            FilterCriteria = _reportFilterCriterialManager.FindById(FilterCriteria.Id);

            // Replacing at the same index keeps the filter's place in the combo box list.
            if (index > -1)
            {
                _reportFilterCriteria.RemoveAt(index);
                _reportFilterCriteria.Insert(index, FilterCriteria);
            }
            else
            {
                _reportFilterCriteria.Add(FilterCriteria);
            }

            //set selection
            predefinedCriterialComboBox.SelectedItem = FilterCriteria;
        }

        /// <summary>
        /// Always creates a new filter from the controls under the entered name, leaving any
        /// previously selected filter object unchanged. A null name cancels. The saved copy is read
        /// back by Id, appended and selected.
        /// </summary>
        protected override void SaveAs()
        {
            string name = UIManager.UIManager.ShowNameDialog();
            if (name == null)
            {
                return;
            }

            FilterCriteria = new ReportFilterCriteria();
            FilterCriteria.ReportFilterName = name;

            SetCriteriaForSearchSave();
            FilterCriteria = SetFilterCriteria();

            if (!SaveReportFilterCriteriaData())
            {
                return;
            }

            FilterCriteria = _reportFilterCriterialManager.FindById(FilterCriteria.Id);
            _reportFilterCriteria.Add(FilterCriteria);

            //set selection
            predefinedCriterialComboBox.SelectedItem = FilterCriteria;
        }

        /// <summary>
        /// Returns true without saving when there is no filter or no manager. An exception is shown
        /// and returns false. IsProcessing is raised only around the save call and is cleared on
        /// both paths.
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
                catch (Exception e)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveReportFilterCriteriaErrorDialogMessage", e.ToString()));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }

        /// <summary>
        /// Unlike SetCriteria, this resets the existing _searchCriteria in place and copies the
        /// controls with fewer conditions. The transaction type is copied even when none is
        /// selected. The end date is stored as picked, and only when there is a start date. Range
        /// "to" values are copied even when they equal the "from" ones.
        /// </summary>
        protected void SetCriteriaForSearchSave()
        {
            //correct search data first
            CorrectSearchData();

            //reset
            _searchCriteria.ResetAll();

            //set data
            _searchCriteria.PublicSearch = publicCheckBox.IsChecked.Value;

            //on hand
            _searchCriteria.ItemInventoryTransactionType = transactionTypeComboBox.ComboBox.SelectedItem as ItemInventoryTransactionType;

            // The "to" part number is stored only together with a "from" one, as in SetCriteria.
            if (searchPartNumberFromTextBox.TextBox.Text != string.Empty)
            {
                _searchCriteria.ItemRangeFrom = searchPartNumberFromTextBox.TextBox.Text.Trim();
                _searchCriteria.ItemRangeTo = searchPartNumberToTextBox.Text.Trim();
            }

            _searchCriteria.ExactMatch = exactMatchCheckBox.IsChecked.Value;

            if (itemTypeComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.ItemType = itemTypeComboBox.ComboBox.SelectedItem as ItemType;
            }

            //get date range
            if (dateRangePicker.StartDate != null)
            {
                _searchCriteria.DateRangeFrom = dateRangePicker.StartDate.Value;
                if (dateRangePicker.EndDate != null)
                {
                    _searchCriteria.DateRangeTo = dateRangePicker.EndDate.Value;
                }
            }

            if (itemClassRangeFromComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.ItemClassRangeFrom = itemClassRangeFromComboBox.ComboBox.SelectedItem as ItemClass;
                // "to" may be the same entry as "from", because CorrectSearchData has already
                // filled an empty "to" from "from".
                _searchCriteria.ItemClassRangeTo = itemClassRangeToComboBox.ComboBox.SelectedItem as ItemClass;
            }
            if (locationRangeFromComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.LocationRangeFrom = locationRangeFromComboBox.ComboBox.SelectedItem as Location;
                _searchCriteria.LocationRangeTo = locationRangeToComboBox.ComboBox.SelectedItem as Location;
            }

            if (locationTypeComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.LocationType = locationTypeComboBox.ComboBox.SelectedItem as LocationType;
            }

            if (divisionComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.Division = divisionComboBox.ComboBox.SelectedItem as Division;
            }


            // As in SetCriteria, these casts rely on CorrectSearchData having given every sort box
            // a position.
            _searchCriteria.InventoryTransactionSortOptionsEnumOne = (InventoryTransactionSortOptionsEnum)sortByComboBox1.ComboBox.SelectedValue;
            _searchCriteria.InventoryTransactionSortOptionsEnumTwo = (InventoryTransactionSortOptionsEnum)sortByComboBox2.ComboBox.SelectedValue;
            _searchCriteria.InventoryTransactionSortOptionsEnumThree = (InventoryTransactionSortOptionsEnum)sortByComboBox3.ComboBox.SelectedValue;
        }

        /// <summary>
        /// Normalizes the controls in place before a search or save, so the user sees the corrected
        /// values. For the range combos, an empty "to" takes the "from" position, and a "to" placed
        /// before "from" is swapped with it. The "to" part number is cleared when "from" is empty,
        /// when the two are equal, or when exact match is on. A missing transaction type gets the
        /// Code "001" entry. When some sort boxes are empty, the sort keys are compacted and
        /// padded; then repeated keys are set to None.
        /// </summary>
        protected override void CorrectSearchData()
        {
            //has to fill in the ItemFromClassComboBox then ItemToClassComboBox
            if (itemClassRangeToComboBox.ComboBox.SelectedIndex == -1)
            {
                // Example: "from" at position 4 and "to" empty makes "to" 4. When "from" is also
                // empty, both stay at -1.
                itemClassRangeToComboBox.ComboBox.SelectedIndex = itemClassRangeFromComboBox.ComboBox.SelectedIndex;
            }

            //if the ItemFromClassComboBox is set after the ItemToClass then switch them
            if (itemClassRangeToComboBox.ComboBox.SelectedIndex < itemClassRangeFromComboBox.ComboBox.SelectedIndex)
            {
                // Positions follow the name sort, so this puts the range in name order. Example:
                // "from" 5 and "to" 2 become "from" 2 and "to" 5. When "from" is empty and "to" is
                // set ("from" -1, "to" 3), no swap happens.
                int tempSelectedIndex = itemClassRangeToComboBox.ComboBox.SelectedIndex;

                itemClassRangeToComboBox.ComboBox.SelectedIndex = itemClassRangeFromComboBox.ComboBox.SelectedIndex;
                itemClassRangeFromComboBox.ComboBox.SelectedIndex = tempSelectedIndex;
            }


            //has to fill in the LocationFromClassComboBox then LocationToClassComboBox
            if (locationRangeToComboBox.ComboBox.SelectedIndex == -1)
            {
                // The same rule applies to locations, ordered by FullLocation.
                locationRangeToComboBox.ComboBox.SelectedIndex = locationRangeFromComboBox.ComboBox.SelectedIndex;
            }

            //if the LocationFromClassComboBox is set after the LocationToClass then switch them
            if (locationRangeToComboBox.ComboBox.SelectedIndex < locationRangeFromComboBox.ComboBox.SelectedIndex)
            {
                int tempSelectedIndex = locationRangeToComboBox.ComboBox.SelectedIndex;

                locationRangeToComboBox.ComboBox.SelectedIndex = locationRangeFromComboBox.ComboBox.SelectedIndex;
                locationRangeFromComboBox.ComboBox.SelectedIndex = tempSelectedIndex;
            }

            //clear the TO part number if FROM part number is empty, equal to it or exact match is checked
            if (searchPartNumberFromTextBox.TextBox.Text == string.Empty
                || searchPartNumberFromTextBox.TextBox.Text == searchPartNumberToTextBox.Text
                || exactMatchCheckBox.IsChecked == true)
            {
                // Clearing "to" here means the search and save paths see a part number range only
                // when "from" and "to" differ.
                searchPartNumberToTextBox.Text = string.Empty;
            }

            if (transactionTypeComboBox.ComboBox.SelectedItem == null)
            {
                // The same Code "001" default that SetControlDefaultValues uses.
                transactionTypeComboBox.ComboBox.SelectedItem = CachedData.ItemInventoryTransactionTypeList.Where(i => i.Code == "001").FirstOrDefault();
            }

            //sorting correction
            List<int> sortingIndexList = new List<int>();

            // Collects the selected positions in box order, skipping empty boxes.
            if (sortByComboBox1.ComboBox.SelectedIndex > -1)
            {
                sortingIndexList.Add(sortByComboBox1.ComboBox.SelectedIndex);
            }

            if (sortByComboBox2.ComboBox.SelectedIndex > -1)
            {
                sortingIndexList.Add(sortByComboBox2.ComboBox.SelectedIndex);
            }

            if (sortByComboBox3.ComboBox.SelectedIndex > -1)
            {
                sortingIndexList.Add(sortByComboBox3.ComboBox.SelectedIndex);
            }

            // With fewer than three selections, the list is padded with 0 up to three entries and
            // written back to boxes 1 to 3 in order, so the selections shift left. Example: boxes
            // 1 and 3 set at positions 1 and 2 give the list [1, 2, 0], so box 2 gets 2 and box 3
            // gets 0. With all three set, the boxes are left as they are.
            if (sortingIndexList.Count < 3)
            {
                //find left item
                for (int i = 0; i < 3; i++)
                {
                    // Adds 0 until the list holds exactly three entries.
                    sortingIndexList.Add(0);
                    if (sortingIndexList.Count == 3)
                        break;
                }

                //add back
                for (int i = 0; i < sortingIndexList.Count; i++)
                {
                    // Each list entry goes to the box with the same order: entry 0 to box 1, entry
                    // 1 to box 2, entry 2 to box 3.
                    switch (i)
                    {
                        case 0:
                            sortByComboBox1.ComboBox.SelectedIndex = sortingIndexList[i];
                            break;
                        case 1:
                            sortByComboBox2.ComboBox.SelectedIndex = sortingIndexList[i];
                            break;
                        case 2:
                            sortByComboBox3.ComboBox.SelectedIndex = sortingIndexList[i];
                            break;
                    }
                }
            }

            // A second key equal to the first is set to None. Example: positions 1, 1, 2 set box 2
            // to None, and box 3 is then compared with box 2's new position.
            if (sortByComboBox2.ComboBox.SelectedIndex == sortByComboBox1.ComboBox.SelectedIndex)
            {
                sortByComboBox2.ComboBox.SelectedValue = InventoryTransactionSortOptionsEnum.None;
            }

            // A third key that repeats either earlier key is also set to None.
            if (sortByComboBox3.ComboBox.SelectedIndex == sortByComboBox1.ComboBox.SelectedIndex
                || sortByComboBox3.ComboBox.SelectedIndex == sortByComboBox2.ComboBox.SelectedIndex)
            {
                sortByComboBox3.ComboBox.SelectedValue = InventoryTransactionSortOptionsEnum.None;
            }
        }
        /// <summary>
        /// Writes the filter header and slots from _searchCriteria, so callers fill _searchCriteria
        /// first through SetCriteriaForSearchSave. Layout: 01 and 02 dates, 03 division Id, 04
        /// exact match, 05, 07 and 06 the first, second and third sort keys, 08 and 09 class Ids,
        /// 10 transaction type Id, 11 and 12 part numbers, 13 item type Id, 14 and 15 location Ids,
        /// 16 location type Id; 17 to 60 are emptied. PredefinedCriterialComboBox_SelectionChanged
        /// reads the same layout.
        /// </summary>
        protected override ReportFilterCriteria SetFilterCriteria()
        {
            if (FilterCriteria == null)
            {
                FilterCriteria = new ReportFilterCriteria();
            }

            //saved data to file setting
            FilterCriteria.DivisionFK = UserContext.CurrentDivision.DivisionPK;
            // ReportGroupCode "005" plus "001" gives "005001", the code that CreateReport matches.
            FilterCriteria.ReportType = _reportTypeManager.FindByCode(ReportGroupCode + "001");
            FilterCriteria.UserFK = UserContext.CurrentUser.UserPK;
            FilterCriteria.PublicFlag = publicCheckBox.IsChecked.Value;

            // DateTime.ToString uses the current culture, the same culture Convert.ToDateTime uses
            // when the filter is loaded.
            FilterCriteria.Criteria01 = _searchCriteria.DateRangeFrom.ToString();
            FilterCriteria.Criteria02 = _searchCriteria.DateRangeTo.ToString();
            // Reads .Id on each referenced criteria object, so each one must be non-null when this
            // runs.
            FilterCriteria.Criteria03 = _searchCriteria.Division.Id.ToString();
            FilterCriteria.Criteria04 = _searchCriteria.ExactMatch.ToString();
            FilterCriteria.Criteria05 = _searchCriteria.InventoryTransactionSortOptionsEnumOne.ToString();
            FilterCriteria.Criteria06 = _searchCriteria.InventoryTransactionSortOptionsEnumThree.ToString();
            FilterCriteria.Criteria07 = _searchCriteria.InventoryTransactionSortOptionsEnumTwo.ToString();
            FilterCriteria.Criteria08 = _searchCriteria.ItemClassRangeFrom.Id.ToString();
            FilterCriteria.Criteria09 = _searchCriteria.ItemClassRangeTo.Id.ToString();
            FilterCriteria.Criteria10 = _searchCriteria.ItemInventoryTransactionType.Id.ToString() ;
            FilterCriteria.Criteria11 = _searchCriteria.ItemRangeFrom;
            FilterCriteria.Criteria12 =_searchCriteria.ItemRangeTo;
            FilterCriteria.Criteria13 = _searchCriteria.ItemType.Id.ToString();
            FilterCriteria.Criteria14 = _searchCriteria.LocationRangeFrom.Id.ToString();
            FilterCriteria.Criteria15 = _searchCriteria.LocationRangeTo.Id.ToString();
            FilterCriteria.Criteria16 = _searchCriteria.LocationType.Id.ToString();
            // The unused slots are written as empty strings, so an existing filter that is
            // overwritten keeps nothing in them.
            FilterCriteria.Criteria17 = string.Empty;
            FilterCriteria.Criteria18 = string.Empty;
            FilterCriteria.Criteria19 = string.Empty;
            FilterCriteria.Criteria20 = string.Empty;
            FilterCriteria.Criteria21 = string.Empty;
            FilterCriteria.Criteria22 = string.Empty;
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
            FilterCriteria.Criteria56 = string.Empty;
            FilterCriteria.Criteria57 = string.Empty;
            FilterCriteria.Criteria58 = string.Empty;
            FilterCriteria.Criteria59 = string.Empty;
            FilterCriteria.Criteria60 = string.Empty;

            return FilterCriteria;
        }

        /// <summary>
        /// Asks for confirmation, deletes the selected filter, removes it from the combo box list,
        /// clears the selection with IsProcessing raised, forgets FilterCriteria and restores the
        /// default control values. Nothing happens without a filter, when the user declines, or
        /// when the delete fails.
        /// </summary>
        protected override void DeleteCriteria()
        {
            if (FilterCriteria != null)
            {
                if (ConfirmDeleteCriteria())
                {
                    if (!DeleteReportFilterCriteriaData())
                    {
                        return;
                    }

                    _reportFilterCriteria.Remove(FilterCriteria);

                    IsProcessing = true;

                    //set selection
                    predefinedCriterialComboBox.SelectedItem = null;
                    // With FilterCriteria cleared, the next Save asks for a name.
                    FilterCriteria = null;

                    IsProcessing = false;

                    //set default values
                    SetControlDefaultValues();
                }
            }
        }

        /// <summary>
        /// Guarded by the filter list and the manager rather than by FilterCriteria. Returns true
        /// without deleting when either is null, and false after showing the error when Delete
        /// throws.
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
                catch (Exception e)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteReportFilterCriteriaErrorDialogMessage", e.ToString()));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }

        /// <summary>
        /// Opens the item advanced search dialog, seeded with the last "from" search settings and
        /// the typed part number, and scoped to the selected division when there is one. A chosen
        /// item writes its part number into the box and keeps the settings for next time; a null
        /// item clears the box. Ignored while IsProcessing is set.
        /// </summary>
        private void SearchItemFromButton_Click(object sender, RoutedEventArgs e)
        {
            // block executing events while loading data
            if (IsProcessing) return;

            Division seachDivision = divisionComboBox.ComboBox.SelectedItem as Division;
            int searchType = this.ItemFromSearchType;
            int searchBy = this.ItemFromSearchBy;
            int searchAt = this.ItemFromSearchAt;
            string partNumber = searchPartNumberFromTextBox.TextBox.Text.Trim();
            Item selItem = null;

            if (seachDivision != null)
            {
                UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt, ref partNumber, ref selItem, seachDivision.Id);
            }
            else
            {
                UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt, ref partNumber, ref selItem);
            }

            if (selItem != null)
            {
                this.ItemFromSearchType = searchType;
                this.ItemFromSearchBy = searchBy;
                this.ItemFromSearchAt = searchAt;

                searchPartNumberFromTextBox.TextBox.Text = selItem.PartNumber;
            }
            else
            {
                searchPartNumberFromTextBox.TextBox.Text = string.Empty;
            }
        }

        /// <summary>
        /// In WPF Key.Enter and Key.Return are the same value. Enter opens the same search dialog;
        /// the handler uses neither its sender nor its arguments, so nulls are passed.
        /// </summary>
        private void SearchPartNumberFromTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter || e.Key == Key.Return)
            {
                SearchItemFromButton_Click(null, null);
            }
        }

        /// <summary>
        /// Same flow as the "from" button for the "to" part number, with its own saved search
        /// settings. It reads and writes the "to" control's Text directly.
        /// </summary>
        private void SearchItemToButton_Click(object sender, RoutedEventArgs e)
        {
            // block executing events while loading data
            if (IsProcessing) return;

            Division seachDivision = divisionComboBox.ComboBox.SelectedItem as Division;
            int searchType = this.ItemToSearchType;
            int searchBy = this.ItemToSearchBy;
            int searchAt = this.ItemToSearchAt;
            string partNumber = searchPartNumberToTextBox.Text.Trim();
            Item selItem = null;

            if (seachDivision != null)
            {
                UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt, ref partNumber, ref selItem, seachDivision.Id);
            }
            else
            {
                UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt, ref partNumber, ref selItem);
            }

            if (selItem != null)
            {
                this.ItemToSearchType = searchType;
                this.ItemToSearchBy = searchBy;
                this.ItemToSearchAt = searchAt;

                searchPartNumberToTextBox.Text = selItem.PartNumber;
            }
            else
            {
                searchPartNumberToTextBox.Text = string.Empty;
            }
        }
        #endregion
    }
}
