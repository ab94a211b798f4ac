/*
 * A query window for labor-collection records: the user picks a date range, division, department,
 * employee, work center, type of hours, rework and estimated-hours options, three sort keys and a
 * view option, then runs a search whose DataTable result opens in a dock window. Every path goes
 * through the single shared _laborCollectionReportSearchCriteria object. SetLCCriteria fills it
 * for a search, SetLCCriteriaForSearchSave fills it for saving, and the predefined-criteria
 * handler fills it from a stored ReportFilterCriteria. SetFilterCriteria flattens it into the
 * string slots Criteria01 to Criteria14, and the predefined-criteria handler parses those same
 * slots back, so the two must keep the same slot order. The selected division filters the
 * department, employee and work-center lists.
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
using DevComponents.WpfRibbon;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Persistence.QueryParameters;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.Query.Service;
using Lorrania.WorkOrders.Report;

namespace Lorrania.WorkOrders
{
    /// <summary>
    /// Interaction logic for LaborCollectionReport.xaml
    /// </summary>
    public partial class LaborCollectionReport : LorraniaQueryWindowUserControl
    {
        #region Private Member Variable

        /// <summary>
        /// Managers fetched from ManagerFactory in Initialize; they are null until then, and
        /// several methods check for null before use.
        /// </summary>
        private IReportTypeManager _reportTypeManager;
        private IReportFilterCriteriaManager _reportFilterCriterialManager;
        private ILaborCollectionQueryManager _laborCollectionQueryManager;

        /// <summary>
        /// Backs predefinedCriterialComboBox. Save, SaveAs and DeleteCriteria edit this collection
        /// in place so the combo box reflects changes without a reload.
        /// </summary>
        private ObservableCollection<ReportFilterCriteria> _reportFilterCriteria;
        /// <summary>
        /// All work centers, loaded lazily by LoadWorkCenterCollection on first need and reused
        /// afterwards by both the work-center combo box and the predefined-criteria loader.
        /// </summary>
        private ObservableCollection<WorkCenter> _workCenterCollection;

        /// <summary>
        /// The one criteria object shared by search, save and load. Each filling method calls
        /// ResetAll before writing, so values from an earlier use do not leak through.
        /// </summary>
        private LaborCollectionReportSearchCriteria _laborCollectionReportSearchCriteria;
        /// <summary>
        /// The division currently used to filter the department, employee and work-center lists. It
        /// starts as the user's current division and follows divisionComboBox.
        /// </summary>
        private Division _division;
        /// <summary>
        /// The dock size stored before the search pane collapses, so expanding it can restore the
        /// width.
        /// </summary>
        private double _oldDockSize;

        #endregion

        #region Constructor

        public LaborCollectionReport()
        {
            InitializeComponent();
        }

        #endregion

        #region Overridding LorraniaQueryWindowUserControl Methods

        /// <summary>
        /// Fetches the managers and prepares empty state before base.Initialize runs, so anything
        /// the base does during initialization can already use these fields.
        /// </summary>
        public override void Initialize()
        {
            _reportFilterCriterialManager = ManagerFactory.GetInstance().GetManager<IReportFilterCriteriaManager>();
            _reportTypeManager = ManagerFactory.GetInstance().GetManager<IReportTypeManager>();
            _laborCollectionQueryManager = ManagerFactory.GetInstance().GetManager<ILaborCollectionQueryManager>();

            _reportFilterCriteria = new ObservableCollection<ReportFilterCriteria>();

            _laborCollectionReportSearchCriteria = new LaborCollectionReportSearchCriteria();
            _laborCollectionReportSearchCriteria.ResetAll();            
            // The group code is stored as a plain string. Note that "027001", used for the filter
            // lookup, the report type and CreateReport, begins with these same digits.
            ReportGroupCode = "027";

            // Filtering starts with the user's own division, so the first list loads take the
            // cached current-division branch.
            _division = UserContext.CurrentDivision;
            
            base.Initialize();
        }

        /// <summary>
        /// Fills every combo box. Departments, employees and work centers depend on _division, so
        /// it must already be set (Initialize does this).
        /// </summary>
        protected override void LoadControlsData()
        {
            LoadDepartmentComboBox();
            LoadDivisionComboBox();
            LoadEmployeeComboBox();
            LoadReworkComboBox();
            LoadPredefinedCriteriaComboBoxesData();
            LoadSortOptionComboBoxes();
            LoadTypeOfHourComboBox();
            LoadViewOptionsComboBox();
            LoadWorkCenterComboBox();
        }

        /// <summary>
        /// Picks the department source in three cases: no division gives all cached departments; a
        /// division other than the user's gives the cached list filtered by DivisionFK; the user's
        /// own division gives the prefiltered cached list. Columns and sorting are then rebuilt.
        /// </summary>
        private void LoadDepartmentComboBox()
        {
            ObservableCollection<Department> collection = new ObservableCollection<Department>();
            if (_division == null)
            {
                collection = CachedData.DepartmentList;
            }
            else if (_division.Id != UserContext.CurrentDivision.Id)
            {
                // Filters the cached list by division rather than querying, unlike employees,
                // which go through IUserManager.
                List<Department> list = CachedData.DepartmentList.Where(
                    d => d.DivisionFK == _division.Id).ToList();
                if (list != null)
                {
                    collection = new ObservableCollection<Department>(list);
                }
            }
            else
            {
                collection = CachedData.DepartmentFromCurrentDivisionList;
            }

            GenericUtil<Department>.LoadComboBoxCachedData(collection,
                                                            departmentComboBox);
            // Runs on every reload, including each division change, so SetupDepartmentComboBox
            // must clear its columns before adding them again.
            SetupDepartmentComboBox();
        }

        /// <summary>
        /// Configures departmentComboBox as a multi-column drop-down with Code, Name and the owning
        /// division's name. It sorts and displays by Name.
        /// </summary>
        private void SetupDepartmentComboBox()
        {
            departmentComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            departmentComboBox.DisplayMemberPath = "Name";

            // Without this clear, each division change would add another set of three columns.
            departmentComboBox.Columns.Clear();
            int columnIndex = 0;

            LorraniaDataGridTextColumn codeDataGridTextColumn = new LorraniaDataGridTextColumn();
            codeDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Code"));
            codeDataGridTextColumn.ColumnMode = ColumnMode.Standard;
            codeDataGridTextColumn.Binding = new Binding("Code");
            codeDataGridTextColumn.Width = DataGridLength.Auto;
            departmentComboBox.Columns.Insert(columnIndex, codeDataGridTextColumn);
            columnIndex++;

            LorraniaDataGridTextColumn nameDataGridTextColumn = new LorraniaDataGridTextColumn();
            nameDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Name"));
            nameDataGridTextColumn.ColumnMode = ColumnMode.Standard;
            nameDataGridTextColumn.Binding = new Binding("Name");
            nameDataGridTextColumn.Width = DataGridLength.Auto;
            departmentComboBox.Columns.Insert(columnIndex, nameDataGridTextColumn);
            columnIndex++;

            LorraniaDataGridTextColumn divisionNameTextColumn = new LorraniaDataGridTextColumn();
            divisionNameTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(
                "Common", "Division"));
            divisionNameTextColumn.ColumnMode = ColumnMode.Standard;
            // A nested path, so each Department item must expose a Division with a Name for this
            // column to show anything.
            divisionNameTextColumn.Binding = new Binding("Division.Name");
            divisionNameTextColumn.Width = DataGridLength.Auto;
            departmentComboBox.Columns.Insert(columnIndex, divisionNameTextColumn);
            columnIndex++;
        }        

        /// <summary>
        /// Same three-way choice as the department list, except that a foreign division makes a
        /// fresh FindByDivisionId call each time instead of filtering a cached list.
        /// </summary>
        private void LoadEmployeeComboBox()
        {
            IUserManager userManager = ManagerFactory.GetInstance().GetManager<IUserManager>();
            ObservableCollection<User> collection = new ObservableCollection<User>();
            if (_division == null)
            {
                collection = CachedData.UserList;
            }
            else if (_division.Id != UserContext.CurrentDivision.Id)
            {
                List<User> list = userManager.FindByDivisionId(_division.Id);
                if (list != null)
                {
                    collection = new ObservableCollection<User>(list);
                }
            }
            else
            {
                collection = CachedData.UserFromCurrentDivisionList;
            }

            // Unlike the department list, this control is a wrapper whose inner ComboBox receives
            // the items, while DisplayMemberPath is set on the wrapper.
            GenericUtil<User>.LoadComboBoxCachedData(collection,
                                                            employeeComboBox.ComboBox);
            employeeComboBox.DisplayMemberPath = "FullName";
            employeeComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("FullName", ListSortDirection.Ascending));
        }

        /// <summary>
        /// Lists every cached division, sorted by Name. Choosing one fires
        /// DivisionComboBox_SelectionChanged, which refilters the dependent lists.
        /// </summary>
        private void LoadDivisionComboBox()
        {
            GenericUtil<Division>.LoadComboBoxCachedData(CachedData.DivisionList,
                                                            divisionComboBox.ComboBox);
            divisionComboBox.DisplayMemberPath = "Name";
            divisionComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
        }

        /// <summary>
        /// Loads the saved filters stored under report code "027001" for the current division and
        /// user. IsProcessing stays set while the ItemsSource is swapped, so handlers that check it
        /// ignore the changes.
        /// </summary>
        private void LoadPredefinedCriteriaComboBoxesData()
        {
            IsProcessing = true;

            // Clearing first leaves the combo box empty if the manager is missing or returns null,
            // rather than showing stale filters.
            predefinedCriterialComboBox.ItemsSource = null;

            if (_reportFilterCriterialManager != null)
            {
                List<ReportFilterCriteria> list = _reportFilterCriterialManager.FindByCondition(
                    "027001",
                        UserContext.CurrentDivision.Id, UserContext.CurrentUser.Id);
                if (list != null)
                {
                    // Replaces the backing collection, so Save, SaveAs and DeleteCriteria work on
                    // the list that is actually bound.
                    _reportFilterCriteria = new ObservableCollection<ReportFilterCriteria>(list);
                    predefinedCriterialComboBox.ItemsSource = _reportFilterCriteria;
                    predefinedCriterialComboBox.DisplayMemberPath = "ReportFilterName";
                    predefinedCriterialComboBox.Sort("ReportFilterName", ListSortDirection.Ascending);
                }
            }

            IsProcessing = false;
        }

        /// <summary>
        /// Rework, sort and view lists are dictionaries: Value is shown and Key is the
        /// SelectedValue. SetLCCriteria casts that SelectedValue to the matching nullable enum, so
        /// the keys must be of that enum type.
        /// </summary>
        private void LoadReworkComboBox()
        {
            reworkComboBox.ComboBox.ItemsSource = Lorrania.Client.Dictionary.LaborCollectionDictionary.ReworkOptions;
            reworkComboBox.DisplayMemberPath = "Value";
            reworkComboBox.ComboBox.SelectedValuePath = "Key";
        }

        /// <summary>
        /// All three sort boxes share one option source. CorrectSearchData relies on their indexes
        /// meaning the same option in each box.
        /// </summary>
        private void LoadSortOptionComboBoxes()
        {
            sortByComboBox1.ComboBox.ItemsSource = Lorrania.Client.Dictionary.LaborCollectionDictionary.LaborCollectionOptions;
            sortByComboBox1.DisplayMemberPath = "Value";
            sortByComboBox1.ComboBox.SelectedValuePath = "Key";

            sortByComboBox2.ComboBox.ItemsSource = Lorrania.Client.Dictionary.LaborCollectionDictionary.LaborCollectionOptions;
            sortByComboBox2.DisplayMemberPath = "Value";
            sortByComboBox2.ComboBox.SelectedValuePath = "Key";

            sortByComboBox3.ComboBox.ItemsSource = Lorrania.Client.Dictionary.LaborCollectionDictionary.LaborCollectionOptions;
            sortByComboBox3.DisplayMemberPath = "Value";
            sortByComboBox3.ComboBox.SelectedValuePath = "Key";
        }

        private void LoadTypeOfHourComboBox()
        {
            // Types of hours come only from the cache and are not filtered by division.
            GenericUtil<WorkOrderTypeOfHour>.LoadComboBoxCachedData(CachedData.WorkOrderTypeOfHourList,
                                                            typeOfHoursComboBox.ComboBox);
            typeOfHoursComboBox.DisplayMemberPath = "Description";
            typeOfHoursComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description",
                                                                                        ListSortDirection.Ascending));
        }

        private void LoadViewOptionsComboBox()
        {
            viewOptionsComboBox.ComboBox.ItemsSource = Lorrania.Client.Dictionary.LaborCollectionDictionary.ViewOptions;
            viewOptionsComboBox.DisplayMemberPath = "Value";
            viewOptionsComboBox.ComboBox.SelectedValuePath = "Key";
        }

        /// <summary>
        /// Same three-way choice as departments, but the "all" and "other division" cases draw on
        /// _workCenterCollection, loading it once through IWorkCenterManager.FindAll if it is still
        /// null.
        /// </summary>
        private void LoadWorkCenterComboBox()
        {
            ObservableCollection<WorkCenter> collection = new ObservableCollection<WorkCenter>();
            if (_division == null)
            {
                if (_workCenterCollection == null)
                {
                    LoadWorkCenterCollection();
                }
                collection = _workCenterCollection;
            }
            else if (_division.Id != UserContext.CurrentDivision.Id)
            {
                if (_workCenterCollection == null)
                {
                    LoadWorkCenterCollection();
                }
                // Filters the full work-center set in memory by DivisionFK, so switching between
                // divisions makes no further manager calls.
                List<WorkCenter> list = _workCenterCollection.Where(
                    wc => wc.DivisionFK == _division.Id).ToList();
                if (list != null)
                {
                    collection = new ObservableCollection<WorkCenter>(list);
                }
            }
            else
            {
                // The user's own division uses the cached prefiltered list and does not need
                // _workCenterCollection.
                collection = CachedData.WorkCenterFromCurrentDivisionList;
            }

            GenericUtil<WorkCenter>.LoadComboBoxCachedData(collection,
                                                            workCenterComboBox.ComboBox);
            workCenterComboBox.DisplayMemberPath = "Description";
            workCenterComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
        }

        /// <summary>
        /// Loads every work center once into the shared collection. Callers check for null first,
        /// so this runs at most once unless the field is cleared.
        /// </summary>
        private void LoadWorkCenterCollection()
        {
            IWorkCenterManager workCenterManager = ManagerFactory.GetInstance().GetManager<IWorkCenterManager>();
            _workCenterCollection = new ObservableCollection<WorkCenter>(workCenterManager.FindAll());
        }

        /// <summary>
        /// IsProcessing is held while the base setup and defaults run, so the division handler,
        /// which returns early while the flag is set, does not reload the dependent lists as
        /// defaults are assigned.
        /// </summary>
        protected override void SetupControls()
        {
            IsProcessing = true;

            base.SetupControls();

            SetControlDefaultValues();

            IsProcessing = false;
        }

        /// <summary>
        /// Resets the form to its starting state. DeleteCriteria also calls it after removing a
        /// filter.
        /// </summary>
        protected override void SetControlDefaultValues()
        {
            replaceCurrentWindowCheckBox.IsChecked = false;
            
            predefinedCriterialComboBox.SelectedItem = null;

            // Search Criteria
            dateRangePicker.StartDate = DateTime.Today.Date.AddMonths(-1);
            // The default range is one month back from today up to today, both at midnight since
            // .Date drops the time.
            dateRangePicker.EndDate = DateTime.Today.Date;
            // Index 0 selects the first item of each list. Type of hours uses -1, meaning no
            // selection, so SetLCCriteria leaves that criterion unset.
            departmentComboBox.SelectedIndex = 0;                       
            employeeComboBox.ComboBox.SelectedIndex = 0;            
            typeOfHoursComboBox.ComboBox.SelectedIndex = -1;            
            workCenterComboBox.ComboBox.SelectedIndex = 0;            
            // Selects by item instance rather than index, so the current division is chosen
            // wherever it falls in the sorted list.
            divisionComboBox.ComboBox.SelectedItem = UserContext.CurrentDivision;

            // Options
            meetEstimatedHoursFromIntegerUpDown.Value = 0;
            meetEstimatedHoursToIntegerUpDown.Value = 0;
            reworkComboBox.ComboBox.SelectedIndex = 0;
            // The three sort boxes default to distinct indexes 1, 2 and 4, so CorrectSearchData
            // leaves them untouched unless the user changes them.
            sortByComboBox1.ComboBox.SelectedIndex = 1;
            sortByComboBox2.ComboBox.SelectedIndex = 2;
            sortByComboBox3.ComboBox.SelectedIndex = 4;
            viewOptionsComboBox.ComboBox.SelectedIndex = 0;
        }

        protected override void SetControlsStatus()
        {
            base.SetControlsStatus();
        }

        /// <summary>
        /// Printing needs a result grid, so the print button is enabled only while at least one
        /// result window is open.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            printButton.IsEnabled = mainDockWindowGroup.Items.Count > 0;
        }

        /// <summary>
        /// Rebuilds the search criteria from a chosen saved filter and pushes them into the form.
        /// Slots Criteria01 to Criteria14 are read in the same order SetFilterCriteria writes them.
        /// Any parse or conversion failure lands in the catch, which reports an error and leaves
        /// the form partly updated.
        /// </summary>
        private void PredefinedCriterialComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            LorraniaComboBox comboBox = (LorraniaComboBox)e.OriginalSource;
            if (comboBox.SelectedItem != null)
            {
                FilterCriteria = comboBox.SelectedItem as ReportFilterCriteria;

                // A fresh, reset criteria object, so fields not stored in the filter keep their
                // ResetAll values.
                _laborCollectionReportSearchCriteria = new LaborCollectionReportSearchCriteria();
                _laborCollectionReportSearchCriteria.ResetAll();
                try
                {
                    _laborCollectionReportSearchCriteria.ReportFilterCriteriaPK = FilterCriteria.ReportFilterCriteriaPK;
                    _laborCollectionReportSearchCriteria.FilterName = FilterCriteria.ReportFilterName;
                    // The .Value calls read nullable foreign keys; a null one throws
                    // InvalidOperationException, which the catch reports.
                    _laborCollectionReportSearchCriteria.DivisionPK = FilterCriteria.DivisionFK.Value;
                    _laborCollectionReportSearchCriteria.ReportTypePK = FilterCriteria.ReportTypeFK.Value;
                    _laborCollectionReportSearchCriteria.PublicSearch = FilterCriteria.PublicFlag.Value;
                    _laborCollectionReportSearchCriteria.UserPK = FilterCriteria.UserFK.Value;
                    
                    // Convert.ToDateTime on a null string returns DateTime.MinValue, which is also
                    // what SetLCCriteriaForSearchSave writes for an empty date. Either way the
                    // date is left at its reset value. Reading depends on parsing the text that
                    // DateTime.ToString wrote.
                    if (Convert.ToDateTime(FilterCriteria.Criteria01) != DateTime.MinValue)
                    {
                        _laborCollectionReportSearchCriteria.DateRangeFrom = 
                            Convert.ToDateTime(FilterCriteria.Criteria01);
                    }
                    if (Convert.ToDateTime(FilterCriteria.Criteria02) != DateTime.MinValue)
                    {
                        _laborCollectionReportSearchCriteria.DateRangeTo =
                            Convert.ToDateTime(FilterCriteria.Criteria02);
                    }
                    // An Id of 0 or less means nothing was chosen when the filter was saved. A
                    // positive Id is looked up in the cache, and FirstOrDefault yields null if it
                    // is no longer there.
                    if (Convert.ToInt32(FilterCriteria.Criteria03) > 0)
                    {
                        _laborCollectionReportSearchCriteria.Department =
                            CachedData.DepartmentList.Where(
                                d => d.Id == Convert.ToInt32(FilterCriteria.Criteria03)).FirstOrDefault();
                    }
                    if (Convert.ToInt32(FilterCriteria.Criteria04) > 0)
                    {
                        _laborCollectionReportSearchCriteria.Division =
                            CachedData.DivisionList.Where(
                                d => d.Id == Convert.ToInt32(FilterCriteria.Criteria04)).FirstOrDefault();
                    }
                    // Stored as integer text. A null slot converts to 0, while non-numeric text
                    // throws a FormatException, which the catch reports.
                    _laborCollectionReportSearchCriteria.MeetEstimatedHoursFrom = 
                        Convert.ToInt32(FilterCriteria.Criteria05);
                    _laborCollectionReportSearchCriteria.MeetEstimatedHoursTo = 
                        Convert.ToInt32(FilterCriteria.Criteria06);
                    // Enum.Parse needs a member name, such as the text written by ToString on a
                    // non-null enum. A slot saved from a null value holds an empty string, which
                    // makes Enum.Parse throw and reach the catch.
                    _laborCollectionReportSearchCriteria.ReworkOptionsEnum = 
                        (LaborCollectionDictionary.ReworkOptionsEnum)Enum.Parse(
                            typeof(LaborCollectionDictionary.ReworkOptionsEnum), FilterCriteria.Criteria07);
                    _laborCollectionReportSearchCriteria.SortOptionsOneEnum =
                        (LaborCollectionDictionary.LaborCollectionOptionsEnum)Enum.Parse(
                            typeof(LaborCollectionDictionary.LaborCollectionOptionsEnum), FilterCriteria.Criteria08);
                    _laborCollectionReportSearchCriteria.SortOptionsTwoEnum =
                        (LaborCollectionDictionary.LaborCollectionOptionsEnum)Enum.Parse(
                            typeof(LaborCollectionDictionary.LaborCollectionOptionsEnum), FilterCriteria.Criteria09);
                    _laborCollectionReportSearchCriteria.SortOptionsThreeEnum =
                        (LaborCollectionDictionary.LaborCollectionOptionsEnum)Enum.Parse(
                            typeof(LaborCollectionDictionary.LaborCollectionOptionsEnum), FilterCriteria.Criteria10);
                    if (Convert.ToInt32(FilterCriteria.Criteria11) > 0)
                    {
                        _laborCollectionReportSearchCriteria.WorkOrderTypeOfHour =
                            CachedData.WorkOrderTypeOfHourList.Where(
                                toh => toh.Id == Convert.ToInt32(FilterCriteria.Criteria11)).FirstOrDefault();
                    }
                    _laborCollectionReportSearchCriteria.CommonViewOptionsEnum =
                        (CommonViewOptionsEnum)Enum.Parse(
                            typeof(CommonViewOptionsEnum), FilterCriteria.Criteria12);
                    if (Convert.ToInt32(FilterCriteria.Criteria13) > 0)
                    {
                        _laborCollectionReportSearchCriteria.Employee =
                            CachedData.UserList.Where(
                                u => u.Id == Convert.ToInt32(FilterCriteria.Criteria13)).FirstOrDefault();
                    }
                    // Work centers are looked up in the full lazily loaded collection rather than
                    // a cache list, so the collection is loaded first if needed.
                    if (Convert.ToInt32(FilterCriteria.Criteria14) > 0)
                    {
                        if (_workCenterCollection == null)
                        {
                            LoadWorkCenterCollection();
                        }
                        _laborCollectionReportSearchCriteria.WorkCenter =
                            _workCenterCollection.Where(
                                wc => wc.Id == Convert.ToInt32(FilterCriteria.Criteria14)).FirstOrDefault();
                    }

                    // Applies the rebuilt criteria to the controls. This runs only when every slot
                    // parsed without error.
                    SetFilterForm();
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                                                                            "UnableToOpenReportFilterCriteriaErrorDialogMessage",
                                                                            ex.ToString()));
                }
            }
        }

        /// <summary>
        /// Copies _laborCollectionReportSearchCriteria into the controls. For the entity
        /// selections, an Id of 0 counts as "not set" and leaves the combo box's current selection
        /// in place rather than clearing it.
        /// </summary>
        protected override void SetFilterForm()
        {
            // Setting the division first can fire the division handler, which reloads departments,
            // employees and work centers. Those lists must be refilled before the later selections
            // of their items are applied.
            if (_laborCollectionReportSearchCriteria.Division.Id != 0)
            {
                divisionComboBox.ComboBox.SelectedItem = _laborCollectionReportSearchCriteria.Division;
            }
            if (_laborCollectionReportSearchCriteria.DateRangeFrom != DateTime.MinValue)
            {
                dateRangePicker.StartDate = _laborCollectionReportSearchCriteria.DateRangeFrom;
            }
            else
            {
                // A MinValue date means no date was stored, so the picker is cleared instead of
                // showing the minimum date.
                dateRangePicker.StartDate = null;
            }
            if (_laborCollectionReportSearchCriteria.DateRangeTo != DateTime.MinValue)
            {
                dateRangePicker.EndDate = _laborCollectionReportSearchCriteria.DateRangeTo;
            }
            else
            {
                dateRangePicker.EndDate = null;
            }
            if (_laborCollectionReportSearchCriteria.Department.Id != 0)
            {
                departmentComboBox.SelectedItem = _laborCollectionReportSearchCriteria.Department;
            }
            meetEstimatedHoursFromIntegerUpDown.Value = _laborCollectionReportSearchCriteria.MeetEstimatedHoursFrom;
            meetEstimatedHoursToIntegerUpDown.Value = _laborCollectionReportSearchCriteria.MeetEstimatedHoursTo;
            // Enum values are selected by SelectedValue, which matches the Key of each dictionary
            // entry.
            reworkComboBox.ComboBox.SelectedValue = _laborCollectionReportSearchCriteria.ReworkOptionsEnum;
            sortByComboBox1.ComboBox.SelectedValue = _laborCollectionReportSearchCriteria.SortOptionsOneEnum;
            sortByComboBox2.ComboBox.SelectedValue = _laborCollectionReportSearchCriteria.SortOptionsTwoEnum;
            sortByComboBox3.ComboBox.SelectedValue = _laborCollectionReportSearchCriteria.SortOptionsThreeEnum;
            viewOptionsComboBox.ComboBox.SelectedValue = _laborCollectionReportSearchCriteria.CommonViewOptionsEnum;
            if (_laborCollectionReportSearchCriteria.WorkOrderTypeOfHour.Id != 0)
            {
                typeOfHoursComboBox.ComboBox.SelectedItem = _laborCollectionReportSearchCriteria.WorkOrderTypeOfHour;
            }
            if (_laborCollectionReportSearchCriteria.Employee.Id != 0)
            {
                employeeComboBox.ComboBox.SelectedItem = _laborCollectionReportSearchCriteria.Employee;
            }
            if (_laborCollectionReportSearchCriteria.WorkCenter.Id != 0)
            {
                workCenterComboBox.ComboBox.SelectedItem = _laborCollectionReportSearchCriteria.WorkCenter;
            }
            // The public flag is read from the stored filter itself, not from the criteria object.
            publicCheckBox.IsChecked = FilterCriteria.PublicFlag.Value;
            FilterName = _laborCollectionReportSearchCriteria.FilterName;
        }
        
        /// <summary>
        /// Keeps the department, employee and work-center lists in step with the chosen division.
        /// The handler does nothing while IsProcessing is set, so programmatic loads and resets do
        /// not trigger reloads.
        /// </summary>
        private void DivisionComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            // A null selection sets _division to null, and the loaders then show all departments,
            // employees and work centers.
            _division = divisionComboBox.ComboBox.SelectedItem as Division;

            LoadDepartmentComboBox();
            LoadEmployeeComboBox();            
            LoadWorkCenterComboBox();
        }

        /// <summary>
        /// No checks are made, so every search proceeds with whatever the controls hold.
        /// </summary>
        protected override bool ValidateSearchData()
        {
            return true;
        }

        /// <summary>
        /// Builds the result window, then records it in DockWindows. When "replace current window"
        /// is checked, the new window takes the selected window's position, or the last position if
        /// none is selected, or is appended if the list is empty.
        /// </summary>
        protected override void DisplayResult(object resultData)
        {
            DataTable dataTable = resultData as DataTable;

            // ShowDockWindow has already placed the window in mainDockWindowGroup; this step only
            // maintains the parallel DockWindows list.
            DockWindow = ShowDockWindow(dataTable);
            // Hooks closing so DockWindow_Closing can remove the window from the group and move
            // the selection.
            DockWindow.Closing += DockWindow_Closing;

            if (replaceCurrentWindowCheckBox.IsChecked.Value == false)
            {
                DockWindows.Add(DockWindow);
            }
            else
            {
                int selectedIndex = -1;

                // Finds the first selected window. Only the first is used because of the break.
                for (int i = 0; i < DockWindows.Count; i++)
                {
                    if (DockWindows[i].IsSelected == true)
                    {
                        selectedIndex = i;
                        break;
                    }
                }

                if (selectedIndex != -1)
                {
                    DockWindows.RemoveAt(selectedIndex);
                    DockWindows.Insert(selectedIndex, DockWindow);
                }
                else if (DockWindows.Count > 0)
                {
                    selectedIndex = DockWindows.Count - 1;
                    DockWindows.RemoveAt(selectedIndex);
                    DockWindows.Insert(selectedIndex, DockWindow);
                }
                else
                {
                    DockWindows.Add(DockWindow);
                }
            }

            SetMainButtonsStatus();
        }

        /// <summary>
        /// Removes the closing window from mainDockWindowGroup and selects its left neighbour. For
        /// example, closing index 2 selects index 1, closing index 0 selects the new index 0, and a
        /// window not found in the group also leads to index 0.
        /// </summary>
        private void DockWindow_Closing(object sender, CancelSourceRoutedEventArgs e)
        {
            // Flags the close for base-class handling before the window is removed.
            CloseChildWindow = true;
            DockWindow = sender as LorraniaDockWindow;
            int index = mainDockWindowGroup.Items.IndexOf(DockWindow);

            if (index >= 0)
            {
                mainDockWindowGroup.Items.RemoveAt(index);
                index--;
            }

            if (index < 0)
            {
                index = 0;
            }
            mainDockWindowGroup.SelectedIndex = index;

            SetMainButtonsStatus();
        }

        /// <summary>
        /// Builds fresh criteria from the controls and queries the manager. DisplayResult expects
        /// the result to be a DataTable.
        /// </summary>
        protected override object SearchData()
        {
            return _laborCollectionQueryManager.FindByCondition(SetLCCriteria());
        }

        /// <summary>
        /// Normalizes the sort boxes, resets the shared criteria, then copies each control in.
        /// Dates, the integer up-downs and the entity combo boxes are copied only when set, so
        /// unset ones keep their ResetAll values, while the enum selections are always assigned,
        /// null included.
        /// </summary>
        private LaborCollectionReportSearchCriteria SetLCCriteria()
        {            
            // Must run before the sort values are read below, so the criteria get the corrected,
            // non-duplicated sort keys.
            CorrectSearchData();
            
            _laborCollectionReportSearchCriteria.ResetAll();
            if (dateRangePicker.StartDate != null)
            {
                _laborCollectionReportSearchCriteria.DateRangeFrom = dateRangePicker.StartDate.Value;
            }
            if (dateRangePicker.EndDate != null)
            {
                _laborCollectionReportSearchCriteria.DateRangeTo = dateRangePicker.EndDate.Value;
            }
            if (departmentComboBox.SelectedIndex > -1)
            {
                _laborCollectionReportSearchCriteria.Department = departmentComboBox.SelectedItem as Department;
            }
            if (divisionComboBox.ComboBox.SelectedIndex > -1)
            {
                _laborCollectionReportSearchCriteria.Division = divisionComboBox.ComboBox.SelectedItem as Division;
            }
            if (employeeComboBox.ComboBox.SelectedIndex > -1)
            {
                _laborCollectionReportSearchCriteria.Employee = employeeComboBox.ComboBox.SelectedItem as User;
            }
            if (meetEstimatedHoursFromIntegerUpDown.Value != null)
            {
                _laborCollectionReportSearchCriteria.MeetEstimatedHoursFrom = Convert.ToInt32(meetEstimatedHoursFromIntegerUpDown.Value);
            }
            if (meetEstimatedHoursToIntegerUpDown.Value != null)
            {
                _laborCollectionReportSearchCriteria.MeetEstimatedHoursTo = Convert.ToInt32(meetEstimatedHoursToIntegerUpDown.Value);
            }
            if (typeOfHoursComboBox.ComboBox.SelectedIndex > -1)
            {
                _laborCollectionReportSearchCriteria.WorkOrderTypeOfHour =
                    typeOfHoursComboBox.ComboBox.SelectedItem as WorkOrderTypeOfHour;
            }
            // A cast from SelectedValue to a nullable enum: no selection gives null, and a Key of
            // a different enum type would throw InvalidCastException.
            _laborCollectionReportSearchCriteria.ReworkOptionsEnum =
                (LaborCollectionDictionary.ReworkOptionsEnum?)reworkComboBox.ComboBox.SelectedValue;
            _laborCollectionReportSearchCriteria.SortOptionsOneEnum =
                (LaborCollectionDictionary.LaborCollectionOptionsEnum?)sortByComboBox1.ComboBox.SelectedValue;            
            _laborCollectionReportSearchCriteria.SortOptionsTwoEnum =
                (LaborCollectionDictionary.LaborCollectionOptionsEnum?)sortByComboBox2.ComboBox.SelectedValue;
            _laborCollectionReportSearchCriteria.SortOptionsThreeEnum =
                (LaborCollectionDictionary.LaborCollectionOptionsEnum?)sortByComboBox3.ComboBox.SelectedValue;
            _laborCollectionReportSearchCriteria.CommonViewOptionsEnum =
                (CommonViewOptionsEnum?)viewOptionsComboBox.ComboBox.SelectedValue;
            if (workCenterComboBox.ComboBox.SelectedIndex > -1)
            {
                _laborCollectionReportSearchCriteria.WorkCenter = workCenterComboBox.ComboBox.SelectedItem as WorkCenter;
            }

            return _laborCollectionReportSearchCriteria;
        }

        /// <summary>
        /// Builds a result grid with a fixed set of columns bound to named DataTable columns, wraps
        /// it in a grid and content control, and places it in a new dock window. The window is
        /// either appended to mainDockWindowGroup or, when replacing, put into the selected
        /// window's slot.
        /// </summary>
        private LorraniaDockWindow ShowDockWindow(DataTable displayData)
        {
            LorraniaDataGrid dockWindowDataGrid = new LorraniaDataGrid();
            // Column reordering is saved immediately through DataGrid_ColumnDisplayIndexChanged.
            dockWindowDataGrid.ColumnDisplayIndexChanged += new EventHandler<DataGridColumnEventArgs>(DataGrid_ColumnDisplayIndexChanged);
            dockWindowDataGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            dockWindowDataGrid.VerticalAlignment = VerticalAlignment.Stretch;
            dockWindowDataGrid.Margin = new Thickness(10, 10, 10, 10);
            // Binds to the table's default view. GetCurrentDataTable later reads the table back
            // through this view.
            dockWindowDataGrid.ItemsSource = displayData.DefaultView;

            // Each binding path is a column name in the query result, for example
            // "WorkOrderCollection_Hours". Renaming a result column without changing the matching
            // binding leaves that column blank.
            dockWindowDataGrid.Columns.Clear();
            int columnIndex = 0;

            LorraniaDataGridTextColumn assemblyNumberTextColumn = new LorraniaDataGridTextColumn();
            assemblyNumberTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AssemblyNumber"));
            assemblyNumberTextColumn.ColumnMode = ColumnMode.Standard;
            assemblyNumberTextColumn.Binding = new Binding("WorkOrderCollection_WorkOrderAssemblyNumber");
            assemblyNumberTextColumn.Width = DataGridLength.Auto;
            dockWindowDataGrid.Columns.Insert(columnIndex, assemblyNumberTextColumn);
            columnIndex++;

            LorraniaDataGridTextColumn workOrderNumberTextColumn = new LorraniaDataGridTextColumn();
            workOrderNumberTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNumberShort1"));
            workOrderNumberTextColumn.ColumnMode = ColumnMode.Standard;
            workOrderNumberTextColumn.Binding = new Binding("WorkOrderCollection_WorkOrderNumber");
            workOrderNumberTextColumn.Width = DataGridLength.Auto;
            dockWindowDataGrid.Columns.Insert(columnIndex, workOrderNumberTextColumn);
            columnIndex++;

            LorraniaDataGridCheckBoxColumn completedCheckBoxColumn = new LorraniaDataGridCheckBoxColumn();
            completedCheckBoxColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Completed"));
            completedCheckBoxColumn.ColumnMode = ColumnMode.Standard;
            completedCheckBoxColumn.Binding = new Binding("WorkOrderCollection_Completed");
            completedCheckBoxColumn.Width = DataGridLength.Auto;
            dockWindowDataGrid.Columns.Insert(columnIndex, completedCheckBoxColumn);
            columnIndex++;

            LorraniaDataGridCheckBoxColumn reworkCheckBoxColumn = new LorraniaDataGridCheckBoxColumn();
            reworkCheckBoxColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Rework"));
            reworkCheckBoxColumn.ColumnMode = ColumnMode.Standard;
            reworkCheckBoxColumn.Binding = new Binding("WorkOrderCollection_Rework");
            reworkCheckBoxColumn.Width = DataGridLength.Auto;
            dockWindowDataGrid.Columns.Insert(columnIndex, reworkCheckBoxColumn);
            columnIndex++;

            LorraniaDataGridTextColumn employeeFirstNameColumn = new LorraniaDataGridTextColumn();
            employeeFirstNameColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "FirstName"));
            employeeFirstNameColumn.ColumnMode = ColumnMode.Standard;
            employeeFirstNameColumn.Binding = new Binding("Employee_FirstName");
            employeeFirstNameColumn.Width = DataGridLength.Auto;
            dockWindowDataGrid.Columns.Insert(columnIndex, employeeFirstNameColumn);
            columnIndex++;

            LorraniaDataGridTextColumn employeeLastNameColumn = new LorraniaDataGridTextColumn();
            employeeLastNameColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LastName"));
            employeeLastNameColumn.ColumnMode = ColumnMode.Standard;
            employeeLastNameColumn.Binding = new Binding("Employee_LastName");
            employeeLastNameColumn.Width = DataGridLength.Auto;
            dockWindowDataGrid.Columns.Insert(columnIndex, employeeLastNameColumn);
            columnIndex++;

            LorraniaDataGridTextColumn workCenterTextColumn = new LorraniaDataGridTextColumn();
            workCenterTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkCenter"));
            workCenterTextColumn.ColumnMode = ColumnMode.Standard;
            workCenterTextColumn.Binding = new Binding("WorkCenter_Description");
            workCenterTextColumn.Width = DataGridLength.Auto;
            dockWindowDataGrid.Columns.Insert(columnIndex, workCenterTextColumn);
            columnIndex++;
            
            LorraniaDataGridTextColumn machineTextColumn = new LorraniaDataGridTextColumn();
            machineTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Machine"));
            machineTextColumn.ColumnMode = ColumnMode.Standard;
            machineTextColumn.Binding = new Binding("Machine_MachineDescription");
            machineTextColumn.Width = DataGridLength.Auto;
            dockWindowDataGrid.Columns.Insert(columnIndex, machineTextColumn);
            columnIndex++;

            LorraniaDataGridIntegerColumn routerNumberTextColumn = new LorraniaDataGridIntegerColumn();
            routerNumberTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "RouterNumberShort1"));
            routerNumberTextColumn.ColumnMode = ColumnMode.Standard;
            routerNumberTextColumn.Binding = new Binding("Router_RouterNumber");
            routerNumberTextColumn.Width = DataGridLength.Auto;
            dockWindowDataGrid.Columns.Insert(columnIndex, routerNumberTextColumn);
            columnIndex++;

            LorraniaDataGridTextColumn partNumberTextColumn = new LorraniaDataGridTextColumn();
            partNumberTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            partNumberTextColumn.ColumnMode = ColumnMode.Standard;
            partNumberTextColumn.Binding = new Binding("Item_PartNumber");
            partNumberTextColumn.Width = DataGridLength.Auto;
            dockWindowDataGrid.Columns.Insert(columnIndex, partNumberTextColumn);
            columnIndex++;

            LorraniaDataGridDecimalColumn emplOHRateDecimalColumn = new LorraniaDataGridDecimalColumn();
            emplOHRateDecimalColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "EmpOHRateShort"));
            emplOHRateDecimalColumn.ColumnMode = ColumnMode.Standard;
            emplOHRateDecimalColumn.Binding = new Binding("WorkOrderCollection_EmployeeOverheadRate");
            emplOHRateDecimalColumn.Width = DataGridLength.Auto;
            dockWindowDataGrid.Columns.Insert(columnIndex, emplOHRateDecimalColumn);
            columnIndex++;

            LorraniaDataGridDecimalColumn emplOTRateDecimalColumn = new LorraniaDataGridDecimalColumn();
            emplOTRateDecimalColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "EmployeeOverTimeRateShort"));
            emplOTRateDecimalColumn.ColumnMode = ColumnMode.Standard;
            emplOTRateDecimalColumn.Binding = new Binding("WorkOrderCollection_EmployeeOvertimeRate");
            emplOTRateDecimalColumn.Width = DataGridLength.Auto;
            dockWindowDataGrid.Columns.Insert(columnIndex, emplOTRateDecimalColumn);
            columnIndex++;

            LorraniaDataGridDecimalColumn emplWageRateDecimalColumn = new LorraniaDataGridDecimalColumn();
            emplWageRateDecimalColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "EmployeeWageRateShort"));
            emplWageRateDecimalColumn.ColumnMode = ColumnMode.Standard;
            emplWageRateDecimalColumn.Binding = new Binding("WorkOrderCollection_EmployeeWageRate");
            emplWageRateDecimalColumn.Width = DataGridLength.Auto;
            dockWindowDataGrid.Columns.Insert(columnIndex, emplWageRateDecimalColumn);
            columnIndex++;

            LorraniaDataGridDecimalColumn hoursDecimalColumn = new LorraniaDataGridDecimalColumn();
            hoursDecimalColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Hours"));
            hoursDecimalColumn.ColumnMode = ColumnMode.Standard;
            hoursDecimalColumn.Binding = new Binding("WorkOrderCollection_Hours");
            hoursDecimalColumn.Width = DataGridLength.Auto;
            dockWindowDataGrid.Columns.Insert(columnIndex, hoursDecimalColumn);
            columnIndex++;

            LorraniaDataGridTextColumn typeOfHoursTextColumn = new LorraniaDataGridTextColumn();
            typeOfHoursTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "TypeOfHours"));
            typeOfHoursTextColumn.ColumnMode = ColumnMode.Standard;
            typeOfHoursTextColumn.Binding = new Binding("TypeOfHours_Description");
            typeOfHoursTextColumn.Width = DataGridLength.Auto;
            dockWindowDataGrid.Columns.Insert(columnIndex, typeOfHoursTextColumn);
            columnIndex++;

            LorraniaDataGridDecimalColumn multiPLPercentDecimalColumn = new LorraniaDataGridDecimalColumn();
            multiPLPercentDecimalColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MultiplePercent"));
            multiPLPercentDecimalColumn.ColumnMode = ColumnMode.Standard;
            multiPLPercentDecimalColumn.Binding = new Binding("WorkOrderCollection_MultiplePercent");
            multiPLPercentDecimalColumn.Width = DataGridLength.Auto;
            dockWindowDataGrid.Columns.Insert(columnIndex, multiPLPercentDecimalColumn);
            columnIndex++;
            
            LorraniaDataGridCheckBoxColumn overtimeCheckBoxColumn = new LorraniaDataGridCheckBoxColumn();
            overtimeCheckBoxColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Overtime"));
            overtimeCheckBoxColumn.ColumnMode = ColumnMode.Standard;
            overtimeCheckBoxColumn.Binding = new Binding("WorkOrderCollection_IsOvertime");
            overtimeCheckBoxColumn.Width = DataGridLength.Auto;
            dockWindowDataGrid.Columns.Insert(columnIndex, overtimeCheckBoxColumn);
            columnIndex++;

            LorraniaDataGridDecimalColumn qtyDecimalColumn = new LorraniaDataGridDecimalColumn();
            qtyDecimalColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
            qtyDecimalColumn.ColumnMode = ColumnMode.Standard;
            qtyDecimalColumn.Binding = new Binding("WorkOrderCollection_Quantity");
            qtyDecimalColumn.Width = DataGridLength.Auto;
            dockWindowDataGrid.Columns.Insert(columnIndex, qtyDecimalColumn);
            columnIndex++;

            LorraniaDataGridDecimalColumn scrappedDecimalColumn = new LorraniaDataGridDecimalColumn();
            scrappedDecimalColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Scrapped"));
            scrappedDecimalColumn.ColumnMode = ColumnMode.Standard;
            scrappedDecimalColumn.Binding = new Binding("WorkOrderCollection_Scrapped");
            scrappedDecimalColumn.Width = DataGridLength.Auto;
            dockWindowDataGrid.Columns.Insert(columnIndex, scrappedDecimalColumn);
            columnIndex++;

            LorraniaDataGridDecimalColumn wcOHRateDecimalColumn = new LorraniaDataGridDecimalColumn();
            wcOHRateDecimalColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "WCOHDataColumn"));
            wcOHRateDecimalColumn.ColumnMode = ColumnMode.Standard;
            wcOHRateDecimalColumn.Binding = new Binding("WorkOrderCollection_WorkCenterOverheadRate");
            wcOHRateDecimalColumn.Width = DataGridLength.Auto;
            dockWindowDataGrid.Columns.Insert(columnIndex, wcOHRateDecimalColumn);
            columnIndex++;

            LorraniaDataGridDateColumn timeOffDateColumn = new LorraniaDataGridDateColumn();
            timeOffDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "TimeOff"));
            timeOffDateColumn.ColumnMode = ColumnMode.Standard;
            timeOffDateColumn.Binding = new Binding("WorkOrderCollection_TimeOff");
            timeOffDateColumn.Width = DataGridLength.Auto;
            dockWindowDataGrid.Columns.Insert(columnIndex, timeOffDateColumn);
            columnIndex++;

            LorraniaDataGridDateColumn timeOnDateColumn = new LorraniaDataGridDateColumn();
            timeOnDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "TimeOn"));
            timeOnDateColumn.ColumnMode = ColumnMode.Standard;
            timeOnDateColumn.Binding = new Binding("WorkOrderCollection_TimeOn");
            timeOnDateColumn.Width = DataGridLength.Auto;
            dockWindowDataGrid.Columns.Insert(columnIndex, timeOnDateColumn);
            columnIndex++;

            LorraniaDataGridTextColumn trackingCommentTextColumn = new LorraniaDataGridTextColumn();
            trackingCommentTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "TrackingComment"));
            trackingCommentTextColumn.ColumnMode = ColumnMode.Standard;
            trackingCommentTextColumn.Binding = new Binding("TrackingComment_Description");
            trackingCommentTextColumn.Width = DataGridLength.Auto;
            dockWindowDataGrid.Columns.Insert(columnIndex, trackingCommentTextColumn);
            columnIndex++;

            // The same Name is used for every result grid, and it is set after all columns exist,
            // just before LoadUserPreferences applies the saved layout.
            dockWindowDataGrid.Name = "LaborCollectionReport";        
            dockWindowDataGrid.LoadUserPreferences();

            LorraniaGrid gridContent = new LorraniaGrid();
            gridContent.HorizontalAlignment = HorizontalAlignment.Stretch;
            gridContent.VerticalAlignment = VerticalAlignment.Stretch;
            gridContent.Children.Add(dockWindowDataGrid);
            Grid.SetColumn(dockWindowDataGrid, 0);
            Grid.SetRow(dockWindowDataGrid, 0);

            LorraniaContentControl lorraniaContentControl = new LorraniaContentControl();
            lorraniaContentControl.Content = gridContent;

            LorraniaDockWindow dockWindow = new LorraniaDockWindow();
            dockWindow.CloseButtonVisibility = Visibility.Visible;
            dockWindow.Header = LorraniaGUILanguage.GetGUIText("Common", "Result");
            dockWindow.Content = lorraniaContentControl;
            // Appends when not replacing or when the group is empty; otherwise the new window
            // replaces the currently selected window at the same index.
            if ((replaceCurrentWindowCheckBox.IsChecked.Value == false) || 
                (mainDockWindowGroup.Items.Count == 0))
            {
                mainDockWindowGroup.Items.Add(dockWindow);
            }
            else
            {
                int selectedIndex = mainDockWindowGroup.SelectedIndex;
                mainDockWindowGroup.Items.RemoveAt(selectedIndex);
                mainDockWindowGroup.Items.Insert(selectedIndex, dockWindow);
            }
            // The group and its split panel may be collapsed when no results exist, so both are
            // made visible before the new window is shown.
            if (mainDockWindowGroup.Visibility == Visibility.Collapsed)
            {
                mainDockWindowGroup.Visibility = Visibility.Visible;
            }
            LorraniaSplitPanel splitPanel = mainDockWindowGroup.Parent as LorraniaSplitPanel;
            if (splitPanel != null &&
                splitPanel.Visibility == Visibility.Collapsed)
            {
                splitPanel.Visibility = Visibility.Visible;
            }
            // Selecting and focusing the new window brings it to the front after a search.
            dockWindow.IsSelected = true;
            dockWindow.FocusContent();

            return dockWindow;
        }

        /// <summary>
        /// Saves grid preferences whenever a column is moved, so the column order persists.
        /// </summary>
        private void DataGrid_ColumnDisplayIndexChanged(object sender, DataGridColumnEventArgs e)
        {
            LorraniaDataGrid dataGrid = sender as LorraniaDataGrid;
            dataGrid.SaveUserPreferences();
        }

        /// <summary>
        /// Maps the report type code to a report class. Only "027001" produces a report, and any
        /// other code or a missing report yields null.
        /// </summary>
        protected override LorraniaReport CreateReport(ReportDivision reportDivision)
        {
            LorraniaReport lorraniaReport = null;
            if (reportDivision != null &&
                reportDivision.Report != null)
            {
                Lorrania.BusinessObjects.Report report = reportDivision.Report;
                ReportType reportType = reportDivision.Report.ReportType;

                switch (reportType.Code)
                {
                    case "027001":
                        lorraniaReport = new Report.LaborCollectionReport();
                        break;
                }
            }

            return lorraniaReport;
        }

        protected override object LoadReportData(ReportDivision reportDivision)
        {
            return GetCurrentDataTable(reportDivision);
        }

        /// <summary>
        /// Returns the table behind the selected result grid, or null when no grid is selected. The
        /// rows come in the table's own order, not in any order applied through its view.
        /// </summary>
        private DataTable GetCurrentDataTable(ReportDivision reportDivision)
        {
            LorraniaDataGrid lorraniaDataGrid = GetSelectedLorraniaDataGrid();
            if (lorraniaDataGrid == null)
            {
                return null;
            }
            DataView dataView = lorraniaDataGrid.ItemsSource as DataView;
            DataTable table = dataView.Table;
            // Renames the shared table itself, so the grid's table also carries this name
            // afterwards.
            table.TableName = "ReportDataTable";
            return table;
        }

        /// <summary>
        /// The report receives no extra parameters; all of its data comes from LoadReportData.
        /// </summary>
        protected override void SetReportParameters(LorraniaReport report)
        {
        }

        #endregion

        #region Windows event handlers

        /// <summary>
        /// While the search pane is collapsed, a width change that does not match the stored size
        /// stores the current dock size and expands the pane again.
        /// </summary>
        void NavigationPane_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (searchCriteriaNavigationPane.IsExpanded == false)
            {
                if (e.PreviousSize.Width != _oldDockSize)
                {
                    _oldDockSize = DockSite.GetDockSize(navigationPane);
                    searchCriteriaNavigationPane.IsExpanded = true;
                }
            }
        }

        /// <summary>
        /// Stores the current dock size, then shrinks the dock to the pane's collapsed width plus
        /// 8.
        /// </summary>
        void SearchCriteriaNavigationPane_Collapsed(object sender, RoutedEventArgs e)
        {
            _oldDockSize = DockSite.GetDockSize(navigationPane);
            DockSite.SetDockSize(navigationPane, (searchCriteriaNavigationPane.CollapsedWidth) + 8);
        }

        /// <summary>
        /// Restores the stored size plus 8. For example, collapsing at a dock size of 300 stores
        /// 300, and expanding then sets 308.
        /// </summary>
        void SearchCriteriaNavigationPane_Expanded(object sender, RoutedEventArgs e)
        {
            DockSite.SetDockSize(navigationPane, _oldDockSize + 8);
        }

        #endregion // Windows event handlers

        #region Utility methods        

        /// <summary>
        /// Opens or closes all nine criteria expanders together.
        /// </summary>
        protected override void SetExpansion(bool p)
        {
            dateExpander.IsExpanded = p;
            departmentExpander.IsExpanded = p;
            divisionExpander.IsExpanded = p;
            employeeExpander.IsExpanded = p;
            optionsExpander.IsExpanded = p;
            sortByExpander.IsExpanded = p;
            typeOfHoursExpander.IsExpanded = p;
            viewOptionsExpander.IsExpanded = p;
            workCenterExpander.IsExpanded = p;
        }

        /// <summary>
        /// Saves the current form as a filter. With no filter loaded, or a new unsaved one, the
        /// user is asked for a name, and cancelling aborts. An existing filter is marked changed
        /// and keeps its position in _reportFilterCriteria, where the stored copy replaces it.
        /// </summary>
        protected override void Save()
        {
            string filterCriteriaName;

            if (FilterCriteria == null ||
                (FilterCriteria != null &&
                    FilterCriteria.IsNew))
            {
                // A null name means the dialog was cancelled, so nothing is saved.
                filterCriteriaName = UIManager.UIManager.ShowNameDialog();

                if (filterCriteriaName == null)
                {
                    return;
                }

                FilterCriteria = new ReportFilterCriteria();
                FilterCriteria.ReportFilterName = filterCriteriaName;
            }

            // Fills the criteria object from the controls before SetFilterCriteria flattens it
            // into the filter's string slots.
            SetLCCriteriaForSearchSave();
            FilterCriteria = SetFilterCriteria();

            int index = -1;
            if (FilterCriteria.IsNew == false)
            {
                FilterCriteria.IsChanged = true;
                // The index is taken before the reload below, so it finds the instance currently
                // held in the list.
                index = _reportFilterCriteria.IndexOf(FilterCriteria);
            }

            // SaveReportFilterCriteriaData returns false only when the save threw, and it has
            // already shown the error.
            if (!SaveReportFilterCriteriaData())
            {
                return;
            }

            // Reloads the saved filter by Id, so the list and the combo box hold the stored
            // version.
            FilterCriteria = _reportFilterCriterialManager.FindById(FilterCriteria.Id);

            if (index > -1)
            {
                _reportFilterCriteria.RemoveAt(index);
                _reportFilterCriteria.Insert(index, FilterCriteria);
            }
            else
            {
                _reportFilterCriteria.Add(FilterCriteria);
            }
            predefinedCriterialComboBox.SelectedItem = FilterCriteria;
        }

        /// <summary>
        /// Always saves a new filter under a name asked from the user, even when a filter is
        /// loaded, leaving the loaded one unchanged. Cancelling the name dialog aborts.
        /// </summary>
        protected override void SaveAs()
        {
            string filterCriteriaName = UIManager.UIManager.ShowNameDialog();

            if (filterCriteriaName == null)
            {
                return;
            }

            FilterCriteria = new ReportFilterCriteria();
            FilterCriteria.ReportFilterName = filterCriteriaName;

            SetLCCriteriaForSearchSave();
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
        /// Like SetLCCriteria, but for saving: it records the public flag, writes DateTime.MinValue
        /// for empty dates so loading reads them as "no date", and always converts the integer
        /// up-downs, where a null value becomes 0.
        /// </summary>
        private void SetLCCriteriaForSearchSave()
        {            
            CorrectSearchData();
            _laborCollectionReportSearchCriteria.ResetAll();
            _laborCollectionReportSearchCriteria.PublicSearch = publicCheckBox.IsChecked.Value;
            if (dateRangePicker.StartDate != null)
            {
                _laborCollectionReportSearchCriteria.DateRangeFrom = dateRangePicker.StartDate.Value;
            }
            else
            {
                _laborCollectionReportSearchCriteria.DateRangeFrom = DateTime.MinValue;
            }
            if (dateRangePicker.EndDate != null)
            {
                _laborCollectionReportSearchCriteria.DateRangeTo = dateRangePicker.EndDate.Value;
            }
            else
            {
                _laborCollectionReportSearchCriteria.DateRangeTo = DateTime.MinValue;
            }
            if (departmentComboBox.SelectedIndex > -1)
            {
                _laborCollectionReportSearchCriteria.Department = departmentComboBox.SelectedItem as Department;
            }
            if (divisionComboBox.ComboBox.SelectedIndex > -1)
            {
                _laborCollectionReportSearchCriteria.Division = divisionComboBox.ComboBox.SelectedItem as Division;
            }
            // Convert.ToInt32 on a null value returns 0, so an empty up-down is stored as 0.
            _laborCollectionReportSearchCriteria.MeetEstimatedHoursFrom = Convert.ToInt32(meetEstimatedHoursFromIntegerUpDown.Value);
            _laborCollectionReportSearchCriteria.MeetEstimatedHoursTo = Convert.ToInt32(meetEstimatedHoursToIntegerUpDown.Value);
            _laborCollectionReportSearchCriteria.ReworkOptionsEnum =
                (LaborCollectionDictionary.ReworkOptionsEnum?)reworkComboBox.ComboBox.SelectedValue;
            _laborCollectionReportSearchCriteria.SortOptionsOneEnum =
                (LaborCollectionDictionary.LaborCollectionOptionsEnum?)sortByComboBox1.ComboBox.SelectedValue;
            _laborCollectionReportSearchCriteria.SortOptionsTwoEnum =
                (LaborCollectionDictionary.LaborCollectionOptionsEnum?)sortByComboBox2.ComboBox.SelectedValue;
            _laborCollectionReportSearchCriteria.SortOptionsThreeEnum =
                (LaborCollectionDictionary.LaborCollectionOptionsEnum?)sortByComboBox3.ComboBox.SelectedValue;
            _laborCollectionReportSearchCriteria.CommonViewOptionsEnum =
                (CommonViewOptionsEnum?)viewOptionsComboBox.ComboBox.SelectedValue;
            if (typeOfHoursComboBox.ComboBox.SelectedIndex > -1)
            {
                _laborCollectionReportSearchCriteria.WorkOrderTypeOfHour =
                    typeOfHoursComboBox.ComboBox.SelectedItem as WorkOrderTypeOfHour;
            }
            if (employeeComboBox.ComboBox.SelectedIndex > -1)
            {
                _laborCollectionReportSearchCriteria.Employee = employeeComboBox.ComboBox.SelectedItem as User;
            }
            if (workCenterComboBox.ComboBox.SelectedIndex > -1)
            {
                _laborCollectionReportSearchCriteria.WorkCenter = workCenterComboBox.ComboBox.SelectedItem as WorkCenter;
            }
        }

        /// <summary>
        /// Packs and de-duplicates the three sort boxes. Chosen indexes move up to fill gaps, the
        /// rest become 0, and a box repeating an earlier box's choice is reset to 0. For example,
        /// 1, none, 4 becomes 1, 4, 0, and 2, 2, 2 becomes 2, 0, 0.
        /// </summary>
        protected override void CorrectSearchData()
        {
            List<int> selectedIndexList = new List<int>();           
            if (sortByComboBox1.ComboBox.SelectedIndex > -1)
            {
                selectedIndexList.Add(sortByComboBox1.ComboBox.SelectedIndex);
            }
            if (sortByComboBox2.ComboBox.SelectedIndex > -1)
            {
                selectedIndexList.Add(sortByComboBox2.ComboBox.SelectedIndex);
            }
            if (sortByComboBox3.ComboBox.SelectedIndex > -1)
            {
                selectedIndexList.Add(sortByComboBox3.ComboBox.SelectedIndex);
            }
            // The reassignment runs only when at least one box was empty. Three existing
            // selections skip it and go straight to the duplicate checks.
            if (selectedIndexList.Count < 3)
            {
                for (int i = 0; i < 3; i++)
                {
                    // Pads with 0 until the list holds exactly three entries. The break stops it
                    // once the third is added.
                    selectedIndexList.Add(0);
                    if (selectedIndexList.Count == 3)
                    {
                        break;
                    }
                }

                // Writes the packed list back in box order, so later selections shift into earlier
                // empty boxes.
                for (int i = 0; i < selectedIndexList.Count; i++)
                {
                    switch (i)
                    {
                        case 0:
                            sortByComboBox1.ComboBox.SelectedIndex = selectedIndexList[i];
                            break;
                        case 1:
                            sortByComboBox2.ComboBox.SelectedIndex = selectedIndexList[i];
                            break;
                        case 2:
                            sortByComboBox3.ComboBox.SelectedIndex = selectedIndexList[i];
                            break;
                        default:
                            break;
                    }
                }
            }

            // Box 3 is checked against both earlier boxes first, then box 2 against box 1. Resets
            // go to 0, so two boxes can both end at 0, as in the 2, 2, 2 case.
            if (sortByComboBox3.ComboBox.SelectedIndex == sortByComboBox2.ComboBox.SelectedIndex ||
                sortByComboBox3.ComboBox.SelectedIndex == sortByComboBox1.ComboBox.SelectedIndex)
            {
                sortByComboBox3.ComboBox.SelectedIndex = 0;
            }

            if (sortByComboBox2.ComboBox.SelectedIndex == sortByComboBox1.ComboBox.SelectedIndex)
            {
                sortByComboBox2.ComboBox.SelectedIndex = 0;
            }
        }
        
        /// <summary>
        /// Flattens the criteria object into the filter's string slots. Slots 01 to 14 follow the
        /// fixed order the predefined-criteria handler reads back. Entities are stored by Id, enums
        /// by name and dates by ToString, and slots 15 to 60 are cleared so a reused filter carries
        /// no old values.
        /// </summary>
        protected override ReportFilterCriteria SetFilterCriteria()
        {
            if (FilterCriteria == null)
            {
                FilterCriteria = new ReportFilterCriteria();
            }
            // The filter is always owned by the current division and user. The division picked in
            // the form goes separately into Criteria04.
            FilterCriteria.Division = UserContext.CurrentDivision;
            // Report type is looked up in the cache by the same code used to load and to create
            // the report. FirstOrDefault gives null if the code is not cached.
            FilterCriteria.ReportType = CachedData.ReportTypeList.Where(rt => rt.Code == "027001").
                FirstOrDefault();
            FilterCriteria.User = UserContext.CurrentUser;
            FilterCriteria.PublicFlag = publicCheckBox.IsChecked.Value;
            FilterCriteria.Criteria01 = _laborCollectionReportSearchCriteria.DateRangeFrom.ToString();
            FilterCriteria.Criteria02 = _laborCollectionReportSearchCriteria.DateRangeTo.ToString();
            FilterCriteria.Criteria03 = _laborCollectionReportSearchCriteria.Department.Id.ToString();
            FilterCriteria.Criteria04 = _laborCollectionReportSearchCriteria.Division.Id.ToString();            
            FilterCriteria.Criteria05 = _laborCollectionReportSearchCriteria.MeetEstimatedHoursFrom.ToString();
            FilterCriteria.Criteria06 = _laborCollectionReportSearchCriteria.MeetEstimatedHoursTo.ToString();
            // A null nullable enum gives an empty string here, which the predefined-criteria
            // handler cannot parse back.
            FilterCriteria.Criteria07 = _laborCollectionReportSearchCriteria.ReworkOptionsEnum.ToString();
            FilterCriteria.Criteria08 = _laborCollectionReportSearchCriteria.SortOptionsOneEnum.ToString();
            FilterCriteria.Criteria09 = _laborCollectionReportSearchCriteria.SortOptionsTwoEnum.ToString();
            FilterCriteria.Criteria10 = _laborCollectionReportSearchCriteria.SortOptionsThreeEnum.ToString();
            FilterCriteria.Criteria11 = _laborCollectionReportSearchCriteria.WorkOrderTypeOfHour.Id.ToString();
            FilterCriteria.Criteria12 = _laborCollectionReportSearchCriteria.CommonViewOptionsEnum.ToString();
            FilterCriteria.Criteria13 = _laborCollectionReportSearchCriteria.Employee.Id.ToString();
            FilterCriteria.Criteria14 = _laborCollectionReportSearchCriteria.WorkCenter.Id.ToString();
            FilterCriteria.Criteria15 = string.Empty;
            FilterCriteria.Criteria16 = string.Empty;
            FilterCriteria.Criteria17 = string.Empty;
            FilterCriteria.Criteria18 = string.Empty;
            FilterCriteria.Criteria19 = string.Empty;
            FilterCriteria.Criteria20 = string.Empty;
            FilterCriteria.Criteria21 = string.Empty;
            FilterCriteria.Criteria22 = string.Empty;
            FilterCriteria.Criteria23 = string.Empty;
            FilterCriteria.Criteria24 = string.Empty;
            FilterCriteria.Criteria25 = string.Empty;
            FilterCriteria.Criteria26 = string.Empty;
            FilterCriteria.Criteria27 = string.Empty;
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
        /// Saves FilterCriteria through the manager and returns false only when the save throws,
        /// after showing the error. With no filter or no manager it returns true without saving, so
        /// callers continue as if the save succeeded.
        /// </summary>
        protected override bool SaveReportFilterCriteriaData()
        {
            if (FilterCriteria != null)
            {
                if (_reportFilterCriterialManager != null)
                {
                    IsProcessing = true;
                    try
                    {
                        _reportFilterCriterialManager.Save(FilterCriteria);
                    }
                    catch (Exception ex)
                    {
                        UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                                                                                "UnableSaveReportFilterCriteriaErrorDialogMessage",
                                                                                ex.ToString()));
                        // Clears the busy flag before returning so the form does not stay in the
                        // processing state after a failure.
                        IsProcessing = false;
                        return false;
                    }
                    IsProcessing = false;
                }
            }      

            return true;
        }

        /// <summary>
        /// After confirmation, deletes the loaded filter, removes it from the bound list, clears
        /// the selection under IsProcessing, then restores the default control values. A failed
        /// delete stops before any of this.
        /// </summary>
        protected override void DeleteCriteria()
        {
            if (FilterCriteria != null)
            {
                if (ConfirmDeleteCriteria())
                {
                    if (!DeleteReportFilterCriteriaData())
                    {
                        return;
                    }

                    _reportFilterCriteria.Remove(FilterCriteria);

                    // IsProcessing is set while the selection and the current filter are cleared,
                    // so handlers that check the flag ignore the change.
                    IsProcessing = true;

                    predefinedCriterialComboBox.SelectedItem = null;
                    FilterCriteria = null;

                    IsProcessing = false;

                    SetControlDefaultValues();
                }
            }
        }

        /// <summary>
        /// Deletes FilterCriteria through the manager, with the same return rule as the save: false
        /// only when the call throws, true otherwise, including when nothing was attempted.
        /// </summary>
        protected override bool DeleteReportFilterCriteriaData()
        {
            if (_reportFilterCriteria != null)
            {
                if (_reportFilterCriterialManager != null)
                {
                    IsProcessing = true;
                    try
                    {
                        _reportFilterCriterialManager.Delete(FilterCriteria);
                    }
                    catch (Exception ex)
                    {
                        UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                                                                                "UnableDeleteReportFilterCriteriaErrorDialogMessage",
                                                                                ex.ToString()));
                        IsProcessing = false;
                        return false;
                    }
                    IsProcessing = false;
                }
            }

            return true;
        }

        #endregion
    }
}
