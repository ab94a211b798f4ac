/*
 * Provides the dialog for creating and maintaining one machine maintenance schedule request, with
 * its list of required items, and moves the request through approval, decline and work order
 * editing. The base dialog class holds the request in WorkingData, and the overrides here fill
 * combo boxes from cached lists, bind them to the request's properties, and enable or lock
 * controls from permissions, the request status and whether a work order exists. Required items
 * are edited in a child dialog. For a request that is already stored, each item is saved through
 * its manager at once; for a new request, items are only kept in the in-memory list. The
 * IsProcessing flag is raised around programmatic selection changes so that the machine combo and
 * grid selection handlers ignore them.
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
using System.Windows.Input;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Persistence;
using Lorrania.PreventiveMaintenance.Reports.Design;
using Lorrania.PreventiveMaintenance.UIManager;
using Lorrania.PreventiveMaintenance.WorkFlow;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.PreventiveMaintenance
{
	/// <summary>
	/// Interaction logic for MachineMaintenanceScheduleRequestMaintenance.xaml
	/// </summary>
	public partial class MachineMaintenanceScheduleRequestMaintenance : LorraniaMaintenanceDialogUserControl
	{
		#region Data Members

		/// <summary>
		/// Managers are fetched in Initialize; until then these fields are null, and several
		/// methods check for that before calling them.
		/// </summary>
		private IMachineManager _machineManager = null;
		private IMachineMaintenanceRequiredItemManager _machineMaintenanceRequiredItemManager = null;
		private IMachineMaintenanceScheduleRequestManager _machineMaintenanceScheduleRequestManager = null;
		private IMachineMaintenanceScheduleWorkOrderManager _machineMaintenanceScheduleWorkOrderManager = null;

		/// <summary>
		/// Holds the full cached schedule type list; LoadMachineMaintenanceScheduleTypeComboBoxData
		/// filters a copy of it for the selected machine and never changes this list.
		/// </summary>
		private ObservableCollection<MachineMaintenanceScheduleType> _machineMaintenanceScheduleTypeList = null;

		/// <summary>
		/// Machine passed to the constructor; it is selected in the machine combo when a new
		/// request is set up.
		/// </summary>
		private Machine _machine = null;
		/// <summary>
		/// The required item that edit and delete act on. It follows the grid selection and is also
		/// set directly after add, edit and delete, while IsProcessing hides those changes from the
		/// selection handler.
		/// </summary>
		private MachineMaintenanceRequiredItem _machineMaintenanceRequiredItem = null;

		// Approve request permission
		private SecurityGroupModulePermission _approveRequestPermission = null;
		// Decline request permission
		private SecurityGroupModulePermission _declineRequestPermission = null;
		// Edit work order permission
		private SecurityGroupModulePermission _editWorkOrderPermission = null;

		#endregion Data Members

		#region Primary Properties

		/// <summary>
		/// Typed view of the base class's WorkingData; it reads as null whenever WorkingData holds
		/// some other type.
		/// </summary>
		private MachineMaintenanceScheduleRequest MachineMaintenanceScheduleRequest
		{
			// The as cast gives null instead of throwing when WorkingData is not a request.
			get { return WorkingData as MachineMaintenanceScheduleRequest; }
			set { WorkingData = value; }
		}

		#endregion Primary Properties

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="MachineMaintenanceScheduleRequestMaintenance"/> class.
		/// </summary>
		/// <param name="machineMaintenanceScheduleRequest">The machine maintenance schedule request.</param>
		public MachineMaintenanceScheduleRequestMaintenance(MachineMaintenanceScheduleRequest machineMaintenanceScheduleRequest, Machine machine)
		{
			// EditData is set before InitializeComponent, so the request is in place before any
			// XAML-wired handler can fire.
			EditData = machineMaintenanceScheduleRequest;

			_machine = machine;

			InitializeComponent();
		}
		#endregion Constructors

		#region Set Controls and Data

		public override void Initialize()
		{
			// Instance of the Managers.
			_machineManager = ManagerFactory.GetInstance().GetManager<IMachineManager>();
			// All four managers come from the shared ManagerFactory instance and are stored before
			// base.Initialize runs, so any override it reaches can use them.
			_machineMaintenanceRequiredItemManager = ManagerFactory.GetInstance().GetManager<IMachineMaintenanceRequiredItemManager>();
			_machineMaintenanceScheduleRequestManager = ManagerFactory.GetInstance().GetManager<IMachineMaintenanceScheduleRequestManager>();
			_machineMaintenanceScheduleWorkOrderManager = ManagerFactory.GetInstance().GetManager<IMachineMaintenanceScheduleWorkOrderManager>();

			// Maintenance Module Code
			MaintenanceModuleCode = "806";
			// These two codes select the permission record that MaintenancePermission later
			// exposes to SetControlsStatus.
			MaintenanceModulePermissionCode = "806001";

			// Get cached data for ComboBox
			_machineMaintenanceScheduleTypeList = CachedData.MachineMaintenanceScheduleTypeList;

			// Report group code
			ReportGroupCode = "012";

			// Called last, after the managers, cached list and codes are set.
			base.Initialize();
		}

		protected override void LoadSecurityPermissions()
		{
			// The three extra permissions share the module code and differ only in the permission
			// code. SetControlsStatus and SetWorkFlowButtonsStatus read their AccessPrivilege
			// without a null check, so they must be loaded before those methods run.
			_approveRequestPermission = Client.Security.Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "806", "806002");

			_declineRequestPermission = Client.Security.Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "806", "806003");

			_editWorkOrderPermission = Client.Security.Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "806", "806004");

			// The base call comes after the three fields are filled.
			base.LoadSecurityPermissions();
		}

		protected override void LoadControlsData()
		{
			// Load cached data for ComboBox controls.
			LoadUserComboBoxesData();
			// Each loader raises IsProcessing while it fills its combo and lowers it at the end.
			// The schedule type combo is not loaded here because its contents depend on the
			// selected machine.
			LoadContractorComboBoxData();
			LoadMachineComboBoxData();
			LoadFailureTypeComboBoxData();
			LoadMachineAvailabilityComboBoxData();
			LoadMachineMaintenancePriorityComboBoxData();

			base.LoadControlsData();
		}

		/// <summary>
		/// Fills the supervisor, requester and employee combos from cached user lists, each sorted
		/// and displayed by FullName.
		/// </summary>
		private void LoadUserComboBoxesData()
		{
			IsProcessing = true;

			// Load the ObservableCollection into the ComboBox controls.
			GenericUtil<User>.LoadComboBoxCachedData(CachedData.SupervisorUserFromCurrentDivisionList,
				supervisorComboBox.ComboBox);

			// Add the sort description.
			supervisorComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("FullName", ListSortDirection.Ascending));

			// Set the display member path.
			supervisorComboBox.ComboBox.DisplayMemberPath = "FullName";

			// Requester and employee draw on the same cached user list, so they are loaded
			// together in one call.
			ComboBox[] comboBoxes = new ComboBox[] { requesterComboBox.ComboBox, employeeComboBox.ComboBox };

			// Load the ObservableCollection into the ComboBox controls.
			GenericUtil<User>.LoadComboBoxCachedData(CachedData.UserFromCurrentDivisionList,
				comboBoxes);

			// Set the Display Member and add the Sort Description.
			requesterComboBox.DisplayMemberPath = "FullName";
			requesterComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("FullName", ListSortDirection.Ascending));

			employeeComboBox.DisplayMemberPath = "FullName";
			employeeComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("FullName", ListSortDirection.Ascending));

			IsProcessing = false;
		}

		/// <summary>
		/// Fills the contractor combo from the cached party list, sorted and displayed by Name.
		/// </summary>
		private void LoadContractorComboBoxData()
		{
			IsProcessing = true;

			// Load the ObservableCollection into the ComboBox controls.
			GenericUtil<Party>.LoadComboBoxCachedData(CachedData.PartyFromCurrentDivisionList,
				contractorComboBox.ComboBox);

			// Add the sort description.
			contractorComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));

			// Set the display member path.
			contractorComboBox.ComboBox.DisplayMemberPath = "Name";

			IsProcessing = false;
		}

		/// <summary>
		/// Fills the machine combo from the cached machine list, sorted and displayed by
		/// MachineDescription.
		/// </summary>
		private void LoadMachineComboBoxData()
		{
			IsProcessing = true;

			// Load the ObservableCollection into the ComboBox controls.
			GenericUtil<Machine>.LoadComboBoxCachedData(CachedData.MachineFromCurrentDivisionList,
				machineComboBox.ComboBox);

			// Add the sort description.
			machineComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("MachineDescription", ListSortDirection.Ascending));

			// Set the display member path.
			machineComboBox.ComboBox.DisplayMemberPath = "MachineDescription";

			IsProcessing = false;
		}

		/// <summary>
		/// Rebuilds the schedule type choices so that they match the machine now selected. This
		/// runs on open and whenever the machine combo changes outside IsProcessing.
		/// </summary>
		private void LoadMachineMaintenanceScheduleTypeComboBoxData()
		{
			IsProcessing = true;

			// SelectedItem on a Selector binds two-way by default, so the binding is removed
			// before ItemsSource is cleared. Otherwise clearing the items could write a null
			// selection back into the request's schedule type.
			BindingOperations.ClearBinding(machineMaintenanceScheduleTypeComboBox.ComboBox, Selector.SelectedItemProperty);

			machineMaintenanceScheduleTypeComboBox.ComboBox.ItemsSource = null;

			// If the cached list is null, or no machine is selected, ItemsSource stays null and
			// the combo is empty.
			if (_machineMaintenanceScheduleTypeList != null)
			{
				Machine selectedMachine = machineComboBox.ComboBox.SelectedItem as Machine;

				List<MachineMaintenanceScheduleType> MachineMaintenanceScheduleTypes = null;

				if (selectedMachine != null)
				{
					// Keeps the types tied to this machine together with the types tied to no
					// machine. For a machine with Id 7, types with MachineFK 7 or with no
					// MachineFK are kept, and a type with MachineFK 9 is dropped.
					MachineMaintenanceScheduleTypes = _machineMaintenanceScheduleTypeList.Where(mst => mst.MachineFK == selectedMachine.Id || !mst.MachineFK.HasValue).ToList();
				}

				if (MachineMaintenanceScheduleTypes != null)
				{
					// A new collection is used, so the cached list itself is never bound or
					// sorted.
					machineMaintenanceScheduleTypeComboBox.ComboBox.ItemsSource = new ObservableCollection<MachineMaintenanceScheduleType>(MachineMaintenanceScheduleTypes);
				}
			}

			// Add the sort description.
			machineMaintenanceScheduleTypeComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));

			// Set the display member path.
			machineMaintenanceScheduleTypeComboBox.ComboBox.DisplayMemberPath = "Description";

			IsProcessing = false;

			// Reapplies every binding, including the schedule type binding removed above, so the
			// request's stored type is selected again if it is among the filtered items.
			SetBinding();
		}

		/// <summary>
		/// Fills the failure type combo from the cache, sorted and displayed by Description.
		/// </summary>
		private void LoadFailureTypeComboBoxData()
		{
			IsProcessing = true;

			// Load the ObservableCollection into the ComboBox controls.
			GenericUtil<FailureType>.LoadComboBoxCachedData(CachedData.FailureTypeList,
				failureTypeComboBox.ComboBox);

			// Add the sort description.
			failureTypeComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));

			// Set the display member path.
			failureTypeComboBox.ComboBox.DisplayMemberPath = "Description";

			IsProcessing = false;
		}

		/// <summary>
		/// Fills the machine availability combo from the cache, sorted and displayed by
		/// Description.
		/// </summary>
		private void LoadMachineAvailabilityComboBoxData()
		{
			IsProcessing = true;

			// Load the ObservableCollection into the ComboBox controls.
			GenericUtil<MachineAvailability>.LoadComboBoxCachedData(CachedData.MachineAvailabilityList,
				machineAvailabilityComboBox.ComboBox);

			// Add the sort description.
			machineAvailabilityComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));

			// Set the display member path.
			machineAvailabilityComboBox.ComboBox.DisplayMemberPath = "Description";

			IsProcessing = false;
		}

		/// <summary>
		/// Fills the priority combo from the cache, sorted and displayed by Description.
		/// </summary>
		private void LoadMachineMaintenancePriorityComboBoxData()
		{
			IsProcessing = true;

			// Load the ObservableCollection into the ComboBox controls.
			GenericUtil<MachineMaintenancePriority>.LoadComboBoxCachedData(CachedData.MachineMaintenancePriorityList,
				machineMaintenancePriorityComboBox.ComboBox);

			// Add the sort description.
			machineMaintenancePriorityComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));

			// Set the display member path.
			machineMaintenancePriorityComboBox.ComboBox.DisplayMemberPath = "Description";

			IsProcessing = false;
		}

		/// <summary>
		/// Builds a fresh request with the current user and division, the creation time, and
		/// default lookup values found by code in the cached lists.
		/// </summary>
		protected override void CreateData()
		{
			MachineMaintenanceScheduleRequest = new MachineMaintenanceScheduleRequest();

			MachineMaintenanceScheduleRequest.User = UserContext.CurrentUser;
			MachineMaintenanceScheduleRequest.Division = UserContext.CurrentDivision;
			// FirstOrDefault leaves the property null if no cached entry carries the code. The
			// validation in ValidateSaveData only catches that for availability and priority,
			// which have combos.
			MachineMaintenanceScheduleRequest.MachineMaintenanceScheduleRequestStatus = CachedData.MachineMaintenanceScheduleRequestStatusList.Where(msr => msr.Code == "001").FirstOrDefault();
			MachineMaintenanceScheduleRequest.MachineAvailability = CachedData.MachineAvailabilityList.Where(ma => ma.Code == "002").FirstOrDefault();
			MachineMaintenanceScheduleRequest.MachineMaintenancePriority = CachedData.MachineMaintenancePriorityList.Where(mmp => mmp.Code == "003").FirstOrDefault();
			MachineMaintenanceScheduleRequest.CycleEstimateDownTimeType = CachedData.MachineMaintenanceCycleTypeList.Where(mmct => mmct.Code == "002").FirstOrDefault();
			// Both cycle type properties default to the same cached entry.
			MachineMaintenanceScheduleRequest.CycleDueByType = CachedData.MachineMaintenanceCycleTypeList.Where(mmct => mmct.Code == "002").FirstOrDefault();
			MachineMaintenanceScheduleRequest.CreateDateTime = DateTime.Now;
		}

		/// <summary>
		/// Paths are relative to the DataContext, which is expected to be the request, so each
		/// control reads and writes the request property of the same name.
		/// </summary>
		protected override void SetBinding()
		{
			// Binding for requester combo box.
			requesterComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty,
				new Binding("User"));

			// Binding for the request status label.
			requestStatusLabel1.SetBinding(ContentProperty,
				new Binding("MachineMaintenanceScheduleRequestStatus.Description"));

			// Binding for Machine Asset combobox.
			machineComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty,
				new Binding("Machine"));

			// Binding for the MachineMaintenanceScheduleType ComboBox.
			machineMaintenanceScheduleTypeComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty,
				new Binding("MachineMaintenanceScheduleType"));

			// Binding for the MachineMaintenanceScheduleRequest textboxes.
			codeTextBox.SetBinding(TextBox.TextProperty,
				new Binding("Code"));
			shortNameTextBox.SetBinding(TextBox.TextProperty,
				new Binding("Name"));
			descriptionTextBox.TextBox.SetBinding(TextBox.TextProperty,
				new Binding("Description"));

			// Binding for the FailureType ComboBox.
			failureTypeComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty,
				new Binding("FailureType"));

			// Binding for the MachineAvailability ComboBox.
			machineAvailabilityComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty,
				new Binding("MachineAvailability"));

			// Binding for the MachineMaintenancePriority ComboBox.
			machineMaintenancePriorityComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty,
				new Binding("MachineMaintenancePriority"));

			// Binding for the need by date picker.
			needByDateDatePicker.SetBinding(LorraniaDatePicker.ValueProperty,
				new Binding("NeededByDate"));

			// Binding for supervisor combo boxes.
			supervisorComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty,
				new Binding("User2"));

			// Bindings for MachineMaintenanceScheduleRequest.
			employeeComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty,
				new Binding("User1"));
			contractorComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty,
				new Binding("Party"));

			// Setting up the Cause Notes TextBox.
			causeNotesTextBox.TextBox.SetBinding(TextBox.TextProperty,
				new Binding("CauseNotes"));

			// Setting up the Resolutions TextBox.
			resolutionNotesTextBox.SetBinding(TextBox.TextProperty,
				new Binding("ResolutionNotes"));

			// Setting up the Instructions TextBox.
			instructionsTextBox.SetBinding(TextBox.TextProperty,
				new Binding("Instructions"));

			// Setting up the Notes TextBox.
			notesTextBox.SetBinding(TextBox.TextProperty,
				new Binding("Notes"));
		}

		/// <summary>
		/// For a new request this still queries the required items manager with the new request's
		/// Id; the loader then falls back to an empty list if the result is null.
		/// </summary>
		protected override void LoadControlsDataForCreateNew()
		{
			LoadRequiredItemsDataGridData();
		}

		/// <summary>
		/// Replaces the request's required item list with the items stored for its Id, makes sure
		/// the list is not null, and binds it to a freshly configured grid.
		/// </summary>
		private void LoadRequiredItemsDataGridData()
		{
			IsProcessing = true;

			// The grid is detached first, so it never shows the old list while the request's list
			// is being replaced.
			requiredItemsDataGrid.ItemsSource = null;

			if (MachineMaintenanceScheduleRequest != null && _machineMaintenanceRequiredItemManager != null)
			{
				List<MachineMaintenanceRequiredItem> requiredItems = _machineMaintenanceRequiredItemManager.FindByMachineMaintenanceScheduleRequestId(MachineMaintenanceScheduleRequest.Id);

				// A null result from the manager keeps whatever list the request already held.
				if (requiredItems != null)
				{
					MachineMaintenanceScheduleRequest.MachineMaintenanceRequiredItemList = new ObservableCollection<MachineMaintenanceRequiredItem>(requiredItems);
				}
			}

			if (MachineMaintenanceScheduleRequest.MachineMaintenanceRequiredItemList == null)
			{
				// An empty collection ensures that the grid, and the add, replace and delete calls
				// on the request, always have a list to work on.
				MachineMaintenanceScheduleRequest.MachineMaintenanceRequiredItemList = new ObservableCollection<MachineMaintenanceRequiredItem>();
			}

			requiredItemsDataGrid.ItemsSource = MachineMaintenanceScheduleRequest.MachineMaintenanceRequiredItemList;
			// Starts with no row selected; SetupControlsForOpenExist may then select one.
			requiredItemsDataGrid.SelectedIndex = -1;

			SetupRequiredItemsDataGrid();

			IsProcessing = false;
		}

		/// <summary>
		/// Rebuilds the seven grid columns in a fixed order from index 0 to 6. The index counter
		/// keeps the Insert calls in that order.
		/// </summary>
		private void SetupRequiredItemsDataGrid()
		{
			requiredItemsDataGrid.Columns.Clear();

			int index = 0;

			LorraniaDataGridTextColumn nameColumn = new LorraniaDataGridTextColumn();
			nameColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Name"));
			nameColumn.ColumnMode = ColumnMode.None;
			nameColumn.Binding = new Binding("Name");
			nameColumn.Width = new DataGridLength(25, DataGridLengthUnitType.Auto);
			requiredItemsDataGrid.Columns.Insert(index, nameColumn);

			index++;

			LorraniaDataGridTextColumn supplierNameColumn = new LorraniaDataGridTextColumn();
			supplierNameColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SupplierName"));
			supplierNameColumn.ColumnMode = ColumnMode.None;
			// Nested paths such as Party.Name and Item.PartNumber show an empty cell when the
			// related object is null.
			supplierNameColumn.Binding = new Binding("Party.Name");
			supplierNameColumn.Width = new DataGridLength(25, DataGridLengthUnitType.Auto);
			requiredItemsDataGrid.Columns.Insert(index, supplierNameColumn);

			index++;

			LorraniaDataGridQuantityColumn quantityColumn = new LorraniaDataGridQuantityColumn();
			quantityColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
			quantityColumn.ColumnMode = ColumnMode.None;
			quantityColumn.Binding = new Binding("Quantity");
			quantityColumn.Width = new DataGridLength(25, DataGridLengthUnitType.Auto);
			requiredItemsDataGrid.Columns.Insert(index, quantityColumn);

			index++;

			LorraniaDataGridStandardCurrencyColumn unitPriceColumn = new LorraniaDataGridStandardCurrencyColumn();
			unitPriceColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "UnitPrice"));
			unitPriceColumn.ColumnMode = ColumnMode.None;
			unitPriceColumn.Binding = new Binding("UnitPrice");
			unitPriceColumn.Width = new DataGridLength(25, DataGridLengthUnitType.Auto);
			requiredItemsDataGrid.Columns.Insert(index, unitPriceColumn);

			index++;

			LorraniaDataGridStandardCurrencyColumn extendedPriceColumn = new LorraniaDataGridStandardCurrencyColumn();
			extendedPriceColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ExtendedPrice"));
			extendedPriceColumn.ColumnMode = ColumnMode.None;
			extendedPriceColumn.Binding = new Binding("ExtendedPrice");
			extendedPriceColumn.Width = new DataGridLength(25, DataGridLengthUnitType.Auto);
			requiredItemsDataGrid.Columns.Insert(index, extendedPriceColumn);

			index++;

			LorraniaDataGridTextColumn itemPartNumberColumn = new LorraniaDataGridTextColumn();
			itemPartNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
			itemPartNumberColumn.ColumnMode = ColumnMode.None;
			itemPartNumberColumn.Binding = new Binding("Item.PartNumber");
			itemPartNumberColumn.Width = new DataGridLength(25, DataGridLengthUnitType.Auto);
			requiredItemsDataGrid.Columns.Insert(index, itemPartNumberColumn);

			index++;

			LorraniaDataGridTextColumn notesColumn = new LorraniaDataGridTextColumn();
			notesColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Notes"));
			notesColumn.ColumnMode = ColumnMode.None;
			notesColumn.Binding = new Binding("Notes");
			notesColumn.Width = new DataGridLength(25, DataGridLengthUnitType.Auto);
			requiredItemsDataGrid.Columns.Insert(index, notesColumn);

			index++;

			// Runs after the columns are rebuilt so that the user's saved preferences apply to
			// these new column objects.
			requiredItemsDataGrid.LoadUserPreferences();
		}

		/// <summary>
		/// Clears the current required item while IsProcessing hides the change from the grid's
		/// selection handler.
		/// </summary>
		protected override void SetupControlsForCreateNew()
		{
			IsProcessing = true;

			requiredItemsDataGrid.SelectedIndex = -1;

			_machineMaintenanceRequiredItem = null;

			IsProcessing = false;

			// Set after IsProcessing is cleared, so MachineComboBox_Changed, which returns early
			// while the flag is true, can refill the schedule type list for the preset machine.
			machineComboBox.ComboBox.SelectedItem = _machine;

			requesterComboBox.Focus();

			base.SetupControlsForCreateNew();
		}

		/// <summary>
		/// A user without access privilege gets the window closed and nothing else is set.
		/// Otherwise field editability depends on whether a work order exists, and then on whether
		/// the request is new.
		/// </summary>
		protected override void SetControlsStatus()
		{
			if (MaintenancePermission.AccessPrivilege != true)
			{
				CloseWindow();

				return;
			}

			// Edit work order is enabled purely from permission here; SetWorkFlowButtonsStatus can
			// later narrow it by status.
			editWorkOrderButton.IsEnabled = _editWorkOrderPermission.AccessPrivilege == true;

			if (MachineMaintenanceScheduleRequest.MachineMaintenanceScheduleWorkOrder == null)
			{
				approveButton.IsEnabled = _approveRequestPermission.AccessPrivilege == true;
				declineButton.IsEnabled = _declineRequestPermission.AccessPrivilege == true;

				// Before a work order exists, a new request's fields follow the add privilege and
				// a stored request's fields follow the modify privilege.
				if (IsNew)
				{
					requesterComboBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
					supervisorComboBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
					employeeComboBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
					machineComboBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
					contractorComboBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
					machineMaintenanceScheduleTypeComboBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
					causeNotesTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
					codeTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
					shortNameTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
					resolutionNotesTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
					descriptionTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
					failureTypeComboBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
					instructionsTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
					machineAvailabilityComboBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
					machineMaintenancePriorityComboBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
					notesTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
					needByDateDatePicker.IsEnabled = MaintenancePermission.AddPrivilege == true;
				}
				else
				{
					requesterComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
					supervisorComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
					employeeComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
					machineComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
					contractorComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
					machineMaintenanceScheduleTypeComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
					causeNotesTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
					codeTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
					shortNameTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
					resolutionNotesTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
					descriptionTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
					failureTypeComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
					instructionsTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
					machineAvailabilityComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
					machineMaintenancePriorityComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
					notesTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
					needByDateDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
				}
			}
			else
			{
				// Once a work order exists, the identifying and classification fields are locked
				// for everyone.
				requesterComboBox.IsEnabled = false;
				supervisorComboBox.IsEnabled = false;
				employeeComboBox.IsEnabled = false;
				machineComboBox.IsEnabled = false;
				contractorComboBox.IsEnabled = false;
				machineMaintenanceScheduleTypeComboBox.IsEnabled = false;
				causeNotesTextBox.IsEnabled = false;
				codeTextBox.IsEnabled = false;
				shortNameTextBox.IsEnabled = false;
				descriptionTextBox.IsEnabled = false;
				failureTypeComboBox.IsEnabled = false;
				machineAvailabilityComboBox.IsEnabled = false;
				machineMaintenancePriorityComboBox.IsEnabled = false;
				needByDateDatePicker.IsEnabled = false;
				// Only instructions, notes and resolution notes stay editable after a work order
				// exists, and only with modify privilege.
				instructionsTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
				notesTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
				resolutionNotesTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
			}
		}

		/// <summary>
		/// Reset is only available while the form is in edit mode. The required item buttons are
		/// only available before a work order exists, and edit and delete also need a selected row.
		/// </summary>
		protected override void SetMainButtonsStatus()
		{
			if (!IsEdit)
			{
				resetButton.IsEnabled = false;
			}
			else
			{
				resetButton.IsEnabled = true;
			}

			if (MachineMaintenanceScheduleRequest.MachineMaintenanceScheduleWorkOrder == null)
			{
				addRequiredItemButton.IsEnabled = true;

				if (requiredItemsDataGrid.SelectedIndex >= 0)
				{
					editRequiredItemButton.IsEnabled = true;
					deleteRequiredItemButton.IsEnabled = true;
				}
				else
				{
					editRequiredItemButton.IsEnabled = false;
					deleteRequiredItemButton.IsEnabled = false;
				}
			}
			else
			{
				addRequiredItemButton.IsEnabled = false;
				editRequiredItemButton.IsEnabled = false;
				deleteRequiredItemButton.IsEnabled = false;
			}

			// The workflow buttons are set last and may override what SetControlsStatus gave them.
			SetWorkFlowButtonsStatus();
		}

		/// <summary>
		/// While editing, and for a new request, approve, decline and edit work order are all
		/// disabled. For a stored request, the status code decides. When the status itself is null
		/// and the form is not editing, the buttons are left as they were.
		/// </summary>
		private void SetWorkFlowButtonsStatus()
		{
			if (!IsEdit)
			{
				if (MachineMaintenanceScheduleRequest.MachineMaintenanceScheduleRequestStatus != null)
				{
					if (!IsNew)
					{
						switch (MachineMaintenanceScheduleRequest.MachineMaintenanceScheduleRequestStatus.Code)
						{
							// Requests with these three status codes can no longer be approved or
							// declined, and only the work order can be opened, subject to
							// permission.
							case "002":
							case "006":
							case "004":
								{
									approveButton.IsEnabled = false;
									declineButton.IsEnabled = false;
									editWorkOrderButton.IsEnabled = _editWorkOrderPermission.AccessPrivilege == true;

									break;
								}
							default:
								{
									// For every other status, approve and decline follow their
									// permissions, and a request whose status already matches the
									// code that decline sets cannot be declined again.
									approveButton.IsEnabled = _approveRequestPermission.AccessPrivilege == true && MachineMaintenanceScheduleRequest.MachineMaintenanceScheduleRequestStatus.Code != "002";
									declineButton.IsEnabled = _declineRequestPermission.AccessPrivilege == true && MachineMaintenanceScheduleRequest.MachineMaintenanceScheduleRequestStatus.Code != "003";
									editWorkOrderButton.IsEnabled = false;

									break;
								}
						}
					}
					else
					{
						approveButton.IsEnabled = false;
						declineButton.IsEnabled = false;
						editWorkOrderButton.IsEnabled = false;
					}
				}
			} 
			else
			{
				approveButton.IsEnabled = false;
				declineButton.IsEnabled = false;
				editWorkOrderButton.IsEnabled = false;
			}
		}

		#endregion Set Controls and Data

		#region Open Exist Data

		/// <summary>
		/// Returns the object the dialog will edit. A new request is copied into a fresh instance,
		/// so the passed object is not the one being edited. A stored request is reloaded by Id.
		/// The result is null for input of another type, or when the manager is missing.
		/// </summary>
		protected override BusinessEntityBase GetData(BusinessEntityBase existData)
		{
			BusinessEntityBase returnBusinessEntity = null;

			MachineMaintenanceScheduleRequest machineMaintenanceScheduleRequest = existData as MachineMaintenanceScheduleRequest;

			if (machineMaintenanceScheduleRequest != null)
			{
				if (machineMaintenanceScheduleRequest.IsNew)
				{
					MachineMaintenanceScheduleRequest tempMachineMaintenanceScheduleRequest = new MachineMaintenanceScheduleRequest();

					tempMachineMaintenanceScheduleRequest.CopyIncludeChildrenFrom(machineMaintenanceScheduleRequest);

					returnBusinessEntity = tempMachineMaintenanceScheduleRequest;
				}
				else
				{
					if (_machineMaintenanceScheduleRequestManager != null)
					{
						returnBusinessEntity = _machineMaintenanceScheduleRequestManager.FindById(machineMaintenanceScheduleRequest.Id);
					}
				}
			}

			return returnBusinessEntity;
		}

		/// <summary>
		/// Opening an existing request loads its stored required items into the grid.
		/// </summary>
		protected override void LoadControlsDataForOpenExist()
		{
			LoadRequiredItemsDataGridData();
		}

		/// <summary>
		/// Makes the first grid row the current required item when the grid has rows, and otherwise
		/// clears the current item.
		/// </summary>
		protected override void SetupControlsForOpenExist()
		{
			IsProcessing = true;

			int firstSelectedIndex = -1;

			if (requiredItemsDataGrid.Items.Count > 0)
			{
				firstSelectedIndex = 0;
			}

			requiredItemsDataGrid.SelectedIndex = 0;

			if (firstSelectedIndex != -1)
			{
				// The current item is read from the grid's items while IsProcessing is raised, so
				// the selection handler does not run for it.
				_machineMaintenanceRequiredItem = requiredItemsDataGrid.Items.GetItemAt(firstSelectedIndex) as MachineMaintenanceRequiredItem;
			}
			else
			{
				_machineMaintenanceRequiredItem = null;
			}

			IsProcessing = false;

			// Load the MachineMaintenanceScheduleType ComboBox.
			LoadMachineMaintenanceScheduleTypeComboBoxData();

			// Set the focus on the first control.
			requesterComboBox.ComboBox.Focus();

			// The base call comes after focus and the schedule types are set.
			base.SetupControlsForOpenExist();
		}

		#endregion Open Exist Data

		#region Report

		/// <summary>
		/// Maps the report type code of the chosen report to a report class. A null reportDivision,
		/// a null report, or any other code yields null.
		/// </summary>
		protected override LorraniaReport CreateReport(ReportDivision reportDivision)
		{
			LorraniaReport userReport = null;

			if (reportDivision != null)
			{
				Report report = reportDivision.Report;

				if (report != null)
				{
					ReportType reportType = report.ReportType;

					switch (reportType.Code)
					{
						case "012001":
							{
								userReport = new MachineMaintenanceSingleRequestReport();

								break;
							}
						case "012002":
							{
								userReport = new MachineMaintenanceRequestReport();

								break;
							}
					}
				}
			}

			return userReport;
		}

		/// <summary>
		/// Report data is a collection of zero or one request, reloaded from the manager by Id
		/// rather than taken from the edited copy, so it reflects what is stored.
		/// </summary>
		protected override object LoadReportData()
		{
			ObservableCollection<MachineMaintenanceScheduleRequest> machineMaintenanceScheduleRequestsList = new ObservableCollection<MachineMaintenanceScheduleRequest>();

			MachineMaintenanceScheduleRequest machineMaintenanceScheduleRequest = _machineMaintenanceScheduleRequestManager.FindById(MachineMaintenanceScheduleRequest.Id);

			if (machineMaintenanceScheduleRequest != null)
			{
				machineMaintenanceScheduleRequestsList.Add(machineMaintenanceScheduleRequest);
			}

			return machineMaintenanceScheduleRequestsList;
		}
		#endregion Report

		#region Save Data

		/// <summary>
		/// Checks the required fields in screen order. At the first empty one it shows a warning,
		/// moves focus there and returns false, so only one message appears per save attempt.
		/// </summary>
		protected override bool ValidateSaveData()
		{
			// Check requester.
			if (requesterComboBox.ComboBox.SelectedItem == null)
			{
				Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("MachineMaintenanceScheduleRequestMaintenance", "RequesterBlankValidationDialogMessage"));

				requesterComboBox.Focus();

				return false;
			}

			// Check machine.
			if (machineComboBox.ComboBox.SelectedItem == null)
			{
				Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "MachineBlankValidationDialogMessage"));

				machineComboBox.Focus();

				return false;
			}

			// Check MachineMaintenanceScheduleType.
			if (machineMaintenanceScheduleTypeComboBox.ComboBox.SelectedItem == null)
			{
				Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "MachineMaintenanceScheduleTypeBlankValidationDialogMessage"));

				machineMaintenanceScheduleTypeComboBox.Focus();

				return false;
			}

			// Check supervisor.
			if (supervisorComboBox.ComboBox.SelectedItem == null)
			{
				Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "SupervisorBlankValidationDialogMessage"));

				supervisorComboBox.Focus();

				return false;
			}

			// Check cause.
			if (causeNotesTextBox.TextBox.Text == string.Empty)
			{
				Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("MachineMaintenanceScheduleRequestMaintenance", "CauseBlankValidationDialogMessage"));

				causeNotesTextBox.Focus();

				return false;
			}

			// Check description.
			if (descriptionTextBox.TextBox.Text == string.Empty)
			{
				Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DescriptionBlankValidationDialogMessage"));

				descriptionTextBox.Focus();

				return false;
			}

			// Check failure type.
			if (failureTypeComboBox.ComboBox.SelectedItem == null)
			{
				Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("MachineMaintenanceScheduleRequestMaintenance", "FailureTypeBlankValidationDialogMessage"));

				failureTypeComboBox.Focus();

				return false;
			}

			// Check machine availability.
			if (machineAvailabilityComboBox.ComboBox.SelectedItem == null)
			{
				Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("MachineMaintenanceScheduleRequestMaintenance", "MachineAvailabilityBlankValidationDialogMessage"));

				machineAvailabilityComboBox.Focus();

				return false;
			}

			// Check machine maintenance priority.
			if (machineMaintenancePriorityComboBox.ComboBox.SelectedItem == null)
			{
				Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "MachineMaintenancePriorityBlankValidationDialogMessage"));

				machineMaintenancePriorityComboBox.Focus();

				return false;
			}

			return true;
		}

		protected override void CorrectSaveData()
		{
			MachineMaintenanceScheduleRequest machineMaintanceSchedule = MachineMaintenanceScheduleRequest;
		}

		#endregion Save Data

		#region Work Process Button

		/// <summary>
		/// Shows the confirm approval message.
		/// </summary>
		/// <returns>
		/// True - Approve.
		/// False - Cancel.
		/// </returns>
		private bool ConfirmApproval()
		{
			return Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("MachineMaintenanceScheduleRequestMaintenance", "ApprovalConfirmationDialogMessage"));
		}

		/// <summary>
		/// Approval asks for confirmation first; a refusal leaves the request unchanged.
		/// </summary>
		private void ApproveButton_Click(object sender, RoutedEventArgs e)
		{
			if (ConfirmApproval())
			{
				ChangeStatus("002");
			}
		}

		/// <summary>
		/// The workflow call applies the status code to the request. If it returns false, the
		/// dialog stays open as it is; on success the dialog closes.
		/// </summary>
		private void ChangeStatus(string statusCode)
		{
			if (MachineMaintenanceScheduleRequest != null)
			{
				if (!MachineMaintenanceScheduleRequestWorkFlow.SetRequestStatus(MachineMaintenanceScheduleRequest, statusCode))
				{
					return;
				}

				EndWorkFlow();
			}
		}

		/// <summary>
		/// Reloads the request so that the caller receives the stored state, then closes with an OK
		/// result.
		/// </summary>
		private void EndWorkFlow()
		{
			ReturnData = _machineMaintenanceScheduleRequestManager.FindById(MachineMaintenanceScheduleRequest.Id);
			DialogResult = System.Windows.Forms.DialogResult.OK;
			CloseWindow();
		}

		/// <summary>
		/// Declining calls ChangeStatus directly, without the confirmation prompt that approval
		/// uses.
		/// </summary>
		private void DeclineButton_Click(object sender, RoutedEventArgs e)
		{
			ChangeStatus("003");
		}

		/// <summary>
		/// Opens the linked work order in its own dialog. A null result skips saving. After a
		/// successful save, the request is opened again so the form shows the status that the save
		/// wrote.
		/// </summary>
		private void EditWorkOrderButton_Click(object sender, RoutedEventArgs e)
		{
			if (MachineMaintenanceScheduleRequest.MachineMaintenanceScheduleWorkOrder != null)
			{
				MachineMaintenanceScheduleWorkOrder machineMaintenanceScheduleWorkOrder = UIManager.UIManager.ShowMachineMaintenanceScheduleWorkOrderMaintenanceDialog(MachineMaintenanceScheduleRequest.MachineMaintenanceScheduleWorkOrder);

				if (machineMaintenanceScheduleWorkOrder != null)
				{
					if (!SaveMachineMaintenanceScheduleWorkOrderData(ref machineMaintenanceScheduleWorkOrder))
					{
						return;
					}

					this.OpenExist(MachineMaintenanceScheduleRequest);
				}
			}
		}

		#region MachineMaintenanceScheduleWorkOrder

		/// <summary>
		/// Works on a freshly loaded copy of the request, sets its status from the edited work
		/// order's status, then saves the request and the work order inside one transaction. It
		/// returns false only when a save throws. If a manager is missing or the request is not
		/// found, nothing is saved and it still returns true.
		/// </summary>
		private bool SaveMachineMaintenanceScheduleWorkOrderData(ref MachineMaintenanceScheduleWorkOrder machineMaintenanceScheduleWorkOrder)
		{
			if (machineMaintenanceScheduleWorkOrder != null &&  _machineMaintenanceScheduleWorkOrderManager != null)
			{
				MachineMaintenanceScheduleRequest machineMaintenanceScheduleRequest = _machineMaintenanceScheduleRequestManager.FindById(this.MachineMaintenanceScheduleRequest.Id);

				if (machineMaintenanceScheduleRequest != null)
				{
					IMachineMaintenanceScheduleRequestStatusManager _machineMaintenanceScheduleRequestStatusManager = ManagerFactory.GetInstance().GetManager<IMachineMaintenanceScheduleRequestStatusManager>();

					if (_machineMaintenanceScheduleRequestStatusManager != null)
					{
						// Three work order status codes each set a matching request status fetched
						// by code. Any other work order status leaves the request's status
						// unchanged, but the request is still saved.
						switch (machineMaintenanceScheduleWorkOrder.MachineMaintenanceScheduleWorkOrderStatus.Code)
						{
							case "001":
								{
									machineMaintenanceScheduleRequest.MachineMaintenanceScheduleRequestStatus = _machineMaintenanceScheduleRequestStatusManager.FindByCode("004");
									break;
								}
							case "005":
								{
									machineMaintenanceScheduleRequest.MachineMaintenanceScheduleRequestStatus = _machineMaintenanceScheduleRequestStatusManager.FindByCode("005");
									break;
								}
							case "007":
								{
									machineMaintenanceScheduleRequest.MachineMaintenanceScheduleRequestStatus = _machineMaintenanceScheduleRequestStatusManager.FindByCode("006");
									break;
								}
						}

						IsProcessing = true;

						using (LorraniaTransaction oTransaction = new LorraniaTransaction())
						{
							try
							{
								_machineMaintenanceScheduleRequestManager.Save(machineMaintenanceScheduleRequest);
								_machineMaintenanceScheduleWorkOrderManager.Save(machineMaintenanceScheduleWorkOrder);

								// Complete is reached only when both Save calls return without
								// throwing; an exception skips it and is reported in the catch.
								oTransaction.Complete();
							}
							catch (Exception exc)
							{
								Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("MaintenanceScheduleMaintenanceRequestListMaintenance", "UnableSaveMachineMaintenanceScheduleWorkOrderErrorDialogMessage", exc.ToString()));

								IsProcessing = false;

								// IsProcessing is lowered before the early return, so the handlers
								// are not left blocked.
								return false;
							}
						}

						IsProcessing = false;
					}
				}
			}

			return true;
		}

		#endregion MachineMaintenanceScheduleWorkOrder

		#endregion Work Process Button

		#region Event Handlers

		/// <summary>
		/// Refilters the schedule types for the newly chosen machine, but only for changes that did
		/// not come from code running under IsProcessing.
		/// </summary>
		private void MachineComboBox_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			if (IsProcessing)
			{
				return;
			}

			LoadMachineMaintenanceScheduleTypeComboBoxData();
		}

		/// <summary>
		/// Opens the schedule type maintenance window; nothing here reads its result back into the
		/// combo.
		/// </summary>
		private void MachineMaintenanceScheduleTypeComboBox_LookUp(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			UIManager.UIManager.ShowMachineMaintenanceScheduleTypeMaintenanceWindow();
		}

		private void FailureTypeComboBox_LookUp(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			Lorrania.Maintenance.UIManager.UIManager.ShowFailureTypeMaintenanceWindow();
		}

		/// <summary>
		/// Tracks the selected row as the current required item. Changes made under IsProcessing,
		/// and any change after a work order exists, are ignored, so the current item is not
		/// altered then.
		/// </summary>
		private void RequiredItemsDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (IsProcessing || MachineMaintenanceScheduleRequest.MachineMaintenanceScheduleWorkOrder != null)
			{
				return;
			}

			_machineMaintenanceRequiredItem = requiredItemsDataGrid.SelectedItem as MachineMaintenanceRequiredItem;

			SetMainButtonsStatus();
		}

		/// <summary>
		/// A double click edits the current item unless a work order exists.
		/// </summary>
		private void RequiredItemsDataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			if (MachineMaintenanceScheduleRequest.MachineMaintenanceScheduleWorkOrder != null)
			{
				return;
			}

			EditRequiredItem();
		}

		#region MachineMaintenanceRequiredItem

		/// <summary>
		/// Edits the current item in a dialog and swaps the result into the request's list. A
		/// stored request has the item saved and reloaded first, and a failed save leaves the list
		/// untouched. A new request only marks the form as edited.
		/// </summary>
		private void EditRequiredItem()
		{
			if (_machineMaintenanceRequiredItem != null)
			{
				MachineMaintenanceRequiredItem machineMaintenanceRequiredItem = UIManager.UIManager.ShowMachineMaintenanceRequiredItemMaintenanceDialog(_machineMaintenanceRequiredItem, false);

				if (machineMaintenanceRequiredItem != null)
				{
					CorrectSaveMachineMaintenanceRequiredItemData(ref machineMaintenanceRequiredItem);

					// For a stored request, the ref call replaces the local variable with the
					// reloaded item, so the list receives the stored version.
					if (!MachineMaintenanceScheduleRequest.IsNew && !SaveMachineMaintenanceRequiredItemData(ref machineMaintenanceRequiredItem))
					{
						return;
					}

					IsProcessing = true;

					// The old reference is still the current item here; it is replaced in the list
					// before the current item is moved to the new object.
					this.MachineMaintenanceScheduleRequest.ReplaceMachineMaintenanceRequiredItem(_machineMaintenanceRequiredItem, machineMaintenanceRequiredItem);
					requiredItemsDataGrid.SelectedItem = machineMaintenanceRequiredItem;
					_machineMaintenanceRequiredItem = machineMaintenanceRequiredItem;

					IsProcessing = false;

					if (MachineMaintenanceScheduleRequest.IsNew)
					{
						ChangeEditStatus();
					}
					else
					{
						SetMainButtonsStatus();
					}
				}
			}
		}

		/// <summary>
		/// Links the item to its request when the dialog left the link empty. A new request links
		/// the in-memory object; a stored request links a copy reloaded by Id. An existing link is
		/// kept.
		/// </summary>
		private void CorrectSaveMachineMaintenanceRequiredItemData(ref MachineMaintenanceRequiredItem machineMaintenanceRequiredItem)
		{
			IsProcessing = true;

			if (machineMaintenanceRequiredItem.MachineMaintenanceScheduleRequest == null)
			{
				if (this.MachineMaintenanceScheduleRequest.IsNew)
				{
					machineMaintenanceRequiredItem.MachineMaintenanceScheduleRequest = this.MachineMaintenanceScheduleRequest;
				}
				else
				{
					machineMaintenanceRequiredItem.MachineMaintenanceScheduleRequest = _machineMaintenanceScheduleRequestManager.FindById(this.MachineMaintenanceScheduleRequest.Id);
				}
			}

			IsProcessing = false;
		}

		/// <summary>
		/// Saves the item and reloads it by Id into the ref parameter, so the caller continues with
		/// the stored version. It returns false only when the save or reload throws, after an error
		/// message.
		/// </summary>
		private bool SaveMachineMaintenanceRequiredItemData(ref MachineMaintenanceRequiredItem machineMaintenanceRequiredItem)
		{
			if (machineMaintenanceRequiredItem != null && _machineMaintenanceRequiredItemManager != null)
			{
				IsProcessing = true;

				try
				{
					_machineMaintenanceRequiredItemManager.Save(machineMaintenanceRequiredItem);
					machineMaintenanceRequiredItem = _machineMaintenanceRequiredItemManager.FindById(machineMaintenanceRequiredItem.Id);
				}
				catch (Exception exc)
				{
					Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("MachineMaintenanceScheduleMaintenance", "UnableSaveMachineMaintenanceRequiredItemErrorDialogMessage", exc.ToString()));

					IsProcessing = false;

					return false;
				}

				IsProcessing = false;
			}

			return true;
		}

		#endregion MachineMaintenanceRequiredItem

		private void AddRequiredItemButton_Click(object sender, RoutedEventArgs e)
		{
			AddRequiredItem();
		}

		/// <summary>
		/// Shows the required item dialog with no item to start from; a null result adds nothing.
		/// Otherwise it follows the same save-then-update steps as EditRequiredItem, but adds the
		/// item instead of replacing one.
		/// </summary>
		private void AddRequiredItem()
		{
			MachineMaintenanceRequiredItem machineMaintenanceRequiredItem = UIManager.UIManager.ShowMachineMaintenanceRequiredItemMaintenanceDialog(null, false);

			if (machineMaintenanceRequiredItem != null)
			{
				CorrectSaveMachineMaintenanceRequiredItemData(ref machineMaintenanceRequiredItem);

				if (!MachineMaintenanceScheduleRequest.IsNew && !SaveMachineMaintenanceRequiredItemData(ref machineMaintenanceRequiredItem))
				{
					return;
				}

				IsProcessing = true;

				MachineMaintenanceScheduleRequest.AddMachineMaintenanceRequiredItem(machineMaintenanceRequiredItem);
				requiredItemsDataGrid.SelectedItem = machineMaintenanceRequiredItem;
				_machineMaintenanceRequiredItem = machineMaintenanceRequiredItem;

				IsProcessing = false;

				if (MachineMaintenanceScheduleRequest.IsNew)
				{
					ChangeEditStatus();
				}
				else
				{
					SetMainButtonsStatus();
				}
			}
		}

		private void EditRequiredItemButton_Click(object sender, RoutedEventArgs e)
		{
			EditRequiredItem();
		}

		private void DeleteRequiredItemButton_Click(object sender, RoutedEventArgs e)
		{
			DeleteRequiredItem();
		}

		/// <summary>
		/// Deletes the current item after confirmation and selects a neighbour. For example, with
		/// rows A, B and C, deleting B selects A, deleting A selects B, deleting C selects B, and
		/// deleting the only row leaves nothing selected.
		/// </summary>
		private void DeleteRequiredItem()
		{
			if (_machineMaintenanceRequiredItem != null && ConfirmdeleteRequiredItem() && ValidateDeleteMachineMaintenanceRequiredItemData())
			{
				// The position is taken before removal, because the item can no longer be found in
				// the grid afterwards.
				int index = requiredItemsDataGrid.Items.IndexOf(_machineMaintenanceRequiredItem);

				if (!MachineMaintenanceScheduleRequest.IsNew)
				{
					// For a stored request, the item is deleted through the manager and then
					// removed from the list; a failure returns before the selection is changed.
					if (!DeleteMachineMaintenanceRequiredItemData())
					{
						return;
					}
				}
				else
				{
					IsProcessing = true;
					MachineMaintenanceScheduleRequest.DeleteMachineMaintenanceRequiredItem(_machineMaintenanceRequiredItem);
					IsProcessing = false;
				}

				IsProcessing = true;

				// Items.Count is read after removal. The index stays the same when it was 0, since
				// that position now holds the following row.
				if (requiredItemsDataGrid.Items.Count > 0)
				{
					if (index > 0)
					{
						index--;
					}
				}
				else
				{
					index = -1;
				}

				MachineMaintenanceRequiredItem currentMachineMaintenanceRequiredItem = null;

				// With index -1, the grid selection and the current item both become null.
				if (index >= 0)
				{
					currentMachineMaintenanceRequiredItem = requiredItemsDataGrid.Items.GetItemAt(index) as MachineMaintenanceRequiredItem;
				}

				requiredItemsDataGrid.SelectedItem = currentMachineMaintenanceRequiredItem;
				_machineMaintenanceRequiredItem = currentMachineMaintenanceRequiredItem;

				IsProcessing = false;

				if (MachineMaintenanceScheduleRequest.IsNew)
				{
					ChangeEditStatus();
				}
				else
				{
					SetMainButtonsStatus();
				}
			}
		}

		/// <summary>
		/// Returns the user's answer to the delete confirmation message.
		/// </summary>
		private bool ConfirmdeleteRequiredItem()
		{
			return Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("MachineMaintenanceScheduleMaintenance", "DeleteMachineMaintenanceRequiredItemConfirmationDialogMessage"));
		}

		/// <summary>
		/// Validates the machine maintenance required item.
		/// </summary>
		/// <returns>false if error validate and data consider not valid.</returns>
		private bool ValidateDeleteMachineMaintenanceRequiredItemData()
		{
			return true;
		}

		/// <summary>
		/// Deletes the machine maintenance required item data.
		/// </summary>
		/// <returns>false if the delete failed.</returns>
		private bool DeleteMachineMaintenanceRequiredItemData()
		{
			if (_machineMaintenanceRequiredItem != null && _machineMaintenanceRequiredItemManager != null)
			{
				IsProcessing = true;

				try
				{
					_machineMaintenanceRequiredItemManager.Delete(_machineMaintenanceRequiredItem);
					this.MachineMaintenanceScheduleRequest.MachineMaintenanceRequiredItemList.Remove(_machineMaintenanceRequiredItem);
				}
				catch (Exception exc)
				{
					Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("MachineMaintenanceScheduleRequestMaintenance", "UnableDeleteMachineMaintenanceRequiredItemErrorDialogMessage", exc.ToString()));

					IsProcessing = false;

					return false;
				}

				IsProcessing = false;
			}

			return true;
		}

		#endregion MachineMaintenanceRequiredItem

		#region Text Boxes Edit Button

		/// <summary>
		/// Opens the comment editor with the current text. A null result leaves the request
		/// unchanged; otherwise the text is written to the request property that the box is bound
		/// to, not to the box itself.
		/// </summary>
		private void CauseNotesTextBoxEditButton_Click(object sender, RoutedEventArgs e)
		{
			string text = Client.UIManager.UIManager.ShowCommentEditorPopup("801", this.causeNotesTextBox.TextBox.Text);

			if (text != null)
			{
				this.MachineMaintenanceScheduleRequest.CauseNotes = text;
			}
		}

		/// <summary>
		/// Same as the cause notes editor, applied to the request's Description.
		/// </summary>
		private void DescriptionTextBoxEditButton_Click(object sender, RoutedEventArgs e)
		{
			string text = Client.UIManager.UIManager.ShowCommentEditorPopup("802", this.descriptionTextBox.TextBox.Text);

			if (text != null)
			{
				this.MachineMaintenanceScheduleRequest.Description = text;
			}
		}

		/// <summary>
		/// Same pattern, applied to ResolutionNotes.
		/// </summary>
		private void ResolutionsNotesTextBoxEditButton_Click(object sender, RoutedEventArgs e)
		{
			string text = Client.UIManager.UIManager.ShowCommentEditorPopup("804", this.resolutionNotesTextBox.Text);

			if (text != null)
			{
				this.MachineMaintenanceScheduleRequest.ResolutionNotes = text;
			}
		}

		/// <summary>
		/// Same pattern, applied to Instructions.
		/// </summary>
		private void InstructionsTextBoxEditButton_Click(object sender, RoutedEventArgs e)
		{
			string text = Client.UIManager.UIManager.ShowCommentEditorPopup("805", this.instructionsTextBox.Text);

			if (text != null)
			{
				this.MachineMaintenanceScheduleRequest.Instructions = text;
			}
		}

		/// <summary>
		/// Same pattern, applied to Notes.
		/// </summary>
		private void NotesTextBoxEditButton_Click(object sender, RoutedEventArgs e)
		{
			string text = Client.UIManager.UIManager.ShowCommentEditorPopup("806", this.notesTextBox.Text);

			if (text != null)
			{
				this.MachineMaintenanceScheduleRequest.Notes = text;
			}
		}

		#endregion Text Boxes Edit Button
	}
}
