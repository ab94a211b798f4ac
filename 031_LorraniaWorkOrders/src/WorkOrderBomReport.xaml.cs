/*
 * Drives a work-order bill-of-materials query screen. It fills the filter controls from cached
 * lists and managers, turns the control state into a WorkOrderBOMReportCriteria for the work order
 * query manager, and shows each returned DataTable as a grid in its own closable dock tab. Named
 * filters are stored as ReportFilterCriteria records, with the filter values in the text slots
 * Criteria01 to Criteria16. Choosing a saved filter parses those slots back into _searchCriteria,
 * and SetFilterForm then pushes them into the controls. Initialize must run first because it
 * fetches the managers that the later methods call. IsProcessing is raised around bulk control
 * changes so that guarded handlers, such as the division selection, ignore them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using DevComponents.WpfDock;
using DevComponents.WpfRibbon;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using static Lorrania.BusinessObjects.Enums.WorkOrderDictionary;
using Lorrania.Client.Dictionary;
using WorkOrderDictionary = Lorrania.Client.Dictionary.WorkOrderDictionary;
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
	/// Interaction logic for WorkOrderBomReport.
	/// </summary>
	public partial class WorkOrderBOMReport : Lorrania.Client.Controls.LorraniaQueryWindowUserControl
	{
		#region Fields

		/// <summary>
		/// Fetched in Initialize. It is used only to reload a saved filter's item by Id, because
		/// items are not taken from the cached lists the way the other lookups are.
		/// </summary>
		private IItemManager _itemManager;
		private IReportTypeManager _reportTypeManager;
		/// <summary>
		/// Finds, saves, reloads and deletes the named filters. The save and delete helpers skip
		/// their work and report success when this is null.
		/// </summary>
		private IReportFilterCriteriaManager _reportFilterCriterialManager;
		private IWorkOrderQueryManager _workOrderQueryManager;
		/// <summary>
		/// Backs the predefined filter combo box. Save, SaveAs and DeleteCriteria edit this
		/// collection in place, so the list changes without another query.
		/// </summary>
		private ObservableCollection<ReportFilterCriteria> _reportFilterCriteria;
		/// <summary>
		/// Shared by searching, saving and opening a filter. Each of those paths creates or
		/// ResetAll's it before refilling, so values from an earlier pass are not carried into the
		/// next one.
		/// </summary>
		private WorkOrderBOMReportCriteria _searchCriteria;
		/// <summary>
		/// Set to the user's current division in Initialize, and later by the division combo box
		/// when IsProcessing is off. The catalog and vendor loaders compare it with the current
		/// division to decide which list to bind.
		/// </summary>
		private Division _division;
		/// <summary>
		/// The part picked in the item search dialog or restored from a saved filter. It is passed
		/// by ref to the dialog and set to null when the item type or no-item option is checked, so
		/// a non-null value means item mode is in use.
		/// </summary>
		private Item _item;
		/// <summary>
		/// Navigation pane dock size taken just before the pane collapses; expanding restores it.
		/// </summary>
		private double _oldDockSize;

		#endregion


		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public WorkOrderBOMReport()
		{
			InitializeComponent();
		}
		#endregion


		#region Initialization Methods

		/// <summary>
		/// The managers are fetched before base.Initialize so that every later load, search and
		/// save call finds them set. The criteria object is reset here so the first search starts
		/// from reset values.
		/// </summary>
		public override void Initialize()
		{
			_itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
			_reportFilterCriterialManager = ManagerFactory.GetInstance().GetManager<IReportFilterCriteriaManager>();
			_reportTypeManager = ManagerFactory.GetInstance().GetManager<IReportTypeManager>();
			_workOrderQueryManager = ManagerFactory.GetInstance().GetManager<IWorkOrderQueryManager>();

			_reportFilterCriteria = new ObservableCollection<ReportFilterCriteria>();
			_searchCriteria = new WorkOrderBOMReportCriteria();
			_searchCriteria.ResetAll();

			// Value read by the base class, kept exactly as given.
			ReportGroupCode = "036";
			// Seeds the division that LoadCatalogComboBox and LoadVendorComboboxes compare against
			// the current division.
			_division = UserContext.CurrentDivision;

			base.Initialize();
		}

		/// <summary>
		/// Fills every filter list. The predefined filter list is queried from its manager each
		/// time, the option lists come from WorkOrderDictionary, and the rest come from CachedData.
		/// </summary>
		protected override void LoadControlsData()
		{
			LoadBomStatusComboBox();
			LoadCatalogComboBox();
			LoadDateOptionsComboBox();
			LoadDivisionComboBox();
			LoadItemTypeComboBox();
			LoadPredefinedCriteriaComboBoxesData();
			LoadSortOptionComboBoxes();
			LoadVendorComboboxes();
			LoadWorkOrderReleaseComboBox();
		}

		private void LoadBomStatusComboBox()
		{
			// Binds the cached status objects themselves, so a status selected later by reference,
			// as SetControlDefaultValues and SetFilterForm do, must come from this same cached
			// list.
			GenericUtil<WorkOrderAssemblyBOMStatus>.LoadComboBoxCachedData(CachedData.WorkOrderAssemblyBOMStatusList, new[] { bomStatusComboBox.ComboBox });
			bomStatusComboBox.DisplayMemberPath = "Description";
			// The sort description changes only the display order and leaves the underlying cached
			// list untouched.
			bomStatusComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
		}

		private void LoadCatalogComboBox()
		{
			// There are three cases. If _division is the current division, the cached catalog list
			// is bound. If _division is another division, that division's catalogs come from the
			// manager, or the list stays empty when the manager returns null. If _division is
			// null, the whole cached list is bound.
			if (_division == null || _division.Id != UserContext.CurrentDivision.Id)
			{
				ICatalogManager catalogManager = ManagerFactory.GetInstance().GetManager<ICatalogManager>();

				ObservableCollection<Catalog> itemCol = new ObservableCollection<Catalog>();

				if (_division != null)
				{
					List<Catalog> itemList = catalogManager.FindAllByDivisionId(_division.Id);

					if (itemList != null)
					{
						itemCol = new ObservableCollection<Catalog>(itemList);
					}
				}
				else
				{
					itemCol = CachedData.CatalogList;
				}

				GenericUtil<Catalog>.LoadComboBoxCachedData(itemCol, new[] { catalogComboBox.ComboBox });
			}
			else
			{
				GenericUtil<Catalog>.LoadComboBoxCachedData(CachedData.CatalogList, new[] { catalogComboBox.ComboBox });
			}
			
			catalogComboBox.DisplayMemberPath = "Name";
			catalogComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));

			// Categories depend on the chosen catalog, so they stay disabled until
			// CatalogComboBox_Changed loads them.
			catalogCategoriesComboBox.IsEnabled = false;
		}

		private void LoadDateOptionsComboBox()
		{
			// Each dictionary entry pairs an enum value (Key) with display text (Value). Because
			// SelectedValuePath is Key, SelectedValue reads and writes enum values, which is what
			// the defaults, SetFilterForm and the criteria builders rely on.
			dateOptionsComboBox.ComboBox.ItemsSource = WorkOrderDictionary.WorkOrderBOMDateOptions;
			dateOptionsComboBox.DisplayMemberPath = "Value";
			dateOptionsComboBox.ComboBox.SelectedValuePath = "Key";
		}

		private void LoadDivisionComboBox()
		{
			GenericUtil<Division>.LoadComboBoxCachedData(CachedData.DivisionList, new[] { divisionComboBox.ComboBox });
			divisionComboBox.DisplayMemberPath = "Name";
			divisionComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
		}

		private void LoadItemTypeComboBox()
		{
			GenericUtil<ItemType>.LoadComboBoxCachedData(CachedData.ItemTypeList, new[] { itemTypeComboBox.ComboBox });
			itemTypeComboBox.DisplayMemberPath = "Description";
			itemTypeComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
		}

		private void LoadPredefinedCriteriaComboBoxesData()
		{
			// Raised while the list is rebuilt so handlers that check IsProcessing ignore the
			// intermediate selections.
			IsProcessing = true;

			// Need to set the ItemsSource to empty list first so the selecteditem will be empty 
			// when a new combo box selection event occur
			predefinedCriterialComboBox.ItemsSource = null;

			if (_reportFilterCriterialManager != null)
			{
				// Filters are looked up for the current division and user under the same report
				// type code that SetFilterCriteria writes into each saved filter and that
				// CreateReport switches on. If the manager returns null, the combo box is left
				// with no items and _reportFilterCriteria keeps its earlier contents.
				List<ReportFilterCriteria> reportFilterCriteria = _reportFilterCriterialManager.FindByCondition("036001", UserContext.CurrentDivision.Id,
					UserContext.CurrentUser.Id);

				if (reportFilterCriteria != null)
				{
					// A new collection is built rather than the old one cleared. Save, SaveAs and
					// DeleteCriteria then edit this exact instance, which is the one bound to the
					// combo box.
					_reportFilterCriteria = new ObservableCollection<ReportFilterCriteria>(reportFilterCriteria);
					predefinedCriterialComboBox.ItemsSource = _reportFilterCriteria;
					predefinedCriterialComboBox.DisplayMemberPath = "ReportFilterName";
					predefinedCriterialComboBox.Sort("ReportFilterName", System.ComponentModel.ListSortDirection.Ascending);
				}
			}

			IsProcessing = false;
		}

		private void LoadSortOptionComboBoxes()
		{
			// All three sort boxes share one option list, so equal SelectedIndex values mean the
			// same sort option. CorrectSearchData relies on this.
			sortByComboBox1.ComboBox.ItemsSource = WorkOrderDictionary.WorkOrderBOMSortOptions;
			sortByComboBox1.DisplayMemberPath = "Value";
			sortByComboBox1.ComboBox.SelectedValuePath = "Key";

			sortByComboBox2.ComboBox.ItemsSource = WorkOrderDictionary.WorkOrderBOMSortOptions;
			sortByComboBox2.DisplayMemberPath = "Value";
			sortByComboBox2.ComboBox.SelectedValuePath = "Key";

			sortByComboBox3.ComboBox.ItemsSource = WorkOrderDictionary.WorkOrderBOMSortOptions;
			sortByComboBox3.DisplayMemberPath = "Value";
			sortByComboBox3.ComboBox.SelectedValuePath = "Key";
		}

		private void LoadVendorComboboxes()
		{
			// Uses the same three-way choice as LoadCatalogComboBox. It binds the current
			// division's party list when _division matches, the manager's parties for another
			// division, or the active party list when no division is set.
			if (_division == null || _division.Id != UserContext.CurrentDivision.Id)
			{
				IPartyManager partyManager = ManagerFactory.GetInstance().GetManager<IPartyManager>();

				ObservableCollection<Party> parties = new ObservableCollection<Party>();

				if (_division != null)
				{
					List<Party> partyList = partyManager.FindByDivisionId(_division.Id);

					if (partyList != null)
					{
						parties = new ObservableCollection<Party>(partyList);
					}
				}
				else
				{
					parties = CachedData.PartyActiveList;
				}

				GenericUtil<Party>.LoadVendorComboBoxCachedData(parties, new[] { vendorComboBox.ComboBox });
			}
			else
			{
				GenericUtil<Party>.LoadVendorComboBoxCachedData(CachedData.PartyFromCurrentDivisionList, new[] { vendorComboBox.ComboBox });
			}

			vendorComboBox.DisplayMemberPath = "Name";

			vendorComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
		}

		private void LoadWorkOrderReleaseComboBox()
		{
			workOrderReleaseComboBox.ComboBox.ItemsSource = WorkOrderDictionary.WorkOrderReleasedOptions;
			workOrderReleaseComboBox.DisplayMemberPath = "Value";
			workOrderReleaseComboBox.ComboBox.SelectedValuePath = "Key";
		}

		#endregion

		#region Control Event Methods

		/// <summary>
		/// Defaults are applied with IsProcessing raised so DivisionComboBox_SelectionChanged does
		/// not copy the default division into _division at this point.
		/// </summary>
		protected override void SetupControls() 
		{
			IsProcessing = true;

			base.SetupControls();

			SetControlDefaultValues();

			IsProcessing = false;
		}

		protected override void SetControlDefaultValues()
		{
			// By default each new search opens a new tab instead of replacing the selected one.
			replaceCurrentWindowCheckBox.IsChecked = false;

			// Defalut Filter.

			predefinedCriterialComboBox.SelectedItem = null;

			// The default BOM status is the cached entry whose Code is "001". If no entry has that
			// code, FirstOrDefault gives null and no status is selected.
			bomStatusComboBox.ComboBox.SelectedItem = CachedData.WorkOrderAssemblyBOMStatusList.Where(w => w.Code == "001").FirstOrDefault();

			// The default date range runs from one month before today up to today, both at
			// midnight.
			dateRangePicker.StartDate = System.DateTime.Today.Date.AddMonths(-1);
			dateRangePicker.EndDate = System.DateTime.Today.Date;

			dateOptionsComboBox.ComboBox.SelectedValue = WorkOrderBOMDateOptionsEnum.CreationDate;
			
			divisionComboBox.ComboBox.SelectedItem = UserContext.CurrentDivision;

			cellNumberIntegerUpDown.Value = 0;

			includeProductionHoldCheckBox.IsChecked = false;

			// The release filter, date option and three sort boxes are always given a value here.
			// The casts of SelectedValue in SetBOMCriteria and SetCriteriaForBOMSearchSave depend
			// on that.
			workOrderReleaseComboBox.ComboBox.SelectedValue = WorkOrderReleasedOptionsEnum.Released;

			sortByComboBox1.ComboBox.SelectedValue = WorkOrderBOMSortOptionsEnum.PartNumberAlphabetical;
			sortByComboBox2.ComboBox.SelectedValue = WorkOrderBOMSortOptionsEnum.CreationDate;
			sortByComboBox3.ComboBox.SelectedValue = WorkOrderBOMSortOptionsEnum.None;


			// No-item mode is the default: the part number box is read-only and empty, the search
			// button is off, and the item type box is cleared and disabled.
			searchPartNumberTextBox.IsReadOnly = true;
			searchPartNumberTextBox.Text = string.Empty;
			searchItemButton.IsEnabled = false;

			itemTypeComboBox.ComboBox.SelectedItem = null;
			itemTypeComboBox.IsEnabled = false;

			noItemButton.IsChecked = true;
		}

		protected override void SetControlsStatus() 
		{
			base.SetControlsStatus();
		}

		protected override void SetMainButtonsStatus()
		{
			// Printing needs a result tab, so the button is on only while the dock group holds at
			// least one. It is re-evaluated after each result is shown or closed.
			printButton.IsEnabled = mainDockWindowGroup.Items.Count > 0;
		}

		/// <summary>
		/// Opens a saved filter. It rebuilds _searchCriteria from the record's text slots and then
		/// shows those values through SetFilterForm.
		/// </summary>
		private void PredefinedCriterialComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			LorraniaComboBox comboBox = (LorraniaComboBox)e.OriginalSource;

			// SelectedItem is null when the list is reset in LoadPredefinedCriteriaComboBoxesData
			// or cleared in DeleteCriteria, and then there is nothing to open.
			if (comboBox.SelectedItem == null) { return; }

			base.FilterCriteria = comboBox.SelectedItem as ReportFilterCriteria;
			// Starts from a fresh, reset criteria object so that slots that are skipped below keep
			// reset values rather than values from the previous filter.
			_searchCriteria = new WorkOrderBOMReportCriteria();
			_searchCriteria.ResetAll();

			try
			{
				_searchCriteria.ReportFilterCriteriaPK = base.FilterCriteria.ReportFilterCriteriaPK;
				_searchCriteria.FilterName = base.FilterCriteria.ReportFilterName;
				// The .Value reads on the nullable foreign keys throw when a key is missing. Like
				// any other conversion failure in this block, that goes to the catch below.
				_searchCriteria.DivisionPK = base.FilterCriteria.DivisionFK.Value;
				_searchCriteria.ReportTypePK = base.FilterCriteria.ReportTypeFK.Value;
				_searchCriteria.PublicSearch = base.FilterCriteria.PublicFlag.Value;
				_searchCriteria.UserPK = base.FilterCriteria.UserFK.Value;
		
				// Slot numbers mirror SetFilterCriteria. An Id slot holding "0" means nothing was
				// chosen, so the reset value stays. For example, Criteria02 holding "12" selects
				// the cached catalog with Id 12. If no cached catalog has that Id, FirstOrDefault
				// leaves Catalog null.
				if(Convert.ToInt32(base.FilterCriteria.Criteria01) > 0)
					_searchCriteria.WorkOrderAssemblyBOMStatus = CachedData.WorkOrderAssemblyBOMStatusList.Where(w => w.Id == Convert.ToInt32(base.FilterCriteria.Criteria01)).FirstOrDefault();
				
				if(Convert.ToInt32(base.FilterCriteria.Criteria02) > 0)
					_searchCriteria.Catalog = CachedData.CatalogList.Where(w => w.Id == Convert.ToInt32(base.FilterCriteria.Criteria02)).FirstOrDefault();
				
				if(Convert.ToInt32(base.FilterCriteria.Criteria03) > 0)
					_searchCriteria.CatalogCategory = CachedData.CatalogCategoryList.Where(w => w.Id == Convert.ToInt32(base.FilterCriteria.Criteria03)).FirstOrDefault();
				
				// Cell number, dates and the production-hold flag are always read back, because
				// SetFilterCriteria always writes them.
				_searchCriteria.CellNumber = Convert.ToInt32(base.FilterCriteria.Criteria04);

				if(Convert.ToInt32(base.FilterCriteria.Criteria05) > 0)
					_searchCriteria.CustomerRangeFrom = CachedData.PartyList.Where(w => w.Id == Convert.ToInt32(base.FilterCriteria.Criteria05)).FirstOrDefault();
				
				// Dates were written with DateTime.ToString and are read with Convert.ToDateTime,
				// and both use the current culture. A range side that was empty when saved holds
				// DateTime.MinValue, and SetFilterForm turns that back into an empty picker.
				_searchCriteria.DateRangeFrom = Convert.ToDateTime(base.FilterCriteria.Criteria06);
				_searchCriteria.DateRangeTo = Convert.ToDateTime(base.FilterCriteria.Criteria07);
				// The enum slots hold enum names produced by ToString, which Enum.Parse turns back
				// into values. Text that does not parse throws and ends in the error box.
				_searchCriteria.WorkOrderBOMDateOptionsEnum = (WorkOrderBOMDateOptionsEnum)Enum.Parse(typeof(WorkOrderBOMDateOptionsEnum), FilterCriteria.Criteria08);

				if(Convert.ToInt32(base.FilterCriteria.Criteria09) > 0)
					_searchCriteria.Division = CachedData.DivisionList.Where(w => w.Id == Convert.ToInt32(base.FilterCriteria.Criteria09)).FirstOrDefault();
				
				_searchCriteria.IncludeProductionHold = Convert.ToBoolean(base.FilterCriteria.Criteria10);

				if(Convert.ToInt32(base.FilterCriteria.Criteria11) > 0)
					_searchCriteria.Item = _itemManager.FindById(Convert.ToInt32(base.FilterCriteria.Criteria11));
			
				if(Convert.ToInt32(base.FilterCriteria.Criteria12) > 0)
					_searchCriteria.ItemType = CachedData.ItemTypeList.Where(w => w.Id == Convert.ToInt32(base.FilterCriteria.Criteria12)).FirstOrDefault();
				
				_searchCriteria.WO4WorkOrderReportReleasedOptionsEnum = (WorkOrderReleasedOptionsEnum)Enum.Parse(typeof(WorkOrderReleasedOptionsEnum), FilterCriteria.Criteria13);
				_searchCriteria.WorkOrderBOMSortOptionsOneEnum = (WorkOrderBOMSortOptionsEnum)Enum.Parse(typeof(WorkOrderBOMSortOptionsEnum), FilterCriteria.Criteria14);
				_searchCriteria.WorkOrderBOMSortOptionsTwoEnum = (WorkOrderBOMSortOptionsEnum)Enum.Parse(typeof(WorkOrderBOMSortOptionsEnum), FilterCriteria.Criteria15);
				_searchCriteria.WorkOrderBOMSortOptionsThreeEnum = (WorkOrderBOMSortOptionsEnum)Enum.Parse(typeof(WorkOrderBOMSortOptionsEnum), FilterCriteria.Criteria16);

				// Reached only if every slot converted. Otherwise the controls keep their previous
				// values, although FilterCriteria already points at the chosen record.
				SetFilterForm();
			}
			catch (Exception exc)
			{
				// The full exception text is passed into the localized message.
				Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableToOpenReportFilterCriteriaErrorDialogMessage", 
					new string[] {exc.ToString()}));
			}
		}

		/// <summary>
		/// Pushes _searchCriteria into the controls. The Id &gt; 0 checks separate a real choice
		/// from a reset value. Catalog, category and vendor are cleared when unset, while BOM
		/// status and division are left as they are.
		/// </summary>
		protected override void SetFilterForm()
		{
			if (_searchCriteria.WorkOrderAssemblyBOMStatus.Id > 0)
			{
				bomStatusComboBox.ComboBox.SelectedItem = _searchCriteria.WorkOrderAssemblyBOMStatus;
			}

			if (_searchCriteria.Catalog.Id > 0)
			{
				catalogComboBox.ComboBox.SelectedItem = _searchCriteria.Catalog;
			}
			else
			{
				catalogComboBox.ComboBox.SelectedItem = null;
			}

			if (_searchCriteria.CatalogCategory.Id > 0)
			{
				catalogCategoriesComboBox.ComboBox.SelectedItem = _searchCriteria.CatalogCategory;
			}
			else
			{
				catalogCategoriesComboBox.ComboBox.SelectedItem = null;
			}

			// Restores the cell number that the saved filter held.
			cellNumberIntegerUpDown.Value = _searchCriteria.CellNumber;

			if (_searchCriteria.CustomerRangeFrom.Id > 0)
			{
				vendorComboBox.ComboBox.SelectedItem = _searchCriteria.CustomerRangeFrom;
			}
			else
			{
				vendorComboBox.ComboBox.SelectedItem = null;
			}

			// DateTime.MinValue is the marker SetCriteriaForBOMSearchSave writes for an empty side
			// of the range, so it clears the picker instead of showing that date.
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

			// These enum values were parsed from the record's slots; SelectedValuePath is Key, so
			// they select the matching option entries.
			dateOptionsComboBox.ComboBox.SelectedValue = _searchCriteria.WorkOrderBOMDateOptionsEnum;

			if(_searchCriteria.Division.Id != 0)
			{
				divisionComboBox.ComboBox.SelectedItem = _searchCriteria.Division;
			}

			includeProductionHoldCheckBox.IsChecked = _searchCriteria.IncludeProductionHold;

			// Restores _item as well as the text, because the search and save builders read _item,
			// not the text box.
			if (_searchCriteria.Item.Id > 0)
			{
				_item = _searchCriteria.Item;
				searchPartNumberTextBox.Text = _item.PartNumber;
				itemRadioButton.IsChecked = true;
			}
			else
			{
				// Clears any part carried over from the previous filter or search.
				_item = null;
			}

			if (_searchCriteria.ItemType.Id > 0)
			{
				itemTypeComboBox.ComboBox.SelectedItem = _searchCriteria.ItemType;
				itemTypeRadioButton.IsChecked = true;
			}

			// Falls back to no-item mode when the saved filter held neither an item nor an item
			// type.
			if (!(itemTypeRadioButton.IsChecked.Value || itemRadioButton.IsChecked.Value))
			{
				noItemButton.IsChecked = true;
			}

			workOrderReleaseComboBox.ComboBox.SelectedValue = _searchCriteria.WO4WorkOrderReportReleasedOptionsEnum;

			sortByComboBox1.ComboBox.SelectedValue = _searchCriteria.WorkOrderBOMSortOptionsOneEnum;
			sortByComboBox2.ComboBox.SelectedValue = _searchCriteria.WorkOrderBOMSortOptionsTwoEnum;
			sortByComboBox3.ComboBox.SelectedValue = _searchCriteria.WorkOrderBOMSortOptionsThreeEnum;

			// The public flag is read from the filter record itself, not from _searchCriteria.
			publicCheckBox.IsChecked = (Boolean)base.FilterCriteria.PublicFlag;
			base.FilterName = _searchCriteria.FilterName;
		}

		/// <summary>
		/// Loads the categories of each catalog that is picked. Clearing the catalog (SelectedIndex
		/// -1) leaves the category list and its enabled state unchanged.
		/// </summary>
		private void CatalogComboBox_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			if (catalogComboBox.ComboBox.SelectedIndex > -1)
			{
				Catalog catalog = catalogComboBox.ComboBox.SelectedItem as Catalog;
				catalogCategoriesComboBox.IsEnabled = true;
				LoadCatalogCatagoriesComboBoxes(catalog.Id);
			}
		}

		/// <summary>
		/// Receives the chosen catalog's Id and keeps the cached categories whose CatalogFK equals
		/// it. Setting ItemsSource to null first drops the old list and its selection before the
		/// new one is bound.
		/// </summary>
		private void LoadCatalogCatagoriesComboBoxes(int catalogCategoryID)
		{
			catalogCategoriesComboBox.ComboBox.ItemsSource = null;
			catalogCategoriesComboBox.ComboBox.ItemsSource = CachedData.CatalogCategoryList.Where(c => c.CatalogFK == catalogCategoryID).ToList();
			catalogCategoriesComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
			catalogCategoriesComboBox.DisplayMemberPath = "Name";
		}

		/// <summary>
		/// Ignored during IsProcessing so default-setting and list rebuilds do not move _division.
		/// The user's own picks are kept for the next catalog and vendor reload.
		/// </summary>
		private void DivisionComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (IsProcessing == true) { return; }

			_division = divisionComboBox.ComboBox.SelectedItem as Division;
		}

		#endregion

		#region Search Methods

		/// <summary>
		/// Performs no checks, so every search request goes ahead.
		/// </summary>
		protected override bool ValidateSearchData()
		{
			return true;
		}

		/// <summary>
		/// ShowDockWindow has already placed the new tab in mainDockWindowGroup. This method keeps
		/// the base DockWindows collection in step, using the same add-or-replace choice.
		/// </summary>
		protected override void DisplayResult(object resultData)
		{
			DataTable result = resultData as DataTable;
			DockWindow = ShowDockWindow(result);

			// Hooks the close handler so that closing this tab removes it from the group and
			// updates the print button.
			DockWindow.Closing += new CancelSourceRoutedEventHandler(DockWindow_Closing);

			if (replaceCurrentWindowCheckBox.IsChecked.Value == false)
			{
				// Add DockWindow to windows collection.
				DockWindows.Add(DockWindow);
			}
			else
			{
				// In replace mode, the selected window is swapped in place. For example, with
				// three windows and the second selected, index 1 is removed and the new window is
				// inserted at 1. If none is selected, the last one is replaced, and an empty
				// collection just gets the new window added.
				int selectedIndex = -1;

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
					// Add DockWindow to windows collection.
					DockWindows.Add(DockWindow);
				}
			}

			SetMainButtonsStatus();
		}

		/// <summary>
		/// Removes the closing tab from the group and selects its left neighbour. For example,
		/// closing the tab at index 2 selects 1. Closing index 0 gives -1, which is raised to 0,
		/// and a tab not found in the group also ends at 0.
		/// </summary>
		private void DockWindow_Closing(object sender, CancelSourceRoutedEventArgs e)
		{
			CloseChildWindow = true;

			DockWindow = sender as LorraniaDockWindow;

			int dockIndex = mainDockWindowGroup.Items.IndexOf(DockWindow);

			if (dockIndex >= 0)
			{
				mainDockWindowGroup.Items.RemoveAt(dockIndex);
				dockIndex--;
			}

			if (dockIndex < 0)
			{
				dockIndex = 0;
			}

			mainDockWindowGroup.SelectedIndex = dockIndex;

			SetMainButtonsStatus();
		}

		/// <summary>
		/// Builds the criteria from the controls and passes them to the work order query manager.
		/// The result object is handed to DisplayResult, which expects a DataTable.
		/// </summary>
		protected override object SearchData()
		{
			return _workOrderQueryManager.FindByWorkOrderBOMCondition(SetBOMCriteria());
		}

		/// <summary>
		/// Rebuilds _searchCriteria for a search. CorrectSearchData runs first so the sort boxes
		/// hold filled, distinct selections before their SelectedValue is cast below.
		/// </summary>
		private WorkOrderBOMReportCriteria SetBOMCriteria()
		{
			CorrectSearchData();

			// Starts from reset values, so any control without a selection leaves its criterion at
			// the default set by ResetAll.
			_searchCriteria.ResetAll();

			if (bomStatusComboBox.ComboBox.SelectedIndex > -1)
			{
				_searchCriteria.WorkOrderAssemblyBOMStatus = bomStatusComboBox.ComboBox.SelectedItem as WorkOrderAssemblyBOMStatus;
			}

			if (catalogComboBox.ComboBox.SelectedIndex > -1)
			{
				_searchCriteria.Catalog = catalogComboBox.ComboBox.SelectedItem as Catalog;
			}

			if (catalogCategoriesComboBox.ComboBox.SelectedIndex > -1)
			{
				_searchCriteria.CatalogCategory = catalogCategoriesComboBox.ComboBox.SelectedItem as CatalogCategory;
			}

			// Copies the spinner value only when the spinner has one; otherwise the reset cell
			// number stays.
			if (cellNumberIntegerUpDown.Value != null)
			{
				_searchCriteria.CellNumber = Convert.ToInt32(cellNumberIntegerUpDown.Value);
			}

			if (dateRangePicker.StartDate != null)
			{
				_searchCriteria.DateRangeFrom = (DateTime)dateRangePicker.StartDate;
			}

			if (dateRangePicker.EndDate != null)
			{
				// The chosen end day is moved forward by one day, so the upper bound becomes
				// midnight after that day. The save path stores the unshifted day, so a reopened
				// filter shows what the user picked, and the shift is applied again on each
				// search.
				_searchCriteria.DateRangeTo = ((DateTime)dateRangePicker.EndDate).AddDays(1);
			}

			// The casts below assume each of these boxes has a selection, which the defaults and
			// CorrectSearchData provide.
			_searchCriteria.WorkOrderBOMDateOptionsEnum = (WorkOrderBOMDateOptionsEnum)dateOptionsComboBox.ComboBox.SelectedValue;

			if (divisionComboBox.ComboBox.SelectedIndex > -1)
			{
				_searchCriteria.Division = divisionComboBox.ComboBox.SelectedItem as Division;
			}

			_searchCriteria.IncludeProductionHold = (Boolean)includeProductionHoldCheckBox.IsChecked;

			// Only item mode leaves _item set, because the item type and no-item handlers clear
			// it.
			if (_item != null)
			{
				_searchCriteria.Item = _item;
			}

			if (itemTypeComboBox.ComboBox.SelectedIndex > -1)
			{
				_searchCriteria.ItemType = itemTypeComboBox.ComboBox.SelectedItem as ItemType;
			}

			// The release option is cast to a nullable enum, so an empty release box passes null
			// through to the criteria.
			_searchCriteria.WO4WorkOrderReportReleasedOptionsEnum = (WorkOrderReleasedOptionsEnum?)workOrderReleaseComboBox.ComboBox.SelectedValue;

			_searchCriteria.WorkOrderBOMSortOptionsOneEnum = (WorkOrderBOMSortOptionsEnum)sortByComboBox1.ComboBox.SelectedValue;
			_searchCriteria.WorkOrderBOMSortOptionsTwoEnum = (WorkOrderBOMSortOptionsEnum)sortByComboBox2.ComboBox.SelectedValue;
			_searchCriteria.WorkOrderBOMSortOptionsThreeEnum = (WorkOrderBOMSortOptionsEnum)sortByComboBox3.ComboBox.SelectedValue;

			// The vendor combo box feeds CustomerRangeFrom. This is the same field that
			// SetFilterCriteria stores in Criteria05.
			if (vendorComboBox.ComboBox.SelectedIndex > -1)
			{
				_searchCriteria.CustomerRangeFrom = vendorComboBox.ComboBox.SelectedItem as Party;
			}

			return _searchCriteria;
		}

		/// <summary>
		/// Show the DockWindow with the given result.
		/// </summary>
		private LorraniaDockWindow ShowDockWindow(DataTable displayData)
		{
			// Create the data grid.
			LorraniaDataGrid dataGrid = new LorraniaDataGrid();
			// Column reordering by the user is saved at once through
			// DataGrid_ColumnDisplayIndexChanged.
			dataGrid.ColumnDisplayIndexChanged += new EventHandler<DataGridColumnEventArgs>(DataGrid_ColumnDisplayIndexChanged);
			dataGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
			dataGrid.VerticalAlignment = VerticalAlignment.Stretch;
			dataGrid.Margin = new Thickness(10, 10, 10, 10);
			// The grid is bound to the table's DefaultView. GetCurrentDataTable later reads that
			// view back to get the table for printing.
			dataGrid.ItemsSource = displayData.DefaultView;

			// Remove Auto Generated Columns.
			dataGrid.Columns.Clear();

			// Columns are inserted at increasing indexes, so the initial order follows the order
			// of this code until user preferences are applied. Each binding path names a column of
			// the DataTable returned by the query.
			int dataGridColumnIndex = 0;

			LorraniaDataGridTextColumn workOrderNumberColumn = new LorraniaDataGridTextColumn();
			workOrderNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNumberShort1"));
			workOrderNumberColumn.ColumnMode = ColumnMode.None;
			workOrderNumberColumn.Binding = new Binding("WorkOrder_WorkOrderNumber");
			workOrderNumberColumn.Width = DataGridLength.Auto;
			dataGrid.Columns.Insert(dataGridColumnIndex, workOrderNumberColumn);
			dataGridColumnIndex++;

			LorraniaDataGridTextColumn workOrderStatusColumn = new LorraniaDataGridTextColumn();
			workOrderStatusColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Status"));
			workOrderStatusColumn.ColumnMode = ColumnMode.None;
			workOrderStatusColumn.Binding = new Binding("WorkOrderStatus_Description");
			workOrderStatusColumn.Width = DataGridLength.Auto;
			dataGrid.Columns.Insert(dataGridColumnIndex, workOrderStatusColumn);
			dataGridColumnIndex++;

			LorraniaDataGridTextColumn workOrderAssemblyBOMStatusColumn = new LorraniaDataGridTextColumn();
			workOrderAssemblyBOMStatusColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "BOMStatus"));
			workOrderAssemblyBOMStatusColumn.ColumnMode = ColumnMode.None;
			workOrderAssemblyBOMStatusColumn.Binding = new Binding("WorkOrderAssemblyBOMStatus_Description");
			workOrderAssemblyBOMStatusColumn.Width = DataGridLength.Auto;
			dataGrid.Columns.Insert(dataGridColumnIndex, workOrderAssemblyBOMStatusColumn);
			dataGridColumnIndex++;

			LorraniaDataGridTextColumn partNumberColumn = new LorraniaDataGridTextColumn();
			partNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
			partNumberColumn.ColumnMode = ColumnMode.None;
			partNumberColumn.Binding = new Binding("DisplayPartNumber");
			partNumberColumn.Width = DataGridLength.Auto;
			dataGrid.Columns.Insert(dataGridColumnIndex, partNumberColumn);
			dataGridColumnIndex++;

			LorraniaDataGridTextColumn displayDescriptionColumn = new LorraniaDataGridTextColumn();
			displayDescriptionColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
			displayDescriptionColumn.ColumnMode = ColumnMode.None;
			displayDescriptionColumn.Binding = new Binding("DisplayDescription");
			displayDescriptionColumn.Width = DataGridLength.Auto;
			dataGrid.Columns.Insert(dataGridColumnIndex, displayDescriptionColumn);
			dataGridColumnIndex++;

			LorraniaDataGridTextColumn itemRouterNumberColumn = new LorraniaDataGridTextColumn();
			itemRouterNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "RouterNumberShort1"));
			itemRouterNumberColumn.ColumnMode = ColumnMode.None;
			itemRouterNumberColumn.Binding = new Binding("ItemRouter_RouterNumber");
			itemRouterNumberColumn.Width = DataGridLength.Auto;
			dataGrid.Columns.Insert(dataGridColumnIndex, itemRouterNumberColumn);
			dataGridColumnIndex++;

			LorraniaDataGridTextColumn parentitemRouterNumberColumn = new LorraniaDataGridTextColumn();
			parentitemRouterNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ParentRouterNumberShort1"));
			parentitemRouterNumberColumn.ColumnMode = ColumnMode.None;
			parentitemRouterNumberColumn.Binding = new Binding("CurrentRouter_RouterNumber");
			parentitemRouterNumberColumn.Width = DataGridLength.Auto;
			dataGrid.Columns.Insert(dataGridColumnIndex, parentitemRouterNumberColumn);
			dataGridColumnIndex++;

			// Quantities, sizes and price use the decimal column type; days out uses the integer
			// type and the on-dock date uses the date type.
			LorraniaDataGridDecimalColumn standardQuantityColumn = new LorraniaDataGridDecimalColumn();
			standardQuantityColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
			standardQuantityColumn.ColumnMode = ColumnMode.None;
			standardQuantityColumn.Binding = new Binding("WorkOrderAssembly_TotalQuantityRequired");
			standardQuantityColumn.Width = DataGridLength.Auto;
			dataGrid.Columns.Insert(dataGridColumnIndex, standardQuantityColumn);
			dataGridColumnIndex++;

			LorraniaDataGridDecimalColumn quantityToPullColumn = new LorraniaDataGridDecimalColumn();
			quantityToPullColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityToPullShort"));
			quantityToPullColumn.ColumnMode = ColumnMode.None;
			quantityToPullColumn.Binding = new Binding("WorkOrderAssembly_QuantityPull");
			quantityToPullColumn.Width = DataGridLength.Auto;
			dataGrid.Columns.Insert(dataGridColumnIndex, quantityToPullColumn);
			dataGridColumnIndex++;

			LorraniaDataGridDecimalColumn quantityIssuedColumn = new LorraniaDataGridDecimalColumn();
			quantityIssuedColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityIssued"));
			quantityIssuedColumn.ColumnMode = ColumnMode.None;
			quantityIssuedColumn.Binding = new Binding("WorkOrderAssembly_QuantityIssued");
			quantityIssuedColumn.Width = DataGridLength.Auto;
			dataGrid.Columns.Insert(dataGridColumnIndex, quantityIssuedColumn);
			dataGridColumnIndex++;

			LorraniaDataGridDecimalColumn qtyOnHandColumn = new LorraniaDataGridDecimalColumn();
			qtyOnHandColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityOnHand"));
			qtyOnHandColumn.ColumnMode = ColumnMode.None;
			qtyOnHandColumn.Binding = new Binding("ItemInventory_QuantityOnHand");
			qtyOnHandColumn.Width = DataGridLength.Auto;
			dataGrid.Columns.Insert(dataGridColumnIndex, qtyOnHandColumn);
			dataGridColumnIndex++;

			LorraniaDataGridDecimalColumn stockLengthColumn = new LorraniaDataGridDecimalColumn();
			stockLengthColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StockLengthShort"));
			stockLengthColumn.ColumnMode = ColumnMode.None;
			stockLengthColumn.Binding = new Binding("WorkOrderAssembly_StockLength");
			stockLengthColumn.Width = DataGridLength.Auto;
			dataGrid.Columns.Insert(dataGridColumnIndex, stockLengthColumn);
			dataGridColumnIndex++;

			LorraniaDataGridDecimalColumn stockWidthColumn = new LorraniaDataGridDecimalColumn();
			stockWidthColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StockWidthShort"));
			stockWidthColumn.ColumnMode = ColumnMode.None;
			stockWidthColumn.Binding = new Binding("WorkOrderAssembly_StockWidth");
			stockWidthColumn.Width = DataGridLength.Auto;
			dataGrid.Columns.Insert(dataGridColumnIndex, stockWidthColumn);
			dataGridColumnIndex++;

			LorraniaDataGridIntegerColumn daysOutColumn = new LorraniaDataGridIntegerColumn();
			daysOutColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DaysOut"));
			daysOutColumn.ColumnMode = ColumnMode.None;
			daysOutColumn.Binding = new Binding("WorkOrderAssembly_DaysOut");
			daysOutColumn.Width = DataGridLength.Auto;
			dataGrid.Columns.Insert(dataGridColumnIndex, daysOutColumn);
			dataGridColumnIndex++;

			LorraniaDataGridDecimalColumn partWidthColumn = new LorraniaDataGridDecimalColumn();
			partWidthColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartWidth"));
			partWidthColumn.ColumnMode = ColumnMode.None;
			partWidthColumn.Binding = new Binding("WorkOrderAssembly_PartWidth");
			partWidthColumn.Width = DataGridLength.Auto;
			dataGrid.Columns.Insert(dataGridColumnIndex, partWidthColumn);
			dataGridColumnIndex++;

			LorraniaDataGridDecimalColumn partLengthColumn = new LorraniaDataGridDecimalColumn();
			partLengthColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartLength"));
			partLengthColumn.ColumnMode = ColumnMode.None;
			partLengthColumn.Binding = new Binding("WorkOrderAssembly_PartLength");
			partLengthColumn.Width = DataGridLength.Auto;
			dataGrid.Columns.Insert(dataGridColumnIndex, partLengthColumn);
			dataGridColumnIndex++;

			LorraniaDataGridDecimalColumn blankWidthColumn = new LorraniaDataGridDecimalColumn();
			blankWidthColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "BlankWidth"));
			blankWidthColumn.ColumnMode = ColumnMode.None;
			blankWidthColumn.Binding = new Binding("WorkOrderAssembly_BlankWidth");
			blankWidthColumn.Width = DataGridLength.Auto;
			dataGrid.Columns.Insert(dataGridColumnIndex, blankWidthColumn);
			dataGridColumnIndex++;

			LorraniaDataGridDecimalColumn blankLengthColumn = new LorraniaDataGridDecimalColumn();
			blankLengthColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "BlankLength"));
			blankLengthColumn.ColumnMode = ColumnMode.None;
			blankLengthColumn.Binding = new Binding("WorkOrderAssembly_BlankLength");
			blankLengthColumn.Width = DataGridLength.Auto;
			dataGrid.Columns.Insert(dataGridColumnIndex, blankLengthColumn);
			dataGridColumnIndex++;

			LorraniaDataGridDecimalColumn priceColumn = new LorraniaDataGridDecimalColumn();
			priceColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Price"));
			priceColumn.ColumnMode = ColumnMode.None;
			priceColumn.Binding = new Binding("WorkOrderAssembly_Price");
			priceColumn.Width = DataGridLength.Auto;
			dataGrid.Columns.Insert(dataGridColumnIndex, priceColumn);
			dataGridColumnIndex++;

			LorraniaDataGridDateColumn customerOnDockDateColumn = new LorraniaDataGridDateColumn();
			customerOnDockDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CustomerOnDockDateShort"));
			customerOnDockDateColumn.ColumnMode = ColumnMode.None;
			customerOnDockDateColumn.Binding = new Binding("WorkOrder_CustomerOnDockDate");
			customerOnDockDateColumn.Width = DataGridLength.Auto;
			dataGrid.Columns.Insert(dataGridColumnIndex, customerOnDockDateColumn);
			dataGridColumnIndex++;

			LorraniaDataGridDecimalColumn quantityOrderdColumn = new LorraniaDataGridDecimalColumn();
			quantityOrderdColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityOrderedShort"));
			quantityOrderdColumn.ColumnMode = ColumnMode.None;
			quantityOrderdColumn.Binding = new Binding("WorkOrderAssembly_QuantityOrdered");
			quantityOrderdColumn.Width = DataGridLength.Auto;
			dataGrid.Columns.Insert(dataGridColumnIndex, quantityOrderdColumn);
			dataGridColumnIndex++;

			LorraniaDataGridDecimalColumn quantityReceivedColumn = new LorraniaDataGridDecimalColumn();
			quantityReceivedColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityReceived"));
			quantityReceivedColumn.ColumnMode = ColumnMode.None;
			quantityReceivedColumn.Binding = new Binding("WorkOrderAssembly_QuantityReceived");
			quantityReceivedColumn.Width = DataGridLength.Auto;
			dataGrid.Columns.Insert(dataGridColumnIndex, quantityReceivedColumn);
			dataGridColumnIndex++;

			LorraniaDataGridTextColumn commentColumn = new LorraniaDataGridTextColumn();
			commentColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Comments"));
			commentColumn.ColumnMode = ColumnMode.None;
			commentColumn.Binding = new Binding("WorkOrderAssembly_Comment");
			commentColumn.Width = DataGridLength.Auto;
			dataGrid.Columns.Insert(dataGridColumnIndex, commentColumn);
			dataGridColumnIndex++;

			LorraniaDataGridTextColumn toolingColumn = new LorraniaDataGridTextColumn();
			toolingColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Tooling"));
			toolingColumn.ColumnMode = ColumnMode.None;
			toolingColumn.Binding = new Binding("WorkOrderAssembly_ToolingComment");
			toolingColumn.Width = DataGridLength.Auto;
			dataGrid.Columns.Insert(dataGridColumnIndex, toolingColumn);
			dataGridColumnIndex++;


			// Apply user defined settering for this window.
			dataGrid.Name = "WorkOrderBOMReport";
			// Preferences are loaded only after Name is set and every column exists. The same grid
			// saves them again when a column is moved.
			dataGrid.LoadUserPreferences();

			// Create content control for the data grid.
			LorraniaGrid grid = new LorraniaGrid();
			grid.HorizontalAlignment = HorizontalAlignment.Stretch;
			grid.VerticalAlignment = VerticalAlignment.Stretch;
			grid.Children.Add(dataGrid);
			Grid.SetColumn(dataGrid, 0);
			Grid.SetRow(dataGrid, 0);

			LorraniaContentControl contentControl = new LorraniaContentControl();
			contentControl.Content = grid;

			// Create dock window to hold the content control.
			LorraniaDockWindow dockWindow = new LorraniaDockWindow();
			dockWindow.CloseButtonVisibility = Visibility.Visible;
			dockWindow.Header = LorraniaGUILanguage.GetGUIText("Common", "Result");
			dockWindow.Content = contentControl;

			// In replace mode with at least one tab open, the new tab takes the group's selected
			// index. Otherwise it is appended.
			if (replaceCurrentWindowCheckBox.IsChecked.Value == false || mainDockWindowGroup.Items.Count == 0)
			{
				mainDockWindowGroup.Items.Add(dockWindow);
			}
			else
			{
				int selectedIndex = mainDockWindowGroup.SelectedIndex;
				mainDockWindowGroup.Items.RemoveAt(selectedIndex);
				mainDockWindowGroup.Items.Insert(selectedIndex, dockWindow);
			}

			// The group and its parent split panel are made visible in case they were collapsed,
			// so the new tab can be seen.
			if (mainDockWindowGroup.Visibility == Visibility.Collapsed)
			{
				mainDockWindowGroup.Visibility = Visibility.Visible;
			}

			LorraniaSplitPanel lorraniaSplitPanel = mainDockWindowGroup.Parent as LorraniaSplitPanel;

			if ((lorraniaSplitPanel != null) && (lorraniaSplitPanel.Visibility == Visibility.Collapsed))
			{
				lorraniaSplitPanel.Visibility = Visibility.Visible;
			}

			// Selecting the new tab and focusing its content brings it to the front.
			dockWindow.IsSelected = true;
			dockWindow.FocusContent();

			return dockWindow;
		}

		/// <summary>
		/// Stores the new column order for the grid named in ShowDockWindow.
		/// </summary>
		private void DataGrid_ColumnDisplayIndexChanged(object sender, DataGridColumnEventArgs e)
		{
			LorraniaDataGrid lorraniaDataGrid = sender as LorraniaDataGrid;
			lorraniaDataGrid.SaveUserPreferences();
		}

		#endregion

		#region Print Methods

		/// <summary>
		/// Returns a report only for the type code "036001", the same code used for saved filters.
		/// Any other type, or a missing division or report, returns null.
		/// </summary>
		protected override LorraniaReport CreateReport(ReportDivision reportDivision)
		{
			LorraniaReport report = null;

			if (reportDivision != null)
			{
				Lorrania.BusinessObjects.Report reportBOM = reportDivision.Report;

				if (reportBOM != null)
				{
					ReportType reportType = reportBOM.ReportType;

					switch (reportType.Code)
					{
						case "036001":
							report = new WorkOrderBomReport();
							break;
					}
				}
			}

			return report;
		}

		protected override Object LoadReportData(ReportDivision reportDivision)
		{
			return GetCurrentDataTable(reportDivision);
		}

		/// <summary>
		/// Prints from the grid in the selected tab. It returns null when no tab holds a grid.
		/// </summary>
		private DataTable GetCurrentDataTable(ReportDivision reportDivision)
		{
			LorraniaDataGrid dataGrid = GetSelectedLorraniaDataGrid();

			if (dataGrid == null)
			{
				return null;
			}

			DataView dataView = dataGrid.ItemsSource as DataView;

			// DataView.Table is the source table, so the report gets every row in table order, not
			// the grid view's sort or filter.
			DataTable dataTable = dataView.Table;
			// This renames the table that the grid itself is bound to.
			dataTable.TableName = "ReportDataTable";

			return dataTable;
		}

		/// <summary>
		/// The report needs no parameters here.
		/// </summary>
		protected override void SetReportParameters(LorraniaReport report)
		{
		}

		#endregion

		#region Criteria Control Events
		/// <summary>
		/// Opens the item search dialog and keeps whatever part it returns in _item. When a
		/// division is selected, the dialog search is limited to that division.
		/// </summary>
		private void SearchItemButton_Click(object sender, RoutedEventArgs e)
		{
			if (IsProcessing == true) { return; }

			Division division = divisionComboBox.ComboBox.SelectedItem as Division;

			// The dialog settings are kept in base properties between calls. They are copied to
			// locals because ref arguments need variables, and they are written back only when an
			// item was chosen.
			int partNumberTypeSearchType = ItemFromSearchType;
			int partNumberSearchBy = ItemFromSearchBy;
			int partNumberSearchAt = ItemFromSearchAt;

			string filterPartNumber = searchPartNumberTextBox.Text.Trim();

			if (division != null)
			{
				Lorrania.Client.UIManager.UIManager.ShowItemAdvanceSearchDialog(ref partNumberTypeSearchType, ref partNumberSearchBy, ref partNumberSearchAt, ref filterPartNumber, ref _item, division.Id);
			}
			else
			{
				Lorrania.Client.UIManager.UIManager.ShowItemAdvanceSearchDialog(ref partNumberTypeSearchType, ref partNumberSearchBy, ref partNumberSearchAt, ref filterPartNumber, ref _item);
			}

			// The dialog can leave _item null. In that case the text box is emptied, so the text
			// always matches _item.
			if (_item != null)
			{
				ItemFromSearchType = partNumberTypeSearchType;
				ItemFromSearchBy = partNumberSearchBy;
				ItemFromSearchAt = partNumberSearchAt;

				searchPartNumberTextBox.Text = _item.PartNumber;
			}
			else
			{
				searchPartNumberTextBox.Text = string.Empty;
			}

		}

		/// <summary>
		/// Pressing Return in the part number box runs the same search as the button. Null
		/// arguments are passed, and the click handler never reads them.
		/// </summary>
		private void SearchPartNumberTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
		{
			if (e.Key == System.Windows.Input.Key.Return || e.Key == System.Windows.Input.Key.Return)
			{
				SearchItemButton_Click(null, null);
			}
		}

		/// <summary>
		/// While the criteria pane is collapsed, a width change that differs from the stored size
		/// records the current dock size and expands the pane again.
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

		private void _searchCriteriaNavigationPane_Collapsed(object sender, RoutedEventArgs e)
		{
			_oldDockSize = DockSite.GetDockSize(navigationPane);
			// The dock is narrowed to the pane's collapsed width plus 8. Expanding adds the same 8
			// to the stored size.
			DockSite.SetDockSize(navigationPane, searchCriteriaNavigationPane.CollapsedWidth + 8);
		}

		/// <summary>
		/// Restores the width stored when the pane collapsed.
		/// </summary>
		private void _searchCriteriaNavigationPane_Expanded(object sender, RoutedEventArgs e)
		{
			DockSite.SetDockSize(navigationPane, _oldDockSize + 8);
		}

		/// <summary>
		/// Opens or closes all nine criteria expanders together.
		/// </summary>
		protected override void SetExpansion(Boolean p)
		{
			bomStatusExpander.IsExpanded = p;
			catalogExpander.IsExpanded = p;
			dateExpander.IsExpanded = p;
			divisionExpander.IsExpanded = p;
			itemExpander.IsExpanded = p;
			optionsExpander.IsExpanded = p;
			releaseStatusExpander.IsExpanded = p;
			sortByExpander.IsExpanded = p;
			vendorExpander.IsExpanded = p;
		}
		#endregion

		#region Save Criteria Methods

		/// <summary>
		/// Saves the current controls into the selected filter. If there is none, or it is new, the
		/// user is asked for a name first, and a null name means the dialog was cancelled.
		/// </summary>
		protected override void Save()
		{
			if (FilterCriteria == null || FilterCriteria.IsNew)
			{
				string name = Lorrania.Client.UIManager.UIManager.ShowNameDialog();

				// Click cancel, so exit.
				if (name == null) { return; }

				FilterCriteria = new ReportFilterCriteria();
				FilterCriteria.ReportFilterName = name;
			}

			// The criteria must be rebuilt from the controls before SetFilterCriteria copies them
			// into the record's slots.
			_searchCriteria = SetCriteriaForBOMSearchSave();
			FilterCriteria = SetFilterCriteria();

			int previousFilterCriteriaIndex = -1;

			// The list position is taken before saving, because FindById below returns a new
			// object that then replaces the old entry at that position.
			if (!FilterCriteria.IsNew)
			{
				FilterCriteria.IsChanged = true;
				previousFilterCriteriaIndex = _reportFilterCriteria.IndexOf(FilterCriteria);
			}

			// Stops if saving failed; the error has already been shown and the list is unchanged.
			if (!SaveReportFilterCriteriaData()) { return; }

			FilterCriteria = _reportFilterCriterialManager.FindById(FilterCriteria.Id);

			// For example, an existing filter at position 2 is reloaded and put back at 2, while a
			// new filter is appended at the end.
			if (previousFilterCriteriaIndex > -1)
			{
				_reportFilterCriteria.RemoveAt(previousFilterCriteriaIndex);
				_reportFilterCriteria.Insert(previousFilterCriteriaIndex, FilterCriteria);
			}
			else
			{
				_reportFilterCriteria.Add(FilterCriteria);
			}

			// Selecting the reloaded record keeps the combo box on the filter that was just saved.
			predefinedCriterialComboBox.SelectedItem = FilterCriteria;
		}

		/// <summary>
		/// Always creates a new record under a newly asked name, leaving the selected filter
		/// untouched. The saved record is appended to the list.
		/// </summary>
		protected override void SaveAs()
		{
			string name = Lorrania.Client.UIManager.UIManager.ShowNameDialog();

			// Click cancel, so exit.
			if (name == null) { return; }

			FilterCriteria = new ReportFilterCriteria();
			FilterCriteria.ReportFilterName = name;

			_searchCriteria = SetCriteriaForBOMSearchSave();
			FilterCriteria = SetFilterCriteria();

			if (!SaveReportFilterCriteriaData()) { return; }

			FilterCriteria = _reportFilterCriterialManager.FindById(FilterCriteria.Id);
			_reportFilterCriteria.Add(FilterCriteria);
			predefinedCriterialComboBox.SelectedItem = FilterCriteria;
		}

		/// <summary>
		/// Builds criteria for storage rather than for a query. Unlike SetBOMCriteria, it also
		/// records the public flag and always writes the cell number. An empty date side is written
		/// as DateTime.MinValue, and the end date is stored without the extra day.
		/// </summary>
		private WorkOrderBOMReportCriteria SetCriteriaForBOMSearchSave()
		{
			CorrectSearchData();

			_searchCriteria.ResetAll();

			_searchCriteria.PublicSearch = (Boolean)publicCheckBox.IsChecked;

			if (bomStatusComboBox.ComboBox.SelectedIndex > -1)
			{
				_searchCriteria.WorkOrderAssemblyBOMStatus = bomStatusComboBox.ComboBox.SelectedItem as WorkOrderAssemblyBOMStatus;
			}

			if (catalogComboBox.ComboBox.SelectedIndex > -1)
			{
				_searchCriteria.Catalog = catalogComboBox.ComboBox.SelectedItem as Catalog;
			}

			if (catalogCategoriesComboBox.ComboBox.SelectedIndex > -1)
			{
				_searchCriteria.CatalogCategory = catalogCategoriesComboBox.ComboBox.SelectedItem as CatalogCategory;
			}

			// Convert.ToInt32 of an empty spinner value gives 0, so the cell number is always
			// stored.
			_searchCriteria.CellNumber = Convert.ToInt32(cellNumberIntegerUpDown.Value);

			if (dateRangePicker.StartDate != null)
			{
				_searchCriteria.DateRangeFrom = (DateTime)dateRangePicker.StartDate;
			}
			else
			{
				_searchCriteria.DateRangeFrom = DateTime.MinValue;
			}

			if (dateRangePicker.EndDate != null)
			{
				_searchCriteria.DateRangeTo = (DateTime)dateRangePicker.EndDate;
			}
			else
			{
				_searchCriteria.DateRangeTo = DateTime.MinValue;
			}

			_searchCriteria.WorkOrderBOMDateOptionsEnum = (WorkOrderBOMDateOptionsEnum)dateOptionsComboBox.ComboBox.SelectedValue;

			if (divisionComboBox.ComboBox.SelectedIndex > -1)
			{
				_searchCriteria.Division = divisionComboBox.ComboBox.SelectedItem as Division;
			}

			_searchCriteria.IncludeProductionHold = (Boolean)includeProductionHoldCheckBox.IsChecked;

			if (_item != null)
			{
				_searchCriteria.Item = _item;
			}

			if (itemTypeComboBox.ComboBox.SelectedIndex > -1)
			{
				_searchCriteria.ItemType = itemTypeComboBox.ComboBox.SelectedItem as ItemType;
			}

			_searchCriteria.WO4WorkOrderReportReleasedOptionsEnum = (WorkOrderReleasedOptionsEnum?)workOrderReleaseComboBox.ComboBox.SelectedValue;

			_searchCriteria.WorkOrderBOMSortOptionsOneEnum = (WorkOrderBOMSortOptionsEnum)sortByComboBox1.ComboBox.SelectedValue;
			_searchCriteria.WorkOrderBOMSortOptionsTwoEnum = (WorkOrderBOMSortOptionsEnum)sortByComboBox2.ComboBox.SelectedValue;
			_searchCriteria.WorkOrderBOMSortOptionsThreeEnum = (WorkOrderBOMSortOptionsEnum)sortByComboBox3.ComboBox.SelectedValue;

			if (vendorComboBox.ComboBox.SelectedIndex > -1)
			{
				_searchCriteria.CustomerRangeFrom = vendorComboBox.ComboBox.SelectedItem as Party;
			}
			
			return _searchCriteria;
		}

		/// <summary>
		/// Makes the three sort boxes filled and distinct. Filled indexes move up to the first
		/// boxes and the rest are padded with 0. For example, 2, none, 4 becomes 2, 4, 0. Then box
		/// 3 is set to 0 if it equals box 2 or box 1, and box 2 is set to 0 if it equals box 1, so
		/// 3, 3, 5 becomes 3, 0, 5.
		/// </summary>
		protected override void CorrectSearchData()
		{
			List<int> tempList = new List<int>();

			if (sortByComboBox1.ComboBox.SelectedIndex > -1)
			{
				tempList.Add(sortByComboBox1.ComboBox.SelectedIndex);
			}

			if (sortByComboBox2.ComboBox.SelectedIndex > -1)
			{
				tempList.Add(sortByComboBox2.ComboBox.SelectedIndex);
			}

			if (sortByComboBox3.ComboBox.SelectedIndex > -1)
			{
				tempList.Add(sortByComboBox3.ComboBox.SelectedIndex);
			}

			if (tempList.Count < 3)
			{
				// Appends zeros only until the list holds exactly three indexes.
				for (int i = 0; i < 3; i++)
				{
					tempList.Add(0);
					if (tempList.Count == 3) break;
				}

				// Writes the compacted indexes back in order, which moves a later choice up into
				// an empty earlier box.
				for (int i = 0; i < tempList.Count; i++)
				{
					switch (i)
					{
						case 0 :
							sortByComboBox1.ComboBox.SelectedIndex = tempList[i];
							break;

						case 1 :
							sortByComboBox2.ComboBox.SelectedIndex = tempList[i];
							break;

						case 2 :
							sortByComboBox3.ComboBox.SelectedIndex = tempList[i];
							break;
					}
				}
			}

			if(sortByComboBox3.ComboBox.SelectedIndex == sortByComboBox2.ComboBox.SelectedIndex ||
				sortByComboBox3.ComboBox.SelectedIndex == sortByComboBox1.ComboBox.SelectedIndex)
			{
				sortByComboBox3.ComboBox.SelectedIndex = 0;
			}

			if (sortByComboBox2.ComboBox.SelectedIndex == sortByComboBox1.ComboBox.SelectedIndex )
			{
				sortByComboBox2.ComboBox.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Copies _searchCriteria into the record's text slots, so it needs
		/// SetCriteriaForBOMSearchSave to run first. It also stamps the current division, the
		/// report type found by code, the current user and the public flag.
		/// </summary>
		protected override ReportFilterCriteria SetFilterCriteria()
		{
			if (FilterCriteria == null)
			{
				FilterCriteria = new ReportFilterCriteria();
			}

			FilterCriteria.Division = UserContext.CurrentDivision;
			FilterCriteria.ReportType = CachedData.ReportTypeList.Where(rt => rt.Code == "036001").FirstOrDefault();
			FilterCriteria.User = UserContext.CurrentUser;
			FilterCriteria.PublicFlag = (Boolean)publicCheckBox.IsChecked;

			// Slots 01 to 16 follow the order that PredefinedCriterialComboBox_SelectionChanged
			// reads back. Unset lookups are stored as their Id, where 0 means none, and enums are
			// stored by name.
			FilterCriteria.Criteria01 = _searchCriteria.WorkOrderAssemblyBOMStatus.Id.ToString();
			FilterCriteria.Criteria02 = _searchCriteria.Catalog.Id.ToString();
			FilterCriteria.Criteria03 = _searchCriteria.CatalogCategory.Id.ToString();
			FilterCriteria.Criteria04 = _searchCriteria.CellNumber.ToString();
			FilterCriteria.Criteria05 = _searchCriteria.CustomerRangeFrom.Id.ToString();
			FilterCriteria.Criteria06 = _searchCriteria.DateRangeFrom.ToString();
			FilterCriteria.Criteria07 = _searchCriteria.DateRangeTo.ToString();
			FilterCriteria.Criteria08 = _searchCriteria.WorkOrderBOMDateOptionsEnum.ToString();
			FilterCriteria.Criteria09 = _searchCriteria.Division.Id.ToString();
			FilterCriteria.Criteria10 = _searchCriteria.IncludeProductionHold.ToString();
			FilterCriteria.Criteria11 = _searchCriteria.Item.Id.ToString();
			FilterCriteria.Criteria12 = _searchCriteria.ItemType.Id.ToString();
			FilterCriteria.Criteria13 = _searchCriteria.WO4WorkOrderReportReleasedOptionsEnum.ToString();
			FilterCriteria.Criteria14 = _searchCriteria.WorkOrderBOMSortOptionsOneEnum.ToString();
			FilterCriteria.Criteria15 = _searchCriteria.WorkOrderBOMSortOptionsTwoEnum.ToString();
			FilterCriteria.Criteria16 = _searchCriteria.WorkOrderBOMSortOptionsThreeEnum.ToString();

			// Every unused slot is blanked so a record that is saved again keeps no leftover
			// values.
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
		/// Returns false only when the manager's Save throws, after showing the error. When there
		/// is no filter or no manager, nothing is saved and true is returned.
		/// </summary>
		protected override Boolean SaveReportFilterCriteriaData()
		{
			if (FilterCriteria != null && _reportFilterCriterialManager != null)
			{
				IsProcessing = true;

				try
				{
					_reportFilterCriterialManager.Save(FilterCriteria);
				}
				catch (Exception exc)
				{
					Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveReportFilterCriteriaErrorDialogMessage",
						new string[] { exc.ToString() })); 
					
					IsProcessing = false;
					return false;
				}

				IsProcessing = false;
			}

			return true;
		}
		#endregion


		#region Delete Criteria Methods

		/// <summary>
		/// After the user confirms, deletes the selected filter and removes it from the list. The
		/// selection is then cleared under IsProcessing, and the controls return to their defaults.
		/// </summary>
		protected override void DeleteCriteria()
		{
			if (FilterCriteria != null)
			{
				// Confirm Delete
				if (ConfirmDeleteCriteria())
				{
					if (!DeleteReportFilterCriteriaData()) { return; }

					_reportFilterCriteria.Remove(FilterCriteria);

					IsProcessing = true;

					predefinedCriterialComboBox.SelectedItem = null;
					FilterCriteria = null;

					IsProcessing = false;

					// This runs outside IsProcessing, so resetting the division here does update
					// _division through the division handler.
					SetControlDefaultValues();
				}
			}
		}

		/// <summary>
		/// Deletes FilterCriteria through the manager. As with saving, a thrown error is shown and
		/// false returned, with IsProcessing lowered on both paths.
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
					Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteReportFilterCriteriaErrorDialogMessage", 
						new string[] { exc.ToString() }));
					
					IsProcessing = false;
					return false;
				}

				IsProcessing = false;
			}

			return true;
		}

		#endregion

		/// <summary>
		/// Item mode turns on part number entry and the search button, and clears and disables the
		/// item type. It does not clear _item.
		/// </summary>
		private void ItemRadioButton_Checked(object sender, RoutedEventArgs e)
		{
			searchPartNumberTextBox.IsReadOnly = false;
			searchItemButton.IsEnabled = true;
			itemTypeComboBox.ComboBox.SelectedItem = null;
			itemTypeComboBox.IsEnabled = false;
		}

		/// <summary>
		/// Item type mode clears the part and _item and enables the item type box, so a later
		/// search sends only the type.
		/// </summary>
		private void ItemTypeRadioButton_Checked(object sender, RoutedEventArgs e)
		{
			searchPartNumberTextBox.IsReadOnly = true;
			searchItemButton.IsEnabled = false;
			searchPartNumberTextBox.Text = string.Empty;
			itemTypeComboBox.IsEnabled = true;
			_item = null;
		}

		/// <summary>
		/// Works the same way as _searchCriteriaNavigationPane_Collapsed: it stores the current
		/// dock size and then narrows the dock.
		/// </summary>
		private void SearchCriteriaNavigationPane_Collapsed(object sender, RoutedEventArgs e)
		{
			_oldDockSize = DockSite.GetDockSize(navigationPane);
			DockSite.SetDockSize(navigationPane, searchCriteriaNavigationPane.CollapsedWidth + 8);
		}

		/// <summary>
		/// Works the same way as _searchCriteriaNavigationPane_Expanded.
		/// </summary>
		private void SearchCriteriaNavigationPane_Expanded(object sender, RoutedEventArgs e)
		{
			DockSite.SetDockSize(navigationPane, _oldDockSize + 8);
		}

		/// <summary>
		/// No-item mode clears both the part and the item type, so the criteria builders leave both
		/// at their reset values.
		/// </summary>
		private void NOItemButton_Checked(object sender, RoutedEventArgs e)
		{
			searchPartNumberTextBox.IsReadOnly = true;
			searchItemButton.IsEnabled = false;
			itemTypeComboBox.ComboBox.SelectedItem = null;
			itemTypeComboBox.IsEnabled = false;
			_item = null;
		}
	}
}
