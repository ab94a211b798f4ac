/*
 * Dialog for creating or editing a work-order material issue (a WorkOrderIssuing) against a given
 * work order and assembly. Initialize resolves the service managers. The record is then either
 * built fresh by CreateData or reloaded by Id in GetData, and SetBinding wires the controls to it
 * and fills the inventory-location picker for the substitute item, or the main item when there is
 * none. The two item-search handlers replace the item, reload its locations and preselect a
 * default location, while a user-made location choice copies that location's lot number onto the
 * record. The IsProcessing flag is shared state that makes the event handlers ignore changes the
 * code makes itself, and _originalQuantity, captured when an existing record is opened, is passed
 * to both validation and save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.WorkOrders.Service;

namespace Lorrania.Kiosk.WorkOrderPages
{
    /// <summary>
    /// Interaction logic for IssueBomWindow.xaml
    /// </summary>
    public partial class IssueBomWindow : LorraniaMaintenanceDialogUserControl
    {
        #region Properties

        /// <summary>
        /// Typed view over WorkingData; because of the "as" cast it yields null whenever
        /// WorkingData holds something other than a WorkOrderIssuing.
        /// </summary>
        public WorkOrderIssuing WorkOrderIssuing
        {
            get
            {
                return WorkingData as WorkOrderIssuing;
            }
            set
            {
                WorkingData = value;
            }
        }

        #endregion

        #region Fields
        private IDivisionParameterManager _divisionParameterManager;
        private IItemInventoryLocationManager _itemInventoryLocationManager;
        private IItemInventoryManager _itemInventoryManager;
        private IItemManager _itemManager;
        private IRouterManager _routerManager;
        private IWorkOrderIssuingManager _workOrderIssuingManager;

        private WorkOrder _workOrder;
        private WorkOrderAssembly _workOrderAssembly;

        private bool _itemIncludeArchive;
        private bool _itemIncludeAllDivisions;
        /// <summary>
        /// These six fields remember the last advanced-search criteria, so each search dialog
        /// reopens with what the user entered before; they change only when a search actually
        /// returns an item.
        /// </summary>
        private int _itemSearchAt;
        private int _itemSearchBy;
        private string _itemSearchValue = "";
        private int _itemSearchType;
        /// <summary>
        /// Stays null for a new record and is set only in SetupControlsForOpenExist, so validation
        /// and save can tell a new issue from an edited one and know the previously saved quantity.
        /// </summary>
        private decimal? _originalQuantity = null;
        #endregion

        #region Constructors

        /// <summary>
        /// EditData is assigned before InitializeComponent, so the record is in place before any
        /// XAML-created control raises events; the work order and assembly are kept for CreateData,
        /// the assembly number box, validation and save.
        /// </summary>
        public IssueBomWindow(WorkOrderIssuing worOrderIssuing, WorkOrder workOrder, WorkOrderAssembly workOrderAssembly)
        {
            EditData = worOrderIssuing;

            _workOrder = workOrder;
            _workOrderAssembly = workOrderAssembly;

            this.InitializeComponent();
        }

        /// <summary>
        /// the default constructor when the business object is binded by whose containing it
        /// </summary>
        public IssueBomWindow()
        {
            // With this constructor _workOrder and _workOrderAssembly stay null, so CreateData
            // passes nulls and SetBinding leaves the assembly number empty.
            this.InitializeComponent();
        }

        #endregion

        #region Overridden Methods

        public override void Initialize()
        {
            // GetData returns null while _workOrderIssuingManager is unset, so the managers are
            // resolved here before base.Initialize is called.
            this._divisionParameterManager = ManagerFactory.GetInstance().GetManager<IDivisionParameterManager>();
            this._itemInventoryLocationManager = ManagerFactory.GetInstance().GetManager<IItemInventoryLocationManager>();
            this._itemInventoryManager = ManagerFactory.GetInstance().GetManager<IItemInventoryManager>();
            this._itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            this._routerManager = ManagerFactory.GetInstance().GetManager<IRouterManager>();
            this._workOrderIssuingManager = ManagerFactory.GetInstance().GetManager<IWorkOrderIssuingManager>();

            base.Initialize();
        }

        protected override void CreateData()
        {
            // The new issue is created from the signed-in user plus the work order and assembly
            // passed to the constructor.
            this.WorkOrderIssuing = InventoryParameter.CreateWorkOrderIssueing(UIManager.UIManager.CurrentUserContext.CurrentUser, _workOrder, _workOrderAssembly);
        }

        protected override void SetBinding()
        {
            if (_workOrderAssembly != null)
            {
                // The assembly number is written directly rather than bound, because it comes from
                // the assembly object and not from the issuing record.
                this.AssemblyNumberTextBox.Text = _workOrderAssembly.WorkOrderAssemblyPK.ToString();
            }

            // General 

            this.WorkOrderTextBox.SetBinding(TextBox.TextProperty, "WorkOrderNumber");
            // These string paths have no explicit source, so WPF resolves them against the
            // control's data context; "Item1.PartNumber" is the path used for the substitute part
            // number.
            this.PartNumberTextBox.SetBinding(TextBox.TextProperty, "Item.PartNumber");

            this.substituteMaterialCheckBox.SetBinding(CheckBox.IsCheckedProperty, "SubstituteMaterial");
            this.substitutePartNumberTextBox.SetBinding(TextBox.TextProperty, "Item1.PartNumber");

            this.quantityTextBox.SetBinding(LorraniaQuantityTextBox.ValueProperty, "Quantity");

            // Locations are loaded before SelectedItem is bound, so the bound
            // ItemInventoryLocation can match an entry in the list; the substitute item wins when
            // one is set.
            this.LoadItemInventoryLocationComboBoxData(this.WorkOrderIssuing.SubstituteItem ?? this.WorkOrderIssuing.Item);
            this.itemInventoryLocationComboBox.SetBinding(LorraniaMultiColumnComboBox.SelectedItemProperty, "ItemInventoryLocation");
            this.lotNumberTextBox.SetBinding(LorraniaTextBox.TextProperty, "LotNumber");

            this.reworkCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Rework");
            this.dropCheckBox.SetBinding(CheckBox.IsCheckedProperty, "DropFlag");

            this.commentTextBox.SetBinding(TextBox.TextProperty, "Comment");
        }

        /// <summary>
        /// Rebuilds the location list for one item. A null or non-inventoriable item, or a null
        /// result from the manager, leaves ItemsSource null, so the combo is empty. IsProcessing is
        /// raised while ItemsSource changes so SelectionChanged ignores the reset. It is always
        /// lowered at the end, even when the caller had raised it, which is why callers lower their
        /// own flag before calling and raise it again afterward.
        /// </summary>
        private void LoadItemInventoryLocationComboBoxData(Item item)
        {
            this.IsProcessing = true;

            this.itemInventoryLocationComboBox.ItemsSource = null;
            if (item != null && item.Inventoriable == true)
            {
                List<ItemInventoryLocation> itemInventoryLocations = this._itemInventoryLocationManager.FindByItemId(item.Id);
                if (itemInventoryLocations != null)
                {
                    // The list is wrapped in an ObservableCollection because the selection code
                    // elsewhere casts ItemsSource back to that exact type; any other collection
                    // type would make those casts yield null and skip the default selection.
                    this.itemInventoryLocationComboBox.ItemsSource = new System.Collections.ObjectModel.ObservableCollection<ItemInventoryLocation>(itemInventoryLocations);
                }
            }

            this.SetupItemInventoryLocationComboBox();

            this.IsProcessing = false;
        }

        /// <summary>
        /// Configures the display text, the sort order and the drop-down grid columns.
        /// </summary>
        private void SetupItemInventoryLocationComboBox()
        {
            this.itemInventoryLocationComboBox.DisplayMemberPath = "Location.FullLocation";
            this.itemInventoryLocationComboBox.Sort("FullLocation", ListSortDirection.Ascending);

            // Clearing first matters because this runs on every reload; without it each item
            // search would add another set of six columns.
            this.itemInventoryLocationComboBox.Columns.Clear();

            // i supplies the insertion positions 0 to 5, giving the column order full location,
            // location type, quantity, reserved quantity, default flag and lot number.
            int i = 0;

            LorraniaDataGridTextColumn fullLocationTextColumn = new LorraniaDataGridTextColumn();
            // Headers come from localized GUI text looked up by section and key, so they follow
            // the user's language.
            fullLocationTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("LocationMaintenance", "FullLocation"));
            fullLocationTextColumn.ColumnMode = ColumnMode.Fix;
            fullLocationTextColumn.Binding = new Binding("Location.FullLocation");
            fullLocationTextColumn.Width = DataGridLength.Auto;
            this.itemInventoryLocationComboBox.Columns.Insert(i, fullLocationTextColumn);
            i = i + 1;

            LorraniaDataGridTextColumn locationTypeTextColumn = new LorraniaDataGridTextColumn();
            locationTypeTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LocationType"));
            locationTypeTextColumn.ColumnMode = ColumnMode.Fix;
            locationTypeTextColumn.Binding = new Binding("Location.LocationType.Description");
            locationTypeTextColumn.Width = DataGridLength.Auto;
            this.itemInventoryLocationComboBox.Columns.Insert(i, locationTypeTextColumn);
            i = i + 1;

            LorraniaDataGridQuantityColumn quantityColumn = new LorraniaDataGridQuantityColumn();
            quantityColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
            quantityColumn.ColumnMode = ColumnMode.Fix;
            quantityColumn.Binding = new Binding("Quantity");
            quantityColumn.Width = DataGridLength.Auto;
            this.itemInventoryLocationComboBox.Columns.Insert(i, quantityColumn);
            i = i + 1;

            LorraniaDataGridQuantityColumn quantityReservedColumn = new LorraniaDataGridQuantityColumn();
            quantityReservedColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityReserved"));
            quantityReservedColumn.ColumnMode = ColumnMode.Fix;
            quantityReservedColumn.Binding = new Binding("QuantityReserved");
            quantityReservedColumn.Width = DataGridLength.Auto;
            this.itemInventoryLocationComboBox.Columns.Insert(i, quantityReservedColumn);
            i = i + 1;

            LorraniaDataGridCheckBoxColumn itemInventoryLocationDefaultColumn = new LorraniaDataGridCheckBoxColumn();
            itemInventoryLocationDefaultColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DefaultLocation"));
            itemInventoryLocationDefaultColumn.ColumnMode = ColumnMode.Fix;
            itemInventoryLocationDefaultColumn.Binding = new Binding("DefaultLocation");
            itemInventoryLocationDefaultColumn.Width = DataGridLength.Auto;
            this.itemInventoryLocationComboBox.Columns.Insert(i, itemInventoryLocationDefaultColumn);
            i = i + 1;

            LorraniaDataGridTextColumn lotNumberTextColumn = new LorraniaDataGridTextColumn();
            lotNumberTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LotNumber"));
            lotNumberTextColumn.ColumnMode = ColumnMode.Fix;
            lotNumberTextColumn.Binding = new Binding("LotNumber");
            lotNumberTextColumn.Width = DataGridLength.Auto;
            this.itemInventoryLocationComboBox.Columns.Insert(i, lotNumberTextColumn);
            i = i + 1;
        }
        /// <summary>
        /// Runs for a new record. It preselects a location for the main item: the first location
        /// flagged DefaultLocation, otherwise the first in the list. For example, with [A,
        /// B(default)] it picks B, and with [A, B] and no default it picks A. IsProcessing is held
        /// so the selection does not fire the lot-number copy or mark the dialog edited.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            this.IsProcessing = true;

            // The substitute search stays disabled until the substitute checkbox is checked by the
            // user.
            this.substituteSearchItemButton.IsEnabled = false;

            this.AssemblyNumberTextBox.Text = _workOrderAssembly.WorkOrderAssemblyPK.ToString();

            this.itemInventoryLocationComboBox.SelectedItem = null;
            Item item = this.WorkOrderIssuing.Item;
            if (item != null && item.Inventoriable == true)
            {
                var itemInventoryLocations = this.itemInventoryLocationComboBox.ItemsSource as System.Collections.ObjectModel.ObservableCollection<ItemInventoryLocation>;
                if (itemInventoryLocations != null && itemInventoryLocations.Count > 0)
                {
                    ItemInventoryLocation itemInventoryLocation = itemInventoryLocations.Where(itemInventoryLocation1 => itemInventoryLocation1.DefaultLocation == true).FirstOrDefault();
                    if (itemInventoryLocation == null)
                    {
                        itemInventoryLocation = itemInventoryLocations[0];
                    }
                    this.itemInventoryLocationComboBox.SelectedItem = itemInventoryLocation;
                }
            }
            this.IsProcessing = false;
        }
        /// <summary>
        /// The location label and combo are enabled only when the main Item is inventoriable. The
        /// drop checkbox is disabled by default and enabled only for a new record whose item has an
        /// item type with a code other than "005"; a null item or item type keeps it disabled. The
        /// base implementation runs last, after these states are set.
        /// </summary>
        protected override void SetControlsStatus()
        {
            Item item = this.WorkOrderIssuing.Item;
            if (item != null && item.Inventoriable == true)
            {
                this.itemInventoryLocationLabel.IsEnabled = true;
                this.itemInventoryLocationComboBox.IsEnabled = true;
            }
            else
            {
                this.itemInventoryLocationLabel.IsEnabled = false;
                this.itemInventoryLocationComboBox.IsEnabled = false;
            }
            this.dropCheckBox.IsEnabled = false;
            if (this.WorkOrderIssuing.IsNew && item != null)
            {
                ItemType itemType = item.ItemType;
                if (itemType != null)
                {
                    this.dropCheckBox.IsEnabled = itemType.Code != "005";
                }
            }
            base.SetControlsStatus();
        }

        /// <summary>
        /// Reloads the record by Id. It returns null when the manager has not been resolved yet or
        /// when existData is not a WorkOrderIssuing.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase data = null;
            if (this._workOrderIssuingManager != null)
            {
                WorkOrderIssuing workOrderAssembly = existData as WorkOrderIssuing;
                if (workOrderAssembly != null)
                {
                    data = this._workOrderIssuingManager.FindById(workOrderAssembly.Id);
                }
            }

            return data;
        }

        /// <summary>
        /// Saves the loaded quantity before the user can edit it. Substitution controls are locked
        /// because an existing issue's substitute choice is fixed from here on.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            this.IsProcessing = true;
            this._originalQuantity = this.WorkOrderIssuing.Quantity;

            this.substituteSearchItemButton.IsEnabled = false;
            this.substituteMaterialCheckBox.IsEnabled = false;
            this.substituteSearchItemButton.IsEnabled = false;

            this.IsProcessing = false;
        }

        /// <summary>
        /// Only the InvalidQuantity result blocks the save, with a warning and focus moved to the
        /// quantity box; any other value returned by the validator lets the save go ahead. The
        /// assembly and original quantity are passed so the quantity can be checked against them.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            WorkOrderIssuingError workOrderIssuingError = InventoryParameter.ValidateWorkOrderIssuing(this.WorkOrderIssuing, _workOrderAssembly, _originalQuantity);
            switch (workOrderIssuingError)
            {
                case WorkOrderIssuingError.InvalidQuantity:
                    UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderIssuingWindow", "InvalidQuantityValidationMessage"));
                    this.quantityTextBox.Focus();
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Returns false on any exception and shows the full exception text in the localized error
        /// message. IsEdit is cleared only after a successful save, so a failed save leaves the
        /// dialog in edit state.
        /// </summary>
        protected override bool SaveData()
        {
            try
            {
                // The original quantity is null for a new record and the loaded value for an
                // existing one; the final argument is passed as null.
                InventoryParameter.SaveWorkOrderIssuing(WorkOrderIssuing, _workOrder, this._originalQuantity, null);
                UIManager.UIManager.ShowSuccessMessage(LorraniaGUILanguage.GetGUIText("IssueBomWindow", "SaveCompleteMessage"));

                this.IsEdit = false;
            }
            catch (Exception ex)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", new string[] { ex.ToString() }));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Always returns true, so this dialog asks the user for no confirmation before saving.
        /// </summary>
        protected override bool ConfirmSave()
        {
            return true;
        }

        #endregion

        /// <summary>
        /// Lets the user pick a different main item through the advanced search dialog. The
        /// remembered criteria are copied to locals and passed by ref, and they are written back
        /// only when an item was chosen, so a cancelled search keeps the previous criteria. The
        /// chosen item is reloaded by Id, any substitute is cleared, locations are reloaded, a
        /// default location is preselected, and the control states and edit status are refreshed.
        /// </summary>
        private void SearchItemButton_Click(object sender, RoutedEventArgs e)
        {
            int itemSearchType = this._itemSearchType;
            int itemSearchBy = this._itemSearchBy;
            int itemSearchAt = this._itemSearchAt;
            string itemSearchValue = this._itemSearchValue;
            bool itemIncludeArchive = this._itemIncludeArchive;
            bool itemIncludeAllDivisions = this._itemIncludeAllDivisions;

            Item item = null;
            UIManager.UIManager.ShowItemAdvanceSearchDialog(ref itemSearchType, ref itemSearchBy, ref itemSearchAt, ref itemSearchValue, ref itemIncludeArchive, ref item, ref itemIncludeAllDivisions, false);
            if (item != null)
            {
                this._itemSearchType = itemSearchType;
                this._itemSearchBy = itemSearchBy;
                this._itemSearchAt = itemSearchAt;
                this._itemSearchValue = itemSearchValue;
                this._itemIncludeArchive = itemIncludeArchive;
                this._itemIncludeAllDivisions = itemIncludeAllDivisions;

                // IsProcessing suppresses the checkbox handlers while SubstituteMaterial is reset
                // to false, so Unchecked does not clear the substitute a second time and reload
                // the locations.
                this.IsProcessing = true;

                item = this._itemManager.FindById(item.Id);

                this.WorkOrderIssuing.Item = item;
                this.PartNumberTextBox.Text = item.PartNumber;
                this.WorkOrderIssuing.SubstituteMaterial = false;
                this.WorkOrderIssuing.SubstituteItem = null;
                this.substitutePartNumberTextBox.Text = string.Empty;

                // Lowered before the reload because LoadItemInventoryLocationComboBoxData lowers
                // it at its end anyway.
                this.IsProcessing = false;

                this.LoadItemInventoryLocationComboBoxData(item);

                if (item.Inventoriable == true)
                {
                    // The default pick mirrors SetupControlsForCreateNew (flagged default, else
                    // the first entry). Because IsProcessing is raised, SelectionChanged returns
                    // early and the lot number is not copied from this pick.
                    this.IsProcessing = true;
                    this.itemInventoryLocationComboBox.SelectedItem = null;
                    var itemInventoryLocations = this.itemInventoryLocationComboBox.ItemsSource as System.Collections.ObjectModel.ObservableCollection<ItemInventoryLocation>;
                    if (itemInventoryLocations != null && itemInventoryLocations.Count > 0)
                    {
                        ItemInventoryLocation itemInventoryLocation = itemInventoryLocations.Where(itemInventoryLocation1 => itemInventoryLocation1.DefaultLocation == true).FirstOrDefault();
                        if (itemInventoryLocation == null)
                        {
                            itemInventoryLocation = itemInventoryLocations[0];
                        }
                        this.itemInventoryLocationComboBox.SelectedItem = itemInventoryLocation;
                    }
                    this.IsProcessing = false;
                }

                this.SetControlsStatus();
                this.ChangeEditStatus();
            }
        }

        /// <summary>
        /// Same flow as SearchItemButton_Click but for the substitute. The current main item is
        /// passed by ref to the search dialog, only SubstituteItem and its part number change, and
        /// locations are reloaded for the substitute instead of the main item.
        /// </summary>
        private void SearchSubstituteItemButton_Click(object sender, RoutedEventArgs e)
        {
            int itemSearchType = this._itemSearchType;
            int itemSearchBy = this._itemSearchBy;
            int itemSearchAt = this._itemSearchAt;
            string itemSearchValue = this._itemSearchValue;
            bool itemIncludeArchive = this._itemIncludeArchive;
            bool itemIncludeAllDivisions = this._itemIncludeAllDivisions;

            Item item = this.WorkOrderIssuing.Item;
            Item substituteItem = null;
            UIManager.UIManager.ShowItemAdvanceSearchDialog(ref itemSearchType, ref itemSearchBy, ref itemSearchAt, ref itemSearchValue, ref itemIncludeArchive, ref substituteItem, ref itemIncludeAllDivisions, ref item);
            if (substituteItem != null)
            {
                this._itemSearchType = itemSearchType;
                this._itemSearchBy = itemSearchBy;
                this._itemSearchAt = itemSearchAt;
                this._itemSearchValue = itemSearchValue;
                this._itemIncludeArchive = itemIncludeArchive;
                this._itemIncludeAllDivisions = itemIncludeAllDivisions;

                this.IsProcessing = true;

                substituteItem = this._itemManager.FindById(substituteItem.Id);

                this.WorkOrderIssuing.SubstituteItem = substituteItem;
                this.substitutePartNumberTextBox.Text = substituteItem.PartNumber;

                this.IsProcessing = false;

                this.LoadItemInventoryLocationComboBoxData(substituteItem);

                if (substituteItem.Inventoriable == true)
                {
                    this.IsProcessing = true;
                    this.itemInventoryLocationComboBox.SelectedItem = null;
                    var itemInventoryLocations = this.itemInventoryLocationComboBox.ItemsSource as System.Collections.ObjectModel.ObservableCollection<ItemInventoryLocation>;
                    if (itemInventoryLocations != null && itemInventoryLocations.Count > 0)
                    {
                        ItemInventoryLocation itemInventoryLocation = itemInventoryLocations.Where(itemInventoryLocation1 => itemInventoryLocation1.DefaultLocation == true).FirstOrDefault();
                        if (itemInventoryLocation == null)
                        {
                            itemInventoryLocation = itemInventoryLocations[0];
                        }
                        this.itemInventoryLocationComboBox.SelectedItem = itemInventoryLocation;
                    }
                    this.IsProcessing = false;
                }

                this.SetControlsStatus();
                this.ChangeEditStatus();
            }
        }

        /// <summary>
        /// Checking only unlocks the substitute search; it does not change the record's items until
        /// a substitute is picked.
        /// </summary>
        private void SubstituteMaterialCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (this.IsProcessing)
            {
                return;
            }

            this.substituteSearchItemButton.IsEnabled = true;
        }

        /// <summary>
        /// Clears the substitute and falls back to the main item's locations. With exactly one
        /// location it is selected. Otherwise the first DefaultLocation entry is selected, which is
        /// null when none is flagged. IsProcessing is not raised here, so the SelectionChanged
        /// handler runs and copies the lot number.
        /// </summary>
        private void SubstituteMaterialCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (this.IsProcessing)
            {
                return;
            }

            this.substituteSearchItemButton.IsEnabled = false;

            this.WorkOrderIssuing.SubstituteItem = null;
            this.substitutePartNumberTextBox.Text = string.Empty;

            this.LoadItemInventoryLocationComboBoxData(this.WorkOrderIssuing.Item);

            if (this.itemInventoryLocationComboBox.Items.Count == 1)
            {
                this.itemInventoryLocationComboBox.SelectedIndex = 0;
            }
            else
            {
                var itemInventoryLocations = this.itemInventoryLocationComboBox.ItemsSource as System.Collections.ObjectModel.ObservableCollection<ItemInventoryLocation>;
                if (itemInventoryLocations != null)
                {
                    this.itemInventoryLocationComboBox.SelectedItem = itemInventoryLocations.Where(c => c.DefaultLocation == true).FirstOrDefault();
                }
            }
        }

        /// <summary>
        /// Recomputes ExtendedAmount as Cost times Quantity, with a missing value counted as zero:
        /// Cost 2.50 and Quantity 4 give 10.00, and a null Quantity gives 0.
        /// </summary>
        private void CalculateTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            Decimal cost = new Decimal(0);

            if (this.WorkOrderIssuing.Cost.HasValue)
            {
                cost = (Decimal)this.WorkOrderIssuing.Cost;
            }

            Decimal quantity = new Decimal(0);

            if (this.WorkOrderIssuing.Quantity.HasValue)
            {
                quantity = (Decimal)this.WorkOrderIssuing.Quantity;
            }

            this.WorkOrderIssuing.ExtendedAmount = cost * quantity;
        }

        /// <summary>
        /// A location picked by the user copies that location's lot number onto the record, and
        /// clearing the selection clears the lot number; both cases mark the dialog as edited.
        /// Changes made while IsProcessing is set are ignored.
        /// </summary>
        private void ItemInventoryLocationComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsProcessing)
            {
                return;
            }

            ItemInventoryLocation itemInventoryLocation = this.itemInventoryLocationComboBox.SelectedItem as ItemInventoryLocation;
            if (itemInventoryLocation != null)
            {
                this.WorkOrderIssuing.LotNumber = itemInventoryLocation.LotNumber;
            }
            else
            {
                this.WorkOrderIssuing.LotNumber = null;
            }

            this.ChangeEditStatus();
        }
    }
}
