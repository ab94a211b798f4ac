/*
 * Drives a dialog that lists the party records (ItemVendor) attached to one item and shows eight
 * quantity price-break rows for the chosen record. From there the user can add, edit, delete or
 * pick a record. Records are loaded by item id, optionally filtered to outside processing and to
 * records still good today. Selecting a record rebuilds the break rows from its numbered
 * Quantity/Price/MarkupPercentage/SellPrice/MSRP fields. Editing a break cell recalculates sell
 * price or markup/margin and copies the row back into the matching numbered fields. The shared
 * IsProcessing flag makes the event handlers return early while the code itself changes
 * selections, and _itemVendor holds the record whose rows are on screen.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lorrania.BusinessObjects;
using Lorrania.Client.Setup;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.Persistence;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using System.Collections.ObjectModel;
using System.Windows.Data;

namespace Lorrania.Client.Search
{
    /// <summary>
    /// Interaction logic for ItemVendorSearch.xaml
    /// </summary>
    public partial class ItemVendorSearch : Lorrania.Client.Controls.LorraniaMaintenanceDialogUserControl
    {
        #region Data Member

        /// <summary>
        /// Both managers are fetched in Initialize; GetData, the loaders and the party save/delete
        /// helpers call through them.
        /// </summary>
        private IItemManager _itemManager;
        private IItemVendorManager _itemVendorManager;

        /// <summary>
        /// Set only by SelectItemVendor just before the dialog closes with an OK result; the caller
        /// reads it afterwards to learn which party record was picked.
        /// </summary>
        public ItemVendor SelectedItemVendor { get; set; }

        /// <summary>
        /// Typed view of the base class's WorkingData; it is null when WorkingData holds something
        /// other than an Item, so reads of Item depend on the base having loaded an Item first.
        /// </summary>
        private Item Item
        {
            get { return WorkingData as Item; }
            set { WorkingData = value; }
        }

        /// <summary>
        /// Only the value true switches LoadPartiesListViewData to the outside-processing queries;
        /// null and false both fall through to the unfiltered queries.
        /// </summary>
        private bool? _outsideProcessing = false;

        /// <summary>
        /// The party record whose break rows are currently shown. Every selection change, add,
        /// edit, delete and filter change reassigns it, and CellValueChanged writes edited rows
        /// back into it.
        /// </summary>
        private ItemVendor _itemVendor;

        #endregion

        #region Constructor and Initialization

        /// <summary>
        /// EditData is assigned before InitializeComponent, so the item is already in place when
        /// the XAML is loaded; outside processing stays false with this overload.
        /// </summary>
        public ItemVendorSearch(Item currentItem) 
        {
            EditData = currentItem;

            InitializeComponent();
        }

        /// <summary>
        /// Same as the other constructor, but also stores the outside-processing flag that selects
        /// which vendor query LoadPartiesListViewData uses.
        /// </summary>
        public ItemVendorSearch(Item currentItem, bool? outsideProcessing)
        {
            EditData = currentItem;
            _outsideProcessing = outsideProcessing;

            InitializeComponent();
        }

        /// <summary>
        /// The managers are resolved before base.Initialize is called; GetData quietly returns null
        /// for an existing item if _itemManager is still unset.
        /// </summary>
        public override void Initialize()
        {
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _itemVendorManager = ManagerFactory.GetInstance().GetManager<IItemVendorManager>();

            MaintenanceModuleCode = "013";
            MaintenanceModulePermissionCode = "013001";

            base.Initialize();
        }

        #endregion

        #region Override Base Method

        /// <summary>
        /// Save and Reset follow IsEdit. Add, Edit and Delete need ModifyPrivilege to be exactly
        /// true, so a null privilege counts as no right. Edit and Delete also need a selected party
        /// row.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            if (!IsEdit)
            {
                saveButton.IsEnabled = false;
                resetButton.IsEnabled = false;
            }
            else
            {
                saveButton.IsEnabled = true;
                resetButton.IsEnabled = true;
            }

            // The comparison with true is needed because ModifyPrivilege is compared as a nullable
            // value; null disables the button.
            addPartyButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;

            if (partiesListView.SelectedIndex < 0)
            {
                editPartyButton.IsEnabled = false;
                deletePartyButton.IsEnabled = false;
            }
            else
            {
                editPartyButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                deletePartyButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
            }

            SetSelectButtonStatus();
        }

        /// <summary>
        /// Select depends only on whether a party row is selected, not on the break grid selection
        /// or on permissions, so a read-only user can still pick a record.
        /// </summary>
        private void SetSelectButtonStatus()
        {
            if (partiesListView.SelectedIndex >= 0)
            {
                selectButton.IsEnabled = true;
            }
            else
            {
                selectButton.IsEnabled = false;
            }
        }

        /// <summary>
        /// Returns the item to work on: a new item is handed back as the same object, an existing
        /// one is re-read from storage by its id. Anything that is not an Item, or a missing
        /// manager, yields null.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase ret = null;

            Item existItem = existData as Item;

            if (existItem != null)
            {
                // A new item has nothing stored to reload, so the instance passed in is returned
                // as the result.
                if (existItem.IsNew)
                {
                    var item = new Item();
                    item.CopyIncludeChildrenFrom(existItem);
                    ret = existItem;
                }
                else
                {
                    if (_itemManager != null)
                    {
                        // Re-reading an existing item by id gives the dialog the stored state,
                        // including its vendor list, instead of whatever the caller had in memory.
                        ret = _itemManager.FindById(existItem.Id);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// The party list is filled before the base step runs, so SetupControlsForOpenExist can
        /// select its first row.
        /// </summary>
        protected override void LoadControlsDataForOpenExist()
        {
            LoadPartiesListViewData();

            base.LoadControlsDataForOpenExist();
        }

        /// <summary>
        /// Selects the first party row, if any, and shows its break rows with no break row
        /// selected. IsProcessing is raised around each programmatic selection so the
        /// SelectionChanged handlers return early instead of reloading.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            IsProcessing = true;

            if (partiesListView.Items.Count > 0)
            {
                partiesListView.SelectedIndex = 0;
                _itemVendor = partiesListView.Items.GetItemAt(0) as ItemVendor;
            }
            else
            {
                partiesListView.SelectedIndex = -1;
                _itemVendor = null;
            }

            // The flag is lowered before LoadPartyBreakOutDataGridData because that method raises
            // and lowers it by itself and ends with it false; it cannot be nested inside an outer
            // raised section.
            IsProcessing = false;

            LoadPartyBreakOutDataGridData();
            IsProcessing = true;
            partyBreakOutDataGrid.SelectedIndex = -1;
            IsProcessing = false;

            base.SetupControlsForOpenExist();
        }

        #endregion

        #region Party Information

        #region Data Loading

        /// <summary>
        /// Queries the item's party records according to the outside-processing flag and the
        /// list-all checkbox, stores them on Item.ItemVendorList and binds the list view to that
        /// same collection, so adds and removes on the item show up in the list without rebinding.
        /// </summary>
        private void LoadPartiesListViewData()
        {
            IsProcessing = true;

            // Detaching the view first stops it from reacting to the collection being replaced
            // below; IsProcessing is also raised so selection events from the rebind are ignored.
            partiesListView.ItemsSource = null;

            if (Item != null)
            {
                List<ItemVendor> itemVendorList = null;

                // Four queries are possible. Outside processing plus checked box lists every
                // record; outside processing plus unchecked box lists only records good until
                // today or later. Without outside processing the same pair is used without that
                // filter.
                if (_outsideProcessing == true)
                {
                    bool outsideProcessing = _outsideProcessing.Value;

                    if (listAllCheckBox.IsChecked == true)
                    {
                        itemVendorList = _itemVendorManager.FindByItemIdAndOutsideProcessing(Item.Id, outsideProcessing);
                    }
                    else
                    {
                        itemVendorList = _itemVendorManager.FindByItemIdAndOutsideProcessingAndGoodUntil(Item.Id, outsideProcessing, DateTime.Today);
                    }
                }
                else
                {
                    if (listAllCheckBox.IsChecked == true)
                    {
                        itemVendorList = _itemVendorManager.FindByItemId(Item.Id);
                    }
                    else
                    {
                        itemVendorList = _itemVendorManager.FindByItemIdAndGoodUntil(Item.Id, DateTime.Today);
                    }
                }

                // A null query result leaves whatever list the item already had in place rather
                // than clearing it.
                if (itemVendorList != null)
                {
                    Item.ItemVendorList = new ObservableCollection<ItemVendor>(itemVendorList);
                }
            }

            // Guarantees the list view is always bound to a real collection, empty when the item
            // has no party records, so Add and Remove on it work later.
            if (Item.ItemVendorList == null)
            {
                Item.ItemVendorList = new ObservableCollection<ItemVendor>();
            }

            partiesListView.ItemsSource = Item.ItemVendorList;

            SetupPartiesListView();

            IsProcessing = false;
        }

        #endregion

        #region List View

        /// <summary>
        /// Builds a fresh read-only GridView on every load: party name, customer and vendor flags,
        /// party part number, serial number, good-until date, primary flag, outside-processing flag
        /// and comment, in that order. AllowsColumnReorder lets the user drag columns.
        /// </summary>
        private void SetupPartiesListView()
        {
            GridView grid = new GridView();
            grid.AllowsColumnReorder = true;
            grid.Columns.Clear();

            int index = 0;

            GridViewColumn column = Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Party"), TextAlignment.Center, "Party.Name", TextAlignment.Left, null, Double.NaN);
            grid.Columns.Insert(index, column);
            index += 1;

            column = Setup.Setup.AddListViewBooleanColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Customer"), TextAlignment.Center, "Customer", null, null, Double.NaN);
            grid.Columns.Insert(index, column);
            index += 1;

            column = Setup.Setup.AddListViewBooleanColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Vendor"), TextAlignment.Center, "Vendor", null, null, Double.NaN);
            grid.Columns.Insert(index, column);
            index += 1;
            
            column = Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "PartyPartNumber"), TextAlignment.Center, "VendorPartNumber", TextAlignment.Left, null, Double.NaN);
            grid.Columns.Insert(index, column);
            index += 1;

            column = Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "SerialNumberShort"), TextAlignment.Center, "SerialNumber", TextAlignment.Left, null, Double.NaN);
            grid.Columns.Insert(index, column);
            index += 1;

            column = Setup.Setup.AddListViewDateColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "GoodUntil"), TextAlignment.Center, "GoodUntil", System.Windows.TextAlignment.Center, null, Double.NaN);
            grid.Columns.Insert(index, column);
            index += 1;

            column = Setup.Setup.AddListViewBooleanColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Primary"), TextAlignment.Center, "ItemVendorPrimary", null, null, Double.NaN);
            grid.Columns.Insert(index, column);
            index += 1;

            column = Setup.Setup.AddListViewBooleanColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "OutsideProcessing"), TextAlignment.Center, "OutsideProcessing", null, null, Double.NaN);
            grid.Columns.Insert(index, column);
            index += 1;

            column = Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Comment"), TextAlignment.Center, "Comment", TextAlignment.Left, null, Double.NaN);
            grid.Columns.Insert(index, column);
            index += 1;

            partiesListView.View = grid;
        }

        #endregion

        #region Party BreakOut

        /// <summary>
        /// Turns the eight numbered price-break field sets of _itemVendor into eight BreakOut rows
        /// for the grid. With a selected record there are always eight rows, even for empty breaks;
        /// with none the grid has no source.
        /// </summary>
        private void LoadPartyBreakOutDataGridData()
        {
            IsProcessing = true;

            partyBreakOutDataGrid.ItemsSource = null;

            if (_itemVendor != null)
            {
                // Sorting first means row N is filled from whatever SortBreakOuts leaves in the
                // Nth numbered fields.
                _itemVendor.SortBreakOuts();

                ObservableCollection<BreakOut> breakOutList = new ObservableCollection<BreakOut>();

                // OrderNumber ties each row to its numbered fields; CellValueChanged uses it to
                // pick which QuantityN/PriceN/etc. to write back.
                BreakOut breakOut = new BreakOut();

                breakOut.OrderNumber = 1;
                breakOut.PartyBreakOut = true;
                breakOut.Quantity = _itemVendor.Quantity1;
                breakOut.Price = _itemVendor.Price1;
                // Commodity price and percentage come from the item, not from the party record,
                // and are shown only on rows that have a quantity; a row without a quantity shows
                // them blank. The same rule repeats for all eight rows.
                if (breakOut.Quantity != null)
                {
                    breakOut.CommodityPrice = Item.CommodityPrice;
                    breakOut.CommodityPercentage = Item.CommodityPercentage;
                }
                else
                {
                    breakOut.CommodityPrice = null;
                    breakOut.CommodityPercentage = null;
                }
                breakOut.MarkupPercentage = _itemVendor.MarkupPercentage1;
                breakOut.SellPrice = _itemVendor.SellPrice1;
                breakOut.MSRP = _itemVendor.MSRP1;

                breakOutList.Add(breakOut);

                breakOut = new BreakOut();
                breakOut.OrderNumber = 2;
                breakOut.PartyBreakOut = true;
                breakOut.Quantity = _itemVendor.Quantity2;
                breakOut.Price = _itemVendor.Price2;
                if (breakOut.Quantity != null)
                {
                    breakOut.CommodityPrice = Item.CommodityPrice;
                    breakOut.CommodityPercentage = Item.CommodityPercentage;
                }
                else
                {
                    breakOut.CommodityPrice = null;
                    breakOut.CommodityPercentage = null;
                }
                breakOut.MarkupPercentage = _itemVendor.MarkupPercentage2;
                breakOut.SellPrice = _itemVendor.SellPrice2;
                breakOut.MSRP = _itemVendor.MSRP2;

                breakOutList.Add(breakOut);

                breakOut = new BreakOut();
                breakOut.OrderNumber = 3;
                breakOut.PartyBreakOut = true;
                breakOut.Quantity = _itemVendor.Quantity3;
                breakOut.Price = _itemVendor.Price3;
                if (breakOut.Quantity != null)
                {
                    breakOut.CommodityPrice = Item.CommodityPrice;
                    breakOut.CommodityPercentage = Item.CommodityPercentage;
                }
                else
                {
                    breakOut.CommodityPrice = null;
                    breakOut.CommodityPercentage = null;
                }
                breakOut.MarkupPercentage = _itemVendor.MarkupPercentage3;
                breakOut.SellPrice = _itemVendor.SellPrice3;
                breakOut.MSRP = _itemVendor.MSRP3;

                breakOutList.Add(breakOut);

                breakOut = new BreakOut();
                breakOut.OrderNumber = 4;
                breakOut.PartyBreakOut = true;
                breakOut.Quantity = _itemVendor.Quantity4;
                breakOut.Price = _itemVendor.Price4;
                if (breakOut.Quantity != null)
                {
                    breakOut.CommodityPrice = Item.CommodityPrice;
                    breakOut.CommodityPercentage = Item.CommodityPercentage;
                }
                else
                {
                    breakOut.CommodityPrice = null;
                    breakOut.CommodityPercentage = null;
                }
                breakOut.MarkupPercentage = _itemVendor.MarkupPercentage4;
                breakOut.SellPrice = _itemVendor.SellPrice4;
                breakOut.MSRP = _itemVendor.MSRP4;

                breakOutList.Add(breakOut);

                breakOut = new BreakOut();
                breakOut.OrderNumber = 5;
                breakOut.PartyBreakOut = true;
                breakOut.Quantity = _itemVendor.Quantity5;
                breakOut.Price = _itemVendor.Price5;
                if (breakOut.Quantity != null)
                {
                    breakOut.CommodityPrice = Item.CommodityPrice;
                    breakOut.CommodityPercentage = Item.CommodityPercentage;
                }
                else
                {
                    breakOut.CommodityPrice = null;
                    breakOut.CommodityPercentage = null;
                }
                breakOut.MarkupPercentage = _itemVendor.MarkupPercentage5;
                breakOut.SellPrice = _itemVendor.SellPrice5;
                breakOut.MSRP = _itemVendor.MSRP5;

                breakOutList.Add(breakOut);

                breakOut = new BreakOut();
                breakOut.OrderNumber = 6;
                breakOut.PartyBreakOut = true;
                breakOut.Quantity = _itemVendor.Quantity6;
                breakOut.Price = _itemVendor.Price6;
                if (breakOut.Quantity != null)
                {
                    breakOut.CommodityPrice = Item.CommodityPrice;
                    breakOut.CommodityPercentage = Item.CommodityPercentage;
                }
                else
                {
                    breakOut.CommodityPrice = null;
                    breakOut.CommodityPercentage = null;
                }
                breakOut.MarkupPercentage = _itemVendor.MarkupPercentage6;
                breakOut.SellPrice = _itemVendor.SellPrice6;
                breakOut.MSRP = _itemVendor.MSRP6;

                breakOutList.Add(breakOut);

                breakOut = new BreakOut();
                breakOut.OrderNumber = 7;
                breakOut.PartyBreakOut = true;
                breakOut.Quantity = _itemVendor.Quantity7;
                breakOut.Price = _itemVendor.Price7;
                if (breakOut.Quantity != null)
                {
                    breakOut.CommodityPrice = Item.CommodityPrice;
                    breakOut.CommodityPercentage = Item.CommodityPercentage;
                }
                else
                {
                    breakOut.CommodityPrice = null;
                    breakOut.CommodityPercentage = null;
                }
                breakOut.MarkupPercentage = _itemVendor.MarkupPercentage7;
                breakOut.SellPrice = _itemVendor.SellPrice7;
                breakOut.MSRP = _itemVendor.MSRP7;

                breakOutList.Add(breakOut);

                breakOut = new BreakOut();
                breakOut.OrderNumber = 8;
                breakOut.PartyBreakOut = true;
                breakOut.Quantity = _itemVendor.Quantity8;
                breakOut.Price = _itemVendor.Price8;
                if (breakOut.Quantity != null)
                {
                    breakOut.CommodityPrice = Item.CommodityPrice;
                    breakOut.CommodityPercentage = Item.CommodityPercentage;
                }
                else
                {
                    breakOut.CommodityPrice = null;
                    breakOut.CommodityPercentage = null;
                }
                breakOut.MarkupPercentage = _itemVendor.MarkupPercentage8;
                breakOut.SellPrice = _itemVendor.SellPrice8;
                breakOut.MSRP = _itemVendor.MSRP8;

                breakOutList.Add(breakOut);

                // The grid gets its source only when a record is selected; otherwise it stays null
                // from the reset above while the columns are still rebuilt.
                partyBreakOutDataGrid.ItemsSource = breakOutList;
            }

            SetupPartyBreakOutDataGrid();

            partyBreakOutDataGrid.UpdateLayout();

            IsProcessing = false;
        }

        /// <summary>
        /// Rebuilds the grid columns in this order: Quantity, BaseCost (bound to Price),
        /// CommodityPrice, CommodityPercentage, markup or margin, SellPrice, MSRP. The header texts
        /// matter beyond display, because CellValueChanged finds out which column was edited by
        /// comparing header text with these same localized strings.
        /// </summary>
        private void SetupPartyBreakOutDataGrid()
        {
            partyBreakOutDataGrid.Columns.Clear();

            int index = 0;

            LorraniaDataGridQuantityColumn column0 = new LorraniaDataGridQuantityColumn();
            column0.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
            column0.ColumnMode = ColumnMode.Updatable;
            column0.Binding = new Binding("Quantity");
            column0.Width = System.Windows.Controls.DataGridLength.Auto;

            partyBreakOutDataGrid.Columns.Insert(index, column0);
            index += 1;

            LorraniaDataGridCurrencyColumn column3 = new LorraniaDataGridCurrencyColumn();
            column3.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "BaseCost"));
            column3.ColumnMode = ColumnMode.Updatable;
            column3.Binding = new Binding("Price");
            column3.Width = System.Windows.Controls.DataGridLength.Auto;

            partyBreakOutDataGrid.Columns.Insert(index, column3);
            index += 1;

            LorraniaDataGridCurrencyColumn column4 = new LorraniaDataGridCurrencyColumn();
            column4.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CommodityPrice"));
            // The two commodity columns are disabled because their values come from the item and
            // are never written back to the party record.
            column4.IsEnabled = false;
            column4.Binding = new Binding("CommodityPrice");
            column4.Width = System.Windows.Controls.DataGridLength.Auto;

            partyBreakOutDataGrid.Columns.Insert(index, column4);
            index += 1;

            LorraniaDataGridPercentColumn column5 = new LorraniaDataGridPercentColumn();
            column5.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CommodityPercentage"));
            column5.IsEnabled = false;
            column5.Binding = new Binding("CommodityPercentage");
            column5.Width = System.Windows.Controls.DataGridLength.Auto;

            partyBreakOutDataGrid.Columns.Insert(index, column5);
            index += 1;

            // One column bound to MarkupPercentage serves both modes. Only its header changes with
            // the division's UseMarkup setting, and CellValueChanged reads the same setting to
            // choose the markup or margin formula for the value stored there.
            LorraniaDataGridPercentColumn column1 = new LorraniaDataGridPercentColumn();
            bool useMarkup = false;
            if (UserContext.CurrentDivision.DivisionParameter != null) 
            {
                if (UserContext.CurrentDivision.DivisionParameter.UseMarkup == true)
                {
                    useMarkup = true;
                }
            }
            if (useMarkup)
            {
                column1.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MarkupPercentage"));
            }
            else
            {
                column1.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MarginPercentage"));
            }
            column1.ColumnMode = ColumnMode.Updatable;
            column1.Binding = new Binding("MarkupPercentage");
            column1.Width = System.Windows.Controls.DataGridLength.Auto;

            partyBreakOutDataGrid.Columns.Insert(index, column1);
            index += 1;

            LorraniaDataGridCurrencyColumn column2 = new LorraniaDataGridCurrencyColumn();
            column2.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SellPrice"));
            column2.ColumnMode = ColumnMode.Updatable;
            column2.Binding = new Binding("SellPrice");
            column2.Width = System.Windows.Controls.DataGridLength.Auto;

            partyBreakOutDataGrid.Columns.Insert(index, column2);
            index += 1;

            LorraniaDataGridCurrencyColumn column = new LorraniaDataGridCurrencyColumn();
            column.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MSRP"));
            column.ColumnMode = ColumnMode.Updatable;
            column.Binding = new Binding("MSRP");
            column.Width = System.Windows.Controls.DataGridLength.Auto;

            partyBreakOutDataGrid.Columns.Insert(index, column);
            index += 1;

            // User preferences are applied after all columns exist, so saved layout settings have
            // columns to apply to.
            partyBreakOutDataGrid.LoadUserPreferences();
        }

        #endregion

        #endregion

        #region Save Methodology

        /// <summary>
        /// Validation and correction run before SaveData. After a successful save the item is
        /// opened again through OpenExist, so lists and grids show the stored state.
        /// </summary>
        protected override void Save()
        {
            if (ValidateSaveData())
            {
                CorrectSaveData();

                if (SaveData())
                {
                    OpenExist(this.EditData);
                }
            }
        }

        /// <summary>
        /// Saves the whole item, with its party records as held on it, inside a transaction.
        /// Returns true when there is no item or no manager (nothing to do); returns false only
        /// when the save throws.
        /// </summary>
        protected override bool SaveData()
        {
            if (Item != null && _itemManager != null)
            {
                IsProcessing = true;

                try
                {
                    // Complete is reached only if Save returns normally; an exception leaves the
                    // scope without Complete, and disposing the transaction then does not commit
                    // it.
                    using (LorraniaTransaction scope = new LorraniaTransaction())
                    {
                        _itemManager.Save(Item);

                        scope.Complete();
                    }

                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    // On failure the error text includes the full exception, IsEdit stays as it
                    // was and the processing flag is cleared before returning false, so Save skips
                    // the reload.
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));

                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            // IsEdit was cleared above only on the success path, which turns Save and Reset off
            // the next time button states are refreshed.
            return true;
        }

        #endregion

        #region Control Event

        private void SelectButton_Click(object sender, RoutedEventArgs e)
        {
            SelectItemVendor();
        }

        /// <summary>
        /// Returns whatever record is current, which may be null if nothing is selected, though the
        /// Select button is disabled in that case. The OK result tells the caller to read
        /// SelectedItemVendor.
        /// </summary>
        private void SelectItemVendor()
        {
            SelectedItemVendor = _itemVendor;

            DialogResult = System.Windows.Forms.DialogResult.OK;

            CloseWindow();
        }

        #endregion

        #region Filter

        /// <summary>
        /// Switching to "list all" re-runs the query and moves the selection to the first row. The
        /// early return keeps the handler from running when the checkbox changes while the code is
        /// already busy.
        /// </summary>
        private void ListAllCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing == true)
            {
                return;
            }

            LoadPartiesListViewData();

            IsProcessing = true;

            if (partiesListView.Items.Count > 0)
            {
                partiesListView.SelectedIndex = 0;
                _itemVendor = partiesListView.Items.GetItemAt(0) as ItemVendor;
            }
            else
            {
                partiesListView.SelectedIndex = -1;
                _itemVendor = null;
            }

            IsProcessing = false;

            LoadPartyBreakOutDataGridData();

            IsProcessing = true;
            partyBreakOutDataGrid.SelectedIndex = -1;
            IsProcessing = false;
        }

        /// <summary>
        /// Same steps as the Checked handler. LoadPartiesListViewData reads the checkbox state
        /// itself, so unchecking limits the list to records good until today or later.
        /// </summary>
        private void ListAllCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing == true)
            {
                return;
            }

            LoadPartiesListViewData();

            IsProcessing = true;

            if (partiesListView.Items.Count > 0)
            {
                partiesListView.SelectedIndex = 0;
                _itemVendor = partiesListView.Items.GetItemAt(0) as ItemVendor;
            }
            else
            {
                partiesListView.SelectedIndex = -1;
                _itemVendor = null;
            }

            IsProcessing = false;

            LoadPartyBreakOutDataGridData();

            IsProcessing = true;
            partyBreakOutDataGrid.SelectedIndex = -1;
            IsProcessing = false;
        }

        #endregion

        #region Party

        #region Listview

        /// <summary>
        /// Only the Select button state is refreshed here, and that state depends on the party
        /// list, not on the break grid.
        /// </summary>
        private void PartyBreakOutDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            SetSelectButtonStatus();
        }

        /// <summary>
        /// A user-driven party selection changes _itemVendor and rebuilds the break rows for it.
        /// With a record selected the grid has eight rows and row 0 gets selected; with none the
        /// grid is empty and the index becomes -1.
        /// </summary>
        private void PartiesListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            _itemVendor = partiesListView.SelectedItem as ItemVendor;

            LoadPartyBreakOutDataGridData();

            int selectionIndex = -1;

            if (partyBreakOutDataGrid.Items.Count > 0)
            {
                selectionIndex = 0;
            }

            // Guarding this selection change keeps PartyBreakOutDataGrid_SelectionChanged from
            // running for it.
            IsProcessing = true;
            partyBreakOutDataGrid.SelectedIndex = selectionIndex;
            IsProcessing = false;

            SetSelectButtonStatus();
        }

        /// <summary>
        /// Double-click edits the current record only for users whose modify privilege is exactly
        /// true; the same rule that enables the Edit button.
        /// </summary>
        private void PartiesListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (MaintenancePermission.ModifyPrivilege != true)
            {
                return;
            }

            EditParty();
        }

        #endregion

        #region Control Event

        /// <summary>
        /// Opens the maintenance dialog on the current record. A null result means the dialog was
        /// dismissed and nothing changes. A returned record is prepared, saved at once when the
        /// item already exists, then swapped into the item's list and shown.
        /// </summary>
        private void EditParty()
        {
            if (_itemVendor != null)
            {
                ItemVendor itemVendor = UIManager.UIManager.ShowItemPartyMaintenanceDialog(_itemVendor, this.Item.ItemType, this.Item);

                if (itemVendor != null)
                {
                    CorrectSaveItemPartyData(ref itemVendor);

                    // For a stored item the party record is written on its own right away. If that
                    // fails the method returns before touching the list, so the list and the
                    // database stay alike.
                    if (!Item.IsNew)
                    {
                        if (!SaveItemPartyData(ref itemVendor))
                        {
                            return;
                        }
                    }

                    IsProcessing = true;

                    // SaveItemPartyData may have replaced itemVendor with a freshly read copy, so
                    // the list gets that copy in place of the old _itemVendor.
                    Item.ReplaceItemVendor(_itemVendor, itemVendor);

                    partiesListView.SelectedItem = itemVendor;
                    _itemVendor = itemVendor;

                    IsProcessing = false;

                    LoadPartyBreakOutDataGridData();

                    // For a new item, nothing is stored yet, so the change just marks the item as
                    // edited and waits for the main Save.
                    if (Item.IsNew)
                    {
                        ChangeEditStatus();
                    }
                    else
                    {
                        SetMainButtonsStatus();
                    }
                }
            }
        }

        /// <summary>
        /// Fills in the record's Item when the dialog left it empty, by reading the current item
        /// from storage by id, then sorts the breaks so the numbered fields are in the order the
        /// grid shows.
        /// </summary>
        private void CorrectSaveItemPartyData(ref ItemVendor itemVendor)
        {
            IsProcessing = true;

            if (itemVendor.Item == null)
            {
                itemVendor.Item = _itemManager.FindById(Item.Id);
            }

            if (itemVendor != null)
            {
                itemVendor.SortBreakOuts();
            }

            IsProcessing = false;
        }

        /// <summary>
        /// Saves one party record and then reads it back by id through the ref parameter, so the
        /// caller continues with the stored version, including any values set on save. Returns
        /// false only when saving or reading throws, after showing the error.
        /// </summary>
        private bool SaveItemPartyData(ref ItemVendor itemVendor)
        {
            if (itemVendor != null && _itemVendorManager != null)
            {
                IsProcessing = true;

                try
                {
                    _itemVendorManager.Save(itemVendor);

                    itemVendor = _itemVendorManager.FindById(itemVendor.Id);
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("ItemMaintenance", "UnableSaveItemVendorErrorDialogMessage", ex.ToString()));

                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }
            
            return true;
        }

        private void AddPartyButton_Click(object sender, RoutedEventArgs e)
        {
            AddParty();
        }

        /// <summary>
        /// Opens the maintenance dialog with no record to create a new one for this item. The
        /// prepare, save-if-stored and refresh steps match EditParty, except the result is added to
        /// the item's list instead of replacing an entry.
        /// </summary>
        private void AddParty()
        {
            ItemVendor itemVendor = UIManager.UIManager.ShowItemPartyMaintenanceDialog(null, Item.ItemType, Item);

            if (itemVendor != null)
            {
                CorrectSaveItemPartyData(ref itemVendor);

                if (!Item.IsNew)
                {
                    if (!SaveItemPartyData(ref itemVendor))
                    {
                        return;
                    }
                }

                IsProcessing = true;

                Item.AddItemVendor(itemVendor);

                partiesListView.SelectedItem = itemVendor;
                _itemVendor = itemVendor;

                IsProcessing = false;

                LoadPartyBreakOutDataGridData();
                IsProcessing = true;

                IsProcessing = false;

                if (Item.IsNew)
                {
                    ChangeEditStatus();
                }
                else
                {
                    SetMainButtonsStatus();
                }
            }
        }

        private void EditPartyButton_Click(object sender, RoutedEventArgs e)
        {
            EditParty();
        }

        private void DeletePartyButton_Click(object sender, RoutedEventArgs e)
        {
            DeleteParty();
        }

        /// <summary>
        /// Deletes the current record after the user confirms. On a stored item it is deleted in
        /// storage first; on success it is removed from the item's list and the selection moves to
        /// a neighbour row.
        /// </summary>
        private void DeleteParty()
        {
            if (_itemVendor != null)
            {
                if (ConfirmDeleteParty())
                {
                    if (ValidateDeletePartyData())
                    {
                        // The position is taken before removal, because afterwards the record is
                        // no longer in the list to look up.
                        int selectionIndex = partiesListView.Items.IndexOf(_itemVendor);

                        if (!Item.IsNew)
                        {
                            if (!DeletePartyData())
                            {
                                return;
                            }
                        }

                        IsProcessing = true;

                        // The list view is bound to Item.ItemVendorList, so removing from it
                        // removes the row; the count below is already the new count.
                        Item.ItemVendorList.Remove(_itemVendor);

                        // Selection moves to the row above, or stays at 0, which now holds the
                        // former second row. Example with three rows: deleting index 2 selects
                        // index 1, deleting index 0 selects the new index 0, and deleting the only
                        // row gives -1 and no selection.
                        if (partiesListView.Items.Count > 0)
                        {
                            if (selectionIndex > 0)
                            {
                                selectionIndex -= 1;
                            }
                        }
                        else 
                        {
                            selectionIndex = -1;
                        }

                        ItemVendor itemVendor = null;
                        if (selectionIndex >= 0)
                        {
                            itemVendor = partiesListView.Items.GetItemAt(selectionIndex) as ItemVendor;
                        }

                        partiesListView.SelectedItem = itemVendor;
                        _itemVendor = itemVendor;

                        LoadPartyBreakOutDataGridData();

                        IsProcessing = false;

                        if (Item.IsNew)
                        {
                            ChangeEditStatus();
                        }
                        else 
                        {
                            SetMainButtonsStatus();
                        }
                    }
                }
            }
        }

        private bool ConfirmDeleteParty()
        {
            return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("ItemMaintenance", "DeleteItemVendorConfirmationDialogMessage"));
        }

        /// <summary>
        /// Always allows the delete; DeleteParty calls it between confirmation and removal.
        /// </summary>
        private bool ValidateDeletePartyData()
        {
            return true;
        }

        /// <summary>
        /// Deletes the current record in storage. Returns true when there is nothing to delete or
        /// no manager, and false after showing the error when the delete throws, which makes
        /// DeleteParty stop before changing the list.
        /// </summary>
        private bool DeletePartyData()
        {
            if (_itemVendor != null && _itemVendorManager != null)
            {
                IsProcessing = true;

                try
                {
                    _itemVendorManager.Delete(_itemVendor);
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("ItemMaintenance", "UnableDeleteItemVendorErrorDialogMessage", ex.ToString()));

                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        #endregion

        #endregion

        #region PartyBreakOut

        #region Datagrid

        /// <summary>
        /// Runs after a break cell changes. It fills defaults or clears the row depending on the
        /// quantity, recalculates sell price or markup/margin depending on which column was edited,
        /// and copies the row into the matching numbered fields of _itemVendor, marking the dialog
        /// as edited.
        /// </summary>
        private void PartyBreakOutDataGrid_CellValueChanged(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            BreakOut breakOut = partyBreakOutDataGrid.SelectedItem as BreakOut;

            if (breakOut == null)
            {
                return;
            }

            IsProcessing = true;

            // A row with a quantity gets a default markup for the item type and the item's
            // commodity values where they are empty. Clearing the quantity clears every value on
            // the row, so an empty break stores no price data.
            if (breakOut.Quantity != null)
            {
                if (breakOut.MarkupPercentage == null)
                {
                    breakOut.MarkupPercentage = SetMarkupPercentage();
                }

                if (breakOut.CommodityPrice == null)
                {
                    breakOut.CommodityPrice = Item.CommodityPrice;
                }

                if (breakOut.CommodityPercentage == null)
                {
                    breakOut.CommodityPercentage = Item.CommodityPercentage;
                }
            }
            else
            {
                breakOut.Price = null;
                breakOut.CommodityPrice = null;
                breakOut.CommodityPercentage = null;
                breakOut.MarkupPercentage = null;
                breakOut.SellPrice = null;
                breakOut.MSRP = null;
            }

            // Missing commodity values count as 0 in the cost basis below, so a row without them
            // is priced on Price alone.
            decimal commodityPrice = 0;
            if (breakOut.CommodityPrice != null)
            {
                commodityPrice = breakOut.CommodityPrice.Value;
            }

            decimal commoditPercentage = 0;
            if (breakOut.CommodityPercentage != null)
            {
                commoditPercentage = breakOut.CommodityPercentage.Value;
            }

            // The edited column comes from the event's original source; if that source is not a
            // bound column, or its header is not the custom header type, no recalculation happens
            // and the row is only copied back.
            LorraniaDataGridBoundColumn column = e.OriginalSource as LorraniaDataGridBoundColumn;

            if (column != null)
            {
                LorraniaDataGridColumnHeader columnHeader = column.Header as LorraniaDataGridColumnHeader;

                if (columnHeader != null)
                {
                    // No recalculation happens without a base cost, so edits to Quantity or MSRP,
                    // or edits while Price is empty, only copy the row back.
                    if (breakOut.Price != null)
                    {
                        bool useMarkup = false;
                        if (UserContext.CurrentDivision.DivisionParameter != null)
                        {
                            if (UserContext.CurrentDivision.DivisionParameter.UseMarkup == true)
                            {
                                useMarkup = true;
                            }
                        }
                        decimal price = breakOut.Price.Value;
                        decimal sellPrice1 = price;
                        // The cost basis is the base cost plus the commodity price raised by its
                        // percentage. Example: Price 10, CommodityPrice 2, CommodityPercentage 50
                        // gives 10 + 2 × 1.5 = 13.
                        sellPrice1 += commodityPrice * (1 + commoditPercentage / 100);

                        // The edited column is found by its header text, so it must match the text
                        // SetupPartyBreakOutDataGrid used. A new base cost keeps the markup/margin
                        // and recomputes the sell price when a percentage exists; otherwise it
                        // keeps the sell price and recomputes the percentage.
                        if (columnHeader.Content.ToString() == LorraniaGUILanguage.GetGUIText("Common", "BaseCost"))
                        {
                            // Markup mode multiplies: basis 13 with 20 gives 13 × 1.2 = 15.6.
                            // Margin mode divides: basis 13 with 20 gives 13 / 0.8 = 16.25.
                            if (breakOut.MarkupPercentage != null)
                            {
                                decimal sellPrice = breakOut.MarkupPercentage.Value;
                                if (useMarkup)
                                {
                                    breakOut.SellPrice = sellPrice1 * (1 + sellPrice / 100);
                                }
                                else
                                {
                                    // A margin of exactly 100 would divide by zero, so the sell
                                    // price is cleared instead.
                                    if (sellPrice != 100)
                                    {
                                        breakOut.SellPrice = sellPrice1 / (1 - sellPrice / 100);
                                    }
                                    else
                                    {
                                        breakOut.SellPrice = null;
                                    }
                                }
                            }
                            else 
                            {
                                // The reverse formulas recover the percentage from a sell price.
                                // Markup uses the cost basis as divisor: (15.6 − 13) / 13 × 100 =
                                // 20. Margin uses the sell price: (16.25 − 13) / 16.25 × 100 = 20.
                                // A zero divisor clears the percentage.
                                if (breakOut.SellPrice != null)
                                {
                                    decimal sellPrice = breakOut.SellPrice.Value;
                                    if (useMarkup)
                                    {
                                        if (sellPrice1 != 0)
                                        {
                                            breakOut.MarkupPercentage = ((sellPrice - sellPrice1) / sellPrice1) * 100;
                                        }
                                        else 
                                        {
                                            breakOut.MarkupPercentage = null;
                                        }
                                    }
                                    else
                                    {
                                        if (sellPrice != 0)
                                        {
                                            breakOut.MarkupPercentage = ((sellPrice - sellPrice1) / sellPrice) *100;
                                        }
                                        else 
                                        {
                                            breakOut.MarkupPercentage = null;
                                        }
                                    }
                                }
                            }
                        }
                        else if (columnHeader.Content.ToString() == LorraniaGUILanguage.GetGUIText("Common", "MarkupPercentage")
                            || columnHeader.Content.ToString() == LorraniaGUILanguage.GetGUIText("Common", "MarginPercentage"))
                        {
                            // Editing the markup/margin column recomputes the sell price with the
                            // same formulas as the base cost branch; either header text matches,
                            // since only one of them is shown depending on UseMarkup.
                            if (breakOut.MarkupPercentage != null)
                            {
                                decimal sellPrice = breakOut.MarkupPercentage.Value;
                                if (useMarkup)
                                {
                                    breakOut.SellPrice = sellPrice1 * (1 + sellPrice / 100);
                                }
                                else
                                {
                                    if (sellPrice != 100)
                                    {
                                        breakOut.SellPrice = sellPrice1 / (1 - sellPrice / 100);
                                    }
                                    else
                                    {
                                        breakOut.SellPrice = null;
                                    }
                                }
                            }
                            else 
                            {
                                // Clearing the percentage sets the sell price to the bare cost
                                // basis, meaning no markup.
                                breakOut.SellPrice = sellPrice1;
                            }
                        }
                        else if (columnHeader.Content.ToString() == LorraniaGUILanguage.GetGUIText("Common", "SellPrice"))
                        {
                            // Editing the sell price recomputes the percentage with the reverse
                            // formulas. Clearing the sell price leaves the percentage as it was.
                            if (breakOut.SellPrice != null)
                            {
                                decimal sellPrice = breakOut.SellPrice.Value;
                                if (useMarkup)
                                {
                                    if (sellPrice1 != 0)
                                    {
                                        breakOut.MarkupPercentage = ((sellPrice - sellPrice1) / sellPrice1) * 100;
                                    }
                                    else 
                                    {
                                        breakOut.MarkupPercentage = null;
                                    }
                                }
                                else 
                                {
                                    if (sellPrice != 0)
                                    {
                                        breakOut.MarkupPercentage = ((sellPrice - sellPrice1) / sellPrice) * 100;
                                    }
                                    else 
                                    {
                                        breakOut.MarkupPercentage = null;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // An open cell edit is cancelled while the numbered fields are written and started
            // again afterwards, so the grid ends in the same editing state it was in.
            bool isEditing = partyBreakOutDataGrid.IsEditing;

            if (isEditing)
            {
                partyBreakOutDataGrid.CancelEdit();
            }

            // OrderNumber picks which numbered set of the record receives the row. Commodity
            // values are not copied, because they belong to the item.
            switch (breakOut.OrderNumber)
            {
                case 2:
                    {
                        _itemVendor.Quantity2 = breakOut.Quantity;
                        _itemVendor.Price2 = breakOut.Price;
                        _itemVendor.MarkupPercentage2 = breakOut.MarkupPercentage;
                        _itemVendor.SellPrice2 = breakOut.SellPrice;
                        _itemVendor.MSRP2 = breakOut.MSRP;
                    }
                    break;

                case 3:
                    {
                        _itemVendor.Quantity3 = breakOut.Quantity;
                        _itemVendor.Price3 = breakOut.Price;
                        _itemVendor.MarkupPercentage3 = breakOut.MarkupPercentage;
                        _itemVendor.SellPrice3 = breakOut.SellPrice;
                        _itemVendor.MSRP3 = breakOut.MSRP;
                    }
                    break;

                case 4:
                    {
                        _itemVendor.Quantity4 = breakOut.Quantity;
                        _itemVendor.Price4 = breakOut.Price;
                        _itemVendor.MarkupPercentage4 = breakOut.MarkupPercentage;
                        _itemVendor.SellPrice4 = breakOut.SellPrice;
                        _itemVendor.MSRP4 = breakOut.MSRP;
                    }
                    break;

                case 5:
                    {
                        _itemVendor.Quantity5 = breakOut.Quantity;
                        _itemVendor.Price5 = breakOut.Price;
                        _itemVendor.MarkupPercentage5 = breakOut.MarkupPercentage;
                        _itemVendor.SellPrice5 = breakOut.SellPrice;
                        _itemVendor.MSRP5 = breakOut.MSRP;
                    }
                    break;

                case 6:
                    {
                        _itemVendor.Quantity6 = breakOut.Quantity;
                        _itemVendor.Price6 = breakOut.Price;
                        _itemVendor.MarkupPercentage6 = breakOut.MarkupPercentage;
                        _itemVendor.SellPrice6 = breakOut.SellPrice;
                        _itemVendor.MSRP6 = breakOut.MSRP;
                    }
                    break;

                case 7:
                    {
                        _itemVendor.Quantity7 = breakOut.Quantity;
                        _itemVendor.Price7 = breakOut.Price;
                        _itemVendor.MarkupPercentage7 = breakOut.MarkupPercentage;
                        _itemVendor.SellPrice7 = breakOut.SellPrice;
                        _itemVendor.MSRP7 = breakOut.MSRP;
                    }
                    break;

                case 8:
                    {
                        _itemVendor.Quantity8 = breakOut.Quantity;
                        _itemVendor.Price8 = breakOut.Price;
                        _itemVendor.MarkupPercentage8 = breakOut.MarkupPercentage;
                        _itemVendor.SellPrice8 = breakOut.SellPrice;
                        _itemVendor.MSRP8 = breakOut.MSRP;
                    }
                    break;

                // Row 1 is handled by the default branch, so any order number outside 2–8 also
                // writes to the first set.
                default:
                    {
                        _itemVendor.Quantity1 = breakOut.Quantity;
                        _itemVendor.Price1 = breakOut.Price;
                        _itemVendor.MarkupPercentage1 = breakOut.MarkupPercentage;
                        _itemVendor.SellPrice1 = breakOut.SellPrice;
                        _itemVendor.MSRP1 = breakOut.MSRP;
                    }
                    break;
            }

            if (isEditing)
            {
                partyBreakOutDataGrid.BeginEdit();
            }

            // The record is flagged as changed so a later save of the item includes it; IsEdit
            // then turns on Save and Reset through SetMainButtonsStatus.
            _itemVendor.IsChanged = true;

            // The selected row is brought back in line with the current cell's row, while the flag
            // is still raised so the grid's SelectionChanged handler returns early.
            if (partyBreakOutDataGrid.SelectedItem != partyBreakOutDataGrid.CurrentItem)
            {
                partyBreakOutDataGrid.SelectedItem = partyBreakOutDataGrid.CurrentItem;
            }

            IsProcessing = false;
            IsEdit = true;

            SetMainButtonsStatus();
        }

        /// <summary>
        /// Supplies the default markup for a newly quantified break: the division's percentage for
        /// the item type's code, read from the matching DivisionParameter property. Returns null
        /// when there is no division, no division parameters or an item type code not listed here.
        /// </summary>
        private decimal? SetMarkupPercentage()
        {
            if (UserContext.CurrentDivision != null && UserContext.CurrentDivision.DivisionParameter != null)
            {
                switch (Item.ItemType.Code)
                {
                    case "003":
                        return UserContext.CurrentDivision.DivisionParameter.HardwareMarkupPercentage;
                    case "006":
                        return UserContext.CurrentDivision.DivisionParameter.KitMarkupPercentage;
                    case "002":
                        return UserContext.CurrentDivision.DivisionParameter.MaterialMarkupPercentage;
                    case "004":
                        return UserContext.CurrentDivision.DivisionParameter.MiscellaneousMarkupPercentage;
                    case "005":
                        return UserContext.CurrentDivision.DivisionParameter.OutsideProcessingMarkupPercentage;
                    case "001":
                        return UserContext.CurrentDivision.DivisionParameter.StandardMarkupPercentage;
                }
            }

            return null;
        }

        #endregion

        #endregion
    }
}
