/*
 * Shows one WorkOrderIssuing record for a work order, held in the base dialog's WorkingData, and
 * lets the user create or edit it. The constructor takes the issuing, its work order, its
 * assembly, the list of choosable assemblies and the file mode. Initialize resolves the service
 * managers. The overridden hooks then fill the employee list, bind controls, enable them by file
 * mode and by whether the item is inventoriable, validate the quantity and save through
 * InventoryParameter. The item, substitute and assembly pickers change the issuing and reload the
 * location list and cost display for the chosen item. The IsProcessing flag surrounds changes made
 * in code, so the check-box and location-selection handlers skip them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.WorkOrders.UIManager;

namespace Lorrania.WorkOrders
{
	public partial class WorkOrderIssuingWindow : LorraniaMaintenanceDialogUserControl
	{
		#region Properties
		/// <summary>
		/// Null until Initialize resolves them from the manager factory. GetData returns null while
		/// _workOrderIssuingManager is still unset.
		/// </summary>
		private IDivisionParameterManager _divisionParameterManager;
		private IItemInventoryLocationManager _itemInventoryLocationManager;
		private IItemInventoryManager _itemInventoryManager;
		private IItemManager _itemManager;
		private IPartyManager _partyManager;
		private Lorrania.Services.WorkOrders.Service.IRouterManager _routerManager;
		private IWorkOrderIssuingManager _workOrderIssuingManager;

		/// <summary>
		/// Typed view of the base WorkingData. The `as` cast gives null if WorkingData holds some
		/// other type, and setting the property replaces WorkingData.
		/// </summary>
		public WorkOrderIssuing WorkOrderIssuing
		{
			get { return WorkingData as WorkOrderIssuing; }
			set { WorkingData = value; }
		}

		/// <summary>
		/// The assembly given at construction. CreateData and ValidateSaveData use it. Picking an
		/// assembly later copies it onto the issuing and does not change this field.
		/// </summary>
		private WorkOrderAssembly _workOrderAssembly;
		private WorkOrder _workOrder;
		/// <summary>
		/// Only the assemblies in this collection are offered by the assembly pick dialog.
		/// </summary>
		private ObservableCollection<WorkOrderAssembly> _workOrderAssemblyCollection;
		/// <summary>
		/// Edit enables the editing controls in SetControlsStatus. Any other mode disables them all
		/// and keeps save-with-remnant off.
		/// </summary>
		private FileMode _fileMode;
		/// <summary>
		/// Quantity of the issuing passed to the constructor. It stays 0 when the constructor gets
		/// null, and it is handed to InventoryParameter.SaveWorkOrderIssuing.
		/// </summary>
		private decimal? _originalIssuingQuantity = 0;
		/// <summary>
		/// Items returned by the remnant window. The entry for the issuing's own item is removed,
		/// so only the other items remain for CreateInventoryTransactions.
		/// </summary>
		private List<Item> _itemList;
		/// <summary>
		/// Null until CreateInventoryTransactions builds it. SaveWorkOrderIssuing passes whatever
		/// it holds at that moment.
		/// </summary>
		private List<ItemInventoryTransaction> _itemInventoryTransactionList;

		/// <summary>
		/// Search settings kept between opens of the item search dialog. Both item search handlers
		/// share them, so each dialog opens with the settings last committed by either one. They
		/// are written back only when an item is picked.
		/// </summary>
		private int _itemSearchAt;
		private bool _itemIncludeArchive = true;
		private bool _itemIncludeAllDivisions = true;
		private int _itemSearchBy;
		private string _itemSearchValue = "";
		private int _itemSearchType;

		/// <summary>
		/// Set to the loaded quantity in SetupControlsForOpenExist and passed to validation as the
		/// baseline. It stays null for a record that was never opened as existing.
		/// </summary>
		private decimal? _originalQuantity = null;
		#endregion

		#region Constructors
		/// <summary>
		/// EditData is assigned before InitializeComponent, and the original quantity is captured
		/// before any edit can change it.
		/// </summary>
		public WorkOrderIssuingWindow(WorkOrderIssuing worOrderIssuing, WorkOrder workOrder, WorkOrderAssembly workOrderAssembly, ObservableCollection<WorkOrderAssembly> workOrderAssemblyCollection, FileMode fileMode)
		{
			EditData = worOrderIssuing;
			_fileMode = fileMode;
			_workOrder = workOrder;
			_workOrderAssembly = workOrderAssembly;
			_workOrderAssemblyCollection = workOrderAssemblyCollection;
			if (worOrderIssuing != null)
			{
				_originalIssuingQuantity = worOrderIssuing.Quantity;
			}

			InitializeComponent();
		}

		/// <summary>
		/// Leaves the work order, assembly and collection null, and _fileMode keeps its default
		/// value.
		/// </summary>
		public WorkOrderIssuingWindow()
		{
			InitializeComponent();
		}
		#endregion

		#region Initialization
		/// <summary>
		/// The managers are resolved first, so they are already set when base.Initialize runs.
		/// </summary>
		public override void Initialize()
		{
			_divisionParameterManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<IDivisionParameterManager>();
			_itemInventoryLocationManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<IItemInventoryLocationManager>();
			_itemInventoryManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<IItemInventoryManager>();
			_itemManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<IItemManager>();
			_partyManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<IPartyManager>();
			_routerManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<Lorrania.Services.WorkOrders.Service.IRouterManager>();
			_workOrderIssuingManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<IWorkOrderIssuingManager>();

			base.Initialize();
		}

		protected override void LoadControlsData()
		{
			LoadEmployeeComboBoxData();
		}

		/// <summary>
		/// Fills the employee list from the cached users of the current division. It adds a
		/// FullName sort description to the items view and shows FullName as the text.
		/// </summary>
		private void LoadEmployeeComboBoxData()
		{
			IsProcessing = true;

			GenericUtil<User>.LoadComboBoxCachedData(CachedData.UserFromCurrentDivisionList, employeeComboBox.ComboBox);
			employeeComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("FullName", System.ComponentModel.ListSortDirection.Ascending));
			employeeComboBox.DisplayMemberPath = "FullName";

			IsProcessing = false;
		}

		/// <summary>
		/// Builds a new issuing from the current user, the work order and the assembly that were
		/// given to the constructor.
		/// </summary>
		protected override void CreateData()
		{
			WorkOrderIssuing = InventoryParameter.CreateWorkOrderIssueing(UIManager.UIManager.CurrentUserContext.CurrentUser, _workOrder, _workOrderAssembly);
		}

		/// <summary>
		/// A null Rework or DropFlag becomes false, so the two check boxes bound to them get a
		/// definite value instead of null.
		/// </summary>
		protected override void CorrectOpenData()
		{
			if (this.WorkOrderIssuing.Rework == null)
				this.WorkOrderIssuing.Rework = false;
			if (this.WorkOrderIssuing.DropFlag == null)
				this.WorkOrderIssuing.DropFlag = false;
			base.CorrectOpenData();
		}

		/// <summary>
		/// Paths are relative to each control's data context. The part number is bound one way from
		/// Item.PartNumberExtend; the other bindings use each property's default mode.
		/// </summary>
		protected override void SetBinding()
		{
			Binding binding = null;

			binding = new Binding("Item.PartNumberExtend");
			binding.Mode = BindingMode.OneWay;
			partNumberTextBox.SetBinding(TextBox.TextProperty, binding);
			substituteMaterialCheckBox.SetBinding(CheckBox.IsCheckedProperty, "SubstituteMaterial");
			substitutePartNumberTextBox.SetBinding(TextBox.TextProperty, "Item1.PartNumber");

			costTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Cost");
			quantityTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Quantity");

			workOrderAssemblyNumberTextBox.SetBinding(TextBox.TextProperty, "WorkOrderAssemblyNumber");

			// The substitute item takes precedence over the main item. The list is filled before
			// SelectedItem is bound, so the bound ItemInventoryLocation has entries it can match.
			LoadItemInventoryLocationComboBoxData(WorkOrderIssuing.SubstituteItem ?? WorkOrderIssuing.Item);

			itemInventoryLocationComboBox.SetBinding(Selector.SelectedItemProperty, "ItemInventoryLocation");
			lotNumberTextBox.SetBinding(TextBox.TextProperty, "LotNumber");
			employeeComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "User");

			reworkCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Rework");
			dropCheckBox.SetBinding(CheckBox.IsCheckedProperty, "DropFlag");
			commentTextBox.SetBinding(TextBox.TextProperty, "Comment");

			vendorTextBox.SetBinding(TextBox.TextProperty, "Party.Name");
			purchaseOrderNumberTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "PurchaseOrderNumber");
			purchaseOrderReceivingNumberTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "PurchaseOrderReceivingNumber");
		}

		/// <summary>
		/// The source is cleared first, so a null item, an item whose Inventoriable is false or
		/// null, or a null manager result leaves an empty list. The columns are rebuilt on every
		/// call.
		/// </summary>
		private void LoadItemInventoryLocationComboBoxData(Item item)
		{
			IsProcessing = true;

			itemInventoryLocationComboBox.ItemsSource = null;

			if (item != null)
			{
				if (item.Inventoriable == true)
				{
					var itemInventoryLocationList = _itemInventoryLocationManager.FindByItemId(item.Id);
					if (itemInventoryLocationList != null)
					{
						itemInventoryLocationComboBox.ItemsSource = new ObservableCollection<ItemInventoryLocation>(itemInventoryLocationList);
					}
				}
			}

			SetupItemInventoryLocationComboBox();

			IsProcessing = false;
		}

		private void SetupItemInventoryLocationComboBox()
		{
			itemInventoryLocationComboBox.DisplayMemberPath = "Location.FullLocation";

			itemInventoryLocationComboBox.Sort("FullLocation", ListSortDirection.Ascending);

			// This method runs on every location reload, so clearing prevents duplicate columns.
			// columnDisplayIndex then places each new column after the previous one, giving six
			// columns in order.
			itemInventoryLocationComboBox.Columns.Clear();
			int columnDisplayIndex = 0;
			LorraniaDataGridTextColumn locationColumn = new LorraniaDataGridTextColumn();
			locationColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("LocationMaintenance", "FullLocation"));
			locationColumn.ColumnMode = ColumnMode.Custom;
			locationColumn.Binding = new Binding("Location.FullLocation");
			locationColumn.Width = DataGridLength.Auto;
			itemInventoryLocationComboBox.Columns.Insert(columnDisplayIndex, locationColumn);
			columnDisplayIndex++;

			LorraniaDataGridTextColumn locationTypeColumn = new LorraniaDataGridTextColumn();
			locationTypeColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LocationType"));
			locationTypeColumn.ColumnMode = ColumnMode.Custom;
			locationTypeColumn.Binding = new Binding("Location.LocationType.Description");
			locationTypeColumn.Width = DataGridLength.Auto;
			itemInventoryLocationComboBox.Columns.Insert(columnDisplayIndex, locationTypeColumn);
			columnDisplayIndex++;

			LorraniaDataGridQuantityColumn quantityColumn = new LorraniaDataGridQuantityColumn();
			quantityColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
			quantityColumn.ColumnMode = ColumnMode.Custom;
			quantityColumn.Binding = new Binding("Quantity");
			quantityColumn.Width = DataGridLength.Auto;
			itemInventoryLocationComboBox.Columns.Insert(columnDisplayIndex, quantityColumn);
			columnDisplayIndex++;

			LorraniaDataGridQuantityColumn quantityReservedColumn = new LorraniaDataGridQuantityColumn();
			quantityReservedColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityReserved"));
			quantityReservedColumn.ColumnMode = ColumnMode.Custom;
			quantityReservedColumn.Binding = new Binding("QuantityReserved");
			quantityReservedColumn.Width = DataGridLength.Auto;
			itemInventoryLocationComboBox.Columns.Insert(columnDisplayIndex, quantityReservedColumn);
			columnDisplayIndex++;

			LorraniaDataGridCheckBoxColumn defaultLocationColumn = new LorraniaDataGridCheckBoxColumn();
			defaultLocationColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DefaultLocation"));
			defaultLocationColumn.ColumnMode = ColumnMode.Custom;
			defaultLocationColumn.Binding = new Binding("DefaultLocation");
			defaultLocationColumn.Width = DataGridLength.Auto;
			itemInventoryLocationComboBox.Columns.Insert(columnDisplayIndex, defaultLocationColumn);
			columnDisplayIndex++;

			LorraniaDataGridTextColumn lotNumberColumn = new LorraniaDataGridTextColumn();
			lotNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LotNumber"));
			lotNumberColumn.ColumnMode = ColumnMode.Custom;
			lotNumberColumn.Binding = new Binding("LotNumber");
			lotNumberColumn.Width = DataGridLength.Auto;
			itemInventoryLocationComboBox.Columns.Insert(columnDisplayIndex, lotNumberColumn);
			columnDisplayIndex++;
		}

		/// <summary>
		/// Preselects the default location, or the first one if none is default, and copies its lot
		/// number onto the issuing. For example, with [A, B] where only B is default, B is chosen;
		/// with no default, A is chosen.
		/// </summary>
		protected override void SetupControlsForCreateNew()
		{
			IsProcessing = true;
			var tmpEmployee = this.WorkOrderIssuing.User;
			substituteSearchItemButton.IsEnabled = true;
			itemInventoryLocationComboBox.SelectedItem = null;

			var item = WorkOrderIssuing.Item;
			if (item != null)
			{
				if (item.Inventoriable == true)
				{
					var itemInventoryLocationCollection = itemInventoryLocationComboBox.ItemsSource as ObservableCollection<ItemInventoryLocation>;
					if (itemInventoryLocationCollection != null)
					{
						if (itemInventoryLocationCollection.Count > 0)
						{
							var itemInventoryLocation = itemInventoryLocationCollection.Where(itemInventoryLocation1 => itemInventoryLocation1.DefaultLocation == true).FirstOrDefault();
							if (itemInventoryLocation == null)
							{
								itemInventoryLocation = itemInventoryLocationCollection[0];
							}
							itemInventoryLocationComboBox.SelectedItem = itemInventoryLocation;
							WorkOrderIssuing.LotNumber = itemInventoryLocation.LotNumber;
						}
					}
				}
			}

			// Shows the cost fields for the main item only, even if a substitute is set.
			SetupItemGroupBox(item);

			IsProcessing = false;
		}

		/// <summary>
		/// Shows the three costs only when the item is inventoriable and has an ItemInventory.
		/// Otherwise it clears them, so switching items never leaves the previous item's costs on
		/// screen.
		/// </summary>
		private void SetupItemGroupBox(Item item)
		{
			if (item != null)
			{
				if (item.Inventoriable == true)
				{
					if (item.ItemInventory != null)
					{
						averageCostTextBox.Value = item.ItemInventory.AverageCost;
						lastCostTextBox.Value = item.ItemInventory.LastCost;
						standardCostTextBox.Value = item.ItemInventory.StandardCost;
						return;
					}
				}
			}
			averageCostTextBox.Value = null;
			lastCostTextBox.Value = null;
			standardCostTextBox.Value = null;
		}

		/// <summary>
		/// In Edit mode, the location controls and cost group follow the main item's Inventoriable
		/// flag. If the item is null, they keep their previous state. Any other mode disables every
		/// input.
		/// </summary>
		protected override void SetControlsStatus()
		{
			if (_fileMode == FileMode.Edit)
			{
				var item = WorkOrderIssuing.Item;
				if (item != null)
				{
					if (item.Inventoriable == true)
					{
						itemInventoryLocationLabel.IsEnabled = true;
						itemInventoryLocationComboBox.IsEnabled = true;
						itemGroupBox.IsEnabled = true;
					}
					else
					{
						itemInventoryLocationLabel.IsEnabled = false;
						itemInventoryLocationComboBox.IsEnabled = false;
						itemGroupBox.IsEnabled = false;
					}
				}

				// Drop is disabled only for a new record whose item type has code "005". An
				// existing record, or one with no item or item type, keeps drop enabled.
				var isNew = false;
				var isDropEnabled = true;

				if (WorkOrderIssuing.IsNew)
				{
					isNew = true;
					if (item != null)
					{
						if (item.ItemType != null)
						{
							isDropEnabled = item.ItemType.Code != "005";
						}
					}
				}

				// The main item can be searched only while the record is new.
				searchItemButton.IsEnabled = isNew;
				dropCheckBox.IsEnabled = isDropEnabled;

				partNumberTextBox.IsEnabled = true;
				averageCostTextBox.IsEnabled = true;
				lastCostTextBox.IsEnabled = true;
				standardCostTextBox.IsEnabled = true;
				substituteMaterialCheckBox.IsEnabled = true;
				substitutePartNumberTextBox.IsEnabled = true;
				substituteSearchItemButton.IsEnabled = true;
				costTextBox.IsEnabled = true;
				quantityTextBox.IsEnabled = true;
				workOrderAssemblyNumberTextBox.IsEnabled = true;
				searchWorkOrderAssemblyButton.IsEnabled = true;
				lotNumberTextBox.IsEnabled = true;
				employeeComboBox.IsEnabled = true;
				vendorTextBox.IsEnabled = true;
				vendorButton.IsEnabled = true;
				purchaseOrderNumberTextBox.IsEnabled = true;
				purchaseOrderReceivingNumberTextBox.IsEnabled = true;
				reworkCheckBox.IsEnabled = true;
				commentTextBox.IsEnabled = true;
			}
			else
			{
				partNumberTextBox.IsEnabled = false;
				searchItemButton.IsEnabled = false;
				averageCostTextBox.IsEnabled = false;
				lastCostTextBox.IsEnabled = false;
				standardCostTextBox.IsEnabled = false;
				substituteMaterialCheckBox.IsEnabled = false;
				substitutePartNumberTextBox.IsEnabled = false;
				substituteSearchItemButton.IsEnabled = false;
				costTextBox.IsEnabled = false;
				quantityTextBox.IsEnabled = false;
				workOrderAssemblyNumberTextBox.IsEnabled = false;
				searchWorkOrderAssemblyButton.IsEnabled = false;
				itemInventoryLocationLabel.IsEnabled = false;
				itemInventoryLocationComboBox.IsEnabled = false;
				lotNumberTextBox.IsEnabled = false;
				employeeComboBox.IsEnabled = false;
				vendorTextBox.IsEnabled = false;
				vendorButton.IsEnabled = false;
				purchaseOrderNumberTextBox.IsEnabled = false;
				purchaseOrderReceivingNumberTextBox.IsEnabled = false;
				reworkCheckBox.IsEnabled = false;
				dropCheckBox.IsEnabled = false;
				commentTextBox.IsEnabled = false;
			}

			base.SetControlsStatus();
		}

		/// <summary>
		/// Reloads the record by Id. It returns null when the manager is unset or existData is not
		/// a WorkOrderIssuing.
		/// </summary>
		protected override BusinessEntityBase GetData(BusinessEntityBase existData)
		{
			BusinessEntityBase businessEntityBase = null;
			if (_workOrderIssuingManager != null)
			{
				var workOrderIssuing = existData as WorkOrderIssuing;
				if (workOrderIssuing != null)
				{
					businessEntityBase = _workOrderIssuingManager.FindById(workOrderIssuing.Id);
				}
			}

			return businessEntityBase;
		}

		protected override void SetupControlsForOpenExist()
		{
			IsProcessing = true;
			// Captures the loaded quantity before any edit, as the baseline that ValidateSaveData
			// passes on.
			_originalQuantity = WorkOrderIssuing.Quantity;
			searchItemButton.IsEnabled = true;

			substituteMaterialCheckBox.IsEnabled = true;
			substituteSearchItemButton.IsEnabled = true;

			IsProcessing = false;

			// Runs after IsProcessing is cleared, and always uses the main item's costs.
			SetupItemGroupBox(WorkOrderIssuing.Item);
		}

		protected override bool ValidateSaveData()
		{
			// Only InvalidQuantityValidation blocks the save, with a warning and focus on the
			// quantity box. Any other returned code lets the save go ahead.
			var errorCode = InventoryParameter.ValidateWorkOrderIssuing(WorkOrderIssuing, _workOrderAssembly, _originalQuantity);
			switch (errorCode)
			{
				case WorkOrderIssuingError.InvalidQuantityValidation:
					UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderIssuingWindow", "InvalidQuantityValidationMessage"));
					quantityTextBox.Focus();
					return false;
			}

			return true;
		}

		protected override bool SaveData()
		{
			return SaveWorkOrderIssuing();
		}

		/// <summary>
		/// On an exception, shows the full exception text and returns false, so IsEdit stays as it
		/// was. IsEdit is cleared only after a successful save.
		/// </summary>
		private bool SaveWorkOrderIssuing()
		{
			try
			{
				InventoryParameter.SaveWorkOrderIssuing(WorkOrderIssuing, _workOrder, _originalIssuingQuantity, _itemInventoryTransactionList);
			}
			catch (Exception exception)
			{
				UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", exception.ToString()));
				return false;
			}
			IsEdit = false;
			return true;
		}

		/// <summary>
		/// Looks up the item type through ItemTypeFK in the cached list rather than Item.ItemType.
		/// Save-with-remnant is enabled only for type code "002" on a new record in Edit mode.
		/// </summary>
		protected override void SetMainButtonsStatus()
		{
			ItemType itemType = null;
			if (WorkOrderIssuing != null && WorkOrderIssuing.Item != null)
				if (WorkOrderIssuing.Item.ItemTypeFK.HasValue)
				{
					itemType = (from it in CachedData.ItemTypeList
													where it.Id == WorkOrderIssuing.Item.ItemTypeFK.Value
													select it).FirstOrDefault();
				}

			if (itemType != null && itemType.Code == "002" && IsNew && _fileMode == FileMode.Edit)
				saveWithRemnantButton.IsEnabled = true;
			else
				saveWithRemnantButton.IsEnabled = false;

			searchItemButton.IsEnabled = IsNew;
			// The substitute search button follows the state of the substitute check box.
			substituteSearchItemButton.IsEnabled = substituteMaterialCheckBox.IsChecked.Value;

			base.SetMainButtonsStatus();
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// The remembered settings are copied into locals and passed by ref. They are committed
		/// back only when an item is picked, so cancelling leaves them unchanged.
		/// </summary>
		private void SearchItemButton_Click(object sender, RoutedEventArgs e)
		{
			int itemSearchType = _itemSearchType;
			int itemSearchBy = _itemSearchBy;
			int itemSearchAt = _itemSearchAt;
			string itemSearchValue = _itemSearchValue;
			bool itemIncludeArchive = _itemIncludeArchive;

			Item selectedItem = null;
			bool includeAllDivisions = _itemIncludeAllDivisions;

			UIManager.UIManager.ShowItemAdvanceSearchDialog(ref itemSearchType, ref itemSearchBy, ref itemSearchAt, ref itemSearchValue, ref itemIncludeArchive, ref selectedItem, ref includeAllDivisions, true);
			if (selectedItem != null)
			{
				_itemSearchType = itemSearchType;
				_itemSearchBy = itemSearchBy;
				_itemSearchAt = itemSearchAt;
				_itemSearchValue = itemSearchValue;
				_itemIncludeArchive = itemIncludeArchive;
                _itemIncludeAllDivisions = includeAllDivisions;

				// The picked item is fetched again by Id, and that fetched instance is the one the
				// issuing holds.
				selectedItem = _itemManager.FindById(selectedItem.Id);

				// IsProcessing keeps the check-box handlers quiet while the main item is set and
				// any substitute item and its part number are cleared.
				IsProcessing = true;
				WorkOrderIssuing.Item = selectedItem;
				
				partNumberTextBox.Text = selectedItem.PartNumber;

				WorkOrderIssuing.SubstituteMaterial = true;

				WorkOrderIssuing.SubstituteItem = null;
				substitutePartNumberTextBox.Text = string.Empty;
				IsProcessing = false;

				// The location list is reloaded for the new main item.
				LoadItemInventoryLocationComboBoxData(selectedItem);

				if (selectedItem.Inventoriable == true)
				{
					// The default or first location is selected while IsProcessing is true, so
					// SelectionChanged does not run and the lot number is not copied here.
					IsProcessing = true;
					itemInventoryLocationComboBox.SelectedItem = null;
					var itemInventoryLocationCollection = itemInventoryLocationComboBox.ItemsSource as ObservableCollection<ItemInventoryLocation>;
					if (itemInventoryLocationCollection != null)
					{
						if (itemInventoryLocationCollection.Count > 0)
						{
							var itemInventoryLocation = itemInventoryLocationCollection.Where(itemInventoryLocation1 => itemInventoryLocation1.DefaultLocation == true).FirstOrDefault();
							if (itemInventoryLocation == null)
							{
								itemInventoryLocation = itemInventoryLocationCollection[0];
							}
							itemInventoryLocationComboBox.SelectedItem = itemInventoryLocation;
						}

					}
					IsProcessing = false;
				}

				SetupItemGroupBox(selectedItem);

				// Re-applies control states for the new item, then marks the dialog as edited.
				SetControlsStatus();
				ChangeEditStatus();
			}
		}

		/// <summary>
		/// Works like the main item search, except that the dialog also receives the current main
		/// item by ref. The picked item becomes the substitute without being fetched again.
		/// </summary>
		private void SearchSubstituteItemButton_Click(object sender, RoutedEventArgs e)
		{
			int itemSearchType = _itemSearchType;
			int itemSearchBy = _itemSearchBy;
			int itemSearchAt = _itemSearchAt;
			string itemSearchValue = _itemSearchValue;
			bool itemIncludeArchive = _itemIncludeArchive;

			var currentItem = WorkOrderIssuing.Item;
			Item selectedItem = null;
			bool includeAllDivisions = _itemIncludeAllDivisions;
			UIManager.UIManager.ShowItemAdvanceSearchDialog(ref itemSearchType, ref itemSearchBy, ref itemSearchAt, ref itemSearchValue, ref itemIncludeArchive, ref selectedItem, ref includeAllDivisions, ref currentItem);
			if (selectedItem != null)
			{
				_itemSearchType = itemSearchType;
				_itemSearchBy = itemSearchBy;
				_itemSearchAt = itemSearchAt;
				_itemSearchValue = itemSearchValue;
				_itemIncludeArchive = itemIncludeArchive;
                _itemIncludeAllDivisions = includeAllDivisions;

				IsProcessing = true;
				WorkOrderIssuing.SubstituteItem = selectedItem;
				if (selectedItem != null)
				{
					substitutePartNumberTextBox.Text = selectedItem.PartNumber;
				}


				IsProcessing = false;

				// The locations and costs now come from the substitute item instead of the main
				// item.
				LoadItemInventoryLocationComboBoxData(selectedItem);

				if (selectedItem.Inventoriable == true)
				{
					IsProcessing = true;
					itemInventoryLocationComboBox.SelectedItem = null;
					var itemInventoryLocationCollection = itemInventoryLocationComboBox.ItemsSource as ObservableCollection<ItemInventoryLocation>;
					if (itemInventoryLocationCollection != null)
					{
						if (itemInventoryLocationCollection.Count > 0)
						{
							var itemInventoryLocation = itemInventoryLocationCollection.Where(itemInventoryLocation1 => itemInventoryLocation1.DefaultLocation == true).FirstOrDefault();
							if (itemInventoryLocation == null)
							{
								itemInventoryLocation = itemInventoryLocationCollection[0];
							}
							itemInventoryLocationComboBox.SelectedItem = itemInventoryLocation;
						}

					}
					IsProcessing = false;
				}

				SetupItemGroupBox(selectedItem);

				SetControlsStatus();
				ChangeEditStatus();
			}
		}

		/// <summary>
		/// Runs the work order and assembly copy with a null assembly, under IsProcessing, when the
		/// assembly number box is erased.
		/// </summary>
		private void WorkOrderAssemblyNumberTextBox_Erased(object sender, RoutedEventArgs e)
		{
			IsProcessing = true;

			InventoryParameter.CopyFromWorkOrderAndWorkOrderAssembly(WorkOrderIssuing, _workOrder, null, true);

			IsProcessing = false;
		}

		/// <summary>
		/// Offers only the assemblies in _workOrderAssemblyCollection. Cancelling leaves the
		/// issuing unchanged. A pick is copied onto the issuing, then the controls are refreshed.
		/// </summary>
		private void SearchWorkOrderAssemblyButton_Click(object sender, RoutedEventArgs e)
		{
			WorkOrderAssembly workOrderAssembly = null;
			UIManager.UIManager.ShowWorkOrderAssemblyPickDialog(_workOrder, _workOrderAssemblyCollection, ref workOrderAssembly);
			if (workOrderAssembly != null)
			{
				IsProcessing = true;
				InventoryParameter.CopyFromWorkOrderAndWorkOrderAssembly(WorkOrderIssuing, _workOrder, workOrderAssembly, true);
				IsProcessing = false;
				SetControlsStatus();
				ChangeEditStatus();
			}
		}

		/// <summary>
		/// Ignored during changes made in code; otherwise it only enables the substitute search.
		/// </summary>
		private void SubstituteMaterialCheckBox_Checked(object sender, RoutedEventArgs e)
		{
			if (IsProcessing == true)
			{
				return;
			}

			substituteSearchItemButton.IsEnabled = true;
		}

		/// <summary>
		/// Ignored during changes made in code. Otherwise it drops the substitute and returns to
		/// the main item's locations. A single location is selected; otherwise the default location
		/// is selected, or none if none is default.
		/// </summary>
		private void SubstituteMaterialCheckBox_Unchecked(object sender, RoutedEventArgs e)
		{
			if (IsProcessing == true)
			{
				return;
			}

			substituteSearchItemButton.IsEnabled = true;
			WorkOrderIssuing.SubstituteItem = null;
			substitutePartNumberTextBox.Text = string.Empty;
			LoadItemInventoryLocationComboBoxData(WorkOrderIssuing.Item);
			// LoadItemInventoryLocationComboBoxData has already reset IsProcessing to false, so
			// these selections run SelectionChanged, which updates the lot number.
			if (itemInventoryLocationComboBox.Items.Count == 1)
			{
				itemInventoryLocationComboBox.SelectedIndex = 0;
			}
			else
			{
				var itemInventoryLocationCollection = itemInventoryLocationComboBox.ItemsSource as ObservableCollection<ItemInventoryLocation>;
				if (itemInventoryLocationCollection != null)
				{
					itemInventoryLocationComboBox.SelectedItem = itemInventoryLocationCollection.Where(c => c.DefaultLocation == true).FirstOrDefault();
				}
			}
			substituteSearchItemButton.IsEnabled = false;
		}

		/// <summary>
		/// Reads cost and quantity from the issuing, treating null as 0. For example, cost 2.50 and
		/// quantity 4 give 10.00, and a null cost gives 0.
		/// </summary>
		private void CalculateTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			decimal cost = 0;
			if (WorkOrderIssuing.Cost != null)
				cost = (decimal)WorkOrderIssuing.Cost;
			decimal quantity = 0.00M;
			if (WorkOrderIssuing.Quantity != null)
				quantity = (decimal)WorkOrderIssuing.Quantity;

			WorkOrderIssuing.ExtendedAmount = cost * quantity;

			ChangeEditStatus();
		}

		/// <summary>
		/// Ignored during changes made in code. Clearing the selection clears the lot number. An
		/// empty lot number on the chosen location leaves the current lot number in place.
		/// </summary>
		private void ItemInventoryLocationComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (IsProcessing == true)
			{
				return;
			}

			var itemInventoryLocation = itemInventoryLocationComboBox.SelectedItem as ItemInventoryLocation;
			if (itemInventoryLocation != null)
			{
				if (itemInventoryLocation.LotNumber != "")
				{
					WorkOrderIssuing.LotNumber = itemInventoryLocation.LotNumber;
				}
			}
			else
			{
				WorkOrderIssuing.LotNumber = null;
			}


			ChangeEditStatus();
		}

		private void SearchVendorButton_Click(object sender, RoutedEventArgs e)
		{
			SearchVendor();
		}
		#endregion

		#region Methods
		/// <summary>
		/// The starting settings are fixed on every call and are not remembered. The vendor picked
		/// in the dialog is fetched again by Id before it is stored.
		/// </summary>
		private void SearchVendor()
        {
            int partySearchType = 1;
            int partySearchByWhat = 0;
            int partySearchAt = 0;
            string partySearchValue = String.Empty;

            Party partySelected = null;
            UIManager.UIManager.ShowPartyAdvanceSearchDialog(ref partySearchType, ref partySearchByWhat, ref partySearchAt, ref partySearchValue, null, true, ref partySelected, Lorrania.BusinessObjects.Enums.PartySearchEnum.Vendor,true);
            if (partySelected != null)
            {
                WorkOrderIssuing.Party = _partyManager.FindById(partySelected.Id);
                ChangeEditStatus();
            }
        }

		/// <summary>
		/// A null list means the remnant window was cancelled and nothing is saved. The entry for
		/// the issuing's own item passes its three quantities to WorkOrderIssuing.Item and is
		/// removed. Otherwise CreateInventoryTransactions would emit a second transaction for that
		/// item.
		/// </summary>
		private void SaveWithRemnantButton_Click(object sender, RoutedEventArgs e)
		{
			_itemList = UIManager.UIManager.ShowWOIssuingSaveWithRemnantWindow(this.WorkOrderIssuing);
			if (_itemList != null)
			{
				var currentItem = _itemList.Where(i => i.Id == WorkOrderIssuing.Item.Id).FirstOrDefault();
				if (currentItem != null)
				{
					WorkOrderIssuing.Item.QauntityToDeplete = currentItem.QauntityToDeplete;
					WorkOrderIssuing.Item.QauntityToIssue = currentItem.QauntityToIssue;
					WorkOrderIssuing.Item.QauntityToTransfer = currentItem.QauntityToTransfer;
					_itemList.Remove(currentItem);
				}

				CreateInventoryTransactions();
				Save();
			}
		}

		/// <summary>
		/// Builds a new list on each call, with the main item's transaction first and then one for
		/// each remaining remnant item. All of them share the cached transaction type with code
		/// "013"; if it is absent, the type FK is left unset.
		/// </summary>
		private void CreateInventoryTransactions()
		{
			_itemInventoryTransactionList = new List<ItemInventoryTransaction>();
			var itemInventoryTransactionType = CachedData.ItemInventoryTransactionTypeList.Where(iitt => iitt.Code == "013").FirstOrDefault();
			CreateItemInventoryTransaction(WorkOrderIssuing.Item, itemInventoryTransactionType);

			for (int i = 0, l = _itemList.Count; i < l; i++)
			{
				var item = _itemList[i];
				CreateItemInventoryTransaction(item, itemInventoryTransactionType);
			}
		}

		private void CreateItemInventoryTransaction(Item item, ItemInventoryTransactionType itemInventoryTransactionType)
		{
			var itemInventoryTransaction = new ItemInventoryTransaction();

			// Uses the item's default location, then resolves that location from the cache. When
			// there is no default location, the container, lot, and location fields stay unset.
			var itemInventoryLocation = _itemInventoryLocationManager.FindDefaultByItemId(item.Id);
			var location = itemInventoryLocation == null ? null : CachedData.LocationList.Where(l => l.Id == itemInventoryLocation.LocationFK.Value).FirstOrDefault();

			itemInventoryTransaction.Comment = string.Empty;
			if (itemInventoryLocation != null)
			{
				itemInventoryTransaction.Container = itemInventoryLocation.Container;
				itemInventoryTransaction.LotNumber = itemInventoryLocation.LotNumber;
			}
			if (itemInventoryTransactionType != null)
			{
				itemInventoryTransaction.ItemInventoryTransactionTypeFK = itemInventoryTransactionType.Id;
			}
			if (location != null)
			{
				itemInventoryTransaction.LocationDescription = location.Description;
				itemInventoryTransaction.LocationFK = location.Id;
			}
			if (item != null)
			{
				itemInventoryTransaction.ItemFK = item.Id;
				itemInventoryTransaction.PartNumber = item.PartNumberExtend;

				// For the issuing's own item, the quantity is QauntityToDeplete minus
				// QauntityToIssue; for example, 10 and 7 give 3. Every other item uses
				// QauntityToTransfer.
				if (WorkOrderIssuing.Item.Id == item.Id)
				{
					itemInventoryTransaction.Quantity = item.QauntityToDeplete - item.QauntityToIssue;
				}
				else
				{
					itemInventoryTransaction.Quantity = item.QauntityToTransfer;
				}

				itemInventoryTransaction.Revision = item.Revision;
				if (item.ItemInventory != null)
				{
					itemInventoryTransaction.AverageCost = item.ItemInventory.AverageCost;
					itemInventoryTransaction.LastCost = item.ItemInventory.LastCost;
					itemInventoryTransaction.StandardCost = item.ItemInventory.StandardCost;
					// QuantityOnHand is the inventory's current on-hand plus this transaction's
					// quantity; for example, 50 plus 3 gives 53.
					itemInventoryTransaction.QuantityOnHand = item.ItemInventory.QuantityOnHand + itemInventoryTransaction.Quantity;
				}
			}
			itemInventoryTransaction.SetAsLastCost = false;
			itemInventoryTransaction.SetAsStandardCost = false;
			// Uses the local clock, the current user and the dialog's work order for every
			// transaction.
			itemInventoryTransaction.TransactionDate = DateTime.Now;
			itemInventoryTransaction.UserFK = base.UserContext.CurrentUser.Id;
			itemInventoryTransaction.WorkOrderFK = _workOrder.Id;

			_itemInventoryTransactionList.Add(itemInventoryTransaction);
		}
		#endregion
	}
}
