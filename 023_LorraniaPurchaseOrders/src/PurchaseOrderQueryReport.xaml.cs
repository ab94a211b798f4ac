/*
 * Runs a purchase-order query screen built on WPF. A side pane of filter controls is filled from
 * cached lists and dictionaries, then tidied by CorrectSearchData. The controls are copied into
 * one shared PurchaseOrderSearchCriteria and passed to the purchase order query manager, and the
 * DataTable that comes back is shown in a grid inside a new or replacing dock window. The same
 * criteria object is flattened into the numbered string slots of a ReportFilterCriteria so named
 * filters can be saved, saved under a new name, deleted and reopened; reopening parses the slots
 * back and SetFilterForm writes them into the controls. IsProcessing is raised around changes made
 * in code so the division and date-option handlers ignore them, and report building reuses the
 * table behind the selected result grid.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using DevComponents.WpfDock;
using DevComponents.WpfRibbon;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Client.Validation;
using Lorrania.Controls;
using Lorrania.Persistence.QueryParameters;
using Lorrania.PurchaseOrders.Report.Design;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.Query.Service;

#endregion

namespace Lorrania.PurchaseOrders
{
    /// <summary>
    /// Interaction logic for PurchaseOrderQueryReport.xaml
    /// </summary>
    public partial class PurchaseOrderQueryReport : LorraniaQueryWindowUserControl
    {
        /// <summary>
        /// Used only by ValidateSearchData, to confirm that a part number typed for an exact match
        /// exists.
        /// </summary>
        private IItemManager _itemManager;
        /// <summary>
        /// Looked up by the code "044001" in SetFilterCriteria, so every saved filter carries the
        /// same report type that CreateReport and LoadPredefinedCriteriaComboBoxesData work with.
        /// </summary>
        private IReportTypeManager _reportTypeManager;
        /// <summary>
        /// Handles every saved-filter operation on this screen: loading the list for the combobox,
        /// saving, re-reading a record by Id after a save, and deleting.
        /// </summary>
        private IReportFilterCriteriaManager _reportFilterCriterialManager;
        /// <summary>
        /// Runs the actual search in SearchData and returns a DataTable that ShowDockWindow binds
        /// to a grid.
        /// </summary>
        private IPurchaseOrderQueryManager _purchaseOrderQueryManager;

        /// <summary>
        /// Backing list of the predefined-criteria combobox. Save replaces an entry at its old
        /// position, SaveAs and a first Save append, and DeleteCriteria removes, so the combobox
        /// follows without a reload. It stays null when the manager returns no list.
        /// </summary>
        private ObservableCollection<ReportFilterCriteria> _reportFilterCriteria;
        /// <summary>
        /// Division whose parties fill the supplier and salesperson ranges. Initialize sets it to
        /// the user's current division and DivisionComboBox_SelectionChanged replaces it; null
        /// means the whole cached party list is used.
        /// </summary>
        private Division _division;
        /// <summary>
        /// Working criteria object shared by searching, saving and reopening saved filters. Each
        /// builder calls ResetAll on it and then fills it from the controls, and reopening a saved
        /// filter replaces it with a fresh instance.
        /// </summary>
        private PurchaseOrderSearchCriteria _purchaseOrderSearchCriteria;

        /// <summary>
        /// Width of the navigation pane's dock just before it collapsed, so that expanding can
        /// restore it; also compared against in NavigationPane_SizeChanged.
        /// </summary>
        private double _oldDockSize;

        #region Constructors

        public PurchaseOrderQueryReport()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Methods

        #region Private Methods

        #region Manager Methods

        /// <summary>
        /// Resolves the four managers through the factory, prepares an empty filter and criteria
        /// object, and records the user's current division. base.Initialize runs last, so anything
        /// it triggers already sees the managers and _division in place.
        /// </summary>
        public override void Initialize()
        {
            _reportFilterCriterialManager = ManagerFactory.GetInstance().GetManager<IReportFilterCriteriaManager>();
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _reportTypeManager = ManagerFactory.GetInstance().GetManager<IReportTypeManager>();
            _purchaseOrderQueryManager = ManagerFactory.GetInstance().GetManager<IPurchaseOrderQueryManager>();

            this.FilterCriteria = new ReportFilterCriteria();
            _purchaseOrderSearchCriteria = new PurchaseOrderSearchCriteria();
            _purchaseOrderSearchCriteria.ResetAll();

            ReportGroupCode = "044";
            _division = UserContext.CurrentDivision;
            base.Initialize();
        }

        #endregion

        #region ComboBox Load Methods

        /// <summary>
        /// Fills every combobox after the base class has loaded its own data. The supplier and
        /// salesperson loaders read _division, which Initialize has set before this point.
        /// </summary>
        protected override void LoadControlsData()
        {
            base.LoadControlsData();

            LoadBOMComboBox();
            LoadCatalogComboBox();
            LoadDateOptionsComboBox();
            LoadDivisionComboBox();
            LoadPORejectedComboboxes();
            LoadPOstatusComboBox();
            LoadPredefinedCriteriaComboBoxesData();
            LoadSortOptionsComboBoxes();
            LoadSalesPersonComboboxes();
            LoadSupplierComboboxes();
        }

        /// <summary>
        /// Dictionary-backed combobox: items are shown by Value, and SelectedValuePath "Key" makes
        /// SelectedValue the enum key. The criteria builders cast that key straight to
        /// PurchaseOrderQueryBOMEnum, and SetFilterForm selects by assigning the enum back to
        /// SelectedValue.
        /// </summary>
        private void LoadBOMComboBox()
        {
            bomComboBox.ComboBox.ItemsSource = Lorrania.Client.Dictionary.PurchaseOrderDictionary.PurchaseOrderQueryBOM;
            bomComboBox.DisplayMemberPath = "Value";
            bomComboBox.ComboBox.SelectedValuePath = "Key";
        }

        /// <summary>
        /// The sort is applied to the combobox's item view, so SelectedIndex refers to a position
        /// in name order, not in CachedData.CatalogList.
        /// </summary>
        private void LoadCatalogComboBox()
        {
            catalogComboBox.ComboBox.ItemsSource = CachedData.CatalogList;
            catalogComboBox.DisplayMemberPath = "Name";
            catalogComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
        }

        /// <summary>
        /// Same Key/Value pattern as the BOM box. DateOptionsComboBox_SelectionChanged and the
        /// criteria builders cast SelectedValue to PurchaseOrderQueryDateRangeOptionsEnum.
        /// </summary>
        private void LoadDateOptionsComboBox()
        {
            dateOptionsComboBox.ComboBox.ItemsSource = Lorrania.Client.Dictionary.PurchaseOrderDictionary.PurchaseOrderQueryDateRangeOptions;
            dateOptionsComboBox.DisplayMemberPath = "Value";
            dateOptionsComboBox.ComboBox.SelectedValuePath = "Key";
        }

        /// <summary>
        /// GenericUtil fills the combobox from the cached divisions, and the view is sorted by
        /// name. SetControlDefaultValues then selects the user's current division by object
        /// reference.
        /// </summary>
        private void LoadDivisionComboBox()
        {
            GenericUtil<Division>.LoadComboBoxCachedData(CachedData.DivisionList, divisionComboBox.ComboBox);

            divisionComboBox.DisplayMemberPath = "Name";
            divisionComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
        }

        /// <summary>
        /// Same Key/Value pattern. SetControlDefaultValues selects index 0 as the default rejected
        /// option.
        /// </summary>
        private void LoadPORejectedComboboxes()
        {
            poRejectedComboBox.ComboBox.ItemsSource = Lorrania.Client.Dictionary.PurchaseOrderDictionary.PurchaseOrderQueryRejectedOptions;
            poRejectedComboBox.DisplayMemberPath = "Value";
            poRejectedComboBox.ComboBox.SelectedValuePath = "Key";
        }

        /// <summary>
        /// Statuses are sorted by Description on the view. SetControlDefaultValues picks the status
        /// whose Code is "002", and ShowDockWindow tests SelectedIndex against 2; both refer to
        /// this sorted order.
        /// </summary>
        private void LoadPOstatusComboBox()
        {
            GenericUtil<PurchaseOrderStatus>.LoadComboBoxCachedData(CachedData.PurchaseOrderStatusList, poStatusComboBox.ComboBox);

            poStatusComboBox.DisplayMemberPath = "Description";
            poStatusComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
        }

        /// <summary>
        /// Builds the supplier list from one of three sources. With no division, all cached parties
        /// flagged Supplier are used. For the user's current division, the cached current-division
        /// list is used. For any other division, the party manager is asked for that division's
        /// parties, and a null answer leaves the collection empty.
        /// </summary>
        private void LoadSupplierComboboxes()
        {
            ComboBox[] comboBoxes = new ComboBox[] { supplierRangeFromComboBox.ComboBox, supplierRangeToComboBox.ComboBox };
            ObservableCollection<Party> supplierCollection = new ObservableCollection<Party>();

            if (_division == null)
            {
                supplierCollection = new ObservableCollection<Party>(
                    CachedData.PartyList.Where(p => p.Supplier == true).ToList()
                );

            }
            else if (_division.Id == UserContext.CurrentDivision.Id)
            {
                supplierCollection = new ObservableCollection<Party>(
                    CachedData.PartyFromCurrentDivisionList.Where(p => p.Supplier == true).ToList()
                );
            }
            else
            {
                IPartyManager _partyManager = ManagerFactory.GetInstance().GetManager<IPartyManager>();
                List<Party> supplierListByDivision = _partyManager.FindByDivisionId(_division.Id);
                if (supplierListByDivision != null)
                {
                    supplierCollection = new ObservableCollection<Party>(
                        supplierListByDivision.Where(p => p.Supplier == true).ToList()
                    );
                }
            }

            // One collection feeds both range boxes. Both views are sorted by name, so the From
            // and To positions compare in name order; CorrectSearchData relies on this when it
            // swaps a reversed range.
            GenericUtil<Party>.LoadComboBoxCachedData(supplierCollection, comboBoxes);

            supplierRangeFromComboBox.DisplayMemberPath = "Name";
            supplierRangeToComboBox.DisplayMemberPath = "Name";
            supplierRangeFromComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
            supplierRangeToComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
        }

        /// <summary>
        /// Mirrors LoadSupplierComboboxes but keeps parties flagged Salesperson. The local named
        /// supplierCollection holds salespeople here.
        /// </summary>
        private void LoadSalesPersonComboboxes()
        {
            ComboBox[] comboBoxes = new ComboBox[] { salesPersonRangeFromComboBox.ComboBox, salesPersonRangeToComboBox.ComboBox };
            ObservableCollection<Party> supplierCollection = new ObservableCollection<Party>();

            if (_division == null)
            {
                supplierCollection = new ObservableCollection<Party>(
                    CachedData.PartyList.Where(p => p.Salesperson == true).ToList()
                );

            }
            else if (_division.Id == UserContext.CurrentDivision.Id)
            {
                supplierCollection = new ObservableCollection<Party>(
                    CachedData.PartyFromCurrentDivisionList.Where(p => p.Salesperson == true).ToList()
                );
            }
            else
            {
                IPartyManager _partyManager = ManagerFactory.GetInstance().GetManager<IPartyManager>();
                List<Party> supplierListByDivision = _partyManager.FindByDivisionId(_division.Id);
                if (supplierListByDivision != null)
                {
                    supplierCollection = new ObservableCollection<Party>(
                        supplierListByDivision.Where(p => p.Salesperson == true).ToList()
                    );
                }
            }

            GenericUtil<Party>.LoadComboBoxCachedData(supplierCollection, comboBoxes);

            salesPersonRangeFromComboBox.DisplayMemberPath = "Name";
            salesPersonRangeToComboBox.DisplayMemberPath = "Name";
            salesPersonRangeFromComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
            salesPersonRangeToComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
        }

        /// <summary>
        /// All three sort boxes share one options dictionary. CorrectSearchData compares their
        /// SelectedIndex values to remove duplicate sort keys, and the builders cast SelectedValue
        /// to PurchaseOrderQuerySortOptionsEnum.
        /// </summary>
        private void LoadSortOptionsComboBoxes()
        {
            sortByComboBox1.ComboBox.ItemsSource = Lorrania.Client.Dictionary.PurchaseOrderDictionary.purchaseOrderSortOptions;
            sortByComboBox1.DisplayMemberPath = "Value";
            sortByComboBox1.ComboBox.SelectedValuePath = "Key";

            sortByComboBox2.ComboBox.ItemsSource = Lorrania.Client.Dictionary.PurchaseOrderDictionary.purchaseOrderSortOptions;
            sortByComboBox2.DisplayMemberPath = "Value";
            sortByComboBox2.ComboBox.SelectedValuePath = "Key";

            sortByComboBox3.ComboBox.ItemsSource = Lorrania.Client.Dictionary.PurchaseOrderDictionary.purchaseOrderSortOptions;
            sortByComboBox3.DisplayMemberPath = "Value";
            sortByComboBox3.ComboBox.SelectedValuePath = "Key";
        }

        /// <summary>
        /// Loads the saved filters for report type "044001" that match the current division and
        /// user, sorted by ReportFilterName. If the manager is missing or returns null, the
        /// combobox is left with no items.
        /// </summary>
        private void LoadPredefinedCriteriaComboBoxesData()
        {
            this.IsProcessing = true;

            predefinedCriterialComboBox.ItemsSource = null;
            if (_reportFilterCriterialManager != null)
            {
                List<ReportFilterCriteria> reportFilterCriteriaList = _reportFilterCriterialManager.FindByCondition(
                    "044001",
                    this.UserContext.CurrentDivision.Id,
                    this.UserContext.CurrentUser.Id);
                if (reportFilterCriteriaList != null)
                {
                    _reportFilterCriteria = new ObservableCollection<ReportFilterCriteria>(reportFilterCriteriaList);
                    predefinedCriterialComboBox.ItemsSource = _reportFilterCriteria;
                    predefinedCriterialComboBox.DisplayMemberPath = "ReportFilterName";
                    predefinedCriterialComboBox.Sort("ReportFilterName", System.ComponentModel.ListSortDirection.Ascending);
                }
            }

            this.IsProcessing = false;
        }
        #endregion

        #region Control Status Methods

        /// <summary>
        /// Applies the base setup and then this screen's defaults, with IsProcessing held true so
        /// selection handlers that check it do nothing during the reset.
        /// </summary>
        protected override void SetupControls()
        {
            this.IsProcessing = true;
            base.SetupControls();
            SetControlDefaultValues();
            this.IsProcessing = false;
        }

        /// <summary>
        /// Restores the starting state of every filter. DeleteCriteria also calls this, so these
        /// values are what the user sees after deleting a filter.
        /// </summary>
        protected override void SetControlDefaultValues()
        {
            replaceCurrentWindowCheckBox.IsChecked = true;
            predefinedCriterialComboBox.SelectedItem = null;
            bomComboBox.ComboBox.SelectedValue = Lorrania.BusinessObjects.Enums.PurchaseOrderDictionary.PurchaseOrderQueryBOMEnum.No;
            catalogComboBox.ComboBox.SelectedIndex = -1;
            catalogCategoriesComboBox.ComboBox.SelectedIndex = -1;
            catalogCategoriesComboBox.IsEnabled = false;
            // The default window runs from two months before today up to today; for example, a
            // today of day D gives a start of D minus two months and an end of D.
            dateRangePicker.StartDate = DateTime.Today.AddMonths(-2);
            dateRangePicker.EndDate = DateTime.Today;
            exactMatchCheckBox.IsChecked = false;
            searchPartNumberFromTextBox.Text = string.Empty;
            searchPartNumberToTextBox.Text = string.Empty;
            poRejectedComboBox.ComboBox.SelectedIndex = 0;
            poStatusComboBox.ComboBox.SelectedItem = CachedData.PurchaseOrderStatusList
                .Where(pos => pos.Code == "002")
                .FirstOrDefault();
            // Sort key one starts at the third option in the dictionary, and keys two and three
            // start at the first option.
            sortByComboBox1.ComboBox.SelectedIndex = 2;
            sortByComboBox2.ComboBox.SelectedIndex = 0;
            sortByComboBox3.ComboBox.SelectedIndex = 0;

            // When suppliers exist, the range covers all of them: From is the first name in sorted
            // order and To is the last. For example, with 40 suppliers, To gets index 39. With
            // none, both selections are cleared.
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

            // The date option and division are set under IsProcessing so their handlers return
            // early. Otherwise DateOptionsComboBox_SelectionChanged could overwrite the default
            // dates, and DivisionComboBox_SelectionChanged would reload the supplier lists and
            // reset the range chosen above.
            this.IsProcessing = true;
            dateOptionsComboBox.ComboBox.SelectedIndex = 2;
            divisionComboBox.ComboBox.SelectedItem = this.UserContext.CurrentDivision;
            this.IsProcessing = false;
        }

        /// <summary>
        /// Catalog categories stay disabled until a catalog is chosen;
        /// CatalogComboBox_SelectionChanged enables them.
        /// </summary>
        protected override void SetControlsStatus()
        {
            base.SetControlsStatus();
            catalogCategoriesComboBox.IsEnabled = false;
        }

        protected override void SetMainButtonsStatus()
        {
        }

        #endregion

        #region Events

        /// <summary>
        /// Reopens a saved filter. The slots Criteria01 to Criteria20 are parsed back into a fresh
        /// criteria object using the same slot layout that SetFilterCriteria writes, and
        /// SetFilterForm then pushes the result into the controls. A null selection, as after a
        /// delete, does nothing.
        /// </summary>
        private void PredefinedCriterialComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            LorraniaComboBox comboBox = e.OriginalSource as LorraniaComboBox;
            if (comboBox.SelectedItem != null)
            {
                this.FilterCriteria = comboBox.SelectedItem as ReportFilterCriteria;
                _purchaseOrderSearchCriteria = new PurchaseOrderSearchCriteria();
                _purchaseOrderSearchCriteria.ResetAll();

                try
                {
                    _purchaseOrderSearchCriteria.ReportFilterCriteriaPK = this.FilterCriteria.ReportFilterCriteriaPK;
                    _purchaseOrderSearchCriteria.FilterName = this.FilterCriteria.ReportFilterName;
                    // The foreign keys are nullable, and casting a null one to int throws
                    // InvalidOperationException. Like any parse failure below, that ends in the
                    // catch, which shows the error text and leaves the form unchanged.
                    _purchaseOrderSearchCriteria.DivisionPK = (int)this.FilterCriteria.DivisionFK;
                    _purchaseOrderSearchCriteria.ReportTypePK = (int)this.FilterCriteria.ReportTypeFK;
                    _purchaseOrderSearchCriteria.PublicSearch = (bool)this.FilterCriteria.PublicFlag;
                    _purchaseOrderSearchCriteria.UserPK = (int)this.FilterCriteria.UserFK;
                    // Enum slots hold the names written by ToString in SetFilterCriteria, so
                    // Enum.Parse turns them back into the same members. An empty or unknown name
                    // throws and is reported by the catch.
                    _purchaseOrderSearchCriteria.PurchaseOrderQueryBOMEnum = (PurchaseOrderDictionary.PurchaseOrderQueryBOMEnum)Enum.Parse(typeof(PurchaseOrderDictionary.PurchaseOrderQueryBOMEnum), this.FilterCriteria.Criteria01);

                    // Id slots hold numbers written from an object's Id. A value above zero is
                    // looked up in the cache; zero leaves the field as ResetAll left it, which
                    // SetFilterForm then reads as no selection.
                    if (Convert.ToInt32(this.FilterCriteria.Criteria02) > 0)
                    {
                        _purchaseOrderSearchCriteria.Catalog = CachedData.CatalogList.Where(c => c.Id == Convert.ToInt32(this.FilterCriteria.Criteria02)).FirstOrDefault();
                    }

                    if (Convert.ToInt32(this.FilterCriteria.Criteria03) > 0)
                    {
                        _purchaseOrderSearchCriteria.CatalogCategory = CachedData.CatalogCategoryList.Where(cc => cc.Id == Convert.ToInt32(this.FilterCriteria.Criteria03)).FirstOrDefault();
                    }

                    _purchaseOrderSearchCriteria.PurchaseOrderQueryDateRangeOptionsEnum = (PurchaseOrderDictionary.PurchaseOrderQueryDateRangeOptionsEnum)Enum.Parse(typeof(PurchaseOrderDictionary.PurchaseOrderQueryDateRangeOptionsEnum), this.FilterCriteria.Criteria04);

                    // Date slots were written with ToShortDateString and are parsed with
                    // Convert.ToDateTime, both in the current culture. An empty slot skips the
                    // assignment.
                    if (this.FilterCriteria.Criteria05 != string.Empty)
                    {
                        _purchaseOrderSearchCriteria.DateRangeFrom = Convert.ToDateTime(this.FilterCriteria.Criteria05);
                    }

                    if (this.FilterCriteria.Criteria06 != string.Empty)
                    {
                        _purchaseOrderSearchCriteria.DateRangeTo = Convert.ToDateTime(this.FilterCriteria.Criteria06);
                    }

                    if (Convert.ToInt32(this.FilterCriteria.Criteria07) > 0)
                    {
                        _purchaseOrderSearchCriteria.Division = CachedData.DivisionList.Where(d => d.Id == Convert.ToInt32(this.FilterCriteria.Criteria07)).FirstOrDefault();
                    }

                    // Expediter, the part-number range and the exact-match flag are copied
                    // straight from their slots. Convert.ToBoolean accepts the "True" or "False"
                    // text that bool.ToString produced.
                    _purchaseOrderSearchCriteria.Expediter = Convert.ToInt32(this.FilterCriteria.Criteria08);
                    _purchaseOrderSearchCriteria.ItemRangeFrom = this.FilterCriteria.Criteria09;
                    _purchaseOrderSearchCriteria.ItemRangeTo = this.FilterCriteria.Criteria10;
                    _purchaseOrderSearchCriteria.ExactMatch = Convert.ToBoolean(this.FilterCriteria.Criteria11);
                    _purchaseOrderSearchCriteria.PurchaseOrderQueryRejectedOptionsEnum = (PurchaseOrderDictionary.PurchaseOrderQueryRejectedOptionsEnum)Enum.Parse(typeof(PurchaseOrderDictionary.PurchaseOrderQueryRejectedOptionsEnum), this.FilterCriteria.Criteria12);

                    if (Convert.ToInt32(this.FilterCriteria.Criteria13) > 0)
                    {
                        _purchaseOrderSearchCriteria.PurchaseOrderStatus = CachedData.PurchaseOrderStatusList.Where(pos => pos.Id == Convert.ToInt32(this.FilterCriteria.Criteria13)).FirstOrDefault();
                    }

                    // Slots 14 and 15 hold the supplier range, kept in the criteria's Customer
                    // fields. They are looked up in the full cached party list, not in the
                    // division-filtered list that feeds the combos.
                    if (Convert.ToInt32(this.FilterCriteria.Criteria14) > 0)
                    {
                        _purchaseOrderSearchCriteria.CustomerRangeFrom = CachedData.PartyList.Where(p => p.Id == Convert.ToInt32(this.FilterCriteria.Criteria14)).FirstOrDefault();
                    }

                    if (Convert.ToInt32(this.FilterCriteria.Criteria15) > 0)
                    {
                        _purchaseOrderSearchCriteria.CustomerRangeTo = CachedData.PartyList.Where(p => p.Id == Convert.ToInt32(this.FilterCriteria.Criteria15)).FirstOrDefault();
                    }

                    // Three sort keys in slots 16 to 18, in the same order as sortByComboBox1 to
                    // 3.
                    _purchaseOrderSearchCriteria.PurchaseOrderQuerySortOptionsEnumOne = (PurchaseOrderDictionary.PurchaseOrderQuerySortOptionsEnum)Enum.Parse(typeof(PurchaseOrderDictionary.PurchaseOrderQuerySortOptionsEnum), this.FilterCriteria.Criteria16);
                    _purchaseOrderSearchCriteria.PurchaseOrderQuerySortOptionsEnumTwo = (PurchaseOrderDictionary.PurchaseOrderQuerySortOptionsEnum)Enum.Parse(typeof(PurchaseOrderDictionary.PurchaseOrderQuerySortOptionsEnum), this.FilterCriteria.Criteria17);
                    _purchaseOrderSearchCriteria.PurchaseOrderQuerySortOptionsEnumThree = (PurchaseOrderDictionary.PurchaseOrderQuerySortOptionsEnum)Enum.Parse(typeof(PurchaseOrderDictionary.PurchaseOrderQuerySortOptionsEnum), this.FilterCriteria.Criteria18);

                    // Slots 19 and 20 hold the salesperson range, also looked up in the full
                    // cached party list.
                    if (Convert.ToInt32(this.FilterCriteria.Criteria19) > 0)
                    {
                        _purchaseOrderSearchCriteria.SalesPersonRangeFrom = CachedData.PartyList.Where(p => p.Id == Convert.ToInt32(this.FilterCriteria.Criteria19)).FirstOrDefault();
                    }

                    if (Convert.ToInt32(this.FilterCriteria.Criteria20) > 0)
                    {
                        _purchaseOrderSearchCriteria.SalesPersonRangeTo = CachedData.PartyList.Where(p => p.Id == Convert.ToInt32(this.FilterCriteria.Criteria20)).FirstOrDefault();
                    }

                    // Runs only when every slot above parsed, so the form is never half-filled
                    // from a bad record.
                    SetFilterForm();
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableToOpenReportFilterCriteriaErrorDialogMessage", ex.ToString()));
                }
            }
        }

        /// <summary>
        /// Writes the reopened criteria into the controls. An Id of 0 on a lookup field is read as
        /// "nothing stored" and clears that combobox.
        /// </summary>
        protected override void SetFilterForm()
        {
            bomComboBox.ComboBox.SelectedValue = _purchaseOrderSearchCriteria.PurchaseOrderQueryBOMEnum;

            if (_purchaseOrderSearchCriteria.Catalog.Id != 0)
            {
                catalogComboBox.ComboBox.SelectedItem = _purchaseOrderSearchCriteria.Catalog;
            }
            else
            {
                catalogComboBox.ComboBox.SelectedItem = null;
            }

            if (_purchaseOrderSearchCriteria.CatalogCategory.Id != 0)
            {
                catalogCategoriesComboBox.ComboBox.SelectedItem = _purchaseOrderSearchCriteria.CatalogCategory;
            }
            else
            {
                catalogCategoriesComboBox.ComboBox.SelectedItem = null;
            }

            // DateRangeFrom still at DateTime.MinValue means no dates were stored, so the picker
            // is emptied. Otherwise the end date is moved back one day to undo the extra day the
            // builders add. For example, a picker end of day D was stored as D+1, and D+1 minus
            // one day shows D again.
            if (_purchaseOrderSearchCriteria.DateRangeFrom != DateTime.MinValue)
            {
                dateRangePicker.StartDate = _purchaseOrderSearchCriteria.DateRangeFrom;
                dateRangePicker.EndDate = _purchaseOrderSearchCriteria.DateRangeTo.AddDays(-1);
            }
            else
            {
                dateRangePicker.StartDate = null;
                dateRangePicker.EndDate = null;
            }

            searchPartNumberFromTextBox.Text = _purchaseOrderSearchCriteria.ItemRangeFrom;
            searchPartNumberToTextBox.Text = _purchaseOrderSearchCriteria.ItemRangeTo;
            exactMatchCheckBox.IsChecked = _purchaseOrderSearchCriteria.ExactMatch;

            // Dictionary-backed boxes are selected by assigning the enum to SelectedValue, which
            // matches an item's Key.
            poRejectedComboBox.ComboBox.SelectedValue = _purchaseOrderSearchCriteria.PurchaseOrderQueryRejectedOptionsEnum;

            if (_purchaseOrderSearchCriteria.PurchaseOrderStatus.Id != 0)
            {
                poStatusComboBox.ComboBox.SelectedItem = _purchaseOrderSearchCriteria.PurchaseOrderStatus;
            }
            else
            {
                poStatusComboBox.ComboBox.SelectedItem = null;
            }

            if (_purchaseOrderSearchCriteria.SalesPersonRangeFrom.Id != 0)
            {
                salesPersonRangeFromComboBox.ComboBox.SelectedItem = _purchaseOrderSearchCriteria.SalesPersonRangeFrom;
            }
            else
            {
                salesPersonRangeFromComboBox.ComboBox.SelectedItem = null;
            }

            if (_purchaseOrderSearchCriteria.SalesPersonRangeTo.Id != 0)
            {
                salesPersonRangeToComboBox.ComboBox.SelectedItem = _purchaseOrderSearchCriteria.SalesPersonRangeTo;
            }
            else
            {
                salesPersonRangeToComboBox.ComboBox.SelectedItem = null;
            }

            // CustomerRangeFrom and CustomerRangeTo hold the supplier range, so they drive the
            // supplier combos.
            if (_purchaseOrderSearchCriteria.CustomerRangeFrom.Id != 0)
            {
                supplierRangeFromComboBox.ComboBox.SelectedItem = _purchaseOrderSearchCriteria.CustomerRangeFrom;
            }
            else
            {
                supplierRangeFromComboBox.ComboBox.SelectedItem = null;
            }

            if (_purchaseOrderSearchCriteria.CustomerRangeTo.Id != 0)
            {
                supplierRangeToComboBox.ComboBox.SelectedItem = _purchaseOrderSearchCriteria.CustomerRangeTo;
            }
            else
            {
                supplierRangeToComboBox.ComboBox.SelectedItem = null;
            }

            sortByComboBox1.ComboBox.SelectedValue = _purchaseOrderSearchCriteria.PurchaseOrderQuerySortOptionsEnumOne;
            sortByComboBox2.ComboBox.SelectedValue = _purchaseOrderSearchCriteria.PurchaseOrderQuerySortOptionsEnumTwo;
            sortByComboBox3.ComboBox.SelectedValue = _purchaseOrderSearchCriteria.PurchaseOrderQuerySortOptionsEnumThree;

            // PublicFlag.Value throws if the stored flag is null. The selection handler has
            // already cast the same flag to bool, so a null would have failed there first.
            publicCheckBox.IsChecked = this.FilterCriteria.PublicFlag.Value;

            // These two selections are made under IsProcessing so the date-option handler does not
            // replace the dates restored above, and the division handler does not reload the
            // supplier list and undo the supplier range just selected.
            this.IsProcessing = true;
            dateOptionsComboBox.ComboBox.SelectedValue = _purchaseOrderSearchCriteria.PurchaseOrderQueryDateRangeOptionsEnum;

            if (_purchaseOrderSearchCriteria.Division.Id != 0)
            {
                divisionComboBox.ComboBox.SelectedItem = _purchaseOrderSearchCriteria.Division;
            }
            else
            {
                divisionComboBox.ComboBox.SelectedItem = null;
            }
            this.IsProcessing = false;

            // Passes the filter's name to the base class property.
            this.FilterName = _purchaseOrderSearchCriteria.FilterName;
        }

        /// <summary>
        /// Choosing a catalog enables its categories and loads only those belonging to it. Clearing
        /// the catalog disables the category box and empties its items.
        /// </summary>
        private void CatalogComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (catalogComboBox.ComboBox.SelectedIndex > -1)
            {
                Catalog selectedCatalogComboBoxCatalog = catalogComboBox.ComboBox.SelectedItem as Catalog;

                catalogCategoriesComboBox.IsEnabled = true;
                LoadCatalogCatagoriesComboBoxes(selectedCatalogComboBoxCatalog.Id);
            }
            else
            {
                catalogCategoriesComboBox.IsEnabled = false;
                catalogCategoriesComboBox.ComboBox.ItemsSource = null;
            }
        }

        /// <summary>
        /// The parameter is compared with each category's CatalogFK, so the caller passes a catalog
        /// Id despite the parameter's name.
        /// </summary>
        private void LoadCatalogCatagoriesComboBoxes(int catalogCategoryID)
        {
            // The source is nulled before the new list is assigned, so the box drops the previous
            // catalog's categories before it receives the new ones.
            catalogCategoriesComboBox.ComboBox.ItemsSource = null;
            catalogCategoriesComboBox.ComboBox.ItemsSource =
                CachedData.CatalogCategoryList.Where(c => c.CatalogFK == catalogCategoryID).ToList();
            catalogCategoriesComboBox.DisplayMemberPath = "Name";
        }

        /// <summary>
        /// Reacts only to user changes; changes made under IsProcessing are ignored. The option
        /// None empties both dates. Any other option fills in dates only when the start is still
        /// empty, so dates the user already picked are kept.
        /// </summary>
        private void DateOptionsComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsProcessing)
            {
                return;
            }

            if (dateOptionsComboBox.ComboBox.SelectedIndex > -1)
            {
                PurchaseOrderDictionary.PurchaseOrderQueryDateRangeOptionsEnum selectedEnum =
                    (PurchaseOrderDictionary.PurchaseOrderQueryDateRangeOptionsEnum)
                    dateOptionsComboBox.ComboBox.SelectedValue;

                if (selectedEnum == PurchaseOrderDictionary.PurchaseOrderQueryDateRangeOptionsEnum.None)
                {
                    dateRangePicker.StartDate = null;
                    dateRangePicker.EndDate = null;
                }
                else
                {
                    // Example: after None has cleared the picker, choosing another option sets the
                    // start to today and the end to two months after today.
                    if (!dateRangePicker.StartDate.HasValue)
                    {
                        dateRangePicker.StartDate = DateTime.Today;
                        dateRangePicker.EndDate = DateTime.Today.AddMonths(2);
                    }
                }
            }
        }

        /// <summary>
        /// A user's change of division reloads the supplier ranges from that division's parties,
        /// then selects the full range from the first to the last name. The selection is made under
        /// IsProcessing so handlers that check the flag ignore it.
        /// </summary>
        private void DivisionComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsProcessing)
            {
                return;
            }

            _division = divisionComboBox.ComboBox.SelectedItem as Division;
            
            LoadSupplierComboboxes();

            this.IsProcessing = true;
            supplierRangeFromComboBox.ComboBox.SelectedIndex = 0;
            supplierRangeToComboBox.ComboBox.SelectedIndex = supplierRangeToComboBox.ComboBox.Items.Count - 1;
            this.IsProcessing = false;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Checks run in order and stop at the first failure, which shows a message and moves focus
        /// to the field at fault. An exact match needs the From part number to exist as an item,
        /// and both dates must be present because the criteria builders read EndDate.Value whenever
        /// a start date is set.
        /// </summary>
        protected override bool ValidateSearchData()
        {
            if (exactMatchCheckBox.IsChecked.Value)
            {
                Item item = _itemManager.FindByPartNumber(searchPartNumberFromTextBox.Text);
                if (item == null)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoItemDialogMessage1"));
                    searchPartNumberFromTextBox.Focus();
                    return false;
                }
            }

            if (!dateRangePicker.StartDate.HasValue)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "FromDateBlankValidationDialogMessage"));
                dateRangePicker.Focus();
                return false;
            }

            if (!dateRangePicker.EndDate.HasValue)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "EndDateBlankValidationDialogMessage"));
                dateRangePicker.Focus();
                return false;
            }

            return true;
        }

        private List<SummarybyCustomerItemResults> GetFilteredResults(DataTable dt)
        {
            List<SummarybyCustomerItemResults> customerItemCollection = new List<SummarybyCustomerItemResults>();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                int counter = 1;
                int counterBackLog = 1;
                string customerName = string.Empty;

                SummarybyCustomerItemResults bookedCustomerItem = null;
                SummarybyCustomerItemResults backCustomerItem = null;

                for (int c = 0; c < dt.Rows[i].Table.Columns.Count; c++)
                {
                    string column = dt.Rows[i].Table.Columns[c].ToString();
                    if (column == "Name")
                    {
                        customerName = dt.Rows[i][c].ToString();
                        continue;
                    }
                    else if (column == "PartNumber")
                    {
                        customerName = dt.Rows[i][c].ToString();
                        continue;
                    }

                    decimal value = new decimal(0);

                    if (dt.Rows[i][c].ToString() != string.Empty)
                    {
                        value = Convert.ToDecimal(dt.Rows[i][c]);
                    }

                    if (column.Contains("Booked"))
                    {
                        if (bookedCustomerItem == null)
                        {
                            bookedCustomerItem = new SummarybyCustomerItemResults();
                            bookedCustomerItem.Type = "Booked";

                            if (_purchaseOrderSearchCriteria.SummaryByCustomer == true)
                            {
                                bookedCustomerItem.CustomerName = customerName;
                            }

                            if (_purchaseOrderSearchCriteria.SummaryByPart == true)
                            {
                                bookedCustomerItem.PartNumber = customerName;
                            }
                        }

                        switch (counter)
                        {
                            case 1:
                                bookedCustomerItem.Period01 = value;
                                break;
                            case 2:
                                bookedCustomerItem.Period02 = value;
                                break;
                            case 3:
                                bookedCustomerItem.Period03 = value;
                                break;
                            case 4:
                                bookedCustomerItem.Period04 = value;
                                break;
                            case 5:
                                bookedCustomerItem.Period05 = value;
                                break;
                            case 6:
                                bookedCustomerItem.Period06 = value;
                                break;
                            case 7:
                                bookedCustomerItem.Period07 = value;
                                break;
                            case 8:
                                bookedCustomerItem.Period08 = value;
                                break;
                            case 9:
                                bookedCustomerItem.Period09 = value;
                                break;
                            case 10:
                                bookedCustomerItem.Period10 = value;
                                break;
                            case 11:
                                bookedCustomerItem.Period11 = value;
                                break;
                            case 12:
                                bookedCustomerItem.Period12 = value;
                                break;
                            case 13:
                                bookedCustomerItem.Period13 = value;
                                break;
                            case 14:
                                bookedCustomerItem.Period14 = value;
                                break;
                            case 15:
                                bookedCustomerItem.Period15 = value;
                                break;
                            case 16:
                                bookedCustomerItem.Period16 = value;
                                break;
                            case 17:
                                bookedCustomerItem.Period17 = value;
                                break;
                            case 18:
                                bookedCustomerItem.Period18 = value;
                                break;
                            case 19:
                                bookedCustomerItem.Period19 = value;
                                break;
                            case 20:
                                bookedCustomerItem.Period20 = value;
                                break;
                            case 21:
                                bookedCustomerItem.Period21 = value;
                                break;
                            case 22:
                                bookedCustomerItem.Period22 = value;
                                break;
                            case 23:
                                bookedCustomerItem.Period23 = value;
                                break;
                            case 24:
                                bookedCustomerItem.Period24 = value;
                                break;
                            case 25:
                                bookedCustomerItem.Period25 = value;
                                break;
                            case 26:
                                bookedCustomerItem.Period26 = value;
                                break;
                        }

                        counter++;
                    }

                    if (column.Contains("BackLogged"))
                    {
                        if (backCustomerItem == null)
                        {
                            backCustomerItem = new SummarybyCustomerItemResults();
                            backCustomerItem.Type = "BackLogged";

                            if (_purchaseOrderSearchCriteria.SummaryByCustomer == true)
                            {
                                backCustomerItem.CustomerName = customerName;
                            }

                            if (_purchaseOrderSearchCriteria.SummaryByPart == true)
                            {
                                backCustomerItem.PartNumber = customerName;
                            }
                        }

                        switch (counterBackLog)
                        {
                            case 1:
                                backCustomerItem.Period01 = value;
                                break;
                            case 2:
                                backCustomerItem.Period02 = value;
                                break;
                            case 3:
                                backCustomerItem.Period03 = value;
                                break;
                            case 4:
                                backCustomerItem.Period04 = value;
                                break;
                            case 5:
                                backCustomerItem.Period05 = value;
                                break;
                            case 6:
                                backCustomerItem.Period06 = value;
                                break;
                            case 7:
                                backCustomerItem.Period07 = value;
                                break;
                            case 8:
                                backCustomerItem.Period08 = value;
                                break;
                            case 9:
                                backCustomerItem.Period09 = value;
                                break;
                            case 10:
                                backCustomerItem.Period10 = value;
                                break;
                            case 11:
                                backCustomerItem.Period11 = value;
                                break;
                            case 12:
                                backCustomerItem.Period12 = value;
                                break;
                            case 13:
                                backCustomerItem.Period13 = value;
                                break;
                            case 14:
                                backCustomerItem.Period14 = value;
                                break;
                            case 15:
                                backCustomerItem.Period15 = value;
                                break;
                            case 16:
                                backCustomerItem.Period16 = value;
                                break;
                            case 17:
                                backCustomerItem.Period17 = value;
                                break;
                            case 18:
                                backCustomerItem.Period18 = value;
                                break;
                            case 19:
                                backCustomerItem.Period19 = value;
                                break;
                            case 20:
                                backCustomerItem.Period20 = value;
                                break;
                            case 21:
                                backCustomerItem.Period21 = value;
                                break;
                            case 22:
                                backCustomerItem.Period22 = value;
                                break;
                            case 23:
                                backCustomerItem.Period23 = value;
                                break;
                            case 24:
                                backCustomerItem.Period24 = value;
                                break;
                            case 25:
                                backCustomerItem.Period25 = value;
                                break;
                            case 26:
                                backCustomerItem.Period26 = value;
                                break;
                        }

                        counterBackLog++;
                    }
                }

                if (bookedCustomerItem != null)
                {
                    customerItemCollection.Add(bookedCustomerItem);
                }

                if (backCustomerItem != null)
                {
                    customerItemCollection.Add(backCustomerItem);
                }
            }

            return customerItemCollection;
        }

        /// <summary>
        /// Builds the result grid and dock window, hooks its Closing event, and then updates the
        /// base class's DockWindows list. When "replace current window" is off, the new window is
        /// appended. When it is on, the new window replaces the selected entry, or the last entry
        /// if none is selected, or is appended if the list is empty.
        /// </summary>
        protected override void DisplayResult(object resultData)
        {
            DataTable data = resultData as DataTable;
            this.DockWindow = ShowDockWindow(data);
            this.DockWindow.Closing += new CancelSourceRoutedEventHandler(DockWindow_Closing);

            int index;
            if (replaceCurrentWindowCheckBox.IsChecked == false)
            {
                DockWindows.Add(this.DockWindow);
            }
            else
            {
                // Example: with three windows and the second one selected, index becomes 1, so
                // entry 1 is removed and the new window is inserted at position 1, keeping the tab
                // order.
                index = -1;
                for (int i = 0; i < DockWindows.Count; i++)
                {
                    if (DockWindows[i].IsSelected == true)
                    {
                        index = i;
                        break;
                    }
                }

                if (index != -1)
                {
                    DockWindows.RemoveAt(index);
                    DockWindows.Insert(index, this.DockWindow);
                }
                else if (DockWindows.Count > 0)
                {
                    index = DockWindows.Count - 1;
                    DockWindows.RemoveAt(index);
                    DockWindows.Insert(index, this.DockWindow);
                }
                else
                {
                    DockWindows.Add(this.DockWindow);
                }
            }

            this.SetMainButtonsStatus();
        }

        /// <summary>
        /// When a result window closes, it is removed from the dock group and the tab before it
        /// becomes selected. Example: closing the tab at index 2 selects index 1. Closing index 0,
        /// or a window not found (IndexOf returns -1), clamps the selection to 0.
        /// </summary>
        private void DockWindow_Closing(object sender, CancelSourceRoutedEventArgs e)
        {
            this.CloseChildWindow = true;
            this.DockWindow = sender as LorraniaDockWindow;

            int index = this.mainDockWindowGroup.Items.IndexOf(this.DockWindow);
            if (index >= 0)
            {
                this.mainDockWindowGroup.Items.RemoveAt(index);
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
        /// Builds the criteria from the current controls and hands them to the query manager; the
        /// DataTable returned is what DisplayResult receives.
        /// </summary>
        protected override object SearchData()
        {
            DataTable searchData = _purchaseOrderQueryManager.FindByCondition(SetPurchaseOrderSearchCriteria());
            return searchData;
        }

        /// <summary>
        /// Turns the controls into search criteria. CorrectSearchData runs first so reversed
        /// ranges, duplicate sort keys and missing options are tidied in the controls before they
        /// are read. ResetAll then clears the shared object so no value from a previous search or
        /// reopened filter remains.
        /// </summary>
        private PurchaseOrderSearchCriteria SetPurchaseOrderSearchCriteria()
        {
            CorrectSearchData();

            _purchaseOrderSearchCriteria.ResetAll();
            _purchaseOrderSearchCriteria.PurchaseOrderQueryDateRangeOptionsEnum =
                (PurchaseOrderDictionary.PurchaseOrderQueryDateRangeOptionsEnum)dateOptionsComboBox.ComboBox.SelectedValue;

            if (dateRangePicker.StartDate != null)
            {
                _purchaseOrderSearchCriteria.DateRangeFrom = dateRangePicker.StartDate.Value;
                // The end date is pushed one day later. For example, a picker end of day D is sent
                // as D+1, so the whole of day D falls inside the range; SetFilterForm subtracts
                // the day again when a saved filter is reopened.
                _purchaseOrderSearchCriteria.DateRangeTo = dateRangePicker.EndDate.Value.AddDays(1);
            }

            if (salesPersonRangeFromComboBox.ComboBox.SelectedIndex > -1)
            {
                _purchaseOrderSearchCriteria.SalesPersonRangeFrom = salesPersonRangeFromComboBox.ComboBox.SelectedItem as Party;
                // The To end is sent only when it differs from From. Example: From index 3 and To
                // index 3 send only a From value; From 3 and To 7 send both ends. The supplier
                // range below follows the same rule.
                if (salesPersonRangeToComboBox.ComboBox.SelectedIndex > -1 && salesPersonRangeFromComboBox.ComboBox.SelectedIndex != salesPersonRangeToComboBox.ComboBox.SelectedIndex)
                {
                    _purchaseOrderSearchCriteria.SalesPersonRangeTo = salesPersonRangeToComboBox.ComboBox.SelectedItem as Party;
                }
            }

            if (supplierRangeFromComboBox.ComboBox.SelectedIndex > -1)
            {
                _purchaseOrderSearchCriteria.CustomerRangeFrom = supplierRangeFromComboBox.ComboBox.SelectedItem as Party;
                if (supplierRangeToComboBox.ComboBox.SelectedIndex > -1 && supplierRangeFromComboBox.ComboBox.SelectedIndex != supplierRangeToComboBox.ComboBox.SelectedIndex)
                {
                    _purchaseOrderSearchCriteria.CustomerRangeTo = supplierRangeToComboBox.ComboBox.SelectedItem as Party;
                }
            }

            if (poStatusComboBox.ComboBox.SelectedIndex > -1)
            {
                _purchaseOrderSearchCriteria.PurchaseOrderStatus = poStatusComboBox.ComboBox.SelectedItem as PurchaseOrderStatus;
            }

            // Casting to the nullable enum lets an empty selection go through as null instead of
            // throwing.
            _purchaseOrderSearchCriteria.PurchaseOrderQueryBOMEnum =
                (PurchaseOrderDictionary.PurchaseOrderQueryBOMEnum?)bomComboBox.ComboBox.SelectedValue;

            // The part-number range is set only when From has text. To may already be empty,
            // because CorrectSearchData clears it for an exact match or when it equals From.
            if (searchPartNumberFromTextBox.Text != string.Empty)
            {
                _purchaseOrderSearchCriteria.ItemRangeFrom = searchPartNumberFromTextBox.Text.Trim();
                _purchaseOrderSearchCriteria.ItemRangeTo = searchPartNumberToTextBox.Text.Trim();
            }

            _purchaseOrderSearchCriteria.ExactMatch = (bool)exactMatchCheckBox.IsChecked;

            if (catalogComboBox.ComboBox.SelectedIndex > -1)
            {
                _purchaseOrderSearchCriteria.Catalog = catalogComboBox.ComboBox.SelectedItem as Catalog;
                if (catalogCategoriesComboBox.ComboBox.SelectedIndex > -1)
                {
                    _purchaseOrderSearchCriteria.CatalogCategory = catalogCategoriesComboBox.ComboBox.SelectedItem as CatalogCategory;
                }
            }

            if (divisionComboBox.ComboBox.SelectedIndex > -1)
            {
                _purchaseOrderSearchCriteria.Division = divisionComboBox.ComboBox.SelectedItem as Division;
            }

            _purchaseOrderSearchCriteria.PurchaseOrderQueryRejectedOptionsEnum =
                (PurchaseOrderDictionary.PurchaseOrderQueryRejectedOptionsEnum?)poRejectedComboBox.ComboBox.SelectedValue;

            _purchaseOrderSearchCriteria.PurchaseOrderQuerySortOptionsEnumOne =
                (PurchaseOrderDictionary.PurchaseOrderQuerySortOptionsEnum?)sortByComboBox1.ComboBox.SelectedValue;

            _purchaseOrderSearchCriteria.PurchaseOrderQuerySortOptionsEnumTwo =
                (PurchaseOrderDictionary.PurchaseOrderQuerySortOptionsEnum?)sortByComboBox2.ComboBox.SelectedValue;

            _purchaseOrderSearchCriteria.PurchaseOrderQuerySortOptionsEnumThree =
                (PurchaseOrderDictionary.PurchaseOrderQuerySortOptionsEnum?)sortByComboBox3.ComboBox.SelectedValue;

            return _purchaseOrderSearchCriteria;
        }

        /// <summary>
        /// Builds a grid bound to the result table's default view, with a fixed set of columns. It
        /// wraps the grid in a content grid and a dock window, then adds the window to the dock
        /// group or swaps it into the selected position. Finally it makes the group and its split
        /// panel visible and selects and focuses the new window.
        /// </summary>
        private LorraniaDockWindow ShowDockWindow(DataTable displayData)
        {
            LorraniaDataGrid purchaseOrderReportGrid = new LorraniaDataGrid();
            purchaseOrderReportGrid.ColumnDisplayIndexChanged += new EventHandler<DataGridColumnEventArgs>(DataGrid_ColumnDisplayIndexChanged);
            purchaseOrderReportGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            purchaseOrderReportGrid.VerticalAlignment = VerticalAlignment.Stretch;
            purchaseOrderReportGrid.Margin = new Thickness(10, 10, 10, 10);
            purchaseOrderReportGrid.ItemsSource = displayData.DefaultView;
            purchaseOrderReportGrid.Columns.Clear();

            // Each column is inserted at the running index, so display order is the order of the
            // code below; the optional closed-date column shifts every later column by one.
            int columnDisplayIndex = 0;

            LorraniaDataGridTextColumn purchaseOrderNumberColumn = new LorraniaDataGridTextColumn();
            purchaseOrderNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrderNumberShort"));
            purchaseOrderNumberColumn.ColumnMode = ColumnMode.Custom;
            purchaseOrderNumberColumn.Binding = new System.Windows.Data.Binding("PurchaseOrder_PurchaseOrderNumber");
            purchaseOrderNumberColumn.Width = DataGridLength.Auto;
            purchaseOrderReportGrid.Columns.Insert(columnDisplayIndex, purchaseOrderNumberColumn);
            columnDisplayIndex++;

            LorraniaDataGridTextColumn lineNumberColumn = new LorraniaDataGridTextColumn();
            lineNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LineNumberShort"));
            lineNumberColumn.ColumnMode = ColumnMode.Custom;
            lineNumberColumn.Binding = new System.Windows.Data.Binding("PurchaseOrderLine_LineReferenceNumber");
            lineNumberColumn.Width = DataGridLength.Auto;
            purchaseOrderReportGrid.Columns.Insert(columnDisplayIndex, lineNumberColumn);
            columnDisplayIndex++;

            LorraniaDataGridTextColumn statusColumn = new LorraniaDataGridTextColumn();
            statusColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Status"));
            statusColumn.ColumnMode = ColumnMode.Custom;
            statusColumn.Binding = new System.Windows.Data.Binding("PurchaseOrderStatus_Description");
            statusColumn.Width = DataGridLength.Auto;
            purchaseOrderReportGrid.Columns.Insert(columnDisplayIndex, statusColumn);
            columnDisplayIndex++;

            LorraniaDataGridDateColumn createDateColumn = new LorraniaDataGridDateColumn();
            createDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CreateDate"));
            createDateColumn.ColumnMode = ColumnMode.Custom;
            createDateColumn.Binding = new System.Windows.Data.Binding("PurchaseOrder_CreateDate");
            createDateColumn.Width = DataGridLength.Auto;
            purchaseOrderReportGrid.Columns.Insert(columnDisplayIndex, createDateColumn);
            columnDisplayIndex++;

            // The closed-date column is added only when a status is selected and it is not the
            // third status in description order.
            if (poStatusComboBox.ComboBox.SelectedItem != null
                && poStatusComboBox.ComboBox.SelectedIndex != 2)
            {
                LorraniaDataGridDateColumn closedDateColumn = new LorraniaDataGridDateColumn();
                closedDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ClosedDate"));
                closedDateColumn.ColumnMode = ColumnMode.Custom;
                closedDateColumn.Binding = new System.Windows.Data.Binding("PurchaseOrder_ClosedDate");
                closedDateColumn.Width = DataGridLength.Auto;
                purchaseOrderReportGrid.Columns.Insert(columnDisplayIndex, closedDateColumn);
                columnDisplayIndex++;
            }

            LorraniaDataGridDateColumn requiredDateColumn = new LorraniaDataGridDateColumn();
            requiredDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "RequiredDate"));
            requiredDateColumn.ColumnMode = ColumnMode.Custom;
            requiredDateColumn.Binding = new System.Windows.Data.Binding("PurchaseOrderLine_RequiredDate");
            requiredDateColumn.Width = DataGridLength.Auto;
            purchaseOrderReportGrid.Columns.Insert(columnDisplayIndex, requiredDateColumn);
            columnDisplayIndex++;

            LorraniaDataGridTextColumn supplierColumn = new LorraniaDataGridTextColumn();
            supplierColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Vendor"));
            supplierColumn.ColumnMode = ColumnMode.Custom;
            supplierColumn.Binding = new System.Windows.Data.Binding("Party_Name");
            supplierColumn.Width = DataGridLength.Auto;
            purchaseOrderReportGrid.Columns.Insert(columnDisplayIndex, supplierColumn);
            columnDisplayIndex++;

            LorraniaDataGridTextColumn partNumberColumn = new LorraniaDataGridTextColumn();
            partNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            partNumberColumn.ColumnMode = ColumnMode.Custom;
            partNumberColumn.Binding = new System.Windows.Data.Binding("PurchaseOrderLine_PartNumber");
            partNumberColumn.Width = DataGridLength.Auto;
            purchaseOrderReportGrid.Columns.Insert(columnDisplayIndex, partNumberColumn);
            columnDisplayIndex++;

            LorraniaDataGridTextColumn revisionColumn = new LorraniaDataGridTextColumn();
            revisionColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Revision"));
            revisionColumn.ColumnMode = ColumnMode.Custom;
            revisionColumn.Binding = new System.Windows.Data.Binding("PurchaseOrderLine_Revision");
            revisionColumn.Width = DataGridLength.Auto;
            purchaseOrderReportGrid.Columns.Insert(columnDisplayIndex, revisionColumn);
            columnDisplayIndex++;

            LorraniaDataGridDecimalColumn quantityColumn = new LorraniaDataGridDecimalColumn();
            quantityColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
            quantityColumn.ColumnMode = ColumnMode.Custom;
            quantityColumn.Binding = new System.Windows.Data.Binding("PurchaseOrderLine_Quantity");
            quantityColumn.Width = DataGridLength.Auto;
            purchaseOrderReportGrid.Columns.Insert(columnDisplayIndex, quantityColumn);
            columnDisplayIndex++;

            LorraniaDataGridDecimalColumn quantityReceivedColumn = new LorraniaDataGridDecimalColumn();
            quantityReceivedColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityReceived"));
            quantityReceivedColumn.ColumnMode = ColumnMode.Custom;
            quantityReceivedColumn.Binding = new System.Windows.Data.Binding("PurchaseOrderLine_QuantityReceived");
            quantityReceivedColumn.Width = DataGridLength.Auto;
            purchaseOrderReportGrid.Columns.Insert(columnDisplayIndex, quantityReceivedColumn);
            columnDisplayIndex++;

            LorraniaDataGridStandardCurrencyColumn priceColumn = new LorraniaDataGridStandardCurrencyColumn();
            priceColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "BasePrice"));
            priceColumn.ColumnMode = ColumnMode.Custom;
            priceColumn.Binding = new System.Windows.Data.Binding("PurchaseOrderLine_Price");
            priceColumn.Width = DataGridLength.Auto;
            purchaseOrderReportGrid.Columns.Insert(columnDisplayIndex, priceColumn);
            columnDisplayIndex++;

            LorraniaDataGridStandardCurrencyColumn extendedAmountColumn = new LorraniaDataGridStandardCurrencyColumn();
            extendedAmountColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ExtendedAmount"));
            extendedAmountColumn.ColumnMode = ColumnMode.Custom;
            extendedAmountColumn.Binding = new System.Windows.Data.Binding("PurchaseOrderLine_ExtendedAmount");
            extendedAmountColumn.Width = DataGridLength.Auto;
            purchaseOrderReportGrid.Columns.Insert(columnDisplayIndex, extendedAmountColumn);
            columnDisplayIndex++;

            LorraniaDataGridTextColumn itemTypeColumn = new LorraniaDataGridTextColumn();
            itemTypeColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ItemType"));
            itemTypeColumn.ColumnMode = ColumnMode.Custom;
            itemTypeColumn.Binding = new System.Windows.Data.Binding("ItemType_Description");
            itemTypeColumn.Width = DataGridLength.Auto;
            purchaseOrderReportGrid.Columns.Insert(columnDisplayIndex, itemTypeColumn);
            columnDisplayIndex++;

            LorraniaDataGridCheckBoxColumn rejectedColumn = new LorraniaDataGridCheckBoxColumn();
            rejectedColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Rejected"));
            rejectedColumn.ColumnMode = ColumnMode.Custom;
            rejectedColumn.Binding = new System.Windows.Data.Binding("PurchaseOrderLine_Rejected");
            rejectedColumn.Width = DataGridLength.Auto;
            purchaseOrderReportGrid.Columns.Insert(columnDisplayIndex, rejectedColumn);
            columnDisplayIndex++;

            LorraniaDataGridTextColumn catalogColumn = new LorraniaDataGridTextColumn();
            catalogColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Catalog"));
            catalogColumn.ColumnMode = ColumnMode.Custom;
            catalogColumn.Binding = new System.Windows.Data.Binding("Catalog_Name");
            catalogColumn.Width = DataGridLength.Auto;
            purchaseOrderReportGrid.Columns.Insert(columnDisplayIndex, catalogColumn);
            columnDisplayIndex++;

            LorraniaDataGridTextColumn categoryColumn = new LorraniaDataGridTextColumn();
            categoryColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Category"));
            categoryColumn.ColumnMode = ColumnMode.Custom;
            categoryColumn.Binding = new System.Windows.Data.Binding("CatalogCategory_Name");
            categoryColumn.Width = DataGridLength.Auto;
            purchaseOrderReportGrid.Columns.Insert(columnDisplayIndex, categoryColumn);
            columnDisplayIndex++;

            LorraniaDataGridTextColumn salespersonColumn = new LorraniaDataGridTextColumn();
            salespersonColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Salesperson"));
            salespersonColumn.ColumnMode = ColumnMode.Custom;
            salespersonColumn.Binding = new System.Windows.Data.Binding("SalesPerson_Name");
            salespersonColumn.Width = DataGridLength.Auto;
            purchaseOrderReportGrid.Columns.Insert(columnDisplayIndex, salespersonColumn);
            columnDisplayIndex++;

            LorraniaDataGridTextColumn phoneColumn = new LorraniaDataGridTextColumn();
            phoneColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Phone"));
            phoneColumn.ColumnMode = ColumnMode.Custom;
            phoneColumn.Binding = new System.Windows.Data.Binding("SalesPerson_Phone");
            phoneColumn.Width = DataGridLength.Auto;
            purchaseOrderReportGrid.Columns.Insert(columnDisplayIndex, phoneColumn);
            columnDisplayIndex++;

            // The grid is named just before LoadUserPreferences. The grid saves its preferences
            // again whenever a column is moved, through DataGrid_ColumnDisplayIndexChanged.
            purchaseOrderReportGrid.Name = "PurchaseOrderReport";
            purchaseOrderReportGrid.LoadUserPreferences();

            LorraniaGrid resultContentGrid = new LorraniaGrid();
            resultContentGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            resultContentGrid.VerticalAlignment = VerticalAlignment.Stretch;
            resultContentGrid.Children.Add(purchaseOrderReportGrid);
            Grid.SetColumn(purchaseOrderReportGrid, 0);
            Grid.SetRow(purchaseOrderReportGrid, 0);

            LorraniaContentControl resultContentControl = new LorraniaContentControl();
            resultContentControl.Content = resultContentGrid;

            LorraniaDockWindow newDockWindow = new LorraniaDockWindow();
            newDockWindow.CloseButtonVisibility = Visibility.Visible;
            newDockWindow.Header = LorraniaGUILanguage.GetGUIText("Common", "Result");
            newDockWindow.Content = resultContentControl;

            // When replacing is off, or the group has no windows yet, the new window is appended.
            // Otherwise it is inserted at the group's selected index after that window is removed,
            // so it takes the old tab's place.
            int index;
            if (replaceCurrentWindowCheckBox.IsChecked == false
                || this.mainDockWindowGroup.Items.Count == 0)
            {
                mainDockWindowGroup.Items.Add(newDockWindow);
            }
            else
            {
                index = mainDockWindowGroup.SelectedIndex;
                mainDockWindowGroup.Items.RemoveAt(index);
                mainDockWindowGroup.Items.Insert(index, newDockWindow);
            }

            // The group and its parent split panel may be collapsed when there are no results, so
            // both are shown before the new window is selected.
            if (mainDockWindowGroup.Visibility == Visibility.Collapsed)
            {
                mainDockWindowGroup.Visibility = Visibility.Visible;
            }

            LorraniaSplitPanel splitPanel = mainDockWindowGroup.Parent as LorraniaSplitPanel;
            if (splitPanel != null
                && splitPanel.Visibility == Visibility.Collapsed)
            {
                splitPanel.Visibility = Visibility.Visible;
            }

            newDockWindow.IsSelected = true;
            newDockWindow.FocusContent();

            return newDockWindow;
        }

        /// <summary>
        /// Saves the grid's preferences every time the user moves a column.
        /// </summary>
        private void DataGrid_ColumnDisplayIndexChanged(object sender, DataGridColumnEventArgs e)
        {
            LorraniaDataGrid dataGrid = sender as LorraniaDataGrid;
            dataGrid.SaveUserPreferences();
        }

        /// <summary>
        /// Returns a report only for report type code "044001". A null division entry, a null
        /// report or any other code gives null.
        /// </summary>
        protected override LorraniaReport CreateReport(ReportDivision reportDivision)
        {
            LorraniaReport report = null;

            if (reportDivision != null)
            {
                if (reportDivision.Report != null)
                {
                    switch (reportDivision.Report.ReportType.Code)
                    {
                        case "044001":
                            report = new PurchaseOrderReport();
                            break;
                    }
                }
            }

            return report;
        }

        protected override object LoadReportData(ReportDivision reportDivision)
        {
            return GetCurrentDataTable(reportDivision);
        }

        /// <summary>
        /// Hands report building the same DataTable the selected result grid shows, or null when no
        /// grid is selected. The table is reached through the grid's DataView, so the renaming
        /// below changes the displayed table itself.
        /// </summary>
        private DataTable GetCurrentDataTable(ReportDivision reportDivision)
        {
            LorraniaDataGrid selectedLorraniaDataGrid = this.GetSelectedLorraniaDataGrid();

            if (selectedLorraniaDataGrid == null)
            {
                return null;
            }

            DataView dataView = selectedLorraniaDataGrid.ItemsSource as DataView;
            DataTable dataTable = dataView.Table;
            dataTable.TableName = "ReportDataTable";
            return dataTable;
        }

        protected override void SetReportParameters(LorraniaReport report)
        {
        }

        /// <summary>
        /// Runs while the search pane is collapsed. When the previous width differs from the stored
        /// dock size, the current dock size is recorded and the pane is expanded again.
        /// </summary>
        private void NavigationPane_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (!searchCriteriaNavigationPane.IsExpanded)
            {
                if (e.PreviousSize.Width != _oldDockSize)
                {
                    _oldDockSize = DockSite.GetDockSize(this.navigationPane);
                    this.searchCriteriaNavigationPane.IsExpanded = true;
                }
            }
        }

        /// <summary>
        /// Stores the dock width before collapsing, then shrinks the dock to the collapsed width
        /// plus 8.
        /// </summary>
        private void _purchaseOrderSearchCriteriaNavigationPane_Collapsed(object sender, RoutedEventArgs e)
        {
            _oldDockSize = DockSite.GetDockSize(this.navigationPane);
            DockSite.SetDockSize(this.navigationPane, this.searchCriteriaNavigationPane.CollapsedWidth + 8);
        }

        /// <summary>
        /// Restores the width stored at collapse, plus 8.
        /// </summary>
        private void _purchaseOrderSearchCriteriaNavigationPane_Expanded(object sender, RoutedEventArgs e)
        {
            DockSite.SetDockSize(this.navigationPane, _oldDockSize + 8);
        }

        /// <summary>
        /// Opens or closes all nine filter sections together.
        /// </summary>
        protected override void SetExpansion(bool p)
        {
            this.bomFiltersExpander.IsExpanded = p;
            this.catalogExpander.IsExpanded = p;
            this.dateExpander.IsExpanded = p;
            this.divisionExpander.IsExpanded = p;
            this.itemExpander.IsExpanded = p;
            this.poRejectedFiltersExpander.IsExpanded = p;
            this.sortByExpander.IsExpanded = p;
            this.statusOptionsExpander.IsExpanded = p;
            this.supplierExpander.IsExpanded = p;
        }

        /// <summary>
        /// Saves the current controls into the selected filter, or into a new one named by the user
        /// when none is selected or the selected one is new. Cancelling the name dialog, which
        /// gives null, aborts without any change. After a successful save the record is re-read,
        /// and the local list and the combobox selection point at the fresh copy.
        /// </summary>
        protected override void Save()
        {
            string name;
            if (this.FilterCriteria == null
                || this.FilterCriteria.IsNew)
            {
                name = UIManager.UIManager.ShowNameDialog();
                if (name == null)
                {
                    return;
                }
                this.FilterCriteria = new ReportFilterCriteria();
                this.FilterCriteria.ReportFilterName = name;
            }

            SetPurchaseOrderSearchCriteriaForSearchSave();
            this.FilterCriteria = SetFilterCriteria();

            // For an existing filter, its position in the list is remembered before saving, so the
            // re-read copy can be put back in the same place.
            int index = -1;
            if (!this.FilterCriteria.IsNew)
            {
                this.FilterCriteria.IsChanged = true;
                index = _reportFilterCriteria.IndexOf(this.FilterCriteria);
            }

            // Saves the changed filter criteria.
            if (!this.SaveReportFilterCriteriaData())
            {
                return;
            }

            // Must re-retrieve the item from the database to retrieve the record version. Otherwise, if a Save As should be done, it will fail since it
            // retains the old record version of the filter criteria, causing a stale record exception.
            this.FilterCriteria = _reportFilterCriterialManager.FindById(this.FilterCriteria.Id);

            // Example: a filter at position 4 is removed and its re-read copy inserted at 4. A new
            // filter, with index -1, is appended.
            if (index > -1)
            {
                _reportFilterCriteria.RemoveAt(index);
                _reportFilterCriteria.Insert(index, this.FilterCriteria);
            }
            else
            {
                _reportFilterCriteria.Add(this.FilterCriteria);
            }

            // The combobox is pointed at the re-read instance rather than the copy held before the
            // save.
            this.predefinedCriterialComboBox.SelectedItem = this.FilterCriteria;
        }

        /// <summary>
        /// Always creates a new filter under a name the user enters; cancelling the dialog changes
        /// nothing. Otherwise it follows Save, except that the re-read record is always appended to
        /// the list.
        /// </summary>
        protected override void SaveAs()
        {
            string name = UIManager.UIManager.ShowNameDialog();
            if (name == null)
            {
                return;
            }
            this.FilterCriteria = new ReportFilterCriteria();
            this.FilterCriteria.ReportFilterName = name;

            _purchaseOrderSearchCriteria = SetPurchaseOrderSearchCriteriaForSearchSave();
            this.FilterCriteria = SetFilterCriteria();

            // Saves the changed filter criteria.
            if (!this.SaveReportFilterCriteriaData())
            {
                return;
            }

            // Must re-retrieve the item from the database to retrieve the record version. Otherwise, if a Save As should be done, it will fail since it
            // retains the old record version of the filter criteria, causing a stale record exception.
            this.FilterCriteria = _reportFilterCriterialManager.FindById(this.FilterCriteria.Id);

            _reportFilterCriteria.Add(this.FilterCriteria);
            this.predefinedCriterialComboBox.SelectedItem = this.FilterCriteria;
        }

        /// <summary>
        /// Persists FilterCriteria with IsProcessing held true. A failure shows the exception text,
        /// clears IsProcessing and returns false so callers stop before re-reading. When the filter
        /// or manager is null, nothing is saved and true is returned.
        /// </summary>
        protected override bool SaveReportFilterCriteriaData()
        {
            if( this.FilterCriteria != null 
                && _reportFilterCriterialManager != null)
            {
                this.IsProcessing = true;
                try
                {
                    _reportFilterCriterialManager.Save(this.FilterCriteria);
                }
                catch (Exception ex)
                { 
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveReportFilterCriteriaErrorDialogMessage", ex.ToString()));
                    this.IsProcessing = false;
                    return false;
                }
                this.IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Like SetPurchaseOrderSearchCriteria, but for saving a filter. Both range ends are stored
        /// even when From and To are the same entry, and the public flag is copied, so a reopened
        /// filter restores exactly what was on screen.
        /// </summary>
        private PurchaseOrderSearchCriteria SetPurchaseOrderSearchCriteriaForSearchSave()
        {
            CorrectSearchData();

            _purchaseOrderSearchCriteria.ResetAll();
            _purchaseOrderSearchCriteria.PurchaseOrderQueryBOMEnum =
                (PurchaseOrderDictionary.PurchaseOrderQueryBOMEnum?)bomComboBox.ComboBox.SelectedValue;

            if (catalogComboBox.ComboBox.SelectedIndex > -1)
            {
                _purchaseOrderSearchCriteria.Catalog = catalogComboBox.ComboBox.SelectedItem as Catalog;
                if (catalogCategoriesComboBox.ComboBox.SelectedIndex > -1)
                {
                    _purchaseOrderSearchCriteria.CatalogCategory = catalogCategoriesComboBox.ComboBox.SelectedItem as CatalogCategory;
                }
            }

            _purchaseOrderSearchCriteria.PurchaseOrderQueryDateRangeOptionsEnum =
                (PurchaseOrderDictionary.PurchaseOrderQueryDateRangeOptionsEnum)dateOptionsComboBox.ComboBox.SelectedValue;

            if (dateRangePicker.StartDate != null)
            {
                _purchaseOrderSearchCriteria.DateRangeFrom = dateRangePicker.StartDate.Value;
                _purchaseOrderSearchCriteria.DateRangeTo = dateRangePicker.EndDate.Value.AddDays(1);
            }

            if (divisionComboBox.ComboBox.SelectedIndex > -1)
            {
                _purchaseOrderSearchCriteria.Division = divisionComboBox.ComboBox.SelectedItem as Division;
            }

            if (searchPartNumberFromTextBox.Text != string.Empty)
            {
                _purchaseOrderSearchCriteria.ItemRangeFrom = searchPartNumberFromTextBox.Text.Trim();
                _purchaseOrderSearchCriteria.ItemRangeTo = searchPartNumberToTextBox.Text.Trim();
            }

            _purchaseOrderSearchCriteria.ExactMatch = (bool)exactMatchCheckBox.IsChecked;

            _purchaseOrderSearchCriteria.PurchaseOrderQueryRejectedOptionsEnum =
                (PurchaseOrderDictionary.PurchaseOrderQueryRejectedOptionsEnum?)poRejectedComboBox.ComboBox.SelectedValue;

            if (poStatusComboBox.ComboBox.SelectedIndex > -1)
            {
                _purchaseOrderSearchCriteria.PurchaseOrderStatus = poStatusComboBox.ComboBox.SelectedItem as PurchaseOrderStatus;
            }

            if (salesPersonRangeFromComboBox.ComboBox.SelectedIndex > -1)
            {
                _purchaseOrderSearchCriteria.SalesPersonRangeFrom = salesPersonRangeFromComboBox.ComboBox.SelectedItem as Party;
                if (salesPersonRangeToComboBox.ComboBox.SelectedIndex > -1)
                {
                    _purchaseOrderSearchCriteria.SalesPersonRangeTo = salesPersonRangeToComboBox.ComboBox.SelectedItem as Party;
                }
            }

            if (supplierRangeFromComboBox.ComboBox.SelectedIndex > -1)
            {
                _purchaseOrderSearchCriteria.CustomerRangeFrom = supplierRangeFromComboBox.ComboBox.SelectedItem as Party;
                if (supplierRangeToComboBox.ComboBox.SelectedIndex > -1)
                {
                    _purchaseOrderSearchCriteria.CustomerRangeTo = supplierRangeToComboBox.ComboBox.SelectedItem as Party;
                }
            }

            _purchaseOrderSearchCriteria.PurchaseOrderQuerySortOptionsEnumOne =
                (PurchaseOrderDictionary.PurchaseOrderQuerySortOptionsEnum?)sortByComboBox1.ComboBox.SelectedValue;

            _purchaseOrderSearchCriteria.PurchaseOrderQuerySortOptionsEnumTwo =
                (PurchaseOrderDictionary.PurchaseOrderQuerySortOptionsEnum?)sortByComboBox2.ComboBox.SelectedValue;

            _purchaseOrderSearchCriteria.PurchaseOrderQuerySortOptionsEnumThree =
                (PurchaseOrderDictionary.PurchaseOrderQuerySortOptionsEnum?)sortByComboBox3.ComboBox.SelectedValue;

            // The public flag is stored both here and directly on the filter by SetFilterCriteria.
            _purchaseOrderSearchCriteria.PublicSearch = (bool)publicCheckBox.IsChecked;

            return _purchaseOrderSearchCriteria;
        }

        /// <summary>
        /// Tidies the controls themselves before they are read, so the user sees the corrected
        /// values.
        /// </summary>
        protected override void CorrectSearchData()
        {
            // An empty supplier To takes From's position. For example, From 5 and To -1 becomes
            // From 5 and To 5.
            if (supplierRangeToComboBox.ComboBox.SelectedIndex == -1)
            {
                supplierRangeToComboBox.ComboBox.SelectedIndex = supplierRangeFromComboBox.ComboBox.SelectedIndex;
            }

            // A reversed supplier range is swapped. For example, From 8 and To 2 becomes From 2
            // and To 8. Both views are sorted by name, so this orders the range by name.
            if (supplierRangeToComboBox.ComboBox.SelectedIndex < supplierRangeFromComboBox.ComboBox.SelectedIndex)
            {
                int tempSupplierRangeTo = supplierRangeToComboBox.ComboBox.SelectedIndex;
                supplierRangeToComboBox.ComboBox.SelectedIndex = supplierRangeFromComboBox.ComboBox.SelectedIndex;
                supplierRangeFromComboBox.ComboBox.SelectedIndex = tempSupplierRangeTo;
            }

            // The part-number To is cleared when From is empty, when both are equal, or for an
            // exact match, so only a single From value or a real range remains.
            if (searchPartNumberFromTextBox.Text == string.Empty
                || searchPartNumberFromTextBox.Text == searchPartNumberToTextBox.Text
                || exactMatchCheckBox.IsChecked == true)
            {
                searchPartNumberToTextBox.Text = string.Empty;
            }

            // With no date option chosen, the first one is selected, so the enum casts that follow
            // here and in the builders, which do not accept null, have a value.
            if (dateOptionsComboBox.ComboBox.SelectedItem == null)
            {
                dateOptionsComboBox.ComboBox.SelectedIndex = 0;
            }

            // Collects the positions of the sort boxes that have a selection, in box order, so the
            // gaps can be filled below.
            List<int> sortByIndexComboboxes = new List<int>();

            if (sortByComboBox1.ComboBox.SelectedIndex > -1)
            {
                sortByIndexComboboxes.Add(sortByComboBox1.ComboBox.SelectedIndex);
            }
            if (sortByComboBox2.ComboBox.SelectedIndex > -1)
            {
                sortByIndexComboboxes.Add(sortByComboBox2.ComboBox.SelectedIndex);
            }
            if (sortByComboBox3.ComboBox.SelectedIndex > -1)
            {
                sortByIndexComboboxes.Add(sortByComboBox3.ComboBox.SelectedIndex);
            }

            if (catalogComboBox.ComboBox.SelectedIndex > -1)
            {
                _purchaseOrderSearchCriteria.Catalog = catalogComboBox.ComboBox.SelectedItem as Catalog;
                if (catalogCategoriesComboBox.ComboBox.SelectedIndex > -1)
                {
                    _purchaseOrderSearchCriteria.CatalogCategory = catalogCategoriesComboBox.ComboBox.SelectedItem as CatalogCategory;
                }
            }

            _purchaseOrderSearchCriteria.PurchaseOrderQueryDateRangeOptionsEnum =
                (PurchaseOrderDictionary.PurchaseOrderQueryDateRangeOptionsEnum)dateOptionsComboBox.ComboBox.SelectedValue;

            if (dateRangePicker.StartDate != null)
            {
                _purchaseOrderSearchCriteria.DateRangeFrom = dateRangePicker.StartDate.Value;
                _purchaseOrderSearchCriteria.DateRangeTo = dateRangePicker.EndDate.Value.AddDays(1);
            }

            // Fills missing sort keys with position 0 and writes the list back to the boxes in
            // order. Example: box one at 2 and the others empty gives [2], padded to [2, 0, 0], so
            // box one keeps 2 and boxes two and three get 0.
            if (sortByIndexComboboxes.Count < 3)
            {
                for (int i = 0; i < 3; i++)
                {
                    sortByIndexComboboxes.Add(0);

                    if (sortByIndexComboboxes.Count == 3)
                    {
                        break;
                    }
                }

                for (int i = 0; i < sortByIndexComboboxes.Count; i++)
                {
                    switch (i)
                    {
                        case 0:
                            this.sortByComboBox1.ComboBox.SelectedIndex = sortByIndexComboboxes[i];
                            break;
                        case 1:
                            this.sortByComboBox2.ComboBox.SelectedIndex = sortByIndexComboboxes[i];
                            break;
                        case 2:
                            this.sortByComboBox3.ComboBox.SelectedIndex = sortByIndexComboboxes[i];
                            break;
                    }
                }
            }

            // Removes repeated sort keys, checking box three first and then box two. Example:
            // boxes at 3, 3 and 5 leave box three alone and reset box two to 0, giving 3, 0 and 5.
            if (sortByComboBox3.ComboBox.SelectedIndex == sortByComboBox2.ComboBox.SelectedIndex
                || sortByComboBox3.ComboBox.SelectedIndex == sortByComboBox1.ComboBox.SelectedIndex)
            {
                sortByComboBox3.ComboBox.SelectedIndex = 0;
            }

            if (sortByComboBox2.ComboBox.SelectedIndex == sortByComboBox1.ComboBox.SelectedIndex)
            {
                sortByComboBox2.ComboBox.SelectedIndex = 0;
            }

        }

        /// <summary>
        /// Flattens the shared criteria into the filter's numbered string slots. The slot order
        /// here must match the parsing in PredefinedCriterialComboBox_SelectionChanged, so a change
        /// to one side needs the same change on the other.
        /// </summary>
        protected override ReportFilterCriteria SetFilterCriteria()
        {
            if (this.FilterCriteria == null)
            {
                this.FilterCriteria = new ReportFilterCriteria();
            }

            // Every save stamps the filter with the current division, the current user and the
            // report type "044001". Those are the same values LoadPredefinedCriteriaComboBoxesData
            // uses to find the filter again.
            this.FilterCriteria.DivisionFK = this.UserContext.CurrentDivision.DivisionPK;
            this.FilterCriteria.ReportType = _reportTypeManager.FindByCode("044001");
            this.FilterCriteria.UserFK = UserContext.CurrentUser.UserPK;
            this.FilterCriteria.PublicFlag = (bool)publicCheckBox.IsChecked;

            // Enums are stored by name and lookups by Id, so a field with no selection is stored
            // as the Id its object holds, which the loader treats as none when it is 0.
            this.FilterCriteria.Criteria01 = _purchaseOrderSearchCriteria.PurchaseOrderQueryBOMEnum.ToString();
            this.FilterCriteria.Criteria02 = _purchaseOrderSearchCriteria.Catalog.Id.ToString();
            this.FilterCriteria.Criteria03 = _purchaseOrderSearchCriteria.CatalogCategory.Id.ToString();
            this.FilterCriteria.Criteria04 = _purchaseOrderSearchCriteria.PurchaseOrderQueryDateRangeOptionsEnum.ToString();
            // Dates are written as short date strings in the current culture. A missing start date
            // is written from DateTime.MinValue, and SetFilterForm checks for that value when
            // reopening.
            this.FilterCriteria.Criteria05 = _purchaseOrderSearchCriteria.DateRangeFrom.ToShortDateString();
            this.FilterCriteria.Criteria06 = _purchaseOrderSearchCriteria.DateRangeTo.ToShortDateString();
            this.FilterCriteria.Criteria07 = _purchaseOrderSearchCriteria.Division.Id.ToString();
            this.FilterCriteria.Criteria08 = _purchaseOrderSearchCriteria.Expediter.ToString();
            this.FilterCriteria.Criteria09 = _purchaseOrderSearchCriteria.ItemRangeFrom;
            this.FilterCriteria.Criteria10 = _purchaseOrderSearchCriteria.ItemRangeTo;
            this.FilterCriteria.Criteria11 = _purchaseOrderSearchCriteria.ExactMatch.ToString();
            this.FilterCriteria.Criteria12 = _purchaseOrderSearchCriteria.PurchaseOrderQueryRejectedOptionsEnum.ToString();
            this.FilterCriteria.Criteria13 = _purchaseOrderSearchCriteria.PurchaseOrderStatus.Id.ToString();
            this.FilterCriteria.Criteria14 = _purchaseOrderSearchCriteria.CustomerRangeFrom.Id.ToString();
            this.FilterCriteria.Criteria15 = _purchaseOrderSearchCriteria.CustomerRangeTo.Id.ToString();
            this.FilterCriteria.Criteria16 = _purchaseOrderSearchCriteria.PurchaseOrderQuerySortOptionsEnumOne.ToString();
            this.FilterCriteria.Criteria17 = _purchaseOrderSearchCriteria.PurchaseOrderQuerySortOptionsEnumTwo.ToString();
            this.FilterCriteria.Criteria18 = _purchaseOrderSearchCriteria.PurchaseOrderQuerySortOptionsEnumThree.ToString();
            this.FilterCriteria.Criteria19 = _purchaseOrderSearchCriteria.SalesPersonRangeFrom.Id.ToString();
            this.FilterCriteria.Criteria20 = _purchaseOrderSearchCriteria.SalesPersonRangeTo.Id.ToString();

            // Slots after Criteria20 are not used by this screen and are written as empty strings.
            this.FilterCriteria.Criteria21 = String.Empty;
            this.FilterCriteria.Criteria22 = String.Empty;
            this.FilterCriteria.Criteria23 = String.Empty;
            this.FilterCriteria.Criteria24 = String.Empty;
            this.FilterCriteria.Criteria25 = String.Empty;
            this.FilterCriteria.Criteria26 = String.Empty;
            this.FilterCriteria.Criteria27 = String.Empty;
            this.FilterCriteria.Criteria28 = String.Empty;
            this.FilterCriteria.Criteria29 = String.Empty;
            this.FilterCriteria.Criteria30 = String.Empty;
            this.FilterCriteria.Criteria31 = String.Empty;
            this.FilterCriteria.Criteria32 = String.Empty;
            this.FilterCriteria.Criteria33 = String.Empty;
            this.FilterCriteria.Criteria34 = String.Empty;
            this.FilterCriteria.Criteria35 = String.Empty;
            this.FilterCriteria.Criteria36 = String.Empty;
            this.FilterCriteria.Criteria37 = String.Empty;
            this.FilterCriteria.Criteria38 = String.Empty;
            this.FilterCriteria.Criteria39 = String.Empty;
            this.FilterCriteria.Criteria40 = String.Empty;
            this.FilterCriteria.Criteria41 = String.Empty;
            this.FilterCriteria.Criteria42 = String.Empty;
            this.FilterCriteria.Criteria43 = String.Empty;
            this.FilterCriteria.Criteria44 = String.Empty;
            this.FilterCriteria.Criteria45 = String.Empty;
            this.FilterCriteria.Criteria46 = String.Empty;
            this.FilterCriteria.Criteria47 = String.Empty;
            this.FilterCriteria.Criteria48 = String.Empty;
            this.FilterCriteria.Criteria49 = String.Empty;
            this.FilterCriteria.Criteria50 = String.Empty;
            this.FilterCriteria.Criteria51 = String.Empty;
            this.FilterCriteria.Criteria52 = String.Empty;
            this.FilterCriteria.Criteria53 = String.Empty;
            this.FilterCriteria.Criteria54 = String.Empty;
            this.FilterCriteria.Criteria55 = String.Empty;
            this.FilterCriteria.Criteria57 = String.Empty;
            this.FilterCriteria.Criteria58 = String.Empty;
            this.FilterCriteria.Criteria59 = String.Empty;
            this.FilterCriteria.Criteria60 = String.Empty;

            return this.FilterCriteria;
        }

        /// <summary>
        /// Deletes the selected saved filter after the user confirms. It stops quietly when no
        /// filter is selected, when the user declines, or when the delete fails. On success it
        /// removes the filter from the list, clears the selection and restores the default control
        /// values.
        /// </summary>
        protected override void DeleteCriteria()
        {
            if (this.FilterCriteria == null)
            {
                return;
            }

            if (!this.ConfirmDeleteCriteria())
            {
                return;
            }

            if (!this.DeleteReportFilterCriteriaData())
            {
                return;
            }

            _reportFilterCriteria.Remove(this.FilterCriteria);

            // The selection is cleared under IsProcessing, and FilterCriteria is set to null so a
            // later Save asks for a new name.
            this.IsProcessing = true;
            predefinedCriterialComboBox.SelectedItem = null;
            this.FilterCriteria = null;
            this.IsProcessing = false;
            this.SetControlDefaultValues();
        }

        /// <summary>
        /// Deletes FilterCriteria through the manager with IsProcessing held true. A failure shows
        /// the exception text and returns false, so DeleteCriteria keeps the filter in the list.
        /// With no list or no manager, nothing is deleted and true is returned.
        /// </summary>
        protected override bool DeleteReportFilterCriteriaData()
        {
            if (_reportFilterCriteria != null
                && _reportFilterCriterialManager != null)
            {
                this.IsProcessing = true;
                try
                {
                    _reportFilterCriterialManager.Delete(this.FilterCriteria);
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteReportFilterCriteriaErrorDialogMessage", ex.ToString()));
                    this.IsProcessing = false;
                    return false;
                }
                this.IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Opens the item search dialog for the From part number, seeded with the last search type,
        /// field and scope and with the text already typed. It is restricted to the chosen division
        /// when there is one. Picking an item stores the dialog settings and fills the box with the
        /// part number; closing without a result clears the box.
        /// </summary>
        private void SearchItemFromButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.IsProcessing)
            {
                return;
            }

            Division division = divisionComboBox.ComboBox.SelectedItem as Division;

            int searchType = this.ItemFromSearchType;
            int searchBy = this.ItemFromSearchBy;
            int searchAt = this.ItemFromSearchAt;
            string searchValue = this.searchPartNumberFromTextBox.Text.Trim();
            Item result = null;

            if (division != null)
            {
                UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt, ref searchValue, ref result, division.Id);
            }
            else
            {
                UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt, ref searchValue, ref result);
            }

            if (result != null)
            {
                this.ItemFromSearchType = searchType;
                this.ItemFromSearchBy = searchBy;
                this.ItemFromSearchAt = searchAt;
                this.searchPartNumberFromTextBox.Text = result.PartNumber;
            }
            else
            {
                this.searchPartNumberFromTextBox.Text = string.Empty;
            }
        }

        /// <summary>
        /// Pressing Return in the From part-number box opens the same search dialog as the button
        /// next to it.
        /// </summary>
        private void SearchPartNumberFromTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if ( e.Key == System.Windows.Input.Key.Return || e.Key == System.Windows.Input.Key.Return)
            {
                SearchItemFromButton_Click(null, null);
            }
        }

        /// <summary>
        /// Same as the From search, but reads and writes the To part-number box and its own
        /// remembered search settings.
        /// </summary>
        private void SearchItemToButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.IsProcessing)
            {
                return;
            }

            Division division = divisionComboBox.ComboBox.SelectedItem as Division;

            int searchType = this.ItemToSearchType;
            int searchBy = this.ItemToSearchBy;
            int searchAt = this.ItemToSearchAt;
            string searchValue = this.searchPartNumberToTextBox.Text.Trim();
            Item result = null;

            if (division != null)
            {
                UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt, ref searchValue, ref result, division.Id);
            }
            else
            {
                UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt, ref searchValue, ref result);
            }

            if (result != null)
            {
                this.ItemToSearchType = searchType;
                this.ItemToSearchBy = searchBy;
                this.ItemToSearchAt = searchAt;
                this.searchPartNumberToTextBox.Text = result.PartNumber;
            }
            else
            {
                this.searchPartNumberToTextBox.Text = string.Empty;
            }
        }

        /// <summary>
        /// Same behaviour as the other collapse handler: it stores the current dock width and
        /// shrinks the dock to the collapsed width plus 8.
        /// </summary>
        private void SearchCriteriaNavigationPane_Collapsed(object sender, RoutedEventArgs e)
        {
            _oldDockSize = DockSite.GetDockSize(this.navigationPane);
            DockSite.SetDockSize(this.navigationPane, this.searchCriteriaNavigationPane.CollapsedWidth + 8);
        }

        /// <summary>
        /// Restores the dock to the width stored at collapse, plus 8.
        /// </summary>
        private void SearchCriteriaNavigationPane_Expanded(object sender, RoutedEventArgs e)
        {
            DockSite.SetDockSize(this.navigationPane, _oldDockSize + 8);
        }
        #endregion

        #endregion

        #endregion
    }
}
