/*
 * Edits two kinds of records in one screen: fiscal calendars, each with up to thirteen periods
 * holding a description and a date range, and calendar periods, each with twenty-six integer
 * period values. The _calendarType field picks which kind every override works on, and the tab
 * handler switches it. The record being edited lives in the shared WorkingData, seen through two
 * typed properties that cast it to one kind or the other. The overrides are hooks for the base
 * maintenance control: list loading reads cached lists, saving and deleting go through the
 * managers, and the End hooks reload the matching cache so the list shows the change. The copy
 * button saves a renamed duplicate and then repeats the post-save steps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Maintenance;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Maintenance
{
    /// <summary>
    /// Interaction logic for CalendarMaintenance.xaml
    /// </summary>
    public partial class CalendarMaintenance : LorraniaMaintenanceWindowUserControl
    {

        #region Private Fields

        /// <summary>
        /// Fetched once in Initialize; every use checks it for null first and quietly does nothing
        /// if it is missing.
        /// </summary>
        private IFiscalCalendarManager _fiscalCalendarManager;
        private ICalendarPeriodManager _calendarPeriodManager;
        /// <summary>
        /// Decides which entity kind every override works on; each branch tests only for FCAL, so
        /// any other value is treated as calendar period mode.
        /// </summary>
        private CalendarType _calendarType;

        #endregion

        #region Private Properties

        /// <summary>
        /// An as-cast view of WorkingData, so it is null whenever WorkingData holds a
        /// CalendarPeriod or nothing; the setter replaces WorkingData, so only one record of either
        /// kind is held at a time.
        /// </summary>
        private FiscalCalendar FiscalCalendar 
        {
            get { return WorkingData as FiscalCalendar; }
            set { WorkingData = value; }
        }

        /// <summary>
        /// Same pattern as FiscalCalendar: null while WorkingData holds a fiscal calendar, and
        /// assigning it discards whatever record WorkingData held before.
        /// </summary>
        private CalendarPeriod CalendarPeriod
        {
            get { return WorkingData as CalendarPeriod; }
            set { WorkingData = value; }
        }

        #endregion

        #region Constructor

        public CalendarMaintenance()
        {
            InitializeComponent();            
        }

        #endregion 

        #region Public Method(s)

        /// <summary>
        /// Managers, module codes and the main list are assigned before base.Initialize so they are
        /// already set for whatever the base does with them.
        /// </summary>
        public override void Initialize()
        {
            _fiscalCalendarManager = ManagerFactory.GetInstance().GetManager<IFiscalCalendarManager>();
            _calendarPeriodManager = ManagerFactory.GetInstance().GetManager<ICalendarPeriodManager>();

            MaintenanceModuleCode = "029";
            MaintenanceModulePermissionCode = "029001";
            MainListControl = calendarListListView;

            base.Initialize();

            // The mode is set only after base.Initialize returns, so fiscal calendar mode is the
            // starting mode once initialization is done; any override reached from inside
            // base.Initialize still sees the field's earlier value.
            _calendarType = CalendarType.FCAL;
        }

        #endregion

        #region Protected Method(s)

        /// <summary>
        /// Fills the list from the in-memory cached list of the current kind rather than querying
        /// the manager; the manager check is only a guard, and when it fails neither the list nor
        /// the base step runs.
        /// </summary>
        protected override void LoadMainListControlData()
        {
            if (_calendarType == CalendarType.FCAL)
            {
                if (_fiscalCalendarManager != null && MainListControl != null)
                {
                    // IsProcessing stays true while the list is filled, which makes the tab
                    // handler ignore selection changes raised during the load.
                    this.IsProcessing = true;
                    GenericUtil<FiscalCalendar>.LoadListViewCachedData
                        (CachedData.FiscalCalendarList, MainListControl as LorraniaListView);
                    this.IsProcessing = false;

                    base.LoadMainListControlData();
                }
            }
            else
            {
                if (_calendarPeriodManager != null && MainListControl != null)
                {
                    this.IsProcessing = true;
                    GenericUtil<CalendarPeriod>.LoadListViewCachedData
                        (CachedData.CalendarPeriodList, MainListControl as LorraniaListView);
                    this.IsProcessing = false;

                    base.LoadMainListControlData();
                }
            }
        }

        /// <summary>
        /// Builds a one-column grid showing Description, with a centred header, left-aligned cells
        /// and NaN width, which WPF treats as auto-size.
        /// </summary>
        protected override void SetupMainListControl()
        {
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            GridViewColumn gridViewColumn1 = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.Unknown,
                LorraniaGUILanguage.GetGUIText("Common", "Description"), TextAlignment.Center, "Description", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(0, gridViewColumn1); 

            // Sorting is put on the ListView items rather than on the data, so the list shows
            // descriptions in ascending order whatever order the cached list has.
            calendarListListView.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));

            calendarListListView.View = gridView;
        }

        /// <summary>
        /// Replaces WorkingData with an empty entity of the current mode's kind, which also drops
        /// any record of the other kind that was held.
        /// </summary>
        protected override void CreateData()
        {
            if (_calendarType == CalendarType.FCAL)
            {
                FiscalCalendar = new FiscalCalendar();
            }
            else
            {
                CalendarPeriod = new CalendarPeriod();
            }
        }

        /// <summary>
        /// Path-only bindings resolve against each control's inherited DataContext, so these
        /// property names must match the entity type of the current mode.
        /// </summary>
        protected override void SetBinding()
        {
            //Set bindings for controls
            if (_calendarType == CalendarType.FCAL)
            {
                // Fiscal calendar mode: one description plus, for each of the thirteen periods, a
                // description box and a range picker whose start and end dates bind to that
                // period's DateFrom and DateTo.
                fiscalCalendarDescriptionTextBox.SetBinding(TextBox.TextProperty, "Description");

                fiscalCalendarPeriod1DescriptionTextBox.SetBinding(TextBox.TextProperty, "Period1Description");
                fiscalCalendarPeriod1DatePicker.SetBinding(LorraniaDateRangePicker.StartDateProperty, "Period1DateFrom");
                fiscalCalendarPeriod1DatePicker.SetBinding(LorraniaDateRangePicker.EndDateProperty, "Period1DateTo");
                fiscalCalendarPeriod2DescriptionTextBox.SetBinding(TextBox.TextProperty, "Period2Description");
                fiscalCalendarPeriod2DatePicker.SetBinding(LorraniaDateRangePicker.StartDateProperty, "Period2DateFrom");
                fiscalCalendarPeriod2DatePicker.SetBinding(LorraniaDateRangePicker.EndDateProperty, "Period2DateTo");
                fiscalCalendarPeriod3DescriptionTextBox.SetBinding(TextBox.TextProperty, "Period3Description");
                fiscalCalendarPeriod3DatePicker.SetBinding(LorraniaDateRangePicker.StartDateProperty, "Period3DateFrom");
                fiscalCalendarPeriod3DatePicker.SetBinding(LorraniaDateRangePicker.EndDateProperty, "Period3DateTo");
                fiscalCalendarPeriod4DescriptionTextBox.SetBinding(TextBox.TextProperty, "Period4Description");
                fiscalCalendarPeriod4DatePicker.SetBinding(LorraniaDateRangePicker.StartDateProperty, "Period4DateFrom");
                fiscalCalendarPeriod4DatePicker.SetBinding(LorraniaDateRangePicker.EndDateProperty, "Period4DateTo");
                fiscalCalendarPeriod5DescriptionTextBox.SetBinding(TextBox.TextProperty, "Period5Description");
                fiscalCalendarPeriod5DatePicker.SetBinding(LorraniaDateRangePicker.StartDateProperty, "Period5DateFrom");
                fiscalCalendarPeriod5DatePicker.SetBinding(LorraniaDateRangePicker.EndDateProperty, "Period5DateTo");
                fiscalCalendarPeriod6DescriptionTextBox.SetBinding(TextBox.TextProperty, "Period6Description");
                fiscalCalendarPeriod6DatePicker.SetBinding(LorraniaDateRangePicker.StartDateProperty, "Period6DateFrom");
                fiscalCalendarPeriod6DatePicker.SetBinding(LorraniaDateRangePicker.EndDateProperty, "Period6DateTo");
                fiscalCalendarPeriod7DescriptionTextBox.SetBinding(TextBox.TextProperty, "Period7Description");
                fiscalCalendarPeriod7DatePicker.SetBinding(LorraniaDateRangePicker.StartDateProperty, "Period7DateFrom");
                fiscalCalendarPeriod7DatePicker.SetBinding(LorraniaDateRangePicker.EndDateProperty, "Period7DateTo");
                fiscalCalendarPeriod8DescriptionTextBox.SetBinding(TextBox.TextProperty, "Period8Description");
                fiscalCalendarPeriod8DatePicker.SetBinding(LorraniaDateRangePicker.StartDateProperty, "Period8DateFrom");
                fiscalCalendarPeriod8DatePicker.SetBinding(LorraniaDateRangePicker.EndDateProperty, "Period8DateTo");
                fiscalCalendarPeriod9DescriptionTextBox.SetBinding(TextBox.TextProperty, "Period9Description");
                fiscalCalendarPeriod9DatePicker.SetBinding(LorraniaDateRangePicker.StartDateProperty, "Period9DateFrom");
                fiscalCalendarPeriod9DatePicker.SetBinding(LorraniaDateRangePicker.EndDateProperty, "Period9DateTo");
                fiscalCalendarPeriod10DescriptionTextBox.SetBinding(TextBox.TextProperty, "Period10Description");
                fiscalCalendarPeriod10DatePicker.SetBinding(LorraniaDateRangePicker.StartDateProperty, "Period10DateFrom");
                fiscalCalendarPeriod10DatePicker.SetBinding(LorraniaDateRangePicker.EndDateProperty, "Period10DateTo");
                fiscalCalendarPeriod11DescriptionTextBox.SetBinding(TextBox.TextProperty, "Period11Description");
                fiscalCalendarPeriod11DatePicker.SetBinding(LorraniaDateRangePicker.StartDateProperty, "Period11DateFrom");
                fiscalCalendarPeriod11DatePicker.SetBinding(LorraniaDateRangePicker.EndDateProperty, "Period11DateTo");
                fiscalCalendarPeriod12DescriptionTextBox.SetBinding(TextBox.TextProperty, "Period12Description");
                fiscalCalendarPeriod12DatePicker.SetBinding(LorraniaDateRangePicker.StartDateProperty, "Period12DateFrom");
                fiscalCalendarPeriod12DatePicker.SetBinding(LorraniaDateRangePicker.EndDateProperty, "Period12DateTo");
                fiscalCalendarPeriod13DescriptionTextBox.SetBinding(TextBox.TextProperty, "Period13Description");
                fiscalCalendarPeriod13DatePicker.SetBinding(LorraniaDateRangePicker.StartDateProperty, "Period13DateFrom");
                fiscalCalendarPeriod13DatePicker.SetBinding(LorraniaDateRangePicker.EndDateProperty, "Period13DateTo");
            }
            else
            {
                // Calendar period mode: one description plus twenty-six integer boxes bound to
                // Period1 through Period26.
                calendarPeriodDescriptionTextBox.SetBinding(TextBox.TextProperty, "Description");

                calendarPeriod1TextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "Period1");
                calendarPeriod2TextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "Period2");
                calendarPeriod3TextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "Period3");
                calendarPeriod4TextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "Period4");
                calendarPeriod5TextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "Period5");
                calendarPeriod6TextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "Period6");
                calendarPeriod7TextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "Period7");
                calendarPeriod8TextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "Period8");
                calendarPeriod9TextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "Period9");
                calendarPeriod10TextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "Period10");
                calendarPeriod11TextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "Period11");
                calendarPeriod12TextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "Period12");
                calendarPeriod13TextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "Period13");
                calendarPeriod14TextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "Period14");
                calendarPeriod15TextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "Period15");
                calendarPeriod16TextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "Period16");
                calendarPeriod17TextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "Period17");
                calendarPeriod18TextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "Period18");
                calendarPeriod19TextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "Period19");
                calendarPeriod20TextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "Period20");
                calendarPeriod21TextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "Period21");
                calendarPeriod22TextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "Period22");
                calendarPeriod23TextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "Period23");
                calendarPeriod24TextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "Period24");
                calendarPeriod25TextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "Period25");
                calendarPeriod26TextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "Period26");
            }

            // The year box is reset to the current year each time bindings are set;
            // SetGenericDatesButton_Click reads it to choose the year to fill in.
            yearTextBox.Text = DateTime.Today.Year.ToString();
        }

        /// <summary>
        /// Button matrix. For a new record, New, Copy and Delete are off, and Save and Reset need
        /// both an edit and the add privilege. For an existing record, New and Copy need the add
        /// privilege, Save and Reset need an edit plus the modify privilege, and Delete needs the
        /// delete privilege.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            if (IsNew)
            {
                newButton.IsEnabled = false;

                if (!IsEdit)
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
                else
                {
                    // A privilege that is null counts as denied, because GetValueOrDefault returns
                    // false for it.
                    saveButton.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault()
                        && MaintenancePermission.AddPrivilege.HasValue;
                    resetButton.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault()
                        && MaintenancePermission.AddPrivilege.HasValue;
                }

                copyButton.IsEnabled = false;
                deleteButton.IsEnabled = false;
            }
            else
            {
                newButton.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault()
                    && MaintenancePermission.AddPrivilege.HasValue;

                if (!IsEdit)
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
                else
                {
                    saveButton.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault()
                        && MaintenancePermission.ModifyPrivilege.HasValue;
                    resetButton.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() 
                        && MaintenancePermission.ModifyPrivilege.HasValue;
                }

                copyButton.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault() 
                    && MaintenancePermission.AddPrivilege.HasValue;
                deleteButton.IsEnabled = MaintenancePermission.DeletePrivilege.GetValueOrDefault() 
                    && MaintenancePermission.DeletePrivilege.HasValue;
            }
        }

        /// <summary>
        /// Puts the cursor in the description box of the current mode before the base setup runs.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            if (_calendarType == CalendarType.FCAL)
            {
                fiscalCalendarDescriptionTextBox.Focus();
            }
            else
            {
                calendarPeriodDescriptionTextBox.Focus();
            }

            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// Only the description is checked, and it is read from the text box rather than the
        /// entity; for example "   " trims to empty, so a warning is shown, the box gets focus and
        /// the save is refused. Periods and dates are not validated here.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            if (_calendarType == CalendarType.FCAL)
            {
                if (fiscalCalendarDescriptionTextBox.Text.Trim() == string.Empty)
                {
                    UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText
                        ("Common", "DescriptionBlankValidationDialogMessage"));
                    fiscalCalendarDescriptionTextBox.Focus();
                    return false;
                }
            }
            else
            {
                if (calendarPeriodDescriptionTextBox.Text.Trim() == string.Empty)
                {
                    UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText
                        ("Common", "DescriptionBlankValidationDialogMessage"));
                    calendarPeriodDescriptionTextBox.Focus();
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Reloads a fresh copy by Id from the manager. The result is null when existData is not of
        /// the current mode's kind, for example a CalendarPeriod passed while in FCAL mode, or when
        /// the manager is missing.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase resultData = null; 

            if (_calendarType == CalendarType.FCAL)
            {
                FiscalCalendar fiscalCalendar = existData as FiscalCalendar;
                if (fiscalCalendar != null && _fiscalCalendarManager != null)
                {
                    resultData = _fiscalCalendarManager.FindById(fiscalCalendar.Id);
                }
            }
            else
            {
                CalendarPeriod calendarPeriod = existData as CalendarPeriod;
                if (calendarPeriod != null && _calendarPeriodManager != null)
                {
                    resultData = _calendarPeriodManager.FindById(calendarPeriod.Id);
                }
            }

            return resultData;
        }

        protected override void SetupControlsForOpenExist()
        {
            if (_calendarType == CalendarType.FCAL)
            {
                fiscalCalendarDescriptionTextBox.Focus();
            }
            else
            {
                calendarPeriodDescriptionTextBox.Focus();
            }

            base.SetupControlsForOpenExist();
        }

        /// <summary>
        /// Passes the typed property of the current mode; if WorkingData holds the other kind, that
        /// property is null and the helper returns true without saving anything.
        /// </summary>
        protected override bool SaveData()
        {
            if (_calendarType == CalendarType.FCAL)
            {
                return SaveFiscalCalendar(FiscalCalendar);
            }
            else
            {
                return SaveCalendarPeriod(CalendarPeriod);
            }
        }

        /// <summary>
        /// Saves through the manager with IsProcessing on. Success clears IsEdit. An exception
        /// shows its full ToString text in an error box, clears IsProcessing and returns false. A
        /// null entity or manager also returns true, so true does not always mean a save happened.
        /// </summary>
        private bool SaveFiscalCalendar(FiscalCalendar fiscalCalendar)
        {
            if (fiscalCalendar != null && _fiscalCalendarManager != null)
            {
                this.IsProcessing = true;
                try
                {
                    _fiscalCalendarManager.Save(fiscalCalendar);
                    this.IsEdit = false;
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText
                        ("Common", "UnableSaveDataErrorDialogMessage", new string[] { ex.ToString() }));
                    this.IsProcessing = false;
                    return false;
                }

                this.IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Same flow as SaveFiscalCalendar for calendar periods, including returning true when the
        /// entity or manager is null.
        /// </summary>
        private bool SaveCalendarPeriod(CalendarPeriod calendarPeriod)
        {
            if (calendarPeriod != null && _calendarPeriodManager != null)
            {
                this.IsProcessing = true;
                try
                {
                    _calendarPeriodManager.Save(calendarPeriod);
                    this.IsEdit = false;
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText
                        ("Common", "UnableSaveDataErrorDialogMessage", new string[] { ex.ToString() }));
                    this.IsProcessing = false;
                    return false;
                }

                this.IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Refreshes the cached list of the current kind, because LoadMainListControlData reads
        /// only the cache; without this a saved record would not appear in the list.
        /// </summary>
        protected override void EndSaveData()
        {
            if (_calendarType == CalendarType.FCAL)
            {
                CachedData.LoadFiscalCalendarList();
            }
            else
            {
                CachedData.LoadCalendarPeriodList();
            }

            base.EndSaveData();
        }

        /// <summary>
        /// Deletes the record held in WorkingData following the save pattern: IsProcessing on
        /// during the call, IsEdit cleared on success, an error box and false on an exception, and
        /// true when there is nothing to delete or no manager.
        /// </summary>
        protected override bool DeleteData()
        {
            if (_calendarType == CalendarType.FCAL)
            {
                if (FiscalCalendar != null && _fiscalCalendarManager != null)
                {
                    this.IsProcessing = true;
                    try
                    {
                        _fiscalCalendarManager.Delete(FiscalCalendar);
                        this.IsEdit = false;
                    }
                    catch (Exception ex)
                    {
                        UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText
                            ("Common", "UnableDeleteDataErrorDialogMessage", new string[] { ex.ToString() }));
                        this.IsProcessing = false;
                        return false;
                    }

                    this.IsProcessing = false;
                }
            }
            else
            {
                if (CalendarPeriod != null && _calendarPeriodManager != null)
                {
                    this.IsProcessing = true;
                    try
                    {
                        _calendarPeriodManager.Delete(CalendarPeriod);
                        this.IsEdit = false;
                    }
                    catch (Exception ex)
                    {
                        UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText
                            ("Common", "UnableDeleteDataErrorDialogMessage", new string[] { ex.ToString() }));
                        this.IsProcessing = false;
                        return false;
                    }

                    this.IsProcessing = false;
                }
            }

            return true;
        }

        /// <summary>
        /// Same cache refresh as EndSaveData, so a deleted record drops out of the list.
        /// </summary>
        protected override void EndDeleteData()
        {
            if (_calendarType == CalendarType.FCAL)
            {
                CachedData.LoadFiscalCalendarList();
            }
            else
            {
                CachedData.LoadCalendarPeriodList();
            }

            base.EndDeleteData();
        }

        #endregion

        #region Event(s) Handler

        /// <summary>
        /// Selection changes raised while IsProcessing is true are ignored, so list loading and
        /// saving cannot switch the mode.
        /// </summary>
        private void CalendarTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsProcessing)
            {
                return;
            }

            // Tab index 0 selects fiscal calendars, and any other index selects calendar periods.
            if (calendarTabControl.SelectedIndex == 0)
            {
                _calendarType = CalendarType.FCAL;
                // A null typed property means WorkingData is empty or holds the other kind, so a
                // new record of the selected kind is started; a record that already matches is
                // kept.
                if (FiscalCalendar == null)
                {
                    this.CreateNew();
                }
            }
            else
            {
                _calendarType = CalendarType.CAL;
                if (CalendarPeriod == null)
                {
                    this.CreateNew();
                }
            }

            // Reloads the list for the newly selected kind.
            this.LoadMainListControlData();
        }

        /// <summary>
        /// Fills the held fiscal calendar with twelve monthly periods for the year typed in
        /// yearTextBox.
        /// </summary>
        private void SetGenericDatesButton_Click(object sender, RoutedEventArgs e)
        {
            DateTime date = DateTime.Today.Date;
            int currentYear = -1;
            // If the box holds year Y and today falls in year T, AddYears(Y - T) shifts today into
            // year Y, so date.Year is Y. A failed parse leaves date as today. A shifted year
            // outside DateTime's range makes AddYears throw.
            if (Int32.TryParse(yearTextBox.Text, out currentYear))
            {
                date = date.AddYears(currentYear - DateTime.Today.Year);
            }

            // The description and month names are fixed English text; they do not come from
            // LorraniaGUILanguage.
            FiscalCalendar.Description = "Fiscal Calendar Year for " + date.Year;
            FiscalCalendar.Period1Description = "January";
            FiscalCalendar.Period2Description = "February";
            FiscalCalendar.Period3Description = "March";
            FiscalCalendar.Period4Description = "April";
            FiscalCalendar.Period5Description = "May";
            FiscalCalendar.Period6Description = "June";
            FiscalCalendar.Period7Description = "July";
            FiscalCalendar.Period8Description = "August";
            FiscalCalendar.Period9Description = "September";
            FiscalCalendar.Period10Description = "October";
            FiscalCalendar.Period11Description = "November";
            FiscalCalendar.Period12Description = "December";
            // Period 13 is cleared, with an empty description and null dates, so values from an
            // earlier fill or edit do not stay next to the twelve months.
            FiscalCalendar.Period13Description = string.Empty;
            // The strings are month/day/year because the invariant culture parses MM/dd/yyyy, so
            // "02/01/Y" is the first of February. DaysInMonth supplies the last day, for example
            // 29 for February in a leap year and 28 otherwise.
            FiscalCalendar.Period1DateFrom = Convert.ToDateTime(
                "01/01/" + date.Year.ToString(), CultureInfo.InvariantCulture);
            FiscalCalendar.Period1DateTo = Convert.ToDateTime(
                "01/" + DateTime.DaysInMonth(date.Year, 1).ToString()
                + "/" + date.Year.ToString(), CultureInfo.InvariantCulture);
            FiscalCalendar.Period2DateFrom = Convert.ToDateTime(
                "02/01/" + date.Year.ToString(), CultureInfo.InvariantCulture);
            FiscalCalendar.Period2DateTo = Convert.ToDateTime(
                "02/" + DateTime.DaysInMonth(date.Year, 2).ToString()
                + "/" + date.Year.ToString(), CultureInfo.InvariantCulture);
            FiscalCalendar.Period3DateFrom = Convert.ToDateTime(
                "03/01/" + date.Year.ToString(), CultureInfo.InvariantCulture);
            FiscalCalendar.Period3DateTo = Convert.ToDateTime(
                "03/" + DateTime.DaysInMonth(date.Year, 3).ToString()
                + "/" + date.Year.ToString(), CultureInfo.InvariantCulture);
            FiscalCalendar.Period4DateFrom = Convert.ToDateTime(
                "04/01/" + date.Year.ToString(), CultureInfo.InvariantCulture);
            FiscalCalendar.Period4DateTo = Convert.ToDateTime(
                "04/" + DateTime.DaysInMonth(date.Year, 4).ToString()
                + "/" + date.Year.ToString(), CultureInfo.InvariantCulture);
            FiscalCalendar.Period5DateFrom = Convert.ToDateTime(
                "05/01/" + date.Year.ToString(), CultureInfo.InvariantCulture);
            FiscalCalendar.Period5DateTo = Convert.ToDateTime(
                "05/" + DateTime.DaysInMonth(date.Year, 5).ToString()
                + "/" + date.Year.ToString(), CultureInfo.InvariantCulture);
            FiscalCalendar.Period6DateFrom = Convert.ToDateTime(
                "06/01/" + date.Year.ToString(), CultureInfo.InvariantCulture);
            FiscalCalendar.Period6DateTo = Convert.ToDateTime(
                "06/" + DateTime.DaysInMonth(date.Year, 6).ToString()
                + "/" + date.Year.ToString(), CultureInfo.InvariantCulture);
            FiscalCalendar.Period7DateFrom = Convert.ToDateTime(
                "07/01/" + date.Year.ToString(), CultureInfo.InvariantCulture);
            FiscalCalendar.Period7DateTo = Convert.ToDateTime(
                "07/" + DateTime.DaysInMonth(date.Year, 7).ToString()
                + "/" + date.Year.ToString(), CultureInfo.InvariantCulture);
            FiscalCalendar.Period8DateFrom = Convert.ToDateTime(
                "08/01/" + date.Year.ToString(), CultureInfo.InvariantCulture);
            FiscalCalendar.Period8DateTo = Convert.ToDateTime(
                "08/" + DateTime.DaysInMonth(date.Year, 8).ToString()
                + "/" + date.Year.ToString(), CultureInfo.InvariantCulture);
            FiscalCalendar.Period9DateFrom = Convert.ToDateTime(
                "09/01/" + date.Year.ToString(), CultureInfo.InvariantCulture);
            FiscalCalendar.Period9DateTo = Convert.ToDateTime(
                "09/" + DateTime.DaysInMonth(date.Year, 9).ToString()
                + "/" + date.Year.ToString(), CultureInfo.InvariantCulture);
            FiscalCalendar.Period10DateFrom = Convert.ToDateTime(
                "10/01/" + date.Year.ToString(), CultureInfo.InvariantCulture);
            FiscalCalendar.Period10DateTo = Convert.ToDateTime(
                "10/" + DateTime.DaysInMonth(date.Year, 10).ToString()
                + "/" + date.Year.ToString(), CultureInfo.InvariantCulture);
            FiscalCalendar.Period11DateFrom = Convert.ToDateTime(
                "11/01/" + date.Year.ToString(), CultureInfo.InvariantCulture);
            FiscalCalendar.Period11DateTo = Convert.ToDateTime(
                "11/" + DateTime.DaysInMonth(date.Year, 11).ToString()
                + "/" + date.Year.ToString(), CultureInfo.InvariantCulture);
            FiscalCalendar.Period12DateFrom = Convert.ToDateTime(
                "12/01/" + date.Year.ToString(), CultureInfo.InvariantCulture);
            FiscalCalendar.Period12DateTo = Convert.ToDateTime(
                "12/" + DateTime.DaysInMonth(date.Year, 12).ToString()
                + "/" + date.Year.ToString(), CultureInfo.InvariantCulture);
            FiscalCalendar.Period13DateFrom = null;
            FiscalCalendar.Period13DateTo = null;
        }

        /// <summary>
        /// Saves a copy of the current record under a name from the dialog; an empty name cancels
        /// without changes.
        /// </summary>
        private void CopyButton_Click(object sender, RoutedEventArgs e)
        {
            string newName = UIManager.UIManager.ShowGetCalendarNameDialog();

            if (newName == string.Empty)
            {
                return;
            }

            bool endCopied = false;
            if (_calendarType == CalendarType.FCAL)
            {
                // CopyWithOutPKFrom fills a new entity from the held record, and the description
                // is then overwritten with the new name. The copy goes through the same save
                // helper, so IsEdit is cleared on success while WorkingData still holds the
                // original record.
                FiscalCalendar copiedFiscalCalendar = new FiscalCalendar();
                copiedFiscalCalendar.CopyWithOutPKFrom(FiscalCalendar);

                copiedFiscalCalendar.Description = newName;
                endCopied = this.SaveFiscalCalendar(copiedFiscalCalendar);
            }
            else
            {
                CalendarPeriod copiedCalendarPeriod = new CalendarPeriod();
                copiedCalendarPeriod.CopyWithOutPKFrom(CalendarPeriod);

                copiedCalendarPeriod.Description = newName;
                endCopied = this.SaveCalendarPeriod(copiedCalendarPeriod);
            }

            // On success the cache is refreshed through EndSaveData and the list is loaded again,
            // so the copy appears; on failure the helper has already shown the error.
            if (endCopied)
            {
                this.EndSaveData();
                this.LoadMainListControlData();
            }
        }

        #endregion
    }
}
