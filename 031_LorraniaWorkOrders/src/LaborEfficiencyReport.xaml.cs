/*
 * Drives a labor efficiency search screen. Choices for division, search-by item, dates, types of
 * hours and shown measures are validated, copied into SearchCriteria and passed to the labor
 * collection query manager. Each returned DataTable is reshaped into LaborEfficiencyReportResults
 * and shown as a grid in a dock window. _division decides whether lookup lists come from cached
 * current-division data or from division queries. Saved searches are ReportFilterCriteria records
 * whose numbered text slots SetFilterCriteria writes and the predefined-filter selection handler
 * reads back, so both must keep one slot layout. IsProcessing is raised around programmatic
 * control changes so handlers that test it stay idle.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using DevComponents.WpfDock;
using DevExpress.XtraReports.UI;
using Lorrania.BusinessObjects;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Persistence.QueryParameters;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.Query.Service;

namespace Lorrania.WorkOrders
{
    public partial class LaborEfficiencyReport
    {
        #region Fields

        private IReportTypeManager _reportTypeManager;

        /// <summary>
        /// Loads the saved filters for the current division and user, and saves, re-reads and
        /// deletes them. The save and delete helpers treat a null manager as nothing to do and
        /// report success, and LoadPredefinedCriteriaComboBoxesData leaves the filter list empty
        /// when it is null.
        /// </summary>
        private IReportFilterCriteriaManager _reportFilterCriterialManager;

        /// <summary>
        /// Runs the report query in SearchData. It is only assigned in Initialize, so SearchData
        /// depends on Initialize having run first.
        /// </summary>
        private ILaborCollectionQueryManager _laborCollectionQueryManager;

        /// <summary>
        /// Saved filters for this report. Once LoadPredefinedCriteriaComboBoxesData gets a list
        /// from the manager, this collection becomes the predefined filter combo box's ItemsSource.
        /// Save, SaveAs and DeleteCriteria then edit it in place, so the combo box follows those
        /// changes without another reload.
        /// </summary>
        private ObservableCollection<ReportFilterCriteria> _reportFilterCriteria;

        /// <summary>
        /// Every department of every division, fetched on first need by LoadDepartmentCollection
        /// and afterwards only filtered in memory by division. Nothing in this class reloads it
        /// once it is set, so departments added later are not seen until a new screen instance is
        /// created.
        /// </summary>
        private ObservableCollection<Department> _departmentCollection;

        /// <summary>
        /// Every work center of every division, loaded once on first need by
        /// LoadWorkCenterCollection and then filtered in memory by division, the same way as the
        /// department collection.
        /// </summary>
        private ObservableCollection<WorkCenter> _workCenterCollection;

        /// <summary>
        /// Division that the search-by lists are built for. It starts as the user's current
        /// division and then follows the division combo box selections made by the user. It becomes
        /// null when that combo box holds no Division, and the loaders then use the full
        /// collections or the cached lists instead of a division query.
        /// </summary>
        private Division _division;

        /// <summary>
        /// Navigation pane width saved when the criteria pane collapses, or when a resize reopens
        /// it. The Expanded handler restores it with 8 added.
        /// </summary>
        private double _oldDockSize;

        #endregion Fields

        #region Constructors

        public LaborEfficiencyReport()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Override Control Methods

        /// <summary>
        /// Sets the managers, an empty SearchCriteria, the report group code and the starting
        /// division before calling base.Initialize, so any override reached from the base call
        /// finds all of them in place.
        /// </summary>
        public override void Initialize()
        {
            _reportFilterCriterialManager = ManagerFactory.GetInstance().GetManager<IReportFilterCriteriaManager>();
            _reportTypeManager = ManagerFactory.GetInstance().GetManager<IReportTypeManager>();
            _laborCollectionQueryManager = ManagerFactory.GetInstance().GetManager<ILaborCollectionQueryManager>();

            // Starts as an empty collection, so Save and SaveAs can still add to it when the
            // manager later returns no saved filters.
            _reportFilterCriteria = new ObservableCollection<ReportFilterCriteria>();

            // ResetAll is called on every new SearchCriteria in this class before any field is
            // read or written, giving each search or filter a clean starting state.
            SearchCriteria = new SearchCriteria();
            SearchCriteria.ResetAll();

            // Initial group code. ShowDockWindow replaces it after each search according to the
            // shape of the first result.
            ReportGroupCode = "028";
            // Because it starts equal to the current division, the list loaders take their cached
            // current-division branch until the user picks another division.
            _division = UserContext.CurrentDivision;

            base.Initialize();
        }

        /// <summary>
        /// Fills the combo boxes that do not depend on the search-by mode. searchByComboBox is
        /// filled later by the search-by radio handler, the active check box handlers and
        /// SetFilterForm. The calendar period and fiscal calendar lists are loaded only here, so
        /// they reflect _division at this moment and are not reloaded when the division selection
        /// changes.
        /// </summary>
        protected override void LoadControlsData()
        {
            LoadCalendarPeriodComboBox();
            LoadDivisionComboBox();
            LoadFiscalCalendarComboBox();
            LoadPredefinedCriteriaComboBoxesData();
        }

        /// <summary>
        /// Three cases pick the source. A null _division uses the cached fiscal calendar list. A
        /// division other than the current one is queried by id, leaving an empty list when the
        /// manager returns null. The current division uses the cached list again. For example, with
        /// current division id 3 and _division id 5, FindAllByDivisionId(5) fills the combo box.
        /// </summary>
        private void LoadFiscalCalendarComboBox()
        {
            if (_division == null || _division.Id != UserContext.CurrentDivision.Id)
            {
                IFiscalCalendarManager _fiscalCalendarManager = ManagerFactory.GetInstance().GetManager<IFiscalCalendarManager>();
                ObservableCollection<FiscalCalendar> fiscalCalendarCollection = new ObservableCollection<FiscalCalendar>();

                if (_division != null)
                {
                    List<FiscalCalendar> _fiscalCalendarList = _fiscalCalendarManager.FindAllByDivisionId(_division.Id);

                    if (_fiscalCalendarList != null)
                    {
                        fiscalCalendarCollection = new ObservableCollection<FiscalCalendar>(_fiscalCalendarList);
                    }
                }
                else
                {
                    fiscalCalendarCollection = CachedData.FiscalCalendarList;
                }
                
                GenericUtil<FiscalCalendar>.LoadComboBoxCachedData(fiscalCalendarCollection, fiscalCalendarComboBox.ComboBox);
            }
            else
            {
                GenericUtil<FiscalCalendar>.LoadComboBoxCachedData(CachedData.FiscalCalendarList, fiscalCalendarComboBox.ComboBox);
            }

            // Items show their Description text, and the view is sorted on the same property, so
            // the order does not depend on how the source list arrives.
            fiscalCalendarComboBox.DisplayMemberPath = "Description";

            fiscalCalendarComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
        }

        /// <summary>
        /// Same three-way choice as the fiscal calendar loader. A null or current division uses the
        /// cached list, and any other division uses FindAllByDivisionId, with an empty list when
        /// that query returns null.
        /// </summary>
        private void LoadCalendarPeriodComboBox()
        {
            if (_division == null || _division.Id != UserContext.CurrentDivision.Id)
            {
                ICalendarPeriodManager _calendarPeriodManager = ManagerFactory.GetInstance().GetManager<ICalendarPeriodManager>();
                ObservableCollection<CalendarPeriod> _calendarPeriodCollection = new ObservableCollection<CalendarPeriod>();

                if (_division != null)
                {
                    List<CalendarPeriod> _calendarPeriodList = _calendarPeriodManager.FindAllByDivisionId(_division.Id);

                    if (_calendarPeriodList != null)
                    {
                        _calendarPeriodCollection = new ObservableCollection<CalendarPeriod>(_calendarPeriodList);
                    }
                }
                else
                {
                    _calendarPeriodCollection = CachedData.CalendarPeriodList;
                }

                GenericUtil<CalendarPeriod>.LoadComboBoxCachedData(_calendarPeriodCollection, calendarPeriodComboBox.ComboBox);
            }
            else
            {
                GenericUtil<CalendarPeriod>.LoadComboBoxCachedData(CachedData.CalendarPeriodList, calendarPeriodComboBox.ComboBox);
            }

            calendarPeriodComboBox.DisplayMemberPath = "Description";

            calendarPeriodComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
        }

        /// <summary>
        /// Divisions always come from the cached list, whatever _division holds. The early return
        /// skips the load while IsProcessing is raised, so a load requested during a programmatic
        /// change leaves the combo box as it was.
        /// </summary>
        private void LoadDivisionComboBox()
        {
            if (IsProcessing)
            {
                return;
            }

            GenericUtil<Division>.LoadComboBoxCachedData(CachedData.DivisionList, divisionComboBox.ComboBox);
                
            divisionComboBox.DisplayMemberPath = "Name";

            divisionComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
        }

        /// <summary>
        /// Reloads the saved filter list for report type code "028001" and the current division and
        /// user. IsProcessing is raised for the whole reload, so handlers that test it, such as the
        /// division selection handler, ignore events raised meanwhile.
        /// </summary>
        private void LoadPredefinedCriteriaComboBoxesData()
        {
            IsProcessing = true;
            // Clearing the source first means the combo box stays empty, rather than showing a
            // stale list, when the manager is missing or returns null.
            predefinedCriterialComboBox.ItemsSource = null;

            if (_reportFilterCriterialManager != null)
            {
                List<ReportFilterCriteria> _reportFilterCriteriaList = _reportFilterCriterialManager.FindByCondition("028001"
                                                                                                                        , UserContext.CurrentDivision.Id
                                                                                                                        , UserContext.CurrentUser.Id);

                if (_reportFilterCriteriaList != null)
                {
                    // The collection is replaced instead of refilled, so later edits by Save,
                    // SaveAs and DeleteCriteria go to the instance bound on the next line.
                    _reportFilterCriteria = new ObservableCollection<ReportFilterCriteria>(_reportFilterCriteriaList);
                    predefinedCriterialComboBox.ItemsSource = _reportFilterCriteria;
                    predefinedCriterialComboBox.DisplayMemberPath = "ReportFilterName";
                    predefinedCriterialComboBox.Sort("ReportFilterName", ListSortDirection.Ascending);
                }
            }

            IsProcessing = false;
        }

        #endregion Override Control Methods

        #region Search Criteria

        /// <summary>
        /// Raises IsProcessing across the base setup and the default values. Selection changes
        /// these cause, such as setting the division combo box, then do not run
        /// DivisionComboBox_SelectionChanged and reload the search-by list.
        /// </summary>
        protected override void SetupControls()
        {
            IsProcessing = true;

            base.SetupControls();
            SetControlDefaultValues();

            IsProcessing = false;
        }

        /// <summary>
        /// Puts the form into its default state: today's date, the daily option, employee search,
        /// the current division, the hours measure only and no type of hours. Because no type of
        /// hours is checked, ValidateSearchData rejects a search until at least one is.
        /// DeleteCriteria also calls this after removing a filter.
        /// </summary>
        protected override void SetControlDefaultValues()
        {
            predefinedCriterialComboBox.SelectedItem = null;
            startDatePicker.Value = DateTime.Today.Date;
            calendarPeriodComboBox.ComboBox.SelectedIndex = -1;
            dailyRadioButton.IsChecked = true;
            divisionComboBox.ComboBox.SelectedItem = UserContext.CurrentDivision;
            employeeRadioButton.IsChecked = true;
            fiscalCalendarComboBox.ComboBox.SelectedIndex = -1;
            runCheckBox.IsChecked = true;
            searchByComboBox.ComboBox.SelectedIndex = 0;
            inspectCheckBox.IsChecked = false;
            maintenanceCheckBox.IsChecked = false;
            miscellaneousCheckBox.IsChecked = false;
            runCheckBox.IsChecked = false;
            setupCheckBox.IsChecked = false;
            stagingCheckBox.IsChecked = false;
            tearDownCheckBox.IsChecked = false;
            transitCheckBox.IsChecked = false;
            showHoursCheckBox.IsChecked = true;
            showPercentageBox.IsChecked = false;
            showEstSetupTimeCheckBox.IsChecked = false;
            showEstRunTimeCheckBox.IsChecked = false;
            divisionComboBox.ComboBox.SelectedItem = UserContext.CurrentDivision;
        }

        protected override void SetControlsStatus()
        {
            base.SetControlsStatus();
        }

        /// <summary>
        /// Chooses the department source from _division. Null takes the full collection of every
        /// division. A division other than the current one takes that collection filtered by
        /// DivisionFK. The current division takes the cached current-division list. For example,
        /// _division id 5 with current id 3 keeps only departments whose DivisionFK is 5. No active
        /// filter applies, matching the hidden active check box in department mode.
        /// </summary>
        private void LoadDepartments()
        {
            ObservableCollection<Department> _departmentList = new ObservableCollection<Department>();

            if (_division == null)
            {
                if (_departmentCollection == null)
                {
                    LoadDepartmentCollection();
                }

                _departmentList = _departmentCollection;
            }
            else if (_division.Id != UserContext.CurrentDivision.Id)
            {
                if (_departmentCollection == null)
                {
                    LoadDepartmentCollection();
                }

                List<Department> results = _departmentCollection.Where(d => d.DivisionFK == _division.Id).ToList();

                if (results != null)
                {
                    _departmentList = new ObservableCollection<Department>(results);
                }
            }
            else
            {
                _departmentList = CachedData.DepartmentFromCurrentDivisionList;
            }

            // searchByComboBox is shared by all three search-by modes, so this replaces any
            // employee or work center list it held. The display path and sort switch to Name to
            // match departments.
            GenericUtil<Department>.LoadComboBoxCachedData(_departmentList, searchByComboBox.ComboBox);

            searchByComboBox.DisplayMemberPath = "Name";

            searchByComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
        }

        /// <summary>
        /// Fetches departments for all divisions with FindAll and keeps them in the field, so later
        /// LoadDepartments calls filter in memory instead of querying again.
        /// </summary>
        private void LoadDepartmentCollection()
        {
            IDepartmentManager _departmentManager = ManagerFactory.GetInstance().GetManager<IDepartmentManager>();
            _departmentCollection = new ObservableCollection<Department>(_departmentManager.FindAll());
        }

        /// <summary>
        /// Builds the employee list. A null _division uses the cached user list, while any
        /// division, including the current one, is queried by id on every call with no caching.
        /// When the active check box is ticked, only users whose Enabled is true remain; a null
        /// Enabled counts as false through GetValueOrDefault. For example, three users with Enabled
        /// true, null and false leave one.
        /// </summary>
        private void LoadEmployees()
        {
            IUserManager _userManager = ManagerFactory.GetInstance().GetManager<IUserManager>();
            ObservableCollection<User> _userList = new ObservableCollection<User>();

            if (_division == null)
            {
                _userList = CachedData.UserList;
            }
            else
            {
                List<User> _userCollection = _userManager.FindAllByDivisionId(_division.Id);

                if (_userCollection != null)
                {
                    _userList = new ObservableCollection<User>(_userCollection);
                }
            }

            if (activeCheckBox.IsChecked.Value)
            {
                // Filtering builds a new collection, so the cached user list itself keeps its
                // disabled users for the next load.
                _userList = new ObservableCollection<User>(_userList.Where(r => r.Enabled.GetValueOrDefault()).ToList());
            }

            // Display and sort switch to FullName, replacing the settings left by the previous
            // search-by mode.
            GenericUtil<User>.LoadComboBoxCachedData(_userList, searchByComboBox.ComboBox);

            searchByComboBox.DisplayMemberPath = "FullName";

            searchByComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("FullName", ListSortDirection.Ascending));
        }

        /// <summary>
        /// Same source choice as LoadDepartments, using the work center collection and the cached
        /// current-division work center list. It adds the active filter: with the active box
        /// ticked, only work centers whose Active is true stay, and a null Active counts as false.
        /// </summary>
        private void LoadWorkCenters()
        {
            ObservableCollection<WorkCenter> _workCenterList = new ObservableCollection<WorkCenter>();

            if (_division == null)
            {
                if (_workCenterCollection == null)
                {
                    LoadWorkCenterCollection();
                }
                _workCenterList = _workCenterCollection;
            }
            else if (_division.Id != UserContext.CurrentDivision.Id)
            {
                if (_workCenterCollection == null)
                {
                    LoadWorkCenterCollection();
                }

                List<WorkCenter> results = _workCenterCollection.Where(wc => wc.DivisionFK == _division.Id).ToList();

                if (results != null)
                {
                    _workCenterList = new ObservableCollection<WorkCenter>(results);
                }
            }
            else
            {
                _workCenterList = CachedData.WorkCenterFromCurrentDivisionList;
            }

            if (activeCheckBox.IsChecked.Value)
            {
                // A new collection is built here, so the cached or shared work center collection
                // keeps its inactive entries for later loads with the box unticked.
                _workCenterList = new ObservableCollection<WorkCenter>(_workCenterList.Where(r => r.Active.GetValueOrDefault()).ToList());
            }

            GenericUtil<WorkCenter>.LoadComboBoxCachedData(_workCenterList, searchByComboBox.ComboBox);

            searchByComboBox.DisplayMemberPath = "Description";

            searchByComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
        }

        /// <summary>
        /// Loads work centers for all divisions once. LoadWorkCenters filters this in memory
        /// afterwards.
        /// </summary>
        private void LoadWorkCenterCollection()
        {
            IWorkCenterManager _workCenterManager = ManagerFactory.GetInstance().GetManager<IWorkCenterManager>();
            _workCenterCollection = new ObservableCollection<WorkCenter>(_workCenterManager.FindAll());
        }

        /// <summary>
        /// Enables printing only while at least one result window is in the dock group.
        /// DisplayResult and DockWindow_Closing call this after they change the group.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            printButton.IsEnabled = mainDockWindowGroup.Items.Count > 0;
        }

        /// <summary>
        /// Rebuilds SearchCriteria from the chosen saved filter, then pushes it into the controls
        /// through SetFilterForm. The numbered Criteria slots are read in the layout
        /// SetFilterCriteria writes; for example, slot 02 holds the calendar period id and slot 04
        /// the start date text. A null selection, as when the list is cleared or a filter is
        /// deleted, does nothing.
        /// </summary>
        private void PredefinedCriterialComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            LorraniaComboBox _comboBox = (LorraniaComboBox)e.OriginalSource;

            if (_comboBox.SelectedItem != null)
            {
                // FilterCriteria stays set to this record, so a later Save works on it and asks
                // for a name only when it IsNew.
                FilterCriteria = _comboBox.SelectedItem as ReportFilterCriteria;

                // A fresh SearchCriteria drops values from the previous search or filter before
                // the slots are applied.
                SearchCriteria = new SearchCriteria();
                SearchCriteria.ResetAll();
                // Conversion failures end in the error dialog below. These include a slot whose
                // text Convert cannot parse, a missing nullable value, or an exception inside
                // SetFilterForm. Fields assigned before the failure stay in SearchCriteria.
                try
                {
                    SearchCriteria.ReportFilterCriteriaPK = FilterCriteria.ReportFilterCriteriaPK;
                    SearchCriteria.FilterName = FilterCriteria.ReportFilterName;
                    // Value on these nullable fields throws when the record lacks them, and that
                    // exception also lands in the catch.
                    SearchCriteria.DivisionPK = FilterCriteria.DivisionFK.Value;
                    SearchCriteria.ReportTypePK = FilterCriteria.ReportTypeFK.Value;
                    SearchCriteria.PublicSearch = FilterCriteria.PublicFlag.Value;
                    SearchCriteria.UserPK = FilterCriteria.UserFK.Value;
                    // Convert.ToBoolean reads the True or False text that bool.ToString wrote when
                    // the filter was saved. A null slot gives false, and other text throws.
                    SearchCriteria.ActiveEmployee = Convert.ToBoolean(FilterCriteria.Criteria01);

                    // Ids are resolved against cached lists to the first item with that id, or to
                    // null when none matches. A null slot converts to 0 and fails the
                    // greater-than-zero test, leaving the value ResetAll set. Slot text "7" would
                    // pick the cached calendar period with Id 7.
                    if (Convert.ToInt32(FilterCriteria.Criteria02) > 0)
                    {
                        SearchCriteria.CalendarPeriod = CachedData.CalendarPeriodList
                                                                  .Where(cp => cp.Id == Convert.ToInt32(FilterCriteria.Criteria02))
                                                                  .FirstOrDefault();
                    }

                    SearchCriteria.Daily = Convert.ToBoolean(FilterCriteria.Criteria03);

                    // Convert.ToDateTime turns a null slot into DateTime.MinValue, and
                    // SetCriteriaForSearchSave stores MinValue when no date was picked, so this
                    // test skips both. The slot holds DateTime.ToString text, and both directions
                    // use the current culture.
                    if (Convert.ToDateTime(FilterCriteria.Criteria04) != DateTime.MinValue)
                    {
                        SearchCriteria.DateRangeFrom = Convert.ToDateTime(FilterCriteria.Criteria04);
                    }

                    if (Convert.ToInt32(FilterCriteria.Criteria05) > 0)
                    {
                        // Department, user and work center ids are looked up only in the cached
                        // current-division lists.
                        SearchCriteria.Department = CachedData.DepartmentFromCurrentDivisionList
                                                            .Where(d => d.Id == Convert.ToInt32(FilterCriteria.Criteria05))
                                                            .FirstOrDefault();
                    }

                    if (Convert.ToInt32(FilterCriteria.Criteria06) > 0)
                    {
                        SearchCriteria.Division = CachedData.DivisionList
                                                            .Where(d => d.Id == Convert.ToInt32(FilterCriteria.Criteria06))
                                                            .FirstOrDefault();
                    }

                    if (Convert.ToInt32(FilterCriteria.Criteria07) > 0)
                    {
                        SearchCriteria.FiscalCalendar = CachedData.FiscalCalendarList
                                                                  .Where(fc => fc.Id == Convert.ToInt32(FilterCriteria.Criteria07))
                                                                  .FirstOrDefault();
                    }

                    SearchCriteria.SearchByEmployee = Convert.ToBoolean(FilterCriteria.Criteria08);
                    SearchCriteria.Inspect = Convert.ToBoolean(FilterCriteria.Criteria08);
                    SearchCriteria.Maintenance = Convert.ToBoolean(FilterCriteria.Criteria09);
                    SearchCriteria.Miscellaneous = Convert.ToBoolean(FilterCriteria.Criteria10);
                    SearchCriteria.Monthly = Convert.ToBoolean(FilterCriteria.Criteria11);
                    // Slot 12 holds the period length. A null slot converts to 0, which
                    // SetFilterForm treats as no length and leaves the box as it was.
                    SearchCriteria.PeriodLentgh = Convert.ToInt32(FilterCriteria.Criteria12);
                    SearchCriteria.Run = Convert.ToBoolean(FilterCriteria.Criteria13);
                    SearchCriteria.SearchByDepartment = Convert.ToBoolean(FilterCriteria.Criteria14);
                    SearchCriteria.SearchByEmployee = Convert.ToBoolean(FilterCriteria.Criteria15);
                    SearchCriteria.SearchByWorkCenter = Convert.ToBoolean(FilterCriteria.Criteria16);
                    SearchCriteria.Setup = Convert.ToBoolean(FilterCriteria.Criteria17);
                    SearchCriteria.ShowHours = Convert.ToBoolean(FilterCriteria.Criteria18);
                    SearchCriteria.ShowPercentage = Convert.ToBoolean(FilterCriteria.Criteria19);
                    SearchCriteria.ShowEstSetUpTime = Convert.ToBoolean(FilterCriteria.Criteria20);
                    SearchCriteria.ShowEstRunTime = Convert.ToBoolean(FilterCriteria.Criteria21);
                    SearchCriteria.Staging = Convert.ToBoolean(FilterCriteria.Criteria22);
                    SearchCriteria.TearDown = Convert.ToBoolean(FilterCriteria.Criteria23);
                    SearchCriteria.Transit = Convert.ToBoolean(FilterCriteria.Criteria24);

                    if (Convert.ToInt32(FilterCriteria.Criteria25) > 0)
                    {
                        SearchCriteria.UserFrom = CachedData.UserFromCurrentDivisionList
                                                            .Where(u => u.Id == Convert.ToInt32(FilterCriteria.Criteria25))
                                                            .FirstOrDefault();
                    }

                    SearchCriteria.Weekly = Convert.ToBoolean(FilterCriteria.Criteria26);

                    if (Convert.ToInt32(FilterCriteria.Criteria27) > 0)
                    {
                        SearchCriteria.WorkCenter = CachedData.WorkCenterFromCurrentDivisionList
                                                              .Where(wc => wc.Id == Convert.ToInt32(FilterCriteria.Criteria27))
                                                              .FirstOrDefault();
                    }

                    // Runs inside the try, so a failure while filling controls is reported through
                    // the same dialog as a failed conversion.
                    SetFilterForm();
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableToOpenReportFilterCriteriaErrorDialogMessage", ex.ToString()));
                }
            }
        }

        /// <summary>
        /// Copies SearchCriteria into the controls in an order that keeps the search-by selection.
        /// Each mode loads its list into searchByComboBox before selecting the stored item. The
        /// division is set with IsProcessing raised, so DivisionComboBox_SelectionChanged cannot
        /// reload the list and select its first item over the restored one. Date, measure and
        /// type-of-hours boxes are plain copies.
        /// </summary>
        protected override void SetFilterForm()
        {
            activeCheckBox.IsChecked = SearchCriteria.ActiveEmployee;
            if (SearchCriteria.CalendarPeriod.Id > 0)
            {
                calendarPeriodComboBox.ComboBox.SelectedItem = SearchCriteria.CalendarPeriod;
                calendarOptionsPeriodRadioButton.IsChecked = true;
            }

            dailyRadioButton.IsChecked = SearchCriteria.Daily;
            // DateTime.MinValue is the value the save path writes when no start date was picked,
            // so it clears the picker here.
            if (SearchCriteria.DateRangeFrom != DateTime.MinValue)
            {
                startDatePicker.Value = SearchCriteria.DateRangeFrom;
            }
            else
            {
                startDatePicker.Value = null;
            }

            departmentRadioButton.IsChecked = SearchCriteria.SearchByDepartment;
            if (departmentRadioButton.IsChecked.Value)
            {
                // The list is loaded before the selection because a WPF combo box can only select
                // an item that is among its current items.
                LoadDepartments();
                // An Id of 0 means no department was stored, so the selection is left as the load
                // left it.
                if (SearchCriteria.Department.Id != 0)
                {
                    searchByComboBox.ComboBox.SelectedItem = SearchCriteria.Department;
                }
            }
            
            if (SearchCriteria.Division.Id != 0)
            {
                // Raising IsProcessing makes DivisionComboBox_SelectionChanged return at once, so
                // this selection does not change _division or reload any list.
                IsProcessing = true;
                divisionComboBox.ComboBox.SelectedItem = SearchCriteria.Division;
                IsProcessing = false;
            }

            employeeRadioButton.IsChecked = SearchCriteria.SearchByEmployee;
            if (employeeRadioButton.IsChecked.Value)
            {
                LoadEmployees();
                if (SearchCriteria.UserFrom.Id != 0)
                {
                    searchByComboBox.ComboBox.SelectedItem = SearchCriteria.UserFrom;
                }
            }

            // Choosing the stored fiscal calendar also checks the fiscal date option, as the
            // calendar period branch above does for the period option.
            if (SearchCriteria.FiscalCalendar.Id > 0)
            {
                fiscalCalendarComboBox.ComboBox.SelectedItem = SearchCriteria.FiscalCalendar;
                calendarOptionsFiscalRadioButton.IsChecked = true;
            }

            // A zero length leaves the box as it was instead of showing 0.
            if (SearchCriteria.PeriodLentgh > 0)
            {
                periodLengthTextBox.Value = SearchCriteria.PeriodLentgh;
            }

            showHoursCheckBox.IsChecked = SearchCriteria.ShowHours;
            showPercentageBox.IsChecked = SearchCriteria.ShowPercentage;
            showEstSetupTimeCheckBox.IsChecked = SearchCriteria.ShowEstSetUpTime;
            showEstRunTimeCheckBox.IsChecked = SearchCriteria.ShowEstRunTime;

            inspectCheckBox.IsChecked = SearchCriteria.Inspect;
            maintenanceCheckBox.IsChecked = SearchCriteria.Maintenance;
            miscellaneousCheckBox.IsChecked = SearchCriteria.Miscellaneous;
            runCheckBox.IsChecked = SearchCriteria.Run;
            setupCheckBox.IsChecked = SearchCriteria.Setup;
            stagingCheckBox.IsChecked = SearchCriteria.Staging;
            tearDownCheckBox.IsChecked = SearchCriteria.TearDown;
            transitCheckBox.IsChecked = SearchCriteria.Transit;

            workCenterRadioButton.IsChecked = SearchCriteria.SearchByWorkCenter;
            if (workCenterRadioButton.IsChecked.Value)
            {
                LoadWorkCenters();
                if (SearchCriteria.WorkCenter.Id != 0)
                {
                    searchByComboBox.ComboBox.SelectedItem = SearchCriteria.WorkCenter;
                }
            }

            // The public flag is taken from the record itself, not from
            // SearchCriteria.PublicSearch, and FilterName receives the saved name.
            publicCheckBox.IsChecked = FilterCriteria.PublicFlag.Value;
            FilterName = SearchCriteria.FilterName;
        }

        /// <summary>
        /// Ignored while IsProcessing is raised, which covers programmatic selections such as those
        /// in SetupControls and SetFilterForm. A user choice stores the selected Division, or null
        /// when nothing or something else is selected. It then reruns the search-by handler, which
        /// reloads searchByComboBox for that division and selects its first item.
        /// </summary>
        private void DivisionComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            _division = (divisionComboBox.ComboBox.SelectedItem as Division);
            // Null arguments are enough because the radio handler reads only the radio button
            // states, never its sender or event data.
            LaborEfficiencySearchByButtonGroupRadioButton_Checked(null, null);
        }

        /// <summary>
        /// Reloads searchByComboBox for whichever search-by radio button is checked. The active
        /// check box is shown only where its filter applies, since LoadDepartments ignores it.
        /// Afterwards the first item is selected, so a reload that yields items never leaves the
        /// box without a selection. The division handler also calls this with null arguments.
        /// </summary>
        private void LaborEfficiencySearchByButtonGroupRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            if (departmentRadioButton.IsChecked.Value)
            {
                activeCheckBox.Visibility = Visibility.Hidden;
                LoadDepartments();
            }

            if (employeeRadioButton.IsChecked.Value)
            {
                activeCheckBox.Visibility = Visibility.Visible;
                LoadEmployees();
            }

            if (workCenterRadioButton.IsChecked.Value)
            {
                activeCheckBox.Visibility = Visibility.Visible;
                LoadWorkCenters();
            }

            if (searchByComboBox.ComboBox.Items.Count > 0)
            {
                searchByComboBox.ComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Clears selections that belong to the date options not chosen. Daily clears both calendar
        /// combo boxes; fiscal clears the period length and calendar period; period clears the
        /// period length and fiscal calendar. CorrectSearchData repeats the combo box part before
        /// criteria are built.
        /// </summary>
        private void LaborEfficiencyDatesButtonGroupRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            if (dailyRadioButton.IsChecked.Value)
            {
                calendarPeriodComboBox.ComboBox.SelectedItem = null;
                fiscalCalendarComboBox.ComboBox.SelectedItem = null;
            }

            if (calendarOptionsFiscalRadioButton.IsChecked.Value)
            {
                periodLengthTextBox.Value = null;
                calendarPeriodComboBox.ComboBox.SelectedItem = null;
            }

            if (calendarOptionsPeriodRadioButton.IsChecked.Value)
            {
                periodLengthTextBox.Value = null;
                fiscalCalendarComboBox.ComboBox.SelectedItem = null;
            }
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, which shows a warning,
        /// focuses a control and returns false. Daily needs a period length of at most 30 and a
        /// start date. The fiscal option needs a fiscal calendar. At least one type of hours and
        /// one measure are required. The period option needs a calendar period and a start date.
        /// </summary>
        protected override bool ValidateSearchData()
        {
            if (dailyRadioButton.IsChecked.Value)
            {
                if (this.periodLengthTextBox.Value == null)
                {
                    UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("LaborEfficiencyReport", "PeriodLengthBlankValidationDialogMessage"));
                    periodLengthTextBox.Focus();
                    return false;
                }

                // A length over 30 is lowered to 30 and this attempt still fails, so a second
                // attempt passes with 30; for example, 45 gives the warning and leaves 30 in the
                // box. The limit equals the thirty PeriodN and PeriodHeadingN slots used for
                // multi-row results.
                if (this.periodLengthTextBox.Value != null && (int)this.periodLengthTextBox.Value > 30)
                {
                    UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("LaborEfficiencyReport", "PeriodLengthOverBlankValidationDialogMessage"));
                    this.periodLengthTextBox.Value = 30;
                    periodLengthTextBox.Focus();
                    return false;
                }

                if (!startDatePicker.Value.HasValue)
                {
                    UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "StartDateBlankValidationDialogMessage"));
                    startDatePicker.Focus();
                    return false;
                }
            }

            if (calendarOptionsFiscalRadioButton.IsChecked.Value
                && fiscalCalendarComboBox.ComboBox.SelectedItem == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "SelectFiscalCalendarValidationDialogMessage"));
                startDatePicker.Focus();
                return false;
            }

            // The eight boxes here are the ones CheckAllButton_Click ticks all at once.
            if (!inspectCheckBox.IsChecked.Value &&
                !maintenanceCheckBox.IsChecked.Value &&
                !miscellaneousCheckBox.IsChecked.Value &&
                !runCheckBox.IsChecked.Value &&
                !setupCheckBox.IsChecked.Value &&
                !stagingCheckBox.IsChecked.Value &&
                !tearDownCheckBox.IsChecked.Value &&
                !transitCheckBox.IsChecked.Value)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("LaborEfficiencyReport", "SelectTypeOfHoursValidationDialogMessage"));
                startDatePicker.Focus();
                return false;
            }

            // At least one measure must be shown, because each measure flag decides whether its
            // values are kept and given a column when the results are reshaped.
            if (!showHoursCheckBox.IsChecked.Value &&
                !showPercentageBox.IsChecked.Value &&
                !showEstSetupTimeCheckBox.IsChecked.Value &&
                !showEstRunTimeCheckBox.IsChecked.Value)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("LaborEfficiencyReport", "SelectDisplayValidationDialogMessage"));
                startDatePicker.Focus();
                return false;
            }

            // The period option needs both a calendar period and a start date, like the daily
            // option.
            if (calendarOptionsPeriodRadioButton.IsChecked.Value)
            {
                if (calendarPeriodComboBox.ComboBox.SelectedItem == null)
                {
                    UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "SelectCalendarPeriodValidationDialogMessage"));
                    startDatePicker.Focus();
                    return false;
                }

                if (!startDatePicker.Value.HasValue)
                {
                    UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "StartDateBlankValidationDialogMessage"));
                    startDatePicker.Focus();
                    return false;
                }
            }

            // Reaching here means every check for the chosen date option, types of hours and
            // measures passed.
            return true;
        }

        /// <summary>
        /// Expects a DataTable. An empty one only shows a message. Otherwise ShowDockWindow adds
        /// the window to the dock group or swaps it in itself, and this method keeps the
        /// DockWindows list in step by the same rule: append when not replacing, and otherwise put
        /// the new window where the selected one was.
        /// </summary>
        protected override void DisplayResult(Object resultData)
        {
            DataTable _displayData = resultData as DataTable;

            if (_displayData.Rows.Count > 0)
            {
                DockWindow = ShowDockWindow(_displayData);
                // The Closing handler removes the window from the dock group and selects a
                // neighbour.
                DockWindow.Closing += new CancelSourceRoutedEventHandler(DockWindow_Closing);

                if (!replaceCurrentWindowCheckBox.IsChecked.Value)
                {
                    DockWindows.Add(DockWindow);
                }
                else
                {
                    // Replace mode swaps the selected window in DockWindows. With none selected,
                    // the last entry is swapped, and an empty list just gets the window appended.
                    // For example, three windows with none selected have index 2 replaced.
                    int _selectedIndex = -1;
                    for (int _index = 0; _index < DockWindows.Count; _index++)
                    {
                        if (DockWindows[_index].IsSelected)
                        {
                            _selectedIndex = _index;
                            break;
                        }
                    }

                    if (_selectedIndex != -1)
                    {
                        DockWindows.RemoveAt(_selectedIndex);
                        DockWindows.Insert(_selectedIndex, DockWindow);
                    }
                    else if (DockWindows.Count > 0)
                    {
                        _selectedIndex = DockWindows.Count - 1;
                        DockWindows.RemoveAt(_selectedIndex);
                        DockWindows.Insert(_selectedIndex, DockWindow);
                    }
                    else
                    {
                        DockWindows.Add(DockWindow);
                    }
                }
            }
            else
            {
                UIManager.UIManager.ShowInformationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoDataReturnedDialogMessage"));
            }
            // Runs for both outcomes, so the print button always matches whether any result window
            // remains.
            SetMainButtonsStatus();
        }

        /// <summary>
        /// Removes the closing window from the dock group and selects the window before it, or
        /// index 0 when the first window was closed or the window was not found. For example,
        /// closing index 2 selects index 1, and closing index 0 selects the new first window. The
        /// shared CloseChildWindow and DockWindow properties are set first.
        /// </summary>
        private void DockWindow_Closing(object sender, CancelSourceRoutedEventArgs e)
        {
            CloseChildWindow = true;
            DockWindow = sender as LorraniaDockWindow;
            int _index = mainDockWindowGroup.Items.IndexOf(DockWindow);
            if (_index >= 0)
            {
                mainDockWindowGroup.Items.RemoveAt(_index);
                _index--;
            }
            if (_index < 0)
            {
                _index = 0;
            }
            mainDockWindowGroup.SelectedIndex = _index;
            SetMainButtonsStatus();
        }

        /// <summary>
        /// Builds the criteria from the controls through SetCriteria and returns what the query
        /// manager produces. DisplayResult expects that result to be a DataTable.
        /// </summary>
        protected override Object SearchData()
        {
            return _laborCollectionQueryManager.FindLaborEfficiencyReportByCondition(SetCriteria());
        }

        /// <summary>
        /// Clears stale date-option selections first, resets every field and then reads the
        /// controls. The start date goes to DateRangeTo here, while the save path stores it as
        /// DateRangeFrom. Lookup fields are overwritten only when their combo box has a selection;
        /// otherwise they keep what ResetAll set.
        /// </summary>
        protected override SearchCriteria SetCriteria()
        {
            //Correct search data before perform a search
            CorrectSearchData();

            SearchCriteria.ResetAll();

            SearchCriteria.ActiveEmployee = activeCheckBox.IsChecked.Value;
            SearchCriteria.Daily = dailyRadioButton.IsChecked.Value;

            if (startDatePicker.Value != null)
            {
                SearchCriteria.DateRangeTo = startDatePicker.Value.Value;
            }

            SearchCriteria.SearchByDepartment = departmentRadioButton.IsChecked.Value;
            if (departmentRadioButton.IsChecked.Value
                && searchByComboBox.ComboBox.SelectedIndex > -1)
            {
                SearchCriteria.Department = (searchByComboBox.ComboBox.SelectedItem as Department);
            }

            if (divisionComboBox.ComboBox.SelectedIndex > -1)
            {
                SearchCriteria.Division = (divisionComboBox.ComboBox.SelectedItem as Division);
            }

            SearchCriteria.SearchByEmployee = employeeRadioButton.IsChecked.Value;
            if (employeeRadioButton.IsChecked.Value
                && searchByComboBox.ComboBox.SelectedIndex > -1)
            {
                SearchCriteria.UserFrom = (searchByComboBox.ComboBox.SelectedItem as User);
            }

            // The CalendarOptionsPeriod and CalendarOptionsFiscal flags are set only for searches;
            // the save path stores just the chosen calendar's id.
            if (calendarOptionsPeriodRadioButton.IsChecked.Value)
            {
                SearchCriteria.CalendarPeriod = (calendarPeriodComboBox.ComboBox.SelectedItem as CalendarPeriod);
                SearchCriteria.CalendarOptionsPeriod = true;
            }

            if (calendarOptionsFiscalRadioButton.IsChecked.Value)
            {
                SearchCriteria.FiscalCalendar = (fiscalCalendarComboBox.ComboBox.SelectedItem as FiscalCalendar);
                SearchCriteria.CalendarOptionsFiscal = true;
            }

            // Any period length turns Daily on, even if another date option is checked. The date
            // radio handler clears the length when the period or fiscal option is chosen, so
            // normally only daily mode carries one.
            if (periodLengthTextBox.Value != null)
            {
                SearchCriteria.PeriodLentgh = (int)this.periodLengthTextBox.Value;
                SearchCriteria.Daily = true;
            }

            // The measure flags set here are read again by the result reshaping and grid builders
            // after the query returns, so they decide which values and columns appear.
            SearchCriteria.ShowHours = showHoursCheckBox.IsChecked.Value;
            SearchCriteria.ShowPercentage = showPercentageBox.IsChecked.Value;
            SearchCriteria.ShowEstSetUpTime = showEstSetupTimeCheckBox.IsChecked.Value;
            SearchCriteria.ShowEstRunTime = showEstRunTimeCheckBox.IsChecked.Value;

            SearchCriteria.Staging = stagingCheckBox.IsChecked.Value;
            SearchCriteria.TearDown = tearDownCheckBox.IsChecked.Value;
            SearchCriteria.Transit = transitCheckBox.IsChecked.Value;

            SearchCriteria.Inspect = inspectCheckBox.IsChecked.Value;
            SearchCriteria.Maintenance = maintenanceCheckBox.IsChecked.Value;
            SearchCriteria.Miscellaneous = miscellaneousCheckBox.IsChecked.Value;
            SearchCriteria.Run = runCheckBox.IsChecked.Value;
            SearchCriteria.Setup = setupCheckBox.IsChecked.Value;
            SearchCriteria.Staging = stagingCheckBox.IsChecked.Value;
            SearchCriteria.TearDown = tearDownCheckBox.IsChecked.Value;
            SearchCriteria.Transit = transitCheckBox.IsChecked.Value;

            SearchCriteria.SearchByWorkCenter = workCenterRadioButton.IsChecked.Value;
            if (workCenterRadioButton.IsChecked.Value
                && searchByComboBox.ComboBox.SelectedIndex > -1)
            {
                SearchCriteria.WorkCenter = (searchByComboBox.ComboBox.SelectedItem as WorkCenter);
            }

            return SearchCriteria;
        }

        /// <summary>
        /// Turns the result table into a grid inside a new dock window. A single row is laid out
        /// one line per period by SetupSingleDataGrid and GetSingleFilteredResults. Several rows
        /// become one line per row and measure, with one column per period. The first result then
        /// sets ReportGroupCode, and the window is added or swapped into mainDockWindowGroup, made
        /// visible and selected.
        /// </summary>
        private LorraniaDockWindow ShowDockWindow(DataTable displayData)
        {
            LorraniaDataGrid _dataGrid = new LorraniaDataGrid();
            _dataGrid.ColumnDisplayIndexChanged += new EventHandler<DataGridColumnEventArgs>(DataGrid_ColumnDisplayIndexChanged);

            _dataGrid.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            _dataGrid.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            _dataGrid.Margin = new Thickness(10, 10, 10, 10);
            _dataGrid.ItemsSource = displayData.DefaultView;
            _dataGrid.Columns.Clear();

            // The single-row grid is built from the table's column names. The multi-row grid is
            // built from the fields present on the first reshaped entry.
            if (displayData.Rows.Count == 1)
            {
                _dataGrid = SetupSingleDataGrid(displayData);
                // ItemsSource becomes a List<LaborEfficiencyReportResults>. The group code logic
                // below and GetCurrentDataTable read it back with an as cast.
                _dataGrid.ItemsSource = GetSingleFilteredResults(displayData);
            }
            else
            {
                var _results = GetMultipleFilteredResults(displayData);
                _dataGrid = SetupMultipleDataGrid(_results[0]);
                _dataGrid.ItemsSource = _results;
            }

            // Picks ReportGroupCode from the first entry. Period is filled only by
            // GetSingleFilteredResults, so a filled Period selects the single-row codes and an
            // empty one the multi-row codes. Within each set the populated key field decides, and
            // later tests win. For example, an employee result with a first name gives "038" after
            // a single-row search and "041" after a multi-row one.
            var datasource = _dataGrid.ItemsSource as List<LaborEfficiencyReportResults>;

            if (datasource[0].Period != null)
            {
                if (datasource[0].Department != null)
                {
                    ReportGroupCode = "028";
                }
                if (datasource[0].UserFirstName != null)
                {
                    ReportGroupCode = "038";
                }
                if (datasource[0].WorkCenter != null)
                {
                    ReportGroupCode = "039";
                }
            }
            else
            {
                if (datasource[0].Department != null)
                {
                    ReportGroupCode = "040";
                }
                if (datasource[0].UserFirstName != null)
                {
                    ReportGroupCode = "041";
                }
                if (datasource[0].WorkCenter != null)
                {
                    ReportGroupCode = "042";
                }
            }

            _dataGrid.ColumnDisplayIndexChanged += new EventHandler<DataGridColumnEventArgs>(DataGrid_ColumnDisplayIndexChanged);

            // The data grid sits in a one-cell grid wrapped in a content control, which becomes
            // the dock window's content.
            LorraniaGrid _grid = new LorraniaGrid();
            _grid.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            _grid.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;

            _grid.Children.Add(_dataGrid);
            Grid.SetColumn(_dataGrid, 0);
            Grid.SetRow(_dataGrid, 0);

            LorraniaContentControl _resultContentControl = new LorraniaContentControl();
            _resultContentControl.Content = _grid;

            LorraniaDockWindow _dockWindow = new LorraniaDockWindow();
            _dockWindow.CloseButtonVisibility = Visibility.Visible;
            _dockWindow.Header = LorraniaGUILanguage.GetGUIText("Common", "Result");
            _dockWindow.Content = _resultContentControl;

            // Without replace mode, or with no window yet, the new window is appended. Otherwise
            // it takes the place of the selected window at the same index.
            if (!replaceCurrentWindowCheckBox.IsChecked.Value
                || mainDockWindowGroup.Items.Count == 0)
            {
                mainDockWindowGroup.Items.Add(_dockWindow);
            }
            else
            {
                int _index = mainDockWindowGroup.SelectedIndex;
                mainDockWindowGroup.Items.RemoveAt(_index);
                mainDockWindowGroup.Items.Insert(_index, _dockWindow);
            }

            // The dock group and its split panel can be collapsed while no results are shown, so
            // both are made visible before the new window is selected and focused.
            if (mainDockWindowGroup.Visibility == Visibility.Collapsed)
            {
                mainDockWindowGroup.Visibility = Visibility.Visible;
            }
            LorraniaSplitPanel _mainPanel = mainDockWindowGroup.Parent as LorraniaSplitPanel;
            if (_mainPanel != null && _mainPanel.Visibility == Visibility.Collapsed)
            {
                _mainPanel.Visibility = Visibility.Visible;
            }

            _dockWindow.IsSelected = true;
            _dockWindow.FocusContent();

            return _dockWindow;
        }

        /// <summary>
        /// Builds the results from the single row of data, one entry per period
        /// </summary>
        /// <param name="dt">Display data</param>
        /// <returns>Results per period</returns>
        private List<LaborEfficiencyReportResults> GetSingleFilteredResults(DataTable dt)
        {
            // Walks the columns of the single row, filling a running entry. Key columns set text
            // fields. The Hours, EstRunTime, EstSetupTime and Pecentage columns set values, with
            // empty text read as 0 and percentages multiplied by 100. Any other column is a
            // period: its name becomes Period, the entry is stored, and a new one carrying only
            // the key fields continues. For example, Department_Name, Hours 7.5, Pecentage 0.9,
            // Jan gives one entry with Hours 7.5, Percentage 90 and Period "Jan".
            List<LaborEfficiencyReportResults> _results = new List<LaborEfficiencyReportResults>();
            LaborEfficiencyReportResults _result = null;

            for (int _index = 0; _index < dt.Rows[0].Table.Columns.Count; _index++)
            {
                // The first entry is created only at index 0; every later entry comes from
                // CreateNewLaborEfficiencyReportResults after a period column.
                if (_index == 0)
                {
                    _result = new LaborEfficiencyReportResults();
                }

                string _columnName = dt.Rows[0].Table.Columns[_index].ToString();

                // Matching uses Contains, so a column whose name includes one of these words
                // anywhere is treated as that field.
                if (_columnName.Contains("Department_Name"))
                {
                    _result.Department = dt.Rows[0][_index].ToString();
                }
                else if (_columnName.Contains("Employee_FirstName"))
                {
                    _result.UserFirstName = dt.Rows[0][_index].ToString();
                }
                else if (_columnName.Contains("Employee_LastName"))
                {
                    _result.UserLastName = dt.Rows[0][_index].ToString();
                }
                else if (_columnName.Contains("WorkOrderTypeOfHour_Description"))
                {
                    _result.WorkOrderTypeOfHour = dt.Rows[0][_index].ToString();
                }
                else if (_columnName.Contains("WorkCenter_Description"))
                {
                    _result.WorkCenter = dt.Rows[0][_index].ToString();
                }
                else if (_columnName.Contains("Hours"))
                {
                    // Empty text, which is what DBNull gives through ToString, becomes 0. Other
                    // text is parsed by Convert.ToDecimal in the current culture.
                    if (dt.Rows[0][_index].ToString() != string.Empty)
                    {
                        _result.Hours = Convert.ToDecimal(dt.Rows[0][_index].ToString());
                    }
                    else
                    {
                        _result.Hours = 0M;
                    }
                }
                else if (_columnName.Contains("EstRunTime"))
                {
                    if (dt.Rows[0][_index].ToString() != string.Empty)
                    {
                        _result.EstRunTime = Convert.ToDecimal(dt.Rows[0][_index].ToString());
                    }
                    else
                    {
                        _result.EstRunTime = 0M;
                    }
                }
                else if (_columnName.Contains("EstSetupTime"))
                {
                    if (dt.Rows[0][_index].ToString() != string.Empty)
                    {
                        _result.EstSetUpTime = Convert.ToDecimal(dt.Rows[0][_index].ToString());
                    }
                    else
                    {
                        _result.EstSetUpTime = 0M;
                    }
                }
                else if (_columnName.Contains("Pecentage"))
                {
                    if (dt.Rows[0][_index].ToString() != string.Empty)
                    {
                        // Fractions are scaled to percents; for example, 0.85 becomes 85.
                        _result.Percentage = Convert.ToDecimal(dt.Rows[0][_index].ToString()) * 100;
                    }
                    else
                    {
                        _result.Percentage = 0M;
                    }
                }
                else
                {
                    // An entry is only added here, so values that follow the last period column
                    // are never stored.
                    _result.Period = dt.Rows[0].Table.Columns[_index].ToString();

                    _results.Add(_result);

                    // The next entry starts with the same key fields but no values, so each period
                    // line repeats the department, employee or work center text.
                    _result = CreateNewLaborEfficiencyReportResults(_result);
                }
            }

            return _results;
        }

        /// <summary>
        /// Copies only the key text fields, leaving values, Type, Period and headings at their
        /// defaults. Both reshaping methods use it to start the entry for the next period or
        /// measure.
        /// </summary>
        private LaborEfficiencyReportResults CreateNewLaborEfficiencyReportResults(LaborEfficiencyReportResults results)
        {
            LaborEfficiencyReportResults _new = new LaborEfficiencyReportResults()
            {
                Department = results.Department,
                UserFirstName = results.UserFirstName,
                UserLastName = results.UserLastName,
                WorkCenter = results.WorkCenter,
                WorkOrderTypeOfHour = results.WorkOrderTypeOfHour
            };

            return _new;
        }

        /// <summary>
        /// Builds columns for the single-row layout from the table's column names. The first name
        /// picks the key columns, and a type-of-hours column is added when the next expected
        /// position holds one. Period follows, then one column for each measure flag set in
        /// SearchCriteria, in the order hours, estimated run time, estimated setup time,
        /// percentage.
        /// </summary>
        private LorraniaDataGrid SetupSingleDataGrid(DataTable dt)
        {
            LorraniaDataGrid _dataGrid = new LorraniaDataGrid();
            string _columnName;
            int _columnIndex = 0;

            _dataGrid.Columns.Clear();
            LorraniaDataGridTextColumn _column;
            // Only the first column's name is inspected to choose the key columns; the Employee
            // test uses Contains, so either employee name column matches.
            _columnName = dt.Rows[0].Table.Columns[0].ToString();

            if (_columnName.Contains("Department_Name"))
            {
                _column = new LorraniaDataGridTextColumn();
                _column.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                _column.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Department"));
                _column.Binding = new Binding("Department");
                _column.Width = DataGridLength.Auto;
                _dataGrid.Columns.Insert(_columnIndex, _column);
                _columnIndex++;

                // For departments and work centers the type-of-hours column is expected at index
                // 1; for employees it is expected at index 2, after first and last name.
                _columnName = dt.Rows[0].Table.Columns[1].ToString();
                if (_columnName.Contains("WorkOrderTypeOfHour"))
                {
                    _column = new LorraniaDataGridTextColumn();
                    _column.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                    _column.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "TypeOfHours"));
                    _column.Binding = new Binding("WorkOrderTypeOfHour");
                    _column.Width = DataGridLength.Auto;
                    _dataGrid.Columns.Insert(_columnIndex, _column);
                    _columnIndex++;
                }
            }
            else if (_columnName.Contains("Employee"))
            {
                _column = new LorraniaDataGridTextColumn();
                _column.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                _column.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "FirstName"));
                _column.Binding = new Binding("UserFirstName");
                _column.Width = DataGridLength.Auto;
                _dataGrid.Columns.Insert(_columnIndex, _column);
                _columnIndex++;

                _column = new LorraniaDataGridTextColumn();
                _column.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                _column.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LastName"));
                _column.Binding = new Binding("UserLastName");
                _column.Width = DataGridLength.Auto;
                _dataGrid.Columns.Insert(_columnIndex, _column);
                _columnIndex++;

                _columnName = dt.Rows[0].Table.Columns[2].ToString();
                if (_columnName.Contains("WorkOrderTypeOfHour"))
                {
                    _column = new LorraniaDataGridTextColumn();
                    _column.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                    _column.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "TypeOfHours"));
                    _column.Binding = new Binding("WorkOrderTypeOfHour");
                    _column.Width = DataGridLength.Auto;
                    _dataGrid.Columns.Insert(_columnIndex, _column);
                    _columnIndex++;
                }
            }
            else if (_columnName.Contains("WorkCenter_Description"))
            {
                _column = new LorraniaDataGridTextColumn();
                _column.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                _column.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkCenter"));
                _column.Binding = new Binding("WorkCenter");
                _column.Width = DataGridLength.Auto;
                _dataGrid.Columns.Insert(_columnIndex, _column);
                _columnIndex++;

                _columnName = dt.Rows[0].Table.Columns[1].ToString();
                if (_columnName.Contains("WorkOrderTypeOfHour"))
                {
                    _column = new LorraniaDataGridTextColumn();
                    _column.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                    _column.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "TypeOfHours"));
                    _column.Binding = new Binding("WorkOrderTypeOfHour");
                    _column.Width = DataGridLength.Auto;
                    _dataGrid.Columns.Insert(_columnIndex, _column);
                    _columnIndex++;
                }
            }

            // PERIOD
            LorraniaDataGridTextColumn _columnPeriod = new LorraniaDataGridTextColumn();
            // The period column is always present, because each single-row entry stands for one
            // period.
            _columnPeriod.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("CalendarMaintenace", "PeriodLabel"));
            _columnPeriod.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
            _columnPeriod.Binding = new Binding("Period");
            _columnPeriod.Width = DataGridLength.Auto;
            _dataGrid.Columns.Insert(_columnIndex, _columnPeriod);
            _columnIndex++;

            // HOURS
            if (SearchCriteria.ShowHours)
            {
                LorraniaDataGridCommonDecimalColumn _columnHours = new LorraniaDataGridCommonDecimalColumn();
                _columnHours.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Hours"));
                _columnHours.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                _columnHours.Binding = new Binding("Hours");
                _columnHours.Width = DataGridLength.Auto;
                _dataGrid.Columns.Insert(_columnIndex, _columnHours);
                _columnIndex++;
            }

            // EST-RUN-TIME
            if (SearchCriteria.ShowEstRunTime)
            {
                LorraniaDataGridCommonDecimalColumn _columnEstRunTime = new LorraniaDataGridCommonDecimalColumn();
                _columnEstRunTime.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "EstimatedRunTime"));
                _columnEstRunTime.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                _columnEstRunTime.Binding = new Binding("EstRunTime");
                _columnEstRunTime.Width = DataGridLength.Auto;
                _dataGrid.Columns.Insert(_columnIndex, _columnEstRunTime);
                _columnIndex++;
            }

            // EST-SET-UP-TIME
            if (SearchCriteria.ShowEstSetUpTime)
            {
                LorraniaDataGridCommonDecimalColumn _columnEstSetUpTime = new LorraniaDataGridCommonDecimalColumn();
                _columnEstSetUpTime.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "EstimatedSetupTime"));
                _columnEstSetUpTime.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                _columnEstSetUpTime.Binding = new Binding("EstSetUpTime");
                _columnEstSetUpTime.Width = DataGridLength.Auto;
                _dataGrid.Columns.Insert(_columnIndex, _columnEstSetUpTime);
                _columnIndex++;
            }

            // PERCENTAGE
            if (SearchCriteria.ShowPercentage)
            {
                // Percentage uses the percent column type here, while the multi-row grid shows
                // percentages in the common decimal columns like the other measures.
                LorraniaDataGridPercentColumn _columnPercentage = new LorraniaDataGridPercentColumn();
                _columnPercentage.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Percentage"));
                _columnPercentage.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                _columnPercentage.Binding = new Binding("Percentage");
                _columnPercentage.Width = DataGridLength.Auto;
                _dataGrid.Columns.Insert(_columnIndex, _columnPercentage);
                _columnIndex++;
            }

            // Both grid builders set this same Name before LoadUserPreferences. Column reorders
            // are saved back by DataGrid_ColumnDisplayIndexChanged.
            _dataGrid.Name = "LaborEfficiencyReport";
            _dataGrid.LoadUserPreferences();

            return _dataGrid;
        }

        /// <summary>
        /// Builds the results from multiple rows of data, one entry per row and value type
        /// </summary>
        /// <param name="dt">Display data</param>
        /// <returns>Results with a value per period</returns>
        private List<LaborEfficiencyReportResults> GetMultipleFilteredResults(DataTable dt)
        {
            // Each row yields one entry per shown measure. A column named exactly Hours,
            // EstRunTime, EstSetupTime or Pecentage starts an entry with the key fields read so
            // far, Type set to that name and Period1 set to the value. A column with a number
            // after the name goes to that entry through SetPeriod. Any other column adds its name
            // as the next free heading on each entry made so far in the row. For example,
            // Department_Name, Hours, Hours1, Jan, Feb gives Type "Hours", with Period1 and
            // Period2 filled and headings "Jan" and "Feb".
            List<LaborEfficiencyReportResults> _results = new List<LaborEfficiencyReportResults>();
            List<LaborEfficiencyReportResults> _tempResults = null;
            LaborEfficiencyReportResults _tempResult = null;

            for (int _row = 0; _row < dt.Rows.Count; _row++)
            {
                // Per-row state is rebuilt here, so key fields and entries never carry over
                // between rows.
                _tempResults = new List<LaborEfficiencyReportResults>();
                _tempResult = new LaborEfficiencyReportResults();

                for (int _col = 0; _col < dt.Rows[_row].Table.Columns.Count; _col++)
                {
                    string _columnName = dt.Rows[_row].Table.Columns[_col].ToString();

                    if (_columnName.Contains("Department_Name"))
                    {
                        _tempResult.Department = dt.Rows[_row][_col].ToString();
                    }
                    else if (_columnName.Contains("Employee_FirstName"))
                    {
                        _tempResult.UserFirstName = dt.Rows[_row][_col].ToString();
                    }
                    else if (_columnName.Contains("Employee_LastName"))
                    {
                        _tempResult.UserLastName = dt.Rows[_row][_col].ToString();
                    }
                    else if (_columnName.Contains("WorkOrderTypeOfHour_Description"))
                    {
                        _tempResult.WorkOrderTypeOfHour = dt.Rows[_row][_col].ToString();
                    }
                    else if (_columnName.Contains("WorkCenter_Description"))
                    {
                        _tempResult.WorkCenter = dt.Rows[_row][_col].ToString();
                    }
                    else if (_columnName.Contains("Hours") && SearchCriteria.ShowHours)
                    {
                        if (SearchCriteria.ShowHours)
                        {
                            decimal _value = 0M;

                            if (dt.Rows[_row][_col].ToString() != string.Empty)
                            {
                                _value = Convert.ToDecimal(dt.Rows[_row][_col].ToString());
                            }

                            // Only the exact name starts an entry; a suffixed name such as Hours3
                            // updates the entry whose Type is Hours.
                            if (_columnName == "Hours")
                            {
                                _tempResult = CreateNewLaborEfficiencyReportResults(_tempResult);
                                _tempResult.Type = _columnName;
                                _tempResult.Period1 = _value;

                                _tempResults.Add(_tempResult);
                            }
                            else
                            {
                                // The entry is found by Type, so the unsuffixed column has to come
                                // before its numbered columns in the table.
                                _tempResult = _tempResults.Where(t => t.Type == "Hours").FirstOrDefault();
                                int _tempResultIndex = _tempResults.IndexOf(_tempResult);

                                // Removing the measure name leaves the number; for example, Hours3
                                // gives "3", which SetPeriod stores in Period4.
                                string s = _columnName.Replace("Hours", string.Empty);
                                _tempResult = SetPeriod(s, _tempResult, _value);

                                _tempResults.RemoveAt(_tempResultIndex);
                                _tempResults.Insert(_tempResultIndex, _tempResult);
                            }
                        }
                    }
                    else if (_columnName.Contains("EstRunTime"))
                    {
                        // When ShowEstRunTime is off, the column is passed over without storing
                        // anything.
                        if (SearchCriteria.ShowEstRunTime)
                        {
                            decimal _value = 0M;

                            if (dt.Rows[_row][_col].ToString() != string.Empty)
                            {
                                _value = Convert.ToDecimal(dt.Rows[_row][_col].ToString());
                            }

                            if (_columnName == "EstRunTime")
                            {
                                _tempResult = CreateNewLaborEfficiencyReportResults(_tempResult);
                                _tempResult.Type = _columnName;
                                _tempResult.Period1 = _value;

                                _tempResults.Add(_tempResult);
                            }
                            else
                            {
                                _tempResult = _tempResults.Where(t => t.Type == "EstRunTime").FirstOrDefault();
                                int _tempResultIndex = _tempResults.IndexOf(_tempResult);

                                string s = _columnName.Replace("EstRunTime", string.Empty);
                                _tempResult = SetPeriod(s, _tempResult, _value);

                                _tempResults.RemoveAt(_tempResultIndex);
                                _tempResults.Insert(_tempResultIndex, _tempResult);
                            }
                        }
                    }
                    else if (_columnName.Contains("EstSetupTime"))
                    {
                        if (SearchCriteria.ShowEstSetUpTime)
                        {
                            decimal _value = 0M;

                            if (dt.Rows[_row][_col].ToString() != string.Empty)
                            {
                                _value = Convert.ToDecimal(dt.Rows[_row][_col].ToString());
                            }

                            if (_columnName == "EstSetupTime")
                            {
                                _tempResult = CreateNewLaborEfficiencyReportResults(_tempResult);
                                _tempResult.Type = _columnName;
                                _tempResult.Period1 = _value;

                                _tempResults.Add(_tempResult);
                            }
                            else
                            {
                                _tempResult = _tempResults.Where(t => t.Type == "EstSetupTime").FirstOrDefault();
                                int _tempResultIndex = _tempResults.IndexOf(_tempResult);

                                string s = _columnName.Replace("EstSetupTime", string.Empty);
                                _tempResult = SetPeriod(s, _tempResult, _value);

                                _tempResults.RemoveAt(_tempResultIndex);
                                _tempResults.Insert(_tempResultIndex, _tempResult);
                            }
                        }
                    }
                    else if (_columnName.Contains("Pecentage"))
                    {
                        if (SearchCriteria.ShowPercentage)
                        {
                            decimal _value = 0M;

                            if (dt.Rows[_row][_col].ToString() != string.Empty)
                            {
                                // Percent values are scaled by 100 before they are stored in any
                                // period slot.
                                _value = Convert.ToDecimal(dt.Rows[_row][_col].ToString()) * 100;
                            }

                            if (_columnName == "Pecentage")
                            {
                                _tempResult = CreateNewLaborEfficiencyReportResults(_tempResult);
                                _tempResult.Type = _columnName;
                                _tempResult.Period1 = _value;

                                _tempResults.Add(_tempResult);
                            }
                            else
                            {
                                _tempResult = _tempResults.Where(t => t.Type == "Pecentage").FirstOrDefault();
                                int _tempResultIndex = _tempResults.IndexOf(_tempResult);

                                string s = _columnName.Replace("Pecentage", string.Empty);
                                _tempResult = SetPeriod(s, _tempResult, _value);

                                _tempResults.RemoveAt(_tempResultIndex);
                                _tempResults.Insert(_tempResultIndex, _tempResult);
                            }
                        }
                    }
                    else
                    {
                        // Each entry made so far in this row gets this column name in its first
                        // empty heading, up to thirty. Headings come from the table's columns, so
                        // the text is the same for every row.
                        for (int _tr = 0; _tr < _tempResults.Count; _tr++)
                        {
                            if (_tempResults[_tr].PeriodHeading1 == null)
                            {
                                _tempResults[_tr].PeriodHeading1 = dt.Rows[0].Table.Columns[_col].ToString();
                            }
                            else if (_tempResults[_tr].PeriodHeading2 == null)
                            {
                                _tempResults[_tr].PeriodHeading2 = dt.Rows[0].Table.Columns[_col].ToString();
                            }
                            else if (_tempResults[_tr].PeriodHeading3 == null)
                            {
                                _tempResults[_tr].PeriodHeading3 = dt.Rows[0].Table.Columns[_col].ToString();
                            }
                            else if (_tempResults[_tr].PeriodHeading4 == null)
                            {
                                _tempResults[_tr].PeriodHeading4 = dt.Rows[0].Table.Columns[_col].ToString();
                            }
                            else if (_tempResults[_tr].PeriodHeading5 == null)
                            {
                                _tempResults[_tr].PeriodHeading5 = dt.Rows[0].Table.Columns[_col].ToString();
                            }
                            else if (_tempResults[_tr].PeriodHeading6 == null)
                            {
                                _tempResults[_tr].PeriodHeading6 = dt.Rows[0].Table.Columns[_col].ToString();
                            }
                            else if (_tempResults[_tr].PeriodHeading7 == null)
                            {
                                _tempResults[_tr].PeriodHeading7 = dt.Rows[0].Table.Columns[_col].ToString();
                            }
                            else if (_tempResults[_tr].PeriodHeading8 == null)
                            {
                                _tempResults[_tr].PeriodHeading8 = dt.Rows[0].Table.Columns[_col].ToString();
                            }
                            else if (_tempResults[_tr].PeriodHeading9 == null)
                            {
                                _tempResults[_tr].PeriodHeading9 = dt.Rows[0].Table.Columns[_col].ToString();
                            }
                            else if (_tempResults[_tr].PeriodHeading10 == null)
                            {
                                _tempResults[_tr].PeriodHeading10 = dt.Rows[0].Table.Columns[_col].ToString();
                            }
                            else if (_tempResults[_tr].PeriodHeading11 == null)
                            {
                                _tempResults[_tr].PeriodHeading11 = dt.Rows[0].Table.Columns[_col].ToString();
                            }
                            else if (_tempResults[_tr].PeriodHeading12 == null)
                            {
                                _tempResults[_tr].PeriodHeading12 = dt.Rows[0].Table.Columns[_col].ToString();
                            }
                            else if (_tempResults[_tr].PeriodHeading13 == null)
                            {
                                _tempResults[_tr].PeriodHeading13 = dt.Rows[0].Table.Columns[_col].ToString();
                            }
                            else if (_tempResults[_tr].PeriodHeading14 == null)
                            {
                                _tempResults[_tr].PeriodHeading14 = dt.Rows[0].Table.Columns[_col].ToString();
                            }
                            else if (_tempResults[_tr].PeriodHeading15 == null)
                            {
                                _tempResults[_tr].PeriodHeading15 = dt.Rows[0].Table.Columns[_col].ToString();
                            }
                            else if (_tempResults[_tr].PeriodHeading16 == null)
                            {
                                _tempResults[_tr].PeriodHeading16 = dt.Rows[0].Table.Columns[_col].ToString();
                            }
                            else if (_tempResults[_tr].PeriodHeading17 == null)
                            {
                                _tempResults[_tr].PeriodHeading17 = dt.Rows[0].Table.Columns[_col].ToString();
                            }
                            else if (_tempResults[_tr].PeriodHeading18 == null)
                            {
                                _tempResults[_tr].PeriodHeading18 = dt.Rows[0].Table.Columns[_col].ToString();
                            }
                            else if (_tempResults[_tr].PeriodHeading19 == null)
                            {
                                _tempResults[_tr].PeriodHeading19 = dt.Rows[0].Table.Columns[_col].ToString();
                            }
                            else if (_tempResults[_tr].PeriodHeading20 == null)
                            {
                                _tempResults[_tr].PeriodHeading20 = dt.Rows[0].Table.Columns[_col].ToString();
                            }
                            else if (_tempResults[_tr].PeriodHeading21 == null)
                            {
                                _tempResults[_tr].PeriodHeading21 = dt.Rows[0].Table.Columns[_col].ToString();
                            }
                            else if (_tempResults[_tr].PeriodHeading22 == null)
                            {
                                _tempResults[_tr].PeriodHeading22 = dt.Rows[0].Table.Columns[_col].ToString();
                            }
                            else if (_tempResults[_tr].PeriodHeading23 == null)
                            {
                                _tempResults[_tr].PeriodHeading23 = dt.Rows[0].Table.Columns[_col].ToString();
                            }
                            else if (_tempResults[_tr].PeriodHeading24 == null)
                            {
                                _tempResults[_tr].PeriodHeading24 = dt.Rows[0].Table.Columns[_col].ToString();
                            }
                            else if (_tempResults[_tr].PeriodHeading25 == null)
                            {
                                _tempResults[_tr].PeriodHeading25 = dt.Rows[0].Table.Columns[_col].ToString();
                            }
                            else if (_tempResults[_tr].PeriodHeading26 == null)
                            {
                                _tempResults[_tr].PeriodHeading26 = dt.Rows[0].Table.Columns[_col].ToString();
                            }
                            else if (_tempResults[_tr].PeriodHeading27 == null)
                            {
                                _tempResults[_tr].PeriodHeading27 = dt.Rows[0].Table.Columns[_col].ToString();
                            }
                            else if (_tempResults[_tr].PeriodHeading28 == null)
                            {
                                _tempResults[_tr].PeriodHeading28 = dt.Rows[0].Table.Columns[_col].ToString();
                            }
                            else if (_tempResults[_tr].PeriodHeading29 == null)
                            {
                                _tempResults[_tr].PeriodHeading29 = dt.Rows[0].Table.Columns[_col].ToString();
                            }
                            else if (_tempResults[_tr].PeriodHeading30 == null)
                            {
                                _tempResults[_tr].PeriodHeading30 = dt.Rows[0].Table.Columns[_col].ToString();
                            }
                        }
                    }
                }

                // Entries are added row by row, in the order their measure columns appear.
                _results.AddRange(_tempResults);
            }

            return _results;
        }

        /// <summary>
        /// Maps the numeric suffix of a measure column to the period field one higher, because
        /// Period1 holds the unsuffixed column: 1 goes to Period2 and 29 to Period30. Other numbers
        /// change nothing, and non-numeric text throws from Convert.ToInt16. The same instance is
        /// changed and returned.
        /// </summary>
        private LaborEfficiencyReportResults SetPeriod(string s, LaborEfficiencyReportResults results, decimal d)
        {
            int _columnPeriod = Convert.ToInt16(s);

            switch (_columnPeriod)
            {
                case 1:
                    results.Period2 = d;
                    break;
                case 2:
                    results.Period3 = d;
                    break;
                case 3:
                    results.Period4 = d;
                    break;
                case 4:
                    results.Period5 = d;
                    break;
                case 5:
                    results.Period6 = d;
                    break;
                case 6:
                    results.Period7 = d;
                    break;
                case 7:
                    results.Period8 = d;
                    break;
                case 8:
                    results.Period9 = d;
                    break;
                case 9:
                    results.Period10 = d;
                    break;
                case 10:
                    results.Period11 = d;
                    break;
                case 11:
                    results.Period12 = d;
                    break;
                case 12:
                    results.Period13 = d;
                    break;
                case 13:
                    results.Period14 = d;
                    break;
                case 14:
                    results.Period15 = d;
                    break;
                case 15:
                    results.Period16 = d;
                    break;
                case 16:
                    results.Period17 = d;
                    break;
                case 17:
                    results.Period18 = d;
                    break;
                case 18:
                    results.Period19 = d;
                    break;
                case 19:
                    results.Period20 = d;
                    break;
                case 20:
                    results.Period21 = d;
                    break;
                case 21:
                    results.Period22 = d;
                    break;
                case 22:
                    results.Period23 = d;
                    break;
                case 23:
                    results.Period24 = d;
                    break;
                case 24:
                    results.Period25 = d;
                    break;
                case 25:
                    results.Period26 = d;
                    break;
                case 26:
                    results.Period27 = d;
                    break;
                case 27:
                    results.Period28 = d;
                    break;
                case 28:
                    results.Period29 = d;
                    break;
                case 29:
                    results.Period30 = d;
                    break;
            }

            return results;
        }

        /// <summary>
        /// Builds columns from the fields set on the given entry: key text columns, then Type, then
        /// one decimal column for each non-null PeriodHeadingN, headed by that text and bound to
        /// PeriodN. ShowDockWindow passes the first entry, so its headings decide the period
        /// columns for all rows.
        /// </summary>
        private LorraniaDataGrid SetupMultipleDataGrid(LaborEfficiencyReportResults result)
        {
            LorraniaDataGrid _dataGrid = new LorraniaDataGrid();
            _dataGrid.Columns.Clear();
            int _columnIndex = 0;

            // Key fields are null only when the table lacked that column; DBNull values arrive as
            // empty text and still produce the column.
            if (result.Department != null)
            {
                LorraniaDataGridTextColumn _column = new LorraniaDataGridTextColumn();
                _column.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                _column.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Department"));
                _column.Binding = new Binding("Department");
                _column.Width = DataGridLength.Auto;
                _dataGrid.Columns.Insert(_columnIndex, _column);
                _columnIndex++;
            }

            if (result.UserFirstName != null)
            {
                LorraniaDataGridTextColumn _column = new LorraniaDataGridTextColumn();
                _column.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                _column.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "FirstName"));
                _column.Binding = new Binding("UserFirstName");
                _column.Width = DataGridLength.Auto;
                _dataGrid.Columns.Insert(_columnIndex, _column);
                _columnIndex++;

                _column = new LorraniaDataGridTextColumn();
                _column.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                _column.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LastName"));
                _column.Binding = new Binding("UserLastName");
                _column.Width = DataGridLength.Auto;
                _dataGrid.Columns.Insert(_columnIndex, _column);
                _columnIndex++;
            }

            if (result.WorkCenter != null)
            {
                LorraniaDataGridTextColumn _column = new LorraniaDataGridTextColumn();
                _column.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                _column.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkCenter"));
                _column.Binding = new Binding("WorkCenter");
                _column.Width = DataGridLength.Auto;
                _dataGrid.Columns.Insert(_columnIndex, _column);
                _columnIndex++;
            }

            if (result.WorkOrderTypeOfHour != null)
            {
                LorraniaDataGridTextColumn _column = new LorraniaDataGridTextColumn();
                _column.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                _column.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "TypeOfHours"));
                _column.Binding = new Binding("WorkOrderTypeOfHour");
                _column.Width = DataGridLength.Auto;
                _dataGrid.Columns.Insert(_columnIndex, _column);
                _columnIndex++;
            }

            // Type tells which measure a line holds, since each row is split into one line per
            // measure.
            if (result.Type != null)
            {
                LorraniaDataGridTextColumn _column = new LorraniaDataGridTextColumn();
                _column.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                _column.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Type"));
                _column.Binding = new Binding("Type");
                _column.Width = DataGridLength.Auto;
                _dataGrid.Columns.Insert(_columnIndex, _column);
                _columnIndex++;
            }

            // Heading N pairs with PeriodN by position, and the blocks below repeat this for each
            // of the thirty slots.
            if (result.PeriodHeading1 != null)
            {
                LorraniaDataGridCommonDecimalColumn _column = new LorraniaDataGridCommonDecimalColumn();
                _column.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                _column.Header = new LorraniaDataGridColumnHeader(result.PeriodHeading1);
                _column.Binding = new Binding("Period1");
                _column.Width = DataGridLength.Auto;
                _dataGrid.Columns.Insert(_columnIndex, _column);
                _columnIndex++;
            }

            if (result.PeriodHeading2 != null)
            {
                LorraniaDataGridCommonDecimalColumn _column = new LorraniaDataGridCommonDecimalColumn();
                _column.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                _column.Header = new LorraniaDataGridColumnHeader(result.PeriodHeading2);
                _column.Binding = new Binding("Period2");
                _column.Width = DataGridLength.Auto;
                _dataGrid.Columns.Insert(_columnIndex, _column);
                _columnIndex++;
            }

            if (result.PeriodHeading3 != null)
            {
                LorraniaDataGridCommonDecimalColumn _column = new LorraniaDataGridCommonDecimalColumn();
                _column.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                _column.Header = new LorraniaDataGridColumnHeader(result.PeriodHeading3);
                _column.Binding = new Binding("Period3");
                _column.Width = DataGridLength.Auto;
                _dataGrid.Columns.Insert(_columnIndex, _column);
                _columnIndex++;
            }

            if (result.PeriodHeading4 != null)
            {
                LorraniaDataGridCommonDecimalColumn _column = new LorraniaDataGridCommonDecimalColumn();
                _column.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                _column.Header = new LorraniaDataGridColumnHeader(result.PeriodHeading4);
                _column.Binding = new Binding("Period4");
                _column.Width = DataGridLength.Auto;
                _dataGrid.Columns.Insert(_columnIndex, _column);
                _columnIndex++;
            }

            if (result.PeriodHeading5 != null)
            {
                LorraniaDataGridCommonDecimalColumn _column = new LorraniaDataGridCommonDecimalColumn();
                _column.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                _column.Header = new LorraniaDataGridColumnHeader(result.PeriodHeading5);
                _column.Binding = new Binding("Period5");
                _column.Width = DataGridLength.Auto;
                _dataGrid.Columns.Insert(_columnIndex, _column);
                _columnIndex++;
            }

            if (result.PeriodHeading6 != null)
            {
                LorraniaDataGridCommonDecimalColumn _column = new LorraniaDataGridCommonDecimalColumn();
                _column.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                _column.Header = new LorraniaDataGridColumnHeader(result.PeriodHeading6);
                _column.Binding = new Binding("Period6");
                _column.Width = DataGridLength.Auto;
                _dataGrid.Columns.Insert(_columnIndex, _column);
                _columnIndex++;
            }

            if (result.PeriodHeading7 != null)
            {
                LorraniaDataGridCommonDecimalColumn _column = new LorraniaDataGridCommonDecimalColumn();
                _column.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                _column.Header = new LorraniaDataGridColumnHeader(result.PeriodHeading7);
                _column.Binding = new Binding("Period7");
                _column.Width = DataGridLength.Auto;
                _dataGrid.Columns.Insert(_columnIndex, _column);
                _columnIndex++;
            }

            if (result.PeriodHeading8 != null)
            {
                LorraniaDataGridCommonDecimalColumn _column = new LorraniaDataGridCommonDecimalColumn();
                _column.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                _column.Header = new LorraniaDataGridColumnHeader(result.PeriodHeading8);
                _column.Binding = new Binding("Period8");
                _column.Width = DataGridLength.Auto;
                _dataGrid.Columns.Insert(_columnIndex, _column);
                _columnIndex++;
            }

            if (result.PeriodHeading9 != null)
            {
                LorraniaDataGridCommonDecimalColumn _column = new LorraniaDataGridCommonDecimalColumn();
                _column.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                _column.Header = new LorraniaDataGridColumnHeader(result.PeriodHeading9);
                _column.Binding = new Binding("Period9");
                _column.Width = DataGridLength.Auto;
                _dataGrid.Columns.Insert(_columnIndex, _column);
                _columnIndex++;
            }

            if (result.PeriodHeading10 != null)
            {
                LorraniaDataGridCommonDecimalColumn _column = new LorraniaDataGridCommonDecimalColumn();
                _column.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                _column.Header = new LorraniaDataGridColumnHeader(result.PeriodHeading10);
                _column.Binding = new Binding("Period10");
                _column.Width = DataGridLength.Auto;
                _dataGrid.Columns.Insert(_columnIndex, _column);
                _columnIndex++;
            }

            if (result.PeriodHeading11 != null)
            {
                LorraniaDataGridCommonDecimalColumn _column = new LorraniaDataGridCommonDecimalColumn();
                _column.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                _column.Header = new LorraniaDataGridColumnHeader(result.PeriodHeading11);
                _column.Binding = new Binding("Period11");
                _column.Width = DataGridLength.Auto;
                _dataGrid.Columns.Insert(_columnIndex, _column);
                _columnIndex++;
            }

            if (result.PeriodHeading12 != null)
            {
                LorraniaDataGridCommonDecimalColumn _column = new LorraniaDataGridCommonDecimalColumn();
                _column.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                _column.Header = new LorraniaDataGridColumnHeader(result.PeriodHeading12);
                _column.Binding = new Binding("Period12");
                _column.Width = DataGridLength.Auto;
                _dataGrid.Columns.Insert(_columnIndex, _column);
                _columnIndex++;
            }

            if (result.PeriodHeading13 != null)
            {
                LorraniaDataGridCommonDecimalColumn _column = new LorraniaDataGridCommonDecimalColumn();
                _column.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                _column.Header = new LorraniaDataGridColumnHeader(result.PeriodHeading13);
                _column.Binding = new Binding("Period13");
                _column.Width = DataGridLength.Auto;
                _dataGrid.Columns.Insert(_columnIndex, _column);
                _columnIndex++;
            }

            if (result.PeriodHeading14 != null)
            {
                LorraniaDataGridCommonDecimalColumn _column = new LorraniaDataGridCommonDecimalColumn();
                _column.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                _column.Header = new LorraniaDataGridColumnHeader(result.PeriodHeading14);
                _column.Binding = new Binding("Period14");
                _column.Width = DataGridLength.Auto;
                _dataGrid.Columns.Insert(_columnIndex, _column);
                _columnIndex++;
            }

            if (result.PeriodHeading15 != null)
            {
                LorraniaDataGridCommonDecimalColumn _column = new LorraniaDataGridCommonDecimalColumn();
                _column.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                _column.Header = new LorraniaDataGridColumnHeader(result.PeriodHeading15);
                _column.Binding = new Binding("Period15");
                _column.Width = DataGridLength.Auto;
                _dataGrid.Columns.Insert(_columnIndex, _column);
                _columnIndex++;
            }

            if (result.PeriodHeading16 != null)
            {
                LorraniaDataGridCommonDecimalColumn _column = new LorraniaDataGridCommonDecimalColumn();
                _column.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                _column.Header = new LorraniaDataGridColumnHeader(result.PeriodHeading16);
                _column.Binding = new Binding("Period16");
                _column.Width = DataGridLength.Auto;
                _dataGrid.Columns.Insert(_columnIndex, _column);
                _columnIndex++;
            }

            if (result.PeriodHeading17 != null)
            {
                LorraniaDataGridCommonDecimalColumn _column = new LorraniaDataGridCommonDecimalColumn();
                _column.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                _column.Header = new LorraniaDataGridColumnHeader(result.PeriodHeading17);
                _column.Binding = new Binding("Period17");
                _column.Width = DataGridLength.Auto;
                _dataGrid.Columns.Insert(_columnIndex, _column);
                _columnIndex++;
            }

            if (result.PeriodHeading18 != null)
            {
                LorraniaDataGridCommonDecimalColumn _column = new LorraniaDataGridCommonDecimalColumn();
                _column.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                _column.Header = new LorraniaDataGridColumnHeader(result.PeriodHeading18);
                _column.Binding = new Binding("Period18");
                _column.Width = DataGridLength.Auto;
                _dataGrid.Columns.Insert(_columnIndex, _column);
                _columnIndex++;
            }

            if (result.PeriodHeading19 != null)
            {
                LorraniaDataGridCommonDecimalColumn _column = new LorraniaDataGridCommonDecimalColumn();
                _column.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                _column.Header = new LorraniaDataGridColumnHeader(result.PeriodHeading19);
                _column.Binding = new Binding("Period19");
                _column.Width = DataGridLength.Auto;
                _dataGrid.Columns.Insert(_columnIndex, _column);
                _columnIndex++;
            }

            if (result.PeriodHeading20 != null)
            {
                LorraniaDataGridCommonDecimalColumn _column = new LorraniaDataGridCommonDecimalColumn();
                _column.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                _column.Header = new LorraniaDataGridColumnHeader(result.PeriodHeading20);
                _column.Binding = new Binding("Period20");
                _column.Width = DataGridLength.Auto;
                _dataGrid.Columns.Insert(_columnIndex, _column);
                _columnIndex++;
            }

            if (result.PeriodHeading21 != null)
            {
                LorraniaDataGridCommonDecimalColumn _column = new LorraniaDataGridCommonDecimalColumn();
                _column.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                _column.Header = new LorraniaDataGridColumnHeader(result.PeriodHeading21);
                _column.Binding = new Binding("Period21");
                _column.Width = DataGridLength.Auto;
                _dataGrid.Columns.Insert(_columnIndex, _column);
                _columnIndex++;
            }

            if (result.PeriodHeading22 != null)
            {
                LorraniaDataGridCommonDecimalColumn _column = new LorraniaDataGridCommonDecimalColumn();
                _column.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                _column.Header = new LorraniaDataGridColumnHeader(result.PeriodHeading22);
                _column.Binding = new Binding("Period22");
                _column.Width = DataGridLength.Auto;
                _dataGrid.Columns.Insert(_columnIndex, _column);
                _columnIndex++;
            }

            if (result.PeriodHeading23 != null)
            {
                LorraniaDataGridCommonDecimalColumn _column = new LorraniaDataGridCommonDecimalColumn();
                _column.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                _column.Header = new LorraniaDataGridColumnHeader(result.PeriodHeading23);
                _column.Binding = new Binding("Period23");
                _column.Width = DataGridLength.Auto;
                _dataGrid.Columns.Insert(_columnIndex, _column);
                _columnIndex++;
            }

            if (result.PeriodHeading24 != null)
            {
                LorraniaDataGridCommonDecimalColumn _column = new LorraniaDataGridCommonDecimalColumn();
                _column.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                _column.Header = new LorraniaDataGridColumnHeader(result.PeriodHeading24);
                _column.Binding = new Binding("Period24");
                _column.Width = DataGridLength.Auto;
                _dataGrid.Columns.Insert(_columnIndex, _column);
                _columnIndex++;
            }

            if (result.PeriodHeading25 != null)
            {
                LorraniaDataGridCommonDecimalColumn _column = new LorraniaDataGridCommonDecimalColumn();
                _column.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                _column.Header = new LorraniaDataGridColumnHeader(result.PeriodHeading25);
                _column.Binding = new Binding("Period25");
                _column.Width = DataGridLength.Auto;
                _dataGrid.Columns.Insert(_columnIndex, _column);
                _columnIndex++;
            }

            if (result.PeriodHeading26 != null)
            {
                LorraniaDataGridCommonDecimalColumn _column = new LorraniaDataGridCommonDecimalColumn();
                _column.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                _column.Header = new LorraniaDataGridColumnHeader(result.PeriodHeading26);
                _column.Binding = new Binding("Period26");
                _column.Width = DataGridLength.Auto;
                _dataGrid.Columns.Insert(_columnIndex, _column);
                _columnIndex++;
            }

            if (result.PeriodHeading27 != null)
            {
                LorraniaDataGridCommonDecimalColumn _column = new LorraniaDataGridCommonDecimalColumn();
                _column.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                _column.Header = new LorraniaDataGridColumnHeader(result.PeriodHeading27);
                _column.Binding = new Binding("Period27");
                _column.Width = DataGridLength.Auto;
                _dataGrid.Columns.Insert(_columnIndex, _column);
                _columnIndex++;
            }

            if (result.PeriodHeading28 != null)
            {
                LorraniaDataGridCommonDecimalColumn _column = new LorraniaDataGridCommonDecimalColumn();
                _column.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                _column.Header = new LorraniaDataGridColumnHeader(result.PeriodHeading28);
                _column.Binding = new Binding("Period28");
                _column.Width = DataGridLength.Auto;
                _dataGrid.Columns.Insert(_columnIndex, _column);
                _columnIndex++;
            }

            if (result.PeriodHeading29 != null)
            {
                LorraniaDataGridCommonDecimalColumn _column = new LorraniaDataGridCommonDecimalColumn();
                _column.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                _column.Header = new LorraniaDataGridColumnHeader(result.PeriodHeading29);
                _column.Binding = new Binding("Period29");
                _column.Width = DataGridLength.Auto;
                _dataGrid.Columns.Insert(_columnIndex, _column);
                _columnIndex++;
            }

            if (result.PeriodHeading30 != null)
            {
                LorraniaDataGridCommonDecimalColumn _column = new LorraniaDataGridCommonDecimalColumn();
                _column.ColumnMode = Lorrania.Controls.ColumnMode.NotEditable;
                _column.Header = new LorraniaDataGridColumnHeader(result.PeriodHeading30);
                _column.Binding = new Binding("Period30");
                _column.Width = DataGridLength.Auto;
                _dataGrid.Columns.Insert(_columnIndex, _column);
                _columnIndex++;
            }

            _dataGrid.Name = "LaborEfficiencyReport";
            _dataGrid.LoadUserPreferences();

            return _dataGrid;
        }

        /// <summary>
        /// Saves the grid's preferences after the user moves a column; the sender is the grid that
        /// raised the event.
        /// </summary>
        private void DataGrid_ColumnDisplayIndexChanged(object sender, DataGridColumnEventArgs e)
        {
            LorraniaDataGrid _dataGrid = sender as LorraniaDataGrid;
            _dataGrid.SaveUserPreferences();
        }

        /// <summary>
        /// Maps the report type code of the division's report to one of six report classes: single
        /// and multiple variants for department, employee and work center. A null division or
        /// report, or any other code, returns null.
        /// </summary>
        protected override LorraniaReport CreateReport(ReportDivision reportDivision)
        {
            LorraniaReport rp = null;
            if (reportDivision != null)
            {
                Lorrania.BusinessObjects.Report _report = reportDivision.Report;

                if (_report != null)
                {
                    ReportType _reportType = _report.ReportType;
                    switch (_reportType.Code)
                    {
                        case "028001":
                            rp = new Report.LaborEfficiencySingleDepartmentReport();
                            break;
                        case "038001":
                            rp = new Report.LaborEfficiencySingleEmployeeReport();
                            break;
                        case "039001":
                            rp = new Report.LaborEfficiencySingleWorkCenterReport();
                            break;

                        case "040001":
                            rp = new Report.LaborEfficiencyMultipleDepartmentReport();
                            break;
                        case "041001":
                            rp = new Report.LaborEfficiencyMultipleEmployeeReport();
                            break;
                        case "042001":
                            rp = new Report.LaborEfficiencyMultipleWorkCenterReport();
                            break;
                    }
                }
            }
            return rp;
        }

        /// <summary>
        /// Print data is the reshaped result list of the selected grid, not the original query
        /// table.
        /// </summary>
        protected override Object LoadReportData(ReportDivision reportDivision)
        {
            return GetCurrentDataTable(reportDivision);
        }

        /// <summary>
        /// Returns the selected grid's ItemsSource as the reshaped result list. With no selected
        /// grid, or an ItemsSource of another type, the result is null.
        /// </summary>
        private Object GetCurrentDataTable(ReportDivision reportDivision)
        {
            LorraniaDataGrid _dataGrid = GetSelectedLorraniaDataGrid();

            if (_dataGrid == null)
            {
                return null;
            }

            var datasource = _dataGrid.ItemsSource as List<LaborEfficiencyReportResults>;

            return datasource;
        }

        protected override void SetReportParameters(LorraniaReport report)
        {
        }

        /// <summary>
        /// While the criteria pane is collapsed, a resize whose previous width differs from the
        /// saved size stores the current dock size and expands the pane again. The Expanded handler
        /// then restores that size plus 8.
        /// </summary>
        private void NavigationPane_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (!searchCriteriaNavigationPane.IsExpanded)
            {
                if (e.PreviousSize.Width != _oldDockSize)
                {
                    _oldDockSize = DockSite.GetDockSize(this.navigationPane);
                    searchCriteriaNavigationPane.IsExpanded = true;
                }
            }
        }

        /// <summary>
        /// Saves the current width so expansion can restore it, then narrows the pane to the
        /// collapsed width plus 8.
        /// </summary>
        private void SearchCriteriaNavigationPane_Collapsed(object sender, RoutedEventArgs e)
        {
            _oldDockSize = DockSite.GetDockSize(this.navigationPane);
            DockSite.SetDockSize(this.navigationPane, searchCriteriaNavigationPane.CollapsedWidth + 8);
        }

        /// <summary>
        /// Restores the saved width with the same extra 8 used on collapse.
        /// </summary>
        private void SearchCriteriaNavigationPane_Expanded(object sender, RoutedEventArgs e)
        {
            DockSite.SetDockSize(this.navigationPane, _oldDockSize + 8);
        }

        /// <summary>
        /// Opens or closes the four criteria expanders together.
        /// </summary>
        protected override void SetExpansion(bool p)
        {
            datesExpander.IsExpanded = p;
            divisionExpander.IsExpanded = p;
            searchByExpander.IsExpanded = p;
            typeOfHoursExpander.IsExpanded = p;
        }

        #region Save Search Engine

        /// <summary>
        /// Updates the current filter. When there is none or it is new, it asks for a name and
        /// creates one; a cancelled name dialog returns null and stops before anything changes. The
        /// controls are copied into SearchCriteria and then into the record's slots, and the stored
        /// record is read back with FindById so the list and combo box hold the saved version.
        /// </summary>
        protected override void Save()
        {
            if (FilterCriteria == null || FilterCriteria.IsNew)
            {
                string _filterName = UIManager.UIManager.ShowNameDialog();
                if (_filterName == null)
                {
                    return;
                }

                FilterCriteria = new ReportFilterCriteria();
                FilterCriteria.ReportFilterName = _filterName;
            }

            SearchCriteria = SetCriteriaForSearchSave();
            FilterCriteria = SetFilterCriteria();

            // For an existing record, its list position is found before saving, while
            // FilterCriteria is still the instance taken from the list. The re-read record can
            // then replace it at the same place; new records are appended.
            int _index = -1;
            if (!FilterCriteria.IsNew)
            {
                FilterCriteria.IsChanged = true;
                _index = _reportFilterCriteria.IndexOf(FilterCriteria);
            }

            // A failed save has already shown its error, and the list is left untouched.
            if (!SaveReportFilterCriteriaData())
            {
                return;
            }

            FilterCriteria = _reportFilterCriterialManager.FindById(FilterCriteria.Id);

            if (_index > -1)
            {
                _reportFilterCriteria.RemoveAt(_index);
                _reportFilterCriteria.Insert(_index, FilterCriteria);
            }
            else
            {
                _reportFilterCriteria.Add(FilterCriteria);
            }

            // Selecting the re-read record keeps the combo box on the filter that was just saved.
            predefinedCriterialComboBox.SelectedItem = FilterCriteria;
        }

        /// <summary>
        /// Always creates a new record under a new name, so any selected filter stays as stored.
        /// Cancelling the name dialog does nothing. The saved record is re-read and appended to the
        /// list.
        /// </summary>
        protected override void SaveAs()
        {
            string _filterName = UIManager.UIManager.ShowNameDialog();
            if (_filterName == null)
            {
                return;
            }

            FilterCriteria = new ReportFilterCriteria();
            FilterCriteria.ReportFilterName = _filterName;

            SearchCriteria = SetCriteriaForSearchSave();
            FilterCriteria = SetFilterCriteria();

            if (!SaveReportFilterCriteriaData())
            {
                return;
            }

            FilterCriteria = _reportFilterCriterialManager.FindById(FilterCriteria.Id);

            _reportFilterCriteria.Add(FilterCriteria);

            predefinedCriterialComboBox.SelectedItem = FilterCriteria;
        }

        /// <summary>
        /// Works like SetCriteria but for saving. It also records the public flag and stores the
        /// start date as DateRangeFrom, with DateTime.MinValue for no date. It does not set the
        /// calendar option flags or force Daily from the period length. CorrectSearchData runs
        /// first, so only the chosen date option's selection is stored.
        /// </summary>
        protected override SearchCriteria SetCriteriaForSearchSave()
        {
            //Correct search data before perform a search
            CorrectSearchData();

            SearchCriteria.ResetAll();

            SearchCriteria.PublicSearch = publicCheckBox.IsChecked.Value;
            SearchCriteria.ActiveEmployee = activeCheckBox.IsChecked.Value;

            if (calendarOptionsPeriodRadioButton.IsChecked.Value)
            {
                SearchCriteria.CalendarPeriod = (calendarPeriodComboBox.ComboBox.SelectedItem as CalendarPeriod);
            }

            SearchCriteria.Daily = dailyRadioButton.IsChecked.Value;

            if (startDatePicker.Value != null)
            {
                SearchCriteria.DateRangeFrom = startDatePicker.Value.Value;
            }
            else
            {
                // MinValue is the value the filter loader tests for to leave the date picker
                // empty.
                SearchCriteria.DateRangeFrom = DateTime.MinValue;
            }
            
            SearchCriteria.SearchByDepartment = departmentRadioButton.IsChecked.Value;
            if (departmentRadioButton.IsChecked.Value
                && searchByComboBox.ComboBox.SelectedIndex > -1)
            {
                SearchCriteria.Department = (searchByComboBox.ComboBox.SelectedItem as Department);
            }
            if (divisionComboBox.ComboBox.SelectedIndex > -1)
            {
                SearchCriteria.Division = (divisionComboBox.ComboBox.SelectedItem as Division);
            }

            SearchCriteria.SearchByEmployee = employeeRadioButton.IsChecked.Value;
            if (employeeRadioButton.IsChecked.Value
                && searchByComboBox.ComboBox.SelectedIndex > -1)
            {
                SearchCriteria.UserFrom = (searchByComboBox.ComboBox.SelectedItem as User);
            }

            if (calendarOptionsFiscalRadioButton.IsChecked.Value)
            {
                SearchCriteria.FiscalCalendar = (fiscalCalendarComboBox.ComboBox.SelectedItem as FiscalCalendar);
            }

            if (periodLengthTextBox.Value != null)
            {
                SearchCriteria.PeriodLentgh = (int)this.periodLengthTextBox.Value;
            }

            SearchCriteria.ShowHours = showHoursCheckBox.IsChecked.Value;
            SearchCriteria.ShowPercentage = showPercentageBox.IsChecked.Value;
            SearchCriteria.ShowEstSetUpTime = showEstSetupTimeCheckBox.IsChecked.Value;
            SearchCriteria.ShowEstRunTime = showEstRunTimeCheckBox.IsChecked.Value;

            SearchCriteria.Inspect = inspectCheckBox.IsChecked.Value;
            SearchCriteria.Maintenance = maintenanceCheckBox.IsChecked.Value;
            SearchCriteria.Miscellaneous = miscellaneousCheckBox.IsChecked.Value;
            SearchCriteria.Run = runCheckBox.IsChecked.Value;
            SearchCriteria.Setup = setupCheckBox.IsChecked.Value;
            SearchCriteria.Staging = stagingCheckBox.IsChecked.Value;
            SearchCriteria.TearDown = tearDownCheckBox.IsChecked.Value;
            SearchCriteria.Transit = transitCheckBox.IsChecked.Value;

            SearchCriteria.SearchByWorkCenter = workCenterRadioButton.IsChecked.Value;
            if (workCenterRadioButton.IsChecked.Value
                && searchByComboBox.ComboBox.SelectedIndex > -1)
            {
                SearchCriteria.WorkCenter = (searchByComboBox.ComboBox.SelectedItem as WorkCenter);
            }

            return SearchCriteria;
        }

        /// <summary>
        /// Clears calendar selections that do not belong to the checked date option, so the
        /// criteria builders do not pick up a value left over from another option.
        /// </summary>
        protected override void CorrectSearchData()
        {
            if (dailyRadioButton.IsChecked.Value)
            {
                calendarPeriodComboBox.ComboBox.SelectedItem = null;
                fiscalCalendarComboBox.ComboBox.SelectedItem = null;
            }

            if (calendarOptionsPeriodRadioButton.IsChecked.Value)
            {
                fiscalCalendarComboBox.ComboBox.SelectedItem = null;
            }

            if (calendarOptionsFiscalRadioButton.IsChecked.Value)
            {
                calendarPeriodComboBox.ComboBox.SelectedItem = null;
            }
        }

        /// <summary>
        /// Writes SearchCriteria into the record's numbered text slots in the layout the filter
        /// selection handler reads: booleans as True or False text, lookups as their Id, the start
        /// date as DateTime text and the period length as a number. Slots 28 to 60 are cleared.
        /// Division, user and report type come from the current context, while the division chosen
        /// on screen is kept in slot 06.
        /// </summary>
        protected override ReportFilterCriteria SetFilterCriteria()
        {
            if (FilterCriteria == null)
            {
                FilterCriteria = new ReportFilterCriteria();
            }

            FilterCriteria.Division = UserContext.CurrentDivision;
            // "028001" is the same code passed when the saved filter list is loaded.
            FilterCriteria.ReportType = CachedData.ReportTypeList.Where(rt => rt.Code == "028001").FirstOrDefault();
            FilterCriteria.User = UserContext.CurrentUser;
            FilterCriteria.PublicFlag = publicCheckBox.IsChecked;
            FilterCriteria.Criteria01 = SearchCriteria.ActiveEmployee.ToString();
            FilterCriteria.Criteria02 = SearchCriteria.CalendarPeriod.Id.ToString();
            FilterCriteria.Criteria03 = SearchCriteria.Daily.ToString();
            FilterCriteria.Criteria04 = SearchCriteria.DateRangeFrom.ToString();
            FilterCriteria.Criteria05 = SearchCriteria.Department.Id.ToString();
            FilterCriteria.Criteria06 = SearchCriteria.Division.Id.ToString();
            FilterCriteria.Criteria07 = SearchCriteria.FiscalCalendar.Id.ToString();
            FilterCriteria.Criteria08 = SearchCriteria.Inspect.ToString();
            FilterCriteria.Criteria09 = SearchCriteria.Maintenance.ToString();
            FilterCriteria.Criteria10 = SearchCriteria.Miscellaneous.ToString();
            FilterCriteria.Criteria11 = SearchCriteria.Monthly.ToString();
            FilterCriteria.Criteria12 = SearchCriteria.PeriodLentgh.ToString();
            FilterCriteria.Criteria13 = SearchCriteria.Run.ToString();
            FilterCriteria.Criteria14 = SearchCriteria.SearchByDepartment.ToString();
            FilterCriteria.Criteria15 = SearchCriteria.SearchByEmployee.ToString();
            FilterCriteria.Criteria16 = SearchCriteria.SearchByWorkCenter.ToString();
            FilterCriteria.Criteria17 = SearchCriteria.Setup.ToString();
            FilterCriteria.Criteria18 = SearchCriteria.ShowHours.ToString();
            FilterCriteria.Criteria19 = SearchCriteria.ShowPercentage.ToString();
            FilterCriteria.Criteria20 = SearchCriteria.ShowEstSetUpTime.ToString();
            FilterCriteria.Criteria21 = SearchCriteria.ShowEstRunTime.ToString();
            FilterCriteria.Criteria22 = SearchCriteria.Staging.ToString();
            FilterCriteria.Criteria23 = SearchCriteria.TearDown.ToString();
            FilterCriteria.Criteria24 = SearchCriteria.Transit.ToString();
            FilterCriteria.Criteria25 = SearchCriteria.UserFrom.Id.ToString();
            FilterCriteria.Criteria26 = SearchCriteria.Weekly.ToString();
            FilterCriteria.Criteria27 = SearchCriteria.WorkCenter.Id.ToString();
            FilterCriteria.Criteria28 = string.Empty;
            FilterCriteria.Criteria29 = string.Empty;
            FilterCriteria.Criteria30 = string.Empty;
            FilterCriteria.Criteria31 = string.Empty;
            FilterCriteria.Criteria32 = string.Empty;
            FilterCriteria.Criteria33 = string.Empty;
            FilterCriteria.Criteria34 = string.Empty;
            FilterCriteria.Criteria35 = string.Empty;
            FilterCriteria.Criteria36 = string.Empty;
            FilterCriteria.Criteria37 = string.Empty;
            FilterCriteria.Criteria38 = string.Empty;
            FilterCriteria.Criteria39 = string.Empty;
            FilterCriteria.Criteria40 = string.Empty;
            FilterCriteria.Criteria41 = string.Empty;
            FilterCriteria.Criteria42 = string.Empty;
            FilterCriteria.Criteria43 = string.Empty;
            FilterCriteria.Criteria44 = string.Empty;
            FilterCriteria.Criteria45 = string.Empty;
            FilterCriteria.Criteria46 = string.Empty;
            FilterCriteria.Criteria47 = string.Empty;
            FilterCriteria.Criteria48 = string.Empty;
            FilterCriteria.Criteria49 = string.Empty;
            FilterCriteria.Criteria50 = string.Empty;
            FilterCriteria.Criteria51 = string.Empty;
            FilterCriteria.Criteria52 = string.Empty;
            FilterCriteria.Criteria53 = string.Empty;
            FilterCriteria.Criteria54 = string.Empty;
            FilterCriteria.Criteria55 = string.Empty;
            FilterCriteria.Criteria56 = string.Empty;
            FilterCriteria.Criteria57 = string.Empty;
            FilterCriteria.Criteria58 = string.Empty;
            FilterCriteria.Criteria59 = string.Empty;
            FilterCriteria.Criteria60 = string.Empty;

            return FilterCriteria;
        }

        /// <summary>
        /// Returns false only when Save throws, after showing the error. With no filter or no
        /// manager, nothing is saved and true comes back. IsProcessing is lowered on both paths.
        /// </summary>
        protected override Boolean SaveReportFilterCriteriaData()
        {
            if (FilterCriteria != null
                && _reportFilterCriterialManager != null)
            {
                IsProcessing = true;

                try
                {
                    _reportFilterCriterialManager.Save(FilterCriteria);
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveReportFilterCriteriaErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// After confirmation and a successful delete, removes the record from the list and clears
        /// the selection with IsProcessing raised. It then drops FilterCriteria, so the next Save
        /// asks for a name, and resets the form. With no current filter nothing happens.
        /// </summary>
        protected override void DeleteCriteria()
        {
            if (FilterCriteria != null)
            {
                if (!ConfirmDeleteCriteria())
                {
                    return;
                }

                if (!DeleteReportFilterCriteriaData())
                {
                    return;
                }

                _reportFilterCriteria.Remove(FilterCriteria);

                IsProcessing = true;
                predefinedCriterialComboBox.SelectedItem = null;
                FilterCriteria = null;
                IsProcessing = false;

                SetControlDefaultValues();
            }
        }

        /// <summary>
        /// Returns false only when Delete throws, after the error dialog. When the list or manager
        /// is missing, nothing is deleted and true comes back.
        /// </summary>
        protected override Boolean DeleteReportFilterCriteriaData()
        {
            if (_reportFilterCriteria != null
                && _reportFilterCriterialManager != null)
            {
                IsProcessing = true;

                try
                {
                    _reportFilterCriterialManager.Delete(FilterCriteria);
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteReportFilterCriteriaErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        #endregion Save Search Engine
        /// <summary>
        /// Ticks all eight type-of-hours boxes, the set from which ValidateSearchData needs at
        /// least one.
        /// </summary>
        private void CheckAllButton_Click(object sender, RoutedEventArgs e)
        {
            setupCheckBox.IsChecked = true;
            runCheckBox.IsChecked = true;
            inspectCheckBox.IsChecked = true;
            maintenanceCheckBox.IsChecked = true;
            miscellaneousCheckBox.IsChecked = true;
            stagingCheckBox.IsChecked = true;
            transitCheckBox.IsChecked = true;
            tearDownCheckBox.IsChecked = true;
        }

        /// <summary>
        /// Reloads the employee or work center list with or without the active filter. It then
        /// reselects the item stored in SearchCriteria by the last search, save or loaded filter
        /// when its Id is not 0. If the combo box still has no selection afterwards, the first item
        /// is chosen. Department mode is left alone because LoadDepartments ignores the filter.
        /// </summary>
        private void ActiveCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (employeeRadioButton.IsChecked.Value)
            {
                LoadEmployees();
                if (SearchCriteria.UserFrom.Id != 0)
                {
                    searchByComboBox.ComboBox.SelectedItem = SearchCriteria.UserFrom;
                }
            }
            if (workCenterRadioButton.IsChecked.Value)
            {
                LoadWorkCenters();
                if (SearchCriteria.WorkCenter.Id != 0)
                {
                    searchByComboBox.ComboBox.SelectedItem = SearchCriteria.WorkCenter;
                }
            }

            if (searchByComboBox.ComboBox.Items.Count > 0
                && searchByComboBox.ComboBox.SelectedIndex == -1)
            {
                searchByComboBox.ComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Same steps as the Checked handler, so unticking restores the full list and keeps the
        /// stored selection when it is present.
        /// </summary>
        private void ActiveCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (employeeRadioButton.IsChecked.Value)
            {
                LoadEmployees();
                if (SearchCriteria.UserFrom.Id != 0)
                {
                    searchByComboBox.ComboBox.SelectedItem = SearchCriteria.UserFrom;
                }
            }
            if (workCenterRadioButton.IsChecked.Value)
            {
                LoadWorkCenters();
                if (SearchCriteria.WorkCenter.Id != 0)
                {
                    searchByComboBox.ComboBox.SelectedItem = SearchCriteria.WorkCenter;
                }
            }

            if (searchByComboBox.ComboBox.Items.Count > 0
                && searchByComboBox.ComboBox.SelectedIndex == -1)
            {
                searchByComboBox.ComboBox.SelectedIndex = 0;
            }
        }

        #endregion Search Criteria
    }
}
