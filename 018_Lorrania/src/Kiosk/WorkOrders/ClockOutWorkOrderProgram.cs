/*
 * Kiosk dialog that clocks the current user out of the clock-in records for one work order
 * program. Loading fetches those records, stamps each with the current time as time off, marks it
 * inactive and changed, and shows them in a grid with an edit button on every row. An edit opens a
 * separate window, saves the returned record in its own transaction, reloads it by Id and puts it
 * back at the same grid position. SelectData saves every row of the grid in a single transaction.
 * Initialize has to run before loading, because the manager it resolves is what every load and
 * save goes through.
 */
#pragma warning disable 1591

using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Lorrania.Persistence;

namespace Lorrania.Kiosk.WorkOrders {
    
    
    /// <summary>
    /// ClockOutWorkOrderProgram
    /// </summary>
    public partial class ClockOutWorkOrderProgram : Lorrania.Client.Controls.LorraniaSearchDialogUserControl {
        
        /// <summary>
        /// Stays null until Initialize runs. While it is null, loading leaves the grid with no
        /// items source, and SelectData returns without saving.
        /// </summary>
        private Lorrania.Services.WorkOrders.Service.IWorkOrderCollectionManager _workOrderCollectionManager;
        
        /// <summary>
        /// Its Id is combined with the current user's Id to choose which clock-in records are
        /// loaded.
        /// </summary>
        private Lorrania.BusinessObjects.WorkOrderProgram _workOrderProgram;
        
        public ClockOutWorkOrderProgram(Lorrania.BusinessObjects.WorkOrderProgram workOrderProgram)
        {
            this._workOrderProgram = workOrderProgram;
            InitializeComponent();
        }
        
        public override void Initialize()
        {
            // Resolved through the shared factory on each call to Initialize, before the base
            // class's own initialization runs.
            this._workOrderCollectionManager = global::Lorrania.Services.ManagerFactory.GetInstance().GetManager<global::Lorrania.Services.WorkOrders.Service.IWorkOrderCollectionManager>();
            base.Initialize();
        }

        protected override System.Collections.Generic.List<System.Action> CreateActionList()
        {
            System.Collections.Generic.List<System.Action> actionList = new System.Collections.Generic.List<System.Action>();
            // The single action prepares the finder under the same name that
            // LoadWorkOrderCollectionsDataGridData calls.
            actionList.Add(() => _workOrderCollectionManager.CompileFunction("FindClockInByUserIdAndWorkOrderProgramId"));
            return actionList;
        }

        protected override void SetupControls()
        {
            // Loads rows and builds the columns before the base setup runs.
            Search();
            base.SetupControls();
        }

        public override void Search()
        {
            LoadWorkOrderCollectionsDataGridData();
            IsProcessing = true;
            // With an empty grid the index stays at -1, which clears the selection; otherwise the
            // first row is selected.
            int index = -1;
            if (workOrderCollectionsDataGrid.Items.Count > 0) {
                index = 0;
            }
            workOrderCollectionsDataGrid.SelectedIndex = index;
            IsProcessing = false;
        }

        private void LoadWorkOrderCollectionsDataGridData()
        {
            IsProcessing = true;
            // Cleared first so that rows from an earlier load never remain when the query returns
            // null.
            workOrderCollectionsDataGrid.ItemsSource = null;
            if (_workOrderCollectionManager != null) {
                var workOrderCollectionList = _workOrderCollectionManager.FindClockInByUserIdAndWorkOrderProgramId(UserContext.CurrentUser.Id, _workOrderProgram.Id);
                if (workOrderCollectionList != null) {
                    // Read once, so every record in a batch gets the same time off. For example, a
                    // load at 17:05 writes "17:05" into each row in 24-hour form.
                    DateTime now = DateTime.Now;
                    var countWOC = workOrderCollectionList.Count;
                    for (int index = 0; index < countWOC; index++) {
                        var woc = workOrderCollectionList[index];
                        // These changes are made in memory only; nothing is stored until
                        // SelectData runs or a row is edited.
                        woc.TimeOff = now.ToString("HH:mm");
                        woc.IsActive = false;
                        woc.IsChanged = true;
                    }
                    workOrderCollectionsDataGrid.ItemsSource = new System.Collections.ObjectModel.ObservableCollection<BusinessObjects.WorkOrderCollection>(workOrderCollectionList);
                }
                // A null query result still gets an empty collection, so the casts in SelectData
                // and EditWorkOrderCollection find a collection when the manager exists.
                if (workOrderCollectionsDataGrid.ItemsSource == null) {
                    workOrderCollectionsDataGrid.ItemsSource = new System.Collections.ObjectModel.ObservableCollection<BusinessObjects.WorkOrderCollection>();
                }
            }
            // Columns are rebuilt on every load, even when the manager is null.
            SetupWorkOrderCollectionsDataGrid();
            IsProcessing = false;
        }

        private void SetupWorkOrderCollectionsDataGrid()
        {
            // Each load builds the columns again, so clearing them first keeps repeated searches
            // from adding duplicate columns.
            workOrderCollectionsDataGrid.Columns.Clear();

            // Insertion position counter. The columns appear in the order they are built here,
            // starting with the button column at 0 and ending with Scrapped at 10.
            int index = 0;


            Lorrania.Controls.LorraniaDataGridButtonsColumn buttonsColumn = new Lorrania.Controls.LorraniaDataGridButtonsColumn();
            buttonsColumn.ColumnMode = Lorrania.Controls.ColumnMode.SystemColumn;
            buttonsColumn.ShowCustom1Button = true;
            // The caption comes from the language resources, so it follows the user's GUI
            // language.
            buttonsColumn.Custom1Caption = Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "EditButton");
            buttonsColumn.Custom1Style = (Style)this.FindResource("BlueDataGridButton");
            buttonsColumn.Width = DataGridLength.Auto;
            workOrderCollectionsDataGrid.Columns.Insert(index, buttonsColumn);
            index++;

            Lorrania.Controls.LorraniaDataGridTextColumn workOrderNestNumberColumn = new Lorrania.Controls.LorraniaDataGridTextColumn();
            workOrderNestNumberColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNestNumberShort"));
            workOrderNestNumberColumn.ColumnMode = Lorrania.Controls.ColumnMode.SystemColumn;
            workOrderNestNumberColumn.Binding = new System.Windows.Data.Binding("WorkOrderNestNumber");
            workOrderNestNumberColumn.Width = DataGridLength.Auto;
            workOrderCollectionsDataGrid.Columns.Insert(index, workOrderNestNumberColumn);
            index++;

            Lorrania.Controls.LorraniaDataGridTextColumn workOrderNumberColumn = new Lorrania.Controls.LorraniaDataGridTextColumn();
            workOrderNumberColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNumberShort"));
            workOrderNumberColumn.ColumnMode = Lorrania.Controls.ColumnMode.SystemColumn;
            workOrderNumberColumn.Binding = new System.Windows.Data.Binding("WorkOrderNumber");
            workOrderNumberColumn.Width = DataGridLength.Auto;
            workOrderCollectionsDataGrid.Columns.Insert(index, workOrderNumberColumn);
            index++;

            Lorrania.Controls.LorraniaDataGridTextColumn partNumberColumn = new Lorrania.Controls.LorraniaDataGridTextColumn();
            partNumberColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            partNumberColumn.ColumnMode = Lorrania.Controls.ColumnMode.SystemColumn;
            // A nested path: it reads PartNumber from each record's Item.
            partNumberColumn.Binding = new System.Windows.Data.Binding("Item.PartNumber");
            partNumberColumn.Width = DataGridLength.Auto;
            workOrderCollectionsDataGrid.Columns.Insert(index, partNumberColumn);
            index++;

            Lorrania.Controls.LorraniaDataGridQuantityColumn quantityToFabricateColumn = new Lorrania.Controls.LorraniaDataGridQuantityColumn();
            quantityToFabricateColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "QuantityToFabricateShort"));
            quantityToFabricateColumn.ColumnMode = Lorrania.Controls.ColumnMode.SystemColumn;
            quantityToFabricateColumn.Binding = new System.Windows.Data.Binding("QuantityToFabricate");
            quantityToFabricateColumn.Width = DataGridLength.Auto;
            workOrderCollectionsDataGrid.Columns.Insert(index, quantityToFabricateColumn);
            index++;

            Lorrania.Controls.LorraniaDataGridCommonDecimalColumn estimatedRunTimeColumn = new Lorrania.Controls.LorraniaDataGridCommonDecimalColumn();
            estimatedRunTimeColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "EstimatedHoursShort"));
            estimatedRunTimeColumn.ColumnMode = Lorrania.Controls.ColumnMode.SystemColumn;
            estimatedRunTimeColumn.Binding = new System.Windows.Data.Binding("EstimatedRunTime");
            estimatedRunTimeColumn.Width = DataGridLength.Auto;
            workOrderCollectionsDataGrid.Columns.Insert(index, estimatedRunTimeColumn);
            index++;

            Lorrania.Controls.LorraniaDataGridPercentColumn multipleClockInColumn = new Lorrania.Controls.LorraniaDataGridPercentColumn();
            multipleClockInColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "MultiplePercent"));
            // Unlike most of the columns here, this one and the Quantity and Scrapped columns use
            // LoadableColumn mode.
            multipleClockInColumn.ColumnMode = Lorrania.Controls.ColumnMode.LoadableColumn;
            multipleClockInColumn.Binding = new System.Windows.Data.Binding("MultiplePercent");
            multipleClockInColumn.Width = DataGridLength.Auto;
            workOrderCollectionsDataGrid.Columns.Insert(index, multipleClockInColumn);
            index++;

            Lorrania.Controls.LorraniaDataGridTextColumn timeOnColumn = new Lorrania.Controls.LorraniaDataGridTextColumn();
            timeOnColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "TimeOn"));
            timeOnColumn.ColumnMode = Lorrania.Controls.ColumnMode.SystemColumn;
            timeOnColumn.Binding = new System.Windows.Data.Binding("TimeOn");
            timeOnColumn.Width = DataGridLength.Auto;
            workOrderCollectionsDataGrid.Columns.Insert(index, timeOnColumn);
            index++;

            Lorrania.Controls.LorraniaDataGridTextColumn timeOffColumn = new Lorrania.Controls.LorraniaDataGridTextColumn();
            timeOffColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "TimeOff"));
            timeOffColumn.ColumnMode = Lorrania.Controls.ColumnMode.SystemColumn;
            timeOffColumn.Binding = new System.Windows.Data.Binding("TimeOff");
            timeOffColumn.Width = DataGridLength.Auto;
            workOrderCollectionsDataGrid.Columns.Insert(index, timeOffColumn);
            index++;

            Lorrania.Controls.LorraniaDataGridQuantityColumn quantityColumn = new Lorrania.Controls.LorraniaDataGridQuantityColumn();
            quantityColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
            quantityColumn.ColumnMode = Lorrania.Controls.ColumnMode.LoadableColumn;
            quantityColumn.Binding = new System.Windows.Data.Binding("Quantity");
            quantityColumn.Width = DataGridLength.Auto;
            workOrderCollectionsDataGrid.Columns.Insert(index, quantityColumn);
            index++;

            Lorrania.Controls.LorraniaDataGridDecimalColumn scrappedColumn = new Lorrania.Controls.LorraniaDataGridDecimalColumn();
            scrappedColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Scrapped"));
            scrappedColumn.ColumnMode = Lorrania.Controls.ColumnMode.LoadableColumn;
            scrappedColumn.Binding = new System.Windows.Data.Binding("Scrapped");
            scrappedColumn.Width = DataGridLength.Auto;
            workOrderCollectionsDataGrid.Columns.Insert(index, scrappedColumn);
            index++;

            // Called only after all eleven columns exist, so the saved preferences can be applied
            // to each of them.
            workOrderCollectionsDataGrid.LoadUserPreferences();
        }

        protected override void SelectData()
        {
            if (_workOrderCollectionManager == null) {
                return;
            }

            try {
                // Every row is saved inside one transaction. Complete is reached only if no Save
                // throws.
                using (LorraniaTransaction mt = new LorraniaTransaction()) {
                    // After a load with a manager present, ItemsSource is always an
                    // ObservableCollection of WorkOrderCollection, so this cast finds the list.
                    var workOrderCollectionList = workOrderCollectionsDataGrid.ItemsSource as ObservableCollection<BusinessObjects.WorkOrderCollection>;
                    int workOrderCollectionListCount = workOrderCollectionList.Count;
                    for(int workOrderCollectionListIndex = 0; workOrderCollectionListIndex < workOrderCollectionListCount; workOrderCollectionListIndex++) {
                        var workOrderCollection = workOrderCollectionList[workOrderCollectionListIndex];
                        // The flag is set again because a row swapped in by
                        // EditWorkOrderCollection comes fresh from FindById and may not carry the
                        // flag that was set during loading.
                        workOrderCollection.IsChanged = true;
                        _workOrderCollectionManager.Save(workOrderCollection);
                    }

                    mt.Complete();
                }
            } catch (Exception e) {
                // On failure the error text includes the exception details, and IsProcessing is
                // lowered. The grid itself is left as it was.
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", e.ToString()));
                IsProcessing = false;
            }
        }

        private void WorkOrderCollectionsDataGrid_Custom1(object sender, RoutedEventArgs e)
        {
            // Marked handled so the button click does not travel further up the element tree.
            e.Handled = true;
            EditWorkOrderCollection();
        }

        private void EditWorkOrderCollection()
        {
            // Works on the grid's selected item; when nothing is selected, the click does nothing.
            var workOrderCollection = workOrderCollectionsDataGrid.SelectedItem as BusinessObjects.WorkOrderCollection;
            if (workOrderCollection == null) {
                return;
            }
            var workOrderCollectionList = workOrderCollectionsDataGrid.ItemsSource as System.Collections.ObjectModel.ObservableCollection<BusinessObjects.WorkOrderCollection>;
            // The position is recorded before the edit window opens, so the reloaded record can go
            // back into the same slot.
            int index = workOrderCollectionList.IndexOf(workOrderCollection);
            // A null return leaves the grid and the stored data unchanged.
            var workOrderCollectionToEdit = Lorrania.Kiosk.UIManager.UIManager.ShowClockOutWorkOrderCollectionWindow(workOrderCollection);
            if (workOrderCollectionToEdit != null) {
                // If the save fails, the old row stays in place, and SaveWorkOrderCollection has
                // already shown the error.
                if (!SaveWorkOrderCollection(workOrderCollectionToEdit)) {
                    return;
                }
                // Reloaded by Id so the row shows the stored state rather than the object the edit
                // window returned.
                workOrderCollectionToEdit = _workOrderCollectionManager.FindById(workOrderCollectionToEdit.Id);

                // Removing and inserting at the same index keeps the row order. For example,
                // editing the third of five rows (index 2) puts the reloaded record back at index
                // 2.
                workOrderCollectionList.RemoveAt(index);
                workOrderCollectionList.Insert(index, workOrderCollectionToEdit);

                IsProcessing = true;
                IsProcessing = true;
                // The index is looked up again in the grid's Items, because the view's order can
                // differ from the source collection's.
                index = workOrderCollectionsDataGrid.Items.IndexOf(workOrderCollectionToEdit);
                workOrderCollectionsDataGrid.SelectedIndex = index;
                IsProcessing = false;
            }
        }
        /// <summary>
        /// Saves a single record in its own transaction. It returns false after showing an error
        /// message if the save throws, and true otherwise.
        /// </summary>
        private bool SaveWorkOrderCollection(BusinessObjects.WorkOrderCollection workOrderCollection)
        {
            try {
                using (LorraniaTransaction mt = new LorraniaTransaction()) {
                    _workOrderCollectionManager.Save(workOrderCollection);

                    mt.Complete();
                }
            } catch (Exception e) {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", e.ToString()));
                return false;
            }
            return true;
        }
    }
}

#pragma warning restore 1591
