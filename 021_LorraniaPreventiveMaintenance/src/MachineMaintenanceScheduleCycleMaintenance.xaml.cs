/*
 * Provides the dialog for editing a machine maintenance schedule's cycle: when it starts, how
 * often it repeats, when it falls due and how long the machine is expected to be down. Initialize
 * fetches the schedule manager and the cached cycle types. LoadControlsData then fills the
 * start-hour list and three type lists from those cycle types. SetBinding ties each control to a
 * schedule property. GetData supplies the record to edit: a copy for a new schedule, or a fresh
 * load by Id for a saved one. ValidateSaveData stops a save at the first empty field.
 */
using System.Collections.Generic;
using System.Linq;

using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.PreventiveMaintenance
{
    public partial class MachineMaintenanceScheduleCycleMaintenance : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// Manager used by GetData to reload a saved schedule by Id; it stays null until Initialize
        /// runs.
        /// </summary>
        IMachineMaintenanceScheduleManager _machineMaintenanceScheduleManager;
        /// <summary>
        /// Cycle types taken from the client cache; each of the filter helpers below reads it, so
        /// it must be set before LoadControlsData runs.
        /// </summary>
        System.Collections.ObjectModel.ObservableCollection<MachineMaintenanceCycleType> _machineMaintenanceCycleTypeList;

        #region Properties

        /// <summary>
        /// Typed view of the base class's WorkingData; the "as" cast gives null when WorkingData
        /// holds anything other than a schedule.
        /// </summary>
        private MachineMaintenanceSchedule MachineMaintenanceSchedule
        {
            get { return WorkingData as MachineMaintenanceSchedule; }
            set { WorkingData = value; }
        }

        #endregion

        #region Constructors

        public MachineMaintenanceScheduleCycleMaintenance(MachineMaintenanceSchedule currentMachineMaintenanceSchedule)
        {
            // The schedule is handed to the base class as EditData before the XAML controls are
            // built.
            EditData = currentMachineMaintenanceSchedule;
            InitializeComponent();
        }

        #endregion

        #region Methods

        #region Control Methods

        public override void Initialize()
        {
            // Both fields are filled before base.Initialize so that they are already in place for
            // any loading the base class starts.
            _machineMaintenanceScheduleManager = ManagerFactory.GetInstance().GetManager<IMachineMaintenanceScheduleManager>();
            _machineMaintenanceCycleTypeList = CachedData.MachineMaintenanceCycleTypeList;
            base.Initialize();
        }

        protected override void LoadControlsData()
        {
            // The four lists are filled before base.LoadControlsData, so their items exist by the
            // time anything later tries to select from them.
            LoadStartAtComboBoxData();
            LoadCycleRepeatTypeComboBoxData();
            LoadCycleDueByTypeComboBoxData();
            LoadCycleEstimateDownTimeTypeComboBoxData();
            base.LoadControlsData();
        }

        private void LoadStartAtComboBoxData()
        {
            // IsProcessing brackets each list rebuild and is reset to false once the items are in
            // place.
            IsProcessing = true;

            cycleStartAtComboBox.ComboBox.Items.Clear();
            // Adds 24 plain strings, "0:00" to "23:00", with no leading zero; since no
            // SelectedValuePath is set, the bound CycleStartAt shows a selection only when it
            // equals one of these strings, such as "7:00".
            for (int hourCounter = 0; hourCounter < 24; hourCounter++)
            {
                cycleStartAtComboBox.ComboBox.Items.Add(hourCounter + ":00");
            }

            IsProcessing = false;
        }

        private void LoadCycleRepeatTypeComboBoxData()
        {
            IsProcessing = true;

            // The repeat list takes every cached cycle type except the one with Code "001", while
            // the due-by and down-time lists take only that code plus "002" and "003".
            GenericUtil<MachineMaintenanceCycleType>.LoadComboBoxCachedData(FindAllWithout("001"), new System.Windows.Controls.ComboBox[] { cycleRepeatTypeComboBox.ComboBox });
            // Items are ordered by each cycle type's SortOrder, ascending, and DisplayMemberPath
            // shows its Description.
            cycleRepeatTypeComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("SortOrder", System.ComponentModel.ListSortDirection.Ascending));
            cycleRepeatTypeComboBox.ComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        private void LoadCycleDueByTypeComboBoxData()
        {
            IsProcessing = true;

            // FindSimplifiedList is called once per list, so the due-by and down-time combo boxes
            // each get their own collection, not a shared one.
            GenericUtil<MachineMaintenanceCycleType>.LoadComboBoxCachedData(FindSimplifiedList(), new System.Windows.Controls.ComboBox[] { cycleDueByTypeComboBox.ComboBox });
            cycleDueByTypeComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("SortOrder", System.ComponentModel.ListSortDirection.Ascending));
            cycleDueByTypeComboBox.ComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        private void LoadCycleEstimateDownTimeTypeComboBoxData()
        {
            IsProcessing = true;

            GenericUtil<MachineMaintenanceCycleType>.LoadComboBoxCachedData(FindSimplifiedList(), new System.Windows.Controls.ComboBox[] { cycleEstimateDownTimeTypeComboBox.ComboBox });
            cycleEstimateDownTimeTypeComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("SortOrder", System.ComponentModel.ListSortDirection.Ascending));
            cycleEstimateDownTimeTypeComboBox.ComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        private System.Collections.ObjectModel.ObservableCollection<MachineMaintenanceCycleType> FindAllWithout(string code)
        {
            // Keeps every cached type whose Code differs from the given code and wraps the result
            // in a new ObservableCollection; the types themselves are the cached objects, not
            // copies.
            System.Collections.Generic.List<MachineMaintenanceCycleType> machineMaintenanceCycleTypeList = (from m in _machineMaintenanceCycleTypeList where m.Code != code select m).ToList<MachineMaintenanceCycleType>();
            System.Collections.ObjectModel.ObservableCollection<MachineMaintenanceCycleType> machineMaintenanceCycleTypeObservableCollection = new System.Collections.ObjectModel.ObservableCollection<MachineMaintenanceCycleType>(machineMaintenanceCycleTypeList);
            return machineMaintenanceCycleTypeObservableCollection;
        }

        private System.Collections.ObjectModel.ObservableCollection<MachineMaintenanceCycleType> FindSimplifiedList()
        {
            // Keeps only the three listed codes; if the cache holds none of them, the result is an
            // empty collection and the list shows no choices.
            System.Collections.Generic.List<MachineMaintenanceCycleType> machineMaintenanceCycleTypeList = (from m in _machineMaintenanceCycleTypeList where m.Code == "001" || m.Code == "002" || m.Code == "003" select m).ToList<MachineMaintenanceCycleType>();
            System.Collections.ObjectModel.ObservableCollection<MachineMaintenanceCycleType> machineMaintenanceCycleTypeObservableCollection = new System.Collections.ObjectModel.ObservableCollection<MachineMaintenanceCycleType>(machineMaintenanceCycleTypeList);
            return machineMaintenanceCycleTypeObservableCollection;
        }

        protected override void SetBinding()
        {
            // Paths are resolved against the data context, which these bindings expect to be the
            // schedule.
            cycleStartFromDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "CycleStartFrom");
            cycleStartAtComboBox.ComboBox.SetBinding(System.Windows.Controls.ComboBox.SelectedValueProperty, "CycleStartAt");
            cycleRepeatTextBox.TextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "CycleRepeats");
            // The three type lists map to differently numbered properties: repeat type to
            // MachineMaintenanceCycleType2, due-by type to MachineMaintenanceCycleType, and
            // down-time type to MachineMaintenanceCycleType1. The binding is on SelectedItem, so a
            // stored type shows as selected only if it equals one of the cached items in that
            // list.
            cycleRepeatTypeComboBox.ComboBox.SetBinding(System.Windows.Controls.ComboBox.SelectedItemProperty, "MachineMaintenanceCycleType2");
            cycleDueByTextBox.TextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "CycleDueBy");
            cycleDueByTypeComboBox.ComboBox.SetBinding(System.Windows.Controls.ComboBox.SelectedItemProperty, "MachineMaintenanceCycleType");
            cycleEstimateDownTimeTextBox.TextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "CycleEstimateDownTime");
            cycleEstimateDownTimeTypeComboBox.ComboBox.SetBinding(System.Windows.Controls.ComboBox.SelectedItemProperty, "MachineMaintenanceCycleType1");
        }

        protected override void SetMainButtonsStatus()
        {
            // Reset is enabled only while editing an existing record and is disabled otherwise.
            if (IsEdit == false)
            {
                resetButton.IsEnabled = false;
            }
            else
            {
                resetButton.IsEnabled = true;
            }
        }

        #endregion Control Methods

        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            // Stays null when existData is not a schedule, or when the record is saved but the
            // manager was never obtained.
            BusinessEntityBase result = null;

            MachineMaintenanceSchedule existMachineMaintenanceSchedule = existData as MachineMaintenanceSchedule;
            if (existMachineMaintenanceSchedule != null)
            {
                if (existMachineMaintenanceSchedule.IsNew)
                {
                    // A new, unsaved schedule is not reloaded. Instead its values, children
                    // included, are copied into a fresh instance, so edits made in the dialog land
                    // on the copy rather than on the object passed in.
                    MachineMaintenanceSchedule newMachineMaintenanceScheduleData = new MachineMaintenanceSchedule();
                    newMachineMaintenanceScheduleData.CopyIncludeChildrenFrom(existMachineMaintenanceSchedule);
                    result = newMachineMaintenanceScheduleData;
                }
                else
                {
                    if (_machineMaintenanceScheduleManager != null)
                    {
                        // A saved schedule is read again by its Id, so the dialog edits the
                        // manager's current copy of the data instead of the caller's instance.
                        result = _machineMaintenanceScheduleManager.FindById(existMachineMaintenanceSchedule.Id);
                    }
                }
            }

            return result;
        }

        protected override void SetupControlsForOpenExist()
        {
            // Focus goes to the start date, the first field checked in ValidateSaveData, before
            // the base setup runs.
            cycleStartFromDatePicker.Focus();
            base.SetupControlsForOpenExist();
        }

        protected override bool ValidateSaveData()
        {
            // Checks go from top to bottom through the form. The first empty field shows a
            // warning, takes focus and ends the check with false, so the user sees only one
            // message at a time.
            if (cycleStartFromDatePicker.Value == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "StartFromBlankValidationDialogMessage"));
                cycleStartFromDatePicker.Focus();
                return false;
            }

            if (cycleStartAtComboBox.ComboBox.SelectedItem == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "StartAtBlankValidationDialogMessage"));
                cycleStartAtComboBox.Focus();
                return false;
            }

            // For the text boxes, only a null Value counts as blank; whatever other checks the box
            // applies to its input are not repeated here.
            if (cycleRepeatTextBox.TextBox.Value == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "CycleRepeatBlankValidationDialogMessage"));
                cycleRepeatTextBox.Focus();
                return false;
            }

            if (cycleRepeatTypeComboBox.ComboBox.SelectedItem == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "CycleRepeatTypeBlankValidationDialogMessage"));
                cycleRepeatTypeComboBox.Focus();
                return false;
            }

            if (cycleDueByTextBox.TextBox.Value == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "CycleDueByBlankValidationDialogMessage"));
                cycleDueByTextBox.Focus();
                return false;
            }

            if (cycleDueByTypeComboBox.ComboBox.SelectedItem == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "CycleDueByTypeBlankValidationDialogMessage"));
                cycleDueByTypeComboBox.Focus();
                return false;
            }

            if (cycleEstimateDownTimeTextBox.TextBox.Value == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "CycleEstimateDownTimeBlankValidationDialogMessage"));
                cycleEstimateDownTimeTextBox.Focus();
                return false;
            }

            if (cycleEstimateDownTimeTypeComboBox.ComboBox.SelectedItem == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "CycleEstimateDownTimeBlankValidationDialogMessage"));
                cycleEstimateDownTimeTypeComboBox.Focus();
                return false;
            }

            // Reached only when all eight fields hold a value.
            return true;
        }

        #endregion
    }
}
