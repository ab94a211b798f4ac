namespace Lorrania.WorkOrders
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using Lorrania.BusinessObjects;
    using Lorrania.Client.Controls;
    using Lorrania.Controls;
    using Lorrania.Services;
    using Lorrania.Services.WorkOrders.Service;

    /// <summary>
    /// Interaction logic for ItemMPSMain.xaml
    /// </summary>
    public partial class ItemMPSMain : LorraniaMaintenanceWindowUserControl
    {
        #region Methods

        #region Private Methods

        /// <summary>
        /// Handles load for WorkOrderCompletions DataGrid.
        /// </summary>
        private void LoadWorkOrderHistoryDataGridData()
        {
            this.IsProcessing = true;

            if (_workOrderCompletionManager == null)
            {
                _workOrderCompletionManager = ManagerFactory.GetInstance().GetManager<IWorkOrderCompletionManager>();
            }

            this.historyDataGrid.ItemsSource = new ObservableCollection<WorkOrderCompletion>();
            if (this.Item != null)
            {
                List<WorkOrderCompletion> workOrderCompletions = _workOrderCompletionManager.FindByDatesAndItemId(this.Item.Id, this.historyDateRangePicker.StartDate.Value.Date, this.historyDateRangePicker.EndDate.Value.Date.AddDays(1));
                this.historyDataGrid.ItemsSource = workOrderCompletions;
                SetupWorkOrderHistoryDataGrid();
            }
            this.IsProcessing = false;
        }

        /// <summary>
        /// Sets up the DataGrid which displays every time a part has been completed and is ready for sale on a product.
        /// </summary>
        private void SetupWorkOrderHistoryDataGrid()
        {
            // Clears any columns from the DataGrid.
            this.historyDataGrid.Columns.Clear();

            int i = 0;

            // Date Column
            LorraniaDataGridDateColumn dateColumn = new LorraniaDataGridDateColumn();
            dateColumn.Header = new LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Date"));
            dateColumn.ColumnMode = ColumnMode.Read;
            dateColumn.Binding = new System.Windows.Data.Binding("DateStamp");
            dateColumn.Width = DataGridLength.Auto;
            this.historyDataGrid.Columns.Insert(i, dateColumn);
            i++;

            // Work Order Number Column.
            LorraniaDataGridTextColumn workOrderNumberColumn = new LorraniaDataGridTextColumn();
            workOrderNumberColumn.Header = new LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNumberShort"));
            workOrderNumberColumn.ColumnMode = ColumnMode.Read;
            workOrderNumberColumn.Binding = new System.Windows.Data.Binding("WorkOrder.WorkOrderNumber");
            workOrderNumberColumn.Width = DataGridLength.Auto;
            this.historyDataGrid.Columns.Insert(i, workOrderNumberColumn);
            i++;

            // User Column.
            LorraniaDataGridTextColumn userColumn = new LorraniaDataGridTextColumn();
            userColumn.Header = new LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Name"));
            userColumn.ColumnMode = ColumnMode.Read;
            userColumn.Binding = new System.Windows.Data.Binding("User.FullName");
            userColumn.Width = DataGridLength.Auto;
            this.historyDataGrid.Columns.Insert(i, userColumn);
            i++;

            // Quantity Column.
            LorraniaDataGridDecimalColumn inspectedQuantityColumn = new LorraniaDataGridDecimalColumn();
            inspectedQuantityColumn.Header = new LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
            inspectedQuantityColumn.ColumnMode = ColumnMode.Read;
            inspectedQuantityColumn.Binding = new System.Windows.Data.Binding("Quantity");
            inspectedQuantityColumn.Width = DataGridLength.Auto;
            this.historyDataGrid.Columns.Insert(i, inspectedQuantityColumn);
            i++;

            // Cost Column.
            LorraniaDataGridDecimalColumn costColumn = new LorraniaDataGridDecimalColumn();
            costColumn.Header = new LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Cost"));
            costColumn.ColumnMode = ColumnMode.Read;
            costColumn.Binding = new System.Windows.Data.Binding("Cost");
            costColumn.Width = DataGridLength.Auto;
            this.historyDataGrid.Columns.Insert(i, costColumn);
            i++;

            // Location Column.
            LorraniaDataGridTextColumn locationColumn = new LorraniaDataGridTextColumn();
            locationColumn.Header = new LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Location"));
            locationColumn.ColumnMode = ColumnMode.ReadWrite;
            locationColumn.Binding = new System.Windows.Data.Binding("Location");
            locationColumn.Width = DataGridLength.Auto;
            this.historyDataGrid.Columns.Insert(i, locationColumn);
            i++;

            this.historyDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// Handles checked event for Fiscal and Period radio buttons.
        /// </summary>
        /// <param name="sender">The sender of this event.</param>
        /// <param name="e">The arguments pertaining to this event.</param>
        private void CalendarOptionsRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            this.IsProcessing = true;

            // Check Fiscal calendar option.
            if (this.calendarOptionsFiscalRadioButton.IsChecked == true)
            {
                this.calendarPeriodComboBox.ComboBox.SelectedItem = null;
                this.fiscalCalendarComboBox.IsEnabled = true;
                this.calendarPeriodComboBox.IsEnabled = false;
                this.startDatePicker.IsEnabled = false;
            }

            // Check Period calendar option.
            if (this.calendarOptionsPeriodRadioButton.IsChecked == true)
            {
                this.fiscalCalendarComboBox.ComboBox.SelectedItem = null;
                this.fiscalCalendarComboBox.IsEnabled = false;
                this.calendarPeriodComboBox.IsEnabled = true;
                this.startDatePicker.IsEnabled = true;
            }

            this.IsProcessing = false;
        }

        /// <summary>
        /// Handles selection changed event for Calendar Combo Boxes.
        /// </summary>
        /// <param name="sender">The sender of this event.</param>
        /// <param name="e">The arguments pertaining to this event.</param>
        private void CalendarComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsProcessing)
            {
                return;
            }

            LoadMPSDataGrid();
        }

        /// <summary>
        /// Handles Click Event For The Print Multiple Button.
        /// </summary>
        /// <param name="sender">The sender of this event.</param>
        /// <param name="e">The arguments pertaining to this event.</param>
        private void PrintMultipleButton_Click(object sender, RoutedEventArgs e)
        {
            ObservableCollection<Item> selectedItems = this.itemListListView.ItemsSource as ObservableCollection<Item>;

            if (selectedItems != null)
            {
                UIManager.UIManager.ShowPrintMulitpleItemMPSReports(selectedItems);
            }
        }

        /// <summary>
        /// Handles Click Event For The Item MPS Forecast Button.
        /// </summary>
        /// <param name="sender">The sender of this event.</param>
        /// <param name="e">The arguments pertaining to this event.</param>
        private void ItemMPSForecastButton_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowItemMPSForecastWindow(this.Item, _mpsForecast);
            LoadMPSDataGrid();
        }

        /// <summary>
        /// Handles Value Changed event for Start Date Picker.
        /// </summary>
        /// <param name="sender">The sender of this event.</param>
        /// <param name="e">The arguments pertaining to this event.</param>
        private void StartDatePicker_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (this.IsProcessing)
            {
                return;
            }

            LoadMPSDataGrid();
        }

        /// <summary>
        /// Handles Click Event For Item MPS Quantity Button.
        /// </summary>
        /// <param name="sender">The sender of this event.</param>
        /// <param name="e">The arguments pertaining to this event.</param>
        private void ItemMPSQuantityButton_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowItemMPSForecastWindow(this.Item, _mpsQuantity);
            LoadMPSDataGrid();
        }

        #endregion Private Methods

        #endregion Methods



    }
}
