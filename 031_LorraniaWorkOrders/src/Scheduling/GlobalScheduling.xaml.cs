/*
 * Drives a work order scheduling search screen. The left pane collects customer, cell, part, date,
 * item class, division, option and sort filters. SearchData turns them into a
 * GlobalSchedulingSearchCriteria and asks the work order query manager for a DataTable, and
 * DisplayResult shows that table in a result tab with generated grid columns. Before every search
 * or save, CorrectSearchData rewrites the controls into a consistent state (ordered ranges, closed
 * date ranges, distinct sort keys), so it must run before the values are read. Filters can be
 * saved and reloaded as ReportFilterCriteria records: SetFilterCriteria writes the Criteria01 to
 * Criteria21 string slots and the predefined criteria selection handler reads them back, so both
 * sides must agree on slot order and text format.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;

using DevComponents.WpfDock;

using DevExpress.XtraReports.UI;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Persistence.QueryParameters;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.Query.Service;
using Lorrania.WorkOrders.UIManager;
using Lorrania.Client.Dictionary;

namespace Lorrania.WorkOrders.Scheduling
{
    public partial class GlobalScheduling : Lorrania.Client.Controls.LorraniaQueryWindowUserControl
    {
        #region Variables

        /// <summary>
        /// Item lookup that ValidateSearchData uses to confirm that an exact part number exists
        /// before a search runs.
        /// </summary>
        private IItemManager _itemManager;
        private IReportTypeManager _reportTypeManager;
        /// <summary>
        /// Loads, saves and deletes the saved filter records. Several methods test it for null
        /// before use, so those paths quietly do nothing if Initialize has not run.
        /// </summary>
        private IReportFilterCriteriaManager _reportFilterCriterialManager;
        /// <summary>
        /// Runs the search itself. SearchData passes it the filled _searchCriteria and returns
        /// whatever it gives back, which DisplayResult then treats as a DataTable.
        /// </summary>
        private IWorkOrderQueryManager _workOrderQueryManager;
        /// <summary>
        /// Backing list of the predefined criteria combo box. Save, SaveAs and DeleteCriteria
        /// change this same instance in place, so the combo box follows the edits through
        /// collection notifications without a reload.
        /// </summary>
        private ObservableCollection<ReportFilterCriteria> _reportFilterCriteria;
        /// <summary>
        /// Division whose customers fill the two customer range lists. It starts as the user's
        /// division and then follows the division combo box. LoadCustomerComboboxes compares it
        /// with the user's division to choose between the cached list and a fresh fetch.
        /// </summary>
        private Division _division;
        /// <summary>
        /// Criteria object shared by the search, save and load paths. SetCriteria and
        /// SetCriteriaForSearchSave reset and refill it from the controls. The predefined criteria
        /// handler replaces it with one built from a saved record, and SetFilterForm and
        /// SetFilterCriteria read it.
        /// </summary>
        private GlobalSchedulingSearchCriteria _searchCriteria;
        /// <summary>
        /// Width of the navigation dock before the criteria pane collapsed. The Expanded handler
        /// restores the dock to this width, and the SizeChanged handler compares against it.
        /// </summary>
        private double _oldDockSize;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GlobalScheduling"/> class.
        /// </summary>
        public GlobalScheduling()
        {
            InitializeComponent();
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
            // The managers are resolved here and not in the constructor, so Initialize must run
            // before any loading, searching or saving. The null checks on
            // _reportFilterCriterialManager elsewhere cover the case where it has not run.
            this._itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            this._reportTypeManager = ManagerFactory.GetInstance().GetManager<IReportTypeManager>();
            this._reportFilterCriterialManager = ManagerFactory.GetInstance().GetManager<IReportFilterCriteriaManager>();
            this._workOrderQueryManager = ManagerFactory.GetInstance().GetManager<IWorkOrderQueryManager>();
            // Starts the saved filter list empty, so the Save and Delete paths have a collection
            // even if the first load returns no records.
            this._reportFilterCriteria = new ObservableCollection<ReportFilterCriteria>();
            this._searchCriteria = new GlobalSchedulingSearchCriteria();
            // A fresh criteria object is reset at once. Later code reads properties such as
            // CustomerGroup.Id from it without null checks, so it relies on whatever ResetAll
            // leaves in place.
            this._searchCriteria.ResetAll();
            // Group code for this screen's reports. The separate filter type code "053001" is used
            // both to load saved filters and to stamp the report type on new ones, and the two
            // uses must stay identical.
            this.ReportGroupCode = "053";
            // Begins with the user's own division. Because it then equals
            // UserContext.CurrentDivision, the first LoadCustomerComboboxes call takes the cached
            // current division branch instead of querying.
            this._division = UserContext.CurrentDivision; //Set division to current user's division
            // Called only after every field above is set, so anything the base class does next
            // already finds the managers and the criteria object ready.
            base.Initialize();
        }

        /// <summary>
        /// Loads the controls data.
        /// </summary>
        protected override void LoadControlsData()
        {
            // Customers are loaded first, using _division as set in Initialize. Every other list
            // here comes straight from cache or a dictionary and does not depend on the order.
            LoadCustomerComboboxes();
            LoadDivisionComboBox();
            LoadClassComboboxes();
            LoadPredefinedCriteriaComboBoxesData();
            LoadSortOptionComboBoxes();
        }

        /// <summary>
        /// Loads the customer comboboxes.
        /// </summary>
        private void LoadCustomerComboboxes()
        {

            // Both ends of the customer range share one list, so an index in one box points to the
            // same party in the other. CorrectSearchData depends on this when it compares and
            // swaps indices.
            ComboBox[] comboBoxes = { this.customerRangeFromComboBox.ComboBox, this.customerRangeToComboBox.ComboBox };
            // A fresh query happens only when no division is set or it differs from the user's
            // division. For example, if the user belongs to division 3 and picks division 7,
            // parties are fetched for division 7; picking division 3 again uses the cached list.
            if (this._division == null || this._division.Id != UserContext.CurrentDivision.Id)
            {
                ObservableCollection<Party> int_customers = new ObservableCollection<Party>();
                IPartyManager partyManager = ManagerFactory.GetInstance().GetManager<IPartyManager>();
                // A null division means nothing is selected in the division box. In that case
                // every active party from cache is offered instead of one division's customers.
                if (this._division != null)
                {
                    // FindByDivisionId may return null. The collection is then left empty, so the
                    // range boxes show no customers instead of stale ones.
                    List<Party> customers = partyManager.FindByDivisionId(this._division.Id);
                    if (customers != null)
                    {
                        int_customers = new ObservableCollection<Party>(customers);
                    }
                }
                else
                {
                    int_customers = CachedData.PartyActiveList;
                }
                GenericUtil<Party>.LoadCustomerComboBoxCachedData(int_customers, comboBoxes);
            }
            else
            {
                // Same division as the user's, so the list already cached for the current division
                // is reused and no query is made.
                GenericUtil<Party>.LoadCustomerComboBoxCachedData(CachedData.PartyFromCurrentDivisionList, comboBoxes);
            }
            this.customerRangeFromComboBox.DisplayMemberPath = "Name";
            this.customerRangeToComboBox.DisplayMemberPath = "Name";
            // Both range lists are sorted by name, so index order matches alphabetical order. The
            // swap in CorrectSearchData puts the lower index first, which only gives a from-to
            // order because of this sort.
            this.customerRangeFromComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
            this.customerRangeToComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
            ComboBox[] comboBoxes1 = { this.customerGroupComboBox.ComboBox };
            // Customer groups come from cache without any division filter and are also shown
            // sorted by description.
            GenericUtil<CustomerGroup>.LoadComboBoxCachedData(CachedData.CustomerGroupList, comboBoxes1);
            this.customerGroupComboBox.DisplayMemberPath = "Description";
            this.customerGroupComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
        }

        /// <summary>
        /// Loads the object list.
        /// </summary>
        private void LoadDivisionComboBox()
        {
            ComboBox[] comboBoxes = { this.divisionComboBox.ComboBox };
            // Divisions come from cache and are sorted by name. SetControlDefaultValues later
            // selects the user's division in this box.
            GenericUtil<Division>.LoadComboBoxCachedData(CachedData.DivisionList, comboBoxes);
            this.divisionComboBox.DisplayMemberPath = "Name";
            this.divisionComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
        }

        /// <summary>
        /// Loads the object list.
        /// </summary>
        private void LoadClassComboboxes()
        {
            ComboBox[] comboBoxes = { this.itemClassRangeFromComboBox.ComboBox, this.itemClassRangeToComboBox.ComboBox };
            // Both item class ends share one cached list, sorted by name like the customer range,
            // so CorrectSearchData can order the range by comparing indices.
            GenericUtil<ItemClass>.LoadComboBoxCachedData(CachedData.ItemClassList, comboBoxes);
            this.itemClassRangeFromComboBox.DisplayMemberPath = "Name";
            this.itemClassRangeToComboBox.DisplayMemberPath = "Name";
            this.itemClassRangeFromComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
            this.itemClassRangeToComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
        }

        /// <summary>
        /// Loads the object list.
        /// </summary>
        private void LoadPredefinedCriteriaComboBoxesData()
        {
            // IsProcessing stays raised while the list reloads. ItemsSource is cleared first, so a
            // missing manager or a null result leaves the combo box empty rather than showing
            // stale filters.
            IsProcessing = true;
            predefinedCriterialComboBox.ItemsSource = null;
            if (_reportFilterCriterialManager != null)
            {
                // Saved filters are fetched by filter type code, the user's division and the user.
                // Which records come back, including any public ones, is decided by
                // FindByCondition.
                List<ReportFilterCriteria> tmpList = _reportFilterCriterialManager.FindByCondition("053001", UserContext.CurrentDivision.Id, UserContext.CurrentUser.Id);
                if (tmpList != null)
                {
                    // The field is replaced with a new collection bound to the combo box. From
                    // here on Save, SaveAs and DeleteCriteria edit this instance, and the combo
                    // box reflects their changes.
                    this._reportFilterCriteria = new ObservableCollection<ReportFilterCriteria>(tmpList);
                    this.predefinedCriterialComboBox.ItemsSource = this._reportFilterCriteria;
                    this.predefinedCriterialComboBox.DisplayMemberPath = "ReportFilterName";
                    this.predefinedCriterialComboBox.Sort("ReportFilterName", System.ComponentModel.ListSortDirection.Ascending);
                }
            }
            IsProcessing = false;
        }

        /// <summary>
        /// Loads the object list.
        /// </summary>
        private void LoadSortOptionComboBoxes()
        {
            // All three sort boxes share one option dictionary. With Key as SelectedValuePath,
            // SelectedValue returns the dictionary key, which SetCriteria and
            // SetCriteriaForSearchSave cast straight to ProSchedulingSortOptionsEnum. The keys
            // must therefore be values of that enum.
            this.sortByComboBox1.ComboBox.ItemsSource = GlobalSchedulingDictionary.ProSchedulingSortOptions;
            this.sortByComboBox1.DisplayMemberPath = "Value";
            this.sortByComboBox1.ComboBox.SelectedValuePath = "Key";
            this.sortByComboBox2.ComboBox.ItemsSource = GlobalSchedulingDictionary.ProSchedulingSortOptions;
            this.sortByComboBox2.DisplayMemberPath = "Value";
            this.sortByComboBox2.ComboBox.SelectedValuePath = "Key";
            this.sortByComboBox3.ComboBox.ItemsSource = GlobalSchedulingDictionary.ProSchedulingSortOptions;
            this.sortByComboBox3.DisplayMemberPath = "Value";
            this.sortByComboBox3.ComboBox.SelectedValuePath = "Key";
        }

        #endregion

        #region Setup up controls

        /// <summary>
        /// Setups the controls.
        /// </summary>
        protected override void SetupControls()
        {
            // IsProcessing covers both the base setup and the default values, so handlers that
            // check the flag, such as the item search buttons, ignore the selection changes made
            // here.
            this.IsProcessing = true;

            base.SetupControls();

            this.SetControlDefaultValues();

            this.IsProcessing = false;
        }

        /// <summary>
        /// Sets the control default values.
        /// </summary>
        protected override void SetControlDefaultValues()
        {
            // Clears the selected saved filter. The predefined criteria handler ignores a null
            // selection, so this does not reload any filter.
            predefinedCriterialComboBox.SelectedItem = null;
            customerRangeRadioButton.IsChecked = true;
            // Selects the whole customer list, from the first to the last entry. If the list is
            // empty, the from box gets index 0 and the to box gets -1, and CorrectSearchData later
            // copies the from index over.
            customerRangeFromComboBox.ComboBox.SelectedIndex = 0;
            customerRangeToComboBox.ComboBox.SelectedIndex = this.customerRangeFromComboBox.ComboBox.Items.Count - 1;
            // No group is selected, and the group box is disabled below, because customer range
            // mode is the default.
            customerGroupComboBox.ComboBox.SelectedIndex = -1;
            cellNumberIntegerUpDown.Value = 0;
            searchPartNumberFromTextBox.Text = string.Empty;
            searchPartNumberToTextBox.Text = string.Empty;
            exactMatchCheckBox.IsChecked = false;
            // Both date ranges default to the span from one month before today through today,
            // using dates without a time part.
            woDueDateRangePicker.StartDate = DateTime.Today.Date.AddMonths(-1);
            woDueDateRangePicker.EndDate = DateTime.Today.Date;
            productionDateRangePicker.StartDate = DateTime.Today.Date.AddMonths(-1);
            productionDateRangePicker.EndDate = DateTime.Today.Date;
            itemClassRangeFromComboBox.ComboBox.SelectedIndex = -1;
            itemClassRangeToComboBox.ComboBox.SelectedIndex = -1;
            customerGroupRadioButton.IsChecked = false;
            divisionComboBox.ComboBox.SelectedItem = UserContext.CurrentDivision;
            customerGroupComboBox.IsEnabled = false;
            doNotShowThoseWithFixedSchedulesCheckBox.IsChecked = false;
            // By default the search excludes work orders flagged as not to be scheduled but
            // includes those with fixed schedules.
            doNotShowThoseSayingDoNotScheduleCheckBox.IsChecked = true;
            // Only the first sort key is set. CorrectSearchData later fills the two empty boxes
            // with index 0 before any search or save.
            sortByComboBox1.ComboBox.SelectedIndex = 0;
            sortByComboBox2.ComboBox.SelectedIndex = -1;
            sortByComboBox3.ComboBox.SelectedIndex = -1;
            // Scheduling stays off until DisplayResult has shown at least one result tab.
            scheduleNowButton.IsEnabled = false ;
        }

        /// <summary>
        /// Sets the controls status.
        /// </summary>
        protected override void SetControlsStatus()
        {
            base.SetControlsStatus();
            // After the base status pass, the group box is disabled again. Only the customer group
            // radio handler turns it back on.
            customerGroupComboBox.IsEnabled = false;
        }

        /// <summary>
        /// Sets the main buttons status.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            // Printing needs at least one result tab. This is called after a result is shown and
            // after a tab is closed.
            this.printButton.IsEnabled = mainDockWindowGroup.Items.Count > 0;
        }

        #endregion

        #region Control events

        /// <summary>
        /// Handles the SelectionChanged event of the PredefinedCriterialComboBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.SelectionChangedEventArgs"/> instance containing the event data.</param>
        private void PredefinedCriterialComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The selected filter is read from the control that raised the event, which is cast to
            // LorraniaComboBox.
            LorraniaComboBox emittingControl = (LorraniaComboBox)e.OriginalSource;
            // A null selection is ignored, and the form keeps its current values. This happens
            // when DeleteCriteria or SetControlDefaultValues clears the combo box.
            if (emittingControl.SelectedItem != null)
            {
                // The record is kept in FilterCriteria so that Save later updates this same record
                // and SetFilterForm can read its PublicFlag.
                FilterCriteria = emittingControl.SelectedItem as ReportFilterCriteria;
                // A new, reset criteria object is used, so any slot skipped below (an id of zero
                // or less) keeps the value ResetAll gives it instead of one from an earlier
                // filter.
                this._searchCriteria = new GlobalSchedulingSearchCriteria();
                this._searchCriteria.ResetAll();
                // Any conversion failure below jumps to the error box. Properties assigned before
                // the failure stay in _searchCriteria, but SetFilterForm is skipped, so the
                // controls are left unchanged.
                try
                {
                    this._searchCriteria.ReportFilterCriteriaPK = FilterCriteria.ReportFilterCriteriaPK;
                    this._searchCriteria.FilterName = FilterCriteria.ReportFilterName;
                    // These casts unwrap nullable columns of the record. A null value throws,
                    // which the catch below handles.
                    this._searchCriteria.DivisionPK = (int)FilterCriteria.DivisionFK;
                    this._searchCriteria.ReportTypePK = (int)FilterCriteria.ReportTypeFK;
                    this._searchCriteria.PublicSearch = (Boolean)FilterCriteria.PublicFlag;
                    this._searchCriteria.UserPK = (int)FilterCriteria.UserFK;
                    // Slot 01 holds the cell number. Convert.ToInt32 turns a null string into 0,
                    // so a record without this slot loads as cell 0.
                    this._searchCriteria.CellNumber = Convert.ToInt32(FilterCriteria.Criteria01);
                    if (Convert.ToInt32(FilterCriteria.Criteria02) > 0)
                    {
                        // Slots 02 to 05 hold ids that are looked up in cache. An id of zero or
                        // less leaves the reset value in place. FirstOrDefault gives null if the
                        // id is no longer cached, and SetFilterForm then reads .Id on it.
                        this._searchCriteria.CustomerGroup = CachedData.CustomerGroupList.Where(cg => cg.Id == Convert.ToInt32(FilterCriteria.Criteria02)).FirstOrDefault();
                    }
                    if (Convert.ToInt32(FilterCriteria.Criteria03) > 0)
                    {
                        this._searchCriteria.CustomerRangeFrom = CachedData.PartyList.Where(p => p.Id == Convert.ToInt32(FilterCriteria.Criteria03)).FirstOrDefault();
                    }
                    if (Convert.ToInt32(FilterCriteria.Criteria04) > 0)
                    {
                        this._searchCriteria.CustomerRangeTo = CachedData.PartyList.Where(p => p.Id == Convert.ToInt32(FilterCriteria.Criteria04)).FirstOrDefault();
                    }
                    if (Convert.ToInt32(FilterCriteria.Criteria05) > 0)
                    {
                        this._searchCriteria.Division = CachedData.DivisionList.Where(d => d.Id == Convert.ToInt32(FilterCriteria.Criteria05)).FirstOrDefault();
                    }
                    // Slots 06, 07, 10, 17 and 18 hold "True" or "False" as written by
                    // bool.ToString. Convert.ToBoolean reads them back and treats a null string as
                    // false.
                    this._searchCriteria.DoNotShowThoseSayingDoNotSchedule = Convert.ToBoolean(FilterCriteria.Criteria06);
                    this._searchCriteria.DoNotShowThoseWithFixedSchedules = Convert.ToBoolean(FilterCriteria.Criteria07);
                    // An empty date slot means no date. SetFilterCriteria writes an empty string
                    // when the nullable date has no value, so the round trip turns null into ""
                    // and back into null.
                    this._searchCriteria.DueDateRangeFrom = string.IsNullOrEmpty(FilterCriteria.Criteria08) ? (DateTime?)null : Convert.ToDateTime(FilterCriteria.Criteria08);
                    this._searchCriteria.DueDateRangeTo = string.IsNullOrEmpty(FilterCriteria.Criteria09) ? (DateTime?)null : Convert.ToDateTime(FilterCriteria.Criteria09);
                    this._searchCriteria.ExactMatch = Convert.ToBoolean(FilterCriteria.Criteria10);
                    if (Convert.ToInt32(FilterCriteria.Criteria11) > 0)
                    {
                        this._searchCriteria.ItemClassRangeFrom = CachedData.ItemClassList.Where(i => i.Id == Convert.ToInt32(FilterCriteria.Criteria11)).FirstOrDefault();
                    }
                    if (Convert.ToInt32(FilterCriteria.Criteria12) > 0)
                    {
                        this._searchCriteria.ItemClassRangeTo = CachedData.ItemClassList.Where(i => i.Id == Convert.ToInt32(FilterCriteria.Criteria12)).FirstOrDefault();
                    }
                    // Part numbers are stored as raw text in slots 13 and 14 and restored as they
                    // are, including an empty To after CorrectSearchData has cleared it.
                    this._searchCriteria.ItemRangeFrom = FilterCriteria.Criteria13;
                    this._searchCriteria.ItemRangeTo = FilterCriteria.Criteria14;
                    this._searchCriteria.ProductionDateRangeFrom = string.IsNullOrEmpty(FilterCriteria.Criteria15) ? (DateTime?)null : Convert.ToDateTime(FilterCriteria.Criteria15);
                    this._searchCriteria.ProductionDateRangeTo = string.IsNullOrEmpty(FilterCriteria.Criteria16) ? (DateTime?)null : Convert.ToDateTime(FilterCriteria.Criteria16);
                    this._searchCriteria.SearchByCustomerGroup = Convert.ToBoolean(FilterCriteria.Criteria17);
                    this._searchCriteria.SearchByCustomerRange = Convert.ToBoolean(FilterCriteria.Criteria18);
                    // Sort slots 19 to 21 hold enum member names written by ToString. Enum.Parse
                    // maps them back, and an empty or unknown name throws, which goes to the error
                    // box below.
                    this._searchCriteria.ProSchedulingSortOptionsOneEnum = (MiscellaneousDictionary.ProSchedulingSortOptionsEnum)Enum.Parse(typeof(MiscellaneousDictionary.ProSchedulingSortOptionsEnum), FilterCriteria.Criteria19);
                    this._searchCriteria.ProSchedulingSortOptionsTwoEnum = (MiscellaneousDictionary.ProSchedulingSortOptionsEnum)Enum.Parse(typeof(MiscellaneousDictionary.ProSchedulingSortOptionsEnum), FilterCriteria.Criteria20);
                    this._searchCriteria.ProSchedulingSortOptionsThreeEnum = (MiscellaneousDictionary.ProSchedulingSortOptionsEnum)Enum.Parse(typeof(MiscellaneousDictionary.ProSchedulingSortOptionsEnum), FilterCriteria.Criteria21);
                    // Only when every slot has been read without error is the criteria object
                    // pushed into the controls.
                    SetFilterForm();
                }
                catch (Exception exc)
                {
                    // The error text includes the full exception, so a bad slot in a saved record
                    // can be traced from the message.
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableToOpenReportFilterCriteriaErrorDialogMessage", exc.ToString()));
                }
            }
        }

        /// <summary>
        /// Sets the filter form.
        /// </summary>
        protected override void SetFilterForm()
        {
            // The radio buttons are set before any combo box selection. Checking one resets the
            // customer selections in the Checked handlers of this class, so the saved selections
            // applied below are not wiped afterwards.
            customerGroupRadioButton.IsChecked = _searchCriteria.SearchByCustomerGroup;
            customerRangeRadioButton.IsChecked = _searchCriteria.SearchByCustomerRange;
            // An Id of 0 is treated as no selection, which matches a saved slot of 0 being skipped
            // on load.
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
            // Cell number, part numbers and the exact match flag are copied directly. A null text
            // comes from a slot missing in the record.
            cellNumberIntegerUpDown.Value = _searchCriteria.CellNumber;
            searchPartNumberFromTextBox.Text = _searchCriteria.ItemRangeFrom;
            searchPartNumberToTextBox.Text = _searchCriteria.ItemRangeTo;
            exactMatchCheckBox.IsChecked = _searchCriteria.ExactMatch;
            // Dates may be null, in which case the pickers show no date. CorrectSearchData later
            // fills any open end before a search.
            woDueDateRangePicker.StartDate = _searchCriteria.DueDateRangeFrom;
            woDueDateRangePicker.EndDate = _searchCriteria.DueDateRangeTo;
            productionDateRangePicker.StartDate = _searchCriteria.ProductionDateRangeFrom;
            productionDateRangePicker.EndDate = _searchCriteria.ProductionDateRangeTo;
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
            // The division is restored only for a nonzero id. Otherwise the division box keeps its
            // current selection.
            if (_searchCriteria.Division.Id != 0)
            {
                IsProcessing = true;
                divisionComboBox.ComboBox.SelectedItem = _searchCriteria.Division;
                IsProcessing = false;
            }
            doNotShowThoseWithFixedSchedulesCheckBox.IsChecked = _searchCriteria.DoNotShowThoseWithFixedSchedules;
            doNotShowThoseSayingDoNotScheduleCheckBox.IsChecked = _searchCriteria.DoNotShowThoseSayingDoNotSchedule;
            // Sort boxes are set by value, meaning the ProSchedulingSortOptionsEnum key, which
            // matches the SelectedValuePath set in LoadSortOptionComboBoxes.
            sortByComboBox1.ComboBox.SelectedValue = _searchCriteria.ProSchedulingSortOptionsOneEnum;
            sortByComboBox2.ComboBox.SelectedValue = _searchCriteria.ProSchedulingSortOptionsTwoEnum;
            sortByComboBox3.ComboBox.SelectedValue = _searchCriteria.ProSchedulingSortOptionsThreeEnum;
            // The public flag is taken from the loaded record itself, not from the criteria
            // object, and .Value requires the flag to be non-null.
            publicCheckBox.IsChecked = FilterCriteria.PublicFlag.Value;
            // Shows the loaded filter's name through the base FilterName property.
            this.FilterName = this._searchCriteria.FilterName;
        }

        /// <summary>
        /// Handles the SelectionChanged event of the searchDivisionComboBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.SelectionChangedEventArgs"/> instance containing the event data.</param>
        private void DivisionComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The as cast yields null when nothing is selected, and LoadCustomerComboboxes then
            // offers all active parties.
            this._division = this.divisionComboBox.ComboBox.SelectedItem as Division;
            // Reloads the customer lists for the chosen division, then selects the whole range of
            // the new list from the first to the last entry.
            this.LoadCustomerComboboxes();
            IsProcessing = true;
            this.customerRangeFromComboBox.ComboBox.SelectedIndex = 0;
            this.customerRangeToComboBox.ComboBox.SelectedIndex = this.customerRangeToComboBox.ComboBox.Items.Count - 1;
            IsProcessing = false;
        }

        /// <summary>
        /// Handles the Checked event of the CustomerRangeRadioButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void CustomerRangeRadioButton_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            // The handler acts only when the button is checked, so it switches to customer range
            // mode: the group is disabled and cleared, and the range is enabled and set to the
            // full list.
            if (this.customerRangeRadioButton.IsChecked == true)
            {
                this.customerGroupComboBox.IsEnabled = false;
                // Clearing the group index means SetCriteria and SetCriteriaForSearchSave skip the
                // group, since they copy it only for an index above -1.
                this.customerGroupComboBox.ComboBox.SelectedIndex = -1;
                this.customerRangeFromComboBox.IsEnabled = true;
                this.customerRangeToComboBox.IsEnabled = true;
                this.customerRangeFromComboBox.ComboBox.SelectedIndex = 0;
                this.customerRangeToComboBox.ComboBox.SelectedIndex = this.customerRangeToComboBox.ComboBox.Items.Count - 1;
            }
        }

        /// <summary>
        /// Handles the Checked event of the CustomerGroupRadioButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void CustomerGroupRadioButton_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Switching to customer group mode enables the group box and preselects its first
            // entry, then disables and clears both range ends.
            if (this.customerGroupRadioButton.IsChecked == true)
            {
                this.customerGroupComboBox.IsEnabled = true;
                this.customerGroupComboBox.ComboBox.SelectedIndex = 0;
                this.customerRangeFromComboBox.IsEnabled = false;
                this.customerRangeToComboBox.IsEnabled = false;
                // With both range ends at -1, CorrectSearchData copies -1 over -1 and SetCriteria
                // skips the range entirely.
                this.customerRangeFromComboBox.ComboBox.SelectedIndex = -1;
                this.customerRangeToComboBox.ComboBox.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Validates the search data.
        /// </summary>
        protected override bool ValidateSearchData()
        {
            // Only exact match searches are checked. Without exact match, any text is accepted as
            // a range.
            if (this.exactMatchCheckBox.IsChecked.Value)
            {
                // Only the From box is checked. CorrectSearchData empties the To box whenever
                // exact match is on, so From is the single part number searched.
                Item vItem = this._itemManager.FindByPartNumber(this.searchPartNumberFromTextBox.Text);
                if (vItem == null)
                {
                    // The search is stopped with an error, and focus is moved to the part number
                    // box for correction.
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoItemDialogMessage1"));
                    this.searchPartNumberFromTextBox.Focus();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Displays the result.
        /// </summary>
        /// <param name="resultData">The result data.</param>
        protected override void DisplayResult(object resultData)
        {
            // The as cast gives null if the search returned anything other than a DataTable.
            DataTable dataTable = resultData as DataTable;
            // ShowDockWindow has already put the new tab into mainDockWindowGroup. The base
            // DockWindows list is then updated in the same way, by replacing or adding.
            this.DockWindow = this.ShowDockWindow(dataTable);
            // Closing is handled here, so the tab is removed from the group and the selection
            // moves to a neighbouring tab.
            this.DockWindow.Closing += this.DockWindow_Closing;
            int index = -1;
            // Finds the selected tab so the new result replaces it instead of adding a new tab.
            for (int i = 0; i < this.DockWindows.Count; i++)
            {
                if (this.DockWindows[i].IsSelected)
                {
                    index = i;
                    break;
                }
            }
            // The selected tab is replaced if there is one, otherwise the last tab, otherwise the
            // new tab is added. For example, with three tabs and none selected, index 2 is
            // replaced.
            if (index != -1)
            {
                this.DockWindows.RemoveAt(index);
                this.DockWindows.Insert(index, this.DockWindow);
            }
            else if (this.DockWindows.Count > 0)
            {
                index = this.DockWindows.Count - 1;
                this.DockWindows.RemoveAt(index);
                this.DockWindows.Insert(index, this.DockWindow);
            }
            else
            {
                this.DockWindows.Add(this.DockWindow);
            }
            // Scheduling is allowed once at least one result tab exists, and the print button
            // state is refreshed.
            this.scheduleNowButton.IsEnabled = this.DockWindows.Count > 0;
            this.SetMainButtonsStatus();
        }

        /// <summary>
        /// Handles the Closing event of the DockWindow control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevComponents.WpfDock.CancelSourceRoutedEventArgs"/> instance containing the event data.</param>
        private void DockWindow_Closing(object sender, CancelSourceRoutedEventArgs e)
        {
            // Raises the base flag CloseChildWindow before the tab is removed.
            this.CloseChildWindow = true;
            this.DockWindow = sender as LorraniaDockWindow;
            // IndexOf returns -1 if the closing window is not in the group, in which case nothing
            // is removed and the first tab is selected.
            int index = mainDockWindowGroup.Items.IndexOf(this.DockWindow);
            if (index >= 0)
            {
                this.mainDockWindowGroup.Items.RemoveAt(index);
                // The selection moves to the previous tab. Closing index 2 selects 1, and closing
                // index 0 gives -1, which is raised to 0 below.
                index--;
            }
            if (index < 0)
            {
                index = 0;
            }
            this.mainDockWindowGroup.SelectedIndex = index;
            this.SetMainButtonsStatus();
        }

        /// <summary>
        /// Searches the data.
        /// </summary>
        protected override object SearchData()
        {
            // SetCriteria runs first, so the controls are corrected and copied into
            // _searchCriteria before the query manager sees it.
            SetCriteria();
            return this._workOrderQueryManager.GlobalSchedulingCondition(this._searchCriteria);
        }

        /// <summary>
        /// Sets the criteria.
        /// </summary>
        private void SetCriteria()
        {
            // CorrectSearchData normalises the controls before ResetAll clears the criteria.
            // Afterwards only values actually selected are copied, and everything else keeps its
            // reset value.
            this.CorrectSearchData();
            this._searchCriteria.ResetAll();
            // The group is copied only when one is selected, which is true only in group mode
            // since the range radio clears it.
            if (this.customerGroupComboBox.ComboBox.SelectedIndex > -1)
            {
                this._searchCriteria.CustomerGroup = this.customerGroupComboBox.ComboBox.SelectedItem as CustomerGroup;
            }
            if (this.customerRangeFromComboBox.ComboBox.SelectedIndex > -1)
            {
                this._searchCriteria.CustomerRangeFrom = this.customerRangeFromComboBox.ComboBox.SelectedItem as Party;
                // The To end is copied only when it differs from From. For example, From index 4
                // and To index 4 copies only From, leaving To at its reset value to mark a single
                // customer.
                if (this.customerRangeToComboBox.ComboBox.SelectedIndex > -1 && this.customerRangeFromComboBox.ComboBox.SelectedIndex != this.customerRangeToComboBox.ComboBox.SelectedIndex)
                {
                    this._searchCriteria.CustomerRangeTo = this.customerRangeToComboBox.ComboBox.SelectedItem as Party;
                }
            }
            // Both mode flags are sent, and the query side decides which selection to use.
            this._searchCriteria.SearchByCustomerGroup = this.customerGroupRadioButton.IsChecked.Value;
            this._searchCriteria.SearchByCustomerRange = this.customerRangeRadioButton.IsChecked.Value;
            // A null cell value leaves the reset cell number in place.
            if (cellNumberIntegerUpDown.Value != null)
            {
                this._searchCriteria.CellNumber = Convert.ToInt32(cellNumberIntegerUpDown.Value);
            }
            this._searchCriteria.ExactMatch = this.exactMatchCheckBox.IsChecked.Value;
            // The part range is copied only when From has text. After CorrectSearchData, To is
            // already empty for an exact match or when it equalled From.
            if (this.searchPartNumberFromTextBox.Text != string.Empty)
            {
                this._searchCriteria.ItemRangeFrom = this.searchPartNumberFromTextBox.Text.Trim();
                this._searchCriteria.ItemRangeTo = this.searchPartNumberToTextBox.Text.Trim();
            }
            // After CorrectSearchData, each date range is either fully set or fully null, so the
            // inner null check only matters if that step is skipped.
            if (woDueDateRangePicker.StartDate != null)
            {
                this._searchCriteria.DueDateRangeFrom = woDueDateRangePicker.StartDate.Value;
                if (woDueDateRangePicker.EndDate != null)
                {
                    this._searchCriteria.DueDateRangeTo = woDueDateRangePicker.EndDate.Value;
                }
            }
            if (productionDateRangePicker.StartDate != null)
            {
                this._searchCriteria.ProductionDateRangeFrom = productionDateRangePicker.StartDate.Value;
                if (productionDateRangePicker.EndDate != null)
                {
                    this._searchCriteria.ProductionDateRangeTo = productionDateRangePicker.EndDate.Value;
                }
            }
            // Item classes follow the same rule as customers: To is copied only when it differs
            // from From.
            if (this.itemClassRangeFromComboBox.ComboBox.SelectedIndex > -1)
            {
                this._searchCriteria.ItemClassRangeFrom = this.itemClassRangeFromComboBox.ComboBox.SelectedItem as ItemClass;
                if (this.itemClassRangeToComboBox.ComboBox.SelectedIndex > -1 && this.itemClassRangeFromComboBox.ComboBox.SelectedIndex != this.itemClassRangeToComboBox.ComboBox.SelectedIndex)
                {
                    this._searchCriteria.ItemClassRangeTo = this.itemClassRangeToComboBox.ComboBox.SelectedItem as ItemClass;
                }
            }
            // The division is copied only when selected. Otherwise the reset value goes to the
            // query.
            if (this.divisionComboBox.ComboBox.SelectedIndex > -1)
            {
                this._searchCriteria.Division = this.divisionComboBox.ComboBox.SelectedItem as Division;
            }
            this._searchCriteria.DoNotShowThoseWithFixedSchedules = this.doNotShowThoseWithFixedSchedulesCheckBox.IsChecked.Value;
            this._searchCriteria.DoNotShowThoseSayingDoNotSchedule = this.doNotShowThoseSayingDoNotScheduleCheckBox.IsChecked.Value;
            // These casts need a non-null SelectedValue. CorrectSearchData has just given each
            // sort box an index of at least 0, so each has a value.
            this._searchCriteria.ProSchedulingSortOptionsOneEnum = (MiscellaneousDictionary.ProSchedulingSortOptionsEnum)this.sortByComboBox1.ComboBox.SelectedValue;
            this._searchCriteria.ProSchedulingSortOptionsTwoEnum = (MiscellaneousDictionary.ProSchedulingSortOptionsEnum)this.sortByComboBox2.ComboBox.SelectedValue;
            this._searchCriteria.ProSchedulingSortOptionsThreeEnum = (MiscellaneousDictionary.ProSchedulingSortOptionsEnum)this.sortByComboBox3.ComboBox.SelectedValue;
        }

        #region Display result data

        /// <summary>
        /// Shows the dock window.
        /// </summary>
        /// <param name="displayData">The display data.</param>
        private LorraniaDockWindow ShowDockWindow(DataTable displayData)
        {
            // Builds a new result grid bound to the table, wraps it in a dock window, and puts
            // that window in the result group as the selected tab.
            LorraniaDataGrid dataGrid = new LorraniaDataGrid();
            // Moving a column saves the grid's preferences immediately, so the order survives the
            // next search.
            dataGrid.ColumnDisplayIndexChanged += this.DataGrid_ColumnDisplayIndexChanged;
            dataGrid.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            dataGrid.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            dataGrid.Margin = new System.Windows.Thickness(10, 10, 10, 10);
            // The grid is bound to the table's DefaultView. GetCurrentDataTable later gets the
            // table back through this view.
            dataGrid.ItemsSource = displayData.DefaultView;
            // Existing columns are cleared, and each column is then inserted at a running index,
            // so the order in this method is the display order before user preferences are
            // applied.
            dataGrid.Columns.Clear();

            int columnIndex = 0;

            // The first column is a check box bound to a Picked column, which the result table
            // must contain for the boxes to show or store a value.
            LorraniaDataGridCheckBoxColumn dataGridCheckBoxColumn = new LorraniaDataGridCheckBoxColumn();
            dataGridCheckBoxColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Picked"));
            dataGridCheckBoxColumn.ColumnMode = ColumnMode.Auto;
            // Every binding path below is a column name of the returned DataTable. A name missing
            // from the query result shows blank cells, because WPF binding does not throw for an
            // unknown path.
            dataGridCheckBoxColumn.Binding = new System.Windows.Data.Binding("Picked");
            dataGridCheckBoxColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            dataGrid.Columns.Insert(columnIndex, dataGridCheckBoxColumn);
            columnIndex++;

            LorraniaDataGridTextColumn lorraniaDataGridWoNumberTextBoxColumn = new LorraniaDataGridTextColumn();
            lorraniaDataGridWoNumberTextBoxColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNumberShort1"));
            lorraniaDataGridWoNumberTextBoxColumn.ColumnMode = ColumnMode.Auto;
            // Work order number, customer name, part number and revision come from columns
            // prefixed by their source entity, as named in the query result.
            lorraniaDataGridWoNumberTextBoxColumn.Binding = new System.Windows.Data.Binding("WorkOrder_WorkOrderNumber");
            lorraniaDataGridWoNumberTextBoxColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            dataGrid.Columns.Insert(columnIndex, lorraniaDataGridWoNumberTextBoxColumn);
            columnIndex++;

            LorraniaDataGridTextColumn lorraniaDataGridCustomerTextBoxColumn = new LorraniaDataGridTextColumn();
            lorraniaDataGridCustomerTextBoxColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Customer"));
            lorraniaDataGridCustomerTextBoxColumn.ColumnMode = ColumnMode.Auto;
            lorraniaDataGridCustomerTextBoxColumn.Binding = new System.Windows.Data.Binding("Party_Name");
            lorraniaDataGridCustomerTextBoxColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            dataGrid.Columns.Insert(columnIndex, lorraniaDataGridCustomerTextBoxColumn);
            columnIndex++;

            LorraniaDataGridTextColumn lorraniaDataGridPartNumberTextBoxColumn = new LorraniaDataGridTextColumn();
            lorraniaDataGridPartNumberTextBoxColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            lorraniaDataGridPartNumberTextBoxColumn.ColumnMode = ColumnMode.Auto;
            lorraniaDataGridPartNumberTextBoxColumn.Binding = new System.Windows.Data.Binding("WorkOrder_PartNumber");
            lorraniaDataGridPartNumberTextBoxColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            dataGrid.Columns.Insert(columnIndex, lorraniaDataGridPartNumberTextBoxColumn);
            columnIndex++;

            LorraniaDataGridTextColumn lorraniaDataGridItemRevisionTextBoxColumn = new LorraniaDataGridTextColumn();
            lorraniaDataGridItemRevisionTextBoxColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Revision"));
            lorraniaDataGridItemRevisionTextBoxColumn.ColumnMode = ColumnMode.Auto;
            lorraniaDataGridItemRevisionTextBoxColumn.Binding = new System.Windows.Data.Binding("WorkOrder_Revision");
            lorraniaDataGridItemRevisionTextBoxColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            dataGrid.Columns.Insert(columnIndex, lorraniaDataGridItemRevisionTextBoxColumn);
            columnIndex++;

            LorraniaDataGridTextColumn lorraniaDataGridDescriptionTextBoxColumn = new LorraniaDataGridTextColumn();
            lorraniaDataGridDescriptionTextBoxColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            lorraniaDataGridDescriptionTextBoxColumn.ColumnMode = ColumnMode.Auto;
            lorraniaDataGridDescriptionTextBoxColumn.Binding = new System.Windows.Data.Binding("Item_Description");
            lorraniaDataGridDescriptionTextBoxColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            dataGrid.Columns.Insert(columnIndex, lorraniaDataGridDescriptionTextBoxColumn);
            columnIndex++;

            // Date columns use LorraniaDataGridDateColumn, decimal quantities and costs use the
            // decimal column, and priority and days use the integer column, so the values are
            // formatted by their type.
            LorraniaDataGridDateColumn lorraniaDataGridDateColumn = new LorraniaDataGridDateColumn();
            lorraniaDataGridDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DueDate"));
            lorraniaDataGridDateColumn.ColumnMode = ColumnMode.Auto;
            lorraniaDataGridDateColumn.Binding = new System.Windows.Data.Binding("WorkOrder_DueDate");
            lorraniaDataGridDateColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            dataGrid.Columns.Insert(columnIndex, lorraniaDataGridDateColumn);
            columnIndex++;

            LorraniaDataGridDecimalColumn lorraniaDataGridFabricatedDecimalColumn = new LorraniaDataGridDecimalColumn();
            lorraniaDataGridFabricatedDecimalColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityFabricatedShort"));
            lorraniaDataGridFabricatedDecimalColumn.ColumnMode = ColumnMode.Auto;
            lorraniaDataGridFabricatedDecimalColumn.Binding = new System.Windows.Data.Binding("WorkOrder_QuantityFab");
            lorraniaDataGridFabricatedDecimalColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            dataGrid.Columns.Insert(columnIndex, lorraniaDataGridFabricatedDecimalColumn);
            columnIndex++;

            LorraniaDataGridDecimalColumn lorraniaDataGridShippedDecimalColumn = new LorraniaDataGridDecimalColumn();
            lorraniaDataGridShippedDecimalColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityShippedShort"));
            lorraniaDataGridShippedDecimalColumn.ColumnMode = ColumnMode.Auto;
            lorraniaDataGridShippedDecimalColumn.Binding = new System.Windows.Data.Binding("WorkOrderTotal_QuantityCompleted");
            lorraniaDataGridShippedDecimalColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            dataGrid.Columns.Insert(columnIndex, lorraniaDataGridShippedDecimalColumn);
            columnIndex++;

            LorraniaDataGridIntegerColumn lorraniaDataGridPriorityIntegerColumn = new LorraniaDataGridIntegerColumn();
            lorraniaDataGridPriorityIntegerColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Priority"));
            lorraniaDataGridPriorityIntegerColumn.ColumnMode = ColumnMode.Auto;
            lorraniaDataGridPriorityIntegerColumn.Binding = new System.Windows.Data.Binding("WorkOrder_Priority");
            lorraniaDataGridPriorityIntegerColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            dataGrid.Columns.Insert(columnIndex, lorraniaDataGridPriorityIntegerColumn);
            columnIndex++;

            LorraniaDataGridDecimalColumn lorraniaDataGridEstimatedCostDecimalColumn = new LorraniaDataGridDecimalColumn();
            lorraniaDataGridEstimatedCostDecimalColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "EstimatedCost"));
            lorraniaDataGridEstimatedCostDecimalColumn.ColumnMode = ColumnMode.Auto;
            lorraniaDataGridEstimatedCostDecimalColumn.Binding = new System.Windows.Data.Binding("WorkOrder_EstimatedCost");
            lorraniaDataGridEstimatedCostDecimalColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            dataGrid.Columns.Insert(columnIndex, lorraniaDataGridEstimatedCostDecimalColumn);
            columnIndex++;

            LorraniaDataGridDecimalColumn lorraniaDataGridTotalHoursDecimalColumn = new LorraniaDataGridDecimalColumn();
            lorraniaDataGridTotalHoursDecimalColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "TotalActualHoursShort"));
            lorraniaDataGridTotalHoursDecimalColumn.ColumnMode = ColumnMode.Auto;
            lorraniaDataGridTotalHoursDecimalColumn.Binding = new System.Windows.Data.Binding("WorkOrderTotal_TotalActualHours");
            lorraniaDataGridTotalHoursDecimalColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            dataGrid.Columns.Insert(columnIndex, lorraniaDataGridTotalHoursDecimalColumn);
            columnIndex++;

            // The released date column appears under the release to manufacturing header, followed
            // by the estimated start and completion dates.
            LorraniaDataGridDateColumn lorraniaDataGridStartDateColumn = new LorraniaDataGridDateColumn();
            lorraniaDataGridStartDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ReleaseToMaufacturingDate"));
            lorraniaDataGridStartDateColumn.ColumnMode = ColumnMode.Auto;
            lorraniaDataGridStartDateColumn.Binding = new System.Windows.Data.Binding("WorkOrder_ReleasedDate");
            lorraniaDataGridStartDateColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            dataGrid.Columns.Insert(columnIndex, lorraniaDataGridStartDateColumn);
            columnIndex++;

            LorraniaDataGridDateColumn lorraniaDataGridEstStartDateColumn = new LorraniaDataGridDateColumn();
            lorraniaDataGridEstStartDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "EstimatedStartDateShort"));
            lorraniaDataGridEstStartDateColumn.ColumnMode = ColumnMode.Auto;
            lorraniaDataGridEstStartDateColumn.Binding = new System.Windows.Data.Binding("WorkOrder_EstimatedStartDate");
            lorraniaDataGridEstStartDateColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            dataGrid.Columns.Insert(columnIndex, lorraniaDataGridEstStartDateColumn);
            columnIndex++;

            LorraniaDataGridDateColumn lorraniaDataGridEstEndDateColumn = new LorraniaDataGridDateColumn();
            lorraniaDataGridEstEndDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "EstimatedCompletionDateShort"));
            lorraniaDataGridEstEndDateColumn.ColumnMode = ColumnMode.Auto;
            lorraniaDataGridEstEndDateColumn.Binding = new System.Windows.Data.Binding("WorkOrder_EstimatedCompletionDate");
            lorraniaDataGridEstEndDateColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            dataGrid.Columns.Insert(columnIndex, lorraniaDataGridEstEndDateColumn);
            columnIndex++;

            LorraniaDataGridIntegerColumn lorraniaDataGridDaysIntegerColumn = new LorraniaDataGridIntegerColumn();
            lorraniaDataGridDaysIntegerColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Days"));
            lorraniaDataGridDaysIntegerColumn.ColumnMode = ColumnMode.Auto;
            lorraniaDataGridDaysIntegerColumn.Binding = new System.Windows.Data.Binding("WorkOrder_Days");
            lorraniaDataGridDaysIntegerColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            dataGrid.Columns.Insert(columnIndex, lorraniaDataGridDaysIntegerColumn);
            columnIndex++;

            // The production due and start date columns use header texts from the GlobalScheduling
            // resource section rather than Common.
            LorraniaDataGridDateColumn lorraniaDataGridProductionDueDateColumn = new LorraniaDataGridDateColumn();
            lorraniaDataGridProductionDueDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("GlobalScheduling", "ProductionDueDate"));
            lorraniaDataGridProductionDueDateColumn.ColumnMode = ColumnMode.Auto;
            lorraniaDataGridProductionDueDateColumn.Binding = new System.Windows.Data.Binding("WorkOrder_ProductionDueDate");
            lorraniaDataGridProductionDueDateColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            dataGrid.Columns.Insert(columnIndex, lorraniaDataGridProductionDueDateColumn);
            columnIndex++;

            LorraniaDataGridDateColumn lorraniaDataGridProductionStartDateColumn = new LorraniaDataGridDateColumn();
            lorraniaDataGridProductionStartDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("GlobalScheduling", "ProductionStartDate"));
            lorraniaDataGridProductionStartDateColumn.ColumnMode = ColumnMode.Auto;
            lorraniaDataGridProductionStartDateColumn.Binding = new System.Windows.Data.Binding("WorkOrder_ProductionStartDate");
            lorraniaDataGridProductionStartDateColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            dataGrid.Columns.Insert(columnIndex, lorraniaDataGridProductionStartDateColumn);
            columnIndex++;

            // The last column shows the material description from the work order release columns,
            // under the bill of material name header.
            LorraniaDataGridTextColumn lorraniaDataGridBomTextBoxColumn = new LorraniaDataGridTextColumn();
            lorraniaDataGridBomTextBoxColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("GlobalScheduling", "BillOfMaterialName"));
            lorraniaDataGridBomTextBoxColumn.ColumnMode = ColumnMode.Auto;
            lorraniaDataGridBomTextBoxColumn.Binding = new System.Windows.Data.Binding("WorkOrderRelease_MaterialDescription");
            lorraniaDataGridBomTextBoxColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            dataGrid.Columns.Insert(columnIndex, lorraniaDataGridBomTextBoxColumn);
            columnIndex++;

            // The grid name is assigned before LoadUserPreferences, so the call sees the name this
            // screen's grids are given. Every result grid from this screen shares it.
            dataGrid.Name = "GlobalScheduling";
            dataGrid.LoadUserPreferences();

            // The data grid is placed in the first row and column of a new grid, which is wrapped
            // in a content control to serve as the dock window content.
            LorraniaGrid grid = new LorraniaGrid();
            grid.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            grid.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;

            grid.Children.Add(dataGrid);
            Grid.SetColumn(dataGrid, 0);
            Grid.SetRow(dataGrid, 0);

            LorraniaContentControl contentControl = new LorraniaContentControl();
            contentControl.Content = grid;

            LorraniaDockWindow dockWindow = new LorraniaDockWindow();
            dockWindow.CloseButtonVisibility = System.Windows.Visibility.Visible;
            dockWindow.Header = LorraniaGUILanguage.GetGUIText("Common", "Result");
            dockWindow.Content = contentControl;
            // The first result is added. Afterwards the selected tab is replaced, so a new search
            // overwrites the current result instead of adding another tab.
            if (this.mainDockWindowGroup.Items.Count == 0)
            {
                this.mainDockWindowGroup.Items.Add(dockWindow);
            }
            else
            {
                int selectedIndex = this.mainDockWindowGroup.SelectedIndex;
                this.mainDockWindowGroup.Items.RemoveAt(selectedIndex);
                this.mainDockWindowGroup.Items.Insert(selectedIndex, dockWindow);
            }
            // The result group and its split panel parent are made visible if collapsed, so the
            // first result becomes visible.
            if (this.mainDockWindowGroup.Visibility == System.Windows.Visibility.Collapsed)
            {
                this.mainDockWindowGroup.Visibility = System.Windows.Visibility.Visible;
            }
            var mainPanel = mainDockWindowGroup.Parent as LorraniaSplitPanel;
            if (mainPanel != null)
            {
                if (mainPanel.Visibility == System.Windows.Visibility.Collapsed)
                {
                    mainPanel.Visibility = System.Windows.Visibility.Visible;
                }
            }
            // The new tab is selected and focused. DisplayResult's loop then finds it selected
            // when it updates DockWindows.
            dockWindow.IsSelected = true;
            dockWindow.FocusContent();

            return dockWindow;
        }

        /// <summary>
        /// Handles the ColumnDisplayIndexChanged event of the DataGrid control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.DataGridColumnEventArgs"/> instance containing the event data.</param>
        private void DataGrid_ColumnDisplayIndexChanged(object sender, System.Windows.Controls.DataGridColumnEventArgs e)
        {
            // Saves the preferences of the grid whose column moved. The grid is taken from the
            // event sender.
            LorraniaDataGrid dataGrid = sender as LorraniaDataGrid;
            dataGrid.SaveUserPreferences();
        }

        #endregion

        #region Print

        /// <summary>
        /// Creates the report.
        /// </summary>
        /// <param name="reportDivision">The report division.</param>
        /// <returns>The report</returns>
        protected override LorraniaReport CreateReport(ReportDivision reportDivision)
        {
            LorraniaReport report = null;
            if (reportDivision != null && reportDivision.Report != null && reportDivision.Report.ReportType != null)
            {
            }
            return report;
        }

        /// <summary>
        /// Loads the report data.
        /// </summary>
        /// <param name="reportDivision">The report division.</param>
        protected override object LoadReportData(ReportDivision reportDivision)
        {
            // Report data is the table behind the selected result grid. It is null when no result
            // grid is selected.
            DataTable reportDataTable = GetCurrentDataTable(reportDivision);
            return reportDataTable;
        }

        /// <summary>
        /// Gets the current data table.
        /// </summary>
        /// <returns>The current data table</returns>
        private DataTable GetCurrentDataTable(ReportDivision reportDivision)
        {
            // Null when no result grid is selected, which makes the report data null.
            LorraniaDataGrid dataGrid = this.GetSelectedLorraniaDataGrid();
            if (dataGrid == null)
            {
                return null;
            }
            // The view bound in ShowDockWindow leads back to the very table on screen. No copy is
            // made.
            DataView dataView = dataGrid.ItemsSource as DataView;
            DataTable dataTable = dataView.Table;
            // Renames the displayed table itself, not a copy, so later reads of this table see the
            // report name.
            dataTable.TableName = "ReportDataTable";
            return dataTable;
        }

        /// <summary>
        /// Sets the report parameters.
        /// </summary>
        /// <param name="report">The report.</param>
        protected override void SetReportParameters(LorraniaReport report)
        {
        }

        #endregion

        #region Navigation pane

        /// <summary>
        /// Handles the SizeChanged event of the NavigationPane control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.SizeChangedEventArgs"/> instance containing the event data.</param>
        private void NavigationPane_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            // While the criteria pane is collapsed, a width change different from the remembered
            // size expands the pane again and records the current dock size first.
            if (!this.searchCriteriaNavigationPane.IsExpanded)
            {
                if (e.PreviousSize.Width != this._oldDockSize)
                {
                    this._oldDockSize = DockSite.GetDockSize(this.navigationPane);
                    this.searchCriteriaNavigationPane.IsExpanded = true;
                }
            }
        }

        /// <summary>
        /// Handles the Collapsed event of the SearchCriteriaNavigationPane control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void SearchCriteriaNavigationPane_Collapsed(object sender, System.Windows.RoutedEventArgs e)
        {
            // Remembers the full dock width, then shrinks the dock to the collapsed pane width
            // plus 8.
            this._oldDockSize = DockSite.GetDockSize(this.navigationPane);
            DockSite.SetDockSize(this.navigationPane, this.searchCriteriaNavigationPane.CollapsedWidth + 8);
        }

        /// <summary>
        /// Handles the Expanded event of the SearchCriteriaNavigationPane control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void SearchCriteriaNavigationPane_Expanded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Restores the dock to the width remembered at collapse, plus 8.
            DockSite.SetDockSize(this.navigationPane, this._oldDockSize + 8);
        }

        #endregion

        /// <summary>
        /// Sets all expanders to [p].
        /// </summary>
        protected override void SetExpansion(bool p)
        {
            // Opens or closes all eight criteria expanders together according to p.
            this.customerExpander.IsExpanded = p;
            this.cellNumberExpander.IsExpanded = p;
            this.itemExpander.IsExpanded = p;
            this.dateExpander.IsExpanded = p;
            this.itemClassExpander.IsExpanded = p;
            this.divisionExpander.IsExpanded = p;
            this.optionsExpander.IsExpanded = p;
            this.sortByExpander.IsExpanded = p;
        }

        #endregion

        #region Save report filter criteria

        /// <summary>
        /// Saves this instance.
        /// </summary>
        protected override void Save()
        {
            // A name is asked for only when there is no record or it is still new. A cancelled
            // dialog returns null, and nothing is saved.
            if (FilterCriteria == null || FilterCriteria.IsNew)
            {
                string reportFilterName = Lorrania.Client.UIManager.UIManager.ShowNameDialog();
                if (reportFilterName == null)
                {
                    return;
                }
                FilterCriteria = new ReportFilterCriteria();
                FilterCriteria.ReportFilterName = reportFilterName;
            }
            // The controls are corrected and copied into _searchCriteria first, and
            // SetFilterCriteria then writes that object into the record's slots. Reversing the
            // order would save stale criteria.
            SetCriteriaForSearchSave();
            FilterCriteria = SetFilterCriteria();
            int oldIndex = -1;
            // For an existing record, the record is flagged as changed and its position in the
            // list is noted, so the reloaded copy can replace it in place.
            if (FilterCriteria.IsNew == false)
            {
                FilterCriteria.IsChanged = true;
                oldIndex = _reportFilterCriteria.IndexOf(FilterCriteria);
            }
            // A failed save has already shown its error, so the list and selection stay as they
            // were.
            if (SaveReportFilterCriteriaData() == false)
            {
                return;
            }
            // The record is read back by Id, replacing the instance in FilterCriteria. That is why
            // the old entry is swapped at its index instead of being left in the list.
            FilterCriteria = _reportFilterCriterialManager.FindById(FilterCriteria.Id);
            if (oldIndex > -1)
            {
                _reportFilterCriteria.RemoveAt(oldIndex);
                _reportFilterCriteria.Insert(oldIndex, FilterCriteria);
            }
            else
            {
                _reportFilterCriteria.Add(FilterCriteria);
            }
            // Selecting the saved record in the predefined criteria box shows it as the current
            // filter.
            predefinedCriterialComboBox.SelectedItem = FilterCriteria;
        }

        /// <summary>
        /// Saves as.
        /// </summary>
        protected override void SaveAs()
        {
            // Save As always creates a new record under a new name, even when a saved filter is
            // loaded, and leaves the loaded one unchanged.
            string reportFilterName = Lorrania.Client.UIManager.UIManager.ShowNameDialog();
            if (reportFilterName == null)
            {
                return;
            }
            FilterCriteria = new ReportFilterCriteria();
            FilterCriteria.ReportFilterName = reportFilterName;
            SetCriteriaForSearchSave();
            FilterCriteria = SetFilterCriteria();
            if (SaveReportFilterCriteriaData() == false)
            {
                return;
            }
            FilterCriteria = _reportFilterCriterialManager.FindById(FilterCriteria.Id);
            // The new record is appended to the list and selected, becoming the current filter.
            _reportFilterCriteria.Add(FilterCriteria);
            predefinedCriterialComboBox.SelectedItem = FilterCriteria;
        }

        /// <summary>
        /// Sets the criteria for search save.
        /// </summary>
        private void SetCriteriaForSearchSave()
        {
            // Same correction and reset as SetCriteria, but this copy also records the public flag
            // and always copies both ends of a range.
            this.CorrectSearchData();
            this._searchCriteria.ResetAll();
            this._searchCriteria.PublicSearch = this.publicCheckBox.IsChecked.Value;
            this._searchCriteria.SearchByCustomerGroup = this.customerGroupRadioButton.IsChecked.Value;
            this._searchCriteria.SearchByCustomerRange = this.customerRangeRadioButton.IsChecked.Value;
            if (this.customerGroupComboBox.ComboBox.SelectedIndex > -1)
            {
                this._searchCriteria.CustomerGroup = this.customerGroupComboBox.ComboBox.SelectedItem as CustomerGroup;
            }
            if (this.customerRangeFromComboBox.ComboBox.SelectedIndex > -1)
            {
                // Both customer ends are copied even when they are the same customer, so a saved
                // filter restores exactly what was shown.
                this._searchCriteria.CustomerRangeFrom = this.customerRangeFromComboBox.ComboBox.SelectedItem as Party;
                this._searchCriteria.CustomerRangeTo = this.customerRangeToComboBox.ComboBox.SelectedItem as Party;
            }            
            // Convert.ToInt32 of a null value gives 0, so an empty cell box is saved as cell 0.
            this._searchCriteria.CellNumber = Convert.ToInt32(cellNumberIntegerUpDown.Value);
            if (this.searchPartNumberFromTextBox.Text != string.Empty)
            {
                this._searchCriteria.ItemRangeFrom = this.searchPartNumberFromTextBox.Text.Trim();
                this._searchCriteria.ItemRangeTo = this.searchPartNumberToTextBox.Text.Trim();
            }
            this._searchCriteria.ExactMatch = this.exactMatchCheckBox.IsChecked.Value;
            // Dates are copied as they are, nulls included. SetFilterCriteria then writes a null
            // date as an empty slot.
            this._searchCriteria.DueDateRangeFrom = woDueDateRangePicker.StartDate;
            this._searchCriteria.DueDateRangeTo = woDueDateRangePicker.EndDate;
            this._searchCriteria.ProductionDateRangeFrom = productionDateRangePicker.StartDate;
            this._searchCriteria.ProductionDateRangeTo = productionDateRangePicker.EndDate;
            if (this.itemClassRangeFromComboBox.ComboBox.SelectedIndex > -1)
            {
                this._searchCriteria.ItemClassRangeFrom = this.itemClassRangeFromComboBox.ComboBox.SelectedItem as ItemClass;
                this._searchCriteria.ItemClassRangeTo = this.itemClassRangeToComboBox.ComboBox.SelectedItem as ItemClass;
            }
            if (this.divisionComboBox.ComboBox.SelectedIndex > -1)
            {
                this._searchCriteria.Division = this.divisionComboBox.ComboBox.SelectedItem as Division;
            }
            this._searchCriteria.DoNotShowThoseWithFixedSchedules = this.doNotShowThoseWithFixedSchedulesCheckBox.IsChecked.Value;
            this._searchCriteria.DoNotShowThoseSayingDoNotSchedule = this.doNotShowThoseSayingDoNotScheduleCheckBox.IsChecked.Value;
            this._searchCriteria.ProSchedulingSortOptionsOneEnum = (MiscellaneousDictionary.ProSchedulingSortOptionsEnum)this.sortByComboBox1.ComboBox.SelectedValue;
            this._searchCriteria.ProSchedulingSortOptionsTwoEnum = (MiscellaneousDictionary.ProSchedulingSortOptionsEnum)this.sortByComboBox2.ComboBox.SelectedValue;
            this._searchCriteria.ProSchedulingSortOptionsThreeEnum = (MiscellaneousDictionary.ProSchedulingSortOptionsEnum)this.sortByComboBox3.ComboBox.SelectedValue;
        }

        /// <summary>
        /// Corrects the search data.
        /// </summary>
        protected override void CorrectSearchData()
        {
            // An empty To end takes the From index. For example, From 3 and To -1 becomes a
            // one-entry range of 3 to 3.
            if (this.customerRangeToComboBox.ComboBox.SelectedIndex == -1)
            {
                this.customerRangeToComboBox.ComboBox.SelectedIndex = this.customerRangeFromComboBox.ComboBox.SelectedIndex;
            }
            // Reversed ends are swapped. For example, From 6 and To 2 becomes From 2 and To 6.
            // Because the lists are sorted by name, this gives alphabetical order.
            if (this.customerRangeToComboBox.ComboBox.SelectedIndex < this.customerRangeFromComboBox.ComboBox.SelectedIndex)
            {
                int tempIndex = this.customerRangeToComboBox.ComboBox.SelectedIndex;
                this.customerRangeToComboBox.ComboBox.SelectedIndex = this.customerRangeFromComboBox.ComboBox.SelectedIndex;
                this.customerRangeFromComboBox.ComboBox.SelectedIndex = tempIndex;
            }
            // Item class ends follow the same rules as customers: an empty To copies From, and
            // reversed ends are swapped.
            if (this.itemClassRangeToComboBox.ComboBox.SelectedIndex == -1)
            {
                this.itemClassRangeToComboBox.ComboBox.SelectedIndex = this.itemClassRangeFromComboBox.ComboBox.SelectedIndex;
            }
            if (this.itemClassRangeToComboBox.ComboBox.SelectedIndex < this.itemClassRangeFromComboBox.ComboBox.SelectedIndex)
            {
                int tempIndex = this.itemClassRangeToComboBox.ComboBox.SelectedIndex;
                this.itemClassRangeToComboBox.ComboBox.SelectedIndex = this.itemClassRangeFromComboBox.ComboBox.SelectedIndex;
                this.itemClassRangeFromComboBox.ComboBox.SelectedIndex = tempIndex;
            }

            // A date range open at one end is closed with SqlDateTime.MinValue or MaxValue, the
            // smallest and largest values SQL Server's datetime type accepts.
            if (woDueDateRangePicker.StartDate == null && woDueDateRangePicker.EndDate != null)
            {
                woDueDateRangePicker.StartDate = SqlDateTime.MinValue.Value;
            }
            if (woDueDateRangePicker.StartDate != null && woDueDateRangePicker.EndDate == null)
            {
                woDueDateRangePicker.EndDate = SqlDateTime.MaxValue.Value;
            }
            if (productionDateRangePicker.StartDate == null && productionDateRangePicker.EndDate != null)
            {
                productionDateRangePicker.StartDate = SqlDateTime.MinValue.Value;
            }
            if (productionDateRangePicker.StartDate != null && productionDateRangePicker.EndDate == null)
            {
                productionDateRangePicker.EndDate = SqlDateTime.MaxValue.Value;
            }

            //Only exact match exact item entered in both from and to
            if (this.searchPartNumberFromTextBox.Text == string.Empty
                || this.searchPartNumberFromTextBox.Text == this.searchPartNumberToTextBox.Text
                || this.exactMatchCheckBox.IsChecked == true)
            {
                // For example, From "A100" with To "A100" clears To, so SetCriteria sends a single
                // part number. An empty From also clears To, so a lone To is never searched.
                this.searchPartNumberToTextBox.Text = string.Empty;
            }

            // When the first sort key matches Production_Start_Date or sits at index 5, a second
            // or third key matching the same test is set to None.
            if ((this.sortByComboBox1.ComboBox.SelectedValue != null
                && (MiscellaneousDictionary.ProSchedulingSortOptionsEnum)this.sortByComboBox1.ComboBox.SelectedValue == MiscellaneousDictionary.ProSchedulingSortOptionsEnum.Production_Start_Date)
                || this.sortByComboBox1.ComboBox.SelectedIndex == 5)//Filter out Production Start Date
            {
                if ((this.sortByComboBox2.ComboBox.SelectedValue != null
                    && (MiscellaneousDictionary.ProSchedulingSortOptionsEnum)this.sortByComboBox2.ComboBox.SelectedValue == MiscellaneousDictionary.ProSchedulingSortOptionsEnum.Production_Start_Date)
                    || this.sortByComboBox2.ComboBox.SelectedIndex == 5)//Filter out Production Start Date
                {
                    this.sortByComboBox2.ComboBox.SelectedValue = MiscellaneousDictionary.ProSchedulingSortOptionsEnum.None;
                }
                if ((this.sortByComboBox3.ComboBox.SelectedValue != null
                    && (MiscellaneousDictionary.ProSchedulingSortOptionsEnum)this.sortByComboBox3.ComboBox.SelectedValue == MiscellaneousDictionary.ProSchedulingSortOptionsEnum.Production_Start_Date)
                    || this.sortByComboBox3.ComboBox.SelectedIndex == 5)//Filter out Production Start Date
                {
                    this.sortByComboBox3.ComboBox.SelectedValue = MiscellaneousDictionary.ProSchedulingSortOptionsEnum.None;
                }
            }
            // When the second sort key sits at index 3 or 5, a third key matching the
            // Production_Start_Date test is set to None.
            if (this.sortByComboBox2.ComboBox.SelectedIndex == 3
                 || this.sortByComboBox2.ComboBox.SelectedIndex == 5)//Filter out the Customer Name
            {
                if ((this.sortByComboBox3.ComboBox.SelectedValue != null
                  && (MiscellaneousDictionary.ProSchedulingSortOptionsEnum)this.sortByComboBox3.ComboBox.SelectedValue == MiscellaneousDictionary.ProSchedulingSortOptionsEnum.Production_Start_Date)
                  || this.sortByComboBox3.ComboBox.SelectedIndex == 5)//Filter out Production Start Date
                {
                    this.sortByComboBox3.ComboBox.SelectedValue = MiscellaneousDictionary.ProSchedulingSortOptionsEnum.None;
                }
            }

            // The chosen sort indices are collected in box order, skipping any that are -1, so
            // gaps between keys close up.
            List<int> valueList = new List<int>();
            if (this.sortByComboBox1.ComboBox.SelectedIndex > -1)
            {
                valueList.Add(this.sortByComboBox1.ComboBox.SelectedIndex);
            }
            if (this.sortByComboBox2.ComboBox.SelectedIndex > -1)
            {
                valueList.Add(this.sortByComboBox2.ComboBox.SelectedIndex);
            }
            if (this.sortByComboBox3.ComboBox.SelectedIndex > -1)
            {
                valueList.Add(this.sortByComboBox3.ComboBox.SelectedIndex);
            }
            // Missing entries are filled with 0 and written back in order. For example, indices 2,
            // -1 and 4 become 2, 4 and 0, and three empty boxes become 0, 0 and 0.
            if (valueList.Count < 3)
            {
                for (int index = 0; index < 3; index++)
                {
                    valueList.Add(0);
                    if (valueList.Count == 3)
                    {
                        break;
                    }
                }
                for (int index = 0; index < valueList.Count; index++)
                {
                    switch (index)
                    {
                        case 0:
                            this.sortByComboBox1.ComboBox.SelectedIndex = valueList[index];
                            break;
                        case 1:
                            this.sortByComboBox2.ComboBox.SelectedIndex = valueList[index];
                            break;
                        case 2:
                            this.sortByComboBox3.ComboBox.SelectedIndex = valueList[index];
                            break;
                    }
                }
            }

            // Duplicate keys are cleared, the third first and then the second. For example, 2, 2
            // and 2 becomes 2, 0 and 0.
            if (this.sortByComboBox3.ComboBox.SelectedIndex == this.sortByComboBox2.ComboBox.SelectedIndex
                || this.sortByComboBox3.ComboBox.SelectedIndex == this.sortByComboBox1.ComboBox.SelectedIndex)
            {
                this.sortByComboBox3.ComboBox.SelectedIndex = 0;
            }
            if (this.sortByComboBox2.ComboBox.SelectedIndex == this.sortByComboBox1.ComboBox.SelectedIndex)
            {
                this.sortByComboBox2.ComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Sets the filter criteria.
        /// </summary>
        protected override ReportFilterCriteria SetFilterCriteria()
        {
            // A record is created if none is loaded. Save and SaveAs normally supply one with its
            // name already set.
            if (FilterCriteria == null)
            {
                FilterCriteria = new ReportFilterCriteria();
            }
            // Division and user are always the current ones, not those of the loaded record. The
            // report type is looked up in cache by the same filter code used to load the list.
            FilterCriteria.Division = UserContext.CurrentDivision;
            FilterCriteria.ReportType = CachedData.ReportTypeList.Where(rt => rt.Code == "053001").FirstOrDefault();
            FilterCriteria.User = UserContext.CurrentUser;
            FilterCriteria.PublicFlag = publicCheckBox.IsChecked.Value;
            // Slots 01 to 21 follow the fixed layout that the predefined criteria handler reads
            // back. Moving any field to a different slot breaks every filter saved before the
            // change.
            FilterCriteria.Criteria01 = this._searchCriteria.CellNumber.ToString();
            // Ids are written directly, so these objects must not be null. A saved 0 is skipped on
            // load.
            FilterCriteria.Criteria02 = this._searchCriteria.CustomerGroup.Id.ToString();
            FilterCriteria.Criteria03 = this._searchCriteria.CustomerRangeFrom.Id.ToString();
            FilterCriteria.Criteria04 = this._searchCriteria.CustomerRangeTo.Id.ToString();
            FilterCriteria.Criteria05 = this._searchCriteria.Division.Id.ToString();
            FilterCriteria.Criteria06 = this._searchCriteria.DoNotShowThoseSayingDoNotSchedule.ToString();
            FilterCriteria.Criteria07 = this._searchCriteria.DoNotShowThoseWithFixedSchedules.ToString();
            // Nullable ToString gives an empty string when there is no date, and otherwise date
            // text in the current culture, which Convert.ToDateTime reads back under the same
            // culture.
            FilterCriteria.Criteria08 = this._searchCriteria.DueDateRangeFrom.ToString();
            FilterCriteria.Criteria09 = this._searchCriteria.DueDateRangeTo.ToString();
            FilterCriteria.Criteria10 = this._searchCriteria.ExactMatch.ToString();
            FilterCriteria.Criteria11 = this._searchCriteria.ItemClassRangeFrom.Id.ToString();
            FilterCriteria.Criteria12 = this._searchCriteria.ItemClassRangeTo.Id.ToString();
            FilterCriteria.Criteria13 = this._searchCriteria.ItemRangeFrom;
            FilterCriteria.Criteria14 = this._searchCriteria.ItemRangeTo;
            FilterCriteria.Criteria15 = this._searchCriteria.ProductionDateRangeFrom.ToString();
            FilterCriteria.Criteria16 = this._searchCriteria.ProductionDateRangeTo.ToString();
            FilterCriteria.Criteria17 = this._searchCriteria.SearchByCustomerGroup.ToString();
            FilterCriteria.Criteria18 = this._searchCriteria.SearchByCustomerRange.ToString();
            // Sort keys are saved by enum member name, which Enum.Parse turns back into values on
            // load.
            FilterCriteria.Criteria19 = this._searchCriteria.ProSchedulingSortOptionsOneEnum.ToString();
            FilterCriteria.Criteria20 = this._searchCriteria.ProSchedulingSortOptionsTwoEnum.ToString();
            FilterCriteria.Criteria21 = this._searchCriteria.ProSchedulingSortOptionsThreeEnum.ToString();

            // Slots 22 to 60 are set to empty, so an updated record keeps no leftover values in
            // them.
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
        /// Saves the report filter criteria data.
        /// </summary>
        protected override bool SaveReportFilterCriteriaData()
        {
            // Nothing is saved when there is no record or no manager, and the method still returns
            // true.
            if (FilterCriteria != null && _reportFilterCriterialManager != null)
            {
                // IsProcessing is lowered on both the success and failure paths. On failure the
                // error is shown and false tells the caller to stop.
                IsProcessing = true;
                try
                {
                    _reportFilterCriterialManager.Save(FilterCriteria);
                }
                catch (Exception exc)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveReportFilterCriteriaErrorDialogMessage", exc.ToString()));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }

        /// <summary>
        /// Deletes the report filter criteria.
        /// </summary>
        protected override void DeleteCriteria()
        {
            // Nothing happens without a loaded filter, or when the user declines the confirmation.
            if (FilterCriteria != null && ConfirmDeleteCriteria())
            {
                if (DeleteReportFilterCriteriaData() == false)
                {
                    return;
                }
                // After a successful delete, the record is removed from the list, the selection
                // and FilterCriteria are cleared, and the form is reset to its defaults.
                _reportFilterCriteria.Remove(FilterCriteria);
                IsProcessing = true;
                predefinedCriterialComboBox.SelectedItem = null;
                FilterCriteria = null;
                IsProcessing = false;
                SetControlDefaultValues();
            }
        }

        /// <summary>
        /// Deletes the report filter criteria data.
        /// </summary>
        protected override bool DeleteReportFilterCriteriaData()
        {
            if (_reportFilterCriteria != null && _reportFilterCriterialManager != null)
            {
                IsProcessing = true;
                try
                {
                    // Deletes the current record through the manager. A failure shows an error and
                    // returns false, so DeleteCriteria leaves the list unchanged.
                    _reportFilterCriterialManager.Delete(FilterCriteria);
                }
                catch (Exception exc)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteReportFilterCriteriaErrorDialogMessage", exc.ToString()));
                    this.IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Handles the Click event of the searchItemFromButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void SearchItemFromButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The click is ignored while IsProcessing is raised, which also covers calls from the
            // Enter key handler.
            if (this.IsProcessing)
            {
                return;
            }
            // With a division selected, the item search dialog is limited to that division.
            // Otherwise it opens without a division filter.
            Division division = this.divisionComboBox.ComboBox.SelectedItem as Division;
            // The remembered search type, field and position and the box text go into the dialog
            // by reference. The settings are stored back only when an item is chosen.
            int searchType = this.ItemFromSearchType;
            int searchBy = this.ItemFromSearchBy;
            int searchAt = this.ItemFromSearchAt;
            string searchText = this.searchPartNumberFromTextBox.Text.Trim();
            Item item = null;
            if (division != null)
            {
                Lorrania.Client.UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt, ref searchText, ref item, division.Id);
            }
            else
            {
                Lorrania.Client.UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt, ref searchText, ref item);
            }
            if (item != null)
            {
                this.ItemFromSearchType = searchType;
                this.ItemFromSearchBy = searchBy;
                this.ItemFromSearchAt = searchAt;
                this.searchPartNumberFromTextBox.Text = item.PartNumber;
            }
            else
            {
                // Closing the dialog without choosing an item clears the From box.
                this.searchPartNumberFromTextBox.Text = string.Empty;
            }
        }

        /// <summary>
        /// Handles the KeyDown event of the searchPartNumberFromTextBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.KeyEventArgs"/> instance containing the event data.</param>
        private void SearchPartNumberFromTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Return)
            {
                // Enter in the From box opens the same dialog as the button. The null sender and
                // arguments are never read by the click handler.
                this.SearchItemFromButton_Click(null, null);
            }
        }

        /// <summary>
        /// Handles the Click event of the searchItemToButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void SearchItemToButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Same flow as the From search, but using the To box and its own remembered search
            // settings.
            if (this.IsProcessing)
            {
                return;
            }
            Division division = this.divisionComboBox.ComboBox.SelectedItem as Division;
            int searchType = this.ItemToSearchType;
            int searchBy = this.ItemToSearchBy;
            int searchAt = this.ItemToSearchAt;
            string searchText = this.searchPartNumberToTextBox.Text.Trim();
            Item item = null;
            if (division != null)
            {
                Lorrania.Client.UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt, ref searchText, ref item, division.Id);
            }
            else
            {
                Lorrania.Client.UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt, ref searchText, ref item);
            }
            if (item != null)
            {
                this.ItemToSearchType = searchType;
                this.ItemToSearchBy = searchBy;
                this.ItemToSearchAt = searchAt;
                this.searchPartNumberToTextBox.Text = item.PartNumber;
            }
            else
            {
                this.searchPartNumberToTextBox.Text = string.Empty;
            }
        }
        /// <summary>
        /// Handles the Click event of the scheduleNowButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void ScheduleNowButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Opens the scheduling options window. The button is enabled only after DisplayResult
            // has shown results.
            Lorrania.WorkOrders.UIManager.UIManager.ShowSchedulingOptionsWindow();
        }
    }
}
