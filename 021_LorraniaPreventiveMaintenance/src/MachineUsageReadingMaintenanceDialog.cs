/*
 * Edits one machine usage reading by filling in the steps of the
 * LorraniaMaintenanceDialogUserControl base. The constructor hands the reading to the base as
 * EditData and keeps the machine, whose Id and description the dialog uses. Initialize fetches the
 * reading manager before the base initializes. The reading being edited lives in the base's
 * WorkingData, which CreateData reaches through the MachineUsageReading property. LoadControlsData
 * fills and sorts the type list, SetBinding ties each field to a reading property, and GetData
 * decides whether to keep the in-memory reading or reload it by Id.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Client.Controls;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.PreventiveMaintenance
{
    /// <summary>
    /// Interaction logic for MachineUsageReadingMaintenanceDialog.xaml
    /// </summary>
    public partial class MachineUsageReadingMaintenanceDialog : LorraniaMaintenanceDialogUserControl
    {
        #region Member Variables

        /// <summary>
        /// Set in Initialize; GetData checks it for null, so a saved, unchanged reading cannot be
        /// reloaded until Initialize has run.
        /// </summary>
        IMachineUsageReadingManager _machineUsageReadingManager;
        /// <summary>
        /// The machine the reading belongs to; it must be non-null by the time SetBinding and
        /// CreateData run, since they read its description and Id.
        /// </summary>
        Machine _machine;

        #endregion

        #region Properties

        /// <summary>
        /// Typed view over WorkingData; the as-cast yields null when WorkingData holds anything
        /// other than a MachineUsageReading.
        /// </summary>
        MachineUsageReading MachineUsageReading
        {
            get { return WorkingData as MachineUsageReading; }
            set { WorkingData = value; }
        }

        #endregion

        #region Constructor

        public MachineUsageReadingMaintenanceDialog(MachineUsageReading machineUsageReading,
            Machine machine)
        {
            EditData = machineUsageReading;
            _machine = machine;
            InitializeComponent();
        }
        #endregion

        #region Public Functions

        public override void Initialize()
        {
            _machineUsageReadingManager = ManagerFactory.GetInstance().GetManager<IMachineUsageReadingManager>();
            base.Initialize();
        }
        #endregion

        #region Protected Functions

        /// <summary>
        /// Loads the controls data.
        /// </summary>
        protected override void LoadControlsData()
        {
            LoadMachineUsageReadingManagerTypeComboBoxData();
            base.LoadControlsData();
        }

        /// <summary>
        /// Loads the machine usage reading type combo box data.
        /// </summary>
        private void LoadMachineUsageReadingManagerTypeComboBoxData()
        {
            IsProcessing = true;
            GenericUtil<MachineUsageReadingType>.LoadComboBoxCachedData(CachedData.MachineUsageReadingTypeList,
                machineUsageReadingTypeComboBox.ComboBox);
            // The sort is applied to the combo box's item view, so types appear in ascending
            // SortOrder whatever order the cached list has; DisplayMemberPath then shows each
            // type's Description.
            machineUsageReadingTypeComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("SortOrder", System.ComponentModel.ListSortDirection.Ascending));
            machineUsageReadingTypeComboBox.ComboBox.DisplayMemberPath = "Description";
            IsProcessing = false;
        }

        /// <summary>
        /// Sets the binding.
        /// </summary>
        protected override void SetBinding()
        {
            // Set once as plain content rather than bound, so it shows the machine passed to the
            // constructor and does not follow later changes.
            machineLabel1.Content = _machine.MachineDescription;
            
            // Path-only bindings resolve against the control's inherited DataContext, so each
            // field edits the property named here on whatever object that context holds.
            commentTextBox.SetBinding(TextBox.TextProperty, "Comment");

            lastReadingTimeDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "LastReadingDate");

            machineUsageReadingTypeComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "MachineUsageReadingType");
            readerTextBox.SetBinding(LorraniaTextBox.TextProperty, "Reader");
            readingValueTextBox.SetBinding(LorraniaTextBox.TextProperty, "ReadingValue");

        }

        /// <summary>
        /// Sets the main buttons status.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            // Reset is enabled only when editing an existing reading; for a new one it stays
            // disabled.
            if (!IsEdit)
            {
                resetButton.IsEnabled = false;
            }
            else
            {
                resetButton.IsEnabled = true;
            }
        }

        /// <summary>
        /// Creates new data.
        /// </summary>
        protected override void CreateData()
        {
            MachineUsageReading = new MachineUsageReading();

            // A new reading starts dated today and is linked to the dialog's machine through
            // MachineFK before the base finishes creation.
            MachineUsageReading.LastReadingDate = DateTime.Today;
            MachineUsageReading.MachineFK = _machine.Id;
            base.CreateData();
        }

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <param name="existData">The exist data.</param>
        /// <returns></returns>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase data = null;

            MachineUsageReading pmPlan = existData as MachineUsageReading;

            // Null input, or an object that is not a MachineUsageReading, falls through and
            // returns null.
            if (pmPlan != null)
            {
                // A new or changed reading is returned as a copy, which keeps unsaved
                // edits; an unchanged one is reloaded from the manager by Id, so the dialog shows
                // the stored values.
                if (pmPlan.IsNew || pmPlan.IsChanged)
                {
                    MachineUsageReading copiedData = new MachineUsageReading();
                    copiedData.CopyIncludeChildrenFrom(pmPlan);
                    data = copiedData;
                }
                else if (_machineUsageReadingManager != null)
                {
                    data = _machineUsageReadingManager.FindById(pmPlan.Id);
                }
            }

            return data;
        }

        /// <summary>
        /// Setups the controls for create new.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            // Picks the first cached type whose Code is "001"; if none matches, FirstOrDefault
            // gives null and the combo box starts with no selection.
            var pmMeasurementUnitDefault = Lorrania.Services.Cache.CachedData.MachineUsageReadingTypeList.Where(m => m.Code == "001").FirstOrDefault();
            this.machineUsageReadingTypeComboBox.ComboBox.SelectedItem = pmMeasurementUnitDefault;

            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// Setups the controls for open exist.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
             base.SetupControlsForOpenExist();
        }

        protected override bool ValidateSaveData()
        {
            return true;
        }


        #endregion
    }
}
