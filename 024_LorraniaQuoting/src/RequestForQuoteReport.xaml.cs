/*
 * Drives a WPF query window for requests for quote. It fills the criteria controls from cached
 * lists or per-division lookups, turns the controls into a RequestForQuoteSearchCriteria, runs the
 * search through the request-for-quote manager and shows each result as a data grid in its own
 * dock window, which the report methods then print from. Named filters are saved, reloaded and
 * deleted by packing the same criteria into the numbered Date and Criteria slots of a
 * ReportFilterCriteria and unpacking them again. The shared _searchCriteria object is rebuilt from
 * the controls before every search or save, and the IsProcessing flag is raised around
 * programmatic control changes so that the handlers here that check it, such as the division
 * change, do not reload lists mid-update.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using DevComponents.WpfDock;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Persistence.QueryParameters;
using Lorrania.Quoting.Report.Design;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Quoting
{
    /// <summary>
    /// Interaction logic for RequestForQuoteReport.xaml
    /// </summary>
    public partial class RequestForQuoteReport : LorraniaQueryWindowUserControl
    {
        #region Variable declaration
        /// <summary>
        /// Used only by ValidateSearchData, to confirm that an exact-match part number names an
        /// existing item.
        /// </summary>
        IItemManager _itemManager;
        /// <summary>
        /// Used by SetFilterCriteria to look up the report type that each saved filter is stamped
        /// with.
        /// </summary>
        IReportTypeManager _reportTypeManager;
        /// <summary>
        /// Finds, saves, re-reads and deletes saved filters. When it is null, the predefined list
        /// stays empty and the save and delete helpers skip the store call but still report
        /// success.
        /// </summary>
        IReportFilterCriteriaManager _reportFilterCriterialManager;
        IRequestForQuoteManager _requestForQuoteManager;
        /// <summary>
        /// Backing collection of the predefined-criteria combo. Save, SaveAs and DeleteCriteria
        /// edit it in place, so the combo follows without a reload. It is assigned only when the
        /// saved-filter query returns a list.
        /// </summary>
        ObservableCollection<ReportFilterCriteria> _reportFilterCriteria;
        /// <summary>
        /// Shared criteria object. SetCriteria rebuilds it for a search, SetCriteriaForSearchSave
        /// rebuilds it for a save, and the predefined-criteria handler rebuilds it from a stored
        /// filter. SetFilterCriteria and SetFilterForm both read from it.
        /// </summary>
        RequestForQuoteSearchCriteria _searchCriteria;
        /// <summary>
        /// Division whose data fills the catalog, customer, estimator and location lists. It starts
        /// as the user's current division and then follows the division combo. Null means no
        /// division is selected, and the Load methods then use the full cached lists.
        /// </summary>
        Division _division;
        /// <summary>
        /// Width of the navigation dock saved before the criteria pane collapses, so that the
        /// Expanded handler can put it back.
        /// </summary>
        double _oldDockSize;

        #endregion
        #region Constructors

        public RequestForQuoteReport()
        {
            // Builds the XAML controls only. Managers and criteria are not created until
            // Initialize runs.
            InitializeComponent();
        }

        #endregion
        #region Initialize

        /// <summary>
        /// Gets every manager from the factory and creates empty filter and search criteria
        /// objects. All of this is done before base.Initialize, so anything the base triggers from
        /// there finds these fields already set.
        /// </summary>
        public override void Initialize()
        {
            _reportFilterCriterialManager = ManagerFactory.GetInstance().GetManager<IReportFilterCriteriaManager>();
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _reportTypeManager = ManagerFactory.GetInstance().GetManager<IReportTypeManager>();
            _requestForQuoteManager = ManagerFactory.GetInstance().GetManager<IRequestForQuoteManager>();
            FilterCriteria = new ReportFilterCriteria();
            _searchCriteria = new RequestForQuoteSearchCriteria();
            ReportGroupCode = "017";
            // Starting with the current division makes each Load method take its cached
            // current-division branch on the first load.
            _division = UserContext.CurrentDivision;
            base.Initialize();
        }

        #endregion
        #region Load data

        /// <summary>
        /// Fills every criteria list. Each loader binds its items and display path; the
        /// division-dependent ones pick their source from _division.
        /// </summary>
        protected override void LoadControlsData()
        {
            LoadCatalogComboBox();
            LoadCustomerComboBoxes();
            LoadDivisionComboBox();
            LoadEstimatorComboBox();
            LoadItemClassComboBoxesData();
            LoadLocationSearchComboBoxes();
            LoadPredefinedCriteriaComboBoxesData();
            LoadRequestForQuoteStatusComboBoxData();
            LoadSortByOptionComboBoxesData();
            base.LoadControlsData();
        }

        /// <summary>
        /// Picks the catalog source in three cases. If _division matches the current division, it
        /// uses CachedData.CatalogList. If _division is a different division, it loads that
        /// division's catalogs, and a null result leaves an empty list. If _division is null, the
        /// short-circuit enters the first branch and falls back to the full cached list.
        /// </summary>
        private void LoadCatalogComboBox()
        {
            if (_division == null || _division.Id != UserContext.CurrentDivision.Id)
            {
                ICatalogManager catalogManager = ManagerFactory.GetInstance().GetManager<ICatalogManager>();
                ObservableCollection<Catalog> catalogs = new ObservableCollection<Catalog>();

                if (_division != null)
                {
                    List<Catalog> catalogList = catalogManager.FindAllByDivisionId(_division.Id);
                    if (catalogList != null)
                    {
                        catalogs = new ObservableCollection<Catalog>(catalogList);
                    }
                }
                else
                {
                    catalogs = CachedData.CatalogList;
                }

                GenericUtil<Catalog>.LoadComboBoxCachedData(catalogs, catalogComboBox.ComboBox);
            }
            else 
            {
                GenericUtil<Catalog>.LoadComboBoxCachedData(CachedData.CatalogList, catalogComboBox.ComboBox);
            }
            // DisplayMemberPath is set on every call, because DivisionComboBox_SelectionChanged
            // calls this loader again.
            catalogComboBox.DisplayMemberPath = "Name";
            // Because the sort sits on the Items view, SelectedIndex counts positions in this Name
            // order, which CorrectSearchData relies on.
            this.catalogComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));

            // Categories stay disabled until a catalog is picked. CatalogComboBox_SelectionChanged
            // then enables them and fills them for that catalog.
            catalogCategoriesComboBox.IsEnabled = false;
        }

        /// <summary>
        /// Uses the same three-way source choice as the catalog loader, through the party manager.
        /// A null division falls back to PartyActiveList, and the current division uses
        /// PartyFromCurrentDivisionList. Customer groups come from the cache whatever the division
        /// is.
        /// </summary>
        private void LoadCustomerComboBoxes()
        {
            // Both range boxes get the same source, so their indexes point at the same sorted
            // customers and can be compared as a range.
            ComboBox[] box = new ComboBox[] { this.customerRangeFromComboBox.ComboBox, this.customerRangeToComboBox.ComboBox };
            if (_division == null || _division.Id != UserContext.CurrentDivision.Id)
            {
                ObservableCollection<Party> parties = new ObservableCollection<Party>();
                if (_division != null)
                {
                    IPartyManager partyManager = ManagerFactory.GetInstance().GetManager<IPartyManager>();
                    List<Party> partyList = partyManager.FindByDivisionId(_division.Id);
                    if (partyList != null)
                    {
                        parties = new ObservableCollection<Party>(partyList);
                    }
                }
                else
                {
                    parties = CachedData.PartyActiveList;
                }

                GenericUtil<Party>.LoadCustomerComboBoxCachedData(parties, box);
            }
            else
            {
                GenericUtil<Party>.LoadCustomerComboBoxCachedData(CachedData.PartyFromCurrentDivisionList, box);
            }
            customerRangeFromComboBox.DisplayMemberPath = "Name";
            customerRangeToComboBox.DisplayMemberPath = "Name";
            // The range boxes are sorted by Name. CorrectSearchData and SetCriteria compare From
            // and To by index, so the range follows this alphabetical order.
            customerRangeFromComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            customerRangeToComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));

            // Customer groups are not filtered by division. The group box is filled here but stays
            // disabled until its radio button is checked.
            GenericUtil<CustomerGroup>.LoadComboBoxCachedData(CachedData.CustomerGroupList, customerGroupComboBox.ComboBox);
            customerGroupComboBox.DisplayMemberPath = "Description";
            this.customerGroupComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
        }

        /// <summary>
        /// Always uses the full cached division list, so any division can be chosen whatever the
        /// current one is.
        /// </summary>
        private void LoadDivisionComboBox()
        {
            GenericUtil<Division>.LoadComboBoxCachedData(CachedData.DivisionList, divisionComboBox.ComboBox);
            divisionComboBox.DisplayMemberPath = "Name";
            this.divisionComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
        }

        /// <summary>
        /// Uses the same three-way source choice for estimators, through the user manager. A null
        /// division uses UserList, and the current division uses UserFromCurrentDivisionList.
        /// </summary>
        private void LoadEstimatorComboBox()
        {
            if (_division == null || _division.Id != UserContext.CurrentDivision.Id)
            {
                IUserManager userManager = ManagerFactory.GetInstance().GetManager<IUserManager>();
                ObservableCollection<User> users = new ObservableCollection<User>();
                if (_division != null)
                {
                    List<User> userList = userManager.FindByDivisionId(_division.Id);
                    if (userList != null)
                    {
                        users = new ObservableCollection<User>(userList);
                    }
                }
                else
                {
                    users = CachedData.UserList;
                }

                GenericUtil<User>.LoadComboBoxCachedData(users, this.estimatorComboBox.ComboBox);
            }
            else
            {
                GenericUtil<User>.LoadComboBoxCachedData(CachedData.UserFromCurrentDivisionList, this.estimatorComboBox.ComboBox);
            }
            estimatorComboBox.DisplayMemberPath = "FullName";
            estimatorComboBox.DisplayMemberPath = "FullName";
            // Items are shown by FullName but ordered by LastName, so the list order need not
            // follow the displayed text.
            this.estimatorComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("LastName", ListSortDirection.Ascending));
            this.estimatorComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("LastName", ListSortDirection.Ascending));
        }

        /// <summary>
        /// Item classes come from the cache with no division filter. Both range boxes share the
        /// list, so their indexes can be compared.
        /// </summary>
        private void LoadItemClassComboBoxesData()
        {
            ComboBox[] box = new ComboBox[] { this.itemClassRangeFromComboBox.ComboBox, this.itemClassRangeToComboBox.ComboBox };
            GenericUtil<ItemClass>.LoadComboBoxCachedData(CachedData.ItemClassList, box);
            itemClassRangeFromComboBox.DisplayMemberPath = "Name";
            itemClassRangeToComboBox.DisplayMemberPath = "Name";
            this.itemClassRangeFromComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            this.itemClassRangeToComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
        }

        /// <summary>
        /// Uses the same three-way source choice for locations. Entries are shown and sorted by
        /// FullLocation, which sets the order that location ranges are compared in.
        /// </summary>
        private void LoadLocationSearchComboBoxes()
        {
            ComboBox[] box = new ComboBox[] { this.locationRangeFromComboBox.ComboBox, this.locationRangeToComboBox.ComboBox };
            if (_division == null || _division.Id != UserContext.CurrentDivision.Id)
            {
                ILocationManager locationManager = ManagerFactory.GetInstance().GetManager<ILocationManager>();
                ObservableCollection<Location> locations = new ObservableCollection<Location>();
                if (_division != null)
                {
                    List<Location> locationList = locationManager.FindAllByDivisionId(_division.Id);
                    if (locationList != null)
                    {
                        locations = new ObservableCollection<Location>(locationList);
                    }
                }
                else
                {
                    locations = CachedData.LocationList;
                }

                GenericUtil<Location>.LoadComboBoxCachedData(locations, box);
            }
            else
            {
                GenericUtil<Location>.LoadComboBoxCachedData(CachedData.LocationFromCurrentDivisionList, box);
            }
            locationRangeFromComboBox.DisplayMemberPath = "FullLocation";
            locationRangeToComboBox.DisplayMemberPath = "FullLocation";
            this.locationRangeFromComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("FullLocation", ListSortDirection.Ascending));
            this.locationRangeToComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("FullLocation", ListSortDirection.Ascending));
        }

        /// <summary>
        /// Reloads the saved filters for the current division and user. IsProcessing stays raised
        /// during the reload. If the manager or the result is null, the combo is left empty and
        /// _reportFilterCriteria keeps its earlier value, which is null on the first load.
        /// </summary>
        private void LoadPredefinedCriteriaComboBoxesData()
        {
            this.IsProcessing = true;
            // Clearing the source first means a failed or empty query leaves no stale entries
            // behind.
            predefinedCriterialComboBox.ItemsSource = null;

            if (_reportFilterCriterialManager != null)
            {
                //recuperar los filtros guardados para este usuario en esta ventana
                List<ReportFilterCriteria> savedFilterCriterias =
                    _reportFilterCriterialManager.FindByCondition("016001", UserContext.CurrentDivision.Id, UserContext.CurrentUser.Id);
                if (savedFilterCriterias != null)
                {
                    _reportFilterCriteria = new ObservableCollection<ReportFilterCriteria>(savedFilterCriterias);
                    predefinedCriterialComboBox.ItemsSource = _reportFilterCriteria;
                    predefinedCriterialComboBox.DisplayMemberPath = "ReportFilterName";
                    predefinedCriterialComboBox.Sort("ReportFilterName", ListSortDirection.Ascending);
                }
            }
            this.IsProcessing = false;
        }

        private void LoadRequestForQuoteStatusComboBoxData()
        {
            // Statuses come from the cache. SetControlDefaultValues later preselects the entry
            // whose Code is "001", if there is one.
            GenericUtil<RequestForQuoteStatus>.LoadComboBoxCachedData(CachedData.RequestForQuoteStatusList, statusComboBox.ComboBox);
            statusComboBox.DisplayMemberPath = "Description";
            this.statusComboBox.ComboBox.Sort("Description", ListSortDirection.Ascending);
        }

        /// <summary>
        /// All four sort combos share one options source, show Value and select by Key. SetCriteria
        /// unboxes SelectedValue straight to the sort enum, so each Key must be a value of that
        /// enum.
        /// </summary>
        private void LoadSortByOptionComboBoxesData()
        {
            this.sortByComboBox1.ComboBox.ItemsSource = Lorrania.Client.Dictionary.QuoteDictionary.RequestForQuoteReportSortByOptions;
            sortByComboBox1.DisplayMemberPath = "Value";
            this.sortByComboBox1.ComboBox.SelectedValuePath = "Key";
            this.sortByComboBox2.ComboBox.ItemsSource = Lorrania.Client.Dictionary.QuoteDictionary.RequestForQuoteReportSortByOptions;
            sortByComboBox2.DisplayMemberPath = "Value";
            this.sortByComboBox2.ComboBox.SelectedValuePath = "Key";
            this.sortByComboBox3.ComboBox.ItemsSource = Lorrania.Client.Dictionary.QuoteDictionary.RequestForQuoteReportSortByOptions;
            sortByComboBox3.DisplayMemberPath = "Value";
            this.sortByComboBox3.ComboBox.SelectedValuePath = "Key";
            this.sortByComboBox4.ComboBox.ItemsSource = Lorrania.Client.Dictionary.QuoteDictionary.RequestForQuoteReportSortByOptions;
            sortByComboBox4.DisplayMemberPath = "Value";
            this.sortByComboBox4.ComboBox.SelectedValuePath = "Key";
        }

        #endregion

        #region Methods
        #region Setup

        protected override void SetupControls()
        {
            // IsProcessing is raised around the base setup and the defaults. When the defaults
            // assign the division, DivisionComboBox_SelectionChanged then returns early instead of
            // reloading four lists.
            this.IsProcessing = true;
            base.SetupControls();
            SetControlDefaultValues();
            this.IsProcessing = false;
        }

        /// <summary>
        /// Puts the form back to its starting state. The customer range spans the whole list,
        /// group, item class, location, catalog and estimator are unselected, the division is the
        /// current one, the status is the "001" entry, all dates are empty and the sort is by
        /// customer RFQ number then create date.
        /// </summary>
        protected override void SetControlDefaultValues()
        {
            this.replaceCurrentWindowCheckBox.IsChecked = true;

            this.predefinedCriterialComboBox.SelectedItem = null;

            customerRangeRadioButton.IsChecked = true;
            this.customerRangeFromComboBox.ComboBox.SelectedIndex = 0;
            // Selects the last customer, so the range covers everything. With 5 customers the
            // range is index 0 to 4; with none, Count - 1 is -1 and nothing is selected.
            this.customerRangeToComboBox.ComboBox.SelectedIndex = this.customerRangeToComboBox.ComboBox.Items.Count - 1;
            customerGroupRadioButton.IsChecked = false;
            this.customerGroupComboBox.ComboBox.SelectedIndex = -1;
            // Matches the radio state set just above: the range is active and the group box is
            // disabled.
            customerGroupComboBox.IsEnabled = false;

            exactMatchCheckBox.IsChecked = false;
            searchPartNumberFromTextBox.Text = string.Empty;
            searchPartNumberToTextBox.Text = string.Empty;

            itemClassRangeFromComboBox.ComboBox.SelectedIndex = -1;
            itemClassRangeToComboBox.ComboBox.SelectedIndex = -1;

            locationRangeFromComboBox.ComboBox.SelectedIndex = -1;
            locationRangeToComboBox.ComboBox.SelectedIndex = -1;

            catalogComboBox.ComboBox.SelectedIndex = -1;
            catalogCategoriesComboBox.ComboBox.SelectedIndex = -1;
            this.catalogCategoriesComboBox.IsEnabled = false;

            estimatorComboBox.ComboBox.SelectedIndex = -1;
            divisionComboBox.ComboBox.SelectedItem = UserContext.CurrentDivision;
            // FirstOrDefault returns null when no cached status has code "001", which leaves the
            // status unselected.
            statusComboBox.ComboBox.SelectedItem = CachedData.RequestForQuoteStatusList.Where(rfq => rfq.Code == "001").FirstOrDefault();

            closeDateRangePicker.StartDate = default(DateTime?);
            closeDateRangePicker.EndDate = default(DateTime?);
            createDateRangePicker.StartDate = default(DateTime?);
            createDateRangePicker.EndDate = default(DateTime?);
            dueDateRangePicker.StartDate = default(DateTime?);
            dueDateRangePicker.EndDate = default(DateTime?);
            followUpDateRangePicker.StartDate = default(DateTime?);
            followUpDateRangePicker.EndDate = default(DateTime?);
            inquiryDateRangePicker.StartDate = default(DateTime?);
            inquiryDateRangePicker.EndDate = default(DateTime?);
            receiveDateRangePicker.StartDate = default(DateTime?);
            receiveDateRangePicker.EndDate = default(DateTime?);

            this.sortByComboBox1.ComboBox.SelectedValue = QuoteDictionary.RequestForQuoteReportSortByOptionsEnum.CustomerRequestForQuoteNumber;
            this.sortByComboBox2.ComboBox.SelectedValue = QuoteDictionary.RequestForQuoteReportSortByOptionsEnum.CreateDate;
            // None in slots three and four means only two sort keys are used by default.
            this.sortByComboBox3.ComboBox.SelectedValue = QuoteDictionary.RequestForQuoteReportSortByOptionsEnum.None;
            this.sortByComboBox4.ComboBox.SelectedValue = QuoteDictionary.RequestForQuoteReportSortByOptionsEnum.None;
        

        }

        protected override void SetControlsStatus()
        {
            base.SetControlsStatus();
            // Forced off after the base pass. Only the customer-group radio button enables the
            // group box, and only picking a catalog enables the category box.
            customerGroupComboBox.IsEnabled = false;
            catalogCategoriesComboBox.IsEnabled = false;            
        }

        protected override void SetMainButtonsStatus()
        {
            // Print is enabled only while at least one result window is open. DisplayResult and
            // DockWindow_Closing both call this after changing the window group.
            this.printButton.IsEnabled = this.mainDockWindowGroup.Items.Count > 0;
        }

        #endregion

        #region Criteria

        /// <summary>
        /// Re-expands a collapsed criteria pane when the user drags the dock to a new width. The
        /// stored width is compared with the previous width so that the resize caused by
        /// collapsing, which starts from _oldDockSize, does not expand the pane again at once.
        /// </summary>
        private void NavigationPane_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (!this.searchCriteriaNavigationPane.IsExpanded)
            {
                if (e.PreviousSize.Width != _oldDockSize)
                {
                    // The new dock width becomes the width that the Expanded handler restores.
                    _oldDockSize = DockSite.GetDockSize(this.navigationPane);
                    this.searchCriteriaNavigationPane.IsExpanded = true; //expand the search criteria pane if it is collapsed, but the pane size changed
                }
            }
        }

        private void SearchCriteriaNavigationPane_Collapsed(object sender, RoutedEventArgs e)
        {
            _oldDockSize = DockSite.GetDockSize(this.navigationPane);
            // The 8 extra units keep the collapsed strip wider than the pane's own collapsed
            // width. For example, a collapsed width of 30 gives a dock of 38.
            DockSite.SetDockSize(this.navigationPane, this.searchCriteriaNavigationPane.CollapsedWidth + 8d);
        }

        private void SearchCriteriaNavigationPane_Expanded(object sender, RoutedEventArgs e)
        {
            // Adds the same 8 units used when collapsing. A stored width of 250 therefore restores
            // the dock to 258.
            DockSite.SetDockSize(this.navigationPane, _oldDockSize + 8d);
        }

        /// <summary>
        /// Loads a saved filter into the form. A null selection, as when DeleteCriteria clears the
        /// combo, does nothing. Otherwise FilterCriteria is replaced at once, a fresh
        /// _searchCriteria is filled from the numbered slots, and SetFilterForm pushes it to the
        /// controls. Any exception inside the try is shown in a message box, and then SetFilterForm
        /// is not reached.
        /// </summary>
        private void PredefinedCriterialComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Takes the combo from the event's original source rather than from the named field.
            LorraniaComboBox box = (LorraniaComboBox)e.OriginalSource;
            if (box.SelectedItem != null)
            {
                FilterCriteria = box.SelectedItem as ReportFilterCriteria;
                _searchCriteria = new RequestForQuoteSearchCriteria();
                _searchCriteria.ResetAll();

                try
                {
                    _searchCriteria.ReportFilterCriteriaPK = FilterCriteria.ReportFilterCriteriaPK;
                    _searchCriteria.FilterName = FilterCriteria.ReportFilterName;
                    // Calling Value on these nullable keys throws InvalidOperationException when a
                    // stored key is null, which lands in the catch below.
                    _searchCriteria.DivisionPK = FilterCriteria.DivisionFK.Value;
                    _searchCriteria.ReportTypePK = FilterCriteria.ReportTypeFK.Value;
                    _searchCriteria.PublicSearch = FilterCriteria.PublicFlag.Value;
                    _searchCriteria.UserPK = FilterCriteria.UserFK.Value;
                    // Date01 to Date12 hold the six From/To date pairs in the same order that
                    // SetFilterCriteria writes them.
                    _searchCriteria.CloseDateRangeFrom = FilterCriteria.Date01;
                    _searchCriteria.CloseDateRangeTo = FilterCriteria.Date02;
                    _searchCriteria.CreateDateRangeFrom = FilterCriteria.Date03;
                    _searchCriteria.CreateDateRangeTo = FilterCriteria.Date04;
                    _searchCriteria.DueDateRangeFrom = FilterCriteria.Date05;
                    _searchCriteria.DueDateRangeTo = FilterCriteria.Date06;
                    _searchCriteria.FollowUpDateRangeFrom = FilterCriteria.Date07;
                    _searchCriteria.FollowUpDateRangeTo = FilterCriteria.Date08;
                    _searchCriteria.InquiryDateRangeFrom = FilterCriteria.Date09;
                    _searchCriteria.InquiryDateRangeTo = FilterCriteria.Date10;
                    _searchCriteria.ReceiveDateRangeFrom = FilterCriteria.Date11;
                    _searchCriteria.ReceiveDateRangeTo = FilterCriteria.Date12;

                    // Slots 01 to 08, 12 to 14 and 21 hold ids as text. Convert.ToInt32 turns null
                    // into 0 and throws FormatException on text that is not numeric. Only positive
                    // ids are looked up, so "0" leaves the property at its reset value. For
                    // example, "42" selects the cached catalog with Id 42, or null if the cache
                    // has no such catalog.
                    if (Convert.ToInt32(FilterCriteria.Criteria01) > 0)
                    {
                        _searchCriteria.Catalog = (from c in CachedData.CatalogList
                                                   where c.Id == Convert.ToInt32(FilterCriteria.Criteria01)
                                                   select c).FirstOrDefault();
                    }
                    if (Convert.ToInt32(FilterCriteria.Criteria02) > 0)
                    {
                        _searchCriteria.CatalogCategory = (from c in CachedData.CatalogCategoryList
                                                           where c.Id == Convert.ToInt32(FilterCriteria.Criteria02)
                                                           select c).FirstOrDefault();
                    }
                    if (Convert.ToInt32(FilterCriteria.Criteria03) > 0)
                    {
                        _searchCriteria.CustomerGroup = (from c in CachedData.CustomerGroupList
                                                         where c.Id == Convert.ToInt32(FilterCriteria.Criteria03)
                                                         select c).FirstOrDefault();
                    }
                    if (Convert.ToInt32(FilterCriteria.Criteria04) > 0)
                    {
                        // Customers are looked up in the full PartyList, not in the division lists
                        // bound to the combos.
                        _searchCriteria.CustomerRangeFrom = (from p in CachedData.PartyList
                                                             where p.Id == Convert.ToInt32(FilterCriteria.Criteria04)
                                                             select p).FirstOrDefault();
                    }
                    if (Convert.ToInt32(FilterCriteria.Criteria05) > 0)
                    {
                        _searchCriteria.CustomerRangeTo = (from p in CachedData.PartyList
                                                           where p.Id == Convert.ToInt32(FilterCriteria.Criteria05)
                                                           select p).FirstOrDefault();
                    }
                    if (Convert.ToInt32(FilterCriteria.Criteria06) > 0)
                    {
                        _searchCriteria.Division = (from d in CachedData.DivisionList
                                                    where d.Id == Convert.ToInt32(FilterCriteria.Criteria06)
                                                    select d).FirstOrDefault();
                    }
                    if (Convert.ToInt32(FilterCriteria.Criteria07) > 0)
                    {
                        _searchCriteria.ItemClassRangeFrom = (from i in CachedData.ItemClassList
                                                              where i.Id == Convert.ToInt32(FilterCriteria.Criteria07)
                                                              select i).FirstOrDefault();
                    }
                    if (Convert.ToInt32(FilterCriteria.Criteria08) > 0)
                    {
                        _searchCriteria.ItemClassRangeTo = (from i in CachedData.ItemClassList
                                                            where i.Id == Convert.ToInt32(FilterCriteria.Criteria08)
                                                            select i).FirstOrDefault();
                    }

                    // Part numbers are stored as plain text in slots 09 and 10.
                    _searchCriteria.ItemRangeFrom = FilterCriteria.Criteria09;
                    _searchCriteria.ItemRangeTo = FilterCriteria.Criteria10;
                    // Convert.ToBoolean reads the "True" or "False" text that bool.ToString wrote,
                    // and turns null into false. Any other text throws and is caught below.
                    _searchCriteria.ExactMatch = Convert.ToBoolean(FilterCriteria.Criteria11);

                    if (Convert.ToInt32(FilterCriteria.Criteria12) > 0)
                    {
                        _searchCriteria.LocationRangeFrom = (from l in CachedData.LocationList
                                                             where l.Id == Convert.ToInt32(FilterCriteria.Criteria12)
                                                             select l).FirstOrDefault();
                    }
                    if (Convert.ToInt32(FilterCriteria.Criteria13) > 0)
                    {
                        _searchCriteria.LocationRangeTo = (from l in CachedData.LocationList
                                                           where l.Id == Convert.ToInt32(FilterCriteria.Criteria13)
                                                           select l).FirstOrDefault();
                    }
                    if (Convert.ToInt32(FilterCriteria.Criteria14) > 0)
                    {
                        _searchCriteria.RequestForQuoteStatus = (from rfq in CachedData.RequestForQuoteStatusList
                                                                 where rfq.Id == Convert.ToInt32(FilterCriteria.Criteria14)
                                                                 select rfq).FirstOrDefault();
                    }

                    _searchCriteria.SearchByCustomerGroup = Convert.ToBoolean(FilterCriteria.Criteria15);
                    _searchCriteria.SearchByCustomerRange = Convert.ToBoolean(FilterCriteria.Criteria16);
                    // Enum.Parse reads the enum names that SetFilterCriteria wrote with ToString,
                    // and it also accepts numeric text. A null or unknown name throws and is
                    // caught below.
                    _searchCriteria.RequestForQuoteReportSortByOptionsEnumOne = (QuoteDictionary.RequestForQuoteReportSortByOptionsEnum)
                                                        Enum.Parse(typeof(QuoteDictionary.RequestForQuoteReportSortByOptionsEnum), FilterCriteria.Criteria17);
                    _searchCriteria.RequestForQuoteReportSortByOptionsEnumTwo = (QuoteDictionary.RequestForQuoteReportSortByOptionsEnum)
                                                        Enum.Parse(typeof(QuoteDictionary.RequestForQuoteReportSortByOptionsEnum), FilterCriteria.Criteria18);
                    _searchCriteria.RequestForQuoteReportSortByOptionsEnumThree = (QuoteDictionary.RequestForQuoteReportSortByOptionsEnum)
                                                        Enum.Parse(typeof(QuoteDictionary.RequestForQuoteReportSortByOptionsEnum), FilterCriteria.Criteria19);
                    _searchCriteria.RequestForQuoteReportSortByOptionsEnumFour = (QuoteDictionary.RequestForQuoteReportSortByOptionsEnum)
                                                        Enum.Parse(typeof(QuoteDictionary.RequestForQuoteReportSortByOptionsEnum), FilterCriteria.Criteria20);

                    if (Convert.ToInt32(FilterCriteria.Criteria21) > 0)
                    {
                        // Estimators are looked up in the full UserList cache.
                        _searchCriteria.Estimator = (from u in CachedData.UserList
                                                     where u.Id == Convert.ToInt32(FilterCriteria.Criteria21)
                                                     select u).FirstOrDefault();
                    }

                    SetFilterForm();
                }
                catch (Exception ex)
                {
                    // The message includes the full exception text, stack trace included.
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableToOpenReportFilterCriteriaErrorDialogMessage", new string[] { ex.ToString() }));
                }
            }

        }

        /// <summary>
        /// Copies _searchCriteria into the controls while IsProcessing is raised, so the division
        /// change does not reload the lists. For each lookup, an Id of 0 means no selection and
        /// clears the combo; any other Id selects that object. Each lookup property is dereferenced
        /// for its Id, so it must hold an object at this point.
        /// </summary>
        protected override void SetFilterForm()
        {
            this.IsProcessing = true;

            if (_searchCriteria.Catalog.Id != 0)
            {
                this.catalogComboBox.ComboBox.SelectedItem = _searchCriteria.Catalog;
            }
            else
            {
                this.catalogComboBox.ComboBox.SelectedItem = null;
            }

            if (_searchCriteria.CatalogCategory.Id != 0)
            {
                this.catalogCategoriesComboBox.ComboBox.SelectedItem = _searchCriteria.CatalogCategory;
            }
            else
            {
                this.catalogCategoriesComboBox.ComboBox.SelectedItem = null;
            }

            // Checking a radio button fires its Checked handler, which resets the customer group
            // and customer range selections. The explicit selections below run afterwards, so the
            // saved values win.
            customerGroupRadioButton.IsChecked = _searchCriteria.SearchByCustomerGroup;
            customerRangeRadioButton.IsChecked = _searchCriteria.SearchByCustomerRange;

            if (_searchCriteria.CustomerGroup.Id != 0)
            {
                this.customerGroupComboBox.ComboBox.SelectedItem = _searchCriteria.CustomerGroup;
            }
            else
            {
                this.customerGroupComboBox.ComboBox.SelectedItem = null;
            }

            if (_searchCriteria.CustomerRangeFrom.Id != 0)
            {
                this.customerRangeFromComboBox.ComboBox.SelectedItem = _searchCriteria.CustomerRangeFrom;
            }
            else
            {
                this.customerRangeFromComboBox.ComboBox.SelectedItem = null;
            }

            if (_searchCriteria.CustomerRangeTo.Id != 0)
            {
                this.customerRangeToComboBox.ComboBox.SelectedItem = _searchCriteria.CustomerRangeTo;
            }
            else
            {
                this.customerRangeToComboBox.ComboBox.SelectedItem = null;
            }

            if (_searchCriteria.Division.Id != 0)
            {
                // The division is set without reloading the dependent lists, so they still hold
                // the previous _division's entries.
                this.divisionComboBox.ComboBox.SelectedItem = _searchCriteria.Division;
            }
            else
            {
                this.divisionComboBox.ComboBox.SelectedItem = null;
            }

            if (_searchCriteria.Estimator.Id != 0)
            {
                this.estimatorComboBox.ComboBox.SelectedItem = _searchCriteria.Estimator;
            }
            else
            {
                this.estimatorComboBox.ComboBox.SelectedItem = null;
            }

            if (_searchCriteria.ItemClassRangeFrom.Id != 0)
            {
                this.itemClassRangeFromComboBox.ComboBox.SelectedItem = _searchCriteria.ItemClassRangeFrom;
            }
            else
            {
                this.itemClassRangeFromComboBox.ComboBox.SelectedItem = null;
            }

            if (_searchCriteria.ItemClassRangeTo.Id != 0)
            {
                this.itemClassRangeToComboBox.ComboBox.SelectedItem = _searchCriteria.ItemClassRangeTo;
            }
            else
            {
                this.itemClassRangeToComboBox.ComboBox.SelectedItem = null;
            }
            // Part numbers and the exact-match flag are copied as stored, without checking that
            // the items exist.
            this.searchPartNumberFromTextBox.Text = _searchCriteria.ItemRangeFrom;
            this.searchPartNumberToTextBox.Text = _searchCriteria.ItemRangeTo;
            this.exactMatchCheckBox.IsChecked = _searchCriteria.ExactMatch;

            if (_searchCriteria.LocationRangeFrom.Id != 0)
            {
                this.locationRangeFromComboBox.ComboBox.SelectedItem = _searchCriteria.LocationRangeFrom;
            }
            else
            {
                this.locationRangeFromComboBox.ComboBox.SelectedItem = null;
            }

            if (_searchCriteria.LocationRangeTo.Id != 0)
            {
                this.locationRangeToComboBox.ComboBox.SelectedItem = _searchCriteria.LocationRangeTo;
            }
            else
            {
                this.locationRangeToComboBox.ComboBox.SelectedItem = null;
            }

            if (_searchCriteria.RequestForQuoteStatus.Id != 0)
            {
                this.statusComboBox.ComboBox.SelectedItem = _searchCriteria.RequestForQuoteStatus;
            }
            else
            {
                this.statusComboBox.ComboBox.SelectedItem = null;
            }

            // Assigning SelectedValue looks the option up by Key in each sort combo's options
            // source.
            this.sortByComboBox1.ComboBox.SelectedValue = _searchCriteria.RequestForQuoteReportSortByOptionsEnumOne;
            this.sortByComboBox2.ComboBox.SelectedValue = _searchCriteria.RequestForQuoteReportSortByOptionsEnumTwo;
            this.sortByComboBox3.ComboBox.SelectedValue = _searchCriteria.RequestForQuoteReportSortByOptionsEnumThree;
            this.sortByComboBox4.ComboBox.SelectedValue = _searchCriteria.RequestForQuoteReportSortByOptionsEnumFour;

            // The public flag is read from FilterCriteria, not from _searchCriteria. Value throws
            // if the stored flag is null.
            this.publicCheckBox.IsChecked = FilterCriteria.PublicFlag.Value;

            closeDateRangePicker.StartDate = _searchCriteria.CloseDateRangeFrom;
            closeDateRangePicker.EndDate = _searchCriteria.CloseDateRangeTo;
            createDateRangePicker.StartDate = _searchCriteria.CreateDateRangeFrom;
            createDateRangePicker.EndDate = _searchCriteria.CreateDateRangeTo;
            dueDateRangePicker.StartDate = _searchCriteria.DueDateRangeFrom;
            dueDateRangePicker.EndDate = _searchCriteria.DueDateRangeTo;
            followUpDateRangePicker.StartDate = _searchCriteria.FollowUpDateRangeFrom;
            followUpDateRangePicker.EndDate = _searchCriteria.FollowUpDateRangeTo;
            inquiryDateRangePicker.StartDate = _searchCriteria.InquiryDateRangeFrom;
            inquiryDateRangePicker.EndDate = _searchCriteria.InquiryDateRangeTo;
            receiveDateRangePicker.StartDate = _searchCriteria.ReceiveDateRangeFrom;
            receiveDateRangePicker.EndDate = _searchCriteria.ReceiveDateRangeTo;

            // Stores the filter's name on the base property FilterName.
            FilterName = _searchCriteria.FilterName;

            this.IsProcessing = false;
        }

        /// <summary>
        /// Switches the customer filter to a range. It disables and clears the group box, enables
        /// both range boxes and spans them from the first customer to the last.
        /// </summary>
        private void CustomerRangeRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            if (customerRangeRadioButton.IsChecked == true)
            {
                customerGroupComboBox.IsEnabled = false;
                this.customerGroupComboBox.ComboBox.SelectedIndex = -1;
                customerRangeFromComboBox.IsEnabled = true;
                customerRangeToComboBox.IsEnabled = true;
                this.customerRangeFromComboBox.ComboBox.SelectedIndex = 0;
                this.customerRangeToComboBox.ComboBox.SelectedIndex = this.customerRangeToComboBox.ComboBox.Items.Count - 1;
            }
        }

        /// <summary>
        /// Switches the customer filter to a group. It enables the group box with its first entry
        /// selected, and disables and clears both range boxes, so SetCriteria then sends no
        /// customer range.
        /// </summary>
        private void CustomerGroupRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            if (customerGroupRadioButton.IsChecked == true)
            {
                customerGroupComboBox.IsEnabled = true;
                this.customerGroupComboBox.ComboBox.SelectedIndex = 0;
                customerRangeFromComboBox.IsEnabled = false;
                customerRangeToComboBox.IsEnabled = false;
                this.customerRangeFromComboBox.ComboBox.SelectedIndex = -1;
                this.customerRangeToComboBox.ComboBox.SelectedIndex = -1;
            }
        }

        private void CatalogComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Runs only while a catalog is selected. Clearing the catalog leaves the category box
            // as it was.
            if (this.catalogComboBox.ComboBox.SelectedIndex > -1)
            {
                Catalog catalog = this.catalogComboBox.ComboBox.SelectedItem as Catalog;
                catalogCategoriesComboBox.IsEnabled = true;
                // Passes the catalog's Id, which the loader matches against each category's
                // CatalogFK.
                LoadCatalogCatagoriesComboBoxes(catalog.Id);
            }
        }

        private void LoadCatalogCatagoriesComboBoxes(int catalogCategoryID)
        {
            this.catalogCategoriesComboBox.ComboBox.ItemsSource = null;
            // ToList takes a snapshot of the cached categories that belong to the catalog. Setting
            // ItemsSource to null just before means the box is rebound from scratch.
            this.catalogCategoriesComboBox.ComboBox.ItemsSource = CachedData.CatalogCategoryList.Where(c => c.CatalogFK == catalogCategoryID).ToList();
            catalogCategoriesComboBox.DisplayMemberPath = "Name";
        }

        /// <summary>
        /// Reloads the four division-dependent lists for the newly chosen division, unless a
        /// programmatic change is in progress. A cleared division sets _division to null, so the
        /// loaders fall back to the full cached lists. The customer range is then spread over the
        /// new list and the estimator is cleared.
        /// </summary>
        private void DivisionComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsProcessing)
                return;

            this._division = this.divisionComboBox.ComboBox.SelectedItem as Division;
            
            LoadCatalogComboBox();
            LoadCustomerComboBoxes();
            LoadEstimatorComboBox();
            LoadLocationSearchComboBoxes();

            // IsProcessing stays raised while the new selections are made, so the handlers that
            // check it ignore these changes.
            this.IsProcessing = true;
            this.customerRangeFromComboBox.ComboBox.SelectedIndex = 0;
            this.customerRangeToComboBox.ComboBox.SelectedIndex = this.customerRangeToComboBox.ComboBox.Items.Count - 1;
            this.estimatorComboBox.ComboBox.SelectedIndex = -1;
            this.IsProcessing = false;
        }

        #endregion

        #region Search

        /// <summary>
        /// Blocks the search only when exact match is checked and the From part number finds no
        /// item. In that case it shows a message and moves focus back to the box. The To box is not
        /// checked, because CorrectSearchData clears it whenever exact match is on.
        /// </summary>
        protected override bool ValidateSearchData()
        {
            if (this.exactMatchCheckBox.IsChecked.Value)
            {
                Item item = _itemManager.FindByPartNumber(this.searchPartNumberFromTextBox.Text);
                if (item == null)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoItemDialogMessage1"));
                    this.searchPartNumberFromTextBox.Focus();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Shows one search result. ShowDockWindow builds the grid window and places it in
        /// mainDockWindowGroup, and this method keeps the DockWindows list in step using the same
        /// rule. Unless replacing, the window is appended. When replacing, it takes the slot of the
        /// selected window, or of the last one if none is selected, or is appended if the list is
        /// empty.
        /// </summary>
        protected override void DisplayResult(object resultData)
        {
            List<RequestForQuote> requestForQuoteData = resultData as List<RequestForQuote>;
            // The result must be a List<RequestForQuote>. If it is not, the cast gives null and
            // the ObservableCollection constructor throws ArgumentNullException.
            ObservableCollection<RequestForQuote> displayData = new ObservableCollection<RequestForQuote>(requestForQuoteData);
            this.DockWindow = ShowDockWindow(displayData);
            // Each result window gets its own Closing handler, which takes it out of
            // mainDockWindowGroup.
            this.DockWindow.Closing += new DevComponents.WpfDock.CancelSourceRoutedEventHandler(DockWindow_Closing);
            if (!this.replaceCurrentWindowCheckBox.IsChecked.Value)
            {
                this.DockWindows.Add(DockWindow);
            }
            else
            {
                // Finds the selected window. For example, with three windows and the second one
                // selected, index 1 is replaced.
                int index = -1;
                for (int i = 0; i < this.DockWindows.Count; i++)
                {
                    if (this.DockWindows[i].IsSelected)
                    {
                        index = i;
                        break;
                    }
                }
                if (index != -1)
                {
                    this.DockWindows.RemoveAt(index);
                    this.DockWindows.Insert(index, this.DockWindow);
                }
                else if (this.DockWindows.Count > 0)
                {
                    // With no selected window, the last one is replaced.
                    index = this.DockWindows.Count - 1;
                    this.DockWindows.RemoveAt(index);
                    this.DockWindows.Insert(index, this.DockWindow);
                }
                else
                {
                    DockWindows.Add(DockWindow);
                }
            }
            SetMainButtonsStatus();
        }

        /// <summary>
        /// Takes the closing window out of mainDockWindowGroup and selects the tab before it. For
        /// example, closing index 2 selects index 1, while closing index 0 selects index 0, the
        /// window that moved into its place. A window that is not found also ends on index 0. The
        /// print button is then refreshed.
        /// </summary>
        private void DockWindow_Closing(object sender, DevComponents.WpfDock.CancelSourceRoutedEventArgs e)
        {
            // Sets the base flag CloseChildWindow before the window is removed.
            CloseChildWindow = true;
            this.DockWindow = sender as LorraniaDockWindow;

            int index = mainDockWindowGroup.Items.IndexOf(this.DockWindow);
            if (index >= 0)
            {
                this.mainDockWindowGroup.Items.RemoveAt(index);
                index -= 1;
            }
            if (index < 0)
            {
                index = 0;
            }

            this.mainDockWindowGroup.SelectedIndex = index;
            SetMainButtonsStatus();
        }

        /// <summary>
        /// Builds the criteria from the current controls and runs the query. DisplayResult expects
        /// the returned object to be a List&lt;RequestForQuote&gt;.
        /// </summary>
        protected override object SearchData()
        {
            SetCriteria();
            return _requestForQuoteManager.FindByCondition(_searchCriteria);
        }

        /// <summary>
        /// Normalises the controls with CorrectSearchData, resets the criteria, then copies only
        /// what is selected. A To bound is sent only when it differs from its From bound, so
        /// choosing location 3 for both sends just LocationRangeFrom, a single value. A To bound
        /// without a From bound is never sent.
        /// </summary>
        private void SetCriteria()
        {
            // This must run before the copy. It fills empty To boxes, swaps reversed ranges and
            // pads the sort slots, so the later casts of SelectedValue find values.
            CorrectSearchData();
            _searchCriteria.ResetAll();

            _searchCriteria.SearchByCustomerGroup = this.customerGroupRadioButton.IsChecked.Value;
            _searchCriteria.SearchByCustomerRange = this.customerRangeRadioButton.IsChecked.Value;

            if (this.catalogComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.Catalog = this.catalogComboBox.ComboBox.SelectedItem as Catalog;

                // A category is sent only together with its catalog.
                if (this.catalogCategoriesComboBox.ComboBox.SelectedIndex > -1)
                {
                    _searchCriteria.CatalogCategory = this.catalogCategoriesComboBox.ComboBox.SelectedItem as CatalogCategory;
                }
            }

            // Copied whenever a group is selected. Checking the range radio button clears the
            // group selection, so a group and a customer range are not both selected.
            if (this.customerGroupComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.CustomerGroup = this.customerGroupComboBox.ComboBox.SelectedItem as CustomerGroup;
            }
            
            if (this.customerRangeFromComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.CustomerRangeFrom = this.customerRangeFromComboBox.ComboBox.SelectedItem as Party;
                if (this.customerRangeToComboBox.ComboBox.SelectedIndex > -1 && this.customerRangeFromComboBox.ComboBox.SelectedIndex != this.customerRangeToComboBox.ComboBox.SelectedIndex)
                {
                    _searchCriteria.CustomerRangeTo = this.customerRangeToComboBox.ComboBox.SelectedItem as Party;
                }
            }

            if (this.itemClassRangeFromComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.ItemClassRangeFrom = this.itemClassRangeFromComboBox.ComboBox.SelectedItem as ItemClass;
                if (this.itemClassRangeToComboBox.ComboBox.SelectedIndex > -1 && this.itemClassRangeFromComboBox.ComboBox.SelectedIndex != this.itemClassRangeToComboBox.ComboBox.SelectedIndex)
                {
                    _searchCriteria.ItemClassRangeTo = this.itemClassRangeToComboBox.ComboBox.SelectedItem as ItemClass;
                }
            }

            if (this.divisionComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.Division = this.divisionComboBox.ComboBox.SelectedItem as Division;
            }

            if (this.estimatorComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.Estimator = this.estimatorComboBox.ComboBox.SelectedItem as User;
            }

            // Comparing with string.Empty means whitespace-only text still enters this branch, and
            // trimming then sends empty strings. The To part number and the exact-match flag are
            // sent only when the From part number is given.
            if (searchPartNumberFromTextBox.Text != string.Empty)
            {
                _searchCriteria.ItemRangeFrom = searchPartNumberFromTextBox.Text.Trim();
                _searchCriteria.ItemRangeTo = searchPartNumberToTextBox.Text.Trim();
                _searchCriteria.ExactMatch = this.exactMatchCheckBox.IsChecked == true;
            }

            if (this.locationRangeFromComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.LocationRangeFrom = this.locationRangeFromComboBox.ComboBox.SelectedItem as Location;
                if (this.locationRangeToComboBox.ComboBox.SelectedIndex > -1 && this.locationRangeFromComboBox.ComboBox.SelectedIndex != this.locationRangeToComboBox.ComboBox.SelectedIndex)
                {
                    _searchCriteria.LocationRangeTo = this.locationRangeToComboBox.ComboBox.SelectedItem as Location;
                }
            }

            if (this.statusComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.RequestForQuoteStatus = this.statusComboBox.ComboBox.SelectedItem as RequestForQuoteStatus;
            }

            // Each date range is sent only when its start is set. An end date with no start is
            // ignored, while a start with no end sends a null end.
            if (closeDateRangePicker.StartDate != null)
            {
                _searchCriteria.CloseDateRangeFrom = closeDateRangePicker.StartDate;
                _searchCriteria.CloseDateRangeTo = closeDateRangePicker.EndDate;
            }
            if (createDateRangePicker.StartDate != null)
            {
                _searchCriteria.CreateDateRangeFrom = createDateRangePicker.StartDate;
                _searchCriteria.CreateDateRangeTo = createDateRangePicker.EndDate;
            }
            if (dueDateRangePicker.StartDate != null)
            {
                _searchCriteria.DueDateRangeFrom = dueDateRangePicker.StartDate;
                _searchCriteria.DueDateRangeTo = dueDateRangePicker.EndDate;
            }
            if (followUpDateRangePicker.StartDate != null)
            {
                _searchCriteria.FollowUpDateRangeFrom = followUpDateRangePicker.StartDate;
                _searchCriteria.FollowUpDateRangeTo = followUpDateRangePicker.EndDate;
            }
            if (inquiryDateRangePicker.StartDate != null)
            {
                _searchCriteria.InquiryDateRangeFrom = inquiryDateRangePicker.StartDate;
                _searchCriteria.InquiryDateRangeTo = inquiryDateRangePicker.EndDate;
            }
            if (receiveDateRangePicker.StartDate != null)
            {
                _searchCriteria.ReceiveDateRangeFrom = receiveDateRangePicker.StartDate;
                _searchCriteria.ReceiveDateRangeTo = receiveDateRangePicker.EndDate;
            }

            // Unboxing SelectedValue throws if a sort combo has no selection. CorrectSearchData
            // fills all four slots before this point.
            _searchCriteria.RequestForQuoteReportSortByOptionsEnumOne = (QuoteDictionary.RequestForQuoteReportSortByOptionsEnum)this.sortByComboBox1.ComboBox.SelectedValue;
            _searchCriteria.RequestForQuoteReportSortByOptionsEnumTwo = (QuoteDictionary.RequestForQuoteReportSortByOptionsEnum)this.sortByComboBox2.ComboBox.SelectedValue;
            _searchCriteria.RequestForQuoteReportSortByOptionsEnumThree = (QuoteDictionary.RequestForQuoteReportSortByOptionsEnum)this.sortByComboBox3.ComboBox.SelectedValue;
            _searchCriteria.RequestForQuoteReportSortByOptionsEnumFour = (QuoteDictionary.RequestForQuoteReportSortByOptionsEnum)this.sortByComboBox4.ComboBox.SelectedValue;
        }

        

        /// <summary>
        /// Builds a result window for one search. The window holds a grid of nine columns bound to
        /// request-for-quote properties. Reordering columns saves the grid preferences, and
        /// double-clicking opens the row. The window is then added to mainDockWindowGroup or
        /// replaces the selected one, and the group and its parent split panel are made visible.
        /// </summary>
        private LorraniaDockWindow ShowDockWindow(ObservableCollection<RequestForQuote> displayData)
        {
            LorraniaDataGrid grid = new LorraniaDataGrid();
            grid.ColumnDisplayIndexChanged += new EventHandler<DataGridColumnEventArgs>(DataGrid_ColumnDisplayIndexChanged);
            grid.MouseDoubleClick += new MouseButtonEventHandler(DataGrid_MouseDoubleClick);
            grid.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            grid.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            grid.Margin = new Thickness(10, 10, 10, 10);
            grid.ItemsSource = displayData;

            // After Clear, inserting at an index that grows by one each time simply appends the
            // columns in the order written.
            grid.Columns.Clear();
            int index = 0;

            LorraniaDataGridTextColumn requestForQuoteNumberColumn = new LorraniaDataGridTextColumn();
            requestForQuoteNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "RequestForQuoteNumberSmall"));
            requestForQuoteNumberColumn.ColumnMode = Lorrania.Controls.ColumnMode.Fit;
            requestForQuoteNumberColumn.Binding = new Binding("RequestForQuoteNumber");
            requestForQuoteNumberColumn.Width = DataGridLength.Auto;
            grid.Columns.Insert(index, requestForQuoteNumberColumn);
            index++;

            LorraniaDataGridTextColumn customerRequestForQuoteNumberColumn = new LorraniaDataGridTextColumn();
            customerRequestForQuoteNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CustomerRequestForQuoteNumberSmall"));
            customerRequestForQuoteNumberColumn.ColumnMode = ColumnMode.Fit;
            customerRequestForQuoteNumberColumn.Binding = new Binding("CustomerRequestForQuoteNumber");
            customerRequestForQuoteNumberColumn.Width = DataGridLength.Auto;
            grid.Columns.Insert(index, customerRequestForQuoteNumberColumn);
            index++;

            LorraniaDataGridTextColumn customerColumn = new LorraniaDataGridTextColumn();
            customerColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Customer"));
            customerColumn.ColumnMode = ColumnMode.Fit;
            // The customer column reads Party1.Name. The estimator column below reads
            // User1.FullName, and the approver column reads User.FullName, a different navigation.
            customerColumn.Binding = new Binding("Party1.Name");
            customerColumn.Width = DataGridLength.Auto;
            grid.Columns.Insert(index, customerColumn);
            index++;

            LorraniaDataGridDateColumn createDateColumn = new LorraniaDataGridDateColumn();
            createDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CreateDate"));
            createDateColumn.ColumnMode = ColumnMode.Fit;
            createDateColumn.Binding = new Binding("CreateDate");
            createDateColumn.Width = DataGridLength.Auto;
            grid.Columns.Insert(index, createDateColumn);
            index++;

            LorraniaDataGridDateColumn dueDateColumn = new LorraniaDataGridDateColumn();
            dueDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DueDate"));
            dueDateColumn.ColumnMode = ColumnMode.Fit;
            dueDateColumn.Binding = new Binding("DueDate");
            dueDateColumn.Width = DataGridLength.Auto;
            grid.Columns.Insert(index, dueDateColumn);
            index++;

            LorraniaDataGridTextColumn statusColumn = new LorraniaDataGridTextColumn();
            statusColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Status"));
            statusColumn.ColumnMode = ColumnMode.Fit;
            statusColumn.Binding = new Binding("RequestForQuoteStatus.Description");
            statusColumn.Width = DataGridLength.Auto;
            grid.Columns.Insert(index, statusColumn);
            index++;

            LorraniaDataGridTextColumn userColumn = new LorraniaDataGridTextColumn();
            userColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AssignedEstimator"));
            userColumn.ColumnMode = ColumnMode.Fit;
            userColumn.Binding = new Binding("User1.FullName");
            userColumn.Width = DataGridLength.Auto;
            grid.Columns.Insert(index, userColumn);
            index++;

            LorraniaDataGridTextColumn approvedByColumn = new LorraniaDataGridTextColumn();
            approvedByColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ApprovedBy"));
            approvedByColumn.ColumnMode = ColumnMode.Fit;
            approvedByColumn.Binding = new Binding("User.FullName");
            approvedByColumn.Width = DataGridLength.Auto;
            grid.Columns.Insert(index, approvedByColumn);
            index++;

            LorraniaDataGridDateColumn approveDateColumn = new LorraniaDataGridDateColumn();
            approveDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ApprovedDate"));
            approveDateColumn.ColumnMode = ColumnMode.Fit;
            approveDateColumn.Binding = new Binding("ApproveDate");
            approveDateColumn.Width = DataGridLength.Auto;
            grid.Columns.Insert(index, approveDateColumn);
            index++;

            // The grid is named and its preferences are loaded only after every column has been
            // inserted, so the preferences can apply only to columns that already exist.
            grid.Name = "RequestForQuoteReport";
            grid.LoadUserPreferences();

            LorraniaGrid lorraniaGrid = new LorraniaGrid();
            lorraniaGrid.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            lorraniaGrid.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            lorraniaGrid.Children.Add(grid);

            // Places the grid in the first row and column of the wrapping LorraniaGrid.
            Grid.SetColumn(grid, 0);
            Grid.SetRow(grid, 0);

            LorraniaContentControl control = new LorraniaContentControl();
            control.Content = lorraniaGrid;
            LorraniaDockWindow dockWindow = new LorraniaDockWindow();
            dockWindow.CloseButtonVisibility = Visibility.Visible;
            dockWindow.Header = LorraniaGUILanguage.GetGUIText("Common", "Result");
            dockWindow.Content = control;

            // Appends when replace is off or when there are no windows yet. Otherwise the selected
            // tab is swapped in place, so the tab keeps its position.
            if (!this.replaceCurrentWindowCheckBox.IsChecked.Value || this.mainDockWindowGroup.Items.Count == 0)
            {
                this.mainDockWindowGroup.Items.Add(dockWindow);
            }
            else
            {
                int index1 = this.mainDockWindowGroup.SelectedIndex;
                this.mainDockWindowGroup.Items.RemoveAt(index1);
                this.mainDockWindowGroup.Items.Insert(index1, dockWindow);
            }
            // The group and its parent panel may be collapsed before the first result; both are
            // shown here so the new window is visible.
            if (this.mainDockWindowGroup.Visibility == Visibility.Collapsed)
            {
                this.mainDockWindowGroup.Visibility = Visibility.Visible;
            }

            LorraniaSplitPanel panel = this.mainDockWindowGroup.Parent as LorraniaSplitPanel;
            if (panel != null && panel.Visibility == Visibility.Collapsed)
            {
                panel.Visibility = Visibility.Visible;
            }

            // Selecting and focusing the new window brings the latest result to the front.
            // DisplayResult then stores the returned window in DockWindow.
            dockWindow.IsSelected = true;
            dockWindow.FocusContent();
            return dockWindow;
        }

        private void DataGrid_ColumnDisplayIndexChanged(object sender, DataGridColumnEventArgs e)
        {
            // Saves the grid's preferences each time a column is moved.
            LorraniaDataGrid grid = sender as LorraniaDataGrid;
            grid.SaveUserPreferences();
        }

        private void DataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Marked handled so the double-click does not travel on to parent elements.
            e.Handled = true;
            LorraniaDataGrid dataGrid = sender as LorraniaDataGrid;

            // Uses the grid's current item, the row holding the current cell. A null current item,
            // or one that is not a RequestForQuote, opens nothing.
            RequestForQuote requestForQuote = dataGrid.CurrentItem as RequestForQuote;
            if (requestForQuote != null)
            {
                UIManager.UIManager.ShowRequestForQuoteMaintenanceWindow(requestForQuote);
            }
        }

        #endregion
        #region Report

        /// <summary>
        /// Picks the report design from the report type code. Only one code gives a report; any
        /// other code, or a missing division report or Report, returns null. A null code becomes ""
        /// so that it falls to the default case.
        /// </summary>
        protected override Lorrania.Controls.LorraniaReport CreateReport(ReportDivision reportDivision)
        {
            Lorrania.Controls.LorraniaReport report = null;

            if (reportDivision != null)
            {
                Lorrania.BusinessObjects.Report rep = reportDivision.Report;
                if (rep != null)
                {
                    ReportType type = rep.ReportType;
                    string code = type.Code;
                    switch (code ?? "")
                    {
                        case "017001":
                            report = new Lorrania.Quoting.Report.Design.RequestForQuoteListReport();
                            break;
                        default:
                            break;
                    }
                }
            }

            return report;
        }

        /// <summary>
        /// Prints the rows already shown in the selected result window rather than running a new
        /// query.
        /// </summary>
        protected override object LoadReportData(ReportDivision reportDivision)
        {
            return GetCurrentDataTable(reportDivision);
        }

        private object GetCurrentDataTable(ReportDivision reportDivision)
        {
            // Returns null when no result grid is selected, so there is nothing to print.
            LorraniaDataGrid grid = GetSelectedLorraniaDataGrid();
            if (grid == null)
                return null;

            // ShowDockWindow always binds an ObservableCollection<RequestForQuote>, so this cast
            // matches grids created here.
            ObservableCollection<RequestForQuote> dataSource = (ObservableCollection<RequestForQuote>)grid.ItemsSource;
            return dataSource;
        }

        /// <summary>
        /// No report parameters are set here; the report gets only the data collection from
        /// LoadReportData.
        /// </summary>
        protected override void SetReportParameters(Lorrania.Controls.LorraniaReport report)
        {
        }

        #endregion

        #region Expansion

        /// <summary>
        /// Expands or collapses all nine criteria expanders together, according to p.
        /// </summary>
        protected override void SetExpansion(bool p)
        {
            this.customerExpander.IsExpanded = p;
            this.divisionExpander.IsExpanded = p;
            this.estimatorExpander.IsExpanded = p;
            this.itemExpander.IsExpanded = p;
            this.itemClassExpander.IsExpanded = p;
            this.locationExpander.IsExpanded = p;
            this.catalogExpander.IsExpanded = p;
            this.requestForQuoteExpander.IsExpanded = p;
            this.sortByExpander.IsExpanded = p;
        }

        #endregion


        #region Button events

        /// <summary>
        /// Saves the current form as a named filter. A new filter first asks for a name, and
        /// cancelling (null) aborts. An existing filter is flagged as changed and its position in
        /// the list is kept. After a successful save, the stored copy is read back by Id and
        /// swapped into the list, so the combo shows what was stored.
        /// </summary>
        protected override void Save()
        {
            if (FilterCriteria == null || FilterCriteria.IsNew)
            {
                string criteriaName = Lorrania.Client.UIManager.UIManager.ShowNameDialog();
                if (criteriaName == null)
                    return;
                FilterCriteria = new ReportFilterCriteria();
                FilterCriteria.ReportFilterName = criteriaName;
            }

            SetCriteriaForSearchSave();

            FilterCriteria = SetFilterCriteria();
            int index = -1;
            if (!FilterCriteria.IsNew)
            {
                FilterCriteria.IsChanged = true;
                // IndexOf finds the filter's slot so that the re-read copy replaces it in place. A
                // result of -1 appends it instead.
                index = _reportFilterCriteria.IndexOf(FilterCriteria);
            }

            // If the save fails, the list and the selection are left untouched.
            // SaveReportFilterCriteriaData has already shown the error.
            if (!SaveReportFilterCriteriaData())
                return;

            // Depends on FilterCriteria.Id holding the saved record's Id after Save returns.
            FilterCriteria = _reportFilterCriterialManager.FindById(FilterCriteria.Id);

            if (index > -1)
            {
                _reportFilterCriteria.RemoveAt(index);
                _reportFilterCriteria.Insert(index, FilterCriteria);
            }
            else
            {
                _reportFilterCriteria.Add(FilterCriteria);
            }
            predefinedCriterialComboBox.SelectedItem = FilterCriteria;
        }

        /// <summary>
        /// Always asks for a name and saves a new filter, which is appended to the list. Nothing
        /// here checks the name against the names already in the list.
        /// </summary>
        protected override void SaveAs()
        {
            string criteriaName = Lorrania.Client.UIManager.UIManager.ShowNameDialog();
            if (criteriaName == null)
                return;

            FilterCriteria = new ReportFilterCriteria();
            FilterCriteria.ReportFilterName = criteriaName;

            SetCriteriaForSearchSave();

            FilterCriteria = SetFilterCriteria();

            if (!SaveReportFilterCriteriaData())
                return;

            FilterCriteria = _reportFilterCriterialManager.FindById(FilterCriteria.Id);
            _reportFilterCriteria.Add(FilterCriteria);
            predefinedCriterialComboBox.SelectedItem = FilterCriteria;
        }

        /// <summary>
        /// Builds the criteria for saving a filter, which differs from SetCriteria in several ways.
        /// It records the public flag. It copies To bounds even when they equal From, and copies
        /// the exact-match flag and all date fields as they are, even an end without a start. This
        /// lets the saved filter restore the form exactly.
        /// </summary>
        private void SetCriteriaForSearchSave()
        {
            CorrectSearchData();
            _searchCriteria.ResetAll();

            _searchCriteria.PublicSearch = this.publicCheckBox.IsChecked.Value;

            _searchCriteria.SearchByCustomerGroup = this.customerGroupRadioButton.IsChecked.Value;
            _searchCriteria.SearchByCustomerRange = this.customerRangeRadioButton.IsChecked.Value;
            
            if (this.customerGroupComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.CustomerGroup = this.customerGroupComboBox.ComboBox.SelectedItem as CustomerGroup;
            }
            
            if (this.customerRangeFromComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.CustomerRangeFrom = this.customerRangeFromComboBox.ComboBox.SelectedItem as Party;
                // Copied even when it equals the From bound, unlike SetCriteria, so that
                // SetFilterForm can restore both boxes.
                _searchCriteria.CustomerRangeTo = this.customerRangeToComboBox.ComboBox.SelectedItem as Party;
            }


            if (searchPartNumberFromTextBox.Text != string.Empty)
            {
                _searchCriteria.ItemRangeFrom = searchPartNumberFromTextBox.Text.Trim();
                _searchCriteria.ItemRangeTo = searchPartNumberToTextBox.Text.Trim();
            }
            // Stored even when no part number is given, so the checkbox state is restored with the
            // filter.
            _searchCriteria.ExactMatch = this.exactMatchCheckBox.IsChecked.Value;

            if (this.itemClassRangeFromComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.ItemClassRangeFrom = this.itemClassRangeFromComboBox.ComboBox.SelectedItem as ItemClass;
                _searchCriteria.ItemClassRangeTo = this.itemClassRangeToComboBox.ComboBox.SelectedItem as ItemClass;
            }

            if (this.locationRangeFromComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.LocationRangeFrom = this.locationRangeFromComboBox.ComboBox.SelectedItem as Location;
                _searchCriteria.LocationRangeTo = this.locationRangeToComboBox.ComboBox.SelectedItem as Location;
            }

            if (this.catalogComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.Catalog = this.catalogComboBox.ComboBox.SelectedItem as Catalog;
                if (this.catalogCategoriesComboBox.ComboBox.SelectedIndex > -1)
                {
                    _searchCriteria.CatalogCategory = this.catalogCategoriesComboBox.ComboBox.SelectedItem as CatalogCategory;
                }
            }

            if (this.divisionComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.Division = this.divisionComboBox.ComboBox.SelectedItem as Division;
            }

            if (this.estimatorComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.Estimator = this.estimatorComboBox.ComboBox.SelectedItem as User;
            }
            
            if (this.statusComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.RequestForQuoteStatus = this.statusComboBox.ComboBox.SelectedItem as RequestForQuoteStatus;
            }

            // Dates are copied without checking whether a start is set, so a partial range is kept
            // as entered.
            _searchCriteria.CloseDateRangeFrom = closeDateRangePicker.StartDate;
            _searchCriteria.CloseDateRangeTo = closeDateRangePicker.EndDate;
            _searchCriteria.CreateDateRangeFrom = createDateRangePicker.StartDate;
            _searchCriteria.CreateDateRangeTo = createDateRangePicker.EndDate;
            _searchCriteria.DueDateRangeFrom = dueDateRangePicker.StartDate;
            _searchCriteria.DueDateRangeTo = dueDateRangePicker.EndDate;
            _searchCriteria.FollowUpDateRangeFrom = followUpDateRangePicker.StartDate;
            _searchCriteria.FollowUpDateRangeTo = followUpDateRangePicker.EndDate;
            _searchCriteria.InquiryDateRangeFrom = inquiryDateRangePicker.StartDate;
            _searchCriteria.InquiryDateRangeTo = inquiryDateRangePicker.EndDate;
            _searchCriteria.ReceiveDateRangeFrom = receiveDateRangePicker.StartDate;
            _searchCriteria.ReceiveDateRangeTo = receiveDateRangePicker.EndDate;

            // CorrectSearchData has already filled every sort slot, so these casts find values.
            _searchCriteria.RequestForQuoteReportSortByOptionsEnumOne = (QuoteDictionary.RequestForQuoteReportSortByOptionsEnum)this.sortByComboBox1.ComboBox.SelectedValue;
            _searchCriteria.RequestForQuoteReportSortByOptionsEnumTwo = (QuoteDictionary.RequestForQuoteReportSortByOptionsEnum)this.sortByComboBox2.ComboBox.SelectedValue;
            _searchCriteria.RequestForQuoteReportSortByOptionsEnumThree = (QuoteDictionary.RequestForQuoteReportSortByOptionsEnum)this.sortByComboBox3.ComboBox.SelectedValue;
            _searchCriteria.RequestForQuoteReportSortByOptionsEnumFour = (QuoteDictionary.RequestForQuoteReportSortByOptionsEnum)this.sortByComboBox4.ComboBox.SelectedValue;
        }

        /// <summary>
        /// Normalises the criteria controls before a search or a save. For each of the three
        /// ranges, an empty To bound takes the From index, and reversed bounds are swapped; indexes
        /// follow each list's sorted order. For example, From 5 and To 2 become From 2 and To 5.
        /// From unselected (-1) with To 3 is left as it is, because 3 is not below -1.
        /// </summary>
        protected override void CorrectSearchData()
        {
            if (this.customerRangeToComboBox.ComboBox.SelectedIndex == -1)
            {
                this.customerRangeToComboBox.ComboBox.SelectedIndex = customerRangeFromComboBox.ComboBox.SelectedIndex;
            }
            if (this.customerRangeToComboBox.ComboBox.SelectedIndex < this.customerRangeFromComboBox.ComboBox.SelectedIndex)
            {
                int index = customerRangeToComboBox.ComboBox.SelectedIndex;
                this.customerRangeToComboBox.ComboBox.SelectedIndex = customerRangeFromComboBox.ComboBox.SelectedIndex;
                this.customerRangeFromComboBox.ComboBox.SelectedIndex = index;
            }


            if (this.itemClassRangeToComboBox.ComboBox.SelectedIndex == -1)
            {
                this.itemClassRangeToComboBox.ComboBox.SelectedIndex = itemClassRangeFromComboBox.ComboBox.SelectedIndex;
            }
            if (this.itemClassRangeToComboBox.ComboBox.SelectedIndex < this.itemClassRangeFromComboBox.ComboBox.SelectedIndex)
            {
                int index = itemClassRangeToComboBox.ComboBox.SelectedIndex;
                this.itemClassRangeToComboBox.ComboBox.SelectedIndex = itemClassRangeFromComboBox.ComboBox.SelectedIndex;
                this.itemClassRangeFromComboBox.ComboBox.SelectedIndex = index;
            }

            if (this.locationRangeToComboBox.ComboBox.SelectedIndex == -1)
            {
                this.locationRangeToComboBox.ComboBox.SelectedIndex = locationRangeFromComboBox.ComboBox.SelectedIndex;
            }
            if (this.locationRangeToComboBox.ComboBox.SelectedIndex < this.locationRangeFromComboBox.ComboBox.SelectedIndex)
            {
                int index = locationRangeToComboBox.ComboBox.SelectedIndex;
                this.locationRangeToComboBox.ComboBox.SelectedIndex = locationRangeFromComboBox.ComboBox.SelectedIndex;
                this.locationRangeFromComboBox.ComboBox.SelectedIndex = index;
            }

            // Clears the To part number when the From one is empty, when both are the same, or
            // when exact match is on, so that a search sends at most one part number in those
            // cases.
            if (searchPartNumberFromTextBox.Text == string.Empty || searchPartNumberFromTextBox.Text == searchPartNumberToTextBox.Text || this.exactMatchCheckBox.IsChecked == true)
            {
                searchPartNumberToTextBox.Text = string.Empty;
            }

            // Collects the selected sort slots in order, skipping empty ones, so the keys move
            // upward. For example, slots 1 and 3 selected with indexes 2 and 5 give [2, 5], which
            // the padding below turns into slot 1 = 2 and slot 2 = 5.
            List<int> selectedSortOptions = new List<int>();
            if (this.sortByComboBox1.ComboBox.SelectedIndex > -1)
                selectedSortOptions.Add(this.sortByComboBox1.ComboBox.SelectedIndex);
            if (this.sortByComboBox2.ComboBox.SelectedIndex > -1)
                selectedSortOptions.Add(this.sortByComboBox2.ComboBox.SelectedIndex);
            if (this.sortByComboBox3.ComboBox.SelectedIndex > -1)
                selectedSortOptions.Add(this.sortByComboBox3.ComboBox.SelectedIndex);
            if (this.sortByComboBox4.ComboBox.SelectedIndex > -1)
                selectedSortOptions.Add(this.sortByComboBox4.ComboBox.SelectedIndex);
            // Runs only when at least one slot is empty. All four combos are then rewritten from
            // the compacted list.
            if (selectedSortOptions.Count < 4)
            {
                for (int i = 0; i < 4; i++)
                {
                    // Pads with None's numeric value used as a list index, and stops once there
                    // are four entries. When nothing was selected, all four slots get that index.
                    selectedSortOptions.Add((int)QuoteDictionary.RequestForQuoteReportSortByOptionsEnum.None);
                    if (selectedSortOptions.Count == 4)
                        break;
                }
                for (int i = 0; i < selectedSortOptions.Count; i++)
                {
                    switch (i)
                    {
                        case 0:
                            this.sortByComboBox1.ComboBox.SelectedIndex = selectedSortOptions[i];
                            break;
                        case 1:
                            this.sortByComboBox2.ComboBox.SelectedIndex = selectedSortOptions[i];
                            break;
                        case 2:
                            this.sortByComboBox3.ComboBox.SelectedIndex = selectedSortOptions[i];
                            break;
                        case 3:
                            this.sortByComboBox4.ComboBox.SelectedIndex = selectedSortOptions[i];
                            break;
                        default:
                            break;
                    }
                }
            }

            // Slot 4 is checked first, then 3, then 2. A later slot that repeats an earlier key is
            // set back to None; two slots that both hold None match and are simply set to None
            // again.
            if (this.sortByComboBox4.ComboBox.SelectedIndex == this.sortByComboBox3.ComboBox.SelectedIndex
                || this.sortByComboBox4.ComboBox.SelectedIndex == this.sortByComboBox2.ComboBox.SelectedIndex
                || this.sortByComboBox4.ComboBox.SelectedIndex == this.sortByComboBox1.ComboBox.SelectedIndex)
            {//elements with same value as the column already chosen should not be selected
                this.sortByComboBox4.ComboBox.SelectedValue = QuoteDictionary.RequestForQuoteReportSortByOptionsEnum.None;
            }
            if (this.sortByComboBox3.ComboBox.SelectedIndex == this.sortByComboBox2.ComboBox.SelectedIndex
                || this.sortByComboBox3.ComboBox.SelectedIndex == this.sortByComboBox1.ComboBox.SelectedIndex)
            {//elements with same value as the column already chosen should not be selected
                this.sortByComboBox3.ComboBox.SelectedValue = QuoteDictionary.RequestForQuoteReportSortByOptionsEnum.None;
            }
            if (this.sortByComboBox2.ComboBox.SelectedIndex == this.sortByComboBox1.ComboBox.SelectedIndex)
            {//elements with same value as the column already chosen should not be selected
                this.sortByComboBox2.ComboBox.SelectedValue = QuoteDictionary.RequestForQuoteReportSortByOptionsEnum.None;
            }
        }

        /// <summary>
        /// Opens the advanced item search for the From part number, starting from the current text
        /// and from the search type, field and scope stored on the base. The search is limited to
        /// the selected division, or covers all divisions when none is selected. Picking an item
        /// stores those settings and fills in its part number; closing without an item clears the
        /// box.
        /// </summary>
        private void SearchItemFromButton_Click(object sender, RoutedEventArgs e)
        {
            // Ignored while a programmatic update is in progress.
            if (this.IsProcessing)
                return;

            Division division = this.divisionComboBox.ComboBox.SelectedItem as Division;
            int searchType = base.ItemFromSearchType;
            int searchBy = base.ItemFromSearchBy;
            int searchAt = base.ItemFromSearchAt;
            string word = this.searchPartNumberFromTextBox.Text.Trim();
            Item item = null;
            if (division != null)
            {
                Lorrania.Client.UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt, ref word, ref item, division.Id);
            }
            else //todas las divisiones
            {
                Lorrania.Client.UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt, ref word, ref item);
            }

            if (item != null)
            {
                base.ItemFromSearchType = searchType;
                base.ItemFromSearchBy = searchBy;
                base.ItemFromSearchAt = searchAt;
                this.searchPartNumberFromTextBox.Text = item.PartNumber;
            }
            else
            {
                this.searchPartNumberFromTextBox.Text = string.Empty;
            }
        }

        private void SearchPartNumberFromTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter opens the same search dialog. The click handler does not use its sender or
            // arguments, so passing nulls works.
            if (e.Key == Key.Return || e.Key == Key.Return)
            {
                SearchItemFromButton_Click(null, null);
            }
        }

        /// <summary>
        /// Same as the From search, but for the To part number and with its own stored search
        /// settings on the base.
        /// </summary>
        private void SearchItemToButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.IsProcessing)
                return;

            Division division = this.divisionComboBox.ComboBox.SelectedItem as Division;
            int searchType = base.ItemToSearchType;
            int searchBy = base.ItemToSearchBy;
            int searchAt = base.ItemToSearchAt;
            string word = this.searchPartNumberToTextBox.Text.Trim();
            Item item = null;
            if (division != null)
            {
                Lorrania.Client.UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt, ref word, ref item, division.Id);
            }
            else // todas las divisiones
            {
                Lorrania.Client.UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt, ref word, ref item);
            }

            if (item != null)
            {
                base.ItemToSearchType = searchType;
                base.ItemToSearchBy = searchBy;
                base.ItemToSearchAt = searchAt;
                this.searchPartNumberToTextBox.Text = item.PartNumber;
            }
            else
            {
                this.searchPartNumberToTextBox.Text = string.Empty;
            }
        }

        /// <summary>
        /// Packs _searchCriteria into the filter's generic slots, creating the filter if it is
        /// null. The dates go into Date01 to Date12. Lookups are stored as id text, for example a
        /// catalog Id of 7 as "7". Flags are stored as "True" or "False", sort keys as enum names,
        /// and slots 22 to 60 are emptied. The predefined-criteria handler reads the same layout
        /// back. Each lookup property is dereferenced for its Id.
        /// </summary>
        protected override Lorrania.BusinessObjects.ReportFilterCriteria SetFilterCriteria()
        {
            if (FilterCriteria == null)
            {
                FilterCriteria = new ReportFilterCriteria();
            }

            // Stamps the user's current division and user, which the saved-filter query filters
            // on. The division chosen in the form goes separately into Criteria06.
            FilterCriteria.Division = UserContext.CurrentDivision;
            // Uses the same code as the saved-filter query in
            // LoadPredefinedCriteriaComboBoxesData.
            FilterCriteria.ReportType = _reportTypeManager.FindByCode("016001");
            FilterCriteria.User = UserContext.CurrentUser;
            FilterCriteria.PublicFlag = this.publicCheckBox.IsChecked.Value;
            FilterCriteria.Date01 = _searchCriteria.CloseDateRangeFrom;
            FilterCriteria.Date02 = _searchCriteria.CloseDateRangeTo;
            FilterCriteria.Date03 = _searchCriteria.CreateDateRangeFrom;
            FilterCriteria.Date04 = _searchCriteria.CreateDateRangeTo;
            FilterCriteria.Date05 = _searchCriteria.DueDateRangeFrom;
            FilterCriteria.Date06 = _searchCriteria.DueDateRangeTo;
            FilterCriteria.Date07 = _searchCriteria.FollowUpDateRangeFrom;
            FilterCriteria.Date08 = _searchCriteria.FollowUpDateRangeTo;
            FilterCriteria.Date09 = _searchCriteria.InquiryDateRangeFrom;
            FilterCriteria.Date10 = _searchCriteria.InquiryDateRangeTo;
            FilterCriteria.Date11 = _searchCriteria.ReceiveDateRangeFrom;
            FilterCriteria.Date12 = _searchCriteria.ReceiveDateRangeTo;
            FilterCriteria.Criteria01 = _searchCriteria.Catalog.Id.ToString();
            FilterCriteria.Criteria02 = _searchCriteria.CatalogCategory.Id.ToString();
            FilterCriteria.Criteria03 = _searchCriteria.CustomerGroup.Id.ToString();
            FilterCriteria.Criteria04 = _searchCriteria.CustomerRangeFrom.Id.ToString();
            FilterCriteria.Criteria05 = _searchCriteria.CustomerRangeTo.Id.ToString();
            FilterCriteria.Criteria06 = _searchCriteria.Division.Id.ToString();
            FilterCriteria.Criteria07 = _searchCriteria.ItemClassRangeFrom.Id.ToString();
            FilterCriteria.Criteria08 = _searchCriteria.ItemClassRangeTo.Id.ToString();
            FilterCriteria.Criteria09 = _searchCriteria.ItemRangeFrom;
            FilterCriteria.Criteria10 = _searchCriteria.ItemRangeTo;
            FilterCriteria.Criteria11 = _searchCriteria.ExactMatch.ToString();
            FilterCriteria.Criteria12 = _searchCriteria.LocationRangeFrom.Id.ToString();
            FilterCriteria.Criteria13 = _searchCriteria.LocationRangeTo.Id.ToString();
            FilterCriteria.Criteria14 = _searchCriteria.RequestForQuoteStatus.Id.ToString();
            FilterCriteria.Criteria15 = _searchCriteria.SearchByCustomerGroup.ToString();
            FilterCriteria.Criteria16 = _searchCriteria.SearchByCustomerRange.ToString();
            FilterCriteria.Criteria17 = _searchCriteria.RequestForQuoteReportSortByOptionsEnumOne.ToString();
            FilterCriteria.Criteria18 = _searchCriteria.RequestForQuoteReportSortByOptionsEnumTwo.ToString();
            FilterCriteria.Criteria19 = _searchCriteria.RequestForQuoteReportSortByOptionsEnumThree.ToString();
            FilterCriteria.Criteria20 = _searchCriteria.RequestForQuoteReportSortByOptionsEnumFour.ToString();
            FilterCriteria.Criteria21 = _searchCriteria.Estimator.Id.ToString();
            // Emptying the unused slots means an overwritten filter keeps no values left over from
            // earlier contents.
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
        /// Stores FilterCriteria and returns whether the caller may go on. A missing filter or
        /// manager skips the store and still returns true. An exception shows the error, lowers
        /// IsProcessing and returns false, so Save and SaveAs stop before touching the list.
        /// </summary>
        protected override bool SaveReportFilterCriteriaData()
        {
            if (FilterCriteria != null && _reportFilterCriterialManager != null)
            {
                this.IsProcessing = true;

                try
                {
                    _reportFilterCriterialManager.Save(FilterCriteria);
                }
                catch (Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveReportFilterCriteriaErrorDialogMessage", new string[] { ex.ToString() }));
                    this.IsProcessing = false;
                    return false;
                }

                this.IsProcessing = false;
            }
            return true;
        }

        /// <summary>
        /// Deletes the current filter after the user confirms. If the store delete fails, nothing
        /// else changes. Otherwise the filter is removed from the list, the combo selection and
        /// FilterCriteria are cleared, and the form is reset to its defaults.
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
                    // The selection is cleared while IsProcessing is raised. The
                    // predefined-criteria handler also ignores a null selection, so the form is
                    // not reloaded from the deleted filter.
                    this.IsProcessing = true;
                    predefinedCriterialComboBox.SelectedItem = null;
                    FilterCriteria = null;
                    this.IsProcessing = false;
                    SetControlDefaultValues();
                }
            }
        }

        /// <summary>
        /// The guard checks the list and the manager, not FilterCriteria; DeleteCriteria has
        /// already checked that FilterCriteria is set. A failure shows the error and returns false.
        /// </summary>
        protected override bool DeleteReportFilterCriteriaData()
        {
            if (_reportFilterCriteria != null && _reportFilterCriterialManager != null)
            {
                this.IsProcessing = true;
                try
                {
                    _reportFilterCriterialManager.Delete(FilterCriteria);
                }
                catch (Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteReportFilterCriteriaErrorDialogMessage", new string[] { ex.ToString() }));
                    this.IsProcessing = false;
                    return false;
                }
                this.IsProcessing = false;
            }
            return true;
        } 
        #endregion
        #endregion
    }
}
