/*
 * Runs a dialog that moves one machine from its current work center to another work center in the
 * current division. The constructor stores the current work center and the machine being edited.
 * LoadWorkCenterComboBox then lists every other work center in the division, and the label setup
 * shows the machine and its old center. When saving, ValidateSaveData runs a guard that requires a
 * choice. SaveData then reassigns the working machine's WorkCenter to a freshly fetched copy of
 * the chosen center.
 */
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Lorrania.Maintenance
{
    /// <summary>
    /// Interaction logic for MoveMachineMaintenance.xaml
    /// </summary>
    public partial class MoveMachineMaintenance : LorraniaMaintenanceDialogUserControl
    {
        #region Member

        /// <summary>
        /// Set in Initialize; GetData reads it only after a null check, so an existing machine
        /// cannot be reloaded until this is assigned.
        /// </summary>
        private IMachineManager _machineManager;
        private IWorkCenterManager _workCenterManager;
        /// <summary>
        /// The machine's present work center, used both to leave it out of the target list and to
        /// fill the old-center label.
        /// </summary>
        private WorkCenter _workCenter;

        #endregion Member

        #region Properties

        /// <summary>
        /// Typed view over WorkingData; it yields null when the working data is not a Machine.
        /// </summary>
        private Machine Machine
        {
            get { return WorkingData as Machine; }
            set { WorkingData = value; }
        }

        #endregion Properties

        #region Constructor

        public MoveMachineMaintenance(WorkCenter currentWorkCenter, Machine machine)
        {
            _workCenter = currentWorkCenter;
            EditData = machine;
            InitializeComponent();
        }

        #endregion Constructor

        #region Methods

        public override void Initialize()
        {
            // The manager is fetched before base.Initialize(), so it is in place for any reload
            // that the base setup triggers.
            _machineManager = ManagerFactory.GetInstance().GetManager<IMachineManager>();
            base.Initialize();
        }

        protected override void LoadControlsData()
        {
            LoadWorkCenterComboBox();
            base.LoadControlsData();
        }

        private void LoadWorkCenterComboBox()
        {
            IsProcessing = true;
            // Filtering by Id stops the machine from being moved onto the center it already
            // belongs to. For example, with division centers 1, 2 and 3 and a current center of 2,
            // the list holds 1 and 3.
            newWorkCenterComboBox.ComboBox.ItemsSource = CachedData.WorkCenterFromCurrentDivisionList.Where(wc => wc.Id != _workCenter.Id).ToList();
            newWorkCenterComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            newWorkCenterComboBox.DisplayMemberPath = "Description";
            IsProcessing = false;
        }

        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase data = null;
            Machine machine = existData as Machine;
            if (machine != null)
            {
                // A new machine has no stored row to reload, so a deep copy including children is
                // edited instead of the caller's object.
                if (machine.IsNew)
                {
                    Machine machienDataCopy = new Machine();
                    machienDataCopy.CopyIncludeChildrenFrom(machine);
                    data = machienDataCopy;
                }
                else
                {
                    if (_machineManager != null)
                    {
                        // An existing machine is re-read by Id, so edits apply to a fresh
                        // instance; a non-Machine input or an unset manager gives null.
                        data = _machineManager.FindById(machine.Id);
                    }
                }
            }
            return data;
        }

        protected override void SetupControlsForOpenExist()
        {
            machineLabel1.Content = Machine.MachineDescription;
            oldWorkCenterLabel1.Content = _workCenter.Description;
            base.SetupControlsForOpenExist();
        }

        protected override bool ValidateSaveData()
        {
            if (newWorkCenterComboBox.ComboBox.SelectedItem == null)
            {
                Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("MoveMachineMaintenance", "NoWorkCenterSelectedDialogMessage"));
                newWorkCenterComboBox.Focus();
                return false;
            }
            return true;
        }

        protected override bool SaveData()
        {
            // SaveData assumes a selection exists, which ValidateSaveData checks. It only changes
            // the in-memory WorkCenter, using the manager's instance rather than the cached combo
            // item.
            _workCenterManager = ManagerFactory.GetInstance().GetManager<IWorkCenterManager>();
            WorkCenter workCenter = newWorkCenterComboBox.ComboBox.SelectedItem as WorkCenter;
            Machine.WorkCenter = _workCenterManager.FindById(workCenter.Id);
            
            return true;
        }

        #endregion Methods
    }
}
