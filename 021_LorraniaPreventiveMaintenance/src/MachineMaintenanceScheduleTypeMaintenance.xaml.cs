/*
 * Maintenance window for machine maintenance schedule types, filtered by a machine picked from a
 * side list. Initialize sets the manager and module codes before the base runs. LoadControlsData
 * fills the side list and combo box from the division's cached machines and picks the first
 * machine. LoadMainListControlData then shows only schedule types whose MachineFK matches it, or
 * all types when none is picked. The base class calls the create, bind, save and delete overrides,
 * and the End hooks reload the cached list so the filter sees each change.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lorrania.BusinessObjects;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Client.Setup;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.PreventiveMaintenance
{
    /// <summary>
    /// Interaction logic for MachineMaintenanceScheduleTypeMaintenance.xaml
    /// </summary>
    public partial class MachineMaintenanceScheduleTypeMaintenance
    {
        #region Fields

        /// <summary>
        /// Set in Initialize. The load, refresh, save and delete methods each check it for null and
        /// skip their work when it is missing.
        /// </summary>
        IMachineMaintenanceScheduleTypeManager _machineMaintenanceScheduleTypeManager;

        /// <summary>
        /// This is the machine that filters the main list; null means no filter, so every cached
        /// schedule type is shown. It is set by LoadControlsData and by the machine list selection
        /// handler.
        /// </summary>
        Machine _machine;

        #endregion
        #region Properties

        /// <summary>
        /// Typed view of WorkingData; the getter returns null when the working data is not a
        /// MachineMaintenanceScheduleType.
        /// </summary>
        MachineMaintenanceScheduleType MachineMaintenanceScheduleType
        {
            get { return WorkingData as MachineMaintenanceScheduleType; }
            set { WorkingData = value; }
        }

        #endregion
        #region Constructors and Destructor

        public MachineMaintenanceScheduleTypeMaintenance()
        {
            InitializeComponent();
        }

        #endregion
        #region Methods

        #region Initialization

        /// <summary>
        /// The manager, module codes and MainListControl are assigned before base.Initialize so
        /// they are already set when the base runs; LoadMainListControlData does nothing while the
        /// manager or MainListControl is null.
        /// </summary>
        public override void Initialize()
        {
            // Business logic
            _machineMaintenanceScheduleTypeManager = ManagerFactory.GetInstance().GetManager<IMachineMaintenanceScheduleTypeManager>();

            // Window module code
            MaintenanceModuleCode = "804";
            MaintenanceModulePermissionCode = "804001";

            MainListControl = machineMaintenanceScheduleTypeListListView;

            // Then call the base initilize
            base.Initialize();
        }

        protected override void LoadControlsData()
        {
            // The side list must be filled first because the selection below reads its Items.
            LoadMachineListListViewData();

            // IsProcessing stays true while SelectedIndex is set, so
            // MachineListListView_SelectionChanged returns early and _machine is assigned directly
            // below instead.
            IsProcessing = true;

            int selectedIndex = -1;

            if (machineListListView.Items.Count > 0)
            {
                selectedIndex = 0;
            }

            // Set the current index
            machineListListView.SelectedIndex = selectedIndex;

            // Execute the list view selected item changed right away because
            // the selected index will not change because the list view is not
            // visible
            if (selectedIndex != -1)
            {
                // Items is the sorted view, so index 0 is the first machine by MachineNumber. For
                // example, with three cached machines the main list is later filtered to the first
                // one in that order.
                _machine = machineListListView.Items.GetItemAt(selectedIndex) as Machine;
            }
            else
            {
                // An empty machine list leaves _machine null, so the main list shows every
                // schedule type.
                _machine = null;
            }

            IsProcessing = false;

            // Both machine controls and _machine are ready before the base load runs.
            LoadMachineComboBoxData();

            // Do the base first
            base.LoadControlsData();
        }

        void LoadMachineListListViewData()
        {
            IsProcessing = true;

            // Clearing ItemsSource detaches any earlier collection before the cached machines are
            // bound again.
            machineListListView.ItemsSource = null;

            GenericUtil<Machine>.LoadListViewCachedData(CachedData.MachineFromCurrentDivisionList, machineListListView);

            // Sorting is applied to the view, not the cached list, so CachedData keeps its own
            // order.
            machineListListView.Items.SortDescriptions.Add(new SortDescription("MachineNumber", ListSortDirection.Ascending));

            SetupMachineListListView();

            IsProcessing = false;
        }

        void SetupMachineListListView()
        {
            // Create the columns
            GridView newGridView = new GridView();
            newGridView.AllowsColumnReorder = true;

            // Make sure the column are blank
            newGridView.Columns.Clear();

            // Machine Number column
            GridViewColumn newColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Machine"), TextAlignment.Center, "MachineNumber", TextAlignment.Left, null, Double.NaN);
            // Insert positions 0 and 1 set the initial order, number then description; both bind
            // by property name to Machine.
            newGridView.Columns.Insert(0, newColumn);

            // Description column
            newColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Description"), TextAlignment.Center, "MachineDescription", TextAlignment.Left, null, Double.NaN);
            newGridView.Columns.Insert(1, newColumn);

            // Assing the column template tot the grid view
            machineListListView.View = newGridView;
        }

        void LoadMachineComboBoxData()
        {
            IsProcessing = true;

            // The combo box uses the same cached division machine list as the side list, but it is
            // sorted by description instead of number.
            GenericUtil<Machine>.LoadComboBoxCachedData(CachedData.MachineFromCurrentDivisionList, machineComboBox);

            machineComboBox.Items.SortDescriptions.Add(new SortDescription("MachineDescription", ListSortDirection.Ascending));

            SetupMachineComboBox();

            IsProcessing = false;
        }

        void SetupMachineComboBox()
        {
            // Set the display member
            machineComboBox.DisplayMemberPath = "MachineDescription";

            // Make sure the column are blank
            machineComboBox.Columns.Clear();

            // Machine Number column
            int columnPosition = 0;

            LorraniaDataGridTextColumn machineNumberColumn = new LorraniaDataGridTextColumn();
            machineNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MachineNumber"));
            machineNumberColumn.ColumnMode = ColumnMode.ReadOnly;
            // Bindings resolve by property name at run time, so renaming a Machine property leaves
            // the column blank instead of failing to compile.
            machineNumberColumn.Binding = new Binding("MachineNumber");
            machineNumberColumn.Width = DataGridLength.Auto;

            // columnPosition advances after each insert, so the columns appear in the order they
            // are created.
            machineComboBox.Columns.Insert(columnPosition, machineNumberColumn);
            columnPosition++;

            // Description column
            LorraniaDataGridTextColumn descriptionColumn = new LorraniaDataGridTextColumn();
            descriptionColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            descriptionColumn.ColumnMode = ColumnMode.ReadOnly;
            descriptionColumn.Binding = new Binding("MachineDescription");
            descriptionColumn.Width = DataGridLength.Auto;

            machineComboBox.Columns.Insert(columnPosition, descriptionColumn);
            columnPosition++;
        }

        #endregion
        #region Load Data
        protected override void LoadMainListControlData()
        {
            ObservableCollection<MachineMaintenanceScheduleType> machineMaintenanceScheduleTypeList;

            // Without a manager or list control the method returns without loading and without
            // calling the base.
            if (_machineMaintenanceScheduleTypeManager != null && MainListControl != null)
            {
                IsProcessing = true;

                // Check if there is data in the filter
                if (_machine != null)
                {
                    // Filters the whole cached list in memory on MachineFK. For example, a
                    // _machine.Id of 7 keeps only rows whose MachineFK is 7, and no matches gives
                    // an empty list view.
                    machineMaintenanceScheduleTypeList = new ObservableCollection<MachineMaintenanceScheduleType>(CachedData.MachineMaintenanceScheduleTypeList.Where(mmst => mmst.MachineFK == _machine.Id).ToList());

                    GenericUtil<MachineMaintenanceScheduleType>.LoadListViewCachedData(machineMaintenanceScheduleTypeList, MainListControl as LorraniaListView);
                }
                else
                {
                    // With no machine picked, for example after Show All or when no machines are
                    // cached, the cached list itself is bound unfiltered.
                    GenericUtil<MachineMaintenanceScheduleType>.LoadListViewCachedData(CachedData.MachineMaintenanceScheduleTypeList, MainListControl as LorraniaListView);
                }   // if (_machine != null)
                IsProcessing = false;

                base.LoadMainListControlData();
            }  // if (_machineMaintenanceScheduleTypeManager != null && MainListControl != null)
        }

        protected override void SetupMainListControl()
        {
            // Create the columns
            GridView newGridView = new GridView();
            // Columns can be dragged into a new order; Code and Description are properties of the
            // schedule type rows.
            newGridView.AllowsColumnReorder = true;

            // Make sure the column are blank
            newGridView.Columns.Clear();

            // Code column
            GridViewColumn newColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Code"), TextAlignment.Center, "Code", TextAlignment.Left, null, Double.NaN);
            newGridView.Columns.Insert(0, newColumn);

            // Description column
            newColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Description"), TextAlignment.Center, "Description", TextAlignment.Left, null, Double.NaN);
            newGridView.Columns.Insert(1, newColumn);

            // Assing the column template tot the grid view
            machineMaintenanceScheduleTypeListListView.View = newGridView;
        }
        #endregion
        #region Details Operations

        #region Create New Related Methods

        protected override void CreateData()
        {
            // A new, empty entity replaces WorkingData through the typed property.
            MachineMaintenanceScheduleType = new MachineMaintenanceScheduleType();
        }

        protected override void SetBinding()
        {
            // Binding me
            machineComboBox.SetBinding(LorraniaMultiColumnComboBox.SelectedItemProperty, "Machine");
            codeTextBox.SetBinding(LorraniaTextBox.TextProperty, "Code");
            // The description and notes controls wrap an inner TextBox, so the binding goes on
            // that inner Text property.
            descriptionTextBox.TextBox.SetBinding(TextBox.TextProperty, "Description");
            notesTextBox.TextBox.SetBinding(TextBox.TextProperty, "Notes");
        }

        protected override void SetControlsStatus()
        {
            // Check for access privilege
            if (MaintenancePermission.AccessPrivilege != true)
            {
                // Close this window since there is nothing to show here
                CloseWindow();

                // Returning here skips the enable rules below, since the window is closing.
                return;
            }

            // New records follow the add right and existing records follow the modify right.
            // Convert.ToBoolean turns a null privilege into false, which disables the field.
            if (IsNew)
            {
                machineComboBox.IsEnabled = Convert.ToBoolean(MaintenancePermission.AddPrivilege);
                codeTextBox.IsEnabled = Convert.ToBoolean(MaintenancePermission.AddPrivilege);
                descriptionTextBox.IsEnabled = Convert.ToBoolean(MaintenancePermission.AddPrivilege);
                notesTextBox.IsEnabled = Convert.ToBoolean(MaintenancePermission.AddPrivilege);
            }
            else
            {
                machineComboBox.IsEnabled = Convert.ToBoolean(MaintenancePermission.ModifyPrivilege);
                codeTextBox.IsEnabled = Convert.ToBoolean(MaintenancePermission.ModifyPrivilege);
                descriptionTextBox.IsEnabled = Convert.ToBoolean(MaintenancePermission.ModifyPrivilege);
                notesTextBox.IsEnabled = Convert.ToBoolean(MaintenancePermission.ModifyPrivilege);
            }
        }

        protected override void SetMainButtonsStatus()
        {
            // A new record can't be created again or deleted. Save and Reset are enabled only
            // while IsEdit is true and the matching add or modify right is held. An existing
            // record can be deleted with the delete right alone.
            if (IsNew)
            {
                // New button
                newButton.IsEnabled = false;

                // Save, Reset button
                if (IsEdit)
                {
                    saveButton.IsEnabled = Convert.ToBoolean(MaintenancePermission.AddPrivilege);
                    resetButton.IsEnabled = Convert.ToBoolean(MaintenancePermission.AddPrivilege);
                }
                else
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }

                // Delete button
                deleteButton.IsEnabled = false;
            }
            else
            {
                // New button
                newButton.IsEnabled = Convert.ToBoolean(MaintenancePermission.AddPrivilege);

                // Save, Reset button
                if (IsEdit)
                {
                    saveButton.IsEnabled = Convert.ToBoolean(MaintenancePermission.ModifyPrivilege);
                    resetButton.IsEnabled = Convert.ToBoolean(MaintenancePermission.ModifyPrivilege);
                }
                else
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }

                // Delete button
                deleteButton.IsEnabled = Convert.ToBoolean(MaintenancePermission.DeletePrivilege);
            }
        }

        protected override void SetupControlsForCreateNew()
        {
            // Set the focus in the first input control
            machineComboBox.Focus();

            // Then call the base
            base.SetupControlsForCreateNew();
        }

        #endregion
        #region Save, Reset Related Methods

        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase refreshData = null;

            MachineMaintenanceScheduleType machineMaintenanceScheduleType = existData as MachineMaintenanceScheduleType;

            // Get and transaction the data
            if (machineMaintenanceScheduleType != null && _machineMaintenanceScheduleTypeManager != null)
            {
                // Reloads the record by Id from the manager. The result is null when the input is
                // not a schedule type or when no manager is set.
                refreshData = _machineMaintenanceScheduleTypeManager.FindById(machineMaintenanceScheduleType.Id);
            }

            return refreshData;
        }

        protected override void SetupControlsForOpenExist()
        {
            machineComboBox.Focus();

            // Then call the base
            base.SetupControlsForOpenExist();
        }

        protected override bool ValidateSaveData()
        {
            // Description cannot be empty
            if (descriptionTextBox.Text.Trim() == string.Empty)
            {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DescriptionBlankValidationDialogMessage"));
                descriptionTextBox.Focus();

                return false;
            }

            return true;
        }

        protected override bool SaveData()
        {
            // Then save the data
            if (MachineMaintenanceScheduleType != null && _machineMaintenanceScheduleTypeManager != null)
            {
                IsProcessing = true;

                try
                {
                    _machineMaintenanceScheduleTypeManager.Save(MachineMaintenanceScheduleType);

                    // IsEdit is cleared only after a successful save, so after a failure the
                    // record stays in edit state.
                    IsEdit = false;
                }
                catch (Exception exc)
                {
                    // The full exception text goes into the message, and IsProcessing is reset
                    // before returning so later handlers are not blocked.
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", exc.ToString()));
                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        protected override void EndSaveData()
        {
            // Reload the machine maintenance schedule type list
            CachedData.LoadMachineMaintenanceScheduleTypeList();

            // Call the base
            base.EndSaveData();
        }

        #endregion
        #region Delete Data Related Methods
        protected override bool DeleteData()
        {
            // Delete the data
            if (MachineMaintenanceScheduleType != null && _machineMaintenanceScheduleTypeManager != null)
            {
                IsProcessing = true;

                try
                {
                    _machineMaintenanceScheduleTypeManager.Delete(MachineMaintenanceScheduleType);

                    IsEdit = false;
                }
                catch (Exception exc)
                {
                    // IsProcessing is reset before the early return so the selection handler keeps
                    // working afterwards.
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", exc.ToString()));
                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        protected override void EndDeleteData()
        {
            // Reload the machine maintenance schedule type list
            CachedData.LoadMachineMaintenanceScheduleTypeList();

            // Call the base
            base.EndDeleteData();
        }
        #endregion

        #endregion
        #endregion
        #region Events Handlers

        private void ShowAllButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // If a machine was selected, clearing the selection raises SelectionChanged with no
            // item, which sets _machine to null and reloads the unfiltered list.
            machineListListView.SelectedIndex = -1;
        }

        void MachineListListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // This is ignored while IsProcessing is set, so rebuilding or selecting in code does
            // not trigger a reload.
            if (IsProcessing)
                return;

            _machine = machineListListView.SelectedItem as Machine;

            // A null SelectedItem sets _machine to null, so the reload shows every schedule type.
            LoadMainListControlData();
        }
        #endregion
    }
}
