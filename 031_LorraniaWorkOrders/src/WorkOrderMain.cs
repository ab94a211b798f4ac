/*
 * Builds the labor detail grid's columns and fills the BOM detail tracking grid with the issuing
 * records of work order assemblies. SetupLaborDetailDataGrid rebuilds the labor detail columns in
 * a fixed order and adds the wage and overhead columns only when the view-wage permission grants
 * access. It then sets the grid's buttons from the edit-tracking permissions and from whether the
 * labor grid has rows. LoadAllBomDetailTracking collects issuings for every assembly in the BOM
 * tracking grid, and LoadBomDetailTraking collects them for the selected assembly only. Both hand
 * the result to LoadBomDetailTrackingDataGrid and then select its first row. All of them read the
 * shared _workOrderIssuingCollection and _workOrderPermissions fields, and they toggle
 * IsProcessing around each grid change.
 */
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Security;
using Lorrania.Controls;
using Lorrania.Resources;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using Lorrania.WorkOrders.Util;

namespace Lorrania.WorkOrders
{
    /// <summary>
    /// Interaction logic for WorkOrderMain.xaml
    /// </summary>
    public partial class WorkOrderMain : LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// Rebuilds every column on each call: 14 columns without wage access, and 18 when the
        /// ViewEmployeeWage privilege is granted.
        /// </summary>
        private void SetupLaborDetailDataGrid()
        {
            // Clearing first means a repeat call replaces the columns instead of appending a
            // second set.
            laborDetailDataGrid.Columns.Clear();
            // Next insertion position, increased after each insert so the columns appear in the
            // order written here; for example, the machine column goes to 0 and the nest number
            // column to 1.
            int i = 0;

            LorraniaDataGridTextColumn machineDataColumn = new Lorrania.Controls.LorraniaDataGridTextColumn();
            // Header texts come from GUI text lookups keyed by section and name; most use the
            // "Common" section, while the scrap and wage headers use "WorkOrderMain".
            machineDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MachineNumberShort"));
            machineDataColumn.ColumnMode = Lorrania.Controls.ColumnMode.Standard;
            // Bound through the nested Machine property, so the cell shows the machine number of
            // each row's Machine object.
            machineDataColumn.Binding = new System.Windows.Data.Binding("Machine.MachineNumber");
            machineDataColumn.Width = DataGridLength.Auto;
            laborDetailDataGrid.Columns.Insert(i++, machineDataColumn);

            LorraniaDataGridTextColumn workOrderNestNumberDataColumn = new Lorrania.Controls.LorraniaDataGridTextColumn();
            workOrderNestNumberDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNestNumberShort"));
            workOrderNestNumberDataColumn.ColumnMode = Lorrania.Controls.ColumnMode.Standard;
            workOrderNestNumberDataColumn.Binding = new System.Windows.Data.Binding("WorkOrderNestNumber");
            workOrderNestNumberDataColumn.Width = DataGridLength.Auto;
            laborDetailDataGrid.Columns.Insert(i++, workOrderNestNumberDataColumn);

            LorraniaDataGridTextColumn workCenterDataColumn = new Lorrania.Controls.LorraniaDataGridTextColumn();
            workCenterDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkCenter"));
            workCenterDataColumn.ColumnMode = Lorrania.Controls.ColumnMode.Standard;
            workCenterDataColumn.Binding = new System.Windows.Data.Binding("WorkCenter.Description");
            workCenterDataColumn.Width = DataGridLength.Auto;
            laborDetailDataGrid.Columns.Insert(i++, workCenterDataColumn);

            LorraniaDataGridTextColumn userDataColumn = new Lorrania.Controls.LorraniaDataGridTextColumn();
            userDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Employee"));
            userDataColumn.ColumnMode = Lorrania.Controls.ColumnMode.Standard;
            userDataColumn.Binding = new System.Windows.Data.Binding("User.FullName");
            userDataColumn.Width = DataGridLength.Auto;
            laborDetailDataGrid.Columns.Insert(i++, userDataColumn);

            LorraniaDataGridTextColumn timeOnDataColumn = new Lorrania.Controls.LorraniaDataGridTextColumn();
            timeOnDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "TimeOn"));
            timeOnDataColumn.ColumnMode = Lorrania.Controls.ColumnMode.Standard;
            timeOnDataColumn.Binding = new System.Windows.Data.Binding("TimeOn");
            timeOnDataColumn.Width = DataGridLength.Auto;
            laborDetailDataGrid.Columns.Insert(i++, timeOnDataColumn);

            LorraniaDataGridTextColumn timeOffDataColumn = new Lorrania.Controls.LorraniaDataGridTextColumn();
            timeOffDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "TimeOff"));
            timeOffDataColumn.ColumnMode = Lorrania.Controls.ColumnMode.Standard;
            timeOffDataColumn.Binding = new System.Windows.Data.Binding("TimeOff");
            timeOffDataColumn.Width = DataGridLength.Auto;
            laborDetailDataGrid.Columns.Insert(i++, timeOffDataColumn);

            // Hours uses a quantity column rather than a text column, unlike the time-on and
            // time-off columns above it.
            LorraniaDataGridQuantityColumn hoursDataColumn = new Lorrania.Controls.LorraniaDataGridQuantityColumn();
            hoursDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Hours"));
            hoursDataColumn.ColumnMode = Lorrania.Controls.ColumnMode.Standard;
            hoursDataColumn.Binding = new System.Windows.Data.Binding("Hours");
            hoursDataColumn.Width = DataGridLength.Auto;
            laborDetailDataGrid.Columns.Insert(i++, hoursDataColumn);

            // Overtime, Completed and Rework are shown as check box columns.
            LorraniaDataGridCheckBoxColumn overtimeDataColumn = new Lorrania.Controls.LorraniaDataGridCheckBoxColumn();
            overtimeDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Overtime"));
            overtimeDataColumn.ColumnMode = Lorrania.Controls.ColumnMode.Standard;
            overtimeDataColumn.Binding = new System.Windows.Data.Binding("IsOvertime");
            overtimeDataColumn.Width = DataGridLength.Auto;
            laborDetailDataGrid.Columns.Insert(i++, overtimeDataColumn);

            // Bound to DateStamp with a date column, separate from the TimeOn and TimeOff text
            // columns.
            LorraniaDataGridDateColumn dateDataColumn = new Lorrania.Controls.LorraniaDataGridDateColumn();
            dateDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Date"));
            dateDataColumn.ColumnMode = Lorrania.Controls.ColumnMode.Standard;
            dateDataColumn.Binding = new System.Windows.Data.Binding("DateStamp");
            dateDataColumn.Width = DataGridLength.Auto;
            laborDetailDataGrid.Columns.Insert(i++, dateDataColumn);

            LorraniaDataGridQuantityColumn multiplePercentDataColumn = new Lorrania.Controls.LorraniaDataGridQuantityColumn();
            multiplePercentDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MultiplePercent"));
            multiplePercentDataColumn.ColumnMode = Lorrania.Controls.ColumnMode.Standard;
            multiplePercentDataColumn.Binding = new System.Windows.Data.Binding("MultiplePercent");
            multiplePercentDataColumn.Width = DataGridLength.Auto;
            laborDetailDataGrid.Columns.Insert(i++, multiplePercentDataColumn);

            LorraniaDataGridCheckBoxColumn completedDataColumn = new Lorrania.Controls.LorraniaDataGridCheckBoxColumn();
            completedDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Completed"));
            completedDataColumn.ColumnMode = Lorrania.Controls.ColumnMode.Standard;
            completedDataColumn.Binding = new System.Windows.Data.Binding("Completed");
            completedDataColumn.Width = DataGridLength.Auto;
            laborDetailDataGrid.Columns.Insert(i++, completedDataColumn);

            LorraniaDataGridCheckBoxColumn reworkDataColumn = new Lorrania.Controls.LorraniaDataGridCheckBoxColumn();
            reworkDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Rework"));
            reworkDataColumn.ColumnMode = Lorrania.Controls.ColumnMode.Standard;
            reworkDataColumn.Binding = new System.Windows.Data.Binding("Rework");
            reworkDataColumn.Width = DataGridLength.Auto;
            laborDetailDataGrid.Columns.Insert(i++, reworkDataColumn);

            LorraniaDataGridQuantityColumn scrappedDataColumn = new Lorrania.Controls.LorraniaDataGridQuantityColumn();
            // This is the only column before the wage block whose header is taken from the
            // "WorkOrderMain" section instead of "Common".
            scrappedDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "ScrapDataColumn"));
            scrappedDataColumn.ColumnMode = Lorrania.Controls.ColumnMode.Standard;
            scrappedDataColumn.Binding = new System.Windows.Data.Binding("Scrapped");
            scrappedDataColumn.Width = DataGridLength.Auto;
            laborDetailDataGrid.Columns.Insert(i++, scrappedDataColumn);

            LorraniaDataGridTextColumn typeOfHourDataColumn = new Lorrania.Controls.LorraniaDataGridTextColumn();
            typeOfHourDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "TypeOfHours"));
            typeOfHourDataColumn.ColumnMode = Lorrania.Controls.ColumnMode.Standard;
            typeOfHourDataColumn.Binding = new System.Windows.Data.Binding("WorkOrderTypeOfHour.Description");
            typeOfHourDataColumn.Width = DataGridLength.Auto;
            laborDetailDataGrid.Columns.Insert(i++, typeOfHourDataColumn);

            // Both checks must pass before the four rate columns are added. A missing
            // ViewEmployeeWage entry, or an AccessPrivilege not equal to true, leaves the grid at
            // 14 columns.
            if (_workOrderPermissions.ViewEmployeeWage != null)
            {
                if (_workOrderPermissions.ViewEmployeeWage.AccessPrivilege == true)
                {
                    LorraniaDataGridQuantityColumn empRateDataColumn = new Lorrania.Controls.LorraniaDataGridQuantityColumn();
                    empRateDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "EmpRateDataColumn"));
                    empRateDataColumn.ColumnMode = Lorrania.Controls.ColumnMode.Standard;
                    empRateDataColumn.Binding = new System.Windows.Data.Binding("EmployeeWageRate");
                    empRateDataColumn.Width = DataGridLength.Auto;
                    laborDetailDataGrid.Columns.Insert(i++, empRateDataColumn);

                    LorraniaDataGridQuantityColumn empOTDataColumn = new Lorrania.Controls.LorraniaDataGridQuantityColumn();
                    empOTDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "EmpOTDataColumn"));
                    empOTDataColumn.ColumnMode = Lorrania.Controls.ColumnMode.Standard;
                    empOTDataColumn.Binding = new System.Windows.Data.Binding("EmployeeOvertimeRate");
                    empOTDataColumn.Width = DataGridLength.Auto;
                    laborDetailDataGrid.Columns.Insert(i++, empOTDataColumn);

                    LorraniaDataGridQuantityColumn empOHDataColumn = new Lorrania.Controls.LorraniaDataGridQuantityColumn();
                    empOHDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "EmpOHDataColumn"));
                    empOHDataColumn.ColumnMode = Lorrania.Controls.ColumnMode.Standard;
                    empOHDataColumn.Binding = new System.Windows.Data.Binding("EmployeeOverheadRate");
                    empOHDataColumn.Width = DataGridLength.Auto;
                    laborDetailDataGrid.Columns.Insert(i++, empOHDataColumn);

                    // The work-center overhead rate uses a decimal column, while the three
                    // employee rates before it use quantity columns.
                    LorraniaDataGridDecimalColumn wcOHDataColumn = new Lorrania.Controls.LorraniaDataGridDecimalColumn();
                    wcOHDataColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "WCOHDataColumn"));
                    wcOHDataColumn.ColumnMode = Lorrania.Controls.ColumnMode.Standard;
                    wcOHDataColumn.Binding = new System.Windows.Data.Binding("WorkCenterOverheadRate");
                    wcOHDataColumn.Width = DataGridLength.Auto;
                    laborDetailDataGrid.Columns.Insert(i++, wcOHDataColumn);
                }
            }

            // The button state depends on the row count of laborDataGrid, not of the detail grid.
            // With rows, the first and third arguments follow the EditTrackingDetail add and
            // delete privileges, and the second is always true. With no rows, all three are false.
            if (laborDataGrid.Items.Count > 0)
            {
                laborDetailDataGrid.ShowButtons(_workOrderPermissions.EditTrackingDetail.AddPrivilege.Value, true, _workOrderPermissions.EditTrackingDetail.DeletePrivilege.Value);
            }
            else
            {
                laborDetailDataGrid.ShowButtons(false, false, false);
            }

            // Runs last, once the column set for this call is complete.
            laborDetailDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// Gathers the issuings for all assemblies shown in the BOM tracking grid into one
        /// collection. They are grouped in the grid's assembly order and keep their original order
        /// within each assembly. The result stays null when _workOrderIssuingCollection is null or
        /// the grid has no assembly rows.
        /// </summary>
        private void LoadAllBomDetailTracking()
        {
            IsProcessing = true;
            ObservableCollection<WorkOrderIssuing> resultCollection = null;
            List<WorkOrderIssuing> resultWorkOrderIssuings;
            if (_workOrderIssuingCollection != null)
            {
                // The as cast gives null when ItemsSource is not an ObservableCollection of
                // WorkOrderAssembly; the count then becomes 0 and the loop is skipped.
                ObservableCollection<WorkOrderAssembly> bomGridDataSource = bomTrackingDataGrid.ItemsSource as ObservableCollection<WorkOrderAssembly>;

                int bomGridDataSourceCount = bomGridDataSource != null ? bomGridDataSource.Count : 0;
                for (int inner = 0; inner < bomGridDataSourceCount; inner++)
                {
                    WorkOrderAssembly currentWorkOrderAssembly = bomGridDataSource[inner];
                    // Matches issuings by WorkOrderAssemblyNumber against the assembly Id. With
                    // assemblies Id 5 then Id 7 and issuings numbered 5, 7, 5, the pass for 5
                    // yields the first and third issuings, and the pass for 7 appends the second,
                    // giving 5, 5, 7.
                    resultWorkOrderIssuings = (from workOrderIssuing1 in _workOrderIssuingCollection
                                               where workOrderIssuing1.WorkOrderAssemblyNumber == currentWorkOrderAssembly.Id
                                               select workOrderIssuing1).ToList();
                    if (resultWorkOrderIssuings != null)
                    {
                        // The first assembly's list seeds the collection even when it holds no
                        // matches, so any grid with at least one assembly row produces a non-null,
                        // possibly empty, collection.
                        if (resultCollection == null)
                        {
                            resultCollection = new ObservableCollection<WorkOrderIssuing>(resultWorkOrderIssuings);
                        }
                        else
                        {
                            // Later assemblies' matches are appended one by one to the same
                            // collection.
                            int resultWorkOrderIssuingsCount = resultWorkOrderIssuings.Count;
                            for (int index = 0; index < resultWorkOrderIssuingsCount; index++)
                            {
                                WorkOrderIssuing currentWorkOrderIssuing = resultWorkOrderIssuings[index];
                                resultCollection.Add(currentWorkOrderIssuing);
                            }
                        }
                    }
                }
            }
            // Cleared before the load, because LoadBomDetailTrackingDataGrid sets and clears the
            // flag itself.
            IsProcessing = false;
            LoadBomDetailTrackingDataGrid(resultCollection);

            // The flag is set again here because the loader leaves it false on return.
            IsProcessing = true;
            // Clears the selection and then picks the first row when any exist; an empty grid is
            // left with no selection.
            bomDetailTrackingDataGrid.SelectedIndex = -1;

            if (bomDetailTrackingDataGrid.Items.Count > 0)
            {
                bomDetailTrackingDataGrid.SelectedIndex = 0;
            }
            IsProcessing = false;
        }

        /// <summary>
        /// Same flow as LoadAllBomDetailTracking, but only for the assembly selected in the BOM
        /// tracking grid. With no selection, or no issuing collection, the detail grid is loaded
        /// with null.
        /// </summary>
        private void LoadBomDetailTraking()
        {
            IsProcessing = true;
            ObservableCollection<WorkOrderIssuing> resultCollection = null;
            WorkOrderAssembly selectedWorkOrderAssembly = bomTrackingDataGrid.SelectedItem as WorkOrderAssembly;
            if (selectedWorkOrderAssembly != null)
            {
                if (_workOrderIssuingCollection != null)
                {
                    // Keeps only the issuings whose WorkOrderAssemblyNumber equals the selected
                    // assembly's Id, in their original order.
                    List<WorkOrderIssuing> resultWorkOrderIssuings = (from workOrderIssuing1 in _workOrderIssuingCollection
                                                                      where workOrderIssuing1.WorkOrderAssemblyNumber == selectedWorkOrderAssembly.Id
                                                                      select workOrderIssuing1).ToList();

                    if (resultWorkOrderIssuings != null)
                    {
                        // Wraps the matches in a new ObservableCollection, which may be empty when
                        // the assembly has no issuings.
                        resultCollection = new ObservableCollection<WorkOrderIssuing>(resultWorkOrderIssuings);
                    }
                }
            }
            IsProcessing = false;
            LoadBomDetailTrackingDataGrid(resultCollection);

            // Re-set here because LoadBomDetailTrackingDataGrid clears IsProcessing when it
            // returns.
            IsProcessing = true;
            // Resetting to -1 before choosing row 0 leaves the grid unselected when it has no
            // rows.
            bomDetailTrackingDataGrid.SelectedIndex = -1;

            if (bomDetailTrackingDataGrid.Items.Count > 0)
            {
                bomDetailTrackingDataGrid.SelectedIndex = 0;
            }
            IsProcessing = false;
        }

        /// <summary>
        /// Shared loader for both BOM detail methods. It swaps the grid's source and rebuilds its
        /// columns, and it ends with IsProcessing false whatever the caller had set.
        /// </summary>
        private void LoadBomDetailTrackingDataGrid(ObservableCollection<WorkOrderIssuing> resultCollection)
        {
            IsProcessing = true;
            // Setting null first detaches the previous source, so assigning the same collection
            // instance again still counts as a new value for the grid.
            bomDetailTrackingDataGrid.ItemsSource = null;
            // A null collection leaves the grid with no rows.
            bomDetailTrackingDataGrid.ItemsSource = resultCollection;
            // Columns are set up after the new source is assigned, on every load.
            SetupBomDetailTrackingDataGrid();
            IsProcessing = false;
        }

    }
}
