/*
 * Provides a WPF maintenance screen for time-clock accrual records by overriding the hooks of a
 * shared maintenance window. Initialize obtains the accrual manager and sets the module and
 * permission codes. The list is filled from cached accrual data and sorted by name, and a selected
 * item is re-read from the manager by its Id before editing. Only the Name field is bound and
 * editable. Save and delete go through the manager, and the cached accrual list is reloaded after
 * each. Which controls and buttons are enabled depends on the Add, Modify and Delete privileges of
 * the current permission.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Client.Setup;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Controls.AdvControls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.TimeClock.Service;

namespace Lorrania.TimeClock.Maintenance
{
    /// <summary>
    /// Interaction logic for TimeClockAccrualMaintenance.xaml
    /// </summary>
    public partial class TimeClockAccrualMaintenance : LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// Assigned in Initialize, so it is null before that runs; each data method below checks it
        /// before use.
        /// </summary>
        private ITimeClockAccrualManager _timeClockAccrualManager;
        /// <summary>
        /// Typed view over the base WorkingData; the getter yields null when WorkingData is empty
        /// or holds some other entity type.
        /// </summary>
        private TimeClockAccrual TimeClockAccrual
        {
            get
            {
                return WorkingData as TimeClockAccrual;
            }

            set
            {
                WorkingData = value;
            }
        }

        public TimeClockAccrualMaintenance()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The manager, codes and MainListControl are assigned first so they are already set when
        /// base.Initialize runs.
        /// </summary>
        public override void Initialize()
        {
            _timeClockAccrualManager = ManagerFactory.GetInstance().GetManager<ITimeClockAccrualManager>();

            this.MaintenanceModuleCode = "407";
            this.MaintenanceModulePermissionCode = "407001";

            MainListControl = timeClockAccrualListListView;

            base.Initialize();
        }

        /// <summary>
        /// Skips loading entirely when the manager or the list control is missing.
        /// </summary>
        protected override void LoadMainListControlData()
        {
            if (_timeClockAccrualManager != null &&
                MainListControl != null)
            {
                // IsProcessing brackets the cache load and is cleared before the base list-load
                // logic runs.
                IsProcessing = true;

                GenericUtil<TimeClockAccrual>.LoadListViewCachedData(CachedData.TimeClockAccrualList,
                                                                     MainListControl as LorraniaListView);

                // The sort is applied to the list view's items after loading, ordering accruals by
                // Name ascending.
                this.timeClockAccrualListListView.Items.SortDescriptions.Add(
                    new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));

                IsProcessing = false;

                base.LoadMainListControlData();
            }
        }

        protected override void SetupMainListControl()
        {
            GridView dataGridView = new GridView();

            dataGridView.AllowsColumnReorder = true;

            dataGridView.Columns.Clear();
            // Builds the only column, with a centered header, left-aligned cell text and a binding
            // to the entity's Name property.
            GridViewColumn column = Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.FixedWidth,
                                                                LorraniaGUILanguage.GetGUIText("Common", "Name"),
                                                                TextAlignment.Center, "Name", TextAlignment.Left,
                                                                null, Double.NaN);
            dataGridView.Columns.Insert(0, column);

            //Assign view to list view
            timeClockAccrualListListView.View = dataGridView;
        }

        protected override void CreateData()
        {
            TimeClockAccrual = new TimeClockAccrual();
        }

        /// <summary>
        /// Does not use the list item itself but fetches the record again through FindById with its
        /// Id; returns null when existData is not a TimeClockAccrual or the manager is missing.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase result = null;
            TimeClockAccrual selectedTimeClockAccrual = existData as TimeClockAccrual;

            if (selectedTimeClockAccrual != null && _timeClockAccrualManager != null)
            {
                result = _timeClockAccrualManager.FindById(selectedTimeClockAccrual.Id);
            }

            return result;
        }

        protected override void SetBinding()
        {
            // Name is the only field bound, which is why it is the only field validated and the
            // only control enabled or disabled below.
            this.nameTextBox.TextBox.SetBinding(TextBox.TextProperty,
                                               "Name");
        }

        protected override void SetControlsStatus()
        {
            // AccessPrivilege is a nullable flag, so null counts as no access; the window closes
            // and no control setup follows.
            if (MaintenancePermission.AccessPrivilege == false ||
                MaintenancePermission.AccessPrivilege == null)
            {
                CloseWindow();
                return;
            }

            // Comparing with true makes a null privilege disable the name box, just as false does.
            if (IsNew)
            {
                this.nameTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
            }
            else
            {
                this.nameTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
            }
        }

        protected override void SetMainButtonsStatus()
        {
            // For a new record, New and Delete are always off, and Save and Reset need unsaved
            // edits plus the Add privilege. For an existing record, New needs Add, Save and Reset
            // need edits plus Modify, and Delete needs Delete.
            if (IsNew)
            {
                this.newButton.IsEnabled = false;

                if (!IsEdit)
                {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                }
                else
                {
                    this.saveButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    this.resetButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                }

                this.deleteButton.IsEnabled = false;
            }
            else
            {
                this.newButton.IsEnabled = MaintenancePermission.AddPrivilege == true;

                if (!IsEdit)
                {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                }
                else
                {
                    this.saveButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    this.resetButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                }

                this.deleteButton.IsEnabled = MaintenancePermission.DeletePrivilege == true;
            }
        }

        protected override void SetupControlsForCreateNew()
        {
            this.nameTextBox.Focus();

            base.SetupControlsForCreateNew();
        }

        protected override void SetupControlsForOpenExist()
        {
            this.nameTextBox.Focus();

            base.SetupControlsForOpenExist();
        }

        protected override bool ValidateSaveData()
        {
            // Trimming rejects whitespace-only names as well, for example "   " becomes empty and
            // fails.
            if (this.nameTextBox.Text.Trim() == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NameBlankValidationDialogMessage"));
                this.nameTextBox.Focus();
                return false;
            }

            return true;
        }

        protected override bool SaveData()
        {
            // If the entity or manager is null, nothing is saved but true is still returned.
            if (TimeClockAccrual != null && _timeClockAccrualManager != null)
            {
                IsProcessing = true;

                try
                {
                    _timeClockAccrualManager.Save(TimeClockAccrual);
                    // IsEdit is cleared only after the manager call returns without an exception.
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                                                                            "UnableSaveDataErrorDialogMessage",
                                                                            ex.ToString()));

                    // The processing flag is reset on the failure path too, before returning
                    // false.
                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        protected override bool DeleteData()
        {
            // Follows the same pattern as SaveData: no entity or manager means nothing is deleted,
            // and true is returned.
            if (TimeClockAccrual != null && _timeClockAccrualManager != null)
            {
                IsProcessing = true;

                try
                {
                    _timeClockAccrualManager.Delete(TimeClockAccrual);
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                                                                            "UnableDeleteDataErrorDialogMessage",
                                                                            ex.ToString()));

                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        protected override void EndSaveData()
        {
            // Reloads the cached list so the next list load reflects the saved change, since the
            // list reads from this cache.
            CachedData.LoadTimeClockAccrualList();

            base.EndSaveData();
        }

        protected override void EndDeleteData()
        {
            // Reloads the cache so the deleted record no longer appears when the list is loaded
            // again.
            CachedData.LoadTimeClockAccrualList();

            base.EndDeleteData();
        }
    }
}
