/*
 * Lists the integrity checks for the current project in a data grid and runs the ones the user
 * ticks. Initialize gets the manager and gives the grid to the base dialog as its main list.
 * SearchData fetches the checks, and LoadMainListControlData binds them and rebuilds the columns.
 * The IsProcessing flag is shared by the grid and select-all handlers: while it is set they return
 * at once, so bulk changes made in code do not trigger button refreshes or further select-all
 * passes. Run executes each ticked check in turn and replaces its row with a freshly loaded copy.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.Controls;
using Lorrania.Client.Security;
using Lorrania.Client.Util;
using Lorrania.Client.Setup;
using Lorrania.Client.Controls;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Resources;

namespace Lorrania.Maintenance
{
    public partial class IntegrityCheckRun : LorraniaSearchDialogUserControl
    {
        private IIntegrityCheckManager _integrityCheckManager;

        private SecurityGroupModulePermission _runPermission;

        public IntegrityCheckRun()
        {
            InitializeComponent();
        }

        #region "Initialize Routines"

        public override void Initialize()
        {
            _integrityCheckManager = ManagerFactory.GetInstance().GetManager<IIntegrityCheckManager>();

            MainListControl = integrityCheckDataGrid;

            base.Initialize();
        }

        protected override void LoadSecurityPermissions()
        {
            _runPermission = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "044", "044001");

            base.LoadSecurityPermissions();
        }

        protected override void SetControlsStatus()
        {
            // The lifted ! keeps a null privilege null, and ?? true then turns that into a close.
            // The dialog therefore stays open only when AccessPrivilege is exactly true; false or
            // null both close it.
            if (!_runPermission.AccessPrivilege ?? true)
            {
                CloseWindow();
                return;
            }

            base.SetControlsStatus();
        }
        #endregion

        #region "Controls Functions"

        protected override void SetMainButtonsStatus()
        {
            var enabled = false;

            // ItemsSource is null when the last load had no result, and the as cast then leaves
            // the Run button disabled.
            var _integrityCheckList = integrityCheckDataGrid.ItemsSource as ObservableCollection<IntegrityCheck>;

            if (_integrityCheckList != null)
            {
                // Run is enabled only while at least one row has Selected set. For example, three
                // rows with one ticked enables it, and none ticked disables it.
                var itemList = _integrityCheckList.Where(integrityCheck1 => integrityCheck1.Selected).ToList();

                if (itemList != null && itemList.Count > 0)
                {
                    enabled = true;
                }
            }

            runButton.IsEnabled = enabled;
        }

        protected override void SetupControls()
        {
            Search();

            integrityCheckDataGrid.Focus();
        }

        protected override object SearchData()
        {
            object result = null;

            // A null from the manager gives a null result, which LoadMainListControlData treats as
            // no rows.
            var _integrityCheckList = _integrityCheckManager.FindByProject(UserContext.Project);

            if (_integrityCheckList != null)
            {
                result = new ObservableCollection<IntegrityCheck>(_integrityCheckList);
            }

            return result;
        }

        protected override void LoadMainListControlData(object resultData)
        {
            // Set so the cell-change and select-all handlers ignore any events raised while the
            // source and columns are swapped.
            IsProcessing = true;

            // Cleared first, so a result that is not an ObservableCollection<IntegrityCheck>
            // leaves an empty grid instead of the previous rows.
            integrityCheckDataGrid.ItemsSource = null;

            var _integrityCheckList = resultData as ObservableCollection<IntegrityCheck>;

            if (_integrityCheckList != null)
            {
                integrityCheckDataGrid.ItemsSource = _integrityCheckList;
            }

            SetupMainListControl();

            IsProcessing = false;
        }

        private void SetupMainListControl()
        {
            // Columns are rebuilt from scratch on every load, and Index keeps them in the order
            // Select, Description, LastRunTime, Successful, Status. Only the Select column uses
            // ColumnMode.Fixed; its Selected binding is what SetMainButtonsStatus and Run read.
            integrityCheckDataGrid.Columns.Clear();

            int Index = 0;
            var column = new LorraniaDataGridCheckBoxColumn();
            column.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Select"));
            column.ColumnMode = ColumnMode.Fixed;
            column.Binding = new System.Windows.Data.Binding("Selected");
            column.Width = DataGridLength.Auto;

            integrityCheckDataGrid.Columns.Insert(Index, column);
            Index += 1;

            var column1 = new LorraniaDataGridTextColumn();
            column1.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            column1.ColumnMode = ColumnMode.Auto;
            column1.Binding = new System.Windows.Data.Binding("Description");
            column1.Width = DataGridLength.Auto;

            integrityCheckDataGrid.Columns.Insert(Index, column1);
            Index += 1;

            var column2 = new LorraniaDataGridDateTimeColumn();
            column2.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LastRunTime"));
            column2.ColumnMode = ColumnMode.Auto;
            column2.Binding = new System.Windows.Data.Binding("LastRunTime");
            column2.Width = DataGridLength.Auto;

            integrityCheckDataGrid.Columns.Insert(Index, column2);
            Index += 1;

            var column3 = new LorraniaDataGridCheckBoxColumn();
            column3.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Successful"));
            column3.ColumnMode = ColumnMode.Auto;
            column3.Binding = new System.Windows.Data.Binding("IsSuccessful");
            column3.Width = DataGridLength.Auto;

            integrityCheckDataGrid.Columns.Insert(Index, column3);
            Index += 1;

            var column4 = new LorraniaDataGridTextColumn();
            column4.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Status"));
            column4.ColumnMode = ColumnMode.Auto;
            column4.Binding = new System.Windows.Data.Binding("Status");
            column4.Width = DataGridLength.Auto;

            integrityCheckDataGrid.Columns.Insert(Index, column4);
            Index += 1;
        }

        private void IntegrityCheckDataGrid_CellValueChanged(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            SetMainButtonsStatus();
        }

        private void SelectAllCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            SetSelectStatus(true);
        }

        private void SetSelectStatus(bool status)
        {
            // IsProcessing is held while every row is ticked or cleared, so the guarded handlers
            // skip any events these changes raise. The button state is then updated once at the
            // end.
            IsProcessing = true;

            var integrityCheckList = integrityCheckDataGrid.ItemsSource as ObservableCollection<IntegrityCheck>;

            for (int i = 0, count = integrityCheckList.Count; i < count; i++)
            {
                var integrityCheck = integrityCheckList[i];

                integrityCheck.Selected = status;
            }

            IsProcessing = false;

            SetMainButtonsStatus();
        }

        private void SelectAllCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            SetSelectStatus(false);
        }

        private void RunButton_Click(object sender, RoutedEventArgs e)
        {
            Run();
        }

        private void Run()
        {
            if (_integrityCheckManager == null)
            {
                return;
            }

            IsProcessing = true;
            var selectedIndex = integrityCheckDataGrid.SelectedIndex;
            var integrityCheckList = integrityCheckDataGrid.ItemsSource as ObservableCollection<IntegrityCheck>;

            // Rows not chosen for this run have their Status cleared, so afterwards only the rows
            // just run show Running or Completed.
            var itemList = integrityCheckList.Where(integrityCheck1 => !integrityCheck1.Selected).ToList();

            var count = itemList.Count;

            for (var i = 0; i < count; i++)
            {
                var integrityCheck = itemList[i];

                integrityCheck.Status = string.Empty;
            }

            itemList = integrityCheckList.Where(integrityCheck1 => integrityCheck1.Selected).ToList();

            count = itemList.Count;

            for (var i = 0; i < count; i++)
            {
                var integrityCheck = itemList[i];

                // This is set before the call. If FindById below returns null, the row keeps this
                // status.
                integrityCheck.Status = LorraniaGUILanguage.GetGUIText("Common", "Running");

                // RequiredDivision is a nullable flag; only an explicit true attaches the user's
                // current division before the run.
                if (integrityCheck.RequiredDivision != null && integrityCheck.RequiredDivision == true)
                {
                    integrityCheck.Division = UserContext.CurrentDivision;
                }

                _integrityCheckManager.Run(integrityCheck);

                // The check is reloaded after running, so the row shows the values stored by the
                // run rather than the copy held before it.
                var updatedIntegrityCheck = _integrityCheckManager.FindById(integrityCheck.Id);

                if (updatedIntegrityCheck != null)
                {
                    updatedIntegrityCheck.Status = LorraniaGUILanguage.GetGUIText("Common", "Completed");

                    // The fresh copy takes the old row's position; for example, a check at index 2
                    // is removed and its reloaded copy is inserted at index 2. itemList is a
                    // separate list, so changing the collection does not disturb this loop.
                    var index = integrityCheckList.IndexOf(integrityCheck);

                    integrityCheckList.Remove(integrityCheck);
                    integrityCheckList.Insert(index, updatedIntegrityCheck);
                }
            }

            // If this raises the Unchecked handler, IsProcessing is still set, so the handler
            // returns without clearing the row ticks.
            selectAllCheckBox.IsChecked = false;

            // The Remove and Insert above can move the grid's current row, so the index captured
            // before the run is restored.
            integrityCheckDataGrid.SelectedIndex = selectedIndex;

            IsProcessing = false;
        }

        #endregion
    }
}
