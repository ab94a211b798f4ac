using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.ObjectModel;

using Lorrania.BusinessObjects;
using Lorrania.Client.Setup;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Client.Search
{
    /// <summary>
    /// Interaction logic for ItemCategorySearch.xaml
    /// </summary>
    public partial class ItemCategorySearch : Controls.LorraniaSearchDialogUserControl
    {
        // Working variables.
        private IItemManager _itemManager;
        ObservableCollection<Catalog> _catalogList;
        ObservableCollection<CatalogCategory> _catalogCategoryList;

        List<Item> _itemList;

        private SecurityGroupModulePermission _archivePermission;

        private bool _mpsItem;

        /// <summary>
        /// Gets or sets the selected items.
        /// </summary>
        public ObservableCollection<Item> SelectedItems
        {
            get { return SelectedDataList as ObservableCollection<Item>; }
            set { SelectedDataList = value; }
        }

         #region Constructors and Destructor

        /// <summary>
        /// Constructor for the user control.
        /// </summary>
        public ItemCategorySearch()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor for the user control.
        /// </summary>
        public ItemCategorySearch(bool searchIncludeArchive, Catalog searchCatalog, CatalogCategory searchCatalogCategory, 
            CatalogType catalogType, bool mpsItem)
        {
            _mpsItem = mpsItem;

            SearchCatalog = searchCatalog;
            SearchCatalogCategory = searchCatalogCategory;
            SearchCatalogType = catalogType;
            SearchIncludeArchive = searchIncludeArchive;            
    
            InitializeComponent();
        }

        #endregion

        #region Base Methods
        /// <summary>
        /// This methods initializes the components of the window.
        /// </summary>
        public override void Initialize()
        {
            _itemManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<IItemManager>();
            _catalogList = Lorrania.Services.Cache.CachedData.CatalogList;
            _catalogCategoryList = Lorrania.Services.Cache.CachedData.CatalogCategoryList;

            MainListControl = itemListListView;

            base.Initialize();
        }

        /// <summary>
        /// This method loads the data in the controls.
        /// </summary>
        protected override void LoadControlsData()
        {
            LoadCatalogTypeComboBoxData();

            base.LoadControlsData();
        }

        /// <summary>
        /// This method loads the data in the catalog comboboxes
        /// </summary>
        private void LoadCatalogTypeComboBoxData()
        {
            IsProcessing = true;
            Client.Util.GenericUtil<CatalogType>.LoadComboBoxCachedData(Lorrania.Services.Cache.CachedData.CatalogTypeList, catalogTypeComboBox.ComboBox);
            catalogTypeComboBox.ComboBox.DisplayMemberPath = "Description";
            catalogTypeComboBox.ComboBox.Sort("Description", ListSortDirection.Ascending);
            IsProcessing = false;
        }

        /// <summary>
        /// This method loas the user's security permissions.
        /// </summary>
        protected override void LoadSecurityPermissions()
        {
            _archivePermission = Client.Security.Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "013", "013007");
        }

        /// <summary>
        /// This method sets the buttons so that only those with sufficient security permissions 
        /// and have the correct permissions can be enabled.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            if (itemListListView.Items.Count > 0)
                selectButton.IsEnabled = true;
            else
                selectButton.IsEnabled = false;

            if (!_archivePermission.AccessPrivilege.Value)
                includeArchiveCheckBox.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// This method initializes the Controls with passed Parameters.
        /// </summary>
        protected override void SetupControls()
        {
            IsProcessing = true;
            catalogTypeComboBox.ComboBox.SelectedItem = SearchCatalogType;
            IsProcessing = false;

            LoadCatalogListListViewData();

            IsProcessing = true;
            catalogListListView.SelectedItem = SearchCatalog;
            IsProcessing = false;

            LoadCategoryListListViewData();

            IsProcessing = true;
            categoryListListView.SelectedItem = SearchCatalogCategory;
            IsProcessing = false;

            Search();

            catalogTypeComboBox.Focus();
        }
        #endregion
        #region Load

        /// <summary>
        /// This method loads the data for the catalog list listview.
        /// </summary>
        private void LoadCatalogListListViewData()
        {
            IsProcessing = true;

            catalogListListView.ItemsSource = null;
            if (SearchCatalogType != null)
            {
                List<Catalog> catalogList = _catalogList.Where(c => c.CatalogTypeFK == SearchCatalogType.Id).ToList();
                if (catalogList != null)
                {
                    ObservableCollection<Catalog> catalogListDisplay = new ObservableCollection<Catalog>(catalogList);
                    catalogListListView.ItemsSource = catalogListDisplay;
                }
            }
            SetupCatalogListView();
            IsProcessing = false;
        }

        /// <summary>
        /// This method setsup the grid view for the catalog list listview.
        /// </summary>
        private void SetupCatalogListView()
        {
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;

            gridView.Columns.Clear();
            GridViewColumn gridViewColumn = Setup.Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.Limited, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Name"), TextAlignment.Center, "Name", TextAlignment.Left, null, Double.NaN);
            gridView.Columns.Insert(0, gridViewColumn);

            catalogListListView.View = gridView;
        }

        /// <summary>
        /// This method loads the data for the category list listview.
        /// </summary>
        private void LoadCategoryListListViewData()
        {
            IsProcessing = true;

            categoryListListView.ItemsSource = null;
            if (SearchCatalog != null)
            {
                List<CatalogCategory> catalogCategoryList = _catalogCategoryList.Where(cc => cc.CatalogFK == SearchCatalog.Id).ToList();
                if (catalogCategoryList != null)
                {
                    ObservableCollection<CatalogCategory> catalogCatgeoryListDisplay = new ObservableCollection<CatalogCategory>(catalogCategoryList);
                    categoryListListView.ItemsSource = catalogCatgeoryListDisplay;
                }
            }
            SetupCategoryListView();
            IsProcessing = false;
        }

        /// <summary>
        /// This method setsup the grid view for the catalog category list listview.
        /// </summary>
        private void SetupCategoryListView()
        {
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;

            gridView.Columns.Clear();
            GridViewColumn gridViewColumn = Setup.Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.Limited, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Name"), TextAlignment.Center, "Name", TextAlignment.Left, null, Double.NaN);
            gridView.Columns.Insert(0, gridViewColumn);

            if (categoryListListView.ItemsSource != null)
                categoryListListView.Sort("Name", ListSortDirection.Ascending);

            categoryListListView.View = gridView;
        }

        /// <summary>
        /// This method searches for all the data.
        /// </summary>
        protected override Object SearchData()
        {
            object searchResult = null;

            if (SearchCatalogCategory != null)
            {
                searchResult = _itemManager.FindByCatalogCategoryId(SearchCatalogCategory.Id, IncludeArchived);
            }
            return searchResult;
        }

        /// <summary>
        /// This method displays results.
        /// </summary>
        protected override void DisplayResult(Object resultData)
        {
            LoadMainListControlData(resultData);

            IsProcessing = true;
            SelectMainListControlItem(-1);
            SetMainButtonsStatus();
            IsProcessing = false;
        }

        /// <summary>
        /// This method loads the data for the item list listview.
        /// </summary>
        protected override void LoadMainListControlData(Object resultData)
        {
            IsProcessing = true;

            itemListListView.ItemsSource = null;
            ObservableCollection<Item> itemListCollection = null;

            _itemList = resultData as List<Item>;
            if (_itemList != null)
            {
                List<Item> itemList = _itemList.GroupBy(item1 => item1.PartNumber).Select(group1 => group1.FirstOrDefault()).ToList();
                if (itemList != null)
                {
                    itemListCollection = new ObservableCollection<Item>(itemList);
                }
            }
            if (itemListCollection == null)
                itemListCollection = new ObservableCollection<Item>();

            itemListListView.ItemsSource = itemListCollection;

            SetupMainListControl();

            IsProcessing = false;
        }

        /// <summary>
        /// This method setsup the grid view for item list listview.
        /// </summary>
        private void SetupMainListControl()
        {
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;

            gridView.Columns.Clear();
            int rowIndex = 0;
            GridViewColumn gridViewColumn = Setup.Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.Limited, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "PartNumberShort"), TextAlignment.Center, "PartNumber", TextAlignment.Left, null, Double.NaN);
            gridView.Columns.Insert(rowIndex, gridViewColumn);
            rowIndex++;

            gridViewColumn = Setup.Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.Limited, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Revision"), TextAlignment.Center, "Revision", TextAlignment.Left, null, Double.NaN);
            gridView.Columns.Insert(rowIndex, gridViewColumn);
            rowIndex++;

            gridViewColumn = Setup.Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.Limited, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Description"), TextAlignment.Center, "Description", TextAlignment.Left, null, Double.NaN);
            gridView.Columns.Insert(rowIndex, gridViewColumn);
            rowIndex++;

            if (_mpsItem)
            {
                gridViewColumn = Setup.Setup.AddListViewBooleanColumn(Lorrania.Controls.ColumnMode.Limited, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "MPSItem"), TextAlignment.Center, "MPSItem", null, null, Double.NaN);
                gridView.Columns.Insert(rowIndex, gridViewColumn);
                rowIndex++;
            }

            itemListListView.View = gridView;
        }
        #endregion

        #region Select
        /// <summary>
        /// This method obtains the selected data.
        /// </summary>
        protected override void SelectData()
        {
            List<Item> selectedDataList = null;
            Item selectedItem = itemListListView.SelectedItem as Item;

            if (selectedItem != null)
            {
                if (_itemList != null)
                    selectedDataList = _itemList.Where(item1 => item1.PartNumber == selectedItem.PartNumber).ToList();
            }
            else
                selectedDataList = _itemList;

            if (selectedDataList != null)
            {
                if (selectedDataList.Count > 0)
                    SelectedDataList = new ObservableCollection<Item>(selectedDataList);
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// This is the event handler for the catalog type combo box selection changed.
        /// </summary>
        private void CatalogTypeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
                return;

            SearchCatalogType = catalogTypeComboBox.ComboBox.SelectedItem as CatalogType;

            LoadCatalogListListViewData();

            IsProcessing = true;
            catalogListListView.SelectedItem = -1;
            SearchCatalog = null;
            IsProcessing = true;

            LoadCategoryListListViewData();
            
            IsProcessing = true;
            categoryListListView.SelectedIndex = -1;
            SearchCatalogCategory = null;
            IsProcessing = false;

            this.Search();
        }

        /// <summary>
        /// This is the event handler for the catalog list listview selection changed.
        /// </summary>
        private void CatalogListListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
                return;

            SearchCatalog = catalogListListView.SelectedItem as Catalog;

            LoadCategoryListListViewData();

            IsProcessing = true;
            categoryListListView.SelectedIndex = -1;
            SearchCatalogCategory = null;
            IsProcessing = false;

            Search();
        }

        /// <summary>
        /// This is the event handler for the category list listview selection changed.
        /// </summary>
        private void CategoryListListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
                return;

            SearchCatalogCategory = categoryListListView.SelectedItem as CatalogCategory;

            Search();
        }

        /// <summary>
        /// This is the event handler for the include archived checkbox checked.
        /// </summary>
        private void IncludeArchiveCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
                return;

            IncludeArchived = includeArchiveCheckBox.IsChecked.Value;
            Search();
        }

        /// <summary>
        /// This is the event handler for the include archived checkbox unchecked.
        /// </summary>
        private void IncludeArchiveCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
                return;

            IncludeArchived = includeArchiveCheckBox.IsChecked.Value;
            Search();
        }

        /// <summary>
        /// This is the event handler for the item list listview mouse double click event.
        /// </summary>
        private void ItemListListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            SelectButton_Click(null, null);
        }

        #endregion
    }
}
