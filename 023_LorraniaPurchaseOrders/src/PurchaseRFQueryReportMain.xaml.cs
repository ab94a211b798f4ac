/*
 * Runs a WPF query window over purchase RFQ data. The user filters by division, date range and
 * date option, status, supplier range, item type, part number range and catalog, and each result
 * is shown in its own dock window grid that can also feed a printed report.
 * LorraniaQueryWindowUserControl supplies the overall flow, and this class overrides its hooks.
 * Those hooks load combo boxes from CachedData, set defaults and validate input. They then
 * normalise the controls in CorrectSearchData, copy them into the shared
 * _purchaseRFQuerySearchCriteria and pass that to IPurchaseRFQueryManager. Saved filters
 * round-trip through ReportFilterCriteria: SetFilterCriteria writes numbered Criteria string
 * slots, and PredefinedCriterialComboBox_SelectionChanged parses the same slots back before
 * SetFilterForm refills the controls, so both sides must agree on slot order. IsProcessing is
 * raised around programmatic control changes so that handlers which check it skip their work.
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
using System.Windows.Data;
using System.Windows.Input;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.PurchaseOrders.Report.Design;
using Lorrania.Persistence.QueryParameters;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.Query.Service;

namespace Lorrania.PurchaseOrders
{
    public partial class PurchaseRFQueryReportMain : LorraniaQueryWindowUserControl
    {
        #region Class attributes

        /// <summary>
        /// Used only by ValidateSearchData, to confirm that an exact-match part number resolves to
        /// an item.
        /// </summary>
        private IItemManager _itemManager;
        /// <summary>
        /// Resolves the report type by code when a filter is written in SetFilterCriteria.
        /// </summary>
        private IReportTypeManager _reportTypeManager;
        /// <summary>
        /// Lists, saves, re-reads and deletes saved filters; the load and save paths check it for
        /// null and skip the service call when it is missing.
        /// </summary>
        private IReportFilterCriteriaManager _reportFilterCriterialManager;
        /// <summary>
        /// Runs the actual search in SearchData and returns its rows as a DataTable.
        /// </summary>
        private IPurchaseRFQueryManager _purchaseRFQueryManager;
        /// <summary>
        /// Observable list bound to predefinedCriterialComboBox; Save, SaveAs and DeleteCriteria
        /// add, replace or remove entries here so the combo updates without reloading from the
        /// service.
        /// </summary>
        private ObservableCollection<ReportFilterCriteria> _reportFilterCriteria;
        /// <summary>
        /// Division whose suppliers fill the two supplier combos. Null means suppliers from all
        /// cached parties, the current division uses its cached list, and any other division
        /// triggers a service call. It starts as the user's current division and follows the
        /// division combo.
        /// </summary>
        private Division _division;
        /// <summary>
        /// One criteria object shared by search, save and the saved-filter loader; each builder
        /// calls ResetAll on it before copying control values, so nothing from an earlier run
        /// carries over.
        /// </summary>
        private PurchaseRFQuerySearchCriteria _purchaseRFQuerySearchCriteria;

        /// <summary>
        /// Dock width of the navigation pane, remembered when the search pane collapses and used
        /// (plus 8) when it expands again.
        /// </summary>
        private double _oldDockSize;

        #endregion

        #region Class constructos

        public PurchaseRFQueryReportMain()
        {
            InitializeComponent();
        }

        #endregion Class constructos

        #region Public methods

        /// <summary>
        /// Gets the four managers from ManagerFactory, creates and resets a fresh criteria object,
        /// and sets _division to the user's current division. All of this is done before
        /// base.Initialize, because the load, default and search methods below read these fields.
        /// </summary>
        public override void Initialize()
        {
            _reportFilterCriterialManager = ManagerFactory.GetInstance().GetManager<IReportFilterCriteriaManager>();
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _reportTypeManager = ManagerFactory.GetInstance().GetManager<IReportTypeManager>();
            _purchaseRFQueryManager = ManagerFactory.GetInstance().GetManager<IPurchaseRFQueryManager>();
            FilterCriteria = new ReportFilterCriteria();
            _purchaseRFQuerySearchCriteria = new PurchaseRFQuerySearchCriteria();
            _purchaseRFQuerySearchCriteria.ResetAll();
            ReportGroupCode = "064";
            _division = UserContext.CurrentDivision;

            base.Initialize();
        }

        #endregion Public methods

        #region LorraniaQueryWindowUserControl overrides

        /// <summary>
        /// Load controls data that requires accessing remote services
        /// </summary>
        protected override void LoadControlsData()
        {
            // Base loading runs first, then every combo gets its items source. The supplier combos
            // come last and read the _division set in Initialize.
            base.LoadControlsData();

            LoadCatalogComboBox();
            LoadDateOptionsComboBox();
            LoadDivisionComboBox();
            LoadItemTypeComboBox();
            LoadStatusComboBox();

            LoadPredefinedCriteriaComboBoxesData();
            LoadSortOptionsComboBoxes();
            LoadSupplierComboboxes();
        }

        /// <summary>
        /// Load Catalog combobox with available data
        /// </summary>
        private void LoadCatalogComboBox()
        {
            // Binds straight to the cached catalog list; the SortDescription orders the combo's
            // view by Name without reordering the cached list itself.
            catalogComboBox.ComboBox.ItemsSource = CachedData.CatalogList;
            catalogComboBox.DisplayMemberPath = "Name";
            catalogComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
        }

        /// <summary>
        /// Load Date Options combo box with available data
        /// </summary>
        private void LoadDateOptionsComboBox()
        {
            // Options are key/value pairs: Value is the shown text and Key is the SelectedValue,
            // which the defaults and the criteria builders treat as a
            // PurchaseRFQueryDateRangeOptionsEnum.
            dateOptionsComboBox.ComboBox.ItemsSource = Lorrania.Client.Dictionary.PurchaseOrderDictionary.PurchaseRFQueryDateRangeOptions;
            dateOptionsComboBox.DisplayMemberPath = "Value";
            dateOptionsComboBox.ComboBox.SelectedValuePath = "Key";
        }

        /// <summary>
        /// Load Division combobox with available data
        /// </summary>
        private void LoadDivisionComboBox()
        {
            // The division list is loaded through the GenericUtil helper and sorted by Name in the
            // view; the defaults then select the user's current division.
            GenericUtil<Division>.LoadComboBoxCachedData(CachedData.DivisionList, divisionComboBox.ComboBox);
            divisionComboBox.DisplayMemberPath = "Name";
            divisionComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
        }

        /// <summary>
        /// Load Item Type combobox with available data
        /// </summary>
        private void LoadItemTypeComboBox()
        {
            // Item types are shown and sorted by Description; SetControlDefaultValues selects the
            // entry with code "001".
            GenericUtil<ItemType>.LoadComboBoxCachedData(CachedData.ItemTypeList, itemTypeComboBox.ComboBox);
            itemTypeComboBox.DisplayMemberPath = "Description";
            itemTypeComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
        }

        /// <summary>
        /// Load Status combobox with available data
        /// </summary>
        private void LoadStatusComboBox()
        {
            // Statuses are shown and sorted by Description; SetControlDefaultValues selects the
            // entry with code "004".
            GenericUtil<PurchaseRFQStatus>.LoadComboBoxCachedData(CachedData.PurchaseRFQStatusList, statusComboBox.ComboBox);
            statusComboBox.DisplayMemberPath = "Description";
            statusComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
        }

        /// <summary>
        /// Load Supplier combobox with available data
        /// </summary>
        private void LoadSupplierComboboxes()
        {
            // Both supplier combos are loaded from the same list with the same Name sort, so a
            // given index selects the same party in each. CorrectSearchData depends on this when
            // it compares and swaps their indices.
            ComboBox[] comboBoxArray = { supplierRangeFromComboBox.ComboBox, supplierRangeToComboBox.ComboBox };

            //get the supplier (party) list
            ObservableCollection<Party> supplierList = new ObservableCollection<Party>();
            // Three sources, chosen by _division: none chosen, the user's current division, or any
            // other division.
            if (_division == null)
            {
                // No division: every cached party flagged as a supplier.
                supplierList = new ObservableCollection<Party>(CachedData.PartyList.Where(p => p.Supplier == true).ToList());
            }
            else if (_division.Id == UserContext.CurrentDivision.Id)
            {
                // Current division: the cached per-division party list, so no service call is
                // made.
                supplierList = new ObservableCollection<Party>(CachedData.PartyFromCurrentDivisionList.Where(p => p.Supplier == true).ToList());
            }
            else
            {
                // Any other division: parties are fetched from IPartyManager on each call. A null
                // result leaves the empty list, so the supplier combos end up with no items.
                IPartyManager partyManager= ManagerFactory.GetInstance().GetManager<IPartyManager>();
                List<Party> partyList = partyManager.FindByDivisionId(_division.Id);
                if (partyList != null)
                {
                    supplierList = new ObservableCollection<Party>(partyList.Where(p => p.Supplier == true).ToList());
                }
            }

            //load the combobox
            GenericUtil<Party>.LoadComboBoxCachedData(supplierList, comboBoxArray);
            supplierRangeFromComboBox.DisplayMemberPath = "Name";
            supplierRangeToComboBox.DisplayMemberPath = "Name";
            // Adds a Name sort to each combo's view; this method runs again on every user-driven
            // division change.
            supplierRangeFromComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            supplierRangeToComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
        }

        /// <summary>
        /// Loads the sort by combo boxes
        /// </summary>
        private void LoadSortOptionsComboBoxes()
        {
            // All three sort combos share one option source. SelectedValue is a
            // PurchaseRFQuerySortOptionsEnum, while CorrectSearchData works with their
            // SelectedIndex positions.
            sortByComboBox1.ComboBox.ItemsSource = Lorrania.Client.Dictionary.PurchaseOrderDictionary.purchaseRFQuerySortOptions;
            sortByComboBox1.DisplayMemberPath = "Value";
            sortByComboBox1.ComboBox.SelectedValuePath = "Key";

            sortByComboBox2.ComboBox.ItemsSource = Lorrania.Client.Dictionary.PurchaseOrderDictionary.purchaseRFQuerySortOptions;
            sortByComboBox2.DisplayMemberPath = "Value";
            sortByComboBox2.ComboBox.SelectedValuePath = "Key";

            sortByComboBox3.ComboBox.ItemsSource = Lorrania.Client.Dictionary.PurchaseOrderDictionary.purchaseRFQuerySortOptions;
            sortByComboBox3.DisplayMemberPath = "Value";
            sortByComboBox3.ComboBox.SelectedValuePath = "Key";
        }

        /// <summary>
        /// Loads the predefined criteria combo boxes.
        /// </summary>
        private void LoadPredefinedCriteriaComboBoxesData()
        {
            // IsProcessing is held for the whole load, so any handler that checks it ignores the
            // ItemsSource being reset.
            IsProcessing = true;

            // Cleared first, so when the manager is missing or returns null the combo stays empty
            // instead of keeping old entries.
            predefinedCriterialComboBox.ItemsSource = null;
            if (_reportFilterCriterialManager != null)
            {
                // Fetches the saved filters for report type code "064001" in the current division
                // and for the current user. The same code is written by SetFilterCriteria and
                // matched in CreateReport.
                List<ReportFilterCriteria> reportFilterCriteriaList = _reportFilterCriterialManager.FindByCondition("064001",
                                                                                                        UserContext.CurrentDivision.Id,
                                                                                                        UserContext.CurrentUser.Id);
                if (reportFilterCriteriaList != null)
                {
                    // Kept in _reportFilterCriteria as an ObservableCollection, so later adds and
                    // removes by save and delete show up in the combo at once.
                    _reportFilterCriteria = new ObservableCollection<ReportFilterCriteria>(reportFilterCriteriaList);
                    predefinedCriterialComboBox.ItemsSource = _reportFilterCriteria;
                    predefinedCriterialComboBox.DisplayMemberPath = "ReportFilterName";
                    predefinedCriterialComboBox.Sort("ReportFilterName", ListSortDirection.Ascending);
                }
            }

            IsProcessing = false;
        }

        /// <summary>
        /// Set values for controls.
        /// </summary>
        protected override void SetupControls()
        {
            // IsProcessing wraps both base setup and the defaults, so
            // DivisionComboBox_SelectionChanged returns early instead of reloading suppliers while
            // the division is being set.
            IsProcessing = true;
            base.SetupControls();
            SetControlDefaultValues();
            IsProcessing = false;
        }

        /// <summary>
        /// Sets the control default values.
        /// </summary>
        protected override void SetControlDefaultValues()
        {
            // Defaults: the current division, a date range from two months ago to today filtered
            // on create date, fixed status and item type codes, the full supplier range, no part
            // numbers, no catalog, and a fixed three-level sort.
            divisionComboBox.ComboBox.SelectedItem = UserContext.CurrentDivision;
            replaceCurrentWindowCheckBox.IsChecked = false;
            predefinedCriterialComboBox.SelectedItem = null;

            // DateTime.Today has no time part, so the range runs from midnight two calendar months
            // back to midnight today. The criteria builders later add a day to the end.
            dateRangePicker.StartDate = DateTime.Today.AddMonths(-2);
            dateRangePicker.EndDate = DateTime.Today;
            dateOptionsComboBox.ComboBox.SelectedValue = PurchaseOrderDictionary.PurchaseRFQueryDateRangeOptionsEnum.CreateDate;

            // FirstOrDefault gives null when no cached status has this code, which leaves the
            // status combo with no selection.
            statusComboBox.ComboBox.SelectedItem = CachedData.PurchaseRFQStatusList.Where(pos => pos.Code == "004").FirstOrDefault();

            // With suppliers loaded, From takes the first and To the last in the sorted list,
            // covering every supplier. With an empty list, both are cleared to -1.
            if (supplierRangeFromComboBox.ComboBox.Items.Count > 0)
            {
                supplierRangeFromComboBox.ComboBox.SelectedIndex = 0;
                supplierRangeToComboBox.ComboBox.SelectedIndex = supplierRangeFromComboBox.ComboBox.Items.Count - 1;
            }
            else
            {
                supplierRangeFromComboBox.ComboBox.SelectedIndex = -1;
                supplierRangeToComboBox.ComboBox.SelectedIndex = -1;
            }

            itemTypeComboBox.ComboBox.SelectedItem = CachedData.ItemTypeList.Where(it => it.Code == "001").FirstOrDefault();
            searchPartNumberFromTextBox.Text = string.Empty;
            searchPartNumberToTextBox.Text = string.Empty;

            exactMatchCheckBox.IsChecked = false;
            // Clearing the catalog leaves the categories empty and disabled;
            // CatalogComboBox_SelectionChanged enables them again when a catalog is picked.
            catalogComboBox.ComboBox.SelectedIndex = -1;
            catalogCategoriesComboBox.ComboBox.SelectedIndex = -1;
            catalogCategoriesComboBox.IsEnabled = false;

            // Default three-level sort; CorrectSearchData later removes any duplicates between the
            // three levels.
            sortByComboBox1.ComboBox.SelectedValue = PurchaseOrderDictionary.PurchaseRFQuerySortOptionsEnum.PurchaseOrderNumber;
            sortByComboBox2.ComboBox.SelectedValue = PurchaseOrderDictionary.PurchaseRFQuerySortOptionsEnum.Supplier;
            sortByComboBox3.ComboBox.SelectedValue = PurchaseOrderDictionary.PurchaseRFQuerySortOptionsEnum.Status;
        }

        /// <summary>
        /// Sets visual status of controls.
        /// </summary>
        protected override void SetControlsStatus()
        {
            // Categories start disabled whatever the base status logic sets, until a catalog
            // choice enables them.
            base.SetControlsStatus();
            //Specific Stuff
            catalogCategoriesComboBox.IsEnabled = false;
        }

        /// <summary>
        /// Sets status of main buttons in the USerControl
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
        }

        /// <summary>
        /// Event was triggered when the selection has changed.
        /// </summary>
        private void PredefinedCriterialComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Casts e.OriginalSource to LorraniaComboBox. A null selection, as set by
            // DeleteCriteria, does nothing.
            LorraniaComboBox comboBox = (LorraniaComboBox)e.OriginalSource;

            if (comboBox.SelectedItem != null)
            {
                // The chosen saved filter becomes FilterCriteria, so a later Save updates this
                // record rather than creating a new one.
                FilterCriteria = comboBox.SelectedItem as ReportFilterCriteria;

                // A fresh, reset criteria object is used, so any field the saved filter leaves out
                // keeps its reset value.
                _purchaseRFQuerySearchCriteria = new PurchaseRFQuerySearchCriteria();
                _purchaseRFQuerySearchCriteria.ResetAll();
                // Any exception in this block shows an error dialog and skips SetFilterForm,
                // leaving the controls as they were. Causes include a null nullable key, a
                // non-numeric id, an unparsable date and an enum name that no longer parses.
                try
                {
                    _purchaseRFQuerySearchCriteria.ReportFilterCriteriaPK = FilterCriteria.ReportFilterCriteriaPK;
                    _purchaseRFQuerySearchCriteria.FilterName = FilterCriteria.ReportFilterName;
                    // The nullable keys are cast directly; a null value throws and lands in the
                    // catch below.
                    _purchaseRFQuerySearchCriteria.DivisionPK = (int)FilterCriteria.DivisionFK;
                    _purchaseRFQuerySearchCriteria.ReportTypePK = (int)FilterCriteria.ReportTypeFK;
                    _purchaseRFQuerySearchCriteria.PublicSearch = (bool)FilterCriteria.PublicFlag;
                    _purchaseRFQuerySearchCriteria.UserPK = (int)FilterCriteria.UserFK;

                    // Slot layout mirrors SetFilterCriteria: 01 catalog id, 02 category id, 03/04
                    // date from/to, 05 division id, 06 exact match, 07/08 part number range, 09
                    // item type id, 10 status id, 11 date option name, 12–14 sort names, 15/16
                    // supplier ids. An id of 0 or less is not looked up, matching SetFilterForm,
                    // which treats Id 0 as no selection.
                    if (Convert.ToInt32(FilterCriteria.Criteria01) > 0)
                    {
                        _purchaseRFQuerySearchCriteria.Catalog = CachedData.CatalogList.Where(c => c.Id == Convert.ToInt32(FilterCriteria.Criteria01)).FirstOrDefault();
                    }
                    if (Convert.ToInt32(FilterCriteria.Criteria02) > 0)
                    {
                        _purchaseRFQuerySearchCriteria.CatalogCategory = CachedData.CatalogCategoryList.Where(c => c.Id == Convert.ToInt32(FilterCriteria.Criteria02)).FirstOrDefault();
                    }
                    // Dates are written with ToShortDateString and read back with
                    // Convert.ToDateTime, both in the current culture. An empty slot keeps the
                    // reset value.
                    if (FilterCriteria.Criteria03 != string.Empty)
                    {
                        _purchaseRFQuerySearchCriteria.DateRangeFrom = Convert.ToDateTime(FilterCriteria.Criteria03);
                    }
                    if (FilterCriteria.Criteria04 != string.Empty)
                    {
                        _purchaseRFQuerySearchCriteria.DateRangeTo = Convert.ToDateTime(FilterCriteria.Criteria04);
                    }
                    if (Convert.ToInt32(FilterCriteria.Criteria05) > 0)
                    {
                        _purchaseRFQuerySearchCriteria.Division = CachedData.DivisionList.Where(d => d.Id == Convert.ToInt32(FilterCriteria.Criteria05)).FirstOrDefault();
                    }
                    // Convert.ToBoolean accepts the "True"/"False" text that bool.ToString writes
                    // into slot 06.
                    _purchaseRFQuerySearchCriteria.ExactMatch = Convert.ToBoolean(FilterCriteria.Criteria06);
                    _purchaseRFQuerySearchCriteria.ItemRangeFrom = FilterCriteria.Criteria07;
                    _purchaseRFQuerySearchCriteria.ItemRangeTo = FilterCriteria.Criteria08;
                    if (Convert.ToInt32(FilterCriteria.Criteria09) > 0)
                    {
                        _purchaseRFQuerySearchCriteria.ItemType = CachedData.ItemTypeList.Where(cc => cc.Id == Convert.ToInt32(FilterCriteria.Criteria09)).FirstOrDefault();
                    }
                    if (Convert.ToInt32(FilterCriteria.Criteria10) > 0)
                    {
                        _purchaseRFQuerySearchCriteria.PurchaseRFQStatus = CachedData.PurchaseRFQStatusList.Where(pos => pos.Id == Convert.ToInt32(FilterCriteria.Criteria10)).FirstOrDefault();
                    }
                    // Enum.Parse turns the stored enum names in slots 11–14 back into values; a
                    // name that does not parse throws and is caught.
                    _purchaseRFQuerySearchCriteria.PurchaseRFQueryDateRangeOptionsEnum = (PurchaseOrderDictionary.PurchaseRFQueryDateRangeOptionsEnum)Enum.Parse(typeof(PurchaseOrderDictionary.PurchaseRFQueryDateRangeOptionsEnum), FilterCriteria.Criteria11);
                    _purchaseRFQuerySearchCriteria.PurchaseRFQuerySortOptionsEnumOne = (PurchaseOrderDictionary.PurchaseRFQuerySortOptionsEnum)Enum.Parse(typeof(PurchaseOrderDictionary.PurchaseRFQuerySortOptionsEnum), FilterCriteria.Criteria12);
                    _purchaseRFQuerySearchCriteria.PurchaseRFQuerySortOptionsEnumTwo = (PurchaseOrderDictionary.PurchaseRFQuerySortOptionsEnum)Enum.Parse(typeof(PurchaseOrderDictionary.PurchaseRFQuerySortOptionsEnum), FilterCriteria.Criteria13);
                    _purchaseRFQuerySearchCriteria.PurchaseRFQuerySortOptionsEnumThree = (PurchaseOrderDictionary.PurchaseRFQuerySortOptionsEnum)Enum.Parse(typeof(PurchaseOrderDictionary.PurchaseRFQuerySortOptionsEnum), FilterCriteria.Criteria14);
                    if (Convert.ToInt32(FilterCriteria.Criteria15) > 0)
                    {
                        // Both suppliers are looked up in CachedData.PartyList, the list of all
                        // parties, not the division-specific list that fills the supplier combos.
                        _purchaseRFQuerySearchCriteria.SupplierFrom = CachedData.PartyList.Where(p => p.Id == Convert.ToInt32(FilterCriteria.Criteria15)).FirstOrDefault();
                    }
                    if (Convert.ToInt32(FilterCriteria.Criteria16) > 0)
                    {
                        _purchaseRFQuerySearchCriteria.SupplierTo = CachedData.PartyList.Where(p => p.Id == Convert.ToInt32(FilterCriteria.Criteria16)).FirstOrDefault();
                    }

                    // The controls are refilled only after every slot has been read without error.
                    SetFilterForm();
                }
                catch (Exception exception)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                                                                            "UnableToOpenReportFilterCriteriaErrorDialogMessage",
                                                                            exception.ToString()));
                }
            }
        }

        /// <summary>
        /// Sets the filter form using the values of the search criteria.
        /// </summary>
        protected override void SetFilterForm()
        {
            // Every lookup field below is selected only when its Id is non-zero; Id 0 clears the
            // matching combo. Selection is by item, so the cached object found by the loader has
            // to match an entry in that combo's source.
            if (_purchaseRFQuerySearchCriteria.Division.Id != 0)
            {
                divisionComboBox.ComboBox.SelectedItem = _purchaseRFQuerySearchCriteria.Division;
            }
            else
            {
                divisionComboBox.ComboBox.SelectedItem = null;
            }
            // DateTime.MinValue marks a missing date and clears both pickers. Otherwise the end
            // shown is DateRangeTo minus one day, undoing the day the builders add: an end of the
            // 10th is stored as the 11th and shown as the 10th again.
            if (_purchaseRFQuerySearchCriteria.DateRangeFrom != DateTime.MinValue)
            {
                dateRangePicker.StartDate = _purchaseRFQuerySearchCriteria.DateRangeFrom;
                dateRangePicker.EndDate = _purchaseRFQuerySearchCriteria.DateRangeTo.AddDays(-1);
            }
            else
            {
                dateRangePicker.StartDate = null;
                dateRangePicker.EndDate = null;
            }
            // The date option is set through SelectedValue, which matches the enum against the
            // option keys.
            dateOptionsComboBox.ComboBox.SelectedValue = _purchaseRFQuerySearchCriteria.PurchaseRFQueryDateRangeOptionsEnum;
            if (_purchaseRFQuerySearchCriteria.PurchaseRFQStatus.Id != 0)
            {
                statusComboBox.ComboBox.SelectedItem = _purchaseRFQuerySearchCriteria.PurchaseRFQStatus;
            }
            else
            {
                statusComboBox.ComboBox.SelectedItem = null;
            }
            if (_purchaseRFQuerySearchCriteria.SupplierFrom.Id != 0)
            {
                supplierRangeFromComboBox.ComboBox.SelectedItem = _purchaseRFQuerySearchCriteria.SupplierFrom;
            }
            else
            {
                supplierRangeFromComboBox.ComboBox.SelectedItem = null;
            }
            if (_purchaseRFQuerySearchCriteria.SupplierTo.Id != 0)
            {
                supplierRangeToComboBox.ComboBox.SelectedItem = _purchaseRFQuerySearchCriteria.SupplierTo;
            }
            else
            {
                supplierRangeToComboBox.ComboBox.SelectedItem = null;
            }

            if (_purchaseRFQuerySearchCriteria.ItemType.Id != 0)
            {
                itemTypeComboBox.ComboBox.SelectedItem = _purchaseRFQuerySearchCriteria.ItemType;
            }
            else
            {
                itemTypeComboBox.ComboBox.SelectedItem = null;
            }
            // Part numbers are copied as stored; an empty To slot leaves the To box blank.
            searchPartNumberFromTextBox.Text = _purchaseRFQuerySearchCriteria.ItemRangeFrom;
            searchPartNumberToTextBox.Text = _purchaseRFQuerySearchCriteria.ItemRangeTo;
            exactMatchCheckBox.IsChecked = _purchaseRFQuerySearchCriteria.ExactMatch;
            if (_purchaseRFQuerySearchCriteria.Catalog.Id != 0)
            {
                catalogComboBox.ComboBox.SelectedItem = _purchaseRFQuerySearchCriteria.Catalog;
            }
            else
            {
                catalogComboBox.ComboBox.SelectedItem = null;
            }
            if (_purchaseRFQuerySearchCriteria.CatalogCategory.Id != 0)
            {
                catalogCategoriesComboBox.ComboBox.SelectedItem = _purchaseRFQuerySearchCriteria.CatalogCategory;
            }
            else
            {
                catalogCategoriesComboBox.ComboBox.SelectedItem = null;
            }
            sortByComboBox1.ComboBox.SelectedValue = _purchaseRFQuerySearchCriteria.PurchaseRFQuerySortOptionsEnumOne;
            sortByComboBox2.ComboBox.SelectedValue = _purchaseRFQuerySearchCriteria.PurchaseRFQuerySortOptionsEnumTwo;
            sortByComboBox3.ComboBox.SelectedValue = _purchaseRFQuerySearchCriteria.PurchaseRFQuerySortOptionsEnumThree;
            // The public flag is read from FilterCriteria rather than from the criteria object;
            // .Value throws if the flag is null.
            publicCheckBox.IsChecked = FilterCriteria.PublicFlag.Value;
            // FilterName is a base class property that holds the loaded filter's name.
            FilterName = _purchaseRFQuerySearchCriteria.FilterName;
        }

        /// <summary>
        /// Event was triggered when the selection has changed.
        /// </summary>
        private void CatalogComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Choosing a catalog enables the category combo and loads only that catalog's
            // categories. Clearing the catalog disables and empties the categories.
            if (catalogComboBox.ComboBox.SelectedIndex > -1)
            {
                Catalog catalog = catalogComboBox.ComboBox.SelectedItem as Catalog;
                catalogCategoriesComboBox.IsEnabled = true;
                LoadCatalogCatagoriesComboBoxes(catalog.Id);
            }
            else
            {
                catalogCategoriesComboBox.IsEnabled = false;
                catalogCategoriesComboBox.ComboBox.ItemsSource = null;
            }
        }

        /// <summary>
        /// The parameter is matched against CatalogFK, so callers pass the catalog's Id, as
        /// CatalogComboBox_SelectionChanged does.
        /// </summary>
        private void LoadCatalogCatagoriesComboBoxes(int catalogCategoryID)
        {
            // ItemsSource is set to null before the new filtered list is assigned, so any previous
            // category selection is dropped.
            catalogCategoriesComboBox.ComboBox.ItemsSource = null;
            catalogCategoriesComboBox.ComboBox.ItemsSource = CachedData.CatalogCategoryList.Where(c => c.CatalogFK == catalogCategoryID).ToList();
            catalogCategoriesComboBox.DisplayMemberPath = "Name";
        }

        private void DateOptionsComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only checks IsProcessing; a change of date option triggers no other work.
            if (IsProcessing)
            {
                return;
            }
        }

        /// <summary>
        /// Event was triggered when the selection has changed.
        /// </summary>
        private void DivisionComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ignored while IsProcessing is set, for example during SetupControls, so programmatic
            // division changes don't reload the suppliers.
            if (IsProcessing)
            {
                return;
            }
            // No selection gives null, which makes LoadSupplierComboboxes list suppliers from all
            // parties.
            _division = divisionComboBox.ComboBox.SelectedItem as Division;
            LoadSupplierComboboxes();
            // The reset to the full supplier range (first to last) runs under IsProcessing, so
            // handlers that check the flag stay quiet.
            IsProcessing = true;
            supplierRangeFromComboBox.ComboBox.SelectedIndex = 0;
            supplierRangeToComboBox.ComboBox.SelectedIndex = supplierRangeFromComboBox.ComboBox.Items.Count - 1;
            IsProcessing = false;
        }

        /// <summary>
        /// Validate search data.
        /// </summary>
        protected override bool ValidateSearchData()
        {
            Item item;

            // Exact match requires the From part number to resolve to an item through
            // IItemManager. Otherwise an error is shown and focus moves to that box.
            if ((bool)exactMatchCheckBox.IsChecked)
            {
                item = _itemManager.FindByPartNumber(searchPartNumberFromTextBox.Text);
                if (item == null)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                                                                            "NoItemDialogMessage1"));
                    searchPartNumberFromTextBox.Focus();
                    return false;
                }
            }

            // Both dates are required. The start is checked first, so with both empty only the
            // start-date warning appears.
            if (dateRangePicker.StartDate == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                                                                        "FromDateBlankValidationDialogMessage"));
                dateRangePicker.Focus();
                return false;
            }
            else if (dateRangePicker.EndDate == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                                                                        "EndDateBlankValidationDialogMessage"));
                dateRangePicker.Focus();
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Display search result on window.
        /// </summary>
        /// <param name="resultData"></param>
        protected override void DisplayResult(object resultData)
        {
            // resultData is the DataTable returned by SearchData.
            DataTable displayData = resultData as DataTable;
            // ShowDockWindow has already placed the window in mainDockWindowGroup; the steps below
            // keep the DockWindows list matched to that placement.
            DockWindow = ShowDockWindow(displayData);
            // Closing is subscribed per window, so DockWindow_Closing can take each one out of the
            // group.
            DockWindow.Closing += DockWindow_Closing;
            // Without replace, the new window is appended. With replace, it takes the slot of the
            // selected window in DockWindows, else the last slot, else it is added to an empty
            // list. Example: three windows with the second selected means index 1 is replaced.
            if ((bool)replaceCurrentWindowCheckBox.IsChecked == false)
            {
                DockWindows.Add(DockWindow);
            }
            else
            {
                int selectedIndex = -1;
                for (int i = 0; i < DockWindows.Count; i++)
                {
                    if (DockWindows[i].IsSelected)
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
                else
                {
                    if (DockWindows.Count > 0)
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
            }
            // Refreshes button state after the window set changes; the override here is empty.
            SetMainButtonsStatus();
        }

        /// <summary>
        /// Event is triggered when the Dock Window is closing
        /// </summary>
        private void DockWindow_Closing(object sender, DevComponents.WpfDock.CancelSourceRoutedEventArgs e)
        {
            // CloseChildWindow is a base class flag, set before the window is removed.
            CloseChildWindow = true;
            int selectedIndex = -1;
            int currentIndex = -1;
            DockWindow = sender as LorraniaDockWindow;
            // The closing window is removed from the group and the one before it is selected.
            // Closing the first window gives -1, which is clamped to 0, and a window not found in
            // the group also ends at index 0.
            currentIndex = mainDockWindowGroup.Items.IndexOf(DockWindow);
            if (currentIndex >= 0)
            {
                mainDockWindowGroup.Items.RemoveAt(currentIndex);
                selectedIndex = currentIndex - 1;
            }
            if (selectedIndex < 0)
            {
                selectedIndex = 0;
            }
            mainDockWindowGroup.SelectedIndex = selectedIndex;
            SetMainButtonsStatus();
        }

        /// <summary>
        /// Search data.
        /// </summary>
        /// <returns>Data that returns after search.</returns>
        protected override object SearchData()
        {
            // SetPurchaseRFQuerySearchCriteria corrects the controls and fills the shared criteria
            // before the service call; the resulting DataTable goes on to DisplayResult.
            DataTable displayData = _purchaseRFQueryManager.FindByCondition(SetPurchaseRFQuerySearchCriteria());
            return displayData;
        }
        /// <summary>
        /// Set Search Data.
        /// </summary>
        /// <returns>Data that returns after set.</returns>
        private PurchaseRFQuerySearchCriteria SetPurchaseRFQuerySearchCriteria()
        {
            // CorrectSearchData runs first so it can swap supplier indices, clear the To part
            // number and fill the sort combos. ResetAll then drops whatever it wrote into the
            // criteria, and every field below is copied from the corrected controls.
            CorrectSearchData();
            _purchaseRFQuerySearchCriteria.ResetAll();
            // CorrectSearchData selects the first date option when none is chosen, so this cast
            // has a value as long as the option list has entries.
            _purchaseRFQuerySearchCriteria.PurchaseRFQueryDateRangeOptionsEnum = (PurchaseOrderDictionary.PurchaseRFQueryDateRangeOptionsEnum)dateOptionsComboBox.ComboBox.SelectedValue;
            // Only StartDate is checked, since ValidateSearchData requires both dates before a
            // search. The end gets one extra day so the whole last day counts: an end of the 10th
            // is sent as the 11th.
            if (dateRangePicker.StartDate != null)
            {
                _purchaseRFQuerySearchCriteria.DateRangeFrom = (DateTime)dateRangePicker.StartDate;
                _purchaseRFQuerySearchCriteria.DateRangeTo = ((DateTime)dateRangePicker.EndDate).AddDays(1);
            }
            if (statusComboBox.ComboBox.SelectedIndex > -1)
            {
                _purchaseRFQuerySearchCriteria.PurchaseRFQStatus = statusComboBox.ComboBox.SelectedItem as PurchaseRFQStatus;
            }
            // SupplierTo is set only when its index differs from SupplierFrom. Picking the same
            // supplier in both leaves SupplierTo at its reset value. The save builder below copies
            // both in every case.
            if (supplierRangeFromComboBox.ComboBox.SelectedIndex > -1)
            {
                _purchaseRFQuerySearchCriteria.SupplierFrom = supplierRangeFromComboBox.ComboBox.SelectedItem as Party;
                if (supplierRangeToComboBox.ComboBox.SelectedIndex > -1)
                {
                    if (supplierRangeFromComboBox.ComboBox.SelectedIndex != supplierRangeToComboBox.ComboBox.SelectedIndex)
                    {
                        _purchaseRFQuerySearchCriteria.SupplierTo = supplierRangeToComboBox.ComboBox.SelectedItem as Party;
                    }
                }
            }

            if (itemTypeComboBox.ComboBox.SelectedIndex > -1)
            {
                _purchaseRFQuerySearchCriteria.ItemType = itemTypeComboBox.ComboBox.SelectedItem as ItemType;
            }
            // The part number range is taken only when From has text. To is already blank when
            // CorrectSearchData cleared it for exact match or equal values.
            if (searchPartNumberFromTextBox.Text != string.Empty)
            {
                _purchaseRFQuerySearchCriteria.ItemRangeFrom = searchPartNumberFromTextBox.Text.Trim();
                _purchaseRFQuerySearchCriteria.ItemRangeTo = searchPartNumberToTextBox.Text.Trim();
            }
            _purchaseRFQuerySearchCriteria.ExactMatch = (bool)exactMatchCheckBox.IsChecked;

            // A category is copied only together with its catalog.
            if (catalogComboBox.ComboBox.SelectedIndex > -1)
            {
                _purchaseRFQuerySearchCriteria.Catalog = catalogComboBox.ComboBox.SelectedItem as Catalog;
                if (catalogCategoriesComboBox.ComboBox.SelectedIndex > -1)
                {
                    _purchaseRFQuerySearchCriteria.CatalogCategory = catalogCategoriesComboBox.ComboBox.SelectedItem as CatalogCategory;
                }
            }

            if (divisionComboBox.ComboBox.SelectedIndex > -1)
            {
                _purchaseRFQuerySearchCriteria.Division = divisionComboBox.ComboBox.SelectedItem as Division;
            }
            // The three sort levels are cast from the combos' keys; CorrectSearchData has already
            // filled every level and removed duplicates.
            _purchaseRFQuerySearchCriteria.PurchaseRFQuerySortOptionsEnumOne = (PurchaseOrderDictionary.PurchaseRFQuerySortOptionsEnum)sortByComboBox1.ComboBox.SelectedValue;
            _purchaseRFQuerySearchCriteria.PurchaseRFQuerySortOptionsEnumTwo = (PurchaseOrderDictionary.PurchaseRFQuerySortOptionsEnum)sortByComboBox2.ComboBox.SelectedValue;
            _purchaseRFQuerySearchCriteria.PurchaseRFQuerySortOptionsEnumThree = (PurchaseOrderDictionary.PurchaseRFQuerySortOptionsEnum)sortByComboBox3.ComboBox.SelectedValue;
            return _purchaseRFQuerySearchCriteria;
        }

        /// <summary>
        /// Create DockWindow
        /// </summary>
        /// <param name="displayData"></param>
        /// <returns></returns>
        private LorraniaDockWindow ShowDockWindow(DataTable displayData)
        {
            //Create Grid
            LorraniaDataGrid dataGrid = new LorraniaDataGrid();
            // Every column reorder saves the grid's preferences through
            // DataGrid_ColumnDisplayIndexChanged.
            dataGrid.ColumnDisplayIndexChanged += new EventHandler<DataGridColumnEventArgs>(DataGrid_ColumnDisplayIndexChanged);
            dataGrid.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            dataGrid.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            dataGrid.Margin = new Thickness(10, 10, 10, 10);

            //Load data
            dataGrid.ItemsSource = displayData.DefaultView;
            // The grid binds to the table's DefaultView, which GetCurrentDataTable later casts
            // back to reach the table. Columns are cleared so only the ones defined below appear.
            dataGrid.Columns.Clear();

            //Define column index
            int index = 0;

            // Each call inserts at index and returns index + 1, so the columns appear in call
            // order. Binding paths are column names of the returned DataTable, and header keys are
            // GUI text keys.
            index = AddDataColumn(dataGrid, new LorraniaDataGridTextColumn(), "PurchaseOrderNumberShort", "PurchaseOrder_PurchaseOrderNumber", index);

            index = AddDataColumn(dataGrid, new LorraniaDataGridTextColumn(), "Status", "PurchaseRFQStatus_Description", index);

            index = AddDataColumn(dataGrid, new LorraniaDataGridDateColumn(), "CreateDate", "PurchaseOrder_CreateDate", index);

            index = AddDataColumn(dataGrid, new LorraniaDataGridDateColumn(), "ClosedDate", "PurchaseOrder_ClosedDate", index);

            index = AddDataColumn(dataGrid, new LorraniaDataGridDateColumn(), "RequiredDate", "PurchaseOrderLine_RequiredDate", index);

            index = AddDataColumn(dataGrid, new LorraniaDataGridTextColumn(), "Vendor", "Party_Name", index);

            index = AddDataColumn(dataGrid, new LorraniaDataGridTextColumn(), "PartNumber", "PurchaseOrderLine_PartNumber", index);

            index = AddDataColumn(dataGrid, new LorraniaDataGridTextColumn(), "Revision", "PurchaseOrderLine_Revision", index);

            index = AddDataColumn(dataGrid, new LorraniaDataGridDecimalColumn(), "Quantity", "PurchaseOrderLine_Quantity", index);

            index = AddDataColumn(dataGrid, new LorraniaDataGridStandardCurrencyColumn(), "BasePrice", "PurchaseOrderLine_Price", index);

            index = AddDataColumn(dataGrid, new LorraniaDataGridStandardCurrencyColumn(), "ExtendedAmount", "PurchaseOrderLine_ExtendedAmount", index);

            index = AddDataColumn(dataGrid, new LorraniaDataGridTextColumn(), "ItemType", "ItemType_Description", index);

            index = AddDataColumn(dataGrid, new LorraniaDataGridCheckBoxColumn(), "Rejected", "PurchaseOrderLine_Rejected", index);

            index = AddDataColumn(dataGrid, new LorraniaDataGridTextColumn(), "Catalog", "Catalog_Name", index);

            index = AddDataColumn(dataGrid, new LorraniaDataGridTextColumn(), "Category", "CatalogCategory_Name", index);

            // The name is set and preferences are loaded only after every column exists, so the
            // stored layout is applied to the full column set.
            dataGrid.Name = "PurchaseOrderReport";
            dataGrid.LoadUserPreferences();

            //Data Grid Parent
            LorraniaGrid dataGridParent = new LorraniaGrid();
            dataGridParent.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            dataGridParent.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            dataGridParent.Children.Add(dataGrid);
            // The grid goes into the single cell (column 0, row 0) of its parent LorraniaGrid.
            Grid.SetColumn(dataGrid, 0);
            Grid.SetRow(dataGrid, 0);

            //Create Content Control
            LorraniaContentControl contentControl = new LorraniaContentControl();
            contentControl.Content = dataGridParent;

            //Dock Window
            LorraniaDockWindow dockWindow = new LorraniaDockWindow();
            dockWindow.CloseButtonVisibility = System.Windows.Visibility.Visible;
            // The tab header comes from the Common GUI text group.
            dockWindow.Header = LorraniaGUILanguage.GetGUIText("Common",
                                                            "Result");
            dockWindow.Content = contentControl;

            //Add Dock Window into Dock Site
            if ((bool)replaceCurrentWindowCheckBox.IsChecked == false || mainDockWindowGroup.Items.Count == 0)
            {
                // Appended when replace is unchecked or when the group has no windows yet.
                mainDockWindowGroup.Items.Add(dockWindow);
            }
            else
            {
                // Replace puts the new window at the group's selected index, in place of the
                // window shown there.
                int selectedIndex = mainDockWindowGroup.SelectedIndex;
                mainDockWindowGroup.Items.RemoveAt(selectedIndex);
                mainDockWindowGroup.Items.Insert(selectedIndex, dockWindow);
            }

            // The group and its split panel parent are made visible if they were collapsed, so the
            // new result can be seen.
            if (mainDockWindowGroup.Visibility == Visibility.Collapsed)
            {
                mainDockWindowGroup.Visibility = Visibility.Visible;
            }

            LorraniaSplitPanel splitPanel = mainDockWindowGroup.Parent as LorraniaSplitPanel;
            if (splitPanel != null && splitPanel.Visibility == Visibility.Collapsed)
            {
                splitPanel.Visibility = Visibility.Visible;
            }

            // The new window is selected and focused so it becomes the current result, which
            // GetSelectedLorraniaDataGrid then reads for reports.
            dockWindow.IsSelected = true;
            dockWindow.FocusContent();

            return dockWindow;
        }

        /// <summary>
        /// Adds a column with the given header and binding to the data grid at the given index.
        /// </summary>
        /// <returns>The index for the next column.</returns>
        private int AddDataColumn(LorraniaDataGrid dataGrid, LorraniaDataGridBoundColumn column, string headerKey, string bindingPath, int index)
        {
            // Every column is read-only, auto-sized and bound by path; its header text is looked
            // up in the Common GUI text group.
            column.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", headerKey));
            column.ColumnMode = ColumnMode.ReadOnly;
            column.Binding = new Binding(bindingPath);
            column.Width = DataGridLength.Auto;
            // Inserts at the given position rather than appending, and returns the next position
            // for the following call.
            dataGrid.Columns.Insert(index, column);
            return index + 1;
        }

        /// <summary>
        /// Even handler for updating the column's settings.
        /// </summary>
        private void DataGrid_ColumnDisplayIndexChanged(object sender, DataGridColumnEventArgs e)
        {
            // sender is a LorraniaDataGrid built in ShowDockWindow; its layout is saved on every
            // column move.
            LorraniaDataGrid dataGrid = sender as LorraniaDataGrid;

            dataGrid.SaveUserPreferences();
        }

        /// <summary>
        /// Create report.
        /// </summary>
        /// <returns></returns>
        protected override LorraniaReport CreateReport(ReportDivision reportDivision)
        {
            // Only a report whose type code is "064001" gets a PurchaseOrderReport. A null
            // division, a null report or any other code returns null.
            LorraniaReport dynamicReport = null;

            if (reportDivision != null)
            {
                Lorrania.BusinessObjects.Report report = reportDivision.Report;
                if (report != null)
                {
                    ReportType reportType = report.ReportType;
                    switch (reportType.Code)
                    {
                        case "064001":
                            dynamicReport = new PurchaseOrders.Report.Design.PurchaseOrderReport();
                            break;
                    }
                }
            }

            return dynamicReport;
        }

        /// <summary>
        /// Load data on report parameters
        /// </summary>
        protected override object LoadReportData(ReportDivision reportDivision)
        {
            // The report's data is the table behind the currently selected result grid.
            return GetCurrentDataTable(reportDivision);
        }

        /// <summary>
        /// Get data in first DataGrid of the user control
        /// </summary>
        private DataTable GetCurrentDataTable(ReportDivision reportDivision)
        {
            // Returns null when no result grid is selected.
            LorraniaDataGrid dataGrid = GetSelectedLorraniaDataGrid();
            if (dataGrid == null)
            {
                return null;
            }

            DataView dataView = (DataView)dataGrid.ItemsSource;
            DataTable displayData = dataView.Table;
            // DataView.Table is the grid's own table, not a copy, so the table keeps this new name
            // afterwards.
            displayData.TableName = "ReportDataTable";

            return displayData;
        }

        /// <summary>
        /// Set report paramaters
        /// </summary>
        protected override void SetReportParameters(LorraniaReport report)
        {
        }

        /// <summary>
        /// Event was triggered when the navigation pane size has changed.
        /// When navigation pane collaps we also need to shrink the navigation pane 
        /// </summary>
        private void NavigationPane_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            // When the pane is collapsed and a size change reports a previous width other than the
            // remembered one, the current dock size is stored and the pane is expanded again.
            if (!searchCriteriaNavigationPane.IsExpanded)
            {
                if (e.PreviousSize.Width != _oldDockSize)
                {
                    _oldDockSize = LorraniaDockSite.GetDockSize(navigationPane);
                    searchCriteriaNavigationPane.IsExpanded = true;
                }
            }
        }

        protected override void SetExpansion(bool isExpand)
        {
            // Opens or closes all eight criteria expanders together.
            catalogExpander.IsExpanded = isExpand;
            dateExpander.IsExpanded = isExpand;
            divisionExpander.IsExpanded = isExpand;
            itemExpander.IsExpanded = isExpand;
            itemTypeExpander.IsExpanded = isExpand;
            sortByExpander.IsExpanded = isExpand;
            statusOptionsExpander.IsExpanded = isExpand;
            supplierExpander.IsExpanded = isExpand;
        }

        protected override void Save()
        {
            // A missing or new filter needs a name first, and a null name from the dialog cancels
            // the save. Otherwise the selected saved filter is updated in place.
            if (FilterCriteria == null || FilterCriteria.IsNew)
            {
                string criteriaName = UIManager.UIManager.ShowNameDialog();

                if (criteriaName == null)
                {
                    return;
                }
                FilterCriteria = new ReportFilterCriteria();
                FilterCriteria.ReportFilterName = criteriaName;
            }

            // The criteria are rebuilt from the controls and then written into FilterCriteria's
            // slots.
            _purchaseRFQuerySearchCriteria = SetPurchaseRFQuerySearchCriteriaForSearchSave();
            FilterCriteria = SetFilterCriteria();

            //correct flags
            int criteriaIndex = -1;
            // An existing record is flagged as changed, and its position in the combo list is
            // remembered before saving.
            if (!FilterCriteria.IsNew)
            {
                FilterCriteria.IsChanged = true;
                criteriaIndex = _reportFilterCriteria.IndexOf(FilterCriteria);
            }

            //save
            if (!SaveReportFilterCriteriaData())
            {
                // A failed save has already shown an error, so the list is left unchanged.
                return;
            }

            //refresh for controls with plugin
            FilterCriteria = _reportFilterCriterialManager.FindById(FilterCriteria.Id);

            // The record is re-read by Id and put back at its old position, or appended when new,
            // so the combo holds the stored version; selecting it makes it the current filter.
            if (criteriaIndex > -1)
            {
                _reportFilterCriteria.RemoveAt(criteriaIndex);
                _reportFilterCriteria.Insert(criteriaIndex, FilterCriteria);
            }
            else
            {
                _reportFilterCriteria.Add(FilterCriteria);
            }
            predefinedCriterialComboBox.SelectedItem = FilterCriteria;
        }

        protected override void SaveAs()
        {
            // Always creates a new filter from a prompted name, even when one is selected, so the
            // selected filter stays untouched and the copy is appended.
            string criteriaName = UIManager.UIManager.ShowNameDialog();

            if (criteriaName == null)
            {
                return;
            }
            FilterCriteria = new ReportFilterCriteria();
            FilterCriteria.ReportFilterName = criteriaName;

            _purchaseRFQuerySearchCriteria = SetPurchaseRFQuerySearchCriteriaForSearchSave();
            FilterCriteria = SetFilterCriteria();

            //save
            if (!SaveReportFilterCriteriaData())
            {
                return;
            }

            //refresh for controls with plugin
            FilterCriteria = _reportFilterCriterialManager.FindById(FilterCriteria.Id);

            // The re-read copy is appended and selected, making it the current filter for later
            // saves.
            _reportFilterCriteria.Add(FilterCriteria);
            predefinedCriterialComboBox.SelectedItem = FilterCriteria;
        }

        protected override bool SaveReportFilterCriteriaData()
        {
            // With no filter or no manager, nothing is saved and true is returned. IsProcessing is
            // cleared on both the success and the error path.
            if (FilterCriteria != null && _reportFilterCriterialManager != null)
            {
                IsProcessing = true;

                try
                {
                    _reportFilterCriterialManager.Save(FilterCriteria);
                }
                catch (Exception exception)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                                                                            "UnableSaveReportFilterCriteriaErrorDialogMessage",
                                                                             exception.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Get the search data for search save
        /// </summary>
        private PurchaseRFQuerySearchCriteria SetPurchaseRFQuerySearchCriteriaForSearchSave()
        {
            // Same steps as SetPurchaseRFQuerySearchCriteria, with two differences. SupplierTo is
            // copied whenever a From supplier is chosen, even when it is the same one, and
            // PublicSearch is taken from publicCheckBox.
            CorrectSearchData();
            _purchaseRFQuerySearchCriteria.ResetAll();
            _purchaseRFQuerySearchCriteria.PurchaseRFQueryDateRangeOptionsEnum = (PurchaseOrderDictionary.PurchaseRFQueryDateRangeOptionsEnum)dateOptionsComboBox.ComboBox.SelectedValue;
            if (dateRangePicker.StartDate != null)
            {
                _purchaseRFQuerySearchCriteria.DateRangeFrom = (DateTime)dateRangePicker.StartDate;
                _purchaseRFQuerySearchCriteria.DateRangeTo = ((DateTime)dateRangePicker.EndDate).AddDays(1); //plus one day to make date inclusive
            }
            if (statusComboBox.ComboBox.SelectedIndex > -1)
            {
                _purchaseRFQuerySearchCriteria.PurchaseRFQStatus = statusComboBox.ComboBox.SelectedItem as PurchaseRFQStatus;
            }
            if (supplierRangeFromComboBox.ComboBox.SelectedIndex > -1)
            {
                _purchaseRFQuerySearchCriteria.SupplierFrom = supplierRangeFromComboBox.ComboBox.SelectedItem as Party;
                _purchaseRFQuerySearchCriteria.SupplierTo = supplierRangeToComboBox.ComboBox.SelectedItem as Party;
            }
            if (itemTypeComboBox.ComboBox.SelectedIndex > -1)
            {
                _purchaseRFQuerySearchCriteria.ItemType = itemTypeComboBox.ComboBox.SelectedItem as ItemType;
            }
            if (searchPartNumberFromTextBox.Text != string.Empty)
            {
                _purchaseRFQuerySearchCriteria.ItemRangeFrom = searchPartNumberFromTextBox.Text.Trim();
                _purchaseRFQuerySearchCriteria.ItemRangeTo = searchPartNumberToTextBox.Text.Trim();
            }
            _purchaseRFQuerySearchCriteria.ExactMatch = (bool)exactMatchCheckBox.IsChecked;
            if (catalogComboBox.ComboBox.SelectedIndex > -1)
            {
                _purchaseRFQuerySearchCriteria.Catalog = catalogComboBox.ComboBox.SelectedItem as Catalog;
                if (catalogCategoriesComboBox.ComboBox.SelectedIndex > -1)
                {
                    _purchaseRFQuerySearchCriteria.CatalogCategory = catalogCategoriesComboBox.ComboBox.SelectedItem as CatalogCategory;
                }
            }
            _purchaseRFQuerySearchCriteria.PurchaseRFQueryDateRangeOptionsEnum = (PurchaseOrderDictionary.PurchaseRFQueryDateRangeOptionsEnum)dateOptionsComboBox.ComboBox.SelectedValue;
            if (divisionComboBox.ComboBox.SelectedIndex > -1)
            {
                _purchaseRFQuerySearchCriteria.Division = divisionComboBox.ComboBox.SelectedItem as Division;
            }
            _purchaseRFQuerySearchCriteria.PurchaseRFQuerySortOptionsEnumOne = (PurchaseOrderDictionary.PurchaseRFQuerySortOptionsEnum)sortByComboBox1.ComboBox.SelectedValue;
            _purchaseRFQuerySearchCriteria.PurchaseRFQuerySortOptionsEnumTwo = (PurchaseOrderDictionary.PurchaseRFQuerySortOptionsEnum)sortByComboBox2.ComboBox.SelectedValue;
            _purchaseRFQuerySearchCriteria.PurchaseRFQuerySortOptionsEnumThree = (PurchaseOrderDictionary.PurchaseRFQuerySortOptionsEnum)sortByComboBox3.ComboBox.SelectedValue;
            // Copied so SetFilterCriteria and the criteria object agree on the public flag for
            // this save.
            _purchaseRFQuerySearchCriteria.PublicSearch = (bool)publicCheckBox.IsChecked;

            return _purchaseRFQuerySearchCriteria;
        }

        /// <summary>
        /// Corrects error on entering search criteria. 
        /// Involves corrections on date range of search, item number , supplier List corrections.
        /// </summary>
        protected override void CorrectSearchData()
        {
            //supplier
            if (supplierRangeToComboBox.ComboBox.SelectedIndex == -1)
            {
                // A missing To supplier takes From's index, so both select the same supplier; when
                // both are -1 they stay -1.
                supplierRangeToComboBox.ComboBox.SelectedIndex = supplierRangeFromComboBox.ComboBox.SelectedIndex;
            }
            if (supplierRangeToComboBox.ComboBox.SelectedIndex < supplierRangeFromComboBox.ComboBox.SelectedIndex)
            {
                // If To sits before From, the two indices swap: From 5, To 2 becomes From 2, To 5.
                // This relies on both combos sharing the same sorted list.
                int temp = supplierRangeToComboBox.ComboBox.SelectedIndex;
                supplierRangeToComboBox.ComboBox.SelectedIndex = supplierRangeFromComboBox.ComboBox.SelectedIndex;
                supplierRangeFromComboBox.ComboBox.SelectedIndex = temp;
            }

            //search part number 
            if (searchPartNumberFromTextBox.Text == string.Empty || searchPartNumberFromTextBox.Text == searchPartNumberToTextBox.Text ||
                exactMatchCheckBox.IsChecked == true)
            {
                // To is cleared when From is empty, when both are equal, or when exact match is
                // on, so in those cases only From is used.
                searchPartNumberToTextBox.Text = string.Empty;
            }

            //date options
            if (dateOptionsComboBox.ComboBox.SelectedItem == null)
            {
                // With no date option selected, the first option is used.
                dateOptionsComboBox.ComboBox.SelectedIndex = 0;
            }

            //sort list
            List<int> selectedSortIndices = new List<int>();
            // Collects only the sort combos that have a selection, in the order 1, 2, 3.
            if (sortByComboBox1.ComboBox.SelectedIndex > -1)
            {
                selectedSortIndices.Add(sortByComboBox1.ComboBox.SelectedIndex);
            }
            if (sortByComboBox2.ComboBox.SelectedIndex > -1)
            {
                selectedSortIndices.Add(sortByComboBox2.ComboBox.SelectedIndex);
            }
            if (sortByComboBox3.ComboBox.SelectedIndex > -1)
            {
                selectedSortIndices.Add(sortByComboBox3.ComboBox.SelectedIndex);
            }

            //catalog/category
            if (catalogComboBox.ComboBox.SelectedIndex > -1)
            {
                // Catalog, category, date option and dates are copied into the criteria here too.
                // The builders that call this method reset the criteria right after and copy them
                // again.
                _purchaseRFQuerySearchCriteria.Catalog = catalogComboBox.ComboBox.SelectedItem as Catalog;
                if (catalogCategoriesComboBox.ComboBox.SelectedIndex > -1)
                {
                    _purchaseRFQuerySearchCriteria.CatalogCategory = catalogCategoriesComboBox.ComboBox.SelectedItem as CatalogCategory;
                }
            }

            _purchaseRFQuerySearchCriteria.PurchaseRFQueryDateRangeOptionsEnum = (PurchaseOrderDictionary.PurchaseRFQueryDateRangeOptionsEnum)dateOptionsComboBox.ComboBox.SelectedValue;
            if (dateRangePicker.StartDate != null)
            {
                _purchaseRFQuerySearchCriteria.DateRangeFrom = (DateTime)dateRangePicker.StartDate;
                _purchaseRFQuerySearchCriteria.DateRangeTo = ((DateTime)dateRangePicker.EndDate).AddDays(1); //plus one day to make date inclusive
            }

            //sort by
            if (selectedSortIndices.Count < 3)
            {
                //add 0s to make sure there are 3 elements in there
                for (int i = 0; i < 3; i++)
                {
                    // Pads with index 0 up to three entries; for example, only combo 2 set to 3
                    // gives [3, 0, 0].
                    selectedSortIndices.Add(0);
                    if (selectedSortIndices.Count == 3)
                    {
                        break;
                    }
                }
                // The collected indices are then packed onto combos 1 to 3 in order, so [3, 0, 0]
                // moves the choice from combo 2 to combo 1 and sets the other two to index 0.
                for (int i = 0; i < selectedSortIndices.Count; i++)
                {
                    switch (i)
                    {
                        case 0:
                            sortByComboBox1.ComboBox.SelectedIndex = selectedSortIndices[i];
                            break;
                        case 1:
                            sortByComboBox2.ComboBox.SelectedIndex = selectedSortIndices[i];
                            break;
                        case 2:
                            sortByComboBox3.ComboBox.SelectedIndex = selectedSortIndices[i];
                            break;
                    }
                }
            }

            //also, don't allow duplicates (using the special 0 for equality)
            if (sortByComboBox3.ComboBox.SelectedIndex == sortByComboBox2.ComboBox.SelectedIndex || sortByComboBox3.ComboBox.SelectedIndex == sortByComboBox1.ComboBox.SelectedIndex)
            {
                // Duplicates fall back to index 0, combo 3 first: 2, 2, 2 becomes 2, 2, 0 and then
                // 2, 0, 0. Index 0 may still repeat, so 0, 0, 0 stays as it is.
                sortByComboBox3.ComboBox.SelectedIndex = 0;
            }
            if (sortByComboBox2.ComboBox.SelectedIndex == sortByComboBox1.ComboBox.SelectedIndex)
            {
                sortByComboBox2.ComboBox.SelectedIndex = 0;
            }
        }

        protected override ReportFilterCriteria SetFilterCriteria()
        {
            if (FilterCriteria == null)
            {
                // Creates a filter when there is none, so the slots below always have a target.
                FilterCriteria = new ReportFilterCriteria();
            }
            // Division, user and public flag come from the current user context and checkbox, not
            // from the loaded filter.
            FilterCriteria.DivisionFK = UserContext.CurrentDivision.DivisionPK;
            // The report type is looked up by the same "064001" code used to list the filters and
            // to pick the report.
            FilterCriteria.ReportType = _reportTypeManager.FindByCode("064001");
            FilterCriteria.UserFK = UserContext.CurrentUser.UserPK;
            FilterCriteria.PublicFlag = (bool)publicCheckBox.IsChecked;
            // Slots 01–16 store ids, dates, flags, part numbers and enum names as strings, in the
            // order that PredefinedCriterialComboBox_SelectionChanged reads them back; reordering
            // one side breaks loading.
            FilterCriteria.Criteria01 = _purchaseRFQuerySearchCriteria.Catalog.Id.ToString();
            FilterCriteria.Criteria02 = _purchaseRFQuerySearchCriteria.CatalogCategory.Id.ToString();
            // Dates use the current culture's short date format. DateRangeTo holds the end date
            // plus one day, which SetFilterForm takes off again.
            FilterCriteria.Criteria03 = _purchaseRFQuerySearchCriteria.DateRangeFrom.ToShortDateString();
            FilterCriteria.Criteria04 = _purchaseRFQuerySearchCriteria.DateRangeTo.ToShortDateString();
            FilterCriteria.Criteria05 = _purchaseRFQuerySearchCriteria.Division.Id.ToString();
            FilterCriteria.Criteria06 = _purchaseRFQuerySearchCriteria.ExactMatch.ToString();
            FilterCriteria.Criteria07 = _purchaseRFQuerySearchCriteria.ItemRangeFrom;
            FilterCriteria.Criteria08 = _purchaseRFQuerySearchCriteria.ItemRangeTo;
            FilterCriteria.Criteria09 = _purchaseRFQuerySearchCriteria.ItemType.Id.ToString();
            FilterCriteria.Criteria10 = _purchaseRFQuerySearchCriteria.PurchaseRFQStatus.Id.ToString();
            FilterCriteria.Criteria11 = _purchaseRFQuerySearchCriteria.PurchaseRFQueryDateRangeOptionsEnum.ToString();
            FilterCriteria.Criteria12 = _purchaseRFQuerySearchCriteria.PurchaseRFQuerySortOptionsEnumOne.ToString();
            FilterCriteria.Criteria13 = _purchaseRFQuerySearchCriteria.PurchaseRFQuerySortOptionsEnumTwo.ToString();
            FilterCriteria.Criteria14 = _purchaseRFQuerySearchCriteria.PurchaseRFQuerySortOptionsEnumThree.ToString();
            FilterCriteria.Criteria15 = _purchaseRFQuerySearchCriteria.SupplierFrom.Id.ToString();
            FilterCriteria.Criteria16 = _purchaseRFQuerySearchCriteria.SupplierTo.Id.ToString();
            // The remaining slots are blanked, so a reused record keeps no older values in them.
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
            FilterCriteria.Criteria57 = string.Empty;
            FilterCriteria.Criteria58 = string.Empty;
            FilterCriteria.Criteria59 = string.Empty;
            FilterCriteria.Criteria60 = string.Empty;

            return FilterCriteria;
        }

        /// <summary>
        /// Delete report filter criteria.
        /// </summary>
        protected override void DeleteCriteria()
        {
            // Acts only on the current filter and only after confirmation; a failed delete leaves
            // the list and the form unchanged.
            if (FilterCriteria != null)
            {
                if (ConfirmDeleteCriteria())
                {
                    if (!DeleteReportFilterCriteriaData())
                    {
                        return;
                    }
                    // After removal, the selection is cleared under IsProcessing and
                    // FilterCriteria is set to null, so the next Save asks for a name. The
                    // defaults are then restored.
                    _reportFilterCriteria.Remove(FilterCriteria);
                    IsProcessing = true;
                    predefinedCriterialComboBox.SelectedItem = null;
                    FilterCriteria = null;
                    IsProcessing = false;
                    SetControlDefaultValues();
                }
            }
        }

        protected override bool DeleteReportFilterCriteriaData()
        {
            // Returns true without deleting when the list or the manager is missing; IsProcessing
            // is cleared on both outcomes.
            if (_reportFilterCriteria != null && _reportFilterCriterialManager != null)
            {
                IsProcessing = true;

                try
                {
                    _reportFilterCriterialManager.Delete(FilterCriteria);
                }
                catch (Exception exception)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                                                                            "UnableDeleteReportFilterCriteriaErrorDialogMessage",
                                                                            exception.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }
            return true;
        }

        /// <summary>
        /// Event was triggered when the button was clicked.
        /// </summary>
        private void SearchItemFromButton_Click(object sender, RoutedEventArgs e)
        {
            // Ignored while IsProcessing is set. Otherwise opens the advanced item search with the
            // remembered From settings and the current From text, limited to the selected division
            // when there is one.
            if (IsProcessing)
            {
                return;
            }

            Division selectedDivision = divisionComboBox.ComboBox.SelectedItem as Division;
            int searchType = ItemFromSearchType;
            int searchBy = ItemFromSearchBy;
            int searchAt = ItemFromSearchAt;
            string searchTextValue = searchPartNumberFromTextBox.Text.Trim();
            Item searchResult = null;

            if (selectedDivision != null)
            {
                UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt, ref searchTextValue, ref searchResult, selectedDivision.Id);
            }
            else
            {
                UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt, ref searchTextValue, ref searchResult);
            }

            // A picked item stores the dialog's settings for next time and fills in its part
            // number; a cancelled or empty search clears the box.
            if (searchResult != null)
            {
                ItemFromSearchType = searchType;
                ItemFromSearchBy = searchBy;
                ItemFromSearchAt = searchAt;
                searchPartNumberFromTextBox.Text = searchResult.PartNumber;
            }
            else
            {
                searchPartNumberFromTextBox.Text = string.Empty;
            }
        }

        private void SearchPartNumberFromTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the From box opens the same search; null sender and args are fine here
            // because the handler reads neither.
            if (e.Key == Key.Return || e.Key == Key.Return)
            {
                SearchItemFromButton_Click(null, null);
            }
        }

        /// <summary>
        /// Event was triggered when the button was clicked.
        /// </summary>
        private void SearchItemToButton_Click(object sender, RoutedEventArgs e)
        {
            // Same as the From search, using the To settings and the To text box.
            if (IsProcessing)
            {
                return;
            }

            Division selectedDivision = divisionComboBox.ComboBox.SelectedItem as Division;
            int searchType = ItemToSearchType;
            int searchBy = ItemToSearchBy;
            int searchAt = ItemToSearchAt;
            string searchTextValue = searchPartNumberToTextBox.Text.Trim();
            Item searchResult = null;

            if (selectedDivision != null)
            {
                UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt, ref searchTextValue, ref searchResult, selectedDivision.Id);
            }
            else
            {
                UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt, ref searchTextValue, ref searchResult);
            }

            if (searchResult != null)
            {
                ItemToSearchType = searchType;
                ItemToSearchBy = searchBy;
                ItemToSearchAt = searchAt;
                searchPartNumberToTextBox.Text = searchResult.PartNumber;
            }
            else
            {
                searchPartNumberToTextBox.Text = string.Empty;
            }
        }

        #endregion LorraniaQueryWindowUserControl overrides
        private void SearchCriteriaNavigationPane_Collapsed(object sender, RoutedEventArgs e)
        {
            // Remembers the full dock width, then shrinks the dock to the collapsed pane width
            // plus 8.
            _oldDockSize = LorraniaDockSite.GetDockSize(navigationPane);
            LorraniaDockSite.SetDockSize(navigationPane, searchCriteriaNavigationPane.CollapsedWidth + 8);
        }

        private void SearchCriteriaNavigationPane_Expanded(object sender, RoutedEventArgs e)
        {
            // Restores the remembered width plus 8; NavigationPane_SizeChanged may have updated
            // _oldDockSize in the meantime.
            LorraniaDockSite.SetDockSize(navigationPane, _oldDockSize + 8);
        }
    }
}
