/*
 * Handlers for the inventory-related parts of the item maintenance window. When the item type
 * changes, ChangeUnitOfMeasureSet picks a default unit of measure set and calculation type from
 * the current division's parameters, and SetPriceOptions copies the division's default day counts
 * into a new item. Inventory location edits and additions save pending changes first, then open
 * the inventory adjustment screen and reload the item. SetItemOpenOrders merges open purchase,
 * sales and work orders by due date into a running projected on-hand total. The inventory
 * transaction and substitution tabs load lazily on first focus, guarded by flags, and IsProcessing
 * keeps selection handlers from overwriting the tracked selection while code moves it.
 */
namespace Lorrania.Maintenance
{
    #region Using

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows;
    using Lorrania.BusinessObjects;
    using Lorrania.BusinessObjects.Enums;
    using Lorrania.Client.Controls;
    using Lorrania.Client.UIManager;
    using Lorrania.Client.Util;
    using Lorrania.Controls;
    using Lorrania.Resources;
    using Lorrania.Services.Cache;
    using Lorrania.Services.Maintenance.Service;
    using Lorrania.Services.PurchaseOrders.Service;
    using Lorrania.Services.SalesOrders.Service;
    using Lorrania.Services.WorkOrders.Service;
    using ItemDictionaryEnum = Lorrania.BusinessObjects.Enums.ItemDictionary;

    #endregion

    public partial class ItemMaintenance : LorraniaMaintenanceWindowUserControl
    {
        #region Event Handlers

        #region System Control Event Handlers
        #region Miscellaneous Section Event Handlers

        /// <summary>
        /// Sets default combo selections from division parameters keyed on the item type code, so
        /// when DivisionParameter is null both combos keep whatever they already hold.
        /// </summary>
        private void ChangeUnitOfMeasureSet()
        {
            // Each case looks its value up by Code in the cached lists, so the combo receives an
            // instance from its own item source, and FirstOrDefault yields null (no selection)
            // when no cached entry has that code.
            if (UserContext.CurrentDivision.DivisionParameter != null)
            {
                switch (Item.ItemType.Code)
                {
                    case "003":
                        if (UserContext.CurrentDivision.DivisionParameter.HardwareUnitOfMeasureSet != null)
                        {
                            unitOfMeasureSetComboBox.ComboBox.SelectedItem = CachedData.UnitOfMeasureSetList.Where(uoms => uoms.Code == UserContext.CurrentDivision.DivisionParameter.HardwareUnitOfMeasureSet.Code).FirstOrDefault();
                            calculationTypeComboBox.ComboBox.SelectedItem = CachedData.CalculationTypeList.Where(uoms => uoms.Code == UserContext.CurrentDivision.DivisionParameter.HardwareCalculation.Code).FirstOrDefault();
                        }
                        else
                        {
                            unitOfMeasureSetComboBox.ComboBox.SelectedItem = null;
                            calculationTypeComboBox.ComboBox.SelectedItem = null;
                        }
                        break;
                    case "006":
                        if (UserContext.CurrentDivision.DivisionParameter.KitUnitOfMeasureSet != null)
                        {
                            unitOfMeasureSetComboBox.ComboBox.SelectedItem = CachedData.UnitOfMeasureSetList.Where(uoms => uoms.Code == UserContext.CurrentDivision.DivisionParameter.KitUnitOfMeasureSet.Code).FirstOrDefault();
                            calculationTypeComboBox.ComboBox.SelectedItem = CachedData.CalculationTypeList.Where(uoms => uoms.Code == UserContext.CurrentDivision.DivisionParameter.KitCalculation.Code).FirstOrDefault();
                        }
                        else
                        {
                            unitOfMeasureSetComboBox.ComboBox.SelectedItem = null;
                            calculationTypeComboBox.ComboBox.SelectedItem = null;
                        }
                        break;
                    case "002":
                        if (UserContext.CurrentDivision.DivisionParameter.MaterialUnitOfMeasureSet != null)
                        {
                            unitOfMeasureSetComboBox.ComboBox.SelectedItem = CachedData.UnitOfMeasureSetList.Where(uoms => uoms.Code == UserContext.CurrentDivision.DivisionParameter.MaterialUnitOfMeasureSet.Code).FirstOrDefault();
                            calculationTypeComboBox.ComboBox.SelectedItem = CachedData.CalculationTypeList.Where(uoms => uoms.Code == UserContext.CurrentDivision.DivisionParameter.MaterialCalculation.Code).FirstOrDefault();
                        }
                        else
                        {
                            unitOfMeasureSetComboBox.ComboBox.SelectedItem = null;
                            calculationTypeComboBox.ComboBox.SelectedItem = null;
                        }
                        break;
                    case "004":
                        if (UserContext.CurrentDivision.DivisionParameter.MiscellaneousUnitOfMeasureSet != null)
                        {
                            unitOfMeasureSetComboBox.ComboBox.SelectedItem = CachedData.UnitOfMeasureSetList.Where(uoms => uoms.Code == UserContext.CurrentDivision.DivisionParameter.MiscellaneousUnitOfMeasureSet.Code).FirstOrDefault();
                            calculationTypeComboBox.ComboBox.SelectedItem = CachedData.CalculationTypeList.Where(uoms => uoms.Code == UserContext.CurrentDivision.DivisionParameter.MiscellaneousCalculation.Code).FirstOrDefault();
                        }
                        else
                        {
                            unitOfMeasureSetComboBox.ComboBox.SelectedItem = null;
                            calculationTypeComboBox.ComboBox.SelectedItem = null;
                        }
                        break;
                    // Uses the hardware unit of measure set but a fixed calculation type code
                    // instead of a division parameter.
                    case "007":
                        if (UserContext.CurrentDivision.DivisionParameter.HardwareUnitOfMeasureSet != null)
                        {
                            unitOfMeasureSetComboBox.ComboBox.SelectedItem = CachedData.UnitOfMeasureSetList.Where(uoms => uoms.Code == UserContext.CurrentDivision.DivisionParameter.HardwareUnitOfMeasureSet.Code).FirstOrDefault();
                            calculationTypeComboBox.ComboBox.SelectedItem = CachedData.CalculationTypeList.Where(uoms => uoms.Code == "701").FirstOrDefault();
                        }
                        else
                        {
                            unitOfMeasureSetComboBox.ComboBox.SelectedItem = null;
                            calculationTypeComboBox.ComboBox.SelectedItem = null;
                        }
                        break;
                    // This is the only case whose fallback for a missing division setting is a
                    // fixed unit set and calculation code rather than clearing both combos.
                    case "005":
                        if (UserContext.CurrentDivision.DivisionParameter.OutsideProcessingUnitOfMeasureSet != null)
                        {
                            unitOfMeasureSetComboBox.ComboBox.SelectedItem = CachedData.UnitOfMeasureSetList.Where(uoms => uoms.Code == UserContext.CurrentDivision.DivisionParameter.OutsideProcessingUnitOfMeasureSet.Code).FirstOrDefault();
                            calculationTypeComboBox.ComboBox.SelectedItem = CachedData.CalculationTypeList.Where(uoms => uoms.Code == UserContext.CurrentDivision.DivisionParameter.OutsideProcessingCalculation.Code).FirstOrDefault();
                        }
                        else
                        {
                            unitOfMeasureSetComboBox.ComboBox.SelectedItem = CachedData.UnitOfMeasureSetList.Where(uoms => uoms.Code == "EACH").FirstOrDefault();
                            calculationTypeComboBox.ComboBox.SelectedItem = CachedData.CalculationTypeList.Where(ct => ct.Code == "501").FirstOrDefault();
                        }
                        break;
                    // Any other type code falls here and assigns the division's standard objects
                    // directly, without the cached-list lookup by Code the other cases use.
                    default:
                        if (UserContext.CurrentDivision.DivisionParameter.StandardUnitOfMeasureSet != null)
                        {
                            unitOfMeasureSetComboBox.ComboBox.SelectedItem = UserContext.CurrentDivision.DivisionParameter.StandardUnitOfMeasureSet;
                            calculationTypeComboBox.ComboBox.SelectedItem = UserContext.CurrentDivision.DivisionParameter.StandardCalculation;
                        }
                        else
                        {
                            unitOfMeasureSetComboBox.ComboBox.SelectedItem = null;
                            calculationTypeComboBox.ComboBox.SelectedItem = null;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Only new items get the division defaults, so reopening an existing item never overwrites
        /// its stored day counts.
        /// </summary>
        private void SetPriceOptions()
        {
            if (IsNew && UserContext.CurrentDivision != null && UserContext.CurrentDivision.DivisionParameter != null)
            {
                expectReleaseDaysTextBox.Value = UserContext.CurrentDivision.DivisionParameter.ExpectReleaseDays;
                productDaysTextBox.Value = UserContext.CurrentDivision.DivisionParameter.ProductDays;
                projectedDaysTextBox.Value = UserContext.CurrentDivision.DivisionParameter.ProjectedDays;
            }
        }

        #endregion
        #region Item Inventory Location Section Event Handlers

        private void ItemInventoryLocationsListView_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Skips selection changes raised while code is moving the selection, so the tracked
            // field is set only by user action or explicitly by that code.
            if (IsProcessing)
            {
                return;
            }

            _itemInventoryLocation = itemInventoryLocationsListView.SelectedItem as ItemInventoryLocation;
        }

        private void ItemInventoryLocationsListView_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Proceeds only when ModifyPrivilege is exactly true; any other value leaves the
            // location read-only on double-click.
            if (MaintenancePermission.ModifyPrivilege != true)
            { return; }

            EditItemInventoryLocation();
        }

        /// <summary>
        /// Does nothing without a selected location. If the window is in edit mode and the user
        /// agrees to save, pending changes are saved first; declining skips the save but still
        /// opens the adjustment.
        /// </summary>
        private void EditItemInventoryLocation()
        {
            if (_itemInventoryLocation != null)
            {
                if (IsEdit && ConfirmSave())
                {
                    Save();
                }

                // The item passed in is re-read through _itemManager rather than the bound Item,
                // and OpenExist then reloads the window so any quantity change made in the
                // adjustment screen shows up.
                UIManager.UIManager.ShowInventoryAdjustment(new InventoryParameter() { Item = _itemManager.FindById(Item.Id), ItemInventoryLocation = _itemInventoryLocation }, FileMode.Edit);

                OpenExist(Item);
            }
        }

        private void AddItemInventoryLocationButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            AddItemInventoryLocation();
        }

        /// <summary>
        /// Same save, adjust and reload sequence as editing, but no location is passed, so the
        /// adjustment screen starts without a chosen location.
        /// </summary>
        private void AddItemInventoryLocation()
        {
            if (IsEdit && ConfirmSave())
            {
                Save();
            }

            UIManager.UIManager.ShowInventoryAdjustment(new InventoryParameter() { Item = _itemManager.FindById(Item.Id) }, FileMode.Edit);

            OpenExist(Item);
        }

        /// <summary>
        /// Builds one row per open purchase order line, sales order lot and work order for this
        /// item, then sorts them by due date and walks them to compute a running projected on-hand.
        /// Example: on hand 10, a purchase of 5, then a sale of 8, then a work order of 3, in
        /// due-date order, gives 15, 7 and 10.
        /// </summary>
        private List<ItemOpenOrders> SetItemOpenOrders()
        {
            List<ItemOpenOrders> itemOpenOrdersStaging = new List<ItemOpenOrders>();


            List<PurchaseOrderLine> purchaseOrderLineList = _purchaseOrderLineManager.FindByItem(Item.Id);
            List<SalesOrderLineLot> salesOrderLineLotList = _salesOrderLineLotManager.FindByItem(Item.Id);
            List<WorkOrder> workOrderList = _workOrderManager.FindbyItem(Item.Id);

            // Starts from current on-hand, treating a missing inventory record or a null quantity
            // as 0.
            decimal projectedOnHand = (Item.ItemInventory != null && Item.ItemInventory.QuantityOnHand != null) ? Item.ItemInventory.QuantityOnHand.Value : 0;

            // Purchase rows only carry a Purchasing quantity; Demand and Manufacturing are zeroed
            // so they add nothing on the other branches.
            for (int i = 0; i < purchaseOrderLineList.Count; i++)
            {
                PurchaseOrderLine purchaseOrderLine = purchaseOrderLineList[i];
                ItemOpenOrders itemOpenOrders = new ItemOpenOrders();
                itemOpenOrders.ItemOpenOrdersEnum = ItemDictionaryEnum.ItemOpenOrdersEnum.PurchaseOrder;
                itemOpenOrders.Demand = 0;
                itemOpenOrders.JobNumber = string.Empty;

                // A null foreign key or date leaves ReferenceNumber or DueDate at whatever default
                // ItemOpenOrders gives, and such rows sort by that default.
                if (purchaseOrderLine.PurchaseOrderFK != null)
                {
                    itemOpenOrders.ReferenceNumber = purchaseOrderLine.PurchaseOrderFK.ToString();
                }

                if (purchaseOrderLine.RequiredDate != null)
                {
                    itemOpenOrders.DueDate = purchaseOrderLine.RequiredDate.Value;
                }

                itemOpenOrders.Manufacturing = 0;
                if (purchaseOrderLine.Quantity != null)
                {
                    itemOpenOrders.Purchasing = purchaseOrderLine.Quantity.Value;
                }

                itemOpenOrdersStaging.Add(itemOpenOrders);
            }

            // Sales rows contribute Demand, the quantity still due on the lot, which is later
            // subtracted from the running total.
            for (int i = 0; i < salesOrderLineLotList.Count; i++)
            {
                SalesOrderLineLot salesOrderLineLot = salesOrderLineLotList[i];
                ItemOpenOrders itemOpenOrders = new ItemOpenOrders();
                itemOpenOrders.ItemOpenOrdersEnum = ItemDictionaryEnum.ItemOpenOrdersEnum.SalesOrder;

                if (salesOrderLineLot.QuantityDue != null)
                {
                    itemOpenOrders.Demand = salesOrderLineLot.QuantityDue.Value;
                }

                if (salesOrderLineLot.DueDate != null)
                {
                    itemOpenOrders.DueDate = salesOrderLineLot.DueDate.Value;
                }

                // The reference number is the parent sales order key, reached through the lot's
                // order line; no line means no reference or job number.
                if (salesOrderLineLot.SalesOrderLine != null)
                {
                    if (salesOrderLineLot.SalesOrderLine.SalesOrderFK != null)
                    {
                        itemOpenOrders.ReferenceNumber = salesOrderLineLot.SalesOrderLine.SalesOrderFK.ToString();
                    }
                }

                if (salesOrderLineLot.SalesOrderLine != null)
                {
                    itemOpenOrders.JobNumber = salesOrderLineLot.SalesOrderLine.JobNumber.ToString();
                }

                itemOpenOrders.Manufacturing = 0;
                itemOpenOrders.Purchasing = 0;

                itemOpenOrdersStaging.Add(itemOpenOrders);
            }


            // Work order rows contribute Manufacturing, the quantity required, added to the
            // running total like a purchase.
            for (int i = 0; i < workOrderList.Count; i++)
            {
                WorkOrder workOrder = workOrderList[i];
                ItemOpenOrders itemOpenOrders = new ItemOpenOrders();
                itemOpenOrders.ItemOpenOrdersEnum = ItemDictionaryEnum.ItemOpenOrdersEnum.WorkOrder;
                itemOpenOrders.Demand = 0;

                if (workOrder.DueDate != null)
                {
                    itemOpenOrders.DueDate = workOrder.DueDate.Value;
                }

                itemOpenOrders.ReferenceNumber = workOrder.WorkOrderNumber;
                itemOpenOrders.JobNumber = string.Empty;
                if (workOrder.QuantityRequired != null)
                {
                    itemOpenOrders.Manufacturing = workOrder.QuantityRequired.Value;
                }

                itemOpenOrders.Purchasing = 0;

                itemOpenOrdersStaging.Add(itemOpenOrders);
            }

            // OrderBy is a stable sort, so rows with equal due dates stay in the order they were
            // added: purchases, then sales, then work orders.
            itemOpenOrdersStaging = itemOpenOrdersStaging.OrderBy(r => r.DueDate).ToList();
            for (int i = 0; i < itemOpenOrdersStaging.Count; i++)
            {
                ItemOpenOrders itemOpenOrdersTemp = itemOpenOrdersStaging[i];
                // Only one quantity field is non-zero per row kind, so the switch picks that field
                // to add or subtract.
                switch (itemOpenOrdersTemp.ItemOpenOrdersEnum)
                {
                    case ItemDictionaryEnum.ItemOpenOrdersEnum.PurchaseOrder:
                        projectedOnHand = projectedOnHand + itemOpenOrdersTemp.Purchasing;
                        break;
                    case ItemDictionaryEnum.ItemOpenOrdersEnum.SalesOrder:
                        projectedOnHand = projectedOnHand - itemOpenOrdersTemp.Demand;
                        break;
                    case ItemDictionaryEnum.ItemOpenOrdersEnum.WorkOrder:
                        projectedOnHand = projectedOnHand + itemOpenOrdersTemp.Manufacturing;
                        break;
                }
                // Each row records the total after its own effect is applied, not the total before
                // it.
                itemOpenOrdersTemp.ProjectedOnHand = projectedOnHand;
                // Replaces the entry at i with the same updated object, so the list's length and
                // order are unchanged and the loop index stays valid.
                itemOpenOrdersStaging.RemoveAt(i);
                itemOpenOrdersStaging.Insert(i, itemOpenOrdersTemp);
            }

            return itemOpenOrdersStaging;
        }

        #endregion
        #region Inventory Transactions Section Event Handlers

        /// <summary>
        /// GotFocus can fire many times, so the flag limits the automatic load to the first focus.
        /// </summary>
        private void InventoryTransactionsTabItem_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!_inventoryTransactionLoad)
            {
                // Defaults the range to the last month up to today only when no start date has
                // been chosen, so a range set earlier is kept.
                if (!inventoryTransactionsDateRangePicker.StartDate.HasValue)
                {
                    inventoryTransactionsDateRangePicker.StartDate = DateTime.Today.AddMonths(-1);
                    inventoryTransactionsDateRangePicker.EndDate = DateTime.Today;
                }

                LoadInventoryTransactionDataGrid();

                _inventoryTransactionLoad = true;
            }
        }

        /// <summary>
        /// Always reloads, and sets the flag so a later tab focus does not trigger a second
        /// automatic load.
        /// </summary>
        private void SearchInventoryTransactionsButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            DateTime startDate = inventoryTransactionsDateRangePicker.StartDate.GetValueOrDefault().Date;
            DateTime endDate = inventoryTransactionsDateRangePicker.EndDate.GetValueOrDefault().Date;

            LoadInventoryTransactionDataGrid();

            if (!_inventoryTransactionLoad)
            {
                _inventoryTransactionLoad = true;
            }
        }

        #endregion
        #region Item Substitution Section Event Handlers

        /// <summary>
        /// Loads categories, divisions and substitutes once on first focus, then refreshes the main
        /// buttons now that those lists are filled.
        /// </summary>
        private void MiscellaneousInformationTabItem_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!_itemSubstitutionLoad)
            {
                LoadCategoriesListViewData();
                LoadDivisionsListViewData();
                LoadItemSubstituteListViewData();

                _itemSubstitutionLoad = true;
                SetMainButtonsStatus();
            }
        }

        /// <summary>
        /// Unlike location double-click, this does not check the modify privilege here.
        /// </summary>
        private void SubstitutesListView_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            EditItemSubstitutes();
        }

        /// <summary>
        /// Same IsProcessing guard as the location list, needed because DeleteItemSubstitutes sets
        /// the selection itself.
        /// </summary>
        private void SubstitutesListView_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            _itemSubstitution = substitutesListView.SelectedItem as ItemSubstitution;
        }

        private void DeleteItemSubstitutesButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            DeleteItemSubstitutes();
        }

        /// <summary>
        /// Deletes the selected substitution after confirmation. For a saved item the deletion is
        /// persisted first and the whole operation stops if that fails, leaving the in-memory list
        /// untouched; a new item only changes its in-memory list.
        /// </summary>
        private void DeleteItemSubstitutes()
        {
            if (_itemSubstitution != null)
            {
                if (ConfirmDeleteDeleteItemSubstitutes() && ValidateDeleteItemSubstitutesData())
                {
                    // The index is captured before removal so a neighbouring row can be selected
                    // afterwards.
                    int index = substitutesListView.Items.IndexOf(_itemSubstitution);

                    if (!Item.IsNew)
                    {
                        if (!DeleteItemSubstitutesData())
                        {
                            return;
                        }
                    }

                    // Raised before removing so the selection changes caused by removal and by
                    // setting SelectedItem do not reach the selection handler.
                    IsProcessing = true;
                    Item.ItemSubstitutionList.Remove(_itemSubstitution);

                    // After removal, if rows remain the selection moves back one place, except at
                    // the top where it stays at 0. Example: deleting row 2 of 4 selects row 1;
                    // deleting row 0 selects the new row 0. An empty list gives -1 and clears the
                    // selection.
                    if (substitutesListView.Items.Count > 0)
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

                    ItemSubstitution itemSubstitution = null;
                    if (index >= 0)
                    {
                        itemSubstitution = substitutesListView.Items.GetItemAt(index) as ItemSubstitution;
                    }

                    substitutesListView.SelectedItem = itemSubstitution;
                    // Set explicitly because the selection handler ignored the change while
                    // IsProcessing was true.
                    _itemSubstitution = itemSubstitution;
                    IsProcessing = false;

                    // A new item's deletion is only an unsaved change, so it marks the window as
                    // edited; for a saved item the deletion is already stored, so only the buttons
                    // are refreshed.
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
        /// Returns true when the user confirms the localized delete prompt.
        /// </summary>
        private bool ConfirmDeleteDeleteItemSubstitutes()
        {
            return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("ItemMaintenance", "DeleteItemSubstitutionConfirmationDialogMessage"));
        }

        /// <summary>
        /// Returns true unconditionally, so the delete goes ahead whenever the user confirms.
        /// </summary>
        private bool ValidateDeleteItemSubstitutesData()
        {
            return true;
        }

        #endregion
        #endregion

        #endregion
    }
}
