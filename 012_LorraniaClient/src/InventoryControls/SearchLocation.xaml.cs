/*
 * Lets the user search the current division's locations by text, pick one, and see the inventory
 * records stored at the picked location. Initialize gets the inventory-location manager, copies
 * the cached location list into a field and registers the location list view as the main list
 * control before base initialization. Typing in the search box trims the text into SearchValue and
 * calls DoSearch. SearchData filters the copied list in memory into an ObservableCollection, which
 * is the type LoadMainListControlData binds. The IsProcessing flag makes the text handler ignore
 * text changes made by the code itself, and selecting a location loads its inventory rows through
 * the manager into a second list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Collections.ObjectModel;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Client.InventoryControls
{
    public partial class SearchLocation : LorraniaSearchDialogUserControl
    {
        #region Fileds

        /// <summary>
        /// Used only to fetch inventory records for the selected location; assigned in Initialize.
        /// </summary>
        IItemInventoryLocationManager _itemInventoryLocationManager;
        /// <summary>
        /// Copy of the cached location list taken in Initialize; searches filter this copy, so
        /// later changes to the cache do not show until Initialize runs again.
        /// </summary>
        List<Location> _locationList;

        #endregion

        #region Properties

        /// <summary>
        /// Typed view over the base SelectedData; the getter yields null when the stored object is
        /// not a Location.
        /// </summary>
        public Location SelectedLocation
        {
            get { return SelectedData as Location; }
            set { SelectedData = value; }
        }

        #endregion

        #region Constructor and override

        public SearchLocation()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// SearchValue and SelectedLocation are set before InitializeComponent; SetupControls later
        /// copies SearchValue into the search box.
        /// </summary>
        public SearchLocation(string searchValue, Location loc)
            : base()
        {
            this.SearchValue = searchValue;
            this.SelectedLocation = loc;

            InitializeComponent();
        }

        /// <summary>
        /// The manager, location copy and MainListControl are assigned before base.Initialize so
        /// they already exist when the base code runs.
        /// </summary>
        public override void Initialize()
        {
            _itemInventoryLocationManager = ManagerFactory.GetInstance().GetManager<IItemInventoryLocationManager>();
            _locationList = Services.Cache.CachedData.LocationFromCurrentDivisionList.ToList<Location>();

            this.MainListControl = loactionListListView;

            base.Initialize();
        }

        /// <summary>
        /// The select button is enabled only while a location row is selected.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            this.selectButton.IsEnabled = (this.loactionListListView.SelectedItem != null);            
        }

        /// <summary>
        /// IsProcessing is raised around the text assignment so SearchValueTextBox_TextChanged
        /// returns early, leaving the explicit DoSearch below as the only search.
        /// </summary>
        protected override void SetupControls()
        {
            this.IsProcessing = true;
            this.searchValueTextBox.Text = this.SearchValue;
            this.IsProcessing = false;

            DoSearch();
            this.searchValueTextBox.Focus();
        }

        /// <summary>
        /// Case-insensitive substring match on FullLocation, keeping at most the first 100 hits in
        /// list order; e.g. "a-1" matches "A-10" and "B-A-1". An empty search value returns an
        /// empty collection, not every location.
        /// </summary>
        protected override Object SearchData()
        {
            ObservableCollection<Location> resultList = new ObservableCollection<Location>();
            if (this.SearchValue.Length > 0)
            {
                List<Location> list = new List<Location>();
               
                list = (from l in _locationList
                         where l.FullLocation.ToLower().Contains(this.SearchValue.ToLower())
                         select l).Take(100).ToList<Location>();

                if (list != null)
                {
                    resultList = new ObservableCollection<Location>(list);
                }
            }

            return resultList;
        }
      
        /// <summary>
        /// ItemsSource is cleared first, so a result that is not an
        /// ObservableCollection&lt;Location&gt; leaves the list empty.
        /// </summary>
        protected override void LoadMainListControlData(Object resultData)
        {
            this.IsProcessing = true;

            this.loactionListListView.ItemsSource = null;
            ObservableCollection<Location> resultList = resultData as ObservableCollection<Location>;
            if (resultList != null)
            {
                this.loactionListListView.ItemsSource = resultList;

            }
            // The grid columns are rebuilt on every load.
            SetupMainListControl();

            this.IsProcessing = false;
        }

        /// <summary>
        /// Builds two read-only text columns bound to Code and FullLocation, with localized
        /// headers.
        /// </summary>
        private void SetupMainListControl()
        {
            GridView newGridView = new GridView();
            newGridView.AllowsColumnReorder = true;
            newGridView.Columns.Clear();

            int _columnIndex = 0;
            GridViewColumn column;

            column = Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Code"), TextAlignment.Center, "Code", TextAlignment.Left, null, double.NaN); ;
            newGridView.Columns.Insert(_columnIndex++, column);
            column = Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("LocationMaintenance", "FullLocation"), TextAlignment.Center, "FullLocation", TextAlignment.Left, null, double.NaN); ;
            newGridView.Columns.Insert(_columnIndex++, column);

            this.loactionListListView.View = newGridView;
        }

        /// <summary>
        /// Clearing SelectedLocation here means a dialog closed through this path reports no
        /// selection.
        /// </summary>
        protected override void StartClose()
        {
            this.SelectedLocation = null;
        }

        /// <summary>
        /// Ignores changes made while IsProcessing is set.
        /// </summary>
        private void SearchValueTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (IsProcessing) return;

            this.SearchValue = this.searchValueTextBox.Text.Trim();
            DoSearch();
        }

        #endregion

        #region loactionListListView

        /// <summary>
        /// SelectedLocation follows the list even when the selection becomes null, but the
        /// inventory list is reloaded only for a non-null location, so earlier rows stay visible.
        /// </summary>
        private void LocationListListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Location loc = this.loactionListListView.SelectedItem as Location;
            this.SelectedLocation = loc;
            if (loc != null)
            {
                LoadItemInventoryListListView(loc.Id);
            }
        }

        /// <summary>
        /// A null result from the manager is shown as an empty list.
        /// </summary>
        private void LoadItemInventoryListListView(int locationID)
        {
            ObservableCollection<ItemInventoryLocation> resultList = new ObservableCollection<ItemInventoryLocation>();
            List<ItemInventoryLocation> list = _itemInventoryLocationManager.FindByLocationId(locationID);
            if (list != null)
            {
                resultList = new ObservableCollection<ItemInventoryLocation>(list);
            }

            this.itemInventoryListListView.ItemsSource = resultList;
            SetupItemInventoryListListView();
        }

        /// <summary>
        /// Five read-only columns; Item.PartNumber and Location.FullLocation are nested binding
        /// paths, and Quantity uses the quantity column helper.
        /// </summary>
        private void SetupItemInventoryListListView()
        {
            GridView newGridView = new GridView();
            newGridView.AllowsColumnReorder = true;
            newGridView.Columns.Clear();

            int _columnIndex = 0;
            GridViewColumn column;

            column = Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "PartNumber"), TextAlignment.Center, "Item.PartNumber", TextAlignment.Left, null, double.NaN); ;
            newGridView.Columns.Insert(_columnIndex++, column);
            column = Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("LocationMaintenance", "FullLocation"), TextAlignment.Center, "Location.FullLocation", TextAlignment.Left, null, double.NaN); ;
            newGridView.Columns.Insert(_columnIndex++, column);
            column = Setup.Setup.AddListViewQuantityColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("LocationMaintenance", "FullLocation"), TextAlignment.Center, "Quantity", TextAlignment.Left, null, double.NaN); ;
            newGridView.Columns.Insert(_columnIndex++, column);
            column = Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Container"), TextAlignment.Center, "Container", TextAlignment.Left, null, double.NaN); ;
            newGridView.Columns.Insert(_columnIndex++, column);
            column = Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "LotNumber"), TextAlignment.Center, "LotNumber", TextAlignment.Left, null, double.NaN); ;
            newGridView.Columns.Insert(_columnIndex++, column);
 
            this.itemInventoryListListView.View = newGridView;
        }

        #endregion
    }
}
