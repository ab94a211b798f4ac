/*
 * Loads and shows a work order's tracking data. The first time the tracking tab gets focus, the
 * code fetches the order's assemblies, collections and issuings from their managers into
 * observable collections. It then fills the labor and BOM tracking grids from the assembly
 * collection. Selecting a release in the tree limits both grids to that release's assemblies:
 * those with a work center go to the labor grid, sorted by sequence number, and those without one
 * go to the BOM tracking grid. The fields _workOrderRelease and _workOrderAssemblyCollection link
 * these steps, so the assembly data must be loaded before the grids can show anything.
 */
namespace Lorrania.WorkOrders
{
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Markup;

    using Lorrania.BusinessObjects;
    using Lorrania.Client.Controls;
    using Lorrania.Controls;
    using Lorrania.Resources;
    using Lorrania.Services.WorkOrders.Service;
    using Lorrania.Services.WorkOrders;

    public partial class WorkOrderMain : LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// Runs when a tree node is selected. The handler only reloads the grids and the router
        /// comment when the selected node's header is a WorkOrderRelease. For any other header,
        /// _workOrderRelease is set to null and the method returns early, so the grids keep their
        /// previous rows until a release is selected again.
        /// </summary>
        private void WorkOrderTreeListView_Selected(object sender, RoutedEventArgs e)
        {
            // OriginalSource is cast straight to TreeViewItem, while the header uses an as cast,
            // so a header of another type gives null instead of throwing.
            _workOrderRelease = ((TreeViewItem)e.OriginalSource).Header as WorkOrderRelease;
            if (_workOrderRelease == null) { return; }

            LoadWorkOrderAssemblyControlsData();

            // A release with no child router clears the comment box rather than leaving the
            // previous release's comment in it.
            Router childRouter = _workOrderRelease.ChildRouter;
            routerCommentsTextBox.Text = childRouter != null ? childRouter.Comment : string.Empty;
        }

        /// <summary>
        /// Tracking data is loaded lazily, only on the first focus. The flag is set before loading,
        /// so focus events raised again, including ones bubbling up from child controls inside the
        /// tab, skip the load.
        /// </summary>
        private void TrackingTabItem_GotFocus(object sender, RoutedEventArgs e)
        {
            if (!_trackingLoaded)
            {
                _trackingLoaded = true;
                LoadTrackingData();
            }
        }

        #region Data Load Methods

        /// <summary>
        /// The order matters. The three fetches fill the collection fields first, and the control
        /// loads below then filter and display those fields.
        /// </summary>
        private void LoadTrackingData()
        {
            LoadWorkOrderAssemblyData();
            LoadWorkOrderCollectionData();
            LoadWorkOrderIssuingData();

            LoadWorkOrderAssemblyControlsData();
            LoadBomTrackingAllControlsData();
            LoadDisassociatedControlsData();
        }

        /// <summary>
        /// Replaces _workOrderAssemblyCollection with the manager's results for the current
        /// WorkOrder. The field stays null when there is no work order, no manager, or the manager
        /// returns null; the labor and BOM grid loaders then leave their grids empty.
        /// </summary>
        private void LoadWorkOrderAssemblyData()
        {
            // IsProcessing is raised for the fetch and lowered afterwards. The same pattern wraps
            // every load in this file.
            IsProcessing = true;
            _workOrderAssemblyCollection = null;
            if (WorkOrder != null && _workOrderAssemblyManager != null)
            {
                var workOrderAssemblies = _workOrderAssemblyManager.FindByWorkOrderId(WorkOrder.Id);
                if (workOrderAssemblies != null) { _workOrderAssemblyCollection = new ObservableCollection<WorkOrderAssembly>(workOrderAssemblies); }
            }
            IsProcessing = false;
        }

        /// <summary>
        /// Same pattern as the assembly load, but for collections. The field is nulled first, so a
        /// failed lookup never leaves data from an earlier work order behind.
        /// </summary>
        private void LoadWorkOrderCollectionData()
        {
            IsProcessing = true;
            _workOrderCollectionCollection = null;
            if (WorkOrder != null && _workOrderCollectionManager != null)
            {
                var workOrderCollections = _workOrderCollectionManager.FindByWorkOrderId(WorkOrder.Id);
                if (workOrderCollections != null) { _workOrderCollectionCollection = new ObservableCollection<WorkOrderCollection>(workOrderCollections); }
            }
            IsProcessing = false;
        }

        /// <summary>
        /// Same pattern for issuings: null first, then wrap the manager's results in a new
        /// observable collection when there are any.
        /// </summary>
        private void LoadWorkOrderIssuingData()
        {
            IsProcessing = true;
            _workOrderIssuingCollection = null;
            if (WorkOrder != null && _workOrderIssuingManager != null)
            {
                var workOrderIssuings = _workOrderIssuingManager.FindByWorkOrderId(WorkOrder.Id);
                if (workOrderIssuings != null) { _workOrderIssuingCollection = new ObservableCollection<WorkOrderIssuing>(workOrderIssuings); }
            }
            IsProcessing = false;
        }

        #endregion

        #region Data Load - Part 3 - WorkOrder Production Assemblies

        /// <summary>
        /// Loads/Initializes the work order assembly controls data.
        /// </summary>
        private void LoadWorkOrderAssemblyControlsData()
        {
            // Both grids are rebuilt from the current release before their selection is reset.
            // This way the selection below applies to the new rows, not the old ones.
            LoadLaborDataGrid();
            LoadBomTrackingDataGrid();

            IsProcessing = true;
            // The index is cleared first and then set to the first row when any rows exist. An
            // empty grid stays at -1, so the detail loads below see no selected row.
            laborDataGrid.SelectedIndex = -1;
            if (laborDataGrid.Items.Count > 0) { laborDataGrid.SelectedIndex = 0; }
            bomTrackingDataGrid.SelectedIndex = -1;
            if (bomTrackingDataGrid.Items.Count > 0) { bomTrackingDataGrid.SelectedIndex = 0; }
            IsProcessing = false;

            // IsChecked is a nullable bool, so only an explicit true chooses the all-detail load.
            // Both false and null load detail for the selected row only.
            if (showAllLaborDetailCheckBox.IsChecked == true) { LoadAllLaborDetail(); } else { LoadLaborDetail(); }
            if (showAllBomDetailCheckBox.IsChecked == true) { LoadAllBomDetailTracking(); } else { LoadBomDetailTraking(); }
        }

        /// <summary>
        /// Loads the labor data grid.
        /// </summary>
        private void LoadLaborDataGrid()
        {
            IsProcessing = true;
            // ItemsSource is cleared first, so the grid shows nothing when there are no assemblies
            // or no selected release.
            laborDataGrid.ItemsSource = null;
            if (_workOrderAssemblyCollection != null && _workOrderRelease != null)
            {
                // Labor rows are the assemblies of the selected release that have a work center.
                // This is the complement of the BOM tracking filter, so each assembly of the
                // release appears in exactly one of the two grids.
                var workOrderAssemblies =
                    _workOrderAssemblyCollection.Where(
                                                 workOrderAssembly1 =>
                                                 workOrderAssembly1.WorkCenterFK != null &&
                                                 workOrderAssembly1.WorkOrderReleaseFK ==
                                                     _workOrderRelease.Id).ToList();

                // ToList returns an empty list when nothing matches, and that empty list still
                // becomes the grid's source.
                if (workOrderAssemblies != null) {
                    // Rows are sorted by sequence number. For example, assemblies with sequence
                    // numbers 30, 10 and 20 appear as 10, 20 and 30.
                    workOrderAssemblies = workOrderAssemblies.OrderBy(workOrderAssembly1 => workOrderAssembly1.SequenceNumber).ToList();
                    var workOrderAssemblyCollection = new ObservableCollection<WorkOrderAssembly>(workOrderAssemblies);

                    laborDataGrid.ItemsSource = workOrderAssemblyCollection;
                }
            }
            // Columns are rebuilt on every load, even when ItemsSource was left null.
            SetupLaborDataGrid();
            IsProcessing = false;
        }

        /// <summary>
        /// Setups the labor data grid.
        /// </summary>
        private void SetupLaborDataGrid()
        {
            // Clearing the columns first prevents duplicates, because this method runs on each
            // release selection.
            laborDataGrid.Columns.Clear();
            // index counts the columns inserted so far. Each Insert therefore appends, and the
            // column order follows the order of this code.
            int index = 0;

            // Sequence Number (Column 1 - index=0)
            var sequenceNumberColumn = new LorraniaDataGridIntegerColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SequenceNumberShort")),
                ColumnMode = ColumnMode.ReadOnly,
                Binding = new Binding("SequenceNumber"),
                Width = DataGridLength.Auto
            };
            // The sequence number column is read-only and integer-formatted, and it sits first so
            // the sort order applied above is visible at once.
            laborDataGrid.Columns.Insert(index, sequenceNumberColumn);
            index++;   // INCREMENT

            // Work Center (Column 2 - index=1)
            var workCenterColumn = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkCenter")),
                ColumnMode = ColumnMode.ReadOnly,
                Binding = new Binding("WorkCenter.Description"),
                Width = DataGridLength.Auto
            };
            // The binding path reaches into the nested WorkCenter object. WPF shows a blank cell
            // when that object is null, but the labor filter only admits assemblies with a work
            // center key.
            laborDataGrid.Columns.Insert(index, workCenterColumn);
            index++;   // INCREMENT

            // Est Hrs (Column 3 - index=2)
            var estHrsColumn = new LorraniaDataGridCommonDecimalColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "EstHoursDataColumn")),
                ColumnMode = ColumnMode.ReadOnly,
                Binding = new Binding("TotalEstimatedHours"),
                Width = DataGridLength.Auto
            };
            // The estimated hours column uses the common decimal column type, while the actual
            // hours column next to it uses the plain decimal column type.
            laborDataGrid.Columns.Insert(index, estHrsColumn);
            index++;   // INCREMENT

            // Act Hrs (Column 4 - index=3)
            var actHrsColumn = new LorraniaDataGridDecimalColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ActualHours")),
                ColumnMode = ColumnMode.ReadOnly,
                Binding = new Binding("TotalActualHours"),
                Width = DataGridLength.Auto
            };
            laborDataGrid.Columns.Insert(index, actHrsColumn);
            index++;   // INCREMENT

            // Qty Produced (Column 5 - index=4)
            var qtyProdColumn = new LorraniaDataGridQuantityColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "QuantityProducedDataColumn")),
                ColumnMode = ColumnMode.ReadOnly,
                Binding = new Binding("QuantityProduced"),
                Width = DataGridLength.Auto
            };
            // The produced and scrapped quantities both use the quantity column type, so they are
            // formatted alike.
            laborDataGrid.Columns.Insert(index, qtyProdColumn);
            index++;   // INCREMENT

            // Qty Scrapped (Column 6 - index=5)
            var qtyScrappedColumn = new LorraniaDataGridQuantityColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "QuantityScrappedDataColumn")),
                ColumnMode = ColumnMode.ReadOnly,
                Binding = new Binding("QuantityScrapped"),
                Width = DataGridLength.Auto
            };
            laborDataGrid.Columns.Insert(index, qtyScrappedColumn);
            index++;   // INCREMENT

            // Status (Column 7 - index=6)
            var statusColumn = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Status")),
                ColumnMode = ColumnMode.ReadOnly,
                Binding = new Binding("WorkOrderAssemblyLaborStatus.Description"),
                Width = DataGridLength.Auto
            };
            // The status shows the Description of the related labor status object, not a raw
            // status value.
            laborDataGrid.Columns.Insert(index, statusColumn);
            index++;   // INCREMENT

            // Start Date (Column 8 - index=7)
            var startDateColumn = new LorraniaDataGridDateColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StartDate")),
                ColumnMode = ColumnMode.ReadOnly,
                Binding = new Binding("ScheduleStartDateAndTime"),
                Width = DataGridLength.Auto
            };
            // The start and end dates bind to the scheduled date-and-time values and are shown
            // through the date column type.
            laborDataGrid.Columns.Insert(index, startDateColumn);
            index++;   // INCREMENT

            // End Date (Column 9 - index=8)
            var endDateColumn = new LorraniaDataGridDateColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "EndDate")),
                ColumnMode = ColumnMode.ReadOnly,
                Binding = new Binding("ScheduleEndDateAndTime"),
                Width = DataGridLength.Auto
            };
            laborDataGrid.Columns.Insert(index, endDateColumn);
            index++;   // INCREMENT

            // Days Out (Column 10 - index=9)
            var daysOutColumn = new LorraniaDataGridIntegerColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DaysOut")),
                ColumnMode = ColumnMode.ReadOnly,
                Binding = new Binding("DaysOut"),
                Width = DataGridLength.Auto
            };
            laborDataGrid.Columns.Insert(index, daysOutColumn);
            index++;   // INCREMENT

            // Add On (Column 11 - index=10)
            var addOnColumn = new LorraniaDataGridCheckBoxColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "AddOnDataColumn")),
                ColumnMode = ColumnMode.ReadOnly,
                Binding = new Binding("IsAddOn"),
                Width = DataGridLength.Auto
            };
            // The add-on and edited flags are read-only check boxes bound to IsAddOn and IsEdited.
            laborDataGrid.Columns.Insert(index, addOnColumn);
            index++;   // INCREMENT

            // Edited (Column 12 - index=11)
            var editedColumn = new LorraniaDataGridCheckBoxColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "EditedColumn")),
                ColumnMode = ColumnMode.ReadOnly,
                Binding = new Binding("IsEdited"),
                Width = DataGridLength.Auto
            };
            laborDataGrid.Columns.Insert(index, editedColumn);
            index++;   // INCREMENT

            // Instructions (Column 13 - index=12)
            var descriptionColumn = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Instructions")),
                ColumnMode = ColumnMode.ReadOnly,
                Binding = new Binding("Instructions"),
                Width = DataGridLength.Auto
            };
            // The last column is named descriptionColumn but binds to Instructions under the
            // Instructions header.
            laborDataGrid.Columns.Insert(index, descriptionColumn);
            index++;   // INCREMENT

            // Setup the buttons
            laborDataGrid.ShowButtons(MaintenancePermission.AddPrivilege.Value, true, MaintenancePermission.DeletePrivilege.Value);

            // Saved user preferences are applied only after every column has been inserted, so
            // they act on the freshly built set.
            laborDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// Loads the bom tracking data grid.
        /// </summary>
        private void LoadBomTrackingDataGrid()
        {
            IsProcessing = true;
            // Same clearing step as the labor grid, so the BOM tracking grid is empty when there
            // is no assembly data or no selected release.
            bomTrackingDataGrid.ItemsSource = null;
            if (_workOrderAssemblyCollection != null && _workOrderRelease != null)
            {
                // BOM tracking rows are the assemblies of the selected release that have no work
                // center.
                var workOrderAssemblies = _workOrderAssemblyCollection.Where(
                    workOrderAssembly1 =>
                    workOrderAssembly1.WorkCenterFK == null &&
                    workOrderAssembly1.WorkOrderReleaseFK == _workOrderRelease.Id).ToList();
                if (workOrderAssemblies != null) {
                    var workOrderAssemblyCollection = new ObservableCollection<WorkOrderAssembly>(workOrderAssemblies);
                    // Unlike the labor rows, these rows are not sorted, so they keep the order of
                    // the manager's results.
                    bomTrackingDataGrid.ItemsSource = workOrderAssemblyCollection;
                }
            }

            // The column setup runs whether or not any rows were found, matching the labor grid.
            SetupBomTrackingDataGrid();
            IsProcessing = false;
        }

        #endregion
    }
}
