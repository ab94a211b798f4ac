/*
 * Lets a user create, view, edit or delete one line of a pick list in a maintenance dialog, with
 * the line's item and stock location. The constructor chosen decides the mode: given a pick list
 * and line number, CreateData builds a new line tied to that list; given an existing line,
 * CreateData reuses it as the working data. The item is chosen by part number or an advanced
 * search, and then the stock location list is reloaded and a location is preselected. SaveData
 * adds lines of an unsaved pick list to its in-memory list, and saves other lines through the
 * pick-list-item manager.
 */
using Lorrania.BusinessObjects;
using Lorrania.Client;
using Lorrania.Client.Util;
using Lorrania.Client.UIManager;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Invoices.Service;
using Lorrania.Services.Maintenance.Service;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Lorrania.Controls;
using Lorrania.Client.Controls;

namespace Lorrania.Invoices.PickListControls
{
    /// <summary>
    /// Interaction logic for PickListItemEditWindow.xaml
    /// </summary>
    public partial class PickListItemEditWindow : LorraniaMaintenanceDialogUserControl
    {
        #region variables

        /// <summary>
        /// Settings from the last advanced item search, kept so the next search dialog opens with
        /// them; they are only updated when a search ends with an item chosen.
        /// </summary>
        private bool _itemIncludeArchive = false, _itemIncludeAllDivisions = false;
        private int _itemSearchAt, _itemSearchBy,
            _itemSearchType;
        /// <summary>
        /// Line number given to the first constructor, copied onto the new line in CreateData.
        /// </summary>
        private int _lineRefernceNumber;

        private bool _isReadOnly = false;

        /// <summary>
        /// Managers used to reload pick lists, lines and items by id, to save or delete lines, and
        /// to find an item's stock locations.
        /// </summary>
        private IPickListItemManager _pickListItemManager = ManagerFactory.GetInstance().GetManager<IPickListItemManager>();
        private IPickListManager _pickListManager = ManagerFactory.GetInstance().GetManager<IPickListManager>();
        private IItemManager _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
        private IItemInventoryLocationManager _itemInventoryLocationManager = ManagerFactory.GetInstance().GetManager<IItemInventoryLocationManager>();

        #endregion

        #region Properties

        /// <summary>
        /// Typed view of the base class working data; returns null when the working data is not a
        /// PickListItem.
        /// </summary>
        public PickListItem PickListItem
        {
            get
            {
                return this.WorkingData as PickListItem;
            }
            set
            {
                this.WorkingData = value;
            }
        }

        // Master Part
        public PickList PickList { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Opens the window to add a line to a pick list. A new pick list is kept as the caller's
        /// own instance, so SaveData adds the line to that object's item list; a pick list that is
        /// already stored is replaced with a copy reloaded by its id.
        /// </summary>
        public PickListItemEditWindow(PickList pickList, int lineNumber)
        {
            this.PickList = pickList;
            if (!pickList.IsNew)
            {
                this.PickList = this._pickListManager.FindById(pickList.Id);
            }
            this._lineRefernceNumber = lineNumber;

            InitializeComponent();
        }

        /// <summary>
        /// Opens the window on an existing line, which is both the edit data and the working data;
        /// PickList is left null.
        /// </summary>
        public PickListItemEditWindow(PickListItem pickListItem)
        {
            this.EditData = pickListItem;
            this.WorkingData = pickListItem;

            InitializeComponent();
        }

        #endregion

        #region LorraniaMaintenanceDialogUserControl Members

        /// <summary>
        /// Hides the delete button before base initialization when there is no line yet or the line
        /// is new, since DeleteData would do nothing for such a line.
        /// </summary>
        public override void Initialize()
        {
            if (PickListItem == null || PickListItem.IsNew)
            {
                this.deleteButton.Visibility = System.Windows.Visibility.Hidden;
            }

            base.Initialize();
        }

        // set read only mode when this user control access from outside
        public void SetReadOnlyMode(bool isReadOnly)
        {
            this.mainGrid.IsEnabled = !isReadOnly;
            this.saveButton.IsEnabled = !isReadOnly;
            this.deleteButton.IsEnabled = !isReadOnly;

            this._isReadOnly = isReadOnly;
        }

        /// <summary>
        /// Each time the working data is replaced, hooks its property changes so that any edit
        /// marks the line as changed and refreshes the edit status.
        /// </summary>
        protected override void WorkingDataChanged()
        {
            this.PickListItem.PropertyChanged += new PropertyChangedEventHandler(PickListItem_PropertyChanged);
        }

        void PickListItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.PickListItem.IsChanged = true;
            ChangeEditStatus();
        }

        /// <summary>
        /// With a parent pick list, builds a blank line carrying the stored line number and a link
        /// back to that list; without one, edits the line passed to the second constructor.
        /// </summary>
        protected override void CreateData()
        {
            if (this.PickList != null)
            {
                this.PickListItem = new PickListItem();
                this.PickListItem.LineReferenceNumber = this._lineRefernceNumber;
                this.PickListItem.PickList = this.PickList;
            }
            else
            {
                this.WorkingData = this.EditData;
            }
        }

        protected override void SetupControlsForCreateNew()
        {
            base.SetupControlsForCreateNew();
            this.ItemTextBox.Focus();
        }

        /// <summary>
        /// The location list depends on the line's current item, so it is loaded here for an
        /// existing line and loaded again whenever a new item is picked.
        /// </summary>
        protected override void LoadControlsData()
        {
            base.LoadControlsData();
            this.LoadItemInventoryLocationComboBoxData();
            this.LoadUnitOfMeasureSetComboBoxData();
        }

        /// <summary>
        /// Reloads the stored copy of the line by its id; returns null when the given entity is not
        /// a PickListItem.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase existPickListItem = null;
            PickListItem pickListItem = existData as PickListItem;

            if (pickListItem != null)
            {
                existPickListItem = this._pickListItemManager.FindById(pickListItem.Id);
            }

            return existPickListItem;
        }

        /// <summary>
        /// Binds the quantity and weight boxes to the line's own properties. The unit of measure
        /// combo and the part number box bind through the line's Item, so they show and edit that
        /// item's values.
        /// </summary>
        protected override void SetBinding()
        {
            quantityTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Quantity");
            quantityPickedTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "QuantityPicked");
            consignmentQuantityTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ConsignmentQuantity");
            issuedQuantityTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "IssuedQuantity");
            weightTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Weight");
            totalWeightTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "TotalWeight");

            UnitOfMeasureSetComboBox.SetBinding(LorraniaComboBox.SelectedItemProperty, "Item.UnitOfMeasureSet");
            ItemInventoryLocationComboBox.SetBinding(LorraniaMultiColumnComboBox.SelectedItemProperty, "ItemInventoryLocation");

            ItemTextBox.SetBinding(LorraniaTextBox.TextProperty, "Item.PartNumber");
        }

        #endregion

        #region Events

        /// <summary>
        /// Fills the unit of measure combo from the cached list, sorted ascending by Name and shown
        /// by Name.
        /// </summary>
        private void LoadUnitOfMeasureSetComboBoxData()
        {
            this.IsProcessing = true;
            GenericUtil<UnitOfMeasureSet>.LoadComboBoxCachedData(CachedData.UnitOfMeasureSetList, new ComboBox[] { this.UnitOfMeasureSetComboBox });
            this.UnitOfMeasureSetComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
            this.UnitOfMeasureSetComboBox.DisplayMemberPath = "Name";
            this.IsProcessing = false;
        }

        /// <summary>
        /// Clears the combo first, so that when a line has no item, or the manager returns null, no
        /// locations from an earlier item stay listed. The list is wrapped in an
        /// ObservableCollection, which SetupItemInventoryLocationComboBox(Item) needs to read it
        /// back.
        /// </summary>
        private void LoadItemInventoryLocationComboBoxData()
        {
            this.IsProcessing = true;
            this.ItemInventoryLocationComboBox.ItemsSource = null;

            if (this.PickListItem != null && this.PickListItem.Item != null)
            {
                List<ItemInventoryLocation> itemInventoryLocationList = this._itemInventoryLocationManager.FindByItemId(this.PickListItem.Item.Id);

                if (itemInventoryLocationList != null)
                {
                    ObservableCollection<ItemInventoryLocation> observableItemInventoryLocationList = new ObservableCollection<ItemInventoryLocation>(itemInventoryLocationList);
                    this.ItemInventoryLocationComboBox.ItemsSource = observableItemInventoryLocationList;
                }

            }

            // Columns are rebuilt even when the list is empty, so the drop-down always shows its
            // headers.
            this.SetupItemInventoryLocationComboBox();
            this.IsProcessing = false;
        }

        /// <summary>
        /// Sets up the location drop-down: shown text is the location's full path, and six columns
        /// are added in order: full location, location type, quantity, reserved quantity, default
        /// flag and lot number.
        /// </summary>
        private void SetupItemInventoryLocationComboBox()
        {
            this.ItemInventoryLocationComboBox.DisplayMemberPath = "Location.FullLocation";
            this.ItemInventoryLocationComboBox.Sort("FullLocation", ListSortDirection.Ascending);

            // Clearing first keeps repeated calls, one per item change, from adding a second set
            // of columns.
            this.ItemInventoryLocationComboBox.Columns.Clear();
            int columnIndex = 0;

            //Full Location
            LorraniaDataGridTextColumn fullLocationColumn = new LorraniaDataGridTextColumn();
            fullLocationColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("LocationMaintenance", "FullLocation"));
            fullLocationColumn.ColumnMode = ColumnMode.Standard;
            fullLocationColumn.Binding = new Binding { Path = new PropertyPath("Location.FullLocation") };
            fullLocationColumn.Width = DataGridLength.Auto;
            this.ItemInventoryLocationComboBox.Columns.Insert(columnIndex, fullLocationColumn);

            columnIndex += 1;

            // Location Type
            LorraniaDataGridTextColumn locationTypeColumn = new LorraniaDataGridTextColumn();
            locationTypeColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LocationType"));
            locationTypeColumn.ColumnMode = ColumnMode.Standard;
            locationTypeColumn.Binding = new Binding { Path = new PropertyPath("Location.LocationType.Description") };
            locationTypeColumn.Width = DataGridLength.Auto;
            this.ItemInventoryLocationComboBox.Columns.Insert(columnIndex, locationTypeColumn);

            columnIndex += 1;

            // Quantity          
            LorraniaDataGridQuantityColumn quantityColumn = new LorraniaDataGridQuantityColumn();
            quantityColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
            quantityColumn.ColumnMode = ColumnMode.Standard;
            quantityColumn.Binding = new Binding { Path = new PropertyPath("Quantity") };
            quantityColumn.Width = DataGridLength.Auto;
            this.ItemInventoryLocationComboBox.Columns.Insert(columnIndex, quantityColumn);

            columnIndex += 1;

            // Quantity Reserved
            LorraniaDataGridQuantityColumn qtyReservedColumn = new LorraniaDataGridQuantityColumn();
            qtyReservedColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityReserved"));
            qtyReservedColumn.ColumnMode = ColumnMode.Standard;
            qtyReservedColumn.Binding = new Binding { Path = new PropertyPath("QuantityReserved") };
            qtyReservedColumn.Width = DataGridLength.Auto;
            this.ItemInventoryLocationComboBox.Columns.Insert(columnIndex, qtyReservedColumn);

            columnIndex += 1;

            // Default Location
            LorraniaDataGridCheckBoxColumn defaultLocationColumn = new LorraniaDataGridCheckBoxColumn();
            defaultLocationColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DefaultLocation"));
            defaultLocationColumn.ColumnMode = ColumnMode.Standard;
            defaultLocationColumn.Binding = new Binding { Path = new PropertyPath("DefaultLocation") };
            defaultLocationColumn.Width = DataGridLength.Auto;
            this.ItemInventoryLocationComboBox.Columns.Insert(columnIndex, defaultLocationColumn);

            columnIndex += 1;

            // Lot Number
            LorraniaDataGridTextColumn lotNumberColumn = new LorraniaDataGridTextColumn();
            lotNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LotNumber"));
            lotNumberColumn.ColumnMode = ColumnMode.Standard;
            lotNumberColumn.Binding = new Binding { Path = new PropertyPath("LotNumber") };
            lotNumberColumn.Width = DataGridLength.Auto;
            this.ItemInventoryLocationComboBox.Columns.Insert(columnIndex, lotNumberColumn);

            columnIndex += 1;
        }

        /// <summary>
        /// Save is enabled only while editing and only if the user has modify privilege; a null
        /// privilege counts as no privilege.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            if (this.IsEdit)
            {
                this.saveButton.IsEnabled = this.MaintenancePermission.ModifyPrivilege ?? false;
            }
            else
            {
                this.saveButton.IsEnabled = false;
            }
        }

        /// <summary>
        /// A line cannot be saved without an item; the user gets a message and the save stops.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            if (this.PickListItem.Item == null)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("PickListItemEditWindow", "MissingItemMessage"));
                return false;
            }

            return true;
        }

        protected override bool SaveData()
        {
            this.IsProcessing = true;

            try
            {
                // Lines of an unsaved pick list are only added to its item list here, with no
                // manager call or success message. Lines of a stored pick list, or lines opened
                // without one, are saved right away.
                if (this.PickList != null && this.PickList.IsNew)
                {
                    this.PickList.PickListItemList.Add(this.PickListItem);
                }
                else
                {
                    this._pickListItemManager.Save(this.PickListItem);
                    UIManager.UIManager.ShowSuccessSaveMessage();
                }
                // Leaving edit mode after a successful add or save also turns the save button off
                // through SetMainButtonsStatus.
                this.IsEdit = false;
            }
            catch (Exception e)
            {
                // On failure the error text of the exception is shown, the processing flag is
                // cleared and false is returned, so the dialog stays in edit mode.
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", e.ToString()));
                this.IsProcessing = false;
                return false;
            }

            this.IsProcessing = false;
            return true;
        }

        /// <summary>
        /// Returns true only when a stored line was deleted. A null or new line returns false with
        /// no message, and a failed delete shows a message and returns false.
        /// </summary>
        protected override bool DeleteData()
        {
            try
            {
                // real delete
                if (this.PickListItem != null && !this.PickListItem.IsNew)
                {
                    this._pickListItemManager.Delete(this.PickListItem);
                    return true;
                }
            }
            catch (Exception)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage"));
            }

            return false;
        }

        /// <summary>
        /// Opens the advanced item search, starting from the remembered settings and the text typed
        /// in the part number box.
        /// </summary>
        private void SearchItemButton_Click(object sender, RoutedEventArgs e)
        {
            int searchType = this._itemSearchType;
            int searchBy = this._itemSearchBy;
            int searchAt = this._itemSearchAt;
            string searchField = this.ItemTextBox.Text;
            bool includeArchive = this._itemIncludeArchive;
            bool includeAllDivisions = this._itemIncludeAllDivisions;
            Item selectItem = null;

            UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt, ref searchField, ref includeArchive, ref selectItem, ref includeAllDivisions, false);

            // Cancelling leaves the remembered settings and the line unchanged.
            if (selectItem != null)
            {
                this._itemSearchType = searchType;
                this._itemSearchBy = searchBy;
                this._itemSearchAt = searchAt;
                this._itemIncludeArchive = includeArchive;
                this._itemIncludeAllDivisions = includeAllDivisions;

                // The chosen item is reloaded by id before it is applied to the line.
                selectItem = this._itemManager.FindById(selectItem.Id);
                this.SetupItemInventoryLocationComboBox(selectItem);
            }
        }

        /// <summary>
        /// Enter or Tab looks up the typed text as an exact part number. A match is applied at
        /// once; anything else opens the advanced search dialog seeded with the same text.
        /// </summary>
        private void ItemTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Enter || e.Key == Key.Tab)
            {
                Item resultItem = this._itemManager.FindByPartNumber(this.ItemTextBox.Text);

                if (resultItem != null)
                {
                    SetupItemInventoryLocationComboBox(resultItem);
                }
                else
                {
                    this.SearchItemButton_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Applies a chosen item to the line: copies its description, part number and revision,
        /// resets the line weight, reloads the item's locations, and then preselects one.
        /// </summary>
        private void SetupItemInventoryLocationComboBox(Item resultItem)
        {
            this.PickListItem.Item = resultItem;
            this.PickListItem.Description = resultItem.Description;
            this.PickListItem.PartNumber = resultItem.PartNumber;
            this.PickListItem.Revision = resultItem.Revision;

            this.PickListItem.ResetItemWeight();
            this.LoadItemInventoryLocationComboBoxData();
            ObservableCollection<ItemInventoryLocation> _itemInventoryLocationList = this.ItemInventoryLocationComboBox.ItemsSource as ObservableCollection<ItemInventoryLocation>;
            // Nothing is preselected when the item has no location list.
            if (_itemInventoryLocationList == null)
            {
                return;
            }
            // The item's location flagged as default is preferred. Otherwise the first location in
            // the list is used, and with an empty list no location is set. For locations A and B
            // where only B is flagged default, B's id is stored; with neither flagged, A's id is
            // stored.
            ItemInventoryLocation defaultItemInventoryLocation = _itemInventoryLocationList.Where(l => l.DefaultLocation == true).FirstOrDefault();

            if (defaultItemInventoryLocation != null)
            {
                this.PickListItem.ItemInventoryLocation = defaultItemInventoryLocation.Id;
            }
            else
            {
                if (_itemInventoryLocationList.Count > 0)
                {
                    this.PickListItem.ItemInventoryLocation = _itemInventoryLocationList[0].Id;
                }
            }
        }
        #endregion
    }
}
