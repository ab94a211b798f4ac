/*
 * Adds, edits, deletes and reorders a work order release's labor sequences and their labor detail
 * records, and edits its BOM tracking rows. Grid handlers open UIManager dialogs and save or
 * delete through the assembly and collection managers, mostly inside a LorraniaTransaction. They
 * then reload the shared _workOrderAssemblyCollection and _workOrderCollectionCollection for
 * _workOrderRelease, rebuild the grids and restore selection. IsProcessing is raised around each
 * programmatic selection change so that handlers which test it return early. Each successful
 * change ends with ResetWorkOrderTotal.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.ObjectModel;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.UIManager;
using Lorrania.Client.Controls;
using Lorrania.Services;
using Lorrania.WorkOrders.UIManager;
using Lorrania.Persistence;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.Resources;
using System.Windows.Media.Animation;


namespace Lorrania.WorkOrders
{
	/// <summary>
	/// Interaction logic for WorkOrderMain.xaml
	/// </summary>
    public partial class WorkOrderMain
    {
        #region Auxiliar Properties and Main Methods

        /// <summary>
        /// Falls back to the grid's CurrentItem when no row is selected. If neither is a
        /// WorkOrderAssembly it returns without marking the event handled.
        /// </summary>
        private void LaborDataGrid_Edit(object sender, RoutedEventArgs e)
        {
            WorkOrderAssembly selectedWorkOrderAssembly = laborDataGrid.SelectedItem as WorkOrderAssembly;
            if (selectedWorkOrderAssembly == null)
            {
                selectedWorkOrderAssembly = laborDataGrid.CurrentItem as WorkOrderAssembly;
                if (selectedWorkOrderAssembly == null) return;
            }
            WorkOrderAssemblySequence(selectedWorkOrderAssembly);
            e.Handled = true;
        }

        /// <summary>
        /// Opens the sequence window with the grid's row count plus one, so five is passed when
        /// four rows are shown. A null result from the window leaves data and grids unchanged.
        /// </summary>
        private void WorkOrderAssemblySequence(WorkOrderAssembly workOrderAssembly)
        {
            workOrderAssembly = UIManager.UIManager.ShowWorkOrderAssemblySequenceWindow(workOrderAssembly, WorkOrder, laborDataGrid.Items.Count + 1, _workOrderRelease, _fileMode);
            if (workOrderAssembly != null)
            {
                // Only records that already exist are flagged as edited; new ones keep their IsNew
                // state.
                if (!workOrderAssembly.IsNew) workOrderAssembly.IsEdited = true;
                // On failure the error box has already been shown by the save method, and the
                // grids keep their old contents.
                if (!SaveWorkWorkOrderAssembly(workOrderAssembly)) return;
                // Reloads from the store before rebuilding the grid, so the grid shows the
                // persisted state rather than the dialog's object.
                LoadLaborData(_workOrderRelease);
                LoadLaborDataGrid();
                // Raised so the grid's selection handlers ignore the programmatic reselection
                // below.
                IsProcessing = true;
                // IndexOf gives -1 when the object is not among the rebuilt items, and that clears
                // the selection.
                var index = laborDataGrid.Items.IndexOf(workOrderAssembly);
                laborDataGrid.SelectedIndex = index;
                IsProcessing = false;
                // The detail grid shows either all labor details or only those of the selected
                // sequence, depending on the checkbox.
                if (showAllLaborDetailCheckBox.IsChecked == true)
                {
                    LoadAllLaborDetail();
                }
                else
                {
                    LoadLaborDetail();
                }
                ResetWorkOrderTotal();
            }
        }

        /// <summary>
        /// Replaces the labor rows of one release in the shared assembly collection with a fresh
        /// query. Rows of other releases and rows of this release without a work center are kept.
        /// It does nothing when WorkOrder, the release or the manager is null, but it still leaves
        /// IsProcessing false on exit.
        /// </summary>
        private void LoadLaborData(WorkOrderRelease workOrderRelease)
        {
            IsProcessing = true;
            if (WorkOrder != null && workOrderRelease != null && _workOrderAssemblyManager != null)
            {
                // Walks backwards so that removing index i shifts only items that have already
                // been visited.
                for (int i = _workOrderAssemblyCollection.Count - 1; i >= 0; i--)
                {
                    var workOrderAssembly = _workOrderAssemblyCollection[i];
                    if (workOrderAssembly.WorkOrderReleaseFK == workOrderRelease.Id)
                    {
                        // Only rows with a work center count as labor here; the rest of the
                        // release's assemblies stay in the collection.
                        if (workOrderAssembly.WorkCenterFK != null)
                        {
                            _workOrderAssemblyCollection.Remove(workOrderAssembly);
                        }
                    }
                }
                // A null result leaves this release with no labor rows, because they were removed
                // above.
                List<WorkOrderAssembly> workOrderAssemblyList = _workOrderAssemblyManager.FindLaborByWorkOrderIdAndWorkOrderReleaseId(WorkOrder.Id, workOrderRelease.Id);
                if (workOrderAssemblyList != null)
                {
                    int count = workOrderAssemblyList.Count;
                    for (int i = 0; i < count; i++)
                    {
                        WorkOrderAssembly workOrderAssemblyItem = workOrderAssemblyList[i];
                        _workOrderAssemblyCollection.Add(workOrderAssemblyItem);
                    }
                }
            }
            IsProcessing = false;
        }

        /// <summary>
        /// Saves one assembly. Complete is reached only if Save returns without throwing. Returns
        /// false without a message when the manager is missing, and false after showing the error
        /// text when saving throws.
        /// </summary>
        private bool SaveWorkWorkOrderAssembly(WorkOrderAssembly workOrderAssembly)
        {
            if (_workOrderAssemblyManager == null) return false;
            try
            {
                using (LorraniaTransaction lorraniaTransaction = new LorraniaTransaction())
                {
                    _workOrderAssemblyManager.Save(workOrderAssembly);
                    lorraniaTransaction.Complete();
                }
            }
            catch (Exception unableSaveDataException)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage",
                    unableSaveDataException.ToString()));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Renumbers by position, so a collection of three gets sequence numbers 1, 2 and 3. It
        /// flags existing rows as changed and saves them as one batch. The batch result is ignored,
        /// so after a failure the in-memory numbers stay renumbered.
        /// </summary>
        private void UpdateAndSaveSequenceNumbers(ObservableCollection<WorkOrderAssembly> workOrderAssemblyCollection)
        {
            IsProcessing = true;
            int count = workOrderAssemblyCollection.Count;
            for (int i = 0; i < count; i++)
            {
                WorkOrderAssembly workOrderAssembly = workOrderAssemblyCollection[i];
                workOrderAssembly.SequenceNumber = i + 1;
                if (!workOrderAssembly.IsNew) workOrderAssembly.IsChanged = true;
            }
            SaveWorkWorkOrderAssembly(workOrderAssemblyCollection);
            IsProcessing = false;
        }

        /// <summary>
        /// Batch overload. It hands the manager a List copy of the collection and, unlike the
        /// single-item save, opens no LorraniaTransaction here.
        /// </summary>
        private bool SaveWorkWorkOrderAssembly(ObservableCollection<WorkOrderAssembly> workOrderAssemblyCollection)
        {
            if (_workOrderAssemblyManager == null) return false;
            try
            {
                _workOrderAssemblyManager.UpdateSequenceForWorkOrderAssemblyList(workOrderAssemblyCollection.ToList());
            }
            catch (Exception unableSaveDataException)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage",
                    unableSaveDataException.ToString()));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Asks for confirmation first. The event is marked handled whether or not the user
        /// confirms, but not when no row was found.
        /// </summary>
        private void LaborDataGrid_Delete(object sender, RoutedEventArgs e)
        {
            WorkOrderAssembly selectedWorkOrderAssembly = laborDataGrid.SelectedItem as WorkOrderAssembly;
            if (selectedWorkOrderAssembly == null)
            {
                selectedWorkOrderAssembly = laborDataGrid.CurrentItem as WorkOrderAssembly;
                if (selectedWorkOrderAssembly == null) return;
            }
            if (UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "DeleteSequenceDialogMessage")))
            {
                DeleteLabor(selectedWorkOrderAssembly);
            }
            e.Handled = true;
        }

        /// <summary>
        /// Deletes one sequence, then closes the numbering gap among the remaining rows and
        /// refreshes the labor, labor detail and disassociated grids. The grid source and the row
        /// index are read before the delete so that they still describe the pre-delete state.
        /// </summary>
        private void DeleteLabor(WorkOrderAssembly workOrderAssembly)
        {
            if (_workOrderAssemblyManager == null) return;
            IsProcessing = true;
            var workOrderAssemblyCollection = laborDataGrid.ItemsSource as ObservableCollection<WorkOrderAssembly>;
            int selectedRowIndex = laborDataGrid.Items.IndexOf(workOrderAssembly);
            try
            {
                using (LorraniaTransaction lorraniaTransaction = new LorraniaTransaction())
                {
                    _workOrderAssemblyManager.Delete(workOrderAssembly);
                    lorraniaTransaction.Complete();
                }
            }
            catch (Exception unableDeleteDataException)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage",
                    unableDeleteDataException.ToString()));
                // Reset here because this path returns before the normal reset further down.
                IsProcessing = false;
                return;
            }
            // The new collection excludes the deleted object by reference, so the remaining rows
            // renumber contiguously: 1, 2, 4 becomes 1, 2, 3.
            UpdateAndSaveSequenceNumbers(new ObservableCollection<WorkOrderAssembly>(
                workOrderAssemblyCollection.Where(w => w != workOrderAssembly)));
            LoadLaborData(_workOrderRelease);
            LoadLaborDataGrid();
            IsProcessing = true;
            // Selects the row above the deleted one. Deleting the row at index 2 selects index 1,
            // and deleting index 0 keeps 0, which is now the former second row.
            if (selectedRowIndex > 0) selectedRowIndex--;
            laborDataGrid.SelectedIndex = selectedRowIndex;
            IsProcessing = false;
            // Labor detail data is reloaded because details tied to the deleted sequence may have
            // changed in the store.
            LoadLaborDetailData(_workOrderRelease);
            if (showAllLaborDetailCheckBox.IsChecked == true)
            {
                LoadAllLaborDetail();
            }
            else
            {
                LoadLaborDetail();
            }
            LoadDissociatedLaborDetailDataGrid();
            IsProcessing = true;
            // Cleared first so that an empty disassociated grid ends with no selection; otherwise
            // its first row is selected.
            disassociatedLaborDataGrid.SelectedIndex = -1;
            if (disassociatedLaborDataGrid.Items.Count > 0) disassociatedLaborDataGrid.SelectedIndex = 0;
            IsProcessing = false;
            ResetWorkOrderTotal();
        }

        /// <summary>
        /// Refreshes the shared labor-detail collection for one release. For every assembly of that
        /// release it removes collections whose WorkOrderAssemblyNumber equals the assembly's Id,
        /// then appends all collections the manager returns for the work order and release. It is
        /// guarded on WorkOrder, the release and the collection manager.
        /// </summary>
        private void LoadLaborDetailData(WorkOrderRelease workOrderRelease)
        {
            IsProcessing = true;
            if (WorkOrder != null && workOrderRelease != null && _workOrderCollectionManager != null)
            {
                // ToList takes a snapshot of the matching assemblies before the collection list is
                // modified.
                var workOrderAssemblyList = _workOrderAssemblyCollection.Where(workOrderAssembly1 => 
                    workOrderAssembly1.WorkOrderReleaseFK == workOrderRelease.Id).ToList();
                int countList = workOrderAssemblyList.Count;
                for (int w = 0; w < countList; w++)
                {
                    WorkOrderAssembly workOrderAssembly = workOrderAssemblyList[w];
                    // Backward loop so removals do not skip the element that slides into index i.
                    for (int i = _workOrderCollectionCollection.Count - 1; i >= 0; i--)
                    {
                        var workOrderCollection = _workOrderCollectionCollection[i];
                        if (workOrderCollection.WorkOrderAssemblyNumber == workOrderAssembly.Id)
                        {
                            _workOrderCollectionCollection.Remove(workOrderCollection);
                        }
                    }
                }
                List<WorkOrderCollection> workOrderCollectionList =
                    _workOrderCollectionManager.FindByWorkOrderIdAndWorkOrderReleaseId(WorkOrder.Id, workOrderRelease.Id);
                if (workOrderCollectionList != null)
                {
                    int count = workOrderCollectionList.Count;
                    for (int i = 0; i < count; i++)
                    {
                        WorkOrderCollection workOrderCollection = workOrderCollectionList[i];
                        _workOrderCollectionCollection.Add(workOrderCollection);
                    }
                }
            }
            IsProcessing = false;
        }

        /// <summary>
        /// Moves the selected sequence one place up. It first builds a new collection sorted by
        /// SequenceNumber, so indexes follow sequence order rather than the grid's current display
        /// order.
        /// </summary>
        private void MoveUpLaborButton_Click(object sender, RoutedEventArgs e)
        {
            var selectedWorkOrderAssembly = laborDataGrid.SelectedItem as WorkOrderAssembly;
            if (selectedWorkOrderAssembly != null)
            {
                var workOrderAssemblyCollection = laborDataGrid.ItemsSource as ObservableCollection<WorkOrderAssembly>;
                var mainItemList = workOrderAssemblyCollection.ToList();
                workOrderAssemblyCollection =
                    new ObservableCollection<WorkOrderAssembly>(mainItemList.OrderBy(c => c.SequenceNumber).ToList());
                if (workOrderAssemblyCollection != null)
                {
                    int selectedIndex = workOrderAssemblyCollection.IndexOf(selectedWorkOrderAssembly);
                    // The first row, at index 0, cannot move up, and nothing happens.
                    if (selectedIndex > 0)
                    {
                        int newSelectedIndex = selectedIndex - 1;
                        // With the selection at index 2, Move puts it at index 1, and renumbering
                        // then gives it sequence 2 while the row it passed gets 3.
                        workOrderAssemblyCollection.Move(selectedIndex, newSelectedIndex);
                        UpdateAndSaveSequenceNumbers(workOrderAssemblyCollection);
                        IsProcessing = true;
                        // Clearing ItemsSource before assigning the new collection forces the grid
                        // to rebind to the reordered collection.
                        laborDataGrid.ItemsSource = null;
                        laborDataGrid.ItemsSource = workOrderAssemblyCollection;
                        laborDataGrid.SelectedItem = selectedWorkOrderAssembly;
                        IsProcessing = false;
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of the move-up handler. The last row cannot move down, because the index must be
        /// below Count - 1.
        /// </summary>
        private void MoveDownLaborButton_Click(object sender, RoutedEventArgs e)
        {
            var selectedWorkOrderAssembly = laborDataGrid.SelectedItem as WorkOrderAssembly;
            if (selectedWorkOrderAssembly != null)
            {
                var workOrderAssemblyCollection = laborDataGrid.ItemsSource as ObservableCollection<WorkOrderAssembly>;
                var mainItemList = workOrderAssemblyCollection.ToList();
                workOrderAssemblyCollection =
                    new ObservableCollection<WorkOrderAssembly>(mainItemList.OrderBy(c => c.SequenceNumber).ToList());
                if (workOrderAssemblyCollection != null)
                {
                    int selectedIndex = workOrderAssemblyCollection.IndexOf(selectedWorkOrderAssembly);
                    if (selectedIndex < workOrderAssemblyCollection.Count - 1)
                    {
                        int newSelectedIndex = selectedIndex + 1;
                        // With four rows and the selection at index 1, it moves to index 2 and is
                        // renumbered to sequence 3.
                        workOrderAssemblyCollection.Move(selectedIndex, newSelectedIndex);
                        UpdateAndSaveSequenceNumbers(workOrderAssemblyCollection);
                        IsProcessing = true;
                        laborDataGrid.ItemsSource = null;
                        laborDataGrid.ItemsSource = workOrderAssemblyCollection;
                        laborDataGrid.SelectedItem = selectedWorkOrderAssembly;
                        IsProcessing = false;
                    }
                }
            }
        }

        /// <summary>
        /// Ignores checkbox changes made by code while IsProcessing is set.
        /// </summary>
        private void ShowAllLaborDetailCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing) return;
            LoadAllLaborDetail();
        }

        /// <summary>
        /// Switches back to showing only the selected sequence's details, except during
        /// programmatic changes.
        /// </summary>
        private void ShowAllLaborDetailCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing) return;
            LoadLaborDetail();
        }

        private void LaborDetailDataGrid_Add(object sender, System.Windows.RoutedEventArgs e)
        {
            AddWorkOrderCollection();
            e.Handled = true;
        }

        /// <summary>
        /// Creates a labor detail record. The window receives null as the record, the selected
        /// sequence (which may be null), the whole assembly collection and a fixed FileMode.Edit.
        /// After saving, the record is reread by Id and appended to the shared collection. It is
        /// then selected in the detail grid if it belongs to a sequence, or in the disassociated
        /// grid if it does not.
        /// </summary>
        private void AddWorkOrderCollection()
        {
            var workOrderAssembly = laborDataGrid.SelectedItem as WorkOrderAssembly;
            var workOrderCollection = UIManager.UIManager.ShowWorkOrderCollectionWindow(null, WorkOrder, workOrderAssembly, _workOrderAssemblyCollection, FileMode.Edit);
            if (workOrderCollection != null)
            {
                if (!SaveWorkOrderCollection(workOrderCollection)) return;
                // Rereads by Id so the shared collection holds the stored version rather than the
                // dialog's object.
                workOrderCollection = _workOrderCollectionManager.FindById(workOrderCollection.Id);
                _workOrderCollectionCollection.Add(workOrderCollection);
                LoadLaborData(_workOrderRelease);
                LoadLaborDataGrid();
                IsProcessing = true;
                // Stays -1, which clears the selection, when no sequence was selected before the
                // dialog.
                int index = -1;
                if (workOrderAssembly != null)
                {
                    index = laborDataGrid.Items.IndexOf(workOrderAssembly);
                }
                laborDataGrid.SelectedIndex = index;
                IsProcessing = false;
                // A null WorkOrderAssemblyNumber means the record belongs to no sequence, so only
                // the disassociated grid needs refreshing.
                if (workOrderCollection.WorkOrderAssemblyNumber != null)
                {
                    if (showAllLaborDetailCheckBox.IsChecked == true)
                    {
                        LoadAllLaborDetail();
                    }
                    else
                    {
                        LoadLaborDetail();
                    }
                    IsProcessing = true;
                    index = laborDetailDataGrid.Items.IndexOf(workOrderCollection);
                    laborDetailDataGrid.SelectedIndex = index;
                    IsProcessing = false;
                }
                else
                {
                    LoadDissociatedLaborDetailDataGrid();
                    IsProcessing = true;
                    index = disassociatedLaborDataGrid.Items.IndexOf(workOrderCollection);
                    disassociatedLaborDataGrid.SelectedIndex = index;
                    IsProcessing = false;
                }
                ResetWorkOrderTotal();
            }
        }

        private void LaborDetailDataGrid_Edit(object sender, System.Windows.RoutedEventArgs e)
        {
            EditWorkOrderCollection();
            e.Handled = true;
        }

        /// <summary>
        /// Edits the selected labor detail, falling back to CurrentItem. The record's position in
        /// the shared collection is taken before the dialog opens. After saving, the reread record
        /// replaces the old one at that same index, so the collection order is kept.
        /// </summary>
        private void EditWorkOrderCollection()
        {
            if (_workOrderCollectionManager == null) return;
            var workOrderAssembly = laborDataGrid.SelectedItem as WorkOrderAssembly;
            var workOrderCollection = laborDetailDataGrid.SelectedItem as WorkOrderCollection;
            if (workOrderCollection == null)
            {
                workOrderCollection = laborDetailDataGrid.CurrentItem as WorkOrderCollection;
                if (workOrderCollection == null) return;
            }
            int selectedRowIndex = _workOrderCollectionCollection.IndexOf(workOrderCollection);
            // Passes null for the sequence, unlike the add path, and opens in
            // _trackingDetailFileMode.
            var workOrderCollection1 = UIManager.UIManager.ShowWorkOrderCollectionWindow(workOrderCollection, WorkOrder, null, _workOrderAssemblyCollection, _trackingDetailFileMode);
            if (workOrderCollection1 != null)
            {
                if (!SaveWorkOrderCollection(workOrderCollection1)) return;
                workOrderCollection1 = _workOrderCollectionManager.FindById(workOrderCollection1.Id);
                _workOrderCollectionCollection.RemoveAt(selectedRowIndex);
                _workOrderCollectionCollection.Insert(selectedRowIndex, workOrderCollection1);
                LoadLaborData(_workOrderRelease);
                LoadLaborDataGrid();
                IsProcessing = true;
                int index = -1;
                if (workOrderAssembly != null)
                {
                    index = laborDataGrid.Items.IndexOf(workOrderAssembly);
                }
                laborDataGrid.SelectedIndex = index;
                IsProcessing = false;
                if (showAllLaborDetailCheckBox.IsChecked == true)
                {
                    LoadAllLaborDetail();
                }
                else
                {
                    LoadLaborDetail();
                }
                IsProcessing = true;
                index = laborDetailDataGrid.Items.IndexOf(workOrderCollection1);
                laborDetailDataGrid.SelectedIndex = index;
                IsProcessing = false;
                // The edit may have detached the record from its sequence, so the disassociated
                // grid is reloaded and the record selected there.
                if (workOrderCollection1.WorkOrderAssemblyNumber == null)
                {
                    LoadDissociatedLaborDetailDataGrid();
                    IsProcessing = true;
                    index = disassociatedLaborDataGrid.Items.IndexOf(workOrderCollection1);
                    disassociatedLaborDataGrid.SelectedIndex = index;
                    IsProcessing = false;
                }
                ResetWorkOrderTotal();
            }
        }

        /// <summary>
        /// Saves one labor detail inside a LorraniaTransaction and returns false after showing the
        /// error text when saving throws.
        /// </summary>
        private bool SaveWorkOrderCollection(WorkOrderCollection workOrderCollection)
        {
            try
            {
                using (LorraniaTransaction lorraniaTransaction = new LorraniaTransaction())
                {
                    _workOrderCollectionManager.Save(workOrderCollection);
                    lorraniaTransaction.Complete();
                }
            }
            catch (Exception unableSaveDataException)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage",
                    unableSaveDataException.ToString()));
                return false;
            }
            return true;
        }

        private void LaborDetailDataGrid_Delete(object sender, System.Windows.RoutedEventArgs e)
        {
            DeleteWorkOrderCollection();
            e.Handled = true;
        }

        /// <summary>
        /// Deletes the selected labor detail after confirmation. The selections in the labor grid
        /// and the disassociated grid, and the row index in the detail grid, are all read before
        /// the delete, because rebuilding the grids clears selection. After the delete they are
        /// restored, with the detail selection moved one row up.
        /// </summary>
        private void DeleteWorkOrderCollection()
        {
            var workOrderAssembly = laborDataGrid.SelectedItem as WorkOrderAssembly;
            var workOrderCollection = laborDetailDataGrid.SelectedItem as WorkOrderCollection;
            if (workOrderCollection == null)
            {
                workOrderCollection = laborDetailDataGrid.CurrentItem as WorkOrderCollection;
                if (workOrderCollection == null) return;
            }
            // Confirmation is asked before the manager check, so a declined prompt returns even
            // when a manager exists.
            if (!UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "DeleteLaborDetailDialogMessage"))) return;
            if (_workOrderCollectionManager == null) return;
            var displacedWorkOrderCollection = disassociatedLaborDataGrid.SelectedItem as WorkOrderCollection;
            var selectedItems = laborDetailDataGrid.ItemsSource as ObservableCollection<WorkOrderCollection>;
            int selectedRowIndex = selectedItems.IndexOf(workOrderCollection);
            try
            {
                using (LorraniaTransaction lorraniaTransaction = new LorraniaTransaction())
                {
                    _workOrderCollectionManager.Delete(workOrderCollection);
                    lorraniaTransaction.Complete();
                }
            }
            catch (Exception unableDeleteDataException)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage",
                    unableDeleteDataException.ToString()));
                return;
            }
            // The in-memory removal happens only after the store delete succeeds; a failed delete
            // leaves the collection intact.
            _workOrderCollectionCollection.Remove(workOrderCollection);
            LoadLaborData(_workOrderRelease);
            LoadLaborDataGrid();
            IsProcessing = true;
            var index = laborDataGrid.Items.IndexOf(workOrderAssembly);
            laborDataGrid.SelectedIndex = index;
            IsProcessing = false;
            LoadLaborDetailData(_workOrderRelease);
            if (showAllLaborDetailCheckBox.IsChecked == true)
            {
                LoadAllLaborDetail();
            }
            else
            {
                LoadLaborDetail();
            }
            IsProcessing = true;
            // Deleting the detail at index 3 selects index 2, and deleting index 0 selects the new
            // first row.
            if (selectedRowIndex > 0) selectedRowIndex--;
            laborDetailDataGrid.SelectedIndex = selectedRowIndex;
            IsProcessing = false;
            LoadDissociatedLaborDetailDataGrid();
            IsProcessing = true;
            // Restores the earlier disassociated selection, or -1 if that record is no longer in
            // the rebuilt grid.
            index = disassociatedLaborDataGrid.Items.IndexOf(displacedWorkOrderCollection);
            disassociatedLaborDataGrid.SelectedIndex = index;
            IsProcessing = false;
            ResetWorkOrderTotal();
        }

        /// <summary>
        /// Double-click opens the same edit path as the Edit command but does not mark the event
        /// handled.
        /// </summary>
        private void LaborDetailDataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            EditWorkOrderCollection();
        }


        /// <summary>
        /// Persists the user's column order, but not when columns are reordered by code.
        /// </summary>
        private void BomTrackingDataGrid_ColumnDisplayIndexChanged(object sender, DataGridColumnEventArgs e)
        {
            if (IsProcessing) return;
            bomTrackingDataGrid.SaveUserPreferences();
        }

        /// <summary>
        /// When all BOM details are shown, the detail grid does not depend on selection, so only
        /// single-row mode reloads.
        /// </summary>
        private void BomTrackingDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing) return;
            if (showAllBomDetailCheckBox.IsChecked != true)
            {
                LoadBomDetailTraking();
            }
        }

        /// <summary>
        /// Passing null asks the BOM window to create a new assembly.
        /// </summary>
        private void BomTrackingDataGrid_Add(object sender, RoutedEventArgs e)
        {
            WorkOrderAssemblyBOM(null);
            e.Handled = true;
        }

        /// <summary>
        /// Rows with a MainItem open the BOM window. Other rows only allow choosing a WIP movement
        /// location, and only in FileMode.Edit; in any other mode nothing happens.
        /// </summary>
        private void BomTrackingDataGrid_Edit(object sender, RoutedEventArgs e)
        {
            var workOrderAssembly = bomTrackingDataGrid.SelectedItem as WorkOrderAssembly;
            if (workOrderAssembly == null)
            {
                workOrderAssembly = bomTrackingDataGrid.CurrentItem as WorkOrderAssembly;
                if (workOrderAssembly == null) return;
            }
            if (workOrderAssembly.MainItem != null)
            {
                WorkOrderAssemblyBOM(workOrderAssembly);
                return;
            }
            if (_fileMode == FileMode.Edit) SelectLocationForWorkOrderAssembly(workOrderAssembly);
        }

        /// <summary>
        /// Lets the user pick a WIP movement location for an assembly. An empty string from the
        /// chooser leaves the assembly untouched. Otherwise the row is saved, the BOM data and grid
        /// are reloaded, the row is reselected and the BOM detail is refreshed according to the
        /// show-all checkbox.
        /// </summary>
        private void SelectLocationForWorkOrderAssembly(WorkOrderAssembly selectedWorkOrderAssembly)
        {
            string wipMovementLocation = UIManager.UIManager.ShowWIPMovementLocationOption(selectedWorkOrderAssembly.WIPMovementLocation);
            if (wipMovementLocation != string.Empty)
            {
                // Existing rows are flagged IsChanged here, while the sequence window path uses
                // IsEdited.
                if (!selectedWorkOrderAssembly.IsNew) selectedWorkOrderAssembly.IsChanged = true;
                selectedWorkOrderAssembly.WIPMovementLocation = wipMovementLocation;
                if (!SaveWorkWorkOrderAssembly(selectedWorkOrderAssembly)) return;
                LoadBillOfMaterialData(_workOrderRelease);
                LoadBomTrackingDataGrid();
                IsProcessing = true;
                // Reselects the edited row with IsProcessing raised, so the selection handler does
                // not also reload the BOM detail before the explicit reload below.
                int index = bomTrackingDataGrid.Items.IndexOf(selectedWorkOrderAssembly);
                bomTrackingDataGrid.SelectedIndex = index;
                IsProcessing = false;
                if (showAllBomDetailCheckBox.IsChecked == true)
                {
                    LoadAllBomDetailTracking();
                }
                else
                {
                    LoadBomDetailTraking();
                }
                ResetWorkOrderTotal();
            }
        }


        #endregion
    }
}
