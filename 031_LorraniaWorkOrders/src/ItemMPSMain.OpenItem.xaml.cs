/*
 * Supplies the item side of the master production schedule window: finding items, giving a new
 * item its defaults, binding the detail controls, switching controls between new and existing
 * items, listing the item's inventory locations and building the MPS grid. Most members are
 * overrides that a base window calls for new and existing items, and they share the current Item
 * along with fields such as _itemInventory, _itemInventoryLocation, _historyTabLoad and
 * _mpsDataByPeriod. Division parameters from the user context supply defaults, such as the search
 * result limit, the lead-day values and the calendar selections. Saving, validating and deleting
 * are accepted here without doing any work.
 */
#region Using Directives

#region Base Class Libraries

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;

#endregion

#region Lorrania Libraries

using Lorrania.BusinessObjects;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Client.Setup;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Persistence;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.WorkOrders.Util;

#endregion

#endregion

namespace Lorrania.WorkOrders
{
    /// <summary>
    ///     Interaction logic for ItemMPSMain.xaml
    /// </summary>
    public partial class ItemMPSMain
    {
        #region Private Methods

        /// <summary>
        /// Runs an item search using the chosen type, search-by and search-at options, the planner
        /// and the current division, and returns the matches as an ObservableCollection typed as
        /// object, or null when the manager returns null.
        /// </summary>
        private object SearchData()
        {
            object foundData = null;
            // Used as the result limit unless the division sets ItemMaximumResultCount. For
            // example, a division value of 250 sends 250 to the query, and a null value leaves
            // 1000.
            int maximumResultCount = 1000;
            string searchValue = string.Empty;

            // When _searchBy is 2, the text box is ignored and the stored party id, converted to a
            // string, becomes the search value.
            if (this._searchBy == 2)
            {
                searchValue = this._partyId.ToString();
            }
            else
            {
                searchValue = this.searchValueTextBox.Text;
            }

            // Both the parameter object and its nullable limit are checked, so a division without
            // parameters still searches with the default limit.
            if (base.UserContext.CurrentDivision.DivisionParameter != null)
            {
                if (base.UserContext.CurrentDivision.DivisionParameter.ItemMaximumResultCount != null)
                {
                    maximumResultCount = base.UserContext.CurrentDivision.DivisionParameter.ItemMaximumResultCount.Value;
                }
            }

            List<Item> foundItemList = this._itemManager.FindByMPSCondition(this._searchType, this._searchBy, this._searchAt, searchValue, this._plannerID, base.UserContext.CurrentDivision.Id, maximumResultCount);
            if (foundItemList != null)
            {
                // Wrapped in an ObservableCollection so that a list bound to it is notified when
                // rows are added or removed later.
                foundData = new ObservableCollection<Item>(foundItemList);
            }

            return foundData;
        }

        /// <summary>
        ///     Creates the data.
        /// </summary>
        protected override void CreateData()
        {
            // Builds a fresh Item for create-new mode and fills its defaults before the controls
            // are bound to it.
            Item = new Item();

            // Get default itemType in the cache
            Item.ItemType = CachedData.ItemTypeList.Where(it => it.Code == "001").FirstOrDefault();
            // Set processing created Item's default value for the Item control on the screen
            if (base.UserContext.CurrentDivision.DivisionParameter != null)
            {
                // Each lead-day value is copied only when the division sets it, so an unset
                // parameter leaves the new Item's own value unchanged.
                if (base.UserContext.CurrentDivision.DivisionParameter.ExpectReleaseDays != null)
                {
                    Item.ExpectReleaseDays = base.UserContext.CurrentDivision.DivisionParameter.ExpectReleaseDays;
                }

                if (base.UserContext.CurrentDivision.DivisionParameter.ProductDays != null)
                {
                    Item.ProductDays = base.UserContext.CurrentDivision.DivisionParameter.ProductDays;
                }

                if (base.UserContext.CurrentDivision.DivisionParameter.ProjectedDays != null)
                {
                    Item.ProjectedDays = base.UserContext.CurrentDivision.DivisionParameter.ProjectedDays;
                }

                if (base.UserContext.CurrentDivision.DivisionParameter.StandardUnitOfMeasureSet != null)
                {
                    // Looks up the cached set by Id, so the Item holds the instance from
                    // CachedData rather than the one attached to the division parameter. If no
                    // cached set has that Id, UnitOfMeasureSet ends up null.
                    Item.UnitOfMeasureSet = CachedData.UnitOfMeasureSetList.Where(u => u.Id == base.UserContext.CurrentDivision.DivisionParameter.StandardUnitOfMeasureSet.Id).FirstOrDefault();
                }
            }

            // Get default vendorUnit according to the processing hard code
            Item.VendorUnit = 1;

            // default flag values of processing
            Item.Backflush = false;
            Item.Pull = false;
            Item.Purchase = false;
            Item.Taxable = false;
            Item.Inventoriable = true;
            Item.ManufacturedItem = true;
            // A new ItemInventory is kept in _itemInventory instead of being set on the Item.
            // CorrectOpenData later reuses this field for existing items that have no inventory.
            this._itemInventory = ItemInventoryUtil.CreateItemInventory();
        }

        /// <summary>
        ///     Sets the data bindings.
        /// </summary>
        protected override void SetBinding()
        {
            // These bindings give only a path and no source, so each path is resolved against the
            // DataContext the control inherits when the binding is evaluated.
            this.descriptionTextBox.SetBinding(TextBox.TextProperty, "Description");
            this.drawingNumberTextBox.SetBinding(TextBox.TextProperty, "DrawingNumber");
            this.drawingRevisionTextBox.SetBinding(TextBox.TextProperty, "DrawingRevision");
            this.otherDescriptionTextBox.SetBinding(TextBox.TextProperty, "OtherDescription");
            this.partNumberTextBox.SetBinding(TextBox.TextProperty, "PartNumber");
            this.revisionTextBox.SetBinding(TextBox.TextProperty, "Revision");
            this.serialNumberTextBox.SetBinding(TextBox.TextProperty, "SerialNumber");
            this.vendorPartNumberTextBox.SetBinding(TextBox.TextProperty, "VendorPartNumber");
            this.stockWidthTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "StockWidth");
            this.stockLengthTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "StockLength");
            this.thicknessTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Thickness");
            this.productCodeTextBox.SetBinding(TextBox.TextProperty, "ProductCode");
            // The dotted paths show the Name of a related object. If ItemNumber, ItemClass or
            // Party is null, the label shows nothing instead of raising an error.
            this.itemNumberLabel1.SetBinding(ContentProperty, "ItemNumber.Name");
            this.itemClassLabel1.SetBinding(ContentProperty, "ItemClass.Name");
            this.partyLabel1.SetBinding(ContentProperty, "Party.Name");
            this.fixedPriceTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "FixedPrice");
            this.taxableCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "Taxable");

            // Item's ItemInventory 
            this.maximumQuantityOnHandTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "MaximumQuantityOnHand");
            // The source property is MinimumQuantityOrder, while the control is called
            // minimumQuantityOrderedTextBox.
            this.minimumQuantityOrderedTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "MinimumQuantityOrder");
            this.reorderPointTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ReorderPoint");

            // LorraniaControl need to dynamic biding
            if (this.Item != null && this.Item.ItemInventory != null)
            {
                // These inventory figures are copied into the controls once instead of being
                // bound, so later changes to ItemInventory only appear after SetBinding runs
                // again. A null value is shown as 0.
                if (Item.ItemInventory.QuantityOnHand != null)
                {
                    this.quantityOnHandTextBox.Value = Item.ItemInventory.QuantityOnHand;
                }
                else
                {
                    this.quantityOnHandTextBox.Value = 0;
                }

                if (Item.ItemInventory.QuantityDemand != null)
                {
                    this.quantityDemandTextBox.Value = Item.ItemInventory.QuantityDemand;
                }
                else
                {
                    this.quantityDemandTextBox.Value = 0;
                }

                if (Item.ItemInventory.QuantityOrdered != null)
                {
                    this.quantityOrderedTextBox.Value = Item.ItemInventory.QuantityOrdered;
                }
                else
                {
                    this.quantityOrderedTextBox.Value = 0;
                }

                if (Item.ItemInventory.QuantityWorkInProcess != null)
                {
                    this.quantityWorkInProcessTextBox.Value = Item.ItemInventory.QuantityWorkInProcess;
                }
                else
                {
                    this.quantityWorkInProcessTextBox.Value = 0;
                }

                if (Item.ItemInventory.QuantityPull != null)
                {
                    this.quantityPullTextBox.Value = Item.ItemInventory.QuantityPull;
                }
                else
                {
                    this.quantityPullTextBox.Value = 0;
                }              

                if (Item.ItemInventory.StandardCost != null)
                {
                    this.standardCostTextBox.Value = Item.ItemInventory.StandardCost;
                }
                else
                {
                    this.standardCostTextBox.Value = 0;
                }

                if (Item.ItemInventory.AverageCost != null)
                {
                    this.averageCostTextBox.Value = Item.ItemInventory.AverageCost;
                }
                else
                {
                    this.averageCostTextBox.Value = 0;
                }

                if (Item.ItemInventory.LastCost != null)
                {
                    // LastCost is read through .Value here, unlike the other values, which are
                    // assigned as they are. The null check above keeps that read from throwing.
                    this.lastCostTextBox.Value = Item.ItemInventory.LastCost.Value;
                }
                else
                {
                    this.lastCostTextBox.Value = 0;
                }
            }
            else
            {
                // With no Item or no ItemInventory, every copied figure is reset to 0, so values
                // from a previously shown item are not left on screen.
                this.quantityOnHandTextBox.Value = 0;
                this.quantityDemandTextBox.Value = 0;
                this.quantityOrderedTextBox.Value = 0;
                this.quantityWorkInProcessTextBox.Value = 0;
                this.quantityPullTextBox.Value = 0;
                this.standardCostTextBox.Value = 0;
                this.averageCostTextBox.Value = 0;
                this.lastCostTextBox.Value = 0;
            }
        }

        /// <summary>
        /// Shows or hides the inventory locations list and each quantity label and box together,
        /// using the one Visibility value. The cost boxes and the fixed price box are not affected.
        /// </summary>
        private void SetInventorableVisability(Visibility q)
        {
            this.itemInventoryLocationsListView.Visibility = q;
            this.quantityOnHandLabel.Visibility = q;
            this.quantityOnHandTextBox.Visibility = q;
            this.maximumQuantityOnHandLabel.Visibility = q;
            this.maximumQuantityOnHandTextBox.Visibility = q;
            this.quantityDemandLabel.Visibility = q;
            this.quantityDemandTextBox.Visibility = q;
            this.minimumQuantityOrderedLabel.Visibility = q;
            this.minimumQuantityOrderedTextBox.Visibility = q;
            this.quantityOrderedLabel.Visibility = q;
            this.quantityOrderedTextBox.Visibility = q;
            this.reorderPointLabel.Visibility = q;
            this.reorderPointTextBox.Visibility = q;
            this.quantityWorkInProcessLabel.Visibility = q;
            this.quantityWorkInProcessTextBox.Visibility = q;
            this.quantityPullLabel.Visibility = q;
            this.quantityPullTextBox.Visibility = q;
        }

        /// <summary>
        /// Adds demand, on-hand and work-in-process quantities and treats each null as zero. For
        /// example, demand 5, on hand 10 and work in process null give 15, and a null Item or null
        /// ItemInventory gives 0.
        /// </summary>
        private decimal GetInventoryAmount()
        {
            decimal InventoryAmount = 0;
            if (Item != null)
            {
                ItemInventory currentItemInventory = Item.ItemInventory;
                if (currentItemInventory != null)
                {
                    if (currentItemInventory.QuantityDemand != null)
                    {
                        InventoryAmount += currentItemInventory.QuantityDemand.Value;
                    }

                    if (currentItemInventory.QuantityOnHand != null)
                    {
                        InventoryAmount += currentItemInventory.QuantityOnHand.Value;
                    }

                    if (currentItemInventory.QuantityWorkInProcess != null)
                    {
                        InventoryAmount += currentItemInventory.QuantityWorkInProcess.Value;
                    }
                }
            }

            return InventoryAmount;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        ///     Loads the controls data for createNew.
        /// </summary>
        protected override void LoadControlsDataForCreateNew()
        {
        }

        /// <summary>
        ///     Setups the panel controls for createNew Item.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            // IsProcessing stays true while the list selection, date pickers and history radio
            // button are reset. It is cleared before the tab selection and focus change.
            IsProcessing = true;

            this.itemInventoryLocationsListView.SelectedIndex = -1;

            // The history range defaults to the month up to today. For example, on 15 March the
            // range is 15 February to 15 March.
            this.historyDateRangePicker.StartDate = DateTime.Today.AddMonths(-1);
            this.historyDateRangePicker.EndDate = DateTime.Today;
            this.startDatePicker.Value = DateTime.Today;
            this.workOrderHistoryRadioButton.IsChecked = true;

            IsProcessing = false;

            // The details tab is selected only if it is not already, so no selection change is
            // raised when it is already showing.
            if (!this.detailsInformationTabItem.IsSelected)
            {
                this.detailsInformationTabItem.IsSelected = true;
            }

            this.partNumberTextBox.Focus();

            // The customer combo box is hidden for a new item. No code in this file shows it
            // again.
            this.customerComboBox.Visibility = Visibility.Hidden;

            // The base implementation runs last, after this window's own controls are reset.
            base.SetupControlsForCreateNew();
        }

        /// <summary>
        ///     Setups the panel controls.
        /// </summary>
        protected override void SetupControls()
        {
            // Sets the starting choices of the three search combo boxes, which SearchData reads
            // through _searchType, _searchBy and _searchAt. The search type starts at its second
            // entry, and the other two start at their first.
            this.searchTypeComboBox.ComboBox.SelectedIndex = 1;
            this.searchByComboBox.ComboBox.SelectedIndex = 0;
            this.searchAtComboBox.ComboBox.SelectedIndex = 0;

            base.SetupControls();
        }

        /// <summary>
        ///     Setups the controls status.
        /// </summary>
        protected override void SetControlsStatus()
        {
            // A null AccessPrivilege counts as no access. The window closes and nothing else on it
            // is enabled or disabled.
            if (!(this.MaintenancePermission.AccessPrivilege ?? false))
            {
                this.CloseWindow();
                return;
            }

            if (IsNew)
            {
                // For a new item, the history and inventory tabs are hidden, and the calendar
                // options, MPS buttons and start date are disabled, because an item that has not
                // been saved has no history or schedule to show.
                this.historyTabItem.Visibility = Visibility.Hidden;
                this.inventoryInformationTabItem.Visibility = Visibility.Hidden;
                this.calendarOptionsFiscalRadioButton.IsEnabled = false;
                this.fiscalCalendarComboBox.IsEnabled = false;
                this.calendarOptionsPeriodRadioButton.IsEnabled = false;
                this.calendarPeriodComboBox.IsEnabled = false;
                this.itemMPSForecastButton.IsEnabled = false;
                this.itemMPSQuantityButton.IsEnabled = false;
                this.startDatePicker.IsEnabled = false;
            }
            else
            {
                // This branch turns the radio buttons, MPS buttons and start date back on. The two
                // calendar combo boxes keep whatever enabled state they already have.
                this.historyTabItem.Visibility = Visibility.Visible;
                this.inventoryInformationTabItem.Visibility = Visibility.Visible;
                this.calendarOptionsFiscalRadioButton.IsEnabled = true;
                this.calendarOptionsPeriodRadioButton.IsEnabled = true;
                this.itemMPSForecastButton.IsEnabled = true;
                this.itemMPSQuantityButton.IsEnabled = true;
                this.startDatePicker.IsEnabled = true;
            }
        }

        /// <summary>
        ///     Setups the main buttons status.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            if (IsNew)
            {
                this.printButton.IsEnabled = false;
            }
            else
            {
                // Printing an existing item depends on the AddPrivilege permission, and a null
                // value counts as false.
                this.printButton.IsEnabled = this.MaintenancePermission.AddPrivilege ?? false;
            }

            // Multiple printing follows whether the item list has rows, whether the current item
            // is new or not.
            if (this.itemListListView.Items.Count > 0)
            {
                this.printMultipleButton.IsEnabled = true;
            }
            else
            {
                this.printMultipleButton.IsEnabled = false;
            }
        }

        /// <summary>
        ///     Gets the data.
        /// </summary>
        /// <param name="existData">The exist data.</param>
        /// <returns></returns>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            // Reloads the item from the manager by Id, so the window works with stored data
            // instead of the instance passed in. The result is null for a new item, for anything
            // that is not an Item, or when no manager is set.
            BusinessEntityBase business = null;
            Item item = existData as Item;
            if (item != null && !item.IsNew && this._itemManager != null)
            {
                business = this._itemManager.FindById(item.Id);
            }

            return business;
        }

        /// <summary>
        ///     Correct the data after opening.
        /// </summary>
        protected override void CorrectOpenData()
        {
            // An opened item with no ItemInventory gets a new one in _itemInventory. Otherwise the
            // field is set to null, so an instance kept from a previously opened item is not
            // carried over.
            if (Item.ItemInventory == null)
            {
                this._itemInventory = ItemInventoryUtil.CreateItemInventory();
            }
            else
            {
                this._itemInventory = null;
            }
        }

        /// <summary>
        ///     Loads the controls data for open exist.
        /// </summary>
        protected override void LoadControlsDataForOpenExist()
        {
            // The locations list is loaded first. Then the start date is set to today only when
            // the picker has no date, so an earlier choice is kept when another item is opened.
            this.LoadItemInventoryLocationsListViewData();

            if (!this.startDatePicker.Value.HasValue)
            {
                this.startDatePicker.Value = DateTime.Today;
            }
        }
        
        /// <summary>
        ///     Loads the item inventory locations list view data.
        /// </summary>
        private void LoadItemInventoryLocationsListViewData()
        {
            // IsProcessing surrounds the reload, and the columns are rebuilt each time, even when
            // the item has no locations.
            IsProcessing = true;

            // The source is cleared before the lookup, so the list stays empty instead of showing
            // the previous item's rows when the lookup returns null or there is no Item.
            this.itemInventoryLocationsListView.ItemsSource = null;
            if (Item != null)
            {
                List<ItemInventoryLocation> itemInventoryLocationList = this._itemInventoryLocationManager.FindByItemId(Item.Id);
                if (itemInventoryLocationList != null)
                {
                    // The found rows are also stored on Item.ItemInventoryLocationList, so the
                    // Item and the list view share one collection.
                    Item.ItemInventoryLocationList = new ObservableCollection<ItemInventoryLocation>(itemInventoryLocationList);
                    this.itemInventoryLocationsListView.ItemsSource = Item.ItemInventoryLocationList;
                }
            }

            SetupItemInventoryLocationsListView();
            IsProcessing = false;
        }

        /// <summary>
        ///     Setups the item inventory locations list view.
        /// </summary>
        private void SetupItemInventoryLocationsListView()
        {
            // Builds a new GridView each time and lets the user reorder its columns. Clear has no
            // effect on the empty column list of a new view.
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            // columnIndex grows by one after each insert, so each column is placed after the one
            // before. The columns appear in code order: code, location, location type, quantity,
            // expiration date, default location, container, revision and comment.
            int columnIndex = 0;
            // Headers are localized text looked up under the "Common" group. The binding paths are
            // relative to each ItemInventoryLocation row, and some of them go through its
            // Location.
            GridViewColumn CodeColumn = Setup.AddListViewTextColumn(
                Lorrania.Controls.ColumnMode.Static,
                LorraniaGUILanguage.GetGUIText("Common", "Code"),
                TextAlignment.Center,
                "Location.Code",
                TextAlignment.Left,
                null);

            gridView.Columns.Insert(columnIndex, CodeColumn);
            ++columnIndex;

            GridViewColumn locationCodeColumn = Setup.AddListViewTextColumn(
                Lorrania.Controls.ColumnMode.Static,
                LorraniaGUILanguage.GetGUIText("Common", "Location"),
                TextAlignment.Center,
                "Location.Description",
                TextAlignment.Left,
                null);

            gridView.Columns.Insert(columnIndex, locationCodeColumn);
            ++columnIndex;

            GridViewColumn locationTypeColumn = Setup.AddListViewTextColumn(
                Lorrania.Controls.ColumnMode.Static,
                LorraniaGUILanguage.GetGUIText("Common", "LocationType"),
                TextAlignment.Center,
                "Location.LocationType.Description",
                TextAlignment.Left,
                null);

            gridView.Columns.Insert(columnIndex, locationTypeColumn);
            ++columnIndex;

            // Quantity is the only text column aligned to the right. The expiration date and
            // default location use the date and boolean column helpers.
            GridViewColumn quantityColumn = Setup.AddListViewTextColumn(
                Lorrania.Controls.ColumnMode.Static,
                LorraniaGUILanguage.GetGUIText("Common", "Quantity"),
                TextAlignment.Center,
               "Quantity",
                TextAlignment.Right,
                null);

            gridView.Columns.Insert(columnIndex, quantityColumn);
            ++columnIndex;

            GridViewColumn expirationDateColumn = Setup.AddListViewDateColumn(
                Lorrania.Controls.ColumnMode.Static,
                LorraniaGUILanguage.GetGUIText("Common", "ExpirationDate"),
                TextAlignment.Center,
                "ExpirationDate",
                TextAlignment.Center,
                null);

            gridView.Columns.Insert(columnIndex, expirationDateColumn);
            ++columnIndex;

            GridViewColumn defaultLocationColumn = Setup.AddListViewBooleanColumn(
                Lorrania.Controls.ColumnMode.Static,
                LorraniaGUILanguage.GetGUIText("Common", "DefaultLocation"),
                TextAlignment.Center,
                "DefaultLocation",
                null,
                null);

            gridView.Columns.Insert(columnIndex, defaultLocationColumn);
            ++columnIndex;

            GridViewColumn containerColumn = Setup.AddListViewTextColumn(
                Lorrania.Controls.ColumnMode.Static,
                LorraniaGUILanguage.GetGUIText("Common", "Container"),
                TextAlignment.Center,
                "Container",
                TextAlignment.Left,
                null);

            gridView.Columns.Insert(columnIndex, containerColumn);
            ++columnIndex;

            GridViewColumn revisionColumn = Setup.AddListViewTextColumn(
                Lorrania.Controls.ColumnMode.Static,
                LorraniaGUILanguage.GetGUIText("Common", "Revision"),
                TextAlignment.Center,
                "Revision",
                TextAlignment.Left,
                null);

            gridView.Columns.Insert(columnIndex, revisionColumn);
            ++columnIndex;

            GridViewColumn commentColumn = Setup.AddListViewTextColumn(
                Lorrania.Controls.ColumnMode.Static,
                LorraniaGUILanguage.GetGUIText("Common", "Comment"),
                TextAlignment.Center,
                "Comment",
                TextAlignment.Left,
                null);

            gridView.Columns.Insert(columnIndex, commentColumn);

            // The view is assigned only after all nine columns are added.
            this.itemInventoryLocationsListView.View = gridView;
        }

        /// <summary>
        ///     Setups the panel controls for open exist Item.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            IsProcessing = true;

            // Every time an existing item is opened, the history range is reset to the last month
            // and the work order option is selected.
            this.historyDateRangePicker.StartDate = DateTime.Today.AddMonths(-1);
            this.historyDateRangePicker.EndDate = DateTime.Today;

            this.workOrderHistoryRadioButton.IsChecked = true;

            LorraniaTabItem currentTabItem = this.itemInformationTabControl.SelectedItem as LorraniaTabItem;
            if (currentTabItem != null)
            {
                // History grids are filled only when the history tab is the selected tab. Because
                // the work order option was just checked, the work order grid is always loaded in
                // that case, and _historyTabLoad records whether this load took place.
                if (currentTabItem.Name == "historyTabItem")
                {
                    if (this.invoiceHistoryRadioButton.IsChecked ?? false)
                    {
                        this.LoadInvoiceHistoryDataGridData();
                    }

                    if (this.routerHistoryRadioButton.IsChecked ?? false)
                    {
                        this.RouterHistoryDataGridData();
                    }

                    if (this.salesOrderHistoryRadioButton.IsChecked ?? false)
                    {
                        this.LoadSalesOrderHistoryDataGridData();
                    }

                    if (this.workOrderHistoryRadioButton.IsChecked ?? false)
                    {
                        this.LoadWorkOrderHistoryDataGridData();
                    }

                    this._historyTabLoad = true;
                }
                else
                {
                    this._historyTabLoad = false;
                }
            }

            // The first inventory location is selected and stored in _itemInventoryLocation. If
            // there are no rows, the field is set to null so that no row from an earlier item
            // remains.
            if (this.itemInventoryLocationsListView.Items.Count > 0)
            {
                this.itemInventoryLocationsListView.SelectedIndex = 0;
                this._itemInventoryLocation = this.itemInventoryLocationsListView.Items.GetItemAt(0) as ItemInventoryLocation;
            }
            else
            {
                this._itemInventoryLocation = null;
            }

            this.partNumberTextBox.Focus();

            IsProcessing = false;

            // The division's calendar settings are applied after IsProcessing is set back to
            // false. A fiscal calendar is applied after a calendar period, so when both are set
            // the fiscal settings are the last ones written.
            if ((this.UserContext.CurrentDivision != null) && (this.UserContext.CurrentDivision.DivisionParameter != null))
            {
                if (this.UserContext.CurrentDivision.DivisionParameter.CalendarPeriod != null)
                {
                    this.calendarOptionsPeriodRadioButton.IsChecked = true;
                    this.calendarPeriodComboBox.ComboBox.SelectedItem = this.UserContext.CurrentDivision.DivisionParameter.CalendarPeriod;
                }

                if (this.UserContext.CurrentDivision.DivisionParameter.FiscalCalendar != null)
                {
                    this.calendarOptionsFiscalRadioButton.IsChecked = true;
                    this.fiscalCalendarComboBox.ComboBox.SelectedItem = this.UserContext.CurrentDivision.DivisionParameter.FiscalCalendar;
                }
            }

            // The base implementation runs after all of this window's open-item setup.
            base.SetupControlsForOpenExist();
            
        }

        /// <summary>
        ///     Correct the data after get user input.
        /// </summary>
        protected override void CorrectSaveData()
        {

        }

        /// <summary>
        ///     Validates the data after get user input.
        /// </summary>
        /// <returns></returns>
        protected override bool ValidateSaveData()
        {
            // Accepts every input without any checks.
            return true;
        }

        /// <summary>
        ///     Saves the data after get user input.
        /// </summary>
        /// <returns></returns>
        protected override bool SaveData()
        {
            // Reports success without writing any data.
            return true;
        }

        /// <summary>
        ///     Deletes the item.
        /// </summary>
        /// <returns></returns>
        protected override bool DeleteData()
        {
            // Reports success without removing any data.
            return true;
        }

        /// <summary>
        /// Rebuilds _mpsDataByPeriod as one row per source for the current Item. The rows come from
        /// the calendar period, the fiscal calendar and a start date, and the grid is then rebound
        /// to them.
        /// </summary>
        private void LoadMPSDataGrid()
        {
            this._mpsDataByPeriod = new List<MPSDataByPeriod>();
            // The "as" casts give null when a combo box has no selection or holds a different
            // type, and that null is passed on to the queries.
            CalendarPeriod calendarPeroid = this.calendarPeriodComboBox.ComboBox.SelectedItem as CalendarPeriod;
            FiscalCalendar calendar = this.fiscalCalendarComboBox.ComboBox.SelectedItem as FiscalCalendar;
            // If no start date is picked, today is used.
            DateTime myStartDate = DateTime.Today;
            if (this.startDatePicker.Value != null)
            {
                myStartDate = this.startDatePicker.Value.Value;
            }

            // The forecast manager is queried twice with the same arguments except for the last
            // one: _mpsForecast fills the "Item Forecast" row and _mpsQuantity fills the "MPS
            // Quantity" row.
            DataTable mpsDataTable = this._itemMPSForecastManager.FindForMPS(Item.Id, calendarPeroid, calendar, myStartDate, this._mpsForecast);
            this._mpsDataByPeriod.Add(this.SetupMPSDataByPeriod(mpsDataTable, "Item Forecast"));

            // The three sales order rows differ only in the code passed as the first argument, and
            // each row takes the label it is given here. They are also limited to the current
            // division.
            mpsDataTable = this._salesOrderQueryManager.FindForMPS("003", Item.Id, calendarPeroid, calendar, this.UserContext.CurrentDivision.Id, myStartDate);
            this._mpsDataByPeriod.Add(this.SetupMPSDataByPeriod(mpsDataTable, "Firm"));

            mpsDataTable = this._salesOrderQueryManager.FindForMPS("001", Item.Id, calendarPeroid, calendar, this.UserContext.CurrentDivision.Id, myStartDate);
            this._mpsDataByPeriod.Add(this.SetupMPSDataByPeriod(mpsDataTable, "Forecast"));

            mpsDataTable = this._salesOrderQueryManager.FindForMPS("002", Item.Id, calendarPeroid, calendar, this.UserContext.CurrentDivision.Id, myStartDate);
            this._mpsDataByPeriod.Add(this.SetupMPSDataByPeriod(mpsDataTable, "Planned"));

            mpsDataTable = this._itemMPSForecastManager.FindForMPS(Item.Id, calendarPeroid, calendar, myStartDate, this._mpsQuantity);
            this._mpsDataByPeriod.Add(this.SetupMPSDataByPeriod(mpsDataTable, "MPS Quantity"));

            // Totals are worked out once the five source rows are in _mpsDataByPeriod and before
            // the "Available to Promise" row is added, so that row is not among the rows already
            // present when the totals are set up.
            this.SetupMPSDataTotals();

            this._mpsDataByPeriod.Add(this.SetupAvailableToPromise("Available to Promise"));

            // The grid is bound to a new ObservableCollection copied from the list, so rows added
            // to _mpsDataByPeriod afterwards do not appear until this method runs again.
            ObservableCollection<MPSDataByPeriod> collection = new ObservableCollection<MPSDataByPeriod>(this._mpsDataByPeriod);
            this.mpsDataGrid.ItemsSource = collection;

            // The grid layout is set up after ItemsSource is assigned, on every reload.
            this.SetupMPSDataGrid();
        }
        #endregion
    }
}
