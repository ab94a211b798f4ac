/*
 * A maintenance window lists and adds adjustment log entries for one user accrual, passed in
 * through the constructor, and shows that accrual's employee, type and hour totals above the list.
 * Initialize sets the list control and permission codes, fills the adjustment type choices and the
 * summary boxes, then hands over to the base class, which calls the protected overrides to load,
 * create, bind, validate, save and delete the log held in WorkingData. After every successful save
 * or delete, and on the recalculate button, the accrual manager recomputes totals, the accrual is
 * read back and the summary boxes are refreshed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.TimeClock.Service;

namespace Lorrania.TimeClock.Maintenance
{
    /// <summary>
    /// Interaction logic for EditUserAccrualWindow.xaml
    /// </summary>
    public partial class EditUserAccrualWindow : LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// The accrual whose logs are shown; it is replaced by a fresh copy from the backend each
        /// time totals recalculate successfully, so the summary boxes read from this field, not the
        /// one passed to the constructor.
        /// </summary>
        private UserAccrual _userAccrual;

        /// <summary>
        /// The standard width of the window.
        /// </summary>
        public int Window_Width = 825;

        /// <summary>
        /// The standard height of the window.
        /// </summary>
        public int Window_Height = 500;

        //Declares the service manager class.
        private IUserAccrualLogManager _UserAccrualLogManager = ManagerFactory.GetInstance().GetManager<IUserAccrualLogManager>();
        /// <summary>
        /// Used only for recalculating and reloading the accrual; the log manager above handles
        /// list, lookup, save and delete.
        /// </summary>
        private IUserAccrualManager _UserAccrualManager = ManagerFactory.GetInstance().GetManager<IUserAccrualManager>();

        /// <summary>
        /// The UserAccrualLog instance which is being added/edited.
        /// </summary>
        private UserAccrualLog UserAccrualLog
        {
            // Typed view over the base class's WorkingData; it yields null when WorkingData is
            // empty or not a UserAccrualLog.
            get { return WorkingData as UserAccrualLog; }
            set { WorkingData = value; }
        }

        /// <summary>
        /// Constructor of the EditUserAccrualWindow class.
        /// </summary>
        public EditUserAccrualWindow(Lorrania.BusinessObjects.UserAccrual userAccrual)
        {
            // Stored before InitializeComponent so later overrides such as CreateData and
            // SetUserAccrualControls can read it.
            _userAccrual = userAccrual;

            InitializeComponent();
        }

        /// <summary>
        /// Initializes the current user control.
        /// </summary>
        public override void Initialize()
        {
            MainListControl = accrualLogListView;

            MaintenanceModuleCode = "413";
            MaintenanceModulePermissionCode = "413001";

            // Item order matters: index 0 is the accrued choice and index 1 the hours-taken
            // choice, and SetBinding ties the combo's SelectedIndex to AdjustmentType, so these
            // positions are the values stored on the log.
            LoadAdjustmentTypeComboBox();
            SetUserAccrualControls();

            base.Initialize();
        }

        private void LoadAdjustmentTypeComboBox()
        {
            IsProcessing = true;
            adjustmentTypeComboBox.ComboBox.Items.Clear();
            adjustmentTypeComboBox.ComboBox.Items.Add(LorraniaGUILanguage.GetGUIText("TimeClockCommon", "AdjustmentTypeAccrued"));
            adjustmentTypeComboBox.ComboBox.Items.Add(LorraniaGUILanguage.GetGUIText("TimeClockCommon", "AdjustmentTypeHoursTaken"));
            adjustmentTypeComboBox.ComboBox.SelectedIndex = 0;
            IsProcessing = false;
        }

        /// <summary>
        /// Load the main list control data.
        /// </summary>
        protected override void LoadMainListControlData()
        {
            // Both must be set; otherwise nothing loads and the base list loading is skipped too.
            if (_UserAccrualLogManager != null && MainListControl != null)
            {
                IsProcessing = true;

                // Copies only logs for the accrual this window was opened with.
                List<UserAccrualLog> logs = _UserAccrualLogManager.FindByUserAccrual(_userAccrual);

                ObservableCollection<UserAccrualLog> accrualLogCollection = new ObservableCollection<UserAccrualLog>();

                foreach (UserAccrualLog log in logs)
                {
                    accrualLogCollection.Add(log);
                }

                // Clearing ItemsSource first detaches the list view from the previous collection
                // before the new one is assigned.
                accrualLogListView.ItemsSource = null;
                accrualLogListView.ItemsSource = accrualLogCollection;

                IsProcessing = false;

                // Apply sorting.
                accrualLogListView.Items.SortDescriptions.Add(new SortDescription("SubmitDate", ListSortDirection.Ascending));

                base.LoadMainListControlData();
            }
        }

        /// <summary>
        /// Sets up the main list control column layout and other display properties.
        /// </summary>
        protected override void SetupMainListControl()
        {
            // Four columns are inserted at fixed positions 0 to 3, each bound by property name to
            // a field of UserAccrualLog.
            GridView cView = new GridView();
            cView.AllowsColumnReorder = true;
            cView.Columns.Clear();
            GridViewColumn gvc;

            gvc = Client.Setup.Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.Static, LorraniaGUILanguage.GetGUIText("Common", "Date"), TextAlignment.Center, "SubmitDate", TextAlignment.Left, null, double.NaN);
            cView.Columns.Insert(0, gvc);

            gvc = Client.Setup.Setup.AddListViewDateColumn(Lorrania.Controls.ColumnMode.Static, LorraniaGUILanguage.GetGUIText("Common", "Name"), TextAlignment.Center, "DisplayName", TextAlignment.Left, null, double.NaN);
            cView.Columns.Insert(1, gvc);

            gvc = Client.Setup.Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.Static, LorraniaGUILanguage.GetGUIText("Common", "Type"), TextAlignment.Center, "AdjustmentTypeDisplay", TextAlignment.Left, null, double.NaN);
            cView.Columns.Insert(2, gvc);

            gvc = Client.Setup.Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.Static, LorraniaGUILanguage.GetGUIText("EditUserAccrualWindow", "AmountColumn"), TextAlignment.Center, "EditHoursAmount", TextAlignment.Left, null, double.NaN);
            cView.Columns.Insert(3, gvc);

            accrualLogListView.View = cView;
        }

        /// <summary>
        /// Create new record in working data.
        /// </summary>
        protected override void CreateData()
        {
            // A new log starts dated today, owned by the signed-in user, with zero hours, and
            // linked to this window's accrual so the save attaches it to the right accrual.
            UserAccrualLog = new UserAccrualLog();

            UserAccrualLog.SubmitDate = DateTime.Today;
            UserAccrualLog.User = UserContext.CurrentUser;
            UserAccrualLog.EditHoursAmount = decimal.Zero;
            UserAccrualLog.UserAccrual = _userAccrual;
        }

        private void SetUserAccrualControls()
        {
            // Fills the read-only summary boxes from _userAccrual; after RecalculateTotals reloads
            // the accrual this shows the new totals.
            employeeTextBox.Text = _userAccrual.User.FullName;
            accrualTypeTextBox.Text = _userAccrual.TimeClockAccrual.Name;
            accruedTextBox.Text = _userAccrual.DisplayAccruedHours;
            takenTextBox.Text = _userAccrual.DisplayTakenHours;
            remainingTextBox.Text = _userAccrual.RemainingHours;
        }

        /// <summary>
        /// Sets binding for controls.
        /// </summary>
        protected override void SetBinding()
        {
            // User and time card are shown as plain text, not bound, and are only written when
            // present, so a log without a time card leaves the box's earlier text in place.
            if (UserAccrualLog.User != null)
            {
                userTextBox.Text = UserAccrualLog.User.FullName;
            }

            if (UserAccrualLog.TimeCard != null)
            {
                timecardTextBox.Text = UserAccrualLog.TimeCard.DisplayName;
            }

            // These bindings use paths relative to the data context, so the date, hours, comment
            // and type edit the current UserAccrualLog directly.
            dateDatePicker.DatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "SubmitDate");
            hourDecimalTextBox.TextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "EditHoursAmount");
            commentTextBox.SetBinding(TextBox.TextProperty, "Comment");
            adjustmentTypeComboBox.ComboBox.SetBinding(ComboBox.SelectedIndexProperty, "AdjustmentType");
        }

        /// <summary>
        /// Sets controls status such as enabled and etc.
        /// </summary>
        protected override void SetControlsStatus()
        {
            // The window closes unless AccessPrivilege is exactly true; a null privilege counts as
            // no access.
            if (!(MaintenancePermission.AccessPrivilege.GetValueOrDefault() == true && MaintenancePermission.AccessPrivilege != null))
            {
                CloseWindow();
                return;
            }

            // Set the security for individual controls with using SecurityService.
            detailsInformationTabItem.IsEnabled = SecurityUtil.SetControlSecurity(WorkingData, MaintenancePermission);

            //disable fields that shouldn't be changed
            hourDecimalTextBox.TextBox.IsReadOnly = !IsNew;
            // Only new logs can be edited; an existing log opens with hours and comment read-only
            // and date and type disabled.
            commentTextBox.IsReadOnly = !IsNew;
            dateDatePicker.DatePicker.IsEnabled = IsNew;
            adjustmentTypeComboBox.ComboBox.IsEnabled = IsNew;
        }

        /// <summary>
        /// Sets the main buttons status such as new, save, edit buttons.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            // New is disabled while a new record is open. Save turns on only after an edit, using
            // the add privilege for new records and the modify privilege for existing ones. For
            // example, an existing log with an edit pending and ModifyPrivilege true enables save,
            // while a null ModifyPrivilege leaves it disabled.
            if (IsNew)
            {
                newButton.IsEnabled = false;

                if (!IsEdit)
                {
                    saveButton.IsEnabled = false;
                }
                else
                {
                    saveButton.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault() && MaintenancePermission.AddPrivilege != null;
                }
            }
            else
            {
                newButton.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault() && MaintenancePermission.AddPrivilege != null;

                if (!IsEdit)
                {
                    saveButton.IsEnabled = false;
                }
                else
                {
                    saveButton.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege != null;
                }
            }
        }

        /// <summary>
        /// Sets the controls when new record is being created.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            // Puts the cursor in the hours field, the first value a user usually changes.
            this.hourDecimalTextBox.Focus();

            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// Validates data in the controls of the window.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            // Checks run in order and stop at the first failure, focusing the offending control: a
            // missing date, then a missing amount, then a zero amount.
            if (dateDatePicker.DatePicker.Value.HasValue == false)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("EditUserAccrualWindow", "BlankSubmitDateError"));
                dateDatePicker.Focus();
                return false;
            }

            if (hourDecimalTextBox.TextBox.Value == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("EditUserAccrualWindow", "BlankAmountError"));
                hourDecimalTextBox.Focus();
                return false;
            }

            // A zero amount is allowed but needs confirmation; for example, entering 0 and
            // declining the prompt returns false and the save does not proceed.
            if ((decimal)hourDecimalTextBox.TextBox.Value == decimal.Zero)
            {
                if (!UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("EditUserAccrualWindow", "ZeroHourAmountWarning")))
                {
                    hourDecimalTextBox.Focus();
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Gets the latest data of current record in window from backend.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            // Returns null when the record is not a UserAccrualLog or no manager is available;
            // otherwise it reloads the log by Id.
            BusinessEntityBase retval = null;

            UserAccrualLog rec = existData as UserAccrualLog;

            if (rec != null && _UserAccrualLogManager != null)
            {
                retval = _UserAccrualLogManager.FindById(rec.Id);
            }

            return retval;
        }

        /// <summary>
        /// Setup controls for the selected record.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            hourDecimalTextBox.Focus();

            base.SetupControlsForOpenExist();
        }

        /// <summary>
        /// Save the data in working data and update record in database.
        /// </summary>
        protected override bool SaveData()
        {
            // When there is no log or no manager the method still returns true without saving.
            if (UserAccrualLog != null && _UserAccrualLogManager != null)
            {
                IsProcessing = true;

                try
                {
                    // Totals are recalculated only after the save call returns; if Save throws,
                    // the catch path skips recalculation and keeps IsEdit unchanged.
                    _UserAccrualLogManager.Save(UserAccrualLog);

                    // record is saved to backend, recalculate totals
                    this.RecalculateTotals();

                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    // The full exception text is passed into the message, and IsProcessing is
                    // lowered here because the return skips the reset at the end.
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", new string[] { ex.ToString() }));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Deletes data of current selected record in listview.
        /// </summary>
        protected override bool DeleteData()
        {
            // Same shape as SaveData: returns true without deleting when there is no log or
            // manager, and recalculates only after a successful delete.
            if (UserAccrualLog != null && _UserAccrualLogManager != null)
            {
                IsProcessing = true;

                try
                {
                    _UserAccrualLogManager.Delete(UserAccrualLog);

                    // record is deleted from backend, recalculate totals
                    this.RecalculateTotals();

                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    // IsProcessing is lowered before returning false, as in SaveData.
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", new string[] { ex.ToString() }));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Recalculates the accrual totals and refreshes the summary controls.
        /// </summary>
        private void RecalculateTotals()
        {
            // The summary refreshes only when the manager reports success; on failure _userAccrual
            // keeps its old values and an error window is shown.
            if (_UserAccrualManager.CalculateTotals(_userAccrual) == true)
            {
                // The accrual is read back by Id so the display uses the totals the backend just
                // computed, not the stale object.
                _userAccrual = _UserAccrualManager.FindById(_userAccrual.Id);

                SetUserAccrualControls();
            }
            else
            {
                UIManager.UIManager.ShowErrorWindow(LorraniaGUILanguage.GetGUIText("EditUserAccrualWindow", "ErrorCalculateUserAccrualTotal"));
            }
        }

        /// <summary>
        /// Lets the user rerun the total calculation without saving or deleting a log.
        /// </summary>
        private void recalculateButton_Click(object sender, RoutedEventArgs e)
        {
            RecalculateTotals();
        }
    }
}
