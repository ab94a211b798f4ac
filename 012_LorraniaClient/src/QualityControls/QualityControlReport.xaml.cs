/*
 * Builds a quality control search form and shows its results. It fills the filter combo boxes from
 * cached or division-specific lists, turns the current control values into the shared
 * QualityControlSearchCriteria, runs it through the query manager and shows each returned
 * DataTable in a dock window grid whose rows open the quality control editor. Saved filters
 * round-trip through ReportFilterCriteria: SetQCCriteriaForSearchSave and SetFilterCriteria write
 * the form into numbered string slots Criteria01 to Criteria30, and the predefined criteria
 * selection handler parses the same slots back before SetFilterForm pushes them onto the controls.
 * The _division field decides which customers, departments, users, vendors and work centers the
 * dependent combo boxes offer. Printing takes the data table behind the selected result grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using System.ComponentModel;

using Lorrania;
using Lorrania.Controls;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Persistence;
using Lorrania.Persistence.QueryParameters;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.UIManager;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.Query.Service;

namespace Lorrania.Client.QualityControls
{
    /// <summary>
    /// Interaction logic for QualityControlReport.xaml
    /// </summary>
    public partial class QualityControlReport : LorraniaQueryWindowUserControl
    {
        /// <summary>
        /// Managers are fetched from ManagerFactory in Initialize and stay null until then. Every
        /// loader, search and save path that touches them therefore depends on Initialize having
        /// run. Only the report filter criteria manager is null-checked before use.
        /// </summary>
        private IItemManager _itemManager = null;
        private IReportTypeManager _reportTypeManager = null;
        private IReportFilterCriteriaManager _reportFilterCriterialManager = null;
        private IQualityControlManager _qualityControlManager = null;
        private IQualityControlQueryManager _qualityControlQueryManager = null;

        /// <summary>
        /// Backing list for the predefined criteria combo box. Save, SaveAs and DeleteCriteria edit
        /// it in place, so the combo box follows without reloading from the manager.
        /// </summary>
        private ObservableCollection<ReportFilterCriteria> _reportFilterCriteria = null;
        /// <summary>
        /// Lazily filled list of every work center, taken from the work center manager rather than
        /// the cache. It is loaded once, on first need, when no division or a non-current division
        /// is chosen.
        /// </summary>
        private ObservableCollection<WorkCenter> _workCenterCollection = null;

        /// <summary>
        /// One criteria object is reused for every search and every save. Each builder calls
        /// ResetAll before filling it, so any field the controls leave unset falls back to its
        /// reset value instead of keeping a value from an earlier run.
        /// </summary>
        private QualityControlSearchCriteria _searchCriteria;

        /// <summary>
        /// Division whose data the dependent combo boxes show. Null means no division is selected,
        /// and the loaders then use whole lists. If it equals the user's current division, the
        /// loaders use the current-division caches. Any other value makes them query or filter by
        /// its Id.
        /// </summary>
        private Division _division = null;
        /// <summary>
        /// Item picked through the item search dialog or restored from a saved filter. The part
        /// number text box only displays it. Both criteria builders read this field, not the typed
        /// text.
        /// </summary>
        private Item _item = null;

        /// <summary>
        /// Dock width remembered before the search pane collapses and reapplied when it expands. It
        /// starts at double.MaxValue so that no real previous width matches it in
        /// NavigationPane_SizeChanged before the first collapse.
        /// </summary>
        private double _oldDockSize = double.MaxValue;

        public QualityControlReport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets up the managers, the empty filter list and a reset criteria object, then calls the
        /// base Initialize last, so anything the base runs from there already sees these fields.
        /// </summary>
        public override void Initialize()
        {
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _reportFilterCriterialManager = ManagerFactory.GetInstance().GetManager<IReportFilterCriteriaManager>();
            _reportTypeManager = ManagerFactory.GetInstance().GetManager<IReportTypeManager>();
            _qualityControlManager = ManagerFactory.GetInstance().GetManager<IQualityControlManager>();
            _qualityControlQueryManager = ManagerFactory.GetInstance().GetManager<IQualityControlQueryManager>();

            _reportFilterCriteria = new ObservableCollection<ReportFilterCriteria>();
            _searchCriteria = new QualityControlSearchCriteria();
            _searchCriteria.ResetAll();
            // Group code is set before base.Initialize, so the base class already has it during
            // its own setup.
            ReportGroupCode = "045";

            // Starting from the current division makes each loader take its current-division
            // branch and use the cached current-division lists until the user picks another
            // division.
            _division = UserContext.CurrentDivision;

            base.Initialize();
        }

        /// <summary>
        /// Fills every filter combo box. SetControlDefaultValues selects customer entries by index
        /// and expects these lists to be filled already.
        /// </summary>
        protected override void LoadControlsData()
        {
            LoadCustomerComboboxes();
            LoadDateOptionsComboBox();
            LoadDepartmentComboBox();
            LoadDispositionTypeComboBox();
            LoadDivisionComboBox();
            LoadFailureTypeComboBox();
            LoadPredefinedCriteriaComboBoxesData();
            LoadSortOptionComboBoxes();
            LoadUserComboBoxes();
            LoadVendorComboboxes();
            LoadWorkCenterComboBox();
        }

        /// <summary>
        /// Picks the customer source in three cases. With no division, all active parties from the
        /// cache are used. With a non-current division, the party manager is queried by division
        /// Id, and a null result leaves an empty list. With the current division, the cached
        /// current-division parties are used. Both range boxes are then loaded and sorted by Name.
        /// </summary>
        private void LoadCustomerComboboxes()
        {
            // Both range ends receive the same list and the same Name sort. This is what lets
            // CorrectSearchData compare their selected indexes as positions in one ordering.
            ComboBox[] customerComboBoxes = new ComboBox[2] { customerRangeFromComboBox.ComboBox, customerRangeToComboBox.ComboBox };

            // Load New Data
            if (_division == null || _division.Id != UserContext.CurrentDivision.Id)
            {
                ObservableCollection<Party> customers = new ObservableCollection<Party>();
                IPartyManager partyManager = ManagerFactory.GetInstance().GetManager<IPartyManager>();

                if (_division != null)
                {
                    List<Party> parties = partyManager.FindByDivisionId(_division.Id);
                    if (parties != null)
                    {
                        customers = new ObservableCollection<Party>(parties);
                    }
                }
                else
                {
                    customers = CachedData.PartyActiveList;
                }

                Lorrania.Client.Util.GenericUtil<Party>.LoadCustomerComboBoxCachedData(customers, customerComboBoxes);
            }
            else
            {
                Lorrania.Client.Util.GenericUtil<Party>.LoadCustomerComboBoxCachedData(CachedData.PartyFromCurrentDivisionList, customerComboBoxes);
            }

            customerRangeFromComboBox.DisplayMemberPath = "Name";
            customerRangeToComboBox.DisplayMemberPath = "Name";

            customerRangeFromComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
            customerRangeToComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));

        }

        /// <summary>
        /// Items are key/value pairs. Value is displayed and Key becomes SelectedValue, which both
        /// criteria builders cast to QCDateRangeOptionsEnum, so the keys must be values of that
        /// enum.
        /// </summary>
        private void LoadDateOptionsComboBox()
        {
            dateOptionsComboBox.ComboBox.ItemsSource = Lorrania.Client.Dictionary.QualityControlDictionary.QCDateRangeOptions;
            dateOptionsComboBox.DisplayMemberPath = "Value";
            dateOptionsComboBox.ComboBox.SelectedValuePath = "Key";
        }

        /// <summary>
        /// Departments for a non-current division come from filtering the cached full list by
        /// DivisionFK, with no manager call. With no division the full cached list is used, and
        /// with the current division its own cached list is used.
        /// </summary>
        private void LoadDepartmentComboBox()
        {
            ObservableCollection<Department> departments = new ObservableCollection<Department>();

            if (_division == null)
            {
                departments = CachedData.DepartmentList;
            }
            else if (_division.Id != UserContext.CurrentDivision.Id)
            {
                ObservableCollection<Department> xx = CachedData.DepartmentList;
                List<Department> deps = xx.Where(d => d.DivisionFK == _division.Id).ToList();
                if (deps != null)
                {
                    departments = new ObservableCollection<Department>(deps);
                }
            }
            else
            {
                departments = CachedData.DepartmentFromCurrentDivisionList;
            }

            Lorrania.Client.Util.GenericUtil<Department>.LoadComboBoxCachedData(departments, new ComboBox[] { departmentComboBox });

            SetupDepartmentComboBox();
        }

        /// <summary>
        /// Sorts the department drop-down by Name and rebuilds its grid columns as Code, Name and
        /// the department's division name, in that order. The running index i keeps each insert at
        /// the next position.
        /// </summary>
        private void SetupDepartmentComboBox()
        {
            departmentComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
            departmentComboBox.DisplayMemberPath = "Name";
            departmentComboBox.Columns.Clear();
            int i = 0;

            LorraniaDataGridTextColumn departmentCodeColumn = new LorraniaDataGridTextColumn();
            departmentCodeColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Code"));
            departmentCodeColumn.ColumnMode = ColumnMode.Tight;
            departmentCodeColumn.Binding = new Binding("Code");
            departmentCodeColumn.Width = DataGridLength.Auto;
            departmentComboBox.Columns.Insert(i, departmentCodeColumn);
            i++;

            LorraniaDataGridTextColumn departmentNameColumn = new LorraniaDataGridTextColumn();
            departmentNameColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Name"));
            departmentNameColumn.ColumnMode = ColumnMode.Tight;
            departmentNameColumn.Binding = new Binding("Name");
            departmentNameColumn.Width = DataGridLength.Auto;
            departmentComboBox.Columns.Insert(i, departmentNameColumn);
            i++;

            LorraniaDataGridTextColumn departmentDivisionNameColumn = new LorraniaDataGridTextColumn();
            departmentDivisionNameColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Division"));
            departmentDivisionNameColumn.ColumnMode = ColumnMode.Tight;
            departmentDivisionNameColumn.Binding = new Binding("Division.Name");
            departmentDivisionNameColumn.Width = DataGridLength.Auto;
            departmentComboBox.Columns.Insert(i, departmentDivisionNameColumn);
            i++;

        }

        /// <summary>
        /// Loads all cached divisions sorted by name. Selecting one drives
        /// DivisionComboBox_SelectionChanged, which refilters the dependent boxes.
        /// </summary>
        private void LoadDivisionComboBox()
        {
            GenericUtil<Division>.LoadComboBoxCachedData(CachedData.DivisionList, new ComboBox[] { divisionComboBox.ComboBox });
            divisionComboBox.DisplayMemberPath = "Name";
            divisionComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
        }

        private void LoadDispositionTypeComboBox()
        {
            GenericUtil<DispositionType>.LoadComboBoxCachedData(CachedData.DispositionTypeList, new ComboBox[] { dispositionTypeComboBox.ComboBox });
            dispositionTypeComboBox.DisplayMemberPath = "Description";
            dispositionTypeComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
        }

        private void LoadFailureTypeComboBox()
        {
            GenericUtil<FailureType>.LoadComboBoxCachedData(CachedData.FailureTypeList, new ComboBox[] { failureTypeComboBox.ComboBox });
            failureTypeComboBox.DisplayMemberPath = "Description";
            failureTypeComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
        }

        /// <summary>
        /// Reloads the saved filters for the current division and current user under the report
        /// type code also used by SetFilterCriteria and CreateReport. ItemsSource is cleared first,
        /// so a missing manager or a null result leaves the box empty. IsProcessing stays raised
        /// during the swap, and handlers such as SearchItemButton_Click return early while it is
        /// set.
        /// </summary>
        private void LoadPredefinedCriteriaComboBoxesData()
        {
            IsProcessing = true;
            predefinedCriterialComboBox.ItemsSource = null;
            if (_reportFilterCriterialManager != null)
            {
                // The lookup uses UserContext.CurrentDivision, not _division, so changing the
                // division combo box does not change which saved filters are offered.
                IList<ReportFilterCriteria> result = _reportFilterCriterialManager.FindByCondition("045001", UserContext.CurrentDivision.Id, UserContext.CurrentUser.Id);
                if (result != null)
                {
                    _reportFilterCriteria = new ObservableCollection<ReportFilterCriteria>(result);
                    predefinedCriterialComboBox.ItemsSource = _reportFilterCriteria;
                    predefinedCriterialComboBox.DisplayMemberPath = "ReportFilterName";
                    predefinedCriterialComboBox.Sort("ReportFilterName", System.ComponentModel.ListSortDirection.Ascending);
                }
            }
            IsProcessing = false;
        }

        /// <summary>
        /// Both sort boxes share one options source. Their Key values are cast to QCSortOptionsEnum
        /// by the criteria builders and compared by index in CorrectSearchData.
        /// </summary>
        private void LoadSortOptionComboBoxes()
        {
            sortByComboBox1.ComboBox.ItemsSource = Lorrania.Client.Dictionary.QualityControlDictionary.QCSortOptions;
            sortByComboBox1.DisplayMemberPath = "Value";
            sortByComboBox1.ComboBox.SelectedValuePath = "Key";
            sortByComboBox2.ComboBox.ItemsSource = Lorrania.Client.Dictionary.QualityControlDictionary.QCSortOptions;
            sortByComboBox2.DisplayMemberPath = "Value";
            sortByComboBox2.ComboBox.SelectedValuePath = "Key";
        }

        /// <summary>
        /// Uses the same three-way source choice as the customer loader, with users queried through
        /// the user manager for a non-current division. The list is sorted by FirstName but shows
        /// FullName.
        /// </summary>
        private void LoadUserComboBoxes()
        {
            if (_division == null || _division.Id != UserContext.CurrentDivision.Id)
            {
                ObservableCollection<User> users = new ObservableCollection<User>();
                IUserManager userManager = ManagerFactory.GetInstance().GetManager<IUserManager>();

                if (_division != null)
                {
                    List<User> usrs = userManager.FindByDivisionId(_division.Id);
                    if (usrs != null)
                    {
                        users = new ObservableCollection<User>(usrs);
                    }
                }
                else
                {
                    users = CachedData.UserList;
                }

                Lorrania.Client.Util.GenericUtil<User>.LoadComboBoxCachedData(users, new ComboBox[] { userFromComboBox.ComboBox });
            }
            else
            {
                Lorrania.Client.Util.GenericUtil<User>.LoadComboBoxCachedData(CachedData.UserFromCurrentDivisionList, new ComboBox[] { userFromComboBox.ComboBox });
            }

            userFromComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("FirstName", System.ComponentModel.ListSortDirection.Ascending));
            userFromComboBox.ComboBox.DisplayMemberPath = "FullName";

        }

        /// <summary>
        /// Mirrors LoadCustomerComboboxes but goes through the vendor loader of GenericUtil into
        /// the single vendor box, sorted by Name.
        /// </summary>
        private void LoadVendorComboboxes()
        {
            // Load new data
            if (_division == null || _division.Id != UserContext.CurrentDivision.Id)
            {
                IPartyManager partyManager = ManagerFactory.GetInstance().GetManager<IPartyManager>();
                ObservableCollection<Party> parties = new ObservableCollection<Party>();

                if (_division != null)
                {
                    List<Party> prts = partyManager.FindByDivisionId(_division.Id);
                    if (prts != null)
                    {
                        parties = new ObservableCollection<Party>(prts);
                    }
                }
                else
                {
                    parties = CachedData.PartyActiveList;
                }

                Lorrania.Client.Util.GenericUtil<Party>.LoadVendorComboBoxCachedData(parties, new ComboBox[] { vendorComboBox.ComboBox });
            }
            else
            {
                Lorrania.Client.Util.GenericUtil<Party>.LoadVendorComboBoxCachedData(CachedData.PartyFromCurrentDivisionList, new ComboBox[] { vendorComboBox.ComboBox });
            }

            vendorComboBox.DisplayMemberPath = "Name";
            vendorComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));

        }

        /// <summary>
        /// With no division, all work centers are shown. With a non-current division, the same full
        /// list is filtered by DivisionFK. With the current division, the cached current-division
        /// list is used. The full list is fetched at most once and kept in _workCenterCollection.
        /// </summary>
        private void LoadWorkCenterComboBox()
        {
            ObservableCollection<WorkCenter> workCenters = new ObservableCollection<WorkCenter>();

            if (_division == null)
            {
                if (_workCenterCollection == null)
                {
                    LoadWorkCenterCollection();
                }

                workCenters = _workCenterCollection;
            }
            else if (_division.Id != UserContext.CurrentDivision.Id)
            {
                if (_workCenterCollection == null)
                {
                    LoadWorkCenterCollection();
                }

                ObservableCollection<WorkCenter> xx = _workCenterCollection;
                List<WorkCenter> wcs = xx.Where(wc => wc.DivisionFK == _division.Id).ToList();
                if (wcs != null)
                {
                    workCenters = new ObservableCollection<WorkCenter>(wcs);
                }
            }
            else
            {
                workCenters = CachedData.WorkCenterFromCurrentDivisionList;
            }

            Lorrania.Client.Util.GenericUtil<WorkCenter>.LoadComboBoxCachedData(workCenters, new ComboBox[] { workCenterComboBox.ComboBox });
            workCenterComboBox.DisplayMemberPath = "Description";
            workCenterComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
        }

        /// <summary>
        /// Replaces the cached full work center list with a fresh FindAll result.
        /// </summary>
        private void LoadWorkCenterCollection()
        {
            IWorkCenterManager workCenterManager = ManagerFactory.GetInstance().GetManager<IWorkCenterManager>();
            _workCenterCollection = new ObservableCollection<WorkCenter>(workCenterManager.FindAll());
        }

        /// <summary>
        /// IsProcessing stays raised while the base setup and the default values run, so handlers
        /// that check it skip the selection changes these steps cause.
        /// </summary>
        protected override void SetupControls()
        {
            IsProcessing = true;
            base.SetupControls();
            SetControlDefaultValues();
            IsProcessing = false;
        }

        /// <summary>
        /// Restores the blank form. The customer range covers the whole list, from index 0 to Count
        /// - 1; with no customers, To gets index -1, meaning no selection. The dates run from one
        /// month before today to today. The status, DMR and quantity choices are set to All, all
        /// four search-by sources are on, and the optional combo boxes are cleared with -1.
        /// </summary>
        protected override void SetControlDefaultValues()
        {
            replaceCurrentWindowCheckBox.IsChecked = true;
            predefinedCriterialComboBox.SelectedItem = null;

            customerRangeFromComboBox.ComboBox.SelectedIndex = 0;
            customerRangeToComboBox.ComboBox.SelectedIndex = customerRangeFromComboBox.ComboBox.Items.Count - 1;

            allRadioButton.IsChecked = true;
            closedRadioButton.IsChecked = false;
            openRadioButton.IsChecked = false;

            dateOptionsComboBox.ComboBox.SelectedIndex = 0;
            dateRangePicker.StartDate = DateTime.Today.Date.AddMonths(-1);
            dateRangePicker.EndDate = DateTime.Today.Date;

            searchPartNumberTextBox.Text = string.Empty;
            _item = null;
            userFromComboBox.ComboBox.SelectedIndex = -1;
            workCenterComboBox.ComboBox.SelectedIndex = -1;
            departmentComboBox.SelectedIndex = -1;
            vendorComboBox.ComboBox.SelectedIndex = -1;
            // The division goes back to the user's current division rather than to no division.
            divisionComboBox.ComboBox.SelectedItem = UserContext.CurrentDivision;

            correctiveActionRequiredCheckBox.IsChecked = false;
            correctiveActionTakenCheckBox.IsChecked = false;
            dmrCompletedRadioButton.IsChecked = false;
            openDMRRadioButton.IsChecked = false;
            dmrAllRadioButton.IsChecked = true;
            qtyReceivedEqualsZeroRadioButton.IsChecked = false;
            qtyReceivedGTZeroRadioButton.IsChecked = false;
            qtyReceivedAllRadioButton.IsChecked = true;

            purchaseOrderReceivingCheckBox.IsChecked = true;
            byItemCheckBox.IsChecked = true;
            salesOrderCheckBox.IsChecked = true;
            workOrderCheckBox.IsChecked = true;

            // Default sort choices are positions in the QCSortOptions list; these two indexes
            // differ, so CorrectSearchData leaves both in place.
            sortByComboBox1.ComboBox.SelectedIndex = 1;
            sortByComboBox2.ComboBox.SelectedIndex = 4;
        }

        protected override void SetControlsStatus()
        {
            base.SetControlsStatus();
        }

        /// <summary>
        /// Printing is enabled only while at least one result window exists in the dock group.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            printButton.IsEnabled = mainDockWindowGroup.Items.Count > 0;
        }

        /// <summary>
        /// Loads a saved filter by rebuilding _searchCriteria from its string slots. Booleans are
        /// parsed from the "True"/"False" text that SetFilterCriteria writes. Ids greater than 0
        /// are looked up in cached lists, and an Id of 0 keeps the reset value. Enums are parsed by
        /// name. A null selection, as after DeleteCriteria clears it, does nothing.
        /// </summary>
        private void PredefinedCriterialComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            LorraniaComboBox cb = (LorraniaComboBox)e.OriginalSource;
            if (cb.SelectedItem != null)
            {
                FilterCriteria = cb.SelectedItem as ReportFilterCriteria;
                _searchCriteria = new QualityControlSearchCriteria();
                _searchCriteria.ResetAll();

                // Any failure in the parsing below, such as a null nullable key read through
                // .Value, an unknown enum name or unparsable text, jumps to the catch.
                // SetFilterForm is then skipped and the form keeps its previous values.
                try
                {
                    _searchCriteria.ReportFilterCriteriaPK = FilterCriteria.ReportFilterCriteriaPK;
                    _searchCriteria.FilterName = FilterCriteria.ReportFilterName;
                    _searchCriteria.DivisionPK = FilterCriteria.DivisionFK.Value;
                    _searchCriteria.ReportTypePK = FilterCriteria.ReportTypeFK.Value;
                    _searchCriteria.PublicSearch = FilterCriteria.PublicFlag.Value;
                    _searchCriteria.UserPK = FilterCriteria.UserFK.Value;
                    _searchCriteria.CorrectiveActionRequired = Convert.ToBoolean(FilterCriteria.Criteria01);
                    _searchCriteria.CorrectiveActionTaken = Convert.ToBoolean(FilterCriteria.Criteria02);

                    // Customers and vendors are looked up in PartyList, the full party cache, not
                    // in the division-filtered list the combo boxes hold. Example: a stored "57"
                    // in this slot selects the party whose Id is 57, and "0" leaves the reset
                    // value.
                    if (Convert.ToInt32(FilterCriteria.Criteria03) > 0)
                        _searchCriteria.CustomerRangeFrom = CachedData.PartyList.Where(p => p.Id == Convert.ToInt32(FilterCriteria.Criteria03)).FirstOrDefault();

                    if (Convert.ToInt32(FilterCriteria.Criteria04) > 0)
                        _searchCriteria.CustomerRangeTo = CachedData.PartyList.Where(p => p.Id == Convert.ToInt32(FilterCriteria.Criteria04)).FirstOrDefault();

                    _searchCriteria.QCDateRangeOptionsEnum = (QualityControlDictionary.QCDateRangeOptionsEnum)Enum.Parse(typeof(QualityControlDictionary.QCDateRangeOptionsEnum), FilterCriteria.Criteria05);

                    // A date saved as DateTime.MinValue, meaning none, converts back to
                    // default(DateTime) and is skipped, so the reset value stays.
                    if (Convert.ToDateTime(FilterCriteria.Criteria06) != default(DateTime))
                        _searchCriteria.DateRangeFrom = Convert.ToDateTime(FilterCriteria.Criteria06);

                    if (Convert.ToDateTime(FilterCriteria.Criteria07) != default(DateTime))
                        _searchCriteria.DateRangeTo = Convert.ToDateTime(FilterCriteria.Criteria07);

                    if (Convert.ToInt32(FilterCriteria.Criteria08) > 0)
                        _searchCriteria.Department = CachedData.DepartmentList.Where(d => d.Id == Convert.ToInt32(FilterCriteria.Criteria08)).FirstOrDefault();

                    if (Convert.ToInt32(FilterCriteria.Criteria09) > 0)
                        _searchCriteria.DispositionType = CachedData.DispositionTypeList.Where(d => d.Id == Convert.ToInt32(FilterCriteria.Criteria09)).FirstOrDefault();

                    if (Convert.ToInt32(FilterCriteria.Criteria10) > 0)
                        _searchCriteria.Division = CachedData.DivisionList.Where(d => d.Id == Convert.ToInt32(FilterCriteria.Criteria10)).FirstOrDefault();

                    _searchCriteria.DMRAll = Convert.ToBoolean(FilterCriteria.Criteria11);
                    _searchCriteria.DMRCompleted = Convert.ToBoolean(FilterCriteria.Criteria12);

                    if (Convert.ToInt32(FilterCriteria.Criteria13) > 0)
                        _searchCriteria.FailureType = CachedData.FailureTypeList.Where(f => f.Id == Convert.ToInt32(FilterCriteria.Criteria13)).FirstOrDefault();

                    // The item is fetched through the item manager by Id, not from a cache.
                    if (Convert.ToInt32(FilterCriteria.Criteria14) > 0)
                        _searchCriteria.Item = _itemManager.FindById(Convert.ToInt32(FilterCriteria.Criteria14));

                    _searchCriteria.OpenDMR = Convert.ToBoolean(FilterCriteria.Criteria15);
                    _searchCriteria.QCStatusALL = Convert.ToBoolean(FilterCriteria.Criteria16);
                    _searchCriteria.QCStatusClosed = Convert.ToBoolean(FilterCriteria.Criteria17);
                    _searchCriteria.QCStatusOpen = Convert.ToBoolean(FilterCriteria.Criteria18);
                    _searchCriteria.QtyReceivedAll = Convert.ToBoolean(FilterCriteria.Criteria19);
                    _searchCriteria.QtyReceivedEqualsZero = Convert.ToBoolean(FilterCriteria.Criteria20);
                    _searchCriteria.QtyReceivedGTZero = Convert.ToBoolean(FilterCriteria.Criteria21);
                    _searchCriteria.SearchByItem = Convert.ToBoolean(FilterCriteria.Criteria22);
                    _searchCriteria.SearchByPurchaseOrderReceving = Convert.ToBoolean(FilterCriteria.Criteria23);
                    _searchCriteria.SearchBySalesOrder = Convert.ToBoolean(FilterCriteria.Criteria24);
                    _searchCriteria.SearchByWorkOrder = Convert.ToBoolean(FilterCriteria.Criteria25);
                    _searchCriteria.QCSortOptionsEnumOne = (QualityControlDictionary.QCSortOptionsEnum)Enum.Parse(typeof(QualityControlDictionary.QCSortOptionsEnum), FilterCriteria.Criteria26);
                    _searchCriteria.QCSortOptionsEnumTwo = (QualityControlDictionary.QCSortOptionsEnum)Enum.Parse(typeof(QualityControlDictionary.QCSortOptionsEnum), FilterCriteria.Criteria27);

                    if (Convert.ToInt32(FilterCriteria.Criteria28) > 0)
                        _searchCriteria.Employee = CachedData.UserList.Where(u => u.Id == Convert.ToInt32(FilterCriteria.Criteria28)).FirstOrDefault();

                    if (Convert.ToInt32(FilterCriteria.Criteria29) > 0)
                        _searchCriteria.Vendor = CachedData.PartyList.Where(wos => wos.Id == Convert.ToInt32(FilterCriteria.Criteria29)).FirstOrDefault();

                    if (Convert.ToInt32(FilterCriteria.Criteria30) > 0)
                        _searchCriteria.WorkCenter = CachedData.WorkCenterList.Where(wos => wos.Id == Convert.ToInt32(FilterCriteria.Criteria30)).FirstOrDefault();


                    SetFilterForm();
                }
                catch (Exception exc)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "UnableToOpenReportFilterCriteriaErrorDialogMessage", exc.ToString()));
                }

            }
        }

        /// <summary>
        /// Pushes _searchCriteria onto the controls. Each reference field is read through .Id
        /// without a null check, so this relies on ResetAll leaving placeholder objects whose Id is
        /// 0 rather than nulls. An Id of 0 turns into no selection.
        /// </summary>
        protected override void SetFilterForm()
        {
            // The division is applied first. DivisionComboBox_SelectionChanged reloads the
            // dependent lists and resets their selections, so the customer, department, user,
            // vendor and work center selections have to come after it.
            divisionComboBox.ComboBox.SelectedItem = _searchCriteria.Division.Id != 0 ? _searchCriteria.Division : null;

            allRadioButton.IsChecked = _searchCriteria.QCStatusALL;
            byItemCheckBox.IsChecked = _searchCriteria.SearchByItem;
            closedRadioButton.IsChecked = _searchCriteria.QCStatusClosed;
            correctiveActionRequiredCheckBox.IsChecked = _searchCriteria.CorrectiveActionRequired;
            correctiveActionTakenCheckBox.IsChecked = _searchCriteria.CorrectiveActionTaken;
            customerRangeFromComboBox.ComboBox.SelectedItem = _searchCriteria.CustomerRangeFrom.Id != 0 ? _searchCriteria.CustomerRangeFrom : null;
            customerRangeToComboBox.ComboBox.SelectedItem = _searchCriteria.CustomerRangeTo.Id != 0 ? _searchCriteria.CustomerRangeTo : null;
            dateOptionsComboBox.ComboBox.SelectedValue = _searchCriteria.QCDateRangeOptionsEnum;

            // DateTime.MinValue marks no date and leaves the picker empty instead of showing year
            // 1.
            if (_searchCriteria.DateRangeFrom != DateTime.MinValue)
                dateRangePicker.StartDate = _searchCriteria.DateRangeFrom;
            else
                dateRangePicker.StartDate = null;

            if (_searchCriteria.DateRangeTo != DateTime.MinValue)
                dateRangePicker.EndDate = _searchCriteria.DateRangeTo;
            else
                dateRangePicker.EndDate = null;

            departmentComboBox.SelectedItem = _searchCriteria.Department.Id != 0 ? _searchCriteria.Department : null;
            dispositionTypeComboBox.ComboBox.SelectedItem = _searchCriteria.DispositionType.Id != 0 ? _searchCriteria.DispositionType : null;
            dmrCompletedRadioButton.IsChecked = _searchCriteria.DMRCompleted;
            failureTypeComboBox.ComboBox.SelectedItem = _searchCriteria.FailureType.Id != 0 ? _searchCriteria.FailureType : null;

            // Only an item with a positive Id is kept as the active item. Otherwise the item
            // filter is cleared so the next search ignores it.
            if (_searchCriteria.Item.Id > 0)
            {
                _item = _searchCriteria.Item;
                searchPartNumberTextBox.Text = _item.PartNumber;
            }
            else
            {
                _item = null;
            }

            openDMRRadioButton.IsChecked = _searchCriteria.OpenDMR;
            openRadioButton.IsChecked = _searchCriteria.QCStatusOpen;
            purchaseOrderReceivingCheckBox.IsChecked = _searchCriteria.SearchByPurchaseOrderReceving;
            qtyReceivedAllRadioButton.IsChecked = _searchCriteria.QtyReceivedAll;
            qtyReceivedEqualsZeroRadioButton.IsChecked = _searchCriteria.QtyReceivedEqualsZero;
            qtyReceivedGTZeroRadioButton.IsChecked = _searchCriteria.QtyReceivedGTZero;
            salesOrderCheckBox.IsChecked = _searchCriteria.SearchBySalesOrder;
            // This later assignment decides what the text box shows: the stored item's
            // PartNumberExtend, the same form SearchItemButton_Click displays.
            searchPartNumberTextBox.Text = _searchCriteria.Item.PartNumberExtend;
            sortByComboBox1.ComboBox.SelectedValue = _searchCriteria.QCSortOptionsEnumOne;
            sortByComboBox2.ComboBox.SelectedValue = _searchCriteria.QCSortOptionsEnumTwo;
            userFromComboBox.ComboBox.SelectedItem = _searchCriteria.Employee.Id != 0 ? _searchCriteria.Employee : null;
            vendorComboBox.ComboBox.SelectedItem = _searchCriteria.Vendor.Id != 0 ? _searchCriteria.Vendor : null;
            workCenterComboBox.ComboBox.SelectedItem = _searchCriteria.WorkCenter.Id != 0 ? _searchCriteria.WorkCenter : null;
            workOrderCheckBox.IsChecked = _searchCriteria.SearchByWorkOrder;
            // The public flag comes from the saved record itself rather than from _searchCriteria.
            publicCheckBox.IsChecked = FilterCriteria.PublicFlag.Value;

            FilterName = _searchCriteria.FilterName;
        }

        /// <summary>
        /// Refilters every division-dependent combo box for the new division, where a null
        /// selection means all divisions. It then resets their selections: the full customer range,
        /// and nothing chosen in the other boxes. Selections made before the change may no longer
        /// exist in the new lists.
        /// </summary>
        private void DivisionComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Load new data based on division selected.
            _division = divisionComboBox.ComboBox.SelectedItem as Division;
            LoadCustomerComboboxes();
            LoadDepartmentComboBox();
            LoadUserComboBoxes();
            LoadVendorComboboxes();
            LoadWorkCenterComboBox();

            // IsProcessing is raised only around the selection resets, after the lists are
            // reloaded.
            IsProcessing = true;
            customerRangeFromComboBox.ComboBox.SelectedIndex = 0;
            customerRangeToComboBox.ComboBox.SelectedIndex = customerRangeToComboBox.ComboBox.Items.Count - 1;
            departmentComboBox.SelectedIndex = -1;
            userFromComboBox.ComboBox.SelectedIndex = -1;
            vendorComboBox.ComboBox.SelectedIndex = -1;
            workCenterComboBox.ComboBox.SelectedIndex = -1;
            IsProcessing = false;

        }

        /// <summary>
        /// A search needs at least one source out of purchase order receiving, sales order, work
        /// order and item. If none is checked, the search-by expander is opened to show where the
        /// problem is, an error is shown, and false stops the search.
        /// </summary>
        protected override bool ValidateSearchData()
        {
            if (!purchaseOrderReceivingCheckBox.IsChecked.Value && !salesOrderCheckBox.IsChecked.Value && !workOrderCheckBox.IsChecked.Value && !byItemCheckBox.IsChecked.Value)
            {
                searchByExpander.IsExpanded = true;
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("QualityControlReport", "NoneSearchBySelectedDialogMessage"));

                return false;
            }

            return true;
        }

        /// <summary>
        /// Shows a search result. ShowDockWindow already places the new window in the visible dock
        /// group; this method also keeps the base DockWindows list in step. With replace unchecked,
        /// the window is appended. Otherwise it takes the place of the selected window, or of the
        /// last one if none is selected, or is appended to an empty list. Example: with three
        /// windows and the second selected, index 1 is replaced.
        /// </summary>
        protected override void DisplayResult(object resultData)
        {
            DataTable qualityControls = resultData as DataTable;

            DockWindow = ShowDockWindow(qualityControls);

            // The closing handler removes the window from the dock group and updates the print
            // button.
            DockWindow.Closing += DockWindow_Closing;

            int dockWinIndex;
            int i;
            if (replaceCurrentWindowCheckBox.IsChecked != null && !replaceCurrentWindowCheckBox.IsChecked.Value)
            {
                DockWindows.Add(DockWindow);
            }
            else
            {
                dockWinIndex = -1;
                for (i = 0; i < DockWindows.Count; i++)
                {
                    if (DockWindows[i].IsSelected)
                    {
                        dockWinIndex = i;
                        break;
                    }
                }
                if (dockWinIndex != -1)
                {
                    DockWindows.RemoveAt(dockWinIndex);
                    DockWindows.Insert(dockWinIndex, DockWindow);
                }
                else if (DockWindows.Count > 0)
                {
                    dockWinIndex = DockWindows.Count - 1;
                    DockWindows.RemoveAt(dockWinIndex);
                    DockWindows.Insert(dockWinIndex, DockWindow);
                }
                else
                {
                    DockWindows.Add(DockWindow);
                }
            }
            SetMainButtonsStatus();
        }

        /// <summary>
        /// Removes the closing window from the group and selects the tab before it. Example:
        /// closing the window at index 2 selects index 1. Closing index 0, or a window not found
        /// (-1), leads to an index below 0, which is clamped to 0. The print button state is then
        /// refreshed.
        /// </summary>
        private void DockWindow_Closing(object sender, DevComponents.WpfDock.CancelSourceRoutedEventArgs e)
        {
            CloseChildWindow = true;
            // Search for selected dock window.
            DockWindow = (LorraniaDockWindow)sender;
            int i = mainDockWindowGroup.Items.IndexOf(DockWindow);
            if (i >= 0)
            {
                mainDockWindowGroup.Items.RemoveAt(i);
                i--;
            }
            if (i < 0)
            {
                i = 0;
            }
            mainDockWindowGroup.SelectedIndex = i;
            SetMainButtonsStatus();
        }

        /// <summary>
        /// Builds the criteria from the form and runs the query. DisplayResult reads the returned
        /// object as a DataTable.
        /// </summary>
        protected override object SearchData()
        {
            return _qualityControlQueryManager.FindByCondition(SetQCCriteria());
        }

        /// <summary>
        /// Builds search criteria from the controls. CorrectSearchData runs first, so the customer
        /// range is ordered and the two sort choices differ before anything is read. ResetAll then
        /// clears values left from the last run, and only controls with a selection overwrite the
        /// reset defaults.
        /// </summary>
        private QualityControlSearchCriteria SetQCCriteria()
        {
            CorrectSearchData();
            _searchCriteria.ResetAll();

            if (customerRangeFromComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.CustomerRangeFrom = (Party)customerRangeFromComboBox.ComboBox.SelectedItem;

                // The upper customer bound is set only when it differs from the lower one.
                // Example: From and To both at index 3 sets only CustomerRangeFrom, and
                // CustomerRangeTo keeps its reset value. The save builder instead stores both
                // ends.
                if ((customerRangeToComboBox.ComboBox.SelectedIndex > -1) && (customerRangeFromComboBox.ComboBox.SelectedIndex != customerRangeToComboBox.ComboBox.SelectedIndex))
                    _searchCriteria.CustomerRangeTo = (Party)customerRangeToComboBox.ComboBox.SelectedItem;
            }

            _searchCriteria.QCStatusALL = allRadioButton.IsChecked.Value;
            _searchCriteria.QCStatusClosed = closedRadioButton.IsChecked.Value;
            _searchCriteria.QCStatusOpen = openRadioButton.IsChecked.Value;

            _searchCriteria.QCDateRangeOptionsEnum = (QualityControlDictionary.QCDateRangeOptionsEnum)dateOptionsComboBox.ComboBox.SelectedValue;
            // The end date is used only when a start date is also set. A lone end date is ignored
            // here.
            if (dateRangePicker.StartDate != null)
            {
                _searchCriteria.DateRangeFrom = dateRangePicker.StartDate.Value;

                if (dateRangePicker.EndDate != null)
                    _searchCriteria.DateRangeTo = dateRangePicker.EndDate.Value;
            }

            if (_item != null)
                _searchCriteria.Item = _item;

            if (userFromComboBox.ComboBox.SelectedIndex > -1)
                _searchCriteria.Employee = (User)userFromComboBox.ComboBox.SelectedItem;

            if (workCenterComboBox.ComboBox.SelectedIndex > -1)
                _searchCriteria.WorkCenter = workCenterComboBox.ComboBox.SelectedItem as WorkCenter;

            if (departmentComboBox.SelectedIndex > -1)
                _searchCriteria.Department = departmentComboBox.SelectedItem as Department;

            if (vendorComboBox.ComboBox.SelectedIndex > -1)
                _searchCriteria.Vendor = vendorComboBox.ComboBox.SelectedItem as Party;

            if (dispositionTypeComboBox.ComboBox.SelectedIndex > -1)
                _searchCriteria.DispositionType = (DispositionType)dispositionTypeComboBox.ComboBox.SelectedItem;

            if (divisionComboBox.ComboBox.SelectedIndex > -1)
                _searchCriteria.Division = (Division)divisionComboBox.ComboBox.SelectedItem;

            if (failureTypeComboBox.ComboBox.SelectedIndex > -1)
                _searchCriteria.FailureType = (FailureType)failureTypeComboBox.ComboBox.SelectedItem;

            _searchCriteria.CorrectiveActionRequired = correctiveActionRequiredCheckBox.IsChecked.Value;
            _searchCriteria.CorrectiveActionTaken = correctiveActionTakenCheckBox.IsChecked.Value;
            _searchCriteria.DMRAll = dmrAllRadioButton.IsChecked.Value;
            _searchCriteria.DMRCompleted = dmrCompletedRadioButton.IsChecked.Value;
            _searchCriteria.OpenDMR = openDMRRadioButton.IsChecked.Value;

            _searchCriteria.QtyReceivedAll = qtyReceivedAllRadioButton.IsChecked.Value;
            _searchCriteria.QtyReceivedEqualsZero = qtyReceivedEqualsZeroRadioButton.IsChecked.Value;
            _searchCriteria.QtyReceivedGTZero = qtyReceivedGTZeroRadioButton.IsChecked.Value;

            _searchCriteria.SearchByItem = byItemCheckBox.IsChecked.Value;
            _searchCriteria.SearchByPurchaseOrderReceving = purchaseOrderReceivingCheckBox.IsChecked.Value;
            _searchCriteria.SearchBySalesOrder = salesOrderCheckBox.IsChecked.Value;
            _searchCriteria.SearchByWorkOrder = workOrderCheckBox.IsChecked.Value;

            _searchCriteria.QCSortOptionsEnumOne = (QualityControlDictionary.QCSortOptionsEnum)sortByComboBox1.ComboBox.SelectedValue;
            _searchCriteria.QCSortOptionsEnumTwo = (QualityControlDictionary.QCSortOptionsEnum)sortByComboBox2.ComboBox.SelectedValue;

            return _searchCriteria;
            
        }

        /// <summary>
        /// Builds the result grid over the table's DefaultView and wraps it in a closable dock
        /// window. Each column binds to a DataTable column name such as QualityControl_JobNumber,
        /// so these names must match what the query manager returns. Depending on the replace
        /// checkbox, the window either replaces the selected tab or is added as a new one, and it
        /// is then selected and focused.
        /// </summary>
        private LorraniaDockWindow ShowDockWindow(DataTable displayData)
        {
            LorraniaDataGrid qualityControlDataGrid = new LorraniaDataGrid();

            qualityControlDataGrid.ColumnDisplayIndexChanged += DataGrid_ColumnDisplayIndexChanged;

            qualityControlDataGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            qualityControlDataGrid.VerticalAlignment = VerticalAlignment.Stretch;
            qualityControlDataGrid.Margin = new Thickness(10, 10, 10, 10);

            qualityControlDataGrid.ItemsSource = displayData.DefaultView;
            // Editing a row opens that quality control through QCDataGrid_Edit.
            qualityControlDataGrid.Edit += new RoutedEventHandler(QCDataGrid_Edit);

            // Create columns
            qualityControlDataGrid.Columns.Clear();

            int i = 0;

            LorraniaDataGridTextColumn jobNoColumn = new LorraniaDataGridTextColumn();
            jobNoColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "JobNumberShort"));
            jobNoColumn.ColumnMode = ColumnMode.Tight;
            jobNoColumn.Binding = new Binding("QualityControl_JobNumber");
            jobNoColumn.Width = DataGridLength.Auto;
            qualityControlDataGrid.Columns.Insert(i, jobNoColumn);
            i++;

            LorraniaDataGridTextColumn customerColumn = new LorraniaDataGridTextColumn();
            customerColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Customer"));
            customerColumn.ColumnMode = ColumnMode.Tight;
            customerColumn.Binding = new Binding("Customer_Name");
            customerColumn.Width = DataGridLength.Auto;
            qualityControlDataGrid.Columns.Insert(i, customerColumn);
            i++;

            LorraniaDataGridTextColumn partNoColumn = new LorraniaDataGridTextColumn();
            partNoColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            partNoColumn.ColumnMode = ColumnMode.Tight;
            partNoColumn.Binding = new Binding("QualityControl_PartNumber");
            partNoColumn.Width = DataGridLength.Auto;
            qualityControlDataGrid.Columns.Insert(i, partNoColumn);
            i++;

            LorraniaDataGridTextColumn revisionColumn = new LorraniaDataGridTextColumn();
            revisionColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Revision"));
            revisionColumn.ColumnMode = ColumnMode.Tight;
            revisionColumn.Binding = new Binding("QualityControl_Revision");
            revisionColumn.Width = DataGridLength.Auto;
            qualityControlDataGrid.Columns.Insert(i, revisionColumn);
            i++;

            LorraniaDataGridTextColumn rmaNoColumn = new LorraniaDataGridTextColumn();
            rmaNoColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "RMA"));
            rmaNoColumn.ColumnMode = ColumnMode.Tight;
            rmaNoColumn.Binding = new Binding("QualityControl_RMANumber");
            rmaNoColumn.Width = DataGridLength.Auto;
            qualityControlDataGrid.Columns.Insert(i, rmaNoColumn);
            i++;

            LorraniaDataGridTextColumn customerNCRNumberColumn = new LorraniaDataGridTextColumn();
            customerNCRNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("QualityControlWindow", "CustomerNCRNumberLabel"));
            customerNCRNumberColumn.ColumnMode = ColumnMode.Tight;
            customerNCRNumberColumn.Binding = new Binding("QualityControl_CustomerNCRNumber");
            customerNCRNumberColumn.Width = DataGridLength.Auto;
            qualityControlDataGrid.Columns.Insert(i, customerNCRNumberColumn);
            i++;

            LorraniaDataGridDecimalColumn qtyAuthorizedColumn = new LorraniaDataGridDecimalColumn();
            qtyAuthorizedColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityAuthorized"));
            qtyAuthorizedColumn.ColumnMode = ColumnMode.Tight;
            qtyAuthorizedColumn.Binding = new Binding("QualityControl_QuantityAuthorized");
            qtyAuthorizedColumn.Width = DataGridLength.Auto;
            qualityControlDataGrid.Columns.Insert(i, qtyAuthorizedColumn);
            i++;

            LorraniaDataGridDecimalColumn qtyReceivedColumn = new LorraniaDataGridDecimalColumn();
            qtyReceivedColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityReceived"));
            qtyReceivedColumn.ColumnMode = ColumnMode.Tight;
            qtyReceivedColumn.Binding = new Binding("QualityControl_QuantityReceived");
            qtyReceivedColumn.Width = DataGridLength.Auto;
            qualityControlDataGrid.Columns.Insert(i, qtyReceivedColumn);
            i++;

            LorraniaDataGridCurrencyColumn priceColumn = new LorraniaDataGridCurrencyColumn();
            priceColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Price"));
            priceColumn.ColumnMode = ColumnMode.Tight;
            priceColumn.Binding = new Binding("QualityControl_Price");
            priceColumn.Width = DataGridLength.Auto;
            qualityControlDataGrid.Columns.Insert(i, priceColumn);
            i++;

            LorraniaDataGridDateColumn dueDateColumn = new LorraniaDataGridDateColumn();
            dueDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DueDate"));
            dueDateColumn.ColumnMode = ColumnMode.Tight;
            dueDateColumn.Binding = new Binding("QualityControl_DueDate");
            dueDateColumn.Width = DataGridLength.Auto;
            qualityControlDataGrid.Columns.Insert(i, dueDateColumn);
            i++;

            LorraniaDataGridDateColumn receivedDateColumn = new LorraniaDataGridDateColumn();
            receivedDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ReceiveDate"));
            receivedDateColumn.ColumnMode = ColumnMode.Tight;
            receivedDateColumn.Binding = new Binding("QualityControl_ReceivedDate");
            receivedDateColumn.Width = DataGridLength.Auto;
            qualityControlDataGrid.Columns.Insert(i, receivedDateColumn);
            i++;

            LorraniaDataGridCheckBoxColumn correctiveActionRequiredColumn = new LorraniaDataGridCheckBoxColumn();
            correctiveActionRequiredColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("QualityControlWindow", "CorrectiveActionRequiredCheckBox"));
            correctiveActionRequiredColumn.ColumnMode = ColumnMode.Tight;
            correctiveActionRequiredColumn.Binding = new Binding("QualityControl_CorrectiveActionRequired");
            correctiveActionRequiredColumn.Width = DataGridLength.Auto;
            qualityControlDataGrid.Columns.Insert(i, correctiveActionRequiredColumn);
            i++;

            LorraniaDataGridCheckBoxColumn correctiveActionColumn = new LorraniaDataGridCheckBoxColumn();
            correctiveActionColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("QualityControlWindow", "CorrectiveActionCheckBox"));
            correctiveActionColumn.ColumnMode = ColumnMode.Tight;
            correctiveActionColumn.Binding = new Binding("QualityControl_CorrectiveActionTaken");
            correctiveActionColumn.Width = DataGridLength.Auto;
            qualityControlDataGrid.Columns.Insert(i, correctiveActionColumn);
            i++;

            qualityControlDataGrid.ShowButtons(false, true, false);

            // The name is assigned before LoadUserPreferences runs on this grid.
            // DataGrid_ColumnDisplayIndexChanged later saves preferences through the same grid.
            qualityControlDataGrid.Name = "QualityControlReport";
            qualityControlDataGrid.LoadUserPreferences();

            LorraniaGrid mainResultGrid = new LorraniaGrid();
            mainResultGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            mainResultGrid.VerticalAlignment = VerticalAlignment.Stretch;
            mainResultGrid.Children.Add(qualityControlDataGrid);
            Grid.SetColumn(qualityControlDataGrid, 0);
            Grid.SetRow(qualityControlDataGrid, 0);

            LorraniaContentControl lorraniaContentControl = new LorraniaContentControl();
            lorraniaContentControl.Content = mainResultGrid;

            LorraniaDockWindow dockWindow = new LorraniaDockWindow();
            dockWindow.CloseButtonVisibility = System.Windows.Visibility.Visible;
            dockWindow.Header = LorraniaGUILanguage.GetGUIText("Common", "Result");
            dockWindow.Content = lorraniaContentControl;

            // Replacing happens only when the checkbox is on and a window already exists. The new
            // window goes in at the selected index, so the tab order is kept.
            if (replaceCurrentWindowCheckBox.IsChecked != null && replaceCurrentWindowCheckBox.IsChecked.Value && mainDockWindowGroup.Items.Count > 0)
            {
                int selectedIndex = mainDockWindowGroup.SelectedIndex;
                mainDockWindowGroup.Items.RemoveAt(selectedIndex);
                mainDockWindowGroup.Items.Insert(selectedIndex, dockWindow);
            }
            else
            {
                mainDockWindowGroup.Items.Add(dockWindow);
            }   

            // The dock group and its parent split panel may be collapsed before the first result,
            // so both are made visible here.
            if (mainDockWindowGroup.Visibility == System.Windows.Visibility.Collapsed)
            {
                mainDockWindowGroup.Visibility = System.Windows.Visibility.Visible;
            }
            LorraniaSplitPanel splitPanel = mainDockWindowGroup.Parent as LorraniaSplitPanel;
            if (splitPanel != null)
            {
                if (splitPanel.Visibility == System.Windows.Visibility.Collapsed)
                {                    
                    splitPanel.Visibility = System.Windows.Visibility.Visible;
                }
            }

            dockWindow.IsSelected = true;
            dockWindow.FocusContent();

            return dockWindow;
        }

        /// <summary>
        /// Saves the grid's user preferences each time a column is moved, so the column order can
        /// be restored by the next LoadUserPreferences.
        /// </summary>
        private void DataGrid_ColumnDisplayIndexChanged(object sender, DataGridColumnEventArgs e)
        {
            LorraniaDataGrid qualityControlDataGrid = sender as LorraniaDataGrid;
            qualityControlDataGrid.SaveUserPreferences();
        }

        /// <summary>
        /// Reads the quality control key from the QualityControl_QualityControlPK column of the
        /// selected row and opens the editor. The event is marked handled so it does not route
        /// further.
        /// </summary>
        private void QCDataGrid_Edit(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            DataRowView drv = ((LorraniaDataGrid)sender).SelectedItem as DataRowView;
            int qualityControlPK = Convert.ToInt32(drv.Row["QualityControl_QualityControlPK"]);

            EditQC(qualityControlPK);
        }

        /// <summary>
        /// Reloads the full record through the manager by key, since the grid row holds only report
        /// columns, and shows it in the quality control window.
        /// </summary>
        private void EditQC(int qcPK)
        {
            QualityControl qualityControl = _qualityControlManager.FindById(qcPK);
            Lorrania.Client.UIManager.UIManager.ShowQualityControlWindow(qualityControl);
        }

        private void AddButton_Click(object sender, RoutedEventArgs e)
        {
            AddQC();
        }

        /// <summary>
        /// Opens the add dialog for a customer-type quality control. A null result means nothing
        /// was created; otherwise the new record is opened in the full window.
        /// </summary>
        private void AddQC()
        {
            QualityControl qualityControl = UIManager.UIManager.ShowADDQualityControlWindow(QualityControlDictionary.QCTypeEnum.Customer);
            if (qualityControl != null)
            {
                UIManager.UIManager.ShowQualityControlWindow(qualityControl);
            }

        }

        /// <summary>
        /// Only the report type code matched here produces a report, and it is the same code used
        /// to load and save filters. Any other code, a null division report or a null report yields
        /// null.
        /// </summary>
        protected override Lorrania.Controls.LorraniaReport CreateReport(ReportDivision reportDivision)
        {
            LorraniaReport report = null;
            if (reportDivision != null && reportDivision.Report != null)
            {
                switch (reportDivision.Report.ReportType.Code)
                {
                    case "045001":
                        report = new Client.QualityControls.Report.QualityControlMasterReport();
                        break;
                }
            }
            return report;
        }

        /// <summary>
        /// The report prints what is already on screen, taken from the selected result grid,
        /// without querying again.
        /// </summary>
        protected override object LoadReportData(ReportDivision reportDivision)
        {
            return GetCurrentDataTable(reportDivision);
        }

        /// <summary>
        /// Returns null when no result grid is selected. Otherwise it takes the grid's DataView and
        /// returns its underlying table, renamed in place. The renamed table is the one still
        /// behind the grid.
        /// </summary>
        private DataTable GetCurrentDataTable(ReportDivision reportDivision)
        {
            LorraniaDataGrid grid = GetSelectedLorraniaDataGrid();
            if (grid == null)
            {
                return null;
            }
            DataView dataView = grid.ItemsSource as DataView;
            DataTable qcDataTable = dataView.Table;

            qcDataTable.TableName = "ReportDataTable";

            return qcDataTable;
        }

        /// <summary>
        /// No report parameters are set; the report gets its content only from the data table.
        /// </summary>
        protected override void SetReportParameters(LorraniaReport report)
        {
        }

        /// <summary>
        /// While the search pane is collapsed, a resize whose previous width equals the remembered
        /// size is skipped. Any other resize records the current dock size and expands the pane,
        /// and the Expanded handler then applies that size plus 8.
        /// </summary>
        private void NavigationPane_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (!searchCriteriaNavigationPane.IsExpanded)
            {
                if (e.PreviousSize.Width != _oldDockSize)
                {
                    _oldDockSize = DevComponents.WpfDock.DockSite.GetDockSize(navigationPane);
                    searchCriteriaNavigationPane.IsExpanded = true;
                }
            }
        }

        /// <summary>
        /// Remembers the full dock size before shrinking the dock to the pane's collapsed width
        /// plus 8. Example: a collapsed width of 30 gives a dock size of 38.
        /// </summary>
        private void SearchCriteriaNavigationPane_Collapsed(object sender, RoutedEventArgs e)
        {
            _oldDockSize = DevComponents.WpfDock.DockSite.GetDockSize(navigationPane);
            DevComponents.WpfDock.DockSite.SetDockSize(navigationPane, searchCriteriaNavigationPane.CollapsedWidth + 8);
        }

        /// <summary>
        /// Restores the remembered size, adding the same 8 used when collapsing.
        /// </summary>
        private void SearchCriteriaNavigationPane_Expanded(object sender, RoutedEventArgs e)
        {
            DevComponents.WpfDock.DockSite.SetDockSize(navigationPane, _oldDockSize + 8);
        }

        /// <summary>
        /// Opens or closes every filter expander at once with the given flag.
        /// </summary>
        protected override void SetExpansion(Boolean p)
        {
            customerExpander.IsExpanded = p;
            dateExpander.IsExpanded = p;
            departmentExpander.IsExpanded = p;
            dispositionTypeExpander.IsExpanded = p;
            divisionExpander.IsExpanded = p;
            failureTypeExpander.IsExpanded = p;
            itemExpander.IsExpanded = p;
            optionsExpander.IsExpanded = p;
            searchByExpander.IsExpanded = p;
            sortByExpander.IsExpanded = p;
            statusOptionsExpander.IsExpanded = p;
            usersExpander.IsExpanded = p;
            vendorExpander.IsExpanded = p;
            workCenterExpander.IsExpanded = p;            
        }

        /// <summary>
        /// Saves the form as a filter. With no current filter, or an unsaved one, the user is asked
        /// for a name, and a null name cancels. For an existing filter, its position in the list is
        /// found first so the reloaded copy can go back in the same place. The saved record is then
        /// reloaded by Id, put into the list and selected.
        /// </summary>
        protected override void Save()
        {
            if (FilterCriteria == null || FilterCriteria.IsNew)
            {
                string name = UIManager.UIManager.ShowNameDialog();

                if (name == null)
                    return;

                FilterCriteria = new ReportFilterCriteria();
                FilterCriteria.ReportFilterName = name;
            }

            // The order matters: SetQCCriteriaForSearchSave fills _searchCriteria, and
            // SetFilterCriteria then copies it into the string slots.
            SetQCCriteriaForSearchSave();
            FilterCriteria = SetFilterCriteria();
            int updatePredefinedCriteria = -1;
            if (!FilterCriteria.IsNew)
            {
                FilterCriteria.IsChanged = true;
                // IndexOf finds the filter because FilterCriteria is the same object that was
                // selected from this list. Example: a filter at index 2 is replaced at index 2
                // after saving.
                updatePredefinedCriteria = _reportFilterCriteria.IndexOf(FilterCriteria);
            }

            if (!SaveReportFilterCriteriaData())
                return;

            FilterCriteria = _reportFilterCriterialManager.FindById(FilterCriteria.Id);

            if (updatePredefinedCriteria > -1)
            {
                _reportFilterCriteria.RemoveAt(updatePredefinedCriteria);
                _reportFilterCriteria.Insert(updatePredefinedCriteria, FilterCriteria);
            }
            else
            {
                _reportFilterCriteria.Add(FilterCriteria);
            }

            // Selecting the reloaded filter runs the predefined criteria handler, which refills
            // the form from the stored slots.
            predefinedCriterialComboBox.SelectedItem = FilterCriteria;
        }

        /// <summary>
        /// Always creates a new filter under a freshly asked name, even when one is loaded, and
        /// appends it to the list. Cancelling the name dialog saves nothing.
        /// </summary>
        protected override void SaveAs()
        {
            string name = UIManager.UIManager.ShowNameDialog();

            if (name == null)
                return;

            FilterCriteria = new ReportFilterCriteria();
            FilterCriteria.ReportFilterName = name;

            SetQCCriteriaForSearchSave();
            FilterCriteria = SetFilterCriteria();

            if (!SaveReportFilterCriteriaData())
                return;

            FilterCriteria = _reportFilterCriterialManager.FindById(FilterCriteria.Id);
            _reportFilterCriteria.Add(FilterCriteria);
            predefinedCriterialComboBox.SelectedItem = FilterCriteria;
        }

        /// <summary>
        /// Builds criteria for saving rather than searching. It also records the public flag,
        /// stores both customer range ends even when they are equal, and writes DateTime.MinValue
        /// for an empty date. The load path skips MinValue and SetFilterForm maps it back to an
        /// empty picker.
        /// </summary>
        private void SetQCCriteriaForSearchSave()
        {
            CorrectSearchData();
            _searchCriteria.ResetAll();
            _searchCriteria.PublicSearch = publicCheckBox.IsChecked.Value;

            if (customerRangeFromComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.CustomerRangeFrom = customerRangeFromComboBox.ComboBox.SelectedItem as Party;
                _searchCriteria.CustomerRangeTo = customerRangeToComboBox.ComboBox.SelectedItem as Party;
            }

            _searchCriteria.QCStatusALL = allRadioButton.IsChecked.Value;
            _searchCriteria.QCStatusClosed = closedRadioButton.IsChecked.Value;
            _searchCriteria.QCStatusOpen = openRadioButton.IsChecked.Value;

            _searchCriteria.QCDateRangeOptionsEnum = (QualityControlDictionary.QCDateRangeOptionsEnum)dateOptionsComboBox.ComboBox.SelectedValue;
            _searchCriteria.DateRangeFrom = dateRangePicker.StartDate.HasValue ? dateRangePicker.StartDate.Value : DateTime.MinValue;
            _searchCriteria.DateRangeTo = dateRangePicker.EndDate.HasValue ? dateRangePicker.EndDate.Value : DateTime.MinValue;

            if (_item != null)
                _searchCriteria.Item = _item;

            if (userFromComboBox.ComboBox.SelectedIndex > -1)
                _searchCriteria.Employee = userFromComboBox.ComboBox.SelectedItem as User;

            if (workCenterComboBox.ComboBox.SelectedIndex > -1)
                _searchCriteria.WorkCenter = workCenterComboBox.ComboBox.SelectedItem as WorkCenter;

            if (departmentComboBox.SelectedIndex > -1)
                _searchCriteria.Department = departmentComboBox.SelectedItem as Department;

            if (vendorComboBox.ComboBox.SelectedIndex > -1)
                _searchCriteria.Vendor = vendorComboBox.ComboBox.SelectedItem as Party;

            if (dispositionTypeComboBox.ComboBox.SelectedIndex > -1)
                _searchCriteria.DispositionType = dispositionTypeComboBox.ComboBox.SelectedItem as DispositionType;

            if (divisionComboBox.ComboBox.SelectedIndex > -1)
                _searchCriteria.Division = divisionComboBox.ComboBox.SelectedItem as Division;

            if (failureTypeComboBox.ComboBox.SelectedIndex > -1)
                _searchCriteria.FailureType = failureTypeComboBox.ComboBox.SelectedItem as FailureType;

            _searchCriteria.CorrectiveActionRequired = correctiveActionRequiredCheckBox.IsChecked.Value;
            _searchCriteria.CorrectiveActionTaken = correctiveActionTakenCheckBox.IsChecked.Value;
            _searchCriteria.DMRAll = dmrAllRadioButton.IsChecked.Value;
            _searchCriteria.DMRCompleted = dmrCompletedRadioButton.IsChecked.Value;
            _searchCriteria.OpenDMR = openDMRRadioButton.IsChecked.Value;

            _searchCriteria.QtyReceivedAll = qtyReceivedAllRadioButton.IsChecked.Value;
            _searchCriteria.QtyReceivedEqualsZero = qtyReceivedEqualsZeroRadioButton.IsChecked.Value;
            _searchCriteria.QtyReceivedGTZero = qtyReceivedGTZeroRadioButton.IsChecked.Value;

            _searchCriteria.SearchByItem = byItemCheckBox.IsChecked.Value;
            _searchCriteria.SearchByPurchaseOrderReceving = purchaseOrderReceivingCheckBox.IsChecked.Value;
            _searchCriteria.SearchBySalesOrder = salesOrderCheckBox.IsChecked.Value;
            _searchCriteria.SearchByWorkOrder = workOrderCheckBox.IsChecked.Value;

            _searchCriteria.QCSortOptionsEnumOne = (QualityControlDictionary.QCSortOptionsEnum)sortByComboBox1.ComboBox.SelectedValue;
            _searchCriteria.QCSortOptionsEnumTwo = (QualityControlDictionary.QCSortOptionsEnum)sortByComboBox2.ComboBox.SelectedValue;
        }

        /// <summary>
        /// Normalises the form before criteria are built. An empty upper customer bound takes the
        /// lower bound's index. A reversed range is swapped; for example From 5 and To 2 become
        /// From 2 and To 5. When both are -1, nothing changes. Equal sort choices set the second
        /// one to NoSort, so no sort field repeats.
        /// </summary>
        protected override void CorrectSearchData()
        {
            if (customerRangeToComboBox.ComboBox.SelectedIndex == -1)
            {
                customerRangeToComboBox.ComboBox.SelectedIndex = customerRangeFromComboBox.ComboBox.SelectedIndex;
            }

            if (customerRangeToComboBox.ComboBox.SelectedIndex < customerRangeFromComboBox.ComboBox.SelectedIndex)
            {
                int selectedIndex = customerRangeToComboBox.ComboBox.SelectedIndex;
                customerRangeToComboBox.ComboBox.SelectedIndex = customerRangeFromComboBox.ComboBox.SelectedIndex;
                customerRangeFromComboBox.ComboBox.SelectedIndex = selectedIndex;
            }

            if (sortByComboBox1.ComboBox.SelectedIndex == sortByComboBox2.ComboBox.SelectedIndex)
            {
                sortByComboBox2.ComboBox.SelectedValue = QualityControlDictionary.QCSortOptionsEnum.NoSort;
            }
        }

        /// <summary>
        /// Writes _searchCriteria into the filter's string slots. The slot order must match the
        /// parsing in PredefinedCriterialComboBox_SelectionChanged. Booleans become "True" or
        /// "False", references become their Id (0 meaning none), and enums become their names.
        /// Dates use ToShortDateString in the current culture and are read back with
        /// Convert.ToDateTime, which also uses the current culture.
        /// </summary>
        protected override ReportFilterCriteria SetFilterCriteria()
        {
            if (FilterCriteria == null)
                FilterCriteria = new ReportFilterCriteria();

            FilterCriteria.Division = UserContext.CurrentDivision;
            // The report type is found in the cache by the same code used when loading filters, so
            // a saved filter shows up again in the predefined list.
            FilterCriteria.ReportType = CachedData.ReportTypeList.Where(rt=>rt.Code == "045001").FirstOrDefault();
            FilterCriteria.User = UserContext.CurrentUser;
            FilterCriteria.PublicFlag = publicCheckBox.IsChecked.Value;

            FilterCriteria.Criteria01 = _searchCriteria.CorrectiveActionRequired.ToString();
            FilterCriteria.Criteria02 = _searchCriteria.CorrectiveActionTaken.ToString();
            FilterCriteria.Criteria03 = _searchCriteria.CustomerRangeFrom.Id.ToString();
            FilterCriteria.Criteria04 = _searchCriteria.CustomerRangeTo.Id.ToString();
            FilterCriteria.Criteria05 = _searchCriteria.QCDateRangeOptionsEnum.ToString();
            FilterCriteria.Criteria06 = _searchCriteria.DateRangeFrom.ToShortDateString();
            FilterCriteria.Criteria07 = _searchCriteria.DateRangeTo.ToShortDateString();
            FilterCriteria.Criteria08 = _searchCriteria.Department.Id.ToString();
            FilterCriteria.Criteria09 = _searchCriteria.DispositionType.Id.ToString();
            FilterCriteria.Criteria10 = _searchCriteria.Division.Id.ToString();
            FilterCriteria.Criteria11 = _searchCriteria.DMRAll.ToString();
            FilterCriteria.Criteria12 = _searchCriteria.DMRCompleted.ToString();
            FilterCriteria.Criteria13 = _searchCriteria.FailureType.Id.ToString();
            FilterCriteria.Criteria14 = _searchCriteria.Item.Id.ToString();
            FilterCriteria.Criteria15 = _searchCriteria.OpenDMR.ToString();
            FilterCriteria.Criteria16 = _searchCriteria.QCStatusALL.ToString();
            FilterCriteria.Criteria17 = _searchCriteria.QCStatusClosed.ToString();
            FilterCriteria.Criteria18 = _searchCriteria.QCStatusOpen.ToString();
            FilterCriteria.Criteria19 = _searchCriteria.QtyReceivedAll.ToString();
            FilterCriteria.Criteria20 = _searchCriteria.QtyReceivedEqualsZero.ToString();
            FilterCriteria.Criteria21 = _searchCriteria.QtyReceivedGTZero.ToString();
            FilterCriteria.Criteria22 = _searchCriteria.SearchByItem.ToString();
            FilterCriteria.Criteria23 = _searchCriteria.SearchByPurchaseOrderReceving.ToString();
            FilterCriteria.Criteria24 = _searchCriteria.SearchBySalesOrder.ToString();
            FilterCriteria.Criteria25 = _searchCriteria.SearchByWorkOrder.ToString();
            FilterCriteria.Criteria26 = _searchCriteria.QCSortOptionsEnumOne.ToString();
            FilterCriteria.Criteria27 = _searchCriteria.QCSortOptionsEnumTwo.ToString();
            FilterCriteria.Criteria28 = _searchCriteria.Employee.Id.ToString();
            FilterCriteria.Criteria29 = _searchCriteria.Vendor.Id.ToString();
            FilterCriteria.Criteria30 = _searchCriteria.WorkCenter.Id.ToString();
            // Slots 31 to 60 are blanked, so a reused record keeps no values in slots this form
            // does not use.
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
        /// Saves through the manager with IsProcessing raised. It returns false only when Save
        /// throws, after showing the error and lowering IsProcessing. With no criteria or no
        /// manager it returns true without saving.
        /// </summary>
        protected override Boolean SaveReportFilterCriteriaData()
        {
            if ((FilterCriteria != null) && (_reportFilterCriterialManager != null))
            {
                IsProcessing = true;
                try
                {
                    _reportFilterCriterialManager.Save(FilterCriteria);
                }
                catch (Exception exc)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveReportFilterCriteriaErrorDialogMessage", exc.ToString()));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }

        /// <summary>
        /// Deletes only after confirmation and only if the manager delete succeeds. The filter is
        /// removed from the list, the selection is cleared with IsProcessing raised, and the form
        /// is reset to its defaults.
        /// </summary>
        protected override void DeleteCriteria()
        {
            if (FilterCriteria != null && ConfirmDeleteCriteria())
            {
                if (!DeleteReportFilterCriteriaData())
                    return;

                _reportFilterCriteria.Remove(FilterCriteria);
                IsProcessing = true;
                predefinedCriterialComboBox.SelectedItem = null;
                FilterCriteria = null;
                IsProcessing = false;
                SetControlDefaultValues();
            }
        }

        /// <summary>
        /// Deletes FilterCriteria through the manager with IsProcessing raised. Like the save
        /// helper, it returns false only when the call throws, after showing the error.
        /// </summary>
        protected override Boolean DeleteReportFilterCriteriaData()
        {
            if (_reportFilterCriteria != null && _reportFilterCriterialManager != null)
            {
                IsProcessing = true;
                try
                {
                    _reportFilterCriterialManager.Delete(FilterCriteria);
                }
                catch (Exception exc)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteReportFilterCriteriaErrorDialogMessage", exc.ToString()));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }

        /// <summary>
        /// Opens the item search dialog, seeded with the typed part number and the remembered
        /// search type, field and position. The search is limited to the selected division when
        /// there is one. A picked item becomes _item and those settings are kept for next time. No
        /// pick clears both the text and _item, so a typed number alone never filters.
        /// </summary>
        private void SearchItemButton_Click(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
                return;

            Division division = divisionComboBox.ComboBox.SelectedItem as Division;
            int type = ItemFromSearchType;
            int by = ItemFromSearchBy;
            int at = ItemFromSearchAt;
            string value = searchPartNumberTextBox.Text.Trim();
            Item item = null;

            if (division != null)
                UIManager.UIManager.ShowItemAdvanceSearchDialog(ref type, ref by, ref at, ref value, ref item, division.Id);
            else
                UIManager.UIManager.ShowItemAdvanceSearchDialog(ref type, ref by, ref at, ref value, ref item);


            if (item != null)
            {
                ItemFromSearchType = type;
                ItemFromSearchBy = by;
                ItemFromSearchAt = at;
                _item = item;
                searchPartNumberTextBox.Text = item.PartNumberExtend;
            }
            else
            {
                searchPartNumberTextBox.Text = string.Empty;
                _item = null;
            }
        }

        /// <summary>
        /// Pressing Enter in the part number box opens the item search dialog with the typed text
        /// as its starting value.
        /// </summary>
        private void SearchPartNumberTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Return)
            {
                SearchItemButton_Click(null, null);
            }
        }
    }
}
