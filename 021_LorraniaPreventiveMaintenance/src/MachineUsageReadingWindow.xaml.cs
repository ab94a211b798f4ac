using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;

using Lorrania.Client.UIManager;
using Lorrania.Client.Controls;
using Lorrania.Client.Setup;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Maintenance.UIManager;
using Lorrania.Resources;
using Lorrania.PreventiveMaintenance.UIManager;
using Lorrania.Persistence;

namespace Lorrania.PreventiveMaintenance
{
    /// <summary>
    /// Interaction logic for MachineUsageReadingWindow.xaml
    /// </summary>
    public partial class MachineUsageReadingWindow : LorraniaMaintenanceWindowUserControl
    {
        #region Private Members

        // Managers
        private IMachineManager _machineManager;
        private IMachineUsageReadingManager _machineUsageReadingManager;

        // Business Objects
        private Machine _machine;
        private MachineUsageReading _machineUsageReading;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MachineUsageReadingWindow()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Initializes the window
        /// </summary>
        public override void Initialize()
        {
            // Instantiate Managers
            _machineManager = ManagerFactory.GetInstance().GetManager<IMachineManager>();
            _machineUsageReadingManager = ManagerFactory.GetInstance().GetManager<IMachineUsageReadingManager>();
            
            // Initialize Internal parameters
            this.MaintenanceModuleCode = "809";
            this.MaintenanceModulePermissionCode = "809001";

            base.Initialize();
        }

        /// <summary>
        /// Loads data for the controls in the user control
        /// </summary>
        protected override void LoadControlsData()
        {
            // Load Department ComboBox
            LoadDepartmentComboBoxData();

            // Load other controls data
            base.LoadControlsData();
        }

        /// <summary>
        /// Loads data for the department combo box
        /// </summary>
        private void LoadDepartmentComboBoxData()
        {
            // Set results status
            this.IsProcessing = true;

            // Load Cached data
            GenericUtil<Department>.LoadComboBoxCachedData(CachedData.DepartmentFromCurrentDivisionList, departmentComboBox.ComboBox);

            // Set sort order
            departmentComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));

            // Set display member path
            departmentComboBox.ComboBox.DisplayMemberPath = "Name";

            // Reset results status
            this.IsProcessing = false;
        }

        /// <summary>
        /// Event handler for when the user changes the department in the department ComboBox
        /// </summary>
        private void DepartmentComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsProcessing)
                return;

            Department department = departmentComboBox.ComboBox.SelectedItem as Department;
            if (department != null)
            {
                LoadWorkCenterComboBox(department.Id);
            }
            else
            {
                // Set results status
                this.IsProcessing = true;

                // Clear DataSource
                workCenterComboBox.ComboBox.ItemsSource = null;

                // Reset results status
                this.IsProcessing = false;
            }
        }

        /// <summary>
        /// Loads the work center combo box
        /// </summary>
        /// <param name="departmentID"></param>
        private void LoadWorkCenterComboBox(int departmentID)
        {
            // Set results status
            this.IsProcessing = true;

            // Retrieve work center list
            List<WorkCenter> workCenterList = CachedData.WorkCenterFromCurrentDivisionList.Where(delegate(WorkCenter wc)
            {
                return (wc.DepartmentFK == departmentID && wc.DepartmentFK.HasValue);
            }).ToList();

            // Load work center source
            workCenterComboBox.ComboBox.ItemsSource = new ObservableCollection<WorkCenter>(workCenterList);

            // Sort work center list
            workCenterComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            workCenterComboBox.DisplayMemberPath = "Description";

            // Reset results status
            this.IsProcessing = false;
        }

        /// <summary>
        /// Event handler for when the user changes the work center in the work center ComboBox
        /// </summary>
        private void WorkCenterComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsProcessing)
                return;

            WorkCenter workCenter = workCenterComboBox.ComboBox.SelectedItem as WorkCenter;
            if (workCenter != null)
            {
                LoadMachineListListView(workCenter.Id);
            }
            else
            {
                // Set results status
                this.IsProcessing = true;

                // Clear DataSource
                machineListDataGrid.ItemsSource = null;
                machineUsageListView.ItemsSource = null;
                this.SetMainButtonsStatus();

                // Reset results status
                this.IsProcessing = false;
            }
        }

        /// <summary>
        /// Loads the machine list
        /// </summary>
        /// <param name="workCenterID"></param>
        private void LoadMachineListListView(int workCenterID)
        {
            // Clear data source
            machineListDataGrid.ItemsSource = null;

            // Retrieve machine list
            List<Machine> machineList = CachedData.MachineFromCurrentDivisionList.Where(delegate(Machine m)
            {
                return m.WorkCenterFK == workCenterID;
            }).ToList();

            // Load machine list source
            // Set results status
            this.IsProcessing = true;
            machineListDataGrid.ItemsSource = new ObservableCollection<Machine>(machineList);
            // Reset results status
            this.IsProcessing = false;

            // Setup machine list data grid
            SetupMachineListDataGrid();

            // Select first element in list
            if (machineListDataGrid.Items.Count > 0)
            {
                machineListDataGrid.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Setup machine list view
        /// </summary>
        private void SetupMachineListDataGrid()
        {
            // Initializing grid
            machineListDataGrid.Columns.Clear();

            int nextIndex = 0;

            // Add Machine Number column
            LorraniaDataGridTextColumn machineNumberColumn = new LorraniaDataGridTextColumn();
            machineNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(
                "Common", "MachineNumber"));
            machineNumberColumn.ColumnMode = ColumnMode.Text;
            machineNumberColumn.Binding = new System.Windows.Data.Binding("MachineNumber");
            machineNumberColumn.Width = DataGridLength.Auto;
            machineListDataGrid.Columns.Insert(nextIndex, machineNumberColumn);
            nextIndex++;

            // Add Machine Description column
            LorraniaDataGridTextColumn machineDescriptionColumn = new LorraniaDataGridTextColumn();
            machineDescriptionColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(
                "Common", "MachineDescription"));
            machineDescriptionColumn.ColumnMode = ColumnMode.Text;
            machineDescriptionColumn.Binding = new System.Windows.Data.Binding("MachineDescription");
            machineDescriptionColumn.Width = DataGridLength.Auto;
            machineListDataGrid.Columns.Insert(nextIndex, machineDescriptionColumn);
            nextIndex++;

            // Setup other datagrid properties
            machineListDataGrid.ShowButtons(false, true, false);
            machineListDataGrid.Sort("MachineNumber", ListSortDirection.Ascending);
            machineListDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// Event handler for when the user clicks the edit button in the machine list data grid
        /// </summary>
        private void MachineListDataGrid_Edit(object sender, RoutedEventArgs e)
        {
            e.Handled = true;

            WorkCenter workCenter = workCenterComboBox.ComboBox.SelectedItem as WorkCenter;

            Lorrania.Maintenance.UIManager.UIManager.ShowMachineMaintenanceDialog(_machine, workCenter);
        }

        /// <summary>
        /// Event handler for when the user changes the selected row in the machine list
        /// </summary>
        private void MachineListDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            _machine = machineListDataGrid.SelectedItem as Machine;
            if (_machine != null)
            {
                LoadMachineUsageListView();
            }
            else
            {
                // Clear DataSource
                machineUsageListView.ItemsSource = null;
                _machineUsageReading = null;
                this.SetMainButtonsStatus();
            }
        }

        /// <summary>
        /// Loads the machines usage list view
        /// </summary>
        private void LoadMachineUsageListView()
        {
            // Clear datasource
            machineUsageListView.ItemsSource = null;

            // Get machine usage list
            List<MachineUsageReading> machineUsageReadings = _machineUsageReadingManager.FindByMachineId(
                _machine.Id);
            if (machineUsageReadings == null)
                machineUsageReadings = new List<MachineUsageReading>();
            machineUsageListView.ItemsSource = new ObservableCollection<MachineUsageReading>(machineUsageReadings);

            // Select first element in list
            if (machineUsageReadings.Count > 0)
                machineUsageListView.SelectedIndex = 0;

            // Setup Machine Usage ListView
            SetupMachineUsageListView();

            // Set main buttons status
            this.SetMainButtonsStatus();
        }

        /// <summary>
        /// Sets the machine usage list view
        /// </summary>
        private void SetupMachineUsageListView()
        {
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;

            // Clear existing columns
            gridView.Columns.Clear();

            GridViewColumn column = Setup.AddListViewTextColumn(ColumnMode.Text, LorraniaGUILanguage.GetGUIText(
                "Common", "Type"), System.Windows.TextAlignment.Center, "MachineUsageReadingType.Description",
                System.Windows.TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(0, column);

            column = Setup.AddListViewTextColumn(ColumnMode.Text, LorraniaGUILanguage.GetGUIText(
                "Common", "MachineNumber"), System.Windows.TextAlignment.Center, "Machine.MachineNumber",
                System.Windows.TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(1, column);

            column = Setup.AddListViewTextColumn(ColumnMode.Text, LorraniaGUILanguage.GetGUIText(
                "Common", "ReadingValue"), System.Windows.TextAlignment.Center, "ReadingValue",
                System.Windows.TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(2, column);

            column = Setup.AddListViewDateColumn(ColumnMode.Text, LorraniaGUILanguage.GetGUIText(
                "Common", "LastReadingDate"), System.Windows.TextAlignment.Center, "LastReadingDate",
                System.Windows.TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(3, column);

            column = Setup.AddListViewTextColumn(ColumnMode.Text, LorraniaGUILanguage.GetGUIText(
                "Common", "Reader"), System.Windows.TextAlignment.Center, "Reader",
                System.Windows.TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(4, column);

            column = Setup.AddListViewTextColumn(ColumnMode.Text, LorraniaGUILanguage.GetGUIText(
                "Common", "Comment"), System.Windows.TextAlignment.Center, "Comment",
                System.Windows.TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(5, column);

            // Set machine usage listview view
            machineUsageListView.View = gridView;

            // Set listview sort
            machineUsageListView.Sort("LastReadingDate", ListSortDirection.Ascending);
        }

        /// <summary>
        /// Sets the main buttons enabled status
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            // Check access privilege
            if (this.MaintenancePermission.AccessPrivilege == null || 
                !this.MaintenancePermission.AccessPrivilege.Value)
            {
                this.CloseWindow();
                return;
            }

            // Set buttons status
            int itemCount = machineUsageListView.Items.Count;
            if (itemCount == 0)
            {
                addMachineUsageButton.IsEnabled = _machine != null &&
                    (this.MaintenancePermission.AddPrivilege != null && this.MaintenancePermission.AddPrivilege.Value);
                editMachineUsageButton.IsEnabled = false;
                deleteMachineUsageButton.IsEnabled = false;
            }
            else
            {
                // Set MachineUsageRead Add button
                addMachineUsageButton.IsEnabled = 
                    (this.MaintenancePermission.AddPrivilege != null && this.MaintenancePermission.AddPrivilege.Value);

                // Set MachineUsageRead Edit button
                editMachineUsageButton.IsEnabled = 
                    (this.MaintenancePermission.ModifyPrivilege != null && this.MaintenancePermission.ModifyPrivilege.Value);

                // Set MachineUsageRead Delete button
                deleteMachineUsageButton.IsEnabled =
                    (this.MaintenancePermission.DeletePrivilege != null && this.MaintenancePermission.DeletePrivilege.Value);
            }
        }

        /// <summary>
        /// Event handler for when the user selects a row in the machine usage list view
        /// </summary>
        private void MachineUsageListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Set status
            if (this.IsProcessing)
                return;

            _machineUsageReading = machineUsageListView.SelectedItem as MachineUsageReading;
        }

        /// <summary>
        /// Event handler for when the user double clicks on a row the machine usage list view
        /// </summary>
        private void MachineUsageListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            EditMachineUsage();
        }

        /// <summary>
        /// Event handler for when the user clicks the Add button
        /// Adds a new MachineUsageReading
        /// </summary>
        private void AddMachineUsageButton_Click(object sender, RoutedEventArgs e)
        {
            AddMachineUsage();
        }

        /// <summary>
        /// Adds a new MachineUsageReading to the database
        /// </summary>
        private void AddMachineUsage()
        {
            // Show MachineUsageRead Maintenance Dialog
            MachineUsageReading machineUsageReading = Lorrania.PreventiveMaintenance.UIManager.UIManager.ShowMachineUsageReadingMaintenanceDialog(
                null, _machine);
            if (machineUsageReading != null)
            {
                // Correct and save MachineUsageReading data
                CorrectSaveMachineUsageReadingData(ref machineUsageReading);
                if (!SaveMachineUsageReadingData(ref machineUsageReading))
                    return;

                // Set processing status
                this.IsProcessing = true;

                // Update MachineUsageReading list view
                ObservableCollection<MachineUsageReading> machineUsageReadingCollection =
                    machineUsageListView.ItemsSource as ObservableCollection<MachineUsageReading>;
                machineUsageReadingCollection.Add(machineUsageReading);
                _machineUsageReading = machineUsageReading;

                // Setup Machine Usage ListView
                SetupMachineUsageListView();

                // Re-Select last added MachineUsageReading
                machineUsageListView.SelectedItem = _machineUsageReading;

                // Set Milage Date and Milage
                SetMilageDateAndMilage();

                // Set main buttons status
                this.SetMainButtonsStatus();

                // Resent processing status
                this.IsProcessing = false;
            }
        }

        /// <summary>
        /// Corrects MachineUsageReading data before saving
        /// </summary>
        /// <param name="machineUsageReading"></param>
        private void CorrectSaveMachineUsageReadingData(ref MachineUsageReading machineUsageReading)
        {
            // Set status
            this.IsProcessing = true;

            // Correct Machine Foreign Key
            if (!machineUsageReading.MachineFK.HasValue)
                machineUsageReading.MachineFK = _machine.Id;

            // Reset status
            this.IsProcessing = false;
        }

        /// <summary>
        /// Edits an existing MachineUsageReading
        /// </summary>
        private void EditMachineUsage()
        {
            // Edit MachineUsageReading
            if (_machineUsageReading != null)
            {
                // Show MachineUsageRead Maintenance Dialog
                MachineUsageReading machineUsageReading = Lorrania.PreventiveMaintenance.UIManager.UIManager.ShowMachineUsageReadingMaintenanceDialog(_machineUsageReading, _machine);
                if (machineUsageReading != null)
                {
                    // Correct and save MachineUsageReading data
                    CorrectSaveMachineUsageReadingData(ref machineUsageReading);
                    if (!SaveMachineUsageReadingData(ref machineUsageReading))
                        return;

                    // Set processing status
                    this.IsProcessing = true;

                    // Update MachineUsageReading list view
                    ObservableCollection<MachineUsageReading> machineUsageReadingCollection =
                        machineUsageListView.ItemsSource as ObservableCollection<MachineUsageReading>;
                    int index = machineUsageReadingCollection.IndexOf(machineUsageReading);
                    machineUsageReadingCollection.RemoveAt(index);
                    machineUsageReadingCollection.Insert(index, machineUsageReading);
                    _machineUsageReading = machineUsageReading;

                    // Re-Select last edited MachineUsageReading
                    machineUsageListView.SelectedItem = _machineUsageReading;

                    // Set Milage Date and Milage
                    SetMilageDateAndMilage();

                    // Set main buttons status
                    this.SetMainButtonsStatus();

                    // Resent processing status
                    this.IsProcessing = false;
                }
            }
        }

        /// <summary>
        /// Saves MachineUsageReading data
        /// </summary>
        /// <param name="machineUsageReading"></param>
        /// <returns></returns>
        private bool SaveMachineUsageReadingData(ref MachineUsageReading machineUsageReading)
        {
            if (machineUsageReading != null && _machineUsageReadingManager != null)
            {
                // Set processing status
                this.IsProcessing = true;

                // Save data
                try
                {
                    using (LorraniaTransaction tx = new LorraniaTransaction())
                    {
                        _machineUsageReadingManager.Save(machineUsageReading);
                        tx.Complete();
                    }
                    machineUsageReading = _machineUsageReadingManager.FindById(machineUsageReading.Id);
                }
                catch (Exception ex)
                {
                    // Show error message
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                        "UnableSaveDataErrorDialogMessage", ex.ToString()));

                    // Resent processing status
                    this.IsProcessing = false;
                    return false;
                }

                // Resent processing status
                this.IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Event handler for when the user clicks the edit button
        /// Edits an existing MachineUsageReading
        /// </summary>
        private void EditMachineUsageButton_Click(object sender, RoutedEventArgs e)
        {
            EditMachineUsage();
        }

        /// <summary>
        /// Event Handler for when the user clicks the Delete button
        /// Deletes a MachineUsageReading from the database
        /// </summary>
        private void DeleteMachineUsageButton_Click(object sender, RoutedEventArgs e)
        {
            DeleteMachineUsage();
        }

        /// <summary>
        /// Deletes the selected MachineUsageReading from the database
        /// </summary>
        private void DeleteMachineUsage()
        {
            // Confirm remove
            if (_machineUsageReading != null && ConfirmDeleteMachineUsage())
            {
                // Get index of the item being removed
                ObservableCollection<MachineUsageReading> machineUsageReadingCollection =
                    machineUsageListView.ItemsSource as ObservableCollection<MachineUsageReading>;
                int index = machineUsageReadingCollection.IndexOf(_machineUsageReading);

                // Delete MachineUsageReading data
                if (!DeleteMachineUsageReadingData())
                    return;

                // Set results status
                this.IsProcessing = true;

                // Remove the MachineUsageReading from the list view
                machineUsageReadingCollection.RemoveAt(index);

                // Get index previous items
                if (machineUsageListView.Items.Count > 0)
                {
                    if (index > 0)
                        index--;

                    // Select the previous reading
                    machineUsageListView.SelectedIndex = index;
                    _machineUsageReading = machineUsageListView.Items.GetItemAt(index) as MachineUsageReading;
                }
                else
                {
                    index = -1;
                    _machineUsageReading = null;
                }
                machineUsageListView.SelectedIndex = index;

                // Set Milage Date and Milage
                SetMilageDateAndMilage();

                // Set buttons status
                this.SetMainButtonsStatus();

                // Reset results status
                this.IsProcessing = false;
            }
        }

        /// <summary>
        /// Confirms MachineUsageReading removal
        /// </summary>
        /// <returns></returns>
        private bool ConfirmDeleteMachineUsage()
        {
            return Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteConfirmationDialogMessage"));
        }

        /// <summary>
        /// Deletes MachineUsageReading data
        /// </summary>
        /// <returns></returns>
        private bool DeleteMachineUsageReadingData()
        {
            if (_machineUsageReading != null && _machineUsageReadingManager != null)
            {
                // Set processing status
                this.IsProcessing = true;

                // Delete data
                try
                {
                    _machineUsageReadingManager.Delete(_machineUsageReading);
                }
                catch (Exception ex)
                {
                    // Show error message
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                        "UnableDeleteDataErrorDialogMessage", ex.ToString()));

                    // Resent processing status
                    this.IsProcessing = false;
                    
                    return false;
                }

                // Resent processing status
                this.IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Sets the machine's last meter reading date and value from the latest reading
        /// </summary>
        private void SetMilageDateAndMilage()
        {
            ObservableCollection<MachineUsageReading> machineUsageReadingCollection =
                machineUsageListView.ItemsSource as ObservableCollection<MachineUsageReading>;

            DateTime? maxDate = new DateTime(0);
            decimal? value = 0;
            for (int i = 0; i < machineUsageReadingCollection.Count; i++)
            {
                if (maxDate < machineUsageReadingCollection[i].LastReadingDate)
                {
                    maxDate = machineUsageReadingCollection[i].LastReadingDate;
                    value = machineUsageReadingCollection[i].ReadingValue;
                }
            }

            _machine = _machineManager.FindById(_machine.Id);
            _machine.LastMeterReadingDate = maxDate == DateTime.MinValue ? null : maxDate;
            _machine.LastMeterReading = value;
            _machine.IsChanged = true;

            // Save Machine data
            SaveMachineData();
        }

        /// <summary>
        /// Saves Machine data
        /// </summary>
        /// <returns></returns>
        private bool SaveMachineData()
        {
            if (_machine != null && _machineManager != null)
            {
                // Set processing status
                this.IsProcessing = true;

                // Save data
                try
                {
                    using (LorraniaTransaction tx = new LorraniaTransaction())
                    {
                        _machineManager.Save(_machine);
                        tx.Complete();
                    }
                    _machine = _machineManager.FindById(_machine.Id);
                }
                catch (Exception ex)
                {
                    // Show error message
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                        "UnableSaveDataErrorDialogMessage", ex.ToString()));

                    // Resent processing status
                    this.IsProcessing = false;
                    return false;
                }

                // Resent processing status
                this.IsProcessing = false;

                // Reload Machines cached data
                CachedData.LoadMachineFromCurrentDivisionList();
            }

            return true;
        }

        #endregion
    }
}
