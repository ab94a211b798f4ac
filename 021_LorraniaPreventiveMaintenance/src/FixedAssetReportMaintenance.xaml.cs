/*
 * Drives a WPF query window for fixed assets. The user picks an as-of date, division, department,
 * site, work center, machine category and type, up to three sort keys and a fully-depreciated
 * option, and the search runs through the fixed-asset query manager. Each result DataTable is
 * shown as a grid inside its own closable dock window. One shared search-criteria object is filled
 * from the controls (SetCriteria, SetCriteriaForSearchSave) and written back to them
 * (SetFilterForm). It is also flattened into the string slots Criteria01 to Criteria11 of a
 * ReportFilterCriteria, so named filters can be saved, reloaded from the predefined combo box,
 * replaced and deleted. Division changes reload the dependent lists, while the IsProcessing flag
 * keeps programmatic selection changes from triggering that reload.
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
using Lorrania.BusinessObjects;
using static Lorrania.BusinessObjects.Enums.MiscellaneousDictionary;
using Lorrania.Client.Controls;
using Lorrania.Client.Dictionary;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Persistence.QueryParameters;
using Lorrania.PreventiveMaintenance.Reports.Design;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.Query.Service;

namespace Lorrania.PreventiveMaintenance
{
    public partial class FixedAssetReportMaintenance : LorraniaQueryWindowUserControl
    {
        /// <summary>
        /// Runs the fixed-asset search in SearchData against the shared criteria object.
        /// </summary>
        private IFixedAssetQueryManager _fixedAssetQueryManager;
        /// <summary>
        /// Finds, saves, reloads by Id and deletes the named filters. Several paths test it for
        /// null and then skip their work.
        /// </summary>
        private IReportFilterCriteriaManager _reportFilterCriterialManager;
        /// <summary>
        /// Division whose departments, sites and work centers fill the combos. Null selects the
        /// full cached lists, and a value equal to the user's current division also selects the
        /// cached lists.
        /// </summary>
        private Division _division;
        /// <summary>
        /// Report type found by code "052001". Its Id is stamped on every filter written by
        /// SetFilterCriteria.
        /// </summary>
        private ReportType _reportType;
        /// <summary>
        /// Backing list of the predefined-criteria combo box. Save, SaveAs and DeleteCriteria edit
        /// it in place, so the combo follows without a reload.
        /// </summary>
        private ObservableCollection<ReportFilterCriteria> _reportFilterCriteria;
        /// <summary>
        /// Single criteria object reused for every search and save. Each fill starts with ResetAll,
        /// so no value carries over from the previous run.
        /// </summary>
        private FixedAssetReportSearchCriteria _searchCriteria;
        /// <summary>
        /// Dock width of the navigation pane captured before it collapses; Expanded restores it
        /// plus 8.
        /// </summary>
        private double _oldDockSize;

        #region Constructor

        public FixedAssetReportMaintenance()
        {
            InitializeComponent();
        }

        #endregion

        #region Overridden Methods

        /// <summary>
        /// Fetches both managers, sets the module and report codes, seeds _division from the user
        /// context, then creates an empty criteria object and filter before applying the control
        /// defaults.
        /// </summary>
        public override void Initialize()
        {
            _reportFilterCriterialManager = ManagerFactory.GetInstance().GetManager<IReportFilterCriteriaManager>();
            _fixedAssetQueryManager = ManagerFactory.GetInstance().GetManager<IFixedAssetQueryManager>();

            // The module, permission and report group codes are assigned before base.Initialize
            // runs, so they are already in place during that call.
            MaintenanceModuleCode = "811";
            MaintenanceModulePermissionCode = "811001";

            ReportGroupCode = "052";

            // Seeding with the current division makes the department and site loaders take their
            // cached-list branch until the user picks another division.
            _division = UserContext.CurrentDivision;

            base.Initialize();

            // ResetAll clears the fresh criteria object. FilterCriteria starts as a new unsaved
            // record, so Save prompts for a name whenever that record is null or reports IsNew.
            _searchCriteria = new FixedAssetReportSearchCriteria();
            _searchCriteria.ResetAll();
            FilterCriteria = new ReportFilterCriteria();

            // Unchecks both option boxes, selects the current division and today's date, and
            // clears the predefined filter selection.
            SetControlDefaultValues();
        }

        /// <summary>
        /// Fills every filter combo. The work center combo is absent here: within this class it is
        /// filled only from DivisionComboBox_SelectionChanged.
        /// </summary>
        protected override void LoadControlsData()
        {
            LoadDepartmentComboBoxData();
            LoadDivisionComboBox();
            LoadMachineCategoryComboBoxData();
            LoadMachineTypeComboBoxData();
            LoadSearchComboBoxes();
            LoadSiteComboBox();
            LoadPredefinedCriteriaComboBoxesData();
            base.LoadControlsData();
        }

        /// <summary>
        /// Chooses the department source. If _division differs from the current division, the list
        /// comes from FindAllByDivisionId, and a null result leaves it empty. If _division is null,
        /// or equals the current division, the cached full list is used. Example: current division
        /// Id 3 and the user picks Id 5 gives FindAllByDivisionId(5); picking Id 3 again gives
        /// CachedData.DepartmentList.
        /// </summary>
        private void LoadDepartmentComboBoxData()
        {
            // The null test comes first, so the Id comparison is reached only when a division is
            // set.
            if (_division == null || _division.Id != UserContext.CurrentDivision.Id)
            {
                var departmentManager = ManagerFactory.GetInstance().GetManager<IDepartmentManager>();
                var departments = new ObservableCollection<Department>();

                if (_division != null)
                {
                    var list = departmentManager.FindAllByDivisionId(_division.Id);
                    if (list != null)
                    {
                        departments = new ObservableCollection<Department>(list);
                    }

                }
                else
                {
                    departments = CachedData.DepartmentList;
                }

                GenericUtil<Department>.LoadComboBoxCachedData(departments, new[] { departmentComboBox.ComboBox });
            }
            else
            {
                GenericUtil<Department>.LoadComboBoxCachedData(CachedData.DepartmentList, new[] { departmentComboBox.ComboBox });
            }

            // Items are shown and sorted by Name whichever source filled the combo.
            departmentComboBox.DisplayMemberPath = "Name";
            departmentComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
        }

        /// <summary>
        /// The division list always comes from the cache and is never narrowed, sorted by Name.
        /// </summary>
        private void LoadDivisionComboBox()
        {
            GenericUtil<Division>.LoadComboBoxCachedData(CachedData.DivisionList, new[] { divisionComboBox.ComboBox });
            divisionComboBox.DisplayMemberPath = "Name";
            divisionComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
        }

        /// <summary>
        /// IsProcessing is raised around the bind, so DivisionComboBox_SelectionChanged ignores any
        /// selection change raised while this list is being loaded.
        /// </summary>
        private void LoadMachineCategoryComboBoxData()
        {
            IsProcessing = true;
            GenericUtil<MachineCategory>.LoadComboBoxCachedData(CachedData.MachineCategoryList, new[] { machineCategoryComboBox.ComboBox });
            machineCategoryComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            machineCategoryComboBox.ComboBox.DisplayMemberPath = "Description";
            IsProcessing = false;
        }

        /// <summary>
        /// Same pattern as the machine category loader: cached list, sorted and shown by
        /// Description, with IsProcessing held during the bind.
        /// </summary>
        private void LoadMachineTypeComboBoxData()
        {
            IsProcessing = true;
            GenericUtil<MachineType>.LoadComboBoxCachedData(CachedData.MachineTypeList, new[] { machineTypeComboBox.ComboBox });
            machineTypeComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            machineTypeComboBox.ComboBox.DisplayMemberPath = "Description";
            IsProcessing = false;
        }

        /// <summary>
        /// All three sort combos share one dictionary source. SelectedValue is the dictionary Key,
        /// which SetCriteria and SetCriteriaForSearchSave cast to FixedAssestDictionaryEnum, while
        /// the Value text is what the user sees.
        /// </summary>
        private void LoadSearchComboBoxes()
        {
            sortByComboBox1.ComboBox.ItemsSource = FixedAssestDictionary.FixedAssestSearchBy;
            sortByComboBox1.DisplayMemberPath = "Value";
            sortByComboBox1.ComboBox.SelectedValuePath = "Key";

            sortByComboBox2.ComboBox.ItemsSource = FixedAssestDictionary.FixedAssestSearchBy;
            sortByComboBox2.DisplayMemberPath = "Value";
            sortByComboBox2.ComboBox.SelectedValuePath = "Key";

            sortByComboBox3.ComboBox.ItemsSource = FixedAssestDictionary.FixedAssestSearchBy;
            sortByComboBox3.DisplayMemberPath = "Value";
            sortByComboBox3.ComboBox.SelectedValuePath = "Key";
        }

        /// <summary>
        /// Same three-way source choice as the department loader, applied to sites; items are shown
        /// and sorted by Description.
        /// </summary>
        private void LoadSiteComboBox()
        {
            if (_division == null || _division.Id != UserContext.CurrentDivision.Id)
            {
                var siteManager = ManagerFactory.GetInstance().GetManager<ISiteManager>();
                var sites = new ObservableCollection<Site>();

                if (_division != null)
                {
                    var list = siteManager.FindAllByDivisionId(_division.Id);
                    if (list != null)
                    {
                        sites = new ObservableCollection<Site>(list);
                    }

                }
                else
                {
                    sites = CachedData.SiteList;
                }

                GenericUtil<Site>.LoadComboBoxCachedData(sites, new[] { siteComboBox.ComboBox });
            }
            else
            {
                GenericUtil<Site>.LoadComboBoxCachedData(CachedData.SiteList, new[] { siteComboBox.ComboBox });
            }

            siteComboBox.DisplayMemberPath = "Description";
            siteComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
        }

        /// <summary>
        /// Same three-way source choice as the department loader, applied to work centers. It runs
        /// only when the division selection changes, so the combo stays empty until then.
        /// </summary>
        private void LoadWorkCenterComboBox()
        {
            if (_division == null || _division.Id != UserContext.CurrentDivision.Id)
            {
                var workCenterManager = ManagerFactory.GetInstance().GetManager<IWorkCenterManager>();
                var workCenters = new ObservableCollection<WorkCenter>();

                if (_division != null)
                {
                    var list = workCenterManager.FindAllByDivisionId(_division.Id);
                    if (list != null)
                    {
                        workCenters = new ObservableCollection<WorkCenter>(list);
                    }

                }
                else
                {
                    workCenters = CachedData.WorkCenterList;
                }

                GenericUtil<WorkCenter>.LoadComboBoxCachedData(workCenters, new[] { workCenterComboBox.ComboBox });
            }
            else
            {
                GenericUtil<WorkCenter>.LoadComboBoxCachedData(CachedData.WorkCenterList, new[] { workCenterComboBox.ComboBox });
            }

            workCenterComboBox.DisplayMemberPath = "Description";
            workCenterComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
        }

        /// <summary>
        /// Clears ItemsSource first, so a missing manager or a null result leaves the combo empty
        /// rather than showing a stale list. Filters are requested by report type code "052001",
        /// the current division Id and the current user Id.
        /// </summary>
        private void LoadPredefinedCriteriaComboBoxesData()
        {
            IsProcessing = true;
            predefinedCriterialComboBox.ItemsSource = null;
            if (_reportFilterCriterialManager != null)
            {
                List<ReportFilterCriteria> reportFilterCriteria = _reportFilterCriterialManager.FindByCondition("052001", UserContext.CurrentDivision.Id, UserContext.CurrentUser.Id);
                if (reportFilterCriteria != null)
                {
                    // Wrapping the result in an ObservableCollection held by _reportFilterCriteria
                    // lets later Add, Insert and Remove calls show up in the combo directly.
                    _reportFilterCriteria = new ObservableCollection<ReportFilterCriteria>(reportFilterCriteria);
                    predefinedCriterialComboBox.ItemsSource = _reportFilterCriteria;
                    predefinedCriterialComboBox.DisplayMemberPath = "ReportFilterName";
                    predefinedCriterialComboBox.Sort("ReportFilterName", ListSortDirection.Ascending);
                }
            }
            IsProcessing = false;
        }
        /// <summary>
        /// Decodes a saved filter into the criteria object and then into the controls. Slot layout:
        /// 01 date, 02 department Id, 03 division Id, 04 fully-depreciated flag, 05 machine
        /// category Id, 06 machine type Id, 07 site Id, 08 to 10 sort enum names, 11 work center
        /// Id. This is the same layout SetFilterCriteria writes.
        /// </summary>
        private void PredefinedCriterialComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var cbSender = (LorraniaComboBox)e.OriginalSource;
            // A null selection, such as the one DeleteCriteria sets, skips decoding and leaves the
            // controls as they are.
            if (cbSender.SelectedItem != null)
            {
                FilterCriteria = cbSender.SelectedItem as ReportFilterCriteria;
                // Resetting before the slots are read means fields not stored in the filter start
                // from their reset state.
                _searchCriteria.ResetAll();

                try
                {
                    _searchCriteria.ReportFilterCriteriaPK = FilterCriteria.ReportFilterCriteriaPK;
                    _searchCriteria.FilterName = FilterCriteria.ReportFilterName;
                    // A null foreign key makes .Value throw, which lands in the catch below.
                    _searchCriteria.DivisionPK = FilterCriteria.DivisionFK.Value;
                    _searchCriteria.ReportTypePK = FilterCriteria.ReportTypeFK.Value;
                    _searchCriteria.PublicSearch = FilterCriteria.PublicFlag.Value;
                    _searchCriteria.UserPK = FilterCriteria.UserFK.Value;

                    _searchCriteria.AsOfDate = Convert.ToDateTime(FilterCriteria.Criteria01);
                    // An Id missing from the cached list yields null through FirstOrDefault, so
                    // that combo ends with no selection. Slot text that is not a number makes
                    // Convert.ToInt32 throw.
                    _searchCriteria.Department = CachedData.DepartmentList.Where(d => d.Id == Convert.ToInt32(FilterCriteria.Criteria02)).FirstOrDefault();
                    _searchCriteria.Division = CachedData.DivisionList.Where(d => d.Id == Convert.ToInt32(FilterCriteria.Criteria03)).FirstOrDefault();
                    _searchCriteria.IncludeFullyDepreciatedAssets = Convert.ToBoolean(FilterCriteria.Criteria04);
                    _searchCriteria.MachineCategory = CachedData.MachineCategoryList.Where(mc => mc.Id == Convert.ToInt32(FilterCriteria.Criteria05)).FirstOrDefault();
                    _searchCriteria.MachineType = CachedData.MachineTypeList.Where(mt => mt.Id == Convert.ToInt32(FilterCriteria.Criteria06)).FirstOrDefault();
                    _searchCriteria.Site = CachedData.SiteList.Where(s => s.Id == Convert.ToInt32(FilterCriteria.Criteria07)).FirstOrDefault();
                    // Enum.Parse needs the exact member name that ToString wrote in
                    // SetFilterCriteria; any other text throws.
                    _searchCriteria.FixedAssestDictionaryOneEnum = (FixedAssestDictionaryEnum)Enum.Parse(typeof(FixedAssestDictionaryEnum), FilterCriteria.Criteria08);
                    _searchCriteria.FixedAssestDictionaryTwoEnum = (FixedAssestDictionaryEnum)Enum.Parse(typeof(FixedAssestDictionaryEnum), FilterCriteria.Criteria09);
                    _searchCriteria.FixedAssestDictionaryThreeEnum = (FixedAssestDictionaryEnum)Enum.Parse(typeof(FixedAssestDictionaryEnum), FilterCriteria.Criteria10);
                    _searchCriteria.WorkCenter = CachedData.WorkCenterList.Where(wc => wc.Id == Convert.ToInt32(FilterCriteria.Criteria11)).FirstOrDefault();

                    // Runs only when every slot decoded, so a failed decode never reaches the
                    // controls.
                    SetFilterForm();
                }
                catch (Exception ex)
                {
                    // Any decode failure shows the exception text. FilterCriteria stays set to the
                    // chosen item, and the criteria object keeps whatever was filled before the
                    // failure.
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableToOpenReportFilterCriteriaErrorDialogMessage", ex.ToString()));
                }
            }
        }

        /// <summary>
        /// Copies each criteria field into its control. IsProcessing is raised so that setting the
        /// division combo does not reload the department, site and work center lists; the saved
        /// selections go into whatever lists are currently bound.
        /// </summary>
        protected override void SetFilterForm()
        {
            IsProcessing = true;
            datePicker.Value = _searchCriteria.AsOfDate;
            departmentComboBox.ComboBox.SelectedItem = _searchCriteria.Department;
            divisionComboBox.ComboBox.SelectedItem = _searchCriteria.Division;
            includeFullyDepreciatedAssetsCheckBox.IsChecked = _searchCriteria.IncludeFullyDepreciatedAssets;
            machineCategoryComboBox.ComboBox.SelectedItem = _searchCriteria.MachineCategory;
            machineTypeComboBox.ComboBox.SelectedItem = _searchCriteria.MachineType;
            siteComboBox.ComboBox.SelectedItem = _searchCriteria.Site;
            // SelectedValue is matched against each dictionary Key, so the enum value itself
            // selects the entry.
            sortByComboBox1.ComboBox.SelectedValue = _searchCriteria.FixedAssestDictionaryOneEnum;
            sortByComboBox2.ComboBox.SelectedValue = _searchCriteria.FixedAssestDictionaryTwoEnum;
            sortByComboBox3.ComboBox.SelectedValue = _searchCriteria.FixedAssestDictionaryThreeEnum;
            workCenterComboBox.ComboBox.SelectedItem = _searchCriteria.WorkCenter;
            publicCheckBox.IsChecked = _searchCriteria.PublicSearch;
            FilterName = _searchCriteria.FilterName;
            IsProcessing = false;
        }

        /// <summary>
        /// Ignored while IsProcessing is set. Otherwise it records the chosen division and reloads
        /// the three dependent lists. Clearing the division makes _division null, which brings back
        /// the full cached lists.
        /// </summary>
        private void DivisionComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            _division = divisionComboBox.ComboBox.SelectedItem as Division;

            LoadDepartmentComboBoxData();
            LoadSiteComboBox();
            LoadWorkCenterComboBox();
        }

        /// <summary>
        /// Resets the option boxes, report type, division, date and predefined selection. Sort
        /// choices and the other combos are left as they were.
        /// </summary>
        protected override void SetControlDefaultValues()
        {
            replaceCurrentWindowCheckBox.IsChecked = false;
            includeFullyDepreciatedAssetsCheckBox.IsChecked = false;
            // _reportType is null if no cached type has this code; SetFilterCriteria later reads
            // its Id.
            _reportType = CachedData.ReportTypeList.Where(rt => rt.Code == "052001").FirstOrDefault();
            // The division is selected only when the user context and its current division both
            // exist.
            if (UserContext != null && UserContext.CurrentDivision != null)
            {
                divisionComboBox.ComboBox.SelectedItem = UserContext.CurrentDivision;
            }
            datePicker.Value = DateTime.Today;
            predefinedCriterialComboBox.SelectedItem = null;
        }

        /// <summary>
        /// Closes the window unless AccessPrivilege is explicitly true; both false and unset close
        /// it.
        /// </summary>
        protected override void SetControlsStatus()
        {
            if (MaintenancePermission.AccessPrivilege == false || !MaintenancePermission.AccessPrivilege.HasValue)
            {
                CloseWindow();
            }
        }

        /// <summary>
        /// Print is enabled only while at least one result window is in the group. It is called
        /// after a result is shown and after a result window closes.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            printButton.IsEnabled = (mainDockWindowGroup.Items.Count > 0);
        }

        /// <summary>
        /// Search is never blocked here; missing date and sort values are filled in by
        /// CorrectSearchData during SetCriteria.
        /// </summary>
        protected override bool ValidateSearchData()
        {
            return true;
        }

        /// <summary>
        /// ShowDockWindow has already placed the new window in mainDockWindowGroup; this method
        /// keeps DockWindows in step. With replace unchecked the window is appended. With replace
        /// checked it overwrites the selected entry, or the last entry when none is selected, or is
        /// appended when the list is empty. Example: with three windows and index 1 selected, entry
        /// 1 is replaced; with none selected, entry 2 is replaced.
        /// </summary>
        protected override void DisplayResult(object resultData)
        {
            var data = resultData as DataTable;
            DockWindow = ShowDockWindow(data);
            // The handler removes the window from the group and moves the selection when the user
            // closes it.
            DockWindow.Closing += DockWindow_Closing;
            if (replaceCurrentWindowCheckBox.IsChecked.Value == false)
            {
                DockWindows.Add(DockWindow);
            }
            else
            {
                // -1 marks that no entry is selected yet.
                int curIndex = -1;
                for (int index = 0; index < DockWindows.Count; index++)
                {
                    if (DockWindows[index].IsSelected)
                    {
                        curIndex = index;
                        break;
                    }
                }

                if (curIndex != -1)
                {
                    DockWindows.RemoveAt(curIndex);
                    DockWindows.Insert(curIndex, DockWindow);
                }
                else if (DockWindows.Count > 0)
                {
                    curIndex = DockWindows.Count - 1;
                    DockWindows.RemoveAt(curIndex);
                    DockWindows.Insert(curIndex, DockWindow);
                }
                else
                {
                    DockWindows.Add(DockWindow);
                }
            }

            SetMainButtonsStatus();
        }

        /// <summary>
        /// Removes the closing window from the group and selects the one before it. Example:
        /// closing index 2 selects index 1. Closing index 0 gives -1, which is clamped to 0. A
        /// window not found also ends at 0.
        /// </summary>
        void DockWindow_Closing(object sender, CancelSourceRoutedEventArgs e)
        {
            // Sets CloseChildWindow and records the closing window in DockWindow before the group
            // is adjusted.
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
        /// Refreshes the criteria from the controls, then hands them to the fixed-asset query
        /// manager.
        /// </summary>
        protected override object SearchData()
        {
            SetCriteria();
            return _fixedAssetQueryManager.FindByCondition(_searchCriteria);
        }

        private void SetCriteria()
        {
            // Fills the date and the three sort combos first, so the datePicker.Value.Value read
            // and the enum casts below do not meet null values.
            CorrectSearchData();
            // The loaded filter's name is carried across ResetAll, so a search does not lose it.
            string filterName = _searchCriteria.FilterName;
            _searchCriteria.ResetAll();
            _searchCriteria.FilterName = filterName;
            _searchCriteria.PublicSearch = publicCheckBox.IsChecked.Value;
            if (datePicker != null)
            {
                _searchCriteria.AsOfDate = datePicker.Value.Value;
            }

            // A combo with no selection leaves its criteria field as ResetAll left it.
            if (departmentComboBox.ComboBox.SelectedItem != null)
            {
                _searchCriteria.Department = departmentComboBox.ComboBox.SelectedItem as Department;
            }
            if (divisionComboBox.ComboBox.SelectedItem != null)
            {
                _searchCriteria.Division = divisionComboBox.ComboBox.SelectedItem as Division;
            }
            if (machineCategoryComboBox.ComboBox.SelectedItem != null)
            {
                _searchCriteria.MachineCategory = machineCategoryComboBox.ComboBox.SelectedItem as MachineCategory;
            }
            if (machineTypeComboBox.ComboBox.SelectedItem != null)
            {
                _searchCriteria.MachineType = machineTypeComboBox.ComboBox.SelectedItem as MachineType;
            }
            if (siteComboBox.ComboBox.SelectedItem != null)
            {
                _searchCriteria.Site = siteComboBox.ComboBox.SelectedItem as Site;
            }
            if (workCenterComboBox.ComboBox.SelectedItem != null)
            {
                _searchCriteria.WorkCenter = workCenterComboBox.ComboBox.SelectedItem as WorkCenter;
            }
            _searchCriteria.IncludeFullyDepreciatedAssets = includeFullyDepreciatedAssetsCheckBox.IsChecked.Value;
            // Each cast unboxes the selected Key, which CorrectSearchData has ensured is present.
            _searchCriteria.FixedAssestDictionaryOneEnum = (FixedAssestDictionaryEnum)sortByComboBox1.ComboBox.SelectedValue;
            _searchCriteria.FixedAssestDictionaryTwoEnum = (FixedAssestDictionaryEnum)sortByComboBox2.ComboBox.SelectedValue;
            _searchCriteria.FixedAssestDictionaryThreeEnum = (FixedAssestDictionaryEnum)sortByComboBox3.ComboBox.SelectedValue;

            // Writes the corrected values back into the controls, so the screen shows exactly what
            // was searched.
            SetFilterForm();
        }

        /// <summary>
        /// Builds a data grid over the table's DefaultView with 19 fixed columns, wraps it in a
        /// grid, a content control and a dock window, and places that window in
        /// mainDockWindowGroup. It then makes the group and its parent panel visible and selects
        /// the new window.
        /// </summary>
        private LorraniaDockWindow ShowDockWindow(DataTable displayData)
        {
            var dataList = new LorraniaDataGrid();
            // Reordering a column saves the user's grid preferences right away.
            dataList.ColumnDisplayIndexChanged += new EventHandler<DataGridColumnEventArgs>(DataGrid_ColumnDisplayIndexChanged);
            dataList.HorizontalAlignment = HorizontalAlignment.Stretch;
            dataList.VerticalAlignment = VerticalAlignment.Stretch;
            dataList.Margin = new Thickness(10, 10, 10, 10);
            dataList.ItemsSource = displayData.DefaultView;
            // Clearing first means only the columns inserted below appear, in that order.
            dataList.Columns.Clear();

            // colIndex is incremented before each later insert, so the columns take positions 0 to
            // 18 in listing order.
            int colIndex = 0;
            var fixedAssetDesc = new LorraniaDataGridTextColumn();
            fixedAssetDesc.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            fixedAssetDesc.ColumnMode = ColumnMode.Other;
            // Each binding path must match a column name in the query's DataTable; an unmatched
            // path leaves the cells blank instead of throwing.
            fixedAssetDesc.Binding = new Binding("FixedAsset_Description");
            fixedAssetDesc.Width = DataGridLength.Auto;
            dataList.Columns.Insert(colIndex, fixedAssetDesc);

            colIndex++;
            var machineDesc = new LorraniaDataGridTextColumn();
            machineDesc.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Machine"));
            machineDesc.ColumnMode = ColumnMode.Other;
            machineDesc.Binding = new Binding("Machine_MachineDescription");
            machineDesc.Width = DataGridLength.Auto;
            dataList.Columns.Insert(colIndex, machineDesc);

            colIndex++;
            var siteDesc = new LorraniaDataGridTextColumn();
            siteDesc.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Site"));
            siteDesc.ColumnMode = ColumnMode.Other;
            siteDesc.Binding = new Binding("Site_Description");
            siteDesc.Width = DataGridLength.Auto;
            dataList.Columns.Insert(colIndex, siteDesc);

            colIndex++;
            var departmentDesc = new LorraniaDataGridTextColumn();
            departmentDesc.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Department"));
            departmentDesc.ColumnMode = ColumnMode.Other;
            departmentDesc.Binding = new Binding("Department_Name");
            departmentDesc.Width = DataGridLength.Auto;
            dataList.Columns.Insert(colIndex, departmentDesc);

            colIndex++;
            var workCenterDesc = new LorraniaDataGridTextColumn();
            workCenterDesc.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkCenter"));
            workCenterDesc.ColumnMode = ColumnMode.Other;
            workCenterDesc.Binding = new Binding("WorkCenter_Description");
            workCenterDesc.Width = DataGridLength.Auto;
            dataList.Columns.Insert(colIndex, workCenterDesc);

            colIndex++;
            var machineTypeDesc = new LorraniaDataGridTextColumn();
            machineTypeDesc.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MachineType"));
            machineTypeDesc.ColumnMode = ColumnMode.Other;
            machineTypeDesc.Binding = new Binding("MachineType_Description");
            machineTypeDesc.Width = DataGridLength.Auto;
            dataList.Columns.Insert(colIndex, machineTypeDesc);

            colIndex++;
            var machineCategoryDesc = new LorraniaDataGridTextColumn();
            machineCategoryDesc.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("FixedAssetReportMaintenance", "MachineCategory"));
            machineCategoryDesc.ColumnMode = ColumnMode.Other;
            machineCategoryDesc.Binding = new Binding("MachineCategory_Description");
            machineCategoryDesc.Width = DataGridLength.Auto;
            dataList.Columns.Insert(colIndex, machineCategoryDesc);

            colIndex++;
            // Currency, decimal and date column types format the money, count and date fields
            // respectively.
            var fixedAssetPurchasePrice = new LorraniaDataGridCurrencyColumn();
            fixedAssetPurchasePrice.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("MachineFixedAssetMaintenance", "PurchasePriceLabel"));
            fixedAssetPurchasePrice.ColumnMode = ColumnMode.Other;
            fixedAssetPurchasePrice.Binding = new Binding("FixedAsset_PurchasePrice");
            fixedAssetPurchasePrice.Width = DataGridLength.Auto;
            dataList.Columns.Insert(colIndex, fixedAssetPurchasePrice);

            colIndex++;
            var fixedAssetAdditionalCost = new LorraniaDataGridCurrencyColumn();
            fixedAssetAdditionalCost.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("MachineFixedAssetMaintenance", "AdditionalCostLabel"));
            fixedAssetAdditionalCost.ColumnMode = ColumnMode.Other;
            fixedAssetAdditionalCost.Binding = new Binding("FixedAsset_AdditionalCost");
            fixedAssetAdditionalCost.Width = DataGridLength.Auto;
            dataList.Columns.Insert(colIndex, fixedAssetAdditionalCost);

            colIndex++;
            var fixedAssetEconomicLife = new LorraniaDataGridDecimalColumn();
            fixedAssetEconomicLife.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("MachineFixedAssetMaintenance", "EconomicLifeLabel"));
            fixedAssetEconomicLife.ColumnMode = ColumnMode.Other;
            fixedAssetEconomicLife.Binding = new Binding("FixedAsset_EconomicLife");
            fixedAssetEconomicLife.Width = DataGridLength.Auto;
            dataList.Columns.Insert(colIndex, fixedAssetEconomicLife);

            colIndex++;
            var fixedAssetResidualValue = new LorraniaDataGridCurrencyColumn();
            fixedAssetResidualValue.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("MachineFixedAssetMaintenance", "ResidualValueLabel"));
            fixedAssetResidualValue.ColumnMode = ColumnMode.Other;
            fixedAssetResidualValue.Binding = new Binding("FixedAsset_ResidualValue");
            fixedAssetResidualValue.Width = DataGridLength.Auto;
            dataList.Columns.Insert(colIndex, fixedAssetResidualValue);

            colIndex++;
            var fixedAssetServiceStartDate = new LorraniaDataGridDateColumn();
            fixedAssetServiceStartDate.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("MachineFixedAssetMaintenance", "ServiceStartDateLabel"));
            fixedAssetServiceStartDate.ColumnMode = ColumnMode.Other;
            fixedAssetServiceStartDate.Binding = new Binding("FixedAsset_ServiceStartDate");
            fixedAssetServiceStartDate.Width = DataGridLength.Auto;
            dataList.Columns.Insert(colIndex, fixedAssetServiceStartDate);

            colIndex++;
            var fixedAssetFullDepreciatedDate = new LorraniaDataGridDateColumn();
            fixedAssetFullDepreciatedDate.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("MachineFixedAssetMaintenance", "FullDepreciatedDateLabel"));
            fixedAssetFullDepreciatedDate.ColumnMode = ColumnMode.Other;
            fixedAssetFullDepreciatedDate.Binding = new Binding("FixedAsset_FullDepreciatedDate");
            fixedAssetFullDepreciatedDate.Width = DataGridLength.Auto;
            dataList.Columns.Insert(colIndex, fixedAssetFullDepreciatedDate);

            colIndex++;
            var fixedAssetMonthsOfDepreciation = new LorraniaDataGridDecimalColumn();
            fixedAssetMonthsOfDepreciation.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("MachineFixedAssetMaintenance", "MonthsOfDepreciationLabel"));
            fixedAssetMonthsOfDepreciation.ColumnMode = ColumnMode.Other;
            fixedAssetMonthsOfDepreciation.Binding = new Binding("FixedAsset_MonthsOfDepreciation");
            fixedAssetMonthsOfDepreciation.Width = DataGridLength.Auto;
            dataList.Columns.Insert(colIndex, fixedAssetMonthsOfDepreciation);

            colIndex++;
            var fixedAssetMonthsDepreciated = new LorraniaDataGridDecimalColumn();
            fixedAssetMonthsDepreciated.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("MachineFixedAssetMaintenance", "MonthsDepreciatedLabel"));
            fixedAssetMonthsDepreciated.ColumnMode = ColumnMode.Other;
            fixedAssetMonthsDepreciated.Binding = new Binding("FixedAsset_MonthsDepreciated");
            fixedAssetMonthsDepreciated.Width = DataGridLength.Auto;
            dataList.Columns.Insert(colIndex, fixedAssetMonthsDepreciated);

            colIndex++;
            var fixedAssetMonthlyDepreciation = new LorraniaDataGridCurrencyColumn();
            fixedAssetMonthlyDepreciation.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("MachineFixedAssetMaintenance", "MonthlyDepreciationLabel"));
            fixedAssetMonthlyDepreciation.ColumnMode = ColumnMode.Other;
            fixedAssetMonthlyDepreciation.Binding = new Binding("FixedAsset_MonthlyDepreciation");
            fixedAssetMonthlyDepreciation.Width = DataGridLength.Auto;
            dataList.Columns.Insert(colIndex, fixedAssetMonthlyDepreciation);

            colIndex++;
            var fixedAssetAccumulatedDepreciation = new LorraniaDataGridCurrencyColumn();
            fixedAssetAccumulatedDepreciation.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("MachineFixedAssetMaintenance", "AccumulatedDepreciationLabel"));
            fixedAssetAccumulatedDepreciation.ColumnMode = ColumnMode.Other;
            fixedAssetAccumulatedDepreciation.Binding = new Binding("FixedAsset_AccumulatedDepreciation");
            fixedAssetAccumulatedDepreciation.Width = DataGridLength.Auto;
            dataList.Columns.Insert(colIndex, fixedAssetAccumulatedDepreciation);

            colIndex++;
            var fixedAssetRepairCostTotal = new LorraniaDataGridCurrencyColumn();
            fixedAssetRepairCostTotal.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("MachineFixedAssetMaintenance", "RepairCostTotalLabel"));
            fixedAssetRepairCostTotal.ColumnMode = ColumnMode.Other;
            fixedAssetRepairCostTotal.Binding = new Binding("FixedAsset_RepairCostTotal");
            fixedAssetRepairCostTotal.Width = DataGridLength.Auto;
            dataList.Columns.Insert(colIndex, fixedAssetRepairCostTotal);

            colIndex++;
            var comments = new LorraniaDataGridTextColumn();
            comments.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Comments"));
            comments.ColumnMode = ColumnMode.Other;
            // The Comments column binds to WorkOrderAssembly_Comment in the result table.
            comments.Binding = new Binding("WorkOrderAssembly_Comment");
            comments.Width = DataGridLength.Auto;
            dataList.Columns.Insert(colIndex, comments);

            // Saved column layout is looked up under this name, so the name must be set before
            // LoadUserPreferences.
            dataList.Name = "WorkOrderBOMReport";
            dataList.LoadUserPreferences();

            var grid = new LorraniaGrid();
            grid.HorizontalAlignment = HorizontalAlignment.Stretch;
            grid.VerticalAlignment = VerticalAlignment.Stretch;
            grid.Children.Add(dataList);
            Grid.SetColumn(dataList, 0);
            Grid.SetRow(dataList, 0);

            var content = new LorraniaContentControl();
            content.Content = grid;

            var dockWindow = new LorraniaDockWindow();
            dockWindow.CloseButtonVisibility = Visibility.Visible;
            dockWindow.Header = LorraniaGUILanguage.GetGUIText("Common", "Result");
            dockWindow.Content = content;

            // The window is appended when replace is unchecked or the group is empty. Otherwise it
            // takes the place of the selected item at the same position.
            if (replaceCurrentWindowCheckBox.IsChecked.Value == false || mainDockWindowGroup.Items.Count == 0)
            {
                mainDockWindowGroup.Items.Add(dockWindow);
            }
            else
            {
                int curIndex = mainDockWindowGroup.SelectedIndex;
                mainDockWindowGroup.Items.RemoveAt(curIndex);
                mainDockWindowGroup.Items.Insert(curIndex, dockWindow);
            }

            // The group and its parent split panel may start collapsed; the first result makes
            // both visible.
            if (mainDockWindowGroup.Visibility == Visibility.Collapsed)
            {
                mainDockWindowGroup.Visibility = Visibility.Visible;
            }

            var mainPanel = mainDockWindowGroup.Parent as LorraniaSplitPanel;
            if (mainPanel != null && mainPanel.Visibility == Visibility.Collapsed)
            {
                mainPanel.Visibility = Visibility.Visible;
            }

            // Selecting and focusing the window brings the new result to the front.
            dockWindow.IsSelected = true;
            dockWindow.FocusContent();
            return dockWindow;
        }

        /// <summary>
        /// The sender is the grid whose columns moved; its current layout is saved.
        /// </summary>
        private void DataGrid_ColumnDisplayIndexChanged(object sender, DataGridColumnEventArgs e)
        {
            var dataGrid = sender as LorraniaDataGrid;
            dataGrid.SaveUserPreferences();
        }

        /// <summary>
        /// Only report type code "052001" produces a FixedAssetReport. A null report division, a
        /// null report or any other code returns null.
        /// </summary>
        protected override LorraniaReport CreateReport(ReportDivision reportDivision)
        {
            LorraniaReport report = null;

            if (reportDivision != null)
            {
                Report selectedReport = reportDivision.Report;
                if (selectedReport != null)
                {
                    ReportType reportType = selectedReport.ReportType;
                    switch (reportType.Code)
                    {
                        case "052001":
                            report = new FixedAssetReport();
                            break;
                    }
                }
            }

            return report;
        }

        /// <summary>
        /// The report prints the data of the currently selected result grid, not a fresh query.
        /// </summary>
        protected override object LoadReportData(ReportDivision reportDivision)
        {
            return GetCurrentDataTable(reportDivision);
        }

        /// <summary>
        /// Returns null when no result grid is selected.
        /// </summary>
        private DataTable GetCurrentDataTable(ReportDivision reportDivision)
        {
            LorraniaDataGrid currentDataGrid = GetSelectedLorraniaDataGrid();
            if (currentDataGrid == null)
            {
                return null;
            }

            // DataView.Table is the grid's own table rather than a copy. The report therefore gets
            // every row in table order, ignoring the view's sort or filter, and the rename also
            // applies to the grid's table.
            var currentView = currentDataGrid.ItemsSource as DataView;
            DataTable data = currentView.Table;
            data.TableName = "ReportDataTable";
            return data;
        }

        /// <summary>
        /// The as-of date is passed as a short date string in the current culture.
        /// </summary>
        protected override void SetReportParameters(LorraniaReport report)
        {
            report.Parameters["AsOfDate"].Value = datePicker.Value.Value.ToShortDateString();
        }

        /// <summary>
        /// When the pane is collapsed and its previous width differs from the stored size, the
        /// current dock size is recorded and the pane is expanded again.
        /// </summary>
        private void NavigationPane_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (!searchCriteriaNavigationPane.IsExpanded)
            {
                if (e.PreviousSize.Width != _oldDockSize)
                {
                    _oldDockSize = DockSite.GetDockSize(navigationPane);
                    searchCriteriaNavigationPane.IsExpanded = true;
                }
            }
        }

        /// <summary>
        /// Stores the current dock width, then shrinks the dock to the collapsed width plus 8.
        /// </summary>
        private void SearchCriteriaNavigationPane_Collapsed(object sender, RoutedEventArgs e)
        {
            _oldDockSize = DockSite.GetDockSize(navigationPane);
            DockSite.SetDockSize(navigationPane, searchCriteriaNavigationPane.CollapsedWidth + 8);
        }

        /// <summary>
        /// Restores the width stored on collapse, plus 8.
        /// </summary>
        private void SearchCriteriaNavigationPane_Expanded(object sender, RoutedEventArgs e)
        {
            DockSite.SetDockSize(navigationPane, _oldDockSize + 8);
        }

        /// <summary>
        /// Opens or closes all six filter expanders together.
        /// </summary>
        protected override void SetExpansion(bool p)
        {
            departmentExpander.IsExpanded = p;
            machineCategoryExpander.IsExpanded = p;
            machineTypeExpander.IsExpanded = p;
            optionsExpander.IsExpanded = p;
            siteExpander.IsExpanded = p;
            workCenterExpander.IsExpanded = p;
        }

        /// <summary>
        /// Fills the blanks before a search or save. A missing date becomes today, and the three
        /// sort choices are compacted upward, padded and checked for duplicates.
        /// </summary>
        protected override void CorrectSearchData()
        {
            var sortChoicesNotNull = new List<int>();

            if (datePicker.Value == null)
            {
                datePicker.Value = DateTime.Today;
            }

            // Only combos with a selection (index above -1) are collected, in order 1, 2, 3.
            if (sortByComboBox1.ComboBox.SelectedIndex > -1)
            {
                sortChoicesNotNull.Add(sortByComboBox1.ComboBox.SelectedIndex);
            }

            if (sortByComboBox2.ComboBox.SelectedIndex > -1)
            {
                sortChoicesNotNull.Add(sortByComboBox2.ComboBox.SelectedIndex);
            }

            if (sortByComboBox3.ComboBox.SelectedIndex > -1)
            {
                sortChoicesNotNull.Add(sortByComboBox3.ComboBox.SelectedIndex);
            }

            // Pads the list with index 0 up to three entries, then assigns them in order to combos
            // 1 to 3. Example: combo 1 empty, combo 2 at 2, combo 3 at 4 gives [2, 4], padded to
            // [2, 4, 0]; combos become 2, 4 and 0. With all three already selected, nothing is
            // reassigned.
            if (sortChoicesNotNull.Count < 3)
            {
                for (int i = 0; i < 3; i++)
                {
                    sortChoicesNotNull.Add(0);
                    if (sortChoicesNotNull.Count == 3)
                    {
                        break;
                    }
                }

                for (int i = 0; i < sortChoicesNotNull.Count; i++)
                {
                    switch (i)
                    {
                        case 0:
                            sortByComboBox1.ComboBox.SelectedIndex = sortChoicesNotNull[i];
                            break;
                        case 1:
                            sortByComboBox2.ComboBox.SelectedIndex = sortChoicesNotNull[i];
                            break;
                        case 2:
                            sortByComboBox3.ComboBox.SelectedIndex = sortChoicesNotNull[i];
                            break;
                    }
                }
            }

            // Duplicates are checked by index: combo 3 against both others first, then combo 2
            // against combo 1. Example: indexes 0, 0, 0 set combo 3 to None, then combo 2 to None.
            if (sortByComboBox3.ComboBox.SelectedIndex == sortByComboBox2.ComboBox.SelectedIndex || sortByComboBox3.ComboBox.SelectedIndex == sortByComboBox1.ComboBox.SelectedIndex)
            {
                sortByComboBox3.ComboBox.SelectedValue = FixedAssestDictionaryEnum.None;
            }

            if (sortByComboBox2.ComboBox.SelectedIndex == sortByComboBox1.ComboBox.SelectedIndex)
            {
                sortByComboBox2.ComboBox.SelectedValue = FixedAssestDictionaryEnum.None;
            }

            base.CorrectSearchData();
        }

        /// <summary>
        /// Saves the current controls into the selected filter, or into a new named filter when
        /// none exists or the current one is unsaved.
        /// </summary>
        protected override void Save()
        {
            if (FilterCriteria == null || FilterCriteria.IsNew)
            {
                // A null name means the user cancelled the dialog, so nothing is saved.
                string name = UIManager.UIManager.ShowNameDialog();

                if (name == null)
                {
                    return;
                }

                FilterCriteria = new ReportFilterCriteria();
                FilterCriteria.ReportFilterName = name;
            }

            SetCriteriaForSearchSave();
            FilterCriteria = SetFilterCriteria();

            int curIndex = -1;
            // For an existing filter, it is marked changed and its list position is remembered so
            // the reloaded copy can take that place.
            if (!FilterCriteria.IsNew)
            {
                FilterCriteria.IsChanged = true;
                curIndex = _reportFilterCriteria.IndexOf(FilterCriteria);
            }

            // On failure, SaveReportFilterCriteriaData has already shown the error, so the list is
            // left untouched.
            if (!SaveReportFilterCriteriaData())
            {
                return;
            }

            // The stored copy is reloaded by Id, so the list and combo hold what the manager
            // returns.
            FilterCriteria = _reportFilterCriterialManager.FindById(FilterCriteria.Id);
            // Replaces the entry at the remembered position, or appends a new one.
            if (curIndex > -1)
            {
                _reportFilterCriteria.RemoveAt(curIndex);
                _reportFilterCriteria.Insert(curIndex, FilterCriteria);
            }
            else
            {
                _reportFilterCriteria.Add(FilterCriteria);
            }

            // Selects the saved filter in the predefined combo.
            predefinedCriterialComboBox.SelectedItem = FilterCriteria;
        }

        /// <summary>
        /// Always creates a new filter under a prompted name, leaving the currently selected one
        /// unchanged, and appends it to the list.
        /// </summary>
        protected override void SaveAs()
        {
            string name = UIManager.UIManager.ShowNameDialog();

            if (name == null)
            {
                return;
            }

            FilterCriteria = new ReportFilterCriteria();
            FilterCriteria.ReportFilterName = name;

            SetCriteriaForSearchSave();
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
        /// Fills the criteria from the controls for saving. Unlike SetCriteria, it keeps no filter
        /// name and writes nothing back to the controls. It resets both before and after
        /// CorrectSearchData, so the criteria start empty whatever state that call leaves.
        /// </summary>
        private void SetCriteriaForSearchSave()
        {
            _searchCriteria.ResetAll();
            CorrectSearchData();
            _searchCriteria.ResetAll();
            if (datePicker.Value != null)
            {
                _searchCriteria.AsOfDate = datePicker.Value.Value;
            }

            if (departmentComboBox.ComboBox.SelectedItem != null)
            {
                _searchCriteria.Department = departmentComboBox.ComboBox.SelectedItem as Department;
            }
            if (divisionComboBox.ComboBox.SelectedItem != null)
            {
                _searchCriteria.Division = divisionComboBox.ComboBox.SelectedItem as Division;
            }
            if (machineCategoryComboBox.ComboBox.SelectedItem != null)
            {
                _searchCriteria.MachineCategory = machineCategoryComboBox.ComboBox.SelectedItem as MachineCategory;
            }
            if (machineTypeComboBox.ComboBox.SelectedItem != null)
            {
                _searchCriteria.MachineType = machineTypeComboBox.ComboBox.SelectedItem as MachineType;
            }
            if (siteComboBox.ComboBox.SelectedItem != null)
            {
                _searchCriteria.Site = siteComboBox.ComboBox.SelectedItem as Site;
            }
            if (workCenterComboBox.ComboBox.SelectedItem != null)
            {
                _searchCriteria.WorkCenter = workCenterComboBox.ComboBox.SelectedItem as WorkCenter;
            }
            _searchCriteria.FixedAssestDictionaryOneEnum = (FixedAssestDictionaryEnum)sortByComboBox1.ComboBox.SelectedValue;
            _searchCriteria.FixedAssestDictionaryTwoEnum = (FixedAssestDictionaryEnum)sortByComboBox2.ComboBox.SelectedValue;
            _searchCriteria.FixedAssestDictionaryThreeEnum = (FixedAssestDictionaryEnum)sortByComboBox3.ComboBox.SelectedValue;
            _searchCriteria.IncludeFullyDepreciatedAssets = includeFullyDepreciatedAssetsCheckBox.IsChecked.Value;
            _searchCriteria.PublicSearch = publicCheckBox.IsChecked.Value;
        }

        /// <summary>
        /// Flattens the criteria into the filter's string slots. A null filter is replaced by a new
        /// one first.
        /// </summary>
        protected override ReportFilterCriteria SetFilterCriteria()
        {
            if (FilterCriteria == null)
            {
                FilterCriteria = new ReportFilterCriteria();
            }

            // The record's Division is the user's current division, while Criteria03 stores the
            // division chosen in the combo.
            FilterCriteria.Division = UserContext.CurrentDivision;
            FilterCriteria.ReportTypeFK = _reportType.Id;
            FilterCriteria.User = UserContext.CurrentUser;
            FilterCriteria.PublicFlag = publicCheckBox.IsChecked.Value;
            // AsOfDate.ToString uses the current culture, and Convert.ToDateTime parses it back
            // with the same culture on reload.
            FilterCriteria.Criteria01 = _searchCriteria.AsOfDate.ToString();
            // Id is read directly on each of these selections, so each must be set when this runs.
            FilterCriteria.Criteria02 = _searchCriteria.Department.Id.ToString();
            FilterCriteria.Criteria03 = _searchCriteria.Division.Id.ToString();
            FilterCriteria.Criteria04 = _searchCriteria.IncludeFullyDepreciatedAssets.ToString();
            FilterCriteria.Criteria05 = _searchCriteria.MachineCategory.Id.ToString();
            FilterCriteria.Criteria06 = _searchCriteria.MachineType.Id.ToString();
            FilterCriteria.Criteria07 = _searchCriteria.Site.Id.ToString();
            // Sort choices are stored as enum member names, which Enum.Parse reads back.
            FilterCriteria.Criteria08 = _searchCriteria.FixedAssestDictionaryOneEnum.ToString();
            FilterCriteria.Criteria09 = _searchCriteria.FixedAssestDictionaryTwoEnum.ToString();
            FilterCriteria.Criteria10 = _searchCriteria.FixedAssestDictionaryThreeEnum.ToString();
            FilterCriteria.Criteria11 = _searchCriteria.WorkCenter.Id.ToString();
            // Slots 12 to 60 are cleared, so a reused record keeps no old values in them.
            FilterCriteria.Criteria12 = string.Empty;
            FilterCriteria.Criteria13 = string.Empty;
            FilterCriteria.Criteria14 = string.Empty;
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
        /// Returns true without saving when the filter or manager is null. On a thrown exception it
        /// shows the error and returns false. IsProcessing is cleared on both paths.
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
                catch (Exception exception)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveReportFilterCriteriaErrorDialogMessage", exception.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Asks for confirmation, deletes the record, then removes it from the list. A cancel or a
        /// failed delete leaves everything in place. The selection is cleared under IsProcessing
        /// before the defaults are restored.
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
        /// Deletes FilterCriteria through the manager. A thrown exception shows the error and
        /// returns false; otherwise, including when the list or manager is null, it returns true.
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
                catch (Exception exception)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteReportFilterCriteriaErrorDialogMessage", exception.ToString()));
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
