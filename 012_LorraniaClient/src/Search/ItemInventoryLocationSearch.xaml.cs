/*
 * Shows the inventory locations of one item in a data grid inside a search dialog and lets the
 * user pick one, with the item's current location preselected. The rows come straight from the
 * item's own location list, with no service call. SetupControls runs Search and then selects the
 * current location. SearchData returns that list, and LoadMainListControlData binds it and
 * rebuilds the columns. The select button is enabled only while a grid row is selected.
 */
namespace Lorrania.Client.Search
{

    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Controls;

    using BusinessObjects = Lorrania.BusinessObjects;
    using Controls = Lorrania.Controls;
    using Resources = Lorrania.Resources;
    using Service = Lorrania.Services.Maintenance.Service;

    /// <summary>
    /// Interaction logic for ItemInventoryLocationSearch.xaml
    /// </summary>
    public partial class ItemInventoryLocationSearch : Lorrania.Client.Controls.LorraniaSearchDialogUserControl
    {

        #region Declarations ..............

        private Service.IItemVendorManager _itemVendorManager;
        /// <summary>
        /// Source of the rows; when null, SearchData returns null and the grid stays empty.
        /// </summary>
        private BusinessObjects.Item _item;
        /// <summary>
        /// Row to preselect, matched against the grid items with IndexOf, so it must equal an
        /// element of the item's list.
        /// </summary>
        private BusinessObjects.ItemInventoryLocation _itemInventoryLocation;

        #endregion Declarations ...........


        #region Properties ................

        public BusinessObjects.ItemInventoryLocation SelectedItemInventoryLocation
        {
            // The as cast yields null when nothing is selected or the selected data is not an
            // ItemInventoryLocation.
            get { return SelectedData as BusinessObjects.ItemInventoryLocation; }
            set { SelectedData = value; }
        }

        #endregion Properties .............

        #region Constructors ..............

        /// <summary>
        /// Leaves the item null, so a dialog built this way lists no locations.
        /// </summary>
        public ItemInventoryLocationSearch()
        {
            InitializeComponent();
        }

        public ItemInventoryLocationSearch(BusinessObjects.Item currentItem, 
                                           BusinessObjects.ItemInventoryLocation currentItemInventoryLocation)
        {
            _item = currentItem;
            _itemInventoryLocation = currentItemInventoryLocation;
            InitializeComponent();
        }
        #endregion Constructors ...........

        #region Methods ...................

        public override void Initialize()
        {
            // Set before base.Initialize runs, so any main-list setup the base does during
            // initialization applies to this grid.
            MainListControl = itemInventoryLocationDataGrid;
            base.Initialize();
        }

        protected override void SetMainButtonsStatus()
        {
            // A selection is required before the user can confirm with the select button.
            if (itemInventoryLocationDataGrid.SelectedItem != null)
            {
                selectButton.IsEnabled = true;
            }
            else
            {
                selectButton.IsEnabled = false;
            }
        }

        protected override void SetupControls()
        {
            Search();

            // IsProcessing is raised only for the programmatic selection and lowered again right
            // after, marking the selection change as coming from code.
            IsProcessing = true;

            // If the current location is the second of three rows, index is 1 and that row is
            // selected; if it is absent or null, IndexOf gives -1, which leaves no row selected.
            int index = itemInventoryLocationDataGrid.Items.IndexOf(_itemInventoryLocation);
            itemInventoryLocationDataGrid.SelectedIndex = index;
            IsProcessing = false;

            // Focus goes to the grid so keyboard navigation starts on the list.
            itemInventoryLocationDataGrid.Focus();
        }

        #region Data Layer ................

        protected override object SearchData()
        {
            object result = null;

            if (_item != null)
            {
                // The item's existing list is handed on as the search result.
                result = _item.ItemInventoryLocationList;
            }

            return result;
        }

        protected override void LoadMainListControlData(object resultData)
        {
            IsProcessing = true;
            // Cleared first so that a result of another type leaves an empty grid instead of the
            // previous rows.
            itemInventoryLocationDataGrid.ItemsSource = null;

            // Only an ObservableCollection of ItemInventoryLocation is accepted; a null result, or
            // a list of any other collection type, fails the cast and the grid stays empty.
            ObservableCollection<BusinessObjects.ItemInventoryLocation> iilCollection = resultData as ObservableCollection<BusinessObjects.ItemInventoryLocation>;
            if (iilCollection != null)
            {
                itemInventoryLocationDataGrid.ItemsSource = iilCollection;
            }

            // Columns are rebuilt on every load, after the ItemsSource is set.
            SetupMainListControl();

            IsProcessing = false;
        }
        #endregion Data Layer .............

        #region User Interface Layer ......

        private void SetupMainListControl()
        {
            // Clearing first keeps repeated loads from adding a second copy of every column.
            itemInventoryLocationDataGrid.Columns.Clear();

            // Insertion position; each column goes in at the next index, so the order is code,
            // location, location type, quantity, default location, container, lot number,
            // revision, and i ends at 8.
            int i = 0;

            Controls.LorraniaDataGridTextColumn codeColumn = new Controls.LorraniaDataGridTextColumn();

            // Header text is looked up by section and key, so the captions follow the GUI
            // language.
            codeColumn.Header = new Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Code")); 
            // Nested binding paths through Location; in WPF a null Location or LocationType shows
            // an empty cell instead of raising an error.
            codeColumn.Binding = new System.Windows.Data.Binding("Location.Code");
            codeColumn.ColumnMode = Controls.ColumnMode.Initial;
            codeColumn.Width = DataGridLength.Auto;
            itemInventoryLocationDataGrid.Columns.Insert(i, codeColumn);
            ++i;

            Controls.LorraniaDataGridTextColumn descriptionColumn = new Controls.LorraniaDataGridTextColumn();

            descriptionColumn.Header = new Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Location")); 
            descriptionColumn.Binding = new System.Windows.Data.Binding("Location.Description");
            descriptionColumn.ColumnMode = Controls.ColumnMode.Initial;
            descriptionColumn.Width = DataGridLength.Auto;
            itemInventoryLocationDataGrid.Columns.Insert(i, descriptionColumn);
            ++i;

            Controls.LorraniaDataGridTextColumn locationTypeColumn = new Controls.LorraniaDataGridTextColumn();

            locationTypeColumn.Header = new Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "LocationType")); 
            locationTypeColumn.Binding = new System.Windows.Data.Binding("Location.LocationType.Description");
            locationTypeColumn.ColumnMode = Controls.ColumnMode.Initial;
            locationTypeColumn.Width = DataGridLength.Auto;
            itemInventoryLocationDataGrid.Columns.Insert(i, locationTypeColumn);
            ++i;

            // Quantity uses the quantity column type, while the other seven columns are text
            // columns.
            Controls.LorraniaDataGridQuantityColumn quantityColumn = new Controls.LorraniaDataGridQuantityColumn();
            quantityColumn.Header = new Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Quantity")); ;
            quantityColumn.Binding = new System.Windows.Data.Binding("Quantity");
            quantityColumn.ColumnMode = Controls.ColumnMode.Initial;
            quantityColumn.Width = DataGridLength.Auto;
            itemInventoryLocationDataGrid.Columns.Insert(i, quantityColumn);
            ++i;

            Controls.LorraniaDataGridTextColumn defaultLocationColumn = new Controls.LorraniaDataGridTextColumn();

            defaultLocationColumn.Header = new Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "DefaultLocation")); 
            defaultLocationColumn.Binding = new System.Windows.Data.Binding("DefaultLocation");
            defaultLocationColumn.ColumnMode = Controls.ColumnMode.Initial;
            defaultLocationColumn.Width = DataGridLength.Auto;
            itemInventoryLocationDataGrid.Columns.Insert(i, defaultLocationColumn);
            ++i;

            Controls.LorraniaDataGridTextColumn containerColumn = new Controls.LorraniaDataGridTextColumn();

            containerColumn.Header = new Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Container")); 
            containerColumn.Binding = new System.Windows.Data.Binding("Container");
            containerColumn.ColumnMode = Controls.ColumnMode.Initial;
            containerColumn.Width = DataGridLength.Auto;
            itemInventoryLocationDataGrid.Columns.Insert(i, containerColumn);
            ++i;

            Controls.LorraniaDataGridTextColumn lotNumberColumn = new Controls.LorraniaDataGridTextColumn();

            lotNumberColumn.Header = new Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "LotNumberShort")); 
            lotNumberColumn.Binding = new System.Windows.Data.Binding("LotNumber");
            lotNumberColumn.ColumnMode = Controls.ColumnMode.Initial;
            lotNumberColumn.Width = DataGridLength.Auto;
            itemInventoryLocationDataGrid.Columns.Insert(i, lotNumberColumn);
            ++i;

            Controls.LorraniaDataGridTextColumn revisionColumn = new Controls.LorraniaDataGridTextColumn();

            revisionColumn.Header = new Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Revision")); 
            revisionColumn.Binding = new System.Windows.Data.Binding("Revision");
            revisionColumn.ColumnMode = Controls.ColumnMode.Initial;
            revisionColumn.Width = DataGridLength.Auto;
            itemInventoryLocationDataGrid.Columns.Insert(i, revisionColumn);
            ++i;

            // Called only after all eight columns exist, so the saved user preferences are applied
            // to the complete set of columns.
            itemInventoryLocationDataGrid.LoadUserPreferences();
        }
        #endregion User Interface Layer ...

        #endregion Methods ................

    }
}
