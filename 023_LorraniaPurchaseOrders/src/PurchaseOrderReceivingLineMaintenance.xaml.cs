/*
 * Edits a single purchase order receiving line in a WPF maintenance dialog: it binds the line's
 * fields to controls, lets the user pick an item by part number or through search dialogs,
 * recalculates amounts when quantity, price, tax or lot settings change, and checks quantities
 * against the linked purchase order line or the item's on-hand stock before a save. The shared
 * IsProcessing flag is raised around programmatic updates so that value-changed and key handlers
 * return early instead of recalculating in a loop. _item is set in SetBinding and by each item
 * lookup, and is read by LoadItemDetail and SearchPrice. SetupControlsForOpenExist takes a
 * snapshot of item, revision, quantity and price, and SaveData compares the line against it to
 * append activity log entries to the caller's list. SaveData does not persist the line. Deleting a
 * job assignment with pending edits saves the line directly inside a transaction and then reloads
 * it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Client.Log;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.PurchaseOrders.Util;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.PurchaseOrders.Service;
using Lorrania.Persistence;

namespace Lorrania.PurchaseOrders
{
    public partial class PurchaseOrderReceivingLineMaintenance : LorraniaMaintenanceDialogUserControl
    {
        #region Attributes

        #region Private Attributes

        // Managers
        private IItemManager _itemManager;
        /// <summary>
        /// Resolved from ManagerFactory in Initialize. Most methods that use these managers assume
        /// Initialize has already run.
        /// </summary>
        private IItemInventoryLocationManager _itemInventoryLocationManager;
        private IPurchaseOrderLineManager _purchaseOrderLineManager;
        private IPurchaseOrderReceivingLineManager _purchaseOrderReceivingLineManager;
        private IPurchaseOrderReceivingLineRequirementManager _purchaseOrderReceivingLineRequirementManager;

        //private variables
        private Item _item;
        /// <summary>
        /// Item the line held when it was opened. SaveData compares it with the current item to
        /// decide whether to log an item change.
        /// </summary>
        private Item _originalItem;
        /// <summary>
        /// Supplies the PurchaseOrderReceivingChangePrice privilege that decides whether price
        /// fields are editable on existing lines.
        /// </summary>
        private PurchaseOrderPermissions _purchaseOrderPermissions;
        /// <summary>
        /// Parent receiving record. It is passed to the line's Calculate and chooses between
        /// home-currency and foreign-currency bindings. When it is null, item search, quick add and
        /// price entry are disabled for new lines.
        /// </summary>
        private PurchaseOrderReceiving _purchaseOrderReceiving;
        /// <summary>
        /// Same list object the caller passed in, so every entry SaveData appends is visible to the
        /// caller.
        /// </summary>
        private List<ActivityLog> _activityLogs;
        /// <summary>
        /// View mode disables editing of existing lines. Edit mode makes the Received column of the
        /// job assignments grid editable.
        /// </summary>
        private FileMode _mode;
        /// <summary>
        /// Quantity when the line was opened, with null stored as 0. It is the old value in the
        /// quantity activity log entry.
        /// </summary>
        private decimal _originalQuantity;
        /// <summary>
        /// Price when the line was opened, with null stored as 0. It is the old value in the price
        /// activity log entry.
        /// </summary>
        private decimal _originalPrice;
        /// <summary>
        /// Taken from the division parameter in SetBinding. SetControlsStatus uses it to show or
        /// hide the landed cost label and box.
        /// </summary>
        private bool _showLandedCost;
        /// <summary>
        /// Revision when the line was opened. A revision change is logged only when the item itself
        /// is unchanged.
        /// </summary>
        private string _originalRevision = string.Empty;
        #endregion

        #region Properties
        /// <summary>
        /// Typed view of the base class's WorkingData. It returns null when WorkingData holds
        /// anything other than a receiving line.
        /// </summary>
        private PurchaseOrderReceivingLine PurchaseOrderReceivingLine
        {
            get
            {
                return this.WorkingData as PurchaseOrderReceivingLine;
            }
            set
            {
                this.WorkingData = value;
            }
        }

        #endregion

        #endregion

        #region Constructors
        /// <summary>
        /// Stores the line as EditData and keeps references to the receiving header, mode,
        /// permissions and log list for later use. Because logs is kept as a field, entries added
        /// in SaveData land in the caller's list.
        /// </summary>
        public PurchaseOrderReceivingLineMaintenance(PurchaseOrderReceivingLine purchaseOrderReceivingLine, PurchaseOrderReceiving purchaseOrderReceiving, FileMode mode, PurchaseOrderPermissions permissions, ref List<ActivityLog> logs)
        {
            EditData = purchaseOrderReceivingLine;
            _purchaseOrderReceiving = purchaseOrderReceiving;
            _mode = mode;
            _purchaseOrderPermissions = permissions;
            _activityLogs = logs;

            InitializeComponent();
        }
        #endregion

        #region Methods

        #region Initialize Functions

        /// <summary>
        /// Resolves every manager this dialog uses before delegating to the base initialization.
        /// The null checks on _itemManager and the other managers elsewhere guard against
        /// GetManager returning nothing.
        /// </summary>
        public override void Initialize()
        {
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _itemInventoryLocationManager = ManagerFactory.GetInstance().GetManager<IItemInventoryLocationManager>();
            _purchaseOrderLineManager = ManagerFactory.GetInstance().GetManager<IPurchaseOrderLineManager>();
            _purchaseOrderReceivingLineManager = ManagerFactory.GetInstance().GetManager<IPurchaseOrderReceivingLineManager>();
            _purchaseOrderReceivingLineRequirementManager = ManagerFactory.GetInstance().GetManager<IPurchaseOrderReceivingLineRequirementManager>();

            base.Initialize();
        }

        /// <summary>
        /// Fills the general ledger and unit of measure combo boxes from cached lists before the
        /// base class loads its own control data.
        /// </summary>
        protected override void LoadControlsData()
        {
            LoadGeneralLedgerComboBoxData();
            LoadUnitOfMessureComboBoxData();
            base.LoadControlsData();
        }

        /// <summary>
        /// IsProcessing is held true while the cached accounts are loaded, so selection changes
        /// raised during loading are ignored by handlers that check the flag.
        /// </summary>
        private void LoadGeneralLedgerComboBoxData()
        {
            IsProcessing = true;

            GenericUtil<GeneralLedgerAccount>.LoadComboBoxCachedData(CachedData.GeneralLedgerAccountList, new ComboBox[] { generalLedgerComboBox });
            SetupGeneralLedgerComboBox();

            IsProcessing = false;
        }

        /// <summary>
        /// Columns are cleared before they are inserted, so calling this again rebuilds the
        /// two-column drop-down instead of duplicating columns. The closed box shows the combined
        /// account number and description, and rows are sorted by account number.
        /// </summary>
        private void SetupGeneralLedgerComboBox()
        {
            generalLedgerComboBox.DisplayMemberPath = "AccountNumberAndDescription";

            generalLedgerComboBox.Columns.Clear();

            int index = 0;
            LorraniaDataGridTextColumn col1 = new LorraniaDataGridTextColumn();
            col1.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AccountNumber"));
            col1.ColumnMode = ColumnMode.ReadOnly;
            col1.Binding = new Binding("AccountNumber");
            col1.Width = DataGridLength.Auto;
            generalLedgerComboBox.Columns.Insert(index++, col1);

            LorraniaDataGridTextColumn col2 = new LorraniaDataGridTextColumn();
            col2.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            col2.ColumnMode = ColumnMode.ReadOnly;
            col2.Binding = new Binding("Description");
            col2.Width = DataGridLength.Auto;
            generalLedgerComboBox.Columns.Insert(index++, col2);

            generalLedgerComboBox.Sort("AccountNumber", ListSortDirection.Ascending);
        }

        /// <summary>
        /// Loads the cached unit of measure sets under IsProcessing, displays them by Name and
        /// sorts them alphabetically.
        /// </summary>
        private void LoadUnitOfMessureComboBoxData()
        {
            IsProcessing = true;

            GenericUtil<UnitOfMeasureSet>.LoadComboBoxCachedData(CachedData.UnitOfMeasureSetList, new ComboBox[] { unitOfMessureComboBox });
            unitOfMessureComboBox.DisplayMemberPath = "Name";
            unitOfMessureComboBox.Sort("Name", ListSortDirection.Ascending);

            IsProcessing = false;
        }

        /// <summary>
        /// Binding paths are plain property paths relative to the data context. The part number box
        /// is not bound. It is filled by hand from the item fetched here, because it also serves as
        /// the search input.
        /// </summary>
        protected override void SetBinding()
        {
            // Header Section

            purchaseOrderReceivingLineStatusTextBox.SetBinding(TextBox.TextProperty, "PurchaseOrderReceivingLineStatus.Description");
            // Header fields bind straight to properties of the receiving line. The status text
            // reads through the nested status object.
            lineRefereneceTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "LineReferenceNumber");
            generalLedgerComboBox.SetBinding(Selector.SelectedItemProperty, "GeneralLedgerAccount");
            lotPriceCheckBox.SetBinding(CheckBox.IsCheckedProperty, "LotPrice");
            taxableCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Taxable");
            purchaseToJobCheckBox.SetBinding(CheckBox.IsCheckedProperty, "PurchaseToJob");
            certificationsRequiredheckBox.SetBinding(CheckBox.IsCheckedProperty, "CertificationsRequired");
            receiveDateTextBox.SetBinding(LorraniaDateTextBox.ValueProperty, "ReceiveDate");
            dueDateDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "DueDate");
            confirmDateTextBox.SetBinding(LorraniaDateTextBox.ValueProperty, "ConfirmDate");
            postDateTextBox.SetBinding(LorraniaDateTextBox.ValueProperty, "PostDate");
            itemInventoryLocationComboBox.SetBinding(Selector.SelectedItemProperty, "ItemInventoryLocation");
            lotNumberTextBox.SetBinding(TextBox.TextProperty, "LotNumber");

            // Item Section

            _item = null;
            // The item is re-read by Id instead of using the line's Item reference. _item stays
            // null when there is no manager or the line has no item.
            if (_itemManager != null && this.PurchaseOrderReceivingLine.Item != null)
            {
                _item = _itemManager.FindById(this.PurchaseOrderReceivingLine.Item.Id);
            }
            if (_item != null)
            {
                searchPartNumberTextBox.Text = _item.PartNumber;
            }
            else
            {
                searchPartNumberTextBox.Text = string.Empty;
            }
            // Item description binds through the line's Item reference, so it follows whatever
            // item is currently assigned to the line.
            descriptionTextBox.SetBinding(TextBox.TextProperty, "Item.Description");
            revisionTextBox.SetBinding(TextBox.TextProperty, "Revision");
            serialNumberTextBox.SetBinding(TextBox.TextProperty, "SerialNumber");
            vendorPartNumberTextBox.SetBinding(TextBox.TextProperty, "VendorPartNumber");
            vendorUnitTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "VendorUnit");
            stockWidthTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "StockWidth");
            stockLengthTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "StockLength");
            weightTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Weight");
            unitOfMessureComboBox.SetBinding(Selector.SelectedItemProperty, "UnitOfMeasureSet");

            // QuantityPrice Section

            quantityTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Quantity");
            // Quantity and landed cost always bind to the same properties. Only the price,
            // extended amount and the four sales tax boxes switch currency below.
            landedCostTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "LandedCost");
            // A null or false ShowByHomeCurrency falls through to the foreign currency properties.
            // Only an explicit true shows home-currency amounts.
            if (_purchaseOrderReceiving.ShowByHomeCurrency != null && (bool)_purchaseOrderReceiving.ShowByHomeCurrency)
            {
                priceTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Price");
                extendedAmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ExtendedAmount");
                salesTax1AmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SalesTax1Amount");
                salesTax2AmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SalesTax2Amount");
                salesTax3AmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SalesTax3Amount");
                salesTax4AmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SalesTax4Amount");
            }
            else
            {
                priceTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ForeignCurrencyPrice");
                extendedAmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ForeignCurrencyExtendedAmount");
                salesTax1AmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ForeignCurrencySalesTax1Amount");
                salesTax2AmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ForeignCurrencySalesTax2Amount");
                salesTax3AmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ForeignCurrencySalesTax3Amount");
                salesTax4AmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ForeignCurrencySalesTax4Amount");
            }

            // Comments Section

            commentTextBox.SetBinding(TextBox.TextProperty, "Comment");
            // Shows the comment of the linked purchase order line next to this line's own comment.
            poLinecommentTextBox.SetBinding(TextBox.TextProperty, "PurchaseOrderLine.Comment");
            popupNotifyCommentCheckBox.SetBinding(CheckBox.IsCheckedProperty, "PopupNotifyComment");
            notifyCommentTextBox.SetBinding(TextBox.TextProperty, "NotifyComment");

            // Item Inventory 
            ItemIncludeAllDivisions = UserContext.CurrentDivision.DivisionParameter != null && UserContext.CurrentDivision.DivisionParameter.ShowAllItemsAcrossDivisions == true;
            // Both division flags count as false when the division has no parameter record, or
            // when the flag is null.
            _showLandedCost = UserContext.CurrentDivision.DivisionParameter != null && UserContext.CurrentDivision.DivisionParameter.ShowLandedCost == true;

            // Runs after _item is resolved above, so the inventory panel reflects the item as the
            // line stands when it is opened.
            LoadItemDetail();
        }

        /// <summary>
        /// Fills the read-only inventory panel from _item. Numeric boxes show 0 for null item
        /// values. When there is no item, every box is blanked with an empty string instead.
        /// </summary>
        private void LoadItemDetail()
        {
            if (_item != null)
            {
                // Only inventoriable items get figures. For other items the panel is hidden and
                // its boxes keep whatever values they held before.
                if (_item.Inventoriable == true)
                {
                    maximumQuantityOnHandTextBox.Value = _item.MaximumQuantityOnHand.HasValue ? _item.MaximumQuantityOnHand.Value : 0;
                    // The minimum on hand box is fed from MinimumQuantityOrder, as written.
                    minimumQuantityOnHandTextBox.Value = _item.MinimumQuantityOrder.HasValue ? _item.MinimumQuantityOrder.Value : 0;
                    reorderPointTextBox.Value = _item.ReorderPoint.HasValue ? _item.ReorderPoint.Value : 0;
                    if (_itemInventoryLocationManager != null)
                    {
                        // Only the item's default inventory location is shown, as its full
                        // location text. Nothing is shown when there is no default.
                        ItemInventoryLocation itemInventoryLocationFound = _itemInventoryLocationManager.FindDefaultByItemId(_item.Id);
                        locationTextBox.Text = itemInventoryLocationFound != null ? itemInventoryLocationFound.Location.FullLocation : string.Empty;
                    }
                    // When the item has no inventory record, every cost and quantity box is zeroed
                    // instead of being left with the figures of a previously selected item.
                    ItemInventory itemInventory = _item.ItemInventory;
                    if (itemInventory != null)
                    {
                        averageCostTextBox.Value = itemInventory.AverageCost.HasValue ? itemInventory.AverageCost.Value : 0;
                        lastCostTextBox.Value = itemInventory.LastCost.HasValue ? itemInventory.LastCost.Value : 0;
                        quantityDemandTextBox.Value = itemInventory.QuantityDemand.HasValue ? itemInventory.QuantityDemand.Value : 0;
                        quantityOnHandTextBox.Value = itemInventory.QuantityOnHand.HasValue ? itemInventory.QuantityOnHand.Value : 0;
                        quantityOrderedTextBox.Value = itemInventory.QuantityOrdered.HasValue ? itemInventory.QuantityOrdered.Value : 0;
                        quantityPullTextBox.Value = itemInventory.QuantityPull.HasValue ? itemInventory.QuantityPull.Value : 0;
                        quantityWorkInProcessTextBox.Value = itemInventory.QuantityWorkInProcess.HasValue ? itemInventory.QuantityWorkInProcess.Value : 0;
                        reservedTextBox.Value = itemInventory.QuantityReserved.HasValue ? itemInventory.QuantityReserved.Value : 0;
                        standardCostTextBox.Value = itemInventory.StandardCost.HasValue ? itemInventory.StandardCost.Value : 0;
                    }
                    else
                    {
                        averageCostTextBox.Value = 0;
                        lastCostTextBox.Value = 0;
                        quantityOnHandTextBox.Value = 0;
                        quantityDemandTextBox.Value = 0;
                        quantityOrderedTextBox.Value = 0;
                        quantityWorkInProcessTextBox.Value = 0;
                        quantityPullTextBox.Value = 0;
                        reservedTextBox.Value = 0;
                        standardCostTextBox.Value = 0;
                    }
                }
                else
                {
                    // This branch runs only when Inventoriable is not true, so the expression
                    // gives Hidden and the panel disappears for non-inventory items.
                    itemInformationGroupBox.Visibility = (_item.Inventoriable == true) ? Visibility.Visible : Visibility.Hidden;
                }
            }
            else
            {
                // A null _item, for example a new line with no item yet, clears every panel box so
                // no stale figures remain.
                maximumQuantityOnHandTextBox.Value = string.Empty;
                minimumQuantityOnHandTextBox.Value = string.Empty;
                reorderPointTextBox.Value = string.Empty;
                reservedTextBox.Value = string.Empty;
                locationTextBox.Text = string.Empty;
                averageCostTextBox.Text = string.Empty;
                lastCostTextBox.Text = string.Empty;
                quantityOnHandTextBox.Value = string.Empty;
                quantityDemandTextBox.Value = string.Empty;
                quantityOrderedTextBox.Value = string.Empty;
                quantityWorkInProcessTextBox.Value = string.Empty;
                quantityPullTextBox.Value = string.Empty;
                standardCostTextBox.Text = string.Empty;
            }
        }

        /// <summary>
        /// Decides which controls can be edited. New lines are fully editable, apart from the
        /// search, add and price controls, which need a parent receiving record. Existing lines go
        /// through two independent checks, and the second one overrides the first for comment, lot
        /// number, general ledger, vendor unit, price and OK.
        /// </summary>
        protected override void SetControlsStatus()
        {
            if (this.PurchaseOrderReceivingLine.IsNew)
            {
                this.lineRefereneceTextBox.IsEnabled = true;
                this.generalLedgerComboBox.IsEnabled = true;
                this.lotPriceCheckBox.IsEnabled = true;
                this.purchaseToJobCheckBox.IsEnabled = true;
                this.certificationsRequiredheckBox.IsEnabled = true;
                this.taxableCheckBox.IsEnabled = true;
                this.dueDateDatePicker.IsEnabled = true;
                this.itemInventoryLocationComboBox.IsEnabled = true;
                this.lotNumberTextBox.IsEnabled = true;
                this.searchPartNumberTextBox.IsEnabled = true;
                // Search, quick add and price entry all depend on the parent receiving, because
                // price calculation and item lookup use it.
                bool isPurchaseOrderReceivingEnabled = _purchaseOrderReceiving != null;
                this.searchItemButton.IsEnabled = isPurchaseOrderReceivingEnabled;
                this.addItemButton.IsEnabled = isPurchaseOrderReceivingEnabled;
                this.revisionTextBox.IsEnabled = true;
                this.vendorUnitTextBox.IsEnabled = true;
                this.stockWidthTextBox.IsEnabled = true;
                this.stockLengthTextBox.IsEnabled = true;
                this.weightTextBox.IsEnabled = true;
                this.unitOfMessureComboBox.IsEnabled = true;
                this.quantityTextBox.IsEnabled = true;
                this.priceTextBox.IsEnabled = isPurchaseOrderReceivingEnabled;
                this.landedCostTextBox.IsEnabled = true;
                this.searchPriceButton.IsEnabled = true;
                this.commentTextBox.IsEnabled = true;
                this.popupNotifyCommentCheckBox.IsEnabled = true;
                this.notifyCommentTextBox.IsEnabled = true;
                this.okButton.IsEnabled = true;
            }
            else
            {
                // View mode or status "003" or "004" locks the descriptive fields. For example, a
                // line with status "003" opened in Edit mode has these fields disabled here, but
                // the next block re-enables comment, lot number, general ledger and OK, and
                // applies the price permission.
                if (this._mode == FileMode.View || this.PurchaseOrderReceivingLine.PurchaseOrderReceivingLineStatus.Code == "003" || this.PurchaseOrderReceivingLine.PurchaseOrderReceivingLineStatus.Code == "004")
                {
                    this.lineRefereneceTextBox.IsEnabled = false;
                    this.generalLedgerComboBox.IsEnabled = false;
                    this.lotPriceCheckBox.IsEnabled = false;
                    this.taxableCheckBox.IsEnabled = false;
                    this.purchaseToJobCheckBox.IsEnabled = false;
                    this.certificationsRequiredheckBox.IsEnabled = false;
                    this.dueDateDatePicker.IsEnabled = false;
                    this.itemInventoryLocationComboBox.IsEnabled = false;
                    this.lotNumberTextBox.IsEnabled = false;
                    this.searchPartNumberTextBox.IsEnabled = false;
                    this.searchItemButton.IsEnabled = false;
                    this.addItemButton.IsEnabled = false;
                    this.revisionTextBox.IsEnabled = false;
                    this.stockWidthTextBox.IsEnabled = false;
                    this.stockLengthTextBox.IsEnabled = false;
                    this.weightTextBox.IsEnabled = false;
                    this.unitOfMessureComboBox.IsEnabled = false;
                    this.quantityTextBox.IsEnabled = false;
                    this.landedCostTextBox.IsEnabled = false;
                    this.commentTextBox.IsEnabled = false;
                    this.popupNotifyCommentCheckBox.IsEnabled = false;
                    this.notifyCommentTextBox.IsEnabled = false;
                }
                else
                {
                    this.lineRefereneceTextBox.IsEnabled = true;
                    this.generalLedgerComboBox.IsEnabled = true;
                    this.lotPriceCheckBox.IsEnabled = true;
                    this.taxableCheckBox.IsEnabled = true;
                    this.purchaseToJobCheckBox.IsEnabled = true;
                    this.certificationsRequiredheckBox.IsEnabled = true;
                    this.dueDateDatePicker.IsEnabled = true;
                    this.itemInventoryLocationComboBox.IsEnabled = true;
                    this.lotNumberTextBox.IsEnabled = true;
                    // On an editable existing line the part number box becomes read-only and both
                    // item buttons are disabled, so the item cannot be swapped through them.
                    this.searchPartNumberTextBox.IsReadOnly = true;
                    this.searchItemButton.IsEnabled = false;
                    this.addItemButton.IsEnabled = false;
                    this.revisionTextBox.IsEnabled = true;
                    this.stockWidthTextBox.IsEnabled = true;
                    this.stockLengthTextBox.IsEnabled = true;
                    this.weightTextBox.IsEnabled = true;
                    this.unitOfMessureComboBox.IsEnabled = true;
                    this.quantityTextBox.IsEnabled = true;
                    this.landedCostTextBox.IsEnabled = true;
                    this.commentTextBox.IsEnabled = true;
                    this.popupNotifyCommentCheckBox.IsEnabled = true;
                    this.notifyCommentTextBox.IsEnabled = true;
                }
                // Only View mode or status "004" disables price and OK. Status "003" still allows
                // saving and, with permission, price changes.
                if (this._mode == FileMode.View || this.PurchaseOrderReceivingLine.PurchaseOrderReceivingLineStatus.Code == "004")
                {
                    this.vendorUnitTextBox.IsEnabled = false;
                    this.priceTextBox.IsEnabled = false;
                    this.searchPriceButton.IsEnabled = false;
                    this.commentTextBox.IsEnabled = false;
                    this.lotNumberTextBox.IsEnabled = false;
                    this.generalLedgerComboBox.IsEnabled = false;
                    this.okButton.IsEnabled = false;
                }
                else
                {
                    // Vendor unit, price and price search are editable only when the change-price
                    // privilege is exactly true. A null privilege counts as denied.
                    this.vendorUnitTextBox.IsEnabled = this._purchaseOrderPermissions.PurchaseOrderReceivingChangePrice.AccessPrivilege == true;
                    this.priceTextBox.IsEnabled = this._purchaseOrderPermissions.PurchaseOrderReceivingChangePrice.AccessPrivilege == true;
                    this.searchPriceButton.IsEnabled = this._purchaseOrderPermissions.PurchaseOrderReceivingChangePrice.AccessPrivilege == true;
                    this.commentTextBox.IsEnabled = true;
                    this.lotNumberTextBox.IsEnabled = true;
                    this.generalLedgerComboBox.IsEnabled = true;
                    this.okButton.IsEnabled = true;
                }
            }

            // Landed cost visibility is applied in every branch from the division setting read in
            // SetBinding.
            landedCostLabel.Visibility = _showLandedCost ? Visibility.Visible : Visibility.Hidden;
            landedCostTextBox.Visibility = _showLandedCost ? Visibility.Visible : Visibility.Hidden;
        }

        /// <summary>
        /// Reset is available only while there are unsaved edits, as reported by the base class's
        /// IsEdit.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            if (base.IsEdit)
            {
                this.resetButton.IsEnabled = true;
            }
            else
            {
                this.resetButton.IsEnabled = false;
            }
        }

        /// <summary>
        /// Supplies the object the dialog edits. A new line is copied, with its children, into a
        /// fresh instance so the caller's object is not the one being edited. An existing line is
        /// re-read by Id. The result is null when the input is not a receiving line or the manager
        /// is missing.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase data = null;
            PurchaseOrderReceivingLine purchaseOrderReceivingLine = existData as PurchaseOrderReceivingLine;
            if (purchaseOrderReceivingLine != null)
            {
                if (purchaseOrderReceivingLine.IsNew)
                {
                    PurchaseOrderReceivingLine purchaseOrderReceivingLineNew = new PurchaseOrderReceivingLine();
                    purchaseOrderReceivingLineNew.CopyIncludeChildrenFrom(purchaseOrderReceivingLine);

                    data = purchaseOrderReceivingLineNew;
                }
                else
                {
                    if (_purchaseOrderReceivingLineManager != null)
                    {
                        PurchaseOrderReceivingLine purchaseOrderReceivingLineFound = _purchaseOrderReceivingLineManager.FindById(purchaseOrderReceivingLine.Id);

                        data = purchaseOrderReceivingLineFound;
                    }
                }
            }

            return data;
        }

        #region Handling Open Exists Order

        /// <summary>
        /// Replaces null flags with false so checkboxes bound to them show unchecked instead of the
        /// indeterminate state, and code that compares them with true or false sees a definite
        /// value.
        /// </summary>
        protected override void CorrectOpenData()
        {
            if (this.PurchaseOrderReceivingLine.CertificationsRequired == null)
            {
                this.PurchaseOrderReceivingLine.CertificationsRequired = false;
            }
            if (this.PurchaseOrderReceivingLine.GotCertificate == null)
            {
                this.PurchaseOrderReceivingLine.GotCertificate = false;
            }
            if (this.PurchaseOrderReceivingLine.Inspected == null)
            {
                this.PurchaseOrderReceivingLine.Inspected = false;
            }
            if (this.PurchaseOrderReceivingLine.LotPrice == null)
            {
                this.PurchaseOrderReceivingLine.LotPrice = false;
            }
            if (this.PurchaseOrderReceivingLine.Posted == null)
            {
                this.PurchaseOrderReceivingLine.Posted = false;
            }
            if (this.PurchaseOrderReceivingLine.PurchaseToJob == null)
            {
                this.PurchaseOrderReceivingLine.PurchaseToJob = false;
            }
            if (this.PurchaseOrderReceivingLine.Rejected == null)
            {
                this.PurchaseOrderReceivingLine.Rejected = false;
            }
            if (this.PurchaseOrderReceivingLine.Taxable == null)
            {
                this.PurchaseOrderReceivingLine.Taxable = false;
            }

            if (this.PurchaseOrderReceivingLine.CertificationsRequired == null)
            {
                this.PurchaseOrderReceivingLine.CertificationsRequired = false;
            }
            base.CorrectOpenData();
        }
        /// <summary>
        /// For existing lines, loads the receive locations for the line's item and the job
        /// assignment grid before the base class continues.
        /// </summary>
        protected override void LoadControlsDataForOpenExist()
        {
            LoadReceiveItemInventoryLocationComboBoxData();
            LoadJobAssignmentsDataGrid();
            base.LoadControlsDataForOpenExist();
        }

        /// <summary>
        /// ItemsSource is cleared first, so a line without an item, a non-inventoriable item or a
        /// null lookup result leaves the location list empty.
        /// </summary>
        private void LoadReceiveItemInventoryLocationComboBoxData()
        {
            IsProcessing = true;

            itemInventoryLocationComboBox.ItemsSource = null;
            Item item = this.PurchaseOrderReceivingLine.Item;
            if (item != null)
            {
                if (item.Inventoriable == true)
                {
                    // Lists every inventory location on record for the item. This feeds the
                    // drop-down for choosing where the goods are received.
                    List<ItemInventoryLocation> itemInventoryLocationList = _itemInventoryLocationManager.FindByItemId(item.Id);
                    if (itemInventoryLocationList != null)
                    {
                        ObservableCollection<ItemInventoryLocation> itemInventoryLocationObservable = new ObservableCollection<ItemInventoryLocation>(itemInventoryLocationList);
                        itemInventoryLocationComboBox.ItemsSource = itemInventoryLocationObservable;
                    }
                }
            }

            SetupReceiveItemInventoryLocationComboBox();

            IsProcessing = false;
        }

        /// <summary>
        /// Builds a six-column drop-down of location, type, quantity, reserved quantity, default
        /// flag and lot number. All columns are read-only, and rows are ordered by full location
        /// text through the items view's sort descriptions.
        /// </summary>
        private void SetupReceiveItemInventoryLocationComboBox()
        {
            itemInventoryLocationComboBox.DisplayMemberPath = "Location.FullLocation";
            itemInventoryLocationComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Location.FullLocation", System.ComponentModel.ListSortDirection.Ascending));

            itemInventoryLocationComboBox.Columns.Clear();

            int index = 0;
            LorraniaDataGridTextColumn col1 = new LorraniaDataGridTextColumn();
            col1.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("LocationMaintenance", "FullLocation"));
            col1.ColumnMode = ColumnMode.ReadOnly;
            col1.Binding = new Binding("Location.FullLocation");
            col1.Width = DataGridLength.Auto;
            itemInventoryLocationComboBox.Columns.Insert(index++, col1);

            LorraniaDataGridTextColumn col2 = new LorraniaDataGridTextColumn();
            col2.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LocationType"));
            col2.ColumnMode = ColumnMode.ReadOnly;
            col2.Binding = new Binding("Location.LocationType.Description");
            col2.Width = DataGridLength.Auto;
            itemInventoryLocationComboBox.Columns.Insert(index++, col2);

            LorraniaDataGridQuantityColumn col3 = new LorraniaDataGridQuantityColumn();
            col3.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
            col3.ColumnMode = ColumnMode.ReadOnly;
            col3.Binding = new Binding("Quantity");
            col3.Width = DataGridLength.Auto;
            itemInventoryLocationComboBox.Columns.Insert(index++, col3);

            LorraniaDataGridQuantityColumn col4 = new LorraniaDataGridQuantityColumn();
            col4.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityReserved"));
            col4.ColumnMode = ColumnMode.ReadOnly;
            col4.Binding = new Binding("QuantityReserved");
            col4.Width = DataGridLength.Auto;
            itemInventoryLocationComboBox.Columns.Insert(index++, col4);

            LorraniaDataGridCheckBoxColumn col5 = new LorraniaDataGridCheckBoxColumn();
            col5.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DefaultLocation"));
            col5.ColumnMode = ColumnMode.ReadOnly;
            col5.Binding = new Binding("DefaultLocation");
            col5.Width = DataGridLength.Auto;
            itemInventoryLocationComboBox.Columns.Insert(index++, col5);

            LorraniaDataGridTextColumn col6 = new LorraniaDataGridTextColumn();
            col6.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LotNumber"));
            col6.ColumnMode = ColumnMode.ReadOnly;
            col6.Binding = new Binding("LotNumber");
            col6.Width = DataGridLength.Auto;
            itemInventoryLocationComboBox.Columns.Insert(index++, col6);
        }
        /// <summary>
        /// Takes the snapshot that SaveData compares against. It relies on _item having been set by
        /// SetBinding, because _originalItem copies that field rather than the line's Item. Null
        /// quantity and price are stored as 0.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            IsProcessing = true;

            if (this.PurchaseOrderReceivingLine != null)
            {
                _originalItem = _item;
                _originalRevision = this.PurchaseOrderReceivingLine.Revision;
                if (this.PurchaseOrderReceivingLine.Quantity != null)
                {
                    _originalQuantity = this.PurchaseOrderReceivingLine.Quantity.Value;
                }
                else
                {
                    _originalQuantity = 0;
                }
                if (this.PurchaseOrderReceivingLine.Price != null)
                {
                    _originalPrice = this.PurchaseOrderReceivingLine.Price.Value;
                }
                else
                {
                    _originalPrice = 0;
                }
            }

            IsProcessing = false;

            base.SetupControlsForOpenExist();
        }

        #endregion

        #endregion

        #region UI

        #region Header

        /// <summary>
        /// Runs before SaveData and returns false, with focus moved to the offending box, to stop
        /// the save. A line tied to a purchase order line is checked against that order's ordered
        /// and received quantities and price. A line with no order line is checked against the
        /// item's on-hand stock and the division's negative inventory setting. Both paths then ask
        /// for confirmation when the price is null.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            // The part number box, not the bound item, decides whether an item has been chosen. An
            // empty box stops the save.
            if (this.searchPartNumberTextBox.Text == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoItemDialogMessage"));
                this.searchPartNumberTextBox.Focus();
                return false;
            }
            // Starting at -1 means a null line quantity fails the "less than zero" check that
            // follows, in either branch.
            decimal newQuantity = -1;
            if (this.PurchaseOrderReceivingLine.PurchaseOrderLineFK != null)
            {
                if (_purchaseOrderLineManager != null)
                {
                    // The ordered line is read fresh, so QuantityReceived reflects what is already
                    // stored for that order line.
                    PurchaseOrderLine purchaseOrderLine = _purchaseOrderLineManager.FindById(((int)this.PurchaseOrderReceivingLine.PurchaseOrderLineFK));
                    decimal quantityReceived = 0;
                    decimal quantityOrdered = 0;
                    decimal price = 0;
                    decimal newPrice = 0;

                    if (this.PurchaseOrderReceivingLine.Quantity != null)
                    {
                        if (purchaseOrderLine.Quantity != null)
                        {
                            quantityOrdered = (decimal)purchaseOrderLine.Quantity;
                        }
                        if (purchaseOrderLine.QuantityReceived != null)
                        {
                            quantityReceived = (decimal)purchaseOrderLine.QuantityReceived;
                        }
                        // Total received after this line. For example, with 100 ordered, 60
                        // already received and 50 on this line, newQuantity is 110. That passes
                        // the negative check but triggers the over-receipt confirmation.
                        newQuantity = quantityReceived + (decimal)this.PurchaseOrderReceivingLine.Quantity;

                        if (purchaseOrderLine.Price != null)
                        {
                            price = (decimal)purchaseOrderLine.Price;
                        }
                        if (this.PurchaseOrderReceivingLine.Price != null)
                        {
                            newPrice = (decimal)this.PurchaseOrderReceivingLine.Price;
                        }
                    }

                    if (newQuantity < 0)
                    {
                        UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "TotalQuantityLessThanZeroValidationDialogMessage"));

                        this.quantityTextBox.Focus();

                        return false;
                    }

                    // Receiving more than was ordered is allowed only if the user confirms.
                    // Declining returns focus to quantity.
                    if (newQuantity > quantityOrdered && !UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "QuantitiesAreNotTheSameAmount")))
                    {
                        this.quantityTextBox.Focus();

                        return false;
                    }

                    // Any difference between this line's price and the order line's price, with
                    // nulls treated as 0, needs confirmation. For example, an order price of 12.50
                    // against a receiving price of 13.00 prompts the user.
                    if (newPrice != price && !UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "PricesAreNotTheSameAmount")))
                    {
                        this.priceTextBox.Focus();

                        return false;
                    }
                }
            }
            else
            {
                // Loads the item's inventory record when the item object does not carry one,
                // because the on-hand quantity below is read from it.
                if (this.PurchaseOrderReceivingLine.Item.ItemInventory == null)
                {
                    IItemInventoryManager itemInventoryManager = ManagerFactory.GetInstance().GetManager<IItemInventoryManager>();
                    if (itemInventoryManager != null)
                    {
                        this.PurchaseOrderReceivingLine.Item.ItemInventory = itemInventoryManager.FindById((int)this.PurchaseOrderReceivingLine.Item.ItemInventoryFK);
                    }
                }
                // Negative stock is refused unless the division explicitly allows it. A missing
                // division, parameter record or null flag all mean not allowed.
                bool negativeInventory = false;
                if (this.UserContext.CurrentDivision != null && this.UserContext.CurrentDivision.DivisionParameter != null)
                {
                    if (this.UserContext.CurrentDivision.DivisionParameter.NegativeInventory != null)
                    {
                        negativeInventory = (bool)this.UserContext.CurrentDivision.DivisionParameter.NegativeInventory;
                    }
                }

                if (this.PurchaseOrderReceivingLine.Quantity != null)
                {
                    // Projected on-hand stock after receipt. For example, 5 on hand and a quantity
                    // of -8 gives -3, which is rejected when negative inventory is not allowed.
                    newQuantity = (((decimal)this.PurchaseOrderReceivingLine.Item.ItemInventory.QuantityOnHand) + (decimal)this.PurchaseOrderReceivingLine.Quantity);
                }

                if (newQuantity < 0 && negativeInventory == false)
                {
                    UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseOrderReceivingLineMaintenance", "NegativeInventoryReceived"));

                    this.quantityTextBox.Focus();

                    return false;
                }
            }

            // A line with no price can still be saved, but only after the user confirms the
            // warning.
            if (this.PurchaseOrderReceivingLine.Price == null)
            {
                if (!UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoPriceDialogMessage")))
                {
                    this.priceTextBox.Focus();
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Does not write to the database. It records changes as activity log entries in the
        /// caller's list and clears the edit flag. An existing line logs item, revision, quantity
        /// and price changes, with the new value first and the original second. A new line logs a
        /// single creation entry.
        /// </summary>
        protected override bool SaveData()
        {
            // Activity log
            if (!this.PurchaseOrderReceivingLine.IsNew)
            {
                // An item change and a revision change are exclusive. When the item differs, only
                // the item change is logged, even if the revision also changed.
                if (_originalItem.Id != this.PurchaseOrderReceivingLine.Item.Id)
                {
                    _activityLogs.Add(LogActivity.CreatedBasicLog("069", this.PurchaseOrderReceivingLine.Item.PartNumber, _originalItem.PartNumber, string.Empty));
                }
                else if (_originalRevision != this.PurchaseOrderReceivingLine.Revision)
                {
                    _activityLogs.Add(LogActivity.CreatedBasicLog("070", this.PurchaseOrderReceivingLine.Revision, _originalRevision, string.Empty));
                }

                // A quantity or price cleared to null is not logged, because each comparison runs
                // only when the current value is present.
                if (this.PurchaseOrderReceivingLine.Quantity != null)
                {
                    if (this.PurchaseOrderReceivingLine.Quantity != _originalQuantity)
                    {
                        _activityLogs.Add(LogActivity.CreatedBasicLog("071", this.PurchaseOrderReceivingLine.Quantity.ToString(), _originalQuantity.ToString(), string.Empty));
                    }
                }
                if (this.PurchaseOrderReceivingLine.Price != null)
                {
                    if (this.PurchaseOrderReceivingLine.Price != _originalPrice)
                    {
                        _activityLogs.Add(LogActivity.CreatedBasicLog("072", this.PurchaseOrderReceivingLine.Price.ToString(), _originalPrice.ToString(), string.Empty));
                    }
                }
            }
            else
            {
                _activityLogs.Add(LogActivity.CreatedBasicLog("056", string.Empty, string.Empty, string.Empty));
            }

            // Clearing IsEdit tells the base class there are no pending edits, which also affects
            // the Reset button and the save-before-delete step for job assignments.
            IsEdit = false; 

            return true;
        }
        #endregion

        #region Item Section

        /// <summary>
        /// Pressing Enter with text looks up an exact part number, across all divisions or only the
        /// current one depending on ItemIncludeAllDivisions. A match is copied onto the line. No
        /// match opens the advanced search with the typed text as its keyword.
        /// </summary>
        private void SearchPartNumberTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (IsProcessing)
                return;

            if (e.Key == Key.Return)
            {
                string searchPartNumber = searchPartNumberTextBox.Text.Trim();
                if (searchPartNumber.Length > 0)
                {
                    Item itemFound = null;
                    if (ItemIncludeAllDivisions)
                    {
                        itemFound = _itemManager.FindByPartNumber(searchPartNumber);
                    }
                    else
                    {
                        itemFound = _itemManager.FindByPartNumberAndDivisionId(searchPartNumber, UserContext.CurrentDivision.Id);
                    }
                    if (itemFound != null)
                    {
                        // IsProcessing stays raised while the item is copied and the panel
                        // refreshed, so value-changed handlers on bound boxes do not recalculate
                        // part-way through. It is lowered before focus moves and the edit status
                        // changes.
                        IsProcessing = true;
                        _item = itemFound;

                        PurchaseOrderParameter.CopyFromItem(this.PurchaseOrderReceivingLine, _item);

                        this.searchPartNumberTextBox.Text = itemFound.PartNumber;

                        LoadItemDetail();

                        IsProcessing = false;
                        this.quantityTextBox.Focus();
                        ChangeEditStatus();
                    }
                    else
                    {
                        SearchItem();
                    }
                }
            }
        }
        #endregion

        #region Item Section

        /// <summary>
        /// Opens the advanced item search using the remembered search settings and the current part
        /// number text. The settings are saved back only when the user picks an item, so a
        /// cancelled search keeps the previous preferences.
        /// </summary>
        private void SearchItem()
        {
            int searchType = ItemSearchType;
            int searchBy = ItemSearchBy;
            int searchAt = ItemSearchAt;
            string searchKeyWord = searchPartNumberTextBox.Text.Trim();
            bool includeArchive = ItemIncludeArchive;
            bool includeAllDivisions = ItemIncludeAllDivisions;
            Item itemSelected = null;
            UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt, ref searchKeyWord, ref includeArchive, ref itemSelected, ref includeAllDivisions, false);
            if (itemSelected != null)
            {
                ItemSearchType = searchType; ItemSearchBy = searchBy; ItemSearchAt = searchAt;
                ItemIncludeArchive = includeArchive; ItemIncludeAllDivisions = includeAllDivisions;

                IsProcessing = true;

                // The picked item is re-read by Id, and that record, not the dialog's instance,
                // becomes _item and is copied onto the line.
                itemSelected = _itemManager.FindById(itemSelected.Id);
                _item = itemSelected;

                PurchaseOrderParameter.CopyFromItem(this.PurchaseOrderReceivingLine, _item);

                this.searchPartNumberTextBox.Text = itemSelected.PartNumber;

                LoadItemDetail();

                IsProcessing = false;
                this.quantityTextBox.Focus();
                ChangeEditStatus();
            }
        }

        private void SearchItemButton_Click(object sender, RoutedEventArgs e)
        {
            SearchItem();
        }

        /// <summary>
        /// Opens quick add with the typed part number. A returned item is used as is, without a
        /// re-read, and focus moves to revision rather than quantity.
        /// </summary>
        private void AddItemButton_Click(object sender, RoutedEventArgs e)
        {
            Item itemSelected = UIManager.UIManager.ShowItemQuickAddDialog(searchPartNumberTextBox.Text);
            if (itemSelected != null)
            {
                IsProcessing = true ;

                _item = itemSelected;

                PurchaseOrderParameter.CopyFromItem(this.PurchaseOrderReceivingLine, _item);

                this.searchPartNumberTextBox.Text = itemSelected.PartNumber;

                LoadItemDetail();

                IsProcessing = false;
                this.revisionTextBox.Focus();
                ChangeEditStatus();
            }
        }

        /// <summary>
        /// Shows purchase history for the line's current item.
        /// </summary>
        private void HistoryButton_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowPurchaseItemHistoryDialog(this.PurchaseOrderReceivingLine.Item);
        }
        #endregion

        #region QuantityPrice Section

        /// <summary>
        /// Any change to a value box that feeds the calculation recalculates the line, unless the
        /// change came from code running under IsProcessing.
        /// </summary>
        private void CalculateTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (IsProcessing)
                return;

            RecalculatePurchaseOrderReceivingLine();
            ChangeEditStatus();
        }

        /// <summary>
        /// Checking or unchecking tax or lot pricing changes the computed amounts, so it triggers
        /// the same recalculation.
        /// </summary>
        private void TaxOrLotCheckBox_Clicked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
                return;

            RecalculatePurchaseOrderReceivingLine();
            ChangeEditStatus();
        }

        /// <summary>
        /// Calls the line's own Calculate with the parent receiving, the division's sales tax
        /// rounding type and the number of extended amount decimals. With no division parameter the
        /// rounding type is null and 2 decimals are used. For example, ExtendedAmountDecimalDigits
        /// = 4 passes 4.
        /// </summary>
        private void RecalculatePurchaseOrderReceivingLine()
        {
            // The flag is raised because Calculate updates bound properties, and the resulting
            // value-changed events would otherwise call this method again.
            IsProcessing = true;

            SalesTaxRoundingType salesTaxRoundingType = null;
            int decimalDigitsValue = 2;
            DivisionParameter divisionParameter = this.UserContext.CurrentDivision.DivisionParameter;
            if (divisionParameter != null)
            {
                salesTaxRoundingType = divisionParameter.SalesTaxRoundingType;
                if (divisionParameter.ExtendedAmountDecimalDigits != null)
                {
                    decimalDigitsValue = divisionParameter.ExtendedAmountDecimalDigits.Value;
                }
            }
            this.PurchaseOrderReceivingLine.Calculate(_purchaseOrderReceiving, salesTaxRoundingType, decimalDigitsValue);

            IsProcessing = false;
        }

        private void SearchPriceButton_Click(object sender, RoutedEventArgs e)
        {
            SearchPrice();
        }

        /// <summary>
        /// Lets the user pick a price break for _item. A confirmed choice sets the price box to the
        /// break price plus the commodity surcharge, then recalculates. A cancelled dialog or no
        /// selected break leaves the price untouched.
        /// </summary>
        private void SearchPrice()
        {
            BreakOut selectedBreakOut = null;
            if (UIManager.UIManager.ShowItemPriceSearchDialog(_item, out selectedBreakOut) == System.Windows.Forms.DialogResult.OK)
            {
                if (selectedBreakOut != null)
                {
                    this.IsProcessing = true;

                    decimal commodityPrice = 0;
                    if (_item.CommodityPrice != null)
                    {
                        commodityPrice = (decimal)_item.CommodityPrice;
                    }
                    decimal commodityPercent = 0;
                    if (_item.CommodityPercentage != null)
                    {
                        commodityPercent = (decimal)_item.CommodityPercentage ;
                    }
                    if (selectedBreakOut.Price != null)
                    {
                        // Break price plus commodity price raised by its percentage. For example,
                        // a break price of 10, commodity price of 2 and 5 percent gives 10 + 2 ×
                        // 1.05 = 12.10. A null commodity price or percentage counts as 0.
                        priceTextBox.Value = (decimal)selectedBreakOut.Price + (commodityPrice * (1 + (commodityPercent / 100)));
                    }
                    else
                    {
                        priceTextBox.Value = null;
                    }

                    // The flag is lowered before recalculating, because
                    // RecalculatePurchaseOrderReceivingLine raises and lowers it itself.
                    this.IsProcessing = false;

                    RecalculatePurchaseOrderReceivingLine();
                    ChangeEditStatus();
                }
            }
        }

        #endregion

        #region Job Assignments

        /// <summary>
        /// Replaces the line's requirement list with a fresh ObservableCollection of the stored
        /// rows, or an empty one when the lookup returns null, and binds the grid to that same
        /// collection. Edits in the grid therefore act directly on the line's list.
        /// </summary>
        private void LoadJobAssignmentsDataGrid()
        {
            IsProcessing = true;

            woAssignmentsDataGrid.ItemsSource = null;

            List<PurchaseOrderReceivingLineRequirement> purchaseOrderReceivingLineRequirmentList = _purchaseOrderReceivingLineRequirementManager.FindByPurchaseOrderReceivingLineID(this.PurchaseOrderReceivingLine.Id);

            this.PurchaseOrderReceivingLine.PurchaseOrderReceivingLineRequirementList = new ObservableCollection<PurchaseOrderReceivingLineRequirement>();
            if (purchaseOrderReceivingLineRequirmentList != null)
            {
                this.PurchaseOrderReceivingLine.PurchaseOrderReceivingLineRequirementList = new ObservableCollection<PurchaseOrderReceivingLineRequirement>(purchaseOrderReceivingLineRequirmentList);
            }
            woAssignmentsDataGrid.ItemsSource = this.PurchaseOrderReceivingLine.PurchaseOrderReceivingLineRequirementList;

            SetupJobAssignmentsDataGrid();

            woAssignmentsDataGrid.UpdateLayout();

            IsProcessing = false;
        }
        /// <summary>
        /// Five columns: work order, part number and revision are fixed, quantity is read-only, and
        /// Received is editable only in Edit mode. ShowButtons is called only in Edit mode. User
        /// preferences are applied after the columns exist.
        /// </summary>
        private void SetupJobAssignmentsDataGrid()
        {
            this.woAssignmentsDataGrid.Columns.Clear();

            int index = 0;

            LorraniaDataGridTextColumn col1 = new LorraniaDataGridTextColumn();
            col1.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNumberShort1"));
            col1.ColumnMode = ColumnMode.ReadOnly;
            col1.Binding = new Binding("WorkOrderNumber");
            col1.Width = DataGridLength.Auto;
            this.woAssignmentsDataGrid.Columns.Insert(index++, col1);

            LorraniaDataGridTextColumn col2 = new LorraniaDataGridTextColumn();
            col2.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            col2.Binding = new Binding("PartNumber");
            col2.IsEnabled = false;
            col2.Width = DataGridLength.Auto;
            this.woAssignmentsDataGrid.Columns.Insert(index++, col2);

            LorraniaDataGridTextColumn col3 = new LorraniaDataGridTextColumn();
            col3.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Revision"));
            col3.Binding = new Binding("Revision");
            col3.IsEnabled = false;
            col3.Width = DataGridLength.Auto;
            this.woAssignmentsDataGrid.Columns.Insert(index++, col3);

            LorraniaDataGridDecimalColumn col4 = new LorraniaDataGridDecimalColumn();
            col4.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
            col4.ColumnMode = ColumnMode.ReadOnly;
            col4.Binding = new Binding("Quantity");
            col4.Width = DataGridLength.Auto;
            this.woAssignmentsDataGrid.Columns.Insert(index++, col4);

            LorraniaDataGridDecimalColumn col5 = new LorraniaDataGridDecimalColumn();
            col5.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Received"));
            col5.ColumnMode = _mode == FileMode.Edit ? ColumnMode.Editable : ColumnMode.ReadOnly;
            col5.Binding = new Binding("Received");
            col5.Width = DataGridLength.Auto;
            this.woAssignmentsDataGrid.Columns.Insert(index++, col5);
            if (_mode == FileMode.Edit)
            {
                this.woAssignmentsDataGrid.ShowButtons(false, false, true);
            }

            this.woAssignmentsDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// With unsaved edits, the line is saved first so the reload after deleting does not
        /// discard them. If that save fails, nothing is deleted.
        /// </summary>
        private void JobAssignmentsDataGrid_Delete(object sender, RoutedEventArgs e)
        {
            if (IsEdit)
            {
                if (!SavePuchaseOrderLine())
                {
                    return;
                }
            }
            DeleteJobAssignments();
        }

        /// <summary>
        /// Saves the line inside a transaction, and Complete is reached only when Save returns
        /// without throwing. On failure the error is shown and false is returned. On success the
        /// line is re-read into WorkingData and its requirement list rebuilt, empty when the lookup
        /// returns null.
        /// </summary>
        private bool SavePuchaseOrderLine()
        {
            try
            {
                using (LorraniaTransaction transaction = new LorraniaTransaction())
                {
                    _purchaseOrderReceivingLineManager.Save(this.PurchaseOrderReceivingLine);
                    transaction.Complete();
                }
            }
            catch (Exception ex)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", new string[] { ex.ToString() }));
                return false;
            }

            this.PurchaseOrderReceivingLine = _purchaseOrderReceivingLineManager.FindById(this.PurchaseOrderReceivingLine.Id);
            List<PurchaseOrderReceivingLineRequirement> purchaseOrderReceivingLineRequirmentList = _purchaseOrderReceivingLineRequirementManager.FindByPurchaseOrderReceivingLineID(this.PurchaseOrderReceivingLine.Id);
            if (purchaseOrderReceivingLineRequirmentList != null)
            {
                this.PurchaseOrderReceivingLine.PurchaseOrderReceivingLineRequirementList = new ObservableCollection<PurchaseOrderReceivingLineRequirement>(purchaseOrderReceivingLineRequirmentList);
            }
            else
            {
                this.PurchaseOrderReceivingLine.PurchaseOrderReceivingLineRequirementList = new ObservableCollection<PurchaseOrderReceivingLineRequirement>();
            }

            return true;
        }

        /// <summary>
        /// Deletes the selected requirement after confirmation, reopens the line through OpenExist
        /// so the grid and figures are reloaded, and then selects the row at the deleted row's
        /// index. No selection means nothing happens.
        /// </summary>
        private void DeleteJobAssignments()
        {
            PurchaseOrderReceivingLineRequirement lineReq =
                woAssignmentsDataGrid.SelectedItem as PurchaseOrderReceivingLineRequirement;

            if (lineReq == null)
                return;

            if (ConfirmDeletePurchaseOrderReceivingLineRequirement())
            {
                int rowIndex = this.woAssignmentsDataGrid.Items.IndexOf(lineReq);
                if (!DeletePurchaseOrderReceivingLineRequirementData(lineReq))
                    return;
                OpenExist(PurchaseOrderReceivingLine);
                woAssignmentsDataGrid.SelectedIndex = rowIndex--;
            }
        }

        /// <summary>
        /// Asks the user to confirm the delete. Only a confirmed dialog lets DeleteJobAssignments
        /// continue.
        /// </summary>
        private bool ConfirmDeletePurchaseOrderReceivingLineRequirement()
        {
            return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteConfirmationDialogMessage"));
        }

        /// <summary>
        /// Returns false only when the delete throws, after showing the error. Otherwise it returns
        /// true so the caller reloads the line.
        /// </summary>
        private bool DeletePurchaseOrderReceivingLineRequirementData(PurchaseOrderReceivingLineRequirement lineReq)
        {
            if (_purchaseOrderReceivingLineManager != null)
            {
                try
                {
                    _purchaseOrderReceivingLineRequirementManager.Delete(lineReq);
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteConfirmationDialogMessage", new string[] { ex.ToString() }));
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Reacts to a Received cell edit on an existing line. New lines are ignored. When Received
        /// exceeds the requirement's quantity the user must confirm; declining re-reads the
        /// requirement from storage and drops the edit. In every case the row's object is swapped
        /// back into the list at the same index, so the collection raises a change and the grid
        /// shows the kept values.
        /// </summary>
        private void ReceivedColumnDataGrid_CellValueChanged(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
                return;

            if (this.PurchaseOrderReceivingLine.IsNew)
            {
                return;
            }

            PurchaseOrderReceivingLineRequirement lineRequirement = woAssignmentsDataGrid.SelectedItem as PurchaseOrderReceivingLineRequirement;
            int rowIndex = this.PurchaseOrderReceivingLine.PurchaseOrderReceivingLineRequirementList.IndexOf(lineRequirement);
            if (lineRequirement == null)
                return;
            
            if (lineRequirement.Received > lineRequirement.Quantity)
            {
                if (!UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseOrderReceivingLineMaintenance", "HigherQuantityDialogMessage")))
                {
                    lineRequirement = _purchaseOrderReceivingLineRequirementManager.FindById(lineRequirement.Id);                    
                }
                else
                {
                    // The line quantity becomes the sum of the requirements' Quantity values, not
                    // their Received values. For example, rows with quantities 4 and 6 give 10.
                    // LINQ's nullable Sum skips null entries.
                    decimal? totalQuantity = PurchaseOrderReceivingLine.PurchaseOrderReceivingLineRequirementList.Sum(p => p.Quantity);
                    this.PurchaseOrderReceivingLine.Quantity = totalQuantity;
                    ChangeEditStatus();
                }
            }
            else
            {
                decimal? totalQuantity = PurchaseOrderReceivingLine.PurchaseOrderReceivingLineRequirementList.Sum(p => p.Quantity);
                this.PurchaseOrderReceivingLine.Quantity = totalQuantity;
                ChangeEditStatus();
            }
            // Marks the row as changed, then removes and reinserts it at its index so the
            // ObservableCollection notifies the grid and any re-read instance takes the old row's
            // place.
            lineRequirement.IsChanged = true;
            PurchaseOrderReceivingLine.PurchaseOrderReceivingLineRequirementList.RemoveAt(rowIndex);
            PurchaseOrderReceivingLine.PurchaseOrderReceivingLineRequirementList.Insert(rowIndex, lineRequirement);
            ChangeEditStatus();
        }
        #endregion

        #region Comments Section

        /// <summary>
        /// Opens the comment editor on the current text. A non-null result replaces the line's
        /// Comment, and a null result leaves it unchanged.
        /// </summary>
        private void CommentTextBoxEditButton_Click(object sender, RoutedEventArgs e)
        {
            string commentEdited = UIManager.UIManager.ShowCommentEditorPopup("704", commentTextBox.Text);
            if (commentEdited != null)
            {
                this.PurchaseOrderReceivingLine.Comment = commentEdited;
            }
        }

        /// <summary>
        /// Same as the comment editor, but for NotifyComment, opened with its own editor code.
        /// </summary>
        private void NotifyCommentTextBoxEditButton_Click(object sender, RoutedEventArgs e)
        {
            string commentEdited = UIManager.UIManager.ShowCommentEditorPopup("705", notifyCommentTextBox.Text);
            if (commentEdited != null)
            {
                this.PurchaseOrderReceivingLine.NotifyComment = commentEdited;
            }
        }

        #endregion

        #endregion

        #endregion
    }
}
