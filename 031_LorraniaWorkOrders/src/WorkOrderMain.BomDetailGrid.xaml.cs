/*
 * Builds and fills the bill-of-materials tracking grids of the work order window.
 * SetupBomDetailTrackingDataGrid rebuilds the detail grid's columns in a fixed order and binds
 * each one to a property path on the row object. It then shows or hides the grid's buttons based
 * on whether bomTrackingDataGrid has rows, and reapplies the user's saved layout.
 * LoadBomTrackingAllControlsData fills the all-tracking grid and moves its selection to the first
 * row, then fills the detail-all grid and does the same there. Every programmatic load and
 * selection change is wrapped in IsProcessing set to true and then back to false, and the code
 * reads WorkOrder, _workOrderAssemblyCollection and _workOrderPermissions from the shared window
 * state.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.BusinessObjects;
using Lorrania.Services;
using Lorrania.WorkOrders.Util;
using DevComponents.WpfDock;

namespace Lorrania.WorkOrders
{
    public partial class WorkOrderMain : LorraniaMaintenanceWindowUserControl
    {
        #region Private Methods
        /// <summary>
        /// Clears the columns first so that calling this again rebuilds the grid instead of adding
        /// a second set of columns. Each column is inserted at the running index, which is then
        /// incremented, so columns appear in declaration order: router number at 0, purchase order
        /// at 1, and so on through comments at 14, for 15 columns in all.
        /// </summary>
        private void SetupBomDetailTrackingDataGrid()
        {
            bomDetailTrackingDataGrid.Columns.Clear();

            int index = 0;

            // Paths such as Router.RouterNumber reach through a related object on the row, so the
            // cell binds to that object's property rather than a field on the row itself.
            LorraniaDataGridTextColumn routerNumberColumn = new LorraniaDataGridTextColumn()
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "RouterNumberShort1")),
                ColumnMode = Lorrania.Controls.ColumnMode.Editable,
                Binding = new Binding("Router.RouterNumber"),
                Width = DataGridLength.Auto,
            };
            bomDetailTrackingDataGrid.Columns.Insert(index, routerNumberColumn);
            index++;

            LorraniaDataGridTextColumn purchaseOrderNumberColumn = new LorraniaDataGridTextColumn()
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrderNumberShort")),
                ColumnMode = Lorrania.Controls.ColumnMode.Editable,
                Binding = new Binding("PurchaseOrder.PurchaseOrderNumber"),
                Width = DataGridLength.Auto,
            };
            bomDetailTrackingDataGrid.Columns.Insert(index, purchaseOrderNumberColumn);
            index++;

            // Stock length and width use the quantity column type and are both read through the
            // row's Item, the same object that supplies the part number further down.
            LorraniaDataGridQuantityColumn stockLengthColumn = new LorraniaDataGridQuantityColumn()
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StockLengthShort")),
                ColumnMode = Lorrania.Controls.ColumnMode.Editable,
                Binding = new Binding("Item.StockLength"),
                Width = DataGridLength.Auto,
            };
            bomDetailTrackingDataGrid.Columns.Insert(index, stockLengthColumn);
            index++;


            LorraniaDataGridQuantityColumn stockWidthColumn = new LorraniaDataGridQuantityColumn()
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StockWidthShort")),
                ColumnMode = Lorrania.Controls.ColumnMode.Editable,
                Binding = new Binding("Item.StockWidth"),
                Width = DataGridLength.Auto,
            };
            bomDetailTrackingDataGrid.Columns.Insert(index, stockWidthColumn);
            index++;

            // Cost and ExtendedAmount use the standard currency column; both bind directly to
            // properties on the row.
            LorraniaDataGridStandardCurrencyColumn costColumn = new LorraniaDataGridStandardCurrencyColumn()
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Cost")),
                ColumnMode = Lorrania.Controls.ColumnMode.Editable,
                Binding = new Binding("Cost"),
                Width = DataGridLength.Auto,
            };
            bomDetailTrackingDataGrid.Columns.Insert(index, costColumn);
            index++;

            LorraniaDataGridQuantityColumn quantityColumn = new LorraniaDataGridQuantityColumn()
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity")),
                ColumnMode = Lorrania.Controls.ColumnMode.Editable,
                Binding = new Binding("Quantity"),
                Width = DataGridLength.Auto,
            };
            bomDetailTrackingDataGrid.Columns.Insert(index, quantityColumn);
            index++;

            LorraniaDataGridStandardCurrencyColumn extendedAmountColumn = new LorraniaDataGridStandardCurrencyColumn()
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ExtendedAmount")),
                ColumnMode = Lorrania.Controls.ColumnMode.Editable,
                Binding = new Binding("ExtendedAmount"),
                Width = DataGridLength.Auto,
            };
            bomDetailTrackingDataGrid.Columns.Insert(index, extendedAmountColumn);
            index++;

            // The date column binds to DateStamp on the row, and the lot number column after it
            // binds to LotNumber.
            LorraniaDataGridDateColumn dateStampColumn = new LorraniaDataGridDateColumn()
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DateStamp")),
                ColumnMode = Lorrania.Controls.ColumnMode.Editable,
                Binding = new Binding("DateStamp"),
                Width = DataGridLength.Auto,
            };
            bomDetailTrackingDataGrid.Columns.Insert(index, dateStampColumn);
            index++;

            LorraniaDataGridTextColumn lotNumberColumn = new LorraniaDataGridTextColumn()
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LotNumber")),
                ColumnMode = Lorrania.Controls.ColumnMode.Editable,
                Binding = new Binding("LotNumber"),
                Width = DataGridLength.Auto,
            };
            bomDetailTrackingDataGrid.Columns.Insert(index, lotNumberColumn);
            index++;

            LorraniaDataGridTextColumn partNumberColumn = new LorraniaDataGridTextColumn()
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber")),
                ColumnMode = Lorrania.Controls.ColumnMode.Editable,
                Binding = new Binding("Item.PartNumber"),
                Width = DataGridLength.Auto,
            };
            bomDetailTrackingDataGrid.Columns.Insert(index, partNumberColumn);
            index++;

            // The vendor shown is the Name of the row's Party object, not a property stored on the
            // row itself.
            LorraniaDataGridTextColumn vendorColumn = new LorraniaDataGridTextColumn()
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Vendor")),
                ColumnMode = Lorrania.Controls.ColumnMode.Editable,
                Binding = new Binding("Party.Name"),
                Width = DataGridLength.Auto,
            };
            bomDetailTrackingDataGrid.Columns.Insert(index, vendorColumn);
            index++;

            // DropFlag, Rework and Substituted each get a checkbox column bound directly to the
            // row property of the same name.
            LorraniaDataGridCheckBoxColumn dropFlagColumn = new LorraniaDataGridCheckBoxColumn()
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Drop")),
                ColumnMode = Lorrania.Controls.ColumnMode.Editable,
                Binding = new Binding("DropFlag"),
                Width = DataGridLength.Auto,
            };
            bomDetailTrackingDataGrid.Columns.Insert(index, dropFlagColumn);
            index++;

            LorraniaDataGridCheckBoxColumn reworkColumn = new LorraniaDataGridCheckBoxColumn()
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Rework")),
                ColumnMode = Lorrania.Controls.ColumnMode.Editable,
                Binding = new Binding("Rework"),
                Width = DataGridLength.Auto,
            };
            bomDetailTrackingDataGrid.Columns.Insert(index, reworkColumn);
            index++;

            LorraniaDataGridCheckBoxColumn substitutedColumn = new LorraniaDataGridCheckBoxColumn()
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Substituted")),
                ColumnMode = Lorrania.Controls.ColumnMode.Editable,
                Binding = new Binding("Substituted"),
                Width = DataGridLength.Auto,
            };
            bomDetailTrackingDataGrid.Columns.Insert(index, substitutedColumn);
            index++;

            LorraniaDataGridTextColumn commentColumn = new LorraniaDataGridTextColumn()
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Comments")),
                ColumnMode = Lorrania.Controls.ColumnMode.Editable,
                Binding = new Binding("Comment"),
                Width = DataGridLength.Auto,
            };
            bomDetailTrackingDataGrid.Columns.Insert(index, commentColumn);
            index++;

            // The button state depends on the other grid, bomTrackingDataGrid, not on this one. If
            // that grid has no rows, all three buttons are hidden. Otherwise the first and third
            // arguments come from the EditTrackingDetail add and delete privileges, and the middle
            // one is always true. This means the result depends on bomTrackingDataGrid having been
            // filled before this runs.
            if(bomTrackingDataGrid.Items.Count > 0)
                bomDetailTrackingDataGrid.ShowButtons(_workOrderPermissions.EditTrackingDetail.AddPrivilege.Value, true, _workOrderPermissions.EditTrackingDetail.DeletePrivilege.Value);
            else
                bomDetailTrackingDataGrid.ShowButtons(false, false, false);

            // This runs after every column has been inserted, so the saved preferences are applied
            // to the columns that were just rebuilt.
            bomDetailTrackingDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// Order matters here: the all-tracking grid is loaded and its selection settled before the
        /// detail-all grid is loaded.
        /// </summary>
        private void LoadBomTrackingAllControlsData()
        {
            LoadBomTrackingAllDataGridData();

            IsProcessing = true;
            // Setting the index to -1 before choosing 0 makes the selection actually move to the
            // first row, even if the index was already 0 before the reload. If the grid is empty,
            // the index stays at -1.
            bomTrackingAllDataGrid.SelectedIndex = -1;
            if (bomTrackingAllDataGrid.Items.Count > 0)
                bomTrackingAllDataGrid.SelectedIndex = 0;
            IsProcessing = false;

            // The second grid is loaded only after the first grid's selection has been set. Its
            // selection follows the same reset-then-first-row pattern, again wrapped in
            // IsProcessing.
            LoadBomDetailTrackingAllDataGrid();
            IsProcessing = true;
            bomDetailTrackingAllDataGrid.SelectedIndex = -1;
            if (bomDetailTrackingAllDataGrid.Items.Count > 0)
                bomDetailTrackingAllDataGrid.SelectedIndex = 0;
            IsProcessing = false;
        }

        /// <summary>
        /// The all-tracking grid shows only assemblies that have no work center assigned. The
        /// source is cleared first, so the grid stays empty whenever WorkOrder or
        /// _workOrderAssemblyCollection is null.
        /// </summary>
        private void LoadBomTrackingAllDataGridData()
        {
            IsProcessing = true;
            bomTrackingAllDataGrid.ItemsSource = null;
            if (WorkOrder != null)
            {
                if (_workOrderAssemblyCollection != null)
                {
                    // Keeps only assemblies whose WorkCenterFK has no value. For example, with
                    // three assemblies whose keys are 5, null and null, two rows are kept.
                    var unroutedBoms = _workOrderAssemblyCollection.Where(workOrderAssembly1 => !workOrderAssembly1.WorkCenterFK.HasValue).ToList();
                    if (unroutedBoms != null)
                    {
                        // The filtered list is copied into a new ObservableCollection, so adding
                        // rows to or removing rows from the grid's source does not change the
                        // membership of _workOrderAssemblyCollection.
                        var unroutedBomsObservable = new ObservableCollection<WorkOrderAssembly>(unroutedBoms);
                        bomTrackingAllDataGrid.ItemsSource = unroutedBomsObservable;
                    }
                }
            }
            //For some reason, header data doesn't get reset sometimes on a refresh, so the columns are set up again every time.
            SetupBomTrackingAllDataGrid();

            // IsProcessing is cleared only after the columns have been rebuilt, so the column
            // setup also runs while the flag is set.
            IsProcessing = false;
        }
        #endregion            
    }
}
