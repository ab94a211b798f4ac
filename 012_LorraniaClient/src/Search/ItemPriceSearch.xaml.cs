/*
 * Shows one item's price break-outs and lets the user edit them, pick one to hand back, and
 * maintain the parties linked to the item. Initialize resolves the three managers, and GetData
 * reloads a saved item by Id. LoadControlsDataForOpenExist fills the item break-out grid, the
 * party list and the quote-line list. SetupControlsForOpenExist then selects the first party and
 * fills the party break-out grid from it. Cell edits recompute sell price or markup and copy the
 * row back into the matching numbered slot on Item or on _itemVendor. The shared IsProcessing flag
 * keeps the event handlers quiet while code itself changes grids or selections.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using Lorrania.Controls;
using Lorrania.Services;
using Lorrania.BusinessObjects;
using Lorrania.Resources;
using Lorrania.Client.Setup;
using Lorrania.Client.UIManager;
using Lorrania.Client.Controls;
using Lorrania.Persistence;
using ServiceManager = Lorrania.Services.Maintenance.Service;

namespace Lorrania.Client.Search
{
    /// <summary>
    /// Interaction logic for ItemPriceSearch
    /// </summary>
    public partial class ItemPriceSearch : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// Used to reload the item by Id in GetData, to persist it in SaveData, and to fetch the
        /// owning item when an edited party has none attached.
        /// </summary>
        private ServiceManager.IItemManager _itemManager;
        /// <summary>
        /// Lists the parties of the item, and for items that are already stored it saves, reloads
        /// and deletes single party records straight away.
        /// </summary>
        private ServiceManager.IItemVendorManager _itemVendorManager;
        /// <summary>
        /// Read-only source for the quote-line list. Nothing in this control writes through it.
        /// </summary>
        private ServiceManager.IRequestForQuoteLineManager _requestForQuoteLineManager;

        /// <summary>
        /// Party currently shown in the party break-out grid, and the object that party cell edits
        /// are written into. It is null when no party is selected. Edit and add set it to the
        /// instance returned by the dialog or reloaded from the manager, and delete moves it to a
        /// neighbouring party.
        /// </summary>
        private ItemVendor _itemVendor;

        /// <summary>
        /// Set only by SelectBreakOut, just before the dialog closes with OK, so it stays null when
        /// the window is closed any other way. It holds the grid row object itself. Its
        /// PartyBreakOut flag tells the caller whether the row came from the item grid or the party
        /// grid.
        /// </summary>
        public BreakOut SelectedBreakOut { get; set; }

        /// <summary>
        /// Gets or sets the data of the user control.
        /// </summary>
        private Item Item
        {
            // Reads the base class's WorkingData as an Item. It yields null when WorkingData holds
            // something else, which the load methods check before use.
            get { return WorkingData as Item; }
            set { WorkingData = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemPriceSearch"/> class.
        /// </summary>
        public ItemPriceSearch(Item currentItem)
        {
            // The passed item becomes EditData before the XAML is built. Save later passes the
            // same EditData to OpenExist to reload after a successful save.
            EditData = currentItem;
            InitializeComponent();
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
            // The managers are resolved before base.Initialize runs, so any load that the base
            // triggers can use them. GetData and SaveData still allow for a null item manager.
            _itemManager = ManagerFactory.GetInstance().GetManager<ServiceManager.IItemManager>();
            _itemVendorManager = ManagerFactory.GetInstance().GetManager<ServiceManager.IItemVendorManager>();
            _requestForQuoteLineManager = ManagerFactory.GetInstance().GetManager<ServiceManager.IRequestForQuoteLineManager>();
            // The module and permission codes are set before base.Initialize, which is where
            // MaintenancePermission is expected to be available for the button checks below.
            MaintenanceModuleCode = "013";
            MaintenanceModulePermissionCode = "013001";
            base.Initialize();
        }

        /// <summary>
        /// Initializes the data binding relations.
        /// </summary>
        protected override void SetBinding()
        {
            // Each header field binds by property-path name to the presented item. Only these four
            // item properties are bound directly; break-out values go through the grids instead.
            partNumberTextBox.SetBinding(LorraniaTextBox.TextProperty, "PartNumber");
            descriptionTextBox.SetBinding(LorraniaTextBox.TextProperty, "Description");
            stockWidthTextBox.SetBinding(LorraniaMeasureTextBox.ValueProperty, "StockWidth");
            stockLengthTextBox.SetBinding(LorraniaMeasureTextBox.ValueProperty, "StockLength");
        }

        /// <summary>
        /// Sets the status of the main buttons.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            // Save/Reset button
            if (!IsEdit)
            {
                // Save and Reset follow IsEdit. A break-out cell edit sets IsEdit to true, and
                // SaveData clears it after a successful save, which disables both buttons again.
                saveButton.IsEnabled = false;
                resetButton.IsEnabled = false;
            }
            else
            {
                saveButton.IsEnabled = true;
                resetButton.IsEnabled = true;
            }

            // ModifyPrivilege is a nullable bool, so only an explicit true enables adding. Null
            // and false both disable the button.
            addPartyButton.IsEnabled = (MaintenancePermission.ModifyPrivilege == true) ? true : false;

            // Edit and delete need both a selected party row and the modify privilege. With no row
            // selected they stay disabled whatever the privilege is.
            if (partiesListView.SelectedIndex < 0)
            {
                editPartyButton.IsEnabled = false;
                deletePartyButton.IsEnabled = false;
            }
            else
            {
                editPartyButton.IsEnabled = (MaintenancePermission.ModifyPrivilege == true) ? true : false;
                deletePartyButton.IsEnabled = (MaintenancePermission.ModifyPrivilege == true) ? true : false;
            }

            // The select button depends on the break-out grids and not on the permission. It is
            // refreshed here and from the grid selection handlers.
            SetSelectButtonStatus();
        }

        /// <summary>
        /// Sets the status of the select button.
        /// </summary>
        private void SetSelectButtonStatus()
        {
            // Selection in either grid enables the button, even when that grid sits on the tab
            // that is not shown. SelectBreakOut reads only the grid of the visible tab, so a click
            // can then find no row and leave the window open.
            if (breakOutDataGrid.SelectedIndex >= 0 || partyBreakOutDataGrid.SelectedIndex >= 0)
            {
                selectButton.IsEnabled = true;
            }
            else
            {
                selectButton.IsEnabled = false;
            }
        }

        /// <summary>
        /// Gets the specific data from existing data source.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            // Returns the object to edit. A new item is returned as the same instance that was
            // passed in, so edits act on the caller's object. A stored item is fetched fresh by
            // Id. The result is null when the input is not an Item or when the item manager is
            // missing.
            BusinessEntityBase data = null;

            Item currentDBItem = existData as Item;
            if (currentDBItem != null)
            {
                // IsNew decides whether there is anything to reload. A new item has no stored copy
                // to fetch.
                if (currentDBItem.IsNew) // New
                {
                    Item newItem = new Item();
                    newItem.CopyIncludeChildrenFrom(currentDBItem);
                    data = currentDBItem;
                }
                else // Edit
                {
                    if (_itemManager != null)
                    {
                        // For an existing item, reloading by Id discards any in-memory state that
                        // the caller's instance carried.
                        data = _itemManager.FindById(currentDBItem.Id);
                    }
                }
            }

            return data;
        }

        /// <summary>
        /// Loads the specific data for open exist operation.
        /// </summary>
        protected override void LoadControlsDataForOpenExist()
        {
            // CalculateBreakOuts(true) runs first so that the item grid reads already calculated
            // slot values. The base call comes last, after all three lists have their data.
            Item.CalculateBreakOuts(true);
            LoadBreakOutDataGridData();
            LoadPartiesListViewData();
            LoadRQFListViewData();

            base.LoadControlsDataForOpenExist();
        }

        /// <summary>
        /// Loads the break out data grid data.
        /// </summary>
        private void LoadBreakOutDataGridData()
        {
            // While IsProcessing is true, the selection and cell handlers return at once. Clearing
            // and refilling the grid therefore does not trigger recalculation or button updates.
            IsProcessing = true;
            // ItemsSource is cleared first, so a null Item leaves an empty grid whose columns are
            // still built below.
            breakOutDataGrid.ItemsSource = null;
            if (Item != null)
            {
                // The slots are sorted before they are copied, so rows appear in sorted order.
                // OrderNumber keeps each row tied to its slot for the write-back in
                // BreakOutDataGrid_CellValueChanged.
                Item.SortBreakOuts();
                // All eight rows are always built, one per numbered slot on Item, including slots
                // with no quantity. This gives the user blank rows to fill in.
                ObservableCollection<BreakOut> breakOutList = new ObservableCollection<BreakOut>();

                // Each row is a detached BreakOut built from Item's slot fields. Editing a row
                // changes Item only when the cell handler copies the values back by OrderNumber.
                BreakOut breakOut1 = new BreakOut();
                breakOut1.OrderNumber = 1;
                breakOut1.PartyBreakOut = false;
                breakOut1.Quantity = Item.Quantity1;
                breakOut1.Price = Item.Price1;
                // The commodity values are item-wide and are shown only on rows that have a
                // quantity. For example, if Quantity3 is null, row 3 shows no commodity price or
                // percentage, while Price3, markup, sell price and MSRP are still copied.
                if (breakOut1.Quantity.HasValue)
                {
                    breakOut1.CommodityPrice = Item.CommodityPrice;
                    breakOut1.CommodityPercentage = Item.CommodityPercentage;
                }
                else
                {
                    breakOut1.CommodityPrice = null;
                    breakOut1.CommodityPercentage = null;
                }
                // Markup, sell price and MSRP are copied whether or not the slot has a quantity.
                breakOut1.MarkupPercentage = Item.MarkupPercentage1;
                breakOut1.SellPrice = Item.SellPrice1;
                breakOut1.MSRP = Item.MSRP1;
                breakOutList.Add(breakOut1);

                // Slots 2 through 8 repeat slot 1 field for field, differing only in OrderNumber
                // and in which numbered Item properties they read.
                BreakOut breakOut2 = new BreakOut();
                breakOut2.OrderNumber = 2;
                breakOut2.PartyBreakOut = false;
                breakOut2.Quantity = Item.Quantity2;
                breakOut2.Price = Item.Price2;
                if (breakOut2.Quantity.HasValue)
                {
                    breakOut2.CommodityPrice = Item.CommodityPrice;
                    breakOut2.CommodityPercentage = Item.CommodityPercentage;
                }
                else
                {
                    breakOut2.CommodityPrice = null;
                    breakOut2.CommodityPercentage = null;
                }
                breakOut2.MarkupPercentage = Item.MarkupPercentage2;
                breakOut2.SellPrice = Item.SellPrice2;
                breakOut2.MSRP = Item.MSRP2;
                breakOutList.Add(breakOut2);

                BreakOut breakOut3 = new BreakOut();
                breakOut3.OrderNumber = 3;
                breakOut3.PartyBreakOut = false;
                breakOut3.Quantity = Item.Quantity3;
                breakOut3.Price = Item.Price3;
                if (breakOut3.Quantity.HasValue)
                {
                    breakOut3.CommodityPrice = Item.CommodityPrice;
                    breakOut3.CommodityPercentage = Item.CommodityPercentage;
                }
                else
                {
                    breakOut3.CommodityPrice = null;
                    breakOut3.CommodityPercentage = null;
                }
                breakOut3.MarkupPercentage = Item.MarkupPercentage3;
                breakOut3.SellPrice = Item.SellPrice3;
                breakOut3.MSRP = Item.MSRP3;
                breakOutList.Add(breakOut3);

                BreakOut breakOut4 = new BreakOut();
                breakOut4.OrderNumber = 4;
                breakOut4.PartyBreakOut = false;
                breakOut4.Quantity = Item.Quantity4;
                breakOut4.Price = Item.Price4;
                if (breakOut4.Quantity.HasValue)
                {
                    breakOut4.CommodityPrice = Item.CommodityPrice;
                    breakOut4.CommodityPercentage = Item.CommodityPercentage;
                }
                else
                {
                    breakOut4.CommodityPrice = null;
                    breakOut4.CommodityPercentage = null;
                }
                breakOut4.MarkupPercentage = Item.MarkupPercentage4;
                breakOut4.SellPrice = Item.SellPrice4;
                breakOut4.MSRP = Item.MSRP4;
                breakOutList.Add(breakOut4);

                BreakOut breakOut5 = new BreakOut();
                breakOut5.OrderNumber = 5;
                breakOut5.PartyBreakOut = false;
                breakOut5.Quantity = Item.Quantity5;
                breakOut5.Price = Item.Price5;
                if (breakOut5.Quantity.HasValue)
                {
                    breakOut5.CommodityPrice = Item.CommodityPrice;
                    breakOut5.CommodityPercentage = Item.CommodityPercentage;
                }
                else
                {
                    breakOut5.CommodityPrice = null;
                    breakOut5.CommodityPercentage = null;
                }
                breakOut5.MarkupPercentage = Item.MarkupPercentage5;
                breakOut5.SellPrice = Item.SellPrice5;
                breakOut5.MSRP = Item.MSRP5;
                breakOutList.Add(breakOut5);

                BreakOut breakOut6 = new BreakOut();
                breakOut6.OrderNumber = 6;
                breakOut6.PartyBreakOut = false;
                breakOut6.Quantity = Item.Quantity6;
                breakOut6.Price = Item.Price6;
                if (breakOut6.Quantity.HasValue)
                {
                    breakOut6.CommodityPrice = Item.CommodityPrice;
                    breakOut6.CommodityPercentage = Item.CommodityPercentage;
                }
                else
                {
                    breakOut6.CommodityPrice = null;
                    breakOut6.CommodityPercentage = null;
                }
                breakOut6.MarkupPercentage = Item.MarkupPercentage6;
                breakOut6.SellPrice = Item.SellPrice6;
                breakOut6.MSRP = Item.MSRP6;
                breakOutList.Add(breakOut6);

                BreakOut breakOut7 = new BreakOut();
                breakOut7.OrderNumber = 7;
                breakOut7.PartyBreakOut = false;
                breakOut7.Quantity = Item.Quantity7;
                breakOut7.Price = Item.Price7;
                if (breakOut7.Quantity.HasValue)
                {
                    breakOut7.CommodityPrice = Item.CommodityPrice;
                    breakOut7.CommodityPercentage = Item.CommodityPercentage;
                }
                else
                {
                    breakOut7.CommodityPrice = null;
                    breakOut7.CommodityPercentage = null;
                }
                breakOut7.MarkupPercentage = Item.MarkupPercentage7;
                breakOut7.SellPrice = Item.SellPrice7;
                breakOut7.MSRP = Item.MSRP7;
                breakOutList.Add(breakOut7);

                BreakOut breakOut8 = new BreakOut();
                breakOut8.OrderNumber = 8;
                breakOut8.PartyBreakOut = false;
                breakOut8.Quantity = Item.Quantity8;
                breakOut8.Price = Item.Price8;
                if (breakOut8.Quantity.HasValue)
                {
                    breakOut8.CommodityPrice = Item.CommodityPrice;
                    breakOut8.CommodityPercentage = Item.CommodityPercentage;
                }
                else
                {
                    breakOut8.CommodityPrice = null;
                    breakOut8.CommodityPercentage = null;
                }
                breakOut8.MarkupPercentage = Item.MarkupPercentage8;
                breakOut8.SellPrice = Item.SellPrice8;
                breakOut8.MSRP = Item.MSRP8;
                breakOutList.Add(breakOut8);

                // The grid gets the collection only when Item exists. Because it is an
                // ObservableCollection, adding or removing rows would show in the grid without
                // rebinding.
                breakOutDataGrid.ItemsSource = breakOutList;
            }
            // The columns are rebuilt on every load, after the data is attached. UpdateLayout then
            // forces the grid to measure and arrange the new rows straight away.
            SetupBreakOutDataGrid();
            breakOutDataGrid.UpdateLayout();

            IsProcessing = false;
        }

        /// <summary>
        /// Setups the break out data grid.
        /// </summary>
        private void SetupBreakOutDataGrid()
        {
            // Clearing first stops repeated loads from stacking duplicate columns. orderColumn
            // inserts each new column after the previous one, giving seven columns in a fixed
            // order.
            breakOutDataGrid.Columns.Clear();
            int orderColumn = 0;
            LorraniaDataGridQuantityColumn quantityColumn = new LorraniaDataGridQuantityColumn();
            // The header texts set here are what BreakOutDataGrid_CellValueChanged compares
            // against to tell which column was edited. Changing a header key here without changing
            // the handler stops the recalculation for that column.
            quantityColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
            quantityColumn.ColumnMode = ColumnMode.Mandatory;
            quantityColumn.Binding = new Binding("Quantity");
            quantityColumn.Width = DataGridLength.Auto;
            breakOutDataGrid.Columns.Insert(orderColumn, quantityColumn);
            orderColumn++;

            LorraniaDataGridCurrencyColumn basePriceColumn = new LorraniaDataGridCurrencyColumn();
            basePriceColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "BaseCost"));
            basePriceColumn.ColumnMode = ColumnMode.Mandatory;
            basePriceColumn.Binding = new Binding("Price");
            basePriceColumn.Width = DataGridLength.Auto;
            breakOutDataGrid.Columns.Insert(orderColumn, basePriceColumn);
            orderColumn++;

            LorraniaDataGridCurrencyColumn commodityPriceColumn = new LorraniaDataGridCurrencyColumn();
            commodityPriceColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CommodityPrice"));
            // The commodity columns are not editable. Their values come from Item, and the cell
            // handler refills them when they are null.
            commodityPriceColumn.IsEnabled = false;
            commodityPriceColumn.Binding = new Binding("CommodityPrice");
            commodityPriceColumn.Width = DataGridLength.Auto;
            breakOutDataGrid.Columns.Insert(orderColumn, commodityPriceColumn);
            orderColumn++;

            LorraniaDataGridPercentColumn commodityPercentageColumn = new LorraniaDataGridPercentColumn();
            commodityPercentageColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CommodityPercentage"));
            commodityPercentageColumn.IsEnabled = false;
            commodityPercentageColumn.Binding = new Binding("CommodityPercentage");
            commodityPercentageColumn.Width = DataGridLength.Auto;
            breakOutDataGrid.Columns.Insert(orderColumn, commodityPercentageColumn);
            orderColumn++;

            LorraniaDataGridPercentColumn markupPercentageColumn = new LorraniaDataGridPercentColumn();
            // useMarkup is false unless DivisionParameter exists and UseMarkup is explicitly true.
            // It chooses the header label here, and the cell handler reads the same setting to
            // choose between the markup and margin formulas.
            bool useMarkup = false;
            if (UserContext.CurrentDivision.DivisionParameter != null)
            {
                useMarkup = UserContext.CurrentDivision.DivisionParameter.UseMarkup == true ? true : false;
            }
            if (useMarkup)
            {
                markupPercentageColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MarkupPercentage"));
            }
            else
            {
                markupPercentageColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MarginPercentage"));
            }
            // The column binds to MarkupPercentage under either label, so one stored value is read
            // as markup or as margin depending on the division setting.
            markupPercentageColumn.ColumnMode = ColumnMode.Mandatory;
            markupPercentageColumn.Binding = new Binding("MarkupPercentage");
            markupPercentageColumn.Width = DataGridLength.Auto;
            breakOutDataGrid.Columns.Insert(orderColumn, markupPercentageColumn);
            orderColumn++;

            LorraniaDataGridCurrencyColumn sellPriceColumn = new LorraniaDataGridCurrencyColumn();
            sellPriceColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SellPrice"));
            sellPriceColumn.ColumnMode = ColumnMode.Mandatory;
            sellPriceColumn.Binding = new Binding("SellPrice");
            sellPriceColumn.Width = DataGridLength.Auto;
            breakOutDataGrid.Columns.Insert(orderColumn, sellPriceColumn);
            orderColumn++;

            LorraniaDataGridCurrencyColumn mSRPColumn = new LorraniaDataGridCurrencyColumn();
            mSRPColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MSRP"));
            mSRPColumn.ColumnMode = ColumnMode.Mandatory;
            mSRPColumn.Binding = new Binding("MSRP");
            mSRPColumn.Width = DataGridLength.Auto;
            breakOutDataGrid.Columns.Insert(orderColumn, mSRPColumn);
            orderColumn++;

            // User preferences are loaded only after all seven columns exist.
            breakOutDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// Loads the parties list view data.
        /// </summary>
        private void LoadPartiesListViewData()
        {
            IsProcessing = true;
            partiesListView.ItemsSource = null;
            if (Item != null)
            {
                // The party list is fetched fresh from the vendor manager by item Id on every
                // load, replacing Item.ItemVendorList. A null result keeps whatever list Item
                // already had.
                List<ItemVendor> itemVendorList = _itemVendorManager.FindByItemId(Item.Id);
                if (itemVendorList != null)
                {
                    Item.ItemVendorList = new ObservableCollection<ItemVendor>(itemVendorList);
                }
            }
            // Makes sure Item always has a list, so the list view binds to a real collection and
            // the later Add, Replace and Remove calls have something to work on.
            if (Item.ItemVendorList == null)
            {
                Item.ItemVendorList = new ObservableCollection<ItemVendor>();
            }
            // The view binds to Item's own collection, so a removal through ItemVendorList.Remove
            // in DeleteParty shows in the list without rebinding.
            partiesListView.ItemsSource = Item.ItemVendorList;

            SetupPartiesListView();
            IsProcessing = false;
        }

        /// <summary>
        /// Setups the parties list view.
        /// </summary>
        private void SetupPartiesListView()
        {
            // A new GridView is built on each load and replaces the previous view.
            // AllowsColumnReorder lets the user drag columns.
            GridView partiesGridView = new GridView();
            partiesGridView.AllowsColumnReorder = true;
            partiesGridView.Columns.Clear();
            int orderColumn = 0;
            // The Setup helpers build each column from a mode, a localized header, alignments and
            // a binding path. "Party.Name" reads through the linked party object.
            GridViewColumn partyColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.Visible, LorraniaGUILanguage.GetGUIText("Common", "Party"),
                TextAlignment.Center, "Party.Name", TextAlignment.Left);
            partiesGridView.Columns.Insert(orderColumn, partyColumn);
            orderColumn++;
            // The boolean helper is used for flag properties such as Customer, Vendor,
            // ItemVendorPrimary and OutsideProcessing, while text and date helpers serve the rest.
            GridViewColumn customerColumn = Setup.Setup.AddListViewBooleanColumn(ColumnMode.Visible, LorraniaGUILanguage.GetGUIText("Common", "Customer"),
                TextAlignment.Center, "Customer");
            partiesGridView.Columns.Insert(orderColumn, customerColumn);
            orderColumn++;
            GridViewColumn vendorColumn = Setup.Setup.AddListViewBooleanColumn(ColumnMode.Visible, LorraniaGUILanguage.GetGUIText("Common", "Vendor"),
                TextAlignment.Center, "Vendor");
            partiesGridView.Columns.Insert(orderColumn, vendorColumn);
            orderColumn++;
            GridViewColumn vendorPartNumberColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.Visible, LorraniaGUILanguage.GetGUIText("Common", "PartyPartNumber"),
                TextAlignment.Center, "VendorPartNumber", TextAlignment.Left);
            partiesGridView.Columns.Insert(orderColumn, vendorPartNumberColumn);
            orderColumn++;
            GridViewColumn serialNumberColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.Visible, LorraniaGUILanguage.GetGUIText("Common", "SerialNumberShort"),
                TextAlignment.Center, "SerialNumber", TextAlignment.Left);
            partiesGridView.Columns.Insert(orderColumn, serialNumberColumn);
            orderColumn++;
            GridViewColumn goodUntilColumn = Setup.Setup.AddListViewDateColumn(ColumnMode.Visible, LorraniaGUILanguage.GetGUIText("Common", "GoodUntil"),
                TextAlignment.Center, "GoodUntil", TextAlignment.Center);
            partiesGridView.Columns.Insert(orderColumn, goodUntilColumn);
            orderColumn++;
            GridViewColumn primaryColumn = Setup.Setup.AddListViewBooleanColumn(ColumnMode.Visible, LorraniaGUILanguage.GetGUIText("Common", "Primary"),
                TextAlignment.Center, "ItemVendorPrimary");
            partiesGridView.Columns.Insert(orderColumn, primaryColumn);
            orderColumn++;
            GridViewColumn outsideProcessingColumn = Setup.Setup.AddListViewBooleanColumn(ColumnMode.Visible, LorraniaGUILanguage.GetGUIText("Common", "OutsideProcessing"),
                TextAlignment.Center, "OutsideProcessing");
            partiesGridView.Columns.Insert(orderColumn, outsideProcessingColumn);
            orderColumn++;
            GridViewColumn commentColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.Visible, LorraniaGUILanguage.GetGUIText("Common", "Comment"),
                TextAlignment.Center, "Comment", TextAlignment.Left);
            partiesGridView.Columns.Insert(orderColumn, commentColumn);
            orderColumn++;

            // The view is assigned only after all of its columns are in place.
            partiesListView.View = partiesGridView;
        }

        /// <summary>
        /// Loads the RQF list view data.
        /// </summary>
        private void LoadRQFListViewData()
        {
            // The quote-line list is read-only here. If the manager returns null, or Item is null,
            // ItemsSource stays null and the list shows nothing.
            IsProcessing = true;
            rfqListView.ItemsSource = null;
            if (Item != null)
            {
                List<RequestForQuoteLine> requestForQuotedLineList = _requestForQuoteLineManager.FindByItemId(Item.Id);
                if (requestForQuotedLineList != null)
                {
                    // A plain List is bound, so changes made to it later would not refresh the
                    // view. The list is rebuilt only when this method runs again.
                    rfqListView.ItemsSource = requestForQuotedLineList;
                }
            }

            SetupRQFListView();
            IsProcessing = false;
        }

        /// <summary>
        /// Setups the RQF list view.
        /// </summary>
        private void SetupRQFListView()
        {
            #region "Setup RQF list view"
            // The columns are added in the fixed order shown, which is the order in which they
            // first appear. The user can reorder them afterwards.
            GridView rfqGridView = new GridView();
            rfqGridView.AllowsColumnReorder = true;
            rfqGridView.Columns.Clear();
            int orderColumn = 0;
            GridViewColumn rfqFKColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.Visible, LorraniaGUILanguage.GetGUIText("Common", "RequestForQuoteNumber"),
                TextAlignment.Center, "RequestForQuoteFK", TextAlignment.Left);
            rfqGridView.Columns.Insert(orderColumn, rfqFKColumn);
            orderColumn++;
            GridViewColumn quoteFKColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.Visible, LorraniaGUILanguage.GetGUIText("Common", "QuoteNumber"),
                TextAlignment.Center, "QuoteFK", TextAlignment.Left);
            rfqGridView.Columns.Insert(orderColumn, quoteFKColumn);
            orderColumn++;
            // The create date binds through the parent quote ("RequestForQuote.CreateDate") rather
            // than to a property of the line itself.
            GridViewColumn createDateColumn = Setup.Setup.AddListViewDateColumn(ColumnMode.Visible, LorraniaGUILanguage.GetGUIText("Common", "CreateDate"),
                TextAlignment.Center, "RequestForQuote.CreateDate", TextAlignment.Left);
            rfqGridView.Columns.Insert(orderColumn, createDateColumn);
            orderColumn++;
            GridViewColumn priceTypeFKColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.Visible, LorraniaGUILanguage.GetGUIText("Common", "PriceType"),
                TextAlignment.Center, "PriceTypeFK", TextAlignment.Left);
            rfqGridView.Columns.Insert(orderColumn, priceTypeFKColumn);
            orderColumn++;
            GridViewColumn priceColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.Visible, LorraniaGUILanguage.GetGUIText("Common", "RequestForQuotePrice"),
                TextAlignment.Center, "Price", TextAlignment.Left);
            rfqGridView.Columns.Insert(orderColumn, priceColumn);
            orderColumn++;
            GridViewColumn quantityColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.Visible, LorraniaGUILanguage.GetGUIText("Common", "Quantity"),
                TextAlignment.Center, "Quantity", TextAlignment.Left);
            rfqGridView.Columns.Insert(orderColumn, quantityColumn);
            orderColumn++;
            // Markup is the only column built with the percent helper and create date the only one
            // built with the date helper. Every other cost and price value uses the plain text
            // helper.
            GridViewColumn markupPercentageColumn = Setup.Setup.AddListViewPercentColumn(ColumnMode.Visible, LorraniaGUILanguage.GetGUIText("Common", "MarkupPercentage"),
                TextAlignment.Center, "MarkupPercentage", TextAlignment.Left);
            rfqGridView.Columns.Insert(orderColumn, markupPercentageColumn);
            orderColumn++;
            GridViewColumn costColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.Visible, LorraniaGUILanguage.GetGUIText("Common", "Cost"),
                TextAlignment.Center, "Cost", TextAlignment.Left);
            rfqGridView.Columns.Insert(orderColumn, costColumn);
            orderColumn++;
            GridViewColumn surchargeColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.Visible, LorraniaGUILanguage.GetGUIText("Common", "Surcharge"),
                TextAlignment.Center, "Surcharge", TextAlignment.Left);
            rfqGridView.Columns.Insert(orderColumn, surchargeColumn);
            orderColumn++;
            GridViewColumn extendedPriceColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.Visible, LorraniaGUILanguage.GetGUIText("Common", "ExtendedPrice"),
                TextAlignment.Center, "ExtendedPrice", TextAlignment.Left);
            rfqGridView.Columns.Insert(orderColumn, extendedPriceColumn);
            orderColumn++;
            GridViewColumn estimatedHoursColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.Visible, LorraniaGUILanguage.GetGUIText("Common", "EstimatedHours"),
                TextAlignment.Center, "EstimatedHours", TextAlignment.Left);
            rfqGridView.Columns.Insert(orderColumn, estimatedHoursColumn);
            orderColumn++;
            GridViewColumn setupTimeColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.Visible, LorraniaGUILanguage.GetGUIText("Common", "SetupTime"),
                TextAlignment.Center, "SetupTime", TextAlignment.Left);
            rfqGridView.Columns.Insert(orderColumn, setupTimeColumn);
            orderColumn++;
            GridViewColumn setupLaborCostColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.Visible, LorraniaGUILanguage.GetGUIText("Common", "SetupLaborCost"),
                TextAlignment.Center, "SetupLaborCost", TextAlignment.Left);
            rfqGridView.Columns.Insert(orderColumn, setupLaborCostColumn);
            orderColumn++;
            GridViewColumn setupEquipmentChargeColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.Visible, LorraniaGUILanguage.GetGUIText("Common", "SetupEquipmentCharge"),
                TextAlignment.Center, "SetupEquipmentCharge", TextAlignment.Left);
            rfqGridView.Columns.Insert(orderColumn, setupEquipmentChargeColumn);
            orderColumn++;
            GridViewColumn setupCostColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.Visible, LorraniaGUILanguage.GetGUIText("Common", "SetupCost"),
                TextAlignment.Center, "SetupCost", TextAlignment.Left);
            rfqGridView.Columns.Insert(orderColumn, setupCostColumn);
            orderColumn++;
            GridViewColumn setupPriceColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.Visible, LorraniaGUILanguage.GetGUIText("Common", "SetupPrice"),
                TextAlignment.Center, "SetupPrice", TextAlignment.Left);
            rfqGridView.Columns.Insert(orderColumn, setupPriceColumn);
            orderColumn++;
            GridViewColumn runTimeColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.Visible, LorraniaGUILanguage.GetGUIText("Common", "RunTime"),
                TextAlignment.Center, "RunTime", TextAlignment.Left);
            rfqGridView.Columns.Insert(orderColumn, runTimeColumn);
            orderColumn++;
            GridViewColumn runLaborCostColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.Visible, LorraniaGUILanguage.GetGUIText("Common", "RunLaborCost"),
                TextAlignment.Center, "RunLaborCost", TextAlignment.Left);
            rfqGridView.Columns.Insert(orderColumn, runLaborCostColumn);
            orderColumn++;
            GridViewColumn runEquipmentChargeColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.Visible, LorraniaGUILanguage.GetGUIText("Common", "RunEquipmentCharge"),
                TextAlignment.Center, "RunEquipmentCharge", TextAlignment.Left);
            rfqGridView.Columns.Insert(orderColumn, runEquipmentChargeColumn);
            orderColumn++;
            GridViewColumn runCostColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.Visible, LorraniaGUILanguage.GetGUIText("Common", "RunCost"),
                TextAlignment.Center, "RunCost", TextAlignment.Left);
            rfqGridView.Columns.Insert(orderColumn, runCostColumn);
            orderColumn++;
            GridViewColumn runPriceColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.Visible, LorraniaGUILanguage.GetGUIText("Common", "RunPrice"),
                TextAlignment.Center, "RunPrice", TextAlignment.Left);
            rfqGridView.Columns.Insert(orderColumn, runPriceColumn);
            orderColumn++;
            GridViewColumn laborCostColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.Visible, LorraniaGUILanguage.GetGUIText("Common", "LaborCost"),
                TextAlignment.Center, "LaborCost", TextAlignment.Left);
            rfqGridView.Columns.Insert(orderColumn, laborCostColumn);
            orderColumn++;
            GridViewColumn equipmentChargeColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.Visible, LorraniaGUILanguage.GetGUIText("Common", "EquipmentCharge"),
                TextAlignment.Center, "EquipmentCharge", TextAlignment.Left);
            rfqGridView.Columns.Insert(orderColumn, equipmentChargeColumn);
            orderColumn++;
            GridViewColumn materialUnitCostColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.Visible, LorraniaGUILanguage.GetGUIText("Common", "MaterialUnitCostShort"),
                TextAlignment.Center, "MaterialUnitCost", TextAlignment.Left);
            rfqGridView.Columns.Insert(orderColumn, materialUnitCostColumn);
            orderColumn++;
            GridViewColumn materialUnitPriceColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.Visible, LorraniaGUILanguage.GetGUIText("Common", "MaterialUnitPriceShort"),
                TextAlignment.Center, "MaterialUnitPrice", TextAlignment.Left);
            rfqGridView.Columns.Insert(orderColumn, materialUnitPriceColumn);
            orderColumn++;
            GridViewColumn hardwareUnitCostColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.Visible, LorraniaGUILanguage.GetGUIText("Common", "HardwareUnitCostShort"),
                TextAlignment.Center, "HardwareUnitCost", TextAlignment.Left);
            rfqGridView.Columns.Insert(orderColumn, hardwareUnitCostColumn);
            orderColumn++;
            GridViewColumn hardwareUnitPriceColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.Visible, LorraniaGUILanguage.GetGUIText("Common", "HardwareUnitPriceShort"),
                TextAlignment.Center, "HardwareUnitPrice", TextAlignment.Left);
            rfqGridView.Columns.Insert(orderColumn, hardwareUnitPriceColumn);
            orderColumn++;
            GridViewColumn outsideProcessingUnitCostColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.Visible, LorraniaGUILanguage.GetGUIText("Common", "OutsideProcessingUnitCostShort"),
                TextAlignment.Center, "OutsideProcessingUnitCost", TextAlignment.Left);
            rfqGridView.Columns.Insert(orderColumn, outsideProcessingUnitCostColumn);
            orderColumn++;
            GridViewColumn outsideProcessingUnitPriceColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.Visible, LorraniaGUILanguage.GetGUIText("Common", "OutsideProcessingUnitPriceShort"),
                TextAlignment.Center, "OutsideProcessingUnitPrice", TextAlignment.Left);
            rfqGridView.Columns.Insert(orderColumn, outsideProcessingUnitPriceColumn);
            orderColumn++;
            GridViewColumn toolingChargeColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.Visible, LorraniaGUILanguage.GetGUIText("Common", "ToolingCharge"),
                TextAlignment.Center, "ToolingCharge", TextAlignment.Left);
            rfqGridView.Columns.Insert(orderColumn, toolingChargeColumn);
            orderColumn++;

            rfqListView.View = rfqGridView;
            #endregion
        }

        /// <summary>
        /// Setups the controls for open exist operation.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            // The first party is selected while IsProcessing is true, so
            // PartiesListView_SelectionChanged does not run. _itemVendor is set by hand instead,
            // and the party grid is loaded once explicitly below. With no parties, both end up
            // empty.
            IsProcessing = true;
            // Clearing the item grid's selection means the select button starts disabled until the
            // user picks a row.
            breakOutDataGrid.SelectedIndex = -1;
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

            // This call sits outside the guarded block because LoadPartyBreakOutDataGridData sets
            // and clears IsProcessing itself.
            LoadPartyBreakOutDataGridData();

            IsProcessing = true;
            // The party grid's selection is cleared too, so neither break-out grid starts with a
            // selected row.
            partyBreakOutDataGrid.SelectedIndex = -1;
            IsProcessing = false;

            base.SetupControlsForOpenExist();
        }

        /// <summary>
        /// Loads the party break out data grid data.
        /// </summary>
        private void LoadPartyBreakOutDataGridData()
        {
            // Mirrors LoadBreakOutDataGridData but reads the slots of the selected party. A null
            // _itemVendor leaves the party grid empty while its columns are still built.
            IsProcessing = true;
            partyBreakOutDataGrid.ItemsSource = null;
            if (_itemVendor != null)
            {
                // The party's slots are sorted before they are copied, so OrderNumber ties each
                // row back to the same sorted slot when the cell handler writes it back.
                _itemVendor.SortBreakOuts();
                ObservableCollection<BreakOut> breakOutList = new ObservableCollection<BreakOut>();

                BreakOut breakOut1 = new BreakOut();
                breakOut1.OrderNumber = 1;
                // PartyBreakOut is true on every row of this grid. This flag lets a caller of
                // SelectedBreakOut tell party rows from item rows.
                breakOut1.PartyBreakOut = true;
                breakOut1.Quantity = _itemVendor.Quantity1;
                breakOut1.Price = _itemVendor.Price1;
                if (breakOut1.Quantity.HasValue)
                {
                    // The commodity values come from Item, not from the party. Every party
                    // therefore shows the same item-wide commodity price and percentage on rows
                    // that have a quantity.
                    breakOut1.CommodityPrice = Item.CommodityPrice;
                    breakOut1.CommodityPercentage = Item.CommodityPercentage;;
                }
                else
                {
                    breakOut1.CommodityPrice = null;
                    breakOut1.CommodityPercentage = null;
                }
                breakOut1.MarkupPercentage = _itemVendor.MarkupPercentage1;
                breakOut1.SellPrice = _itemVendor.SellPrice1;
                breakOut1.MSRP = _itemVendor.MSRP1;
                breakOutList.Add(breakOut1);

                // Slots 2 through 8 repeat slot 1, each reading the matching numbered properties
                // of _itemVendor.
                BreakOut breakOut2 = new BreakOut();
                breakOut2.OrderNumber = 2;
                breakOut2.PartyBreakOut = true;
                breakOut2.Quantity = _itemVendor.Quantity2;
                breakOut2.Price = _itemVendor.Price2;
                if (breakOut2.Quantity.HasValue)
                {
                    breakOut2.CommodityPrice = Item.CommodityPrice;
                    breakOut2.CommodityPercentage = Item.CommodityPercentage;
                }
                else
                {
                    breakOut2.CommodityPrice = null;
                    breakOut2.CommodityPercentage = null;
                }
                breakOut2.MarkupPercentage = _itemVendor.MarkupPercentage2;
                breakOut2.SellPrice = _itemVendor.SellPrice2;
                breakOut2.MSRP = _itemVendor.MSRP2;
                breakOutList.Add(breakOut2);

                BreakOut breakOut3 = new BreakOut();
                breakOut3.OrderNumber = 3;
                breakOut3.PartyBreakOut = true;
                breakOut3.Quantity = _itemVendor.Quantity3;
                breakOut3.Price = _itemVendor.Price3;
                if (breakOut3.Quantity.HasValue)
                {
                    breakOut3.CommodityPrice = Item.CommodityPrice;
                    breakOut3.CommodityPercentage = Item.CommodityPercentage;
                }
                else
                {
                    breakOut3.CommodityPrice = null;
                    breakOut3.CommodityPercentage = null;
                }
                breakOut3.MarkupPercentage = _itemVendor.MarkupPercentage3;
                breakOut3.SellPrice = _itemVendor.SellPrice3;
                breakOut3.MSRP = _itemVendor.MSRP3;
                breakOutList.Add(breakOut3);

                BreakOut breakOut4 = new BreakOut();
                breakOut4.OrderNumber = 4;
                breakOut4.PartyBreakOut = true;
                breakOut4.Quantity = _itemVendor.Quantity4;
                breakOut4.Price = _itemVendor.Price4;
                if (breakOut4.Quantity.HasValue)
                {
                    breakOut4.CommodityPrice = Item.CommodityPrice;
                    breakOut4.CommodityPercentage = Item.CommodityPercentage;
                }
                else
                {
                    breakOut4.CommodityPrice = null;
                    breakOut4.CommodityPercentage = null;
                }
                breakOut4.MarkupPercentage = _itemVendor.MarkupPercentage4;
                breakOut4.SellPrice = _itemVendor.SellPrice4;
                breakOut4.MSRP = _itemVendor.MSRP4;
                breakOutList.Add(breakOut4);

                BreakOut breakOut5 = new BreakOut();
                breakOut5.OrderNumber = 5;
                breakOut5.PartyBreakOut = true;
                breakOut5.Quantity = _itemVendor.Quantity5;
                breakOut5.Price = _itemVendor.Price5;
                if (breakOut5.Quantity.HasValue)
                {
                    breakOut5.CommodityPrice = Item.CommodityPrice;
                    breakOut5.CommodityPercentage = Item.CommodityPercentage;
                }
                else
                {
                    breakOut5.CommodityPrice = null;
                    breakOut5.CommodityPercentage = null;
                }
                breakOut5.MarkupPercentage = _itemVendor.MarkupPercentage5;
                breakOut5.SellPrice = _itemVendor.SellPrice5;
                breakOut5.MSRP = _itemVendor.MSRP5;
                breakOutList.Add(breakOut5);

                BreakOut breakOut6 = new BreakOut();
                breakOut6.OrderNumber = 6;
                breakOut6.PartyBreakOut = true;
                breakOut6.Quantity = _itemVendor.Quantity6;
                breakOut6.Price = _itemVendor.Price6;
                if (breakOut6.Quantity.HasValue)
                {
                    breakOut6.CommodityPrice = Item.CommodityPrice;
                    breakOut6.CommodityPercentage = Item.CommodityPercentage;
                }
                else
                {
                    breakOut6.CommodityPrice = null;
                    breakOut6.CommodityPercentage = null;
                }
                breakOut6.MarkupPercentage = _itemVendor.MarkupPercentage6;
                breakOut6.SellPrice = _itemVendor.SellPrice6;
                breakOut6.MSRP = _itemVendor.MSRP6;
                breakOutList.Add(breakOut6);

                BreakOut breakOut7 = new BreakOut();
                breakOut7.OrderNumber = 7;
                breakOut7.PartyBreakOut = true;
                breakOut7.Quantity = _itemVendor.Quantity7;
                breakOut7.Price = _itemVendor.Price7;
                if (breakOut7.Quantity.HasValue)
                {
                    breakOut7.CommodityPrice = Item.CommodityPrice;
                    breakOut7.CommodityPercentage = Item.CommodityPercentage;
                }
                else
                {
                    breakOut7.CommodityPrice = null;
                    breakOut7.CommodityPercentage = null;
                }
                breakOut7.MarkupPercentage = _itemVendor.MarkupPercentage7;
                breakOut7.SellPrice = _itemVendor.SellPrice7;
                breakOut7.MSRP = _itemVendor.MSRP7;
                breakOutList.Add(breakOut7);

                BreakOut breakOut8 = new BreakOut();
                breakOut8.OrderNumber = 8;
                breakOut8.PartyBreakOut = true;
                breakOut8.Quantity = _itemVendor.Quantity8;
                breakOut8.Price = _itemVendor.Price8;
                if (breakOut8.Quantity.HasValue)
                {
                    breakOut8.CommodityPrice = Item.CommodityPrice;
                    breakOut8.CommodityPercentage = Item.CommodityPercentage;
                }
                else
                {
                    breakOut8.CommodityPrice = null;
                    breakOut8.CommodityPercentage = null;
                }
                breakOut8.MarkupPercentage = _itemVendor.MarkupPercentage8;
                breakOut8.SellPrice = _itemVendor.SellPrice8;
                breakOut8.MSRP = _itemVendor.MSRP8;
                breakOutList.Add(breakOut8);

                // The collection is attached only when a party is selected.
                partyBreakOutDataGrid.ItemsSource = breakOutList;
            }
            // The columns are rebuilt on every load, and UpdateLayout forces the new rows to be
            // laid out straight away.
            SetupPartyBreakOutDataGrid();
            partyBreakOutDataGrid.UpdateLayout();

            IsProcessing = false;
        }

        /// <summary>
        /// Setups the party break out data grid.
        /// </summary>
        private void SetupPartyBreakOutDataGrid()
        {
            // This column layout must stay identical to SetupBreakOutDataGrid.
            // PartyBreakOutDataGrid_CellValueChanged compares the same header texts to decide
            // which recalculation to run.
            partyBreakOutDataGrid.Columns.Clear();
            int orderColumn = 0;
            LorraniaDataGridQuantityColumn quantityColumn = new LorraniaDataGridQuantityColumn();
            quantityColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
            quantityColumn.ColumnMode = ColumnMode.Mandatory;
            quantityColumn.Binding = new Binding("Quantity");
            quantityColumn.Width = DataGridLength.Auto;
            partyBreakOutDataGrid.Columns.Insert(orderColumn, quantityColumn);
            orderColumn++;

            LorraniaDataGridCurrencyColumn basePriceColumn = new LorraniaDataGridCurrencyColumn();
            basePriceColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "BaseCost"));
            basePriceColumn.ColumnMode = ColumnMode.Mandatory;
            basePriceColumn.Binding = new Binding("Price");
            basePriceColumn.Width = DataGridLength.Auto;
            partyBreakOutDataGrid.Columns.Insert(orderColumn, basePriceColumn);
            orderColumn++;

            LorraniaDataGridCurrencyColumn commodityPriceColumn = new LorraniaDataGridCurrencyColumn();
            commodityPriceColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CommodityPrice"));
            // The commodity columns are read-only here as well, because their values come from
            // Item.
            commodityPriceColumn.IsEnabled = false;
            commodityPriceColumn.Binding = new Binding("CommodityPrice");
            commodityPriceColumn.Width = DataGridLength.Auto;
            partyBreakOutDataGrid.Columns.Insert(orderColumn, commodityPriceColumn);
            orderColumn++;

            LorraniaDataGridPercentColumn commodityPercentageColumn = new LorraniaDataGridPercentColumn();
            commodityPercentageColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CommodityPercentage"));
            commodityPercentageColumn.IsEnabled = false;
            commodityPercentageColumn.Binding = new Binding("CommodityPercentage");
            commodityPercentageColumn.Width = DataGridLength.Auto;
            partyBreakOutDataGrid.Columns.Insert(orderColumn, commodityPercentageColumn);
            orderColumn++;

            LorraniaDataGridPercentColumn markupPercentageColumn = new LorraniaDataGridPercentColumn();
            // The same division setting as for the item grid picks the markup or margin label, so
            // both grids always show the same label.
            bool useMarkup = false;
            if (UserContext.CurrentDivision.DivisionParameter != null)
            {
                useMarkup = UserContext.CurrentDivision.DivisionParameter.UseMarkup == true ? true : false;
            }
            if (useMarkup)
            {
                markupPercentageColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MarkupPercentage"));
            }
            else
            {
                markupPercentageColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MarginPercentage"));
            }
            markupPercentageColumn.ColumnMode = ColumnMode.Mandatory;
            markupPercentageColumn.Binding = new Binding("MarkupPercentage");
            markupPercentageColumn.Width = DataGridLength.Auto;
            partyBreakOutDataGrid.Columns.Insert(orderColumn, markupPercentageColumn);
            orderColumn++;

            LorraniaDataGridCurrencyColumn sellPriceColumn = new LorraniaDataGridCurrencyColumn();
            sellPriceColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SellPrice"));
            sellPriceColumn.ColumnMode = ColumnMode.Mandatory;
            sellPriceColumn.Binding = new Binding("SellPrice");
            sellPriceColumn.Width = DataGridLength.Auto;
            partyBreakOutDataGrid.Columns.Insert(orderColumn, sellPriceColumn);
            orderColumn++;

            LorraniaDataGridCurrencyColumn mSRPColumn = new LorraniaDataGridCurrencyColumn();
            mSRPColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MSRP"));
            mSRPColumn.ColumnMode = ColumnMode.Mandatory;
            mSRPColumn.Binding = new Binding("MSRP");
            mSRPColumn.Width = DataGridLength.Auto;
            partyBreakOutDataGrid.Columns.Insert(orderColumn, mSRPColumn);
            orderColumn++;

            partyBreakOutDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// Saves the data.
        /// </summary>
        protected override void Save()
        {
            // The steps run in a fixed order: validate, correct, persist, then reopen. Only a
            // successful SaveData leads to OpenExist, which reloads EditData and rebuilds every
            // grid from stored data. A failed save leaves the user's edits on screen.
            if (ValidateSaveData())
            {
                CorrectSaveData();
                if (SaveData())
                {
                    OpenExist(EditData);
                }
            }
        }

        /// <summary>
        /// Saves the data.
        /// </summary>
        /// <returns>Result.</returns>
        protected override bool SaveData()
        {
            // When Item or the item manager is null, nothing is saved and true is still returned,
            // so Save goes on to reopen the data.
            if (Item != null && _itemManager != null)
            {
                IsProcessing = true;
                try
                {
                    // transaction.Complete() is reached only after _itemManager.Save returns. An
                    // exception skips Complete, and the transaction is still disposed by the using
                    // block.
                    using (LorraniaTransaction transaction = new LorraniaTransaction())
                    {
                        _itemManager.Save(Item);
                        transaction.Complete();
                    }
                    // IsEdit is cleared only on success, which disables Save and Reset through the
                    // next button refresh.
                    IsEdit = false;
                }
                catch (Exception exception)
                {
                    // The error dialog shows the full exception text. IsProcessing is reset on
                    // this path too, so the event handlers are not left switched off.
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", new string[] { exception.ToString() }));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Handles the Click event of the selectButton control.
        /// </summary>
        private void SelectButton_Click(object sender, RoutedEventArgs e)
        {
            SelectBreakOut();
        }

        /// <summary>
        /// Selects the break out.
        /// </summary>
        private void SelectBreakOut()
        {
            // The grid to read is chosen by the visible tab: the base price tab uses the item
            // grid, and any other tab uses the party grid.
            BreakOut selectedBreakOut = null;
            if (basePriceInformationTabItem.IsSelected)
            {
                selectedBreakOut = breakOutDataGrid.SelectedItem as BreakOut;
            }
            else
            {
                selectedBreakOut = partyBreakOutDataGrid.SelectedItem as BreakOut;
            }
            // With no row selected in the chosen grid, nothing happens and the dialog stays open.
            if (selectedBreakOut == null)
            {
                return;
            }
            // The selected row instance is handed out as it is, including edits that have not been
            // saved yet.
            SelectedBreakOut = selectedBreakOut;

            // DialogResult is set to OK before the window closes, so the caller can tell a chosen
            // break-out from a cancelled dialog.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            CloseWindow();
        }

        /// <summary>
        /// Handles the SelectionChanged event of the breakOutDataGrid control.
        /// </summary>
        private void BreakOutDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selection changes made by code during loads are ignored. Only changes made by the
            // user refresh the select button.
            if (IsProcessing)
            {
                return;
            }

            SetSelectButtonStatus();
        }

        /// <summary>
        /// Handles the CellValueChanged event of the breakOutDataGrid control.
        /// </summary>
        private void BreakOutDataGrid_CellValueChanged(object sender, RoutedEventArgs e)
        {
            // Runs after a cell of the item grid changes. It fills defaults, recomputes the sell
            // price or the markup depending on which column was edited, and copies the row back
            // into Item's numbered slot. Changes that code makes while IsProcessing is set are
            // ignored.
            if (IsProcessing)
            {
                return;
            }

            // The row comes from SelectedItem, not from the event. If no row is selected, the edit
            // is not copied back to Item.
            BreakOut breakOut = breakOutDataGrid.SelectedItem as BreakOut;
            if (breakOut == null)
            {
                return;
            }

            // IsProcessing stays set while this handler changes the row, so its own property
            // writes and the grid's edit calls cannot re-enter it.
            IsProcessing = true;

            // When the row has a quantity, missing values are filled in: markup from the division
            // default for the item type, and commodity values from Item. When the quantity is
            // cleared, every value on the row is wiped, so the slot written back to Item becomes
            // empty.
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

            // Calculates new sell price.
            decimal commodityPrice = 0;
            // A null commodity price or percentage counts as 0 in the cost calculation below. A
            // row without commodity values therefore costs just its base price.
            if (breakOut.CommodityPrice != null)
            {
                commodityPrice = (decimal)breakOut.CommodityPrice;
            }
            decimal commodityPercentage = 0;
            if (breakOut.CommodityPercentage != null)
            {
                commodityPercentage = (decimal)breakOut.CommodityPercentage;
            }

            // The edited column comes from e.OriginalSource. If it is not a bound grid column, or
            // its header is not the custom header type, no recalculation runs, but the row is
            // still written back to Item below.
            LorraniaDataGridBoundColumn editColumn = e.OriginalSource as LorraniaDataGridBoundColumn;
            if (editColumn != null)
            {
                LorraniaDataGridColumnHeader header = editColumn.Header as LorraniaDataGridColumnHeader;
                if (header != null)
                {
                    // Recalculation needs a base price. Without one, the row's values are written
                    // back unchanged.
                    if (breakOut.Price != null)
                    {
                        bool useMarkup = false;
                        if (UserContext.CurrentDivision.DivisionParameter != null)
                        {
                            useMarkup = UserContext.CurrentDivision.DivisionParameter.UseMarkup == true ? true : false;
                        }
                        decimal basePrice = (decimal)breakOut.Price;
                        // Cost is the base price plus the commodity price raised by the commodity
                        // percentage. For example, base 10, commodity 2 and 50% give 10 + 2 × 1.5
                        // = 13.
                        decimal newPrice = basePrice + commodityPrice * (1 + (commodityPercentage / 100));
                        // Editing the base cost keeps whichever pricing value already exists. A
                        // markup present recomputes the sell price. If markup is missing and a
                        // sell price exists, the markup is derived from the sell price instead.
                        if (header.Content.ToString() == LorraniaGUILanguage.GetGUIText("Common", "BaseCost"))
                        {
                            if (breakOut.MarkupPercentage != null)
                            {
                                decimal markupPercentage = (decimal)breakOut.MarkupPercentage;
                                if (useMarkup)
                                {
                                    // Markup mode adds the percentage on top of cost. For example,
                                    // cost 13 with 20% gives 13 × 1.2 = 15.6.
                                    breakOut.SellPrice = newPrice * (1 + (markupPercentage / 100));
                                }
                                else
                                {
                                    // Margin mode divides by the share left after the margin. For
                                    // example, cost 13 with 20% gives 13 / 0.8 = 16.25. A margin
                                    // of exactly 100 would divide by zero, so the sell price
                                    // becomes null instead.
                                    if (markupPercentage != 100)
                                    {
                                        breakOut.SellPrice = newPrice / (1 - (markupPercentage / 100));
                                    }
                                    else
                                    {
                                        breakOut.SellPrice = null;
                                    }
                                }
                            }
                            else if (breakOut.SellPrice != null)
                            {
                                // This reverses the markup formula against cost: (15.6 − 13) / 13
                                // × 100 = 20. A cost of zero leaves the markup null, since there
                                // is nothing to divide by.
                                decimal sellPrice = (decimal)breakOut.SellPrice;
                                if (useMarkup)
                                {
                                    if (newPrice != 0)
                                    {
                                        breakOut.MarkupPercentage = ((sellPrice - newPrice) / newPrice) * 100;
                                    }
                                    else
                                    {
                                        breakOut.MarkupPercentage = null;
                                    }
                                }
                                else
                                {
                                    // This reverses the margin formula against the sell price:
                                    // (16.25 − 13) / 16.25 × 100 = 20. A sell price of zero leaves
                                    // the margin null.
                                    if (sellPrice != 0)
                                    {
                                        breakOut.MarkupPercentage = ((sellPrice - newPrice) / sellPrice) * 100;
                                    }
                                    else
                                    {

                                        breakOut.MarkupPercentage = null;
                                    }
                                }
                            }
                        }
                        else if (header.Content.ToString() == LorraniaGUILanguage.GetGUIText("Common", "MarkupPercentage") ||
                            header.Content.ToString() == LorraniaGUILanguage.GetGUIText("Common", "MarginPercentage"))
                        {
                            // Under either label, editing the percentage recomputes the sell price
                            // with the same formulas as above. Clearing the percentage sets the
                            // sell price to the bare cost, 13 in the example.
                            if (breakOut.MarkupPercentage != null)
                            {
                                decimal markupPercentage = (decimal)breakOut.MarkupPercentage;
                                if (useMarkup)
                                {
                                    breakOut.SellPrice = newPrice * (1 + (markupPercentage / 100));
                                }
                                else
                                {
                                    if (markupPercentage != 100)
                                    {
                                        breakOut.SellPrice = newPrice / (1 - (markupPercentage / 100));
                                    }
                                    else
                                    {
                                        breakOut.SellPrice = null;
                                    }
                                }
                            }
                            else
                            {
                                breakOut.SellPrice = newPrice;
                            }
                        }
                        else if (header.Content.ToString() == LorraniaGUILanguage.GetGUIText("Common", "SellPrice"))
                        {
                            // Editing the sell price derives the percentage from it. Clearing the
                            // sell price leaves the percentage as it was. Edits to quantity or
                            // MSRP match no branch and cause no recalculation.
                            if (breakOut.SellPrice != null)
                            {
                                decimal sellPrice = (decimal)breakOut.SellPrice;
                                if (useMarkup)
                                {
                                    if (newPrice != 0)
                                    {
                                        breakOut.MarkupPercentage = ((sellPrice - newPrice) / newPrice) * 100;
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
                                        breakOut.MarkupPercentage = ((sellPrice - newPrice) / sellPrice) * 100;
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

            // The grid's edit mode is noted and cancelled before Item is updated, then resumed
            // afterwards if it was active. The user therefore stays in edit mode when they were in
            // it.
            bool isEditing = breakOutDataGrid.IsEditing;
            if (isEditing)
            {
                breakOutDataGrid.CancelEdit();
            }
            // OrderNumber selects the slot to update. Any value other than 2 to 8, including 1,
            // goes to slot 1. Commodity price and percentage are not written back, because they
            // stay item-wide values.
            switch (breakOut.OrderNumber)
            {
                case 2:
                    Item.Quantity2 = breakOut.Quantity;
                    Item.Price2 = breakOut.Price;
                    Item.MarkupPercentage2 = breakOut.MarkupPercentage;
                    Item.SellPrice2 = breakOut.SellPrice;
                    Item.MSRP2 = breakOut.MSRP;
                    break;
                case 3:
                    Item.Quantity3 = breakOut.Quantity;
                    Item.Price3 = breakOut.Price;
                    Item.MarkupPercentage3 = breakOut.MarkupPercentage;
                    Item.SellPrice3 = breakOut.SellPrice;
                    Item.MSRP3 = breakOut.MSRP;
                    break;
                case 4:
                    Item.Quantity4 = breakOut.Quantity;
                    Item.Price4 = breakOut.Price;
                    Item.MarkupPercentage4 = breakOut.MarkupPercentage;
                    Item.SellPrice4 = breakOut.SellPrice;
                    Item.MSRP4 = breakOut.MSRP;
                    break;
                case 5:
                    Item.Quantity5 = breakOut.Quantity;
                    Item.Price5 = breakOut.Price;
                    Item.MarkupPercentage5 = breakOut.MarkupPercentage;
                    Item.SellPrice5 = breakOut.SellPrice;
                    Item.MSRP5 = breakOut.MSRP;
                    break;
                case 6:
                    Item.Quantity6 = breakOut.Quantity;
                    Item.Price6 = breakOut.Price;
                    Item.MarkupPercentage6 = breakOut.MarkupPercentage;
                    Item.SellPrice6 = breakOut.SellPrice;
                    Item.MSRP6 = breakOut.MSRP;
                    break;
                case 7:
                    Item.Quantity7 = breakOut.Quantity;
                    Item.Price7 = breakOut.Price;
                    Item.MarkupPercentage7 = breakOut.MarkupPercentage;
                    Item.SellPrice7 = breakOut.SellPrice;
                    Item.MSRP7 = breakOut.MSRP;
                    break;
                case 8:
                    Item.Quantity8 = breakOut.Quantity;
                    Item.Price8 = breakOut.Price;
                    Item.MarkupPercentage8 = breakOut.MarkupPercentage;
                    Item.SellPrice8 = breakOut.SellPrice;
                    Item.MSRP8 = breakOut.MSRP;
                    break;
                default:
                    Item.Quantity1 = breakOut.Quantity;
                    Item.Price1 = breakOut.Price;
                    Item.MarkupPercentage1 = breakOut.MarkupPercentage;
                    Item.SellPrice1 = breakOut.SellPrice;
                    Item.MSRP1 = breakOut.MSRP;
                    break;
            }
            if (isEditing)
            {
                breakOutDataGrid.BeginEdit();
            }
            // The item is marked changed explicitly, so the slot update counts as a change of the
            // item.
            Item.IsChanged = true;
            // The selection is moved back onto the current row, so the next edit reads the row the
            // user is working in.
            if (breakOutDataGrid.SelectedItem != breakOutDataGrid.CurrentItem)
            {
                breakOutDataGrid.SelectedItem = breakOutDataGrid.CurrentItem;
            }

            // IsProcessing is cleared before IsEdit is set and the buttons are refreshed, so those
            // steps run with the handlers active again.
            IsProcessing = false;

            IsEdit = true;
            SetMainButtonsStatus();
        }

        /// <summary>
        /// Sets the markup percentage.
        /// </summary>
        private decimal? SetMarkupPercentage()
        {
            // Returns the division's default percentage for the item's type code, with each listed
            // code reading one division parameter; for example "003" returns
            // HardwareMarkupPercentage. The result is null when there is no current division, no
            // division parameters, or a type code that is not listed.
            if (UserContext.CurrentDivision != null && UserContext.CurrentDivision.DivisionParameter != null)
            {
                switch (Item.ItemType.Code)
                {
                    case "001":
                        return UserContext.CurrentDivision.DivisionParameter.StandardMarkupPercentage;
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
                }
            }
            return null;
        }
        #region "Party Data"
        /// <summary>
        /// Handles the selectionChanged event of the partyBreakOutDataGrid control.
        /// </summary>
        private void PartyBreakOutDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The party grid's selection only affects the select button, and selection changes
            // made by code during loads are ignored.
            if (IsProcessing)
            {
                return;
            }

            SetSelectButtonStatus();
        }

        /// <summary>
        /// Handles the SelectionChanged event of the partiesListView control.
        /// </summary>
        private void PartiesListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Switches the party grid to the newly selected party, which can be null when the cast
            // fails or nothing is selected. It then selects the first break-out row without
            // triggering the grid handler and refreshes the select button by hand.
            if (IsProcessing)
            {
                return;
            }

            _itemVendor = partiesListView.SelectedItem as ItemVendor;
            LoadPartyBreakOutDataGridData();
            int index = -1;
            if (partyBreakOutDataGrid.Items.Count > 0)
            {
                // The first row is preselected whenever the party grid has rows. A party that has
                // a selected row therefore enables Select straight away.
                index = 0;
            }
            IsProcessing = true;
            partyBreakOutDataGrid.SelectedIndex = index;
            IsProcessing = false;
            SetSelectButtonStatus();
        }

        /// <summary>
        /// Handles the MouseDoubleClick event of the PartiesListView control.
        /// </summary>
        private void PartiesListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Only an explicit true ModifyPrivilege allows a double-click edit, which matches how
            // the edit button is enabled.
            if (!(MaintenancePermission.ModifyPrivilege == true))
            {
                return;
            }

            EditParty();
        }

        /// <summary>
        /// Edits the party.
        /// </summary>
        private void EditParty()
        {
            // The maintenance dialog returns the edited party, or null on cancel. For a stored
            // item the result is saved and reloaded at once. For a new item it is only kept in
            // memory, in the item's party list.
            if (_itemVendor != null)
            {
                ItemVendor itemVendor = UIManager.UIManager.ShowItemPartyMaintenanceDialog(_itemVendor, Item.ItemType, Item);
                if (itemVendor != null)
                {
                    // Attaches the owning item and sorts the slots before any save, so both the
                    // stored record and the list hold sorted break-outs.
                    CorrectSaveItemPartyData(ref itemVendor);
                    if (!Item.IsNew)
                    {
                        // On a failed save the method returns before the list changes, so the old
                        // party stays shown. The error message is shown inside SaveItemPartyData.
                        if (!SaveItemPartyData(ref itemVendor))
                        {
                            return;
                        }
                    }

                    IsProcessing = true;

                    // The selected party is replaced with the returned instance, which for a
                    // stored item is the copy reloaded by SaveItemPartyData. The new selection is
                    // applied while IsProcessing is set, so the selection handler does not reload
                    // the grid twice.
                    Item.ReplaceItemVendor(_itemVendor, itemVendor);
                    partiesListView.SelectedItem = itemVendor;
                    _itemVendor = itemVendor;

                    IsProcessing = false;

                    // The party grid is reloaded once from the replaced party.
                    LoadPartyBreakOutDataGridData();

                    // A new item only becomes dirty and is saved with the item later. A stored
                    // item has already persisted the party, so only the buttons need a refresh.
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
        /// Corrects the save item party data.
        /// </summary>
        /// <param name="itemVendor">The item vendor.</param>
        private void CorrectSaveItemPartyData(ref ItemVendor itemVendor)
        {
            // Prepares a party for saving. If the party has no item attached, the stored item is
            // loaded by Item's Id; its break-out slots are then sorted.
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
        /// Saves the item party data.
        /// </summary>
        /// <param name="itemVendor">The item vendor.</param>
        /// <returns>Result.</returns>
        private bool SaveItemPartyData(ref ItemVendor itemVendor)
        {
            // Saves the party, then reloads it by Id and hands the reloaded instance back through
            // the ref parameter. If either the party or the manager is null, nothing is saved and
            // true is returned. An exception shows its text and returns false.
            if (itemVendor != null && _itemVendorManager != null)
            {
                IsProcessing = true;
                try
                {
                    _itemVendorManager.Save(itemVendor);

                    itemVendor = _itemVendorManager.FindById(itemVendor.Id);
                }
                catch (Exception exception)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("ItemMaintenance", "UnableSaveItemVendorErrorDialogMessage", new string[] { exception.ToString() }));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Handles the Click event of the AddPartyButton control.
        /// </summary>
        private void AddPartyButton_Click(object sender, RoutedEventArgs e)
        {
            AddParty();
        }

        /// <summary>
        /// Adds the party.
        /// </summary>
        private void AddParty()
        {
            // Works like EditParty, but the dialog opens with no party and the result is appended
            // with AddItemVendor instead of replacing the selected party.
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

                // The new party is appended and selected while IsProcessing is set, so the
                // selection handler does not load the party grid a second time.
                Item.AddItemVendor(itemVendor);
                partiesListView.SelectedItem = itemVendor;
                _itemVendor = itemVendor;

                IsProcessing = false;

                LoadPartyBreakOutDataGridData();

                IsProcessing = true;

                IsProcessing = false;

                // As in EditParty, a new item is only marked as changed, while a stored item has
                // already saved the party and only refreshes its buttons.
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

        /// <summary>
        /// Handles the Click event of the EditPartyButton control.
        /// </summary>
        private void EditPartyButton_Click(object sender, RoutedEventArgs e)
        {
            EditParty();
        }

        /// <summary>
        /// Handles the Click event of the DeletePartyButton control.
        /// </summary>
        private void DeletePartyButton_Click(object sender, RoutedEventArgs e)
        {
            DeleteParty();
        }

        /// <summary>
        /// Deletes the party.
        /// </summary>
        private void DeleteParty()
        {
            // Needs a selected party, the user's confirmation and ValidateDeletePartyData, in that
            // order. The list position is captured before removal so a neighbour can be selected
            // afterwards.
            if (_itemVendor != null)
            {
                if (ConfirmDeleteParty())
                {
                    if (ValidateDeletePartyData())
                    {
                        int index = partiesListView.Items.IndexOf(_itemVendor);

                        // For a stored item the record is deleted first. If that fails, the method
                        // returns and the party stays in the list.
                        if (!Item.IsNew)
                        {
                            if (!DeletePartyData())
                            {
                                return;
                            }
                        }

                        IsProcessing = true;

                        // After removal the previous neighbour is selected. For example, deleting
                        // index 2 of 4 parties leaves 3 and selects index 1. Deleting index 0
                        // keeps index 0, which is now the former second party. An empty list gives
                        // -1, no selection and an empty party grid.
                        Item.ItemVendorList.Remove(_itemVendor);
                        if (partiesListView.Items.Count > 0)
                        {
                            if (index > 0)
                            {
                                index--;
                            }
                        }
                        else
                        {
                            index = -1;
                        }
                        ItemVendor item = null;
                        if (index >= 0)
                        {
                            item = partiesListView.Items.GetItemAt(index) as ItemVendor;
                        }
                        partiesListView.SelectedItem = item;
                        _itemVendor = item;
                        LoadPartyBreakOutDataGridData();

                        IsProcessing = false;

                        // A new item is marked as changed, while a stored item only refreshes its
                        // buttons because the delete is already persisted.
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

        /// <summary>
        /// Confirms the delete party.
        /// </summary>
        private bool ConfirmDeleteParty()
        {
            // Returns whether the user confirmed the delete in the message box.
            return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("ItemMaintenance", "DeleteItemVendorConfirmationDialogMessage"));
        }

        /// <summary>
        /// Validates the delete party data.
        /// </summary>
        /// <returns>Result.</returns>
        private bool ValidateDeletePartyData()
        {
            return true;
        }

        /// <summary>
        /// Deletes the party data.
        /// </summary>
        private bool DeletePartyData()
        {
            // Deletes the selected party through the vendor manager. It returns true, deleting
            // nothing, when either the party or the manager is null. On an exception it shows the
            // text and returns false, which makes DeleteParty keep the party.
            if (_itemVendor != null && _itemVendorManager != null)
            {
                IsProcessing = true;
                try
                {
                    _itemVendorManager.Delete(_itemVendor);
                }
                catch (Exception exception)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("ItemMaintenance", "UnableDeleteItemVendorErrorDialogMessage", new string[] { exception.ToString() }));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Handles the CellValueChanged event of the partyBreakOutDataGrid control.
        /// </summary>
        private void PartyBreakOutDataGrid_CellValueChanged(object sender, RoutedEventArgs e)
        {
            // Handles cell edits in the party grid with the same defaulting and formulas as
            // BreakOutDataGrid_CellValueChanged. The results go into the selected party's numbered
            // slots instead of Item's. The commodity values and the default markup still come from
            // Item.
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

            // When the quantity is cleared, the row is wiped. Otherwise the missing markup and
            // commodity values are filled from the division default and from Item.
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

            // Calculates new sell price.
            decimal commodityPrice = 0;
            // A null commodity price or percentage counts as 0, so the cost is then just the base
            // price.
            if (breakOut.CommodityPrice != null)
            {
                commodityPrice = (decimal)breakOut.CommodityPrice;
            }
            decimal commodityPercentage = 0;
            if (breakOut.CommodityPercentage != null)
            {
                commodityPercentage = (decimal)breakOut.CommodityPercentage;
            }

            // If the edited column cannot be identified from the event source, the row is still
            // written back to the party, only without recalculation.
            LorraniaDataGridBoundColumn editColumn = e.OriginalSource as LorraniaDataGridBoundColumn;
            if (editColumn != null)
            {
                LorraniaDataGridColumnHeader header = editColumn.Header as LorraniaDataGridColumnHeader;
                if (header != null)
                {
                    if (breakOut.Price != null)
                    {
                        bool useMarkup = false;
                        if (UserContext.CurrentDivision.DivisionParameter != null)
                        {
                            useMarkup = UserContext.CurrentDivision.DivisionParameter.UseMarkup == true ? true : false;
                        }
                        decimal basePrice = (decimal)breakOut.Price;
                        decimal newPrice = basePrice;
                        // Same cost as in the item grid: base 10, commodity 2, 50% gives 10 + 2 ×
                        // 1.5 = 13.
                        newPrice = newPrice + commodityPrice * (1 + (commodityPercentage / 100));
                        // Editing the base cost recomputes the sell price from an existing markup,
                        // or derives the markup from an existing sell price when the markup is
                        // missing.
                        if (header.Content.ToString() == LorraniaGUILanguage.GetGUIText("Common", "BaseCost"))
                        {
                            if (breakOut.MarkupPercentage != null)
                            {
                                decimal markupPercentage = (decimal)breakOut.MarkupPercentage;
                                if (useMarkup)
                                {
                                    breakOut.SellPrice = newPrice * (1 + (markupPercentage / 100));
                                }
                                else
                                {
                                    // As in the item grid, a 100% margin would divide by zero, so
                                    // the sell price is set to null instead.
                                    if (markupPercentage != 100)
                                    {
                                        breakOut.SellPrice = newPrice / (1 - (markupPercentage / 100));
                                    }
                                    else
                                    {
                                        breakOut.SellPrice = null;
                                    }
                                }
                            }
                            else if (breakOut.SellPrice != null)
                            {
                                decimal sellPrice = (decimal)breakOut.SellPrice;
                                if (useMarkup)
                                {
                                    if (newPrice != 0)
                                    {
                                        breakOut.MarkupPercentage = ((sellPrice - newPrice) / newPrice) * 100;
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
                                        breakOut.MarkupPercentage = ((sellPrice - newPrice) / sellPrice) * 100;
                                    }
                                    else
                                    {

                                        breakOut.MarkupPercentage = null;
                                    }
                                }
                            }
                        }
                        else if (header.Content.ToString() == LorraniaGUILanguage.GetGUIText("Common", "MarkupPercentage") ||
                            header.Content.ToString() == LorraniaGUILanguage.GetGUIText("Common", "MarginPercentage"))
                        {
                            // With the percentage cleared, the sell price falls back to the bare
                            // cost.
                            if (breakOut.MarkupPercentage != null)
                            {
                                decimal markupPercentage = (decimal)breakOut.MarkupPercentage;
                                if (useMarkup)
                                {
                                    breakOut.SellPrice = newPrice * (1 + (markupPercentage / 100));
                                }
                                else
                                {
                                    if (markupPercentage != 100)
                                    {
                                        breakOut.SellPrice = newPrice / (1 - (markupPercentage / 100));
                                    }
                                    else
                                    {
                                        breakOut.SellPrice = null;
                                    }
                                }
                            }
                            else
                            {
                                breakOut.SellPrice = newPrice;
                            }
                        }
                        else if (header.Content.ToString() == LorraniaGUILanguage.GetGUIText("Common", "SellPrice"))
                        {
                            // Editing the sell price derives the percentage, with a zero divisor
                            // giving null.
                            if (breakOut.SellPrice != null)
                            {
                                decimal sellPrice = (decimal)breakOut.SellPrice;
                                if (useMarkup)
                                {
                                    if (newPrice != 0)
                                    {
                                        breakOut.MarkupPercentage = ((sellPrice - newPrice) / newPrice) * 100;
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
                                        breakOut.MarkupPercentage = ((sellPrice - newPrice) / sellPrice) * 100;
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

            // The edit is cancelled and later resumed around the write-back, as in the item grid.
            bool isEditing = partyBreakOutDataGrid.IsEditing;
            if (isEditing)
            {
                partyBreakOutDataGrid.CancelEdit();
            }
            // OrderNumber picks the party slot, and any value outside 2 to 8 goes to slot 1. The
            // commodity fields are not written back to the party.
            switch (breakOut.OrderNumber)
            {
                case 2:
                    _itemVendor.Quantity2 = breakOut.Quantity;
                    _itemVendor.Price2 = breakOut.Price;
                    _itemVendor.MarkupPercentage2 = breakOut.MarkupPercentage;
                    _itemVendor.SellPrice2 = breakOut.SellPrice;
                    _itemVendor.MSRP2 = breakOut.MSRP;
                    break;
                case 3:
                    _itemVendor.Quantity3 = breakOut.Quantity;
                    _itemVendor.Price3 = breakOut.Price;
                    _itemVendor.MarkupPercentage3 = breakOut.MarkupPercentage;
                    _itemVendor.SellPrice3 = breakOut.SellPrice;
                    _itemVendor.MSRP3 = breakOut.MSRP;
                    break;
                case 4:
                    _itemVendor.Quantity4 = breakOut.Quantity;
                    _itemVendor.Price4 = breakOut.Price;
                    _itemVendor.MarkupPercentage4 = breakOut.MarkupPercentage;
                    _itemVendor.SellPrice4 = breakOut.SellPrice;
                    _itemVendor.MSRP4 = breakOut.MSRP;
                    break;
                case 5:
                    _itemVendor.Quantity5 = breakOut.Quantity;
                    _itemVendor.Price5 = breakOut.Price;
                    _itemVendor.MarkupPercentage5 = breakOut.MarkupPercentage;
                    _itemVendor.SellPrice5 = breakOut.SellPrice;
                    _itemVendor.MSRP5 = breakOut.MSRP;
                    break;
                case 6:
                    _itemVendor.Quantity6 = breakOut.Quantity;
                    _itemVendor.Price6 = breakOut.Price;
                    _itemVendor.MarkupPercentage6 = breakOut.MarkupPercentage;
                    _itemVendor.SellPrice6 = breakOut.SellPrice;
                    _itemVendor.MSRP6 = breakOut.MSRP;
                    break;
                case 7:
                    _itemVendor.Quantity7 = breakOut.Quantity;
                    _itemVendor.Price7 = breakOut.Price;
                    _itemVendor.MarkupPercentage7 = breakOut.MarkupPercentage;
                    _itemVendor.SellPrice7 = breakOut.SellPrice;
                    _itemVendor.MSRP7 = breakOut.MSRP;
                    break;
                case 8:
                    _itemVendor.Quantity8 = breakOut.Quantity;
                    _itemVendor.Price8 = breakOut.Price;
                    _itemVendor.MarkupPercentage8 = breakOut.MarkupPercentage;
                    _itemVendor.SellPrice8 = breakOut.SellPrice;
                    _itemVendor.MSRP8 = breakOut.MSRP;
                    break;
                default:
                    _itemVendor.Quantity1 = breakOut.Quantity;
                    _itemVendor.Price1 = breakOut.Price;
                    _itemVendor.MarkupPercentage1 = breakOut.MarkupPercentage;
                    _itemVendor.SellPrice1 = breakOut.SellPrice;
                    _itemVendor.MSRP1 = breakOut.MSRP;
                    break;
            }
            if (isEditing)
            {
                partyBreakOutDataGrid.BeginEdit();
            }
            // The party itself is marked changed, not the item. The edit lives on the party object
            // in Item.ItemVendorList, since the selected party comes from the list bound to that
            // collection.
            _itemVendor.IsChanged = true;
            if (partyBreakOutDataGrid.SelectedItem != partyBreakOutDataGrid.CurrentItem)
            {
                partyBreakOutDataGrid.SelectedItem = partyBreakOutDataGrid.CurrentItem;
            }

            IsProcessing = false;

            // Any party break-out edit sets IsEdit and enables Save and Reset, the same as an edit
            // in the item grid.
            IsEdit = true;
            SetMainButtonsStatus();
        }
        #endregion
    }
}
