/*
 * Edits a single time clock entry in a maintenance dialog, either creating a new one for a given
 * time card or opening an existing entry, optionally read-only or with a post override. The
 * base-dialog overrides load the shift and entry-type lists from the cache, bind the controls to
 * the entry held in WorkingData, and gate the save and reset buttons on read-only state, posted
 * state and the user's add or modify privilege. The four date pickers share the IsProcessing flag
 * as a guard: while one handler cascades its date into the others, their own handlers return at
 * once. SaveData appends any new manager remark to the comment history and hands the entry to the
 * time clock entry manager, restoring the comment if the save throws.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Lorrania.Client.Util;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.TimeClock.Service;
using Lorrania.Services.Cache;
using Lorrania.TimeClock.TimeClockUtil;
using Lorrania.Client.Controls;

namespace Lorrania.TimeClock
{
    /// <summary>
    /// Interaction logic for EditTimeEntryWindow.xaml
    /// </summary>
    public partial class EditTimeEntryWindow : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// Managers are fetched in Initialize, so they are null until it runs; SaveData and
        /// DeleteData test _timeClockEntryManager for null before use.
        /// </summary>
        private ITimeClockEntryManager _timeClockEntryManager = null;
        private ITimeCardManager _timeCardManager = null;
        private IPayPeriodManager _payperiodManager = null;

        /// <summary>
        /// Bounds for every picker check and for the default dates of a new entry; taken from the
        /// time card in the create constructor, and re-read through the pay period manager in
        /// LoadData for an existing entry.
        /// </summary>
        private PayPeriod _payPeriod = null;
        /// <summary>
        /// Time card the entry belongs to; replaced by the freshly loaded card in CreateData and
        /// LoadData, and read by SetTimeCardData for the header text boxes.
        /// </summary>
        private TimeCard _timeCard = null;
        /// <summary>
        /// When set, SetControlsStatus hides save and reset and SetupControlsForOpenExist disables
        /// editing, whatever the posted state.
        /// </summary>
        private bool _isReadOnly = false;
        /// <summary>
        /// Lets a posted entry stay editable, and makes SetBinding force PostOverrided on for the
        /// entry.
        /// </summary>
        private bool _isOverridePost = false;

        /// <summary>
        /// Typed view of the base WorkingData; the cast gives null when WorkingData holds no
        /// TimeClockEntry, which is why Initialize tests it before reading PostOverrided.
        /// </summary>
        private TimeClockEntry TimeClockEntry
        {
            get { return WorkingData as TimeClockEntry; }
            set { WorkingData = value; }
        }

        /// <summary>
        /// Create path: there is no entry yet, so only the time card and its pay period are kept;
        /// CreateData later builds the entry from them.
        /// </summary>
        public EditTimeEntryWindow(TimeCard timeCard, bool isOverridePost)
        {
            _isOverridePost = isOverridePost;
            // Add initialize component code
            InitializeComponent();
            
            _timeCard = timeCard;
            _payPeriod = timeCard.PayPeriod;

        }

        /// <summary>
        /// Open path: the entry goes to EditData, and its time card and pay period are resolved
        /// from it in LoadData.
        /// </summary>
        public EditTimeEntryWindow(TimeClockEntry timeClockEntry, bool isReadOnly, bool isOverridePost)
        {
            _isReadOnly = isReadOnly;
            _isOverridePost = isOverridePost;

            // Add initialize component code
            InitializeComponent();

            EditData = timeClockEntry;
        }

        /// <summary>
        /// Add any initialize code after this
        /// </summary>
        public override void Initialize()
        {
            // Manager lookups happen here rather than in the constructors; CreateData, LoadData,
            // GetData, SaveData and DeleteData all call through these fields.
            _timeClockEntryManager = ManagerFactory.GetInstance().GetManager<ITimeClockEntryManager>();
            _timeCardManager = ManagerFactory.GetInstance().GetManager<ITimeCardManager>();
            _payperiodManager = ManagerFactory.GetInstance().GetManager<IPayPeriodManager>();
            MaintenanceModuleCode = "409";
            MaintenanceModulePermissionCode = "409002";

            // The override checkbox is shown and checked when an override is requested now or the
            // entry was already saved with one, so an earlier override stays visible on reopen.
            if (_isOverridePost || (TimeClockEntry != null && TimeClockEntry.PostOverrided == true))
            {
                postOverrideCheckBox.IsChecked = true;
                postOverrideCheckBox.Visibility = Visibility.Visible;
            }

            base.Initialize();
        }

        private void editTimeEntryWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Both comment boxes scroll to the end because SaveData appends each new manager
            // remark at the bottom of the history.
            managerCommentTextBox.ScrollToEnd();
            employeeCommentTextBox.ScrollToEnd();
            // An editable entry that is not posted (Posted null or false) enters edit status as
            // soon as it loads; read-only or posted entries only get there through a change
            // handler.
            if (!_isReadOnly && (TimeClockEntry.Posted == null || TimeClockEntry.Posted == false))
                ChangeEditStatus();
        }

        protected override void LoadControlsData()
        {
            // LoadData and LoadCachedData
            LoadShiftComboBox();
            LoadTimeClockEntryTypeComboBox();

            // Load data for all dependencies controls
            base.LoadControlsData();
        }

        private void LoadShiftComboBox()
        {
            IsProcessing = true;
            // Items come from the shared cache; the Name sort is applied to the view, so the list
            // order does not depend on the cache order.
            GenericUtil<Shift>.LoadComboBoxCachedData(CachedData.ShiftList, shiftComboBox.ComboBox);
            shiftComboBox.DisplayMemberPath = "Name";
            shiftComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));

            IsProcessing = false;
        }

        private void LoadTimeClockEntryTypeComboBox()
        {
            IsProcessing = true;
            GenericUtil<TimeClockEntryType>.LoadComboBoxCachedData(CachedData.TimeClockEntryTypeList, entryTypeComboBox.ComboBox);
            entryTypeComboBox.DisplayMemberPath = "Name";
            entryTypeComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));

            // Walks the sorted view, so the preselected type is the first regular-hours type by
            // name; if no type has RegularHours, nothing is selected.
            foreach (TimeClockEntryType item in entryTypeComboBox.ComboBox.Items)
            {
                if (item.RegularHours)
                {
                    entryTypeComboBox.ComboBox.SelectedItem = item;
                    break;
                }
            }
            IsProcessing = false;
        }

        protected override void CreateData()
        {
            IsProcessing = true;

            // The new entry is stored through the property, so it becomes the WorkingData the
            // bindings and save logic use.
            TimeClockEntry = new TimeClockEntry();

            //Set default value for new data
            TimeClockEntry.User = _timeCard.User;
            // The card is re-read by Id so the entry references the stored card rather than the
            // object passed to the constructor.
            TimeClockEntry.TimeCard = _timeCardManager.FindById(_timeCard.Id);

            // Default shift is the user's own, matched in the cached list by ShiftFK; it stays
            // null if not cached, and ValidateSaveData then refuses to save.
            TimeClockEntry.Shift = CachedData.ShiftList.Where(s => s.Id == _timeCard.User.ShiftFK).FirstOrDefault();
            
            // From here _timeCard and the entry's TimeCard are the same object, so SetTimeCardData
            // shows the stored card's values.
            _timeCard = TimeClockEntry.TimeCard;

            // Picks the first regular-hours type in cache order, which can differ from the
            // name-sorted choice made in LoadTimeClockEntryTypeComboBox.
            TimeClockEntry.TimeClockEntryType = CachedData.TimeClockEntryTypeList.Where(t => t.RegularHours == true).FirstOrDefault();

            DateTime currentDate = DateTime.Now;
            // Strips the time of day to get midnight today and tests that against the period
            // start; the value then moves to 23:59:59 today for the end test, so today counts only
            // if the whole day lies in the period. With a period from day 1 00:00 to day 14
            // 23:59:59, running at 15:00 on day 14 passes both tests.
            currentDate = currentDate.Subtract(currentDate.TimeOfDay);
            bool isAfterStart = currentDate >= _payPeriod.StartDate;
            currentDate = currentDate.Add(new TimeSpan(23, 59, 59));
            // Inside the period all four times become today at 23:59:59; for a past or future
            // period they fall back to the period start.
            if (isAfterStart && currentDate <= _payPeriod.EndDate)
            {
                
                TimeClockEntry.ClockIn = currentDate;
                TimeClockEntry.LunchOut = currentDate;
                TimeClockEntry.LunchIn = currentDate;
                TimeClockEntry.ClockOut = currentDate;
            }
            else
            {
                TimeClockEntry.ClockIn = _payPeriod.StartDate;
                TimeClockEntry.LunchOut = _payPeriod.StartDate;
                TimeClockEntry.LunchIn = _payPeriod.StartDate;
                TimeClockEntry.ClockOut = _payPeriod.StartDate;
            }
            // Runs after Shift and the four dates are set, so it receives a fully defaulted entry.
            TimeEntryUtil.SetDefaultShiftTime(TimeClockEntry);

            //Hide when create new
            ScanControlVisible(Visibility.Hidden);
            IsProcessing = false;
            // A new entry starts in edit status without waiting for a user change.
            ChangeEditStatus();
        }

        /// <summary>
        /// Hidden rather than Collapsed keeps the scan rows' layout space, so the form does not
        /// shift; only CreateData calls it, with Hidden.
        /// </summary>
        private void ScanControlVisible(Visibility value)
        {
            clockInScanLabel.Visibility = value;
            clockOutScanLabel.Visibility = value;
            lunchInScanLabel.Visibility = value;
            lunchOutScanLabel.Visibility = value;

            clockInScanTextBox.Visibility = value;
            clockOutScanTextBox.Visibility = value;
            lunchOutScanTextBox.Visibility = value;
            lunchInScanTextBox.Visibility = value;
        }

        /// <summary>
        /// Rejects a value outside the pay period, bounds inclusive: it warns, clears the picker
        /// and refocuses it, and returns false so the calling ValueChanged handler stops before
        /// cascading.
        /// </summary>
        private bool DateValidation(LorraniaDateTimePicker picker)
        {
            if (picker.Value < _payPeriod.StartDate || picker.Value > _payPeriod.EndDate)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("EditTimeEntryWindow", "InvalidDateRangeErrorMessage"));
                picker.Value = null;
                picker.Focus();
                return false;
            }
            return true;
        }

        protected override void SetBinding()
        {
            IsProcessing = true;
            //Set value in time card
            SetTimeCardData();

            // Binding paths name TimeClockEntry properties by string; if a property is renamed,
            // WPF drops the binding without an exception.
            shiftComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "Shift");
            entryTypeComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "TimeClockEntryType");
            manualLunchCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "ManuallySetLunch");
            managerCommentTextBox.SetBinding(TextBox.TextProperty, "ManagerReviewComment");
            employeeCommentTextBox.SetBinding(TextBox.TextProperty, "EmployeeComment");
            postOverrideCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "PostOverrided");
            CurrentCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "IsCurrent");
            // A null bound value would leave the checkbox indeterminate, so it is forced to false.
            if (CurrentCheckBox.IsChecked == null) CurrentCheckBox.IsChecked = false;

            // With an override requested the flag is written onto the entry first, then the
            // checkbox is set from the entry so the two agree.
            if (_isOverridePost)
                TimeClockEntry.PostOverrided = _isOverridePost;
            postOverrideCheckBox.IsChecked = TimeClockEntry.PostOverrided;

            //Set value for lunch time
            if (TimeClockEntry.ManuallySetLunch)
            {
                // txtLunchLength is not bound: it is filled from LunchHours only when lunch is set
                // by hand, and SaveData copies it back.
                txtLunchLength.Value = TimeClockEntry.LunchHours;
                txtLunchLength.IsEnabled = true;
            }
            else
            {
                txtLunchLength.IsEnabled = false;
                txtLunchLength.Value = null;
            }

            clockInScanTextBox.SetBinding(LorraniaDateTimeTextBox.ValueProperty, "ScanIn");
            lunchOutScanTextBox.SetBinding(LorraniaDateTimeTextBox.ValueProperty, "ScanLunchOut");
            lunchInScanTextBox.SetBinding(LorraniaDateTimeTextBox.ValueProperty, "ScanLunchIn");
            clockOutScanTextBox.SetBinding(LorraniaDateTimeTextBox.ValueProperty, "ScanOut");

            dateClockInDatePicker.SetBinding(LorraniaDateTimePicker.ValueProperty, "ClockIn");
            dateLunchOutDatePicker.SetBinding(LorraniaDateTimePicker.ValueProperty, "LunchOut");
            dateLunchInDatePicker.SetBinding(LorraniaDateTimePicker.ValueProperty, "LunchIn");
            dateClockOutDatePicker.SetBinding(LorraniaDateTimePicker.ValueProperty, "ClockOut");

            // The resolve checkbox appears and binds to ManagerReviewed only for entries that need
            // review; otherwise it stays unbound.
            if (TimeClockEntry.ReviewRequired)
            {
                resolveCheckBox.Visibility = Visibility.Visible;
                resolveCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "ManagerReviewed");
            }
            IsProcessing = false;
        }

        private void SetTimeCardData()
        {
            // Header boxes show the card's user, payroll cycle and pay period; a missing cycle or
            // period gives empty text instead of a null dereference.
            userTextBox.Text = _timeCard.User.FullName;
            if (_timeCard.PayrollCycle != null)
            {
                payrollCycleTextBox.Text = _timeCard.PayrollCycle.Name;
            }
            else
            {
                payrollCycleTextBox.Text = string.Empty;
            }

            if (_timeCard.PayPeriod != null)
            {
                payPeriodTextBox.Text = _timeCard.PayPeriod.Name;
            }
            else
            {
                payPeriodTextBox.Text = string.Empty;
            }
        }

        protected override void SetControlsStatus()
        {
            // The == true test treats a null privilege as no access; the window then closes and no
            // other status is set.
            if (MaintenancePermission.AccessPrivilege != true)
            {
                CloseWindow();
                return;
            }

            //Set controls status base on Posted status and readOnly status
            if (_isReadOnly || (TimeClockEntry.Posted == true && !_isOverridePost))
            {
                // Save and reset are hidden rather than disabled, so SetMainButtonsStatus enabling
                // them has no visible effect for read-only or posted entries.
                saveButton.Visibility = Visibility.Hidden;
                resetButton.Visibility = Visibility.Hidden;
            }

                //Set controls status base on security
            detailsInformationGrid.IsEnabled = SecurityUtil.SetControlSecurity(WorkingData, MaintenancePermission);
        }

        protected override void LoadControlsDataForCreateNew()
        {
            //Do nothing
        }

        protected override void SetupControlsForCreateNew()
        {
            IsProcessing = true;
            //Do nothing

            IsProcessing = false;
            base.SetupControlsForCreateNew();
        }

        protected override void LoadControlsDataForOpenExist()
        {
            base.LoadControlsDataForOpenExist();
        }

        protected override void SetupControlsForOpenExist()
        {
            // Same rule as SetControlsStatus; here each editing control is disabled or made
            // read-only so the entry cannot change even though it stays visible.
            if (_isReadOnly || (TimeClockEntry.Posted == true && !_isOverridePost))
            {
                //User cannot change these data
                shiftComboBox.IsEnabled = false;
                entryTypeComboBox.IsEnabled = false;
                dateClockInDatePicker.IsEnabled = false;
                dateClockOutDatePicker.IsEnabled = false;
                dateLunchOutDatePicker.IsEnabled = false;
                dateLunchInDatePicker.IsEnabled = false;
                // managerReportTextBox holds the new remark whose text SaveData appends to the
                // comment history.
                managerReportTextBox.IsReadOnly = true;
                resolveCheckBox.IsEnabled = false;
                CurrentCheckBox.IsEnabled = false;
                manualLunchCheckBox.IsEnabled = false;
                txtLunchLength.IsReadOnly = true;
            }
            base.SetupControlsForOpenExist();
        }

        protected override void LoadData()
        {
            IsProcessing = true;
            // An existing entry must carry TimeCardFK; card and pay period are re-read before
            // base.LoadData so the date checks use stored bounds.
            _timeCard = _timeCardManager.FindById(TimeClockEntry.TimeCardFK.Value);
            _payPeriod = _payperiodManager.FindById(_timeCard.PayPeriod.Id);
            base.LoadData();
            IsProcessing = false;
        }

        protected override void SetMainButtonsStatus()
        {
            // New entries need AddPrivilege and existing ones ModifyPrivilege; outside edit status
            // both buttons are disabled whatever the privilege, and a null privilege counts as
            // denied.
            if (IsNew == true)
            {
                if (IsEdit == true)
                {
                    saveButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    resetButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                }
                else
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
            }
            else
            {
                if (IsEdit == true)
                {
                    saveButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    resetButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                }
                else
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
            }
        }

        #region Get, Save and Delete Data
        /// <summary>
        /// New entries are copied into a fresh TimeClockEntry through CopyIncludeChildrenFrom;
        /// existing ones are re-read by Id from the manager. Anything that is not a TimeClockEntry
        /// yields null.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase retValue = null;
            TimeClockEntry timeClockEntry = existData as TimeClockEntry;
            if (timeClockEntry != null)
            {
                if (timeClockEntry.IsNew == true)
                {
                    TimeClockEntry copyData = new TimeClockEntry();
                    copyData.CopyIncludeChildrenFrom(timeClockEntry);

                    retValue = copyData;
                }
                else
                {
                    retValue = _timeClockEntryManager.FindById(timeClockEntry.Id);
                }
            }

            return retValue;
        }

        /// <summary>
        /// Checks stop at the first failure with one warning: missing shift, then missing entry
        /// type, then the pay-period rules in TimeEntryUtil.ValidateTimeEntry, whose empty-string
        /// result means the entry passes.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            //Shift missing
            if (TimeClockEntry.Shift == null)
            {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("EditTimeEntryWindow", "MissingShiftError"));
                return false;
            }

            //Time clock entry type null
            if (TimeClockEntry.TimeClockEntryType == null)
            {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("EditTimeEntryWindow", "MissingEntryTypeError"));
                return false;
            }

            //Validate roles=whether this entry will affect payperiod or not
            string message = TimeEntryUtil.ValidateTimeEntry(TimeClockEntry, _payPeriod);
            if (message != string.Empty)
            {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(message);
                return false;
            }

            return true;
        }

        protected override bool SaveData()
        {
            // Kept so a failed save can undo the remark appended below; without it a retry would
            // append the same remark twice.
            string originalManagerComment = TimeClockEntry.ManagerReviewComment;
            if (managerReportTextBox.Text != "")
            {
                // The stamp uses the server date rather than the local clock.
                DateTime _now = Util.GetServerDate();

                // Each remark adds, after the existing history, the author's full name, a dash,
                // the server time, a newline, the remark text and a blank line.
                TimeClockEntry.ManagerReviewComment += base.UserContext.CurrentUser.FullName + " - ";
                TimeClockEntry.ManagerReviewComment += _now.ToString();
                TimeClockEntry.ManagerReviewComment += "\n" + managerReportTextBox.Text + "\n\n";
            }

            // ManuallySetLunch is read straight from the checkbox before saving.
            TimeClockEntry.ManuallySetLunch = (bool)manualLunchCheckBox.IsChecked;
            if (TimeClockEntry.ManuallySetLunch)
            {
                // A null length converts to 0 and negatives are clamped: -0.5 stores 0, 0.75
                // stores 0.75. When lunch is not manual, LunchHours keeps its current value.
                decimal lunchHours = Convert.ToDecimal(txtLunchLength.Value);
                if (lunchHours <= 0)
                    TimeClockEntry.LunchHours = 0;
                else
                    TimeClockEntry.LunchHours = lunchHours;
            }

            if (TimeClockEntry != null && _timeClockEntryManager != null)
            {
                IsProcessing = true;

                try
                {
                    // IsEdit clears only after Save returns, so a throwing save leaves the dialog
                    // in edit status.
                    _timeClockEntryManager.Save(TimeClockEntry);
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    // On failure the comment returns to its pre-save text, the full exception text
                    // is shown, and false tells the caller the save did not happen.
                    TimeClockEntry.ManagerReviewComment = originalManagerComment;
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", new string[] { ex.ToString() }));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }

            return true;
        }

        protected override bool CanClose()
        {
            // Always true, so closing never prompts to save pending changes.
            return true; //Data already saved. Don't ask confirm saving
        }

        /// <summary>
        /// Deletes the entry through the manager and leaves edit status; a failure shows the same
        /// message as a failed save and keeps edit status.
        /// </summary>
        private void DeleteData()
        {
            if (TimeClockEntry != null && _timeClockEntryManager != null)
            {
                IsProcessing = true;

                try
                {
                    _timeClockEntryManager.Delete(TimeClockEntry);
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", new string[] { ex.ToString() }));
                    IsProcessing = false;
                }
                IsProcessing = false;
            }
        }

        #endregion
        #region Event handler

        /// <summary>
        /// Checking manual lunch starts the length at zero and enables the box.
        /// </summary>
        private void ManualLunchCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            ChangeEditStatus();
            txtLunchLength.Value = 0D;
            txtLunchLength.IsEnabled = true;
        }

        /// <summary>
        /// Unchecking disables and clears the length, matching the state SetBinding sets for
        /// non-manual lunch.
        /// </summary>
        private void ManualLunchCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            txtLunchLength.IsEnabled = false;
            txtLunchLength.Value = null;
            ChangeEditStatus();
        }

        private void txtLunchLength_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ChangeEditStatus();
        }

        /// <summary>
        /// All four date handlers share one pattern: skip changes made while IsProcessing is set,
        /// including their own cascades, skip a cleared picker, then reject out-of-period values.
        /// For a new entry, a change of calendar day copies this date into the later pickers and
        /// reapplies shift times; time-only edits and existing entries change nothing else.
        /// </summary>
        private void DateClockInDatePicker_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (IsProcessing) return;
            // If clearing the picker in DateValidation raises this event again, this check ends
            // that pass.
            if (!dateClockInDatePicker.Value.HasValue) return;
            if (!DateValidation(dateClockInDatePicker)) return;

            IsProcessing = true;
            DateTime? oldValue = e.OldValue as DateTime?;
            DateTime? newValue = e.NewValue as DateTime?;
            // True when either value is missing; otherwise only the date parts are compared, so
            // moving clock-in from 08:00 to 09:00 on the same day gives false and leaves the other
            // pickers alone, while moving it to the next day gives true.
            bool dateChanged = !oldValue.HasValue || !newValue.HasValue ? true : !newValue.Value.Date.Equals(oldValue.Value.Date);

            if (IsNew)
            {
                if (dateChanged)
                {
                    // The whole value, time included, is copied into all three later pickers.
                    dateLunchOutDatePicker.Value = dateClockInDatePicker.Value;
                    dateLunchInDatePicker.Value = dateClockInDatePicker.Value;
                    dateClockOutDatePicker.Value = dateClockInDatePicker.Value;
                    TimeEntryUtil.SetDefaultShiftTime(TimeClockEntry);
                }
            }
            // IsProcessing clears before ChangeEditStatus, which runs even when nothing cascaded.
            IsProcessing = false;
            ChangeEditStatus();
        }

        private void DateLunchOutDatePicker_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (IsProcessing) return;
            if (!dateLunchOutDatePicker.Value.HasValue) return;
            if (!DateValidation(dateLunchOutDatePicker)) return;

            IsProcessing = true;
            DateTime? oldValue = e.OldValue as DateTime?;
            DateTime? newValue = e.NewValue as DateTime?;
            bool dateChanged = !oldValue.HasValue || !newValue.HasValue ? true : !newValue.Value.Date.Equals(oldValue.Value.Date);

            if (IsNew)
            {
                if (dateChanged)
                {
                    // Lunch-out fills clock-in only if it is empty, and always moves lunch-in and
                    // clock-out.
                    if (!dateClockInDatePicker.Value.HasValue)
                        dateClockInDatePicker.Value = dateLunchOutDatePicker.Value;

                    dateLunchInDatePicker.Value = dateLunchOutDatePicker.Value;
                    dateClockOutDatePicker.Value = dateLunchOutDatePicker.Value;
                    TimeEntryUtil.SetDefaultShiftTime(TimeClockEntry);
                }
            }
            IsProcessing = false;
            ChangeEditStatus();
        }

        private void DateLunchInDatePicker_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (IsProcessing) return;
            if (!dateLunchInDatePicker.Value.HasValue) return;
            if (!DateValidation(dateLunchInDatePicker)) return;

            IsProcessing = true;
            DateTime? oldValue = e.OldValue as DateTime?;
            DateTime? newValue = e.NewValue as DateTime?;
            bool dateChanged = !oldValue.HasValue || !newValue.HasValue ? true : !newValue.Value.Date.Equals(oldValue.Value.Date);

            if (IsNew)
            {
                if (dateChanged)
                {
                    // Lunch-in fills whichever earlier pickers are empty (both when clock-in is
                    // empty, else lunch-out if it is empty) and always moves clock-out.
                    if (!dateClockInDatePicker.Value.HasValue)
                    {
                        dateClockInDatePicker.Value = dateLunchInDatePicker.Value;
                        dateLunchOutDatePicker.Value = dateLunchInDatePicker.Value;
                    }
                    else if (!dateLunchOutDatePicker.Value.HasValue)
                    {
                        dateLunchOutDatePicker.Value = dateLunchInDatePicker.Value;
                    }

                    dateClockOutDatePicker.Value = dateLunchInDatePicker.Value;
                    TimeEntryUtil.SetDefaultShiftTime(TimeClockEntry);
                }
            }
            IsProcessing = false;
            ChangeEditStatus();


        }

        private void DateClockOutDatePicker_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (IsProcessing) return;
            if (!dateClockOutDatePicker.Value.HasValue) return;
            if (!DateValidation(dateClockOutDatePicker)) return;

            IsProcessing = true;
            DateTime? oldValue = e.OldValue as DateTime?;
            DateTime? newValue = e.NewValue as DateTime?;
            bool dateChanged = !oldValue.HasValue || !newValue.HasValue ? true : !newValue.Value.Date.Equals(oldValue.Value.Date);

            if (IsNew)
            {
                if (dateChanged)
                {
                    // Clock-out cascades only when clock-in is empty, filling all three earlier
                    // pickers; with clock-in set, a new clock-out day leaves the others unchanged.
                    if (!dateClockInDatePicker.Value.HasValue)
                    {
                        dateClockInDatePicker.Value = dateClockOutDatePicker.Value;
                        dateLunchOutDatePicker.Value = dateClockOutDatePicker.Value;
                        dateLunchInDatePicker.Value = dateClockOutDatePicker.Value;

                        TimeEntryUtil.SetDefaultShiftTime(TimeClockEntry);
                    }
                }
            }
            
            IsProcessing = false;
            ChangeEditStatus();
        }

        /// <summary>
        /// Toggling resolve only marks the form edited; the value reaches ManagerReviewed through
        /// the binding set in SetBinding.
        /// </summary>
        void resolveCheckBox_Click(object sender, RoutedEventArgs e)
        {
            //Turn on create, save, reset, and not busy button
            ChangeEditStatus();
        }
        #endregion

        /// <summary>
        /// Skipped while IsProcessing, so filling the combo box does not touch the Current
        /// checkbox. Any non-regular type, or no selection, unchecks and disables Current; choosing
        /// a regular-hours type re-enables it without rechecking it.
        /// </summary>
        void EntryTypeComboBox_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (IsProcessing) return;
            TimeClockEntryType timeClock = entryTypeComboBox.ComboBox.SelectedItem as TimeClockEntryType;
            if (timeClock == null || timeClock.RegularHours == false)
                CurrentCheckBox.IsChecked = false;
            CurrentCheckBox.IsEnabled = timeClock != null && timeClock.RegularHours == true;
        }
    }
}
