/*
 * Edits the bill of materials of a work order release, the items issued against it, and labor
 * entries that have no assembly, from grid commands, double-clicks and checkbox toggles. Each
 * change runs the same way: pick the row (selected item, else current item), confirm or open a
 * dialog, persist through a manager (deletes inside a LorraniaTransaction), then refresh.
 * Refreshing reloads the shared backing collections for _workOrderRelease, rebuilds the grids from
 * them, and restores selection while IsProcessing is raised. The detail view follows the show-all
 * checkbox, and ResetWorkOrderTotal runs last so totals reflect the reloaded rows. Order matters:
 * backing collections must be reloaded before the grids built from them.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.Generic;
using System.Linq;

using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Client.Controls;
using Lorrania.Resources;
using Lorrania.Persistence;
using Lorrania.WorkOrders.UIManager;

namespace Lorrania.WorkOrders {
    public partial class WorkOrderMain : LorraniaMaintenanceWindowUserControl {

        #region BillOfMaterial


        /// <summary>
        /// Adds a bill-of-material row when workOrderAssembly is null and edits it otherwise, then
        /// saves and refreshes every grid that shows assemblies or their issued items.
        /// </summary>
        private void WorkOrderAssemblyBOM(WorkOrderAssembly workOrderAssembly) {
            // The collection is passed to the detail dialog as the list of existing assemblies for
            // the work order.
            ObservableCollection<WorkOrderAssembly> workOrderAssemblyCollection = laborDataGrid.ItemsSource as ObservableCollection<WorkOrderAssembly>;
            Item toSearchMainItem = null;
            bool includeArchive;
            bool includeAllDivisions;
            // Add path: the user first picks the main item through the advanced item search,
            // seeded from the remembered search settings.
            if (workOrderAssembly == null) {
                int itemSearchType = this._itemSearchType;
                int itemSearchBy = this._itemSearchBy;
                int itemSearchAt = this._itemSearchAt;
                string queryText = string.Empty;
                includeArchive = this._itemIncludeArchive;
                includeAllDivisions = this._itemIncludeAllDivisions;
                // The search settings are passed by ref, but only toSearchMainItem is used
                // afterwards, so this path does not store changed search settings back into the
                // fields.
                Lorrania.Client.UIManager.UIManager.ShowItemAdvanceSearchDialog(ref itemSearchType, ref itemSearchBy, ref itemSearchAt, ref queryText, ref includeArchive, ref toSearchMainItem, ref includeAllDivisions, false);
                // A null item means the search dialog was closed without a choice, so nothing is
                // added.
                if (toSearchMainItem == null) {
                    return;
                }
                // Reloads the item by Id so the detail dialog gets the full stored record rather
                // than the search result row.
                toSearchMainItem = _itemManager.FindById(toSearchMainItem.Id);
            } else {
                // Edit path: an assembly without a main item keeps toSearchMainItem null; one with
                // a main item has it refreshed from storage and handed to the dialog.
                if (workOrderAssembly.MainItem != null) {
                    workOrderAssembly.MainItem = _itemManager.FindById(workOrderAssembly.MainItem.Id);
                    toSearchMainItem = workOrderAssembly.MainItem;
                }
            }
            // The dialog returns the assembly to save, or null when cancelled, in which case
            // nothing below runs.
            workOrderAssembly = UIManager.UIManager.ShowWorkOrderBillOfMaterialDetailDialog(workOrderAssembly, WorkOrder, toSearchMainItem, _workOrderRelease, workOrderAssemblyCollection, _fileMode);
            if (workOrderAssembly != null) {
                // Only rows that already exist are flagged as edited; new rows keep their IsNew
                // state for the save.
                if (workOrderAssembly.IsNew == false) {
                    workOrderAssembly.IsEdited = true;
                }
                // When the save reports failure the grids are left untouched, so the screen still
                // shows the data from before the attempt.
                if (SaveWorkWorkOrderAssembly(workOrderAssembly) == false) {
                    return;
                }
                // Reloading the backing collection must come before rebuilding the grid, because
                // the grid is built from it.
                LoadBillOfMaterialData(this._workOrderRelease);
                LoadBomTrackingDataGrid();
                // Selection is restored with IsProcessing raised so handlers that check the flag
                // skip their work; IndexOf gives -1 if the saved object is no longer among the
                // rebuilt items, which clears the selection.
                this.IsProcessing = true;
                int index1 = bomTrackingDataGrid.Items.IndexOf(workOrderAssembly);
                bomTrackingDataGrid.SelectedIndex = index1;
                this.IsProcessing = false;

                // A null checkbox state counts as unchecked, so only the selected assembly's
                // detail is loaded.
                if (showAllBomDetailCheckBox.IsChecked ?? false) {
                    LoadAllBomDetailTracking();
                } else {
                    LoadBomDetailTraking();
                }
                ResetWorkOrderTotal();
            }
        }

        /// <summary>
        /// Refreshes the bill-of-material rows of one release in _workOrderAssemblyCollection in
        /// place: it drops this release's rows that have no WorkCenterFK and appends what the
        /// manager returns. Rows of other releases, and rows with a work center, stay as they are.
        /// </summary>
        private void LoadBillOfMaterialData(WorkOrderRelease workOrderRelease) {
            // IsProcessing stays raised for the whole reload so handlers that check it ignore the
            // collection changes.
            IsProcessing = true;
            // With no work order, no release or no manager the collection is left unchanged, but
            // IsProcessing is still reset below.
            if (WorkOrder != null && workOrderRelease != null && _workOrderAssemblyManager != null) {
                // Walks backwards so a removal only shifts items that were already visited; with
                // five rows, removing index 2 moves indexes 3 and 4, which have already been
                // checked.
                for (int i = _workOrderAssemblyCollection.Count - 1; i >= 0; i--) {
                    WorkOrderAssembly woa = _workOrderAssemblyCollection[i];
                    if (woa.WorkOrderReleaseFK == workOrderRelease.Id) {
                        if (!woa.WorkCenterFK.HasValue) {
                            _workOrderAssemblyCollection.Remove(woa);
                        }
                    }
                }

                // A null result is treated as an empty list, so only the removal above takes
                // effect.
                List<WorkOrderAssembly> workOrderAssemblyList = _workOrderAssemblyManager.FindBillOfMaterialByWorkOrderIdAndWorkOrderReleaseId(this.WorkOrder.Id, workOrderRelease.Id);
                if (workOrderAssemblyList != null) {
                    int count = workOrderAssemblyList.Count;
                    for (int i = 0; i < count; i++) {
                        WorkOrderAssembly ab = workOrderAssemblyList[i];
                        _workOrderAssemblyCollection.Add(ab);
                    }
                }
            }
            IsProcessing = false;
        }

        /// <summary>
        /// Deletes the bill-of-material row under the cursor, falling back to the current cell's
        /// row when nothing is selected. What a delete means depends on whether the row has a main
        /// item.
        /// </summary>
        private void BomTrackingDataGrid_Delete(object sender, RoutedEventArgs e) {
            WorkOrderAssembly workOrderAssembly = bomTrackingDataGrid.SelectedItem as WorkOrderAssembly;
            if (workOrderAssembly == null) {
                workOrderAssembly = bomTrackingDataGrid.CurrentItem as WorkOrderAssembly;
                if (workOrderAssembly == null) {
                    return;
                }
            }

            // Rows with a main item are removed from storage after confirmation.
            if (workOrderAssembly.MainItem != null) {
                if (UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "DeleteBillOfMaterialDialogMessage"))) {
                    DeleteBOM(workOrderAssembly);
                }
            } else {
                // Rows without a main item are not deleted: their WIP movement location is cleared
                // and the row is saved as changed, then the grids are refreshed as after an edit.
                workOrderAssembly.WIPMovementLocation = string.Empty;
                workOrderAssembly.IsChanged = true;
                // The save result is not checked here, so the refresh below runs even when the
                // save fails.
                SaveWorkWorkOrderAssembly(workOrderAssembly);
                LoadBillOfMaterialData(_workOrderRelease);
                LoadBomTrackingDataGrid();
                this.IsProcessing = true;
                int index1 = bomTrackingDataGrid.Items.IndexOf(workOrderAssembly);
                bomTrackingDataGrid.SelectedIndex = index1;
                this.IsProcessing = false;

                if (showAllBomDetailCheckBox.IsChecked == true) {
                    LoadAllBomDetailTracking();
                } else {
                    LoadBomDetailTraking();
                }
            }
        }

        /// <summary>
        /// Opens the advanced item search and returns the chosen item reloaded by Id, or null when
        /// nothing is chosen.
        /// </summary>
        private Item SearchForItem() {
            int itemSearchType = this._itemSearchType;
            int itemSearchBy = this._itemSearchBy;
            int itemSearchAt = this._itemSearchAt;
            string queryText = string.Empty;
            bool includeArchive = this._itemIncludeArchive;
            bool includeAllDivisions = this._itemIncludeAllDivisions;
            Item item = null;
            Lorrania.Client.UIManager.UIManager.ShowItemAdvanceSearchDialog(ref itemSearchType, ref itemSearchBy, ref itemSearchAt, ref queryText, ref includeArchive, ref item, ref includeAllDivisions, false);
            // The search settings are written back only when an item is chosen, so cancelling
            // keeps the previous settings for the next search.
            if (item != null) {
                this._itemSearchType = itemSearchType;
                this._itemSearchBy = itemSearchBy;
                this._itemSearchAt = itemSearchAt;
                this._itemIncludeArchive = includeArchive;
                this._itemIncludeAllDivisions = includeAllDivisions;
                item = this._itemManager.FindById(item.Id);
                return item;
            }
            return null;
        }

        /// <summary>
        /// Deletes one bill-of-material row in a transaction, then rebuilds the assembly grid, the
        /// issued-item data and both detail grids so that no view still shows the removed row.
        /// </summary>
        private void DeleteBOM(WorkOrderAssembly workOrderAssembly) {
            if (this._workOrderAssemblyManager == null) {
                return;
            }

            // The row position is taken before the reload, because afterwards the deleted object
            // is no longer in the grid.
            int index = bomTrackingDataGrid.Items.IndexOf(workOrderAssembly);

            try {
                // Complete is reached only when Delete does not throw; on an exception the error
                // box is shown and no grid is refreshed.
                using (LorraniaTransaction tran = new LorraniaTransaction()) {
                    _workOrderAssemblyManager.Delete(workOrderAssembly);
                    tran.Complete();
                }
            } catch (Exception ex) {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                return;
            }

            LoadBillOfMaterialData(_workOrderRelease);
            LoadBomTrackingDataGrid();

            this.IsProcessing = true;
            // Selects the row just above the deleted one, e.g. deleting row 3 selects row 2;
            // deleting row 0 keeps index 0, the row that moved up into its place.
            if (index > 0) {
                index--;
            }
            bomTrackingDataGrid.SelectedIndex = index;
            this.IsProcessing = false;

            // Issued-item data is reloaded as well, because items tied to the deleted assembly
            // must no longer be shown against it.
            LoadBillOfMaterialDetailData(_workOrderRelease);

            {
                if (showAllBomDetailCheckBox.IsChecked ?? false) {
                    LoadAllBomDetailTracking();
                } else {
                    LoadBomDetailTraking();
                }

                // The disassociated grid is rebuilt and its first row selected, or nothing when it
                // is empty.
                LoadDissociatedBomDetailTrackingDataGrid();
                this.IsProcessing = true;
                // Clearing to -1 first means an empty grid ends with no selection instead of a
                // stale index.
                disassociatedBillOfMaterialDataGrid.SelectedIndex = -1;
                if (disassociatedBillOfMaterialDataGrid.Items.Count > 0) {
                    disassociatedBillOfMaterialDataGrid.SelectedIndex = 0;
                }
                this.IsProcessing = false;

                ResetWorkOrderTotal();
            }
        }

        #endregion BillOfMaterial

        #region BillOfMaterialDetail

        /// <summary>
        /// Refreshes the issued items of one release in _workOrderIssuingCollection: it removes
        /// every issuing whose WorkOrderAssemblyNumber matches an assembly of that release, then
        /// appends what the manager returns for the work order and release.
        /// </summary>
        private void LoadBillOfMaterialDetailData(WorkOrderRelease workOrderRelease) {
            IsProcessing = true;
            if (WorkOrder != null && workOrderRelease != null && _workOrderIssuingManager != null) {

                // The assemblies are taken from _workOrderAssemblyCollection, so
                // LoadBillOfMaterialData must run first for the match to see the current rows.
                List<WorkOrderAssembly> boms = _workOrderAssemblyCollection.Where(workOrderAssembly1 => workOrderAssembly1.WorkOrderReleaseFK == workOrderRelease.Id).ToList();
                int count = boms.Count;
                for (int i = 0; i < count; i++) {
                    WorkOrderAssembly workOrderAssembly = boms[i];
                    // Backward walk for the same reason as in LoadBillOfMaterialData: removals
                    // only shift entries already checked.
                    for (int j = _workOrderIssuingCollection.Count - 1; j >= 0; j--) {
                        WorkOrderIssuing workOrderIssuing = _workOrderIssuingCollection[j];
                        // The match is on the assembly Id, so an issuing with no assembly number
                        // equals none of them and is not removed by this loop.
                        if (workOrderIssuing.WorkOrderAssemblyNumber == workOrderAssembly.Id) {
                            _workOrderIssuingCollection.Remove(workOrderIssuing);
                        }
                    }
                }

                List<WorkOrderIssuing> workOrderIssuingList = _workOrderIssuingManager.FindByWorkOrderIdAndWorkOrderReleaseId(WorkOrder.Id, workOrderRelease.Id);
                if (workOrderIssuingList != null) {
                    count = workOrderIssuingList.Count;
                    for (int i = 0; i < count; i++) {
                        WorkOrderIssuing workOrderIssuing = workOrderIssuingList[i];
                        _workOrderIssuingCollection.Add(workOrderIssuing);
                    }
                }
            }
            IsProcessing = false;
        }

        /// <summary>
        /// Toggling the checkbox switches the detail grid between all issued items and those of the
        /// selected assembly, unless the change came from code while IsProcessing was raised.
        /// </summary>
        private void ShowAllBomDetailCheckBox_Checked(object sender, RoutedEventArgs e) {
            if (IsProcessing) {
                return;
            }
            LoadAllBomDetailTracking();
        }

        private void ShowAllBomDetailCheckBox_Unchecked(object sender, RoutedEventArgs e) {
            if (IsProcessing) {
                return;
            }
            LoadBomDetailTraking();
        }

        private void BomDetailTrackingDataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e) {
            EditWorkOrderIssuing();
        }

        /// <summary>
        /// Marking the routed event handled stops it from bubbling to parent elements that might
        /// react to the same command.
        /// </summary>
        private void BOMDetailTrackingDataGrid_Add(object sender, RoutedEventArgs e) {
            AddWorkOrderIssuing();
            e.Handled = true;
        }

        /// <summary>
        /// Opens the issuing window in New mode, preselecting the chosen assembly when there is
        /// one. The added item is then shown either in the detail grid or in the disassociated
        /// grid, depending on whether it has an assembly.
        /// </summary>
        private void AddWorkOrderIssuing() {
            if (_workOrderIssuingManager == null) {
                return;
            }
            WorkOrderAssembly workOrderAssembly = this.bomTrackingDataGrid.SelectedItem as WorkOrderAssembly;
            WorkOrderIssuing workOrderIssuing = UIManager.UIManager.ShowWorkOrderIssuingWindow(null, WorkOrder, workOrderAssembly, _workOrderAssemblyCollection, FileMode.New);
            if (workOrderIssuing != null) {
                // The window returns an issuing with an Id, which is reloaded so the collection
                // holds the stored record.
                workOrderIssuing = _workOrderIssuingManager.FindById(workOrderIssuing.Id);
                _workOrderIssuingCollection.Add(workOrderIssuing);
                // Assemblies are reloaded after the issue, because issuing changes what the
                // assembly rows show.
                LoadBillOfMaterialData(_workOrderRelease);
                LoadBomTrackingDataGrid();
                this.IsProcessing = true;
                // Stays -1 when no assembly was selected, which leaves the assembly grid without a
                // selection.
                int index = -1;
                if (workOrderAssembly != null) {
                    index = bomTrackingDataGrid.Items.IndexOf(workOrderAssembly);
                }
                bomTrackingDataGrid.SelectedIndex = index;
                this.IsProcessing = false;
                // An issuing tied to an assembly is reselected in the detail grid; one without an
                // assembly appears only in the disassociated grid.
                if (workOrderIssuing.WorkOrderAssemblyNumber.HasValue) {
                    if (showAllBomDetailCheckBox.IsChecked ?? false) {
                        LoadAllBomDetailTracking();
                    } else {
                        LoadBomDetailTraking();
                    }
                    this.IsProcessing = true;
                    index = bomDetailTrackingDataGrid.Items.IndexOf(workOrderIssuing);
                    bomDetailTrackingDataGrid.SelectedIndex = index;
                    this.IsProcessing = false;
                } else {
                    LoadDissociatedBomDetailTrackingDataGrid();
                    this.IsProcessing = true;
                    index = disassociatedBillOfMaterialDataGrid.Items.IndexOf(workOrderIssuing);
                    disassociatedBillOfMaterialDataGrid.SelectedIndex = index;
                    this.IsProcessing = false;
                }

                ResetWorkOrderTotal();
            }
        }

        private void BOMDetailTrackingDataGrid_Edit(object sender, RoutedEventArgs e) {
            EditWorkOrderIssuing();
            e.Handled = true;
        }

        /// <summary>
        /// Edits the selected issued item and puts the reloaded record back at the same position in
        /// _workOrderIssuingCollection, so the list order does not change.
        /// </summary>
        private void EditWorkOrderIssuing() {
            if (_workOrderIssuingManager == null) {
                return;
            }
            WorkOrderAssembly workOrderAssembly = this.bomTrackingDataGrid.SelectedItem as WorkOrderAssembly;
            WorkOrderIssuing workOrderIssuing = this.bomDetailTrackingDataGrid.SelectedItem as WorkOrderIssuing;
            if (workOrderIssuing == null) {
                workOrderIssuing = bomDetailTrackingDataGrid.CurrentItem as WorkOrderIssuing;
                if (workOrderIssuing == null) {
                    return;
                }
            }
            // The position is taken before the dialog so the replacement can be inserted where the
            // old entry was.
            int index = _workOrderIssuingCollection.IndexOf(workOrderIssuing);
            // No assembly is passed here, unlike in the add path; the window opens in the mode
            // held in _trackingDetailFileMode.
            WorkOrderIssuing newWorkOrderIssuing = UIManager.UIManager.ShowWorkOrderIssuingWindow(workOrderIssuing, WorkOrder, null, _workOrderAssemblyCollection, _trackingDetailFileMode);
            if (newWorkOrderIssuing != null) {
                newWorkOrderIssuing = _workOrderIssuingManager.FindById(newWorkOrderIssuing.Id);
                // Remove and insert at the same index swap the entry in place, e.g. index 4 stays
                // index 4 with the new object.
                _workOrderIssuingCollection.RemoveAt(index);
                _workOrderIssuingCollection.Insert(index, newWorkOrderIssuing);
                LoadBillOfMaterialData(_workOrderRelease);
                LoadBomTrackingDataGrid();
                this.IsProcessing = true;
                int bomIndex = -1;
                if (workOrderAssembly != null) {
                    bomIndex = bomTrackingDataGrid.Items.IndexOf(workOrderAssembly);
                }
                bomTrackingDataGrid.SelectedIndex = bomIndex;
                this.IsProcessing = false;
                if (showAllBomDetailCheckBox.IsChecked ?? false) {
                    LoadAllBomDetailTracking();
                } else {
                    LoadBomDetailTraking();
                }
                this.IsProcessing = true;
                index = bomDetailTrackingDataGrid.Items.IndexOf(newWorkOrderIssuing);
                bomDetailTrackingDataGrid.SelectedIndex = index;
                this.IsProcessing = false;
                // The disassociated grid is refreshed only when the edited item has no assembly,
                // since it lists only such items.
                if (newWorkOrderIssuing.WorkOrderAssemblyNumber.HasValue == false) {
                    LoadDissociatedBomDetailTrackingDataGrid();
                    this.IsProcessing = true;
                    index = disassociatedBillOfMaterialDataGrid.Items.IndexOf(newWorkOrderIssuing);
                    disassociatedBillOfMaterialDataGrid.SelectedIndex = index;
                    this.IsProcessing = false;
                }

                ResetWorkOrderTotal();
            }
        }

        private void BomDetailTrackingDataGrid_Delete(object sender, RoutedEventArgs e) {
            DeleteWorkOrderIssuing();
            e.Handled = true;
        }

        /// <summary>
        /// Deletes an issued item after confirmation. Unless it is a drop item, an inventory
        /// transaction for its item, location and quantity is saved in the same database
        /// transaction as the delete.
        /// </summary>
        private void DeleteWorkOrderIssuing() {
            // Both managers are required because the delete may also write an inventory
            // transaction.
            if (_workOrderIssuingManager == null || _itemInventoryTransactionManager == null) {
                return;
            }

            WorkOrderAssembly workOrderAssembly = this.bomTrackingDataGrid.SelectedItem as WorkOrderAssembly;
            WorkOrderIssuing workOrderIssuing = this.bomDetailTrackingDataGrid.SelectedItem as WorkOrderIssuing;
            if (workOrderIssuing == null) {
                workOrderIssuing = bomDetailTrackingDataGrid.CurrentItem as WorkOrderIssuing;
                if (workOrderIssuing == null) {
                    return;
                }
            }

            if (UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "DeleteBillOfMaterialDetailDialogMessage")) == false) {
                return;
            }

            // The disassociated selection is remembered now so it can be restored after that grid
            // is rebuilt below.
            WorkOrderIssuing selectedWorkOrderIssuing = this.disassociatedBillOfMaterialDataGrid.SelectedItem as WorkOrderIssuing;
            // The position is taken from the grid's own source, which may differ from
            // _workOrderIssuingCollection when the grid shows only one assembly's items.
            ObservableCollection<WorkOrderIssuing> woiCollection = bomDetailTrackingDataGrid.ItemsSource as ObservableCollection<WorkOrderIssuing>;
            int index = woiCollection.IndexOf(workOrderIssuing);
            try {
                ItemInventoryTransaction itemInventoryTransaction = null;
                // A null DropFlag counts as not dropped, so an inventory transaction is built for
                // it too.
                if (workOrderIssuing.DropFlag != true) {
                    Item item = workOrderIssuing.Item;
                    ItemInventoryLocation itemInventoryLocation = workOrderIssuing.ItemInventoryLocation;
                    // Without an item or a location no inventory transaction is written, and only
                    // the issuing is deleted.
                    if (item != null && itemInventoryLocation != null) {
                        decimal quantity = 0;
                        // A missing quantity is passed as 0.
                        if (workOrderIssuing.Quantity.HasValue) {
                            quantity = workOrderIssuing.Quantity.Value;
                        }
                        itemInventoryTransaction = InventoryParameter.CreateWorkOrderIssuingItemInventoryTransaction(item, itemInventoryLocation, WorkOrder, quantity);
                    }
                }

                // The inventory save and the delete share one transaction; Complete is reached
                // only if both calls succeed.
                using (LorraniaTransaction tran = new LorraniaTransaction()) {
                    if (itemInventoryTransaction != null) {
                        _itemInventoryTransactionManager.Save(itemInventoryTransaction);
                    }
                    _workOrderIssuingManager.Delete(workOrderIssuing);
                    tran.Complete();
                }
            } catch (Exception ex) {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                return;
            }

            // The local entry is removed only after the stored delete has succeeded.
            _workOrderIssuingCollection.Remove(workOrderIssuing);
            LoadBillOfMaterialData(_workOrderRelease);
            LoadBomTrackingDataGrid();
            this.IsProcessing = true;
            int index1 = bomTrackingDataGrid.Items.IndexOf(workOrderAssembly);
            bomTrackingDataGrid.SelectedIndex = index1;
            this.IsProcessing = false;

            // Reloads issuing data after the assemblies, because LoadBillOfMaterialDetailData
            // finds the release's assemblies in _workOrderAssemblyCollection.
            LoadBillOfMaterialDetailData(_workOrderRelease);

            if (showAllBomDetailCheckBox.IsChecked ?? false) {
                LoadAllBomDetailTracking();
            } else {
                LoadBomDetailTraking();
            }
            this.IsProcessing = true;
            // Selects the detail row above the deleted one, e.g. deleting row 5 selects row 4, and
            // deleting row 0 selects row 0.
            if (index > 0) {
                index--;
            }
            bomDetailTrackingDataGrid.SelectedIndex = index;
            this.IsProcessing = false;

            LoadDissociatedBomDetailTrackingDataGrid();
            this.IsProcessing = true;
            index1 = disassociatedBillOfMaterialDataGrid.Items.IndexOf(selectedWorkOrderIssuing);
            disassociatedBillOfMaterialDataGrid.SelectedIndex = index1;
            this.IsProcessing = false;

            ResetWorkOrderTotal();
        }

        #endregion BillOfMaterialDetail

        #region BillOfMaterialTracking

        /// <summary>
        /// Saves the user's column order whenever a column is moved, except during code-driven
        /// changes made while IsProcessing is raised.
        /// </summary>
        private void BomTrackingAllDataGrid_ColumnDisplayIndexChanged(object sender, DataGridColumnEventArgs e) {
            if (IsProcessing) {
                return;
            }
            bomTrackingAllDataGrid.SaveUserPreferences();
        }

        #endregion BillOfMaterialTracking

        #region Disassociated BOM Detail

        private void DisassociatedLaborDataGrid_Edit(object sender, RoutedEventArgs e) {
            EditDisassociatedWorkOrderCollection();
            e.Handled = true;
        }

        /// <summary>
        /// Edits a labor entry in the disassociated grid, saves it, and refreshes the labor grids
        /// so the entry shows wherever its assembly now places it.
        /// </summary>
        private void EditDisassociatedWorkOrderCollection() {
            if (_workOrderCollectionManager == null) {
                return;
            }
            // The labor grid's selection is kept so it can be restored after that grid is rebuilt.
            WorkOrderAssembly workOrderAssembly = this.laborDataGrid.SelectedItem as WorkOrderAssembly;
            WorkOrderCollection workOrderCollection = this.disassociatedLaborDataGrid.SelectedItem as WorkOrderCollection;
            if (workOrderCollection == null) {
                workOrderCollection = disassociatedLaborDataGrid.CurrentItem as WorkOrderCollection;
                if (workOrderCollection == null) {
                    return;
                }
            }
            // Position in the backing collection, used to replace the entry in place after the
            // save.
            int index = _workOrderCollectionCollection.IndexOf(workOrderCollection);
            // The window receives no assembly and opens in the mode held in _fileMode; its result
            // is saved here rather than assumed to be stored already.
            WorkOrderCollection newWorkOrderCollection = UIManager.UIManager.ShowWorkOrderCollectionWindow(workOrderCollection, WorkOrder, null, _workOrderAssemblyCollection, _fileMode);
            if (newWorkOrderCollection != null) {
                // A failed save leaves the collection and grids as they were.
                if (SaveWorkOrderCollection(newWorkOrderCollection) == false) {
                    return;
                }
                newWorkOrderCollection = _workOrderCollectionManager.FindById(newWorkOrderCollection.Id);
                _workOrderCollectionCollection.RemoveAt(index);
                _workOrderCollectionCollection.Insert(index, newWorkOrderCollection);
                LoadLaborData(_workOrderRelease);
                LoadLaborDataGrid();
                this.IsProcessing = true;
                int bomIndex = -1;
                if (workOrderAssembly != null) {
                    bomIndex = laborDataGrid.Items.IndexOf(workOrderAssembly);
                }
                laborDataGrid.SelectedIndex = bomIndex;
                this.IsProcessing = false;

                // If the edit tied the entry to an assembly, it is selected in the labor detail
                // grid, which follows the show-all checkbox.
                if (newWorkOrderCollection.WorkOrderAssemblyNumber.HasValue) {
                    if (showAllLaborDetailCheckBox.IsChecked ?? false) {
                        LoadAllLaborDetail();
                    } else {
                        LoadLaborDetail();
                    }
                    this.IsProcessing = true;
                    index = laborDetailDataGrid.Items.IndexOf(newWorkOrderCollection);
                    laborDetailDataGrid.SelectedIndex = index;
                    this.IsProcessing = false;
                }
                // The disassociated grid is always rebuilt; if the entry now has an assembly,
                // IndexOf returns -1 and the selection is cleared.
                LoadDissociatedLaborDetailDataGrid();
                this.IsProcessing = true;
                index = disassociatedLaborDataGrid.Items.IndexOf(newWorkOrderCollection);
                disassociatedLaborDataGrid.SelectedIndex = index;
                this.IsProcessing = false;
                ResetWorkOrderTotal();
            }
        }

        private void DisassociatedLaborDataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e) {
            EditDisassociatedWorkOrderCollection();
        }

        private void DisassociatedLaborDataGrid_Delete(object sender, RoutedEventArgs e) {
            DeleteDisassociatedLabor();
            e.Handled = true;
        }

        /// <summary>
        /// Deletes a disassociated labor entry after confirmation, removes it from the backing
        /// collection and refreshes only the disassociated grid and the totals.
        /// </summary>
        private void DeleteDisassociatedLabor() {
            if (_workOrderCollectionManager == null) {
                return;
            }
            WorkOrderCollection workOrderCollection = this.disassociatedLaborDataGrid.SelectedItem as WorkOrderCollection;
            if (workOrderCollection == null) {
                workOrderCollection = disassociatedLaborDataGrid.CurrentItem as WorkOrderCollection;
                if (workOrderCollection == null) {
                    return;
                }
            }

            if (UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "DeleteLaborDetailDialogMessage")) == false) {
                return;
            }

            ObservableCollection<WorkOrderCollection> woaColl = disassociatedLaborDataGrid.ItemsSource as ObservableCollection<WorkOrderCollection>;
            // The position is taken from the grid's source before the delete so the neighbouring
            // row can be selected afterwards.
            int index = woaColl.IndexOf(workOrderCollection);
            try {
                using (LorraniaTransaction tran = new LorraniaTransaction()) {
                    _workOrderCollectionManager.Delete(workOrderCollection);
                    tran.Complete();
                }
            } catch (Exception ex) {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                return;
            }

            // The local entry is removed only after the transaction has completed; a failed delete
            // returns early and keeps it.
            _workOrderCollectionCollection.Remove(workOrderCollection);

            LoadDissociatedLaborDetailDataGrid();
            this.IsProcessing = true;
            // Selects the row above the deleted one, e.g. index 2 becomes 1, while index 0 stays
            // 0.
            if (index > 0) {
                index--;
            }
            disassociatedLaborDataGrid.SelectedIndex = index;
            this.IsProcessing = false;
            ResetWorkOrderTotal();
        }

        /// <summary>
        /// Routes the edit command of the disassociated bill-of-material grid and marks it handled
        /// so it does not bubble further.
        /// </summary>
        private void DisassociatedBillOfMaterialDataGrid_Edit(object sender, RoutedEventArgs e) {
            EditDisassociatedWorkOrderIssuing();
            e.Handled = true;
        }
        #endregion Disassociated BOM Detail
    }
}
