using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Lorrania.Client.Search
{
    /// <summary>
    /// Interaction logic for RouterSearch.xaml
    /// </summary>
    public partial class RouterSearch
    {
        // Property
        #region Property
        public SearchMode SearchMode { get; set; }

        #region Normal

        /// <summary>
        /// Search field used while SearchMode is Normal; it is kept apart from the Advance copy so
        /// that switching modes does not lose either choice.
        /// </summary>
        private Lorrania.BusinessObjects.Enums.RouterDictionary.RouterSearchByEnum _normalSearchBy;

        private Lorrania.BusinessObjects.Enums.SearchDictionary.SearchAtEnumAdv _normalSearchAt;

        /// <summary>
        /// Archive flag for Normal mode, read and written only through IncludeArchived.
        /// </summary>
        private bool _normalIncludeArchive;

        #endregion

        #region Advance

        /// <summary>
        /// Advance-mode counterparts of the Normal fields; they are filled from the values the
        /// advance search dialog returns, and SearchData and SetupControls use them once SearchMode
        /// is Advance.
        /// </summary>
        private Lorrania.BusinessObjects.Enums.RouterDictionary.RouterSearchByEnum _advanceSearchBy;

        private Lorrania.BusinessObjects.Enums.SearchDictionary.SearchAtEnumAdv _advanceSearchAt;

        private bool _advanceIncludeArchive;

        #endregion

        /// <summary>
        /// Router search option.
        /// </summary>
        public Lorrania.BusinessObjects.Enums.RouterDictionary.RouterSearchByEnum SearchBy
        {
            get
            {
                // Routes to the Normal or Advance field; any other SearchMode reads as 0 and drops
                // writes, so a value set before a mode is chosen is lost.
                switch (this.SearchMode)
                {
                    case SearchMode.Normal:
                        return _normalSearchBy;
                    case SearchMode.Advance:
                        return _advanceSearchBy;
                    default:
                        return 0;
                }
            }
            set
            {
                switch (this.SearchMode)
                {
                    case SearchMode.Normal:
                        _normalSearchBy = value;
                        break;
                    case SearchMode.Advance:
                        _advanceSearchBy = value;
                        break;
                    default:
                        break;
                }
            }
        }


        /// <summary>
        /// Search at option.
        /// </summary>
        public Lorrania.BusinessObjects.Enums.SearchDictionary.SearchAtEnumAdv SearchAt
        {
            get
            {
                // Same routing as SearchBy: the Normal or Advance field, and 0 for any other mode.
                switch (this.SearchMode)
                {
                    case SearchMode.Normal:
                        return _normalSearchAt;
                    case SearchMode.Advance:
                        return _advanceSearchAt;
                    default:
                        return 0;
                }
            }
            set
            {
                switch (this.SearchMode)
                {
                    case SearchMode.Normal:
                        _normalSearchAt = value;
                        break;
                    case SearchMode.Advance:
                        _advanceSearchAt = value;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Is include archive?
        /// </summary>
        public bool IncludeArchived
        {
            get
            {
                // Falls back to false for any mode other than Normal or Advance.
                if (this.SearchMode == SearchMode.Normal)
                {
                    return _normalIncludeArchive;
                }
                else if (this.SearchMode == SearchMode.Advance)
                {
                    return _advanceIncludeArchive;
                }

                return false;
            }
            set
            {
                // Writes made in any other mode are ignored.
                if (this.SearchMode == SearchMode.Normal)
                {
                    _normalIncludeArchive = value;
                }
                else if (this.SearchMode == SearchMode.Advance)
                {
                    _advanceIncludeArchive = value;
                }
            }
        }

        #endregion

        #region Variable

        /// <summary>
        /// These managers are resolved in Initialize and stay null until then, so searching, adding
        /// and saving all depend on Initialize having run.
        /// </summary>
        private Services.Maintenance.Service.IActivityLogManager _activityLogManager;
        private Services.WorkOrders.Service.IRouterManager _routerManager;
        private Services.Maintenance.Service.IItemManager _itemManager;

        /// <summary>
        /// Item search dialog state that persists across AddRouter calls; these fields are passed
        /// by ref, so the dialog reopens with the last search type, scope and text, and the
        /// empty-string start keeps the first ref argument non-null.
        /// </summary>
        private string _searchValue = string.Empty;

        private int _searchType;

        private int _searchAt;
        #endregion

        #region Custom Event

        /// <summary>
        /// Registered with bubble routing so that containers of this panel can react to selection
        /// changes in the router list without reaching into the inner list view.
        /// </summary>
        public static readonly RoutedEvent SelectionChangedEvent = EventManager.RegisterRoutedEvent("SelectionChanged", RoutingStrategy.Bubble, typeof(SelectionChangedEventHandler), typeof (RouterSearch));

        public event SelectionChangedEventHandler SelectionChanged
        {
            add { AddHandler(SelectionChangedEvent, value); }
            remove { RemoveHandler(SelectionChangedEvent, value); }
        }

        /// <summary>
        /// Raised when a router row is double-clicked with the left button; the inner list view is
        /// the event source.
        /// </summary>
        public static readonly RoutedEvent ItemMouseDoubleClickEvent = EventManager.RegisterRoutedEvent("ItemMouseDoubleClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(RouterSearch));

        public event RoutedEventHandler ItemMouseDoubleClick
        {
            add { AddHandler(ItemMouseDoubleClickEvent, value); }
            remove { RemoveHandler(ItemMouseDoubleClickEvent, value); }
        }

        #endregion

        #region Constructor
        public RouterSearch()
        {
            InitializeComponent();
        }
        #endregion

        #region Methods

        #region Set Up

        public override void Initialize()
        {
            // The managers and MainListControl are assigned before base.Initialize runs, so that
            // call already finds them in place.
            _activityLogManager = Services.ManagerFactory.GetInstance().GetManager<Services.Maintenance.Service.IActivityLogManager>();
            _routerManager = Services.ManagerFactory.GetInstance().GetManager<Services.WorkOrders.Service.IRouterManager>();
            _itemManager = Services.ManagerFactory.GetInstance().GetManager<Services.Maintenance.Service.IItemManager>();

            this.MainListControl = routerListListView;

            base.Initialize();
        }

        #endregion

        #region Private method

        #region Load Data

        protected override void LoadControlsData()
        {
            // Need to load before main search!
            LoadSearchByComboBoxData();
            LoadSearchAtComboBoxData();

            // Both combos get their key/value sources before the base loading runs; SetupControls
            // selects entries by enum key, and that only matches once ItemsSource is set.
            base.LoadControlsData();
        }

        /// <summary>
        /// Will load data to search by combo box.
        /// </summary>
        private void LoadSearchByComboBoxData()
        {
            // IsProcessing guards the rebinding, because replacing ItemsSource can fire
            // SelectionChanged, which would otherwise start a search.
            this.IsProcessing = true;

            // Clearing first forces the combo to rebind even when the same dictionary instance is
            // assigned again; entries show their Value, and SelectedValue yields their Key.
            searchByComboBox.ComboBox.ItemsSource = null;
            searchByComboBox.ComboBox.ItemsSource = Lorrania.Client.Dictionary.RouterDictionary.RouterSearchBy;
            searchByComboBox.DisplayMemberPath = "Value";
            searchByComboBox.ComboBox.SelectedValuePath = "Key";

            this.IsProcessing = false;
        }

        private void LoadSearchAtComboBoxData()
        {
            this.IsProcessing = true;

            // Same pattern for the scope combo, bound to the advance search-at dictionary.
            searchAtComboBox.ComboBox.ItemsSource = null;
            searchAtComboBox.ComboBox.ItemsSource = Lorrania.Client.Dictionary.SearchDictionary.SearchAtAdv;
            searchAtComboBox.ComboBox.DisplayMemberPath = "Value";
            searchAtComboBox.ComboBox.SelectedValuePath = "Key";

            this.IsProcessing = false;
        }
        #endregion

        #region Button

        /// <summary>
        /// Empty override that does not call base.SetMainButtonsStatus, so no button state is
        /// changed here.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
        }

        #endregion

        #endregion

        #region Control

        #region Set Up

        protected override void SetupControls()
        {
            this.IsProcessing = true;

            // Normal and Advance restore that mode's saved field and scope but keep the current
            // text; any other mode resets to part number and All and clears the text. Because
            // SelectedValue and Text are set under IsProcessing, the change handlers return early,
            // and only the Search call below runs.
            switch (this.SearchMode)
            {
                case SearchMode.Normal:
                    searchByComboBox.ComboBox.SelectedValue = this._normalSearchBy;
                    searchAtComboBox.ComboBox.SelectedValue = this._normalSearchAt;
                    
                    break;
                case SearchMode.Advance:
                    searchByComboBox.ComboBox.SelectedValue = this._advanceSearchBy;
                    searchAtComboBox.ComboBox.SelectedValue = this._advanceSearchAt;
                    break;
                default:
                    searchByComboBox.ComboBox.SelectedValue = BusinessObjects.Enums.RouterDictionary.RouterSearchByEnum.PartNumber;
                    searchAtComboBox.ComboBox.SelectedValue = BusinessObjects.Enums.SearchDictionary.SearchAtEnumAdv.All;
                    searchValueTextBox.Text = string.Empty;
                    
                    break;
            }

            this.IsProcessing = false;

            // Runs one search with the restored settings, then focuses the text box so the user
            // can type at once.
            Search();

            searchValueTextBox.Focus();
        }

        #endregion

        #region Search

        protected override object SearchData()
        {
            object result = null;

            // Both modes query the same way, each with its own field and scope. Blank or
            // whitespace-only text, a null manager result or any other mode all give null, which
            // LoadMainListControlData shows as an empty list. The text is trimmed, so "  abc "
            // searches for "abc".
            switch (this.SearchMode)
            {
                case SearchMode.Normal:

                    if (searchValueTextBox.Text.Trim().Length > 0)
                    {
                        // Find router base by value
                        List<BusinessObjects.Router> routerList = _routerManager.FindByCondition(this._normalSearchBy, this._normalSearchAt,
                            searchValueTextBox.Text.Trim(), null);

                        if (routerList != null)
                        {
                            // Wrapped as an ObservableCollection, the type LoadMainListControlData
                            // casts to; a result of any other type would be shown as an empty
                            // list.
                            result = new ObservableCollection<BusinessObjects.Router>(routerList);
                        }
                    }
                    break;
                case SearchMode.Advance:

                    if (searchValueTextBox.Text.Trim().Length > 0)
                    {
                        // Find router base by value
                        List<BusinessObjects.Router> routerList = _routerManager.FindByCondition(this._advanceSearchBy, this._advanceSearchAt,
                            searchValueTextBox.Text.Trim(), null);

                        if (routerList != null)
                        {
                            result = new ObservableCollection<BusinessObjects.Router>(routerList);
                        }
                    }

                    break;
            }

            return result;
        }

        protected override void LoadMainListControlData(object resultData)
        {
            this.IsProcessing = true;

            // ItemsSource is cleared first, so a null or unexpected result leaves the list empty
            // instead of showing the previous search.
            routerListListView.ItemsSource = null;
            var routerList = resultData as ObservableCollection<BusinessObjects.Router>;

            #region Sorting Column

            if (routerList != null)
            {
                List<BusinessObjects.Router> routerSortList = routerList.ToList();
                // OrderBy is a stable sort, so the earlier descending Id order survives as the
                // tie-break within a part number. Example: Ids 5 (B), 7 (A) and 9 (A) become 9, 7,
                // 5 after the first sort and stay 9 (A), 7 (A), 5 (B) after sorting by part
                // number.
                routerSortList = routerSortList.OrderByDescending(r => r.Id)
                    .OrderBy(r => r.PartNumber).ToList();

                routerList = new ObservableCollection<BusinessObjects.Router>(routerSortList);
            }

            #endregion

            if (routerList != null)
            {
                routerListListView.ItemsSource = routerList;
            }

            // The columns are rebuilt on every load, even when the result was null.
            SetupMainListControl();

            this.IsProcessing = false;
        }

        private void SetupMainListControl()
        {
            // A fresh GridView is created each time, so columns never pile up across loads; the
            // user may reorder them.
            var gridView = new GridView { AllowsColumnReorder = true};
            gridView.Columns.Clear();

            // columnIndex tracks the next free slot, so the columns appear in the order they are
            // added: router number, date, part number, revision, description.
            int columnIndex = 0;

            GridViewColumn column;

            column = Setup.Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.Normal,
                                                       Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common",
                                                                                               "RouterNumberShort"),
                                                       System.Windows.TextAlignment.Center,
                                                       "RouterNumber",
                                                       System.Windows.TextAlignment.Left,
                                                       null, double.NaN);
            gridView.Columns.Insert(columnIndex, column);
            ++columnIndex;

            column = Setup.Setup.AddListViewDateColumn(Lorrania.Controls.ColumnMode.Normal,
                                                       Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "DateStamp"),
                                                       System.Windows.TextAlignment.Center, "DateStamp",
                                                       System.Windows.TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(columnIndex, column);
            ++columnIndex;

            // Part number, revision and description are bound through the router's Item, not
            // through the router's own PartNumber and Revision properties.
            column = Setup.Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.Normal,
                                                       Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "PartNumber"),
                                                       System.Windows.TextAlignment.Center,
                                                       "Item.PartNumberExtend",
                                                       System.Windows.TextAlignment.Left,
                                                       null, double.NaN);
            gridView.Columns.Insert(columnIndex, column);
            ++columnIndex;

            column = Setup.Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.Normal,
                                                       Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Revision"),
                                                       System.Windows.TextAlignment.Center,
                                                       "Item.Revision",
                                                       System.Windows.TextAlignment.Left,
                                                       null, double.NaN);
            gridView.Columns.Insert(columnIndex, column);
            ++columnIndex;

            column = Setup.Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.Normal,
                                                       Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common",
                                                                                               "Description"),
                                                       System.Windows.TextAlignment.Center,
                                                       "Item.Description",
                                                       System.Windows.TextAlignment.Left,
                                                       null, double.NaN);
            gridView.Columns.Insert(columnIndex, column);
            ++columnIndex;

            routerListListView.View = gridView;
        }

        /// <summary>
        /// Will find the route and select it.
        /// </summary>
        /// <param name="currentRouter">Router that will be selected.</param>
        public void Select(BusinessObjects.Router currentRouter)
        {
            // IndexOf gives -1 when the router is not listed, and setting SelectedIndex to -1
            // clears the selection. IsProcessing is raised around the change, but
            // RouterListListView_SelectionChanged does not check it, so the panel's
            // SelectionChanged event still fires.
            var index = routerListListView.Items.IndexOf(currentRouter);

            this.IsProcessing = true;

            routerListListView.SelectedIndex = index;

            this.IsProcessing = false;
        }

        public void Select(int index)
        {
            // Same as the router overload but with an index the caller supplies; -1 clears the
            // selection.
            this.IsProcessing = true;

            routerListListView.SelectedIndex = index;

            this.IsProcessing = false;
        }

        /// <summary>
        /// Gets items count.
        /// </summary>
        /// <returns></returns>
        public int GetItemCount()
        {
            return routerListListView.Items.Count;
        }

        /// <summary>
        /// Gets index of current router.
        /// </summary>
        /// <returns></returns>
        public int GetItemIndexOf(BusinessObjects.Router router)
        {
            return routerListListView.Items.IndexOf(router);
        }

        /// <summary>
        /// Gets router at index.
        /// </summary>
        /// <param name="index">index.</param>
        /// <returns>Router.</returns>
        public BusinessObjects.Router GetItem(int index)
        {
            // Valid indexes run from 0 to GetItemCount() - 1; an entry that is not a Router comes
            // back as null.
            return routerListListView.Items.GetItemAt(index) as Lorrania.BusinessObjects.Router;
        }

        /// <summary>
        /// Gets selected index.
        /// </summary>
        /// <returns></returns>
        public int GetSelectedIndex()
        {
            return routerListListView.SelectedIndex;
        }

        /// <summary>
        /// Gets selected router.
        /// </summary>
        /// <returns></returns>
        public BusinessObjects.Router GetSelectedItem()
        {
            // Null when nothing is selected.
            return routerListListView.SelectedItem as Lorrania.BusinessObjects.Router;
        }

        /// <summary>
        /// Gets previous router of selected index if available.
        /// </summary>
        /// <returns></returns>
        public BusinessObjects.Router GetPreviousItem()
        {
            Lorrania.BusinessObjects.Router previousRouter = null;
            // Steps back from the selection: with index 3 selected it yields the item at 2. With
            // the first row selected it yields the second row (index 1) instead, or null when the
            // list has only one row; with no selection (-1) the index stays -1 and the result is
            // null.
            int index = routerListListView.SelectedIndex;

            if (index == 0)
            {
                // We don't want see any error
                index = 1;
            }
            else if (index > 0)
            {
                --index;
            }

            // This bounds check handles both the index 1 case on a one-row list and the unselected
            // -1 case.
            if (index >= 0 && index < routerListListView.Items.Count)
            {
                previousRouter = routerListListView.Items.GetItemAt(index) as Lorrania.BusinessObjects.Router;
            }

            return previousRouter;
        }

        #endregion

        #region Event Handler

        private void SearchByComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Skips changes that code makes under IsProcessing; a user change stores the new field
            // in the current mode's setting and searches again.
            if (this.IsProcessing == true)
            {
                return;
            }

            if (searchByComboBox.ComboBox.SelectedValue != null)
            {
                SearchBy = (BusinessObjects.Enums.RouterDictionary.RouterSearchByEnum)searchByComboBox.ComboBox.SelectedValue;
            }
            else
            {
                // A cleared selection stores 0 instead of keeping the previous field.
                SearchBy = 0;
            }

            Search();
        }

        private void SearchAtComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsProcessing == true)
            {
                return;
            }

            // Stores the scope in the current mode's setting through SearchAt, then searches
            // again.
            SearchAt = (BusinessObjects.Enums.SearchDictionary.SearchAtEnumAdv)searchAtComboBox.ComboBox.SelectedValue;

            Search();
        }

        private void SearchValueTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (this.IsProcessing == true)
            {
                return;
            }

            // Searches on every text change, so each keystroke queries the router manager, and
            // blank text gives an empty list.
            Search();
        }

        private void AdvanceSearchButton_Click(object sender, RoutedEventArgs e)
        {
            // The dialog starts from the Advance settings and the trimmed text; searchBy,
            // searchAt, searchValue and resultList come back by ref.
            var searchBy = _advanceSearchBy;
            var searchAt = _advanceSearchAt;
            string searchValue = searchValueTextBox.Text.Trim();
            var includeArchive = _advanceIncludeArchive;
            ObservableCollection<BusinessObjects.Router> resultList = null;

            UIManager.UIManager.ShowRouterAdvanceSearchDialog(ref searchBy, ref searchAt,
                                                          ref searchValue, ref resultList, null);

            // A null resultList leaves the mode, the settings and the list unchanged. Otherwise
            // the panel switches to Advance, keeps the dialog's field and scope, and shows the
            // dialog's results directly instead of querying again.
            if (resultList != null)
            {
                this.SearchMode = SearchMode.Advance;
                this._advanceSearchBy = searchBy;
                this._advanceSearchAt = searchAt;
                this._advanceIncludeArchive = includeArchive;
                LoadMainListControlData(resultList);

                // The returned text is written under IsProcessing so that TextChanged does not run
                // a new search over the dialog's results; the selection is then cleared.
                this.IsProcessing = true;
                searchValueTextBox.Text = searchValue;
                routerListListView.SelectedIndex = -1;
                this.IsProcessing = false;
            }
        }

        private void RouterListListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Re-raises the list's change as the panel's own SelectionChanged routed event with
            // the same removed and added items; because RaiseEvent is called on this panel with no
            // source set, the panel becomes the source.
            var eventArgs = new SelectionChangedEventArgs(SelectionChangedEvent, e.RemovedItems, e.AddedItems);
            RaiseEvent(eventArgs);
        }

        private void RouterListListView_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Acts only when the left button is down at the time of the double click and the
            // sender is a LorraniaListView, which becomes the event's source.
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
            {
                var control = sender as Lorrania.Controls.LorraniaListView;
                if (control != null)
                {
                    RoutedEventArgs args = new RoutedEventArgs(ItemMouseDoubleClickEvent, control);
                    RaiseEvent(args);
                }
            }
        }

        #endregion

        #region Add Router

        private void AddRouterButton_Click(object sender, RoutedEventArgs e)
        {
            AddRouter();
        }

        /// <summary>
        /// Will show message to validate the action.
        /// </summary>
        private bool ValidateAddRouter()
        {
            // Returns the result of the confirmation box shown with the add-router message.
            bool result = UIManager.UIManager.ShowConfirmationMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Router",
                                                             "AddNewRouterConfirmationDialogMessage"));

            return result;
        }

        private void AddRouter()
        {
            // Search item first
            BusinessObjects.Item item = null;

            // searchType is a fresh local on each call, unlike the other dialog arguments, which
            // persist in fields.
            int searchType = 0;

            // The item the user picks comes back through the item ref argument and stays null if
            // the dialog sets none.
            UIManager.UIManager.ShowItemAdvanceSearchDialog(ref this._searchType, ref searchType,
                                                          ref this._searchAt,
                                                          ref this._searchValue, ref item);

            BusinessObjects.Router routerAdded = null;

            // No router is created when no item comes back. The item is reloaded by Id through the
            // item manager before its values are copied into the router.
            if (item != null)
            {
                item = this._itemManager.FindById(item.Id);
                
                // Prepare the router.
                routerAdded = new Lorrania.BusinessObjects.Router();
                routerAdded.Item = item;
                routerAdded.Customer = item.Party;
                // DateStamp holds today's date with no time part, while LastChangedDateStamp holds
                // the current time.
                routerAdded.DateStamp = DateTime.Today;
                routerAdded.Division = UserContext.CurrentDivision;
                routerAdded.EngineeringChange = false;
                routerAdded.LastChangedDateStamp = DateTime.Now;
                routerAdded.RouterType = (byte)BusinessObjects.Enums.RouterDictionary.RouterTypeEnum.NormalRouter;
                // Takes the first cached router status with code "002", or null if the cache has
                // none.
                routerAdded.RouterStatus = Lorrania.Services.Cache.CachedData.RouterStatusList.Where(rs => rs.Code == "002").FirstOrDefault();
                routerAdded.User1 = UserContext.CurrentUser;

                // Item
                if (routerAdded.Item.ExpectReleaseDays != null)
                {
                    // Each nullable day count of the item is copied as it is, or set to 0 when the
                    // item has none; for example, a null LeadTime becomes 0.
                    routerAdded.ExpectReleaseDays = routerAdded.Item.ExpectReleaseDays;
                }
                else
                {
                    routerAdded.ExpectReleaseDays = 0;
                }

                if (routerAdded.Item.LeadTime != null)
                {
                    routerAdded.LeadTime = routerAdded.Item.LeadTime;
                }
                else
                {
                    routerAdded.LeadTime = 0;
                }

                if (routerAdded.Item.ProductDays != null)
                {
                    routerAdded.ProductDays = routerAdded.Item.ProductDays;
                }
                else
                {
                    routerAdded.ProductDays = 0;
                }

                if (routerAdded.Item.ProjectedDays != null)
                {
                    routerAdded.ProjectedDays = routerAdded.Item.ProjectedDays;
                }
                else
                {
                    routerAdded.ProjectedDays = 0;
                }

                // Division
                if (UserContext.CurrentDivision != null && UserContext.CurrentDivision.DivisionParameter != null)
                {
                    // On-dock days come from the current division's parameters only when both the
                    // division and its parameters exist; otherwise the new router keeps its own
                    // defaults for them.
                    routerAdded.OnDockDaysHardware = UserContext.CurrentDivision.DivisionParameter.OnDockDaysHardware;
                    routerAdded.OnDockDaysMaterial = UserContext.CurrentDivision.DivisionParameter.OnDockDaysMaterial;
                    routerAdded.OnDockDaysOutsideProcessing = UserContext.CurrentDivision.DivisionParameter.OnDockDaysOutsideProcessing;
                }               

                // The router also keeps its own copy of the item's part number and revision.
                routerAdded.PartNumber = item.PartNumber;
                routerAdded.Revision = item.Revision;

                BusinessObjects.Router defaultReouter = _routerManager.FindDefaultByItemId(item.Id);

                // The new router becomes the default only when FindDefaultByItemId finds no
                // default for this item, so an item's first router is its default. SaveRouter
                // returns null when the save fails, and the list update below is then skipped.
                routerAdded.DefaultRouter = (defaultReouter == null ? true : false);

                // Save router
                routerAdded = SaveRouter(routerAdded);
            }

            // Set as selected if router is added.
            if (routerAdded != null)
            {
                // Added into list view
                ObservableCollection<Lorrania.BusinessObjects.Router> routerList = routerListListView.ItemsSource as ObservableCollection<Lorrania.BusinessObjects.Router>;

                // If null, create new.
                if (routerList == null)
                {
                    // With no current collection, a new one is created and the columns are set up,
                    // so the router can be shown even before any search. The router is appended
                    // without sorting, so it stays last until the next search reorders the list,
                    // and selecting it raises SelectionChanged.
                    routerList = new ObservableCollection<Lorrania.BusinessObjects.Router>();
                    routerList.Add(routerAdded);

                    routerListListView.ItemsSource = routerList;

                    SetupMainListControl();

                    routerListListView.SelectedItem = routerAdded;
                }
                else
                {
                    // Adding to the bound ObservableCollection updates the list view at once.
                    routerList.Add(routerAdded);

                    routerListListView.SelectedItem = routerAdded;
                }
            }
        }

        /// <summary>
        /// Will save router and insert log id.
        /// </summary>
        /// <param name="router">router.</param>
        /// <returns>router.</returns>
        private BusinessObjects.Router SaveRouter(Lorrania.BusinessObjects.Router router)
        {
            #region Save

            try
            {
                // Complete is reached only when Save does not throw; on an exception the error is
                // shown and null is returned, so AddRouter adds nothing to the list.
                using (var transaction = new Lorrania.Persistence.LorraniaTransaction())
                {
                    _routerManager.Save(router);

                    transaction.Complete();
                }
            }
            catch (Exception ex)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                return null;
            }

            // The saved router is read back by Id so the caller gets the stored version.
            router = _routerManager.FindById(router.Id);

            #endregion
           
            #region Save Activity Log

            // The activity log entry is linked to the router by its Id and saved outside the
            // transaction; if logging fails, the error is shown but the router, already saved, is
            // still returned.
            var activityLog = Lorrania.Client.Log.LogActivity.CreatedBasicLog("046", string.Empty,
                                                                   string.Empty, string.Empty);
            activityLog.RouterFK = router.Id;

            try
            {
                _activityLogManager.Save(activityLog);
            }
            catch (Exception ex)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "UnableSaveActivityLogsErrorDialogMessage", ex.ToString()));
            }

            #endregion

            return router;
        }

        #endregion

        #endregion

        #endregion

    }
}
