/*
 * Records a completed quantity of a work order release's main item into an inventory location,
 * inside a maintenance dialog whose base-class WorkingData holds the WorkOrderCompletion.
 * Initialize fetches the managers. The other setup overrides then fill the location picker, bind
 * the fields, build a new completion and preselect a location. On save, ValidateSaveData checks
 * quantity, location, over-completion and negative stock and may write serial numbers.
 * CorrectSaveData then copies the chosen location onto the completion, and SaveData appends an
 * activity log to the caller's list. The selected location row is cached in
 * _itemInventoryLocation, and validation and correction read that cache rather than the combo box.
 */
namespace Lorrania.WorkOrders
{
#region Using...

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Controls;
using Lorrania.Client.Log;
using Lorrania.Client.Setup;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Persistence;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.WorkOrders.Service;


#endregion Using...

	/// <summary>
	/// Interaction logic for WorkOrderCompletionWindow.xaml
	/// </summary>
	public partial class WorkOrderCompletionWindow : LorraniaMaintenanceDialogUserControl
	{
		#region Data...

		/// <summary>
		/// These managers come from ManagerFactory in Initialize and stay null until it runs.
		/// </summary>
		private IItemManager _itemManager = null;
		private IItemSerialNumberManager _itemSerialNumberManager = null;
		private IItemInventoryLocationManager _itemInventoryLocationManager = null;
		private IWorkOrderManager _workOrderManager = null;
		private IWorkOrderCompletionManager _workOrderCompletionManager = null;

		/// <summary>
		/// Holds the row last chosen in the location combo box; ValidateSaveData and
		/// CorrectSaveData both read it, so it must be set before a save.
		/// </summary>
		private ItemInventoryLocation _itemInventoryLocation = null;
		/// <summary>
		/// Tracks the serial number row that is selected in the serial number list view.
		/// </summary>
		private ItemSerialNumber _itemSerialNumber = null;
		private WorkOrder _workOrder = null;
		private WorkOrderRelease _workOrderRelease = null;
		/// <summary>
		/// Decides in SetControlsStatus whether the inputs and the save button are enabled.
		/// </summary>
		private FileMode _mode;
		/// <summary>
		/// The caller owns this list and passes it by ref; SaveData appends to this same list, so
		/// the caller sees the new entry.
		/// </summary>
		private List<ActivityLog> _activityLogs = null;
        /// <summary>
        /// Set once the serial number tab has loaded its list, so later focus events do not query
        /// again.
        /// </summary>
        private bool _itemSerialNumberLoad = false;

		#endregion Data...

		#region Properties...

		/// <summary>
		/// Gets or sets the work order completion.
		/// </summary>
		/// <value>The work order completion.</value>
		public WorkOrderCompletion WorkOrderCompletion
		{
			// The completion lives in the base class's WorkingData; the cast yields null if
			// WorkingData holds some other type.
			get { return WorkingData as WorkOrderCompletion; }
			set { WorkingData = value; }
		}

		#endregion Properties...

		#region Constructors...

		/// <summary>
		/// Initializes a new instance of the <see cref="WorkOrderCompletionWindow"/> class.
		/// </summary>
		public WorkOrderCompletionWindow(WorkOrder workOrder, WorkOrderRelease workOrderRelease,
			ref List<ActivityLog> logs, FileMode mode)
		{
			// Stores the work order context that the loaders, CreateData and the save steps read
			// later.
			_activityLogs = logs;
			_mode = mode;
			_workOrder = workOrder;
			_workOrderRelease = workOrderRelease;
			this.InitializeComponent();
		}

		/// <summary>
		/// Leaves the work order, release, mode and log list unset; SetupControls, CreateData and
		/// the loaders read _workOrder, so those values must be present before they run.
		/// </summary>
		public WorkOrderCompletionWindow()
		{
			this.InitializeComponent();
		}

		#endregion Constructors...

		#region Functions...

		#region Setup Controls...

		/// <summary>
		/// Load Managers...
		/// </summary>
		public override void Initialize()
		{
			// Each manager comes from the shared ManagerFactory and is assigned before
			// base.Initialize is called.
			_itemInventoryLocationManager = ManagerFactory.GetInstance().GetManager<IItemInventoryLocationManager>();
			_itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
			_itemSerialNumberManager = ManagerFactory.GetInstance().GetManager<IItemSerialNumberManager>();
			_workOrderManager = ManagerFactory.GetInstance().GetManager<IWorkOrderManager>();
			_workOrderCompletionManager = ManagerFactory.GetInstance().GetManager<IWorkOrderCompletionManager>();
			base.Initialize();
		}

		/// <summary>
		/// Loads the controls data.
		/// </summary>
		protected override void LoadControlsData()
		{
			LoadItemInventoryLocationComboBoxData();
		}

		/// <summary>
		/// Loads the item inventory location combo box data.
		/// </summary>
		private void LoadItemInventoryLocationComboBoxData()
		{
			// IsProcessing stays raised for the whole reload and is cleared at the end.
			this.IsProcessing = true;
			// The source is cleared first so that a reload never shows stale rows.
			this.itemInventoryLocationComboBox.ItemsSource = null;
            // Without a work order, a release or its main item, the source stays null and the
            // combo box is left empty, but its columns are still built below.
            if (_workOrder != null && _workOrderRelease != null && _workOrderRelease.MainItem != null)
            {
                // Rows are looked up by the main item's Id and a lot number made of "WO" plus the
                // work order number; for example, work order number 1234 gives lot "WO1234".
                List<ItemInventoryLocation> lists = _itemInventoryLocationManager.FindByItemIdAndLotNumber(
                    _workOrderRelease.MainItem.Id, "WO" + _workOrder.WorkOrderNumber);

                // A null result leaves the combo box empty instead of failing.
                if (lists != null)
                {
                    ObservableCollection<ItemInventoryLocation> itemInventoryLocations =
                        new ObservableCollection<ItemInventoryLocation>(lists);

                    this.itemInventoryLocationComboBox.ItemsSource = itemInventoryLocations;
                }
            }

			SetupItemInventoryLocationComboBox();
			this.IsProcessing = false;
		}

		/// <summary>
		/// Sets up the item inventory location combo box.
		/// </summary>
		private void SetupItemInventoryLocationComboBox()
		{
			// The closed combo box shows the location's full path, while the drop-down grid shows
			// the columns built below.
			this.itemInventoryLocationComboBox.DisplayMemberPath = "Location.FullLocation";
			this.itemInventoryLocationComboBox.Sort("FullLocation", System.ComponentModel.ListSortDirection.Ascending);

			int i = 0;

			// Columns are cleared first, so this can run again after every reload, as
			// AddButton_Click does, without duplicating them.
			this.itemInventoryLocationComboBox.Columns.Clear();

			// The running index i inserts six columns at positions 0 through 5: full location,
			// location type, quantity, reserved quantity, default flag and lot number.
			LorraniaDataGridTextColumn lorraniaDataGridTextColumn1 = new LorraniaDataGridTextColumn();
			lorraniaDataGridTextColumn1.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("LocationMaintenance", "FullLocation"));
			lorraniaDataGridTextColumn1.ColumnMode = ColumnMode.Content;
			lorraniaDataGridTextColumn1.Binding = new Binding("Location.FullLocation");
			lorraniaDataGridTextColumn1.Width = DataGridLength.Auto;
			this.itemInventoryLocationComboBox.Columns.Insert(i++, lorraniaDataGridTextColumn1);


			LorraniaDataGridTextColumn lorraniaDataGridTextColumn1LocationType = new LorraniaDataGridTextColumn();
            lorraniaDataGridTextColumn1LocationType.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LocationType"));
            lorraniaDataGridTextColumn1LocationType.ColumnMode = ColumnMode.Content;
            lorraniaDataGridTextColumn1LocationType.Binding = new Binding("Location.LocationType.Description");
            lorraniaDataGridTextColumn1LocationType.Width = DataGridLength.Auto;
            this.itemInventoryLocationComboBox.Columns.Insert(i++, lorraniaDataGridTextColumn1LocationType);

			LorraniaDataGridQuantityColumn lorraniaDataGridQuantityColumn1Quantity = new LorraniaDataGridQuantityColumn();
            lorraniaDataGridQuantityColumn1Quantity.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
            lorraniaDataGridQuantityColumn1Quantity.ColumnMode = ColumnMode.Content;
            lorraniaDataGridQuantityColumn1Quantity.Binding = new Binding("Quantity");
            lorraniaDataGridQuantityColumn1Quantity.Width = DataGridLength.Auto;
            this.itemInventoryLocationComboBox.Columns.Insert(i++, lorraniaDataGridQuantityColumn1Quantity);

            LorraniaDataGridQuantityColumn lorraniaDataGridQuantityColumn1 = new LorraniaDataGridQuantityColumn();
            lorraniaDataGridQuantityColumn1.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityReserved"));
            lorraniaDataGridQuantityColumn1.ColumnMode = ColumnMode.Content;
            lorraniaDataGridQuantityColumn1.Binding = new Binding("QuantityReserved");
            lorraniaDataGridQuantityColumn1.Width = DataGridLength.Auto;
            this.itemInventoryLocationComboBox.Columns.Insert(i++, lorraniaDataGridQuantityColumn1);

			LorraniaDataGridCheckBoxColumn lorraniaDataGridCheckBoxColumn1 = new LorraniaDataGridCheckBoxColumn();
            lorraniaDataGridCheckBoxColumn1.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DefaultLocation"));
			lorraniaDataGridCheckBoxColumn1.ColumnMode = ColumnMode.Content;
            lorraniaDataGridCheckBoxColumn1.Binding = new Binding("DefaultLocation");
			lorraniaDataGridCheckBoxColumn1.Width = DataGridLength.Auto;
			this.itemInventoryLocationComboBox.Columns.Insert(i++, lorraniaDataGridCheckBoxColumn1);

            LorraniaDataGridTextColumn lorraniaDataGridTextColumn2 = new LorraniaDataGridTextColumn();
            lorraniaDataGridTextColumn2.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LotNumber"));
            lorraniaDataGridTextColumn2.ColumnMode = ColumnMode.Content;
            lorraniaDataGridTextColumn2.Binding = new Binding("LotNumber");
            lorraniaDataGridTextColumn2.Width = DataGridLength.Auto;
            this.itemInventoryLocationComboBox.Columns.Insert(i++, lorraniaDataGridTextColumn2);
		}

		/// <summary>
		/// Sets the binding.
		/// </summary>
		protected override void SetBinding()
		{
			// The completed-quantity label shows the release's QuantityShipped; only quantity,
			// cost and lot number are bound to editable inputs.
			this.descriptionTextBox.SetBinding(TextBox.TextProperty, "Item.ItemDescription");
			this.partNumberTextBox.SetBinding(TextBox.TextProperty, "Item.PartNumber");
			this.revisionTextBox.SetBinding(TextBox.TextProperty, "Item.Revision");
			this.workOrderNumberLabel1.SetBinding(Label.ContentProperty, "WorkOrder.WorkOrderNumber");
			this.quantityRequiredLabel1.SetBinding(Label.ContentProperty, "WorkOrderRelease.QuantityRequired");
			this.quantityCompletedLabel1.SetBinding(Label.ContentProperty, "WorkOrderRelease.QuantityShipped");
			this.quantityFabLabel1.SetBinding(Label.ContentProperty, "WorkOrderRelease.QuantityToFabricate");
			this.quantityTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Quantity");
			this.costTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Cost");
			this.lotNumberTextBox.SetBinding(TextBox.TextProperty, "LotNumber");
		}

		/// <summary>
		/// Setups the controls.
		/// </summary>
		protected override void SetupControls()
		{
			// The lot number becomes read-only when the work order's status key equals 4 and stays
			// editable otherwise.
			this.lotNumberTextBox.IsReadOnly = _workOrder.WorkOrderStatusFK == 4;
			// In the quantity and cost boxes, Enter moves focus on to the next field.
			this.quantityTextBox.EnterKeyBehavior = EnterKeyBehavior.Tab;
			this.costTextBox.EnterKeyBehavior = EnterKeyBehavior.Tab;
		}
		#endregion Setup Controls...

		#region Create Data & Setup Controls...

		/// <summary>
		/// Creates the work order completion.
		/// </summary>
		protected override void CreateData()
		{
			// The new completion is built from the work order, its release and the current user's
			// Id, and it becomes WorkingData.
			this.WorkOrderCompletion = WorkOrderParameter.CreateWorkOrderCompletion(_workOrder,
				_workOrderRelease, this.UserContext.CurrentUser.Id);
		}

		/// <summary>
		/// Setups the controls for create new.
		/// </summary>
		protected override void SetupControlsForCreateNew()
		{
			this.IsProcessing = true;

			// Cost starts at zero for a new completion.
			this.costTextBox.Value = 0;

			// With several rows, the row whose lot is "WO" plus the work order number wins;
			// failing that, the first row flagged as default; if neither exists, the selection is
			// cleared.
			if (this.itemInventoryLocationComboBox.Items.Count > 1)
			{
				ObservableCollection<ItemInventoryLocation> itemInventoryLocationList =
					this.itemInventoryLocationComboBox.ItemsSource as ObservableCollection<ItemInventoryLocation>;
				
				ItemInventoryLocation itemInventoryLocation = itemInventoryLocationList.Where(
                    itemInventoryLocation1 => itemInventoryLocation1.LotNumber == ("WO" + _workOrder.WorkOrderNumber)).FirstOrDefault();

				// A null DefaultLocation counts as not default.
				if (itemInventoryLocation == null)
					itemInventoryLocation = itemInventoryLocationList.Where(itemInventoryLocation1 =>
						(itemInventoryLocation1.DefaultLocation ?? false)).FirstOrDefault();

				this.itemInventoryLocationComboBox.SelectedItem = itemInventoryLocation;
			}
			else if (this.itemInventoryLocationComboBox.Items.Count == 1)
			{
				// A single row is selected outright; an empty combo box gets no selection.
				this.itemInventoryLocationComboBox.SelectedIndex = 0;
			}

			// The cache is set directly because the selection handler ignores null, so a cleared
			// selection would otherwise leave a stale row cached.
			_itemInventoryLocation = this.itemInventoryLocationComboBox.SelectedItem as ItemInventoryLocation;

			this.IsProcessing = false;
			// History loads after IsProcessing is reset; LoadHistoryListView raises and clears the
			// flag again on its own.
			LoadHistoryListView();

			// In Create mode the history tab gets focus first; in every mode, focus then moves to
			// the quantity box.
			if (_mode == FileMode.Create)
				this.historyTabItem.Focus();

			this.quantityTextBox.Focus();
		}

		/// <summary>
		/// Sets the control status.
		/// </summary>
		protected override void SetControlsStatus()
		{
			// Every input and the save button are enabled only in Edit mode; any other mode,
			// Create included, leaves them disabled.
			this.addItemInventoryLocationButton.IsEnabled = _mode == FileMode.Edit;
			this.costTextBox.IsEnabled = _mode == FileMode.Edit;
			this.itemInventoryLocationComboBox.IsEnabled = _mode == FileMode.Edit;
			this.quantityTextBox.IsEnabled = _mode == FileMode.Edit;

			this.saveButton.IsEnabled = _mode == FileMode.Edit;

			base.SetControlsStatus();
		}

		/// <summary>
		/// Loads the completion history list view.
		/// </summary>
		private void LoadHistoryListView()
		{
			this.IsProcessing = true;
			// The source is cleared first so that a reload never shows stale history.
			this.historyListView.ItemsSource = null;

			// With no completion manager, the history grid stays empty but its columns are still
			// set up.
			if (_workOrderCompletionManager != null)
			{
				// Fetches every completion recorded against this work order's Id.
				List<WorkOrderCompletion> lists = _workOrderCompletionManager.FindByWorkOrder(_workOrder.Id);
				ObservableCollection<WorkOrderCompletion> workOrderCompletions =
					new ObservableCollection<WorkOrderCompletion>(lists);

				this.historyListView.ItemsSource = workOrderCompletions;
			}

			SetupHistoryListView();
			this.IsProcessing = false;
		}

		/// <summary>
		/// Sets up the completion history list view.
		/// </summary>
		private void SetupHistoryListView()
		{
			// A new GridView is built on each call and replaces the view, so repeated loads do not
			// stack columns.
			System.Windows.Controls.GridView gridView = new System.Windows.Controls.GridView();
			gridView.AllowsColumnReorder = true;
			gridView.Columns.Clear();

			int i = 0;
			// Five columns are added in order: date stamp, part number, cost as currency, quantity
			// and location text.
			System.Windows.Controls.GridViewColumn gridViewColumn = Setup.AddListViewDateColumn(
                ColumnMode.Content,
                LorraniaGUILanguage.GetGUIText("Common", "Date"),
				TextAlignment.Center, "DateStamp", TextAlignment.Center);
			gridView.Columns.Insert(i++, gridViewColumn);

			gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Content, LorraniaGUILanguage.GetGUIText("Common", "PartNumber"),
				TextAlignment.Center, "Item.PartNumber", TextAlignment.Left);
			gridView.Columns.Insert(i++, gridViewColumn);

			gridViewColumn = Setup.AddListViewCurrencyColumn(ColumnMode.Content, LorraniaGUILanguage.GetGUIText("Common", "Cost"),
				TextAlignment.Right, "Cost", TextAlignment.Left, null, double.NaN);
			gridView.Columns.Insert(i++, gridViewColumn);

            gridViewColumn = Setup.AddListViewQuantityColumn(ColumnMode.Content, LorraniaGUILanguage.GetGUIText("Common", "Quantity"),
				TextAlignment.Right, "Quantity", TextAlignment.Left);
			gridView.Columns.Insert(i++, gridViewColumn);

			gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Content, LorraniaGUILanguage.GetGUIText("Common", "Location"),
				TextAlignment.Center, "Location", TextAlignment.Left);
			gridView.Columns.Insert(i++, gridViewColumn);

			this.historyListView.View = gridView;
			this.historyListView.Sort("Date", System.ComponentModel.ListSortDirection.Ascending);
		}

		/// <summary>
		/// Loads the item serial numbers list view data.
		/// </summary>
		private void LoadItemSerialNumbersListViewData()
		{
			this.IsProcessing = true;
			this.itemSerialNumberListView.ItemsSource = null;

            // An empty collection is the fallback, so the list view always gets a non-null source.
            ObservableCollection<ItemSerialNumber> itemSerialNumberList
				= new ObservableCollection<ItemSerialNumber>();

            // Serial numbers come from FindLastByWorkOrderNumber for this work order's number.
            List<ItemSerialNumber> itemSerialNumbers
				= _itemSerialNumberManager.FindLastByWorkOrderNumber(_workOrder.WorkOrderNumber);

            if (itemSerialNumbers != null)
			{
                itemSerialNumberList = new ObservableCollection<ItemSerialNumber>(itemSerialNumbers);
			}

            this.itemSerialNumberListView.ItemsSource = itemSerialNumberList;

			SetupItemSerialNumberListView();

			// While IsProcessing is true the selection handler returns early, so the first row is
			// cached here by hand; an empty list clears the cache.
			if (this.itemSerialNumberListView.Items.Count > 0)
			{
				this.itemSerialNumberListView.SelectedIndex = 0;
				_itemSerialNumber =
					this.itemSerialNumberListView.Items.GetItemAt(0) as ItemSerialNumber;
			}
			else
			{
				_itemSerialNumber = null;
			}

			this.IsProcessing = false;
		}

		/// <summary>
		/// Sets up the item serial number list view.
		/// </summary>
		private void SetupItemSerialNumberListView()
		{
			// As in the history grid, a fresh GridView replaces the view on each call.
			System.Windows.Controls.GridView gridView = new System.Windows.Controls.GridView();
			gridView.AllowsColumnReorder = true;
			gridView.Columns.Clear();

			int i = 0;
			// Eighteen columns cover the serial number, dates, order and invoice numbers, lot,
			// customer, end user, address parts and notes; the list is then sorted by serial
			// number.
			System.Windows.Controls.GridViewColumn gridViewColumn = Setup.AddListViewTextColumn(
                ColumnMode.Content,
                LorraniaGUILanguage.GetGUIText("Common", "SerialNumberShort"),
				TextAlignment.Center, "SerialNumber", TextAlignment.Left);
			gridView.Columns.Insert(i++, gridViewColumn);

			gridViewColumn = Setup.AddListViewDateColumn(ColumnMode.Content,
                LorraniaGUILanguage.GetGUIText("Common", "CreateDate"),
				TextAlignment.Center, "CreateDate", TextAlignment.Left);
			gridView.Columns.Insert(i++, gridViewColumn);

			gridViewColumn = Setup.AddListViewDateColumn(ColumnMode.Content,
				LorraniaGUILanguage.GetGUIText("ItemMaintenance", "PurchaseDateColumnHeader"),
				TextAlignment.Center, "PurchaseDate", TextAlignment.Left);
			gridView.Columns.Insert(i++, gridViewColumn);

			gridViewColumn = Setup.AddListViewDateColumn(ColumnMode.Content,
				LorraniaGUILanguage.GetGUIText("ItemMaintenance", "WarrantyDateColumnHeader"),
				TextAlignment.Center, "WarrantyDate", TextAlignment.Left);
			gridView.Columns.Insert(i++, gridViewColumn);

			gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Content,
                LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNumber"),
				TextAlignment.Center, "WorkOrderNumber", TextAlignment.Left);
			gridView.Columns.Insert(i++, gridViewColumn);

			gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Content,
                LorraniaGUILanguage.GetGUIText("Common", "InvoiceNumber"),
				TextAlignment.Center, "InvoiceNumber", TextAlignment.Left);
			gridView.Columns.Insert(i++, gridViewColumn);

			gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Content,
                LorraniaGUILanguage.GetGUIText("Common", "LotNumber"),
				TextAlignment.Center, "LotNumber", TextAlignment.Left);
			gridView.Columns.Insert(i++, gridViewColumn);

			gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Content,
				LorraniaGUILanguage.GetGUIText("Common", "Customer"),
				TextAlignment.Center, "Party.Name", TextAlignment.Left);
			gridView.Columns.Insert(i++, gridViewColumn);

			gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Content,
				LorraniaGUILanguage.GetGUIText("Common", "User"),
				TextAlignment.Center, "EndUser", TextAlignment.Left);
			gridView.Columns.Insert(i++, gridViewColumn);

			gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Content,
				LorraniaGUILanguage.GetGUIText("Common", "Address1"
				),
				TextAlignment.Center, "Address1", TextAlignment.Left);
			gridView.Columns.Insert(i++, gridViewColumn);

			gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Content,
				LorraniaGUILanguage.GetGUIText("Common", "Address2"),
				TextAlignment.Center, "Address2", TextAlignment.Left);
			gridView.Columns.Insert(i++, gridViewColumn);

			gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Content,
				LorraniaGUILanguage.GetGUIText("Common", "AddressAlt"),
				TextAlignment.Center, "AddressAlt", TextAlignment.Left);
			gridView.Columns.Insert(i++, gridViewColumn);

			gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Content,
				LorraniaGUILanguage.GetGUIText("Common", "City"),
				TextAlignment.Center, "AddressCity", TextAlignment.Left);
			gridView.Columns.Insert(i++, gridViewColumn);

			gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Content,
				LorraniaGUILanguage.GetGUIText("Common", "State"),
				TextAlignment.Center, "State.Description", TextAlignment.Left);
			gridView.Columns.Insert(i++, gridViewColumn);

			gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Content,
				LorraniaGUILanguage.GetGUIText("Common", "ZipCode"),
				TextAlignment.Center, "AddressZipCode", TextAlignment.Left);
			gridView.Columns.Insert(i++, gridViewColumn);

			gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Content,
				LorraniaGUILanguage.GetGUIText("Common", "Country"),
				TextAlignment.Center, "Country.Description", TextAlignment.Left);
			gridView.Columns.Insert(i++, gridViewColumn);

			gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Content,
				LorraniaGUILanguage.GetGUIText("ItemMaintenance", "WarrantyNotesColumnHeader"),
				TextAlignment.Center, "WarrantyNotes", TextAlignment.Left);
			gridView.Columns.Insert(i++, gridViewColumn);

			gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Content,
                LorraniaGUILanguage.GetGUIText("Common", "Notes"),
				TextAlignment.Center, "Notes", TextAlignment.Left);
			gridView.Columns.Insert(i++, gridViewColumn);

			this.itemSerialNumberListView.View = gridView;
			this.itemSerialNumberListView.Sort("SerialNumber", System.ComponentModel.ListSortDirection.Ascending);
		}

		#endregion

		#region Save Data...

		/// <summary>
		/// True means valid, False otherwise.
		/// </summary>
		protected override bool ValidateSaveData()
		{
			#region Zero Quantity

            // Checks run in a fixed order and stop at the first failure, moving focus to the
            // control at fault; serial number entry comes last, so nothing is written unless every
            // earlier check has passed.
            Decimal quantity = 0;
			// A null quantity is treated as zero and is therefore rejected.
			if (this.WorkOrderCompletion.Quantity != null)
			{
				quantity = (decimal)this.WorkOrderCompletion.Quantity;
			}

            if (quantity == 0)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderCompletionWindow", "QuantityValidationDialogMessage"));
                this.quantityTextBox.Focus();
                return false;
            }

			#endregion Zero Quantity

			#region Location

			// This check reads the combo box selection, while the negative-stock check below reads
			// the cached _itemInventoryLocation.
			if (this.itemInventoryLocationComboBox.SelectedItem == null)
			{
				UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "LocationBlankValidationDialogMessage"));
				this.itemInventoryLocationComboBox.Focus();
				return false;
			}

			#endregion Location

			#region Over Completing checking...

            // A missing release or fabrication quantity counts as zero, so any positive quantity
            // then asks for confirmation; for example, quantity 12 against 10 to fabricate
            // prompts, and declining keeps the dialog open.
            decimal fabQuantity = 0;
            if (WorkOrderCompletion.WorkOrderRelease != null && WorkOrderCompletion.WorkOrderRelease.QuantityToFabricate != null)
            {
                fabQuantity = (decimal)WorkOrderCompletion.WorkOrderRelease.QuantityToFabricate;
            }

            if (quantity > fabQuantity)
            {
                if (!UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderCompletionWindow", "OverShipDialogMessage")))
                {
                    this.quantityTextBox.Focus();
                    return false;
                }
            }

			#endregion Over Completing checking...

			#region Negative Inventory

			// When the current division's parameter allows negative inventory, the stock check is
			// skipped; a missing division, parameter or flag falls through to the check.
			if (this.UserContext.CurrentDivision != null &&
				this.UserContext.CurrentDivision.DivisionParameter != null &&
				this.UserContext.CurrentDivision.DivisionParameter.NegativeInventory != null &&
				(bool)this.UserContext.CurrentDivision.DivisionParameter.NegativeInventory)
			{
				// can go negative - claim ok
			}
			else
			{
				Decimal onHandQuantity = 0;

				if (_itemInventoryLocation.Quantity != null)
				{
                    onHandQuantity = (decimal)_itemInventoryLocation.Quantity;
				}

                // On-hand stock plus the completion quantity must not drop below zero; for
                // example, 3 on hand with quantity -5 gives -2 and is refused, while quantity 5
                // gives 8 and passes.
                if (onHandQuantity + quantity < 0)
				{
					UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoNegativeInventoryDialogMessage"));
					this.quantityTextBox.Focus();
					return false;
				}
			}
			#endregion Negative Inventory

            #region SerialNumberTracking

            // For serial-tracked items, a dialog gathers serial numbers using the current lot
            // number text; a null result or a failed save aborts the completion save.
            if (this.WorkOrderCompletion.Item.SerialNumberTracking != null && this.WorkOrderCompletion.Item.SerialNumberTracking == true)
            {
                List<ItemSerialNumber> results = UIManager.UIManager.ShowSerialNumberAddToInventoryWindow(this.WorkOrderCompletion, _workOrder, this.lotNumberTextBox.Text);

                if (results == null)
                    return false;

                // Serial numbers are persisted here, during validation, before the completion
                // itself is saved.
                bool success = SaveItemSerialNumber(results);
                if (!success)
                    return false;
            }

            #endregion SerialNumberTracking

			return true;
		}

        /// <summary>
        /// Saves the item serial numbers.
        /// </summary>
        /// <param name="results">The item serial number list.</param>
        private bool SaveItemSerialNumber(List<ItemSerialNumber> results)
        {
            // All serial numbers are saved inside one LorraniaTransaction, and Complete is reached
            // only after every Save has succeeded.
            using (LorraniaTransaction lorraniaTransaction = new LorraniaTransaction())
            {
                try
                {
                    // An empty list saves nothing, yet the transaction still completes and the
                    // method returns true.
                    for (int i = 0; i < results.Count; i++)
                    {
                        ItemSerialNumber itemSerialNumber = results[i];
                        _itemSerialNumberManager.Save(itemSerialNumber);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception shows the error text with the exception details and returns
                    // false, leaving the using block without calling Complete.
                    UIManager.UIManager.ShowErrorMessageBox(
                        LorraniaGUILanguage.GetGUIText("Common", "UnableSaveManifestErrorDialogMessage", ex.ToString()));
                    return false;
                }

                lorraniaTransaction.Complete();
            }

            return true;
        }

		/// <summary>
		/// Corrects the save data.
		/// </summary>
		protected override void CorrectSaveData()
		{
			// A blank cost is stored as zero.
			if (this.WorkOrderCompletion.Cost == null)
				this.WorkOrderCompletion.Cost = 0;

			// The location description and Id come from the cached row, which must be non-null at
			// this point.
			this.WorkOrderCompletion.Location = _itemInventoryLocation.Location.Description;
			this.WorkOrderCompletion.ItemInventoryLocationFK = _itemInventoryLocation.Id;

			base.CorrectSaveData();
		}

		/// <summary>
		/// Adds the activity log for the completion.
		/// </summary>
		protected override bool SaveData()
		{
			// Builds an activity log with code "036", links it to the work order and appends it to
			// the caller's list; this method writes nothing to storage itself.
			ActivityLog activityLog = LogActivity.CreatedBasicLog("036", string.Empty, string.Empty, string.Empty);
			activityLog.WorkOrderFK = _workOrder.Id;
			_activityLogs.Add(activityLog);

            // IsEdit is cleared before success is reported.
            base.IsEdit = false;
			return true;
		}

		#endregion Save Data...

		#region Control Event Handler

		private void AddButton_Click(object sender, System.Windows.RoutedEventArgs e)
		{
            // The dialog returns a new inventory location for the work order's item, or null when
            // there is nothing to add.
            ItemInventoryLocation returnItemInventoryLocation =
                UIManager.UIManager.ShowWorkOrderItemInventoryLocationDialog(_workOrder.Item,
                    _workOrder);

			if (returnItemInventoryLocation != null)
			{
				try
				{
					// The InventoryParameter is built around the release's main item, with a
					// transaction whose type has code "003" in the cached list.
					InventoryParameter inventoryParameter = new InventoryParameter();
					inventoryParameter.Item = _workOrderRelease.MainItem;

					string comment = "";
					inventoryParameter.ItemInventoryTransaction = new ItemInventoryTransaction();
					inventoryParameter.ItemInventoryTransaction.ItemInventoryTransactionType =
						CachedData.ItemInventoryTransactionTypeList.Where(iitt => iitt.Code == "003").FirstOrDefault();
					
					// The transaction comment names the location, taken from the returned object
					// or, when that is null, looked up in the cached location list by LocationFK.
					if (returnItemInventoryLocation.Location != null)
					{
						comment = "Added Location: " + returnItemInventoryLocation.Location.Description;
					}
					else
					{
						Location location = CachedData.LocationList.Where(l => l.Id ==
							returnItemInventoryLocation.LocationFK.Value).FirstOrDefault();
						comment = "Added Location: " + location.Description;
					}

					inventoryParameter.ItemInventoryTransaction.Comment = comment;

					// The returned quantity, with null becoming 0, is carried on the transaction,
					// while the location record itself is saved with quantity 0.
					if (returnItemInventoryLocation.Quantity != null)
					{
                        inventoryParameter.ItemInventoryTransaction.Quantity = (decimal)returnItemInventoryLocation.Quantity;
					}
					else
					{
                        inventoryParameter.ItemInventoryTransaction.Quantity = 0;
					}

					inventoryParameter.ItemInventoryTransaction.Container = returnItemInventoryLocation.Container;
					inventoryParameter.ItemInventoryTransaction.LotNumber = returnItemInventoryLocation.LotNumber;

					inventoryParameter.ItemInventoryLocation = returnItemInventoryLocation;
					inventoryParameter.ItemInventoryLocation.Quantity = 0;

					inventoryParameter.SaveItemInventoryLocation();

					// The saved location is fetched again by Id, and then the combo box list is
					// reloaded through the manager with the same "WO" lot query.
					ItemInventoryLocation itemInventoryLocation = _itemInventoryLocationManager.FindById(inventoryParameter.ItemInventoryLocation.Id);

					LoadItemInventoryLocationComboBoxData();

					// IsProcessing is raised again here because the reload cleared it before the
					// reselection below.
					this.IsProcessing = true;

					ObservableCollection<ItemInventoryLocation> itemInventoryLocationList = this.itemInventoryLocationComboBox.ItemsSource
						as ObservableCollection<ItemInventoryLocation>;

					// IndexOf finds a row only if the fetched object equals one in the reloaded
					// list; a match is selected, and otherwise the selection is cleared.
					int selectedIndex = itemInventoryLocationList.IndexOf(itemInventoryLocation);

					if (selectedIndex >= 0)
					{
						this.itemInventoryLocationComboBox.SelectedItem
							= itemInventoryLocationList[selectedIndex];
					}
					else
					{
						this.itemInventoryLocationComboBox.SelectedItem = null;
					}

					this.IsProcessing = false;
				}
				catch (Exception ex)
				{
					// Any failure during the save or the reload shows the error and resets
					// IsProcessing.
					UIManager.UIManager.ShowErrorMessageBox(
						LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
					this.IsProcessing = false;
				}
			}

		}

		/// <summary>
		/// Handles the SelectionChanged event of the location combo box.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.Windows.Controls.SelectionChangedEventArgs"/> instance containing the event data.</param>
		private void LocationComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			// A null selection is ignored, so the last chosen row stays cached.
			if (this.itemInventoryLocationComboBox.SelectedItem == null)
			{
				return;
			}

			_itemInventoryLocation =
				this.itemInventoryLocationComboBox.SelectedItem as ItemInventoryLocation;
		}

        /// <summary>
        /// Handles the GotFocus event of the ItemSerialNumberTabItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void ItemSerialNumberTabItem_GotFocus(object sender, RoutedEventArgs e)
        {
            // GotFocus also bubbles up from controls inside the tab, so the flag limits the serial
            // number query to the first time.
            if (!_itemSerialNumberLoad)
            {
                LoadItemSerialNumbersListViewData();
                _itemSerialNumberLoad = true;
            }
        }

		/// <summary>
		/// Handles the SelectionChanged event of the ItemSerialNumberListView control.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.Windows.Controls.SelectionChangedEventArgs"/> instance containing the event data.</param>
		private void ItemSerialNumberListView_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			// Selection changes made while a load has IsProcessing set are ignored, and the loader
			// caches its own choice.
			if (this.IsProcessing == true)
			{
				return;
			}

			_itemSerialNumber = this.itemSerialNumberListView.SelectedItem as ItemSerialNumber;
		}

		/// <summary>
		/// Handles the MouseDoubleClick event of the ItemSerialNumberListView control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        private void ItemSerialNumberListView_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
        }

        #endregion Control Event Handler
		#endregion Functions...
	}
}
