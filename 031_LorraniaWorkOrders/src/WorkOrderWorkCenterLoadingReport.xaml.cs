/*
 * Runs a work-center loading report. The user picks a work center, date option and range, status
 * filters, division, cell number, view option and three sort keys. Choosing a work center or
 * searching copies those controls into a criteria object. The work-order query manager then
 * returns a DataTable, which is shown in a result dock window with fixed bound columns. The same
 * criteria can be saved as named filter records in numbered string slots and reloaded from the
 * predefined-criteria combo box, and printing builds a report from the table behind the selected
 * result grid.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using DevComponents.WpfDock;
using DevExpress.XtraReports.UI;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Client.Setup;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Persistence.QueryParameters;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Resources;
using Lorrania.Services.Query.Service;
using Lorrania.WorkOrders.Report;

namespace Lorrania.WorkOrders
{
    /// <summary>
    /// Interaction logic for WorkOrderWorkCenterLoadingReport.xaml
    /// </summary>
    public partial class WorkOrderWorkCenterLoadingReport
        : LorraniaQueryWindowUserControl
    {
        #region Private Properties

        private IReportTypeManager _reportTypeManager;
        /// <summary>
        /// Finds, saves and deletes the stored filter records. The load, save and delete paths
        /// check it for null and do nothing with it when it is missing.
        /// </summary>
        private IReportFilterCriteriaManager _reportFilterCriterialManager;
        /// <summary>
        /// Runs the report query in SearchData with the criteria built by SetCriteria.
        /// </summary>
        private IWorkOrderQueryManager _workOrderQueryManager;
        /// <summary>
        /// Backing list of the predefined-criteria combo box. Save, SaveAs and DeleteCriteria edit
        /// this collection in place, so the combo box follows without a reload.
        /// </summary>
        private ObservableCollection<ReportFilterCriteria> _reportFilterCriteria;
        private ObservableCollection<WorkCenter> _workCenterCollection;
        /// <summary>
        /// Division whose work centers fill the list. It starts as the user's current division and
        /// changes when the division combo box selection changes.
        /// </summary>
        private Division _division;
        /// <summary>
        /// Shared by loading a filter, searching and saving. Each path either replaces it or calls
        /// ResetAll before filling it, so values from an earlier path are cleared first.
        /// </summary>
        private WorkOrderWorkCenterLoadingSearchCriteria _searchCriteria;
        /// <summary>
        /// Dock width of the navigation pane, remembered when the search pane collapses so that
        /// expanding can restore it.
        /// </summary>
        private double _oldDockSize;

        #endregion

        #region Constructor

        public WorkOrderWorkCenterLoadingReport()
        {
            InitializeComponent();
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Gets the three managers, creates a reset criteria object, sets the report group code and
        /// takes the current division as the starting work-center filter, then calls the base
        /// Initialize. The loaders and handlers below read these fields, so they are set before the
        /// base call.
        /// </summary>
        public override void Initialize()
        {
            _reportFilterCriterialManager = ManagerFactory.GetInstance().GetManager<IReportFilterCriteriaManager>();
            _reportTypeManager = ManagerFactory.GetInstance().GetManager<IReportTypeManager>();
            _workOrderQueryManager = ManagerFactory.GetInstance().GetManager<IWorkOrderQueryManager>();
            _reportFilterCriteria = new ObservableCollection<ReportFilterCriteria>();
            _searchCriteria = new WorkOrderWorkCenterLoadingSearchCriteria();
            _searchCriteria.ResetAll();
            ReportGroupCode = "037";
            // With _division equal to the current division, the first LoadWorkCenterListView takes
            // its last branch and uses the cached current-division list.
            _division = UserContext.CurrentDivision;
            base.Initialize();
        }

        #endregion

        #region Implementation of LorraniaWindowUserControl/LorraniaQueryWindowUserControl

        /// <summary>
        /// Fills each selector from cached dictionaries and lists. SetControlDefaultValues later
        /// picks entries by index, so the order of these sources decides which option each default
        /// index means.
        /// </summary>
        protected override void LoadControlsData()
        {
            LoadDateOptionsComboBox();
            LoadDivisionComboBox();
            LoadPredefinedCriteriaComboBoxesData();
            LoadSortOptionComboBoxes();
            LoadStatusComboBox();
            LoadViewOptionsComboBox();
            LoadWorkCenterListView();
            LoadWorkOrderStatusComboBox();
        }

        private void LoadDateOptionsComboBox()
        {
            // The dictionary entries are key/value pairs. The combo box shows Value and
            // SelectedValue returns Key, which SetCriteria and SetCriteriaForSearchSave cast
            // straight to the date options enum.
            dateOptionsComboBox.ComboBox.ItemsSource = Client.Dictionary.WorkOrderDictionary.WorkOrderWorkCenterLoadingDateOptions;
            dateOptionsComboBox.DisplayMemberPath = "Value";
            dateOptionsComboBox.ComboBox.SelectedValuePath = "Key";
        }

        private void LoadDivisionComboBox()
        {
            // Cached divisions are shown by Name and sorted by Name through the item view, so
            // SelectedIndex counts in alphabetical order.
            GenericUtil<Division>.LoadComboBoxCachedData(CachedData.DivisionList, divisionComboBox.ComboBox);
            divisionComboBox.DisplayMemberPath = "Name";
            divisionComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
        }

        /// <summary>
        /// Lists the saved filters found under report type "037001" for the current division and
        /// user. ItemsSource is cleared first, so the combo box stays empty when the manager is
        /// missing or returns null.
        /// </summary>
        private void LoadPredefinedCriteriaComboBoxesData()
        {
            IsProcessing = true;
            predefinedCriterialComboBox.ItemsSource = null;

            if (_reportFilterCriterialManager != null)
            {
                var searchCriteria = _reportFilterCriterialManager.FindByCondition("037001", UserContext.CurrentDivision.Id, UserContext.CurrentUser.Id);

                if (searchCriteria != null)
                {
                    // Copied into an observable collection so that later Add, Insert and Remove
                    // calls show up in the combo box at once.
                    _reportFilterCriteria = new ObservableCollection<ReportFilterCriteria>(searchCriteria);
                    predefinedCriterialComboBox.ItemsSource = _reportFilterCriteria;
                    predefinedCriterialComboBox.DisplayMemberPath = "ReportFilterName";
                    predefinedCriterialComboBox.Sort("ReportFilterName", ListSortDirection.Ascending);
                }
            }

            IsProcessing = false;
        }

        private void LoadSortOptionComboBoxes()
        {
            // All three sort combo boxes share one options source, so the same index means the
            // same sort option in each. CorrectSearchData relies on this when it compares their
            // SelectedIndex values.
            sortByComboBox1.ComboBox.ItemsSource = Client.Dictionary.WorkOrderDictionary.WorkOrderWorkCenterSortOptions;
            sortByComboBox1.DisplayMemberPath = "Value";
            sortByComboBox1.ComboBox.SelectedValuePath = "Key";

            sortByComboBox2.ComboBox.ItemsSource = Client.Dictionary.WorkOrderDictionary.WorkOrderWorkCenterSortOptions;
            sortByComboBox2.DisplayMemberPath = "Value";
            sortByComboBox2.ComboBox.SelectedValuePath = "Key";

            sortByComboBox3.ComboBox.ItemsSource = Client.Dictionary.WorkOrderDictionary.WorkOrderWorkCenterSortOptions;
            sortByComboBox3.DisplayMemberPath = "Value";
            sortByComboBox3.ComboBox.SelectedValuePath = "Key";
        }

        private void LoadStatusComboBox()
        {
            // Status options follow the same Key/Value pattern, and the selected Key is cast to
            // the status enum when criteria are built.
            statusComboBox.ComboBox.ItemsSource = Client.Dictionary.WorkOrderDictionary.WorkOrderWorkCenterStatus;
            statusComboBox.DisplayMemberPath = "Value";
            statusComboBox.ComboBox.SelectedValuePath = "Key";
        }
        private void LoadViewOptionsComboBox()
        {
            // View options also expose their Key as SelectedValue, which is cast to the common
            // view options enum.
            viewOptionsComboBox.ComboBox.ItemsSource = Client.Dictionary.WorkOrderDictionary.WorkOrderWorkCenterViewOptions;
            viewOptionsComboBox.DisplayMemberPath = "Value";
            viewOptionsComboBox.ComboBox.SelectedValuePath = "Key";
        }

        /// <summary>
        /// Chooses which work centers to list. No division gives all cached work centers; the
        /// current division gives the cached current-division list; any other division gives the
        /// cached centers whose DivisionFK matches its Id. For example, with current division 2 and
        /// chosen division 5, only centers with DivisionFK 5 are listed.
        /// </summary>
        private void LoadWorkCenterListView()
        {
            IsProcessing = true;
            var collection = new ObservableCollection<WorkCenter>();

            if (_division == null)
            {
                collection = CachedData.WorkCenterList;
            }
            else if (_division.Id != UserContext.CurrentDivision.Id)
            {
                var workCenterList = CachedData.WorkCenterList.Where(w => w.DivisionFK == _division.Id).ToList();
                if (workCenterList != null)
                { collection = new ObservableCollection<WorkCenter>(workCenterList); }
            }
            else
            {
                collection = CachedData.WorkCenterFromCurrentDivisionList;
            }

            // Hands the chosen collection to the list view, sorts it by Code, then rebuilds the
            // two columns.
            GenericUtil<WorkCenter>.LoadListViewCachedData(collection, workCenterListView);
           
            workCenterListView.Items.SortDescriptions.Add(new SortDescription("Code", ListSortDirection.Ascending));
            IsProcessing = false;
            SetupWorkCenterListView();
        }

        /// <summary>
        /// Builds a grid view with two reorderable columns: Code at width 50 and Description under
        /// a WorkCenter header at width 200. The running index keeps the columns in insert order.
        /// </summary>
        private void SetupWorkCenterListView()
        {
            var gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();
            var index = 0;

            var column = Setup.AddListViewTextColumn(ColumnMode.Text, LorraniaGUILanguage.GetGUIText("Common", "Code"), TextAlignment.Center, "Code", TextAlignment.Left, null, 50);
            gridView.Columns.Insert(index, column);
            index++;
            column = Setup.AddListViewTextColumn(ColumnMode.Text, LorraniaGUILanguage.GetGUIText("Common", "WorkCenter"), TextAlignment.Center, "Description", TextAlignment.Left, null, 200);
            gridView.Columns.Insert(index, column);
            index++;

            workCenterListView.Sort("Code", ListSortDirection.Ascending);
            workCenterListView.View = gridView;
        }

        private void LoadWorkOrderStatusComboBox()
        {
            // Work order statuses are shown and sorted by Description, so the default index 3 set
            // in SetControlDefaultValues counts in that alphabetical order.
            GenericUtil<WorkOrderStatus>.LoadComboBoxCachedData(CachedData.WorkOrderStatusList, workOrderStatusComboBox.ComboBox);
            workOrderStatusComboBox.DisplayMemberPath = "Description";
            workOrderStatusComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
        }

        private void LoadWorkCenterCollection()
        {
            var workCenterManager = ManagerFactory.GetInstance().GetManager<IWorkCenterManager>();
            _workCenterCollection = new ObservableCollection<WorkCenter>(workCenterManager.FindAll());
        }

        /// <summary>
        /// Applies the defaults while IsProcessing is true. DivisionComboBox_SelectionChanged
        /// returns early on that flag, so selecting the current division here does not reload the
        /// work center list.
        /// </summary>
        protected override void SetupControls()
        {
            IsProcessing = true;
            base.SetupControls();
            SetControlDefaultValues();
            IsProcessing = false;
        }

        /// <summary>
        /// Sets the default values: date option 0; start date one month before today, which
        /// AddMonths clamps to the last day of a shorter month; end date today; work order status
        /// 3; status 4; no work center; the current division; cell number 0; view option 0; and
        /// sort keys 1, 2 and 4.
        /// </summary>
        protected override void SetControlDefaultValues()
        {
            replaceCurrentWindowCheckBox.IsChecked = false;
            replaceCurrentWindowCheckBox.IsChecked = false;
            predefinedCriterialComboBox.SelectedItem = null;
            dateOptionsComboBox.ComboBox.SelectedIndex = 0;
            dateRangePicker.StartDate = DateTime.Today.Date.AddMonths(-1);
            dateRangePicker.EndDate = DateTime.Today.Date;
            workOrderStatusComboBox.ComboBox.SelectedIndex = 3;
            statusComboBox.ComboBox.SelectedIndex = 4;
            // Clearing the work center selection leaves index -1, which
            // WorkCenterListView_SelectionChanged ignores, so resetting does not start a search.
            workCenterListView.SelectedIndex = -1;
            divisionComboBox.ComboBox.SelectedItem = UserContext.CurrentDivision;
            cellNumberIntegerUpDown.Value = 0;
            viewOptionsComboBox.ComboBox.SelectedIndex = 0;
            sortByComboBox1.ComboBox.SelectedIndex = 1;
            sortByComboBox2.ComboBox.SelectedIndex = 2;
            sortByComboBox3.ComboBox.SelectedIndex = 4;
        }

        protected override void SetControlsStatus()
        {
            base.SetControlsStatus();
        }

        protected override void SetMainButtonsStatus()
        {
            // Print is enabled only while the result group holds at least one dock window.
            printButton.IsEnabled = mainDockWindowGroup.Items.Count > 0;
        }

        /// <summary>
        /// Loads a saved filter into the form. It builds a fresh, reset criteria object and parses
        /// the numbered slots into it, then calls SetFilterForm. Slot 01 is the cell number, 02 the
        /// date option, 03 and 04 the dates, 05 the division id, 06 to 08 the sort keys, 09 the
        /// status, 10 the view option, 11 the work center id and 12 the work order status id. Any
        /// exception in the block shows an error that includes the exception text.
        /// </summary>
        private void PredefinedCriterialComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var predefinedCriteriaComboBox = (LorraniaComboBox)e.OriginalSource;

            if (predefinedCriteriaComboBox.SelectedItem != null)
            {
                // FilterCriteria is assigned before any parsing, so it points at the chosen record
                // even when a parse step below throws.
                FilterCriteria = predefinedCriteriaComboBox.SelectedItem as ReportFilterCriteria;
                _searchCriteria = new WorkOrderWorkCenterLoadingSearchCriteria();
                _searchCriteria.ResetAll();

                try
                {
                    _searchCriteria.ReportFilterCriteriaPK = FilterCriteria.ReportFilterCriteriaPK;
                    _searchCriteria.FilterName = FilterCriteria.ReportFilterName;
                    // Calling Value on these nullable fields throws when a field is null, and that
                    // exception lands in the catch below.
                    _searchCriteria.DivisionPK = FilterCriteria.DivisionFK.Value;
                    _searchCriteria.ReportTypePK = FilterCriteria.ReportTypeFK.Value;
                    _searchCriteria.PublicSearch = FilterCriteria.PublicFlag.Value;
                    _searchCriteria.UserPK = FilterCriteria.UserFK.Value;
                    // The slots hold the ToString forms written by SetFilterCriteria. Enum.Parse
                    // reads enum names back, and Convert turns the other slots back into numbers
                    // and dates.
                    _searchCriteria.CellNumber = Convert.ToInt32(FilterCriteria.Criteria01);
                    _searchCriteria.WorkOrderWorkCenterLoadingDateOptionsEnum = (WorkOrderDictionary.WorkOrderWorkCenterLoadingDateOptionsEnum)Enum.Parse(typeof(WorkOrderDictionary.WorkOrderWorkCenterLoadingDateOptionsEnum), FilterCriteria.Criteria02);

                    // A stored DateTime.MinValue stands for an empty picker, as written by
                    // SetCriteriaForSearchSave. In that case the property keeps the value ResetAll
                    // gave it.
                    if (Convert.ToDateTime(FilterCriteria.Criteria03) != DateTime.MinValue)
                    {
                        _searchCriteria.DateRangeFrom = Convert.ToDateTime(FilterCriteria.Criteria03);
                    }

                    if (Convert.ToDateTime(FilterCriteria.Criteria04) != DateTime.MinValue)
                    {
                        _searchCriteria.DateRangeTo = Convert.ToDateTime(FilterCriteria.Criteria04);
                    }

                    if (Convert.ToInt32(FilterCriteria.Criteria05) > 0)
                    {
                        // An id of 0 or less means no division was stored. FirstOrDefault returns
                        // null when no cached division has the id.
                        _searchCriteria.Division = CachedData.DivisionList.Where(d => d.Id == Convert.ToInt32(FilterCriteria.Criteria05)).FirstOrDefault();
                    }

                    _searchCriteria.WorkOrderWorkCenterSortOptionsEnumOne = (WorkOrderDictionary.WorkOrderWorkCenterSortOptionsEnum)Enum.Parse(typeof(WorkOrderDictionary.WorkOrderWorkCenterSortOptionsEnum), FilterCriteria.Criteria06);
                    _searchCriteria.WorkOrderWorkCenterSortOptionsEnumTwo = (WorkOrderDictionary.WorkOrderWorkCenterSortOptionsEnum)Enum.Parse(typeof(WorkOrderDictionary.WorkOrderWorkCenterSortOptionsEnum), FilterCriteria.Criteria07);
                    _searchCriteria.WorkOrderWorkCenterSortOptionsEnumThree = (WorkOrderDictionary.WorkOrderWorkCenterSortOptionsEnum)Enum.Parse(typeof(WorkOrderDictionary.WorkOrderWorkCenterSortOptionsEnum), FilterCriteria.Criteria08);
                    _searchCriteria.WorkOrderWorkCenterStatusEnum = (WorkOrderDictionary.WorkOrderWorkCenterStatusEnum)Enum.Parse(typeof(WorkOrderDictionary.WorkOrderWorkCenterStatusEnum), FilterCriteria.Criteria09);
                    _searchCriteria.CommonViewOptionsEnum = (CommonViewOptionsEnum)Enum.Parse(typeof(CommonViewOptionsEnum), FilterCriteria.Criteria10);

                    if (Convert.ToInt32(FilterCriteria.Criteria11) > 0)
                    {
                        // Same pattern for the work center: ids above zero are looked up in the
                        // full cached list, so a work center from any division can be found.
                        _searchCriteria.WorkCenter = CachedData.WorkCenterList.Where(u => u.Id == Convert.ToInt32(FilterCriteria.Criteria11)).FirstOrDefault();
                    }

                    if (Convert.ToInt32(FilterCriteria.Criteria12) > 0)
                    {
                        _searchCriteria.WorkOrderStatus = CachedData.WorkOrderStatusList.Where(wc => wc.Id == Convert.ToInt32(FilterCriteria.Criteria12)).FirstOrDefault();
                    }

                    SetFilterForm();
                }
                catch (Exception ex)
                {
                    // The message includes the exception's full ToString, stack trace included.
                    Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableToOpenReportFilterCriteriaErrorDialogMessage", ex.ToString()));
                }
            }
        }

        /// <summary>
        /// Pushes _searchCriteria onto the controls. Enum values go through SelectedValue, which
        /// matches the Key path set by the loaders. A MinValue date clears the picker. Division,
        /// work center and work order status are selected only when their Id is non-zero; otherwise
        /// the control keeps its current selection.
        /// </summary>
        protected override void SetFilterForm()
        {
            cellNumberIntegerUpDown.Value = _searchCriteria.CellNumber;
            dateOptionsComboBox.ComboBox.SelectedValue = _searchCriteria.WorkOrderWorkCenterLoadingDateOptionsEnum;

            if (_searchCriteria.DateRangeFrom != DateTime.MinValue)
            {
                dateRangePicker.StartDate = _searchCriteria.DateRangeFrom;
            }
            else
            {
                dateRangePicker.StartDate = null;
            }

            if (_searchCriteria.DateRangeTo != DateTime.MinValue)
            {
                dateRangePicker.EndDate = _searchCriteria.DateRangeTo;
            }
            else
            {
                dateRangePicker.EndDate = null;
            }

            if (_searchCriteria.Division.Id != 0)
            {
                divisionComboBox.ComboBox.SelectedItem = _searchCriteria.Division;
            }

            statusComboBox.ComboBox.SelectedValue = _searchCriteria.WorkOrderWorkCenterStatusEnum;
            sortByComboBox1.ComboBox.SelectedValue = _searchCriteria.WorkOrderWorkCenterSortOptionsEnumOne;
            sortByComboBox2.ComboBox.SelectedValue = _searchCriteria.WorkOrderWorkCenterSortOptionsEnumTwo;
            sortByComboBox3.ComboBox.SelectedValue = _searchCriteria.WorkOrderWorkCenterSortOptionsEnumThree;
            viewOptionsComboBox.ComboBox.SelectedValue = _searchCriteria.CommonViewOptionsEnum;


            if (_searchCriteria.WorkCenter.Id != 0)
            {
                workCenterListView.SelectedItem = _searchCriteria.WorkCenter;
            }

            if (_searchCriteria.WorkOrderStatus.Id != 0)
            {
                workOrderStatusComboBox.ComboBox.SelectedItem = _searchCriteria.WorkOrderStatus;
            }

            // The public flag is read from the filter record, not from _searchCriteria.
            publicCheckBox.IsChecked = FilterCriteria.PublicFlag.Value;
            FilterName = _searchCriteria.FilterName;
        }

        /// <summary>
        /// Changes made while IsProcessing is true are ignored. Otherwise the chosen division
        /// becomes _division and the work center list is rebuilt for it.
        /// </summary>
        private void DivisionComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            // With nothing selected, the as cast gives null, and LoadWorkCenterListView then lists
            // every cached work center.
            _division = divisionComboBox.ComboBox.SelectedItem as Division;
            LoadWorkCenterListView();
        }

        /// <summary>
        /// A search needs a selected work center. Without one, this shows a warning and returns
        /// false.
        /// </summary>
        protected override bool ValidateSearchData()
        {
            if (workCenterListView.SelectedIndex == -1)
            {
                Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderWorkCenterLoadingReport", "NoWorkCenterSelectedDialogMessage"));

                return false;
            }

            return true;
        }
        /// <summary>
        /// Shows a query result. It builds a dock window for the DataTable, subscribes to its
        /// Closing event, then records the window in DockWindows by the same replace rule that
        /// ShowDockWindow used for mainDockWindowGroup. Unchecked means append. Checked means it
        /// replaces the selected entry, or else the last one, or is appended when the list is
        /// empty.
        /// </summary>
        protected override void DisplayResult(object resultData)
        {
            DataTable dataTable = resultData as DataTable;
            DockWindow = ShowDockWindow(dataTable);
            DockWindow.Closing += DockWindow_Closing;

            if (replaceCurrentWindowCheckBox.IsChecked.Value == false)
            {
                DockWindows.Add(DockWindow);
            }
            else
            {
                int foundDockWindowIndex = -1;

                // Takes the first entry whose IsSelected is true. For example, with windows A, B
                // and C and B selected, index 1 is found, B is removed and the new window is
                // inserted at 1.
                for (int i = 0; i < DockWindows.Count; i++)
                {
                    if (DockWindows[i].IsSelected == true)
                    {
                        foundDockWindowIndex = i;
                        break;
                    }
                }

                if (foundDockWindowIndex != -1)
                {
                    DockWindows.RemoveAt(foundDockWindowIndex);
                    DockWindows.Insert(foundDockWindowIndex, DockWindow);
                }
                else if (DockWindows.Count > 0)
                {
                    foundDockWindowIndex = DockWindows.Count - 1;
                    DockWindows.RemoveAt(foundDockWindowIndex);
                    DockWindows.Insert(foundDockWindowIndex, DockWindow);
                }
                else
                {
                    DockWindows.Add(DockWindow);
                }
            }

            SetMainButtonsStatus();
        }

        /// <summary>
        /// When a result window closes, it is removed from mainDockWindowGroup and the window
        /// before it is selected. If the first window was closed or the window was not found, index
        /// 0 is selected instead. For example, closing index 2 selects 1 and closing index 0
        /// selects 0; Print is then refreshed.
        /// </summary>
        private void DockWindow_Closing(object sender, CancelSourceRoutedEventArgs e)
        {
            CloseChildWindow = true;
            DockWindow = sender as LorraniaDockWindow;

            var index = mainDockWindowGroup.Items.IndexOf(DockWindow);
            if (index >= 0)
            {
                mainDockWindowGroup.Items.RemoveAt(index);
                index -= 1;
            }

            if (index < 0)
            {
                index = 0;
            }

            mainDockWindowGroup.SelectedIndex = index;
            SetMainButtonsStatus();
        }
        protected override object SearchData()
        {
            // Starts from a new criteria object each time, so nothing from a loaded filter or an
            // earlier search carries over before SetCriteria fills it.
            _searchCriteria = new WorkOrderWorkCenterLoadingSearchCriteria();
            SetCriteria();

            if (_searchCriteria != null)
            {
                return _workOrderQueryManager.FindByWorkOrderWorkCenterCondition(_searchCriteria);
            }

            return null;
        }

        /// <summary>
        /// Reads the controls into _searchCriteria. It validates first and returns without filling
        /// anything if no work center is selected. It then normalises the sort keys, resets the
        /// criteria and copies each field. Dates, work order status, cell number and division are
        /// copied only when set.
        /// </summary>
        private void SetCriteria()
        {
            if (!ValidateSearchData())
            {
                return;
            }

            // Runs before the sort boxes are read, so the three keys copied below are already
            // packed and free of duplicates.
            CorrectSearchData();

            _searchCriteria.ResetAll();

            // Items is the sorted view, so Items[SelectedIndex] is the row the user sees selected.
            _searchCriteria.WorkCenter = workCenterListView.Items[workCenterListView.SelectedIndex] as WorkCenter;

            // SelectedValue is the dictionary Key, which is unboxed straight to the enum.
            _searchCriteria.WorkOrderWorkCenterLoadingDateOptionsEnum = (WorkOrderDictionary.WorkOrderWorkCenterLoadingDateOptionsEnum)dateOptionsComboBox.ComboBox.SelectedValue;

            if (dateRangePicker.StartDate != null)
            {
                _searchCriteria.DateRangeFrom = dateRangePicker.StartDate.Value;
            }

            if (dateRangePicker.EndDate != null)
            {
                _searchCriteria.DateRangeTo = dateRangePicker.EndDate.Value;
            }

            _searchCriteria.WorkOrderWorkCenterStatusEnum = (WorkOrderDictionary.WorkOrderWorkCenterStatusEnum)statusComboBox.ComboBox.SelectedValue;

            if (workOrderStatusComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.WorkOrderStatus = workOrderStatusComboBox.ComboBox.SelectedItem as WorkOrderStatus;
            }

            if (cellNumberIntegerUpDown.Value != null)
            {
                _searchCriteria.CellNumber = Convert.ToInt32(cellNumberIntegerUpDown.Value);
            }

            if (divisionComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.Division = divisionComboBox.ComboBox.Items[divisionComboBox.ComboBox.SelectedIndex] as Division;
            }

            _searchCriteria.CommonViewOptionsEnum = (CommonViewOptionsEnum)viewOptionsComboBox.ComboBox.SelectedValue;
            // Casting to a nullable enum makes an unselected sort box give null instead of
            // throwing.
            _searchCriteria.WorkOrderWorkCenterSortOptionsEnumOne = (WorkOrderDictionary.WorkOrderWorkCenterSortOptionsEnum?)sortByComboBox1.ComboBox.SelectedValue;
            _searchCriteria.WorkOrderWorkCenterSortOptionsEnumTwo = (WorkOrderDictionary.WorkOrderWorkCenterSortOptionsEnum?)sortByComboBox2.ComboBox.SelectedValue;
            _searchCriteria.WorkOrderWorkCenterSortOptionsEnumThree = (WorkOrderDictionary.WorkOrderWorkCenterSortOptionsEnum?)sortByComboBox3.ComboBox.SelectedValue;

        }
        #endregion

        #region Display Results

        /// <summary>
        /// Builds the result view. A data grid is bound to the table's DefaultView with 20 fixed
        /// columns and wrapped in a grid, a content control and a closable dock window titled
        /// Result. The window is then added to mainDockWindowGroup or put at the selected index
        /// there. The group and its parent split panel are made visible, and the window is selected
        /// and focused.
        /// </summary>
        private LorraniaDockWindow ShowDockWindow(DataTable displayData)
        {
            #region DataGrid
            var resultDataGrid = new LorraniaDataGrid();
            // Each column reorder saves the grid's user preferences straight away.
            resultDataGrid.ColumnDisplayIndexChanged += DataGrid_ColumnDisplayIndexChanged;
            resultDataGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            resultDataGrid.VerticalAlignment = VerticalAlignment.Stretch;
            resultDataGrid.Margin = new Thickness(10, 10, 10, 10);
            // Each column binds by DataTable column name through the row views. The query must
            // therefore return columns named exactly as below, such as WorkOrder_WorkOrderNumber,
            // or those cells stay blank.
            resultDataGrid.ItemsSource = displayData.DefaultView;
            resultDataGrid.Columns.Clear();
            var index = 0;

            var column01 = new LorraniaDataGridTextColumn();
            column01.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNumberShort1"));
            column01.ColumnMode = ColumnMode.Text;
            column01.Binding = new System.Windows.Data.Binding("WorkOrder_WorkOrderNumber");
            column01.Width = DataGridLength.Auto;
            resultDataGrid.Columns.Insert(index, column01);
            index++;

            var column02 = new LorraniaDataGridTextColumn();
            column02.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkOrderStatusShort"));
            column02.ColumnMode = ColumnMode.Text;
            column02.Binding = new System.Windows.Data.Binding("WorkOrderStatus_Description");
            column02.Width = DataGridLength.Auto;
            resultDataGrid.Columns.Insert(index, column02);
            index++;

            var column03 = new LorraniaDataGridTextColumn();
            column03.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Status"));
            column03.ColumnMode = ColumnMode.Text;
            column03.Binding = new System.Windows.Data.Binding("WorkOrderAssemblyLaborStatus_Description");
            column03.Width = DataGridLength.Auto;
            resultDataGrid.Columns.Insert(index, column03);
            index++;

            var column04 = new LorraniaDataGridTextColumn();
            column04.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Customer"));
            column04.ColumnMode = ColumnMode.Text;
            column04.Binding = new System.Windows.Data.Binding("Party_Name");
            column04.Width = DataGridLength.Auto;
            resultDataGrid.Columns.Insert(index, column04);
            index++;

            var column05 = new LorraniaDataGridTextColumn();
            column05.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            column05.ColumnMode = ColumnMode.Text;
            column05.Binding = new System.Windows.Data.Binding("WorkCenter_Description");
            column05.Width = DataGridLength.Auto;
            resultDataGrid.Columns.Insert(index, column05);
            index++;

            var column06 = new LorraniaDataGridTextColumn();
            column06.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            column06.ColumnMode = ColumnMode.Text;
            column06.Binding = new System.Windows.Data.Binding("WOReleaseItem_PartNumber");
            column06.Width = DataGridLength.Auto;
            resultDataGrid.Columns.Insert(index, column06);
            index++;

            // Date, decimal and integer column types are used for the dates, the quantities and
            // hours, and the cell number; every other column is plain text.
            var column07 = new LorraniaDataGridDateColumn();
            column07.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DueDate"));
            column07.ColumnMode = ColumnMode.Text;
            column07.Binding = new System.Windows.Data.Binding("WorkOrder_DueDate");
            column07.Width = DataGridLength.Auto;
            resultDataGrid.Columns.Insert(index, column07);
            index++;

            var column08 = new LorraniaDataGridDecimalColumn();
            column08.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityRequiredShort"));
            column08.ColumnMode = ColumnMode.Text;
            column08.Binding = new System.Windows.Data.Binding("WorkOrderRelease_QuantityRequired");
            column08.Width = DataGridLength.Auto;
            resultDataGrid.Columns.Insert(index, column08);
            index++;

            var column09 = new LorraniaDataGridDecimalColumn();
            column09.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityFabricatedShort"));
            column09.ColumnMode = ColumnMode.Text;
            column09.Binding = new System.Windows.Data.Binding("WorkOrderRelease_QuantityToFabricate");
            column09.Width = DataGridLength.Auto;
            resultDataGrid.Columns.Insert(index, column09);
            index++;

            var column010 = new LorraniaDataGridDecimalColumn();
            column010.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityCompletedShort"));
            column010.ColumnMode = ColumnMode.Text;
            column010.Binding = new System.Windows.Data.Binding("WorkOrderAssembly_QuantityProduced");
            column010.Width = DataGridLength.Auto;
            resultDataGrid.Columns.Insert(index, column010);
            index++;

            var column011 = new LorraniaDataGridTextColumn();
            column011.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("WorkOrderWorkCenterLoadingReport", "PreviousSequenceDataColumn"));
            column011.ColumnMode = ColumnMode.Text;
            column011.Binding = new System.Windows.Data.Binding("WorkOrderAssembly_PriorWorkCenter");
            column011.Width = DataGridLength.Auto;
            resultDataGrid.Columns.Insert(index, column011);
            index++;

            var column012 = new LorraniaDataGridTextColumn();
            column012.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("WorkOrderWorkCenterLoadingReport", "NextSequenceDataColumn"));
            column012.ColumnMode = ColumnMode.Text;
            column012.Binding = new System.Windows.Data.Binding("WorkOrderAssembly_NextWorkCenter");
            column012.Width = DataGridLength.Auto;
            resultDataGrid.Columns.Insert(index, column012);
            index++;

            var column013 = new LorraniaDataGridIntegerColumn();
            column013.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CellNumber"));
            column013.ColumnMode = ColumnMode.Text;
            column013.Binding = new System.Windows.Data.Binding("WorkOrder_CellNumber");
            column013.Width = DataGridLength.Auto;
            resultDataGrid.Columns.Insert(index, column013);
            index++;

            var column014 = new LorraniaDataGridDecimalColumn();
            column014.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "HoursReworkShort"));
            column014.ColumnMode = ColumnMode.Text;
            column014.Binding = new System.Windows.Data.Binding("WorkOrderTotal_TotalReworkHours");
            column014.Width = DataGridLength.Auto;
            resultDataGrid.Columns.Insert(index, column014);
            index++;

            var column015 = new LorraniaDataGridDecimalColumn();
            column015.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "HoursLeft"));
            column015.ColumnMode = ColumnMode.Text;
            column015.Binding = new System.Windows.Data.Binding("WorkOrderAssembly_HoursLeft");
            column015.Width = DataGridLength.Auto;
            resultDataGrid.Columns.Insert(index, column015);
            index++;

            var column016 = new LorraniaDataGridDateColumn();
            column016.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LastWorkedDate"));
            column016.ColumnMode = ColumnMode.Text;
            column016.Binding = new System.Windows.Data.Binding("WorkOrderTotal_LastWorkedDate");
            column016.Width = DataGridLength.Auto;
            resultDataGrid.Columns.Insert(index, column016);
            index++;

            var column017 = new LorraniaDataGridDateColumn();
            column017.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PlannedStartDate"));
            column017.ColumnMode = ColumnMode.Text;
            column017.Binding = new System.Windows.Data.Binding("WorkOrder_PlannedStartDate");
            column017.Width = DataGridLength.Auto;
            resultDataGrid.Columns.Insert(index, column017);
            index++;

            var column018 = new LorraniaDataGridTextColumn();
            column018.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("WorkOrderWorkCenterLoadingReport", "HardwareDescriptionColummn"));
            column018.ColumnMode = ColumnMode.Text;
            column018.Binding = new System.Windows.Data.Binding("WorkOrderRelease_HardwareDescription");
            column018.Width = DataGridLength.Auto;
            resultDataGrid.Columns.Insert(index, column018);
            index++;

            var column019 = new LorraniaDataGridTextColumn();
            column019.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("WorkOrderWorkCenterLoadingReport", "MaterialDescriptionColummn"));
            column019.ColumnMode = ColumnMode.Text;
            column019.Binding = new System.Windows.Data.Binding("WorkOrderRelease_MaterialDescription");
            column019.Width = DataGridLength.Auto;
            resultDataGrid.Columns.Insert(index, column019);
            index++;

            var column020 = new LorraniaDataGridTextColumn();
            column020.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("WorkOrderWorkCenterLoadingReport", "OutsideProcessingDescriptionColummn"));
            column020.ColumnMode = ColumnMode.Text;
            column020.Binding = new System.Windows.Data.Binding("WorkOrderRelease_OutsideProcessingDescription");
            column020.Width = DataGridLength.Auto;
            resultDataGrid.Columns.Insert(index, column020);
            index++;

            // Every result grid gets this same Name before LoadUserPreferences is called.
            resultDataGrid.Name = "WorkOrderWorkCenterLoadingReportDataGrid";
            resultDataGrid.LoadUserPreferences();
            #endregion

            #region Result Grid
            var resultGrid = new LorraniaGrid();
            resultGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            resultGrid.VerticalAlignment = VerticalAlignment.Stretch;
            resultGrid.Children.Add(resultDataGrid);

            // The data grid fills the single cell, row 0 and column 0, of its container grid.
            Grid.SetColumn(resultDataGrid, 0);
            Grid.SetRow(resultDataGrid, 0);
            #endregion

            #region LorraniaContentControl
            var dataContentControl = new LorraniaContentControl();
            dataContentControl.Content = resultGrid;
            #endregion

            #region LorraniaDockWindow
            var lorraniaDockWindow = new LorraniaDockWindow();
            lorraniaDockWindow.CloseButtonVisibility = Visibility.Visible;
            lorraniaDockWindow.Header = LorraniaGUILanguage.GetGUIText("Common", "Result");
            lorraniaDockWindow.Content = dataContentControl;
            #endregion

            #region Data Display
            int selectedIndex;
            // A window is replaced only when the replace box is checked and at least one window
            // exists. The new window takes the group's selected index.
            if (replaceCurrentWindowCheckBox.IsChecked.Value == false || mainDockWindowGroup.Items.Count == 0)
            {
                mainDockWindowGroup.Items.Add(lorraniaDockWindow);
            }
            else
            {
                selectedIndex = mainDockWindowGroup.SelectedIndex;
                mainDockWindowGroup.Items.RemoveAt(selectedIndex);
                mainDockWindowGroup.Items.Insert(selectedIndex, lorraniaDockWindow);
            }

            if (mainDockWindowGroup.Visibility == Visibility.Collapsed)
            {
                mainDockWindowGroup.Visibility = Visibility.Visible;
            }

            // When the group's parent is not a split panel, the as cast gives null and this step
            // is skipped.
            var mainDockSiteChild = mainDockWindowGroup.Parent as LorraniaSplitPanel;

            if (mainDockSiteChild != null && mainDockSiteChild.Visibility == Visibility.Collapsed)
            {
                mainDockSiteChild.Visibility = Visibility.Visible;
            }

            // Selecting and focusing the new window brings the latest result to the front.
            lorraniaDockWindow.IsSelected = true;
            lorraniaDockWindow.FocusContent();
            #endregion

            return lorraniaDockWindow;
        }

        private void DataGrid_ColumnDisplayIndexChanged(object sender, DataGridColumnEventArgs e)
        {
            var resultDataGrid = sender as LorraniaDataGrid;
            resultDataGrid.SaveUserPreferences();
        }
        #endregion

        #region Report

        /// <summary>
        /// Picks the report class by report type code. Only "037001" gives a
        /// WorkOrderWorkCenterReport. A null division entry, a null report or any other code
        /// returns null.
        /// </summary>
        protected override LorraniaReport CreateReport(ReportDivision reportDivision)
        {
            LorraniaReport lorraniaReport = null;

            if (reportDivision != null)
            {
                var report = reportDivision.Report;

                if (report != null)
                {
                    ReportType reportType = report.ReportType;

                    switch (reportType.Code)
                    {
                        case "037001":
                            lorraniaReport = new WorkOrderWorkCenterReport();
                            break;
                        default:
                            break;
                    }
                }
            }

            return lorraniaReport;
        }

        protected override object LoadReportData(ReportDivision reportDivision)
        {
            return GetCurrentDataTable(reportDivision);
        }
        /// <summary>
        /// The report data is the DataTable behind the selected result grid, or null when no grid
        /// is selected. The table itself is renamed "ReportDataTable", not a copy of it, so the
        /// grid's table keeps that name afterwards.
        /// </summary>
        private DataTable GetCurrentDataTable(ReportDivision reportDivision)
        {
            LorraniaDataGrid lorraniaDataGrid = GetSelectedLorraniaDataGrid();

            if (lorraniaDataGrid == null)
            {
                return null;
            }

            var dataView = lorraniaDataGrid.ItemsSource as DataView;
            DataTable dataTable = dataView.Table;
            dataTable.TableName = "ReportDataTable";

            return dataTable;
        }

        /// <summary>
        /// This report sets no parameters.
        /// </summary>
        protected override void SetReportParameters(LorraniaReport report)
        {
        }
        #endregion

        #region UI Events

        /// <summary>
        /// When the search pane is collapsed and the previous width differs from the remembered
        /// dock size, the current dock size is stored and the pane is expanded again.
        /// </summary>
        private void NavigationPane_SizeChanged(object sender, SizeChangedEventArgs e)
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
        /// Remembers the current dock width, then shrinks the dock to the pane's collapsed width
        /// plus 8. For example, a collapsed width of 30 gives a dock of 38.
        /// </summary>
        private void SearchCriteriaNavigationPane_Collapsed(object sender, RoutedEventArgs e)
        {
            _oldDockSize = DockSite.GetDockSize(navigationPane);
            DockSite.SetDockSize(navigationPane, searchCriteriaNavigationPane.CollapsedWidth + 8);
        }

        private void SearchCriteriaNavigationPane_Expanded(object sender, RoutedEventArgs e)
        {
            // Sets the dock to the width remembered at collapse plus 8.
            DockSite.SetDockSize(navigationPane, _oldDockSize + 8);
        }

        #endregion

        /// <summary>
        /// Opens or closes all six criteria expanders together.
        /// </summary>
        protected override void SetExpansion(bool p)
        {
            dateExpander.IsExpanded = p;
            divisionExpander.IsExpanded = p;
            statusOptionsExpander.IsExpanded = p;
            sortByExpander.IsExpanded = p;
            viewOptionsExpander.IsExpanded = p;
            workCenterExpander.IsExpanded = p;

        }


        #region ISearchCriteriaComponent

        /// <summary>
        /// Saves the current form as a filter. A missing or new filter first asks for a name, and
        /// cancelling stops the save. The controls are then copied into _searchCriteria and into
        /// the record's slots, and the record is saved and reloaded by Id. The reloaded record
        /// replaces its old position in the list, or is appended, and is then selected in the combo
        /// box.
        /// </summary>
        protected override void Save()
        {

            if (FilterCriteria == null || FilterCriteria.IsNew)
            {
                var name = Client.UIManager.UIManager.ShowNameDialog();

                if (name == null)
                {
                    return;
                }

                FilterCriteria = new ReportFilterCriteria();
                FilterCriteria.ReportFilterName = name;
            }

            SetCriteriaForSearchSave();
            FilterCriteria = SetFilterCriteria();
            int index = -1;

            if (!FilterCriteria.IsNew)
            {
                FilterCriteria.IsChanged = true;
                // The list position is taken before saving, while the list still holds this same
                // instance; the reload below returns a different object.
                index = _reportFilterCriteria.IndexOf(FilterCriteria);
            }

            if (SaveReportFilterCriteriaData() == false)
            {
                return;
            }

            // Reloaded after saving so the list and combo box hold the stored version of the
            // record.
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
        /// Always creates a new record under a new name and appends it, leaving the filter it was
        /// based on unchanged in the list.
        /// </summary>
        protected override void SaveAs()
        {
            var name = Client.UIManager.UIManager.ShowNameDialog();

            if (name == null)
            {
                return;
            }

            FilterCriteria = new ReportFilterCriteria();
            FilterCriteria.ReportFilterName = name;

            SetCriteriaForSearchSave();
            FilterCriteria = SetFilterCriteria();

            if (SaveReportFilterCriteriaData() == false)
            {
                return;
            }

            FilterCriteria = _reportFilterCriterialManager.FindById(FilterCriteria.Id);
            _reportFilterCriteria.Add(FilterCriteria);
            predefinedCriterialComboBox.SelectedItem = FilterCriteria;
        }

        /// <summary>
        /// Works like SetCriteria but without validation. Every field is copied, and an empty date
        /// picker is stored as DateTime.MinValue so the saved slot can mark "no date".
        /// </summary>
        private void SetCriteriaForSearchSave()
        {
            CorrectSearchData();

            _searchCriteria.ResetAll();
            _searchCriteria.PublicSearch = (bool)publicCheckBox.IsChecked;

            if (workCenterListView.SelectedIndex > -1)
            {
                _searchCriteria.WorkCenter = workCenterListView.Items[workCenterListView.SelectedIndex] as WorkCenter;
            }

            _searchCriteria.WorkOrderWorkCenterLoadingDateOptionsEnum = (WorkOrderDictionary.WorkOrderWorkCenterLoadingDateOptionsEnum)dateOptionsComboBox.ComboBox.SelectedValue;

            if (dateRangePicker.StartDate != null)
            {
                _searchCriteria.DateRangeFrom = dateRangePicker.StartDate.Value;
            }
            else
            {
                _searchCriteria.DateRangeFrom = DateTime.MinValue;
            }

            if (dateRangePicker.EndDate != null)
            {
                _searchCriteria.DateRangeTo = dateRangePicker.EndDate.Value;
            }
            else
            {
                _searchCriteria.DateRangeTo = DateTime.MinValue;
            }

            _searchCriteria.WorkOrderWorkCenterStatusEnum = (WorkOrderDictionary.WorkOrderWorkCenterStatusEnum)statusComboBox.ComboBox.SelectedValue;

            if (workOrderStatusComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.WorkOrderStatus = workOrderStatusComboBox.ComboBox.Items[workOrderStatusComboBox.ComboBox.SelectedIndex] as WorkOrderStatus;
            }

            // Convert.ToInt32 turns a null value into 0, so an empty cell number is saved as 0.
            _searchCriteria.CellNumber = Convert.ToInt32(cellNumberIntegerUpDown.Value);

            if (divisionComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.Division = divisionComboBox.ComboBox.Items[divisionComboBox.ComboBox.SelectedIndex] as Division;
            }

            _searchCriteria.CommonViewOptionsEnum = (CommonViewOptionsEnum)viewOptionsComboBox.ComboBox.SelectedValue;
            _searchCriteria.WorkOrderWorkCenterSortOptionsEnumOne = (WorkOrderDictionary.WorkOrderWorkCenterSortOptionsEnum)sortByComboBox1.ComboBox.SelectedValue;
            _searchCriteria.WorkOrderWorkCenterSortOptionsEnumTwo = (WorkOrderDictionary.WorkOrderWorkCenterSortOptionsEnum)sortByComboBox2.ComboBox.SelectedValue;
            _searchCriteria.WorkOrderWorkCenterSortOptionsEnumThree = (WorkOrderDictionary.WorkOrderWorkCenterSortOptionsEnum)sortByComboBox3.ComboBox.SelectedValue;

        }

        /// <summary>
        /// Normalises the three sort keys. When fewer than three boxes have a selection, the
        /// selected indexes move to the front and the rest become 0; for example, only box 3 at 4
        /// gives 4, 0, 0. Duplicates then reset to 0, box 3 first and then box 2. For example, 2,
        /// 2, 2 becomes 2, 2, 0 and then 2, 0, 0.
        /// </summary>
        protected override void CorrectSearchData()
        {
            List<int> indexList = new List<int>();
            if (sortByComboBox1.ComboBox.SelectedIndex > -1)
            {
                indexList.Add(sortByComboBox1.ComboBox.SelectedIndex);
            }

            if (sortByComboBox2.ComboBox.SelectedIndex > -1)
            {
                indexList.Add(sortByComboBox2.ComboBox.SelectedIndex);
            }

            if (sortByComboBox3.ComboBox.SelectedIndex > -1)
            {
                indexList.Add(sortByComboBox3.ComboBox.SelectedIndex);
            }

            if (indexList.Count < 3)
            {
                // Pads the list with zeros until it holds exactly three entries; the break stops
                // the padding at three.
                for (int i = 0; i < 3; i++)
                {
                    indexList.Add(0);

                    if (indexList.Count == 3)
                    {
                        break;
                    }
                }

                for (int i = 0; i < indexList.Count; i++)
                {
                    switch (i)
                    {
                        case 0:
                            {
                                sortByComboBox1.ComboBox.SelectedIndex = indexList[i];
                                break;
                            }
                        case 1:
                            {
                                sortByComboBox2.ComboBox.SelectedIndex = indexList[i];
                                break;
                            }
                        case 2:
                            {
                                sortByComboBox3.ComboBox.SelectedIndex = indexList[i];
                                break;
                            }
                    }
                }
            }

            // Box 3 is checked before box 2, so box 2's value is compared while box 3 can still
            // match it.
            if (sortByComboBox3.ComboBox.SelectedIndex == sortByComboBox2.ComboBox.SelectedIndex || sortByComboBox3.ComboBox.SelectedIndex == sortByComboBox1.ComboBox.SelectedIndex)
            {
                sortByComboBox3.ComboBox.SelectedIndex = 0;
            }


            if (sortByComboBox2.ComboBox.SelectedIndex == sortByComboBox1.ComboBox.SelectedIndex)
            {
                sortByComboBox2.ComboBox.SelectedIndex = 0;
            }

        }

        /// <summary>
        /// Writes the criteria into the filter record. It sets the current division, the cached
        /// report type with code "037001", the current user and the public flag. Slots 01 to 12 are
        /// written as strings in the order PredefinedCriterialComboBox_SelectionChanged reads them,
        /// and slots 13 to 60 are emptied.
        /// </summary>
        protected override ReportFilterCriteria SetFilterCriteria()
        {
            if (FilterCriteria == null)
            {
                FilterCriteria = new ReportFilterCriteria();
            }

            FilterCriteria.Division = UserContext.CurrentDivision;
            FilterCriteria.ReportType = CachedData.ReportTypeList.Where(rt => rt.Code == "037001").FirstOrDefault();
            FilterCriteria.User = UserContext.CurrentUser;
            FilterCriteria.PublicFlag = (bool)publicCheckBox.IsChecked;
            FilterCriteria.Criteria01 = _searchCriteria.CellNumber.ToString();
            FilterCriteria.Criteria02 = _searchCriteria.WorkOrderWorkCenterLoadingDateOptionsEnum.ToString();
            // Dates are written in the current culture's format and read back with
            // Convert.ToDateTime, which uses the current culture as well.
            FilterCriteria.Criteria03 = _searchCriteria.DateRangeFrom.ToString();
            FilterCriteria.Criteria04 = _searchCriteria.DateRangeTo.ToString();
            // Division, WorkCenter and WorkOrderStatus are read here, and only their Ids are
            // stored; an Id of 0 is read back as none.
            FilterCriteria.Criteria05 = _searchCriteria.Division.Id.ToString();
            FilterCriteria.Criteria06 = _searchCriteria.WorkOrderWorkCenterSortOptionsEnumOne.ToString();
            FilterCriteria.Criteria07 = _searchCriteria.WorkOrderWorkCenterSortOptionsEnumTwo.ToString();
            FilterCriteria.Criteria08 = _searchCriteria.WorkOrderWorkCenterSortOptionsEnumThree.ToString();
            FilterCriteria.Criteria09 = _searchCriteria.WorkOrderWorkCenterStatusEnum.ToString();
            FilterCriteria.Criteria10 = _searchCriteria.CommonViewOptionsEnum.ToString();
            FilterCriteria.Criteria11 = _searchCriteria.WorkCenter.Id.ToString();
            FilterCriteria.Criteria12 = _searchCriteria.WorkOrderStatus.Id.ToString();
            FilterCriteria.Criteria13 = String.Empty;
            FilterCriteria.Criteria14 = String.Empty;
            FilterCriteria.Criteria15 = String.Empty;
            FilterCriteria.Criteria16 = String.Empty;
            FilterCriteria.Criteria17 = String.Empty;
            FilterCriteria.Criteria18 = String.Empty;
            FilterCriteria.Criteria19 = String.Empty;
            FilterCriteria.Criteria20 = String.Empty;
            FilterCriteria.Criteria21 = String.Empty;
            FilterCriteria.Criteria22 = String.Empty;
            FilterCriteria.Criteria23 = String.Empty;
            FilterCriteria.Criteria24 = String.Empty;
            FilterCriteria.Criteria25 = String.Empty;
            FilterCriteria.Criteria26 = String.Empty;
            FilterCriteria.Criteria27 = String.Empty;
            FilterCriteria.Criteria28 = String.Empty;
            FilterCriteria.Criteria29 = String.Empty;
            FilterCriteria.Criteria30 = String.Empty;
            FilterCriteria.Criteria31 = String.Empty;
            FilterCriteria.Criteria32 = String.Empty;
            FilterCriteria.Criteria33 = String.Empty;
            FilterCriteria.Criteria34 = String.Empty;
            FilterCriteria.Criteria35 = String.Empty;
            FilterCriteria.Criteria36 = String.Empty;
            FilterCriteria.Criteria37 = String.Empty;
            FilterCriteria.Criteria38 = String.Empty;
            FilterCriteria.Criteria39 = String.Empty;
            FilterCriteria.Criteria40 = String.Empty;
            FilterCriteria.Criteria41 = String.Empty;
            FilterCriteria.Criteria42 = String.Empty;
            FilterCriteria.Criteria43 = String.Empty;
            FilterCriteria.Criteria44 = String.Empty;
            FilterCriteria.Criteria45 = String.Empty;
            FilterCriteria.Criteria46 = String.Empty;
            FilterCriteria.Criteria47 = String.Empty;
            FilterCriteria.Criteria48 = String.Empty;
            FilterCriteria.Criteria49 = String.Empty;
            FilterCriteria.Criteria50 = String.Empty;
            FilterCriteria.Criteria51 = String.Empty;
            FilterCriteria.Criteria52 = String.Empty;
            FilterCriteria.Criteria53 = String.Empty;
            FilterCriteria.Criteria54 = String.Empty;
            FilterCriteria.Criteria55 = String.Empty;
            FilterCriteria.Criteria56 = String.Empty;
            FilterCriteria.Criteria57 = String.Empty;
            FilterCriteria.Criteria58 = String.Empty;
            FilterCriteria.Criteria59 = String.Empty;
            FilterCriteria.Criteria60 = String.Empty;

            return FilterCriteria;
        }

        /// <summary>
        /// Saves FilterCriteria through the manager while IsProcessing is true. On an exception it
        /// shows the error and returns false so the caller stops. It returns true when there is no
        /// record or no manager.
        /// </summary>
        protected override bool SaveReportFilterCriteriaData()
        {
            if (FilterCriteria != null && _reportFilterCriterialManager != null)
            {
                IsProcessing = true;

                try
                {
                    _reportFilterCriterialManager.Save(FilterCriteria);
                }
                catch (Exception ex)
                {
                    Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveReportFilterCriteriaErrorDialogMessage", ex.ToString()));

                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Deletes the current filter after confirmation. On success it removes the filter from the
        /// list and clears the combo box selection and FilterCriteria while IsProcessing is true,
        /// then restores the default control values.
        /// </summary>
        protected override void DeleteCriteria()
        {
            if (FilterCriteria != null && ConfirmDeleteCriteria())
            {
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
        /// Deletes through the manager with the same flag and error pattern as saving. The guard
        /// checks the list rather than FilterCriteria, which DeleteCriteria has already checked.
        /// </summary>
        protected override bool DeleteReportFilterCriteriaData()
        {
            if (_reportFilterCriteria != null && _reportFilterCriterialManager != null)
            {
                IsProcessing = true;

                try
                {
                    _reportFilterCriterialManager.Delete(FilterCriteria);
                }
                catch (Exception ex)
                {
                    Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteReportFilterCriteriaErrorDialogMessage", ex.ToString()));

                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Selecting a work center starts a search at once. A cleared selection, such as the one
        /// set by SetControlDefaultValues, does nothing.
        /// </summary>
        private void WorkCenterListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (workCenterListView.SelectedIndex == -1)
            {
                return;
            }

            Search();
        }

        #endregion
    }
}
