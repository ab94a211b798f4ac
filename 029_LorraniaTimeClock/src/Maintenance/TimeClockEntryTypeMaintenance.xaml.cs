/*
 * Maintenance screen for time clock entry types, built as overrides of a base maintenance window.
 * Initialize picks up the entry type manager and the module codes. The list is filled from a cache
 * rather than from the manager, so saving and deleting reload that cache afterwards. CreateData or
 * GetData supplies the working entity. Most fields are data-bound, but the four hour-category
 * radio buttons are copied in by SetBinding and copied back by SaveData. The check box handlers
 * keep the paid, overtime and category choices consistent, and IsProcessing stops their own
 * changes from re-triggering them.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Security;
using Lorrania.Client.Setup;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.TimeClock.Service;

namespace Lorrania.TimeClock.Maintenance
{
    /// <summary>
    /// Interaction logic for TimeClockEntryTypeMaintenance.xaml
    /// </summary>
    public partial class TimeClockEntryTypeMaintenance
    {
        #region Fields

        /// <summary>
        /// Assigned in Initialize. While it is null, the list load, reload, save and delete steps
        /// do nothing.
        /// </summary>
        private ITimeClockEntryTypeManager _timeClockEntryTypeManager;

        #endregion

        #region Constructors and Destructors

        public TimeClockEntryTypeMaintenance()
        {
            InitializeComponent();
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// Typed view of the base WorkingData. Reads return null when the working data is not a
        /// TimeClockEntryType.
        /// </summary>
        private TimeClockEntryType TimeClockEntryType
        {
            get { return WorkingData as TimeClockEntryType; }
            set { WorkingData = value; }
        }

        #endregion

        #region Public Methods and Operators

        
        public override void Initialize()
        {
            // The manager, codes and main list are set before base.Initialize, so they are already
            // in place when the base call runs.
            _timeClockEntryTypeManager = ManagerFactory.GetInstance().GetManager<ITimeClockEntryTypeManager>();


            MaintenanceModuleCode = "408";
            MaintenanceModulePermissionCode = "408001";
            MainListControl = timeClockEntryTypeListListView;

            base.Initialize();
        }

        protected override void LoadControlsData()
        {
            
            LoadTimeClockAccrualComboBoxData();

            base.LoadControlsData();
        }

        private void LoadTimeClockAccrualComboBoxData()
        {
            // IsProcessing stays true for the whole load. If no accrual manager is returned, the
            // combo box is left unfilled.
            IsProcessing = true;

            var manager = ManagerFactory.GetInstance().GetManager<ITimeClockAccrualManager>();
            if (manager != null)
            {
                GenericUtil<TimeClockAccrual>.LoadComboBoxData(manager,
                                         new[] { timeClockAccrualComboBox.ComboBox });

                // Items are shown by Name and sorted by Name, ascending.
                timeClockAccrualComboBox.DisplayMemberPath = "Name";
                (timeClockAccrualComboBox).ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            }
            IsProcessing = false;
        }

        #endregion

        #region Methods

        protected override void LoadMainListControlData()
        {
            if (_timeClockEntryTypeManager != null && MainListControl != null)
            {
                IsProcessing = true;
                // Rows come from the cached entry type list, not from a manager query, which is
                // why the save and delete end steps reload that cache.
                GenericUtil<TimeClockEntryType>.LoadListViewCachedData(CachedData.TimeClockEntryTypeList, MainListControl as ListView);
                IsProcessing = false;

                base.LoadMainListControlData();
            }
        }

        protected override void SetupMainListControl()
        {
            // Adds a single Name column that fills the width, with a centred header and
            // left-aligned cells.
            var gridView = new GridView { AllowsColumnReorder = true };
            gridView.Columns.Clear();

            GridViewColumn nameCol = Setup.AddListViewTextColumn(ColumnMode.AutoFill, LorraniaGUILanguage.GetGUIText("Common", "Name"), TextAlignment.Center,
                                    "Name", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(0, nameCol);

            timeClockEntryTypeListListView.View = gridView;
        }

        protected override void CreateData()
        {
            // A new entity starts as unpaid, not counted towards overtime and not in the regular
            // category. The other flags are not set here.
            TimeClockEntryType = new TimeClockEntryType();
            TimeClockEntryType.PaidHours = false;
            TimeClockEntryType.CalculateTowardsOverTimeHours = false;
            TimeClockEntryType.RegularHours = false;
        }

        protected override void SetBinding()
        {
            // The binding paths are relative, so they resolve against whatever data context these
            // controls receive.
            nameTextBox.TextBox.SetBinding(TextBox.TextProperty, "Name");
            timeClockAccrualComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "TimeClockAccrual");
            paidHoursCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "PaidHours");
            calculateTowardsOverTimeHoursCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "CalculateTowardsOverTimeHours");
            calculateTowardsAccrualCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "CalculateTowardsAccruals");

             
           
            // The four category radio buttons are not bound. They are copied from the entity here
            // and written back in SaveData.
            regularHoursRadioButton.IsChecked = TimeClockEntryType.RegularHours ;
            overtime1RadioButton.IsChecked = TimeClockEntryType.Overtime1 ;
            overtime2RadioButton.IsChecked = TimeClockEntryType.Overtime2 ;
            overtime3RadioButton.IsChecked = TimeClockEntryType.Overtime3;

            // When all four flags are false, None is checked, so an entity with no category still
            // shows a selection.
            if (!TimeClockEntryType.RegularHours
                && !TimeClockEntryType.Overtime1
                && !TimeClockEntryType.Overtime2 
                && !TimeClockEntryType.Overtime3)
            {
                noneRadioButton.IsChecked = true;
            }
            
        }

        

        protected override void SetupControlsForCreateNew()
        {
            nameTextBox.Focus();
           
            base.SetupControlsForCreateNew();
        }

        protected override void SetControlsStatus()
        {
            // if not has access privilege then close the window
            if (MaintenancePermission.AccessPrivilege != true)
            {
                CloseWindow();
                return;
            }

            // The details area is enabled only when the security check for this entity and
            // permission returns true.
            detailsInformationGrid.IsEnabled = SecurityUtil.SetControlSecurity(WorkingData, MaintenancePermission);
        }

        protected override void SetMainButtonsStatus()
        {
            // For a new entry, New is off, and Save and Reset need editing plus add rights. For an
            // existing entry they need editing plus modify rights, while New and Delete follow the
            // add and delete rights.
            if (IsNew)
            {
                newButton.IsEnabled = false;

                // If currently do not allow edit -> dissable saveButton
                if (!IsEdit)
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
                else
                {
                    saveButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    resetButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                }
                deleteButton.IsEnabled = false;
            }
            else
            {
                newButton.IsEnabled = MaintenancePermission.AddPrivilege == true;

                // If currently do not allow edit -> dissable saveButton
                if (!IsEdit)
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
                else
                {
                    saveButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    resetButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                }
                deleteButton.IsEnabled = MaintenancePermission.DeletePrivilege == true;
            }
        }

        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            // Reloads the entity by Id so editing starts from stored values. Returns null when the
            // given entity is not a TimeClockEntryType or there is no manager.
            BusinessEntityBase data = null;

            var existTimeClockEntryType = existData as TimeClockEntryType;

            if (existTimeClockEntryType != null && _timeClockEntryTypeManager != null)
            {
                data = _timeClockEntryTypeManager.FindById(existTimeClockEntryType.Id);
            }

            return data;
        }

        protected override void SetupControlsForOpenExist()
        {
            nameTextBox.Focus();
           
            base.SetupControlsForOpenExist();
        }

        protected override bool ValidateSaveData()
        {
            // Whitespace-only names fail too, since "   " trims to empty. The warning is shown and
            // focus goes back to the name box.
            if (nameTextBox.Text.Trim() == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NameBlankValidationDialogMessage"));
                nameTextBox.Focus();
                return false;
            }

            return true;
        }

        protected override bool SaveData()
        {
            // With no entity or no manager, nothing is saved and true is still returned.
            if (TimeClockEntryType != null && _timeClockEntryTypeManager != null)
            {
                IsProcessing = true;

                try
                {
                    // IsChecked is nullable, and a null state is stored as false.
                    TimeClockEntryType.RegularHours = regularHoursRadioButton.IsChecked.HasValue && regularHoursRadioButton.IsChecked.Value;
                    TimeClockEntryType.Overtime1 = overtime1RadioButton.IsChecked.HasValue && overtime1RadioButton.IsChecked.Value;
                    TimeClockEntryType.Overtime2 = overtime2RadioButton.IsChecked.HasValue && overtime2RadioButton.IsChecked.Value;
                    TimeClockEntryType.Overtime3 = overtime3RadioButton.IsChecked.HasValue && overtime3RadioButton.IsChecked.Value;

                    _timeClockEntryTypeManager.Save(TimeClockEntryType);

                    // Clearing IsEdit marks the form as unchanged once the save succeeds.
                    IsEdit = false;
                } 
                catch (Exception ex)
                {
                    // The error text includes the full exception. IsProcessing is cleared before
                    // returning false, so the form is not left busy.
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        protected override bool DeleteData()
        {
            if (TimeClockEntryType != null && _timeClockEntryTypeManager != null)
            {
                IsProcessing = true;

                try
                {
                    // Follows the SaveData pattern: IsEdit is cleared on success, an error box and
                    // false on failure, and true when there is nothing to delete.
                    _timeClockEntryTypeManager.Delete(TimeClockEntryType);

                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// The reload runs before base.EndSaveData, so the cached list that LoadMainListControlData
        /// reads already holds the saved entry.
        /// </summary>
        protected override void EndSaveData()
        {
            // re-load cache
            CachedData.LoadTimeClockEntryTypeList();

            base.EndSaveData();
        }

        /// <summary>
        /// Mirrors EndSaveData, so a deleted entry drops out of the cached list.
        /// </summary>
        protected override void EndDeleteData()
        {
            // re-load cache
            CachedData.LoadTimeClockEntryTypeList();

            base.EndDeleteData();
        }

        /// <summary>
        /// An unpaid type cannot count towards overtime or sit in any hour category, so all of
        /// those are cleared. IsProcessing stops the handlers that check it from reacting, and
        /// ChangeEditStatus then runs once.
        /// </summary>
        private void PaidHoursCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
                return;

            IsProcessing = true;
            calculateTowardsOverTimeHoursCheckBox.IsChecked = false;
            regularHoursRadioButton.IsChecked = false;
            overtime1RadioButton.IsChecked = false;
            overtime2RadioButton.IsChecked = false;
            overtime3RadioButton.IsChecked = false;

            IsProcessing = false;
            ChangeEditStatus();
        }

        /// <summary>
        /// Counting towards overtime implies paid hours, so Paid is forced on.
        /// </summary>
        private void CalculateTowardsOverTimeHoursCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
                return;

            IsProcessing = true;
            paidHoursCheckBox.IsChecked = true;
            IsProcessing = false;
            ChangeEditStatus();
        }

        /// <summary>
        /// Turning overtime off clears the three overtime categories but keeps Regular hours.
        /// </summary>
        private void CalculateTowardsOverTimeHoursCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
                return;

            IsProcessing = true;

            overtime1RadioButton.IsChecked = false;
            overtime2RadioButton.IsChecked = false;
            overtime3RadioButton.IsChecked = false;

            IsProcessing = false;
            ChangeEditStatus();
        }

        private void nameTextBox_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ChangeEditStatus();
        }

        /// <summary>
        /// Any category change marks the form as edited. Unlike the check box handlers, these do
        /// not consult IsProcessing.
        /// </summary>
        private void RadioButton_Unchecked(object sender, RoutedEventArgs e)
        {
            ChangeEditStatus();
        }

        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            ChangeEditStatus();
        }

        #endregion
    }
}
