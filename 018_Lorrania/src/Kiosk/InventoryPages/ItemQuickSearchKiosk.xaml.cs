/*
 * A search panel for kiosk inventory that finds items in Normal, Advance or Category mode and
 * lists them by part number and description. Normal and Advance modes each keep their own search
 * type, by, at and archive settings, and the SearchType, SearchBy and SearchAt properties read and
 * write whichever set matches the current SearchMode. SearchData builds the result for the current
 * mode, and DisplayResult loads it into the list with no row selected. Typing switches to Normal
 * mode and searches, while the advance and category buttons open dialogs and load the result those
 * dialogs return. IsProcessing is raised around selection and text changes made by the code
 * itself, so the change handlers skip them, and list selection and double clicks are re-raised as
 * this control's own bubbling routed events.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lorrania.BusinessObjects;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows;
using Lorrania.Controls;
using Lorrania.Client.Controls;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services;
using Lorrania.Client.UIManager;
using Lorrania.Resources;
using Lorrania.Client.Setup;
using Lorrania.Client.Search;
using Lorrania.Kiosk.UIManager;

namespace Lorrania.Kiosk.InventoryPages
{
    /// <summary>
    /// Interaction logic for ItemQuickSearchKiosk.xaml
    /// </summary>
    public partial class ItemQuickSearchKiosk : LorraniaSearchDialogUserControl
    {
        /// <summary>
        /// Set in Initialize, which the constructor calls, and used by SearchData for every lookup.
        /// </summary>
        private IItemManager _itemManager;

        // Used to store data from initialization of previous one.
        private int _normalSearchType;
        private int _normalSearchBy;
        private int _normalSearchAt;
        private bool _normalIncludeArchive;

        /// <summary>
        /// The advance settings change only when the advance dialog returns a non-null result, so a
        /// cancelled dialog keeps the previous values.
        /// </summary>
        private int _advanceSearchType;
        private int _advanceSearchBy;
        private int _advanceSearchAt;
        private bool _advanceIncludeArchive;
        /// <summary>
        /// When true, the advance search passes a null division id and asks for items across all
        /// divisions.
        /// </summary>
        private bool _advanceIncludeAllDivisions;

        /// <summary>
        /// Decides which set of settings the properties below use. In Category mode (or any other
        /// value), their getters return 0 and their setters do nothing.
        /// </summary>
        public SearchMode SearchMode { get; set; }

        /// <summary>
        /// For example, with SearchMode set to Advance, assigning 2 writes only _advanceSearchType,
        /// and the Normal value is left unchanged.
        /// </summary>
        public int SearchType
        {
            get
            {
                if (SearchMode == SearchMode.Normal)
                {
                    return _normalSearchType;
                }
                else if (SearchMode == SearchMode.Advance)
                {
                    return _advanceSearchType;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (SearchMode == SearchMode.Normal)
                {
                    _normalSearchType = value;
                }
                else if (SearchMode == SearchMode.Advance)
                {
                    _advanceSearchType = value;
                }
            }
        }

        /// <summary>
        /// Same routing by SearchMode as SearchType. Getting the value in Category mode returns 0.
        /// </summary>
        public int SearchBy
        {
            get
            {
                if (SearchMode == SearchMode.Normal)
                {
                    return _normalSearchBy;
                }
                if (SearchMode == SearchMode.Advance)
                {
                    return _advanceSearchBy;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (SearchMode == SearchMode.Normal)
                {
                    _normalSearchBy = value;
                }
                else if (SearchMode == SearchMode.Advance)
                {
                    _advanceSearchBy = value;
                }
            }
        }

        /// <summary>
        /// Same routing by SearchMode as SearchType. Getting the value in Category mode returns 0.
        /// </summary>
        public int SearchAt
        {
            get
            {
                if (SearchMode == SearchMode.Normal)
                {
                    return _normalSearchAt;
                }
                if (SearchMode == SearchMode.Advance)
                {
                    return _advanceSearchAt;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (SearchMode == SearchMode.Normal)
                {
                    _normalSearchAt = value;
                }
                else if (SearchMode == SearchMode.Advance)
                {
                    _advanceSearchAt = value;
                }
            }
        }

        /// <summary>
        /// Registered with bubble routing, so handlers on parent elements receive it.
        /// </summary>
        public static readonly RoutedEvent ReturnItemEvent = EventManager.RegisterRoutedEvent(
           "ReturnItemEvent", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ItemQuickSearchKiosk));

        public event RoutedEventHandler ReturnItem
        {
            add { AddHandler(ReturnItemEvent, value); }
            remove { RemoveHandler(ReturnItemEvent, value); }
        }

        /// <summary>
        /// Raised by the double-click handler after any navigation, with the list view as its
        /// source.
        /// </summary>
        public static readonly RoutedEvent ItemMouseDoubleClickEvent = EventManager.RegisterRoutedEvent(
           "ItemMouseDoubleClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ItemQuickSearchKiosk));

        public event RoutedEventHandler ItemMouseDoubleClick
        {
            add { AddHandler(ItemMouseDoubleClickEvent, value); }
            remove { RemoveHandler(ItemMouseDoubleClickEvent, value); }
        }

        /// <summary>
        /// Uses SelectionChangedEventHandler, so listeners receive the removed and added items from
        /// the list.
        /// </summary>
        public static readonly RoutedEvent SelectionChangedEvent = EventManager.RegisterRoutedEvent(
          "SelectionChanged", RoutingStrategy.Bubble, typeof(SelectionChangedEventHandler), typeof(ItemQuickSearchKiosk));

        public event SelectionChangedEventHandler SelectionChanged
        {
            add { AddHandler(SelectionChangedEvent, value); }
            remove { RemoveHandler(SelectionChangedEvent, value); }
        }

        public ItemQuickSearchKiosk()
        {
            InitializeComponent();

            Initialize();
        }

        /// <summary>
        /// MainListControl is assigned before base.Initialize, so the list view is in place when
        /// the base initialization runs.
        /// </summary>
        public override void Initialize()
        {
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();

            this.MainListControl = itemListListView;

            base.Initialize();
        }

        /// <summary>
        /// Returns null when the search text is empty in Normal or Advance mode, when no category
        /// is set in Category mode, or when the manager returns null. Otherwise it wraps the found
        /// items in a new ObservableCollection.
        /// </summary>
        protected override object SearchData()
        {
            ObservableCollection<Item> result = null;
            string searchValue = searchValueTextBox.Text;

            switch (SearchMode)
            {
                case SearchMode.Normal:
                    if (searchValue.Length > 0)
                    {
                        // The limit defaults to 1000 unless the current division's parameter sets
                        // ItemMaximumResultCount.
                        int maxResults = 1000;

                        DivisionParameter dp = this.UserContext.CurrentDivision.DivisionParameter;

                        if (dp != null)
                        {
                            if (dp.ItemMaximumResultCount != null)
                            {
                                maxResults = dp.ItemMaximumResultCount.Value;
                            }
                        }

                        bool showAllItemsAcrossDivisions = false;

                        // Searches across divisions unless the division parameter explicitly sets
                        // false. A missing parameter or a null flag both give true.
                        if (dp == null
                            || dp.ShowAllItemsAcrossDivisions == null
                            || dp.ShowAllItemsAcrossDivisions.Value)
                        {
                            showAllItemsAcrossDivisions = true;
                        }

                        // A normal search never includes archived items, and it passes the current
                        // division id even when the across-divisions flag is true.
                        var items = _itemManager.FindByCondition(
                            _normalSearchType,
                            _normalSearchBy,
                            _normalSearchAt,
                            searchValue,
                            false,
                            showAllItemsAcrossDivisions,
                            this.UserContext.CurrentDivision.Id,
                            maxResults);

                        if (items != null)
                        {
                            result = new ObservableCollection<Item>(items);
                        }
                    }
                    break;
                case SearchMode.Advance:
                    if (searchValue.Length > 0)
                    {
                        int maxResults = 1000;

                        DivisionParameter dp = this.UserContext.CurrentDivision.DivisionParameter;

                        if (dp != null)
                        {
                            if (dp.ItemMaximumResultCount != null)
                            {
                                maxResults = dp.ItemMaximumResultCount.Value;
                            }
                        }

                        // This empty list is always replaced by the result of one of the two calls
                        // below.
                        List<Item> items = new List<Item>();

                        if (_advanceIncludeAllDivisions)
                        {
                            items = _itemManager.FindByCondition(
                                _advanceSearchType,
                                _advanceSearchBy,
                                _advanceSearchAt,
                                searchValue,
                                _advanceIncludeArchive,
                                true,
                                null,
                                maxResults);
                        }
                        else
                        {
                            items = _itemManager.FindByCondition(
                                _advanceSearchType,
                                _advanceSearchBy,
                                _advanceSearchAt,
                                searchValue,
                                _advanceIncludeArchive,
                                false,
                                this.UserContext.CurrentDivision.Id,
                                maxResults);
                        }

                        if (items != null)
                        {
                            result = new ObservableCollection<Item>(items);
                        }
                    }
                    break;
                // Category mode ignores the search text and uses the base class's
                // SearchCatalogCategory and SearchIncludeArchive.
                case SearchMode.Category:
                    if (this.SearchCatalogCategory != null)
                    {
                        List<Item> items = _itemManager.FindByCatalogCategoryId(
                            this.SearchCatalogCategory.Id,
                            this.SearchIncludeArchive
                            );

                        if (items != null)
                        {
                            result = new ObservableCollection<Item>(items);
                        }
                    }
                    break;
            }

            return result;
        }

        /// <summary>
        /// The list is cleared first, and a new source is set only when the data is an
        /// ObservableCollection of Item. Any other value, including null, leaves the list empty.
        /// The columns are rebuilt on every load.
        /// </summary>
        protected override void LoadMainListControlData(object resultData)
        {
            IsProcessing = true;

            this.itemListListView.ItemsSource = null;

            if (resultData as ObservableCollection<Item> != null)
                this.itemListListView.ItemsSource = resultData as ObservableCollection<Item>;

            SetupMainListControl();

            IsProcessing = false;
        }

        /// <summary>
        /// Builds a new GridView with two columns in order, part number (bound to PartNumberExtend)
        /// and description, and replaces the list's view with it.
        /// </summary>
        private void SetupMainListControl()
        {
            // Setup GridView
            GridView gdView = new GridView();
            gdView.AllowsColumnReorder = true;

            gdView.Columns.Clear();
            // colCount gives each column's insert position, 0 for part number and 1 for
            // description.
            int colCount = 0;
            GridViewColumn newGVC = null;

            newGVC = Setup.AddListViewTextColumn(ColumnMode.Normal,
                LorraniaGUILanguage.GetGUIText("Common", "PartNumber"),
                TextAlignment.Center,
                "PartNumberExtend",
                TextAlignment.Left,
                null,
                double.NaN);
            gdView.Columns.Insert(colCount, newGVC);

            colCount++;
            newGVC = Setup.AddListViewTextColumn(ColumnMode.Normal,
                LorraniaGUILanguage.GetGUIText("Common", "Description"),
                TextAlignment.Center,
                "Description",
                TextAlignment.Left,
                null,
                double.NaN);
            gdView.Columns.Insert(colCount, newGVC);

            itemListListView.View = gdView;
        }

        /// <summary>
        /// The list is loaded and cleared to no selection (-1) while IsProcessing is set, so the
        /// selection handler does not raise SelectionChanged for this reset. The main buttons are
        /// updated afterwards.
        /// </summary>
        protected override void DisplayResult(object resultData)
        {
            LoadMainListControlData(resultData);

            IsProcessing = true;

            SelectMainListControlItem(-1);

            IsProcessing = false;

            this.SetMainButtonsStatus();
        }

        public void Select(Item currentItem)
        {
            // IndexOf returns -1 for an item that is not in the list, which clears the selection.
            Int32 index = this.itemListListView.Items.IndexOf(currentItem);

            IsProcessing = true;
            itemListListView.SelectedIndex = index;
            IsProcessing = false;
            return;
        }

        /// <summary>
        /// An out-of-range index is passed directly to SelectedIndex, with no check here.
        /// </summary>
        public void Select(Int32 index)
        {
            IsProcessing = true;
            itemListListView.SelectedIndex = index;
            IsProcessing = false;
            return;
        }

        public Int32 GetItemCount()
        {
            return this.itemListListView.Items.Count;
        }

        public Int32 GetItemIndexOf(Item item)
        {
            return this.itemListListView.Items.IndexOf(item);
        }

        /// <summary>
        /// Returns null when the entry at the index is not an Item.
        /// </summary>
        public Item GetItem(Int32 index)
        {
            return this.itemListListView.Items.GetItemAt(index) as Item;
        }

        /// <summary>
        /// The getter returns null when the source is not an ObservableCollection of Item.
        /// </summary>
        public ObservableCollection<Item> GetItemsSource
        {
            get { return this.itemListListView.ItemsSource as ObservableCollection<Item>; }
            set { this.itemListListView.ItemsSource = value; }
        }

        public void SetItemListListView()
        {
            SetupMainListControl();
        }

        public Int32 GetSelectedIndex()
        {
            return this.itemListListView.SelectedIndex;
        }

        public Item GetSelectedItem()
        {
            return this.itemListListView.SelectedItem as Item;
        }

        /// <summary>
        /// Returns the item before the selection, or null. Selected 3 gives index 2. Selected 0
        /// gives index 1, the following item. With no selection (-1), the index stays -1 and the
        /// method returns null. With a single item selected at 0, index 1 is out of range, so it
        /// also returns null.
        /// </summary>
        public Item GetPreviousItem()
        {
            Item previousItem = null;

            Int32 selectionIndex = this.itemListListView.SelectedIndex;
            if (selectionIndex == 0) selectionIndex = 1;
            else if (selectionIndex > 0) selectionIndex--;

            if (selectionIndex >= 0 && selectionIndex < this.itemListListView.Items.Count)
            {
                previousItem = this.itemListListView.Items.GetItemAt(selectionIndex) as Item;
            }

            return previousItem;
        }

        public void SetFocus()
        {

            // The control takes focus first and then passes it to the search box, so typing starts
            // a Normal search.
            this.Focus();
            this.searchValueTextBox.Focus();
        }

        private void SearchTypeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selection changes made while IsProcessing is set do not start a search.
            if (IsProcessing) return;

            Search();
        }

        private void SearchByComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing) return;

            Search();
        }

        /// <summary>
        /// Every edit made by the user switches to Normal mode and searches, even if the current
        /// results came from an advance or category search.
        /// </summary>
        private void SearchValueTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (IsProcessing) return;

            SearchMode = SearchMode.Normal;

            Search(true);
        }

        /// <summary>
        /// Below are event handler for advance search, category search and item selection change in the list box
        /// .
        /// </summary>
        private void AdvanceSearchButton_Click(object sender, RoutedEventArgs e)
        {
            // The dialog works on copies, so the fields stay unchanged unless it returns a result.
            Int32 advanceSearchType = _advanceSearchType;
            Int32 advanceSearchBy = _advanceSearchBy;
            Int32 advanceSearchAt = _advanceSearchAt;
            String advanceSearchValue = searchValueTextBox.Text;
            bool advanceIncludeArchive = _advanceIncludeArchive;
            bool advanceIncludeAllDivisions = _advanceIncludeAllDivisions;
            ObservableCollection<Item> result = null;

            Lorrania.Client.UIManager.UIManager.ShowItemAdvanceSearchDialog(
                ref advanceSearchType,
                ref advanceSearchBy,
                ref advanceSearchAt,
                ref advanceSearchValue,
                ref advanceIncludeArchive,
                ref result,
                ref advanceIncludeAllDivisions,
                false
                );

            // A null result means the dialog produced nothing, and the mode, settings and list are
            // left as they were.
            if (result != null)
            {
                SearchMode = SearchMode.Advance;
                _advanceSearchType = advanceSearchType;
                _advanceSearchBy = advanceSearchBy;
                _advanceSearchAt = advanceSearchAt;
                _advanceIncludeArchive = advanceIncludeArchive;
                _advanceIncludeAllDivisions = advanceIncludeAllDivisions;

                LoadMainListControlData(result);

                IsProcessing = true;
                // The text is written while IsProcessing is set, so SearchValueTextBox_TextChanged
                // returns early and does not switch back to Normal mode to search again.
                searchValueTextBox.Text = advanceSearchValue;
                itemListListView.SelectedIndex = -1;
                IsProcessing = false;
            }
        }

        private void CategorySearchButton_Click(object sender, RoutedEventArgs e)
        {
            // The category dialog works on copies of the base class's category settings, which are
            // written back only when it returns a result.
            bool includeArchive = this.SearchIncludeArchive;
            Catalog catalog = this.SearchCatalog;
            CatalogCategory catalogCategory = this.SearchCatalogCategory;
            CatalogType catalogType = this.SearchCatalogType;

            ObservableCollection<Item> result = null;

            Lorrania.Client.UIManager.UIManager.ShowItemCategorySearchDialog(
                ref includeArchive,
                ref catalog,
                ref catalogCategory,
                ref result,
                ref catalogType,
                false
                );

            if (result != null)
            {
                SearchMode = SearchMode.Category;
                SearchIncludeArchive = includeArchive;
                SearchCatalog = catalog;
                SearchCatalogCategory = catalogCategory;
                SearchCatalogType = catalogType;

                LoadMainListControlData(result);

                IsProcessing = true;
                itemListListView.SelectedIndex = -1;
                IsProcessing = false;
            }
        }

        private void ItemListListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing) return;

            // Re-raises the change as this control's SelectionChanged event, with the same removed
            // and added items.
            var newEventArg = new SelectionChangedEventArgs(SelectionChangedEvent, e.RemovedItems, e.AddedItems);
            RaiseEvent(newEventArg);
        }

        private void ItemListListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Only reacts while the left button is pressed.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                LorraniaListView listView = sender as LorraniaListView;
                if (listView != null)
                {
                    RoutedEventArgs newEventArg = new RoutedEventArgs(ItemMouseDoubleClickEvent, listView);

                    // Navigation happens only when the selected entry is an Item. The selection is
                    // then cleared and ItemMouseDoubleClick is raised even when nothing was
                    // selected.
                    if (listView.SelectedItem as Item != null)
                    {
                        Item item = (Item)listView.SelectedItem;

                        UIManager.UIManager.NavigateItemMainPage(item.Id);
                    }

                    listView.SelectedItem = null;
                    RaiseEvent(newEventArg);
                }
            }
        }
    }
}
