/*
 * A search screen that finds items for MPS work and lists them by part number and description.
 * Initialize fetches service managers, sets the module and report codes, and looks up two cached
 * MPS types before base initialization runs. LoadControlsData then fills the search combo boxes
 * from cached lists and dictionaries. Each search control's change handler stores its value in a
 * shared search field and calls Search. Search validates the fields, adjusts the
 * search-by/search-at pair, calls SearchData and reloads the list. IsProcessing is raised while
 * controls are filled or reset, and every change handler returns early while it is set, so no
 * search runs mid-setup.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Lorrania.BusinessObjects;
using Lorrania.Controls;
using Lorrania.Client.Controls;
using Lorrania.Client.Dictionary;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Invoices.Service;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.Query.Service;
using Lorrania.Services.SalesOrders.Service;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.WorkOrders.Util;

namespace Lorrania.WorkOrders
{
    /// <summary>
    /// Interaction logic for ItemMPSMain.xaml
    /// </summary>
    public partial class ItemMPSMain : LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// Service managers resolved through ManagerFactory in Initialize; they stay null until
        /// Initialize has run.
        /// </summary>
        private IInvoiceLineManager _invoiceLineManager;
        private IItemInventoryLocationManager _itemInventoryLocationManager;
        private IItemInventoryManager _itemInventoryManager;
        private IItemInventoryTransactionManager _itemInventoryTransactionManager;
        private IItemManager _itemManager;
        private IItemMPSForecastManager _itemMPSForecastManager;
        private IRouterWorkCenterManager _routerWorkCenterManager;
        private ISalesOrderLineManager _salesOrderLineManager;
        private ISalesOrderQueryManager _salesOrderQueryManager;
        private IWorkOrderCompletionManager _workOrderCompletionManager;

        /// <summary>
        /// Typed view of WorkingData; because the getter uses "as", it returns null when
        /// WorkingData holds anything other than an Item.
        /// </summary>
        private Item Item
        {
            get { return WorkingData as Item; }
            set { WorkingData = value; }
        }
        /// <summary>
        /// Catalog choices from the last category dialog, passed back into the next dialog so it
        /// opens with them; they change only when that dialog returns items.
        /// </summary>
        private Catalog _searchCatalog;
        private CatalogCategory _searchCatalogCategory;
        private CatalogType _searchCatalogType;
        private ItemInventory _itemInventory;
        private ItemInventoryLocation _itemInventoryLocation;
        /// <summary>
        /// Looked up in Initialize by codes "001" and "002"; FirstOrDefault leaves them null if the
        /// cached list has no such code.
        /// </summary>
        private ItemMPSType _mpsForecast;
        private ItemMPSType _mpsQuantity;
        private SecurityGroupModulePermission _invoicePermission;
        private List<string> _columnHeaders;
        private List<MPSDataByPeriod> _mpsDataByPeriod;
        private bool _historyTabLoad;
        private bool _searchIncludeArchive;
        /// <summary>
        /// Id of the last customer picked; it is not reset when the customer selection is cleared.
        /// </summary>
        private int _partyId;
        /// <summary>
        /// Search keys stored from the combo boxes; a handler sets -1 when its combo has no
        /// selection, and the advanced dialog can overwrite all three.
        /// </summary>
        private int _searchType;
        private int _searchBy;
        private int _searchAt;
        /// <summary>
        /// Id of the selected planner, or null when no planner is selected.
        /// </summary>
        private int? _plannerID = null;

        public ItemMPSMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Resolves every manager and sets the module, permission and report codes and
        /// MainListControl before base.Initialize, so all of them are already set when the base
        /// initialization runs.
        /// </summary>
        public override void Initialize()
        {
            _invoiceLineManager = ManagerFactory.GetInstance().GetManager<IInvoiceLineManager>();
            _itemInventoryLocationManager = ManagerFactory.GetInstance().GetManager<IItemInventoryLocationManager>();
            _itemInventoryManager = ManagerFactory.GetInstance().GetManager<IItemInventoryManager>();
            _itemInventoryTransactionManager = ManagerFactory.GetInstance().GetManager<IItemInventoryTransactionManager>();
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _itemMPSForecastManager = ManagerFactory.GetInstance().GetManager<IItemMPSForecastManager>();
            _routerWorkCenterManager = ManagerFactory.GetInstance().GetManager<IRouterWorkCenterManager>();
            _salesOrderLineManager = ManagerFactory.GetInstance().GetManager<ISalesOrderLineManager>();
            _salesOrderQueryManager = ManagerFactory.GetInstance().GetManager<ISalesOrderQueryManager>();
            _workOrderCompletionManager = ManagerFactory.GetInstance().GetManager<IWorkOrderCompletionManager>();

            MaintenanceModuleCode = "013";
            MaintenanceModulePermissionCode = "013001";
            ReportGroupCode = "051";
            MainListControl = itemListListView;

            // Picks the MPS types out of the cached type list by their code rather than by id.
            _mpsForecast = CachedData.ItemMPSTypeList.Where(imt => imt.Code == "001").FirstOrDefault();
            _mpsQuantity = CachedData.ItemMPSTypeList.Where(imt => imt.Code == "002").FirstOrDefault();

            base.Initialize();
        }

        protected override void LoadSecurityPermissions()
        {
            base.LoadSecurityPermissions();
        }

        /// <summary>
        /// Fills every search combo box first, then lets the base class load its own controls.
        /// </summary>
        protected override void LoadControlsData()
        {
            LoadCalendarPeriodComboBox();
            LoadFiscalCalendarComboBox();
            LoadSearchAtComboBoxData();
            LoadSearchByComboBoxData();
            LoadSearchTypeComboBoxData();
            LoadPlannerComboBox();
            LoadCustomerComboBox();

            base.LoadControlsData();
        }

        private void LoadCalendarPeriodComboBox()
        {
            GenericUtil<CalendarPeriod>.LoadComboBoxCachedData(CachedData.CalendarPeriodList, calendarPeriodComboBox.ComboBox);
            calendarPeriodComboBox.DisplayMemberPath = "Description";
            // Orders the displayed periods by Description through the item view's sort, whatever
            // order the cached list has.
            calendarPeriodComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
        }

        private void LoadFiscalCalendarComboBox()
        {
            GenericUtil<FiscalCalendar>.LoadComboBoxCachedData(CachedData.FiscalCalendarList, fiscalCalendarComboBox.ComboBox);
            fiscalCalendarComboBox.DisplayMemberPath = "Description";
            fiscalCalendarComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
        }

        private void LoadSearchAtComboBoxData()
        {
            // Resetting ItemsSource to null and back can raise SelectionChanged; IsProcessing
            // makes that handler return without searching.
            IsProcessing = true;
            searchAtComboBox.ComboBox.ItemsSource = null;
            // The dictionary supplies key/value pairs, so SelectedValue is the int key that the
            // handlers cast and store.
            searchAtComboBox.ComboBox.ItemsSource = SearchDictionary.SearchAt();
            searchAtComboBox.ComboBox.DisplayMemberPath = "Value";
            searchAtComboBox.ComboBox.SelectedValuePath = "Key";
            IsProcessing = false;
        }

        private void LoadSearchByComboBoxData()
        {
            IsProcessing = true;
            searchByComboBox.ComboBox.ItemsSource = null;
            searchByComboBox.ComboBox.ItemsSource = ItemDictionary.ItemSearchBy();
            searchByComboBox.DisplayMemberPath = "Value";
            searchByComboBox.ComboBox.SelectedValuePath = "Key";
            IsProcessing = false;
        }

        private void LoadSearchTypeComboBoxData()
        {
            IsProcessing = true;
            searchTypeComboBox.ComboBox.ItemsSource = null;
            searchTypeComboBox.ComboBox.ItemsSource = ItemDictionary.ItemAdvancedSearchType();
            searchTypeComboBox.DisplayMemberPath = "Value";
            searchTypeComboBox.ComboBox.SelectedValuePath = "Key";
            IsProcessing = false;
        }

        private void LoadCustomerComboBox()
        {
            // Customers come from the cached parties of the current division and are shown sorted
            // by Name.
            GenericUtil<Party>.LoadCustomerComboBoxCachedData(CachedData.PartyFromCurrentDivisionList, customerComboBox.ComboBox);
            customerComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
            customerComboBox.DisplayMemberPath = "Name";
        }

        private void LoadPlannerComboBox()
        {
            IsProcessing = true;

            // Only users of the current division whose Planner flag is true can be chosen as
            // planner.
            List<User> users = CachedData.UserFromCurrentDivisionList.Where(u => u.Planner == true).ToList();
            ObservableCollection<User> oc = new ObservableCollection<User>(users);

            searchPlannerComboBox.ComboBox.ItemsSource = oc;
            searchPlannerComboBox.ComboBox.Sort("FullName", System.ComponentModel.ListSortDirection.Ascending);
            searchPlannerComboBox.ComboBox.DisplayMemberPath = "FullName";

            IsProcessing = false;
        }

        /// <summary>
        /// Clears the list, then shows resultData only if it is an
        /// ObservableCollection&lt;Item&gt;; any other type leaves the list empty. The list is
        /// shown with no row selected, and the columns and main buttons are rebuilt on every load.
        /// </summary>
        private void LoadMainListControlData(object resultData)
        {
            IsProcessing = true;
            itemListListView.ItemsSource = null;

            ObservableCollection<Item> items = resultData as ObservableCollection<Item>;
            if (items != null)
            {
                itemListListView.ItemsSource = items;
                itemListListView.SelectedIndex = -1;
            }
            SetupMainListControl();
            SetMainButtonsStatus();

            IsProcessing = false;
        }

        /// <summary>
        /// Builds a fresh GridView on each call with two read-only, reorderable columns:
        /// PartNumberExtend, then Description, inserted at positions 0 and 1 by the running
        /// counter.
        /// </summary>
        protected override void SetupMainListControl()
        {
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            int column = 0;

            GridViewColumn partNumberColumn = Client.Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "PartNumber"), TextAlignment.Center, "PartNumberExtend", TextAlignment.Left,
                null, Double.NaN);
            gridView.Columns.Insert(column++, partNumberColumn);
            GridViewColumn descriptionColumn = Client.Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Description"), TextAlignment.Center, "Description", TextAlignment.Left,
                null, Double.NaN);
            gridView.Columns.Insert(column++, descriptionColumn);

            itemListListView.View = gridView;
        }

        //-- Search controls -------------------
        private void SearchTypeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Skips the search while controls are being loaded or reset.
            if (IsProcessing) return;

            // Stores the selected int key, or -1 when nothing is selected.
            _searchType = (searchTypeComboBox.ComboBox.SelectedValue != null) ? (int)searchTypeComboBox.ComboBox.SelectedValue : -1;

            Search();
        }

        private void SearchByComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing) return;

            if (searchByComboBox.ComboBox.SelectedValue != null)
            {
                _searchBy = (int)searchByComboBox.ComboBox.SelectedValue;

                // Customer mode is recognised by comparing the displayed text with the localized
                // "Customer" text. In that mode the customer combo replaces the text box, and the
                // search-at combo and both dialog buttons are disabled.
                if (((KeyValuePair<int, string>)searchByComboBox.ComboBox.SelectedItem).Value == LorraniaGUILanguage.GetGUIText("Common", "Customer"))
                {
                    customerComboBox.Visibility = Visibility.Visible;
                    searchValueTextBox.Visibility = Visibility.Hidden;
                    searchAtComboBox.IsEnabled = false;
                    advanceSearchButton.IsEnabled = false;
                    categorySearchButton.IsEnabled = false;
                }
                else
                {
                    customerComboBox.Visibility = Visibility.Hidden;
                    searchValueTextBox.Visibility = Visibility.Visible;
                    searchAtComboBox.IsEnabled = true;
                    advanceSearchButton.IsEnabled = true;
                    categorySearchButton.IsEnabled = true;
                }
            }
            else
            {
                // With no search-by selection the screen returns to free-text mode and _searchBy
                // becomes -1.
                customerComboBox.Visibility = Visibility.Hidden;
                searchValueTextBox.Visibility = Visibility.Visible;
                searchAtComboBox.IsEnabled = true;
                advanceSearchButton.IsEnabled = true;
                categorySearchButton.IsEnabled = true;

                _searchBy = -1;
            }

            Search();
        }

        /// <summary>
        /// Returns false only when searching by customer with no customer selected. For example,
        /// with _searchBy equal to ItemSearchByType.Customer and SelectedItem null, Search does
        /// nothing and the list keeps its previous rows.
        /// </summary>
        private bool ValidateSearchData()
        {
            if ((_searchBy == (int)ItemSearchByType.Customer) && (customerComboBox.ComboBox.SelectedItem == null))
            {
                return false;
            }

            return true;
        }

        private void SearchAtComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing) return;

            _searchAt = (searchAtComboBox.ComboBox.SelectedValue != null) ? (int)searchAtComboBox.ComboBox.SelectedValue : -1;
            Search();
        }

        private void SearchPlannerComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing) return;

            // Clearing the planner selection sets _plannerID back to null before searching.
            User user = searchPlannerComboBox.ComboBox.SelectedItem as User;

            if (user == null)
            {
                _plannerID = null;
            }
            else
            {
                _plannerID = user.Id;
            }

            Search();
        }

        private void SearchValueTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (IsProcessing) return;
            Search();
        }

        private void CustomerComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing) return;

            Party party = customerComboBox.ComboBox.SelectedItem as Party;
            // A cleared customer selection returns without searching and leaves _partyId at its
            // previous value.
            if (party == null) return;

            _partyId = party.Id;

            Search();
        }

        /// <summary>
        /// Copies the current search fields into locals passed by ref, so the dialog can change
        /// them. The fields take the dialog's values only when it returns a non-null item list;
        /// otherwise the fields and the list stay as they were.
        /// </summary>
        private void AdvanceSearchButton_Click(object sender, RoutedEventArgs e)
        {
            int searchType = _searchType;
            int searchBy = _searchBy;
            int searchAt = _searchAt;
            string searchText = searchValueTextBox.Text;
            bool isNew = false;
            bool isCancel = false;
            ObservableCollection<Item> items = null;
            UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt, ref searchText, ref isNew, ref items, ref isCancel, true);

            if (items != null)
            {
                _searchType = searchType;
                _searchBy = searchBy;
                _searchAt = searchAt;

                // Keeps only items whose MPSItem flag is true; if the dialog returns 5 items and 2
                // are flagged, the list shows 2.
                items = new ObservableCollection<Item>(items.Where(i => i.MPSItem == true).ToList());

                LoadMainListControlData(items);

                // Clears the selection again with IsProcessing raised, so handlers that check the
                // flag ignore this change.
                IsProcessing = true;
                itemListListView.SelectedIndex = -1;
                IsProcessing = false;
            }
        }

        /// <summary>
        /// Same pattern as the advanced search: the stored catalog, category, type and archive
        /// choices go into the dialog and are replaced only when it returns items.
        /// </summary>
        private void CategorySearchButton_Click(object sender, RoutedEventArgs e)
        {
            bool searchIncludeArchive = _searchIncludeArchive;
            Catalog searchCatalog = _searchCatalog;
            CatalogCategory searchCatalogCategory = _searchCatalogCategory;
            CatalogType searchCatalogType = _searchCatalogType;
            ObservableCollection<Item> items = null;
            UIManager.UIManager.ShowItemCategorySearchDialog(ref searchIncludeArchive, ref searchCatalog, ref searchCatalogCategory, ref items, ref searchCatalogType, true);

            if (items != null)
            {
                _searchCatalog = searchCatalog;
                _searchCatalogCategory = searchCatalogCategory;
                _searchCatalogType = searchCatalogType;
                _searchIncludeArchive = searchIncludeArchive;

                items = new ObservableCollection<Item>(items.Where(i => i.MPSItem == true).ToList());

                LoadMainListControlData(items);

                IsProcessing = true;
                itemListListView.SelectedIndex = -1;
                IsProcessing = false;
            }
        }

        /// <summary>
        /// Order matters: validate, then adjust the search fields, then call SearchData. The list
        /// is reloaded only for a non-null result, so a null result keeps the rows already shown.
        /// </summary>
        private void Search()
        {
            if (ValidateSearchData())
            {
                CorrectSearchData();
                object resultData = SearchData();
                if (resultData != null) LoadMainListControlData(resultData);
            }
        }

        /// <summary>
        /// Rereads _searchBy from the combo. In customer mode it forces _searchAt to PartyName
        /// whatever the disabled search-at combo holds; for example, a stored _searchAt of 0
        /// becomes ItemSearchAtType.PartyName before SearchData runs.
        /// </summary>
        private void CorrectSearchData()
        {
            if (searchByComboBox.ComboBox.SelectedValue == null) return;

            _searchBy = (int)searchByComboBox.ComboBox.SelectedValue;

            if (((KeyValuePair<int, string>)searchByComboBox.ComboBox.SelectedItem).Value == LorraniaGUILanguage.GetGUIText("Common", "Customer")) _searchAt = (int)ItemSearchAtType.PartyName;
        }
    }
}
