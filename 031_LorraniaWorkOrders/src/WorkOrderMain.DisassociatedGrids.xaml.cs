/*
 * Builds the columns of two read-only grids and fills one of them, the bill-of-material grid, with
 * work order issuing records that carry no assembly number. It also reloads the work order total
 * and handles the labor grid's selection and add events. Each setup method clears its grid,
 * inserts columns in display order through a running index, and then sets the grid's buttons and
 * loads saved user preferences. The load method rebinds the bill-of-material grid and then
 * rebuilds its columns. It raises the shared IsProcessing flag while it works, and the labor
 * selection handler checks that flag before it reloads detail.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.WorkOrders.Util;

namespace Lorrania.WorkOrders
{
    /// <summary>
    /// Interaction logic for WorkOrderMain.xaml
    /// </summary>
    public partial class WorkOrderMain : LorraniaMaintenanceWindowUserControl
    {
        #region SetupDataGrids

        /// <summary>
        /// Rebuilds all sixteen read-only columns of the labor grid from scratch. The grid is
        /// cleared first, so calling this again replaces the columns instead of adding a second
        /// set.
        /// </summary>
        private void SetupDissociatedLaborDataGrid()
        {
            disassociatedLaborDataGrid.Columns.Clear();
            // The running index i sets display order: each block inserts at i and then moves i on.
            // With sixteen blocks, i ends at 16 and is not read after that. To reorder columns,
            // move whole blocks.
            int i = 0;
            disassociatedLaborDataGrid.Columns.Insert(i,
                    new LorraniaDataGridTextColumn
                    {
                        Header =
                            new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkCenter")),
                        ColumnMode = ColumnMode.ReadOnly,
                        Binding = new Binding("WorkCenter.Description"),
                        Width = DataGridLength.Auto
                    });

            i++;
            disassociatedLaborDataGrid.Columns.Insert(i,
                    new LorraniaDataGridTextColumn
                    {
                        Header =
                            new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Employee")),
                        ColumnMode = ColumnMode.ReadOnly,
                        Binding = new Binding("User.FullName"),
                        Width = DataGridLength.Auto
                    });

            i++;
            disassociatedLaborDataGrid.Columns.Insert(i,
                    new LorraniaDataGridTextColumn
                    {
                        Header =
                            new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "TimeOn")),
                        ColumnMode = ColumnMode.ReadOnly,
                        Binding = new Binding("TimeOn"),
                        Width = DataGridLength.Auto
                    });

            i++;
            disassociatedLaborDataGrid.Columns.Insert(i,
                    new LorraniaDataGridTextColumn
                    {
                        Header =
                            new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "TimeOff")),
                        ColumnMode = ColumnMode.ReadOnly,
                        Binding = new Binding("TimeOff"),
                        Width = DataGridLength.Auto
                    });


            i++;
            // Hours uses the quantity column type, while the work center overhead column at the
            // end uses the decimal type, so the two may format numbers differently.
            disassociatedLaborDataGrid.Columns.Insert(i,
                    new LorraniaDataGridQuantityColumn
                    {
                        Header =
                            new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Hours")),
                        ColumnMode = ColumnMode.ReadOnly,
                        Binding = new Binding("Hours"),
                        Width = DataGridLength.Auto
                    });

            i++;
            // The check box is read-only, so it only shows the IsOvertime flag and cannot change
            // it from the grid.
            disassociatedLaborDataGrid.Columns.Insert(i,
                new LorraniaDataGridCheckBoxColumn
                {
                    Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Overtime")),
                    ColumnMode = ColumnMode.ReadOnly,
                    Binding = new Binding("IsOvertime"),
                    Width = DataGridLength.Auto
                });

            i++;
            // This labor date uses the date-time column type, while the bill-of-material grid
            // shows its DateStamp with the date-only column type.
            disassociatedLaborDataGrid.Columns.Insert(i,
                    new LorraniaDataGridDateTimeColumn
                    {
                        Header =
                            new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Date")),
                        ColumnMode = ColumnMode.ReadOnly,
                        Binding = new Binding("DateStamp"),
                        Width = DataGridLength.Auto
                    });

            i++;
            disassociatedLaborDataGrid.Columns.Insert(i,
                    new LorraniaDataGridQuantityColumn
                    {
                        Header =
                            new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MultiplePercent")),
                        ColumnMode = ColumnMode.ReadOnly,
                        Binding = new Binding("MultiplePercent"),
                        Width = DataGridLength.Auto
                    });


            i++;
            disassociatedLaborDataGrid.Columns.Insert(i,
                new LorraniaDataGridCheckBoxColumn
                {
                    Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Completed")),
                    ColumnMode = ColumnMode.ReadOnly,
                    Binding = new Binding("Completed"),
                    Width = DataGridLength.Auto
                });

            i++;
            disassociatedLaborDataGrid.Columns.Insert(i,
                new LorraniaDataGridCheckBoxColumn
                {
                    Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Rework")),
                    ColumnMode = ColumnMode.ReadOnly,
                    Binding = new Binding("Rework"),
                    Width = DataGridLength.Auto
                });


            i++;
            // The header text comes from the "WorkOrderMain" section of the GUI text lookup
            // instead of "Common". The first argument of GetGUIText picks the section.
            disassociatedLaborDataGrid.Columns.Insert(i,
                    new LorraniaDataGridQuantityColumn
                    {
                        Header =
                            new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "ScrapDataColumn")),
                        ColumnMode = ColumnMode.ReadOnly,
                        Binding = new Binding("Scrapped"),
                        Width = DataGridLength.Auto
                    });

            i++;
            // The type of hours is a description reached through WorkOrderTypeOfHour, yet it is
            // placed in a quantity column like the numeric fields around it.
            disassociatedLaborDataGrid.Columns.Insert(i,
                    new LorraniaDataGridQuantityColumn
                    {
                        Header =
                            new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "TypeOfHours")),
                        ColumnMode = ColumnMode.ReadOnly,
                        Binding = new Binding("WorkOrderTypeOfHour.Description"),
                        Width = DataGridLength.Auto
                    });


            i++;
            // The employee rate binds through the row's User object to Wage. The overtime and
            // overhead rates below bind to properties on the row itself.
            disassociatedLaborDataGrid.Columns.Insert(i,
                    new LorraniaDataGridQuantityColumn
                    {
                        Header =
                            new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "EmpRateDataColumn")),
                        ColumnMode = ColumnMode.ReadOnly,
                        Binding = new Binding("User.Wage"),
                        Width = DataGridLength.Auto
                    });

            i++;
            disassociatedLaborDataGrid.Columns.Insert(i,
                    new LorraniaDataGridQuantityColumn
                    {
                        Header =
                            new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "EmpOTDataColumn")),
                        ColumnMode = ColumnMode.ReadOnly,
                        Binding = new Binding("EmployeeOvertimeRate"),
                        Width = DataGridLength.Auto
                    });

            i++;
            disassociatedLaborDataGrid.Columns.Insert(i,
                    new LorraniaDataGridQuantityColumn
                    {
                        Header =
                            new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "EmpOHDataColumn")),
                        ColumnMode = ColumnMode.ReadOnly,
                        Binding = new Binding("EmployeeOverheadRate"),
                        Width = DataGridLength.Auto
                    });

            i++;
            // This is the only column in this grid that uses the decimal column type.
            disassociatedLaborDataGrid.Columns.Insert(i,
                    new LorraniaDataGridDecimalColumn
                    {
                        Header =
                            new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "WCOHDataColumn")),
                        ColumnMode = ColumnMode.ReadOnly,
                        Binding = new Binding("WorkCenterOverheadRate"),
                        Width = DataGridLength.Auto
                    });

            i++;

            // The third argument is read with .Value, so DeletePrivilege must hold a value when
            // this runs, or the nullable access throws.
            disassociatedLaborDataGrid.ShowButtons(false, true, MaintenancePermission.DeletePrivilege.Value);
            // Preferences load only after every column is inserted, so the saved settings have
            // this rebuilt set of columns to act on.
            disassociatedLaborDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// Rebinds the bill-of-material grid to issuing records that have no assembly number, then
        /// rebuilds its columns.
        /// </summary>
        private void LoadDissociatedBomDetailTrackingDataGrid()
        {
            // While this flag is true, LaborDataGrid_SelectionChanged returns early, so grid
            // changes made during the reload do not start a labor detail load.
            IsProcessing = true;
            // The source is cleared first, so if the guard below fails, the grid is left empty
            // rather than showing rows from an earlier load.
            disassociatedBillOfMaterialDataGrid.ItemsSource = null;

            if (_workOrderCollectionCollection != null)
            {
                // Only issuings whose WorkOrderAssemblyNumber has no value are kept. For example,
                // three issuings with assembly numbers 5, null and null give two rows.
                var workOrderIssuingCollection1 =
                    _workOrderIssuingCollection.Where(workOrderIssuing1 => !workOrderIssuing1.WorkOrderAssemblyNumber.HasValue).ToList();

                if (workOrderIssuingCollection1 != null)
                {
                    // The ObservableCollection constructor copies the filtered items into its own
                    // list. Rows added to or removed from this grid source therefore do not change
                    // _workOrderIssuingCollection.
                    var workOrderIssuingCollection = new ObservableCollection<WorkOrderIssuing>(workOrderIssuingCollection1);

                    disassociatedBillOfMaterialDataGrid.ItemsSource = workOrderIssuingCollection;
                }
            }

            // Columns are rebuilt on every load, after ItemsSource is set. Because the setup
            // clears the columns first, repeated loads do not stack duplicate columns.
            SetupDissociatedBillOfMaterialDataGrid();
            // The flag goes back down only after both the binding and the column rebuild are done,
            // so the selection handler stays blocked for the whole reload.
            IsProcessing = false;
        }

        /// <summary>
        /// Rebuilds the fifteen read-only columns of the bill-of-material grid. It uses the same
        /// clear, insert and advance pattern as the labor grid, and then sets buttons and
        /// preferences.
        /// </summary>
        private void SetupDissociatedBillOfMaterialDataGrid()
        {
            disassociatedBillOfMaterialDataGrid.Columns.Clear();
            // The running index fixes column order. After the last insert it ends at 15 and is not
            // read after that.
            int i = 0;
            disassociatedBillOfMaterialDataGrid.Columns.Insert(i,
                    new LorraniaDataGridTextColumn
                    {
                        Header =
                            new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNumberShort1")),
                        ColumnMode = ColumnMode.ReadOnly,
                        Binding = new Binding("WorkOrderNumber"),
                        Width = DataGridLength.Auto
                    });

            i++;
            // Router and purchase order numbers are reached through the row's Router and
            // PurchaseOrder objects. If either is null, the cell is left empty.
            disassociatedBillOfMaterialDataGrid.Columns.Insert(i,
                    new LorraniaDataGridTextColumn
                    {
                        Header =
                            new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "RouterNumberShort1")),
                        ColumnMode = ColumnMode.ReadOnly,
                        Binding = new Binding("Router.RouterNumber"),
                        Width = DataGridLength.Auto
                    });

            i++;
            disassociatedBillOfMaterialDataGrid.Columns.Insert(i,
                    new LorraniaDataGridTextColumn
                    {
                        Header =
                            new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrderNumberShort")),
                        ColumnMode = ColumnMode.ReadOnly,
                        Binding = new Binding("PurchaseOrder.PurchaseOrderNumber"),
                        Width = DataGridLength.Auto
                    });

            i++;
            // The part number, stock length and stock width all come from the row's Item object,
            // not from the issuing record itself.
            disassociatedBillOfMaterialDataGrid.Columns.Insert(i,
                    new LorraniaDataGridTextColumn
                    {
                        Header =
                            new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber")),
                        ColumnMode = ColumnMode.ReadOnly,
                        Binding = new Binding("Item.PartNumber"),
                        Width = DataGridLength.Auto
                    });

            i++;
            disassociatedBillOfMaterialDataGrid.Columns.Insert(i,
                    new LorraniaDataGridQuantityColumn
                    {
                        Header =
                            new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StockLengthShort")),
                        ColumnMode = ColumnMode.ReadOnly,
                        Binding = new Binding("Item.StockLength"),
                        Width = DataGridLength.Auto
                    });

            i++;
            disassociatedBillOfMaterialDataGrid.Columns.Insert(i,
                    new LorraniaDataGridQuantityColumn
                    {
                        Header =
                            new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StockWidthShort")),
                        ColumnMode = ColumnMode.ReadOnly,
                        Binding = new Binding("Item.StockWidth"),
                        Width = DataGridLength.Auto
                    });

            i++;
            disassociatedBillOfMaterialDataGrid.Columns.Insert(i,
                    new LorraniaDataGridQuantityColumn
                    {
                        Header =
                            new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Cost")),
                        ColumnMode = ColumnMode.ReadOnly,
                        Binding = new Binding("Cost"),
                        Width = DataGridLength.Auto
                    });

            i++;
            disassociatedBillOfMaterialDataGrid.Columns.Insert(i,
                    new LorraniaDataGridQuantityColumn
                    {
                        Header =
                            new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity")),
                        ColumnMode = ColumnMode.ReadOnly,
                        Binding = new Binding("Quantity"),
                        Width = DataGridLength.Auto
                    });

            i++;
            // This column uses the date-only column type, unlike the date-time column used for the
            // labor grid's DateStamp.
            disassociatedBillOfMaterialDataGrid.Columns.Insert(i,
                    new LorraniaDataGridDateColumn
                    {
                        Header =
                            new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DateStamp")),
                        ColumnMode = ColumnMode.ReadOnly,
                        Binding = new Binding("DateStamp"),
                        Width = DataGridLength.Auto
                    });

            
            i++;
            disassociatedBillOfMaterialDataGrid.Columns.Insert(i,
                    new LorraniaDataGridTextColumn
                    {
                        Header =
                            new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LotNumber")),
                        ColumnMode = ColumnMode.ReadOnly,
                        Binding = new Binding("LotNumber"),
                        Width = DataGridLength.Auto
                    });

            i++;
            disassociatedBillOfMaterialDataGrid.Columns.Insert(i,
                    new LorraniaDataGridTextColumn
                    {
                        Header =
                            new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Vendor")),
                        ColumnMode = ColumnMode.ReadOnly,
                        Binding = new Binding("Vendor.Name"),
                        Width = DataGridLength.Auto
                    });

            i++;
            // The three check box columns here are display-only flags because every column in this
            // grid is read-only.
            disassociatedBillOfMaterialDataGrid.Columns.Insert(i,
            new LorraniaDataGridCheckBoxColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Drop")),
                ColumnMode = ColumnMode.ReadOnly,
                Binding = new Binding("DropFlag"),
                Width = DataGridLength.Auto
            });

            i++;
            disassociatedBillOfMaterialDataGrid.Columns.Insert(i,
            new LorraniaDataGridCheckBoxColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Rework")),
                ColumnMode = ColumnMode.ReadOnly,
                Binding = new Binding("Rework"),
                Width = DataGridLength.Auto
            });

            i++;
            disassociatedBillOfMaterialDataGrid.Columns.Insert(i,
            new LorraniaDataGridCheckBoxColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Substituted")),
                ColumnMode = ColumnMode.ReadOnly,
                Binding = new Binding("Substituted"),
                Width = DataGridLength.Auto
            });

            i++;
            disassociatedBillOfMaterialDataGrid.Columns.Insert(i,
                    new LorraniaDataGridTextColumn
                    {
                        Header =
                            new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Comments")),
                        ColumnMode = ColumnMode.ReadOnly,
                        Binding = new Binding("Comment"),
                        Width = DataGridLength.Auto
                    });

            i++;

            // The delete privilege for this grid comes from the EditTrackingDetail permission on
            // _workOrderPermissions, not from MaintenancePermission as in the labor grid. It is
            // also read with .Value, so it must hold a value.
            disassociatedBillOfMaterialDataGrid.ShowButtons(false, true, _workOrderPermissions.EditTrackingDetail.DeletePrivilege.Value);
            disassociatedBillOfMaterialDataGrid.LoadUserPreferences();
        }

        #endregion //SetupDataGrids

        #region Totals

        /// <summary>
        /// Replaces the work order's total with a fresh copy loaded by the current total's Id, then
        /// redraws the totals.
        /// </summary>
        private void ResetWorkOrderTotal()
        {
            // WorkOrder.WorkOrderTotal must not be null here, because its Id is read before the
            // new total is assigned.
            WorkOrder.WorkOrderTotal = _workOrderTotalManager.FindById(WorkOrder.WorkOrderTotal.Id);
            // SetupTotals runs after the assignment, so it works from the reloaded total rather
            // than the old object.
            SetupTotals();
        }

        #endregion //Totals

        #region Event Handlers

        /// <summary>
        /// Reloads labor detail when the labor grid's selection changes, unless a load is in
        /// progress or the show-all option is on.
        /// </summary>
        private void LaborDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // This early return is what lets LoadDissociatedBomDetailTrackingDataGrid suppress
            // reloads while it has IsProcessing set.
            if (IsProcessing) return;

            // IsChecked is a nullable bool, so this covers both unchecked and the indeterminate
            // null state. Only a checked box skips the reload, since showing all detail does not
            // depend on the selected row.
            if (showAllLaborDetailCheckBox.IsChecked == false || showAllLaborDetailCheckBox.IsChecked == null)
            {
                LoadLaborDetail();
            }
        }


        /// <summary>
        /// The labor grid's add action goes to WorkOrderAssemblySequence, passing null as its
        /// argument.
        /// </summary>
        private void LaborDataGrid_Add(object sender, RoutedEventArgs e)
        {
            WorkOrderAssemblySequence(null);

            // Marking the routed event as handled stops it from bubbling on to parent elements.
            e.Handled = true;
        }

        #endregion //Event Handlers
    }
}
