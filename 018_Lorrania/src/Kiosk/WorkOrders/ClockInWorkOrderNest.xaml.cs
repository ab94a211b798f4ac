/*
 * Kiosk screen for clocking in to work order programs. It shows open work order nests in one grid
 * and, below it, the programs of the selected nest that are not yet clocked in, each row with a
 * Clock In button. Initialize resolves the two managers, and SetupControls runs Search, which
 * loads the nests, selects the first one and then loads its programs. Picking another nest reloads
 * the program grid, while the IsProcessing flag makes the selection handler skip changes the code
 * makes itself. A confirmed clock-in removes the row from the local collection instead of querying
 * again.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.Kiosk.UIManager;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.WorkOrders.Service;

namespace Lorrania.Kiosk.WorkOrders
{
    public partial class ClockInWorkOrderNest : LorraniaSearchDialogUserControl
    {
        #region Declaration Section

        /// <summary>
        /// Null until Initialize runs. Both loaders check for null and leave their grid empty with
        /// only its columns, rather than throwing, if a manager was never resolved.
        /// </summary>
        private IWorkOrderNestManager _workOrderNestManager = null;
        private IWorkOrderProgramManager _workOrderProgramManager = null;

        #endregion

        #region Constructor/Destructors

        public ClockInWorkOrderNest()
            : base()
        {
            // Builds the markup-declared grids, so it must run before any member touches
            // workOrderNestsDataGrid or workOrderProgramsDataGrid.
            InitializeComponent();
        }

        #endregion

        #region User Controls Event Handlers

        /// <summary>
        /// The managers are assigned before base.Initialize is called, so any override reached from
        /// the base call already sees them set.
        /// </summary>
        public override void Initialize()
        {
            _workOrderNestManager = ManagerFactory.GetInstance().GetManager<IWorkOrderNestManager>();
            _workOrderProgramManager = ManagerFactory.GetInstance().GetManager<IWorkOrderProgramManager>();
            
            base.Initialize();
        }

        /// <summary>
        /// Returns deferred calls and does not run them; each lambda captures the manager field, so
        /// it reads whatever the field holds when the base eventually invokes it. The function
        /// names are passed through exactly as written.
        /// </summary>
        protected override System.Collections.Generic.List<Action> CreateActionList()
        {
            List<Action> actionList = new List<Action>();
            actionList.Add(() => _workOrderNestManager.CompileFunction("FindById"));
            actionList.Add(() => _workOrderProgramManager.CompileFunction("FindNotClockInByWorkOrderNestId"));

            return actionList;
        }

        /// <summary>
        /// Loads both grids before the base setup runs.
        /// </summary>
        protected override void SetupControls()
        {
            Search();

            base.SetupControls();
        }

        /// <summary>
        /// Order matters here: nests first, then a programmatic selection, then one explicit
        /// program load. Because IsProcessing is true while SelectedIndex is set, the
        /// SelectionChanged handler returns early and programs are not loaded twice. For example,
        /// with three open nests the index becomes 0 and the first nest's programs load. With none,
        /// the index stays -1, SelectedItem is null and the program grid is left empty.
        /// </summary>
        public override void Search()
        {
            LoadWorkOrderNestDataGridData();

            // Set again because LoadWorkOrderNestDataGridData clears the flag when it finishes.
            IsProcessing = true;
            int index = -1;
            if (workOrderNestsDataGrid.Items.Count > 0)
            {
                index = 0;
            }

            workOrderNestsDataGrid.SelectedIndex = index;
            IsProcessing = false;

            LoadWorkOrderProgramsDataGridData();
        }

        /// <summary>
        /// Fully replaces the nest grid's rows and rebuilds its columns on every call.
        /// </summary>
        private void LoadWorkOrderNestDataGridData()
        {
            // Swapping ItemsSource can raise SelectionChanged; with the flag set, that event does
            // not trigger a program reload partway through.
            IsProcessing = true;

            // Cleared first so stale rows disappear even when the manager is null or FindOpen
            // returns null.
            workOrderNestsDataGrid.ItemsSource = null;

            if (_workOrderNestManager != null)
            {
                List<WorkOrderNest> workOrderNests = null;

                workOrderNests = _workOrderNestManager.FindOpen();

                if (workOrderNests != null)
                {
                    // Wrapped in an ObservableCollection so later changes to the collection show
                    // up in the grid without rebinding.
                    workOrderNestsDataGrid.ItemsSource = new System.Collections.ObjectModel.ObservableCollection<WorkOrderNest>(workOrderNests);
                }
            }

            // Runs whether or not data arrived, so headers always appear.
            SetupWorkOrderNestDataGrid();
            IsProcessing = false;
        }

        /// <summary>
        /// Clears the columns and inserts five of them at increasing indexes, so their on-screen
        /// order matches the order below. Every column uses ColumnMode.Query and auto width.
        /// </summary>
        private void SetupWorkOrderNestDataGrid()
        {
            workOrderNestsDataGrid.Columns.Clear();
            int columnIndex = 0;

            LorraniaDataGridTextColumn workOrderNestNumberDataGridTextColumn = new LorraniaDataGridTextColumn();
            workOrderNestNumberDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNestNumberShort"));
            workOrderNestNumberDataGridTextColumn.ColumnMode = ColumnMode.Query;
            workOrderNestNumberDataGridTextColumn.Binding = new System.Windows.Data.Binding("WorkOrderNestNumber");
            workOrderNestNumberDataGridTextColumn.Width = DataGridLength.Auto;
            workOrderNestsDataGrid.Columns.Insert(columnIndex, workOrderNestNumberDataGridTextColumn);
            columnIndex++;

            LorraniaDataGridTextColumn workOrderNestNumberDataGridStatusColumn = new LorraniaDataGridTextColumn();
            workOrderNestNumberDataGridStatusColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Status"));
            workOrderNestNumberDataGridStatusColumn.ColumnMode = ColumnMode.Query;
            // A nested path on each WorkOrderNest row; if WorkOrderNestStatus is null, WPF binding
            // shows no value instead of throwing.
            workOrderNestNumberDataGridStatusColumn.Binding = new System.Windows.Data.Binding("WorkOrderNestStatus.Description");
            workOrderNestNumberDataGridStatusColumn.Width = DataGridLength.Auto;
            workOrderNestsDataGrid.Columns.Insert(columnIndex, workOrderNestNumberDataGridStatusColumn);
            columnIndex++;

            LorraniaDataGridDateColumn dueDateDataGridDateTimeColumn = new LorraniaDataGridDateColumn();
            dueDateDataGridDateTimeColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DueDate"));
            dueDateDataGridDateTimeColumn.ColumnMode = ColumnMode.Query;
            dueDateDataGridDateTimeColumn.Binding = new System.Windows.Data.Binding("DueDate");
            dueDateDataGridDateTimeColumn.Width = DataGridLength.Auto;
            workOrderNestsDataGrid.Columns.Insert(columnIndex, dueDateDataGridDateTimeColumn);
            columnIndex++;

            LorraniaDataGridDateColumn createDateDataGridDateTimeColumn = new LorraniaDataGridDateColumn();
            createDateDataGridDateTimeColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CreateDate"));
            createDateDataGridDateTimeColumn.ColumnMode = ColumnMode.Query;
            createDateDataGridDateTimeColumn.Binding = new System.Windows.Data.Binding("CreateDate");
            createDateDataGridDateTimeColumn.Width = DataGridLength.Auto;
            workOrderNestsDataGrid.Columns.Insert(columnIndex, createDateDataGridDateTimeColumn);
            columnIndex++;

            LorraniaDataGridDateColumn closeDateDataGridDateTimeColumn = new LorraniaDataGridDateColumn();
            closeDateDataGridDateTimeColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CloseDate"));
            closeDateDataGridDateTimeColumn.ColumnMode = ColumnMode.Query;
            closeDateDataGridDateTimeColumn.Binding = new System.Windows.Data.Binding("CloseDate");
            closeDateDataGridDateTimeColumn.Width = DataGridLength.Auto;
            workOrderNestsDataGrid.Columns.Insert(columnIndex, closeDateDataGridDateTimeColumn);
            columnIndex++;

            // Applied only after every column exists, so saved user settings have all columns to
            // act on.
            workOrderNestsDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// Depends on the nest grid already holding a selection, because the nest is taken from its
        /// SelectedItem rather than passed in.
        /// </summary>
        private void LoadWorkOrderProgramsDataGridData()
        {
            IsProcessing = true;

            workOrderProgramsDataGrid.ItemsSource = null;

            // A null result, whether from no selection or a non-WorkOrderNest row, skips the query
            // and leaves the grid empty.
            WorkOrderNest selectedWorkOrderNest = workOrderNestsDataGrid.SelectedItem as WorkOrderNest;

            if (selectedWorkOrderNest != null)
            {
                if (_workOrderProgramManager != null)
                {
                    List<WorkOrderProgram> workOrderPrograms = null;

                    // Queries by the selected nest's Id; a null result leaves ItemsSource null.
                    workOrderPrograms = _workOrderProgramManager.FindNotClockInByWorkOrderNestId(selectedWorkOrderNest.Id);

                    if (workOrderPrograms != null)
                    {
                        workOrderProgramsDataGrid.ItemsSource = new System.Collections.ObjectModel.ObservableCollection<WorkOrderProgram>(workOrderPrograms);
                    }
                }
            }

            // Columns are rebuilt even with no nest selected, so the empty grid still shows its
            // headers.
            SetupWorkOrderProgramsDataGrid();
            IsProcessing = false;
        }

        /// <summary>
        /// Rebuilds the program grid's fourteen columns in fixed order, with the action button
        /// column first. Like the nest grid, it runs on every load and ends by applying user
        /// preferences.
        /// </summary>
        private void SetupWorkOrderProgramsDataGrid()
        {
            workOrderProgramsDataGrid.Columns.Clear();
            workOrderProgramsDataGrid.MinRowHeight = 30;
            int columnIndex = 0;

            // Only the Custom1 button is turned on; its clicks are handled by
            // WorkOrderProgramsDataGrid_Custom1, which starts ClockIn.
            LorraniaDataGridButtonsColumn buttonsDataGridColumn = new LorraniaDataGridButtonsColumn();
            buttonsDataGridColumn.ColumnMode = ColumnMode.Query;
            buttonsDataGridColumn.ShowCustom1Button = true;
            buttonsDataGridColumn.Custom1Caption = LorraniaGUILanguage.GetGUIText("Common", "ClockIn");
            // FindResource throws if no BlueDataGridButton style can be found in the resource
            // lookup chain from this control upward.
            buttonsDataGridColumn.Custom1Style = (Style)this.FindResource("BlueDataGridButton");
            buttonsDataGridColumn.Width = DataGridLength.Auto;
            workOrderProgramsDataGrid.Columns.Insert(columnIndex, buttonsDataGridColumn);
            columnIndex++;

            LorraniaDataGridTextColumn programNameDataGridTextColumn = new LorraniaDataGridTextColumn();
            programNameDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ProgramName"));
            programNameDataGridTextColumn.ColumnMode = ColumnMode.Query;
            programNameDataGridTextColumn.Binding = new System.Windows.Data.Binding("ProgramName");
            programNameDataGridTextColumn.Width = DataGridLength.Auto;
            workOrderProgramsDataGrid.Columns.Insert(columnIndex, programNameDataGridTextColumn);
            columnIndex++;

            LorraniaDataGridTextColumn taskNameDataGridTextColumn = new LorraniaDataGridTextColumn();
            taskNameDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "TaskName"));
            taskNameDataGridTextColumn.ColumnMode = ColumnMode.Query;
            taskNameDataGridTextColumn.Binding = new System.Windows.Data.Binding("TaskName");
            taskNameDataGridTextColumn.Width = DataGridLength.Auto;
            workOrderProgramsDataGrid.Columns.Insert(columnIndex, taskNameDataGridTextColumn);
            columnIndex++;

            LorraniaDataGridTextColumn sheetNameDataGridTextColumn = new LorraniaDataGridTextColumn();
            sheetNameDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SheetName"));
            sheetNameDataGridTextColumn.ColumnMode = ColumnMode.Query;
            sheetNameDataGridTextColumn.Binding = new System.Windows.Data.Binding("SheetName");
            sheetNameDataGridTextColumn.Width = DataGridLength.Auto;
            workOrderProgramsDataGrid.Columns.Insert(columnIndex, sheetNameDataGridTextColumn);
            columnIndex++;

            LorraniaDataGridTextColumn machineNameDataGridTextColumn = new LorraniaDataGridTextColumn();
            machineNameDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MachineName"));
            machineNameDataGridTextColumn.ColumnMode = ColumnMode.Query;
            machineNameDataGridTextColumn.Binding = new System.Windows.Data.Binding("MachineName");
            machineNameDataGridTextColumn.Width = DataGridLength.Auto;
            workOrderProgramsDataGrid.Columns.Insert(columnIndex, machineNameDataGridTextColumn);
            columnIndex++;

            LorraniaDataGridTextColumn itemPartNumberDataGridTextColumn = new LorraniaDataGridTextColumn();
            itemPartNumberDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            itemPartNumberDataGridTextColumn.ColumnMode = ColumnMode.Query;
            // Reaches through the row's Item; rows whose Item is null show an empty cell here and
            // in the two stock-size columns.
            itemPartNumberDataGridTextColumn.Binding = new System.Windows.Data.Binding("Item.PartNumber");
            itemPartNumberDataGridTextColumn.Width = DataGridLength.Auto;
            workOrderProgramsDataGrid.Columns.Insert(columnIndex, itemPartNumberDataGridTextColumn);
            columnIndex++;

            LorraniaDataGridDecimalColumn itemStockLengthDataGridDecimalColumn = new LorraniaDataGridDecimalColumn();
            itemStockLengthDataGridDecimalColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StockLengthShort"));
            itemStockLengthDataGridDecimalColumn.ColumnMode = ColumnMode.Query;
            itemStockLengthDataGridDecimalColumn.Binding = new System.Windows.Data.Binding("Item.StockLength");
            itemStockLengthDataGridDecimalColumn.Width = DataGridLength.Auto;
            workOrderProgramsDataGrid.Columns.Insert(columnIndex, itemStockLengthDataGridDecimalColumn);
            columnIndex++;

            LorraniaDataGridDecimalColumn itemStockWidthDataGridDecimalColumn = new LorraniaDataGridDecimalColumn();
            itemStockWidthDataGridDecimalColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StockWidthShort"));
            itemStockWidthDataGridDecimalColumn.ColumnMode = ColumnMode.Query;
            itemStockWidthDataGridDecimalColumn.Binding = new System.Windows.Data.Binding("Item.StockWidth");
            itemStockWidthDataGridDecimalColumn.Width = DataGridLength.Auto;
            workOrderProgramsDataGrid.Columns.Insert(columnIndex, itemStockWidthDataGridDecimalColumn);
            columnIndex++;

            LorraniaDataGridCheckBoxColumn droppedDataGridCheckBoxColumn = new LorraniaDataGridCheckBoxColumn();
            droppedDataGridCheckBoxColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Drop"));
            droppedDataGridCheckBoxColumn.ColumnMode = ColumnMode.Query;
            // A read-only view in Query mode, shown as a check box bound to the row's Dropped
            // value.
            droppedDataGridCheckBoxColumn.Binding = new System.Windows.Data.Binding("Dropped");
            droppedDataGridCheckBoxColumn.Width = DataGridLength.Auto;
            workOrderProgramsDataGrid.Columns.Insert(columnIndex, droppedDataGridCheckBoxColumn);
            columnIndex++;

            LorraniaDataGridQuantityColumn quantityRequiredDataGridQuantityColumn = new LorraniaDataGridQuantityColumn();
            quantityRequiredDataGridQuantityColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityRequiredShort"));
            quantityRequiredDataGridQuantityColumn.ColumnMode = ColumnMode.Query;
            quantityRequiredDataGridQuantityColumn.Binding = new System.Windows.Data.Binding("QuantityRequired");
            quantityRequiredDataGridQuantityColumn.Width = DataGridLength.Auto;
            workOrderProgramsDataGrid.Columns.Insert(columnIndex, quantityRequiredDataGridQuantityColumn);
            columnIndex++;

            LorraniaDataGridQuantityColumn quantityIssuedDataGridQuantityColumn = new LorraniaDataGridQuantityColumn();
            quantityIssuedDataGridQuantityColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityIssued"));
            quantityIssuedDataGridQuantityColumn.ColumnMode = ColumnMode.Query;
            quantityIssuedDataGridQuantityColumn.Binding = new System.Windows.Data.Binding("QuantityIssued");
            quantityIssuedDataGridQuantityColumn.Width = DataGridLength.Auto;
            workOrderProgramsDataGrid.Columns.Insert(columnIndex, quantityIssuedDataGridQuantityColumn);
            columnIndex++;

            LorraniaDataGridDecimalColumn estimatedHoursDataGridDecimalColumn = new LorraniaDataGridDecimalColumn();
            estimatedHoursDataGridDecimalColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "EstimatedHours"));
            estimatedHoursDataGridDecimalColumn.ColumnMode = ColumnMode.Query;
            estimatedHoursDataGridDecimalColumn.Binding = new System.Windows.Data.Binding("EstimatedHours");
            estimatedHoursDataGridDecimalColumn.Width = DataGridLength.Auto;
            workOrderProgramsDataGrid.Columns.Insert(columnIndex, estimatedHoursDataGridDecimalColumn);
            columnIndex++;

            LorraniaDataGridDecimalColumn actualHoursDataGridDecimalColumn = new LorraniaDataGridDecimalColumn();
            actualHoursDataGridDecimalColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ActualHours"));
            actualHoursDataGridDecimalColumn.ColumnMode = ColumnMode.Query;
            actualHoursDataGridDecimalColumn.Binding = new System.Windows.Data.Binding("ActualHours");
            actualHoursDataGridDecimalColumn.Width = DataGridLength.Auto;
            workOrderProgramsDataGrid.Columns.Insert(columnIndex, actualHoursDataGridDecimalColumn);
            columnIndex++;

            LorraniaDataGridTextColumn commentDataGridTextColumn = new LorraniaDataGridTextColumn();
            commentDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Comment"));
            commentDataGridTextColumn.ColumnMode = ColumnMode.Query;
            commentDataGridTextColumn.Binding = new System.Windows.Data.Binding("Comment");
            commentDataGridTextColumn.Width = DataGridLength.Auto;
            workOrderProgramsDataGrid.Columns.Insert(columnIndex, commentDataGridTextColumn);
            columnIndex++;

            // Called after all columns are added, for the same reason as in the nest grid.
            workOrderProgramsDataGrid.LoadUserPreferences();
        }

        #endregion

        #region User Interface Event Handlers

        /// <summary>
        /// Reloads programs only when the user changes the nest; changes the code makes itself,
        /// made while IsProcessing is true, are ignored.
        /// </summary>
        private void WorkOrderNestsDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing) return;

            LoadWorkOrderProgramsDataGridData();
        }

        private void WorkOrderProgramsDataGrid_Custom1(object sender, RoutedEventArgs e)
        {
            // Marks the routed event handled so it stops here and goes no further up the tree.
            e.Handled = true;

            // ClockIn acts on the grid's SelectedItem, not on the row that owns the clicked
            // button, so it works on whatever row is currently selected.
            ClockIn();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Needs both a selected nest and a selected program and silently does nothing if either is
        /// missing. If the clock-in window returns false, nothing changes.
        /// </summary>
        private void ClockIn()
        {
            WorkOrderNest workOrderNest = workOrderNestsDataGrid.SelectedItem as WorkOrderNest;
            if (workOrderNest == null) return;

            WorkOrderProgram workOrderProgram = workOrderProgramsDataGrid.SelectedItem as WorkOrderProgram;
            if (workOrderProgram == null) return;

            // Only a true return from the window counts as a completed clock-in and removes the
            // row.
            if (UIManager.UIManager.ShowClockInWorkOrderProgramWindow(workOrderNest, workOrderProgram))
            {
                // The flag is held for the whole removal and reselection, as with the other
                // changes made in code.
                IsProcessing = true;

                // The cast only succeeds when ItemsSource holds the ObservableCollection set by
                // the loader; with a null source the removal is skipped.
                var workOrderPrograms = this.workOrderProgramsDataGrid.ItemsSource as System.Collections.ObjectModel.ObservableCollection<WorkOrderProgram>;
                if (workOrderPrograms != null)
                {
                    // The index is taken before removal so a nearby row can be selected afterward.
                    // For example, removing index 2 of five rows selects index 1, the row that was
                    // just above it. Removing index 0 selects index 0, which is now the row that
                    // was below it. If the program is not in the collection, IndexOf gives -1,
                    // Remove does nothing and the selection is cleared.
                    int removeIndex = workOrderPrograms.IndexOf(workOrderProgram);
                    workOrderPrograms.Remove(workOrderProgram);

                    if (removeIndex > 0)
                    {
                        removeIndex--;
                    }

                    workOrderProgramsDataGrid.SelectedIndex = removeIndex;
                    // Keeps the grid's current-cell row in step with the new selection, so focus
                    // and the highlighted row agree.
                    workOrderProgramsDataGrid.CurrentItem = workOrderProgramsDataGrid.SelectedItem;
                }

                IsProcessing = false;
            }
        }

        #endregion
    }
}
