/*
 * Builds the item maintenance screen's Kits, Quality Control, Serial Number and history tabs. Each
 * of the quality control, kit and serial number lists is filled the first time its tab gets focus.
 * A field holds the current selection, and the add, edit and delete actions work on that field.
 * Each action opens a dialog or confirmation, writes through a manager, reloads the record by Id
 * and then updates the list and the selection. The IsProcessing flag brackets these updates, and
 * the kit and serial number selection handlers ignore selection changes made while it is set. One
 * historyDataGrid is shared by the receiving-history and where-used views, so each setup method
 * rebuilds all of its columns.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Resources;
using Lorrania.Controls;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.WorkOrders.Service;

namespace Lorrania.Maintenance
{
    /// <summary>
    /// A user control used to add, edit or view item maintenance.
    /// </summary>
    public partial class ItemMaintenance : LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// Rebuilds historyDataGrid as the receiving-history view, with fourteen columns in a fixed
        /// left-to-right order. Each column gets a localized header, automatic width and a binding
        /// to a property of the row object.
        /// </summary>
        private void SetupReceivingHistoryDataGrid()
        {
            // The grid is shared with the where-used view, so the old columns must be removed
            // first or the two column sets would pile up on each other.
            historyDataGrid.Columns.Clear();

            // Used as the insertion position; after Clear it always equals the current column
            // count, so each Insert appends the next column at the right.
            int columnCount = 0;

            LorraniaDataGridTextColumn lineReferenceNumberColumn = new LorraniaDataGridTextColumn();
            lineReferenceNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LineNumberShort"));
            lineReferenceNumberColumn.ColumnMode = ColumnMode.Auto;
            lineReferenceNumberColumn.Binding = new Binding("LineReferenceNumber");
            lineReferenceNumberColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(columnCount, lineReferenceNumberColumn);
            columnCount++;

            LorraniaDataGridTextColumn purchaseOrderReceivingLineStatusColumn = new LorraniaDataGridTextColumn();
            purchaseOrderReceivingLineStatusColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Status"));
            purchaseOrderReceivingLineStatusColumn.ColumnMode = ColumnMode.Auto;
            // A nested path: the status column shows the Description of the row's
            // PurchaseOrderReceivingLineStatus object, not the status object itself.
            purchaseOrderReceivingLineStatusColumn.Binding = new Binding("PurchaseOrderReceivingLineStatus.Description");
            purchaseOrderReceivingLineStatusColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(columnCount, purchaseOrderReceivingLineStatusColumn);
            columnCount++;

            LorraniaDataGridDateColumn confirmDateColumn = new LorraniaDataGridDateColumn();
            confirmDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ConfirmDate"));
            confirmDateColumn.ColumnMode = ColumnMode.Auto;
            confirmDateColumn.Binding = new Binding("ConfirmDate");
            confirmDateColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(columnCount, confirmDateColumn);
            columnCount++;

            LorraniaDataGridDateColumn postDateColumn = new LorraniaDataGridDateColumn();
            postDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PostDate"));
            postDateColumn.ColumnMode = ColumnMode.Auto;
            postDateColumn.Binding = new Binding("PostDate");
            postDateColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(columnCount, postDateColumn);
            columnCount++;

            LorraniaDataGridTextColumn partNumberColumn = new LorraniaDataGridTextColumn();
            partNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            partNumberColumn.ColumnMode = ColumnMode.Auto;
            partNumberColumn.Binding = new Binding("PartNumber");
            partNumberColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(columnCount, partNumberColumn);
            columnCount++;

            LorraniaDataGridTextColumn revisionColumn = new LorraniaDataGridTextColumn();
            revisionColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Revision"));
            revisionColumn.ColumnMode = ColumnMode.Auto;
            revisionColumn.Binding = new Binding("Revision");
            revisionColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(columnCount, revisionColumn);
            columnCount++;

            LorraniaDataGridTextColumn descriptionColumn = new LorraniaDataGridTextColumn();
            descriptionColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            descriptionColumn.ColumnMode = ColumnMode.Auto;
            // The description comes from the row's related Item rather than from the row itself.
            descriptionColumn.Binding = new Binding("Item.Description");
            descriptionColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(columnCount, descriptionColumn);
            columnCount++;

            LorraniaDataGridDecimalColumn stockWidthColumn = new LorraniaDataGridDecimalColumn();
            stockWidthColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StockWidth"));
            stockWidthColumn.ColumnMode = ColumnMode.Auto;
            stockWidthColumn.Binding = new Binding("StockWidth");
            stockWidthColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(columnCount, stockWidthColumn);
            columnCount++;

            LorraniaDataGridDecimalColumn stockLengthColumn = new LorraniaDataGridDecimalColumn();
            stockLengthColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StockLength"));
            stockLengthColumn.ColumnMode = ColumnMode.Auto;
            stockLengthColumn.Binding = new Binding("StockLength");
            stockLengthColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(columnCount, stockLengthColumn);
            columnCount++;

            LorraniaDataGridDecimalColumn quantityColumn = new LorraniaDataGridDecimalColumn();
            quantityColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
            quantityColumn.ColumnMode = ColumnMode.Auto;
            quantityColumn.Binding = new Binding("Quantity");
            quantityColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(columnCount, quantityColumn);
            columnCount++;

            LorraniaDataGridDecimalColumn quantityOrderedColumn = new LorraniaDataGridDecimalColumn();
            quantityOrderedColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityOrderedShort"));
            quantityOrderedColumn.ColumnMode = ColumnMode.Auto;
            quantityOrderedColumn.Binding = new Binding("QuantityOrdered");
            quantityOrderedColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(columnCount, quantityOrderedColumn);
            columnCount++;

            LorraniaDataGridCurrencyColumn priceColumn = new LorraniaDataGridCurrencyColumn();
            priceColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Price"));
            priceColumn.ColumnMode = ColumnMode.Auto;
            priceColumn.Binding = new Binding("Price");
            priceColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(columnCount, priceColumn);
            columnCount++;

            LorraniaDataGridStandardCurrencyColumn extendedAmountColumn = new LorraniaDataGridStandardCurrencyColumn();
            extendedAmountColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ExtendedAmount"));
            extendedAmountColumn.ColumnMode = ColumnMode.Auto;
            extendedAmountColumn.Binding = new Binding("ExtendedAmount");
            extendedAmountColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(columnCount, extendedAmountColumn);
            columnCount++;

            LorraniaDataGridTextColumn lotNumberColumn = new LorraniaDataGridTextColumn();
            lotNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LotNumber"));
            lotNumberColumn.ColumnMode = ColumnMode.Auto;
            lotNumberColumn.Binding = new Binding("LotNumber");
            lotNumberColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(columnCount, lotNumberColumn);
            // After this last column columnCount is 14, one per column added above.
            columnCount++;
        }

        /// <summary>
        /// Selecting the where-used option reloads the grid every time, with no loaded flag like
        /// the ones on the tabs below.
        /// </summary>
        private void WhereUsedRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            LoadWhereUsedDataGridData();
        }

        /// <summary>
        /// Fills historyDataGrid with the router work centers that use the current item and then
        /// switches its columns to the where-used layout. If either manager can't be obtained, or
        /// Item is null, the grid is left as it was.
        /// </summary>
        private void LoadWhereUsedDataGridData()
        {
            // Every exit path below resets this flag, including the two early returns.
            IsProcessing = true;

            // Managers are fetched from the factory only once and then cached in fields; a null
            // result is retried on the next call.
            if (_routerManager == null)
            {
                _routerManager = ManagerFactory.GetInstance().GetManager<IRouterManager>();
            }
            // Without a manager the load is abandoned quietly, with no message to the user.
            if (_routerManager == null)
            {
                IsProcessing = false;
                return;
            }

            if (_routerWorkCenterManager == null)
            {
                _routerWorkCenterManager = ManagerFactory.GetInstance().GetManager<IRouterWorkCenterManager>();
            }
            if (_routerWorkCenterManager == null)
            {
                IsProcessing = false;
                return;
            }

            if (Item != null)
            {
                _routerManager.FindByItemId(Item.Id);

                List<RouterWorkCenter> routerWorkCenters = _routerWorkCenterManager.GetRouterWorkCenterFindByItemId(Item.Id);
                // The rows are bound before the columns are rebuilt; both steps run in the same
                // call, so the grid ends up with where-used rows under where-used columns.
                historyDataGrid.ItemsSource = routerWorkCenters;
                SetupWhereUsedDataGrid();
            }

            IsProcessing = false;
        }

        /// <summary>
        /// Replaces the grid's columns with the three where-used columns: router number, the
        /// router's part number and the quantity required.
        /// </summary>
        private void SetupWhereUsedDataGrid()
        {
            historyDataGrid.Columns.Clear();

            int columnCount = 0;

            LorraniaDataGridTextColumn routerNumberColumn = new LorraniaDataGridTextColumn();
            routerNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "RouterNumber"));
            routerNumberColumn.ColumnMode = ColumnMode.Auto;
            // The router number column shows the RouterFK value of each RouterWorkCenter row.
            routerNumberColumn.Binding = new Binding("RouterFK");
            routerNumberColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(columnCount, routerNumberColumn);
            columnCount++;

            LorraniaDataGridTextColumn partNumberColumn = new LorraniaDataGridTextColumn();
            partNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            partNumberColumn.ColumnMode = ColumnMode.Auto;
            // The part number is read through the row's Router1 navigation property, not from the
            // current item.
            partNumberColumn.Binding = new Binding("Router1.PartNumber");
            partNumberColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(columnCount, partNumberColumn);
            columnCount++;

            LorraniaDataGridDecimalColumn quantityRequiredColumn = new LorraniaDataGridDecimalColumn();
            quantityRequiredColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityRequired"));
            quantityRequiredColumn.ColumnMode = ColumnMode.Auto;
            quantityRequiredColumn.Binding = new Binding("QuantityRequired");
            quantityRequiredColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(columnCount, quantityRequiredColumn);
            columnCount++;
        }

        #region Quality Control

        /// <summary>
        /// GotFocus is a routed event and also fires when any control inside the tab gets focus.
        /// The flag limits the list load to the first time the tab is focused.
        /// </summary>
        private void QualityControlInformationTabItem_GotFocus(object sender, RoutedEventArgs e)
        {
            if (!_qualityControlTabItemLoaded)
            {
                LoadQualityControlListViewData();
                // The flag is set only after the load returns, so an exception in the load leaves
                // it false and the next focus tries again.
                _qualityControlTabItemLoaded = true;
            }
        }

        /// <summary>
        /// Keeps the selected record and its position in fields for the edit and delete actions.
        /// Unlike the kit and serial number handlers, this one has no IsProcessing guard, so
        /// programmatic selection changes also update both fields.
        /// </summary>
        private void QualityControlListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            _qualityControl = qualityControlListView.SelectedItem as QualityControl;
            _index = qualityControlListView.SelectedIndex;
        }

        /// <summary>
        /// Double-clicking edits whatever _qualityControl currently holds; if nothing is selected,
        /// EditQualityControl does nothing.
        /// </summary>
        private void QualityControlListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            EditQualityControl();
        }

        private void AddQualityControlButton_Click(object sender, RoutedEventArgs e)
        {
            AddQualityControl();
        }

        /// <summary>
        /// Opens the quality control dialog for the current item and division. When the dialog
        /// returns a record, the stored copy is fetched by Id, appended to the list and selected. A
        /// null return from the dialog changes nothing.
        /// </summary>
        private void AddQualityControl()
        {
            QualityControl newQualityControl = UIManager.UIManager.ShowQualityControlWindow(Item, UserContext.CurrentDivision);
            if (newQualityControl != null)
            {
                IsProcessing = true;
                // The dialog's result is replaced by the record read back from the manager, so the
                // list shows what was stored.
                newQualityControl = _qualityControlManager.FindById(newQualityControl.Id);
                ObservableCollection<QualityControl> qualityControls = qualityControlListView.ItemsSource as ObservableCollection<QualityControl>;
                // If the list has no ObservableCollection yet, for example before any data is
                // bound, a new collection is created with the record and bound to the list.
                if (qualityControls == null)
                {
                    qualityControls = new ObservableCollection<QualityControl>();
                    qualityControls.Add(newQualityControl);
                    qualityControlListView.ItemsSource = qualityControls;
                }
                else
                {
                    qualityControls.Add(newQualityControl);
                }
                // Setting SelectedItem raises SelectionChanged, which also updates _qualityControl
                // and _index; the explicit assignment after it keeps the field correct either way.
                qualityControlListView.SelectedItem = newQualityControl;
                _qualityControl = newQualityControl;
                IsProcessing = false;
                SetMainButtonsStatus();
            }
        }

        private void EditQualityControlButton_Click(object sender, RoutedEventArgs e)
        {
            EditQualityControl();
        }

        /// <summary>
        /// Opens the dialog on the selected record, reloads the result by Id and puts the reloaded
        /// copy at the old record's position, so the row keeps its place in the list.
        /// </summary>
        private void EditQualityControl()
        {
            if (_qualityControl != null)
            {
                QualityControl newQualityControl = UIManager.UIManager.ShowQualityControlWindow(_qualityControl);
                if (newQualityControl != null)
                {
                    IsProcessing = true;
                    newQualityControl = _qualityControlManager.FindById(newQualityControl.Id);
                    ObservableCollection<QualityControl> qualityControls = qualityControlListView.ItemsSource as ObservableCollection<QualityControl>;
                    // Looks for the old instance, not the reloaded one; if it is not found (-1),
                    // the new copy is appended instead of being placed in position.
                    int index = qualityControls.IndexOf(_qualityControl);
                    if (index == -1)
                    {
                        qualityControls.Add(newQualityControl);
                    }
                    else
                    {
                        // Removing and then inserting at the same index swaps the row in place;
                        // for example, an edit of the row at index 2 leaves the new copy at index
                        // 2.
                        qualityControls.RemoveAt(index);
                        qualityControls.Insert(index, newQualityControl);
                    }
                    qualityControlListView.SelectedItem = newQualityControl;
                    _qualityControl = newQualityControl;
                    IsProcessing = false;
                    SetMainButtonsStatus();
                }
            }
        }

        private void DeleteQualityControlButton_Click(object sender, RoutedEventArgs e)
        {
            DeleteQualityControl();
        }

        /// <summary>
        /// Deletes the selected record after confirmation. It then selects the row just above the
        /// removed one, or the new first row when the first row was removed, or nothing when the
        /// list is empty.
        /// </summary>
        private void DeleteQualityControl()
        {
            if (_qualityControl != null)
            {
                if (ConfirmDeleteQualityControl())
                {
                    IsProcessing = true;
                    // The position is taken before the delete and before the removal, while the
                    // record is still in the list.
                    _index = qualityControlListView.Items.IndexOf(_qualityControl);
                    // On a failed delete the error has already been shown, and the list and
                    // selection stay unchanged.
                    if (!DeleteQualityControlData())
                    {
                        IsProcessing = false;
                        return;
                    }

                    ObservableCollection<QualityControl> qualityControls = qualityControlListView.ItemsSource as ObservableCollection<QualityControl>;
                    int index = _index;
                    // Removing the selected row raises SelectionChanged, which can overwrite
                    // _index; the local copy keeps the original position for the choice below.
                    qualityControls.RemoveAt(index);
                    // Example: with three rows, deleting index 2 leaves two rows and selects index
                    // 1; deleting index 0 keeps index 0, which is now the former second row;
                    // deleting the only row gives -1.
                    if (qualityControlListView.Items.Count > 0)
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
                    QualityControl newQualityControl = null;
                    if (index >= 0)
                    {
                        newQualityControl = qualityControlListView.Items.GetItemAt(index) as QualityControl;
                    }
                    // Passing null clears the selection when no row is left.
                    qualityControlListView.SelectedItem = newQualityControl;
                    _qualityControl = newQualityControl;
                    IsProcessing = false;
                }
            }
        }

        private bool ConfirmDeleteQualityControl()
        {
            return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteQualityControlConfirmationDialogMessage"));
        }

        /// <summary>
        /// Deletes _qualityControl through the manager and returns false only when the manager
        /// throws. In that case the exception text is shown in an error box.
        /// </summary>
        private bool DeleteQualityControlData()
        {
            if (_qualityControl != null)
            {
                if (_qualityControlManager != null)
                {
                    try
                    {
                        _qualityControlManager.Delete(_qualityControl);
                    }
                    catch (Exception ex)
                    {
                        UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteQualityControlErrorDialogMessage", ex.ToString()));
                        return false;
                    }
                }
            }
            // With no selected record or no manager, nothing is deleted but true is still
            // returned, so the caller goes on to remove the row from the list.
            return true;
        }

        #endregion Quality Control

        #region Item Kit

        /// <summary>
        /// Loads the kit list once, on the first focus of the tab or of any control inside it.
        /// </summary>
        private void KitsInformationTabItem_GotFocus(object sender, RoutedEventArgs e)
        {
            if (!_itemKitsLoad)
            {
                LoadItemKitsListViewData();
                _itemKitsLoad = true;
            }
        }

        private void KitsListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            EditItemKit();
        }

        private void KitsListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The add, edit and delete methods set IsProcessing while they change the list, so the
            // selection changes they cause here are ignored and those methods set _itemKit
            // themselves.
            if (IsProcessing)
            {
                return;
            }

            _itemKit = kitsListView.SelectedItem as ItemKit;
        }

        private void DeleteItemKitButton_Click(object sender, RoutedEventArgs e)
        {
            DeleteItemKit();
        }

        /// <summary>
        /// Removes the selected kit after confirmation. A kit of an item that is already saved is
        /// deleted through the manager first, and the in-memory list changes only if that succeeds.
        /// For a new item the kit is only removed from Item.ItemKitList. Afterwards the
        /// neighbouring kit is selected, the same way as for quality controls.
        /// </summary>
        private void DeleteItemKit()
        {
            if (_itemKit != null)
            {
                if (ConfirmDeleteDeleteItemKit())
                {
                    if (ValidateDeleteItemKitData())
                    {
                        // The position is read before anything is removed; after the removal the
                        // kit is no longer in Items.
                        int index = kitsListView.Items.IndexOf(_itemKit);
                        // Only a saved item has kits stored through the manager; for a new item
                        // the delete touches only the in-memory list.
                        if (!Item.IsNew)
                        {
                            if (!DeleteItemKitData())
                            {
                                return;
                            }
                        }
                        IsProcessing = true;
                        // The kit is removed from the item's own list; the neighbour lookup below
                        // reads kitsListView.Items after this call.
                        Item.ItemKitList.Remove(_itemKit);
                        // Example: deleting the kit at index 1 of three selects index 0; deleting
                        // the kit at index 0 selects the kit now at index 0; deleting the last
                        // remaining kit selects nothing.
                        if (kitsListView.Items.Count > 0)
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
                        ItemKit newItemKit = null;
                        if (index >= 0)
                        {
                            newItemKit = kitsListView.Items.GetItemAt(index) as ItemKit;
                        }
                        kitsListView.SelectedItem = newItemKit;
                        _itemKit = newItemKit;
                        IsProcessing = false;
                        // A new item is still unsaved, so the change goes to ChangeEditStatus; for
                        // a saved item the manager has already written the change, so only the
                        // main buttons are refreshed.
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

        private bool ConfirmDeleteDeleteItemKit()
        {
            return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("ItemMaintenance", "DeleteItemKitConfirmationDialogMessage"));
        }

        /// <summary>
        /// Always returns true, so this check never stops a delete in DeleteItemKit.
        /// </summary>
        private bool ValidateDeleteItemKitData()
        {
            return true;
        }

        /// <summary>
        /// Deletes _itemKit through the manager and returns false only if the manager throws. The
        /// error box shows the exception text and IsProcessing is reset on both paths. A missing
        /// kit or manager counts as success.
        /// </summary>
        private bool DeleteItemKitData()
        {
            if (_itemKit != null)
            {
                if (_itemKitManager != null)
                {
                    IsProcessing = true;
                    try
                    {
                        _itemKitManager.Delete(_itemKit);

                    }
                    catch (Exception exception)
                    {
                        UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("ItemMaintenance", "UnableDeleteItemKitErrorDialogMessage", exception.ToString()));
                        IsProcessing = false;
                        return false;
                    }
                    IsProcessing = false;
                }
            }
            return true;
        }

        private void EditItemKitButton_Click(object sender, RoutedEventArgs e)
        {
            EditItemKit();
        }

        /// <summary>
        /// Edits the selected kit in a dialog that also receives the item and the current kit list.
        /// The result has its Kit link filled, is saved and reloaded if the item is already saved,
        /// and then replaces the old kit in the item.
        /// </summary>
        private void EditItemKit()
        {
            if (_itemKit != null)
            {
                // Null when the list's ItemsSource is not an ObservableCollection of ItemKit; that
                // value is passed on to the dialog as it is.
                ObservableCollection<ItemKit> itemKitList = kitsListView.ItemsSource as ObservableCollection<ItemKit>;

                ItemKit newItemKit = UIManager.UIManager.ShowItemKitMaintenanceDialog(_itemKit, Item, itemKitList);
                if (newItemKit != null)
                {
                    // Makes sure the kit points at its parent item before it is saved or added to
                    // the list.
                    CorrectSaveItemKitData(ref newItemKit);
                    // For a saved item, a failed save aborts the edit and the old kit stays in the
                    // list; for a new item nothing is written here.
                    if (!Item.IsNew)
                    {
                        if (!SaveItemKitData(ref newItemKit))
                        {
                            return;
                        }
                    }
                    IsProcessing = true;
                    // Swaps the old instance for the new one inside the item's kit list, so the
                    // list view shows the edited kit.
                    Item.ReplaceItemKit(_itemKit, newItemKit);
                    kitsListView.SelectedItem = newItemKit;
                    _itemKit = newItemKit;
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

        private void AddItemKitButton_Click(object sender, RoutedEventArgs e)
        {
            AddItemKit();
        }

        /// <summary>
        /// Adds a kit through the same dialog, with null as the kit to edit. It then follows the
        /// edit path: the Kit link is filled, the kit is saved and reloaded only for a saved item,
        /// and it is added to the item and selected.
        /// </summary>
        private void AddItemKit()
        {
            ObservableCollection<ItemKit> itemKitList = kitsListView.ItemsSource as ObservableCollection<ItemKit>;
            ItemKit newItemKit = UIManager.UIManager.ShowItemKitMaintenanceDialog(null, Item, itemKitList);
            if (newItemKit != null)
            {
                CorrectSaveItemKitData(ref newItemKit);
                if (!Item.IsNew)
                {
                    if (!SaveItemKitData(ref newItemKit))
                    {
                        return;
                    }
                }
                IsProcessing = true;
                Item.AddItemKit(newItemKit);
                kitsListView.SelectedItem = newItemKit;
                _itemKit = newItemKit;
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

        /// <summary>
        /// Links the kit to its parent when the dialog left the link empty, by reading the current
        /// item from the item manager by Id. The caller has already checked that itemKit is not
        /// null.
        /// </summary>
        private void CorrectSaveItemKitData(ref ItemKit itemKit)
        {
            IsProcessing = true;
            // An existing Kit reference is kept; only a null one is filled.
            if (itemKit.Kit == null)
            {
                itemKit.Kit = _itemManager.FindById(Item.Id);
            }
            IsProcessing = false;
        }

        /// <summary>
        /// Saves the kit and, through the ref parameter, replaces the caller's instance with the
        /// copy reloaded by Id, so the list then holds the stored version. It returns false only
        /// when the save or the reload throws.
        /// </summary>
        private bool SaveItemKitData(ref ItemKit itemKit)
        {
            if (itemKit != null)
            {
                if (_itemKitManager != null)
                {
                    IsProcessing = true;
                    try
                    {
                        _itemKitManager.Save(itemKit);
                        // The reload runs only after Save returns, so a failed save never replaces
                        // the caller's kit.
                        itemKit = _itemKitManager.FindById(itemKit.Id);
                    }
                    catch (Exception exception)
                    {
                        UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("ItemMaintenance", "UnableSaveItemKitErrorDialogMessage", exception.ToString()));
                        IsProcessing = false;
                        return false;
                    }
                    IsProcessing = false;
                }
            }
            return true;
        }

        #endregion Item Kit

        #region Item Serial Number

        /// <summary>
        /// Loads the serial number list once, on the first focus of the tab or of any control
        /// inside it.
        /// </summary>
        private void ItemSerialNumberTabItem_GotFocus(object sender, RoutedEventArgs e)
        {
            if (!_itemSerialNumberLoad)
            {
                LoadItemSerialNumbersListViewData();
                _itemSerialNumberLoad = true;
            }
        }

        /// <summary>
        /// Like the kit list, this ignores selection changes raised while IsProcessing is set; the
        /// add method sets _itemSerialNumber itself.
        /// </summary>
        private void ItemSerialNumberListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            _itemSerialNumber = itemSerialNumberListView.SelectedItem as ItemSerialNumber;
        }

        private void ItemSerialNumberListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            EditItemSerialNumber();
        }

        private void AddItemSerialNumberButton_Click(object sender, RoutedEventArgs e)
        {
            AddItemSerialNumber();
        }

        /// <summary>
        /// Opens the serial number dialog for the current item, fills the new record's Item link
        /// and saves it. Only after a successful save is it added to the item and selected. Unlike
        /// kits, the save runs whether or not the item is new.
        /// </summary>
        private void AddItemSerialNumber()
        {
            ItemSerialNumber newItemSerialNumber = UIManager.UIManager.ShowItemSerialNumberMaintenanceDialog(Item);
            if (newItemSerialNumber != null)
            {
                CorrectSaveItemSerialNumberData(ref newItemSerialNumber);
                // A failed save leaves the item's serial numbers and the selection unchanged.
                if (!SaveItemSerialNumberData(ref newItemSerialNumber))
                {
                    return;
                }
                IsProcessing = true;
                Item.AddItemSerialNumber(newItemSerialNumber);
                itemSerialNumberListView.SelectedItem = newItemSerialNumber;
                _itemSerialNumber = newItemSerialNumber;
                IsProcessing = false;
                SetMainButtonsStatus();
            }
        }

        /// <summary>
        /// Links the serial number to the current item, read by Id through the item manager, when
        /// the dialog left Item null; an existing link is kept.
        /// </summary>
        private void CorrectSaveItemSerialNumberData(ref ItemSerialNumber itemSerialNumber)
        {
            IsProcessing = true;
            if (itemSerialNumber.Item == null)
            {
                itemSerialNumber.Item = _itemManager.FindById(Item.Id);
            }
            IsProcessing = false;
        }
        #endregion
    }
}
