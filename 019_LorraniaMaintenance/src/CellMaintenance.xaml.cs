/*
 * Provides the maintenance screen for cells: a main list of the current division's cells, a detail
 * form bound to the selected cell, and two tabs listing the cell's employees and its ordered
 * machines. The base maintenance control drives the flow through the overridden hooks. Initialize
 * wires the managers and list, CreateData or GetData supplies WorkingData, SetBinding and the
 * Setup/Load methods fill the form, and SaveData or DeleteData followed by EndSaveData or
 * EndDeleteData persist changes and refresh the cached cell lists. Machine rows are edited through
 * a dialog and saved to the cell machine manager at once when the cell already exists; otherwise
 * they only live in Cell.CellMachineList. IsProcessing is raised around programmatic list changes
 * so MachinesListView_SelectionChanged ignores them, which is why those paths update _cellMachine
 * themselves.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Setup;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Maintenance.UIManager;

namespace Lorrania.Maintenance
{
    public partial class CellMaintenance : LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// Managers are fetched from ManagerFactory in Initialize; most methods that use them check
        /// for null first and do nothing when a manager is missing.
        /// </summary>
        private ICellManager     _cellManager;
        private ICellMachineManager _cellMachineManager;
        private IUserManager _userManager;

        // variables used to store the current selected items.

        private CellMachine _cellMachine;
        /// <summary>
        /// Holds the first employee row after an existing cell is opened, or null when the cell has
        /// no employees; it is only assigned in SetupControlsForOpenExist.
        /// </summary>
        private User        _user;

        // private properties for easy access to the underlying objects instead of the Workingdata
        private Cell Cell
        {
            // Returns null when WorkingData is not a Cell, so callers see no cell rather than a
            // cast exception.
            get { return WorkingData as Cell; }
            set { WorkingData = value; }
        }

        public CellMaintenance()
        {
            InitializeComponent();
        }

        #region Base Methods

        public override void Initialize()
        {
            // Managers, module codes and the main list are set before base.Initialize is called,
            // so they are in place when the base logic runs.
            _cellManager     = ManagerFactory.GetInstance().GetManager<ICellManager>();
            _cellMachineManager = ManagerFactory.GetInstance().GetManager<ICellMachineManager>();
            _userManager = ManagerFactory.GetInstance().GetManager<IUserManager>();

            MaintenanceModuleCode = "041";
            // The permission code is the module code followed by a suffix, giving "041001".
            MaintenanceModulePermissionCode = MaintenanceModuleCode + "001";
            // LoadMainListControlData returns without loading while MainListControl is still null,
            // so the list must be assigned here.
            MainListControl = cellListListView;

            base.Initialize();
        }

        protected override void LoadMainListControlData()
        {
            // Rows come from the CachedData cell list for the current division, not from a manager
            // query; the manager check only gates the load, and EndSaveData/EndDeleteData refresh
            // that cache so the list reflects saved changes.
            if (_cellManager != null && MainListControl != null)
            {
                IsProcessing = true;

                GenericUtil<Cell>.LoadListViewCachedData(CachedData.CellFromCurrentDivisionList, MainListControl as LorraniaListView);

                IsProcessing = false;

                base.LoadMainListControlData();
            }
        }

        protected override void SetupMainListControl()
        {
            GridView listViewGridView = new GridView();
            listViewGridView.AllowsColumnReorder = true;
            listViewGridView.Columns.Clear();

            // Each column binds by property name on the Cell rows; the Active column is rendered
            // through the boolean column helper.
            GridViewColumn gvColumn = Setup.AddListViewTextColumn(ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "Name"), TextAlignment.Center, "Name", TextAlignment.Left, null, double.NaN);
            listViewGridView.Columns.Insert(0, gvColumn);

            gvColumn = Setup.AddListViewTextColumn(ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "Description"), TextAlignment.Left, "Description", TextAlignment.Left, null, double.NaN);
            listViewGridView.Columns.Insert(1, gvColumn);

            gvColumn = Setup.AddListViewBooleanColumn(ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "Active"), TextAlignment.Center, "Active", null, null, double.NaN);
            listViewGridView.Columns.Insert(2, gvColumn);

            gvColumn = Setup.AddListViewTextColumn(ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "Comment"), TextAlignment.Center, "Comment", TextAlignment.Left, null, double.NaN);
            listViewGridView.Columns.Insert(3, gvColumn);

            // The main list is sorted by Code, a property that has no column of its own here.
            cellListListView.Sort("Code", ListSortDirection.Ascending);
            cellListListView.View = listViewGridView;
        }
        
        protected override void CreateData()
        {
            // A new cell starts inactive, with empty strings instead of nulls, in the division of
            // the current user context.
            this.Cell = new Cell();
            this.Cell.Active = false;
            this.Cell.Comment = string.Empty;
            this.Cell.Description = string.Empty;
            this.Cell.Division = UserContext.CurrentDivision;
            this.Cell.Name = string.Empty;
        }

        protected override void SetBinding()
        {
            // Paths with no Source resolve against each control's DataContext; nameTextBox is
            // bound through its inner TextBox rather than the outer control.
            this.nameTextBox.TextBox.SetBinding(TextBox.TextProperty, "Name");
            this.descriptionTextBox.SetBinding(TextBox.TextProperty, "Description");
            this.activeCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "Active");
            this.commentTextBox.SetBinding(TextBox.TextProperty, "Comment");
        }
 
        protected override void SetupControlsForCreateNew()
        {
            // Selecting the details tab first puts the name box on screen so the Focus call below
            // can land on it.
            if (detailsInformationTabItem.IsSelected == false)
            {
                detailsInformationTabItem.IsSelected = true;
            }

            nameTextBox.Focus();

            base.SetupControlsForCreateNew();
        }

        protected override void SetControlsStatus()
        {
            // AccessPrivilege is a nullable flag: both false and null close the window, so only an
            // explicit true keeps the screen open.
            if (MaintenancePermission.AccessPrivilege == false || MaintenancePermission.AccessPrivilege == null)
            {
                CloseWindow();
                return;
            }

            // Employee and machine tabs stay hidden while the cell is new and are shown once it
            // exists; field editing follows the add right for a new cell and the modify right for
            // an existing one.
            if (IsNew)
            {
                employeesTabItem.Visibility = Visibility.Collapsed;
                machineInformationTabItem.Visibility      = Visibility.Collapsed;

                // Comparing with true treats a null privilege as denied, the same for every field
                // below.
                nameTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                descriptionTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                activeCheckBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                commentTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
            }
            else
            {
                employeesTabItem.Visibility = Visibility.Visible;
                machineInformationTabItem.Visibility      = Visibility.Visible;

                nameTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                descriptionTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                activeCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                commentTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
            }
        }

        protected override void SetMainButtonsStatus()
        {
            // New cannot be started while a new record is already open; save and reset only become
            // available after an edit has been made (IsEdit) and only with the matching privilege.
            if (IsNew)
            {
                newButton.IsEnabled = false;
                if (IsEdit == false)
                {
                    saveButton.IsEnabled  = false;
                    resetButton.IsEnabled = false;
                }
                else
                {
                    saveButton.IsEnabled  = MaintenancePermission.AddPrivilege == true;
                    resetButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                }

                deleteButton.IsEnabled = false;
            }
            else
            {
                newButton.IsEnabled = MaintenancePermission.AddPrivilege == true;

                if (IsEdit == false)
                {
                    saveButton.IsEnabled  = false;
                    resetButton.IsEnabled = false;
                }
                else
                {
                    saveButton.IsEnabled  = MaintenancePermission.ModifyPrivilege == true;
                    resetButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                }

                // Machine edit and delete start disabled and are enabled by
                // MachinesListView_SelectionChanged once a machine row is selected.
                editCellMachineButton.IsEnabled = false;
                deleteCellMachineButton.IsEnabled = false;

                deleteButton.IsEnabled = MaintenancePermission.DeletePrivilege == true;
            }
        }

        protected override bool ValidateSaveData()
        {
            // Only an exactly empty name is rejected; the warning is shown and focus returns to
            // the name box so the user can correct it.
            if (this.nameTextBox.Text == string.Empty)
            {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NameBlankValidationDialogMessage"));
                this.nameTextBox.Focus();
                return false;
            }

            return true;
        }

        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase workingData = null;
            // Fetches the cell again by the Id of the row passed in; returns null when the
            // argument is not a Cell or no manager is present.
            Cell cell = existData as Cell;

            if (cell != null && _cellManager != null)
            {
                workingData = _cellManager.FindById(cell.Id);
            }
            return workingData;
        }

        protected override void LoadControlsDataForOpenExist()
        {
            // Both loaders read this.Cell, so WorkingData must already hold the opened cell when
            // this runs.
            LoadEmployeesListViewData();
            LoadMachinesListViewData();
        }
        
        private void LoadEmployeesListViewData()                                
        {
            IsProcessing = true;

            // clean the listview
            this.employeesListView.ItemsSource = null;

            // load the records
            if (this.Cell != null && _userManager != null)
            {
                // A null result keeps whatever EmployeeList the cell already had; the check below
                // only supplies an empty collection when there is none, so the list view is never
                // bound to null.
                List<User> userList = this._userManager.FindByCellId(this.Cell.Id);

                if (userList != null)
                {
                    this.Cell.EmployeeList = new ObservableCollection<User>(userList);
                }
            }

            if (this.Cell.EmployeeList == null)
            {
                this.Cell.EmployeeList = new ObservableCollection<User>();
            }

            // load the listview and setup the listview
            this.employeesListView.ItemsSource = this.Cell.EmployeeList;
            // A new GridView is built on every load, so any column order the user dragged into
            // place is replaced.
            SetupEmployeesListView();

            IsProcessing = false;
        }

        private void SetupEmployeesListView()
        {
            GridView listViewGridView = new GridView();
            listViewGridView.AllowsColumnReorder = true;
            listViewGridView.Columns.Clear();

            // Each header text comes from the language resources and each column binds to a User
            // property; the phone column shows Phone1.
            GridViewColumn gvColumn = Setup.AddListViewTextColumn(
                ColumnMode.Fixed, 
                LorraniaGUILanguage.GetGUIText("Common", "Title"),
                TextAlignment.Center, 
                "Title", 
                TextAlignment.Left, 
                null,
                double.NaN);
            listViewGridView.Columns.Insert(0, gvColumn);

            gvColumn = Setup.AddListViewTextColumn(
                ColumnMode.Fixed, 
                LorraniaGUILanguage.GetGUIText("Common", "FirstName"),
                TextAlignment.Center,
                "FirstName",
                TextAlignment.Left,
                null,
                double.NaN);
            listViewGridView.Columns.Insert(1, gvColumn);

            gvColumn     = Setup.AddListViewTextColumn(
                ColumnMode.Fixed,
                LorraniaGUILanguage.GetGUIText("Common", "LastName"),
                TextAlignment.Center, 
                "LastName", 
                TextAlignment.Left, 
                null,
                double.NaN);
            listViewGridView.Columns.Insert(2, gvColumn);

            gvColumn     = Setup.AddListViewTextColumn(
                ColumnMode.Fixed, 
                LorraniaGUILanguage.GetGUIText("Common", "Phone"),
                TextAlignment.Center,
                "Phone1", 
                TextAlignment.Left, 
                null,
                double.NaN);
            listViewGridView.Columns.Insert(3, gvColumn);

            employeesListView.View = listViewGridView;
        }
  
        private void LoadMachinesListViewData()                                
        {
            IsProcessing = true;

            // clean the listview
            this.machinesListView.ItemsSource = null;

            // load the records
            if (this.Cell != null && _cellMachineManager != null)
            {
                // Same pattern as the employee loader: the fetched list becomes a new
                // CellMachineList collection and ItemsSource is pointed at it, so code holding the
                // previous ItemsSource must read it again afterwards.
                List<CellMachine> cellMachineList = this._cellMachineManager.FindByCellId(this.Cell.Id);

                if (cellMachineList != null)
                {
                    this.Cell.CellMachineList = new ObservableCollection<CellMachine>(cellMachineList);
                }
            }

            if (this.Cell.CellMachineList == null)
            {
                this.Cell.CellMachineList = new ObservableCollection<CellMachine>();
            }

            // load the listview and setup the listview
            this.machinesListView.ItemsSource = this.Cell.CellMachineList;
            SetupMachinesListView();

            IsProcessing = false;
        }

        private void SetupMachinesListView()
        {
            GridView listViewGridView = new GridView();
            listViewGridView.AllowsColumnReorder = true;
            listViewGridView.Columns.Clear();

            // count tracks the next insert position, so columns land in the order they are built,
            // from 0 for SequenceNumber up to 13 for WaitTime.
            int count = 0;

            GridViewColumn gvColumn = Setup.AddListViewTextColumn(
                ColumnMode.Fixed,
                LorraniaGUILanguage.GetGUIText("Common", "SequenceNumber"),
                TextAlignment.Center,
                "SequenceNumber",
                TextAlignment.Left,
                null,
                double.NaN);
            listViewGridView.Columns.Insert(count, gvColumn);
            count += 1;

            // Dotted paths reach through the row's Machine and its WorkCenter; as with any WPF
            // binding, a null link along the path leaves the cell blank instead of throwing.
            gvColumn = Setup.AddListViewTextColumn(
                ColumnMode.Fixed, 
                LorraniaGUILanguage.GetGUIText("Common", "WorkCenter"),
                TextAlignment.Center,
                "Machine.WorkCenter.Description", 
                TextAlignment.Left, 
                null,
                double.NaN);
            listViewGridView.Columns.Insert(count, gvColumn);
            count += 1;

            gvColumn = Setup.AddListViewTextColumn(ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "MachineNumber"), TextAlignment.Center, "Machine.MachineNumber", TextAlignment.Left, null, double.NaN);
            listViewGridView.Columns.Insert(count, gvColumn);
            count += 1;

            gvColumn = Setup.AddListViewTextColumn(ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "MachineDescription"), TextAlignment.Center, "Machine.MachineDescription", TextAlignment.Left, null, double.NaN);
            listViewGridView.Columns.Insert(count, gvColumn);
            count += 1;

            // One column per weekday shows the machine's hours for that day, Monday through
            // Sunday.
            gvColumn     = Setup.AddListViewTextColumn(ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "Monday"), TextAlignment.Center, "Machine.MondayHours", TextAlignment.Left, null, double.NaN);
            listViewGridView.Columns.Insert(count, gvColumn);
            count += 1;

            gvColumn     = Setup.AddListViewTextColumn(ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "Tuesday"), TextAlignment.Center, "Machine.TuesdayHours", TextAlignment.Left, null, double.NaN);
            listViewGridView.Columns.Insert(count, gvColumn);
            count += 1;

            gvColumn     = Setup.AddListViewTextColumn(ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "Wednesday"), TextAlignment.Center, "Machine.WednesdayHours", TextAlignment.Left, null, double.NaN);
            listViewGridView.Columns.Insert(count, gvColumn);
            count += 1;

            gvColumn     = Setup.AddListViewTextColumn(ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "Thursday"), TextAlignment.Center, "Machine.ThursdayHours", TextAlignment.Left, null, double.NaN);
            listViewGridView.Columns.Insert(count, gvColumn);
            count += 1;

            gvColumn     = Setup.AddListViewTextColumn(ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "Friday"), TextAlignment.Center, "Machine.FridayHours", TextAlignment.Left, null, double.NaN);
            listViewGridView.Columns.Insert(count, gvColumn);
            count += 1;

            gvColumn     = Setup.AddListViewTextColumn(ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "Saturday"), TextAlignment.Center, "Machine.SaturdayHours", TextAlignment.Left, null, double.NaN);
            listViewGridView.Columns.Insert(count, gvColumn);
            count += 1;

            gvColumn     = Setup.AddListViewTextColumn(ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "Sunday"), TextAlignment.Center, "Machine.SundayHours", TextAlignment.Left, null, double.NaN);
            listViewGridView.Columns.Insert(count, gvColumn);
            count += 1;

            // The two date columns and the wait-time quantity use their own typed column helpers
            // instead of the text helper.
            gvColumn = Setup.AddListViewDateColumn(ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "LastMaintenance"), TextAlignment.Center, "Machine.LastMaintenanceDate", TextAlignment.Left, null, double.NaN);
            listViewGridView.Columns.Insert(count, gvColumn);
            count += 1;

            gvColumn = Setup.AddListViewDateColumn(ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "AvailableIn"), TextAlignment.Center, "Machine.AvailableIn", TextAlignment.Left, null, double.NaN);
            listViewGridView.Columns.Insert(count, gvColumn);
            count += 1;

            gvColumn = Setup.AddListViewQuantityColumn(ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "WaitTime"), TextAlignment.Center, "Machine.WorkCenter.WaitTime", TextAlignment.Left, null, double.NaN);
            listViewGridView.Columns.Insert(count, gvColumn);
            count += 1;

            machinesListView.View = listViewGridView;

            // Sorting by SequenceNumber makes the view index match sequence order, which the move
            // and delete handlers rely on when they set SelectedIndex after a reload.
            machinesListView.Sort("SequenceNumber", ListSortDirection.Ascending);
        }

        protected override void SetupControlsForOpenExist()
        {
            IsProcessing = true;

            // Preselects the first employee when the list has any rows and clears the selection
            // otherwise, keeping _user in step with it.
            int selectedIndex = -1;
            if (employeesListView.Items.Count > 0)
            {
                selectedIndex = 0;
            }

            employeesListView.SelectedIndex = selectedIndex;
            if (selectedIndex != -1)
            {
                _user = employeesListView.Items.GetItemAt(selectedIndex) as User;
            }
            else
            {
                _user = null;
            }

            nameTextBox.Focus();

            IsProcessing = false;

            base.SetupControlsForOpenExist();
        }

        protected override bool SaveData()
        {
            // When there is no cell or no manager nothing is saved and the method still reports
            // success.
            if (this.Cell != null && _cellManager != null)
            {
                IsProcessing = true;

                try
                {
                    _cellManager.Save(this.Cell);
                    // IsEdit is cleared only after Save returns; on an exception it stays set, a
                    // message with the exception text is shown and false is returned.
                    IsEdit = false;
                }
                catch (System.Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        protected override void EndSaveData()
        {
            // Both cached cell lists are reloaded so the main list, which reads
            // CellFromCurrentDivisionList, shows the saved cell.
            CachedData.LoadCellList();
            CachedData.LoadCellFromCurrentDivisionList();

            base.EndSaveData();
        }

        protected override bool DeleteData()
        {
            if (this.Cell != null && _cellManager != null)
            {
                IsProcessing = true;

                try
                {
                    // Same contract as SaveData: success clears IsEdit, failure shows the error
                    // and returns false, and a missing cell or manager counts as success.
                    _cellManager.Delete(this.Cell);
                    IsEdit = false;
                }
                catch (System.Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        protected override void EndDeleteData()
        {
            // Reloading the cache drops the deleted cell from the main list.
            CachedData.LoadCellList();
            CachedData.LoadCellFromCurrentDivisionList();

            base.EndDeleteData();
        }

        #endregion

        private void MachinesListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Programmatic selection changes run with IsProcessing set and assign _cellMachine
            // themselves, so the handler skips them.
            if (IsProcessing)
            {
                return;
            }

            _cellMachine = machinesListView.SelectedItem as CellMachine;

            // Edit and delete are enabled exactly when a machine row is selected.
            editCellMachineButton.IsEnabled = _cellMachine != null;
            deleteCellMachineButton.IsEnabled = _cellMachine != null;
        }

        private void MachinesListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double-click opens the editor only when ModifyPrivilege is explicitly true; null is
            // treated as denied.
            if (MaintenancePermission.ModifyPrivilege == false || MaintenancePermission.ModifyPrivilege == null)
            {
                return;
            }

            EditCellMachine();
        }

        private void EditCellMachineButton_Click(object sender, RoutedEventArgs e)
        {
            EditCellMachine();
        }

        private void EditCellMachine()
        {
            // Call the user control to show the maintenance
            if (_cellMachine != null)
            {
                // The position is taken before the dialog so the edited row can be put back at the
                // same place.
                int cellMachinelistIndex = Cell.CellMachineList.IndexOf(_cellMachine);
                // The dialog returns the edited machine, or null when cancelled, in which case
                // nothing changes.
                CellMachine cellMachine = UIManager.UIManager.ShowCellMachineMaintenanceDialog(_cellMachine);
                if (cellMachine != null)
                {
                    CorrectSaveCellMachineData(ref cellMachine);

                    // An existing cell gets the machine saved at once; for a new cell the change
                    // stays only in CellMachineList. A failed save returns before the list is
                    // touched.
                    if (Cell.IsNew == false)
                    {
                        if (SaveCellMachineData(ref cellMachine) == false)
                        {
                            return;
                        }
                    }

                    IsProcessing = true;

                    // The old object is swapped for the returned one at the same index; an old row
                    // that is still new is also removed from Cell.CellMachines.
                    Cell.CellMachineList.RemoveAt(cellMachinelistIndex);
                    if (_cellMachine.IsNew)
                    {
                        Cell.CellMachines.Remove(_cellMachine);
                    }
                    Cell.CellMachineList.Insert(cellMachinelistIndex, cellMachine);

                    // Selecting under IsProcessing skips the handler, so _cellMachine is read back
                    // from the selection here.
                    machinesListView.SelectedItem = cellMachine;
                    _cellMachine = machinesListView.SelectedItem as CellMachine;

                    IsProcessing = false;
                }
            }
        }

        private void CorrectSaveCellMachineData(ref CellMachine cellMachine)
        {
            // Links the machine back to this cell when the dialog left its Cell unset.
            if (cellMachine.Cell == null)
            {
                cellMachine.Cell = Cell;
            }

            if (cellMachine.IsNew == true)
            {
                // A new machine is numbered one past the current row count, so with 3 rows it gets
                // 4 and sorts to the end.
                cellMachine.SequenceNumber = Cell.CellMachineList.Count + 1;
            }
        }

        private bool SaveCellMachineData(ref CellMachine cellMachine)
        {
            // Returns true without saving when there is no machine or no manager.
            if (cellMachine != null && _cellMachineManager != null)
            {
                IsProcessing = true;

                try
                {
                    _cellMachineManager.Save(cellMachine);
                    // After saving, the ref argument is replaced by the record read back by Id, so
                    // callers continue with that object rather than the dialog's.
                    cellMachine = _cellMachineManager.FindById(cellMachine.Id);
                }
                catch (System.Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        private void AddCellMachineButton_Click(object sender, RoutedEventArgs e)
        {
            AddCellMachine();
        }

        private void AddCellMachine()
        {
            // Call the user control to show the maintenance
            CellMachine cellMachine = UIManager.UIManager.ShowCellMachineMaintenanceDialog(null);
            // A null result means the dialog was cancelled and nothing is added.
            if (cellMachine != null)
            {
                CorrectSaveCellMachineData(ref cellMachine);

                // As in EditCellMachine, the machine is saved now only when the cell already
                // exists, and a failed save leaves the list unchanged.
                if (Cell.IsNew == false)
                {
                    if (SaveCellMachineData(ref cellMachine) == false)
                    {
                        return;
                    }
                }

                IsProcessing = true;

                // Appending places the row at the end, matching the Count + 1 sequence number
                // given in CorrectSaveCellMachineData.
                Cell.CellMachineList.Add(cellMachine);

                machinesListView.SelectedItem = cellMachine;
                _cellMachine = machinesListView.SelectedItem as CellMachine;

                IsProcessing = false;
            }
        }

        private void DeleteCellMachineButton_Click(object sender, RoutedEventArgs e)
        {
            DeleteCellMachine();
        }

        private void DeleteCellMachine()
        {
            if (_cellMachineManager != null && ConfirmDeleteCellMachine())
            {
                // The row's view position is captured before removal so the next selection can be
                // chosen afterwards.
                int cellMachineListIndex = machinesListView.Items.IndexOf(_cellMachine);

                // Delete cell machine
                if (Cell.IsNew == false)
                {
                    // For an existing cell the row is deleted through the manager first; if that
                    // fails the method returns and the row stays in the list.
                    if (DeleteCellMachineData() == false)
                    {
                        return;
                    }
                }

                IsProcessing = true;

                Cell.CellMachineList.Remove(_cellMachine);

                // Update sequence number
                ObservableCollection<CellMachine> oc = machinesListView.ItemsSource as ObservableCollection<CellMachine>;
                // The remaining rows are copied, ordered by SequenceNumber and renumbered from 1,
                // closing the gap: after deleting sequence 2 of 1,2,3 the rows become 1,2. On a
                // successful batch save the list is reloaded from the manager.
                List<CellMachine> l = oc.ToList();
                oc = new ObservableCollection<CellMachine>(l.OrderBy(c => c.SequenceNumber).ToList());
                if (UpdateAndSaveSequenceNumbers(oc) == true)
                {
                    LoadMachinesListViewData();
                }

                // Selection
                cellMachineListIndex = cellMachineListIndex - 1;
                // The row above the deleted one is selected: deleting index 2 selects index 1,
                // while deleting index 0 gives -1 and clears the selection.
                if (cellMachineListIndex > -1)
                {
                    machinesListView.SelectedIndex = cellMachineListIndex;
                    _cellMachine = machinesListView.SelectedItem as CellMachine;
                }
                else
                {
                    machinesListView.SelectedItem = null;
                    _cellMachine = null;
                }

                IsProcessing = false;
            }
        }

        private bool ConfirmDeleteCellMachine()
        {
            // Returns the user's answer; false stops the delete before anything changes.
            return Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteConfirmationDialogMessage"));
        }

        private bool DeleteCellMachineData()
        {
            // Deletes _cellMachine, the current selection, through the manager; errors are shown
            // and reported as false, and a missing row or manager counts as success.
            if (_cellMachine != null && _cellMachineManager != null)
            {
                IsProcessing = true;

                try
                {
                    _cellMachineManager.Delete(_cellMachine);
                }
                catch (System.Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        private void MoveUpButton_Click(object sender, RoutedEventArgs e)
        {
            CellMachine selected = machinesListView.SelectedItem as CellMachine;
            
            if (selected != null)
            {
                ObservableCollection<CellMachine> oc = machinesListView.ItemsSource as ObservableCollection<CellMachine>;
                // The handler works on a new collection sorted by SequenceNumber that holds the
                // same row objects, so moving within it does not reorder the list view until the
                // reload.
                List<CellMachine> l = oc.ToList();
                oc = new ObservableCollection<CellMachine>(l.OrderBy(c => c.SequenceNumber).ToList());
                if (oc != null)
                {
                    int index = oc.IndexOf(selected);
                    // The first row cannot move up.
                    if (index > 0)
                    {
                        int newIndex = index - 1;

                        IsProcessing = true;

                        // Example: rows A,B,C with sequences 1,2,3 and C selected; C moves from
                        // index 2 to 1, and renumbering gives A=1, C=2, B=3.
                        oc.Move(index, newIndex);

                        IsProcessing = false;

                        if (UpdateAndSaveSequenceNumbers(oc) == true)
                        {
                            LoadMachinesListViewData();
                        }

                        // After the reload the view is sorted by SequenceNumber, so newIndex
                        // points at the moved row; IsProcessing is already false, so the selection
                        // handler runs as well.
                        machinesListView.SelectedIndex = newIndex;
                        _cellMachine = machinesListView.SelectedItem as CellMachine;
                    }
                }
            }
        }

        private void MoveDownButton_Click(object sender, RoutedEventArgs e)
        {
            CellMachine selected = machinesListView.SelectedItem as CellMachine;
            
            if (selected != null)
            {
                ObservableCollection<CellMachine> oc = machinesListView.ItemsSource as ObservableCollection<CellMachine>;
                // Builds the same sorted copy of the rows as MoveUpButton_Click.
                oc = new ObservableCollection<CellMachine>(oc.ToList().OrderBy(c => c.SequenceNumber).ToList());
                if (oc != null)
                {
                    int index = oc.IndexOf(selected);
                    // The last row cannot move down; with 3 rows, index 2 stops here.
                    if (index < oc.Count - 1)
                    {
                        int newIndex = index + 1;

                        IsProcessing = true;

                        oc.Move(index, newIndex);

                        IsProcessing = false;

                        if (UpdateAndSaveSequenceNumbers(oc) == true)
                        {
                            LoadMachinesListViewData();
                        }

                        // newIndex lines up with the reloaded, sequence-sorted view, so the moved
                        // row stays selected.
                        machinesListView.SelectedIndex = newIndex;
                        _cellMachine = machinesListView.SelectedItem as CellMachine;
                    }
                }
            }
        }

        /// <summary>
        /// Renumbers the rows 1..n in collection order and saves them in one batch, returning false
        /// after showing an error if the batch fails.
        /// </summary>
        private bool UpdateAndSaveSequenceNumbers(ObservableCollection<CellMachine> collection)
        {
            IsProcessing = true;

            for (int i = 0; i < collection.Count; i++)
            {
                // Sequence numbers follow position, so index 0 becomes 1; stored rows are flagged
                // IsChanged as modified while new rows keep their new state.
                collection[i].SequenceNumber = (i + 1);
                if (collection[i].IsNew == false)
                {
                    collection[i].IsChanged = true;
                }
            }

            // The manager reports failure by returning an exception instead of throwing; a
            // non-null value shows the error and callers then skip the reload, though the
            // renumbered row objects keep their new numbers in memory.
            System.Exception exception = _cellMachineManager.SaveMultipleCellMachines(collection.ToList());
            if (exception != null)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", exception.ToString()));
                IsProcessing = false;
                return false;
            }

            IsProcessing = false;

            return true;
        }

        private void CommentTextBoxEditButton_Click(object sender, RoutedEventArgs e)
        {
            // The popup returns the edited text, or null when cancelled; only a non-null result is
            // written to Cell.Comment, the property commentTextBox is bound to.
            string strComment = Lorrania.Client.UIManager.UIManager.ShowCommentEditorPopup("105", commentTextBox.Text);
            if (strComment != null)
            {
                Cell.Comment = strComment;
            }
        }
    }
}
