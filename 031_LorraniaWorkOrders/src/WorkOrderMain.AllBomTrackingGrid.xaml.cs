/*
 * Defines the column layout of the grid that lists all BOM tracking rows for a work order, and
 * loads the companion detail grid from the issuing collection. SetupBomTrackingAllDataGrid
 * discards any existing columns and builds 22 bound columns in display order, each with a header
 * from the text lookup, fixed column mode and automatic width. It then asks the grid to load user
 * preferences. LoadBomDetailTrackingAllDataGrid marks the control busy, points the detail grid at
 * _workOrderIssuingCollection when one exists, and then runs the detail grid's own column setup.
 * Both methods share the grid fields and the IsProcessing flag of the partial WorkOrderMain class.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DevComponents.WpfRibbon;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Microsoft.Win32;
using System.ComponentModel;
namespace Lorrania.WorkOrders
{
    /// <summary>
    /// Interaction logic for WorkOrderMain.xaml
    /// </summary>
    public partial class WorkOrderMain : LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// Rebuilds the columns of the all-rows tracking grid from scratch. Every column follows
        /// the same pattern: header text looked up by section and key, fixed mode, a property-path
        /// binding and auto width. Only the column class changes, with the kind of value shown.
        /// </summary>
        private void SetupBomTrackingAllDataGrid()
        {
            // Clearing first lets the method run more than once without duplicating columns, and
            // it makes the insert positions below start from an empty collection.
            bomTrackingAllDataGrid.Columns.Clear();
            // Running insert position. The collection starts empty and the index grows by one
            // after each insert, so every Insert acts as an append and the order of the blocks
            // below is the order on screen: status at 0, tooling at 21.
            Int32 columnNumber = 0;
            LorraniaDataGridTextColumn statusDataColumn = new LorraniaDataGridTextColumn();
            // Every header wraps the text that GetGUIText returns for a section and key pair, so
            // captions come from the text lookup rather than from the binding path.
            statusDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Status"));
            statusDataColumn.ColumnMode = ColumnMode.Fixed;
            // Dotted paths walk through related objects on each row. If an intermediate object
            // such as the status is null, WPF binding yields no value and the cell is left blank
            // instead of raising an error.
            statusDataColumn.Binding = new System.Windows.Data.Binding("WorkOrderAssemblyBOMStatus.Description");
            statusDataColumn.Width = DataGridLength.Auto;
            bomTrackingAllDataGrid.Columns.Insert(columnNumber, statusDataColumn);
            columnNumber++;
            LorraniaDataGridTextColumn partNumberDataColumn = new LorraniaDataGridTextColumn();
            partNumberDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            partNumberDataColumn.ColumnMode = ColumnMode.Fixed;
            // Reads the part number through the row's CurrentItem reference rather than from a
            // property on the row itself.
            partNumberDataColumn.Binding = new System.Windows.Data.Binding("CurrentItem.PartNumber");
            partNumberDataColumn.Width = DataGridLength.Auto;
            bomTrackingAllDataGrid.Columns.Insert(columnNumber, partNumberDataColumn);
            columnNumber++;
            LorraniaDataGridTextColumn routerDataColumn = new LorraniaDataGridTextColumn();
            routerDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "RouterNumberShort1"));
            routerDataColumn.ColumnMode = ColumnMode.Fixed;
            // The router number comes from the row's Router object, so a row without one shows an
            // empty cell under the RouterNumberShort1 header.
            routerDataColumn.Binding = new System.Windows.Data.Binding("Router.RouterNumber");
            routerDataColumn.Width = DataGridLength.Auto;
            bomTrackingAllDataGrid.Columns.Insert(columnNumber, routerDataColumn);
            columnNumber++;
            // From here on, the numeric amounts use the quantity column class, while text columns
            // hold descriptions and free text.
            LorraniaDataGridQuantityColumn qtyRequiredDataColumn = new LorraniaDataGridQuantityColumn();
            qtyRequiredDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityRequiredShort"));
            qtyRequiredDataColumn.ColumnMode = ColumnMode.Fixed;
            qtyRequiredDataColumn.Binding = new System.Windows.Data.Binding("QuantityRequired");
            qtyRequiredDataColumn.Width = DataGridLength.Auto;
            bomTrackingAllDataGrid.Columns.Insert(columnNumber, qtyRequiredDataColumn);
            columnNumber++;
            LorraniaDataGridQuantityColumn totalQtyRequiredDataColumn = new LorraniaDataGridQuantityColumn();
            // QuantityRequired and TotalQuantityRequired are separate row properties shown side by
            // side. This header and the WIP movement location header are the only two taken from
            // the WorkOrderMain text section; all others come from Common.
            totalQtyRequiredDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "TotalQuantityRequiredDataColumn"));
            totalQtyRequiredDataColumn.ColumnMode = ColumnMode.Fixed;
            totalQtyRequiredDataColumn.Binding = new System.Windows.Data.Binding("TotalQuantityRequired");
            totalQtyRequiredDataColumn.Width = DataGridLength.Auto;
            bomTrackingAllDataGrid.Columns.Insert(columnNumber, totalQtyRequiredDataColumn);
            columnNumber++;
            LorraniaDataGridQuantityColumn qtyOrderedDataColumn = new LorraniaDataGridQuantityColumn();
            qtyOrderedDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityOrderedShort"));
            qtyOrderedDataColumn.ColumnMode = ColumnMode.Fixed;
            qtyOrderedDataColumn.Binding = new System.Windows.Data.Binding("QuantityOrdered");
            qtyOrderedDataColumn.Width = DataGridLength.Auto;
            bomTrackingAllDataGrid.Columns.Insert(columnNumber, qtyOrderedDataColumn);
            columnNumber++;
            // The header key and the bound property differ here, since QuantityToPullShort labels
            // QuantityPull. Renaming either one must keep this pairing by hand. The same holds for
            // the fabricated column, which is bound to QuantityToFabricate.
            LorraniaDataGridQuantityColumn qtyToPullDataColumn = new LorraniaDataGridQuantityColumn();
            qtyToPullDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityToPullShort"));
            qtyToPullDataColumn.ColumnMode = ColumnMode.Fixed;
            qtyToPullDataColumn.Binding = new System.Windows.Data.Binding("QuantityPull");
            qtyToPullDataColumn.Width = DataGridLength.Auto;
            bomTrackingAllDataGrid.Columns.Insert(columnNumber, qtyToPullDataColumn);
            columnNumber++;
            LorraniaDataGridQuantityColumn qtyFabricatedDataColumn = new LorraniaDataGridQuantityColumn();
            qtyFabricatedDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityFabricatedShort"));
            qtyFabricatedDataColumn.ColumnMode = ColumnMode.Fixed;
            qtyFabricatedDataColumn.Binding = new System.Windows.Data.Binding("QuantityToFabricate");
            qtyFabricatedDataColumn.Width = DataGridLength.Auto;
            bomTrackingAllDataGrid.Columns.Insert(columnNumber, qtyFabricatedDataColumn);
            columnNumber++;
            LorraniaDataGridQuantityColumn qtyIssuedDataColumn = new LorraniaDataGridQuantityColumn();
            qtyIssuedDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityIssued"));
            qtyIssuedDataColumn.ColumnMode = ColumnMode.Fixed;
            qtyIssuedDataColumn.Binding = new System.Windows.Data.Binding("QuantityIssued");
            qtyIssuedDataColumn.Width = DataGridLength.Auto;
            bomTrackingAllDataGrid.Columns.Insert(columnNumber, qtyIssuedDataColumn);
            columnNumber++;
            LorraniaDataGridQuantityColumn qtyReceivedDataColumn = new LorraniaDataGridQuantityColumn();
            qtyReceivedDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityReceivedShort"));
            qtyReceivedDataColumn.ColumnMode = ColumnMode.Fixed;
            qtyReceivedDataColumn.Binding = new System.Windows.Data.Binding("QuantityReceived");
            qtyReceivedDataColumn.Width = DataGridLength.Auto;
            bomTrackingAllDataGrid.Columns.Insert(columnNumber, qtyReceivedDataColumn);
            columnNumber++;
            LorraniaDataGridQuantityColumn stockWidthDataColumn = new LorraniaDataGridQuantityColumn();
            stockWidthDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StockWidthShort"));
            stockWidthDataColumn.ColumnMode = ColumnMode.Fixed;
            stockWidthDataColumn.Binding = new System.Windows.Data.Binding("StockWidth");
            stockWidthDataColumn.Width = DataGridLength.Auto;
            bomTrackingAllDataGrid.Columns.Insert(columnNumber, stockWidthDataColumn);
            columnNumber++;
            LorraniaDataGridQuantityColumn stockLengthDataColumn = new LorraniaDataGridQuantityColumn();
            stockLengthDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StockLengthShort"));
            stockLengthDataColumn.ColumnMode = ColumnMode.Fixed;
            stockLengthDataColumn.Binding = new System.Windows.Data.Binding("StockLength");
            stockLengthDataColumn.Width = DataGridLength.Auto;
            bomTrackingAllDataGrid.Columns.Insert(columnNumber, stockLengthDataColumn);
            columnNumber++;
            // DaysOut is the only column built with the integer column class; the dimension
            // columns around it use the quantity class.
            LorraniaDataGridIntegerColumn daysOutDataColumn = new LorraniaDataGridIntegerColumn();
            daysOutDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DaysOut"));
            daysOutDataColumn.ColumnMode = ColumnMode.Fixed;
            daysOutDataColumn.Binding = new System.Windows.Data.Binding("DaysOut");
            daysOutDataColumn.Width = DataGridLength.Auto;
            bomTrackingAllDataGrid.Columns.Insert(columnNumber, daysOutDataColumn);
            columnNumber++;
            LorraniaDataGridQuantityColumn partWidthDataColumn = new LorraniaDataGridQuantityColumn();
            partWidthDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartWidth"));
            partWidthDataColumn.ColumnMode = ColumnMode.Fixed;
            partWidthDataColumn.Binding = new System.Windows.Data.Binding("PartWidth");
            partWidthDataColumn.Width = DataGridLength.Auto;
            bomTrackingAllDataGrid.Columns.Insert(columnNumber, partWidthDataColumn);
            columnNumber++;
            LorraniaDataGridQuantityColumn partLengthDataColumn = new LorraniaDataGridQuantityColumn();
            partLengthDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartLength"));
            partLengthDataColumn.ColumnMode = ColumnMode.Fixed;
            partLengthDataColumn.Binding = new System.Windows.Data.Binding("PartLength");
            partLengthDataColumn.Width = DataGridLength.Auto;
            bomTrackingAllDataGrid.Columns.Insert(columnNumber, partLengthDataColumn);
            columnNumber++;
            LorraniaDataGridQuantityColumn blankWidthDataColumn = new LorraniaDataGridQuantityColumn();
            blankWidthDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "BlankWidth"));
            blankWidthDataColumn.ColumnMode = ColumnMode.Fixed;
            blankWidthDataColumn.Binding = new System.Windows.Data.Binding("BlankWidth");
            blankWidthDataColumn.Width = DataGridLength.Auto;
            bomTrackingAllDataGrid.Columns.Insert(columnNumber, blankWidthDataColumn);
            columnNumber++;
            LorraniaDataGridQuantityColumn blankLengthDataColumn = new LorraniaDataGridQuantityColumn();
            blankLengthDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "BlankLength"));
            blankLengthDataColumn.ColumnMode = ColumnMode.Fixed;
            blankLengthDataColumn.Binding = new System.Windows.Data.Binding("BlankLength");
            blankLengthDataColumn.Width = DataGridLength.Auto;
            bomTrackingAllDataGrid.Columns.Insert(columnNumber, blankLengthDataColumn);
            columnNumber++;
            // Price reuses the quantity column class, and no column class specific to money is
            // used anywhere in this grid.
            LorraniaDataGridQuantityColumn priceDataColumn = new LorraniaDataGridQuantityColumn();
            priceDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Price"));
            priceDataColumn.ColumnMode = ColumnMode.Fixed;
            priceDataColumn.Binding = new System.Windows.Data.Binding("Price");
            priceDataColumn.Width = DataGridLength.Auto;
            bomTrackingAllDataGrid.Columns.Insert(columnNumber, priceDataColumn);
            columnNumber++;
            // The on-dock date is the only date-typed column. It is bound to OnDockDate while its
            // header text comes from the CustomerOnDockDate key.
            LorraniaDataGridDateColumn onDockDateDataColumn = new LorraniaDataGridDateColumn();
            onDockDateDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CustomerOnDockDate"));
            onDockDateDataColumn.ColumnMode = ColumnMode.Fixed;
            onDockDateDataColumn.Binding = new System.Windows.Data.Binding("OnDockDate");
            onDockDateDataColumn.Width = DataGridLength.Auto;
            bomTrackingAllDataGrid.Columns.Insert(columnNumber, onDockDateDataColumn);
            columnNumber++;
            LorraniaDataGridTextColumn wipMovementLocationDataColumn = new LorraniaDataGridTextColumn();
            wipMovementLocationDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "WIPMovementLocationDataColumn"));
            wipMovementLocationDataColumn.ColumnMode = ColumnMode.Fixed;
            wipMovementLocationDataColumn.Binding = new System.Windows.Data.Binding("WIPMovementLocation");
            wipMovementLocationDataColumn.Width = DataGridLength.Auto;
            bomTrackingAllDataGrid.Columns.Insert(columnNumber, wipMovementLocationDataColumn);
            columnNumber++;
            LorraniaDataGridTextColumn commentDataColumn = new LorraniaDataGridTextColumn();
            commentDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Comments"));
            commentDataColumn.ColumnMode = ColumnMode.Fixed;
            commentDataColumn.Binding = new System.Windows.Data.Binding("Comment");
            commentDataColumn.Width = DataGridLength.Auto;
            bomTrackingAllDataGrid.Columns.Insert(columnNumber, commentDataColumn);
            columnNumber++;
            // Comment and ToolingComment are separate row properties; this column shows
            // ToolingComment under the Tooling header.
            LorraniaDataGridTextColumn toolingDataColumn = new LorraniaDataGridTextColumn();
            toolingDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Tooling"));
            toolingDataColumn.ColumnMode = ColumnMode.Fixed;
            toolingDataColumn.Binding = new System.Windows.Data.Binding("ToolingComment");
            toolingDataColumn.Width = DataGridLength.Auto;
            bomTrackingAllDataGrid.Columns.Insert(columnNumber, toolingDataColumn);
            columnNumber++;
            // Applies the add and delete privilege values of MaintenancePermission to the buttons
            // of bomTrackingDataGrid, passing true as the middle argument.
            bomTrackingDataGrid.ShowButtons(MaintenancePermission.AddPrivilege.Value, true, MaintenancePermission.DeletePrivilege.Value);
            // Called only after all 22 columns exist, so whatever stored preferences the grid
            // applies are matched against the complete column set.
            bomTrackingAllDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// Binds the detail grid to the current issuing collection and then configures its columns.
        /// The grid is left with no rows when no collection has been loaded.
        /// </summary>
        private void LoadBomDetailTrackingAllDataGrid()
        {
            // Raised for the duration of the reload and cleared at the end. Nothing between the
            // two assignments returns early, so the flag is reset on every normal exit.
            IsProcessing = true;
            // Nulling the source first means that assigning the same collection instance again
            // still counts as a change, so the grid re-reads its rows. It also removes stale rows
            // when the collection is null.
            bomDetailTrackingAllDataGrid.ItemsSource = null;
            if (_workOrderIssuingCollection != null)
            {
                bomDetailTrackingAllDataGrid.ItemsSource = _workOrderIssuingCollection;
            }
            // Column setup runs after the source is assigned, and it runs on every reload even
            // without data, so the headers are present on an empty grid.
            SetupBomDetailAllTrackingDataGrid();
            IsProcessing = false;
        }
    }
}
