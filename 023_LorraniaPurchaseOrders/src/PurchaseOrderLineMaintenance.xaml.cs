/*
 * A WPF maintenance dialog that edits one line of a given purchase order. The base dialog class
 * calls the overrides here. They load the combo boxes from cached lists, either create a new line
 * or re-read an existing one, bind the controls to it, and enable controls according to the mode,
 * the line status, blanket-order rules and the change-price permission. Choosing an item, by Enter
 * on a part number, by advanced search or by quick add, copies the item's data onto the line,
 * prices it from a supplier-specific vendor record or from the item, and refreshes the stock
 * figures. Edits to quantity, amounts or the tax and lot check boxes trigger a recalculation. The
 * IsProcessing flag is raised around every programmatic change so that handlers ignore it. Saving
 * validates the line and appends activity-log entries to the caller's list, while the work-order
 * requirement grid saves the line straight to storage before it adds or deletes assignments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Controls;
using Lorrania.Client.Log;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Persistence;
using Lorrania.PurchaseOrders.Util;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.PurchaseOrders.Service;
using Lorrania.Services.WorkOrders.Service;
using System.Collections.ObjectModel;

namespace Lorrania.PurchaseOrders
{
    /// <summary>
    /// Interaction logic for PurchaseOrderLineMaintenance.xaml
    /// </summary>
    public partial class PurchaseOrderLineMaintenance : LorraniaMaintenanceDialogUserControl
    {
        #region Members

        // Service Manager

        /// <summary>
        /// Item Service Manager
        /// </summary>
        private IItemManager _itemManager;

        /// <summary>
        /// ItemVendor Service Manager
        /// </summary>
        private IItemVendorManager _itemVendorManager;

        /// <summary>
        /// Purchase Order Line Service Manager
        /// </summary>
        private IPurchaseOrderLineManager _purchaseOrderLineManager;

        /// <summary>
        /// Purchase Order Line Requirement Service Manager
        /// </summary>
        private IPurchaseOrderLineRequirementManager _purchaseOrderLineRequirementManager;

        /// <summary>
        /// Purchase Order Service Manager
        /// </summary>
        private IPurchaseOrderManager _purchaseOrderManager;

        /// <summary>
        /// Item Inventory Location Service Manager
        /// </summary>
        private IItemInventoryLocationManager _itemInventoryLocationManager;

        // Working Memory

        /// <summary>
        /// Original Purchase Order Object
        /// </summary>
        private PurchaseOrder _purchaseOrder;

        /// <summary>
        /// Item Object
        /// </summary>
        private Item _item;

        /// <summary>
        /// Item Vendor Object
        /// </summary>
        private ItemVendor _itemVendor;

        /// <summary>
        /// FileMode Object
        /// </summary>
        private FileMode _mode;

        /// <summary>
        /// Current User Purchase Order Permission
        /// </summary>
        private PurchaseOrderPermissions _purchaseOrderPermissions;

        #endregion

        /// <summary>
        /// Gets or sets Original Data
        /// </summary>
        private PurchaseOrderLine PurchaseOrderLine
        {
            // WorkingData belongs to the base class and is typed loosely. The cast returns null if
            // it holds anything other than a PurchaseOrderLine, and most members below dereference
            // the result without a check, so a line must be in place before they run.
            get { return this.WorkingData as PurchaseOrderLine; }
            // Assigning this replaces the base class's working entity. SavePuchaseOrderLine uses
            // it to swap in the copy re-read from storage after a save.
            set { this.WorkingData = value; }
        }
        #region Orignla Data

        /// <summary>
        /// Original Item
        /// </summary>
        private Item _originalItem;

        /// <summary>
        /// Original Revision
        /// </summary>
        private string _originalRevision = string.Empty;

        /// <summary>
        /// Original Quantity
        /// </summary>
        private decimal _originalQuantity;

        /// <summary>
        /// Original Price
        /// </summary>
        private decimal _originalPrice;

        /// <summary>
        /// Original Purchase Order Line Status
        /// </summary>
        private PurchaseOrderLineStatus _originalPurchaseOrderLineStatus;
        #endregion

        /// <summary>
        /// Gets or sets Activity Logs
        /// </summary>
        private List<ActivityLog> _activityLogs;

        /// <summary>
        /// Gets or sets Default Supplier on Add Item
        /// </summary>
        private Party _defaultSupplierOnAdd;

        #region Instancing the Class

        /// <summary>
        /// Initializes a new instance of the <see cref="PurchaseOrderLineMaintenance" /> class
        /// </summary>
        /// <param name="purchaseOrderLine">The displaying data as business entity</param>
        /// <param name="purchaseOrder">The purchase order object</param>
        /// <param name="mode">The data grid displaying mode</param>
        /// <param name="permissions">Current user purchase order permissions</param>
        /// <param name="logs">Activity logs</param>
        /// <param name="defaultSupplierOnAdd">Default party data for add item</param>
        public PurchaseOrderLineMaintenance(PurchaseOrderLine purchaseOrderLine, PurchaseOrder purchaseOrder, FileMode mode, PurchaseOrderPermissions permissions, ref List<ActivityLog> logs, Party defaultSupplierOnAdd)
        {
            // The caller's line is handed to the base class as EditData, while the rest of this
            // class reads the line it edits through WorkingData via the PurchaseOrderLine
            // property.
            this.EditData = purchaseOrderLine;
            _purchaseOrder = purchaseOrder;
            _mode = mode;
            _purchaseOrderPermissions = permissions;
            // Only the list reference is kept, even though the parameter is passed by ref. Entries
            // that SaveData adds therefore land in the caller's list because it is the same
            // object. If the caller later reassigns its variable, this dialog does not see the new
            // list.
            _activityLogs = logs;
            _defaultSupplierOnAdd = defaultSupplierOnAdd;

            // The XAML controls are created only after every constructor argument has been stored.
            // Any handler raised while the controls are built therefore already sees the order,
            // mode, permissions and default supplier.
            InitializeComponent();
        }
        #endregion

        #region Load Control Data, Populate Data, Setup Controls

        /// <summary>
        /// Initialize Data before construct window
        /// </summary>
        public override void Initialize()
        {
            // Each manager is resolved once here from the shared factory and kept for the dialog's
            // lifetime. Several methods test a manager for null before use, and skip the lookup or
            // return a null result when it is missing.
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _itemVendorManager = ManagerFactory.GetInstance().GetManager<IItemVendorManager>();
            _purchaseOrderLineManager = ManagerFactory.GetInstance().GetManager<IPurchaseOrderLineManager>();
            _purchaseOrderLineRequirementManager = ManagerFactory.GetInstance().GetManager<IPurchaseOrderLineRequirementManager>();
            _purchaseOrderManager = ManagerFactory.GetInstance().GetManager<IPurchaseOrderManager>();
            _itemInventoryLocationManager = ManagerFactory.GetInstance().GetManager<IItemInventoryLocationManager>();

            // ItemIncludeAllDivisions sets the scope of the part-number lookup and the starting
            // scope of the advanced search. It becomes true only when the division parameter
            // exists and its flag is exactly true, so a null flag or a missing parameter both give
            // false. SetBinding derives it again the same way.
            if (this.UserContext.CurrentDivision.DivisionParameter != null)
            {
                if (this.UserContext.CurrentDivision.DivisionParameter.ShowAllItemsAcrossDivisions == true)
                {
                    this.ItemIncludeAllDivisions = true;
                }
                else
                {
                    this.ItemIncludeAllDivisions = false;
                }
            }
            else
            {
                this.ItemIncludeAllDivisions = false;
            }

            // The base initialisation runs last, so anything it triggers can rely on the managers
            // and the division-scope flag already being set.
            base.Initialize();
        }

        /// <summary>
        /// Load Control Data in window
        /// </summary>
        protected override void LoadControlsData()
        {
            // Each loader raises IsProcessing while it fills its combo box. Selection changes
            // caused by loading therefore do not reach
            // PurchaseOrderLineStatusComboBox_SelectionChanged or mark the dialog as changed.
            this.LoadPurchaseOrderLineStatusComboBoxData();
            this.LoadGeneralLedgerComboBoxData();
            this.LoadUnitOfMessureComboBoxData();

            // The base class's own control loading runs after the three combo boxes have their
            // items, display paths and sort order.
            base.LoadControlsData();
        }

        #region PurchaseOrderLineStatus

        /// <summary>
        /// Load PurchaseOrderLineStatus in window
        /// </summary>
        private void LoadPurchaseOrderLineStatusComboBoxData()
        {
            // Replacing the combo box's item source can raise SelectionChanged, and the flag makes
            // that handler return early during the load.
            this.IsProcessing = true;
            // The status with code "001" is left out of the choices. LINQ builds a new list, so
            // the shared cached status list itself is not changed.
            List<PurchaseOrderLineStatus> purchaseOrderLineStatues = CachedData.PurchaseOrderLineStatusList.Where(purchaseOrderLineStatus1 => purchaseOrderLineStatus1.Code != "001").ToList();
            ObservableCollection<PurchaseOrderLineStatus> updatedPurchaseOrderLineStatues = new ObservableCollection<PurchaseOrderLineStatus>(purchaseOrderLineStatues);
            GenericUtil<PurchaseOrderLineStatus>.LoadComboBoxCachedData(updatedPurchaseOrderLineStatues, purchaseOrderLineStatusComboBox);
            this.purchaseOrderLineStatusComboBox.DisplayMemberPath = "Description";
            // Sorting on the displayed Description makes the drop-down order independent of the
            // order in the cache.
            this.purchaseOrderLineStatusComboBox.Sort("Description", System.ComponentModel.ListSortDirection.Ascending);
            this.IsProcessing = false;
        }

        /// <summary>
        /// Process add/update PurchaseOrderLineNote
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">SelectionChanged EventArgs</param>
        private void PurchaseOrderLineStatusComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // While code is filling controls, selection changes are ignored, so only a user's
            // choice can switch the mode or call ChangeEditStatus.
            if (this.IsProcessing)
            {
                return;
            }

            PurchaseOrderLineStatus purchaseOrderLineStatus = this.purchaseOrderLineStatusComboBox.SelectedItem as PurchaseOrderLineStatus;
            if (purchaseOrderLineStatus == null)
            {
                return;
            }

            // Picking any status other than "005" sets the mode to Partial and re-runs
            // SetControlsStatus. For an existing line, that re-enables the status combo and the OK
            // button, and it enables or locks the line fields according to the status the line
            // then holds. Picking "005" leaves the mode and the enabled state of the controls
            // untouched here.
            if (purchaseOrderLineStatus.Code != "005")
            {
                _mode = FileMode.Partial;
                this.SetControlsStatus();
            }
            // This is reached for every non-null user selection, including "005".
            ChangeEditStatus();
        }
        #endregion

        #region GeneralLedgerAccount

        /// <summary>
        /// Load GeneralLedgerAccount in window
        /// </summary>
        private void LoadGeneralLedgerComboBoxData()
        {
            this.IsProcessing = true;

            // General ledger accounts come straight from the cached list, and the display path,
            // columns and sort are applied after the items are in place.
            GenericUtil<GeneralLedgerAccount>.LoadComboBoxCachedData(CachedData.GeneralLedgerAccountList, this.poLineMainGLAComboBox);
            this.SetupGeneralLedgerComboBox();

            this.IsProcessing = false;
        }

        /// <summary>
        /// Setup GeneralLedgerAccount ComboBox
        /// </summary>
        private void SetupGeneralLedgerComboBox()
        {
            // DisplayMemberPath is the text shown in the closed combo box, while the columns built
            // below make up the drop-down grid.
            this.poLineMainGLAComboBox.DisplayMemberPath = "AccountNumberAndDescription";
            // The columns are cleared first, so a repeated load rebuilds the grid instead of
            // appending duplicate columns.
            this.poLineMainGLAComboBox.Columns.Clear();

            // colCount is the insert position and is incremented after each insert. The columns
            // therefore appear in the order they are added: account number, then description.
            int colCount = 0;

            this.poLineMainGLAComboBox.Columns.Insert(colCount, new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AccountNumber")),
                ColumnMode = ColumnMode.None,
                Binding = new Binding("AccountNumber"),
                Width = DataGridLength.Auto
            });
            colCount++;

            this.poLineMainGLAComboBox.Columns.Insert(colCount, new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description")),
                ColumnMode = ColumnMode.None,
                Binding = new Binding("Description"),
                Width = DataGridLength.Auto
            });
            colCount++;

            // The drop-down rows are ordered by account number, even though the closed box shows
            // the combined number-and-description text.
            this.poLineMainGLAComboBox.Sort("AccountNumber", System.ComponentModel.ListSortDirection.Ascending);

        }
        #endregion

        #region UnitOfMeasureSet

        /// <summary>
        /// Load UnitOfMeasureSet in window
        /// </summary>
        private void LoadUnitOfMessureComboBoxData()
        {
            // As with the other loaders, the flag hides the selection noise caused by setting the
            // units-of-measure items.
            this.IsProcessing = true;

            GenericUtil<UnitOfMeasureSet>.LoadComboBoxCachedData(CachedData.UnitOfMeasureSetList, this.unitOfMessureComboBox);
            this.unitOfMessureComboBox.DisplayMemberPath = "Name";
            // Units of measure are listed and shown by Name, in ascending order.
            this.unitOfMessureComboBox.Sort("Name", System.ComponentModel.ListSortDirection.Ascending);

            this.IsProcessing = false;
        }
        #endregion

        /// <summary>
        /// Create the data
        /// </summary>
        protected override void CreateData()
        {
            // Create a taxable PO Line
            bool taxable = false;
            // Both flags start false and change only when the division parameter explicitly holds
            // true, so a null setting counts as off.
            bool promiseDateIsBlank = false;

            // Taxable is an OR of three sources: the division's PartyTaxable, the order supplier's
            // Taxable and the current _item's Taxable. Any one of them being true makes the new
            // line taxable, and none of them can switch it back off. For example, division false,
            // supplier true and no item still gives a taxable line.
            if (this.UserContext.CurrentDivision != null)
            {
                DivisionParameter dp = this.UserContext.CurrentDivision.DivisionParameter;
                if (dp != null)
                {
                    if (dp.PartyTaxable == true)
                    {
                        taxable = true;
                    }
                    if (dp.PurchaseOrderPromiseDateIsBlank == true)
                    {
                        promiseDateIsBlank = true;
                    }
                }
            }

            // _purchaseOrder is dereferenced here without a check, so creating a line requires
            // that an order was passed to the constructor.
            Party supplier = _purchaseOrder.Supplier;
            if (supplier != null)
            {
                if (supplier.Taxable == true)
                {
                    taxable = true;
                }
            }

            // This method does not set _item. It is only consulted if it already holds an item
            // from earlier work in this dialog.
            if (_item != null)
            {
                if (_item.Taxable == true)
                {
                    taxable = true;
                }
            }

            // Get PurchaseOrderLine's line reference number
            int lineReferenceNumber = _purchaseOrder.PurchaseOrderLineList.Count + 1;
            this.PurchaseOrderLine = PurchaseOrderParameter.CreatePurchaseOrderLine(lineReferenceNumber, promiseDateIsBlank, taxable);

            // Copy Last Fax Record Quantiy And Price
            PurchaseOrderLine lastPurchaseOrderLine = _purchaseOrder.PurchaseOrderLineList.Where(purchaseOrderLine1 => purchaseOrderLine1.BlanketPurchaseOrder == true).FirstOrDefault();

            // The copy source is the first line in list order that is flagged
            // BlanketPurchaseOrder. When one exists, its non-key values overwrite what
            // CreatePurchaseOrderLine produced. The quantity is then reset to 0, the reference
            // number is restored, and the blanket flag is cleared, so that only the original line
            // carries the flag that ValidateSaveData counts.
            if (lastPurchaseOrderLine != null)
            {
                this.PurchaseOrderLine.CopyWithOutPKFrom(lastPurchaseOrderLine);
                this.PurchaseOrderLine.Quantity = 0;
                this.PurchaseOrderLine.LineReferenceNumber = lineReferenceNumber;
                this.PurchaseOrderLine.BlanketPurchaseOrder = false;
            }
            else
            {
                // With no blanket line yet on the order, the new line inherits the order's blanket
                // flag and so becomes that order's single blanket line.
                if (_purchaseOrder.BlanketPurchaseOrder == true)
                {
                    this.PurchaseOrderLine.BlanketPurchaseOrder = true;
                }                
            }
        }

        /// <summary>
        /// Set control binding for window
        /// </summary>
        protected override void SetBinding()
        {
            // These binding paths are relative, so WPF resolves them against each control's
            // DataContext.
            this.purchaseOrderLineStatusComboBox.SetBinding(Selector.SelectedItemProperty, "PurchaseOrderLineStatus");
            this.lineRefereneceTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "LineReferenceNumber");
            this.poLineMainGLAComboBox.SetBinding(Selector.SelectedItemProperty, "GeneralLedgerAccount");
            this.createDateTextBox.SetBinding(LorraniaDateTextBox.ValueProperty, "CreateDate");
            this.closedDateTextBox.SetBinding(LorraniaDateTextBox.ValueProperty, "ClosedDate");
            this.requiredDateDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "RequiredDate");
            this.promiseDateDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "PromiseDate");
            this.restrictionOfHazardousSubstancesCompliantCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "RestrictionOfHazardousSubstancesCompliant");
            this.receivingHoldCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "ReceivingHold");
            this.rejectedCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "Rejected");
            this.lotPriceCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "LotPrice");
            this.taxableCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "Taxable");
            this.purchaseToJobCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "PurchaseToJob");
            this.certificaiontsRequiredCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "CertificationsRequired");

            // Make copy of Item to Working Memory
            _item = null;
            // The item is fetched through the item manager by the line's Item Id, so _item is
            // whatever FindById returns rather than the line's own Item reference. With no manager
            // or no item on the line, _item stays null.
            if (_itemManager != null && PurchaseOrderLine.Item != null)
            {
                _item = _itemManager.FindById(PurchaseOrderLine.Item.Id);
            }
            // The part-number box is not bound. It is filled by hand here and in the
            // item-selection handlers, and ValidateSaveData checks its text.
            this.searchPartNumberTextBox.Text = (_item != null) ? _item.PartNumber : string.Empty;

            // Find ItemVendor
            _itemVendor = null;
            // The vendor record is looked up by item, order supplier and today's date. It stays
            // null when the manager, the supplier or the item is missing, and pricing then falls
            // back to the item's own GetPrice.
            if (_itemVendorManager != null && _purchaseOrder.Supplier != null && _item != null)
            {
                _itemVendor = _itemVendorManager.FindFirstByItemIdAndPartyIdAndGoodUntil(_item.Id, _purchaseOrder.Supplier.Id, DateTime.Today);
            }

            this.descriptionTextBox.SetBinding(TextBox.TextProperty, "Description");
            this.revisionTextBox.SetBinding(TextBox.TextProperty, "Revision");
            this.vendorPartNumberTextBox.SetBinding(TextBox.TextProperty, "VendorPartNumber");
            this.vendorUnitTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "VendorUnit");
            this.serialNumberTextBox.SetBinding(TextBox.TextProperty, "SerialNumber");
            this.stockWidthTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "StockWidth");
            this.stockLengthTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "StockLength");
            this.weightTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "WeightPerPiece");
            this.totalWeightTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ExtendedWeight");
            this.unitOfMessureComboBox.SetBinding(Selector.SelectedItemProperty, "UnitOfMeasureSet");
            this.quantityReceivedTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "QuantityReceived");
            this.quantityTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Quantity");
            // ShowByHomeCurrency decides which of two parallel property sets the money boxes edit.
            // The home-currency properties are used when it is true, and the ForeignCurrency
            // properties when it is false or null. Only one set is bound, so typing in these boxes
            // writes only to that set.
            if (_purchaseOrder.ShowByHomeCurrency == true)
            {
                this.priceTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Price");
                this.minimumTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Minimum");
                this.extendedAmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ExtendedAmount");
                this.miscellaneousAmount1TextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "MiscellaneousAmount1");
                this.miscellaneousAmount2TextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "MiscellaneousAmount2");
                this.miscellaneousAmount3TextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "MiscellaneousAmount3");
                this.totalMiscellaneousAmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "TotalMiscellaneousAmount");
                this.salesTax1AmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SalesTax1Amount");
                this.salesTax2AmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SalesTax2Amount");
                this.salesTax3AmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SalesTax3Amount");
                this.salesTax4AmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SalesTax4Amount");
            }
            else
            {
                this.priceTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ForeignCurrencyPrice");
                this.minimumTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ForeignCurrencyMinimum");
                this.extendedAmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ForeignCurrencyExtendedAmount");
                this.miscellaneousAmount1TextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ForeignCurrencyMiscellaneousAmount1");
                this.miscellaneousAmount2TextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ForeignCurrencyMiscellaneousAmount2");
                this.miscellaneousAmount3TextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ForeignCurrencyMiscellaneousAmount3");
                this.totalMiscellaneousAmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ForeignCurrencyTotalMiscellaneousAmount");
                this.salesTax1AmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ForeignCurrencySalesTax1Amount");
                this.salesTax2AmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ForeignCurrencySalesTax2Amount");
                this.salesTax3AmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ForeignCurrencySalesTax3Amount");
                this.salesTax4AmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ForeignCurrencySalesTax4Amount");
            }
            // The two comment fields are bound here and can also be replaced through the editor
            // pop-ups at the end of this class.
            this.commentTextBox.SetBinding(TextBox.TextProperty, "Comment");
            this.popupNotifyCommentCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "PopUpNotifyComment");
            this.notifyCommentTextBox.SetBinding(TextBox.TextProperty, "NotifyComment");

            // This repeats the division-scope derivation from Initialize, so the flag is reset
            // whenever bindings are set, undoing any scope change made in an earlier advanced
            // search.
            if (this.UserContext.CurrentDivision.DivisionParameter != null)
            {
                if (this.UserContext.CurrentDivision.DivisionParameter.ShowAllItemsAcrossDivisions == true)
                {
                    this.ItemIncludeAllDivisions = true;
                }
                else
                {
                    this.ItemIncludeAllDivisions = false;
                }
            }
            else
            {
                this.ItemIncludeAllDivisions = false;
            }

            // Load Item data
            this.LoadItemDetail();
        }

        /// <summary>
        /// Load Item Detail
        /// </summary>
        private void LoadItemDetail()
        {
            // There are three outcomes. With no item, the information boxes are blanked. An
            // inventoriable item fills the stock and cost figures. Any other item hides the
            // information group.
            if (_item != null)
            {
                if (_item.Inventoriable == true)
                {
                    // A missing nullable value is shown as 0. The minimum box is fed from the
                    // item's MinimumQuantityOrder.
                    this.maximumQuantityOnHandTextBox.Value = _item.MaximumQuantityOnHand.HasValue ? _item.MaximumQuantityOnHand.Value : 0;
                    this.minimumQuantityOnHandTextBox.Value = _item.MinimumQuantityOrder.HasValue ? _item.MinimumQuantityOrder.Value : 0;
                    this.reorderPointTextBox.Value = _item.ReorderPoint.HasValue ? _item.ReorderPoint.Value : 0;

                    // Find Default Location
                    if (_itemInventoryLocationManager != null)
                    {
                        // The location shown is the full location of the item's default inventory
                        // location, or empty when FindDefaultByItemId returns null.
                        ItemInventoryLocation defaultLocation = _itemInventoryLocationManager.FindDefaultByItemId(_item.Id);
                        this.locationTextBox.Text = defaultLocation != null ? defaultLocation.Location.FullLocation : string.Empty;
                    }

                    // Setup InventoryData data
                    ItemInventory data = _item.ItemInventory;
                    // When the item has no ItemInventory record, all nine figures are set to 0.
                    // Such an item therefore shows zeros, while the no-item case below shows blank
                    // boxes.
                    if (data != null)
                    {
                        this.averageCostTextBox.Value = data.AverageCost.HasValue ? data.AverageCost.Value : 0;
                        this.lastCostTextBox.Value = data.LastCost.HasValue ? data.LastCost.Value : 0;
                        this.quantityDemandTextBox.Value = data.QuantityDemand.HasValue ? data.QuantityDemand.Value : 0;
                        this.quantityOnHandTextBox.Value = data.QuantityOnHand.HasValue ? data.QuantityOnHand.Value : 0;
                        this.quantityOrderedTextBox.Value = data.QuantityOrdered.HasValue ? data.QuantityOrdered.Value : 0;
                        this.quantityPullTextBox.Value = data.QuantityPull.HasValue ? data.QuantityPull.Value : 0;
                        this.quantityWorkInProcessTextBox.Value = data.QuantityWorkInProcess.HasValue ? data.QuantityWorkInProcess.Value : 0;
                        this.reservedTextBox.Value = data.QuantityReserved.HasValue ? data.QuantityReserved.Value : 0;
                        this.standardCostTextBox.Value = data.StandardCost.HasValue ? data.StandardCost.Value : 0;
                    }
                    else
                    {
                        this.averageCostTextBox.Value = 0;
                        this.lastCostTextBox.Value = 0;
                        this.quantityOnHandTextBox.Value = 0;
                        this.quantityDemandTextBox.Value = 0;
                        this.quantityOrderedTextBox.Value = 0;
                        this.quantityWorkInProcessTextBox.Value = 0;
                        this.quantityPullTextBox.Value = 0;
                        this.reservedTextBox.Value = 0;
                        this.standardCostTextBox.Value = 0;
                    }
                }
                else
                {
                    // Inside this branch Inventoriable is not true, so this expression yields
                    // Hidden, and Hidden keeps the group's layout space reserved.
                    this.itemInformationGroupBox.Visibility = _item.Inventoriable == true ? Visibility.Visible : Visibility.Hidden;
                }
            }
            else
            {
                // With no item, the boxes are set to an empty string rather than 0 so that they
                // appear blank. Some are cleared through Value and others through Text.
                this.maximumQuantityOnHandTextBox.Value = string.Empty;
                this.minimumQuantityOnHandTextBox.Value = string.Empty;
                this.reorderPointTextBox.Value = string.Empty;
                this.reservedTextBox.Value = string.Empty;
                this.locationTextBox.Text = string.Empty;
                this.averageCostTextBox.Text = string.Empty;
                this.lastCostTextBox.Text = string.Empty;
                this.quantityOnHandTextBox.Value = string.Empty;
                this.quantityDemandTextBox.Value = string.Empty;
                this.quantityOrderedTextBox.Value = string.Empty;
                this.quantityWorkInProcessTextBox.Value = string.Empty;
                this.quantityPullTextBox.Value = string.Empty;
                this.standardCostTextBox.Text = string.Empty;
            }
        }

        /// <summary>
        /// Set window controls status
        /// </summary>
        protected override void SetControlsStatus()
        {
            // A new line enables all editable fields, and only item choice and price depend on the
            // blanket rules and the permission. For an existing line, the mode and the status
            // decide. The create-date box is not touched in either path.
            if (this.PurchaseOrderLine.IsNew)
            {
                this.purchaseOrderLineStatusComboBox.IsEnabled = true;
                this.lineRefereneceTextBox.IsEnabled = true;
                this.poLineMainGLAComboBox.IsEnabled = true;
                this.closedDateTextBox.IsEnabled = true;
                this.requiredDateDatePicker.IsEnabled = true;
                this.promiseDateDatePicker.IsEnabled = true;
                this.restrictionOfHazardousSubstancesCompliantCheckBox.IsEnabled = true;
                this.receivingHoldCheckBox.IsEnabled = true;
                this.rejectedCheckBox.IsEnabled = true;
                this.lotPriceCheckBox.IsEnabled = true;
                this.taxableCheckBox.IsEnabled = true;
                this.purchaseToJobCheckBox.IsEnabled = true;
                this.certificaiontsRequiredCheckBox.IsEnabled = true;
                this.revisionTextBox.IsEnabled = true;
                this.vendorUnitTextBox.IsEnabled = true;
                this.weightTextBox.IsEnabled = true;
                this.totalWeightTextBox.IsEnabled = true;
                this.unitOfMessureComboBox.IsEnabled = true;
                this.quantityTextBox.IsEnabled = true;
                this.minimumTextBox.IsEnabled = true;
                this.miscellaneousAmount1TextBox.IsEnabled = true;
                this.miscellaneousAmount2TextBox.IsEnabled = true;
                this.miscellaneousAmount3TextBox.IsEnabled = true;
                this.commentTextBox.IsEnabled = true;
                this.popupNotifyCommentCheckBox.IsEnabled = true;
                this.notifyCommentTextBox.IsEnabled = true;
                this.okButton.IsEnabled = true;

                // If PurchaseOrder is Blanket has no line yet, allow user to edit Item
                bool isEnable = false;
                // For a new line, an item may be chosen on a non-blanket order, or on a blanket
                // order that has no lines yet. For example, a blanket order that already has one
                // line gives false, which disables item search, quick add and price, and makes the
                // part number read-only. An order whose blanket flag is null matches neither
                // clause, so it is locked too.
                if ((_purchaseOrder.PurchaseOrderLineList.Count == 0 && _purchaseOrder.BlanketPurchaseOrder == true) || _purchaseOrder.BlanketPurchaseOrder == false)
                {
                    isEnable = true;
                }
                this.searchItemButton.IsEnabled = isEnable;
                this.addItemButton.IsEnabled = isEnable;
                if (isEnable)
                {
                    // Price editing also requires the change-price privilege. When item choice is
                    // locked, the price is locked whatever the privilege.
                    if (_purchaseOrderPermissions.PurchaseOrderChangePrice.AccessPrivilege == true)
                    {
                        this.priceTextBox.IsEnabled = true;
                        this.searchPriceButton.IsEnabled = true;
                    }
                    else
                    {
                        this.priceTextBox.IsEnabled = false;
                        this.searchPriceButton.IsEnabled = false;
                    }
                }
                else
                {
                    this.priceTextBox.IsEnabled = false;
                    this.searchPriceButton.IsEnabled = false;
                }

                // The part-number box is made read-only rather than disabled, so its text stays
                // readable while the lookup cannot be changed.
                this.searchPartNumberTextBox.IsReadOnly = !isEnable;
            }
            else
            {
                // For an existing line, only View mode disables the status combo and OK. Any other
                // mode, including Partial set by the status handler, enables them.
                if (_mode == FileMode.View)
                {
                    this.purchaseOrderLineStatusComboBox.IsEnabled = false;
                    this.okButton.IsEnabled = false;
                }
                else
                {
                    this.purchaseOrderLineStatusComboBox.IsEnabled = true;
                    this.okButton.IsEnabled = true;
                }

                // View mode or status "005" locks all line fields. Outside View mode the status
                // combo stays enabled, and through it the selection handler can later unlock the
                // fields.
                if ((_mode == FileMode.View || PurchaseOrderLine.PurchaseOrderLineStatus.Code == "005"))
                {
                    this.lineRefereneceTextBox.IsEnabled = false;
                    this.poLineMainGLAComboBox.IsEnabled = false;
                    this.closedDateTextBox.IsEnabled = false;
                    this.requiredDateDatePicker.IsEnabled = false;
                    this.promiseDateDatePicker.IsEnabled = false;
                    this.restrictionOfHazardousSubstancesCompliantCheckBox.IsEnabled = false;
                    this.receivingHoldCheckBox.IsEnabled = false;
                    this.rejectedCheckBox.IsEnabled = false;
                    this.lotPriceCheckBox.IsEnabled = false;
                    this.taxableCheckBox.IsEnabled = false;
                    this.purchaseToJobCheckBox.IsEnabled = false;
                    this.certificaiontsRequiredCheckBox.IsEnabled = false;
                    this.searchPartNumberTextBox.IsEnabled = false;
                    this.searchItemButton.IsEnabled = false;
                    this.addItemButton.IsEnabled = false;
                    this.revisionTextBox.IsEnabled = false;
                    this.vendorUnitTextBox.IsEnabled = false;
                    this.weightTextBox.IsEnabled = false;
                    this.totalWeightTextBox.IsEnabled = false;
                    this.unitOfMessureComboBox.IsEnabled = false;
                    this.quantityTextBox.IsEnabled = false;
                    this.priceTextBox.IsEnabled = false;
                    this.searchPriceButton.IsEnabled = false;
                    this.minimumTextBox.IsEnabled = false;
                    this.miscellaneousAmount1TextBox.IsEnabled = false;
                    this.miscellaneousAmount2TextBox.IsEnabled = false;
                    this.miscellaneousAmount3TextBox.IsEnabled = false;
                    this.commentTextBox.IsEnabled = false;
                    this.popupNotifyCommentCheckBox.IsEnabled = false;
                    this.notifyCommentTextBox.IsEnabled = false;
                }
                else
                {
                    this.lineRefereneceTextBox.IsEnabled = true;
                    this.poLineMainGLAComboBox.IsEnabled = true;
                    this.closedDateTextBox.IsEnabled = true;
                    this.requiredDateDatePicker.IsEnabled = true;
                    this.promiseDateDatePicker.IsEnabled = true;
                    this.restrictionOfHazardousSubstancesCompliantCheckBox.IsEnabled = true;
                    this.receivingHoldCheckBox.IsEnabled = true;
                    this.rejectedCheckBox.IsEnabled = true;
                    this.lotPriceCheckBox.IsEnabled = true;
                    this.taxableCheckBox.IsEnabled = true;
                    this.purchaseToJobCheckBox.IsEnabled = true;
                    this.certificaiontsRequiredCheckBox.IsEnabled = true;
                    this.revisionTextBox.IsEnabled = true;
                    this.vendorUnitTextBox.IsEnabled = true;
                    this.weightTextBox.IsEnabled = true;
                    this.totalWeightTextBox.IsEnabled = true;
                    this.unitOfMessureComboBox.IsEnabled = true;
                    this.quantityTextBox.IsEnabled = true;
                    this.priceTextBox.IsEnabled = true;
                    this.minimumTextBox.IsEnabled = true;
                    this.miscellaneousAmount1TextBox.IsEnabled = true;
                    this.miscellaneousAmount2TextBox.IsEnabled = true;
                    this.miscellaneousAmount3TextBox.IsEnabled = true;
                    this.commentTextBox.IsEnabled = true;
                    this.popupNotifyCommentCheckBox.IsEnabled = true;
                    this.notifyCommentTextBox.IsEnabled = true;

                    // If nothing was received yet and PurchaseOrder is not Blanket or has only this line, allow user to edit Item
                    bool isEnable = false;
                    // For an existing line, the item can change only while QuantityReceived is 0
                    // and either the order is not blanket or it is blanket with exactly one line.
                    // For example, a blanket order with two lines, or any line with 3 already
                    // received, keeps the item and price locked.
                    if (PurchaseOrderLine.QuantityReceived == 0
                        && ((_purchaseOrder.PurchaseOrderLineList.Count == 1 && _purchaseOrder.BlanketPurchaseOrder == true)
                        || _purchaseOrder.BlanketPurchaseOrder == false))
                    {
                        isEnable = true;
                    }
                    this.searchItemButton.IsEnabled = isEnable;
                    this.addItemButton.IsEnabled = isEnable;
                    // This decision replaces the price state set a few lines above. The price box
                    // ends up enabled only when item choice is allowed and the change-price
                    // privilege is granted.
                    if (isEnable)
                    {
                        if (_purchaseOrderPermissions.PurchaseOrderChangePrice.AccessPrivilege == true)
                        {
                            this.priceTextBox.IsEnabled = true;
                            this.searchPriceButton.IsEnabled = true;
                        }
                        else
                        {
                            this.priceTextBox.IsEnabled = false;
                            this.searchPriceButton.IsEnabled = false;
                        }
                    }
                    else
                    {
                        this.priceTextBox.IsEnabled = false;
                        this.searchPriceButton.IsEnabled = false;
                    }
                    this.searchPartNumberTextBox.IsReadOnly = !isEnable;
                }
            }
        }

        /// <summary>
        /// Set status of main buttons
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            // The reset button is available only while IsEdit is set.
            if (this.IsEdit)
            {
                this.resetButton.IsEnabled = true;
            }
            else
            {
                this.resetButton.IsEnabled = false;
            }
        }

        /// <summary>
        /// Setup window controls for creating new data
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            // The flag is held while mode and snapshots are reset, so no handler reacts to
            // intermediate state.
            this.IsProcessing = true;

            // Blanket orders relabel the lines tab. The header is not set back for other orders.
            if (_purchaseOrder != null && _purchaseOrder.BlanketPurchaseOrder == true)
            {
                this.purchaseOrderLinesTabItem.Header = LorraniaGUILanguage.GetGUIText("Common", "BlanketPurchaseOrderLines"); ;
            }

            // Add mode is what SetupJobAssignmentsDataGrid checks to make requirement quantities
            // editable and to show the grid's buttons.
            _mode = FileMode.Add;

            // The snapshots are cleared because SaveData compares them only for existing lines. A
            // new line instead gets a single creation entry.
            _originalItem = null;
            _originalRevision = string.Empty;
            _originalQuantity = 0;
            _originalPrice = 0;
            _originalPurchaseOrderLineStatus = null;

            this.IsProcessing = false;

            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// Get data from the data grid for editing data
        /// </summary>
        /// <param name="existData">Object Data</param>
        /// <returns>New Data</returns>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            // The result stays null when the input is not a PurchaseOrderLine, or when it is an
            // existing line and no line manager is available.
            BusinessEntityBase newData = null;

            // Process case that open for editing data
            PurchaseOrderLine purchaseOrderLine = existData as PurchaseOrderLine;
            if (purchaseOrderLine != null)
            {
                // Process case that open for editing new data
                if (purchaseOrderLine.IsNew)
                {
                    // A new, unsaved line is copied together with its children, so edits in the
                    // dialog act on the copy and not on the caller's object.
                    PurchaseOrderLine copyData = new PurchaseOrderLine();
                    copyData.CopyIncludeChildrenFrom(purchaseOrderLine);
                    newData = copyData;
                }
                // Process case that open for editing exist data
                else
                {
                    // An existing line is re-read from storage by Id, so the dialog starts from
                    // the stored values rather than from the instance that was passed in.
                    if (_purchaseOrderLineManager != null)
                    {
                        PurchaseOrderLine resultPurchaseOrderLine = _purchaseOrderLineManager.FindById(purchaseOrderLine.Id);
                        newData = resultPurchaseOrderLine;
                    }
                }
            }

            return newData;
        }

        /// <summary>
        /// Change open data if it had been changed
        /// </summary>
        protected override void CorrectOpenData()
        {
            // The nullable flags bound to check boxes are turned from null into false, so each box
            // starts from a definite value and a later check such as == true sees false rather
            // than null.
            if (this.PurchaseOrderLine != null)
            {
                if (PurchaseOrderLine.RestrictionOfHazardousSubstancesCompliant == null)
                {
                    PurchaseOrderLine.RestrictionOfHazardousSubstancesCompliant = false;
                }

                if (PurchaseOrderLine.ReceivingHold == null)
                {
                    PurchaseOrderLine.ReceivingHold = false;
                }

                if (PurchaseOrderLine.Rejected == null)
                {
                    PurchaseOrderLine.Rejected = false;
                }

                if (PurchaseOrderLine.PurchaseToJob == null)
                {
                    PurchaseOrderLine.PurchaseToJob = false;
                }

                if (PurchaseOrderLine.LotPrice == null)
                {
                    PurchaseOrderLine.LotPrice = false;
                }

                if (PurchaseOrderLine.Taxable == null)
                {
                    PurchaseOrderLine.Taxable = false;
                }
                if (PurchaseOrderLine.CertificationsRequired == null)
                {
                    PurchaseOrderLine.CertificationsRequired = false;
                }
            }

            base.CorrectOpenData();
        }

        /// <summary>
        /// Setup window controls for editing exist data
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            this.IsProcessing = true;

            // As when creating a line, a blanket order relabels the lines tab.
            if (_purchaseOrder != null && _purchaseOrder.BlanketPurchaseOrder == true)
            {
                this.purchaseOrderLinesTabItem.Header = LorraniaGUILanguage.GetGUIText("Common", "BlanketPurchaseOrderLines"); ;
            }

            if (this.PurchaseOrderLine != null)
            {
                // These snapshots are what SaveData compares against. The item is taken from
                // _item, and a null quantity or price is stored as 0. For example, a null quantity
                // later edited to 5 is logged as "061" with "5" and "0".
                _originalItem = _item;
                _originalRevision = PurchaseOrderLine.Revision;
                _originalQuantity = PurchaseOrderLine.Quantity.HasValue ? PurchaseOrderLine.Quantity.Value : 0;
                _originalPrice = PurchaseOrderLine.Price.HasValue ? PurchaseOrderLine.Price.Value : 0;
                // The status is looked up in the cache by Code, so the snapshot is the cached
                // instance with the same code. SaveData later compares Ids.
                _originalPurchaseOrderLineStatus = CachedData.PurchaseOrderLineStatusList.Where(purchaseOrderLineStatus1 => purchaseOrderLineStatus1.Code == PurchaseOrderLine.PurchaseOrderLineStatus.Code).FirstOrDefault();
            }

            // Each time an existing line is opened, its requirements are read again from storage,
            // replacing any list the line already carried.
            this.LoadJobAssignmentsDataGrid();

            this.IsProcessing = false;            

            base.SetupControlsForOpenExist();
        }
        #endregion

        #region Validate and Save Data

        /// <summary>
        /// Validate data before saving
        /// </summary>
        /// <returns>True if data is valid; otherwise false</returns>
        protected override bool ValidateSaveData()
        {
            // An Item must be selected
            if (this.searchPartNumberTextBox.Text == string.Empty || _item == null)
            {
                // This fails when the part-number box is empty, even if _item is set, and when
                // _item is null, even if text was typed. Typed text that was never looked up is
                // not compared with _item.
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoItemDialogMessage"));
                this.searchPartNumberTextBox.Focus();
                return false;
            }

            // Quantity must be entered and not less than zero
            decimal quantity = -1;
            // A missing quantity is treated as -1 and fails the same check as a negative one,
            // while 0 passes. For example, a null quantity gives -1 and shows the warning.
            if (PurchaseOrderLine.Quantity.HasValue)
            {
                quantity = PurchaseOrderLine.Quantity.Value;
            }

            if (quantity < 0)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "QuantityLessThanZeroValidationDialogMessage"));
                this.quantityTextBox.Focus();
                return false;
            }

            // Ask user to continue without price
            if (!PurchaseOrderLine.Price.HasValue && !UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoPriceDialogMessage")))
            {
                // The user is asked to confirm only when Price has no value, because && stops at
                // the first false operand. A price of 0 is accepted without asking.
                this.priceTextBox.Focus();
                return false;
            }

            // Blanket PurchaseOrder can have only one blanket line
            if (PurchaseOrderLine.BlanketPurchaseOrder == true)
            {
                // This counts the blanket lines already in the order's list. A new line is not
                // counted, so any existing blanket line rejects it. An existing line may count
                // itself, so it is rejected only when the count exceeds one.
                int blanketLineCount = _purchaseOrder.PurchaseOrderLineList.Count(purchaseOrderLine1 => purchaseOrderLine1.BlanketPurchaseOrder == true);
                if (this.PurchaseOrderLine.IsNew)
                {
                    if (blanketLineCount > 0)
                    {
                        UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseOrderLineMaintenance", "CannotHasMoreThanOneLineInBlanketPurchaseOrderDialogMessage"));
                        this.searchPartNumberTextBox.Focus();
                        return false;
                    }
                }
                else if (blanketLineCount > 1)
                {
                    UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseOrderLineMaintenance", "CannotHasMoreThanOneLineInBlanketPurchaseOrderDialogMessage"));
                    this.searchPartNumberTextBox.Focus();
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Save data by logging the changes
        /// </summary>
        /// <returns>True if successful, otherwise return false</returns>
        protected override bool SaveData()
        {
            // Nothing is persisted here. For an existing line, each detected change appends an
            // entry with the new value before the old one. Finally IsEdit is cleared.
            if (!this.PurchaseOrderLine.IsNew)
            {
                // An item change and a revision change are logged exclusively of each other. When
                // the item changed, the revision is not checked. When there was no original item,
                // only the revision comparison applies.
                if (_originalItem != null && _originalItem.Id != PurchaseOrderLine.Item.Id)
                {
                    _activityLogs.Add(LogActivity.CreatedBasicLog("059", PurchaseOrderLine.Item.PartNumber, _originalItem.PartNumber, string.Empty));
                }
                else if (_originalRevision != PurchaseOrderLine.Revision)
                {
                    _activityLogs.Add(LogActivity.CreatedBasicLog("060", PurchaseOrderLine.Revision, _originalRevision, string.Empty));
                }

                // The quantity is logged only when it has a value that differs from the snapshot.
                // For example, an original 10 edited to 12 logs "061" with "12" and "10", while a
                // cleared quantity adds nothing.
                if (PurchaseOrderLine.Quantity.HasValue && PurchaseOrderLine.Quantity != _originalQuantity)
                {
                    _activityLogs.Add(LogActivity.CreatedBasicLog("061", PurchaseOrderLine.Quantity.ToString(), _originalQuantity.ToString(), string.Empty));
                }

                // The price follows the same rule as quantity. A cleared price is not logged, and
                // a change from the snapshot's 0 is.
                if (PurchaseOrderLine.Price.HasValue && PurchaseOrderLine.Price != _originalPrice)
                {
                    _activityLogs.Add(LogActivity.CreatedBasicLog("062", PurchaseOrderLine.Price.ToString(), _originalPrice.ToString(), string.Empty));
                }

                // The status is compared by Id against the cached snapshot, and the entry records
                // the descriptions of the new and old status.
                if (_originalPurchaseOrderLineStatus.Id != PurchaseOrderLine.PurchaseOrderLineStatus.Id)
                {
                    _activityLogs.Add(LogActivity.CreatedBasicLog("058", PurchaseOrderLine.PurchaseOrderLineStatus.Description, _originalPurchaseOrderLineStatus.Description, string.Empty));
                }
            }
            else
            {
                // A new line gets one "056" entry with empty values, whatever it contains.
                _activityLogs.Add(LogActivity.CreatedBasicLog("056", string.Empty, string.Empty, string.Empty));
            }

            // Having no failure path, this method always returns true after clearing IsEdit.
            this.IsEdit = false;
            return true;
        }
        #endregion

        #region Item Selection

        /// <summary>
        /// Process search exist Item Data when pressing Enter key
        /// </summary>
        /// <param name="sender">Sender Control</param>
        /// <param name="e">Event argument</param>
        private void SearchPartNumberTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Keystrokes that arrive while code is updating the dialog are ignored.
            if (this.IsProcessing)
            {
                return;
            }

            // Only Enter starts a lookup, and text that is blank after trimming does nothing.
            if (e.Key == Key.Return)
            {
                string searchPartNumber = this.searchPartNumberTextBox.Text.Trim();
                if (searchPartNumber.Length > 0)
                {
                    Item resultItem = null;
                    // The division-scope flag chooses between a lookup across all divisions and
                    // one limited to the current division's Id.
                    if (this.ItemIncludeAllDivisions == true)
                    {
                        resultItem = _itemManager.FindByPartNumber(searchPartNumber);
                    }
                    else
                    {
                        resultItem = _itemManager.FindByPartNumberAndDivisionId(searchPartNumber, this.UserContext.CurrentDivision.Id);
                    }

                    // Item was found
                    if (resultItem != null)
                    {
                        // The flag is raised before the line's fields change, so the value-changed
                        // handlers do not recalculate partway through the update.
                        this.IsProcessing = true;

                        // Find ItemVendor
                        _item = resultItem;
                        // The vendor record is found again for the new item. It stays null without
                        // a supplier or a vendor manager, which sends pricing to the item.
                        _itemVendor = null;
                        if (_item != null && _itemVendorManager != null && _purchaseOrder.Supplier != null)
                        {
                            _itemVendor = _itemVendorManager.FindFirstByItemIdAndPartyIdAndGoodUntil(_item.Id, _purchaseOrder.Supplier.Id, DateTime.Today);
                        }

                        // Assign Item data to PurchaseOrderLine
                        PurchaseOrderParameter.CopyFromItem(this.PurchaseOrderLine, _item);

                        // The price is computed for the quantity already on the line, or 0 when
                        // none has been entered. For example, a new line with no quantity is
                        // priced for a quantity of 0.
                        decimal inputQuantity = 0;
                        if (this.PurchaseOrderLine.Quantity != null)
                        {
                            inputQuantity = PurchaseOrderLine.Quantity.Value;
                        }

                        // A vendor record for this supplier takes precedence over the item's own
                        // price.
                        if (_itemVendor != null)
                        {
                            this.PurchaseOrderLine.Price = _itemVendor.GetPrice(_item, inputQuantity);
                        }
                        else
                        {
                            this.PurchaseOrderLine.Price = _item.GetPrice(inputQuantity);
                        }

                        this.searchPartNumberTextBox.Text = resultItem.PartNumber;

                        // Unlike SearchItem, this path applies no lead-time dates, does not fill
                        // the general ledger account and does not copy the item's Taxable flag.
                        this.LoadItemDetail();

                        // The flag is lowered before focus moves, so edits the user makes from
                        // here on trigger the handlers again.
                        this.IsProcessing = false;

                        // Change focus
                        this.quantityTextBox.Focus();

                        ChangeEditStatus();
                    }
                    // Item was not found
                    else
                    {
                        // When no item matches, the advanced search opens with the typed text as
                        // its keywords.
                        SearchItem();
                    }
                }
            }
        }

        /// <summary>
        /// Process search item by advance search
        /// </summary>
        /// <param name="sender">Sender Control</param>
        /// <param name="e">Event argument</param>
        private void SearchItemButton_Click(object sender, RoutedEventArgs e)
        {
            // The button and the failed Enter lookup share the same advanced-search routine.
            this.SearchItem();
        }

        /// <summary>
        /// Search Item using Advance Search
        /// </summary>
        private void SearchItem()
        {
            // Advance search Data
            int itemSearchType = this.ItemSearchType;
            // The current search settings are copied into locals because the dialog takes them by
            // ref. They are written back only when an item is chosen, so a cancelled search keeps
            // the previous settings.
            int itemSearchBy = this.ItemSearchBy;
            int itemSearchAt = this.ItemSearchAt;
            string searchItemKeyWords = this.searchPartNumberTextBox.Text.Trim();
            bool includeArchive = this.ItemIncludeArchive;
            bool includeAllDivisons = this.ItemIncludeAllDivisions;
            Item selectedItem = null;

            // The default supplier from the constructor is passed through to the search dialog.
            UIManager.UIManager.ShowItemAdvanceSearchDialog(ref itemSearchType, ref itemSearchBy, ref itemSearchAt, ref searchItemKeyWords, ref includeArchive, ref selectedItem, ref includeAllDivisons, false, _defaultSupplierOnAdd);

            if (selectedItem != null)
            {
                // The selected item can only switch the line's Taxable flag on, never off. A line
                // that was already taxable stays taxable after a non-taxable item is chosen.
                if (selectedItem.Taxable != null)
                {
                    if (selectedItem.Taxable == true)
                    {
                        PurchaseOrderLine.Taxable = true;
                    }
                }
                this.ItemSearchType = itemSearchType;
                this.ItemSearchBy = itemSearchBy;
                this.ItemSearchAt = itemSearchAt;
                this.ItemIncludeArchive = includeArchive;
                this.ItemIncludeAllDivisions = includeAllDivisons;

                this.IsProcessing = true;

                // The chosen item is fetched again by Id, so _item holds what the item manager
                // returns rather than the dialog's instance.
                selectedItem = _itemManager.FindById(selectedItem.Id);
                _item = selectedItem;

                // Find ItemVendor
                _itemVendor = null;
                // Here the vendor lookup assumes _item is non-null after the fetch and checks only
                // the manager and the supplier.
                if (_itemVendorManager != null && _purchaseOrder.Supplier != null)
                {
                    _itemVendor = _itemVendorManager.FindFirstByItemIdAndPartyIdAndGoodUntil(_item.Id, _purchaseOrder.Supplier.Id, DateTime.Today);
                }

                // Assign Item data to PurchaseOrderLine
                PurchaseOrderParameter.CopyFromItem(this.PurchaseOrderLine, _item);

                // A positive lead time sets both the required date and the promise date to the
                // same date from CalculateDate.GetFutureDate, counted from today with the user
                // context. A null or zero lead time leaves both dates as they were.
                if (_item.LeadTime != null)
                {
                    if (_item.LeadTime > 0)
                    {
                        this.PurchaseOrderLine.RequiredDate = CalculateDate.GetFutureDate(DateTime.Today, _item.LeadTime.Value, this.UserContext);
                        this.PurchaseOrderLine.PromiseDate = CalculateDate.GetFutureDate(DateTime.Today, _item.LeadTime.Value, this.UserContext);
                    }
                }

                // The price is computed for the line's current quantity, with a null quantity
                // treated as 0, and the vendor record wins over the item.
                decimal inputQuantity = PurchaseOrderLine.Quantity.HasValue ? PurchaseOrderLine.Quantity.Value : 0;
                if (_itemVendor != null)
                {
                    this.PurchaseOrderLine.Price = _itemVendor.GetPrice(_item, inputQuantity);
                }
                else
                {
                    this.PurchaseOrderLine.Price = _item.GetPrice(inputQuantity);
                }

                this.searchPartNumberTextBox.Text = selectedItem.PartNumber;

                this.LoadItemDetail();
                // The ledger account is filled from the item type only if the line has none yet.
                this.SetGeneralLedgerAccount();
                this.IsProcessing = false;

                // Change focus
                this.quantityTextBox.Focus();

                ChangeEditStatus();
            }
        }

        /// <summary>
        /// Add Item by Item Maintenance
        /// </summary>
        /// <param name="sender">Sender Control</param>
        /// <param name="e">Event argument</param>
        private void AddItemButton_Click(object sender, RoutedEventArgs e)
        {
            // The quick-add dialog is seeded with the typed part number and the default supplier.
            // A null result means nothing was added.
            Item addedItem = UIManager.UIManager.ShowItemQuickAddDialog(searchPartNumberTextBox.Text, _defaultSupplierOnAdd);

            if (addedItem != null)
            {
                this.IsProcessing = true;

                // This path does no vendor lookup and no pricing. _itemVendor keeps its earlier
                // value, and Price is set only when a later quantity change yields a positive
                // price.
                _item = addedItem;
                PurchaseOrderParameter.CopyFromItem(this.PurchaseOrderLine, _item);
                this.searchPartNumberTextBox.Text = addedItem.PartNumber;
                this.LoadItemDetail();
                this.SetGeneralLedgerAccount();
                this.IsProcessing = false;

                // Change focus
                this.revisionTextBox.Focus();
                // Focus moves to the revision box rather than to quantity, unlike the two search
                // paths.
                ChangeEditStatus();
            }
        }

        /// <summary>
        /// Set General Ledger Account
        /// </summary>
        private void SetGeneralLedgerAccount()
        {
            // An account the user has already chosen is kept. An item type code other than the
            // four listed leaves the account null.
            if (PurchaseOrderLine.GeneralLedgerAccount == null && PurchaseOrderLine.Item != null && PurchaseOrderLine.Item.ItemType != null)
            {
                switch (PurchaseOrderLine.Item.ItemType.Code)
                {
                    // Standard
                    case "001":
                        PurchaseOrderLine.GeneralLedgerAccount = base.UserContext.CurrentDivision.DivisionParameter.StandardAccount;
                        break;

                    // Outside Processing
                    case "005":
                        PurchaseOrderLine.GeneralLedgerAccount = base.UserContext.CurrentDivision.DivisionParameter.OutsideProcessingAccount;
                        break;

                    // Hardware
                    case "003":
                        PurchaseOrderLine.GeneralLedgerAccount = base.UserContext.CurrentDivision.DivisionParameter.HardwareAccount;
                        break;

                    // Material
                    case "002":
                        PurchaseOrderLine.GeneralLedgerAccount = base.UserContext.CurrentDivision.DivisionParameter.MaterialAccount;
                        break;
                }
            }
        }
        #endregion

        #region Quantity, Price and Others

        /// <summary>
        /// Process recalculate when some check boxes were clicked
        /// </summary>
        /// <param name="sender">Sender Control</param>
        /// <param name="e">Event argument</param>
        private void TaxOrLotCheckBox_Clicked(object sender, RoutedEventArgs e)
        {
            // Clicks caused while code is updating are ignored.
            if (this.IsProcessing)
            {
                return;
            }

            // Recalculate
            this.RecalculatePurchaseOrderLine();

            // The recalculation has already run with the handlers suppressed, and then the dialog
            // is marked as changed.
            ChangeEditStatus();
        }

        /// <summary>
        /// Process recalculate when Quantity was changed
        /// </summary>
        /// <param name="sender">Sender Control</param>
        /// <param name="e">Event argument</param>
        private void QuantityTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (IsProcessing)
            {
                return;
            }

            // Figure price base on the Quantity entered
            decimal inputQuantity = 0;
            // resultPrice stays 0 without an item. Only a positive result replaces the current
            // price, so a 0 from GetPrice keeps whatever price is on the line. For example, no
            // matching price for quantity 50 leaves a manually entered price in place.
            decimal resultPrice = 0;

            if (this.PurchaseOrderLine.Quantity != null)
            {
                inputQuantity = PurchaseOrderLine.Quantity.Value;
            }

            if (_item != null)
            {
                if (_itemVendor != null)
                {
                    resultPrice = _itemVendor.GetPrice(_item, inputQuantity);
                }
                else
                {
                    resultPrice = _item.GetPrice(inputQuantity);
                }
            }

            if (resultPrice > 0)
            {
                this.PurchaseOrderLine.Price = resultPrice;
            }

            // The line is recalculated whether or not the price changed.
            this.RecalculatePurchaseOrderLine();
            ChangeEditStatus();
        }

        /// <summary>
        /// Process recalculate when Weight was lost focus
        /// </summary>
        /// <param name="sender">Sender Control</param>
        /// <param name="e">Event argument</param>
        private void WeightTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Extended weight is recomputed when either the weight box or the quantity box loses
            // focus.
            this.RecalculateWeight();
        }

        /// <summary>
        /// Leaving the quantity box also refreshes the extended weight, because the weight depends
        /// on both values.
        /// </summary>
        private void QuantityTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            this.RecalculateWeight();
        }

        /// <summary>
        /// Reculate Weight
        /// </summary>
        private void RecalculateWeight()
        {
            // The values are read from the controls rather than from the line, and they are cast
            // to decimal. For example, a weight of 2.5 with a quantity of 4 gives an extended
            // weight of 10, unrounded. If either box is empty, the weight is left unchanged.
            if (this.weightTextBox.Value != null && this.quantityTextBox.Value != null)
            {
                this.PurchaseOrderLine.ExtendedWeight = ((decimal)(this.weightTextBox.Value) * (decimal)(this.quantityTextBox.Value));
            }
        }

        /// <summary>
        /// Process recalculate when TextBox values changed
        /// </summary>
        /// <param name="sender">Sender Control</param>
        /// <param name="e">Event argument</param>
        private void CalculateTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Programmatic value changes, including those caused by Calculate, are ignored here.
            if (this.IsProcessing)
            {
                return;
            }

            this.RecalculatePurchaseOrderLine();
            ChangeEditStatus();
        }

        /// <summary>
        /// Perform re-calculation of purchaseorderline
        /// </summary>
        private void RecalculatePurchaseOrderLine()
        {
            // While Calculate runs, the flag stops the bound boxes' value-changed events from
            // re-entering this method.
            this.IsProcessing = true;
            SalesTaxRoundingType roundingType = null;
            // When there is no division parameter, the defaults are no rounding type and 2 decimal
            // digits. When the parameter exists but its digits setting is null, only the digits
            // stay at 2.
            int decimalDigits = 2;
            if (this.UserContext.CurrentDivision.DivisionParameter != null)
            {
                roundingType = this.UserContext.CurrentDivision.DivisionParameter.SalesTaxRoundingType;
                if (this.UserContext.CurrentDivision.DivisionParameter.ExtendedAmountDecimalDigits != null)
                {
                    decimalDigits = this.UserContext.CurrentDivision.DivisionParameter.ExtendedAmountDecimalDigits.Value;
                }
            }

            // Calculate receives the order, the rounding type and the digit count, and updates the
            // line's bound amounts.
            this.PurchaseOrderLine.Calculate(_purchaseOrder, roundingType, decimalDigits);

            this.IsProcessing = false;
        }
        #endregion

        #region Search Item Price

        /// <summary>
        /// Search price from Item masterfile
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">Click EventArgs</param>
        private void SearchPriceButton_Click(object sender, RoutedEventArgs e)
        {
            // The button routes to SearchPrice, which applies the chosen break price with any
            // commodity adjustment and recalculates.
            SearchPrice();
        }

        /// <summary>
        /// Search price for Item
        /// </summary>
        private void SearchPrice()
        {
            BreakOut resultBreakOut = null;
            // The price is applied only when the dialog returns OK and a break was chosen.
            if (UIManager.UIManager.ShowItemPriceSearchDialog(_item, out resultBreakOut) == System.Windows.Forms.DialogResult.OK && resultBreakOut != null)
            {
                this.IsProcessing = true;

                //Assign Commodity
                decimal commodityPrice = 0;
                // A missing commodity price or percentage counts as 0.
                if (_item.CommodityPrice != null)
                {
                    commodityPrice = _item.CommodityPrice.Value;
                }

                decimal commodityPercentage = 0;
                if (_item.CommodityPercentage != null)
                {
                    commodityPercentage = _item.CommodityPercentage.Value;
                }

                // Assign Price
                if (resultBreakOut.Price != null)
                {
                    // The price is the break price plus (percentage / 100 + 1) × commodity price.
                    // For example, a break of 10, a commodity price of 2 and 25 percent give 10 +
                    // 1.25 × 2 = 12.5, while a commodity price of 0 leaves just the break price.
                    // Setting the box's Value pushes the result into whichever price property is
                    // bound, home or foreign.
                    this.priceTextBox.Value = resultBreakOut.Price.Value + (commodityPercentage / 100 + 1) * commodityPrice;
                }
                else
                {
                    // A break with no price clears the price box.
                    this.priceTextBox.Value = null;
                }

                // The flag is lowered before the explicit recalculation, which raises and lowers
                // it again itself.
                this.IsProcessing = false;
                this.RecalculatePurchaseOrderLine();
                ChangeEditStatus();
            }
        }

        /// <summary>
        /// Change cursor to next line after press Enter key
        /// </summary>
        /// <param name="sender">Sender Control</param>
        /// <param name="e">Event argument</param>
        private void QuantityTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // If key is Enter key...
            if (e.Key == Key.Return || e.Key == Key.Return || e.Key == Key.Tab)
            {
                // Enter or Tab in the quantity box moves focus to the price box.
                this.priceTextBox.Focus();
            }
        }
        #endregion

        #region JobAssignmentsDataGrid

        /// <summary>
        /// Load JobAssignmentsDataGrid
        /// </summary>
        private void LoadJobAssignmentsDataGrid()
        {
            // The flag keeps the grid's reload from reaching the cell-change handler.
            this.IsProcessing = true;

            // The grid is detached before its list is replaced.
            this.woAssignmentsDataGrid.ItemsSource = null;
            // Requirements are read from storage by the line's Id. If the manager returns null,
            // the line is left with an empty collection.
            List<PurchaseOrderLineRequirement> purchaseOrderLineRequirements = _purchaseOrderLineRequirementManager.FindByPurchaseOrderLineId(PurchaseOrderLine.Id);
            PurchaseOrderLine.PurchaseOrderLineRequirementList = new ObservableCollection<PurchaseOrderLineRequirement>();
            if (purchaseOrderLineRequirements != null)
            {
                PurchaseOrderLine.PurchaseOrderLineRequirementList = new ObservableCollection<PurchaseOrderLineRequirement>(purchaseOrderLineRequirements);
            }
            // The grid is bound to the line's own collection, so row edits change the requirement
            // objects that the line carries.
            this.woAssignmentsDataGrid.ItemsSource = PurchaseOrderLine.PurchaseOrderLineRequirementList;

            // Columns are rebuilt on every load, after the items source is set.
            this.SetupJobAssignmentsDataGrid();
            this.woAssignmentsDataGrid.UpdateLayout();
            
            this.IsProcessing = false;
        }

        /// <summary>
        /// Setup Job Assignments DataGrid
        /// </summary>
        private void SetupJobAssignmentsDataGrid()
        {
            // The columns are cleared first so a reload does not add duplicates.
            this.woAssignmentsDataGrid.Columns.Clear();

            int colCount = 0;

            this.woAssignmentsDataGrid.Columns.Insert(colCount, new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNumberShort1")),
                ColumnMode = ColumnMode.None,
                Binding = new Binding("WorkOrderNumber"),
                Width = DataGridLength.Auto
            });
            colCount++;

            // The part number and revision come from the work order reached through the
            // requirement's WorkOrderAssembly, and these columns are disabled.
            this.woAssignmentsDataGrid.Columns.Insert(colCount, new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber")),
                Binding = new Binding("WorkOrderAssembly.WorkOrder.PartNumber"),
                IsEnabled = false,
                Width = DataGridLength.Auto
            });
            colCount++;

            this.woAssignmentsDataGrid.Columns.Insert(colCount, new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Revision")),
                Binding = new Binding("WorkOrderAssembly.WorkOrder.Revision"),
                IsEnabled = false,
                Width = DataGridLength.Auto
            });
            colCount++;

            // The quantity column is editable only in Add mode. In every other mode it is
            // read-only.
            this.woAssignmentsDataGrid.Columns.Insert(colCount, new LorraniaDataGridDecimalColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity")),
                ColumnMode = _mode == FileMode.Add ? ColumnMode.Update : ColumnMode.None,
                Binding = new Binding("Quantity"),
                Width = DataGridLength.Auto
            });
            colCount++;

            this.woAssignmentsDataGrid.Columns.Insert(colCount, new LorraniaDataGridDecimalColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Received")),
                ColumnMode = ColumnMode.None,
                Binding = new Binding("Received"),
                Width = DataGridLength.Auto
            });
            colCount++;

            // The grid's buttons are shown only in Add mode.
            if (_mode == FileMode.Add)
            {
                this.woAssignmentsDataGrid.ShowButtons(true, false, true);
            }

            // User preferences are loaded after all the columns exist.
            this.woAssignmentsDataGrid.LoadUserPreferences();
        }

        // Get warning when quantity is going to be greater than WO Assembly quantity.

        private void ReceivedColumnDataGrid_CellValueChanged(object sender, RoutedEventArgs e)
        {
            // Edits on an unsaved line, and changes made by code, are ignored.
            if (this.IsProcessing || this.PurchaseOrderLine.IsNew)
            {
                return;
            }

            PurchaseOrderLineRequirement purchaseOrderLineReq = this.woAssignmentsDataGrid.SelectedItem as PurchaseOrderLineRequirement;
            int index = PurchaseOrderLine.PurchaseOrderLineRequirementList.IndexOf(purchaseOrderLineReq);

            if (purchaseOrderLineReq == null)
            {
                return;
            }
            // Sum skips null quantities. When the total exceeds the line quantity, the user is
            // asked to confirm. Declining caps the edited row at the line quantity minus the other
            // rows, and accepting raises the line quantity to the total. Otherwise the line
            // quantity is set to the total, so it can also go down. For example, with a line of 10
            // and rows of 4 and 8 (the edited one), declining sets the row to 6 and accepting sets
            // the line to 12. Rows of 4 and 3 set the line to 7.
            decimal? totalQuantity = PurchaseOrderLine.PurchaseOrderLineRequirementList.Sum(p => p.Quantity);
            List<PurchaseOrderLineRequirement> tempList;
            decimal? tempTotalQuantity;

            if (totalQuantity > this.PurchaseOrderLine.Quantity )
            {
                if (!UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseOrderLineMaintenance", "HigherQuantityDialogMessage")))
                {
                    tempList = PurchaseOrderLine.PurchaseOrderLineRequirementList.ToList();
                    tempList.Remove(purchaseOrderLineReq);
                    tempTotalQuantity = tempList.Sum(p => p.Quantity);
                    purchaseOrderLineReq.Quantity = this.PurchaseOrderLine.Quantity - tempTotalQuantity;
                }
                else
                {
                    this.PurchaseOrderLine.Quantity = totalQuantity;
                    ChangeEditStatus();
                }

            }
            else
            {
                this.PurchaseOrderLine.Quantity = totalQuantity;
                ChangeEditStatus();
            }

            // The row is flagged as changed, then removed and reinserted at the same position,
            // which raises collection-change notifications so the grid redisplays it.
            purchaseOrderLineReq.IsChanged = true;
            PurchaseOrderLine.PurchaseOrderLineRequirementList.RemoveAt(index);
            PurchaseOrderLine.PurchaseOrderLineRequirementList.Insert(index, purchaseOrderLineReq);
            ChangeEditStatus();

        }

        /// <summary>
        /// Process add job assignments
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">Add EventArgs</param>
        private void JobAssignmentsDataGrid_Add(object sender, RoutedEventArgs e)
        {
            // Pending edits are written straight to storage before the add window opens. If that
            // save fails, no assignment window is shown.
            if (this.IsEdit)
            {
                bool success = SavePuchaseOrderLine();

                if (!success)
                {
                    return;
                }
            }

            AddJobAssignments();
        }

        /// <summary>
        /// Open create Purchase Order from Maintenance Window
        /// </summary>
        private void AddJobAssignments()
        {
            // The window receives the working line, and afterwards the line is reopened through
            // OpenExist.
            UIManager.UIManager.ShowCreatePOFromWOWindow(PurchaseOrderLine);

            this.OpenExist(PurchaseOrderLine);
        }

        /// <summary>
        /// Process delete job assignments
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">Delete EventArgs</param>
        private void JobAssignmentsDataGrid_Delete(object sender, RoutedEventArgs e)
        {
            // As with adding, unsaved edits are stored first, and a failed save cancels the
            // delete.
            if (this.IsEdit)
            {
                bool success = SavePuchaseOrderLine();

                if (!success)
                {
                    return;
                }
            }

            DeleteJobAssignments();
        }

        /// <summary>
        /// Save PurchaseOrderLine
        /// </summary>
        /// <returns>True if successful, otherwise return false</returns>
        private bool SavePuchaseOrderLine()
        {
            //Save working data
            try
            {
                // Save runs inside a transaction, and Complete is reached only if Save does not
                // throw. An exception shows its full text and returns false.
                using (LorraniaTransaction transaction = new LorraniaTransaction())
                {
                    _purchaseOrderLineManager.Save(PurchaseOrderLine);
                    transaction.Complete();
                }
            }
            catch (Exception ex)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", new string[] { ex.ToString() }));
                return false;
            }

            // After a successful save, the working line is replaced by the copy read back by Id,
            // and its requirements are reloaded, or set to an empty collection when none are
            // returned.
            PurchaseOrderLine = _purchaseOrderLineManager.FindById(this.PurchaseOrderLine.Id);
            List<PurchaseOrderLineRequirement> purchaseOrderLineRequirements = _purchaseOrderLineRequirementManager.FindByPurchaseOrderLineId(PurchaseOrderLine.Id);
            if (purchaseOrderLineRequirements != null)
            {
                PurchaseOrderLine.PurchaseOrderLineRequirementList = new ObservableCollection<PurchaseOrderLineRequirement>(purchaseOrderLineRequirements);
            }
            else
            {
                PurchaseOrderLine.PurchaseOrderLineRequirementList = new ObservableCollection<PurchaseOrderLineRequirement>();
            }

            return true;
        }

        /// <summary>
        /// Process delete Item
        /// </summary>
        private void DeleteJobAssignments()
        {
            // Nothing happens when no requirement row is selected.
            PurchaseOrderLineRequirement selectedData = this.woAssignmentsDataGrid.SelectedItem as PurchaseOrderLineRequirement;

            if (selectedData == null)
            {
                return;
            }

            if (this.ConfirmDeletePurchaseOrderLineRequirement())
            {
                // The row's position is captured before the delete and the reopen. The
                // post-decrement assigns that captured value, so after the reload the row now at
                // the same position is selected.
                int index = this.woAssignmentsDataGrid.Items.IndexOf(selectedData);
                // When the delete fails, the dialog is not reopened and the selection is left
                // alone.
                if (!this.DeleteInvoiceLineData(selectedData))
                {
                    return;
                }

                this.OpenExist(PurchaseOrderLine);

                // Refresh Invoice Line Actual DataGrid Select to index
                this.woAssignmentsDataGrid.SelectedIndex = index--;
                return;
            }
        }

        /// <summary>
        /// Process delete Maintenance Inspection List line
        /// </summary>
        /// <returns>True or False</returns>
        private bool ConfirmDeletePurchaseOrderLineRequirement()
        {
            // The user must confirm before any requirement is deleted.
            return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteConfirmationDialogMessage"));
        }

        /// <summary>
        /// Delete exist Invoice Line data
        /// </summary>
        /// <param name="lineReq">Invoice Line Actual</param>
        /// <returns>True if success; otherwise false</returns>
        private bool DeleteInvoiceLineData(PurchaseOrderLineRequirement lineReq)
        {
            // With no requirement manager, nothing is deleted and true is returned. A failure from
            // Delete shows the exception text and returns false.
            if (_purchaseOrderLineRequirementManager != null)
            {
                try
                {
                    _purchaseOrderLineRequirementManager.Delete(lineReq);
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteConfirmationDialogMessage", new string[] { ex.ToString() }));
                    return false;
                }
            }

            return true;
        }
        #endregion

        #region Minimum and Comment

        /// <summary>
        /// Change cursor to next line after press Enter key
        /// </summary>
        /// <param name="sender">Sender Control</param>
        /// <param name="e">Event argument</param>
        private void PriceTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // If key is Enter key...
            if (e.Key == Key.Return || e.Key == Key.Return || e.Key == Key.Tab)
            {
                // Enter or Tab in the price box moves focus to the minimum box.
                this.minimumTextBox.Focus();
            }
        }
        #endregion

        #region Edit Note

        /// <summary>
        /// Change note status when check select
        /// </summary>
        /// <param name="sender">Sender Control</param>
        /// <param name="e">Event argument</param>
        private void CommentTextBoxEditButton_Click(object sender, RoutedEventArgs e)
        {
            // The editor pop-up is seeded with the current comment text. A null result leaves the
            // comment unchanged, and any other result is written to the line.
            string editedNote = UIManager.UIManager.ShowCommentEditorPopup("702", this.commentTextBox.Text);

            if (editedNote != null)
            {
                PurchaseOrderLine.Comment = editedNote;
            }
        }

        /// <summary>
        /// Change note status when check select
        /// </summary>
        /// <param name="sender">Sender Control</param>
        /// <param name="e">Event argument</param>
        private void NotifyCommentTextBoxEditButton_Click(object sender, RoutedEventArgs e)
        {
            // The notify comment follows the same rule: null keeps the old text, and any other
            // value replaces it.
            string editedNote = UIManager.UIManager.ShowCommentEditorPopup("703", this.notifyCommentTextBox.Text);

            if (editedNote != null)
            {
                PurchaseOrderLine.NotifyComment = editedNote;
            }
        }
        #endregion
    }
}
