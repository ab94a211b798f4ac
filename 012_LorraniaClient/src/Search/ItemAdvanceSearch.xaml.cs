/*
 * Provides an item lookup dialog. The constructors capture the starting search criteria. The base
 * dialog's lifecycle hooks then fill the three combo boxes, copy those criteria into the controls
 * and run a first search. After that, each change to a combo box, the text box or a check box
 * updates its matching criterion and searches again. SearchData asks the item manager for matches,
 * capped at a row count taken from the current division, and LoadMainListControlData binds the
 * results and rebuilds the grid columns. The shared IsProcessing flag is raised around
 * programmatic control updates so the change handlers skip them, while separate buttons offer
 * category search, quick add and a read-only inventory view.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using Lorrania.BusinessObjects;
using Lorrania.Controls;
using Lorrania.Client.Controls;
using Lorrania.Client.Dictionary;
using Lorrania.Client.Security;
using Lorrania.Client.Setup;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using FileMode = Lorrania.BusinessObjects.Enums.FileMode;

namespace Lorrania.Client.Search
{
    public partial class ItemAdvanceSearch : LorraniaSearchDialogUserControl
    {
        #region Private Fields

        /// <summary>
        /// Resolved in Initialize; used by SearchData and by the inventory button.
        /// </summary>
        private IItemManager _itemManager;
        /// <summary>
        /// Applied to the search type combo box in SetupControls; only the constructor taking a
        /// current item sets it false, locking the type.
        /// </summary>
        private bool _enableSearchTypeComboBox = true;
        /// <summary>
        /// Item kept out of the search results; set only by the constructor that takes a current
        /// item.
        /// </summary>
        private Item _currentItem;
        /// <summary>
        /// Read in SetMainButtonsStatus to decide whether the include-archive check box is shown.
        /// </summary>
        private SecurityGroupModulePermission _archivePermission;
        /// <summary>
        /// When true, an MPS item column is added to the grid; constructors without this argument
        /// leave it false.
        /// </summary>
        private bool _showMPSItem;
        /// <summary>
        /// Passed to the quick-add dialog; null unless the constructor with this parameter was
        /// used.
        /// </summary>
        private Party _defaultPartyOnAdd;

        #endregion

        #region Public Properties

        /// <summary>
        /// Set to Category once a category search has supplied the list.
        /// </summary>
        public SearchMode SearchMode { get; set; }

        /// <summary>
        /// Typed view of the base SelectedData; reads null when that value is not an Item.
        /// </summary>
        public Item SelectedItem
        {
            get { return SelectedData as Item; }
            set { SelectedData = value; }        
        }

        /// <summary>
        /// Typed view of the base SelectedDataList; reads null when that list is not an
        /// ObservableCollection of Item.
        /// </summary>
        public ObservableCollection<Item>  SelectedItems
        {
            get { return SelectedDataList as ObservableCollection<Item>; }
            set { SelectedDataList = value; }
        }
         

        #endregion

        #region Constructors

        /// <summary>
        /// Parameterless form; all criteria keep their defaults.
        /// </summary>
        public ItemAdvanceSearch()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Criteria are stored before InitializeComponent, so they are already set when
        /// SetupControls later pushes them into the controls.
        /// </summary>
        public ItemAdvanceSearch(int searchType, int searchBy, int searchAt, string searchValue, bool includeArchived, bool multiSelect, bool includeAllDivisions, bool showMPSItem, Party defaultPartyOnAdd)
        {

            _defaultPartyOnAdd = defaultPartyOnAdd;

            // Defaults the search to the signed-in user's current division.
            DivisionId = UserContext.CurrentDivision.Id;

            IncludeAllDivisions = includeAllDivisions;
            IncludeArchived = includeArchived;
            _showMPSItem = showMPSItem;
            MultiSelect = multiSelect;
            SearchAt = searchAt;
            SearchBy = searchBy;
            SearchType = searchType;
            SearchValue = searchValue;
            _enableSearchTypeComboBox = true;

            InitializeComponent();
        }

        /// <summary>
        /// Same as the overload above but without a default party, so quick add receives null.
        /// </summary>
        public ItemAdvanceSearch(int searchType, int searchBy, int searchAt, string searchValue, bool includeArchived, bool multiSelect, bool includeAllDivisions, bool showMPSItem)
        {
            
            DivisionId = UserContext.CurrentDivision.Id;

            IncludeAllDivisions = includeAllDivisions;
            IncludeArchived = includeArchived;
            _showMPSItem = showMPSItem;
            MultiSelect = multiSelect;
            SearchAt = searchAt;
            SearchBy = searchBy;
            SearchType = searchType;
            SearchValue = searchValue;
            _enableSearchTypeComboBox = true;

            InitializeComponent();
        }

		/// <summary>
		/// Fixed single-select search in the given division, with archived items and other
		/// divisions excluded and the MPS column hidden.
		/// </summary>
		public ItemAdvanceSearch(int searchType, int searchBy, int searchAt, string searchValue, int divisionId)
        {
            SearchType = searchType;
            SearchBy = searchBy;
            SearchAt = searchAt;
            SearchValue = searchValue;
            IncludeArchived = false;
            IncludeAllDivisions = false;
            MultiSelect = false;
            
            DivisionId = divisionId;
            _enableSearchTypeComboBox = true;
            InitializeComponent();
        }

        /// <summary>
        /// Used when searching around an existing item: the search type is locked and currentItem
        /// is removed from every result list.
        /// </summary>
        public ItemAdvanceSearch(int searchType, int searchBy, int searchAt, string searchValue, bool includeArchived, bool multiSelect, bool includeAllDivisions, Item currentItem)
        {
            SearchType = searchType;
            SearchBy = searchBy;
            SearchAt = searchAt;
            SearchValue = searchValue;
            IncludeArchived = includeArchived;
            IncludeAllDivisions = includeAllDivisions;
            MultiSelect = multiSelect;
            
            DivisionId = UserContext.CurrentDivision.Id;
            _enableSearchTypeComboBox = false;
            _currentItem = currentItem;
            InitializeComponent();
        }


        #endregion

        #region Public Methods

        /// <summary>
        /// Resolves the item manager and points the base MainListControl at the list view before
        /// base.Initialize, so both are already assigned when the base initialization runs.
        /// </summary>
        public override void Initialize()
        {
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();

            MainListControl = itemListListView;

            base.Initialize();
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Combo box sources are loaded first so that the SelectedValue assignments in
        /// SetupControls have keys to match.
        /// </summary>
        protected override void LoadControlsData()
        {
            LoadSearchAtComboBoxData();
            LoadSearchByComboBoxData();
            LoadSearchTypeComboBoxData();

            base.LoadControlsData();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Each loader raises IsProcessing while it swaps the source, clearing it to null first.
        /// Value is the shown text, and Key becomes the selected value that the change handlers
        /// cast to int.
        /// </summary>
        private void LoadSearchAtComboBoxData()
        {
            IsProcessing = true;
            searchAtComboBox.ComboBox.ItemsSource = null;
            searchAtComboBox.ComboBox.ItemsSource = SearchDictionary.SearchAtWithOutNone();
            searchAtComboBox.DisplayMemberPath = "Value";
            searchAtComboBox.ComboBox.SelectedValuePath = "Key";
            IsProcessing = false;
        }

        private void LoadSearchByComboBoxData()
        {
            IsProcessing = true;
            searchByComboBox.ComboBox.ItemsSource = null;
            searchByComboBox.ComboBox.ItemsSource = ItemDictionary.ItemAdvancedSearchBy();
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

        /// <summary>
        /// The module and permission codes are passed as they stand; the result controls whether
        /// the archive check box is visible.
        /// </summary>
        protected override void LoadSecurityPermissions()
        {
            _archivePermission = Security.Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "013", "013007");
        }

        /// <summary>
        /// In both branches the select and view inventory buttons are enabled together when the
        /// list has a selection and disabled together otherwise.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            if (MultiSelect)
            {
                if (itemListListView.SelectedItem != null)
                {
                    selectButton.IsEnabled = true;
                    viewInventoryButton.IsEnabled = true;
                }
                else
                {
                    selectButton.IsEnabled = false;
                    viewInventoryButton.IsEnabled = false;
                }
            }
            else
            {
                if (itemListListView.SelectedItems.Count > 0)
                {
                    selectButton.IsEnabled = true;
                    viewInventoryButton.IsEnabled = true;
                }
                else
                {
                    selectButton.IsEnabled = false;
                    viewInventoryButton.IsEnabled = false;
                }
            }

            if (!_archivePermission.AccessPrivilege.Value)
            {
                // Hidden rather than collapsed, so the check box keeps its space in the layout.
                includeArchiveCheckBox.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Copies the stored criteria into the controls while IsProcessing makes the change
        /// handlers return early, so the explicit Search call below is the only search this setup
        /// starts.
        /// </summary>
        protected override void SetupControls()
        {
            IsProcessing = true;
            searchTypeComboBox.ComboBox.SelectedValue = SearchType;
            searchTypeComboBox.IsEnabled = _enableSearchTypeComboBox;
            searchByComboBox.ComboBox.SelectedValue = SearchBy;
            searchAtComboBox.ComboBox.SelectedValue = SearchAt;
            searchValueTextBox.Text = SearchValue;
            includeAllDivisionsCheckBox.IsChecked = IncludeAllDivisions;
            includeArchiveCheckBox.IsChecked = IncludeArchived;
            IsProcessing = false;

            Search();

            // Focus goes to the text box so the user can refine the value straight away.
            searchValueTextBox.Focus();
        }
        
        /// <summary>
        /// Returns null when the search value is empty, which LoadMainListControlData turns into an
        /// empty list.
        /// </summary>
        protected override object SearchData()
        {
            object resultData = null;
         
            if (SearchValue.Length > 0 )
            {
                List<Item> resultList = new List<Item>();
                // Default cap, replaced by the division's item maximum when one is set. For
                // example, a parameter of 250 passes 250 as the row limit instead of 1000.
                int maxRow = 1000;

                #region MaxRow

                //Setup maximum result count
                DivisionParameter divisionParameter = UserContext.CurrentDivision.DivisionParameter;
                if (divisionParameter != null)
                {
                    if (divisionParameter.ItemMaximumResultCount != null)
                    {
                        maxRow = divisionParameter.ItemMaximumResultCount.Value;
                    }
                }

                #endregion

                // For all divisions, passes true with no division id; otherwise passes false with
                // DivisionId, taken from the current division or from the caller.
                if (IncludeAllDivisions)
                {
                    resultList = _itemManager.FindByCondition(SearchType, SearchBy, SearchAt, SearchValue, IncludeArchived, true, null, maxRow);
                }
                else
                {
                    resultList = _itemManager.FindByCondition(SearchType, SearchBy, SearchAt, SearchValue, IncludeArchived, false, DivisionId, maxRow);
                }

                if (resultList != null)
                {
                    // List.Remove drops only the first entry equal to the current item, so
                    // _currentItem is not offered as a choice.
                    if (_currentItem != null)
                    {
                        resultList.Remove(_currentItem);
                    }

                    // Wraps the list in the collection type that LoadMainListControlData looks
                    // for.
                    resultData = new ObservableCollection<Item>(resultList);
                }
            }

            return resultData;
        }

        /// <summary>
        /// Clears the source first, so anything other than an ObservableCollection of Item,
        /// including null, leaves the list empty. The columns are rebuilt on every load.
        /// </summary>
        protected override void LoadMainListControlData(object resultData)
        {
            IsProcessing = true;
            itemListListView.ItemsSource = null;
             
            var list = resultData as ObservableCollection<Item>;
            if (list != null)
            {
                itemListListView.ItemsSource = list;
            }

            SetupMainListControl();
            IsProcessing = false;
        }

        /// <summary>
        /// Builds a new reorderable GridView on each call; columnIndex tracks the next insert
        /// position, so the optional MPS column lands after part number, revision and description.
        /// </summary>
        private void SetupMainListControl()
        {
            var view = new System.Windows.Controls.GridView();
            view.AllowsColumnReorder = true;
            view.Columns.Clear();

            int columnIndex = 0;

            // The part number column is bound to PartNumberExtend.
            var column = Setup.Setup.AddListViewTextColumn(ColumnMode.Standard, LorraniaGUILanguage.GetGUIText("Common", "PartNumberShort"), TextAlignment.Center, "PartNumberExtend", TextAlignment.Left, null, double.NaN);
            view.Columns.Insert(columnIndex, column);
            columnIndex++;

            column = Setup.Setup.AddListViewTextColumn(ColumnMode.Standard, LorraniaGUILanguage.GetGUIText("Common", "Revision"), TextAlignment.Center, "Revision", TextAlignment.Left, null, double.NaN);
            view.Columns.Insert(columnIndex, column);
            columnIndex++;

            column = Setup.Setup.AddListViewTextColumn(ColumnMode.Standard, LorraniaGUILanguage.GetGUIText("Common", "Description"), TextAlignment.Center, "Description", TextAlignment.Left, null, double.NaN);
            view.Columns.Insert(columnIndex, column);
            columnIndex++;

            if (_showMPSItem)
            {
                column = Setup.Setup.AddListViewBooleanColumn(ColumnMode.Standard, LorraniaGUILanguage.GetGUIText("Common", "MPSItem"), TextAlignment.Center, "MPSItem", null, null, double.NaN);
                view.Columns.Insert(columnIndex, column);
                columnIndex++;
            }

            itemListListView.View = view;

        }
        #endregion

        #region UI Command

        /// <summary>
        /// Like every change handler here, it returns early while IsProcessing is set. A cleared
        /// type selection becomes -1 before searching.
        /// </summary>
        private void SearchTypeComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            if (searchTypeComboBox.ComboBox.SelectedValue != null)
            {
                this.SearchType = (int)searchTypeComboBox.ComboBox.SelectedValue;
            }
            else
            {

                this.SearchType = -1;
            }

            Search();

        }

        /// <summary>
        /// A cleared selection becomes -1, as for the search type.
        /// </summary>
        private void SearchByComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            if (searchByComboBox.ComboBox.SelectedValue != null)
            {
                this.SearchBy = (int)searchByComboBox.ComboBox.SelectedValue;
            }
            else
            {
                this.SearchBy = -1;
            }

            Search();
        }

        /// <summary>
        /// Unlike the other two combo boxes, a cleared selection becomes 0 here.
        /// </summary>
        private void SearchAtComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            this.SearchAt = (searchAtComboBox.ComboBox.SelectedValue != null) ? (int)searchAtComboBox.ComboBox.SelectedValue : 0;
            Search();
        }

        /// <summary>
        /// Stores the trimmed text and, unlike the other handlers, calls Search with true.
        /// </summary>
        private void SearchValueTextBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            this.SearchValue = searchValueTextBox.Text.Trim();
            Search(true);
            
        }

        /// <summary>
        /// Checked and Unchecked share the same body and read IsChecked back, so either event sets
        /// IncludeArchived to the box's current state.
        /// </summary>
        private void IncludeArchiveCheckBox_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            this.IncludeArchived = (bool)includeArchiveCheckBox.IsChecked;
            Search();
        }

        private void IncludeArchiveCheckBox_Unchecked(object sender, System.Windows.RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            this.IncludeArchived = (bool)includeArchiveCheckBox.IsChecked;
            Search();
        }

        /// <summary>
        /// Same pattern as the archive handlers, applied to IncludeAllDivisions.
        /// </summary>
        private void IncludeAllDivisionsCheckBox_Unchecked(object sender, System.Windows.RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            this.IncludeAllDivisions = (bool)includeAllDivisionsCheckBox.IsChecked;
            Search();
        }

        private void IncludeAllDivisionsCheckBox_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            this.IncludeAllDivisions = (bool)includeAllDivisionsCheckBox.IsChecked;
            Search();
        }

        /// <summary>
        /// Seeds the quick-add dialog with the untrimmed text box content and the default party. A
        /// returned item becomes the selection and the dialog closes with OK; a null result leaves
        /// this dialog open.
        /// </summary>
        private void AddItemButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Item addedItem = UIManager.UIManager.ShowItemQuickAddDialog(searchValueTextBox.Text, _defaultPartyOnAdd);
            if (addedItem != null)
            {
                this.SelectedData = addedItem;
                DialogResult = System.Windows.Forms.DialogResult.OK;
                CloseWindow();
            }
        }

        /// <summary>
        /// Resets SelectedItem, which writes null into SelectedData.
        /// </summary>
        protected override void StartClose()
        {
            SelectedItem = null;
        }
        #endregion

        /// <summary>
        /// The last category criteria go through locals because properties cannot be passed by ref.
        /// They are written back only when the dialog returns results; otherwise the stored
        /// criteria and the list stay unchanged.
        /// </summary>
        private void CategorySearchButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            bool includeArchive = SearchIncludeArchive;
            Catalog catalog = SearchCatalog;
            CatalogCategory catalogCategory = SearchCatalogCategory;
            CatalogType catalogType = SearchCatalogType;
            ObservableCollection<Item> resultData = null;
            UIManager.UIManager.ShowItemCategorySearchDialog(ref includeArchive, ref catalog, ref catalogCategory, ref resultData, ref catalogType, false);
            if (resultData != null)
            {
                this.SearchMode = SearchMode.Category;

                SearchIncludeArchive = includeArchive;
                SearchCatalog = catalog;
                SearchCatalogCategory = catalogCategory;
                SearchCatalogType = catalogType;
                // Shows the category results directly, without going through SearchData and the
                // text criteria.
                LoadMainListControlData(resultData);
                // The selection is cleared under IsProcessing so that guarded handlers ignore the
                // change.
                IsProcessing = true;
                itemListListView.SelectedIndex = -1;
                IsProcessing = false;
            }
        }

        /// <summary>
        /// Reloads the selected row by Id through the item manager and opens the inventory
        /// adjustment screen in view mode; with no selection, nothing happens.
        /// </summary>
        private void ViewInventoryButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            
                Item item = itemListListView.SelectedItem as Item;

                if(item != null)
                {
                    InventoryParameter parameter = new InventoryParameter
                    {
                        Item = _itemManager.FindById(item.Id)
                    };
                    UIManager.UIManager.ShowInventoryAdjustment(parameter, FileMode.View);
                }
            
        }
	
    }
}
