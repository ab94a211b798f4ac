/*
 * Prepares the item maintenance window when an existing item is opened. It runs in this order: set
 * a default one-month date range, load data for the selected tab only, reset each side list to its
 * first row and cache that row in a field, then build the vendor price-break grid from the cached
 * vendor. The load flags such as _inventoryTransactionLoad and _historyTabLoad are set true only
 * for the tab whose data was loaded here. IsProcessing is raised around most programmatic steps
 * and lowered before the calls that manage it themselves. The base setup runs last, after every
 * control here has its state.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Runtime.CompilerServices;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Client.Setup;
using Lorrania.Controls;
using Lorrania.Resources;

namespace Lorrania.Maintenance
{
    public partial class ItemMaintenance : LorraniaMaintenanceWindowUserControl
    {
        #region Setup

        /// <summary>
        /// Builds a new GridView for the quality control list with nineteen columns. The kinds, in
        /// order, are four text, five quantity, four currency, two boolean, three date and one
        /// final text column. Each column is inserted at columnIndex, which always equals the
        /// current column count, so each Insert appends and the call order is the display order.
        /// Each header comes from LorraniaGUILanguage under the "Common" section, and each binding
        /// path names a property on the row objects.
        /// </summary>
        void SetupQualityControlListView()
        {
            GridView gridView = new GridView();
            // Users may drag these columns into a different order at run time.
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            var columnIndex = 0;
            // The binding path "QualityControlStatus.Description" is nested, so each row must
            // expose a QualityControlStatus object whose Description is shown; the other columns
            // bind to flat properties.
            GridViewColumn listViewMemoColumn = Setup.AddListViewTextColumn(ColumnMode.Include, LorraniaGUILanguage.GetGUIText("Common", "Status"), TextAlignment.Center, "QualityControlStatus.Description", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(columnIndex, listViewMemoColumn);
            columnIndex++;
            listViewMemoColumn = Setup.AddListViewTextColumn(ColumnMode.Include, LorraniaGUILanguage.GetGUIText("Common", "RMANumber"), TextAlignment.Center, "RMANumber", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(columnIndex, listViewMemoColumn);
            columnIndex++;
            listViewMemoColumn = Setup.AddListViewTextColumn(ColumnMode.Include, LorraniaGUILanguage.GetGUIText("Common", "PartNumber"), TextAlignment.Center, "PartNumber", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(columnIndex, listViewMemoColumn);
            columnIndex++;
            listViewMemoColumn = Setup.AddListViewTextColumn(ColumnMode.Include, LorraniaGUILanguage.GetGUIText("Common", "Revision"), TextAlignment.Center, "Revision", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(columnIndex, listViewMemoColumn);
            columnIndex++;
            // Quantity columns come from AddListViewQuantityColumn and otherwise take the same
            // arguments as the text columns above.
            GridViewColumn listViewMemoQuantityColumn = Setup.AddListViewQuantityColumn(ColumnMode.Include, LorraniaGUILanguage.GetGUIText("Common", "QuantityAuthorized"), TextAlignment.Center, "QuantityAuthorized", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(columnIndex, listViewMemoQuantityColumn);
            columnIndex++;
            listViewMemoQuantityColumn = Setup.AddListViewQuantityColumn(ColumnMode.Include, LorraniaGUILanguage.GetGUIText("Common", "QuantityReturned"), TextAlignment.Center, "QuantityReturned", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(columnIndex, listViewMemoQuantityColumn);
            columnIndex++;
            listViewMemoQuantityColumn = Setup.AddListViewQuantityColumn(ColumnMode.Include, LorraniaGUILanguage.GetGUIText("Common", "QuantityReceived"), TextAlignment.Center, "QuantityReceived", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(columnIndex, listViewMemoQuantityColumn);
            columnIndex++;
            listViewMemoQuantityColumn = Setup.AddListViewQuantityColumn(ColumnMode.Include, LorraniaGUILanguage.GetGUIText("Common", "QuantityRework"), TextAlignment.Center, "QuantityRework", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(columnIndex, listViewMemoQuantityColumn);
            columnIndex++;
            listViewMemoQuantityColumn = Setup.AddListViewQuantityColumn(ColumnMode.Include, LorraniaGUILanguage.GetGUIText("Common", "QuantityScrap"), TextAlignment.Center, "QuantityScrap", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(columnIndex, listViewMemoQuantityColumn);
            columnIndex++;
            // The four rework cost columns use the standard currency column builder.
            GridViewColumn listViewCurrencyColumn = Setup.AddListViewStandardCurrencyColumn(ColumnMode.Include, LorraniaGUILanguage.GetGUIText("Common", "ReworkCostLabor"), TextAlignment.Center, "ReworkCostLabor", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(columnIndex, listViewCurrencyColumn);
            columnIndex++;
            listViewCurrencyColumn = Setup.AddListViewStandardCurrencyColumn(ColumnMode.Include, LorraniaGUILanguage.GetGUIText("Common", "ReworkCostMiscellaneous"), TextAlignment.Center, "ReworkCostMiscellaneous", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(columnIndex, listViewCurrencyColumn);
            columnIndex++;
            listViewCurrencyColumn = Setup.AddListViewStandardCurrencyColumn(ColumnMode.Include, LorraniaGUILanguage.GetGUIText("Common", "ReworkCostMaterial"), TextAlignment.Center, "ReworkCostMaterial", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(columnIndex, listViewCurrencyColumn);
            columnIndex++;
            listViewCurrencyColumn = Setup.AddListViewStandardCurrencyColumn(ColumnMode.Include, LorraniaGUILanguage.GetGUIText("Common", "ReworkCostScrap"), TextAlignment.Center, "ReworkCostScrap", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(columnIndex, listViewCurrencyColumn);
            columnIndex++;
            // Boolean columns pass null where the text columns pass a cell alignment.
            GridViewColumn listViewBooleanColumn = Setup.AddListViewBooleanColumn(ColumnMode.Include, LorraniaGUILanguage.GetGUIText("Common", "CorrectiveActionRequired"), TextAlignment.Center, "CorrectiveActionRequired", null, null, double.NaN);
            gridView.Columns.Insert(columnIndex, listViewBooleanColumn);
            columnIndex++;
            listViewBooleanColumn = Setup.AddListViewBooleanColumn(ColumnMode.Include, LorraniaGUILanguage.GetGUIText("Common", "CorrectiveActionTaken"), TextAlignment.Center, "CorrectiveActionTaken", null, null, double.NaN);
            gridView.Columns.Insert(columnIndex, listViewBooleanColumn);
            columnIndex++;
            // The date columns reuse the variable declared for the text columns; only the builder
            // method differs.
            listViewMemoColumn = Setup.AddListViewDateColumn(ColumnMode.Include, LorraniaGUILanguage.GetGUIText("Common", "ApprovedDate"), TextAlignment.Center, "ApprovedDate", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(columnIndex, listViewMemoColumn);
            columnIndex++;
            // The header key "Completed" and the binding path "CompletedDate" differ, so renaming
            // one does not rename the other.
            listViewMemoColumn = Setup.AddListViewDateColumn(ColumnMode.Include, LorraniaGUILanguage.GetGUIText("Common", "Completed"), TextAlignment.Center, "CompletedDate", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(columnIndex, listViewMemoColumn);
            columnIndex++;
            listViewMemoColumn = Setup.AddListViewDateColumn(ColumnMode.Include, LorraniaGUILanguage.GetGUIText("Common", "InspectionDate"), TextAlignment.Center, "InspectionDate", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(columnIndex, listViewMemoColumn);
            columnIndex++;
            // The header key is "Causes" while the bound property is "Cause".
            listViewMemoColumn = Setup.AddListViewTextColumn(ColumnMode.Include, LorraniaGUILanguage.GetGUIText("Common", "Causes"), TextAlignment.Center, "Cause", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(columnIndex, listViewMemoColumn);
            columnIndex++;
            // The view is attached only after all nineteen columns exist, so the list view never
            // shows a partly built column set.
            qualityControlListView.View = gridView;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called when an existing item is opened. It also resets cached selection fields so
        /// nothing from a previously opened item survives.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            IsProcessing = true;
            // The range must be set before SetupTabs, because LoadInventoryTransactionDataGrid
            // reads both dates when the inventory transactions tab is selected. For example, if
            // today is 31 March, AddMonths(-1) clamps to the last day of February, giving a start
            // date of 28 or 29 February.
            inventoryTransactionsDateRangePicker.StartDate = DateTime.Today.AddMonths(-1);
            inventoryTransactionsDateRangePicker.EndDate = DateTime.Today;
            // Data is loaded only for the tab currently selected; the other tabs keep their load
            // flag false.
            SetupTabs();
            // When the list has rows, the first row is selected and cached in
            // _itemInventoryLocation. When it is empty, the field is set to null so a location
            // from an earlier item is not kept.
            if (itemInventoryLocationsListView.Items.Count > 0)
            {
                itemInventoryLocationsListView.SelectedIndex = 0;
                // The "as" cast leaves the field null if the first row is not an
                // ItemInventoryLocation.
                _itemInventoryLocation = itemInventoryLocationsListView.Items.GetItemAt(0) as ItemInventoryLocation;
            }
            else
            {
                _itemInventoryLocation = null;
            }
            // An index of -1 clears any selection in the break-out grid.
            breakOutDataGrid.SelectedIndex = -1;
            // Unlike the other lists, the parties list restores the remembered index
            // _partiesListViewIndex rather than row 0.
            if (partiesListView.Items.Count > 0)
            {
                partiesListView.SelectedIndex = _partiesListViewIndex;
                // _itemVendor is read back from SelectedItem, so it holds whatever row the list
                // actually selected, or null when nothing is selected.
                _itemVendor = partiesListView.SelectedItem as ItemVendor;
            }
            else
            {
                _itemVendor = null;
            }
            // The categories, divisions and kits lists below follow the same first-row-or-null
            // pattern as the inventory locations list.
            if (categoriesListView.Items.Count > 0)
            {
                categoriesListView.SelectedIndex = 0;
                _itemCatalogCategory = categoriesListView.Items.GetItemAt(0) as ItemCatalogCategory;
            }
            else
            {
                _itemCatalogCategory = null;
            }
            if (divisionsListView.Items.Count > 0)
            {
                divisionsListView.SelectedIndex = 0;
                _itemDivision = divisionsListView.Items.GetItemAt(0) as ItemDivision;
            }
            else
            {
                _itemDivision = null;
            }
            if (kitsListView.Items.Count > 0)
            {
                kitsListView.SelectedIndex = 0;
                _itemKit = kitsListView.Items.GetItemAt(0) as ItemKit;
            }
            else
            {
                _itemKit = null;
            }
            // Lowered before LoadPartyBreakOutDataGridData, which raises and lowers IsProcessing
            // itself.
            IsProcessing = false;

            // This must follow the parties selection above, because the grid is built from
            // _itemVendor.
            LoadPartyBreakOutDataGridData();
            IsProcessing = true;
            // The grid is rebuilt unselected so no break-out row starts highlighted.
            partyBreakOutDataGrid.SelectedIndex = -1;
            IsNew = false;
            // _allowMainItemCkBX is held false only while ChangeItemType runs and is restored to
            // true straight afterwards.
            _allowMainItemCkBX = false;
            ChangeItemType();
            _allowMainItemCkBX = true;
            partNumberTextBox.Focus();
            // Each opened item starts with a new, empty activity log list.
            _activityLogs = new List<ActivityLog>();
            IsProcessing = false;
            // Runs after IsProcessing is lowered again.
            LoadDocumentAmount();

            // The base setup runs only after every control above has its final state.
            base.SetupControlsForOpenExist();
        }

        /// <summary>
        /// Finds the selected tab by comparing its Name with each known tab's Name and loads only
        /// that tab's data. The matching flag is set true and every other flag false. If no tab is
        /// selected, or the selection is not a LorraniaTabItem, nothing loads and all flags keep
        /// their previous values.
        /// </summary>
        void SetupTabs()
        {

            var tabItem = itemInformationTabControl.SelectedItem as LorraniaTabItem;
            if (tabItem != null)
            {
                if (tabItem.Name == inventoryTransactionsTabItem.Name)
                {
                    LoadInventoryTransactionDataGrid();
                    _inventoryTransactionLoad = true;
                }
                else
                {
                    _inventoryTransactionLoad = false;
                }
                if (tabItem.Name == activityLogTabItem.Name)
                {
                    LoadActivityLogDataGridData();
                    _activityLogLoad = true;
                }
                else
                {
                    _activityLogLoad = false;
                }
                if (tabItem.Name == historyTabItem.Name)
                {
                    // IsChecked is a nullable bool, so a null state counts as unchecked. Each
                    // history option is tested on its own, so every option that is checked gets
                    // its data loaded.
                    if (invoiceHistoryRadioButton.IsChecked ?? false)
                    {
                        LoadInvoiceHistoryDataGridData();
                    }
                    if (routerHistoryRadioButton.IsChecked ?? false)
                    {
                        RouterHistoryDataGridData();
                    }
                    if (salesOrderHistoryRadioButton.IsChecked ?? false)
                    {
                        LoadSalesOrderHistoryDataGridData();
                    }
                    if (workOrderHistoryRadioButton.IsChecked ?? false)
                    {
                        LoadWorkOrderHistoryDataGridData();
                    }
                    if (receivingRadioButton.IsChecked ?? false)
                    {
                        LoadReceivingDataGridData();
                    }
                    if (whereUsedRadioButton.IsChecked ?? false)
                    {
                        LoadWhereUsedDataGridData();
                    }
                    // The history flag is set true once the history tab is handled, whichever
                    // option was checked, including when none was.
                    _historyTabLoad = true;
                }
                else
                {
                    _historyTabLoad = false;
                }
                if (tabItem.Name == miscellaneousTabItem.Name)
                {
                    // The miscellaneous tab loads three lists, and the single flag
                    // _itemSubstitutionLoad records all three.
                    LoadCategoriesListViewData();
                    LoadDivisionsListViewData();
                    LoadItemSubstituteListViewData();
                    _itemSubstitutionLoad = true;
                }
                else
                {
                    _itemSubstitutionLoad = false;
                }
                if (tabItem.Name == qualityControlInformationTabItem.Name)
                {
                    LoadQualityControlListViewData();
                    _qualityControlTabItemLoaded = true;
                }
                else
                {
                    _qualityControlTabItemLoaded = false;
                }
                if (tabItem.Name == kitsInformationTabItem.Name)
                {
                    // Kits are loaded only when the item type code equals "006". For any other
                    // code the tab control's selection is moved to the index in
                    // _partiesListViewIndex, nothing is loaded and the kits flag stays false.
                    if (Item.ItemType.Code != "006")
                    {
                        itemInformationTabControl.SelectedIndex = _partiesListViewIndex;
                        _itemKitsLoad = false;
                    }
                    else
                    {
                        LoadItemKitsListViewData();
                        _itemKitsLoad = true;
                    }
                }
                else
                {
                    _itemKitsLoad = false;
                }
                if (tabItem.Name == itemSerialNumberInformationTabItem.Name)
                {
                    // Serial numbers load only while their tab is the selected one.
                    LoadItemSerialNumbersListViewData();
                    _itemSerialNumberLoad = true;
                }
                else
                {
                    _itemSerialNumberLoad = false;
                }
            }
        }

        /// <summary>
        /// Fills the vendor price-break grid with exactly eight rows, one per numbered slot 1 to 8
        /// on the cached vendor. Each row's OrderNumber matches its slot, and all eight rows are
        /// added even when a slot is empty. If _itemVendor is null the grid is left with no rows,
        /// but its columns are still rebuilt.
        /// </summary>
        void LoadPartyBreakOutDataGridData()
        {
            IsProcessing = true;
            // The old source is detached first, so the rows of a previous vendor are not shown
            // when _itemVendor is null.
            partyBreakOutDataGrid.ItemsSource = null;
            if (_itemVendor != null)
            {
                // The vendor's break-outs are sorted before the numbered fields are read, so each
                // row reflects the order SortBreakOuts produces.
                _itemVendor.SortBreakOuts();
                ObservableCollection<BreakOut> observableCollection = new ObservableCollection<BreakOut>();
                BreakOut breakOut = new BreakOut();
                breakOut.OrderNumber = 1;
                breakOut.Quantity = _itemVendor.Quantity1;
                breakOut.Price = _itemVendor.Price1;
                // The item's commodity price and percentage are copied only onto slots that have a
                // quantity. For example, if Quantity3 is null, row 3 still gets Price3, markup,
                // sell price and MSRP, but both commodity fields are null.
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
                observableCollection.Add(breakOut);
                // Slots 2 to 8 repeat the same steps, each reading the vendor fields with its own
                // number.
                breakOut = new BreakOut();
                breakOut.OrderNumber = 2;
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
                observableCollection.Add(breakOut);
                breakOut = new BreakOut();
                breakOut.OrderNumber = 3;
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
                observableCollection.Add(breakOut);
                breakOut = new BreakOut();
                breakOut.OrderNumber = 4;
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
                observableCollection.Add(breakOut);
                breakOut = new BreakOut();
                breakOut.OrderNumber = 5;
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
                observableCollection.Add(breakOut);
                breakOut = new BreakOut();
                breakOut.OrderNumber = 6;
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
                observableCollection.Add(breakOut);
                breakOut = new BreakOut();
                breakOut.OrderNumber = 7;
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
                observableCollection.Add(breakOut);
                breakOut = new BreakOut();
                breakOut.OrderNumber = 8;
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
                observableCollection.Add(breakOut);
                // The collection is bound only after all eight rows are built, so the grid
                // receives the full set at once.
                partyBreakOutDataGrid.ItemsSource = observableCollection;
            }

            // The columns are rebuilt on every load, whether or not a vendor is selected.
            SetupPartyBreakOutDataGrid();
            // UpdateLayout forces a synchronous WPF layout pass, so the new rows and columns are
            // measured before IsProcessing drops.
            partyBreakOutDataGrid.UpdateLayout();
            IsProcessing = false;
        }

        /// <summary>
        /// Clears and rebuilds the seven break-out columns, binding each to a BreakOut property by
        /// name. The column order is quantity, base cost, commodity price, commodity percentage,
        /// markup or margin, sell price and MSRP. User preferences are applied last, so they act on
        /// the new columns rather than the cleared ones.
        /// </summary>
        void SetupPartyBreakOutDataGrid()
        {
            partyBreakOutDataGrid.Columns.Clear();
            // num is the insertion index and always equals the current column count, so each
            // Insert appends.
            int num = 0;
            LorraniaDataGridQuantityColumn column = new LorraniaDataGridQuantityColumn();
            column.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
            column.ColumnMode = ColumnMode.Exclude;
            column.Binding = new Binding("Quantity");
            column.Width = DataGridLength.Auto;
            partyBreakOutDataGrid.Columns.Insert(num, column);
            num = num + 1;
            LorraniaDataGridCurrencyColumn gridColumn = new LorraniaDataGridCurrencyColumn();
            gridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "BaseCost"));
            gridColumn.ColumnMode = ColumnMode.Exclude;
            gridColumn.Binding = new Binding("Price");
            gridColumn.Width = DataGridLength.Auto;
            partyBreakOutDataGrid.Columns.Insert(num, gridColumn);
            num = num + 1;
            LorraniaDataGridCurrencyColumn tcolumn = new LorraniaDataGridCurrencyColumn();
            tcolumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CommodityPrice"));
            // The two commodity columns are set IsEnabled = false instead of the
            // ColumnMode.Exclude used on the others. Their values come from the item, not the
            // vendor slot.
            tcolumn.IsEnabled = false;
            tcolumn.Binding = new Binding("CommodityPrice");
            tcolumn.Width = DataGridLength.Auto;
            partyBreakOutDataGrid.Columns.Insert(num, tcolumn);
            num = num + 1;
            LorraniaDataGridPercentColumn pcolumn = new LorraniaDataGridPercentColumn();
            pcolumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CommodityPercentage"));
            pcolumn.IsEnabled = false;
            pcolumn.Binding = new Binding("CommodityPercentage");
            pcolumn.Width = DataGridLength.Auto;
            partyBreakOutDataGrid.Columns.Insert(num, pcolumn);
            num = num + 1;
            LorraniaDataGridPercentColumn column5 = new LorraniaDataGridPercentColumn();
            LorraniaDataGridCurrencyColumn column6 = new LorraniaDataGridCurrencyColumn();
            LorraniaDataGridCurrencyColumn column7 = new LorraniaDataGridCurrencyColumn();
            // The flag stays false when the current division has no DivisionParameter or UseMarkup
            // is null, and the header then reads as margin.
            bool flag = false;
            if (this.UserContext.CurrentDivision.DivisionParameter != null)
            {
                flag = this.UserContext.CurrentDivision.DivisionParameter.UseMarkup.GetValueOrDefault();
            }
            if (flag)
            {
                column5.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MarkupPercentage"));
            }
            else
            {
                column5.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MarginPercentage"));
            }
            column5.ColumnMode = ColumnMode.Exclude;
            // The binding is "MarkupPercentage" whichever header was chosen above, so only the
            // label changes.
            column5.Binding = new Binding("MarkupPercentage");
            column5.Width = DataGridLength.Auto;
            partyBreakOutDataGrid.Columns.Insert(num, column5);
            num = num + 1;
            column6.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SellPrice"));
            column6.ColumnMode = ColumnMode.Exclude;
            column6.Binding = new Binding("SellPrice");
            column6.Width = DataGridLength.Auto;
            partyBreakOutDataGrid.Columns.Insert(num, column6);
            num = num + 1;
            column7.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MSRP"));
            column7.ColumnMode = ColumnMode.Exclude;
            column7.Binding = new Binding("MSRP");
            column7.Width = DataGridLength.Auto;
            partyBreakOutDataGrid.Columns.Insert(num, column7);
            num = num + 1;
            // Runs after all seven columns exist, so saved per-user column settings apply to this
            // new set.
            partyBreakOutDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// Loads the selected item's inventory transactions for the picker's date range. Rows load
        /// only when an item is open and both dates are set. A null result from the manager leaves
        /// the grid empty, and the columns are set up either way.
        /// </summary>
        void LoadInventoryTransactionDataGrid()
        {
            IsProcessing = true;
            // The grid is cleared first, so transactions from an earlier item or range are not
            // left visible if the query is skipped or returns null.
            inventoryTransactionDataGrid.ItemsSource = null;
            if (Item != null && inventoryTransactionsDateRangePicker.StartDate.HasValue && inventoryTransactionsDateRangePicker.EndDate.HasValue)
            {
                // Both dates are cut to midnight, and the upper bound is midnight after the end
                // date, so times during the end day fall below it. For example, a range of 1 March
                // to 15 March is passed as 1 March 00:00 and 16 March 00:00.
                List<ItemInventoryTransaction> itemInventoryTransactions = _itemInventoryTransactionManager.FindByDatesAndItemId(Item.Id, inventoryTransactionsDateRangePicker.StartDate.Value.Date, inventoryTransactionsDateRangePicker.EndDate.Value.Date.AddDays(1));
                if (itemInventoryTransactions != null)
                {
                    ObservableCollection<ItemInventoryTransaction> observableCollection = new ObservableCollection<ItemInventoryTransaction>(itemInventoryTransactions);
                    inventoryTransactionDataGrid.ItemsSource = observableCollection;
                }
            }
            // Grid columns are set up after the source is assigned, and a layout pass follows
            // before IsProcessing is lowered.
            SetupInventoryTransactionDataGrid();
            inventoryTransactionDataGrid.UpdateLayout();
            IsProcessing = false;
        }

        #endregion
    }
}
