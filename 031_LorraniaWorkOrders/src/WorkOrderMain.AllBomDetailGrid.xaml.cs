/*
 * Builds the columns of the grid that tracks bill-of-material details across work orders, and
 * fills the two grids for labor and bill-of-material rows that have no assembly number.
 * LoadDisassociatedControlsData runs both loads first and then, with IsProcessing raised, moves
 * each grid's selection to its first row or clears it. The labor load keeps only the rows in
 * _workOrderCollectionCollection whose WorkOrderAssemblyNumber is empty, and it raises and drops
 * IsProcessing on its own as well.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using DevComponents.WpfDock;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.Services;
using Lorrania.BusinessObjects;
using Lorrania.Client;
using Lorrania.Persistence;
using Lorrania.Resources;
using System.Data;

namespace Lorrania.WorkOrders
{
    /// <summary>
    /// Interaction logic for WorkOrderMain.xaml
    /// </summary>
    public partial class WorkOrderMain : LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// Clears the grid and rebuilds it with 16 columns in a fixed order; each header text comes
        /// from the "Common" section of LorraniaGUILanguage, and each column fills the space with
        /// Auto width.
        /// </summary>
        private void SetupBomDetailAllTrackingDataGrid()
        {
            // remove standard columns
            bomDetailTrackingAllDataGrid.Columns.Clear();

            // add data columns
            int columnOrder = 0;
            // add automatic columns
            bomDetailTrackingAllDataGrid.Columns.Insert(columnOrder, new LorraniaDataGridTextColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNumberShort1")), ColumnMode = Lorrania.Controls.ColumnMode.Fill, Binding = new Binding("WorkOrderNumber"), Width = DataGridLength.Auto });
            // Each column is inserted at the current count, so insert acts as append and the order
            // of these statements sets the display order; after the first six inserts columnOrder
            // is 6, so Cost becomes the seventh column.
            columnOrder++;
            // WPF resolves dotted paths such as Router.RouterNumber through the row's Router
            // object, so a row with no Router shows an empty cell instead of failing.
            bomDetailTrackingAllDataGrid.Columns.Insert(columnOrder, new LorraniaDataGridTextColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "RouterNumberShort1")), ColumnMode = Lorrania.Controls.ColumnMode.Fill, Binding = new Binding("Router.RouterNumber"), Width = DataGridLength.Auto });
            columnOrder++;
            bomDetailTrackingAllDataGrid.Columns.Insert(columnOrder, new LorraniaDataGridTextColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrderNumberShort")), ColumnMode = Lorrania.Controls.ColumnMode.Fill, Binding = new Binding("PurchaseOrder.PurchaseOrderNumber"), Width = DataGridLength.Auto });
            columnOrder++;
            bomDetailTrackingAllDataGrid.Columns.Insert(columnOrder, new LorraniaDataGridTextColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber")), ColumnMode = Lorrania.Controls.ColumnMode.Fill, Binding = new Binding("Item.PartNumber"), Width = DataGridLength.Auto });
            columnOrder++;
            bomDetailTrackingAllDataGrid.Columns.Insert(columnOrder, new LorraniaDataGridQuantityColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StockLengthShort")), ColumnMode = Lorrania.Controls.ColumnMode.Fill, Binding = new Binding("Item.StockLength"), Width = DataGridLength.Auto });
            columnOrder++;
            bomDetailTrackingAllDataGrid.Columns.Insert(columnOrder, new LorraniaDataGridQuantityColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StockWidthShort")), ColumnMode = Lorrania.Controls.ColumnMode.Fill, Binding = new Binding("Item.StockWidth"), Width = DataGridLength.Auto });
            columnOrder++;

            bomDetailTrackingAllDataGrid.Columns.Insert(columnOrder, new LorraniaDataGridStandardCurrencyColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Cost")), ColumnMode = Lorrania.Controls.ColumnMode.Fill, Binding = new Binding("Cost"), Width = DataGridLength.Auto });
            columnOrder++;
            bomDetailTrackingAllDataGrid.Columns.Insert(columnOrder, new LorraniaDataGridQuantityColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity")), ColumnMode = Lorrania.Controls.ColumnMode.Fill, Binding = new Binding("Quantity"), Width = DataGridLength.Auto });
            columnOrder++;
            bomDetailTrackingAllDataGrid.Columns.Insert(columnOrder, new LorraniaDataGridStandardCurrencyColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ExtendedAmount")), ColumnMode = Lorrania.Controls.ColumnMode.Fill, Binding = new Binding("ExtendedAmount"), Width = DataGridLength.Auto });
            columnOrder++;
            bomDetailTrackingAllDataGrid.Columns.Insert(columnOrder, new LorraniaDataGridDateColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DateStamp")), ColumnMode = Lorrania.Controls.ColumnMode.Fill, Binding = new Binding("DateStamp"), Width = DataGridLength.Auto });
            columnOrder++;
            bomDetailTrackingAllDataGrid.Columns.Insert(columnOrder, new LorraniaDataGridTextColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LotNumber")), ColumnMode = Lorrania.Controls.ColumnMode.Fill, Binding = new Binding("LotNumber"), Width = DataGridLength.Auto });
            columnOrder++;
            // The Vendor column shows the name of the row's Party.
            bomDetailTrackingAllDataGrid.Columns.Insert(columnOrder, new LorraniaDataGridTextColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Vendor")), ColumnMode = Lorrania.Controls.ColumnMode.Fill, Binding = new Binding("Party.Name"), Width = DataGridLength.Auto });
            columnOrder++;

            // Drop, Rework and Substituted are check box columns bound to flag properties on each
            // row.
            bomDetailTrackingAllDataGrid.Columns.Insert(columnOrder, new LorraniaDataGridCheckBoxColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Drop")), ColumnMode = Lorrania.Controls.ColumnMode.Fill, Binding = new Binding("DropFlag"), Width = DataGridLength.Auto });
            columnOrder++;
            bomDetailTrackingAllDataGrid.Columns.Insert(columnOrder, new LorraniaDataGridCheckBoxColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Rework")), ColumnMode = Lorrania.Controls.ColumnMode.Fill, Binding = new Binding("Rework"), Width = DataGridLength.Auto });
            columnOrder++;
            bomDetailTrackingAllDataGrid.Columns.Insert(columnOrder, new LorraniaDataGridCheckBoxColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Substituted")), ColumnMode = Lorrania.Controls.ColumnMode.Fill, Binding = new Binding("Substituted"), Width = DataGridLength.Auto });
            columnOrder++;

            bomDetailTrackingAllDataGrid.Columns.Insert(columnOrder, new LorraniaDataGridTextColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Comments")), ColumnMode = Lorrania.Controls.ColumnMode.Fill, Binding = new Binding("Comment"), Width = DataGridLength.Auto });
            columnOrder++;

            // This runs after all 16 columns exist, so anything it applies to the columns finds
            // the full set.
            bomDetailTrackingAllDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// The two loads run before the selection steps, because the labor load sets IsProcessing
        /// back to false when it ends.
        /// </summary>
        private void LoadDisassociatedControlsData()
        {
            LoadDissociatedLaborDetailDataGrid();
            LoadDissociatedBomDetailTrackingDataGrid();

            // IsProcessing is set here, after both loads, so it stays raised through both
            // selection changes below.
            IsProcessing = true;
            disassociatedLaborDataGrid.SelectedIndex = -1;
            // The selection is cleared first and moved to row 0 only when the grid has rows, so an
            // empty grid keeps SelectedIndex at -1 and no stale selection remains.
            if (disassociatedLaborDataGrid.Items.Count > 0) { disassociatedLaborDataGrid.SelectedIndex = 0; }

            // The bill-of-material grid gets the same reset-then-first-row rule as the labor grid.
            disassociatedBillOfMaterialDataGrid.SelectedIndex = -1;
            if (disassociatedBillOfMaterialDataGrid.Items.Count > 0) { disassociatedBillOfMaterialDataGrid.SelectedIndex = 0; }
            IsProcessing = false;
        }

        /// <summary>
        /// Rebinds the labor grid to the rows with no assembly number, then sets up its columns.
        /// </summary>
        private void LoadDissociatedLaborDetailDataGrid()
        {
            IsProcessing = true;
            // The source is cleared before any filtering, so if _workOrderCollectionCollection is
            // null the grid is left empty instead of showing old rows.
            disassociatedLaborDataGrid.ItemsSource = null;
            if (_workOrderCollectionCollection != null)
            {
                // Only rows whose nullable WorkOrderAssemblyNumber has no value are kept; for
                // example, rows with assembly numbers 5, empty and empty give a list of the two
                // empty ones.
                var workOrderCollectionDisassociatedCollection =
                    _workOrderCollectionCollection
                        .Where(workOrderCollection1 => workOrderCollection1.WorkOrderAssemblyNumber.HasValue == false)
                        .ToList();
                if (workOrderCollectionDisassociatedCollection != null)
                {
                    // The filtered list is copied into a new ObservableCollection, so later
                    // changes to that collection reach the grid, while
                    // _workOrderCollectionCollection itself is not bound.
                    var WorkOrdersCollection = new ObservableCollection<WorkOrderCollection>(workOrderCollectionDisassociatedCollection);
                    disassociatedLaborDataGrid.ItemsSource = WorkOrdersCollection;
                }
            }
            // Setup runs on every path, even when nothing was bound, so the grid's columns are
            // always rebuilt.
            SetupDissociatedLaborDataGrid();
            IsProcessing = false;
        }
    }
}
