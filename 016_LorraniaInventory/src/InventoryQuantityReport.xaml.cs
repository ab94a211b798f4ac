/*
 * Runs a WPF query window where the user sets inventory filters in a navigation pane, runs the
 * search, and sees each result DataTable as a grid in its own closable dock tab. The filter
 * controls are read into one shared InventoryQuantityControlCriteria (_searchCriteria). That
 * object feeds both the item query and saved filters. A saved ReportFilterCriteria stores the
 * filter as numbered string slots, which are read back into the same object and then onto the
 * controls. The IsProcessing flag is raised around changes made in code, so handlers that test it
 * return early. Each result grid carries the item type code and inventory option its search used;
 * switching tabs restores them, and the grid buttons then build a worksheet, open an adjustment or
 * prepare work order lines from the selected grid's table.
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
using System.Windows.Input;
using System.Windows.Media;
using DevComponents.WpfDock;
using DevComponents.WpfRibbon;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using static Lorrania.BusinessObjects.Enums.ItemDictionary;
using Lorrania.Client.Controls;
using Lorrania.Client.Dictionary;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Persistence.QueryParameters;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.Query.Service;
using Lorrania.Inventory.Report.Design;
using Lorrania.Inventory.UIManager;
using DevExpress.XtraPrinting;

namespace Lorrania.Inventory
{
  /// <summary>
  /// Interaction logic for InventoryQuantityReport.xaml
  /// </summary>
  public partial class InventoryQuantityReport : LorraniaQueryWindowUserControl
  {
    #region MANAGERS

    /// <summary>
    /// Service managers resolved from ManagerFactory in Initialize; _itemInventoryLocationManager
    /// is the exception and is fetched on first use in InventoryWorksheetButton_Click.
    /// </summary>
    private IItemInventoryWorkSheetItemManager _itemInventoryWorkSheetItemManager;
    private IItemInventoryWorkSheetManager _itemInventoryWorkSheetManager;
    private IItemManager _itemManager;
    private IItemQueryManager _itemQueryManager;
    private IItemInventoryLocationManager _itemInventoryLocationManager;
    private IReportTypeManager _reportTypeManager;
    private IReportFilterCriteriaManager _reportFilterCriterialManager;

    #endregion

    #region PRIVATE VARIABLES

    /// <summary>
    /// Shared criteria object. SetCriteria fills it before each search and SetCriteriaForSearchSave
    /// fills it before a filter is stored. The predefined-filter handler replaces it with one
    /// rebuilt from a saved record before SetFilterForm copies it onto the controls.
    /// </summary>
    InventoryQuantityControlCriteria _searchCriteria;
    /// <summary>
    /// Backing list of saved filters shown in predefinedCriterialComboBox; Save, SaveAs and
    /// DeleteCriteria add, replace or remove entries so the combo box follows the stored records
    /// without a reload.
    /// </summary>
    ObservableCollection<ReportFilterCriteria> _reportFilterCriteria;
    /// <summary>
    /// Parties for a division other than the user's current one; LoadCustomerComboboxes fetches it
    /// only while it is still null and reuses it on later calls.
    /// </summary>
    ObservableCollection<Party> _partyCollection;
    /// <summary>
    /// Division picked in divisionComboBox, starting as the user's current division. The catalog,
    /// customer and location loaders compare it with UserContext.CurrentDivision to choose between
    /// cached lists and a fetch by division id.
    /// </summary>
    Division _division;
    /// <summary>
    /// _itemType and _inventoryOptionsDictionaryEnum are set from the controls in SearchData and
    /// restored from the selected result grid in MainDockWindowGroup_SelectionChanged.
    /// SetCreateOrderButton and CreateWorkOrderButton_Click read them, so they describe the tab on
    /// screen, which need not match the filter controls as they stand now.
    /// </summary>
    ItemType _itemType;
    InventoryOptionsDictionaryEnum _inventoryOptionsDictionaryEnum;
    /// <summary>
    /// Dock width of the navigation pane, stored when the criteria pane collapses and used, plus 8,
    /// when it expands again.
    /// </summary>
    double _oldDockSize;

    #endregion

    #region INITIALIZATION/SETUP METHODS

    public InventoryQuantityReport()
    {
      InitializeComponent();
    }


		/// <summary>
		/// Resolves the managers, creates an empty filter list and a reset criteria object, sets
		/// ReportGroupCode to "004" and seeds _division with the user's current division, all
		/// before base.Initialize is called. With _division seeded this way, the division-dependent
		/// loaders take their cached branch until another division is picked in divisionComboBox.
		/// </summary>
		public override void Initialize()
		{
			_reportFilterCriterialManager = ManagerFactory.GetInstance().GetManager<IReportFilterCriteriaManager>();
			_itemInventoryWorkSheetManager = ManagerFactory.GetInstance().GetManager<IItemInventoryWorkSheetManager>();
			_itemInventoryWorkSheetItemManager = ManagerFactory.GetInstance().GetManager<IItemInventoryWorkSheetItemManager>();
			_itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
			_itemQueryManager = ManagerFactory.GetInstance().GetManager<IItemQueryManager>();
			_reportTypeManager = ManagerFactory.GetInstance().GetManager<IReportTypeManager>();

			_reportFilterCriteria = new ObservableCollection<ReportFilterCriteria>();
			_searchCriteria = new InventoryQuantityControlCriteria();
			_searchCriteria.ResetAll();
			this.ReportGroupCode = "004";
			_division = this.UserContext.CurrentDivision;
			base.Initialize();
		}

		/// <summary>
		/// Each loader binds one group of filter controls to its source and sets display and sort
		/// paths. The catalog, customer and location loaders read _division as Initialize or
		/// DivisionComboBox_SelectionChanged last left it.
		/// </summary>
		protected override void LoadControlsData()
		{
			LoadCatalogComboBox();
			LoadClassComboboxes();
			LoadCustomerComboboxes();
			LoadDivisionComboBox();
			LoadInventoryQuantityComboBoxes();
			LoadItemTypeComboBoxes();
			LoadLocationSearchComboBoxes();
			LoadLocationTypeComboBox();
			LoadSearchComboBoxes();
			LoadPredefinedCriteriaComboBoxesData();
		}

    #endregion

    #region LOAD COMBO BOXES FOR DATA
    #region NAVIGATION PANE COMBOBOXES

    #region CATALOG SEARCH

    private void LoadCatalogComboBox() 
    {
      // The fetch branch runs when no division is set or a different one is. A null _division uses
      // the full cached catalog list, and any other division has its catalogs fetched by id. The
      // else branch, for the user's current division, also binds the cached CatalogList.
      if (_division == null || _division.Id != UserContext.CurrentDivision.Id)
      { 
        ICatalogManager catalogManager = ManagerFactory.GetInstance().GetManager<ICatalogManager>();
        ObservableCollection<Catalog> CatalogList = new ObservableCollection<Catalog>();
        
        if (_division != null)
        {
          // A null fetch result keeps the empty collection created above, so the box is bound to
          // no catalogs rather than to a null source.
          List<Catalog> _catalogList = catalogManager.FindAllByDivisionId(_division.Id);
          if (_catalogList != null)
          {
            CatalogList = new ObservableCollection<Catalog>(_catalogList);
          }
        }
        else
        {
          CatalogList = CachedData.CatalogList;
        }

        GenericUtil<Catalog>.LoadComboBoxCachedData(CatalogList,
                                                    this.catalogComboBox.ComboBox);
      }
      else
      {
        GenericUtil<Catalog>.LoadComboBoxCachedData(CachedData.CatalogList,
                                                  this.catalogComboBox.ComboBox);
      }
      this.catalogComboBox.DisplayMemberPath = "Name";
      // The box's item view is sorted by Name on top of the bound source. The category box is
      // disabled here and only CatalogComboBox_Changed enables it, once a catalog is picked.
      this.catalogComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
      this.catalogCategoriesComboBox.IsEnabled = false;
    }

    #endregion

    #region CLASS RANGE SEARCH

    private void LoadClassComboboxes()
    {
      // Both ends of the class range are bound to the same cached ItemClass list and sorted the
      // same way, so their indexes line up. CorrectSearchData and SetCriteria rely on that when
      // they order and collapse the range by index.
      System.Windows.Controls.ComboBox[] classComboBoxes = { this.itemClassRangeFromComboBox.ComboBox,
                                                             this.itemClassRangeToComboBox.ComboBox };
      GenericUtil<ItemClass>.LoadComboBoxCachedData(CachedData.ItemClassList,
                                                    classComboBoxes);

      this.itemClassRangeFromComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
      this.itemClassRangeFromComboBox.DisplayMemberPath = "Name";

      this.itemClassRangeToComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
      this.itemClassRangeToComboBox.DisplayMemberPath = "Name";
    }

    #endregion

    #region CUSTOMER SEARCH

    private void LoadCustomerComboboxes()
    { 
      // Returns at once while IsProcessing is set and leaves the current party lists in place, so
      // any reload requested while the flag is raised is skipped.
      if (IsProcessing)
      {
        return;
      }

      System.Windows.Controls.ComboBox[] customerComboBoxes = { this.customerRangeFromComboBox.ComboBox,
                                                                this.customerRangeToComboBox.ComboBox };
      ObservableCollection<Party> partyCollection = new ObservableCollection<Party>();

      // A division other than the current one takes its parties from _partyCollection, fetched
      // once by division id. With no division, CachedData.PartyActiveList is used, and the current
      // division uses CachedData.PartyFromCurrentDivisionList. The supplier check box then picks
      // the supplier or customer variant of the GenericUtil loader for that same source list.
      if (_division == null || _division.Id != UserContext.CurrentDivision.Id)
      {
        IPartyManager partyManager = ManagerFactory.GetInstance().GetManager<IPartyManager>();
        if (_division != null)
        {
          if (_partyCollection == null)
          {
            List<Party> processablePartyList = partyManager.FindByDivisionId(_division.Id);
            if (processablePartyList != null)
            {
              _partyCollection = new ObservableCollection<Party>(processablePartyList);
            }
          }
          partyCollection = _partyCollection;
        }
        else
        {
          partyCollection = CachedData.PartyActiveList;
        }

        if (supplierCheckBox.IsChecked.Value)
        {
          GenericUtil<Party>.LoadSupplierComboBoxCachedData(partyCollection,
                                                           customerComboBoxes);
        }
        else
        {
          GenericUtil<Party>.LoadCustomerComboBoxCachedData(partyCollection,
                                                            customerComboBoxes);
        }
      }
      else
      {
        if (supplierCheckBox.IsChecked.Value)
        {
          GenericUtil<Party>.LoadSupplierComboBoxCachedData(CachedData.PartyFromCurrentDivisionList,
                                                             customerComboBoxes);
        }
        else
        {
          GenericUtil<Party>.LoadCustomerComboBoxCachedData(CachedData.PartyFromCurrentDivisionList,
                                                             customerComboBoxes);
        }
      }
      this.customerRangeFromComboBox.DisplayMemberPath = "Name";
      this.customerRangeToComboBox.DisplayMemberPath = "Name";

      this.customerRangeFromComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
      this.customerRangeToComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));

      // The customer group list is rebound on every call, whatever the division or supplier mode,
      // and is shown and sorted by Description.
      System.Windows.Controls.ComboBox[] customerGroupComboBoxes = { this.customerGroupComboBox.ComboBox };
      GenericUtil<CustomerGroup>.LoadComboBoxCachedData(CachedData.CustomerGroupList,
                                                       customerGroupComboBoxes);

      this.customerGroupComboBox.DisplayMemberPath = "Description";
      this.customerGroupComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
    }
    #endregion

    #region DIVISION

    private void LoadDivisionComboBox()
    {
      System.Windows.Controls.ComboBox[] divisionComboBoxes = { this.divisionComboBox.ComboBox };
      GenericUtil<Lorrania.BusinessObjects.Division>.LoadComboBoxCachedData(CachedData.DivisionList,
                                                          divisionComboBoxes);
      this.divisionComboBox.DisplayMemberPath = "Name";
      this.divisionComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
    }
    #endregion

    #region INVENTORY QUANTITY CHECKBOX

    private void LoadInventoryQuantityComboBoxes()
    {
      // ItemsSource is cleared before it is reassigned so the box rebinds even when the same
      // dictionary instance is set again. Entries show their Value and yield their Key as
      // SelectedValue. SearchData, SetCriteria and SetCriteriaForSearchSave cast that key to
      // InventoryOptionsDictionaryEnum, and SetFilterForm sets it back by enum value.
      this.inventorySearchComboBox.ComboBox.ItemsSource = null;
      this.inventorySearchComboBox.ComboBox.ItemsSource = InventoryDictionary.InventoryOptionsDictionary;
      this.inventorySearchComboBox.DisplayMemberPath = "Value";
      this.inventorySearchComboBox.ComboBox.SelectedValuePath = "Key";
    }
    #endregion

    #region ITEM TYPE
    private void LoadItemTypeComboBoxes()
    {
      System.Windows.Controls.ComboBox[] itemTypeComboBoxes = { this.itemTypeComboBox.ComboBox };
      GenericUtil<ItemType>.LoadComboBoxCachedData(CachedData.ItemTypeList,
                                                   itemTypeComboBoxes);
      this.itemTypeComboBox.DisplayMemberPath = "Description";

      // SelectedValuePath is Description, but the code in this class reads and sets the item type
      // through SelectedItem, and SearchData stores the chosen type's Code on the result grid.
      this.itemTypeComboBox.ComboBox.SelectedValuePath = "Description";
    }


    #endregion

    #region LOCATION RANGE SEARCH
    private void LoadLocationSearchComboBoxes()
    {
      System.Windows.Controls.ComboBox[] locationComboBoxes = { this.locationRangeFromComboBox.ComboBox,
                                                                this.locationRangeToComboBox.ComboBox };

      // Same division rule as the catalog loader. A null _division uses CachedData.LocationList,
      // another division fetches its locations by id, and the current division uses
      // LocationFromCurrentDivisionList. Both ends show and sort by FullLocation, so their indexes
      // follow the same order.
      if (_division == null || _division.Id != UserContext.CurrentDivision.Id)
      {
        ILocationManager locationManager = ManagerFactory.GetInstance().GetManager<ILocationManager>();
        ObservableCollection<Location> locationList = new ObservableCollection<Location>();
        if (_division != null)
        {
          List<Location> _locationList = locationManager.FindAllByDivisionId(_division.Id);
          if (_locationList != null)
          {
            locationList = new ObservableCollection<Location>(_locationList);
          }
        }
        else
        {
          locationList = CachedData.LocationList;
        }

        GenericUtil<Location>.LoadComboBoxCachedData(locationList, locationComboBoxes);
      }
      else
      {
        GenericUtil<Location>.LoadComboBoxCachedData(CachedData.LocationFromCurrentDivisionList, locationComboBoxes);
      }

      this.locationRangeFromComboBox.DisplayMemberPath = "FullLocation";
      this.locationRangeToComboBox.DisplayMemberPath = "FullLocation";

      this.locationRangeFromComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("FullLocation", ListSortDirection.Ascending));
      this.locationRangeToComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("FullLocation", ListSortDirection.Ascending));
    }

    private void LoadLocationTypeComboBox()
    {
      // Raises IsProcessing while the list loads so handlers that test the flag return early, then
      // sets it to false whatever its value was before.
      IsProcessing = true;
      System.Windows.Controls.ComboBox[] locationComboBoxes = { this.locationTypeComboBox.ComboBox };
      GenericUtil<LocationType>.LoadComboBoxCachedData(CachedData.LocationTypeList, locationComboBoxes);
      this.locationTypeComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
      this.locationTypeComboBox.DisplayMemberPath = "Description";
      IsProcessing = false;
    }
    #endregion

    #region SORT OPTIONS SEARCH
    private void LoadSearchComboBoxes()
    {
      // All four sort boxes share one options dictionary, so each lists the same entries in the
      // same order. CorrectSearchData compares the boxes by index, and SetCriteria and
      // SetCriteriaForSearchSave cast each SelectedValue key to InventorySortOptionsEnum.
      this.sortByComboBox1.ComboBox.ItemsSource = InventoryDictionary.InventorySortOptionsDictionary;
      this.sortByComboBox1.DisplayMemberPath = "Value";
      this.sortByComboBox1.ComboBox.SelectedValuePath = "Key";

      this.sortByComboBox2.ComboBox.ItemsSource = InventoryDictionary.InventorySortOptionsDictionary;
      this.sortByComboBox2.DisplayMemberPath = "Value";
      this.sortByComboBox2.ComboBox.SelectedValuePath = "Key";

      this.sortByComboBox3.ComboBox.ItemsSource = InventoryDictionary.InventorySortOptionsDictionary;
      this.sortByComboBox3.DisplayMemberPath = "Value";
      this.sortByComboBox3.ComboBox.SelectedValuePath = "Key";

      this.sortByComboBox4.ComboBox.ItemsSource = InventoryDictionary.InventorySortOptionsDictionary;
      this.sortByComboBox4.DisplayMemberPath = "Value";
      this.sortByComboBox4.ComboBox.SelectedValuePath = "Key";

    }
    #endregion
    #endregion

    #region PREDEFINED CRITERIA COMBO BOX
    private void LoadPredefinedCriteriaComboBoxesData()
    {
      // Raises IsProcessing while the list is rebuilt. Filters are fetched by report type code
      // "004001" with the current division and user ids, the same code SetFilterCriteria stamps on
      // saved filters. A null result leaves the combo box unbound and _reportFilterCriteria as it
      // was.
      IsProcessing = true;
      this.predefinedCriterialComboBox.ItemsSource = null;

      if (_reportFilterCriterialManager != null)
      {
        List<ReportFilterCriteria> filterCriteria = _reportFilterCriterialManager.FindByCondition("004001", this.UserContext.CurrentDivision.Id, this.UserContext.CurrentUser.Id);

        if (filterCriteria != null)
        {
          _reportFilterCriteria = new ObservableCollection<ReportFilterCriteria>(filterCriteria);
          this.predefinedCriterialComboBox.ItemsSource = _reportFilterCriteria;
          this.predefinedCriterialComboBox.DisplayMemberPath = "ReportFilterName";
          predefinedCriterialComboBox.Sort("ReportFilterName", ListSortDirection.Ascending);
        }
      }
      IsProcessing = false;
    }

    #endregion    
    #endregion

    #region FORM CONTROL SET-UP
      
    protected override void SetupControls()
    {
      // Keeps IsProcessing up around the base setup and the default values.
      // SetControlDefaultValues lowers the flag itself partway through, so the inventory option
      // and sort defaults are applied with it off, and this method then clears it again.
      IsProcessing = true;
      base.SetupControls();

      SetControlDefaultValues();

      IsProcessing = false;
    }

    protected override void SetControlDefaultValues()
    {
      // Clears the replace option and the predefined filter selection before anything else, so the
      // reset form no longer points at a saved filter.
      this.replaceCurrentWindowCheckBox.IsChecked = false;
      this.predefinedCriterialComboBox.SelectedItem = null;

      IsProcessing = true;

      this.customerRangeRadioButton.IsChecked = true;
      this.customerRangeFromComboBox.ComboBox.SelectedIndex = 0;
      // Under IsProcessing the range radio is selected and the range spans the whole party list,
      // first index to the from list's last index. Both boxes are loaded from the same source, so
      // this covers every party. Clearing the supplier box under the flag keeps
      // SupplierCheckBox_Checked from reloading the lists.
      this.customerRangeToComboBox.ComboBox.SelectedIndex = this.customerRangeFromComboBox.ComboBox.Items.Count - 1;
      this.supplierCheckBox.IsChecked = false;

			IsProcessing = false;

			// Defaults are chosen by list position. Reordering InventoryOptionsDictionary or
			// InventorySortOptionsDictionary therefore changes which option each box starts on.
			this.inventorySearchComboBox.ComboBox.SelectedIndex = 1;
			this.sortByComboBox1.ComboBox.SelectedIndex = 1;
			this.sortByComboBox2.ComboBox.SelectedIndex = 6;
			this.sortByComboBox3.ComboBox.SelectedIndex = 0;
			this.sortByComboBox4.ComboBox.SelectedIndex = 0;


      // The category box stays disabled until a catalog is picked, and the group box is disabled
      // to match the customer range mode selected above.
      this.catalogComboBox.ComboBox.SelectedIndex = -1;
      this.catalogCategoriesComboBox.ComboBox.SelectedIndex = -1;
      this.catalogCategoriesComboBox.IsEnabled = false;

      this.itemClassRangeFromComboBox.ComboBox.SelectedIndex = -1;
      this.itemClassRangeToComboBox.ComboBox.SelectedIndex = -1;

      this.customerGroupRadioButton.IsChecked = false;
      this.customerGroupComboBox.ComboBox.SelectedIndex = -1;
      this.customerGroupComboBox.IsEnabled = false;
      
      this.divisionComboBox.ComboBox.SelectedItem = this.UserContext.CurrentDivision;

      this.exactMatchCheckBox.IsChecked = false;
      // The from part number box exposes its text through .TextBox, while the to box uses .Text
      // directly; every read and write of part numbers in this class follows that split.
      this.searchPartNumberFromTextBox.TextBox.Text = string.Empty;
      this.searchPartNumberToTextBox.Text = string.Empty;

      this.locationRangeFromComboBox.ComboBox.SelectedIndex = -1;
      this.locationRangeToComboBox.ComboBox.SelectedIndex = -1;
      this.locationTypeComboBox.ComboBox.SelectedIndex = -1;
    }

    protected override void SetControlsStatus()
    {
      // After the base status pass, forces the group and category boxes off and recomputes the
      // grid buttons from the selected result tab.
      base.SetControlsStatus();
      this.customerGroupComboBox.IsEnabled = false;
      this.catalogCategoriesComboBox.IsEnabled = false;  

      CheckButtonAbility();
    }
    #endregion

    #region CONTROL EVENTS
    #region NAVIGATION PANE COMBOBOXES

    #region PREDEFINED CRITERIA COMBO BOX
    private void PredefinedCriterialComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // A null selection, as after DeleteCriteria or SetControlDefaultValues clear the box, does
      // nothing. Otherwise the chosen record becomes FilterCriteria, and a fresh reset criteria
      // object is rebuilt from its numbered slots in the layout SetFilterCriteria writes.
      // IsProcessing is not tested here.
      LorraniaComboBox predefinedCriteriaComboBox = (LorraniaComboBox)e.OriginalSource;

      if (predefinedCriteriaComboBox.SelectedItem == null)
      {
        return;
      }

      FilterCriteria = predefinedCriteriaComboBox.SelectedItem as ReportFilterCriteria;
			_searchCriteria = new InventoryQuantityControlCriteria();
			_searchCriteria.ResetAll();

			try
			{
				// The .Value reads throw when a nullable key has no value. That error, and any
				// failed conversion below, goes to the catch, which shows the open-filter error
				// with the exception text.
				_searchCriteria.ReportFilterCriteriaPK = FilterCriteria.ReportFilterCriteriaPK;
				_searchCriteria.FilterName = FilterCriteria.ReportFilterName;
				_searchCriteria.DivisionPK = FilterCriteria.DivisionFK.Value;
				_searchCriteria.ReportTypePK = FilterCriteria.ReportTypeFK.Value;
				_searchCriteria.PublicSearch = FilterCriteria.PublicFlag.Value;
				_searchCriteria.UserPK = FilterCriteria.UserFK.Value;

				//GENERAL SEARCH
				if (Convert.ToInt32(FilterCriteria.Criteria01) > 0)
				{
					// Object slots hold ids as text. "0" marks an unset criterion and is skipped,
					// and Convert.ToInt32 of a null slot also gives 0, so the value ResetAll gave
					// is kept. A positive id is looked up in the cached list; parties and
					// locations use the all-division lists. An id missing from the cache sets the
					// property to null, and SetFilterForm's .Id reads then throw inside this try.
					_searchCriteria.Catalog = CachedData.CatalogList.Where(c => c.Id == Convert.ToInt32(FilterCriteria.Criteria01)).FirstOrDefault();
				}
				if (Convert.ToInt32(FilterCriteria.Criteria02) > 0)
				{
					_searchCriteria.CatalogCategory = CachedData.CatalogCategoryList.Where(cc => cc.Id == Convert.ToInt32(FilterCriteria.Criteria02)).FirstOrDefault();
				}
				if (Convert.ToInt32(FilterCriteria.Criteria03) > 0)
				{
					_searchCriteria.ItemClassRangeFrom = CachedData.ItemClassList.Where(ic => ic.Id == Convert.ToInt32(FilterCriteria.Criteria03)).FirstOrDefault();
				}
				if (Convert.ToInt32(FilterCriteria.Criteria04) > 0)
				{
					_searchCriteria.ItemClassRangeTo = CachedData.ItemClassList.Where(ic => ic.Id == Convert.ToInt32(FilterCriteria.Criteria04)).FirstOrDefault();
				}
				if (Convert.ToInt32(FilterCriteria.Criteria05) > 0)
				{
					_searchCriteria.CustomerGroup = CachedData.CustomerGroupList.Where(cg => cg.Id == Convert.ToInt32(FilterCriteria.Criteria05)).FirstOrDefault();
				}
				if (Convert.ToInt32(FilterCriteria.Criteria06) > 0)
				{
					_searchCriteria.CustomerRangeFrom = CachedData.PartyList.Where(p => p.Id == Convert.ToInt32(FilterCriteria.Criteria06)).FirstOrDefault();
				}
				if (Convert.ToInt32(FilterCriteria.Criteria07) > 0)
				{
					_searchCriteria.CustomerRangeTo = CachedData.PartyList.Where(p => p.Id == Convert.ToInt32(FilterCriteria.Criteria07)).FirstOrDefault();
				}
				if (Convert.ToInt32(FilterCriteria.Criteria08) > 0)
				{
					_searchCriteria.Division = CachedData.DivisionList.Where(d => d.Id == Convert.ToInt32(FilterCriteria.Criteria08)).FirstOrDefault();
				}
				// Enum slots hold the member name written by ToString in SetFilterCriteria.
				// Renaming an InventoryOptionsDictionaryEnum or InventorySortOptionsEnum member
				// therefore makes existing saved filters fail to parse and end in the error
				// dialog.
				_searchCriteria.InventoryOptionsDictionaryEnum = (InventoryOptionsDictionaryEnum)Enum.Parse(typeof(InventoryOptionsDictionaryEnum), FilterCriteria.Criteria09);
				_searchCriteria.ItemRangeFrom = FilterCriteria.Criteria10;
				_searchCriteria.ItemRangeTo = FilterCriteria.Criteria11;
				if (Convert.ToInt32(FilterCriteria.Criteria12) > 0)
				{
					_searchCriteria.ItemType = CachedData.ItemTypeList.Where(l => l.Id == Convert.ToInt32(FilterCriteria.Criteria12)).FirstOrDefault();
				}
				// Boolean slots hold "True" or "False" from bool.ToString; Convert.ToBoolean of a
				// null slot gives false.
				_searchCriteria.ExactMatch = Convert.ToBoolean(FilterCriteria.Criteria13);

				if (Convert.ToInt32(FilterCriteria.Criteria14) > 0)
				{
					_searchCriteria.LocationRangeFrom = CachedData.LocationList.Where(l => l.Id == Convert.ToInt32(FilterCriteria.Criteria14)).FirstOrDefault();
				}
				if (Convert.ToInt32(FilterCriteria.Criteria15) > 0)
				{
					_searchCriteria.LocationRangeTo = CachedData.LocationList.Where(l => l.Id == Convert.ToInt32(FilterCriteria.Criteria15)).FirstOrDefault();
				}
				if (Convert.ToInt32(FilterCriteria.Criteria16) > 0)
				{
					_searchCriteria.LocationType = CachedData.LocationTypeList.Where(l => l.Id == Convert.ToInt32(FilterCriteria.Criteria16)).FirstOrDefault();
				}
				_searchCriteria.SearchByCustomerGroup = Convert.ToBoolean(FilterCriteria.Criteria17);
				_searchCriteria.SearchByCustomerRange = Convert.ToBoolean(FilterCriteria.Criteria18);
				_searchCriteria.InventorySortOptionsEnumOne = (InventorySortOptionsEnum)Enum.Parse(typeof(InventorySortOptionsEnum), FilterCriteria.Criteria19);
				_searchCriteria.InventorySortOptionsEnumTwo = (InventorySortOptionsEnum)Enum.Parse(typeof(InventorySortOptionsEnum), FilterCriteria.Criteria20);
				_searchCriteria.InventorySortOptionsEnumThree = (InventorySortOptionsEnum)Enum.Parse(typeof(InventorySortOptionsEnum), FilterCriteria.Criteria21);
				_searchCriteria.InventorySortOptionsEnumFour = (InventorySortOptionsEnum)Enum.Parse(typeof(InventorySortOptionsEnum), FilterCriteria.Criteria22);
				_searchCriteria.Supplier = Convert.ToBoolean(FilterCriteria.Criteria23);

				// SetFilterForm runs inside the try, so an error while pushing values onto the
				// controls also ends in the error dialog rather than escaping the handler.
				SetFilterForm();
			}
			catch (Exception ex)
			{
				Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableToOpenReportFilterCriteriaErrorDialogMessage", ex.ToString()));
			}
		}

    protected override void SetFilterForm()
    {
      // Copies _searchCriteria onto the controls. Every object criterion is read through .Id
      // without a null check, so each must be non-null. Id 0 clears the matching combo box. Any
      // other id selects that object, and the selection only takes if the object is found among
      // the box's items.
      if (_searchCriteria.Catalog.Id != 0)
      {
        this.catalogComboBox.ComboBox.SelectedItem = _searchCriteria.Catalog;
      }
      else
      {
        this.catalogComboBox.ComboBox.SelectedItem = null;
      }

      if (_searchCriteria.CatalogCategory.Id != 0)
      {
        this.catalogCategoriesComboBox.ComboBox.SelectedItem = _searchCriteria.CatalogCategory;
      }
      else
      {
        this.catalogCategoriesComboBox.ComboBox.SelectedItem = null;
      }

      if (_searchCriteria.ItemClassRangeFrom.Id != 0)
      {
        this.itemClassRangeFromComboBox.ComboBox.SelectedItem = _searchCriteria.ItemClassRangeFrom;
      }
      else
      {
        this.itemClassRangeFromComboBox.ComboBox.SelectedItem = null;
      }

      if (_searchCriteria.ItemClassRangeTo.Id != 0)
      {
        this.itemClassRangeToComboBox.ComboBox.SelectedItem = _searchCriteria.ItemClassRangeTo;
      }
      else
      {
        this.itemClassRangeToComboBox.ComboBox.SelectedItem = null;
      }

      // The supplier box is set before the party selections, and the range radio's label is
      // switched to match, as SupplierCheckBox_Checked does.
      this.supplierCheckBox.IsChecked = _searchCriteria.Supplier;

      if (supplierCheckBox.IsChecked.Value)
      {
        this.customerRangeRadioButton.Content = LorraniaGUILanguage.GetGUIText("Common", "SupplierRange");
      }
      else
      {
        this.customerRangeRadioButton.Content = LorraniaGUILanguage.GetGUIText("Common", "CustomerRange");
      }

      if (_searchCriteria.CustomerGroup.Id != 0)
      {
        this.customerGroupComboBox.ComboBox.SelectedItem = _searchCriteria.CustomerGroup;
      }
      else
      {
        this.customerGroupComboBox.ComboBox.SelectedItem = null;
      }
      if (_searchCriteria.CustomerRangeFrom.Id != 0)
      {
        this.customerRangeFromComboBox.ComboBox.SelectedItem = _searchCriteria.CustomerRangeFrom;
      }
      else
      {
        this.customerRangeFromComboBox.ComboBox.SelectedItem = null;
      }
      if (_searchCriteria.CustomerRangeTo.Id != 0)
      {
        this.customerRangeToComboBox.ComboBox.SelectedItem = _searchCriteria.CustomerRangeTo;
      }
      else
      {
        this.customerRangeToComboBox.ComboBox.SelectedItem = null;
      }

      this.exactMatchCheckBox.IsChecked = _searchCriteria.ExactMatch;
      this.searchPartNumberFromTextBox.TextBox.Text = _searchCriteria.ItemRangeFrom;
      this.searchPartNumberToTextBox.Text = _searchCriteria.ItemRangeTo;

      if (_searchCriteria.ItemType.Id != 0)
      {
        this.itemTypeComboBox.ComboBox.SelectedItem = _searchCriteria.ItemType;
      }
      else
      {
        this.itemTypeComboBox.ComboBox.SelectedItem = null;
      }

      if (_searchCriteria.LocationRangeFrom.Id != 0)
      {
        this.locationRangeFromComboBox.ComboBox.SelectedItem = _searchCriteria.LocationRangeFrom;
      }
      else
      {
        this.locationRangeFromComboBox.ComboBox.SelectedItem = null;
      }
      if (_searchCriteria.LocationRangeTo.Id != 0)
      {
        this.locationRangeToComboBox.ComboBox.SelectedItem = _searchCriteria.LocationRangeTo;
      }
      else
      {
        this.locationRangeToComboBox.ComboBox.SelectedItem = null;
      }
      if (_searchCriteria.LocationType.Id != 0)
      {
        this.locationTypeComboBox.ComboBox.SelectedItem = _searchCriteria.LocationType;
      }
      else
      {
        this.locationTypeComboBox.ComboBox.SelectedItem = null;
      }

      // The mode flags go through Convert.ToBoolean. The inventory and sort boxes are set by
      // SelectedValue, which matches their dictionary keys against the restored enum values.
      this.customerGroupRadioButton.IsChecked = Convert.ToBoolean(_searchCriteria.SearchByCustomerGroup);
      this.customerRangeRadioButton.IsChecked = Convert.ToBoolean(_searchCriteria.SearchByCustomerRange);
      this.inventorySearchComboBox.ComboBox.SelectedValue = _searchCriteria.InventoryOptionsDictionaryEnum;
      this.sortByComboBox1.ComboBox.SelectedValue = _searchCriteria.InventorySortOptionsEnumOne;
      this.sortByComboBox2.ComboBox.SelectedValue = _searchCriteria.InventorySortOptionsEnumTwo;
      this.sortByComboBox3.ComboBox.SelectedValue = _searchCriteria.InventorySortOptionsEnumThree;
      this.sortByComboBox4.ComboBox.SelectedValue = _searchCriteria.InventorySortOptionsEnumFour;

      // The public flag is taken from FilterCriteria itself rather than from _searchCriteria, and
      // FilterName takes the restored record's name.
      this.publicCheckBox.IsChecked = FilterCriteria.PublicFlag.Value;
      FilterName = _searchCriteria.FilterName;
    }

    private void CatalogComboBox_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
    {
      // Only a real selection enables the category box and reloads it; clearing the catalog leaves
      // the category box as it was.
      if (this.catalogComboBox.ComboBox.SelectedIndex > -1)
      {
        Catalog catalog = this.catalogComboBox.ComboBox.SelectedItem as Catalog;
        this.catalogCategoriesComboBox.IsEnabled = true;
        LoadCatalogCatagoriesComboBoxes(catalog.Id);
      }
    }

    private void LoadCatalogCatagoriesComboBoxes(int catalogCategoryID)
    {
      // Rebinds the category list to the cached categories whose CatalogFK equals the id passed
      // in, which is the selected catalog's Id, sorted by Name. Clearing ItemsSource first drops
      // the old category selection.
      this.catalogCategoriesComboBox.ComboBox.ItemsSource = null;
      this.catalogCategoriesComboBox.ComboBox.ItemsSource = CachedData.CatalogCategoryList.Where(c => c.CatalogFK == catalogCategoryID).ToList();
      this.catalogCategoriesComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
      this.catalogCategoriesComboBox.DisplayMemberPath = "Name";
    }

    private void DivisionComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // Stores the new division and reloads the three division-dependent lists. Then, under
      // IsProcessing, the customer range spans the first to last party of the reloaded list.
      _division = this.divisionComboBox.ComboBox.SelectedItem as Division;

      LoadCatalogComboBox();
      LoadCustomerComboboxes();
      LoadLocationSearchComboBoxes();

      IsProcessing = true;
      this.customerRangeFromComboBox.ComboBox.SelectedIndex = 0;
      this.customerRangeToComboBox.ComboBox.SelectedIndex = this.customerRangeToComboBox.ComboBox.Items.Count - 1;
      IsProcessing = false;
    }

    private void CustomerRangeRadioButton_Checked(object sender, RoutedEventArgs e)
    {
      // Switching to range mode reloads the party lists (skipped while IsProcessing is set),
      // disables and clears the group box, spans the full party range and re-enables the supplier
      // option.
      if (this.customerRangeRadioButton.IsChecked == true)
      {
        LoadCustomerComboboxes();
        this.customerGroupComboBox.IsEnabled = false;
        this.customerGroupComboBox.ComboBox.SelectedIndex = -1;
        this.customerRangeFromComboBox.IsEnabled = true;
        this.customerRangeToComboBox.IsEnabled = true;
        this.customerRangeFromComboBox.ComboBox.SelectedIndex = 0;
        this.customerRangeToComboBox.ComboBox.SelectedIndex = this.customerRangeToComboBox.ComboBox.Items.Count - 1;

        this.supplierCheckBox.IsEnabled = true;
      }
    }

    private void CustomerGroupRadioButton_Checked(object sender, RoutedEventArgs e)
    {
      // Group mode enables the group box at its first entry and clears both range ends. The
      // supplier box is cleared and disabled under IsProcessing so SupplierCheckBox_Checked does
      // not reload the party lists for this change.
      if (this.customerGroupRadioButton.IsChecked == true)
      {
        this.customerGroupComboBox.IsEnabled = true;
        this.customerGroupComboBox.ComboBox.SelectedIndex = 0;
        this.customerRangeFromComboBox.IsEnabled = false;
        this.customerRangeToComboBox.IsEnabled = false;
        this.customerRangeFromComboBox.ComboBox.SelectedIndex = -1;
        this.customerRangeToComboBox.ComboBox.SelectedIndex = -1;
        IsProcessing = true;
        this.supplierCheckBox.IsChecked = false;
        this.supplierCheckBox.IsEnabled = false;
        IsProcessing = false;
      }
    }

    private void SupplierCheckBox_Checked(object sender, RoutedEventArgs e)
    {
      // Ignored while IsProcessing is set. Otherwise it reloads the parties in the new mode and
      // selects first and last only when the lists have entries. It also relabels the range radio
      // to Supplier or Customer range.
      if (IsProcessing)
      {
        return;
      }

      LoadCustomerComboboxes();

      if (this.customerRangeFromComboBox.ComboBox.Items.Count > 0)
      {
        this.customerRangeFromComboBox.ComboBox.SelectedIndex = 0;
      }
      if (this.customerRangeToComboBox.ComboBox.Items.Count > 0)
      {
        this.customerRangeToComboBox.ComboBox.SelectedIndex = this.customerRangeToComboBox.ComboBox.Items.Count - 1;
      }

      if (supplierCheckBox.IsChecked.Value)
      {
        this.customerRangeRadioButton.Content = LorraniaGUILanguage.GetGUIText("Common", "SupplierRange");
      }
      else
      {
        this.customerRangeRadioButton.Content = LorraniaGUILanguage.GetGUIText("Common", "CustomerRange");
      }
    }
    #endregion
    #endregion

    #region DATA GRID
    protected override bool ValidateSearchData()
    {
      // Only exact-match searches are checked. The from text must match an existing part number;
      // otherwise an error is shown, focus returns to the box and the search stops with false.
      if (exactMatchCheckBox.IsChecked.Value)
      {
        Item currentitem = _itemManager.FindByPartNumber(searchPartNumberFromTextBox.TextBox.Text);
        if (currentitem == null)
        {
          Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoItemDialogMessage1"));
          searchPartNumberFromTextBox.Focus();
          return false;
        }
      }

      return true;
    }

    protected override void DisplayResult(object resultData)
    {
      // ShowDockWindow builds the grid tab and places it in mainDockWindowGroup. Here the same
      // window gets a Closing handler and is recorded in DockWindows, appended unless the replace
      // box is checked.
      DataTable displayData = resultData as DataTable;
      DockWindow = ShowDockWindow(displayData);
      DockWindow.Closing += new CancelSourceRoutedEventHandler(DockWindow_Closing);

      if (!replaceCurrentWindowCheckBox.IsChecked.Value)
      {
        // Add LorraniaDockWindow to mainDockWindow
        DockWindows.Add(DockWindow);
      }
      else
      {
        // Remove LorraniaDockWindow from mainDockWindow
        int dockWindowIndex = -1;

        // In replace mode the first DockWindows entry flagged IsSelected is swapped for the new
        // window, so [A, B, C] with B selected becomes [A, new, C]. With none flagged the last
        // entry is swapped, and an empty list gets the window appended.
        for (int i = 0; i < DockWindows.Count; i++)
        {
          if (DockWindows[i].IsSelected)
          {
            dockWindowIndex = i;
            break;
          }
        }

        if (dockWindowIndex != -1)
        {
          DockWindows.RemoveAt(dockWindowIndex);
          DockWindows.Insert(dockWindowIndex, DockWindow);
        }
        else if (DockWindows.Count > 0)
        {
          dockWindowIndex = DockWindows.Count - 1;
          DockWindows.RemoveAt(dockWindowIndex);
          DockWindows.Insert(dockWindowIndex, DockWindow);
        }
        else
        {
          DockWindows.Add(DockWindow);
        }
      }
      CheckButtonAbility();
    }

    private void DockWindow_Closing(object sender, CancelSourceRoutedEventArgs e)
    {
      // Sets CloseChildWindow, removes the closing window from mainDockWindowGroup and selects the
      // tab before it. Closing index 2 selects 1, and closing index 0 gives -1, which is clamped
      // to 0. A window not found also leaves -1 and is clamped to 0.
      CloseChildWindow = true;
      DockWindow = sender as LorraniaDockWindow;

      int dockWindowIndex = this.mainDockWindowGroup.Items.IndexOf(DockWindow);
      if (dockWindowIndex >= 0)
      {
        this.mainDockWindowGroup.Items.RemoveAt(dockWindowIndex);
        dockWindowIndex--;
      }
      if (dockWindowIndex < 0)
      {
        dockWindowIndex = 0;
      }

      this.mainDockWindowGroup.SelectedIndex = dockWindowIndex;
      CheckButtonAbility();
    }

    private void CheckButtonAbility()
    {
      // With result windows, the selected grid's table decides. Rows enable print, worksheet and
      // adjust; no rows disables those and work order creation. A missing table returns without
      // touching the buttons. This method only ever disables createWorkOrderButton, and
      // SetCreateOrderButton is the only place that enables it.
      if (DockWindows.Count > 0)
      {
        DataTable currentTable = GetDataTable();

        if (currentTable == null)
        {
          return;
        }

        if (currentTable.Rows.Count > 0)
        {
          this.printButton.IsEnabled = true;
          this.inventoryWorksheetButton.IsEnabled = true;
          this.adjustInventoryButton.IsEnabled = true;
        }
        else
        {
          this.printButton.IsEnabled = false;
          this.inventoryWorksheetButton.IsEnabled = false;
          this.adjustInventoryButton.IsEnabled = false;
          this.createWorkOrderButton.IsEnabled = false;
        }
      }
      else
      {
        this.printButton.IsEnabled = false;
        this.inventoryWorksheetButton.IsEnabled = false;
        this.adjustInventoryButton.IsEnabled = false;
        this.createWorkOrderButton.IsEnabled = false;
      }
    }

    protected override object SearchData()
    {
      // The item type and inventory option are captured first so ShowDockWindow can stamp them on
      // the new grid. SetCriteria then corrects the controls and copies them into _searchCriteria,
      // which FindByCondition receives.
      _itemType = this.itemTypeComboBox.ComboBox.SelectedItem as ItemType;
      _inventoryOptionsDictionaryEnum = (InventoryOptionsDictionaryEnum)this.inventorySearchComboBox.ComboBox.SelectedValue;

      SetCriteria();
      return _itemQueryManager.FindByCondition(_searchCriteria);
    }

    private void SetCriteria()
    {
      // CorrectSearchData runs first so swapped or half-set ranges and duplicate sorts are fixed
      // on the controls before they are read, and ResetAll then clears the previous search. A
      // range's to end is copied only when its index differs from the from end, so class index 3
      // to 3 leaves the to criterion at its reset value.
      CorrectSearchData();
      _searchCriteria.ResetAll();

      if (this.catalogComboBox.ComboBox.SelectedIndex > -1)
      {
        _searchCriteria.Catalog = this.catalogComboBox.ComboBox.SelectedItem as Catalog;
        if (this.catalogCategoriesComboBox.ComboBox.SelectedIndex > -1)
        {
          _searchCriteria.CatalogCategory = this.catalogCategoriesComboBox.ComboBox.SelectedItem as CatalogCategory;
        }
      }

      if (this.itemClassRangeFromComboBox.ComboBox.SelectedIndex > -1)
      {
        _searchCriteria.ItemClassRangeFrom = this.itemClassRangeFromComboBox.ComboBox.SelectedItem as ItemClass;
        if (this.itemClassRangeToComboBox.ComboBox.SelectedIndex > -1 && this.itemClassRangeFromComboBox.ComboBox.SelectedIndex != this.itemClassRangeToComboBox.ComboBox.SelectedIndex)
        {
          _searchCriteria.ItemClassRangeTo = this.itemClassRangeToComboBox.ComboBox.SelectedItem as ItemClass;
        }
      }
      if (this.customerGroupComboBox.ComboBox.SelectedIndex > -1)
      {
        _searchCriteria.CustomerGroup = this.customerGroupComboBox.ComboBox.SelectedItem as CustomerGroup;
      }
      if (this.customerRangeFromComboBox.ComboBox.SelectedIndex > -1)
      {
        _searchCriteria.CustomerRangeFrom = this.customerRangeFromComboBox.ComboBox.SelectedItem as Party;
        if (this.customerRangeToComboBox.ComboBox.SelectedIndex > -1 && this.customerRangeFromComboBox.ComboBox.SelectedIndex != this.customerRangeToComboBox.ComboBox.SelectedIndex)
        {
          _searchCriteria.CustomerRangeTo = this.customerRangeToComboBox.ComboBox.SelectedItem as Party;
        }
      }
      _searchCriteria.Supplier = this.supplierCheckBox.IsChecked.Value;

      if (this.divisionComboBox.ComboBox.SelectedIndex > -1)
      {
        _searchCriteria.Division = this.divisionComboBox.ComboBox.SelectedItem as Division;
      }

      _searchCriteria.InventoryOptionsDictionaryEnum = (InventoryOptionsDictionaryEnum)this.inventorySearchComboBox.ComboBox.SelectedValue;

      // Part numbers are trimmed. The to text is copied together with the from text, and
      // CorrectSearchData has already emptied it when the from box is empty, both texts match, or
      // exact match is on.
      if (this.searchPartNumberFromTextBox.TextBox.Text != string.Empty)
      {
        _searchCriteria.ItemRangeFrom = this.searchPartNumberFromTextBox.TextBox.Text.Trim();
        _searchCriteria.ItemRangeTo = this.searchPartNumberToTextBox.Text.Trim();
      }
      if (this.itemTypeComboBox.ComboBox.SelectedIndex > -1)
      {
        _searchCriteria.ItemType = this.itemTypeComboBox.ComboBox.SelectedItem as ItemType;
      }
      _searchCriteria.ExactMatch = exactMatchCheckBox.IsChecked.Value;

      if (this.locationRangeFromComboBox.ComboBox.SelectedIndex > -1)
      {
        _searchCriteria.LocationRangeFrom = this.locationRangeFromComboBox.ComboBox.SelectedItem as Location;
        if (this.locationRangeToComboBox.ComboBox.SelectedIndex > -1 && this.locationRangeFromComboBox.ComboBox.SelectedIndex != this.locationRangeToComboBox.ComboBox.SelectedIndex)
        {
          _searchCriteria.LocationRangeTo = this.locationRangeToComboBox.ComboBox.SelectedItem as Location;
        }
      }
      if (this.locationTypeComboBox.ComboBox.SelectedIndex > -1)
      {
        _searchCriteria.LocationType = this.locationTypeComboBox.ComboBox.SelectedItem as LocationType;
      }

      // Every sort box has a selection by now, because CorrectSearchData fills unset boxes and
      // replaces duplicates with None before this point.
      _searchCriteria.InventorySortOptionsEnumOne = (InventorySortOptionsEnum)this.sortByComboBox1.ComboBox.SelectedValue;
      _searchCriteria.InventorySortOptionsEnumTwo = (InventorySortOptionsEnum)this.sortByComboBox2.ComboBox.SelectedValue;
      _searchCriteria.InventorySortOptionsEnumThree = (InventorySortOptionsEnum)this.sortByComboBox3.ComboBox.SelectedValue;
      _searchCriteria.InventorySortOptionsEnumFour = (InventorySortOptionsEnum)this.sortByComboBox4.ComboBox.SelectedValue;
    }

    private LorraniaDockWindow ShowDockWindow(DataTable displayData)
    {
      // Builds a read-only grid over the table's DefaultView. VariableOne holds the search's item
      // type code and is left unset when no type was chosen; VariableTwo holds the inventory
      // option's name. Columns are added in a fixed order through the running columnIndex.
      int columnIndex = 0;

      LorraniaDataGrid dataGrid = new LorraniaDataGrid();
			// Each column move saves the grid's preferences through SaveUserPreferences.
			dataGrid.ColumnDisplayIndexChanged += new EventHandler<DataGridColumnEventArgs>(DataGrid_ColumnDisplayIndexChanged);
			dataGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
      dataGrid.VerticalAlignment = VerticalAlignment.Stretch;
      dataGrid.Margin = new Thickness(10, 10, 10, 10);
      dataGrid.ItemsSource = displayData.DefaultView;

      if (_itemType != null)
      {
        dataGrid.VariableOne = _itemType.Code;
      }
      dataGrid.VariableTwo = _inventoryOptionsDictionaryEnum.ToString();

      dataGrid.Columns.Clear();

			LorraniaDataGridTextColumn textColumn1 = new LorraniaDataGridTextColumn();
      // The first column's header follows the supplier check box when the grid is built, while its
      // binding is Party_Name in both modes.
      if (supplierCheckBox.IsChecked.Value)
      {
        textColumn1.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Supplier"));
      }
      else
      {
        textColumn1.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Customer"));
      }

			textColumn1.ColumnMode = Lorrania.Controls.ColumnMode.NotForEdit;
      textColumn1.Binding = new Binding("Party_Name");
      textColumn1.Width = DataGridLength.Auto;

      dataGrid.Columns.Insert(columnIndex, textColumn1);
      columnIndex++;

      LorraniaDataGridTextColumn textColumn2 = new LorraniaDataGridTextColumn();
			textColumn2.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
			textColumn2.ColumnMode = Lorrania.Controls.ColumnMode.NotForEdit;
      textColumn2.Binding = new Binding("Item_PartNumber");
      textColumn2.Width = DataGridLength.Auto;

      dataGrid.Columns.Insert(columnIndex, textColumn2);
      columnIndex++;

      LorraniaDataGridTextColumn textColumn3 = new LorraniaDataGridTextColumn();
      textColumn3.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Revision"));
			textColumn3.ColumnMode = Lorrania.Controls.ColumnMode.NotForEdit;
      textColumn3.Binding = new Binding("Item_Revision");
      textColumn3.Width = DataGridLength.Auto;

      dataGrid.Columns.Insert(columnIndex, textColumn3);
      columnIndex++;

      LorraniaDataGridTextColumn textColumn4 = new LorraniaDataGridTextColumn();
      textColumn4.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ItemDescription"));
			textColumn4.ColumnMode = Lorrania.Controls.ColumnMode.NotForEdit;
      textColumn4.Binding = new Binding("Item_Description");
      textColumn4.Width = DataGridLength.Auto;

      dataGrid.Columns.Insert(columnIndex, textColumn4);
      columnIndex++;

      LorraniaDataGridTextColumn textColumn5 = new LorraniaDataGridTextColumn();
      textColumn5.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ItemType"));
			textColumn5.ColumnMode = Lorrania.Controls.ColumnMode.NotForEdit;
      textColumn5.Binding = new Binding("ItemType_Description");
      textColumn5.Width = DataGridLength.Auto;

      dataGrid.Columns.Insert(columnIndex, textColumn5);
      columnIndex++;

      // Measure columns for stock size come next, then decimal columns for quantities and item
      // limits. Each Binding path names a column of the DataTable returned by the query, with
      // prefixes such as Item_, ItemInventory_ and Location_.
      LorraniaDataGridMeasureColumn measureColumn1 = new LorraniaDataGridMeasureColumn();
      measureColumn1.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StockWidth"));
			measureColumn1.ColumnMode = Lorrania.Controls.ColumnMode.NotForEdit;
      measureColumn1.Binding = new Binding("Item_StockWidth");
      measureColumn1.Width = DataGridLength.Auto;

      dataGrid.Columns.Insert(columnIndex, measureColumn1);
      columnIndex++;

      LorraniaDataGridMeasureColumn measureColumn2 = new LorraniaDataGridMeasureColumn();
      measureColumn2.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StockLength"));
			measureColumn2.ColumnMode = Lorrania.Controls.ColumnMode.NotForEdit;
      measureColumn2.Binding = new Binding("Item_StockLength");
      measureColumn2.Width = DataGridLength.Auto;

      dataGrid.Columns.Insert(columnIndex, measureColumn2);
      columnIndex++;

      LorraniaDataGridDecimalColumn decimalColumn1 = new LorraniaDataGridDecimalColumn();
      decimalColumn1.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LocationQuantity"));
			decimalColumn1.ColumnMode = Lorrania.Controls.ColumnMode.NotForEdit;
      decimalColumn1.Binding = new Binding("ItemInventoryLocation_Quantity");
      decimalColumn1.Width = DataGridLength.Auto;

      dataGrid.Columns.Insert(columnIndex, decimalColumn1);
      columnIndex++;

      LorraniaDataGridDecimalColumn decimalColumn2 = new LorraniaDataGridDecimalColumn();
      decimalColumn2.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Demand"));
			decimalColumn2.ColumnMode = Lorrania.Controls.ColumnMode.NotForEdit;
      decimalColumn2.Binding = new Binding("ItemInventory_QuantityDemand");
      decimalColumn2.Width = DataGridLength.Auto;

      dataGrid.Columns.Insert(columnIndex, decimalColumn2);
      columnIndex++;

			LorraniaDataGridDecimalColumn decimalColumn3 = new LorraniaDataGridDecimalColumn();
      decimalColumn3.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ItemQuantity"));
			decimalColumn3.ColumnMode = Lorrania.Controls.ColumnMode.NotForEdit;
      decimalColumn3.Binding = new Binding("ItemInventory_QuantityOnHand");
      decimalColumn3.Width = DataGridLength.Auto;

      dataGrid.Columns.Insert(columnIndex, decimalColumn3);
      columnIndex++;

      LorraniaDataGridDecimalColumn decimalColumn4 = new LorraniaDataGridDecimalColumn();
      decimalColumn4.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WIP"));
			decimalColumn4.ColumnMode = Lorrania.Controls.ColumnMode.NotForEdit;
      decimalColumn4.Binding = new Binding("ItemInventory_QuantityWorkInProcess");
      decimalColumn4.Width = DataGridLength.Auto;

      dataGrid.Columns.Insert(columnIndex, decimalColumn4);
      columnIndex++;

      LorraniaDataGridDecimalColumn decimalColumn5 = new LorraniaDataGridDecimalColumn();
      decimalColumn5.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Ordered"));
			decimalColumn5.ColumnMode = Lorrania.Controls.ColumnMode.NotForEdit;
      decimalColumn5.Binding = new Binding("ItemInventory_QuantityOrdered");
      decimalColumn5.Width = DataGridLength.Auto;

      dataGrid.Columns.Insert(columnIndex, decimalColumn5);
      columnIndex++;

      LorraniaDataGridDecimalColumn decimalColumn6 = new LorraniaDataGridDecimalColumn();
      decimalColumn6.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MaximumOnHand"));
			decimalColumn6.ColumnMode = Lorrania.Controls.ColumnMode.NotForEdit;
      decimalColumn6.Binding = new Binding("Item_MaximumQuantityOnHand");
      decimalColumn6.Width = DataGridLength.Auto;

      dataGrid.Columns.Insert(columnIndex, decimalColumn6);
      columnIndex++;

      LorraniaDataGridDecimalColumn decimalColumn7 = new LorraniaDataGridDecimalColumn();
      decimalColumn7.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MinimumOrder"));
			decimalColumn7.ColumnMode = Lorrania.Controls.ColumnMode.NotForEdit;
      decimalColumn7.Binding = new Binding("Item_MinimumQuantityOrder");
      decimalColumn7.Width = DataGridLength.Auto;

      dataGrid.Columns.Insert(columnIndex, decimalColumn7);
      columnIndex++;

      LorraniaDataGridDecimalColumn decimalColumn8 = new LorraniaDataGridDecimalColumn();
      decimalColumn8.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ReorderPoint"));
			decimalColumn8.ColumnMode = Lorrania.Controls.ColumnMode.NotForEdit;
      decimalColumn8.Binding = new Binding("Item_ReorderPoint");
      decimalColumn8.Width = DataGridLength.Auto;

      dataGrid.Columns.Insert(columnIndex, decimalColumn8);
      columnIndex++;

      LorraniaDataGridDecimalColumn decimalColumn9 = new LorraniaDataGridDecimalColumn();
      decimalColumn9.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Pull"));
			decimalColumn9.ColumnMode = Lorrania.Controls.ColumnMode.NotForEdit;
      decimalColumn9.Binding = new Binding("ItemInventory_QuantityPull");
      decimalColumn9.Width = DataGridLength.Auto;

      dataGrid.Columns.Insert(columnIndex, decimalColumn9);
      columnIndex++;

			// Headers under the InventoryQuantityReport resource section belong to this report
			// only; the other columns use texts from the Common section.
			LorraniaDataGridTextColumn textColumn6 = new LorraniaDataGridTextColumn();
			textColumn6.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("InventoryQuantityReport", "LastOrderDateColumnHeader"));
			textColumn6.ColumnMode = Lorrania.Controls.ColumnMode.NotForEdit;
			textColumn6.Binding = new Binding("ItemInventory_LastTransactionDate");
			textColumn6.Width = DataGridLength.Auto;

			dataGrid.Columns.Insert(columnIndex, textColumn6);
			columnIndex++;

      LorraniaDataGridDecimalColumn decimalColumn10 = new LorraniaDataGridDecimalColumn();
      decimalColumn10.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LocationQuantity"));
			decimalColumn10.ColumnMode = Lorrania.Controls.ColumnMode.NotForEdit;
      decimalColumn10.Binding = new Binding("ItemInventoryLocation_Quantity");
      decimalColumn10.Width = DataGridLength.Auto;

      dataGrid.Columns.Insert(columnIndex, decimalColumn10);
      columnIndex++;

      LorraniaDataGridTextColumn textColumn7 = new LorraniaDataGridTextColumn();
      textColumn7.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("InventoryQuantityReport", "LocationDescriptionColumnHeader"));
			textColumn7.ColumnMode = Lorrania.Controls.ColumnMode.NotForEdit;
      textColumn7.Binding = new Binding("Location_Description");
      textColumn7.Width = DataGridLength.Auto;

      dataGrid.Columns.Insert(columnIndex, textColumn7);
      columnIndex++;

      LorraniaDataGridTextColumn textColumn8 = new LorraniaDataGridTextColumn();
      textColumn8.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LocationType"));
			textColumn8.ColumnMode = Lorrania.Controls.ColumnMode.NotForEdit;
      textColumn8.Binding = new Binding("LocationType_Description");
      textColumn8.Width = DataGridLength.Auto;

      dataGrid.Columns.Insert(columnIndex, textColumn8);
      columnIndex++;

      LorraniaDataGridTextColumn textColumn9 = new LorraniaDataGridTextColumn();
      textColumn9.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Container"));
			textColumn9.ColumnMode = Lorrania.Controls.ColumnMode.NotForEdit;
      textColumn9.Binding = new Binding("ItemInventoryLocation_Container");
      textColumn9.Width = DataGridLength.Auto;

      dataGrid.Columns.Insert(columnIndex, textColumn9);
      columnIndex++;

			LorraniaDataGridDecimalColumn decimalColumnStandardCost = new LorraniaDataGridDecimalColumn();
			decimalColumnStandardCost.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StandardCost"));
			decimalColumnStandardCost.ColumnMode = Lorrania.Controls.ColumnMode.NotForEdit;
			decimalColumnStandardCost.Binding = new Binding("ItemInventory_StandardCost");
			decimalColumnStandardCost.Width = DataGridLength.Auto;

			dataGrid.Columns.Insert(columnIndex, decimalColumnStandardCost);
			columnIndex++;

			LorraniaDataGridDecimalColumn decimalColumnAverageCost = new LorraniaDataGridDecimalColumn();
			decimalColumnAverageCost.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AverageCost"));
			decimalColumnAverageCost.ColumnMode = Lorrania.Controls.ColumnMode.NotForEdit;
			decimalColumnAverageCost.Binding = new Binding("ItemInventory_AverageCost");
			decimalColumnAverageCost.Width = DataGridLength.Auto;

			dataGrid.Columns.Insert(columnIndex, decimalColumnAverageCost);
			columnIndex++;

			LorraniaDataGridDecimalColumn decimalColumnLastCost = new LorraniaDataGridDecimalColumn();
			decimalColumnLastCost.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LastCost"));
			decimalColumnLastCost.ColumnMode = Lorrania.Controls.ColumnMode.NotForEdit;
			decimalColumnLastCost.Binding = new Binding("ItemInventory_LastCost");
			decimalColumnLastCost.Width = DataGridLength.Auto;

			dataGrid.Columns.Insert(columnIndex, decimalColumnLastCost);
			columnIndex++;

			LorraniaDataGridTextColumn textColumn11 = new LorraniaDataGridTextColumn();
			textColumn11.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Catalog"));
			textColumn11.ColumnMode = Lorrania.Controls.ColumnMode.NotForEdit;
			textColumn11.Binding = new Binding("Catalog_Name");
			textColumn11.Width = DataGridLength.Auto;

			dataGrid.Columns.Insert(columnIndex, textColumn11);
			columnIndex++;

			LorraniaDataGridTextColumn textColumn12 = new LorraniaDataGridTextColumn();
			textColumn12.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Category"));
			textColumn12.ColumnMode = Lorrania.Controls.ColumnMode.NotForEdit;
			textColumn12.Binding = new Binding("CatalogCategory_Name");
			textColumn12.Width = DataGridLength.Auto;

			dataGrid.Columns.Insert(columnIndex, textColumn12);
			columnIndex++;

      // The grid is named and its user preferences loaded only after every column has been added.
      dataGrid.Name = "InventoryQuantityReport";
      dataGrid.LoadUserPreferences();

      LorraniaGrid tempGrid = new LorraniaGrid();
      tempGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
      tempGrid.VerticalAlignment = VerticalAlignment.Stretch;
      tempGrid.Children.Add(dataGrid);

      // The data grid sits in the first cell of a LorraniaGrid, inside a LorraniaContentControl,
      // inside a new dock window. MainDockWindowGroup_SelectionChanged unwraps exactly this
      // nesting and expects the data grid as Children[0].
      Grid.SetColumn(dataGrid, 0);
      Grid.SetRow(dataGrid, 0);

      LorraniaContentControl contentControl = new LorraniaContentControl();
      contentControl.Content = tempGrid;


      LorraniaDockWindow dockWindow = new LorraniaDockWindow();
      dockWindow.CloseButtonVisibility = System.Windows.Visibility.Visible;
      dockWindow.Header = LorraniaGUILanguage.GetGUIText("Common", "Result");

      dockWindow.Content = contentControl;

      // Add LorraniaDockWindow to mainDockWindow
      if (!replaceCurrentWindowCheckBox.IsChecked.Value || mainDockWindowGroup.Items.Count == 0)
      {
        mainDockWindowGroup.Items.Add(dockWindow);
      }
      else
      {
        // Replace mode swaps the tab at the group's SelectedIndex in place, keeping its position;
        // an empty group or an unchecked box appends instead.
        int dockWindowIndex = mainDockWindowGroup.SelectedIndex;
        mainDockWindowGroup.Items.RemoveAt(dockWindowIndex);
        mainDockWindowGroup.Items.Insert(dockWindowIndex, dockWindow);
      }

      // The group and its parent split panel are made visible if they are collapsed, so the new
      // tab can be seen.
      if (this.mainDockWindowGroup.Visibility == Visibility.Collapsed)
      {
        this.mainDockWindowGroup.Visibility = Visibility.Visible;
      }

      LorraniaSplitPanel splitPanel = this.mainDockWindowGroup.Parent as LorraniaSplitPanel;

      if (splitPanel != null && splitPanel.Visibility == Visibility.Collapsed)
      {
        splitPanel.Visibility = Visibility.Visible;
      }

      // The new window is selected and its content focused before it is returned to DisplayResult.
      dockWindow.IsSelected = true;
      dockWindow.FocusContent();
      return dockWindow;
    }

		private void DataGrid_ColumnDisplayIndexChanged(object sender, DataGridColumnEventArgs e)
		{
			// The sender is the grid whose column moved, so only that grid's preferences are
			// saved.
			LorraniaDataGrid dataGrid = sender as LorraniaDataGrid;
			dataGrid.SaveUserPreferences();
		}

    protected override LorraniaReport CreateReport(ReportDivision reportDivision)
    {
      // Picks the report design by the report type code on reportDivision.Report: "004001" gives
      // the quantity report and "004002" the barcode report. A null reportDivision or Report, or
      // any other code, returns null.
      LorraniaReport report = null;

      if (reportDivision != null)
      {
        Lorrania.BusinessObjects.Report report1 = reportDivision.Report;
        if (report1 != null)
        {
          ReportType reportType1 = report1.ReportType;
          switch (reportType1.Code)
          {
						case "004001":
							report = new Lorrania.Inventory.Report.Design.InventoryQuantityReport();
							break;

						case "004002":
							report = new Lorrania.Inventory.Report.Design.InventoryQuantityBarcodeReport();
							break;
          }
        }
      }

      return report;
    }

    protected override object LoadReportData(ReportDivision reportDivision)
    {
      // Reports receive the selected grid's whole DataTable. Its rows come in table order whatever
      // sorting the grid view shows, and with no selected grid the data is null.
      return GetCurrentDataTable(reportDivision);
		}

    private DataTable GetCurrentDataTable(ReportDivision reportDivision)
    {
      LorraniaDataGrid currentDataGrid = GetSelectedLorraniaDataGrid();
      if (currentDataGrid == null)
      {
        return null;
      }

      DataView dataView = currentDataGrid.ItemsSource as DataView;
      // ShowDockWindow binds every grid it builds to a DataTable's DefaultView, so the cast to
      // DataView yields that table.
      DataTable dataTable = dataView.Table;

      return dataTable;
    }

    protected override void SetReportParameters(LorraniaReport report)
    {
      // Only the quantity report gets a parameter. PartyType is set to the Supplier or Customer
      // text following the supplier check box, matching the grid's first column header.
      switch (report.Name)
      {
				case "InventoryQuantityReport":
					report.Parameters["PartyType"].Value = supplierCheckBox.IsChecked.Value ? LorraniaGUILanguage.GetGUIText("Common", "Supplier") : LorraniaGUILanguage.GetGUIText("Common", "Customer");
          break;

        default:
          break;
      }
    }

    #region GRID FUNCTION BUTTONS

    private void AdjustInventoryButton_Click(object sender, RoutedEventArgs e)
    {
      // Opens an inventory adjustment for the selected row's item. The Item_ItemPK value is
      // converted to an id, loaded through _itemManager and shown in Edit mode. Nothing happens
      // without a selected row.
      LorraniaDataGrid dataGrid = GetSelectedLorraniaDataGrid();
      DataView dataView = dataGrid.ItemsSource as DataView;
      DataTable dataTable = dataView.Table;
      int rowIndex = dataGrid.SelectedIndex;

      if (rowIndex > -1)
      {
        InventoryParameter inventoryParameter = new InventoryParameter();

        int itemColumn = dataTable.Columns.IndexOf("Item_ItemPK");
        inventoryParameter.Item = _itemManager.FindById(Convert.ToInt32(((DataRowView)dataGrid.SelectedItem).Row[itemColumn].ToString()));

        Lorrania.Client.UIManager.UIManager.ShowInventoryAdjustment(inventoryParameter, 
                                                    FileMode.Edit);
      }
    }

    private void InventoryWorksheetButton_Click(object sender, RoutedEventArgs e)
    {
      // The location manager is resolved on first use and kept in the field for later clicks.
      if (_itemInventoryLocationManager == null)
      {
        _itemInventoryLocationManager = ManagerFactory.GetInstance().GetManager<IItemInventoryLocationManager>();
      }

      // The dialog returns the worksheet header to fill, or null when cancelled. Each row of the
      // selected grid's DataTable then becomes one worksheet item, and the worksheet is saved once
      // after the loop.
      ItemInventoryWorkSheet itemInventoryWorkSheet = new ItemInventoryWorkSheet();
      itemInventoryWorkSheet = UIManager.UIManager.ShowItemInventoryWorkSheetDialog();

      if (itemInventoryWorkSheet == null)
      {
        return;
      }

      LorraniaDataGrid dataGrid = GetSelectedLorraniaDataGrid();
      if (dataGrid == null)
      {
        return;
      }

      DataView dataView = dataGrid.ItemsSource as DataView;
      DataTable dataTable = dataView.Table;
      IItemInventoryWorkSheetManager itemInventoryWorkSheetManager = ManagerFactory.GetInstance().GetManager<IItemInventoryWorkSheetManager>();

			// Column positions are looked up once by name and reused for every row.
			int itemColumn = dataTable.Columns.IndexOf("Item_ItemPK");
			int partyColumn = dataTable.Columns.IndexOf("Party_PartyPK");
			int itemInventoryLocationColumn = dataTable.Columns.IndexOf("ItemInventoryLocation_ItemInventoryLocationPK");

      for (int rowCount = 0; rowCount < dataTable.Rows.Count; rowCount++)
      {
        ItemInventoryWorkSheetItem itemInventoryWorkSheetItem = new ItemInventoryWorkSheetItem();
        Item tempItem = _itemManager.FindById(Convert.ToInt32(dataTable.Rows[rowCount][itemColumn].ToString()));

        itemInventoryWorkSheetItem.ItemInventoryWorkSheet = itemInventoryWorkSheet;

        // Item details come from the item loaded by id. With an ItemInventory the last cost is
        // copied, and StandardCost is set to 0 in both branches.
        if (dataTable.Rows[rowCount][itemColumn].ToString() != string.Empty)
        {
          itemInventoryWorkSheetItem.ItemFK = Convert.ToInt32(dataTable.Rows[rowCount][itemColumn].ToString());
          itemInventoryWorkSheetItem.PartNumber = tempItem.PartNumber;
          itemInventoryWorkSheetItem.StockLength = tempItem.StockLength;
          itemInventoryWorkSheetItem.StockWidth = tempItem.StockWidth;
          itemInventoryWorkSheetItem.Revision = tempItem.Revision;
          itemInventoryWorkSheetItem.Description = tempItem.Description;
          itemInventoryWorkSheetItem.Comment = tempItem.Comment;
          ItemInventory tempItemInventory = tempItem.ItemInventory;

          if (tempItemInventory != null)
          {
            itemInventoryWorkSheetItem.LastCost = tempItemInventory.LastCost;
            itemInventoryWorkSheetItem.StandardCost = 0;
          }
          else 
          {
            itemInventoryWorkSheetItem.LastCost = 0;
            itemInventoryWorkSheetItem.StandardCost = 0;
          }
        }

        // When present, the location key loads the location record, which supplies its id,
        // quantity on hand and full location text. An id with no record leaves those fields unset.
        if (dataTable.Rows[rowCount][itemInventoryLocationColumn].ToString() != string.Empty)
        {
          ItemInventoryLocation tempItemInventoryLocation = _itemInventoryLocationManager.FindById(Convert.ToInt32(dataTable.Rows[rowCount][itemInventoryLocationColumn].ToString()));
          
					if (tempItemInventoryLocation != null)
					{
						itemInventoryWorkSheetItem.ItemInventoryLocation = tempItemInventoryLocation.Id;
						itemInventoryWorkSheetItem.QuantityOnHand = tempItemInventoryLocation.Quantity;
						itemInventoryWorkSheetItem.ItemInventoryLocationDescription = tempItemInventoryLocation.Location.FullLocation;
					}

				}

				// The party id is copied only when the row has one, and every item is attached to
				// the same worksheet instance.
				if (dataTable.Rows[rowCount][partyColumn].ToString() != string.Empty)
				{
					itemInventoryWorkSheetItem.PartyFK = Convert.ToInt32(dataTable.Rows[rowCount][partyColumn].ToString());
				}

				itemInventoryWorkSheet.AddItemItemInventoryWorkSheetItem(itemInventoryWorkSheetItem);
      }

      // One Save call stores the worksheet with all items added in the loop.
      itemInventoryWorkSheetManager.Save(itemInventoryWorkSheet);
    }
    #endregion
    #endregion

    #region SIZE CHANGE
    private void NavigationPane_SizeChanged(object sender, SizeChangedEventArgs e)
      {
      // When the criteria pane is collapsed and a size change starts from a width other than
      // _oldDockSize, the current dock size is stored and the pane is expanded again.
      if (searchCriteriaNavigationPane.IsExpanded == false)
      {
        if (e.PreviousSize.Width != _oldDockSize)
        {
          _oldDockSize = DockSite.GetDockSize(navigationPane);
          searchCriteriaNavigationPane.IsExpanded = true;
        }
      }
    }

    private void SearchCriteriaNavigationPane_Collapsed(object sender, RoutedEventArgs e)
    {
      // Stores the dock size before shrinking the dock to the collapsed width plus 8.
      // SearchCriteriaNavigationPane_Expanded later sets the stored size plus 8, so a stored 300
      // reopens at 308.
      _oldDockSize = DockSite.GetDockSize(navigationPane);
      DockSite.SetDockSize(navigationPane, (searchCriteriaNavigationPane.CollapsedWidth + 8));
    }

    private void SearchCriteriaNavigationPane_Expanded(object sender, RoutedEventArgs e)
    {
      DockSite.SetDockSize(navigationPane, (_oldDockSize + 8));
    }
    #endregion
    #endregion

    #region IMPLEMENTED METHODS
    #region EXPANDER EXPAND/COLLAPSE ALL LABEL
    protected override void SetExpansion(bool p)
    {
      // Opens or closes all nine filter expanders together, following the single flag p.
      this.catalogExpander.IsExpanded = p;
      this.customerExpander.IsExpanded = p;
      this.divisionExpander.IsExpanded = p;
      this.inventorySearchExpander.IsExpanded = p;
      this.itemExpander.IsExpanded = p;
      this.itemTypeExpander.IsExpanded = p;
      this.itemClassExpander.IsExpanded = p;
      this.locationExpander.IsExpanded = p;
      this.sortByExpander.IsExpanded = p;
    }
    #endregion

    #region TOOL BAR BUTTONS
    protected override void Save()
    {
      string filterName;
      // A missing or new FilterCriteria needs a name first, and a cancelled name dialog (null)
      // stops the save. An existing record keeps its name and is updated in place.
      if (FilterCriteria == null || FilterCriteria.IsNew)
      {
        filterName = Lorrania.Client.UIManager.UIManager.ShowNameDialog();
        if (filterName == null)
        {
          return;
        }

        FilterCriteria = new ReportFilterCriteria();
        FilterCriteria.ReportFilterName = filterName;
      }

      // SetCriteriaForSearchSave reads the controls into _searchCriteria, and SetFilterCriteria
      // copies that object into FilterCriteria's slots. The second call reads the first one's
      // result, so the order cannot be swapped.
      SetCriteriaForSearchSave();
			FilterCriteria = SetFilterCriteria();

      int index = -1;
      // For an existing record, IsChanged is raised and its position in the saved list is noted so
      // the refreshed copy can take the same place.
      if (!FilterCriteria.IsNew)
      {
        FilterCriteria.IsChanged = true;
        index = _reportFilterCriteria.IndexOf(FilterCriteria);
      }

      if (!SaveReportFilterCriteriaData())
      {
        return;
      }

      // After a successful save, the record is read back by Id. Its list entry is replaced, or the
      // record is appended when it was new or not found, and the combo box then selects the stored
      // copy.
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

    protected override void SaveAs()
    {
      string filterName;
      filterName = Lorrania.Client.UIManager.UIManager.ShowNameDialog();
      if (filterName == null)
      {
        return;
      }

      FilterCriteria = new ReportFilterCriteria();
      FilterCriteria.ReportFilterName = filterName;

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
      
    private void SetCriteriaForSearchSave()
    {
      // Unlike SetCriteria, this also records the public, group-mode and range-mode flags. It also
      // keeps both ends of each range even when they point at the same entry, so a reloaded filter
      // restores both boxes.
      CorrectSearchData();
      _searchCriteria.ResetAll();

      _searchCriteria.PublicSearch = publicCheckBox.IsChecked.Value;
      _searchCriteria.SearchByCustomerGroup = this.customerGroupRadioButton.IsChecked.Value;
      _searchCriteria.SearchByCustomerRange = this.customerRangeRadioButton.IsChecked.Value;
      _searchCriteria.Supplier = this.supplierCheckBox.IsChecked.Value;
      if (this.customerRangeFromComboBox.ComboBox.SelectedIndex > -1)
      {
        _searchCriteria.CustomerRangeFrom = this.customerRangeFromComboBox.ComboBox.SelectedItem as Party;
        _searchCriteria.CustomerRangeTo = this.customerRangeToComboBox.ComboBox.SelectedItem as Party;
      }
      if (this.customerGroupComboBox.ComboBox.SelectedIndex > -1)
      {
        _searchCriteria.CustomerGroup = this.customerGroupComboBox.ComboBox.SelectedItem as CustomerGroup;
      }

      if (this.searchPartNumberFromTextBox.TextBox.Text != string.Empty)
      {
        _searchCriteria.ItemRangeFrom = this.searchPartNumberFromTextBox.TextBox.Text.Trim();
        _searchCriteria.ItemRangeTo = this.searchPartNumberToTextBox.Text.Trim();
      }
      _searchCriteria.ExactMatch = this.exactMatchCheckBox.IsChecked.Value;

      if (this.itemTypeComboBox.ComboBox.SelectedIndex > -1)
      {
        _searchCriteria.ItemType = this.itemTypeComboBox.ComboBox.SelectedItem as ItemType;
      }

      if (this.itemClassRangeFromComboBox.ComboBox.SelectedIndex > -1)
      {
        _searchCriteria.ItemClassRangeFrom = this.itemClassRangeFromComboBox.ComboBox.SelectedItem as ItemClass;
        _searchCriteria.ItemClassRangeTo = this.itemClassRangeToComboBox.ComboBox.SelectedItem as ItemClass;
      }
      if (this.locationRangeFromComboBox.ComboBox.SelectedIndex > -1)
      {
        _searchCriteria.LocationRangeFrom = this.locationRangeFromComboBox.ComboBox.SelectedItem as Location;
        _searchCriteria.LocationRangeTo = this.locationRangeToComboBox.ComboBox.SelectedItem as Location;
      }
      if (this.locationTypeComboBox.ComboBox.SelectedIndex > -1)
      {
        _searchCriteria.LocationType = this.locationTypeComboBox.ComboBox.SelectedItem as LocationType;
      }

      if (this.catalogComboBox.ComboBox.SelectedIndex > -1)
      {
        _searchCriteria.Catalog = this.catalogComboBox.ComboBox.SelectedItem as Catalog;
        if (this.catalogCategoriesComboBox.ComboBox.SelectedIndex > -1)
        {
          _searchCriteria.CatalogCategory = this.catalogCategoriesComboBox.ComboBox.SelectedItem as CatalogCategory;
        }
      }

      if (this.divisionComboBox.ComboBox.SelectedIndex > -1)
      {
        _searchCriteria.Division = this.divisionComboBox.ComboBox.SelectedItem as Division;
      }
      _searchCriteria.InventoryOptionsDictionaryEnum = (InventoryOptionsDictionaryEnum)this.inventorySearchComboBox.ComboBox.SelectedValue;

      _searchCriteria.InventorySortOptionsEnumOne = (InventorySortOptionsEnum)this.sortByComboBox1.ComboBox.SelectedValue;
      _searchCriteria.InventorySortOptionsEnumTwo = (InventorySortOptionsEnum)this.sortByComboBox2.ComboBox.SelectedValue;
      _searchCriteria.InventorySortOptionsEnumThree = (InventorySortOptionsEnum)this.sortByComboBox3.ComboBox.SelectedValue;
      _searchCriteria.InventorySortOptionsEnumFour = (InventorySortOptionsEnum)this.sortByComboBox4.ComboBox.SelectedValue;
    }

    protected override void CorrectSearchData()
    {
      #region VALIDATION OF CONSECUTIVE VALUES
      // Normalises the customer, class and location ranges by index. An unset to end copies the
      // from end, and a to end below the from end swaps the two. For example, from 5 and to 2
      // becomes 2 to 5, from 4 and to -1 becomes 4 to 4, and both -1 stay unset.
      if (this.customerRangeToComboBox.ComboBox.SelectedIndex == -1)
      {
        this.customerRangeToComboBox.ComboBox.SelectedIndex = this.customerRangeFromComboBox.ComboBox.SelectedIndex;
      }
      if (this.customerRangeToComboBox.ComboBox.SelectedIndex < this.customerRangeFromComboBox.ComboBox.SelectedIndex)
      {
        int tempHolder = this.customerRangeToComboBox.ComboBox.SelectedIndex;
        this.customerRangeToComboBox.ComboBox.SelectedIndex = this.customerRangeFromComboBox.ComboBox.SelectedIndex;
        this.customerRangeFromComboBox.ComboBox.SelectedIndex = tempHolder;
      }

      if (this.itemClassRangeToComboBox.ComboBox.SelectedIndex == -1)
      {
        this.itemClassRangeToComboBox.ComboBox.SelectedIndex = this.itemClassRangeFromComboBox.ComboBox.SelectedIndex;
      }
      if (this.itemClassRangeToComboBox.ComboBox.SelectedIndex < this.itemClassRangeFromComboBox.ComboBox.SelectedIndex)
      {
        int tempHolder = this.itemClassRangeToComboBox.ComboBox.SelectedIndex;
        this.itemClassRangeToComboBox.ComboBox.SelectedIndex = this.itemClassRangeFromComboBox.ComboBox.SelectedIndex;
        this.itemClassRangeFromComboBox.ComboBox.SelectedIndex = tempHolder;
      }

      if (this.locationRangeToComboBox.ComboBox.SelectedIndex == -1)
      {
        this.locationRangeToComboBox.ComboBox.SelectedIndex = this.locationRangeFromComboBox.ComboBox.SelectedIndex;
      }
      if (this.locationRangeToComboBox.ComboBox.SelectedIndex < this.locationRangeFromComboBox.ComboBox.SelectedIndex)
      {
        int tempHolder = this.locationRangeToComboBox.ComboBox.SelectedIndex;
        this.locationRangeToComboBox.ComboBox.SelectedIndex = this.locationRangeFromComboBox.ComboBox.SelectedIndex;
        this.locationRangeFromComboBox.ComboBox.SelectedIndex = tempHolder;
      }

      // With no inventory option chosen, Average is selected so the later casts of SelectedValue
      // have a value.
      if (this.inventorySearchComboBox.ComboBox.SelectedItem == null)
      {
        this.inventorySearchComboBox.ComboBox.SelectedValue = InventoryOptionsDictionaryEnum.Average;
      }

      // The to text is cleared when the from box is empty, both texts match, or exact match is on,
      // so only a real two-ended part number range survives; "A100" to "A100" leaves the to box
      // empty.
      if (this.searchPartNumberFromTextBox.TextBox.Text == string.Empty || this.searchPartNumberFromTextBox.TextBox.Text == this.searchPartNumberToTextBox.Text || this.exactMatchCheckBox.IsChecked == true)
      {
        this.searchPartNumberToTextBox.Text = string.Empty;
      }

      // Collects the chosen indexes of the four sort boxes in order, skipping unset ones. If fewer
      // than four were set, the list is padded with index 0 and written back to boxes 1 to 4,
      // which moves later choices up. For example, 1, -1, 4, 0 gives [1, 4, 0], padded to [1, 4,
      // 0, 0]. With all four set nothing is rewritten.
      List<int> sortSelection = new List<int>();
      if (this.sortByComboBox1.ComboBox.SelectedIndex > -1)
      {
        sortSelection.Add(this.sortByComboBox1.ComboBox.SelectedIndex);
      }
      if (this.sortByComboBox2.ComboBox.SelectedIndex > -1)
      {
        sortSelection.Add(this.sortByComboBox2.ComboBox.SelectedIndex);
      }
      if (this.sortByComboBox3.ComboBox.SelectedIndex > -1)
      {
        sortSelection.Add(this.sortByComboBox3.ComboBox.SelectedIndex);
      }
      if (this.sortByComboBox4.ComboBox.SelectedIndex > -1)
      {
        sortSelection.Add(this.sortByComboBox4.ComboBox.SelectedIndex);
      }


      if (sortSelection.Count < 4)
      {
        for (int x = 0; x < 4; x++)
        {
          sortSelection.Add(0);
          if (sortSelection.Count == 4)
          { 
            break;
          }
        }

        for (int i = 0; i < sortSelection.Count; i++)
        {
          switch (i)
          {
            case 0:
              this.sortByComboBox1.ComboBox.SelectedIndex = sortSelection[i];
              break;
            case 1:
              this.sortByComboBox2.ComboBox.SelectedIndex = sortSelection[i];
              break;
            case 2:
              this.sortByComboBox3.ComboBox.SelectedIndex = sortSelection[i];
              break;
            case 3:
              this.sortByComboBox4.ComboBox.SelectedIndex = sortSelection[i];
              break;
            default:
              break;
          }
        }
      }

      // Duplicates are then dropped from the bottom up. Box 4 becomes None when it repeats any
      // earlier box, box 3 when it repeats box 2 or 1, and box 2 when it repeats box 1. In the
      // example above, box 4 (0) repeats box 3 (0) and becomes None.
      if (this.sortByComboBox4.ComboBox.SelectedIndex == this.sortByComboBox3.ComboBox.SelectedIndex || 
          this.sortByComboBox4.ComboBox.SelectedIndex == this.sortByComboBox2.ComboBox.SelectedIndex ||
          this.sortByComboBox4.ComboBox.SelectedIndex == this.sortByComboBox1.ComboBox.SelectedIndex)
      {
        this.sortByComboBox4.ComboBox.SelectedValue = InventorySortOptionsEnum.None;
      }
      if (this.sortByComboBox3.ComboBox.SelectedIndex == this.sortByComboBox2.ComboBox.SelectedIndex || 
          this.sortByComboBox3.ComboBox.SelectedIndex == this.sortByComboBox1.ComboBox.SelectedIndex)
      {
        this.sortByComboBox3.ComboBox.SelectedValue = InventorySortOptionsEnum.None;
      }
      if (this.sortByComboBox2.ComboBox.SelectedIndex == this.sortByComboBox1.ComboBox.SelectedIndex)
      {
        this.sortByComboBox2.ComboBox.SelectedValue = InventorySortOptionsEnum.None;
      }
      #endregion
    }

    protected override ReportFilterCriteria SetFilterCriteria()
    {
      // Stamps the record with the current division, the "004001" report type, the current user
      // and the public flag. It then writes the slot layout the predefined-filter handler reads:
      // 01 catalog, 02 category, 03 and 04 class range, 05 customer group, 06 and 07 party range,
      // 08 division, 09 inventory option, 10 and 11 part range, 12 item type, 13 exact match, 14
      // and 15 location range, 16 location type, 17 and 18 group and range mode, 19 to 22 sort
      // options, 23 supplier.
      if (FilterCriteria == null)
      {
        FilterCriteria = new ReportFilterCriteria();
      }

      FilterCriteria.Division = this.UserContext.CurrentDivision;
      FilterCriteria.ReportType = _reportTypeManager.FindByCode("004001");
      FilterCriteria.User = this.UserContext.CurrentUser;
      FilterCriteria.PublicFlag = publicCheckBox.IsChecked.Value;

      // Object criteria are written as Id text, so a reset criterion with Id 0 saves "0", which
      // the reader treats as unset; each property read here must be non-null.
      FilterCriteria.Criteria01 = _searchCriteria.Catalog.Id.ToString();
      FilterCriteria.Criteria02 = _searchCriteria.CatalogCategory.Id.ToString();
      FilterCriteria.Criteria03 = _searchCriteria.ItemClassRangeFrom.Id.ToString();
      FilterCriteria.Criteria04 = _searchCriteria.ItemClassRangeTo.Id.ToString();
      FilterCriteria.Criteria05 = _searchCriteria.CustomerGroup.Id.ToString();
      FilterCriteria.Criteria06 = _searchCriteria.CustomerRangeFrom.Id.ToString();
      FilterCriteria.Criteria07 = _searchCriteria.CustomerRangeTo.Id.ToString();
      FilterCriteria.Criteria08 = _searchCriteria.Division.Id.ToString();
      FilterCriteria.Criteria09 = _searchCriteria.InventoryOptionsDictionaryEnum.ToString();
      FilterCriteria.Criteria10 = _searchCriteria.ItemRangeFrom;
      FilterCriteria.Criteria11 = _searchCriteria.ItemRangeTo;
      FilterCriteria.Criteria12 = _searchCriteria.ItemType.Id.ToString();
      FilterCriteria.Criteria13 = _searchCriteria.ExactMatch.ToString();
      FilterCriteria.Criteria14 = _searchCriteria.LocationRangeFrom.Id.ToString();
      FilterCriteria.Criteria15 = _searchCriteria.LocationRangeTo.Id.ToString();
      FilterCriteria.Criteria16 = _searchCriteria.LocationType.Id.ToString();
      FilterCriteria.Criteria17 = _searchCriteria.SearchByCustomerGroup.ToString();
      FilterCriteria.Criteria18 = _searchCriteria.SearchByCustomerRange.ToString();

      FilterCriteria.Criteria19 = _searchCriteria.InventorySortOptionsEnumOne.ToString();
      FilterCriteria.Criteria20 = _searchCriteria.InventorySortOptionsEnumTwo.ToString();
      FilterCriteria.Criteria21 = _searchCriteria.InventorySortOptionsEnumThree.ToString();
      FilterCriteria.Criteria22 = _searchCriteria.InventorySortOptionsEnumFour.ToString();
      FilterCriteria.Criteria23 = _searchCriteria.Supplier.ToString();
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

    protected override bool SaveReportFilterCriteriaData()
    {
      // Saves FilterCriteria under IsProcessing. A failure shows the exception text and returns
      // false with the flag lowered. If FilterCriteria or the manager is null, nothing is saved
      // and true is still returned.
      if (FilterCriteria != null && _reportFilterCriterialManager != null)
      {
        IsProcessing = true;

        // SAVE THE REPORT FILTER CRITERIA
        try
        {
          _reportFilterCriterialManager.Save(FilterCriteria);
        }
        catch (Exception ex)
        {
          Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveReportFilterCriteriaErrorDialogMessage", ex.ToString()));
          IsProcessing = false;
          return false;
        }

        IsProcessing = false;
      }
      return true;
    }
    #endregion

    #region CONTEXT MENU
    protected override void DeleteCriteria()
    {
      // Needs an open filter and the user's confirmation. Once the record is deleted, its entry
      // leaves the list and the combo box selection and FilterCriteria are cleared under
      // IsProcessing. The controls then return to their defaults.
      if (FilterCriteria != null)
      {
        if (!ConfirmDeleteCriteria())
        {
          return;
        }

        if (DeleteReportFilterCriteriaData())
        {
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
      // The guard tests _reportFilterCriteria and the manager; when either is null nothing is
      // deleted and true is returned. A delete error shows the exception text and returns false
      // with IsProcessing lowered.
      if (_reportFilterCriteria != null && _reportFilterCriterialManager != null)
      {
        IsProcessing = true;

        // DELETE THE REPORT FILTER CRITERIA
        try
        {
          _reportFilterCriterialManager.Delete(FilterCriteria);
        }
        catch (Exception exDeleteCriteria)
        {
          Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteReportFilterCriteriaErrorDialogMessage", exDeleteCriteria.ToString()));
          IsProcessing = false;
          return false;
        }

        IsProcessing = false;
      }
      return true;
    }
    #endregion
    #endregion

    #region ITEM ADVANCE SEARCH OPTION

    #region PART NUMBER FROM CONTROL
    private void SearchItemFromButton_Click(object sender, RoutedEventArgs e)
        {
      // Ignored while IsProcessing is set. The local _division hides the field and holds the
      // division currently chosen in the box; when one is chosen, its id limits the advanced
      // search dialog. The search type, by and at settings and the typed part number go in by ref
      // and come back as the dialog left them.
      if (IsProcessing)
      {
        return;
      }

      Division _division = this.divisionComboBox.ComboBox.SelectedItem as Division;

      int searchType = ItemFromSearchType;
      int searchBy = ItemFromSearchBy;
      int searchAt = ItemFromSearchAt;

      string partNumber = this.searchPartNumberFromTextBox.TextBox.Text.Trim();
      Item selectedItem = null;

      if (_division != null)
      {
        Lorrania.Client.UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, 
                                                        ref searchBy, 
                                                        ref searchAt, 
                                                        ref partNumber,
                                                        ref selectedItem,
                                                        _division.Id);
      }
      else
      {
        Lorrania.Client.UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, 
                                                        ref searchBy, 
                                                        ref searchAt, 
                                                        ref partNumber,
                                                        ref selectedItem);
      }

      // Only a picked item stores the dialog's settings for the next opening and fills the box
      // with its part number; otherwise the box is emptied.
      if (selectedItem != null)
      {
        ItemFromSearchType = searchType;
        ItemFromSearchBy = searchBy;
        ItemFromSearchAt = searchAt;

        this.searchPartNumberFromTextBox.TextBox.Text = selectedItem.PartNumber;
      }
      else
      {
        this.searchPartNumberFromTextBox.TextBox.Text = string.Empty;
      }
    }

    private void SearchPartNumberFromTextBox_KeyDown(object sender, KeyEventArgs e)
    {
      // Pressing Return in the from box opens the same dialog, seeded with the typed text; the
      // handler reads neither sender nor e, so null is passed for both.
      if (e.Key == Key.Return || e.Key == Key.Return)
      {
        SearchItemFromButton_Click(null, null);
      }
    }
    #endregion

    #region PART NUMBER TO CONTROL
    private void SearchItemToButton_Click(object sender, RoutedEventArgs e)
    {
      // Works like SearchItemFromButton_Click for the to box, keeping its own ItemTo search
      // settings and writing through .Text.
      if (IsProcessing)
      {
        return;
      }

      Division _division = this.divisionComboBox.ComboBox.SelectedItem as Division;

      int searchType = ItemToSearchType;
      int searchBy = ItemToSearchBy;
      int searchAt = ItemToSearchAt;

      string partNumber = this.searchPartNumberToTextBox.Text.Trim();
      Item selectedItem = null;

      if (_division != null)
      {
        Lorrania.Client.UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, 
                                                        ref searchBy,
                                                        ref searchAt, 
                                                        ref partNumber, 
                                                        ref selectedItem,
                                                        _division.Id);
      }
      else
      {
        Lorrania.Client.UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, 
                                                        ref searchBy, 
                                                        ref searchAt, 
                                                        ref partNumber, 
                                                        ref selectedItem);
      }

      if (selectedItem != null)
      {
        ItemToSearchType = searchType;
        ItemToSearchBy = searchBy;
        ItemToSearchAt = searchAt;

        this.searchPartNumberToTextBox.Text = selectedItem.PartNumber;
      }
      else
      {
        this.searchPartNumberToTextBox.Text = string.Empty;
      }
    }

    #endregion
    #endregion    

    #region GRID FUNCTION BUTTONS
    private void CreateWorkOrderButton_Click(object sender, RoutedEventArgs e)
    {
      // Builds one JobNumberQuery per row of the selected grid's table; nothing happens without
      // result windows or without rows.
      if (DockWindows.Count <= 0)
      {
        return;
      }

      DataTable currentTable = null;

      LorraniaDataGrid dataGrid = GetSelectedLorraniaDataGrid();
      DataView dataView = dataGrid.ItemsSource as DataView;
      if (dataView != null)
      {
        currentTable = dataView.Table;
      }

      if (currentTable == null || currentTable.Rows.Count <= 0)
      {
        return;
      }

      List<JobNumberQuery> queryList = new List<JobNumberQuery>();
      for (int i = 0; i < currentTable.Rows.Count; i++)
      {
        JobNumberQuery query = new JobNumberQuery();

        // Text fields are copied only when the row's value is non-empty. A DBNull value gives an
        // empty string through ToString, so such fields keep their defaults.
        if (currentTable.Rows[i]["Item_PartNumber"].ToString() != string.Empty)
        {
          query.PartNumber = currentTable.Rows[i]["Item_PartNumber"].ToString();
        }
        if (currentTable.Rows[i]["Item_Revision"].ToString() != string.Empty)
        {
          query.Revision = currentTable.Rows[i]["Item_Revision"].ToString();
        }
        if (currentTable.Rows[i]["Item_Description"].ToString() != string.Empty)
        {
          query.ItemDescription = currentTable.Rows[i]["Item_Description"].ToString();
        }
        if (currentTable.Rows[i]["Party_Name"].ToString() != string.Empty)
        {
          query.Customer = currentTable.Rows[i]["Party_Name"].ToString();
        }
        if (currentTable.Rows[i]["Party_PartyPK"].ToString() != string.Empty)
        {
          query.CustomerId = Convert.ToInt32(currentTable.Rows[i]["Party_PartyPK"].ToString());
        }
        if (currentTable.Rows[i]["ItemType_Description"].ToString() != string.Empty)
        {
          query.ItemType = currentTable.Rows[i]["ItemType_Description"].ToString();
        }

        Item tempItem = null;
        if (currentTable.Rows[i]["Item_ItemPK"].ToString() != string.Empty)
        {
          query.ItemId = Convert.ToInt32(currentTable.Rows[i]["Item_ItemPK"]);
          tempItem = _itemManager.FindById(Convert.ToInt32(currentTable.Rows[i]["Item_ItemPK"]));
        }

        if (tempItem != null)
        {
          // An item found by id gets a due date of today plus ExpectReleaseDays, so 5 days gives
          // today plus 5; an item without that value is due today.
          query.DueDate = DateTime.Today;
          if (tempItem.ExpectReleaseDays != null)
          {
            query.DueDate = query.DueDate.Value.AddDays(tempItem.ExpectReleaseDays.Value);
          }

          // Quantities start at 0. The inventory quantities, ReorderPoint and OptimumBuildQuantity
          // are read only when the item has an ItemInventory, and each null value stays 0.
          decimal quantityDemand = 0;
          decimal quantityWIP = 0;
          decimal quantityOnHand = 0;
          decimal reorderPoint = 0;
          decimal optimumBuildQuantity = 0;
          decimal optimumBuildSize = 0;

          if (tempItem != null && tempItem.ItemInventory != null)
          {
            if (tempItem.ItemInventory.QuantityDemand != null)
            {
              quantityDemand = tempItem.ItemInventory.QuantityDemand.Value;
            }

            if (tempItem.ItemInventory.QuantityWorkInProcess != null)
            {
              quantityWIP = tempItem.ItemInventory.QuantityWorkInProcess.Value;
            }

            if (tempItem.ItemInventory.QuantityOnHand != null)
            {
              quantityOnHand = tempItem.ItemInventory.QuantityOnHand.Value;
            }

            if (tempItem.ReorderPoint != null)
            {
              reorderPoint = tempItem.ReorderPoint.Value;
            }

            if (tempItem.OptimumBuildQuantity != null)
            {
              optimumBuildQuantity = tempItem.OptimumBuildQuantity.Value;
            }
          }

          // The build size follows the inventory option of the tab on screen. For
          // DemandMinusStockMinusWIP, demand 100, WIP 20 and on hand 30 give 100 - (20 + 30) = 50.
          // Options not listed leave the size at 0.
          switch (_inventoryOptionsDictionaryEnum)
          {
            case InventoryOptionsDictionaryEnum.BelowMaximum:
              optimumBuildSize = quantityDemand - quantityOnHand;
              break;

            case InventoryOptionsDictionaryEnum.DemandMinusStockMinusWIP:
              optimumBuildSize = quantityDemand - (quantityWIP + quantityOnHand);
              break;

            case InventoryOptionsDictionaryEnum.BelowReorderPoint:
              optimumBuildSize = reorderPoint - quantityOnHand;
              break;

            case InventoryOptionsDictionaryEnum.RpMinusStockMinusWIP:
              optimumBuildSize = reorderPoint - (quantityWIP + quantityOnHand);
              break;
          }
            
          // A positive optimum build quantity acts as a floor: 50 computed with an optimum of 80
          // gives 80, while 120 computed stays 120. Without an optimum, negative sizes pass
          // through unchanged.
          if (optimumBuildQuantity > 0 && optimumBuildQuantity > optimumBuildSize)
          {
            optimumBuildSize = optimumBuildQuantity;
          }

          query.QuantityToFabricate = optimumBuildSize;

          DateTime dueDate = DateTime.Today;
          if (tempItem.ExpectReleaseDays != null)
          {
            dueDate = dueDate.AddDays(tempItem.ExpectReleaseDays.Value);
          }
          query.DueDate = dueDate;

          query.QuantityDemand = quantityDemand;
          query.QuantityOnHand = quantityOnHand;
          query.QuantityWIP = quantityWIP;
        }

        // Every query is added as a single job number and starts unselected, leaving the choice to
        // the work order window.
        query.WorkOrderAddType = WorkOrderAddTypeEnum.SingleJobNumber;
        query.Selected = false;

        queryList.Add(query);
      }

      // Result rows repeat per location, so only the first query for each ItemId is kept. Rows
      // without an item id share ItemId's default value and collapse into one entry.
      queryList = queryList
        .GroupBy(q => q.ItemId)
        .Select(q => q.First())
        .ToList();


      // Only queries whose item type text equals the Description of the cached item type with code
      // "001" are kept. They are sorted by due date, then part number, and passed to the new work
      // order window.
      ItemType itemType = CachedData.ItemTypeList.Where(il => il.Code == "001").FirstOrDefault();
      queryList = queryList.Where(q => q.ItemType == itemType.Description).OrderBy(q => q.DueDate).ThenBy(q => q.PartNumber).ToList();
      Lorrania.Client.UIManager.UIManager.ShowWorkOrderNewAdd(null, queryList);
    }

    private DataTable GetDataTable()
    {
      // Returns the selected grid's table, or null when no grid is selected or its source is not a
      // DataView.
      DataTable currentTable = null;

      LorraniaDataGrid dataGrid = GetSelectedLorraniaDataGrid();
      if (dataGrid == null)
      {
        return null;
      }
      DataView dataView = dataGrid.ItemsSource as DataView;
      if (dataView != null)
      {
        currentTable = dataView.Table;
      }

      return currentTable;
    }

    private void SetCreateOrderButton()
    {
      //Should not be allowed to create a New Order for Non Manufacturing Items.
      if (_itemType != null && _itemType.Code != "001")
      {
        this.createWorkOrderButton.IsEnabled = false;
        return;
      }

      //Inventory Options dont make any sense for generating Demand 
      switch (_inventoryOptionsDictionaryEnum)
      {
        // Average, Current, Maximum and Minimum disable creation, and every other option enables
        // it. CheckButtonAbility then disables it again when there are no result windows or no
        // rows. A chosen item type other than "001" has already disabled it above, while no item
        // type falls through to this switch.
        case InventoryOptionsDictionaryEnum.Average:
        case InventoryOptionsDictionaryEnum.Current:
        case InventoryOptionsDictionaryEnum.Maximum:
        case InventoryOptionsDictionaryEnum.Minimum:
          this.createWorkOrderButton.IsEnabled = false;
          CheckButtonAbility();
          break;

        default:
          this.createWorkOrderButton.IsEnabled = true;
          CheckButtonAbility();
          break;
      }
    }

    private void MainDockWindowGroup_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // Walks the nesting that ShowDockWindow built (dock window, content control, LorraniaGrid,
      // first child) and returns quietly at any mismatch, leaving the stored state unchanged.
      LorraniaDockWindowGroup dockWindowGroup = sender as LorraniaDockWindowGroup;

      if(dockWindowGroup == null)
      {
        return;
      }

      LorraniaDockWindow dockWindow = dockWindowGroup.SelectedItem as LorraniaDockWindow;
      if (dockWindow == null)
      {
        return;
      }

      LorraniaContentControl contentControl = dockWindow.Content as LorraniaContentControl;
      if (contentControl == null)
      {
        return;
      }

      LorraniaGrid grid = contentControl.Content as LorraniaGrid;
      if (grid == null)
      {
        return;
      }

      LorraniaDataGrid dataGrid = grid.Children[0] as LorraniaDataGrid;
      if (dataGrid == null) 
      {
        return;
      }

      // The grid's stamps restore _itemType by code, or null when no type was stamped, and the
      // inventory option by parsing its name. The work order button is then recomputed for this
      // tab.
      if (dataGrid.VariableOne != null)
      {
        _itemType = CachedData.ItemTypeList.Where(it => it.Code == dataGrid.VariableOne).FirstOrDefault();
      }
      else
      {
        _itemType = null;
      }

      _inventoryOptionsDictionaryEnum = (InventoryOptionsDictionaryEnum)Enum.Parse(typeof(InventoryOptionsDictionaryEnum), dataGrid.VariableTwo);

      SetCreateOrderButton();
    }
    #endregion
	}
}
