/*
 * Code-behind for the item maintenance window's open path: it reloads an item, normalises its
 * fields, fills its grids and lists, and sets which buttons are enabled. GetData fetches a fresh
 * copy of an existing item with its division list. CorrectOpenData then gives missing flags a
 * value and loads the picture and an inventory placeholder. LoadControlsDataForOpenExist fills the
 * break-out grid, the parties list and the other controls, and ends with the part info grid.
 * SetMainButtonsStatus combines the new/edit state, the permission objects, list contents and the
 * inventory amount to decide which buttons can be clicked.
 */
using System.Windows;using System.IO;using System.Drawing;using System.Diagnostics;using System.CodeDom.Compiler;using System.ComponentModel;using System.Runtime.InteropServices;using System.Windows.Controls;using System.Windows.Media;using System.Windows.Media.Media3D;using System.Windows.Media.Animation;using System.Windows.Media.Imaging;using System.Windows.Input;using System.Windows.Data;using System.Collections;using System.Collections.Generic;using System.Collections.ObjectModel;using System.Linq;using System.Text; 

using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services.Cache;
using Lorrania.Services;
using Lorrania.BusinessObjects;
using Lorrania.Maintenance.UIManager;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Maintenance {
    /// <summary>
    /// Interaction logic for ItemMaintenance.xaml
    /// </summary>
    public partial class ItemMaintenance : Lorrania.Client.Controls.LorraniaMaintenanceWindowUserControl {
        /// <summary>
        /// Each privilege is a nullable bool that counts as granted only when it has a value and
        /// that value is true; a missing privilege disables its button.
        /// </summary>
        protected override void SetMainButtonsStatus() {
            // A new, unsaved item only gets save and reset. Every button tied to an existing
            // record stays off, and the method returns early, so the party, category, division,
            // substitute and serial number buttons keep whatever state they had before.
            if (base.IsNew) {
                this.newButton.IsEnabled = false;
                this.documentButton.IsEnabled = false;
                this.printButton.IsEnabled = false;
                if (!base.IsEdit) {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                }
                else {
                    // New records are checked against AddPrivilege, while existing records
                    // (further down) are checked against ModifyPrivilege.
                    this.saveButton.IsEnabled = (MaintenancePermission.AddPrivilege != null) && base.MaintenancePermission.AddPrivilege.Value;
                    this.resetButton.IsEnabled = (MaintenancePermission.AddPrivilege != null) && base.MaintenancePermission.AddPrivilege.Value;
                }
                this.deleteButton.IsEnabled = false;
                this.copyButton.IsEnabled = false;
                return;
            }
            this.newButton.IsEnabled = (MaintenancePermission.AddPrivilege != null) && base.MaintenancePermission.AddPrivilege.Value;
            // The document button uses a separate document permission object, not the maintenance
            // permission.
            this.documentButton.IsEnabled = (_documentPermission.AccessPrivilege != null) && this._documentPermission.AccessPrivilege.Value;
            // Print is tied to AddPrivilege rather than to a read or modify right.
            this.printButton.IsEnabled = (MaintenancePermission.AddPrivilege != null) && base.MaintenancePermission.AddPrivilege.Value;
            if (!base.IsEdit) {
                this.saveButton.IsEnabled = false;
                this.resetButton.IsEnabled = false;
            
            }
            else {
                this.saveButton.IsEnabled = (MaintenancePermission.ModifyPrivilege != null) && base.MaintenancePermission.ModifyPrivilege.Value;
                this.resetButton.IsEnabled = (MaintenancePermission.ModifyPrivilege != null) && base.MaintenancePermission.ModifyPrivilege.Value;
            }
            // Delete needs both the delete right and zero inventory. For example, with
            // DeletePrivilege true and GetInventoryAmount() returning 3, the button stays
            // disabled.
            this.deleteButton.IsEnabled = (((MaintenancePermission.DeletePrivilege != null) && base.MaintenancePermission.DeletePrivilege.Value) && (this.GetInventoryAmount() == 0M));
            this.copyButton.IsEnabled = (MaintenancePermission.AddPrivilege != null) && base.MaintenancePermission.AddPrivilege.Value;
            this.addPartyButton.IsEnabled = (MaintenancePermission.ModifyPrivilege != null) && base.MaintenancePermission.ModifyPrivilege.Value;
            // Party edit, delete and copy buttons need a selected row; SelectedIndex is -1 when
            // nothing is selected.
            if (this.partiesListView.SelectedIndex < 0) {
                this.copyBasePriceButton.IsEnabled = false;
                this.copyPartyPriceButton.IsEnabled = false;
                this.editPartyButton.IsEnabled = false;
                this.deletePartyButton.IsEnabled = false;
            }
            else {
                // Copying one party's price onto another only makes sense with at least two
                // vendors. With a single vendor row selected, copyPartyPriceButton stays off even
                // when the user has the modify right.
                if (this.Item.ItemVendorList.Count >= 2) {
                    this.copyPartyPriceButton.IsEnabled = (MaintenancePermission.ModifyPrivilege != null) && base.MaintenancePermission.ModifyPrivilege.Value;
                }
                else {
                    this.copyPartyPriceButton.IsEnabled = false;
                }
                this.copyBasePriceButton.IsEnabled = (MaintenancePermission.ModifyPrivilege != null) && base.MaintenancePermission.ModifyPrivilege.Value;
                this.editPartyButton.IsEnabled = (MaintenancePermission.ModifyPrivilege != null) && base.MaintenancePermission.ModifyPrivilege.Value;
                this.deletePartyButton.IsEnabled = (MaintenancePermission.ModifyPrivilege != null) && base.MaintenancePermission.ModifyPrivilege.Value;
            }
            this.addCategoryButton.IsEnabled = (MaintenancePermission.ModifyPrivilege != null) && base.MaintenancePermission.ModifyPrivilege.Value;
            // Unlike parties, the category, division and substitute buttons below only test that
            // the list has rows, not that a row is selected.
            if (this.categoriesListView.Items.Count == 0) {
                this.editCategoryButton.IsEnabled = false;
                this.deleteCategoryButton.IsEnabled = false;
            
            }
            else {
                this.editCategoryButton.IsEnabled = (MaintenancePermission.ModifyPrivilege != null) && base.MaintenancePermission.ModifyPrivilege.Value;
                this.deleteCategoryButton.IsEnabled = (MaintenancePermission.ModifyPrivilege != null) && base.MaintenancePermission.ModifyPrivilege.Value;
            }
            this.addDivisionButton.IsEnabled = (MaintenancePermission.ModifyPrivilege != null) && base.MaintenancePermission.ModifyPrivilege.Value;
            if (this.divisionsListView.Items.Count == 0) {
                this.editDivisionButton.IsEnabled = false;
                this.deleteDivisionButton.IsEnabled = false;
            
            }
            else {
                this.editDivisionButton.IsEnabled = (MaintenancePermission.ModifyPrivilege != null) && base.MaintenancePermission.ModifyPrivilege.Value;
                this.deleteDivisionButton.IsEnabled = (MaintenancePermission.ModifyPrivilege != null) && base.MaintenancePermission.ModifyPrivilege.Value;
            }
            this.addItemSubstitutesButton.IsEnabled = (MaintenancePermission.ModifyPrivilege != null) && base.MaintenancePermission.ModifyPrivilege.Value;
            if (this.substitutesListView.Items.Count == 0) {
                this.editItemSubstitutesButton.IsEnabled = false;
                this.deleteItemSubstitutesButton.IsEnabled = false;
                
            }
            else {
                this.editItemSubstitutesButton.IsEnabled = (MaintenancePermission.ModifyPrivilege != null) && base.MaintenancePermission.ModifyPrivilege.Value;
                this.deleteItemSubstitutesButton.IsEnabled = (MaintenancePermission.ModifyPrivilege != null) && base.MaintenancePermission.ModifyPrivilege.Value;
            }
            // Serial number buttons are governed by their own permission set, and edit and delete
            // also need at least one serial number row.
            if ((this.itemSerialNumberListView.Items.Count > 0)) {
                this.editItemSerialNumberutton.IsEnabled = this._itemSerialNumberPermissions.ModifyPrivilege.HasValue ? this._itemSerialNumberPermissions.ModifyPrivilege.Value : false;
                this.deleteItemSerialNumberButton.IsEnabled = this._itemSerialNumberPermissions.DeletePrivilege.HasValue ? this._itemSerialNumberPermissions.DeletePrivilege.Value : false;
                 
            }
            else {
                this.editItemSerialNumberutton.IsEnabled = false;
                this.deleteItemSerialNumberButton.IsEnabled = false;
            }
            this.addItemSerialNumberButton.IsEnabled = this._itemSerialNumberPermissions.AddPrivilege.HasValue ? this._itemSerialNumberPermissions.AddPrivilege.Value : false;
            
            
        }
        /// <summary>
        /// Returns a freshly loaded copy of an existing item, or null when the given entity is not
        /// an Item, is new, or no item manager is present.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {

            BusinessEntityBase respondData = null;

            Item item = existData as Item;

            if (item != null && !item.IsNew && this._itemManager != null)
            {
                // The item is re-read by id, so the caller gets the stored state rather than the
                // instance passed in.
                respondData = this._itemManager.FindById(item.Id);

                if (respondData != null)
                {
                    // Divisions are fetched separately and attached as an observable collection,
                    // which replaces any list the loaded item already had.
                    List<ItemDivision> itemDivisions = _itemDivisionManager.FindByItemId(respondData.Id);

                    if (itemDivisions != null)
                    {
                        ((Item)respondData).ItemDivisionList = new ObservableCollection<ItemDivision>(itemDivisions);
                    }
                }


                // Guarantees a non-null, possibly empty ItemDivisionList when the lookup returned
                // nothing, so the loaded item always carries a usable collection.
                if (respondData != null && ((Item)respondData).ItemDivisionList == null)
                {
                    ((Item)respondData).ItemDivisionList = new ObservableCollection<ItemDivision>();
                }
            }
            return respondData;
        }

        /// <summary>
        /// Creates the and update view log.
        /// </summary>
        protected override void CreateAndUpdateViewLog()
        {
            // A new item has no stored id to log, so only the recent-view window is refreshed.
            if (Item.IsNew)
            {
                UIManager.UIManager.ShowItemMaintenanceRecentViewWindow();
                return;
            }

            ViewLog viewLog = null;
            // When the recently viewed cache is absent, no log entry is made, but the window is
            // still shown below.
            if (CachedData.ItemRecentlyViewed != null)
            {
                // The entry is keyed by the item id as a string and shows the part number.
                viewLog = Lorrania.Client.Log.ViewLog.CreateViewLog(base.UserContext.CurrentUser,  base.MaintenanceModuleCode, this.Item.Id.ToString(), Item.PartNumber);

                // Any earlier entry for the same item is removed before the new one is added. The
                // item then appears once, at the end of the list, instead of being listed again on
                // each view.
                ViewLog updateViewLog = CachedData.ItemRecentlyViewed.Where(v => v.ViewId == Item.Id.ToString()).FirstOrDefault();

                if (updateViewLog != null)
                {
                    CachedData.ItemRecentlyViewed.Remove(updateViewLog);
                }

                CachedData.ItemRecentlyViewed.Add(viewLog);
            }

            UIManager.UIManager.ShowItemMaintenanceRecentViewWindow();
        }

        /// <summary>
        /// Runs after the item is loaded and before the controls are filled.
        /// </summary>
        protected override void CorrectOpenData()
        {
            // Each nullable flag that arrived without a value is set to false. After this block,
            // all ten flags have a definite value.
            if (!this.Item.Backflush.HasValue)
            {
                this.Item.Backflush = false;
            }

            if (!this.Item.MPSItem.HasValue)
            {
                this.Item.MPSItem = false;
            }

            if (!this.Item.Pull.HasValue)
            {
                this.Item.Pull = false;
            }

            if (!this.Item.Purchase.HasValue)
            {
                this.Item.Purchase = false;
            }

            if (!this.Item.Taxable.HasValue)
            {
                this.Item.Taxable = false;
            }

            if (!this.Item.Inventoriable.HasValue)
            {
                this.Item.Inventoriable = false;
            }

            if (!this.Item.ManufacturedItem.HasValue)
            {
                this.Item.ManufacturedItem = false;
            }

            if (!this.Item.PurchaseToJob.HasValue)
            {
                this.Item.PurchaseToJob = false;
            }

            if (!this.Item.IsIntegrateItem.HasValue)
            {
                this.Item.IsIntegrateItem = false;
            }

            if (!this.Item.SerialNumberTracking.HasValue)
            {
                this.Item.SerialNumberTracking = false;
            }
            
            //try to load the photo
            if (this.Item.PictureFK != null)
            {
                // The picture is looked up by its key. If the key is set but nothing is found, the
                // thumbnail is cleared so the previous image is not left showing.
                _picture = this._pictureManager.FindById(this.Item.PictureFK.Value);

                if (_picture != null)
                {
                    this.thumbnailImage.Source = Lorrania.Client.Util.Util.GetImageFromBinary(_picture.Photo);
                }
                else
                {
                    this.thumbnailImage.Source = null;
                }
            }
            else
            {
                // Clearing the field as well as the image stops a picture held from an earlier
                // item from staying attached to this one.
                _picture = null;
                this.thumbnailImage.Source = null;
            }

            //if itemInventory is null, create one
            if (this.Item.ItemInventory == null)
            {
                // An item without inventory gets a new inventory object in _itemInventory. An item
                // that has one clears the field, so an object made for a previously opened item is
                // not reused.
                _itemInventory = Lorrania.Client.Util.ItemInventoryUtil.CreateItemInventory();
            }
            else
            {
                _itemInventory = null;
            }
        }

        /// <summary>
        /// The part info grid status is set last, after the combo box, lists and grids it may
        /// depend on have been loaded.
        /// </summary>
        protected override void LoadControlsDataForOpenExist()
        {
            this.LoadCalculationTypeComboBoxData();
            this.LoadItemInventoryLocationsListViewData();

            this.LoadOpenOrdersDataGrid();
            this.LoadBreakOutDataGridData();
            this.LoadPartiesListViewData();

            this.SetPartInfoGridStatus();
        }

        /// <summary>
        /// Loads the break out data grid data.
        /// </summary>
        private void LoadBreakOutDataGridData()
        {
            // IsProcessing brackets the rebuild and is reset at the end of the method.
            this.IsProcessing = true;
            // The old source is detached first, so the grid is left empty if there is no item.
            this.breakOutDataGrid.ItemsSource = null;
            
            if (this.Item != null)
            {
                // The break-outs are sorted before the eight numbered field sets are read, so rows
                // 1 to 8 follow the sorted order.
                this.Item.SortBreakOuts();
                // The item keeps its price breaks as eight numbered sets of quantity, price,
                // markup, sell price and MSRP fields. Each set becomes one BreakOut row whose
                // OrderNumber matches its suffix.
                ObservableCollection<BreakOut> breakOutList = new ObservableCollection<BreakOut>();

                BreakOut breakOut = new BreakOut();
                breakOut.OrderNumber = 1;
                breakOut.Quantity = this.Item.Quantity1;
                breakOut.Price = this.Item.Price1;

                // The single item-level commodity price and percentage are shown only on rows that
                // have a quantity. For example, if Quantity3 is 50 and Quantity4 is null, row 3
                // shows the commodity values and row 4 shows them blank.
                if (breakOut.Quantity.HasValue)
                {
                    breakOut.CommodityPrice = this.Item.CommodityPrice;
                    breakOut.CommodityPercentage = this.Item.CommodityPercentage;
                }
                else
                {
                    breakOut.CommodityPrice = null;
                    breakOut.CommodityPercentage = null;
                }

                breakOut.MarkupPercentage = this.Item.MarkupPercentage1;
                breakOut.SellPrice = this.Item.SellPrice1;
                breakOut.MSRP = this.Item.MSRP1;
                breakOutList.Add(breakOut);

                breakOut = new BreakOut();
                breakOut.OrderNumber = 2;
                breakOut.Quantity = this.Item.Quantity2;
                breakOut.Price = this.Item.Price2;

                if (breakOut.Quantity.HasValue)
                {
                    breakOut.CommodityPrice = this.Item.CommodityPrice;
                    breakOut.CommodityPercentage = this.Item.CommodityPercentage;
                }
                else
                {
                    breakOut.CommodityPrice = null;
                    breakOut.CommodityPercentage = null;
                }

                breakOut.MarkupPercentage = this.Item.MarkupPercentage2;
                breakOut.SellPrice = this.Item.SellPrice2;
                breakOut.MSRP = this.Item.MSRP2;
                breakOutList.Add(breakOut);

                breakOut = new BreakOut();
                breakOut.OrderNumber = 3;
                breakOut.Quantity = this.Item.Quantity3;
                breakOut.Price = this.Item.Price3;

                if (breakOut.Quantity.HasValue)
                {
                    breakOut.CommodityPrice = this.Item.CommodityPrice;
                    breakOut.CommodityPercentage = this.Item.CommodityPercentage;
                }
                else
                {
                    breakOut.CommodityPrice = null;
                    breakOut.CommodityPercentage = null;
                }

                breakOut.MarkupPercentage = this.Item.MarkupPercentage3;
                breakOut.SellPrice = this.Item.SellPrice3;
                breakOut.MSRP = this.Item.MSRP3;
                breakOutList.Add(breakOut);

                breakOut = new BreakOut();
                breakOut.OrderNumber = 4;
                breakOut.Quantity = this.Item.Quantity4;
                breakOut.Price = this.Item.Price4;

                if (breakOut.Quantity.HasValue)
                {
                    breakOut.CommodityPrice = this.Item.CommodityPrice;
                    breakOut.CommodityPercentage = this.Item.CommodityPercentage;
                }
                else
                {
                    breakOut.CommodityPrice = null;
                    breakOut.CommodityPercentage = null;
                }

                breakOut.MarkupPercentage = this.Item.MarkupPercentage4;
                breakOut.SellPrice = this.Item.SellPrice4;
                breakOut.MSRP = this.Item.MSRP4;
                breakOutList.Add(breakOut);

                breakOut = new BreakOut();
                breakOut.OrderNumber = 5;
                breakOut.Quantity = this.Item.Quantity5;
                breakOut.Price = this.Item.Price5;

                if (breakOut.Quantity.HasValue)
                {
                    breakOut.CommodityPrice = this.Item.CommodityPrice;
                    breakOut.CommodityPercentage = this.Item.CommodityPercentage;
                }
                else
                {
                    breakOut.CommodityPrice = null;
                    breakOut.CommodityPercentage = null;
                }

                breakOut.MarkupPercentage = this.Item.MarkupPercentage5;
                breakOut.SellPrice = this.Item.SellPrice5;
                breakOut.MSRP = this.Item.MSRP5;
                breakOutList.Add(breakOut);

                breakOut = new BreakOut();
                breakOut.OrderNumber = 6;
                breakOut.Quantity = this.Item.Quantity6;
                breakOut.Price = this.Item.Price6;

                if (breakOut.Quantity.HasValue)
                {
                    breakOut.CommodityPrice = this.Item.CommodityPrice;
                    breakOut.CommodityPercentage = this.Item.CommodityPercentage;
                }
                else
                {
                    breakOut.CommodityPrice = null;
                    breakOut.CommodityPercentage = null;
                }

                breakOut.MarkupPercentage = this.Item.MarkupPercentage6;
                breakOut.SellPrice = this.Item.SellPrice6;
                breakOut.MSRP = this.Item.MSRP6;
                breakOutList.Add(breakOut);

                breakOut = new BreakOut();
                breakOut.OrderNumber = 7;
                breakOut.Quantity = this.Item.Quantity7;
                breakOut.Price = this.Item.Price7;

                if (breakOut.Quantity.HasValue)
                {
                    breakOut.CommodityPrice = this.Item.CommodityPrice;
                    breakOut.CommodityPercentage = this.Item.CommodityPercentage;
                }
                else
                {
                    breakOut.CommodityPrice = null;
                    breakOut.CommodityPercentage = null;
                }

                breakOut.MarkupPercentage = this.Item.MarkupPercentage7;
                breakOut.SellPrice = this.Item.SellPrice7;
                breakOut.MSRP = this.Item.MSRP7;
                breakOutList.Add(breakOut);

                breakOut = new BreakOut();
                breakOut.OrderNumber = 8;
                breakOut.Quantity = this.Item.Quantity8;
                breakOut.Price = this.Item.Price8;

                if (breakOut.Quantity.HasValue)
                {
                    breakOut.CommodityPrice = this.Item.CommodityPrice;
                    breakOut.CommodityPercentage = this.Item.CommodityPercentage;
                }
                else
                {
                    breakOut.CommodityPrice = null;
                    breakOut.CommodityPercentage = null;
                }

                breakOut.MarkupPercentage = this.Item.MarkupPercentage8;
                breakOut.SellPrice = this.Item.SellPrice8;
                breakOut.MSRP = this.Item.MSRP8;
                breakOutList.Add(breakOut);
                // The source is assigned only after all eight rows are built, so the grid binds
                // once to the full list.
                this.breakOutDataGrid.ItemsSource = breakOutList;

            }
            // Columns are rebuilt even when there is no item, so the grid always has its headers.
            this.SetupBreakOutDataGrid();

            this.breakOutDataGrid.UpdateLayout();
            this.IsProcessing = false;
        }

        /// <summary>
        /// Setups the break out data grid.
        /// </summary>
        private void SetupBreakOutDataGrid()
        {
            // Existing columns are removed first so that repeated loads do not add the columns
            // again.
            this.breakOutDataGrid.Columns.Clear();

            // The running index inserts columns in the order they are declared: quantity, base
            // cost, commodity price, commodity percentage, markup or margin, sell price, MSRP.
            int column = 0;

            // Quantity Column
            LorraniaDataGridQuantityColumn quantityColumn = new LorraniaDataGridQuantityColumn();
            quantityColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
            quantityColumn.ColumnMode = ColumnMode.ReadOnly;
            quantityColumn.Binding = new System.Windows.Data.Binding("Quantity");
            quantityColumn.Width = DataGridLength.Auto;
            this.breakOutDataGrid.Columns.Insert(column, quantityColumn);
            column++;

            // Price Column
            LorraniaDataGridCurrencyColumn baseCostColumn = new LorraniaDataGridCurrencyColumn();
            // The Price value of each row is shown under the base cost heading.
            baseCostColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "BaseCost"));
            baseCostColumn.ColumnMode = ColumnMode.ReadOnly;
            baseCostColumn.Binding = new System.Windows.Data.Binding("Price");
            baseCostColumn.Width = DataGridLength.Auto;
            this.breakOutDataGrid.Columns.Insert(column, baseCostColumn);
            column++;

            // CommodityPrice
            LorraniaDataGridCurrencyColumn commodityPriceColumn = new LorraniaDataGridCurrencyColumn();
            commodityPriceColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CommodityPrice"));
            // The two commodity columns are disabled instead of given a read-only column mode like
            // the other columns.
            commodityPriceColumn.IsEnabled = false;
            commodityPriceColumn.Binding = new System.Windows.Data.Binding("CommodityPrice");
            commodityPriceColumn.Width = DataGridLength.Auto;
            this.breakOutDataGrid.Columns.Insert(column, commodityPriceColumn);
            column++;

            // CommodityPercentage
            LorraniaDataGridPercentColumn commodityPercentageColumn = new LorraniaDataGridPercentColumn();
            commodityPercentageColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CommodityPercentage"));
            commodityPercentageColumn.IsEnabled = false;
            commodityPercentageColumn.Binding = new System.Windows.Data.Binding("CommodityPercentage");
            commodityPercentageColumn.Width = DataGridLength.Auto;
            this.breakOutDataGrid.Columns.Insert(column, commodityPercentageColumn);
            column++;

            // MarkupPercentage Column
            LorraniaDataGridPercentColumn markupPercentageColumn = new LorraniaDataGridPercentColumn();
            bool useMarkup = false;

            // The percentage heading follows the current division's parameters. It reads markup
            // only when UseMarkup is explicitly true, and margin when the flag is false, unset, or
            // the division has no parameters.
            if (base.UserContext.CurrentDivision.DivisionParameter != null)
            {
                useMarkup = base.UserContext.CurrentDivision.DivisionParameter.UseMarkup.HasValue && base.UserContext.CurrentDivision.DivisionParameter.UseMarkup.Value;
            }
            if (useMarkup)
            {
                markupPercentageColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MarkupPercentage"));
            }
            else
            {
                markupPercentageColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MarginPercentage"));
            }
            markupPercentageColumn.ColumnMode = ColumnMode.ReadOnly;
            // The binding is MarkupPercentage whichever heading is shown; only the label changes.
            markupPercentageColumn.Binding = new System.Windows.Data.Binding("MarkupPercentage");
            markupPercentageColumn.Width = DataGridLength.Auto;
            this.breakOutDataGrid.Columns.Insert(column, markupPercentageColumn);
            column++;

            // Sell Price Column
            LorraniaDataGridCurrencyColumn sellPriceColumn = new LorraniaDataGridCurrencyColumn();
            sellPriceColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SellPrice"));
            sellPriceColumn.ColumnMode = ColumnMode.ReadOnly;
            sellPriceColumn.Binding = new System.Windows.Data.Binding("SellPrice");
            sellPriceColumn.Width = DataGridLength.Auto;
            this.breakOutDataGrid.Columns.Insert(column, sellPriceColumn);
            column++;

            // MSRP column
            LorraniaDataGridCurrencyColumn MSRPColumn = new LorraniaDataGridCurrencyColumn();
            MSRPColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MSRP"));
            MSRPColumn.ColumnMode = ColumnMode.ReadOnly;

            MSRPColumn.Binding = new System.Windows.Data.Binding("MSRP");
            MSRPColumn.Width = DataGridLength.Auto;
            this.breakOutDataGrid.Columns.Insert(column, MSRPColumn);
            column++;

            // User preferences are applied after every column exists, so the saved settings have
            // columns to apply to.
            this.breakOutDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// Loads the parties list view data.
        /// </summary>
        private void LoadPartiesListViewData()
        {
            this.IsProcessing = true; 
            this.partiesListView.ItemsSource = null;
            
            if (this.Item != null)
            {
                // The vendor list is re-read from the vendor manager each time, so the list
                // reflects stored data rather than a copy cached on the item.
                List<ItemVendor> itemVendors = _itemVendorManager.FindByItemId(this.Item.Id);
                
                if (itemVendors != null)
                {
                    this.Item.ItemVendorList = new ObservableCollection<ItemVendor>(itemVendors);
                }
            }
            
            // An empty collection stands in when no vendors were found, so the list view always
            // gets a non-null source.
            if (this.Item.ItemVendorList == null)
            {
                this.Item.ItemVendorList = new ObservableCollection<ItemVendor>();
            }
            
            // Binding straight to the item's observable collection lets additions and removals on
            // ItemVendorList show in the list without rebinding.
            this.partiesListView.ItemsSource = this.Item.ItemVendorList;
            this.SetupPartiesListView();
            this.IsProcessing = false;
        }
    }
}
