/*
 * Runs a work order report screen. A search panel is filled from cached lists and dictionaries,
 * its control values are gathered into a WorkOrderReportCriteria, and that criteria goes to the
 * work order query manager. The returned DataTable is shown in a grid inside a dock window, and
 * printing later reads that table back from the selected grid. Named filters are saved by writing
 * each criteria value into a numbered string slot of a ReportFilterCriteria, and they are restored
 * by parsing those slots back into the controls. The _searchCriteria field is shared state: it is
 * reset and rebuilt from the controls before every search and save, and rebuilt from the slots
 * when a stored filter is picked.
 */
namespace Lorrania.WorkOrders
{
    using DevComponents.WpfDock;
    using DevComponents.WpfRibbon;
    using DevExpress.XtraReports.UI;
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
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Media;

    /// <summary>
    /// Interaction logic for WorkOrderReport.xaml
    /// </summary>
    public partial class WorkOrderReport : LorraniaQueryWindowUserControl
    {
        #region Private Variable

        #region Service Variable

        /// <summary>
        /// Obtained from ManagerFactory in Initialize and null before it runs. Used only by
        /// ValidateSearchData to check that an exact part number exists.
        /// </summary>
        private IItemManager _itemManager;
        /// <summary>
        /// Assigned in Initialize; no method shown here reads it.
        /// </summary>
        private IReportTypeManager _reportTypeManager;
        /// <summary>
        /// Loads, saves, reloads and deletes named filters. Each of those paths except
        /// Save/SaveAs's reload by Id checks it for null first.
        /// </summary>
        private IReportFilterCriteriaManager _reportFilterCriterialManager;
        /// <summary>
        /// Runs the actual search in SearchData.
        /// </summary>
        private IWorkOrderQueryManager _workOrderQueryManager;

        #endregion

        /// <summary>
        /// Backing list of the predefined filter combo. LoadPredefinedCriteriaComboBoxesData
        /// replaces it, while Save, SaveAs and DeleteCriteria edit it in place. Being an
        /// ObservableCollection, those edits show up in the combo without rebinding.
        /// </summary>
        private ObservableCollection<ReportFilterCriteria> _reportFilterCriteria;
        /// <summary>
        /// Criteria shared by search, save and restore. Each path calls ResetAll before filling it,
        /// so values from an earlier use do not leak into the next.
        /// </summary>
        private WorkOrderReportCriteria _searchCriteria;
        /// <summary>
        /// The division whose customers fill the range combos. Initialize sets it to the user's
        /// current division, and DivisionComboBox_SelectionChanged sets it to the picked one, which
        /// may be null when nothing is selected.
        /// </summary>
        private Division _division = null;
        /// <summary>
        /// Dock width of the navigation pane remembered before a collapse, so expanding can restore
        /// it.
        /// </summary>
        private double _oldDockSize = 0;

        #endregion
        #region Constructor

        public WorkOrderReport()
        {
            InitializeComponent();
        }

        #endregion

        #region Base Override Methods

        /// <summary>
        /// Sets the managers, a fresh criteria object, the report group code and the starting
        /// division, and only then calls base.Initialize. Anything the base class runs during its
        /// own initialization can therefore rely on these fields.
        /// </summary>
        public override void Initialize()
        {
            // Initialize Service Variable.
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            // This manager may still come back null, which is why the filter load, save and delete
            // paths test it before use.
            _reportFilterCriterialManager = ManagerFactory.GetInstance().GetManager<IReportFilterCriteriaManager>();
            _reportTypeManager = ManagerFactory.GetInstance().GetManager<IReportTypeManager>();
            _workOrderQueryManager = ManagerFactory.GetInstance().GetManager<IWorkOrderQueryManager>();

            // Initialize Private Variable.
            _reportFilterCriteria = new ObservableCollection<ReportFilterCriteria>();
            // ResetAll puts every criteria member into its reset state before any control is read.
            _searchCriteria = new WorkOrderReportCriteria();
            _searchCriteria.ResetAll();

            // The group code is set before base.Initialize so the base sees it during its own
            // setup.
            base.ReportGroupCode = "022";
            // Because _division starts equal to the current division, the first
            // LoadCustomerComboboxes takes its else branch and uses the cached current-division
            // party list.
            _division = base.UserContext.CurrentDivision;

            // Call Base Initialize
            base.Initialize();
        }

        /// <summary>
        /// Fills every search combo from its source. Default selections are applied later by
        /// SetControlDefaultValues, which needs these lists to be present so that indexes like 0
        /// and Count - 1 mean something.
        /// </summary>
        protected override void LoadControlsData()
        {
            this.LoadCustomerComboboxes();
            this.LoadDateOptionsComboBox();
            this.LoadDivisionComboBox();
            this.LoadClassComboboxes();
            this.LoadPredefinedCriteriaComboBoxesData();
            this.LoadSortOptionComboBoxes();
            this.LoadViewOptionsComboBox();
            this.LoadWorkOrderReleaseStatusComboBox();
            this.LoadWorkOrderStatusComboboxes();
        }

        /// <summary>
        /// Load combo box data.
        /// </summary>
        private void LoadCustomerComboboxes()
        {
            // Both range ends share the same party list, so their item counts are equal and index
            // positions line up between them.
            ComboBox[] comboBoxes = new[] { this.customerRangeFromComboBox.ComboBox, this.customerRangeToComboBox.ComboBox };
            // Parties are fetched again only when the chosen division differs from the user's
            // current one. For example, with current division Id 3, picking division 7 queries
            // FindByDivisionId(7), clearing the division uses the active-party cache, and picking
            // division 3 falls through to the cached current-division list.
            if (_division == null || _division.Id != this.UserContext.CurrentDivision.Id)
            {
                // Starts empty, so a null result from the manager leaves both customer combos with
                // no items.
                ObservableCollection<Party> partyList = new ObservableCollection<Party>();
                IPartyManager partyManager = ManagerFactory.GetInstance().GetManager<IPartyManager>();
                if (_division != null)
                {
                    // Looked up by the division picked in the division combo, not the user's
                    // current division.
                    List<Party> findAllPartyList = partyManager.FindByDivisionId(_division.Id);
                    if (findAllPartyList != null)
                    {
                        partyList = new ObservableCollection<Party>(findAllPartyList);
                    }
                }
                else
                {
                    // With no division chosen, the combos show the cached active parties.
                    partyList = CachedData.PartyActiveList;
                }

                GenericUtil<Party>.LoadCustomerComboBoxCachedData(partyList, comboBoxes); 
            }
            else
            {
                GenericUtil<Party>.LoadCustomerComboBoxCachedData(CachedData.PartyFromCurrentDivisionList, comboBoxes); 
            }

            // Name is what the user sees; the items themselves are Party objects, so SelectedItem
            // is a Party.
            this.customerRangeFromComboBox.DisplayMemberPath = "Name";
            this.customerRangeToComboBox.DisplayMemberPath = "Name";

            // Sorting on the Items view means SelectedIndex follows alphabetical order. Index 0 is
            // the first name and Count - 1 the last, and CorrectSearchData's index comparisons
            // compare positions in that order.
            this.customerRangeFromComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            this.customerRangeToComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));

            // Customer groups come from the cache and are sorted by description the same way.
            GenericUtil<CustomerGroup>.LoadComboBoxCachedData(CachedData.CustomerGroupList, new[] { customerGroupComboBox.ComboBox });
            this.customerGroupComboBox.DisplayMemberPath = "Description";
            this.customerGroupComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
        }

        /// <summary>
        /// Items are key/value pairs from the work order dictionary. With SelectedValuePath set to
        /// Key, SelectedValue is the key, which later code casts straight to
        /// WorkOrderDateRangeOptionsEnum.
        /// </summary>
        private void LoadDateOptionsComboBox()
        {
            dateOptionsComboBox.ComboBox.ItemsSource = Lorrania.Client.Dictionary.WorkOrderDictionary.WorkOrderDateRangeOptions;
            dateOptionsComboBox.DisplayMemberPath = "Value";
            dateOptionsComboBox.ComboBox.SelectedValuePath = "Key";
        }

        /// <summary>
        /// The division list is not filtered by user, so any cached division can be picked.
        /// </summary>
        private void LoadDivisionComboBox()
        {
            GenericUtil<Division>.LoadComboBoxCachedData(CachedData.DivisionList, new[] { divisionComboBox.ComboBox });
            this.divisionComboBox.DisplayMemberPath = "Name";
            this.divisionComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
        }

        /// <summary>
        /// Both item class range ends share one cached list sorted by Name, so their indexes refer
        /// to the same ordering.
        /// </summary>
        private void LoadClassComboboxes()
        {
            ComboBox[] comboBoxes = new[] { this.itemClassRangeFromComboBox.ComboBox, this.itemClassRangeToComboBox.ComboBox };
            GenericUtil<ItemClass>.LoadComboBoxCachedData(CachedData.ItemClassList, comboBoxes);
            this.itemClassRangeFromComboBox.DisplayMemberPath = "Name";
            this.itemClassRangeToComboBox.DisplayMemberPath = "Name";
            this.itemClassRangeFromComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            this.itemClassRangeToComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
        }

        /// <summary>
        /// Loads the named filters for the current division and user. ItemsSource is cleared first,
        /// so if the manager is missing or returns null the combo ends up empty, while
        /// _reportFilterCriteria keeps its previous collection.
        /// </summary>
        private void LoadPredefinedCriteriaComboBoxesData()
        {
            IsProcessing = true;
            predefinedCriterialComboBox.ItemsSource = null;

            if (_reportFilterCriterialManager != null)
            {
                // The same report type code is used by CreateReport and SetFilterCriteria, so
                // filters saved here are found again by this query.
                List<ReportFilterCriteria> reportFilterCriteria = _reportFilterCriterialManager.FindByCondition("022001", this.UserContext.CurrentDivision.Id, this.UserContext.CurrentUser.Id);
                if (reportFilterCriteria != null)
                {
                    // A new collection replaces the old one, so Save and Delete work on the list
                    // the combo is now bound to.
                    _reportFilterCriteria = new ObservableCollection<ReportFilterCriteria>(reportFilterCriteria);
                    predefinedCriterialComboBox.ItemsSource = _reportFilterCriteria;
                    predefinedCriterialComboBox.DisplayMemberPath = "ReportFilterName";
                    predefinedCriterialComboBox.Sort("ReportFilterName", ListSortDirection.Ascending);
                }
            }

            IsProcessing = false;
        }

        /// <summary>
        /// All three sort combos share one dictionary, so a SelectedIndex means the same option in
        /// each. CorrectSearchData depends on that when it compares indexes across combos.
        /// </summary>
        private void LoadSortOptionComboBoxes()
        {
            sortByComboBox1.ComboBox.ItemsSource = Lorrania.Client.Dictionary.WorkOrderDictionary.WorkOrderSortOptions;
            sortByComboBox1.DisplayMemberPath = "Value";
            sortByComboBox1.ComboBox.SelectedValuePath = "Key";

            sortByComboBox2.ComboBox.ItemsSource = Lorrania.Client.Dictionary.WorkOrderDictionary.WorkOrderSortOptions;
            sortByComboBox2.DisplayMemberPath = "Value";
            sortByComboBox2.ComboBox.SelectedValuePath = "Key";

            sortByComboBox3.ComboBox.ItemsSource = Lorrania.Client.Dictionary.WorkOrderDictionary.WorkOrderSortOptions;
            sortByComboBox3.DisplayMemberPath = "Value";
            sortByComboBox3.ComboBox.SelectedValuePath = "Key";
        }

        /// <summary>
        /// The selected key is cast to CommonViewOptionsEnum when criteria are built.
        /// </summary>
        private void LoadViewOptionsComboBox()
        {
            viewOptionsComboBox.ComboBox.ItemsSource = Lorrania.Client.Dictionary.WorkOrderDictionary.WorkOrderViewOptions;
            viewOptionsComboBox.DisplayMemberPath = "Value";
            viewOptionsComboBox.ComboBox.SelectedValuePath = "Key";
        }

        /// <summary>
        /// A null selected value is carried into the criteria as a null nullable enum.
        /// </summary>
        private void LoadWorkOrderReleaseStatusComboBox()
        {
            this.workOrderReleaseStatusComboBox.ComboBox.ItemsSource = Lorrania.Client.Dictionary.WorkOrderDictionary.WorkOrderReleasedOptions;
            this.workOrderReleaseStatusComboBox.DisplayMemberPath = "Value";
            this.workOrderReleaseStatusComboBox.ComboBox.SelectedValuePath = "Key";
        }

        /// <summary>
        /// Status is the only status filter and holds WorkOrderStatus objects sorted by
        /// description.
        /// </summary>
        private void LoadWorkOrderStatusComboboxes()
        {
            GenericUtil<WorkOrderStatus>.LoadComboBoxCachedData(CachedData.WorkOrderStatusList, new[] { workOrderStatusComboBox.ComboBox });
            this.workOrderStatusComboBox.DisplayMemberPath = "Description";
            this.workOrderStatusComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
        }

        /// <summary>
        /// Setup other controls initial status or value.
        /// </summary>
        protected override void SetupControls()
        {
            // IsProcessing stays true while the base setup and the defaults run. The part number
            // search handlers check it and do nothing while defaults are being pushed into the
            // controls.
            IsProcessing = true;

            base.SetupControls();
            SetControlDefaultValues();

            IsProcessing = false;
        }

        /// <summary>
        /// Puts every search control back to its starting state. This is called at setup and after
        /// a filter is deleted.
        /// </summary>
        protected override void SetControlDefaultValues()
        {
            // Set all controls to default values
            replaceCurrentWindowCheckBox.IsChecked = false;

            // Set predefined criterial controller's value as default.
            predefinedCriterialComboBox.SelectedItem = null;

            // Customer
            this.customerRangeRadioButton.IsChecked = true;
            // Selecting the first and last entries covers the whole alphabetical customer list.
            // The To combo can use the From combo's count because both share one list.
            this.customerRangeFromComboBox.ComboBox.SelectedIndex = 0;
            this.customerRangeToComboBox.ComboBox.SelectedIndex = this.customerRangeFromComboBox.ComboBox.Items.Count - 1;
            this.customerGroupRadioButton.IsChecked = false;
            // Group mode is off by default, so the group combo has no selection and is disabled.
            this.customerGroupComboBox.ComboBox.SelectedIndex = -1;
            //For some reason the control is enabled, even if I set the same from the xaml
            customerGroupComboBox.IsEnabled = false;

            // Item
            this.itemClassRangeFromComboBox.ComboBox.SelectedIndex = -1;
            // No item class range by default; CorrectSearchData copies the -1 into To and
            // SetWOSearchCriteria then skips the item class range.
            this.itemClassRangeToComboBox.ComboBox.SelectedIndex = -1;

            // Division
            this.divisionComboBox.ComboBox.SelectedItem = this.UserContext.CurrentDivision;

            //Work Order Status
            this.workOrderStatusComboBox.ComboBox.SelectedItem = CachedData.WorkOrderStatusList.Where(wos=>wos.Code == "002").FirstOrDefault();
            // The first released option is selected, whatever its key is.
            this.workOrderReleaseStatusComboBox.ComboBox.SelectedIndex = 0;

            // Cell No and Expediter No
            this.cellNumberIntegerUpDown.Value = 0;
            // Zero is the value written for cell and expediter when no specific number is wanted.
            this.expediterIntegerUpDown.Value = 0;

            // Other Options
            this.overEstimateRangeFromIntegerUpDown.Value = 0;
            // Both over-estimate ends start at zero.
            this.overEstimateRangeToIntegerUpDown.Value = 0;

            // Date Range
            this.dateOptionsComboBox.ComboBox.SelectedIndex = 1;
            // The dates are set after the date option index. Changing the option can run
            // DateOptionsComboBox_SelectionChanged, which may fill today to two months ahead, so
            // these lines override that with one month back to today.
            this.dateRangePicker.StartDate = DateTime.Today.Date.AddMonths(-1);
            this.dateRangePicker.EndDate = DateTime.Today.Date;

            //Common View Options
            this.viewOptionsComboBox.ComboBox.SelectedIndex = 0;
            // The view option is selected before the text box is hidden, so the box ends hidden
            // even though the view selection handler makes it visible.
            this.viewOptionsTextBox.Text = "";
            this.viewOptionsTextBox.Visibility = Visibility.Hidden;

            //Explode Assembly
            this.explodeAssemblyCheckBox.IsChecked = false;
            
            //Search by Part Number
            this.searchPartNumberFromTextBox.Text = string.Empty;
            // Part number range starts empty, with exact match off.
            this.searchPartNumberToTextBox.Text = string.Empty;
            this.exactMatchCheckBox.IsChecked = false;

            // Three distinct positions are chosen, so CorrectSearchData's duplicate check leaves
            // them untouched.
            this.sortByComboBox1.ComboBox.SelectedIndex = 1;
            this.sortByComboBox2.ComboBox.SelectedIndex = 4;
            this.sortByComboBox3.ComboBox.SelectedIndex = 3;
        }

        protected override void SetControlsStatus()
        {
            // The group combo is disabled after the base method runs, so this line has the last
            // word on that control.
            base.SetControlsStatus();

            //For some reason the control is enabled, even if I set the same from the xaml
            customerGroupComboBox.IsEnabled = false;
        }

        protected override void SetMainButtonsStatus()
        {
            // Print is available only while at least one result window is open. DisplayResult and
            // DockWindow_Closing call this after changing the window group.
            this.printButton.IsEnabled = mainDockWindowGroup.Items.Count > 0;
        }

        /// <summary>
        /// Respond to selection Changed to view the search item details.
        /// </summary>
        private void PredefinedCriterialComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Runs when a saved filter is chosen. A null selection, as set after a delete, does
            // nothing. FilterCriteria is taken from the combo before parsing starts, so it points
            // at the chosen filter even if parsing fails. The slots are read back in the same
            // order SetFilterCriteria writes them. Any conversion or lookup error goes to the
            // catch, which shows a message and leaves the form as it was.
            LorraniaComboBox comboBox = (LorraniaComboBox)e.OriginalSource;

            if (comboBox.SelectedItem != null)
            {
                FilterCriteria = comboBox.SelectedItem as ReportFilterCriteria;

                // A fresh, reset criteria object, so fields absent from this filter keep their
                // reset values.
                _searchCriteria = new WorkOrderReportCriteria();
                _searchCriteria.ResetAll();
                try
                {
                    _searchCriteria.ReportFilterCriteriaPK = FilterCriteria.ReportFilterCriteriaPK;
                    _searchCriteria.FilterName = FilterCriteria.ReportFilterName;
                    // These foreign keys are nullable; a missing one throws on .Value and ends in
                    // the error message.
                    _searchCriteria.DivisionPK = FilterCriteria.DivisionFK.Value;
                    _searchCriteria.ReportTypePK = FilterCriteria.ReportTypeFK.Value;
                    _searchCriteria.PublicSearch = FilterCriteria.PublicFlag.Value;
                    _searchCriteria.UserPK = FilterCriteria.UserFK.Value;

                    // Cell and Exped Numbers
                    _searchCriteria.CellNumber = Convert.ToInt32(FilterCriteria.Criteria01);

                    // Lookup slots hold an Id. 0 means none was stored, so the reset value is
                    // kept. An Id missing from the cache gives null from FirstOrDefault.
                    if (Convert.ToInt32(FilterCriteria.Criteria02) > 0)
                    {
                        _searchCriteria.CustomerGroup = CachedData.CustomerGroupList.Where(cg => cg.Id == Convert.ToInt32(FilterCriteria.Criteria02)).FirstOrDefault();
                    }
                    if (Convert.ToInt32(FilterCriteria.Criteria03) > 0)
                    {
                        // Customer ends are looked up in the full party cache, not the
                        // division-limited list shown in the combos.
                        _searchCriteria.CustomerRangeFrom = CachedData.PartyList.Where(p => p.Id == Convert.ToInt32(FilterCriteria.Criteria03)).FirstOrDefault();
                    }
                    if (Convert.ToInt32(FilterCriteria.Criteria04) > 0)
                    {
                        _searchCriteria.CustomerRangeTo = CachedData.PartyList.Where(p => p.Id == Convert.ToInt32(FilterCriteria.Criteria04)).FirstOrDefault();
                    }
                    // Enum slots hold the enum member name written by ToString in
                    // SetFilterCriteria; Enum.Parse fails on any other text.
                    _searchCriteria.WorkOrderDateRangeOptionsEnum = (WorkOrderDictionary.WorkOrderDateRangeOptionsEnum)System.Enum.Parse(typeof(WorkOrderDictionary.WorkOrderDateRangeOptionsEnum), FilterCriteria.Criteria05);
                    // Dates are written with DateTime.ToString and read with Convert.ToDateTime,
                    // both in the current culture. DateTime.MinValue stands for an empty picker,
                    // as SetWOCriteriaForSearchSave writes it, so it is not copied.
                    if (Convert.ToDateTime(FilterCriteria.Criteria06) != DateTime.MinValue)
                    {
                        _searchCriteria.DateRangeFrom = Convert.ToDateTime(FilterCriteria.Criteria06);
                    }
                    if (Convert.ToDateTime(FilterCriteria.Criteria07) != DateTime.MinValue)
                    {
                        _searchCriteria.DateRangeTo = Convert.ToDateTime(FilterCriteria.Criteria07);
                    }
                    if (Convert.ToInt32(FilterCriteria.Criteria08) > 0)
                    {
                        // Slot 08 is the division chosen in the combo. The filter's own DivisionFK
                        // is the user's division when it was saved.
                        _searchCriteria.Division = CachedData.DivisionList.Where(d => d.Id == Convert.ToInt32(FilterCriteria.Criteria08)).FirstOrDefault();
                    }
                    // Booleans are stored as "True"/"False" text from bool.ToString.
                    _searchCriteria.ExactMatch = Convert.ToBoolean(FilterCriteria.Criteria09);
                    _searchCriteria.Expediter = Convert.ToInt32(FilterCriteria.Criteria10);
                    _searchCriteria.ExplodeAssembly = Convert.ToBoolean(FilterCriteria.Criteria11);
                    if (Convert.ToInt32(FilterCriteria.Criteria12) > 0)
                    {
                        _searchCriteria.ItemClassRangeFrom = CachedData.ItemClassList.Where(i => i.Id == Convert.ToInt32(FilterCriteria.Criteria12)).FirstOrDefault();
                    }
                    if (Convert.ToInt32(FilterCriteria.Criteria13) > 0)
                    {
                        _searchCriteria.ItemClassRangeTo = CachedData.ItemClassList.Where(i => i.Id == Convert.ToInt32(FilterCriteria.Criteria13)).FirstOrDefault();
                    }
                    // Part number ends are stored as plain text and copied without conversion.
                    _searchCriteria.ItemRangeFrom = FilterCriteria.Criteria14;
                    _searchCriteria.ItemRangeTo = FilterCriteria.Criteria15;
                    _searchCriteria.OverEstimateRangeFrom = Convert.ToInt32(FilterCriteria.Criteria16);
                    _searchCriteria.OverEstimateRangeTo = Convert.ToInt32(FilterCriteria.Criteria17);
                    _searchCriteria.SearchByCustomerGroup = Convert.ToBoolean(FilterCriteria.Criteria18);
                    _searchCriteria.SearchByCustomerRange = Convert.ToBoolean(FilterCriteria.Criteria19);
                    // Slots 20 to 22 hold the three sort keys in combo order.
                    _searchCriteria.WorkOrderSortOptionsOneEnum = (WorkOrderDictionary.WorkOrderSortOptionsEnum)System.Enum.Parse(typeof(WorkOrderDictionary.WorkOrderSortOptionsEnum), FilterCriteria.Criteria20);
                    _searchCriteria.WorkOrderSortOptionsTwoEnum = (WorkOrderDictionary.WorkOrderSortOptionsEnum)System.Enum.Parse(typeof(WorkOrderDictionary.WorkOrderSortOptionsEnum), FilterCriteria.Criteria21);
                    _searchCriteria.WorkOrderSortOptionsThreeEnum = (WorkOrderDictionary.WorkOrderSortOptionsEnum)System.Enum.Parse(typeof(WorkOrderDictionary.WorkOrderSortOptionsEnum), FilterCriteria.Criteria22);
                    _searchCriteria.CommonViewOptionsEnum = (CommonViewOptionsEnum)System.Enum.Parse(typeof(CommonViewOptionsEnum), FilterCriteria.Criteria23);
                    // Slot 24 is the free text of the view options box.
                    _searchCriteria.ViewTypeString = FilterCriteria.Criteria24;

                    if (Convert.ToInt32(FilterCriteria.Criteria25) > 0)
                    {
                        _searchCriteria.WorkOrderStatus = CachedData.WorkOrderStatusList.Where(wos => wos.Id == Convert.ToInt32(FilterCriteria.Criteria25)).FirstOrDefault();
                    }

                    // The released option is the last filled slot; slots 27 onward are written
                    // empty and not read.
                    _searchCriteria.WorkOrderReleasedOptionsEnum = (WorkOrderDictionary.WorkOrderReleasedOptionsEnum)System.Enum.Parse(typeof(WorkOrderDictionary.WorkOrderReleasedOptionsEnum), FilterCriteria.Criteria26);

                    // Only reached when every slot converted, so the controls are never
                    // half-updated from a failed parse.
                    SetFilterForm();
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableToOpenReportFilterCriteriaErrorDialogMessage", ex.ToString()));
                }
            }
        }

        /// <summary>
        /// Pushes the restored _searchCriteria into the controls. Lookup members are read through
        /// .Id, and Id 0 means "not set". For customers and item classes that clears the combo,
        /// while division and status keep whatever was selected before.
        /// </summary>
        protected override void SetFilterForm()
        {
            if (_searchCriteria.Division.Id != 0)
            {
                divisionComboBox.ComboBox.SelectedItem = _searchCriteria.Division;
            }

            // The radio buttons are set before the customer combos. Any selections their checked
            // handlers make are then replaced by the stored customer values below.
            this.customerGroupRadioButton.IsChecked = _searchCriteria.SearchByCustomerGroup;
            this.customerRangeRadioButton.IsChecked = _searchCriteria.SearchByCustomerRange;

            if (_searchCriteria.CustomerGroup.Id != 0)
            {
                customerGroupComboBox.ComboBox.SelectedItem = _searchCriteria.CustomerGroup;
            }
            else
            {
                customerGroupComboBox.ComboBox.SelectedItem = null;
            }
            if (_searchCriteria.CustomerRangeFrom.Id != 0)
            {
                customerRangeFromComboBox.ComboBox.SelectedItem = _searchCriteria.CustomerRangeFrom;
            }
            else
            {
                customerRangeFromComboBox.ComboBox.SelectedItem = null;
            }
            if (_searchCriteria.CustomerRangeTo.Id != 0)
            {
                customerRangeToComboBox.ComboBox.SelectedItem = _searchCriteria.CustomerRangeTo;
            }
            else
            {
                customerRangeToComboBox.ComboBox.SelectedItem = null;
            }

            if (_searchCriteria.ItemClassRangeFrom.Id != 0)
            {
                itemClassRangeFromComboBox.ComboBox.SelectedItem = _searchCriteria.ItemClassRangeFrom;
            }
            else
            {
                itemClassRangeFromComboBox.ComboBox.SelectedItem = null;
            }
            if (_searchCriteria.ItemClassRangeTo.Id != 0)
            {
                itemClassRangeToComboBox.ComboBox.SelectedItem = _searchCriteria.ItemClassRangeTo;
            }
            else
            {
                itemClassRangeToComboBox.ComboBox.SelectedItem = null;
            }
            searchPartNumberFromTextBox.Text = _searchCriteria.ItemRangeFrom;
            searchPartNumberToTextBox.Text = _searchCriteria.ItemRangeTo;
            this.exactMatchCheckBox.IsChecked = _searchCriteria.ExactMatch;

            if (_searchCriteria.WorkOrderStatus.Id != 0)
            {
                workOrderStatusComboBox.ComboBox.SelectedItem = _searchCriteria.WorkOrderStatus; 
            }

            // SelectedValue matches against the dictionary keys, which are the enum values.
            workOrderReleaseStatusComboBox.ComboBox.SelectedValue = _searchCriteria.WorkOrderReleasedOptionsEnum;

            //Cell Numbers and Expediter Numbers
            cellNumberIntegerUpDown.Value = _searchCriteria.CellNumber;
            expediterIntegerUpDown.Value = _searchCriteria.Expediter;

            //Other Options
            overEstimateRangeFromIntegerUpDown.Value = _searchCriteria.OverEstimateRangeFrom;
            overEstimateRangeToIntegerUpDown.Value = _searchCriteria.OverEstimateRangeTo;

            //Date Range
            dateOptionsComboBox.ComboBox.SelectedValue = _searchCriteria.WorkOrderDateRangeOptionsEnum;
            // MinValue marks an empty date, so the picker is cleared rather than showing year one.
            if (_searchCriteria.DateRangeFrom != DateTime.MinValue)
            {
                this.dateRangePicker.StartDate = _searchCriteria.DateRangeFrom;
            }
            else
            {
                this.dateRangePicker.StartDate = null;
            }
            if (_searchCriteria.DateRangeTo != DateTime.MinValue)
            {
                this.dateRangePicker.EndDate = _searchCriteria.DateRangeTo;
            }
            else
            {
                this.dateRangePicker.EndDate = null;
            }

            //View Options
            viewOptionsComboBox.ComboBox.SelectedValue = _searchCriteria.CommonViewOptionsEnum;

            // These repeat the part number and exact match assignments made above with the same
            // values.
            searchPartNumberFromTextBox.Text = _searchCriteria.ItemRangeFrom;
            searchPartNumberToTextBox.Text = _searchCriteria.ItemRangeTo;
            exactMatchCheckBox.IsChecked = _searchCriteria.ExactMatch;

            //Sort by Options
            sortByComboBox1.ComboBox.SelectedValue = _searchCriteria.WorkOrderSortOptionsOneEnum;
            sortByComboBox2.ComboBox.SelectedValue = _searchCriteria.WorkOrderSortOptionsTwoEnum;
            sortByComboBox3.ComboBox.SelectedValue = _searchCriteria.WorkOrderSortOptionsThreeEnum;

            //Public Flag
            publicCheckBox.IsChecked = FilterCriteria.PublicFlag.Value;
            // The filter name is set last, after all controls hold the stored values.
            viewOptionsTextBox.Text = _searchCriteria.ViewTypeString;

            //Explode Assembly
            this.explodeAssemblyCheckBox.IsChecked = _searchCriteria.ExplodeAssembly;
            
            //Criteria name
            FilterName = _searchCriteria.FilterName;
        }

        #region Combo Box Events.

        /// <summary>
        /// A None option clears both dates. Any other option fills a default range only when no
        /// start date exists. For example, with an empty start, picking a non-None option sets
        /// today to today plus two months; with a start already present, both dates are kept.
        /// </summary>
        private void DateOptionsComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (dateOptionsComboBox.ComboBox.SelectedIndex > -1)
            {
                WorkOrderDictionary.WorkOrderDateRangeOptionsEnum DateOption =
                    (WorkOrderDictionary.WorkOrderDateRangeOptionsEnum)dateOptionsComboBox.ComboBox.SelectedValue;
                if (DateOption == WorkOrderDictionary.WorkOrderDateRangeOptionsEnum.None)
                {
                    dateRangePicker.StartDate = null;
                    dateRangePicker.EndDate = null;
                }
                else
                {
                    if (!dateRangePicker.StartDate.HasValue)
                    {
                        dateRangePicker.StartDate = DateTime.Today;
                        dateRangePicker.EndDate = DateTime.Today.AddMonths(2); 
                    }
                }
            }
        }

        /// <summary>
        /// Changing the division reloads the customer lists for it and selects the full
        /// alphabetical range. IsProcessing is raised around the selection change so the part
        /// number search handlers ignore it.
        /// </summary>
        private void DivisionComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            _division = divisionComboBox.ComboBox.SelectedItem as Division;
            this.LoadCustomerComboboxes();
            IsProcessing = true;
            customerRangeFromComboBox.ComboBox.SelectedIndex = 0;
            // Here the To combo's own count is used; after the reload it equals the From combo's
            // count.
            this.customerRangeToComboBox.ComboBox.SelectedIndex = this.customerRangeToComboBox.ComboBox.Items.Count - 1;
            IsProcessing = false;
        }

        /// <summary>
        /// This only shows the text box. It is hidden again only by SetControlDefaultValues.
        /// </summary>
        private void ViewOptionsComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (viewOptionsComboBox.ComboBox.SelectedIndex > -1)
            {
                this.viewOptionsTextBox.Visibility = Visibility.Visible;
            }
        }

        #endregion

        #region Radio button Events.

        /// <summary>
        /// Range mode: the group combo is disabled and cleared, and the range combos are enabled
        /// and set to the full list. SetWOSearchCriteria then finds no group selection to copy.
        /// </summary>
        private void CustomerRangeRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            if (this.customerRangeRadioButton.IsChecked == true)
            {
                this.customerGroupComboBox.IsEnabled = false;
                this.customerGroupComboBox.ComboBox.SelectedIndex = -1;
                this.customerRangeFromComboBox.IsEnabled = true;
                this.customerRangeToComboBox.IsEnabled = true;
                this.customerRangeFromComboBox.ComboBox.SelectedIndex = 0;
                this.customerRangeToComboBox.ComboBox.SelectedIndex = this.customerRangeToComboBox.ComboBox.Items.Count - 1;
            }
        }

        /// <summary>
        /// Group mode: the first group is selected and both range combos are cleared.
        /// CorrectSearchData copies the From index -1 into To, so no customer range is copied into
        /// the criteria.
        /// </summary>
        private void CustomerGroupRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            if (this.customerGroupRadioButton.IsChecked == true)
            {
                this.customerGroupComboBox.IsEnabled = true;
                this.customerGroupComboBox.ComboBox.SelectedIndex = 0;
                this.customerRangeFromComboBox.IsEnabled = false;
                this.customerRangeToComboBox.IsEnabled = false;
                this.customerRangeFromComboBox.ComboBox.SelectedIndex = -1;
                this.customerRangeToComboBox.ComboBox.SelectedIndex = -1;
            }
        }

        #endregion

        #region Search Methods

        /// <summary>
        /// Checks input only when exact match is on. The From part number must name an existing
        /// item; otherwise an error is shown, focus returns to that box and the search is refused.
        /// With exact match off the search always proceeds.
        /// </summary>
        protected override bool ValidateSearchData()
        {
            if (exactMatchCheckBox.IsChecked.Value)
            {
                Item item = _itemManager.FindByPartNumber(searchPartNumberFromTextBox.Text);
                if (item == null)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoItemDialogMessage1"));
                    searchPartNumberFromTextBox.Focus();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// ShowDockWindow has already placed the new window in mainDockWindowGroup. This method
        /// mirrors that in the base DockWindows list and hooks the closing handler. In replace mode
        /// it swaps out the selected window, else the last one, else adds it when the list is
        /// empty. For example, with three windows, none selected and replace checked, index 2 is
        /// replaced.
        /// </summary>
        protected override void DisplayResult(object resultData)
        {
            DataTable dt = resultData as DataTable;

            DockWindow = ShowDockWindow(dt);
            // The handler removes the window from the group when it is closed.
            DockWindow.Closing += new CancelSourceRoutedEventHandler(DockWindow_Closing);

            if (replaceCurrentWindowCheckBox.IsChecked.Value == false)
            {
                this.DockWindows.Add(DockWindow);
            }
            else
            {
                int index = -1;

                // The first window marked selected decides the position to replace.
                for (int i = 0; i < this.DockWindows.Count; i++)
                {
                    if (this.DockWindows[i].IsSelected)
                    {
                        index = i;
                        break;
                    }
                }
                if (index != -1)
                {
                    this.DockWindows.RemoveAt(index);
                    this.DockWindows.Insert(index, DockWindow);
                }
                else
                {
                    if (this.DockWindows.Count > 0)
                    {
                        index = this.DockWindows.Count-1;
                        this.DockWindows.RemoveAt(index);
                        this.DockWindows.Insert(index, DockWindow);
                    }
                    else
                    {
                        this.DockWindows.Add(DockWindow);
                    }
                }
            }

            // The print button follows the number of windows now in the group.
            SetMainButtonsStatus();
        }

        /// <summary>
        /// Removes the closing window from the group and selects the tab before it. For example,
        /// closing index 2 of three selects index 1, and closing index 0 selects index 0 of what
        /// remains. A window not found in the group leaves the index at -1, which becomes 0. The
        /// base DockWindows list is not changed here.
        /// </summary>
        private void DockWindow_Closing(object sender, CancelSourceRoutedEventArgs e)
        {
            // Flag on the base class, set before any other step of the close.
            this.CloseChildWindow = true;
            this.DockWindow = sender as LorraniaDockWindow;
            int currentIndex = mainDockWindowGroup.Items.IndexOf(this.DockWindow);
            if (currentIndex >= 0)
            {
                mainDockWindowGroup.Items.RemoveAt(currentIndex);
                currentIndex--;
            }

            if (currentIndex < 0)
            {
                currentIndex = 0;
            }

            mainDockWindowGroup.SelectedIndex = currentIndex;

            this.SetMainButtonsStatus();
        }

        /// <summary>
        /// Builds criteria from the controls, then runs the query; the returned object is what
        /// DisplayResult receives.
        /// </summary>
        protected override object SearchData()
        {
            return _workOrderQueryManager.FindByCondition(SetWOSearchCriteria());
        }

        /// <summary>
        /// CorrectSearchData runs first and may change control selections: it swaps reversed
        /// ranges, fills missing sort keys and clears the To part number. ResetAll then wipes the
        /// criteria, and the corrected control values are copied in. Compared with
        /// SetWOCriteriaForSearchSave, the To ends are set only when they differ from the From
        /// ends, and PublicSearch and ViewTypeString keep their reset values.
        /// </summary>
        private WorkOrderReportCriteria SetWOSearchCriteria()
        {
            CorrectSearchData();
            _searchCriteria.ResetAll();

            // Only a selected group is copied; with no selection the reset value remains.
            if (customerGroupComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.CustomerGroup = customerGroupComboBox.ComboBox.SelectedItem as CustomerGroup;
            }

            if (customerRangeFromComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.CustomerRangeFrom = customerRangeFromComboBox.ComboBox.SelectedItem as Party;

                // A single-customer range (From and To at the same index) leaves CustomerRangeTo
                // at its reset value, so only the From end is sent.
                if (customerRangeToComboBox.ComboBox.SelectedIndex > -1
                    && customerRangeFromComboBox.ComboBox.SelectedIndex != customerRangeToComboBox.ComboBox.SelectedIndex)
                {
                    _searchCriteria.CustomerRangeTo = customerRangeToComboBox.ComboBox.SelectedItem as Party;
                }
            }

            _searchCriteria.SearchByCustomerGroup = customerGroupRadioButton.IsChecked.Value;
            _searchCriteria.SearchByCustomerRange = customerRangeRadioButton.IsChecked.Value;

            if (workOrderStatusComboBox.ComboBox.SelectedItem != null)
            {
                _searchCriteria.WorkOrderStatus = workOrderStatusComboBox.ComboBox.SelectedItem as WorkOrderStatus;
            }

            // A cleared combo gives null, which the nullable cast keeps as null.
            _searchCriteria.WorkOrderReleasedOptionsEnum = (WorkOrderDictionary.WorkOrderReleasedOptionsEnum?)workOrderReleaseStatusComboBox.ComboBox.SelectedValue;

            // An empty up-down leaves the reset value instead of writing 0.
            if (cellNumberIntegerUpDown.Value != null)
            {
                _searchCriteria.CellNumber = Convert.ToInt32(cellNumberIntegerUpDown.Value);
            }

            if (expediterIntegerUpDown.Value != null)
            {
                _searchCriteria.Expediter = Convert.ToInt32(expediterIntegerUpDown.Value);
            }

            _searchCriteria.ExplodeAssembly = explodeAssemblyCheckBox.IsChecked.Value;

            if (overEstimateRangeFromIntegerUpDown.Value != null)
            {
                _searchCriteria.OverEstimateRangeFrom = Convert.ToInt32(overEstimateRangeFromIntegerUpDown.Value);
            }
            if (overEstimateRangeToIntegerUpDown.Value != null)
            {
                _searchCriteria.OverEstimateRangeTo = Convert.ToInt32(overEstimateRangeToIntegerUpDown.Value);
            }

            // Exact match is copied as is; CorrectSearchData has already emptied the To part
            // number when it is on.
            _searchCriteria.ExactMatch = exactMatchCheckBox.IsChecked.Value;
            // Item Number range
            if (searchPartNumberFromTextBox.Text != string.Empty)
            {
                // Text is trimmed, but the empty check above uses the untrimmed text, so a value
                // of only spaces becomes an empty From.
                _searchCriteria.ItemRangeFrom = searchPartNumberFromTextBox.Text.Trim();
                _searchCriteria.ItemRangeTo = searchPartNumberToTextBox.Text.Trim();
            }

            // The cast unboxes SelectedValue, so a date option must be selected;
            // SetControlDefaultValues picks one.
            _searchCriteria.WorkOrderDateRangeOptionsEnum = (WorkOrderDictionary.WorkOrderDateRangeOptionsEnum)dateOptionsComboBox.ComboBox.SelectedValue;
            if (dateRangePicker.StartDate != null)
            {
                _searchCriteria.DateRangeFrom = (DateTime)dateRangePicker.StartDate;
            }
            if (dateRangePicker.EndDate != null)
            {
                _searchCriteria.DateRangeTo = (DateTime)dateRangePicker.EndDate;
            }

            // Same rule as the customer range: the To class is sent only when it is at a different
            // index from the From class.
            if (itemClassRangeFromComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.ItemClassRangeFrom = itemClassRangeFromComboBox.ComboBox.SelectedItem as ItemClass;
                if (itemClassRangeToComboBox.ComboBox.SelectedIndex > -1
                    && itemClassRangeFromComboBox.ComboBox.SelectedIndex != itemClassRangeToComboBox.ComboBox.SelectedIndex)
                {
                    _searchCriteria.ItemClassRangeTo = itemClassRangeToComboBox.ComboBox.SelectedItem as ItemClass;
                }
            }
            if (divisionComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.Division = divisionComboBox.ComboBox.SelectedItem as Division;
            }
            // Repeats the item range copy done above with the same values.
            if (searchPartNumberFromTextBox.Text != string.Empty)
            {
                _searchCriteria.ItemRangeFrom = searchPartNumberFromTextBox.Text.Trim();
                _searchCriteria.ItemRangeTo = searchPartNumberToTextBox.Text.Trim();
            }
            // The three sort combos are guaranteed a selection by CorrectSearchData, so their
            // unboxing casts have a value to work with.
            _searchCriteria.CommonViewOptionsEnum = (CommonViewOptionsEnum)viewOptionsComboBox.ComboBox.SelectedValue;
            _searchCriteria.WorkOrderSortOptionsOneEnum = (WorkOrderDictionary.WorkOrderSortOptionsEnum)this.sortByComboBox1.ComboBox.SelectedValue;
            _searchCriteria.WorkOrderSortOptionsTwoEnum = (WorkOrderDictionary.WorkOrderSortOptionsEnum)this.sortByComboBox2.ComboBox.SelectedValue;
            _searchCriteria.WorkOrderSortOptionsThreeEnum = (WorkOrderDictionary.WorkOrderSortOptionsEnum)this.sortByComboBox3.ComboBox.SelectedValue;

            return _searchCriteria;
        }

        /// <summary>
        /// Show result window which contains result form.
        /// </summary>
        /// <param name="displayData">Data need to be displayed.</param>
        private LorraniaDockWindow ShowDockWindow(DataTable displayData)
        {
            // Create new DataGrid
            LorraniaDataGrid resultDataGrid = new LorraniaDataGrid();
            // Reordering a column saves the grid's preferences right away through
            // DataGrid_ColumnDisplayIndexChanged.
            resultDataGrid.ColumnDisplayIndexChanged += new EventHandler<DataGridColumnEventArgs>(DataGrid_ColumnDisplayIndexChanged);
            resultDataGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            resultDataGrid.VerticalAlignment = VerticalAlignment.Stretch;
            resultDataGrid.Margin = new Thickness(10, 10, 10, 10);
            // Bound to the table's DefaultView, which lets GetCurrentDataTable recover the table
            // from ItemsSource for printing.
            resultDataGrid.ItemsSource = displayData.DefaultView;

            // Clear all columns of data grid.
            resultDataGrid.Columns.Clear();

            // Set the columns.
            // column Index.
            int iIndex = 0;

            // Work Order
            resultDataGrid.Columns.Insert(iIndex,

                new LorraniaDataGridTextColumn()
                    {
                        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNumberShort1")),
                        ColumnMode = ColumnMode.None,
                        Binding = new Binding("WorkOrder_WorkOrderNumber"),
                        Width = DataGridLength.Auto
                    });
            // Each Binding path names a column of the query's DataTable; a name the table lacks
            // leaves that column blank. iIndex gives the insert position, so columns appear in the
            // order written.
            iIndex++;

            // Purchase Order Number
            resultDataGrid.Columns.Insert(iIndex,

                new LorraniaDataGridTextColumn()
                    {
                        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrderNumberShort")),
                        ColumnMode = ColumnMode.None,
                        Binding = new Binding("WorkOrderJob_PurchaseOrderNumber"),
                        Width = DataGridLength.Auto
                    });
            iIndex++;

            // Customer
            resultDataGrid.Columns.Insert(iIndex,

                new LorraniaDataGridTextColumn()
                    {
                        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Customer")),
                        ColumnMode = ColumnMode.None,
                        Binding = new Binding("Party_Name"),
                        Width = DataGridLength.Auto
                    });
            iIndex++;

            // Part Number
            resultDataGrid.Columns.Insert(iIndex,

                new LorraniaDataGridTextColumn()
                    {
                        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber")),
                        ColumnMode = ColumnMode.None,
                        Binding = new Binding("WorkOrder_PartNumber"),
                        Width = DataGridLength.Auto
                    });
            iIndex++;

            // Revision
            resultDataGrid.Columns.Insert(iIndex,

                new LorraniaDataGridTextColumn()
                    {
                        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Revision")),
                        ColumnMode = ColumnMode.None,
                        Binding = new Binding("WorkOrder_Revision"),
                        Width = DataGridLength.Auto
                    });
            iIndex++;
            
            // Cell Number
            resultDataGrid.Columns.Insert(iIndex,

                new LorraniaDataGridIntegerColumn()
                    {
                        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CellNumber")),
                        ColumnMode = ColumnMode.None,
                        Binding = new Binding("WorkOrder_CellNumber"),
                        Width = DataGridLength.Auto
                    });
            // Integer columns are used for cell and expediter numbers, while quantities, costs and
            // hours use decimal columns.
            iIndex++;
            
            // Expeditor Number
            resultDataGrid.Columns.Insert(iIndex,

                new LorraniaDataGridIntegerColumn()
                    {
                        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Expeditor")),
                        ColumnMode = ColumnMode.None,
                        Binding = new Binding("WorkOrder_ExpediterNumber"),
                        Width = DataGridLength.Auto
                    });
            iIndex++;
            //Costing Quantity
            resultDataGrid.Columns.Insert(iIndex,

                new LorraniaDataGridDecimalColumn()
                    {
                        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("WorkOrderReports", "CostingQuantityDataGridColumn")),
                        ColumnMode = ColumnMode.None,
                        Binding = new Binding("WorkOrder_CostingQuantity"),
                        Width = DataGridLength.Auto
                    });
            // The header text for this column comes from the WorkOrderReports section, not Common.
            iIndex++;
            
            // Estimated Cost
            resultDataGrid.Columns.Insert(iIndex,

                new LorraniaDataGridDecimalColumn()
                    {
                        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "EstimatedCost")),
                        ColumnMode = ColumnMode.None,
                        Binding = new Binding("WorkOrder_EstimatedCost"),
                        Width = DataGridLength.Auto
                    });
            iIndex++;

            // Quantity Required
            resultDataGrid.Columns.Insert(iIndex,

                new LorraniaDataGridDecimalColumn()
                    {
                        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityRequiredShort")),
                        ColumnMode = ColumnMode.None,
                        Binding = new Binding("WorkOrder_QuantityRequired"),
                        Width = DataGridLength.Auto
                    });
            iIndex++;

            // Quantity Fabricated
            resultDataGrid.Columns.Insert(iIndex,

                new LorraniaDataGridDecimalColumn()
                    {
                        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityFabricatedShort")),
                        ColumnMode = ColumnMode.None,
                        Binding = new Binding("WorkOrder_QuantityFab"),
                        Width = DataGridLength.Auto
                    });
            iIndex++;

            // Quantity Completed
            resultDataGrid.Columns.Insert(iIndex,

                new LorraniaDataGridDecimalColumn()
                    {
                        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityCompletedShort")),
                        ColumnMode = ColumnMode.None,
                        Binding = new Binding("WorkOrderTotal_QuantityCompleted"),
                        Width = DataGridLength.Auto
                    });
            iIndex++;

            // Total Actual Hours
            resultDataGrid.Columns.Insert(iIndex,

                new LorraniaDataGridDecimalColumn()
                    {
                        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "TotalActualHoursShort")),
                        ColumnMode = ColumnMode.None,
                        Binding = new Binding("WorkOrderTotal_TotalActualHours"),
                        Width = DataGridLength.Auto
                    });
            iIndex++;

            // Total Estimated Hours
            resultDataGrid.Columns.Insert(iIndex,

                new LorraniaDataGridDecimalColumn()
                    {
                        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "TotalEstimatedHoursShort")),
                        ColumnMode = ColumnMode.None,
                        Binding = new Binding("WorkOrderTotal_TotalEstimatedHours"),
                        Width = DataGridLength.Auto
                    });
            iIndex++;

            // Total Labor
            resultDataGrid.Columns.Insert(iIndex,

                new LorraniaDataGridDecimalColumn()
                    {
                        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "TotalLabor")),
                        ColumnMode = ColumnMode.None,
                        Binding = new Binding("WorkOrderTotal_TotalLaborAmount"),
                        Width = DataGridLength.Auto
                    });
            iIndex++;

            // Total Labor Rework
            resultDataGrid.Columns.Insert(iIndex,

                new LorraniaDataGridDecimalColumn()
                    {
                        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "TotalLaborReworkShort")),
                        ColumnMode = ColumnMode.None,
                        Binding = new Binding("WorkOrderTotal_TotalLaborRework"),
                        Width = DataGridLength.Auto
                    });
            iIndex++;

            // Estimated Hours
            resultDataGrid.Columns.Insert(iIndex,

                new LorraniaDataGridDecimalColumn()
                    {
                        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "HoursEstimateShort")),
                        ColumnMode = ColumnMode.None,
                        Binding = new Binding("WorkOrder_HoursEstimate"),
                        Width = DataGridLength.Auto
                    });
            iIndex++;

            // Rework Estimated Hours
            resultDataGrid.Columns.Insert(iIndex,

                new LorraniaDataGridDecimalColumn()
                    {
                        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "HoursReworkShort")),
                        ColumnMode = ColumnMode.None,
                        Binding = new Binding("WorkOrderTotal_HoursRework"),
                        Width = DataGridLength.Auto
                    });
            iIndex++;

            // Hours Left
            resultDataGrid.Columns.Insert(iIndex,

                new LorraniaDataGridDecimalColumn()
                    {
                        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "HoursLeft")),
                        ColumnMode = ColumnMode.None,
                        Binding = new Binding("WorkOrderTotal_HoursLeft"),
                        Width = DataGridLength.Auto
                    });
            // Date columns start here: create, due, last worked, planned start and release dates.
            iIndex++;

            // Create Date
            resultDataGrid.Columns.Insert(iIndex,

                new LorraniaDataGridDateColumn()
                    {
                        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CreateDate")),
                        ColumnMode = ColumnMode.None,
                        Binding = new Binding("WorkOrder_CreateDate"),
                        Width = DataGridLength.Auto
                    });
            iIndex++;
            
            // Due Date
            resultDataGrid.Columns.Insert(iIndex,

                new LorraniaDataGridDateColumn()
                    {
                        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DueDate")),
                        ColumnMode = ColumnMode.None,
                        Binding = new Binding("WorkOrder_DueDate"),
                        Width = DataGridLength.Auto
                    });
            iIndex++;

            // Last Worked
            resultDataGrid.Columns.Insert(iIndex,

                new LorraniaDataGridDateColumn()
                    {
                        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LastWorkedDate")),
                        ColumnMode = ColumnMode.None,
                        Binding = new Binding("WorkOrderTotal_LastWorkedDate"),
                        Width = DataGridLength.Auto
                    });
            iIndex++;
            
            // Planned Start Date
            resultDataGrid.Columns.Insert(iIndex,

                new LorraniaDataGridDateColumn()
                    {
                        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PlannedStartDate")),
                        ColumnMode = ColumnMode.None,
                        Binding = new Binding("WorkOrder_PlannedStartDate"),
                        Width = DataGridLength.Auto
                    });
            iIndex++;

            // Release to Manufacturing Date
            resultDataGrid.Columns.Insert(iIndex,

                new LorraniaDataGridDateColumn()
                    {
                        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ReleaseToMaufacturingDate")),
                        ColumnMode = ColumnMode.None,
                        Binding = new Binding("WorkOrder_ReleasedDate"),
                        Width = DataGridLength.Auto
                    });
            iIndex++;

            // Material
            resultDataGrid.Columns.Insert(iIndex,

                new LorraniaDataGridTextColumn()
                    {
                        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Material")),
                        ColumnMode = ColumnMode.None,
                        Binding = new Binding("WorkOrderRelease_MaterialDescription"),
                        Width = DataGridLength.Auto
                    });
            // Material columns are bound as text, including the stock length and width.
            iIndex++;

            // Stock Length
            resultDataGrid.Columns.Insert(iIndex,

                new LorraniaDataGridTextColumn()
                    {
                        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StockLength")),
                        ColumnMode = ColumnMode.None,
                        Binding = new Binding("MaterialItem_StockLength"),
                        Width = DataGridLength.Auto
                    });
            iIndex++;

            // Stock Width
            resultDataGrid.Columns.Insert(iIndex,

                new LorraniaDataGridTextColumn()
                    {
                        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StockWidth")),
                        ColumnMode = ColumnMode.None,
                        Binding = new Binding("MaterialItem_StockWidth"),
                        Width = DataGridLength.Auto
                    });
            iIndex++;

            // Current Location
            resultDataGrid.Columns.Insert(iIndex,

                new LorraniaDataGridTextColumn()
                    {
                        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("WorkOrderReports", "CurrentLocationLabel")),
                        ColumnMode = ColumnMode.None,
                        Binding = new Binding("WorkOrderRelease_CurrentLocation"),
                        Width = DataGridLength.Auto
                    });
            // iIndex ends at the number of columns inserted.
            iIndex++;

            // Give the data grid and window a name for later identification.
            resultDataGrid.Name = "WorkOrderReport";

            // Preferences are loaded after the name is assigned and after all columns exist. Every
            // result grid gets the same name.
            resultDataGrid.LoadUserPreferences();

            // Wraps the grid in a layout grid placed at row 0, column 0, then in a content control
            // that becomes the dock window's content.
            LorraniaGrid gridForDataGrid = new LorraniaGrid();
            gridForDataGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            gridForDataGrid.VerticalAlignment = VerticalAlignment.Stretch;
            gridForDataGrid.Children.Add(resultDataGrid);

            Grid.SetColumn(resultDataGrid, 0);
            Grid.SetRow(resultDataGrid, 0);

            LorraniaContentControl tabControlContentControl = new LorraniaContentControl();
            tabControlContentControl.Content = gridForDataGrid;

            LorraniaDockWindow resultDockWindow = new LorraniaDockWindow();
            resultDockWindow.CloseButtonVisibility = Visibility.Visible;
            // The window header is the localized "Result" text, the same for every search.
            resultDockWindow.Header = LorraniaGUILanguage.GetGUIText("Common", "Result");
            resultDockWindow.Content = tabControlContentControl;

            // A new tab is added unless replace is checked and a tab already exists. In that case
            // the selected tab is swapped in place. For example, with two tabs and tab 1 selected,
            // the new window takes index 1.
            if (!replaceCurrentWindowCheckBox.IsChecked.Value || mainDockWindowGroup.Items.Count == 0)
            {
                mainDockWindowGroup.Items.Add(resultDockWindow);
            }
            else
            {
                int selectedIndex = mainDockWindowGroup.SelectedIndex;
                mainDockWindowGroup.Items.RemoveAt(selectedIndex);
                mainDockWindowGroup.Items.Insert(selectedIndex, resultDockWindow);
            }

            // The group and its split panel parent may be collapsed while there are no results, so
            // both are made visible for the new window.
            if (mainDockWindowGroup.Visibility == Visibility.Collapsed)
            {
                mainDockWindowGroup.Visibility = Visibility.Visible;
            }

            LorraniaSplitPanel splitPanelForTabContrl = mainDockWindowGroup.Parent as LorraniaSplitPanel;
            if (splitPanelForTabContrl != null)
            {
                if (splitPanelForTabContrl.Visibility == Visibility.Collapsed)
                {
                    splitPanelForTabContrl.Visibility = Visibility.Visible;
                }
            }

            // Selecting and focusing the new window brings it to the front, and DisplayResult's
            // replace logic later looks for that selection.
            resultDockWindow.IsSelected = true;
            resultDockWindow.FocusContent();

            return resultDockWindow;
        }

        /// <summary>
        /// Saves the grid's preferences on every column reorder so the next LoadUserPreferences
        /// restores the order.
        /// </summary>
        private void DataGrid_ColumnDisplayIndexChanged(object sender, DataGridColumnEventArgs e)
        {
            LorraniaDataGrid dataGrid = sender as LorraniaDataGrid;

            dataGrid.SaveUserPreferences();
        }

        //Create _report
        protected override LorraniaReport CreateReport(ReportDivision reportDivision)
        {
            // Stays null when there is no report division, no report, or a report type code other
            // than the two handled below.
            LorraniaReport theReport = null;

            if (reportDivision != null)
            {
                Lorrania.BusinessObjects.Report _report = reportDivision.Report;
                if (_report != null)
                {
                    ReportType reportType = _report.ReportType;
                    // The type code chooses the report class; the first code matches the one used
                    // for filter lookup and saving.
                    switch (reportType.Code)
                    {
                        case "022001":
                            theReport = new Lorrania.WorkOrders.Report.WorkOrderReport();
                            break;
                        case "022002":
                            theReport = new WorkOrderTrackingReport();
                            break;
                    }
                }
            }

            return theReport;
        }

        //Load Report Data
        protected override object LoadReportData(ReportDivision reportDivision)
        {
            // Report data is the table behind the selected result grid, not a fresh query.
            return this.GetCurrentDataTable(reportDivision);
        }

        /// <summary>
        /// Gets the selected grid's table back through its DataView. With no selected grid it
        /// returns null.
        /// </summary>
        private DataTable GetCurrentDataTable(ReportDivision reportDivision)
        {
            LorraniaDataGrid DataGrid = GetSelectedLorraniaDataGrid();

            if (DataGrid == null)
            {
                return null;
            }

            DataView dvDataGridView = DataGrid.ItemsSource as DataView;
            DataTable dtDataGrid = dvDataGridView.Table;
            // The name is set on the grid's own table, not a copy, so it stays for later prints
            // too.
            dtDataGrid.TableName = "ReportDataTable";

            return dtDataGrid;
        }

        //SetReportParameters
        protected override void SetReportParameters(LorraniaReport report)
        {

        }

        #endregion

        /// <summary>
        /// While the search pane is collapsed, a size change whose previous width differs from the
        /// remembered size stores the current dock size and expands the pane again.
        /// </summary>
        private void NavigationPane_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (!this.searchCriteriaNavigationPane.IsExpanded)
            {
                if (e.PreviousSize.Width != _oldDockSize)
                {
                    _oldDockSize = DockSite.GetDockSize(navigationPane);
                    this.searchCriteriaNavigationPane.IsExpanded = true;
                }
            }
        }

        private void SearchCriteriaNavigationPane_Collapsed(object sender, RoutedEventArgs e)
        {
            // The width is remembered before shrinking, so expanding can restore it.
            _oldDockSize = DockSite.GetDockSize(this.navigationPane);
            // The collapsed dock size is the pane's collapsed width plus 8.
            DockSite.SetDockSize(navigationPane, this.searchCriteriaNavigationPane.CollapsedWidth + 8);
        }

        private void SearchCriteriaNavigationPane_Expanded(object sender, RoutedEventArgs e)
        {
            // Restores the remembered width plus the same 8 added on collapse.
            DockSite.SetDockSize(navigationPane, _oldDockSize + 8);
        }

        /// <summary>
        /// Opens or closes each of the eight search section expanders together, following the flag.
        /// </summary>
        protected override void SetExpansion(bool p)
        {
            //Call to expand and collapse all search criteria expanders
            this.customerExpander.IsExpanded = p;
            this.dateExpander.IsExpanded = p;
            this.divisionExpander.IsExpanded = p;
            this.itemExpander.IsExpanded = p;
            this.itemClassExpander.IsExpanded = p;
            this.sortByExpander.IsExpanded = p;
            this.statusOptionsExpander.IsExpanded = p;
            this.viewOptionsExpander.IsExpanded = p;
        }

        /// <summary>
        /// Asks for a name only for a filter that is new or not chosen; cancelling the dialog
        /// leaves everything unchanged. For an existing filter its list position is found first, so
        /// after saving the reloaded record can take the same place in the combo. New records are
        /// appended. Selecting the result at the end runs the selection handler, which reloads the
        /// form from the saved slots.
        /// </summary>
        protected override void Save()
        {
            string FilterName;

            // Input filter name
            if (FilterCriteria == null || FilterCriteria.IsNew)
            {
                FilterName = UIManager.UIManager.ShowNameDialog();
                if (FilterName == null)
                {
                    return;
                }

                FilterCriteria = new ReportFilterCriteria();
                FilterCriteria.ReportFilterName = FilterName;
            }

            // Initialize search criteria.
            _searchCriteria = SetWOCriteriaForSearchSave();
            // SetFilterCriteria fills the slots from the _searchCriteria just built, so these two
            // calls must stay in this order.
            FilterCriteria = SetFilterCriteria();

            int predefinedIndex = -1;

            if (!FilterCriteria.IsNew)
            {
                FilterCriteria.IsChanged = true;
                // FilterCriteria is the instance taken from the combo, so IndexOf finds it; -1
                // sends the reloaded record to the end.
                predefinedIndex = _reportFilterCriteria.IndexOf(FilterCriteria);
            }

            if (!SaveReportFilterCriteriaData())
            {
                return;
            }

            // Reloading by Id gives the stored version, including any values the save assigned.
            FilterCriteria = _reportFilterCriterialManager.FindById(FilterCriteria.Id);

            // Update predefined controller's content.
            if (predefinedIndex > -1)
            {
                _reportFilterCriteria.RemoveAt(predefinedIndex);
                _reportFilterCriteria.Insert(predefinedIndex, FilterCriteria);
            }
            else
            {
                _reportFilterCriteria.Add(FilterCriteria);
            }
            predefinedCriterialComboBox.SelectedItem = FilterCriteria;
        }

        /// <summary>
        /// Always makes a new record under a new name, even when an existing filter is loaded. The
        /// filter loaded before is not changed, and the new one is appended and selected.
        /// </summary>
        protected override void SaveAs()
        {
            // Check if no name has been entered.
            string FilterName = UIManager.UIManager.ShowNameDialog();

            if (FilterName == null)
            {
                return;
            }

            FilterCriteria = new ReportFilterCriteria();
            FilterCriteria.ReportFilterName = FilterName;

            // Initialize search criteria.
            _searchCriteria = SetWOCriteriaForSearchSave();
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
        /// Builds the criteria that is written to a filter. Unlike SetWOSearchCriteria, it also
        /// copies the public flag and view text, stores the To ends even when they equal the From
        /// ends, and writes DateTime.MinValue for an empty picker. The restore path reads that
        /// MinValue back as no date.
        /// </summary>
        private WorkOrderReportCriteria SetWOCriteriaForSearchSave()
        {
            CorrectSearchData();

            _searchCriteria.ResetAll();

            // The public flag is taken from the checkbox and written again in SetFilterCriteria.
            _searchCriteria.PublicSearch = publicCheckBox.IsChecked.Value;

            _searchCriteria.SearchByCustomerGroup = customerGroupRadioButton.IsChecked.Value;
            _searchCriteria.SearchByCustomerRange = customerRangeRadioButton.IsChecked.Value;

            if (customerGroupComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.CustomerGroup = customerGroupComboBox.ComboBox.SelectedItem as CustomerGroup;
            }

            if (customerRangeFromComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.CustomerRangeFrom = customerRangeFromComboBox.ComboBox.SelectedItem as Party;
                _searchCriteria.CustomerRangeTo = customerRangeToComboBox.ComboBox.SelectedItem as Party;
            }
            if (workOrderStatusComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.WorkOrderStatus = workOrderStatusComboBox.ComboBox.SelectedItem as WorkOrderStatus;
            }
            if (searchPartNumberFromTextBox.Text != string.Empty)
            {
                _searchCriteria.ItemRangeFrom = searchPartNumberFromTextBox.Text.Trim();
                _searchCriteria.ItemRangeTo = searchPartNumberToTextBox.Text.Trim();
            }
            _searchCriteria.WorkOrderReleasedOptionsEnum = (WorkOrderDictionary.WorkOrderReleasedOptionsEnum?)workOrderReleaseStatusComboBox.ComboBox.SelectedValue;
                
            // Convert.ToInt32 turns an empty up-down into 0, which is what the restore reads as no
            // value.
            _searchCriteria.CellNumber = Convert.ToInt32(cellNumberIntegerUpDown.Value);
            _searchCriteria.Expediter = Convert.ToInt32(expediterIntegerUpDown.Value);
            _searchCriteria.ExplodeAssembly = explodeAssemblyCheckBox.IsChecked.Value;

            if (itemClassRangeFromComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.ItemClassRangeFrom = itemClassRangeFromComboBox.ComboBox.SelectedItem as ItemClass;
                // The To class is copied even when unselected, which stores a null or the same
                // class as From.
                _searchCriteria.ItemClassRangeTo = itemClassRangeToComboBox.ComboBox.SelectedItem as ItemClass;
            }
            // Item Number range
            if (searchPartNumberFromTextBox.Text != string.Empty)
            {
                _searchCriteria.ItemRangeFrom = searchPartNumberFromTextBox.Text.Trim();
                _searchCriteria.ItemRangeTo = searchPartNumberToTextBox.Text.Trim();
            }
            _searchCriteria.ExactMatch = exactMatchCheckBox.IsChecked.Value;

            _searchCriteria.OverEstimateRangeFrom = Convert.ToInt32(overEstimateRangeFromIntegerUpDown.Value);
            _searchCriteria.OverEstimateRangeTo = Convert.ToInt32(overEstimateRangeToIntegerUpDown.Value);

            _searchCriteria.WorkOrderDateRangeOptionsEnum = (WorkOrderDictionary.WorkOrderDateRangeOptionsEnum)dateOptionsComboBox.ComboBox.SelectedValue;
            if (dateRangePicker.StartDate != null)
            {
                _searchCriteria.DateRangeFrom = (DateTime)dateRangePicker.StartDate;
            }
            else
            {
                // MinValue is the marker for an empty start date in the stored slot.
                _searchCriteria.DateRangeFrom = System.DateTime.MinValue;
            }
            if (dateRangePicker.EndDate != null)
            {
                _searchCriteria.DateRangeTo = (DateTime)dateRangePicker.EndDate;
            }
            else
            {
                _searchCriteria.DateRangeTo = System.DateTime.MinValue;
            }
            if (divisionComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.Division = divisionComboBox.ComboBox.SelectedItem as Division;
            }
            _searchCriteria.CommonViewOptionsEnum = (CommonViewOptionsEnum)viewOptionsComboBox.ComboBox.SelectedValue;
            // View text is saved here and restored into the text box by SetFilterForm.
            _searchCriteria.ViewTypeString = this.viewOptionsTextBox.Text;

            _searchCriteria.WorkOrderSortOptionsOneEnum = (WorkOrderDictionary.WorkOrderSortOptionsEnum)this.sortByComboBox1.ComboBox.SelectedValue;
            _searchCriteria.WorkOrderSortOptionsTwoEnum = (WorkOrderDictionary.WorkOrderSortOptionsEnum)this.sortByComboBox2.ComboBox.SelectedValue;
            _searchCriteria.WorkOrderSortOptionsThreeEnum = (WorkOrderDictionary.WorkOrderSortOptionsEnum)this.sortByComboBox3.ComboBox.SelectedValue;

            return _searchCriteria;
        }

        /// <summary>
        /// Normalizes the search controls before criteria are read. A missing To end copies the
        /// From index, and reversed ends are swapped. For example, customer From 5 and To 2 become
        /// From 2 and To 5. The To part number is emptied when From is empty, equals To, or exact
        /// match is on. Finally the three sort keys are filled in and duplicates dropped.
        /// </summary>
        protected override void CorrectSearchData()
        {
            if (this.customerRangeToComboBox.ComboBox.SelectedIndex == -1)
            {
                // If From is also -1, To stays -1 and no range is used.
                this.customerRangeToComboBox.ComboBox.SelectedIndex = this.customerRangeFromComboBox.ComboBox.SelectedIndex;
            }
            else if (this.customerRangeToComboBox.ComboBox.SelectedIndex < this.customerRangeFromComboBox.ComboBox.SelectedIndex)
            {
                //Customer
                int customerTemp = this.customerRangeToComboBox.ComboBox.SelectedIndex;
                this.customerRangeToComboBox.ComboBox.SelectedIndex = this.customerRangeFromComboBox.ComboBox.SelectedIndex;
                this.customerRangeFromComboBox.ComboBox.SelectedIndex = customerTemp;
            }

            if (this.itemClassRangeToComboBox.ComboBox.SelectedIndex == -1)
            {
                // Item classes follow the same rule as customers, using alphabetical index
                // positions.
                this.itemClassRangeToComboBox.ComboBox.SelectedIndex = this.itemClassRangeFromComboBox.ComboBox.SelectedIndex;
            }
            else if (this.itemClassRangeToComboBox.ComboBox.SelectedIndex < this.itemClassRangeFromComboBox.ComboBox.SelectedIndex)
            {
                //Item Class
                int itemClassTemp = this.itemClassRangeToComboBox.ComboBox.SelectedIndex;
                this.itemClassRangeToComboBox.ComboBox.SelectedIndex = this.itemClassRangeFromComboBox.ComboBox.SelectedIndex;
                this.itemClassRangeFromComboBox.ComboBox.SelectedIndex = itemClassTemp;
            }

            //Item Number
            if (searchPartNumberFromTextBox.Text == string.Empty || searchPartNumberFromTextBox.Text == searchPartNumberToTextBox.Text || this.exactMatchCheckBox.IsChecked == true)
            {
                searchPartNumberToTextBox.Text = string.Empty;
            }

            //Sort By Preference
            var sortList = new List<int>();
            // Selected sort indexes are collected in combo order, skipping empty combos.
            if (this.sortByComboBox1.ComboBox.SelectedIndex > -1)
            {
                sortList.Add(this.sortByComboBox1.ComboBox.SelectedIndex);
            }
            if (this.sortByComboBox2.ComboBox.SelectedIndex > -1)
            { sortList.Add(this.sortByComboBox2.ComboBox.SelectedIndex); }
            if (this.sortByComboBox3.ComboBox.SelectedIndex > -1)
            { sortList.Add(this.sortByComboBox3.ComboBox.SelectedIndex); }
            // With fewer than three keys the list is padded with index 0 and written back in
            // order, moving filled keys forward. For example, combos at -1, 4, 3 give [4, 3, 0],
            // so the combos become 4, 3 and 0.
            if (sortList.Count < 3)
            {
                for (int i = 0; i < 3; i++)
                {
                    sortList.Add(0);
                    if (sortList.Count == 3)
                    {
                        break;
                    }
                }

                for (int i = 0; i < sortList.Count; i++)
                {
                    switch (i)
                    {
                        case 0:
                            this.sortByComboBox1.ComboBox.SelectedIndex = sortList[i];
                            break;

                        case 1:
                            this.sortByComboBox2.ComboBox.SelectedIndex = sortList[i];
                            break;

                        case 2:
                            this.sortByComboBox3.ComboBox.SelectedIndex = sortList[i];
                            break;
                    }
                }
            }
            // A third key equal to either earlier key becomes 0, then a second key equal to the
            // first becomes 0. For example, 2, 2, 2 ends as 2, 0, 0. Index 0 is the filler and may
            // still appear more than once.
            if (this.sortByComboBox3.ComboBox.SelectedIndex == this.sortByComboBox2.ComboBox.SelectedIndex || this.sortByComboBox3.ComboBox.SelectedIndex == this.sortByComboBox1.ComboBox.SelectedIndex)
            {
                this.sortByComboBox3.ComboBox.SelectedIndex = 0;
            }
            if (this.sortByComboBox2.ComboBox.SelectedIndex == this.sortByComboBox1.ComboBox.SelectedIndex)
            {
                this.sortByComboBox2.ComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Writes the current _searchCriteria into a filter record, creating one if none is set.
        /// Each value becomes a string slot in the same order
        /// PredefinedCriterialComboBox_SelectionChanged reads them, so changing one side needs the
        /// same change on the other. Division and user are the user's current ones, while the
        /// division chosen in the combo goes into slot 08.
        /// </summary>
        protected override ReportFilterCriteria SetFilterCriteria()
        {
            if (FilterCriteria == null)
            {
                FilterCriteria = new ReportFilterCriteria();
            }
            FilterCriteria.Division = UserContext.CurrentDivision;
            // The report type found by this code is the one LoadPredefinedCriteriaComboBoxesData
            // queries, so saved filters show up in the combo.
            FilterCriteria.ReportType = CachedData.ReportTypeList.Where(rt => rt.Code == "022001").FirstOrDefault();
            FilterCriteria.User = UserContext.CurrentUser;
            FilterCriteria.PublicFlag = publicCheckBox.IsChecked.Value;

            FilterCriteria.Criteria01 = _searchCriteria.CellNumber.ToString();
            // Lookups are stored by Id, 0 for none, and read through .Id, so each of these members
            // must hold an object.
            FilterCriteria.Criteria02 = _searchCriteria.CustomerGroup.Id.ToString();
            FilterCriteria.Criteria03 = _searchCriteria.CustomerRangeFrom.Id.ToString();
            FilterCriteria.Criteria04 = _searchCriteria.CustomerRangeTo.Id.ToString();
            FilterCriteria.Criteria05 = _searchCriteria.WorkOrderDateRangeOptionsEnum.ToString();
            // DateTime.ToString in the current culture; MinValue is written for an empty picker.
            FilterCriteria.Criteria06 = _searchCriteria.DateRangeFrom.ToString();
            FilterCriteria.Criteria07 = _searchCriteria.DateRangeTo.ToString();
            FilterCriteria.Criteria08 = _searchCriteria.Division.Id.ToString();
            FilterCriteria.Criteria09 = _searchCriteria.ExactMatch.ToString();
            FilterCriteria.Criteria10 = _searchCriteria.Expediter.ToString();
            FilterCriteria.Criteria11 = _searchCriteria.ExplodeAssembly.ToString();
            FilterCriteria.Criteria12 = _searchCriteria.ItemClassRangeFrom.Id.ToString();
            FilterCriteria.Criteria13 = _searchCriteria.ItemClassRangeTo.Id.ToString();
            // Part numbers are stored as trimmed text, or as the reset value when the From box was
            // empty.
            FilterCriteria.Criteria14 = _searchCriteria.ItemRangeFrom;
            FilterCriteria.Criteria15 = _searchCriteria.ItemRangeTo;
            FilterCriteria.Criteria16 = _searchCriteria.OverEstimateRangeFrom.ToString();
            FilterCriteria.Criteria17 = _searchCriteria.OverEstimateRangeTo.ToString();
            FilterCriteria.Criteria18 = _searchCriteria.SearchByCustomerGroup.ToString();
            FilterCriteria.Criteria19 = _searchCriteria.SearchByCustomerRange.ToString();
            FilterCriteria.Criteria20 = _searchCriteria.WorkOrderSortOptionsOneEnum.ToString();
            FilterCriteria.Criteria21 = _searchCriteria.WorkOrderSortOptionsTwoEnum.ToString();
            FilterCriteria.Criteria22 = _searchCriteria.WorkOrderSortOptionsThreeEnum.ToString();
            FilterCriteria.Criteria23 = _searchCriteria.CommonViewOptionsEnum.ToString();
            FilterCriteria.Criteria24 = _searchCriteria.ViewTypeString;
            FilterCriteria.Criteria25 = _searchCriteria.WorkOrderStatus.Id.ToString();
            // The released option is written with ToString of the nullable enum.
            FilterCriteria.Criteria26 = _searchCriteria.WorkOrderReleasedOptionsEnum.ToString();

            // Slots 27 to 60 are blanked so no value from an earlier save of this record remains.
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
        /// Returns false only when the manager's Save throws, after showing the error and dropping
        /// IsProcessing. With no filter or no manager it does nothing and returns true.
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
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveReportFilterCriteriaErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }

        /// <summary>
        /// Only runs with a filter loaded and the delete confirmed. After a successful delete the
        /// filter is removed from the combo's list. The selection is cleared under IsProcessing, so
        /// the selection handler sees null and does nothing. The controls then return to their
        /// defaults.
        /// </summary>
        protected override void DeleteCriteria()
        {
            if (FilterCriteria != null && ConfirmDeleteCriteria())
            {
                if (!DeleteReportFilterCriteriaData())
                {
                    // A failed delete keeps the filter in the list and selected.
                    return;
                }

                _reportFilterCriteria.Remove(FilterCriteria);

                IsProcessing = true;
                predefinedCriterialComboBox.SelectedItem = null;

                FilterCriteria = null;

                IsProcessing = false;
                // Set Controls to default value.
                SetControlDefaultValues();
            }
        }

        /// <summary>
        /// The guard checks the filter list and the manager. A thrown delete shows the error and
        /// returns false; otherwise the result is true.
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
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteReportFilterCriteriaErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }

        #endregion
        #region Search Event Handler

        /// <summary>
        /// Does nothing while IsProcessing is set. The stored search settings for the From end and
        /// the box's trimmed text are passed by ref to the item search dialog, limited to the
        /// selected division when there is one. When an item comes back, the settings are kept and
        /// its part number fills the box; with none, the box is emptied.
        /// </summary>
        private void SearchItemFromButton_Click(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            Division division = divisionComboBox.ComboBox.SelectedItem as Division;

            int iSearchTypeIndex = this.ItemFromSearchType;
            int iSearchByIndex = this.ItemFromSearchBy;
            int iSearchAtIndex = this.ItemFromSearchAt;
            string sPartNumberValue = searchPartNumberFromTextBox.Text.Trim();
            // Stays null unless the dialog returns an item, which decides between filling and
            // clearing the box.
            Item item = null;

            if (division != null)
            {
                // The division Id limits the item search to that division.
                UIManager.UIManager.ShowItemAdvanceSearchDialog(ref iSearchTypeIndex, ref iSearchByIndex, ref iSearchAtIndex, ref sPartNumberValue, ref item, division.Id);
            }
            else
            {
                UIManager.UIManager.ShowItemAdvanceSearchDialog(ref iSearchTypeIndex, ref iSearchByIndex, ref iSearchAtIndex, ref sPartNumberValue, ref item);
            }

            if (item != null)
            {
                // Settings are kept only after a successful pick, so cancelling keeps the previous
                // ones.
                this.ItemFromSearchType = iSearchTypeIndex;
                this.ItemFromSearchBy = iSearchByIndex;
                this.ItemFromSearchAt = iSearchAtIndex;
                this.searchPartNumberFromTextBox.Text = item.PartNumber;
            }
            else
            {
                this.searchPartNumberFromTextBox.Text = string.Empty;
            }
        }

        /// <summary>
        /// In WPF, Key.Return and Key.Enter are the same value, so either name catches the Enter
        /// key. The click handler is called with null arguments because it does not read them.
        /// </summary>
        private void SearchPartNumberFromTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Enter)
            {
                SearchItemFromButton_Click(null, null);
            }
        }

        /// <summary>
        /// Same flow as the From button, but with the To end's own stored search settings, and the
        /// result goes into the To part number box.
        /// </summary>
        private void SearchItemToButton_Click(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            Division division = divisionComboBox.ComboBox.SelectedItem as Division;

            int iSearchTypeIndex = this.ItemToSearchType;
            int iSearchByIndex = this.ItemToSearchBy;
            int iSearchAtIndex = this.ItemToSearchAt;
            string sPartNumberValue = searchPartNumberToTextBox.Text.Trim();
            Item item = null;

            if (division != null)
            {
                UIManager.UIManager.ShowItemAdvanceSearchDialog(ref iSearchTypeIndex, ref iSearchByIndex, ref iSearchAtIndex, ref sPartNumberValue, ref item, division.Id);
            }
            else
            {
                UIManager.UIManager.ShowItemAdvanceSearchDialog(ref iSearchTypeIndex, ref iSearchByIndex, ref iSearchAtIndex, ref sPartNumberValue, ref item);
            }

            if (item != null)
            {
                this.ItemToSearchType = iSearchTypeIndex;
                this.ItemToSearchBy = iSearchByIndex;
                this.ItemToSearchAt = iSearchAtIndex;
                this.searchPartNumberToTextBox.Text = item.PartNumber;
            }
            else
            {
                this.searchPartNumberToTextBox.Text = string.Empty;
            }
        }
        #endregion
    }
}
