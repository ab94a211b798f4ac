/*
 * Searches routers by a chosen field, a match mode and a text value, optionally limited to a
 * parent item, and shows the results in a list for single or multiple selection. Any change to one
 * of the three criteria controls runs a new search unless IsProcessing is set. IsProcessing is
 * raised while code fills or sets those controls, so their change handlers return early.
 * SearchData asks the router manager for matches, and LoadMainListControlData binds the results
 * and rebuilds the grid columns. The add buttons create a router, either from an item picked in
 * the item search dialog or from a quote, then append it to the current list and select it.
 */
namespace Lorrania.Client.Search
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Data;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using static Lorrania.BusinessObjects.Enums.SearchDictionary;
    using static Lorrania.BusinessObjects.Enums.RouterDictionary;
    using Lorrania.Services.Maintenance.Service;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Input;
    using Lorrania.BusinessObjects;
    using Lorrania.Services.WorkOrders.Service;
    using Lorrania.Client.UIManager;
    using Lorrania.Services;
    using Lorrania.Client.Setup;
    using Lorrania.Controls;
    using Lorrania.Persistence;
    using Lorrania.Client.Log;
    using Lorrania.Resources;

    public partial class RouterAdvanceSearch : Lorrania.Client.Controls.LorraniaSearchDialogUserControl
    {
        private IActivityLogManager _activityLogManager;
        private IItemManager _itemManager;
        private IRouterManager _routerManager;
        /// <summary>
        /// Together with _searchType and _searchAt, holds the item search dialog's state across
        /// AddRouter calls, because all three are passed by ref, so the next item search reopens
        /// with the previous settings.
        /// </summary>
        private string _searchValue = string.Empty;
        private int _searchType;
        private int _searchAt;
        /// <summary>
        /// Passed with every FindByCondition query to narrow the routers searched; it may be null.
        /// </summary>
        private Item _parentItem;
        /// <summary>
        /// When false, the three criteria controls are disabled, so the preset search cannot be
        /// changed.
        /// </summary>
        private bool _enableControls;

        /// <summary>
        /// Search Information
        /// </summary>
        public RouterSearchByEnum RouterSearchBy { get; set; }

        /// <summary>
        /// Return Selection result
        /// </summary>
        public Router SelectedRouter
        {
            // Yields null when the base selection is not a Router.
            get { return SelectedData as Router; }
            set { SelectedData = value; }
        }

        public ObservableCollection<Router> SelectedRouters
        {
            // Yields null when the base list is not an ObservableCollection<Router>.
            get { return SelectedDataList as ObservableCollection<Router>; }
            set { SelectedDataList = value; }
        }

        #region Constructors

        /// <summary>
        /// Leaves _enableControls at false, so this dialog shows its criteria controls disabled.
        /// </summary>
        public RouterAdvanceSearch() : base()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// The criteria are stored before InitializeComponent, and SetupControls later copies them
        /// into the controls.
        /// </summary>
        public RouterAdvanceSearch(RouterSearchByEnum searchBy, SearchAtEnumAdv searchAt, string searchValue, 
            bool multiSelect, Item parentItem, bool enableControls)
        {
            this.RouterSearchBy = searchBy;
            this.SearchAtEnum = searchAt;
            this.SearchValue = searchValue;
            this.MultiSelect = multiSelect;
            _parentItem = parentItem;
            _enableControls = enableControls;
            this.InitializeComponent();
        }

        #endregion

        #region Overriden Methods

        public override void Initialize()
        {
            _activityLogManager = ManagerFactory.GetInstance().GetManager<IActivityLogManager>();
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _routerManager = ManagerFactory.GetInstance().GetManager<IRouterManager>();

            // The router list view is registered as the main list before the base initialization
            // runs.
            this.MainListControl = this.routerListListView;
            base.Initialize();
        }

        protected override void LoadControlsData()
        {
            this.LoadSearchByComboBoxData();
            this.LoadSearchAtComboBoxData();

            base.LoadControlsData();
        }

        private void LoadSearchByComboBoxData()
        {
            // Clearing and replacing ItemsSource can raise SelectionChanged; the flag makes that
            // handler return without searching.
            base.IsProcessing = true;

            this.searchByComboBox.ComboBox.ItemsSource = null;
            // Items are key/value pairs; the Key becomes SelectedValue and is cast to
            // RouterSearchByEnum in the change handler, while Value is shown.
            this.searchByComboBox.ComboBox.ItemsSource = Lorrania.Client.Dictionary.RouterDictionary.RouterSearchBy;
            this.searchByComboBox.DisplayMemberPath = "Value";
            this.searchByComboBox.ComboBox.SelectedValuePath = "Key";

            base.IsProcessing = false;
        }

        private void LoadSearchAtComboBoxData()
        {
            base.IsProcessing = true;

            this.searchAtComboBox.ComboBox.ItemsSource = null;
            // The Keys here are cast to SearchAtEnumAdv when the selection changes.
            this.searchAtComboBox.ComboBox.ItemsSource = Lorrania.Client.Dictionary.SearchDictionary.SearchAtAdv;
            this.searchAtComboBox.DisplayMemberPath = "Value";
            this.searchAtComboBox.ComboBox.SelectedValuePath = "Key";

            base.IsProcessing = false;
        }

        protected override void SetMainButtonsStatus()
        {
            if (this.MultiSelect)
            {
                // Select is enabled only while the list has a selected item.
                this.selectButton.IsEnabled = (this.routerListListView.SelectedItem != null);
            }
            else
            {
                this.selectButton.IsEnabled = (this.routerListListView.SelectedItem != null);
            }
        }

        protected override void SetupControls()
        {
            // The guard stops each of the three assignments below from starting its own search.
            base.IsProcessing = true;

            this.searchByComboBox.ComboBox.SelectedValue = this.RouterSearchBy;
            this.searchAtComboBox.ComboBox.SelectedValue = this.SearchAtEnum;
            this.searchValueTextBox.Text = this.SearchValue;
            this.searchByComboBox.IsEnabled = _enableControls;
            this.searchAtComboBox.IsEnabled = _enableControls;
            this.searchValueTextBox.IsEnabled = _enableControls;

            base.IsProcessing = false;

            // One search runs after the guard is released, so the dialog opens already showing
            // results for the preset criteria.
            Search();
            this.searchValueTextBox.Focus();
        }

        protected override object SearchData()
        {
            object searchData = null;

            // An empty value skips the query and returns null, so the list ends up empty. For
            // example, typing only spaces trims to "" and clears the results.
            if (this.SearchValue.Length > 0)
            {
                List<Router> routers = _routerManager.FindByCondition(this.RouterSearchBy, this.SearchAtEnum, this.SearchValue, _parentItem);
                // A null result from the manager also leaves searchData null.
                if (routers != null)
                    searchData = new ObservableCollection<Router>(routers);
            }

            return searchData;
        }

        protected override void LoadMainListControlData(object resultData)
        {
            base.IsProcessing = true;

            // The list is cleared first, so a null or non-router result leaves it empty rather
            // than showing stale rows.
            this.routerListListView.ItemsSource = null;
            ObservableCollection<Router> routerCollection = resultData as ObservableCollection<Router>;
            if (routerCollection != null)
                this.routerListListView.ItemsSource = routerCollection;

            // Columns are rebuilt on every load, even when there are no results.
            SetupMainListControl();

            base.IsProcessing = false;
        }

        #endregion

        private void SetupMainListControl()
        {
            // Each call builds a new GridView with five read-only columns in this order: router
            // number, date stamp, part number from the nested Item.PartNumberExtend path, router
            // purpose and external reference number. index grows by one after each insert to keep
            // that order.
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            int index = 0;
            GridViewColumn column = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "RouterNumberShort"), TextAlignment.Center, "RouterNumber", TextAlignment.Left);
            gridView.Columns.Insert(index, column);
            index++;

            column = Setup.AddListViewDateColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "DateStamp"), TextAlignment.Center, "DateStamp", TextAlignment.Left);
            gridView.Columns.Insert(index, column);
            index++;

            column = Setup.AddListViewDateColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "PartNumber"), TextAlignment.Center, "Item.PartNumberExtend", TextAlignment.Left);
            gridView.Columns.Insert(index, column);
            index++;

            column = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Router", "RouterPurposeLabel"), TextAlignment.Center, "RouterPurpose", TextAlignment.Left);
            gridView.Columns.Insert(index, column);
            index++;

            column = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "ExternalReferenceNumber"), TextAlignment.Center, "ExternalReferenceNumber", TextAlignment.Left);
            gridView.Columns.Insert(index, column);
            index++;

            this.routerListListView.View = gridView;
        }

        #region Controls Event

        private void SearchByComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (base.IsProcessing)
                return;

            // SelectedValue holds the dictionary Key, which is cast straight to the enum.
            this.RouterSearchBy = (RouterSearchByEnum)this.searchByComboBox.ComboBox.SelectedValue;
            Search();
        }

        private void SearchAtComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (base.IsProcessing)
                return;

            this.SearchAtEnum = (SearchAtEnumAdv)this.searchAtComboBox.ComboBox.SelectedValue;
            Search();
        }

        private void SearchValueTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (base.IsProcessing)
                return;

            // The trimmed text is stored; leading or trailing spaces never reach the query.
            this.SearchValue = this.searchValueTextBox.Text.Trim();
            Search();
        }

        private void RouterListListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
        }

        #endregion

        private void AddRouterButton_Click(object sender, RoutedEventArgs e)
        {
            AddRouter();
        }

        private bool ValidateAddRouter()
        {
            return UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Router", "AddNewRouterConfirmationDialogMessage"));
        }

        private void AddRouter()
        {
            Item item = null;

            // Unlike the persisted fields, this ref argument starts at 0 on every call.
            int searchType = 0;

            // The raw, untrimmed text box content seeds the item search value.
            _searchValue = this.searchValueTextBox.Text;

            // item is filled through ref; if it stays null, no router is built or saved, and
            // nothing is added to the list.
            UIManager.ShowItemAdvanceSearchDialog(ref _searchType, ref searchType, ref _searchAt, ref _searchValue, ref item);

            Router router = null;
            Router defaultRouter;
            ObservableCollection<Router> routerCollection;

            if (item != null)
            {
                // The item is read again by Id, and this reloaded instance supplies every default
                // below.
                item = _itemManager.FindById(item.Id);
                // DateStamp takes today's date with no time, while LastChangedDateStamp takes the
                // current time. The status is the first cached status with code "002", or null if
                // none exists. Each day count copies the item's value, with null becoming 0. Part
                // number and revision come from the item.
                router = new Router()
                {
                    Item = item,
                    Customer = item.Party,
                    DateStamp = DateTime.Today,
                    Division = this.UserContext.CurrentDivision,
                    EngineeringChange = false,
                    LastChangedDateStamp = DateTime.Now,
                    RouterType = 0 /*Default Actual*/,
                    RouterStatus = Services.Cache.CachedData.RouterStatusList.Where(rs => rs.Code == "002").FirstOrDefault(),
                    User1 = this.UserContext.CurrentUser,
                    ExpectReleaseDays = (item.ExpectReleaseDays != null) ? item.ExpectReleaseDays : 0,	// ExpectReleaseDay   => Item.ExpectReleaseDay
                    LeadTime = (item.LeadTime != null) ? item.LeadTime : 0,				// LeadTimeRouter	   => Item.LeadTime
                    ProductDays = (item.ProductDays != null) ? item.ProductDays : 0,// ProductDaysRouter  => Item.ProductDays
                    ProjectedDays = (item.ProjectedDays != null) ? item.ProjectedDays : 0,// ProjectedDaysRouter => Item.ProjectedDays
                    PartNumber = item.PartNumber,
                    Revision = item.Revision
                };

                // On-dock days are copied only when both the current division and its parameter
                // object exist; otherwise the router keeps its own values.
                if (this.UserContext.CurrentDivision != null && this.UserContext.CurrentDivision.DivisionParameter != null)
                {
                    router.OnDockDaysHardware = this.UserContext.CurrentDivision.DivisionParameter.OnDockDaysHardware;
                    router.OnDockDaysMaterial = this.UserContext.CurrentDivision.DivisionParameter.OnDockDaysMaterial;
                    router.OnDockDaysOutsideProcessing = this.UserContext.CurrentDivision.DivisionParameter.OnDockDaysOutsideProcessing;
                }

                ///Check and Setup First Time Router
                defaultRouter = _routerManager.FindDefaultByItemId(item.Id);
                // The router becomes the default only when the item has no default router yet, so
                // an item's first router is marked as default.
                router.DefaultRouter = (defaultRouter != null) ? false : true;

                // SaveRouter returns null on a save failure, which skips the list update below.
                router = SaveRouter(router);
            }

            if (router != null)
            {
                // A null collection means the list currently has no results, for example because
                // the search value was blank. A new collection holding only the new router is then
                // bound and the columns are built.
                routerCollection = this.routerListListView.ItemsSource as ObservableCollection<Router>;
                if (routerCollection == null)
                {
                    routerCollection = new ObservableCollection<Router>();
                    routerCollection.Add(router);

                    this.routerListListView.ItemsSource = routerCollection;
                    SetupMainListControl();

                    this.routerListListView.SelectedItem = router;
                }
                else
                {
                    // Adding to the bound ObservableCollection updates the list view without
                    // rebuilding the columns.
                    routerCollection.Add(router);
                    this.routerListListView.SelectedItem = router;
                }
            }
        }

        /// <summary>
        /// Saves the router inside a LorraniaTransaction, reloads it by Id and records activity log
        /// "046" against it. A failed save shows an error and returns null, and no log is written.
        /// A failed log save shows an error but still returns the saved router.
        /// </summary>
        private Router SaveRouter(Router router)
        {
            #region Save

            try
            {
                using (LorraniaTransaction scope = new LorraniaTransaction())
                {
                    _routerManager.Save(router);
                    // Complete is reached only when Save did not throw; the using block then
                    // disposes the scope.
                    scope.Complete();
                }
            }
            catch (Exception ex)
            {
                UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                return null;
            }

            // Find
            router = _routerManager.FindById(router.Id);

            #endregion

            #region Activity Log

            // The log entry is linked to the router through RouterFK, using the Id of the reloaded
            // router.
            ActivityLog activityLog = LogActivity.CreatedBasicLog("046", string.Empty, string.Empty, string.Empty);
            activityLog.RouterFK = router.Id;

            try
            {
                _activityLogManager.Save(activityLog);
            }
            catch (Exception ex)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText(
                        "Common", "UnableSaveActivityLogsErrorDialogMessage", ex.ToString()));
            }

            #endregion

            // This is the reloaded instance, not the object that was passed in.
            return router;
        }

        private void CreateNewRouterFromQuoteItem_Click(object sender, RoutedEventArgs e)
        {
            // The first argument is null and the raw text box value is passed through. A null
            // result adds nothing; otherwise the router is appended and selected the same way as
            // in AddRouter.
            Router router = UIManager.ShowCreateRouterFromQuote(null, this.searchValueTextBox.Text);
            if (router != null)
            {
                ObservableCollection<Router> routerCollection = this.routerListListView.ItemsSource as ObservableCollection<Router>;
                if (routerCollection == null)
                {
                    routerCollection = new ObservableCollection<Router>();
                    routerCollection.Add(router);

                    this.routerListListView.ItemsSource = routerCollection;
                    SetupMainListControl();

                    this.routerListListView.SelectedItem = router;
                }
                else
                {
                    routerCollection.Add(router);
                    this.routerListListView.SelectedItem = router;
                }
            }
        }
    }
}
