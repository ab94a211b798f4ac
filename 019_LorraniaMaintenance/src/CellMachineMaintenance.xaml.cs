/*
 * Edits one cell-machine record, which links a machine to a cell. The user picks a work center,
 * and the machine list then fills with that center's machines from the current division's cache,
 * minus every machine that any cell already holds. `_allCellMachines` must be loaded by
 * `SetupControls` before a work center change fills the machine list, because the exclusion step
 * reads it. On save, the selected machine is fetched again by Id from the machine manager and
 * assigned to the entity.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Controls.AdvControls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Maintenance
{
    /// <summary>
    /// Interaction logic for CellMachineMaintenance.xaml
    /// </summary>
    public partial class CellMachineMaintenance : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// Obtained in `Initialize`; `GetData` skips its `FindById` lookup while this is still
        /// null.
        /// </summary>
        private ICellMachineManager _cellMachineManager;
        private IMachineManager _machineManager;
        /// <summary>
        /// Every cell machine returned by `FindAll`, across all cells, loaded in `SetupControls`.
        /// Any machine whose Id appears here as `MachineFK` is left out of the machine list.
        /// </summary>
        private System.Collections.Generic.List<CellMachine> _allCellMachines;

        /// <summary>
        /// Typed view of `WorkingData`; the getter yields null when the working data is not a
        /// `CellMachine`.
        /// </summary>
        private CellMachine CellMachine
        {
            get { return WorkingData as CellMachine; }
            set { WorkingData = value; }
        }

        public CellMachineMaintenance(CellMachine currentCellMachine)
        {
            // The passed entity is stored as `EditData` before the XAML is built.
            EditData = currentCellMachine;
            InitializeComponent();
        }

        public override void Initialize()
        {
            // Both managers are resolved before `base.Initialize()` runs.
            _cellMachineManager = ManagerFactory.GetInstance().GetManager<ICellMachineManager>();
            _machineManager = ManagerFactory.GetInstance().GetManager<IMachineManager>();

            base.Initialize();
        }

        protected override void LoadControlsData()
        {
            // The work center list is filled before the base loading runs.
            LoadWorkCenterComboBox();
            base.LoadControlsData();
        }

        private void LoadWorkCenterComboBox()
        {
            IsProcessing = true;
            GenericUtil<WorkCenter>.LoadComboBoxCachedData(CachedData.WorkCenterFromCurrentDivisionList, workCenterComboBox.ComboBox);
            // The work center combo is sorted ascending by `Description` and shows that same
            // property.
            workCenterComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            workCenterComboBox.DisplayMemberPath = "Description";
            IsProcessing = false;
        }

        private void WorkCenterComboBox_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // A cleared selection, such as the null that `SetupControlsForOpenExist` sets when a
            // machine is not cached, returns early and leaves the machine list unchanged.
            WorkCenter currentWorkCenter = workCenterComboBox.ComboBox.SelectedItem as WorkCenter;
            if (currentWorkCenter == null)
            {
                return;
            }

            LoadMachineComboBoxData(currentWorkCenter.Id);
        }

        private void LoadMachineComboBoxData(int workCenterId)
        {
            IsProcessing = true;

            // Only machines whose `WorkCenterFK` equals the chosen center's Id are kept, and
            // `ToList` yields a new list that `RemoveCurrentMachines` can shrink in place.
            var results = CachedData.MachineFromCurrentDivisionList.Where(m => m.WorkCenterFK == workCenterId).ToList();
            results = RemoveCurrentMachines(results);
            var datas = new System.Collections.ObjectModel.ObservableCollection<Machine>(results);
            GenericUtil<Machine>.LoadComboBoxCachedData(datas, machineComboBox);
            SetupMachineComboBoxData();
            // An empty result leaves the machine combo with no selection; otherwise the first row
            // is preselected.
            if (datas.Count > 0)
            {
                machineComboBox.SelectedIndex = 0;
            }

            IsProcessing = false;
        }

        private void SetupMachineComboBoxData()
        {
            // Rows sort by `MachineNumber`, and that property is the text shown for the chosen
            // item.
            machineComboBox.Items.SortDescriptions.Add(new SortDescription("MachineNumber", ListSortDirection.Ascending));
            machineComboBox.DisplayMemberPath = "MachineNumber";

            // The columns are cleared first, so reloading for another work center rebuilds the
            // same six columns instead of adding more.
            machineComboBox.Columns.Clear();
            // `index` places the columns in order: work center, number, description, type, status,
            // site.
            int index = 0;

            var columnWorkCenter = new LorraniaDataGridTextColumn();
            columnWorkCenter.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkCenter"));
            columnWorkCenter.ColumnMode = ColumnMode.Fixed;
            columnWorkCenter.Binding = new System.Windows.Data.Binding("WorkCenter.Description");
            columnWorkCenter.Width = DataGridLength.Auto;
            machineComboBox.Columns.Insert(index, columnWorkCenter);
            index++;

            var columnNumber = new LorraniaDataGridTextColumn();
            columnNumber.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MachineNumberShort"));
            columnNumber.ColumnMode = ColumnMode.Fixed;
            columnNumber.Binding = new System.Windows.Data.Binding("MachineNumber");
            columnNumber.Width = DataGridLength.Auto;
            machineComboBox.Columns.Insert(index, columnNumber);
            index++;

            var columnDescription = new LorraniaDataGridTextColumn();
            columnDescription.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            columnDescription.ColumnMode = ColumnMode.Fixed;
            columnDescription.Binding = new System.Windows.Data.Binding("MachineDescription");
            columnDescription.Width = DataGridLength.Auto;
            machineComboBox.Columns.Insert(index, columnDescription);
            index++;

            var columnType = new LorraniaDataGridTextColumn();
            columnType.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Type"));
            columnType.ColumnMode = ColumnMode.Fixed;
            columnType.Binding = new System.Windows.Data.Binding("MachineType.Description");
            columnType.Width = DataGridLength.Auto;
            machineComboBox.Columns.Insert(index, columnType);
            index++;

            var columnStatus = new LorraniaDataGridTextColumn();
            columnStatus.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Status"));
            columnStatus.ColumnMode = ColumnMode.Fixed;
            columnStatus.Binding = new System.Windows.Data.Binding("MachineStatus.Description");
            columnStatus.Width = DataGridLength.Auto;
            machineComboBox.Columns.Insert(index, columnStatus);
            index++;

            var columnSite = new LorraniaDataGridTextColumn();
            columnSite.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Site"));
            columnSite.ColumnMode = ColumnMode.Fixed;
            columnSite.Binding = new System.Windows.Data.Binding("Site.Description");
            columnSite.Width = DataGridLength.Auto;
            machineComboBox.Columns.Insert(index, columnSite);
            index++;
        }

        /// <summary>
        /// 过滤掉Cell里已存在的Machine， 应该在Machine的基础数量里，不仅仅是当前WorkCenter里的Machine
        /// </summary>
        private System.Collections.Generic.List<Machine> RemoveCurrentMachines(System.Collections.Generic.List<Machine> resutls)
        {
            // Removing shifts later items down, so `i` is stepped back to recheck the same slot.
            // Example: with [A, B, C] where B is already used, i=1 removes B, `i--` makes 0, and
            // the loop moves on to 1, which is now C.
            for (int i = 0; i < resutls.Count; i++)
            {
                Machine machine = resutls[i];
                CellMachine exist = _allCellMachines.Where(cm => cm.MachineFK == machine.Id).FirstOrDefault();

                if (exist != null)
                {
                    resutls.RemoveAt(i);
                    i--;
                }
            }
            // The passed list itself is mutated and returned.
            return resutls;
        }

        protected override void SetupControls()
        {
            // Loads the full cell-machine list that the machine-list exclusion depends on.
            _allCellMachines = _cellMachineManager.FindAll();
        }

        protected override void CreateData()
        {
            CellMachine = new CellMachine();
        }

        protected override void SetupControlsForCreateNew()
        {
            // When at least one work center exists, a new record starts with the first one
            // selected.
            if (workCenterComboBox.ComboBox.Items.Count > 0)
            {
                workCenterComboBox.ComboBox.SelectedIndex = 0;
            }
            machineComboBox.Focus();
            base.SetupControlsForCreateNew();
        }

        protected override void SetMainButtonsStatus()
        {
            // Reset is enabled only while an existing record is being edited.
            if (!IsEdit)
            {
                resetButton.IsEnabled = false;
                return;
            }
            resetButton.IsEnabled = true;
        }

        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase result = null;

            CellMachine cellMachine = existData as CellMachine;
            if (cellMachine != null)
            {
                // An unsaved entity is copied, children included, into a fresh instance. A saved
                // one is reloaded by Id instead. Null is returned for a non-`CellMachine` input,
                // or for a saved one when no manager is set.
                if (cellMachine.IsNew)
                {
                    CellMachine newCellMachine = new CellMachine();
                    newCellMachine.CopyIncludeChildrenFrom(cellMachine);
                    result = newCellMachine;
                }
                else if (_cellMachineManager != null)
                {
                    result = _cellMachineManager.FindById(cellMachine.Id);
                }
            }

            return result;
        }

        protected override void SetupControlsForOpenExist()
        {
            // The work center is found through the record's machine in the current division cache.
            // If that machine is not cached, the work center selection is set to null.
            Machine currentMachine = CachedData.MachineFromCurrentDivisionList.Where(m => m.Id == CellMachine.MachineFK).FirstOrDefault();
            workCenterComboBox.ComboBox.SelectedItem = currentMachine != null ? currentMachine.WorkCenter : null;
            base.SetupControlsForOpenExist();
        }

        protected override void CorrectSaveData()
        {
            // A machine must be selected here, because `m.Id` is read without a null check.
            Machine m = machineComboBox.SelectedItem as Machine;
            // The entity receives the manager's copy of the machine rather than the cached combo
            // item.
            CellMachine.Machine = _machineManager.FindById(m.Id);
        }

    }
}
