/*
 * Shows one time clock entry read-only and lets the employee submit an error report about it.
 * Initialize obtains the entry manager before the base dialog setup. SetBinding wires the display
 * fields to paths on the entry, then focuses the report box and scrolls both comment boxes to
 * their latest text. Saving runs ValidateSaveData first, which refuses an empty report. SaveData
 * sends the report through the manager, then replaces the working entry with a fresh copy loaded
 * by Id and leaves edit mode.
 */
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.TimeClock.Service;
using System;

namespace Lorrania.TimeClock
{
    public partial class ReportTimeErrorWindow : LorraniaMaintenanceDialogUserControl
    {
        #region Fields

        /// <summary>
        /// Null until Initialize runs; GetData and SaveData both check it before use.
        /// </summary>
        private ITimeClockEntryManager _timeClockEntryManager;

        #endregion

        #region Properties

        #region WorkingData properties

        /// <summary>
        /// Typed view over WorkingData; null when the working data is not a TimeClockEntry.
        /// </summary>
        private TimeClockEntry TimeClockEntry
        {
            get { return WorkingData as TimeClockEntry; }
            set { WorkingData = value; }
        }

        #endregion

        #endregion

        #region Constructors

        public int Window_Width = 700;
        public int Window_Height = 700;
      
        public ReportTimeErrorWindow(TimeClockEntry timeClockEntry)
        {
            // The passed entry becomes the working data directly.
            TimeClockEntry = timeClockEntry;
            InitializeComponent();
        }

        #endregion

        #region Override methods

        public override void Initialize()
        {
            // Set before base.Initialize so the manager exists when the base setup continues.
            _timeClockEntryManager = ManagerFactory.GetInstance().GetManager<ITimeClockEntryManager>();
            base.Initialize();
        }

        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase newData = null;
            TimeClockEntry timeClockEntry = existData as TimeClockEntry;
            if (timeClockEntry != null)
            {
                // A new entry has no stored copy to fetch, so its values and children are copied
                // into a fresh instance.
                if (timeClockEntry.IsNew)
                {
                    TimeClockEntry tce = new TimeClockEntry();
                    tce.CopyIncludeChildrenFrom(timeClockEntry);
                    newData = tce;
                }
                else if (_timeClockEntryManager != null)
                {
                    // A stored entry is reloaded by Id; without a manager the result stays null.
                    newData = _timeClockEntryManager.FindById(timeClockEntry.Id);
                }
            }
            return newData;
        }

        protected override void SetBinding()
        {
            // Dotted paths such as Shift.Name read a property of a related object on the entry.
            shiftTextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "Shift.Name");
            entryTypeTextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "TimeClockEntryType.Name");
            regularHourTextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "RegularHours");
            unpaidHourTextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "UnpaidHours");
            overtime1HourTextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "Overtime1Hours");
            overtime2HourTextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "Overtime2Hours");
            overtime3HourTextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "Overtime3Hours");
            totalHoursTextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "TotalHours");
            lunchHoursTextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "LunchHours");
            // The check box mirrors ManuallySetLunch rather than holding its own state.
            lunchCheckBox.SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, "ManuallySetLunch");
            clockInTextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "ClockIn");
            lunchOutTextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "LunchOut");
            lunchInTextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "LunchIn");
            clockOutTextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "ClockOut");
            managerCommentsTextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "ManagerReviewComment");
            employeeCommentsTextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "EmployeeComment");

            // set the cursor on the error report field, so it is selected when the window first opens.
            errorReportTextBox.Focus();

            // view the latest (last) message in the review and employee comments (multiline text box) .
            managerCommentsTextBox.ScrollToEnd();
            employeeCommentsTextBox.ScrollToEnd();
        }

        protected override void SetMainButtonsStatus()
        {
            // Save is enabled only in edit mode, so after a successful save clears IsEdit the
            // button maps to disabled.
            if (IsEdit)
            {
                saveButton.IsEnabled = true;
            }
            else
            {
                saveButton.IsEnabled = false;
            }
        }

        protected override bool ValidateSaveData()
        {
            // Only an exactly empty report is rejected; a report of just spaces, for example,
            // passes this check.
            if (String.Equals(errorReportTextBox.Text, String.Empty))
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("ReportTimeErrorWindow", "ErrorReportBlankValidationDialogMessage"));
                // Focus returns to the report box so the user can type straight away.
                errorReportTextBox.Focus();
                return false;
            }
            else
            {
                return true;
            }
        }

        protected override bool SaveData()
        {
            if (TimeClockEntry != null && _timeClockEntryManager != null)
            {
                IsProcessing = true;
                try
                {
                    // The report text goes to the manager together with the entry it concerns.
                    _timeClockEntryManager.EmployeeReportError(TimeClockEntry, errorReportTextBox.Text);
                    // Reloading by Id replaces the working entry with the stored state after the
                    // report, such as updated comments.
                    TimeClockEntry = _timeClockEntryManager.FindById(TimeClockEntry.Id);
                    // Leaving edit mode marks the report as submitted.
                    IsEdit = false;
                }
                catch (Exception e)
                {
                    // The full exception text is passed into the localized message shown to the
                    // user.
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", e.ToString()));
                    // IsProcessing must be cleared here as well, because the early return skips
                    // the reset below.
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }

        #endregion
    }
}
