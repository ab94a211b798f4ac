/*
 * Edits shift records in a WPF maintenance screen. It lists the cached shifts sorted by name,
 * fills a new shift with default times and overtime values, binds each shift field to a form
 * control, and saves or deletes the shift through the shift manager before refreshing the cached
 * shift list. The class supplies the protected overrides of its maintenance base control, and the
 * base control decides when each one is called. All overrides share one record, the base
 * WorkingData exposed here as the typed Shift property, and the binding paths in SetBinding name
 * its properties. Controls are enabled from two sources: the permission flags read in
 * SetControlsStatus and SetMainButtonsStatus, and the ticked week days read in CheckDaysMarked,
 * which writes IsEnabled on the same per-day controls, so whichever runs later decides.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Setup;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.TimeClock.Service;

namespace Lorrania.TimeClock.Maintenance
{
    /// <summary>
    /// Interaction logic for ShiftMaintenance.xaml
    /// </summary>
    public partial class ShiftMaintenance : LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// Obtained from the manager factory in Initialize. GetData, SaveData and DeleteData each
        /// test it for null and skip their manager call when it is missing, so it has to be set
        /// before any of them does real work.
        /// </summary>
        IShiftManager _shiftManager;
        /// <summary>
        /// Division list read from the cache in Initialize and used only by CreateData, which
        /// searches it for the current user's division.
        /// </summary>
        ObservableCollection<Division> _divisionList;

        /// <summary>
        /// Typed view of the base WorkingData record. The getter uses an as cast, so it yields null
        /// both when no record is loaded and when WorkingData holds another entity type; this is
        /// why most methods below test Shift for null first. The setter replaces the record the
        /// base class works on.
        /// </summary>
        private Shift Shift
        {
            get { return base.WorkingData as Shift; }
            set { base.WorkingData = value; }
        }

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the ShiftMaintenance class.
        /// </summary>
        public ShiftMaintenance()
        {
            // Builds the controls declared in the XAML half of this partial class. Every named
            // control used below, such as nameTextBox or shiftListView, exists only after this
            // call.
            InitializeComponent();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Implementation of Initialize.
        /// </summary>
        public override void Initialize()
        {
            // Fetches the shift manager that the rest of the class uses to reload by id, save and
            // delete.
            _shiftManager = ManagerFactory.GetInstance().GetManager<IShiftManager>();

            // Cached divisions are read once here and searched later by CreateData when a new
            // shift is created.
            _divisionList = CachedData.DivisionList;

            // The module and permission codes are assigned before base.Initialize, so they are
            // already set when the base class runs. Their values are kept exactly as given.
            MaintenanceModuleCode = "405";
            MaintenanceModulePermissionCode = "405001";

            // The list view has to be registered as MainListControl before the base call.
            // LoadMainListControlData skips all loading while MainListControl is null.
            MainListControl = shiftListView;

            // Called last, so the base class sees the manager, the codes and the list control
            // assigned above.
            base.Initialize();
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Implementation of GetData.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            // Stays null, and is returned as null, when the input is not a Shift, or when it is an
            // existing shift but no manager is available.
            BusinessEntityBase businessEntityBase = null;

            Shift shift = existData as Shift;

            if (shift != null)
            {
                // A shift that has not been stored yet cannot be read back by id. The instance
                // passed in is returned unchanged, so any values already entered on it are kept.
                if (shift.IsNew)
                {
                    UserDivision userDivision = new UserDivision();
                    userDivision.CopyIncludeChildrenFrom(shift);

                    businessEntityBase = shift;
                }
                else if (_shiftManager != null)
                {
                    // An existing shift is reloaded by its Id, so the form edits the copy the
                    // manager returns rather than the list item that was selected. Whatever
                    // FindById returns, including null, goes back to the caller.
                    businessEntityBase = _shiftManager.FindById(shift.Id);
                }
            }

            // Three outcomes reach this return: the same new instance, a freshly loaded shift, or
            // null.
            return businessEntityBase;
        }

        /// <summary>
        /// Implementation of LoadMainListControlData.
        /// </summary>
        protected override void LoadMainListControlData()
        {
            // Nothing is loaded while no list control is registered. Initialize registers
            // shiftListView.
            if (MainListControl != null)
            {
                // IsProcessing is raised for the length of the load and cleared again before the
                // base call.
                IsProcessing = true;

                // Rows come from the cached shift list, not from the manager, so the list shows
                // only what the cache held at this moment. EndSaveData and EndDeleteData refresh
                // that cache so the next load sees the change.
                GenericUtil<Shift>.LoadListViewCachedData(Lorrania.Services.Cache.CachedData.ShiftList, (MainListControl as LorraniaListView));

                // Orders the rows by the Name property, ascending, which is the same property
                // shown in the single column built by SetupMainListControl. For example, shifts
                // named Night, Day and Evening display as Day, Evening, Night.
                shiftListView.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));

                IsProcessing = false;

                // The base call comes after the list has been filled and sorted.
                base.LoadMainListControlData();
            }
        }

        /// <summary>
        /// Implementation of SetupMainListControl.
        /// </summary>
        protected override void SetupMainListControl()
        {
            // A new grid view is built on each call, and users may drag its columns to reorder
            // them.
            var gridView = new GridView
            {
                AllowsColumnReorder = true
            };

            gridView.Columns.Clear();
            // Adds the one column of the list. Its header is the localized Common/Name text, each
            // cell shows the shift's Name property, and both header and cell are left-aligned.
            gridView.Columns.Insert(0, Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.Normal, LorraniaGUILanguage.GetGUIText("Common", "Name"), TextAlignment.Left, "Name", TextAlignment.Left, null, double.NaN));

            // Assigning the view replaces whatever view the list had, so another call rebuilds the
            // column set from scratch.
            shiftListView.View = gridView;
        }

        /// <summary>
        /// Implementation of SetupControlsForCreateNew.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            // 入力条件="##:##"
            mondayStartMaskedTextBox.Mask = "##:##";

            // Focus goes to the name field, which is the one field ValidateSaveData requires
            // before saving.
            nameTextBox.Focus();
            
            // The base setup runs after the mask and focus are set.
            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// Implementation of SetupControlsForOpenExist.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            // As for a new record, editing starts at the name field.
            nameTextBox.Focus();

            // Enables or disables each day's time and overtime controls from the day check boxes.
            // Those boxes take their state from the bindings to the loaded shift. The create path
            // does not call this method, and CreateData ticks all seven days anyway.
            CheckDaysMarked();

            // The base setup runs after the day controls have been adjusted.
            base.SetupControlsForOpenExist();
        }

        /// <summary>
        /// Implementation of CreateData.
        /// </summary>
        protected override void CreateData()
        {
            // A fresh Shift becomes the working record. Every value set below is a default that
            // the user can change before saving.
            Shift = new Shift();
            
            // Looks up the division whose Id equals the current user's DivisionPK. If the cached
            // list has no match, FirstOrDefault leaves Division null.
            Shift.Division = _divisionList.Where(d => d.Id == UserContext.CurrentDivision.DivisionPK).FirstOrDefault();

            // All seven days start ticked, so CheckDaysMarked would leave every day's controls
            // enabled for a new shift.
            Shift.Monday = true;
            Shift.Tuesday = true;
            Shift.Wednesday = true;
            Shift.Thursday = true;
            Shift.Friday = true;
            Shift.Saturday = true;
            Shift.Sunday = true;

            // LunchAtHour is a decimal property, hence the M suffix. It is shown in
            // lunchAtHourDecimalTextBox.
            Shift.LunchAtHour = 4M;

            // Day times are stored as "HH:mm" strings, the form the "##:##" mask accepts. Each day
            // defaults to a start of 08:00.
            Shift.MondayStartTime = "08:00";
            Shift.TuesdayStartTime = "08:00";
            Shift.WednesdayStartTime = "08:00";
            Shift.ThursdayStartTime = "08:00";
            Shift.FridayStartTime = "08:00";
            Shift.SaturdayStartTime = "08:00";
            Shift.SundayStartTime = "08:00";

            // Each day defaults to an end of 17:00, nine hours after the 08:00 start.
            Shift.MondayEndTime = "17:00";
            Shift.TuesdayEndTime = "17:00";
            Shift.WednesdayEndTime = "17:00";
            Shift.ThursdayEndTime = "17:00";
            Shift.FridayEndTime = "17:00";
            Shift.SaturdayEndTime = "17:00";
            Shift.SundayEndTime = "17:00";

            // Lunch out defaults to 12:00 on every day.
            Shift.MondayLunchOutTime = "12:00";
            Shift.TuesdayLunchOutTime = "12:00";
            Shift.WednesdayLunchOutTime = "12:00";
            Shift.ThursdayLunchOutTime = "12:00";
            Shift.FridayLunchOutTime = "12:00";
            Shift.SaturdayLunchOutTime = "12:00";
            Shift.SundayLunchOutTime = "12:00";

            // Lunch in defaults to 13:00, so the default lunch is one hour, placed inside the
            // 08:00 to 17:00 shift.
            Shift.MondayLunchInTime = "13:00";
            Shift.TuesdayLunchInTime = "13:00";
            Shift.WednesdayLunchInTime = "13:00";
            Shift.ThursdayLunchInTime = "13:00";
            Shift.FridayLunchInTime = "13:00";
            Shift.SaturdayLunchInTime = "13:00";
            Shift.SundayLunchInTime = "13:00";

            // The three daily overtime tiers default to 8, 12 and 14 on every day, rising from OT1
            // to OT3.
            Shift.MondayOT1 = 8;
            Shift.TuesdayOT1 = 8;
            Shift.WednesdayOT1 = 8;
            Shift.ThursdayOT1 = 8;
            Shift.FridayOT1 = 8;
            Shift.SaturdayOT1 = 8;
            Shift.SundayOT1 = 8;

            // OT2 default for every day, above the OT1 value of 8.
            Shift.MondayOT2 = 12;
            Shift.TuesdayOT2 = 12;
            Shift.WednesdayOT2 = 12;
            Shift.ThursdayOT2 = 12;
            Shift.FridayOT2 = 12;
            Shift.SaturdayOT2 = 12;
            Shift.SundayOT2 = 12;

            // OT3 default for every day, the highest of the three daily tiers.
            Shift.MondayOT3 = 14;
            Shift.TuesdayOT3 = 14;
            Shift.WednesdayOT3 = 14;
            Shift.ThursdayOT3 = 14;
            Shift.FridayOT3 = 14;
            Shift.SaturdayOT3 = 14;
            Shift.SundayOT3 = 14;

            // Weekly tiers default to 40, 50 and 60, also rising from tier 1 to tier 3.
            Shift.WeeklyOT1 = 40;
            Shift.WeeklyOT2 = 50;
            Shift.WeeklyOT3 = 60;

            // Shift rule numbers start at zero and the rule flags start false. This includes
            // NoRoundingLunch, which SetBinding otherwise forces to false only when it is null.
            Shift.DailyPlusShift = 0;
            Shift.DailyMinusShift = 0;
            Shift.DailyMaxPaidBreakTime = 0;
            Shift.DailyLunchLength = 0;
            Shift.DailyRoundUp = 0;
            Shift.DailyRoundDown = 0;
            Shift.DailyForceInTimeToBeShiftTime = false;
            Shift.DailyScanLunch = false;
            Shift.NoRoundingLunch = false;

            // Before-shift and after-shift overtime flags start cleared for every day. The OTn
            // Enabled flags, RequireOvertimeApproval, AllowClockInNonShiftDays and
            // MinuteAllowClockInPriorToShift are not set here and keep the values a new Shift
            // starts with.
            Shift.MondayOverTimeBeforeShift = false;
            Shift.TuesdayOverTimeBeforeShift = false;
            Shift.WednesdayOverTimeBeforeShift = false;
            Shift.ThursdayOverTimeBeforeShift = false;
            Shift.FridayOverTimeBeforeShift = false;
            Shift.SaturdayOverTimeBeforeShift = false;
            Shift.SundayOverTimeBeforeShift = false;

            Shift.MondayOverTimeAfterShift = false;
            Shift.TuesdayOverTimeAfterShift = false;
            Shift.WednesdayOverTimeAfterShift = false;
            Shift.ThursdayOverTimeAfterShift = false;
            Shift.FridayOverTimeAfterShift = false;
            Shift.SaturdayOverTimeAfterShift = false;
            Shift.SundayOverTimeAfterShift = false;
        }

        /// <summary>
        /// Implementation of SetBinding.
        /// </summary>
        protected override void SetBinding()
        {
            // Each path names a property of the control's data context. No source is given, so the
            // bindings resolve against the data context in effect when they are evaluated. The
            // name binds through the inner TextBox of nameTextBox, which is the same TextBox that
            // ValidateSaveData reads.
            nameTextBox.TextBox.SetBinding(TextBox.TextProperty, "Name");

            // Day flags bind to IsChecked. A null day flag therefore shows as an indeterminate
            // box, which CheckDaysMarked treats as unticked.
            mondayCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Monday");
            tuesdayCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Tuesday");
            wednesdayCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Wednesday");
            thursdayCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Thursday");
            fridayCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Friday");
            saturdayCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Saturday");
            sundayCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Sunday");

            // Shift Start
            mondayStartMaskedTextBox.SetBinding(LorraniaTimeMaskedTextBox.TimeProperty, "MondayStartTime");
            tuesdayStartMaskedTextBox.SetBinding(LorraniaTimeMaskedTextBox.TimeProperty, "TuesdayStartTime");
            wednesdayStartMaskedTextBox.SetBinding(LorraniaTimeMaskedTextBox.TimeProperty, "WednesdayStartTime");
            thursdayStartMaskedTextBox.SetBinding(LorraniaTimeMaskedTextBox.TimeProperty, "ThursdayStartTime");
            fridayStartMaskedTextBox.SetBinding(LorraniaTimeMaskedTextBox.TimeProperty, "FridayStartTime");
            saturdayStartMaskedTextBox.SetBinding(LorraniaTimeMaskedTextBox.TimeProperty, "SaturdayStartTime");
            sundayStartMaskedTextBox.SetBinding(LorraniaTimeMaskedTextBox.TimeProperty, "SundayStartTime");

            // Shift End
            mondayEndMaskedTextBox.SetBinding(LorraniaTimeMaskedTextBox.TimeProperty, "MondayEndTime");
            tuesdayEndMaskedTextBox.SetBinding(LorraniaTimeMaskedTextBox.TimeProperty, "TuesdayEndTime");
            wednesdayEndMaskedTextBox.SetBinding(LorraniaTimeMaskedTextBox.TimeProperty, "WednesdayEndTime");
            thursdayEndMaskedTextBox.SetBinding(LorraniaTimeMaskedTextBox.TimeProperty, "ThursdayEndTime");
            fridayEndMaskedTextBox.SetBinding(LorraniaTimeMaskedTextBox.TimeProperty, "FridayEndTime");
            saturdayEndMaskedTextBox.SetBinding(LorraniaTimeMaskedTextBox.TimeProperty, "SaturdayEndTime");
            sundayEndMaskedTextBox.SetBinding(LorraniaTimeMaskedTextBox.TimeProperty, "SundayEndTime");

            // Lunch Start
            mondayLunchStartMaskedTextBox.SetBinding(LorraniaTimeMaskedTextBox.TimeProperty, "MondayLunchOutTime");
            tuesdayLunchStartMaskedTextBox.SetBinding(LorraniaTimeMaskedTextBox.TimeProperty, "TuesdayLunchOutTime");
            wednesdayLunchStartMaskedTextBox.SetBinding(LorraniaTimeMaskedTextBox.TimeProperty, "WednesdayLunchOutTime");
            thursdayLunchStartMaskedTextBox.SetBinding(LorraniaTimeMaskedTextBox.TimeProperty, "ThursdayLunchOutTime");
            fridayLunchStartMaskedTextBox.SetBinding(LorraniaTimeMaskedTextBox.TimeProperty, "FridayLunchOutTime");
            saturdayLunchStartMaskedTextBox.SetBinding(LorraniaTimeMaskedTextBox.TimeProperty, "SaturdayLunchOutTime");
            sundayLunchStartMaskedTextBox.SetBinding(LorraniaTimeMaskedTextBox.TimeProperty, "SundayLunchOutTime");

            // Lunch End
            mondayLunchEndMaskedTextBox.SetBinding(LorraniaTimeMaskedTextBox.TimeProperty, "MondayLunchInTime");
            tuesdayLunchEndMaskedTextBox.SetBinding(LorraniaTimeMaskedTextBox.TimeProperty, "TuesdayLunchInTime");
            wednesdayLunchEndMaskedTextBox.SetBinding(LorraniaTimeMaskedTextBox.TimeProperty, "WednesdayLunchInTime");
            thursdayLunchEndMaskedTextBox.SetBinding(LorraniaTimeMaskedTextBox.TimeProperty, "ThursdayLunchInTime");
            fridayLunchEndMaskedTextBox.SetBinding(LorraniaTimeMaskedTextBox.TimeProperty, "FridayLunchInTime");
            saturdayLunchEndMaskedTextBox.SetBinding(LorraniaTimeMaskedTextBox.TimeProperty, "SaturdayLunchInTime");
            sundayLunchEndMaskedTextBox.SetBinding(LorraniaTimeMaskedTextBox.TimeProperty, "SundayLunchInTime");

            #region Daily OT1

            // The OT decimal text boxes bind their Text to numeric properties. This relies on
            // WPF's default conversion between string and number, in both directions.
            mondayOT1DecimalTextBox.SetBinding(TextBox.TextProperty, "MondayOT1");
            tuesdayOT1DecimalTextBox.SetBinding(TextBox.TextProperty, "TuesdayOT1");
            wednesdayOT1DecimalTextBox.SetBinding(TextBox.TextProperty, "WednesdayOT1");
            thursdayOT1DecimalTextBox.SetBinding(TextBox.TextProperty, "ThursdayOT1");
            fridayOT1DecimalTextBox.SetBinding(TextBox.TextProperty, "FridayOT1");
            saturdayOT1DecimalTextBox.SetBinding(TextBox.TextProperty, "SaturdayOT1");
            sundayOT1DecimalTextBox.SetBinding(TextBox.TextProperty, "SundayOT1");

            #endregion

            #region Daily OT2

            // Second daily overtime tier, one box per day, in the same day order as OT1.
            mondayOT2DecimalTextBox.SetBinding(TextBox.TextProperty, "MondayOT2");
            tuesdayOT2DecimalTextBox.SetBinding(TextBox.TextProperty, "TuesdayOT2");
            wednesdayOT2DecimalTextBox.SetBinding(TextBox.TextProperty, "WednesdayOT2");
            thursdayOT2DecimalTextBox.SetBinding(TextBox.TextProperty, "ThursdayOT2");
            fridayOT2DecimalTextBox.SetBinding(TextBox.TextProperty, "FridayOT2");
            saturdayOT2DecimalTextBox.SetBinding(TextBox.TextProperty, "SaturdayOT2");
            sundayOT2DecimalTextBox.SetBinding(TextBox.TextProperty, "SundayOT2");

            #endregion

            #region Daily OT3

            // Third daily overtime tier, one box per day.
            mondayOT3DecimalTextBox.SetBinding(TextBox.TextProperty, "MondayOT3");
            tuesdayOT3DecimalTextBox.SetBinding(TextBox.TextProperty, "TuesdayOT3");
            wednesdayOT3DecimalTextBox.SetBinding(TextBox.TextProperty, "WednesdayOT3");
            thursdayOT3DecimalTextBox.SetBinding(TextBox.TextProperty, "ThursdayOT3");
            fridayOT3DecimalTextBox.SetBinding(TextBox.TextProperty, "FridayOT3");
            saturdayOT3DecimalTextBox.SetBinding(TextBox.TextProperty, "SaturdayOT3");
            sundayOT3DecimalTextBox.SetBinding(TextBox.TextProperty, "SundayOT3");

            #endregion

            #region Weekly Ot

            // Weekly overtime thresholds, one per tier, shared by all days.
            weeklyOT1DecimalTextBox.SetBinding(TextBox.TextProperty, "WeeklyOT1");
            weeklyOT2DecimalTextBox.SetBinding(TextBox.TextProperty, "WeeklyOT2");
            weeklyOT3DecimalTextBox.SetBinding(TextBox.TextProperty, "WeeklyOT3");

            #endregion

            #region Shift Rule

            // Rule values for the whole shift. The round-up and round-down fields use integer text
            // boxes, and the remaining numeric fields use decimal text boxes.
            lunchLengthDecimalTextBox.SetBinding(TextBox.TextProperty, "DailyLunchLength");
            plusDecimalTextBox.SetBinding(TextBox.TextProperty, "DailyPlusShift");
            minusDecimalTextBox.SetBinding(TextBox.TextProperty, "DailyMinusShift");
            maxPaidBreakDecimalTextBox.SetBinding(TextBox.TextProperty, "DailyMaxPaidBreakTime");
            lunchAtHourDecimalTextBox.SetBinding(TextBox.TextProperty, "LunchAtHour");
            roundUpIntegerTextBox.SetBinding(TextBox.TextProperty, "DailyRoundUp");
            roundDownIntegerTextBox.SetBinding(TextBox.TextProperty, "DailyRoundDown");
            forceInTimeCheckBox.SetBinding(CheckBox.IsCheckedProperty, "DailyForceInTimeToBeShiftTime");
            scanLunchCheckBox.SetBinding(CheckBox.IsCheckedProperty, "DailyScanLunch");
            requireOverTimeApprovalCheckBox.SetBinding(CheckBox.IsCheckedProperty, "RequireOvertimeApproval");
            // A null NoRoundingLunch is set to false before its box is bound, so a record with no
            // value shows as unticked rather than indeterminate. The change is made on the record
            // itself, so it becomes part of what SaveData stores if the user saves.
            if (Shift != null && !Shift.NoRoundingLunch.HasValue) Shift.NoRoundingLunch = false;
            noRoundingLunchCheckBox.SetBinding(CheckBox.IsCheckedProperty, "NoRoundingLunch");
            allowClockInNonShiftDaysCheckBox.SetBinding(CheckBox.IsCheckedProperty, "AllowClockInNonShiftDays");
            // After binding, the box is set explicitly to the record's value, with null read as
            // false. A missing value therefore shows unticked instead of indeterminate.
            if (Shift != null) allowClockInNonShiftDaysCheckBox.IsChecked = Shift.AllowClockInNonShiftDays ?? false;
            // The minutes value binds to the integer text box's Value property. The check box
            // beside it has no binding, so SetupClockInPriorToShift derives the check box state
            // and the text box enabled state from that value.
            clockInPriorToShiftTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "MinuteAllowClockInPriorToShift");
            SetupClockInPriorToShift();

            // Per-day flags for overtime before the shift.
            beforeShiftMondayCheckBox.SetBinding(CheckBox.IsCheckedProperty, "MondayOverTimeBeforeShift");
            beforeShiftTuesdayCheckBox.SetBinding(CheckBox.IsCheckedProperty, "TuesdayOverTimeBeforeShift");
            beforeShiftWednesdayCheckBox.SetBinding(CheckBox.IsCheckedProperty, "WednesdayOverTimeBeforeShift");
            beforeShiftThursdayCheckBox.SetBinding(CheckBox.IsCheckedProperty, "ThursdayOverTimeBeforeShift");
            beforeShiftFridayCheckBox.SetBinding(CheckBox.IsCheckedProperty, "FridayOverTimeBeforeShift");
            beforeShiftSaturdayCheckBox.SetBinding(CheckBox.IsCheckedProperty, "SaturdayOverTimeBeforeShift");
            beforeShiftSundayCheckBox.SetBinding(CheckBox.IsCheckedProperty, "SundayOverTimeBeforeShift");

            // Per-day flags for overtime after the shift.
            afterShiftMondayCheckBox.SetBinding(CheckBox.IsCheckedProperty, "MondayOverTimeAfterShift");
            afterShiftTuesdayCheckBox.SetBinding(CheckBox.IsCheckedProperty, "TuesdayOverTimeAfterShift");
            afterShiftWednesdayCheckBox.SetBinding(CheckBox.IsCheckedProperty, "WednesdayOverTimeAfterShift");
            afterShiftThursdayCheckBox.SetBinding(CheckBox.IsCheckedProperty, "ThursdayOverTimeAfterShift");
            afterShiftFridayCheckBox.SetBinding(CheckBox.IsCheckedProperty, "FridayOverTimeAfterShift");
            afterShiftSaturdayCheckBox.SetBinding(CheckBox.IsCheckedProperty, "SaturdayOverTimeAfterShift");
            afterShiftSundayCheckBox.SetBinding(CheckBox.IsCheckedProperty, "SundayOverTimeAfterShift");

            // Per-day switches for each overtime tier, three per day, matching the OT1 to OT3
            // threshold boxes above.
            mondayOT1CheckBox.SetBinding(CheckBox.IsCheckedProperty, "MondayOT1Enabled");
            mondayOT2CheckBox.SetBinding(CheckBox.IsCheckedProperty, "MondayOT2Enabled");
            mondayOT3CheckBox.SetBinding(CheckBox.IsCheckedProperty, "MondayOT3Enabled");

            tuesdayOT1CheckBox.SetBinding(CheckBox.IsCheckedProperty, "TuesdayOT1Enabled");
            tuesdayOT2CheckBox.SetBinding(CheckBox.IsCheckedProperty, "TuesdayOT2Enabled");
            tuesdayOT3CheckBox.SetBinding(CheckBox.IsCheckedProperty, "TuesdayOT3Enabled");

            wednesdayOT1CheckBox.SetBinding(CheckBox.IsCheckedProperty, "WednesdayOT1Enabled");
            wednesdayOT2CheckBox.SetBinding(CheckBox.IsCheckedProperty, "WednesdayOT2Enabled");
            wednesdayOT3CheckBox.SetBinding(CheckBox.IsCheckedProperty, "WednesdayOT3Enabled");

            thursdayOT1CheckBox.SetBinding(CheckBox.IsCheckedProperty, "ThursdayOT1Enabled");
            thursdayOT2CheckBox.SetBinding(CheckBox.IsCheckedProperty, "ThursdayOT2Enabled");
            thursdayOT3CheckBox.SetBinding(CheckBox.IsCheckedProperty, "ThursdayOT3Enabled");

            fridayOT1CheckBox.SetBinding(CheckBox.IsCheckedProperty, "FridayOT1Enabled");
            fridayOT2CheckBox.SetBinding(CheckBox.IsCheckedProperty, "FridayOT2Enabled");
            fridayOT3CheckBox.SetBinding(CheckBox.IsCheckedProperty, "FridayOT3Enabled");

            saturdayOT1CheckBox.SetBinding(CheckBox.IsCheckedProperty, "SaturdayOT1Enabled");
            saturdayOT2CheckBox.SetBinding(CheckBox.IsCheckedProperty, "SaturdayOT2Enabled");
            saturdayOT3CheckBox.SetBinding(CheckBox.IsCheckedProperty, "SaturdayOT3Enabled");

            sundayOT1CheckBox.SetBinding(CheckBox.IsCheckedProperty, "SundayOT1Enabled");
            sundayOT2CheckBox.SetBinding(CheckBox.IsCheckedProperty, "SundayOT2Enabled");
            sundayOT3CheckBox.SetBinding(CheckBox.IsCheckedProperty, "SundayOT3Enabled");

            // Weekly tier switches, paired with the weekly threshold boxes.
            weeklyOT1CheckBox.SetBinding(CheckBox.IsCheckedProperty, "WeeklyOT1Enabled");
            weeklyOT2CheckBox.SetBinding(CheckBox.IsCheckedProperty, "WeeklyOT2Enabled");
            weeklyOT3CheckBox.SetBinding(CheckBox.IsCheckedProperty, "WeeklyOT3Enabled");

            #endregion
        }

        /// <summary>
        /// Implementation of SetControlsStatus.
        /// </summary>
        protected override void SetControlsStatus()
        {
            // The ! is applied to the nullable flag before ?? is evaluated. A true privilege gives
            // false, so the screen stays open. A false privilege gives true, and a null one falls
            // back to true; in both of these cases the window closes and no control is touched.
            if (!MaintenancePermission.AccessPrivilege ?? true)
            {
                CloseWindow();
                return;
            }

            // New records are gated on AddPrivilege and existing ones on ModifyPrivilege. In both
            // branches a null privilege counts as false, so the controls end up disabled.
            if (IsNew)
            {
                // Every listed field takes the same value, so a user without add rights sees the
                // default record read-only.
                nameTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                
                mondayCheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                tuesdayCheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                wednesdayCheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                thursdayCheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                fridayCheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                saturdayCheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                sundayCheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;

                mondayStartMaskedTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                tuesdayStartMaskedTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                wednesdayStartMaskedTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                thursdayStartMaskedTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                fridayStartMaskedTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                saturdayStartMaskedTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                sundayStartMaskedTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;

                mondayEndMaskedTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                tuesdayEndMaskedTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                wednesdayEndMaskedTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                thursdayEndMaskedTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                fridayEndMaskedTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                saturdayEndMaskedTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                sundayEndMaskedTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;

                mondayLunchStartMaskedTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                tuesdayLunchStartMaskedTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                wednesdayLunchStartMaskedTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                thursdayLunchStartMaskedTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                fridayLunchStartMaskedTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                saturdayLunchStartMaskedTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                sundayLunchStartMaskedTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;

                mondayLunchEndMaskedTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                tuesdayLunchEndMaskedTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                wednesdayLunchEndMaskedTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                thursdayLunchEndMaskedTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                fridayLunchEndMaskedTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                saturdayLunchEndMaskedTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                sundayLunchEndMaskedTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;

                mondayOT1DecimalTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                tuesdayOT1DecimalTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                wednesdayOT1DecimalTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                thursdayOT1DecimalTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                fridayOT1DecimalTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                saturdayOT1DecimalTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                sundayOT1DecimalTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;

                mondayOT2DecimalTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                tuesdayOT2DecimalTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                wednesdayOT2DecimalTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                thursdayOT2DecimalTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                fridayOT2DecimalTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                saturdayOT2DecimalTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                sundayOT2DecimalTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;

                mondayOT3DecimalTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                tuesdayOT3DecimalTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                wednesdayOT3DecimalTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                thursdayOT3DecimalTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                fridayOT3DecimalTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                saturdayOT3DecimalTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                sundayOT3DecimalTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;

                weeklyOT1DecimalTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                weeklyOT2DecimalTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                weeklyOT3DecimalTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;

                lunchLengthDecimalTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                plusDecimalTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                minusDecimalTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                maxPaidBreakDecimalTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                lunchAtHourDecimalTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                roundUpIntegerTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                roundDownIntegerTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                forceInTimeCheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                scanLunchCheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                requireOverTimeApprovalCheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;

                beforeShiftMondayCheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                beforeShiftTuesdayCheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                beforeShiftWednesdayCheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                beforeShiftThursdayCheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                beforeShiftFridayCheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                beforeShiftSaturdayCheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                beforeShiftSundayCheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;

                afterShiftMondayCheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                afterShiftTuesdayCheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                afterShiftWednesdayCheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                afterShiftThursdayCheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                afterShiftFridayCheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                afterShiftSaturdayCheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                afterShiftSundayCheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;

                mondayOT1CheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                mondayOT2CheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                mondayOT3CheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;

                tuesdayOT1CheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                tuesdayOT2CheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                tuesdayOT3CheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;

                wednesdayOT1CheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                wednesdayOT2CheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                wednesdayOT3CheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;

                thursdayOT1CheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                thursdayOT2CheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                thursdayOT3CheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;

                fridayOT1CheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                fridayOT2CheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                fridayOT3CheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;

                saturdayOT1CheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                saturdayOT2CheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                saturdayOT3CheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;

                sundayOT1CheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                sundayOT2CheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                sundayOT3CheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;

                weeklyOT1CheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                weeklyOT2CheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                weeklyOT3CheckBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
            }
            else
            {
                // The same controls as in the new-record branch, in the same order, gated on
                // ModifyPrivilege instead.
                nameTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;

                mondayCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                tuesdayCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                wednesdayCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                thursdayCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                fridayCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                saturdayCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                sundayCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;

                mondayStartMaskedTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                tuesdayStartMaskedTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                wednesdayStartMaskedTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                thursdayStartMaskedTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                fridayStartMaskedTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                saturdayStartMaskedTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                sundayStartMaskedTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;

                mondayEndMaskedTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                tuesdayEndMaskedTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                wednesdayEndMaskedTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                thursdayEndMaskedTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                fridayEndMaskedTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                saturdayEndMaskedTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                sundayEndMaskedTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;

                mondayLunchStartMaskedTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                tuesdayLunchStartMaskedTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                wednesdayLunchStartMaskedTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                thursdayLunchStartMaskedTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                fridayLunchStartMaskedTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                saturdayLunchStartMaskedTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                sundayLunchStartMaskedTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;

                mondayLunchEndMaskedTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                tuesdayLunchEndMaskedTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                wednesdayLunchEndMaskedTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                thursdayLunchEndMaskedTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                fridayLunchEndMaskedTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                saturdayLunchEndMaskedTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                sundayLunchEndMaskedTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;

                mondayOT1DecimalTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                tuesdayOT1DecimalTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                wednesdayOT1DecimalTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                thursdayOT1DecimalTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                fridayOT1DecimalTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                saturdayOT1DecimalTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                sundayOT1DecimalTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;

                mondayOT2DecimalTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                tuesdayOT2DecimalTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                wednesdayOT2DecimalTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                thursdayOT2DecimalTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                fridayOT2DecimalTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                saturdayOT2DecimalTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                sundayOT2DecimalTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;

                mondayOT3DecimalTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                tuesdayOT3DecimalTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                wednesdayOT3DecimalTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                thursdayOT3DecimalTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                fridayOT3DecimalTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                saturdayOT3DecimalTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                sundayOT3DecimalTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;

                weeklyOT1DecimalTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                weeklyOT2DecimalTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                weeklyOT3DecimalTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;

                lunchLengthDecimalTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                plusDecimalTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                minusDecimalTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                maxPaidBreakDecimalTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                lunchAtHourDecimalTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                roundUpIntegerTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                roundDownIntegerTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                forceInTimeCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                scanLunchCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                requireOverTimeApprovalCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;

                beforeShiftMondayCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                beforeShiftTuesdayCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                beforeShiftWednesdayCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                beforeShiftThursdayCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                beforeShiftFridayCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                beforeShiftSaturdayCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                beforeShiftSundayCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;

                afterShiftMondayCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                afterShiftTuesdayCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                afterShiftWednesdayCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                afterShiftThursdayCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                afterShiftFridayCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                afterShiftSaturdayCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                afterShiftSundayCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;

                mondayOT1CheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                mondayOT2CheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                mondayOT3CheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;

                tuesdayOT1CheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                tuesdayOT2CheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                tuesdayOT3CheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;

                wednesdayOT1CheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                wednesdayOT2CheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                wednesdayOT3CheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;

                thursdayOT1CheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                thursdayOT2CheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                thursdayOT3CheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;

                fridayOT1CheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                fridayOT2CheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                fridayOT3CheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;

                saturdayOT1CheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                saturdayOT2CheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                saturdayOT3CheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;

                sundayOT1CheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                sundayOT2CheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                sundayOT3CheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;

                weeklyOT1CheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                weeklyOT2CheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                weeklyOT3CheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
            }
        }

        /// <summary>
        /// Implementation of SetMainButtonsStatus.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            // Button states by case. For a new record, this method never enables New or Delete.
            // Save and Reset need pending edits plus the add right for a new record, or the modify
            // right for an existing one. An existing record enables New from the add right and
            // Delete from the delete right, whether or not it has edits.
            if (IsNew)
            {
                // A new record is already being created, so New stays off.
                newButton.IsEnabled = false;

                // Without pending edits there is nothing to save or reset, so both buttons stay
                // off regardless of rights.
                if (!IsEdit)
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
                else
                {
                    // With edits on a new record, saving or resetting depends on the add right; a
                    // null right counts as false.
                    saveButton.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                    resetButton.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                }

                deleteButton.IsEnabled = false;
            }
            else
            {
                // From an existing record, starting another one depends on the add right.
                newButton.IsEnabled = MaintenancePermission.AddPrivilege ?? false;

                if (!IsEdit)
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
                else
                {
                    // With edits on an existing record, saving or resetting depends on the modify
                    // right.
                    saveButton.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                    resetButton.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                }

                // Deleting depends only on the delete right; a null right reads as false here as
                // well.
                deleteButton.IsEnabled = MaintenancePermission.DeletePrivilege ?? false;
            }
        }

        /// <summary>
        /// Implementation of ValidateSaveData.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            // Reads the text box, not Shift.Name, so the check sees exactly what is on screen.
            // Trimming makes a name of only spaces count as blank: "   " fails while " A " passes.
            if (nameTextBox.TextBox.Text.Trim() == String.Empty)
            {
                // Shows the localized blank-name warning, moves focus back to the name box and
                // returns false. No other field is checked before saving.
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NameBlankValidationDialogMessage"));
                nameTextBox.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Implementation of SaveData.
        /// </summary>
        protected override bool SaveData()
        {
            // With no record or no manager, the method saves nothing and returns true.
            if (Shift != null && _shiftManager != null)
            {
                IsProcessing = true;

                try
                {
                    // Saves the working record. IsEdit is cleared only after Save returns, so on
                    // failure the record stays marked as edited.
                    _shiftManager.Save(Shift);

                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    // The exception text is passed as an argument to the localized message.
                    // IsProcessing is cleared before returning false because the success path
                    // below is skipped.
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage",ex.ToString()));

                    IsProcessing = false;
                    
                    return false;
                }

                // Cleared here on success, so both exits leave IsProcessing false.
                IsProcessing = false;
            }

            // Reached after a successful save or when the guard skipped saving.
            return true;
        }

        /// <summary>
        /// Implementation of EndSaveData.
        /// </summary>
        protected override void EndSaveData()
        {
            // The cached shift list is reloaded first, because LoadMainListControlData fills the
            // list from that cache. LoadData then reloads the screen, and the base call comes
            // last.
            Lorrania.Services.Cache.CachedData.LoadShiftList();
            LoadData();

            // Base handling runs after the cache and the screen have been refreshed.
            base.EndSaveData();
        }

        /// <summary>
        /// Implementation of DeleteData.
        /// </summary>
        protected override bool DeleteData()
        {
            // Same guard as SaveData: with no record or no manager, nothing is deleted and true is
            // returned.
            if (Shift != null && _shiftManager != null)
            {
                IsProcessing = true;

                try
                {
                    // Deletes the working record. IsEdit is cleared only when Delete returns
                    // normally.
                    _shiftManager.Delete(Shift);

                    IsEdit = false;
                }
                catch
                {
                    // Any exception from Delete shows the same localized in-use message, without
                    // the exception text that SaveData shows. It then clears IsProcessing and
                    // returns false.
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableToDeleteInUseData"));

                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            // Reached after a successful delete or when the guard skipped deleting.
            return true;
        }

        /// <summary>
        /// Implementation of EndDeleteData.
        /// </summary>
        protected override void EndDeleteData()
        {
            // Refreshes the cached shift list so the next list load no longer includes the deleted
            // shift. Unlike EndSaveData, it does not call LoadData itself before the base call.
            Lorrania.Services.Cache.CachedData.LoadShiftList();
            base.EndDeleteData();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Check week day is checked or not.
        /// If that day is not checked, disable all time controls related to that day.
        /// </summary>
        private void CheckDaysMarked()
        {
            // A day counts as ticked only when its IsChecked is true. Null, the indeterminate
            // state, counts as unticked: a shift with a null Sunday flag has its Sunday controls
            // disabled.
            bool mondayChecked = mondayCheckBox.IsChecked != null && mondayCheckBox.IsChecked.Value;
            bool tuesdayChecked = tuesdayCheckBox.IsChecked != null && tuesdayCheckBox.IsChecked.Value;
            bool wednesdayChecked = wednesdayCheckBox.IsChecked != null && wednesdayCheckBox.IsChecked.Value;
            bool thursdayChecked = thursdayCheckBox.IsChecked != null && thursdayCheckBox.IsChecked.Value;
            bool fridayChecked = fridayCheckBox.IsChecked != null && fridayCheckBox.IsChecked.Value;
            bool saturdayChecked = saturdayCheckBox.IsChecked != null && saturdayCheckBox.IsChecked.Value;
            bool sundayChecked = sundayCheckBox.IsChecked != null && sundayCheckBox.IsChecked.Value;

            // Each day has twelve dependent controls: the start, end, lunch start and lunch end
            // times, the three OT threshold boxes, the before-shift and after-shift overtime
            // boxes, and the three OT tier switches. The day check box itself, the weekly fields
            // and the shift rule fields are left alone.
            mondayStartMaskedTextBox.IsEnabled = mondayChecked;
            mondayEndMaskedTextBox.IsEnabled = mondayChecked;
            mondayLunchEndMaskedTextBox.IsEnabled = mondayChecked;
            mondayLunchStartMaskedTextBox.IsEnabled = mondayChecked;
            mondayOT1DecimalTextBox.IsEnabled = mondayChecked;
            mondayOT2DecimalTextBox.IsEnabled = mondayChecked;
            mondayOT3DecimalTextBox.IsEnabled = mondayChecked;
            beforeShiftMondayCheckBox.IsEnabled = mondayChecked;
            afterShiftMondayCheckBox.IsEnabled = mondayChecked;
            mondayOT1CheckBox.IsEnabled = mondayChecked;
            mondayOT2CheckBox.IsEnabled = mondayChecked;
            mondayOT3CheckBox.IsEnabled = mondayChecked;

            // Tuesday gets the same twelve controls, in the same order as Monday.
            tuesdayStartMaskedTextBox.IsEnabled = tuesdayChecked;
            tuesdayEndMaskedTextBox.IsEnabled = tuesdayChecked;
            tuesdayLunchEndMaskedTextBox.IsEnabled = tuesdayChecked;
            tuesdayLunchStartMaskedTextBox.IsEnabled = tuesdayChecked;
            tuesdayOT1DecimalTextBox.IsEnabled = tuesdayChecked;
            tuesdayOT2DecimalTextBox.IsEnabled = tuesdayChecked;
            tuesdayOT3DecimalTextBox.IsEnabled = tuesdayChecked;
            beforeShiftTuesdayCheckBox.IsEnabled = tuesdayChecked;
            afterShiftTuesdayCheckBox.IsEnabled = tuesdayChecked;
            tuesdayOT1CheckBox.IsEnabled = tuesdayChecked;
            tuesdayOT2CheckBox.IsEnabled = tuesdayChecked;
            tuesdayOT3CheckBox.IsEnabled = tuesdayChecked;

            wednesdayStartMaskedTextBox.IsEnabled = wednesdayChecked;
            wednesdayEndMaskedTextBox.IsEnabled = wednesdayChecked;
            wednesdayLunchEndMaskedTextBox.IsEnabled = wednesdayChecked;
            wednesdayLunchStartMaskedTextBox.IsEnabled = wednesdayChecked;
            wednesdayOT1DecimalTextBox.IsEnabled = wednesdayChecked;
            wednesdayOT2DecimalTextBox.IsEnabled = wednesdayChecked;
            wednesdayOT3DecimalTextBox.IsEnabled = wednesdayChecked;
            beforeShiftWednesdayCheckBox.IsEnabled = wednesdayChecked;
            afterShiftWednesdayCheckBox.IsEnabled = wednesdayChecked;
            wednesdayOT1CheckBox.IsEnabled = wednesdayChecked;
            wednesdayOT2CheckBox.IsEnabled = wednesdayChecked;
            wednesdayOT3CheckBox.IsEnabled = wednesdayChecked;

            thursdayStartMaskedTextBox.IsEnabled = thursdayChecked;
            thursdayEndMaskedTextBox.IsEnabled = thursdayChecked;
            thursdayLunchEndMaskedTextBox.IsEnabled = thursdayChecked;
            thursdayLunchStartMaskedTextBox.IsEnabled = thursdayChecked;
            thursdayOT1DecimalTextBox.IsEnabled = thursdayChecked;
            thursdayOT2DecimalTextBox.IsEnabled = thursdayChecked;
            thursdayOT3DecimalTextBox.IsEnabled = thursdayChecked;
            beforeShiftThursdayCheckBox.IsEnabled = thursdayChecked;
            afterShiftThursdayCheckBox.IsEnabled = thursdayChecked;
            thursdayOT1CheckBox.IsEnabled = thursdayChecked;
            thursdayOT2CheckBox.IsEnabled = thursdayChecked;
            thursdayOT3CheckBox.IsEnabled = thursdayChecked;

            fridayStartMaskedTextBox.IsEnabled = fridayChecked;
            fridayEndMaskedTextBox.IsEnabled = fridayChecked;
            fridayLunchEndMaskedTextBox.IsEnabled = fridayChecked;
            fridayLunchStartMaskedTextBox.IsEnabled = fridayChecked;
            fridayOT1DecimalTextBox.IsEnabled = fridayChecked;
            fridayOT2DecimalTextBox.IsEnabled = fridayChecked;
            fridayOT3DecimalTextBox.IsEnabled = fridayChecked;
            beforeShiftFridayCheckBox.IsEnabled = fridayChecked;
            afterShiftFridayCheckBox.IsEnabled = fridayChecked;
            fridayOT1CheckBox.IsEnabled = fridayChecked;
            fridayOT2CheckBox.IsEnabled = fridayChecked;
            fridayOT3CheckBox.IsEnabled = fridayChecked;

            saturdayStartMaskedTextBox.IsEnabled = saturdayChecked;
            saturdayEndMaskedTextBox.IsEnabled = saturdayChecked;
            saturdayLunchEndMaskedTextBox.IsEnabled = saturdayChecked;
            saturdayLunchStartMaskedTextBox.IsEnabled = saturdayChecked;
            saturdayOT1DecimalTextBox.IsEnabled = saturdayChecked;
            saturdayOT2DecimalTextBox.IsEnabled = saturdayChecked;
            saturdayOT3DecimalTextBox.IsEnabled = saturdayChecked;
            beforeShiftSaturdayCheckBox.IsEnabled = saturdayChecked;
            afterShiftSaturdayCheckBox.IsEnabled = saturdayChecked;
            saturdayOT1CheckBox.IsEnabled = saturdayChecked;
            saturdayOT2CheckBox.IsEnabled = saturdayChecked;
            saturdayOT3CheckBox.IsEnabled = saturdayChecked;

            // Sunday is the last block, with the same twelve controls driven by its own flag.
            sundayStartMaskedTextBox.IsEnabled = sundayChecked;
            sundayEndMaskedTextBox.IsEnabled = sundayChecked;
            sundayLunchEndMaskedTextBox.IsEnabled = sundayChecked;
            sundayLunchStartMaskedTextBox.IsEnabled = sundayChecked;
            sundayOT1DecimalTextBox.IsEnabled = sundayChecked;
            sundayOT2DecimalTextBox.IsEnabled = sundayChecked;
            sundayOT3DecimalTextBox.IsEnabled = sundayChecked;
            beforeShiftSundayCheckBox.IsEnabled = sundayChecked;
            afterShiftSundayCheckBox.IsEnabled = sundayChecked;
            sundayOT1CheckBox.IsEnabled = sundayChecked;
            sundayOT2CheckBox.IsEnabled = sundayChecked;
            sundayOT3CheckBox.IsEnabled = sundayChecked;
        }

        /// <summary>
        /// Implementation of ClockInPriorToShiftCheckBox_Click
        /// </summary>
        private void ClockInPriorToShiftCheckBox_Click(object sender, RoutedEventArgs e)
        {
            // If Checked, set value to 15, or clear the value.
            if ((clockInPriorToShiftCheckBox.IsChecked == null || !(bool)clockInPriorToShiftCheckBox.IsChecked) && Shift != null) Shift.MinuteAllowClockInPriorToShift = null;
            else if (Shift != null) Shift.MinuteAllowClockInPriorToShift = 15;

            // Once the record value has changed, the shared setup routine brings the check box and
            // the text box in line with it. Checking gives 15, so the text box is enabled;
            // unchecking gives null, so the text box is disabled and emptied.
            SetupClockInPriorToShift();
        }

        /// <summary>
        /// Derives the clock-in-early controls from MinuteAllowClockInPriorToShift, rather than the
        /// reverse. It is called from SetBinding after the bindings are made, and from the check
        /// box click handler.
        /// </summary>
        private void SetupClockInPriorToShift()
        {
            // Nothing changes when no record is loaded.
            if (Shift != null)
            {
                // Any non-null value counts, including 0: it ticks the check box and enables the
                // minutes box.
                if (Shift.MinuteAllowClockInPriorToShift != null)
                {
                    clockInPriorToShiftTextBox.IsEnabled = true;
                    // Setting IsChecked from code does not raise Click in WPF, so this does not
                    // re-enter ClockInPriorToShiftCheckBox_Click.
                    clockInPriorToShiftCheckBox.IsChecked = true;
                }
                else
                {
                    Shift.MinuteAllowClockInPriorToShift = null;

                    // Null disables the minutes box, clears its displayed Value and unticks the
                    // check box.
                    clockInPriorToShiftTextBox.IsEnabled = false;
                    clockInPriorToShiftTextBox.Value = null;

                    clockInPriorToShiftCheckBox.IsChecked = false;
                }
            }
        }

        #endregion
    }
}
