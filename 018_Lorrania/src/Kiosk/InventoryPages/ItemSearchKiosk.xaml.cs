/*
 * Provides a kiosk item search: the user types a value, picks a customer, or opens advanced or
 * category dialogs, and matching items are shown in a three-column list. Normal and advance
 * settings live in separate field sets, and the SearchType, SearchBy, SearchAt and include
 * properties read or write whichever set matches SearchMode. Combo box, check box and text
 * handlers update the normal fields and call the inherited Search. The SearchData override queries
 * the item manager, and LoadMainListControlData rebinds the list and rebuilds its columns. The
 * shared IsProcessing flag is raised around programmatic changes so the handlers skip them, and
 * list selection and double-clicks are raised again as bubbling routed events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Lorrania.BusinessObjects;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Client.Dictionary;
using Lorrania.Resources;
using Lorrania.Client.Search;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Client.Util;
using Lorrania.Client.UIManager;
using Lorrania.Client.Setup;
using Lorrania.Client.Controls;
using Lorrania.Controls;

namespace Lorrania.Kiosk.InventoryPages
{
    /// <summary>
    /// Interaction logic for ItemSearchKiosk.xaml
    /// </summary>
    public partial class ItemSearchKiosk : LorraniaSearchDialogUserControl
    {
        /// <summary>
        /// Bubbling routed event, registered with ItemSearch as the owner type; this class only
        /// exposes add and remove wrappers for it and never raises it here.
        /// </summary>
        public static readonly RoutedEvent ReturnItemEvent = EventManager.RegisterRoutedEvent("ReturnItemEvent", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ItemSearch));
        /// <summary>
        /// Raised by ItemListListView_MouseDoubleClick with the list view as source, so handlers
        /// higher in the tree can react to a double-clicked item.
        /// </summary>
        public static readonly RoutedEvent ItemMouseDoubleClickEvent = EventManager.RegisterRoutedEvent("ItemMouseDoubleClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ItemSearch));
        /// <summary>
        /// Raised by ItemListListView_SelectionChanged, carrying the list's removed and added
        /// items, unless IsProcessing is set.
        /// </summary>
        public static readonly RoutedEvent SelectionChangedEvent = EventManager.RegisterRoutedEvent("SelectionChanged", RoutingStrategy.Bubble, typeof(SelectionChangedEventHandler), typeof(ItemSearch));

        /// <summary>
        /// The Search By key of the Customer.
        /// </summary>
        private const int CustomerSearchBy = 2;

        /// <summary>
        /// The Search At key of Start With.
        /// </summary>
        private const int StartWithSearchAt = 3;

        #region ILorraniaControlTarget Members

        /// <summary>
        /// Null until Initialize runs; SearchData dereferences it, so no search may run before
        /// initialization.
        /// </summary>
        private IItemManager _itemManager = null;

        #endregion ILorraniaControlTarget Members

        #region Normal Search

        /// <summary>
        /// Id of the customer chosen in the customer combo box. It stays 0 until a customer is
        /// picked, and a later null selection keeps the previous id. SearchData sends it as text
        /// when searching by customer.
        /// </summary>
        private int _partyId;

        /// <summary>
        /// Combo box handlers write to these normal-mode fields directly, whatever SearchMode is at
        /// that moment.
        /// </summary>
        private int _normalSearchType;
        private int _normalSearchBy;
        private int _normalSearchAt;
        private bool _normalIncludeArchive = false;
        private bool _normalIncludeAllDivisions = false;

        #endregion Normal Search

        #region Advance Search

        /// <summary>
        /// Written only when the advance search dialog returns items, or by SetupControls for the
        /// all-divisions flag. They are read by SearchData in Advance mode and seed the dialog on
        /// the next click.
        /// </summary>
        private int _advanceSearchType;
        private int _advanceSearchBy;
        private int _advanceSearchAt;
        private bool _advanceIncludeArchive = false;
        private bool _advanceIncludeAllDivisions = false;

        #endregion Advance Search

        #region Search Properties

        /// <summary>
        /// Gets or sets the Search Mode.
        /// </summary>
        public SearchMode SearchMode
        {
            // Selects which field set the mode-switched properties below use. Category and any
            // other mode bypass both sets.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Search Type of the current Search Mode.
        /// </summary>
        public int SearchType
        {
            // Returns 0 for any mode other than Normal or Advance, for example Category.
            get
            {
                if (this.SearchMode == Lorrania.Client.Search.SearchMode.Normal)
                {
                    return this._normalSearchType;
                }
                if (this.SearchMode == Lorrania.Client.Search.SearchMode.Advance)
                {
                    return this._advanceSearchType;
                }
                return 0;
            }
            // In any mode other than Normal or Advance the value is discarded, so writing it in
            // Category mode has no effect.
            set
            {
                if (this.SearchMode == Lorrania.Client.Search.SearchMode.Normal)
                {
                    this._normalSearchType = value;
                }
                else if (this.SearchMode == Lorrania.Client.Search.SearchMode.Advance)
                {
                    this._advanceSearchType = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Search By of the current Search Mode.
        /// </summary>
        public int SearchBy
        {
            // Returns 0 outside Normal and Advance. In SearchData this means a Category-mode
            // SearchBy never equals CustomerSearchBy.
            get
            {
                if (this.SearchMode == Lorrania.Client.Search.SearchMode.Normal)
                {
                    return this._normalSearchBy;
                }
                if (this.SearchMode == Lorrania.Client.Search.SearchMode.Advance)
                {
                    return this._advanceSearchBy;
                }
                return 0;
            }
            // The value is dropped when SearchMode is neither Normal nor Advance.
            set
            {
                if (this.SearchMode == Lorrania.Client.Search.SearchMode.Normal)
                {
                    this._normalSearchBy = value;
                }
                else if (this.SearchMode == Lorrania.Client.Search.SearchMode.Advance)
                {
                    this._advanceSearchBy = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Search At of the current Search Mode.
        /// </summary>
        public int SearchAt
        {
            // Returns 0 outside Normal and Advance modes.
            get
            {
                if (this.SearchMode == Lorrania.Client.Search.SearchMode.Normal)
                {
                    return this._normalSearchAt;
                }
                if (this.SearchMode == Lorrania.Client.Search.SearchMode.Advance)
                {
                    return this._advanceSearchAt;
                }
                return 0;
            }
            // The value is dropped when SearchMode is neither Normal nor Advance.
            set
            {
                if (this.SearchMode == Lorrania.Client.Search.SearchMode.Normal)
                {
                    this._normalSearchAt = value;
                }
                else if (this.SearchMode == Lorrania.Client.Search.SearchMode.Advance)
                {
                    this._advanceSearchAt = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets whether archived Items are included in the current Search Mode.
        /// </summary>
        public bool IncludeArchived
        {
            // Outside Normal mode the && yields the advance flag only when the mode is Advance,
            // and false otherwise.
            get
            {
                if (this.SearchMode == Lorrania.Client.Search.SearchMode.Normal)
                {
                    return this._normalIncludeArchive;
                }
                return this.SearchMode == Lorrania.Client.Search.SearchMode.Advance && this._advanceIncludeArchive;
            }
            // The value is dropped when SearchMode is neither Normal nor Advance.
            set
            {
                if (this.SearchMode == Lorrania.Client.Search.SearchMode.Normal)
                {
                    this._normalIncludeArchive = value;
                }
                else if (this.SearchMode == Lorrania.Client.Search.SearchMode.Advance)
                {
                    this._advanceIncludeArchive = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets whether all Divisions are included in the current Search Mode.
        /// </summary>
        public bool IncludeAllDivisions
        {
            // Same pattern as IncludeArchived: false in any mode other than Normal or Advance.
            get
            {
                if (this.SearchMode == Lorrania.Client.Search.SearchMode.Normal)
                {
                    return this._normalIncludeAllDivisions;
                }
                return this.SearchMode == Lorrania.Client.Search.SearchMode.Advance && this._advanceIncludeAllDivisions;
            }
            // The value is dropped when SearchMode is neither Normal nor Advance.
            set
            {
                if (this.SearchMode == Lorrania.Client.Search.SearchMode.Normal)
                {
                    this._normalIncludeAllDivisions = value;
                }
                else if (this.SearchMode == Lorrania.Client.Search.SearchMode.Advance)
                {
                    this._advanceIncludeAllDivisions = value;
                }
            }
        }

        #endregion Search Properties

        public ItemSearchKiosk()
        {
            InitializeComponent();
        }

        #region Initialize Methods

        /// <summary>
        /// Fetches the item manager from the factory and names the list view as the main list
        /// control, both before the base initialization runs.
        /// </summary>
        public override void Initialize()
        {
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();

            this.MainListControl = itemListListView;

            base.Initialize();
        }

        #endregion Initialize Methods

        #region LorraniaControlTarget Setup Methods

        /// <summary>
        /// Loads the Controls Data.
        /// </summary>
        protected override void LoadControlsData()
        {
            // Fills all four combo boxes before the base class loads its own data. Search-at,
            // search-by and search-type get key/value lists whose selected value is the integer
            // Key.
            this.LoadSearchAtComboBoxData();
            this.LoadSearchByComboBoxData();
            this.LoadSearchTypeComboBoxData();
            this.LoadCustomerComboBox();

            base.LoadControlsData();
        }

        /// <summary>
        /// Loads the Search At ComboBox Data.
        /// </summary>
        private void LoadSearchAtComboBoxData()
        {
            // IsProcessing makes the SelectionChanged handlers return early, so clearing and
            // rebinding the source does not change the stored keys or start a search.
            base.IsProcessing = true;

            // Setting the source to null first drops the old binding, so reloading replaces the
            // items rather than keeping the previous list.
            this.searchAtComboBox.ComboBox.ItemsSource = null;
            this.searchAtComboBox.ComboBox.ItemsSource = SearchDictionary.SearchAt();
            this.searchAtComboBox.ComboBox.DisplayMemberPath = "Value";
            this.searchAtComboBox.ComboBox.SelectedValuePath = "Key";

            base.IsProcessing = false;
        }

        /// <summary>
        /// Loads the Search By ComboBox Data.
        /// </summary>
        private void LoadSearchByComboBoxData()
        {
            base.IsProcessing = true;

            this.searchByComboBox.ComboBox.ItemsSource = null;
            // Items are KeyValuePair<int, string>. SearchByComboBox_SelectionChanged and
            // CorrectSearchData cast SelectedItem to that type and compare its Value text.
            this.searchByComboBox.ComboBox.ItemsSource = ItemDictionary.ItemSearchBy();
            this.searchByComboBox.DisplayMemberPath = "Value";
            this.searchByComboBox.ComboBox.SelectedValuePath = "Key";

            base.IsProcessing = false;
        }

        /// <summary>
        /// Loads the Search Type ComboBox Data.
        /// </summary>
        private void LoadSearchTypeComboBoxData()
        {
            base.IsProcessing = true;

            this.searchTypeComboBox.ComboBox.ItemsSource = null;
            // Only the advanced search-type list is bound here; its Key becomes _normalSearchType
            // when the selection changes.
            this.searchTypeComboBox.ComboBox.ItemsSource = ItemDictionary.ItemAdvancedSearchType();
            this.searchTypeComboBox.DisplayMemberPath = "Value";
            this.searchTypeComboBox.ComboBox.SelectedValuePath = "Key";

            base.IsProcessing = false;
        }

        /// <summary>
        /// Loads the Customer ComboBox Data.
        /// </summary>
        private void LoadCustomerComboBox()
        {
            // Unlike the other loaders, this does not raise IsProcessing, so any selection change
            // it causes reaches CustomerComboBox_SelectionChanged.
            GenericUtil<Lorrania.BusinessObjects.Party>.LoadCustomerComboBoxCachedData(CachedData.PartyFromCurrentDivisionList, new ComboBox[] { customerComboBox.ComboBox });
            // Sorts the displayed parties by Name, A to Z, without reordering the cached source
            // list.
            customerComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            customerComboBox.DisplayMemberPath = "Name";
        }

        #endregion LorraniaControlTarget Setup Methods

        #region LorraniaControl Implimented Methods

        /// <summary>
        /// To Set the Main Buttons Status.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
        }

        /// <summary>
        /// Setups the Controls.
        /// </summary>
        protected override void SetupControls()
        {
            // Restores the combo boxes by position, using the stored numbers as SelectedIndex
            // values. Any mode other than Normal or Advance resets all three to the first entry
            // and clears the typed text.
            if (this.SearchMode == Lorrania.Client.Search.SearchMode.Normal)
            {
                this.searchTypeComboBox.ComboBox.SelectedIndex = _normalSearchType;
                this.searchByComboBox.ComboBox.SelectedIndex = _normalSearchBy;
                this.searchAtComboBox.ComboBox.SelectedIndex = _normalSearchAt;
            }
            else if (this.SearchMode == Lorrania.Client.Search.SearchMode.Advance)
            {
                this.searchTypeComboBox.ComboBox.SelectedIndex = _advanceSearchType;
                this.searchByComboBox.ComboBox.SelectedIndex = _advanceSearchBy;
                this.searchAtComboBox.ComboBox.SelectedIndex = _advanceSearchAt;
            }
            else
            {
                this.searchTypeComboBox.ComboBox.SelectedIndex = 0;
                this.searchByComboBox.ComboBox.SelectedIndex = 0;
                this.searchAtComboBox.ComboBox.SelectedIndex = 0;
                this.searchValueTextBox.Text = string.Empty;
            }

            // True when the division has parameters and ShowAllItemsAcrossDivisions is unset or
            // true. Example: parameters present with the flag null gives true, and parameters
            // absent gives false.
            this._advanceIncludeAllDivisions = ((this.UserContext.CurrentDivision.DivisionParameter != null) && (!this.UserContext.CurrentDivision.DivisionParameter.ShowAllItemsAcrossDivisions.HasValue || this.UserContext.CurrentDivision.DivisionParameter.ShowAllItemsAcrossDivisions.Value)) ? true : false;

            // The customer picker starts hidden. Only SearchByComboBox_SelectionChanged shows it,
            // when the Customer entry is chosen.
            this.customerComboBox.Visibility = Visibility.Hidden;

            // Runs an initial search with the restored settings, then puts the caret in the search
            // text box for typing.
            this.Search();
            this.searchValueTextBox.Focus();
        }

        /// <summary>
        /// Correct the Search Data.
        /// </summary>
        protected override void CorrectSearchData()
        {
            // With no search-by selection, the stored normal settings are left as they are.
            if (this.searchByComboBox.ComboBox.SelectedValue == null)
            {
                return;
            }

            this._normalSearchBy = (int)this.searchByComboBox.ComboBox.SelectedValue;

            // Customer is detected by the displayed text, compared with the localized "Customer"
            // label, not by key. A match forces the search-at key to StartWithSearchAt.
            if (((KeyValuePair<int, string>)this.searchByComboBox.ComboBox.SelectedItem).Value == LorraniaGUILanguage.GetGUIText("Common", "Customer"))
            {
                this._normalSearchAt = StartWithSearchAt;
            }
        }

        /// <summary>
        /// Searches the Data.
        /// </summary>
        /// <returns>The Search Data.</returns>
        protected override object SearchData()
        {
            object res = null;
            string searchValue = string.Empty;

            // In customer mode the party id is used as the value. Its ToString is never empty ("0"
            // before any pick), so the length checks below always pass in that case.
            if (this.SearchBy == CustomerSearchBy)
            {
                searchValue = this._partyId.ToString();
            }
            else
            {
                searchValue = this.searchValueTextBox.Text;
            }

            switch (this.SearchMode)
            {
                case Lorrania.Client.Search.SearchMode.Normal:
                    // An empty typed value skips the query, and null is returned, so DisplayResult
                    // shows an empty list.
                    if (searchValue.Length > 0)
                    {
                        // Defaults to 1000 results; a division's ItemMaximumResultCount overrides
                        // it when present.
                        int maximumHit = 1000;

                        if ((this.UserContext.CurrentDivision.DivisionParameter != null) &&
                            (this.UserContext.CurrentDivision.DivisionParameter.ItemMaximumResultCount != null))
                        {
                            maximumHit = this.UserContext.CurrentDivision.DivisionParameter.ItemMaximumResultCount.Value;
                        }

                        // Searches across divisions unless the division has parameters whose
                        // ShowAllItemsAcrossDivisions is explicitly false. Example: no parameters
                        // at all gives true here, whereas SetupControls gives false for the
                        // advance flag in that case.
                        bool allDivision = false;
                        if ((this.UserContext.CurrentDivision.DivisionParameter == null) ||
                            (this.UserContext.CurrentDivision.DivisionParameter.ShowAllItemsAcrossDivisions == null) ||
                            (this.UserContext.CurrentDivision.DivisionParameter.ShowAllItemsAcrossDivisions.Value == true))
                        {
                            allDivision = true;
                        }

                        // Passes the normal-mode fields directly, not the mode-switched
                        // properties, together with the current division id and the hit limit.
                        List<Lorrania.BusinessObjects.Item> result = this._itemManager.FindByCondition(this._normalSearchType,
                                                                            this._normalSearchBy,
                                                                            this._normalSearchAt,
                                                                            searchValue,
                                                                            this._normalIncludeArchive,
                                                                            allDivision,
                                                                            this.UserContext.CurrentDivision.Id,
                                                                            maximumHit);
                        // A null result from the manager leaves res null rather than an empty
                        // collection.
                        if (result != null)
                        {
                            res = new System.Collections.ObjectModel.ObservableCollection<Lorrania.BusinessObjects.Item>(result);
                        }
                    }
                    break;
                case Lorrania.Client.Search.SearchMode.Advance:
                    if (searchValue.Length > 0)
                    {
                        int maximumHit = 1000;

                        if ((this.UserContext.CurrentDivision.DivisionParameter != null) &&
                            (this.UserContext.CurrentDivision.DivisionParameter.ItemMaximumResultCount != null))
                        {
                            maximumHit = this.UserContext.CurrentDivision.DivisionParameter.ItemMaximumResultCount.Value;
                        }

                        // The empty list is replaced by whichever FindByCondition call runs below.
                        List<Lorrania.BusinessObjects.Item> result = new List<Lorrania.BusinessObjects.Item>();
                        // An all-division advance search passes null as the division id. Otherwise
                        // it is limited to the current division with the all-divisions argument
                        // false.
                        if (this._advanceIncludeAllDivisions)
                        {
                            result = this._itemManager.FindByCondition(this._advanceSearchType,
                                                                            this._advanceSearchBy,
                                                                            this._advanceSearchAt,
                                                                            searchValue,
                                                                            this._advanceIncludeArchive,
                                                                            true,
                                                                            null,
                                                                            maximumHit);
                        }
                        else
                        {
                            result = this._itemManager.FindByCondition(this._advanceSearchType,
                                                                            this._advanceSearchBy,
                                                                            this._advanceSearchAt,
                                                                            searchValue,
                                                                            this._advanceIncludeArchive,
                                                                            false,
                                                                            this.UserContext.CurrentDivision.Id,
                                                                            maximumHit);
                        }
                        if (result != null)
                        {
                            res = new System.Collections.ObjectModel.ObservableCollection<Lorrania.BusinessObjects.Item>(result);
                        }
                    }


                    break;

                case Lorrania.Client.Search.SearchMode.Category:
                    // Category mode needs no text. It uses the inherited category and archive
                    // settings, and returns null when no category has been chosen.
                    if (this.SearchCatalogCategory != null)
                    {
                        List<Lorrania.BusinessObjects.Item> result = this._itemManager.FindByCatalogCategoryId(this.SearchCatalogCategory.Id, this.SearchIncludeArchive);
                        if (result != null)
                        {
                            res = new System.Collections.ObjectModel.ObservableCollection<Lorrania.BusinessObjects.Item>(result);
                        }
                    }
                    break;
            }
            return res;
        }

        /// <summary>
        /// Loads the Main List Control Data.
        /// </summary>
        /// <param name="resultData">The Result Data.</param>
        protected override void LoadMainListControlData(object resultData)
        {
            // Clears the list first, so any result that is not an ObservableCollection of Item,
            // including null, leaves the list empty.
            base.IsProcessing = true;

            this.itemListListView.ItemsSource = null;

            System.Collections.ObjectModel.ObservableCollection<Lorrania.BusinessObjects.Item> itemsSource = resultData as System.Collections.ObjectModel.ObservableCollection<Lorrania.BusinessObjects.Item>;
            if (itemsSource != null)
            {
                this.itemListListView.ItemsSource = itemsSource;
            }

            // The grid view is rebuilt on every load, so column widths or an order the user
            // changed are reset.
            SetupMainListControl();

            base.IsProcessing = false;
        }

        /// <summary>
        /// Setups the Main List Control.
        /// </summary>
        private void SetupMainListControl()
        {
            // Builds three text columns in order: part number (bound to PartNumberExtend),
            // revision and description. Headers are centred, cells are left-aligned, and width is
            // NaN, which WPF treats as auto-size.
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;

            gridView.Columns.Clear();

            // col tracks the insert position: 0, 1, then 2.
            int col = 0;

            GridViewColumn gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.TextBox, LorraniaGUILanguage.GetGUIText("Common", "PartNumber"), System.Windows.TextAlignment.Center, "PartNumberExtend", System.Windows.TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(col, gridViewColumn);
            col++;
            gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.TextBox, LorraniaGUILanguage.GetGUIText("Common", "Revision"), System.Windows.TextAlignment.Center, "Revision", System.Windows.TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(col, gridViewColumn);
            col++;
            gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.TextBox, LorraniaGUILanguage.GetGUIText("Common", "Description"), System.Windows.TextAlignment.Center, "Description", System.Windows.TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(col, gridViewColumn);
            col++;

            this.itemListListView.View = gridView;
        }

        /// <summary>
        /// Displays the Result.
        /// </summary>
        /// <param name="resultData">The Result Data.</param>
        protected override void DisplayResult(object resultData)
        {
            // Binds the new results, then clears the selection with index -1. IsProcessing is
            // raised so ItemListListView_SelectionChanged does not report it.
            this.LoadMainListControlData(resultData);

            base.IsProcessing = true;
            this.SelectMainListControlItem(-1);
            base.IsProcessing = false;

            this.SetMainButtonsStatus();
        }

        /// <summary>
        /// To Select a Item by BusinessObjects.Item.
        /// </summary>
        /// <param name="currentItem">the Current Item.</param>
        public void Select(Lorrania.BusinessObjects.Item currentItem)
        {
            // IndexOf returns -1 for an item not in the list, which clears the selection.
            int selectedIdx = this.itemListListView.Items.IndexOf(currentItem);

            // Programmatic selection is hidden from listeners, because the selection handler
            // returns while IsProcessing is set.
            base.IsProcessing = true;
            this.itemListListView.SelectedIndex = selectedIdx;
            base.IsProcessing = false;
        }

        /// <summary>
        /// To Select a Item.
        /// </summary>
        /// <param name="index">the Index.</param>
        public void Select(int index)
        {
            // As with the item overload, no SelectionChanged event is raised for this programmatic
            // selection.
            base.IsProcessing = true;
            this.itemListListView.SelectedIndex = index;
            base.IsProcessing = false;
        }

        /// <summary>
        /// Gets the Item Count.
        /// </summary>
        /// <returns>The Item Count.</returns>
        public int GetItemCount()
        {
            // Counts the items in the list's view, which may hold the current results or a source
            // set through GetItemsSource.
            return this.itemListListView.Items.Count;
        }

        /// <summary>
        /// Gets the Item Idex Of the Item.
        /// </summary>
        /// <returns>The Item Index.</returns>
        public int GetItemIndexOf(Item item)
        {
            // Returns -1 when the item is not in the list.
            return this.itemListListView.Items.IndexOf(item);
        }

        /// <summary>
        /// Gets the Item at the Index.
        /// </summary>
        /// <returns>The Item.</returns>
        public Item GetItem(int index)
        {
            // The cast yields null when the entry at that index is not an Item.
            return this.itemListListView.Items.GetItemAt(index) as Item;
        }

        /// <summary>
        /// Gets the Item ListView Source.
        /// </summary>
        /// <returns>The Items Source.</returns>
        public System.Collections.ObjectModel.ObservableCollection<Lorrania.BusinessObjects.Item> GetItemsSource
        {
            // Returns null when the list's source is null or is not an ObservableCollection of
            // Item.
            get
            {
                return this.itemListListView.ItemsSource as System.Collections.ObjectModel.ObservableCollection<Lorrania.BusinessObjects.Item>;
            }
            set
            {
                // Replaces the list's source without rebuilding the columns. SetItemListListView
                // does that separately.
                this.itemListListView.ItemsSource = value;
            }
        }

        /// <summary>
        /// To Set the Item ListView.
        /// </summary>
        public void SetItemListListView()
        {
            // Rebuilds the three result columns for callers that set the source through
            // GetItemsSource.
            this.SetupMainListControl();
        }

        /// <summary>
        /// Gets the Selected Index.
        /// </summary>
        /// <returns>The Selected Index.</returns>
        public int GetSelectedIndex()
        {
            // Returns -1 when nothing is selected.
            return this.itemListListView.SelectedIndex;
        }

        /// <summary>
        /// To Get the Selected Item.
        /// </summary>
        /// <returns>The Item.</returns>
        public Lorrania.BusinessObjects.Item GetSelectedItem()
        {
            // Returns null when nothing is selected.
            return this.itemListListView.SelectedItem as Lorrania.BusinessObjects.Item;
        }

        /// <summary>
        /// To Get the Item of Previous Selected Item.
        /// </summary>
        /// <returns>The Item.</returns>
        public Lorrania.BusinessObjects.Item GetPreviousItem()
        {
            Lorrania.BusinessObjects.Item item = null;

            // Picks the neighbour before the selection, falling forward at the top. Example:
            // selected 3 gives item 2; selected 0 with five items gives item 1; selected 0 with
            // one item, or no selection (-1), gives null.
            int selectedIndex = this.itemListListView.SelectedIndex;
            if (selectedIndex == 0)
            {
                selectedIndex = 1;

            }
            else if (selectedIndex > 0)
            {
                selectedIndex--;
            }

            if (selectedIndex >= 0 && selectedIndex < this.itemListListView.Items.Count)
            {
                item = this.itemListListView.Items.GetItemAt(selectedIndex) as Lorrania.BusinessObjects.Item;
            }
            return item;
        }

        /// <summary>
        /// To Set Set Focus.
        /// </summary>
        public void SetFocus()
        {
            // Focuses the control itself first, then moves keyboard focus on to the search text
            // box.
            this.Focus();
            this.searchValueTextBox.Focus();
        }

        #endregion LorraniaControl Implimented Methods


        #region Event Methods

        #region Search Events

        /// <summary>
        /// Fires when the Search Type ComboBox Selection Changed.
        /// </summary>
        /// <param name="sender">The Sender.</param>
        /// <param name="e">The Event Arguments.</param>
        private void SearchTypeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Skips selection changes made while combo boxes are loaded or restored in code.
            if (this.IsProcessing)
            {
                return;
            }

            if (this.searchTypeComboBox.ComboBox.SelectedValue != null)
            {
                // Stores the Key of the chosen pair; a cleared selection stores -1.
                this._normalSearchType = (int)this.searchTypeComboBox.ComboBox.SelectedValue;
            }
            else
            {
                this._normalSearchType = -1;
            }

            this.Search();
        }

        /// <summary>
        /// Fires when the Search By ComboBox Selection Changed.
        /// </summary>
        /// <param name="sender">The Sender.</param>
        /// <param name="e">The Event Arguments.</param>
        private void SearchByComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsProcessing)
            {
                return;
            }

            // Stores the key, then switches the input: the Customer entry (matched by localized
            // text) shows the customer picker and disables search-at, advanced and category
            // search, while any other entry restores the text box and those controls.
            if (this.searchByComboBox.ComboBox.SelectedValue != null)
            {
                this._normalSearchBy = (int)this.searchByComboBox.ComboBox.SelectedValue;

                if (((KeyValuePair<int, string>)this.searchByComboBox.ComboBox.SelectedItem).Value == LorraniaGUILanguage.GetGUIText("Common", "Customer"))
                {
                    this.customerComboBox.Visibility = Visibility.Visible;
                    this.searchValueTextBox.Visibility = Visibility.Hidden;
                    this.searchAtComboBox.IsEnabled = false;
                    this.advanceSearchButton.IsEnabled = false;
                    this.categorySearchButton.IsEnabled = false;
                }
                else
                {
                    this.customerComboBox.Visibility = Visibility.Hidden;
                    this.searchValueTextBox.Visibility = Visibility.Visible;
                    this.searchAtComboBox.IsEnabled = true;
                    this.advanceSearchButton.IsEnabled = true;
                    this.categorySearchButton.IsEnabled = true;
                }
            }
            else
            {
                // A cleared selection restores the text box and the advanced and category buttons
                // and sets the key to -1, but does not touch the search-at combo box's enabled
                // state.
                this.customerComboBox.Visibility = Visibility.Hidden;
                this.searchValueTextBox.Visibility = Visibility.Visible;
                this.advanceSearchButton.IsEnabled = true;
                this.categorySearchButton.IsEnabled = true;
                this._normalSearchBy = -1;
            }

            this.Search();
        }

        /// <summary>
        /// To Validate the Search Data.
        /// </summary>
        /// <returns></returns>
        protected override bool ValidateSearchData()
        {
            // Refuses a customer search until a customer has been picked, so a 0 party id is not
            // sent as a search value.
            if (this._normalSearchBy == CustomerSearchBy &&
                this.customerComboBox.ComboBox.SelectedItem == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fires when the Search At ComboBox Selection Changed.
        /// </summary>
        /// <param name="sender">The Sender.</param>
        /// <param name="e">The Event Arguments.</param>
        private void SearchAtComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Like the other handlers, this ignores changes made while IsProcessing is set.
            if (this.IsProcessing)
            {
                return;
            }

            // Casts the selected Key to int. A cleared selection here would give a null
            // SelectedValue.
            this._normalSearchAt = (int)this.searchAtComboBox.ComboBox.SelectedValue;
            this.Search();
        }

        /// <summary>
        /// Fires when the Search Value TextBox Text Changed.
        /// </summary>
        /// <param name="sender">The Sender.</param>
        /// <param name="e">The Event Arguments.</param>
        private void SearchValueTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (this.IsProcessing)
            {
                return;
            }

            // Typing always returns to Normal mode, leaving any advanced or category result
            // behind, and searches with the argument true.
            this.SearchMode = Lorrania.Client.Search.SearchMode.Normal;
            this.Search(true);
        }

        /// <summary>
        /// Fires when the Customer ComboBox Selection Changed.
        /// </summary>
        /// <param name="sender">The Sender.</param>
        /// <param name="e">The Event Arguments.</param>
        private void CustomerComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsProcessing)
            {
                return;
            }

            // A null or non-Party selection is ignored, and the previously stored party id is
            // kept.
            Lorrania.BusinessObjects.Party party = this.customerComboBox.ComboBox.SelectedItem as Lorrania.BusinessObjects.Party;
            if (party == null)
            {
                return;
            }

            this._partyId = party.Id;
            this.Search();
        }

        /// <summary>
        /// Fires when the Include Archive CheckBox Checked.
        /// </summary>
        /// <param name="sender">The Sender.</param>
        /// <param name="e">The Event Arguments.</param>
        private void IncludeArchiveCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Checked and Unchecked share the same logic: read the check box state into the
            // normal-mode flag and search again.
            this._normalIncludeArchive = (bool)this.includeArchiveCheckBox.IsChecked;
            this.Search();
        }

        /// <summary>
        /// Fires when the Include Archive CheckBox Unchecked.
        /// </summary>
        /// <param name="sender">The Sender.</param>
        /// <param name="e">The Event Arguments.</param>
        private void IncludeArchiveCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            // Same as the Checked handler: copies the new check box state and searches.
            this._normalIncludeArchive = (bool)this.includeArchiveCheckBox.IsChecked;
            this.Search();
        }

        /// <summary>
        /// Fires when the Advance Search Button is Clicked.
        /// </summary>
        /// <param name="sender">The Sender.</param>
        /// <param name="e">The Event Arguments.</param>
        private void AdvanceSearchButton_Click(object sender, RoutedEventArgs e)
        {
            // Copies the advance state and the typed text into locals, because the dialog edits
            // them by reference. A cancelled dialog, detected by null items, then leaves the
            // stored state untouched.
            int searchType = this._advanceSearchType;
            int searchBy = this._advanceSearchBy;
            int searchAt = this._advanceSearchAt;
            string searchValue = this.searchValueTextBox.Text;
            bool searchIncludeArchive = this._advanceIncludeArchive;
            bool searchIncludeAllDivisions = this._advanceIncludeAllDivisions;
            System.Collections.ObjectModel.ObservableCollection<Lorrania.BusinessObjects.Item> items = null;

            UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType,
                                                    ref searchBy,
                                                    ref searchAt,
                                                    ref searchValue,
                                                    ref searchIncludeArchive,
                                                    ref items,
                                                    ref searchIncludeAllDivisions,
                                                    false);

            // Only when the dialog returns items are its settings committed and the mode switched
            // to Advance; the dialog's items are shown directly rather than searched again.
            if (items != null)
            {
                this.SearchMode = Lorrania.Client.Search.SearchMode.Advance;
                this._advanceSearchType = searchType;
                this._advanceSearchBy = searchBy;
                this._advanceSearchAt = searchAt;
                this._advanceIncludeArchive = searchIncludeArchive;
                this._advanceIncludeAllDivisions = searchIncludeAllDivisions;

                this.LoadMainListControlData(items);
                // Writing the text under IsProcessing keeps SearchValueTextBox_TextChanged from
                // switching back to Normal mode and searching again over the dialog's results.
                base.IsProcessing = true;
                this.searchValueTextBox.Text = searchValue;
                this.itemListListView.SelectedIndex = -1;
                base.IsProcessing = false;
            }
        }

        /// <summary>
        /// Fires when the Category Search Button is Clicked.
        /// </summary>
        /// <param name="sender">The Sender.</param>
        /// <param name="e">The Event Arguments.</param>
        private void CategorySearchButton_Click(object sender, RoutedEventArgs e)
        {
            // Copies the inherited category settings into locals for the by-reference dialog call.
            // They are written back only when the dialog returns items.
            bool isIncludeArchive = this.SearchIncludeArchive;
            BusinessObjects.Catalog searchItemCatalog = this.SearchCatalog;
            BusinessObjects.CatalogCategory searchItemCatalogCategory = this.SearchCatalogCategory;
            BusinessObjects.CatalogType searchCatalogType = this.SearchCatalogType;
            System.Collections.ObjectModel.ObservableCollection<BusinessObjects.Item> searchItems = null;

            UIManager.UIManager.ShowItemCategorySearchDialog(ref isIncludeArchive, ref searchItemCatalog, ref searchItemCatalogCategory, ref searchItems, ref searchCatalogType, false);

            // A non-null result switches to Category mode, stores the chosen catalog, category and
            // type, and shows the returned items with no selection.
            if (searchItems != null)
            {
                this.SearchMode = Lorrania.Client.Search.SearchMode.Category;

                this.SearchIncludeArchive = isIncludeArchive;
                this.SearchCatalog = searchItemCatalog;
                this.SearchCatalogCategory = searchItemCatalogCategory;
                this.SearchCatalogType = searchCatalogType;

                this.LoadMainListControlData(searchItems);
                base.IsProcessing = true;
                this.itemListListView.SelectedIndex = -1;
                base.IsProcessing = false;
            }
        }

        #endregion Search Events

        /// <summary>
        /// Fires when the Add Item Button is Clicked.
        /// </summary>
        /// <param name="sender">The Send er.</param>
        /// <param name="e">The Event Arguments.</param>
        public void AddItemButton_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// To Set the Add Button Visibility.
        /// </summary>
        public Visibility ShowAddButton
        {
            // Write-only property that shows or hides the add button.
            set { this.addItemButton.Visibility = value; }
        }

        /// <summary>
        /// Event Handling for Return Item Event
        /// </summary>
        public event RoutedEventHandler ReturnItem
        {
            // Wrapper that attaches handlers to the bubbling ReturnItemEvent routed event.
            add { AddHandler(ReturnItemEvent, value); }
            remove { RemoveHandler(ReturnItemEvent, value); }
        }

        /// <summary>
        /// Event Handling for Item Mouse DoubleClick
        /// </summary>
        public event RoutedEventHandler ItemMouseDoubleClick
        {
            // Handlers receive the list view as the event source.
            add { AddHandler(ItemMouseDoubleClickEvent, value); }
            remove { RemoveHandler(ItemMouseDoubleClickEvent, value); }
        }

        /// <summary>
        /// Event Handling for Main List Control Selection Changed
        /// </summary>
        public event SelectionChangedEventHandler SelectionChanged
        {
            // The handler type matches the SelectionChangedEventHandler used when the event was
            // registered.
            add { AddHandler(SelectionChangedEvent, value); }
            remove { RemoveHandler(SelectionChangedEvent, value); }
        }

        /// <summary>
        /// Fires when the ItemListListView Selection Changed,
        /// To Raise SelectionChangedEvent Event.
        /// </summary>
        /// <param name="sender">The Sender.</param>
        /// <param name="e">The Event Arguments.</param>
        private void ItemListListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selections set in code while IsProcessing is raised, such as by Select or
            // DisplayResult, are not passed on to listeners.
            if (this.IsProcessing)
            {
                return;
            }

            // Re-raise the event coming from the item list.
            SelectionChangedEventArgs args = new SelectionChangedEventArgs(SelectionChangedEvent, e.RemovedItems, e.AddedItems);
            RaiseEvent(args);
        }


        /// <summary>
        /// Fires when the Item ListView Mouse Left Button Double Click,
        /// To Raise ItemMouseDoubleClickEvent Event.
        /// </summary>
        /// <param name="sender">The Sender.</param>
        /// <param name="e">The Event Arguments.</param>
        private void ItemListListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Only raised when the left button is down and the sender is a LorraniaListView.
            if(e.LeftButton == MouseButtonState.Pressed)
            {
                LorraniaListView lv = sender as LorraniaListView;
                if (lv != null)
                    {
                        RoutedEventArgs args = new RoutedEventArgs(ItemMouseDoubleClickEvent, lv);
                        RaiseEvent(args);
                    }
            }
        }

        #endregion Event Methods


       
    }
}
