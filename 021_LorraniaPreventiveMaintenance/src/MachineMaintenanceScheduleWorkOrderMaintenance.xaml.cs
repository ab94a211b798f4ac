/*
 * Edits one machine maintenance work order in a WPF dialog, together with its required items and
 * its logged work activities. The base dialog holds the work order in WorkingData, and the
 * overrides here load cached lookup lists into the combo boxes, bind the form fields by path, fill
 * the two grids through the managers, and enable buttons from the work order's status code.
 * Required items and activities are edited in their own dialogs, saved through the managers, and
 * then OpenExist reloads the whole form. Status changes go through
 * MachineMaintenanceScheduleWorkOrderWorkFlow; when one succeeds, the dialog reloads the order,
 * returns it with an OK result and closes. The IsProcessing flag is shared state: it mutes the
 * selection and status handlers while the code itself changes those controls.
 */
#region included namespaces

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
using Lorrania.Client.Controls;
using Lorrania.Client.Dictionary;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Persistence;
using Lorrania.PreventiveMaintenance.Reports.Design;
using Lorrania.PreventiveMaintenance.WorkFlow;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;

#endregion

namespace Lorrania.PreventiveMaintenance
{
	/// <summary>
	/// Interaction logic for MachineMaintenanceScheduleWorkOrderMaintenance.xaml
	/// </summary>
	public partial class MachineMaintenanceScheduleWorkOrderMaintenance : LorraniaMaintenanceDialogUserControl
	{
		#region Data Members

		/// <summary>
		/// Each of the four managers stays null until Initialize resolves it from ManagerFactory.
		/// Several methods below test a manager for null before using it, and skip their work when
		/// it is missing.
		/// </summary>
		private IMachineMaintenanceScheduleWorkOrderActivityManager _machineMaintenanceScheduleWorkOrderActivityManager;
		private IMachineMaintenanceScheduleWorkOrderManager _machineMaintenanceScheduleWorkOrderManager;
		private IMachineMaintenanceRequiredItemManager _machineMaintenanceRequiredItemManager;
		private IMachineMaintenanceScheduleManager _machineMaintenanceScheduleManager;

		/// <summary>
		/// Only the two-argument constructor sets this schedule. CreateData reads it to pre-fill
		/// the machine and the schedule type of a new work order, and it is null when the
		/// one-argument constructor was used.
		/// </summary>
		private MachineMaintenanceSchedule _machineMaintenanceSchedule;

		/// <summary>
		/// This is the required item that the edit and delete actions work on. It follows the grid
		/// selection and is reassigned after every add, edit or delete, because OpenExist replaces
		/// the grid's items.
		/// </summary>
		private MachineMaintenanceRequiredItem _machineMaintenanceRequiredItem;

		/// <summary>
		/// This is the activity that the edit and delete actions work on. Only the activities
		/// grid's SelectionChanged handler sets it, and it is not reset when the grid reloads.
		/// </summary>
		private MachineMaintenanceScheduleWorkOrderActivity _machineMaintenanceScheduleWorkOrderActivity;

		#endregion

		#region Public Properties

		/// <summary>
		/// Gives a typed view of the base WorkingData. The "as" cast yields null if WorkingData
		/// holds any other type. SaveMWOSWO uses the setter to replace the working order with a
		/// freshly loaded copy.
		/// </summary>
		private MachineMaintenanceScheduleWorkOrder MachineMaintenanceScheduleWorkOrder
		{
			get
			{
				return base.WorkingData as MachineMaintenanceScheduleWorkOrder;
			}
			set
			{
				base.WorkingData = value;
			}
		}

		#endregion

		#region Constructors

		/// <summary>
		/// The work order passed in becomes the base EditData. It is assigned before
		/// InitializeComponent builds the XAML controls.
		/// </summary>
		public MachineMaintenanceScheduleWorkOrderMaintenance(MachineMaintenanceScheduleWorkOrder currentMachineMaintenanceScheduleWorkOrder)
		{
			base.EditData = currentMachineMaintenanceScheduleWorkOrder;
			InitializeComponent();
		}

		/// <summary>
		/// Used when a work order is opened from a schedule. The schedule is kept so that
		/// CreateData can copy its machine and schedule type into a newly created order.
		/// </summary>
		public MachineMaintenanceScheduleWorkOrderMaintenance(MachineMaintenanceScheduleWorkOrder currentMachineMaintenanceScheduleWorkOrder, MachineMaintenanceSchedule currentMachineMaintenanceSchedule)
		{
			base.EditData = currentMachineMaintenanceScheduleWorkOrder;
			_machineMaintenanceSchedule = currentMachineMaintenanceSchedule;
			InitializeComponent();
		}

		#endregion

		#region Base Method Overrides

		/// <summary>
		/// All four managers are resolved and the report group code is set before base.Initialize
		/// runs. This way they are already in place for anything the base initialization does.
		/// </summary>
		public override void Initialize()
		{
			_machineMaintenanceScheduleWorkOrderActivityManager = ManagerFactory.GetInstance().GetManager<IMachineMaintenanceScheduleWorkOrderActivityManager>();
			_machineMaintenanceScheduleWorkOrderManager = ManagerFactory.GetInstance().GetManager<IMachineMaintenanceScheduleWorkOrderManager>();
			_machineMaintenanceRequiredItemManager = ManagerFactory.GetInstance().GetManager<IMachineMaintenanceRequiredItemManager>();
			_machineMaintenanceScheduleManager = ManagerFactory.GetInstance().GetManager<IMachineMaintenanceScheduleManager>();

			ReportGroupCode = "013";

			base.Initialize();
		}

		/// <summary>
		/// Fills every combo whose list is the same for any work order. The schedule type combo is
		/// not filled here: its list depends on the work order's machine, so the create-new and
		/// open-existing hooks load it.
		/// </summary>
		protected override void LoadControlsData()
		{
			LoadFailureTypeComboBoxData();
			LoadMachineMaintenanceCycleTypeComboBoxData();
			LoadMachineMaintenancePriorityComboBoxData();
			LoadMachineMaintenanceScheduleWorkOrderStatusComboBox();
			LoadProgressComboBoxData();
			LoadUserComboBoxesData();
			LoadPartyComboBoxData();

			base.LoadControlsData();
		}

		/// <summary>
		/// Like the other combo loaders, this sets IsProcessing around the load so that handlers
		/// which check the flag ignore the selection changes the load causes. The items come from
		/// the shared cache and are sorted by Description.
		/// </summary>
		private void LoadFailureTypeComboBoxData()
		{
			base.IsProcessing = true;

			GenericUtil<FailureType>.LoadComboBoxCachedData(CachedData.FailureTypeList, new[] { failureTypeComboBox.ComboBox });

			failureTypeComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
			failureTypeComboBox.ComboBox.DisplayMemberPath = "Description";

			base.IsProcessing = false;
		}

		/// <summary>
		/// Lists only the schedule types that apply to the work order's machine: types tied to that
		/// machine plus types tied to no machine. For example, with MachineFK 7, a type with
		/// MachineFK 7 and a type with no MachineFK are shown, and a type with MachineFK 3 is not.
		/// When the order has no machine, or its MachineFK is 0 or below, the list stays null and
		/// the combo is left empty.
		/// </summary>
		private void LoadMachineMaintenanceScheduleTypeComboBoxData()
		{
			base.IsProcessing = true;

			// SelectedItem binds two-way by default. Dropping the binding before clearing
			// ItemsSource keeps the reset from writing null into the work order's schedule type.
			// SetBinding at the end binds it again.
			BindingOperations.ClearBinding(machineMaintenanceScheduleTypeComboBox.ComboBox, Selector.SelectedItemProperty);

			machineMaintenanceScheduleTypeComboBox.ComboBox.ItemsSource = null;

			// A null MachineFK becomes 0, so it fails the "machineId > 0" test below and no types
			// are loaded.
			int machineId = MachineMaintenanceScheduleWorkOrder.MachineFK.HasValue ? MachineMaintenanceScheduleWorkOrder.MachineFK.Value : 0;

			List<MachineMaintenanceScheduleType> machineMaintenanceScheduleTypeList = null;

			if (machineId > 0)
			{
				machineMaintenanceScheduleTypeList = CachedData.MachineMaintenanceScheduleTypeList.Where(mst => (mst.MachineFK == machineId && mst.MachineFK.HasValue) || !mst.MachineFK.HasValue).ToList();
			}

			if (machineMaintenanceScheduleTypeList != null)
			{

				machineMaintenanceScheduleTypeComboBox.ComboBox.ItemsSource = new ObservableCollection<MachineMaintenanceScheduleType>(machineMaintenanceScheduleTypeList);
			}

			machineMaintenanceScheduleTypeComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
			machineMaintenanceScheduleTypeComboBox.ComboBox.DisplayMemberPath = "Description";

			base.IsProcessing = false;

			// SetBinding rebinds every control, not just this combo. It also re-selects the
			// progress value from the work order.
			SetBinding();
		}

		/// <summary>
		/// Loads the status list from the cache. The selection in this combo drives
		/// MachineMaintenanceScheduleWorkOrderStatusComboBox_Changed, which the IsProcessing flag
		/// set here keeps quiet during the load.
		/// </summary>
		private void LoadMachineMaintenanceScheduleWorkOrderStatusComboBox()
		{
			base.IsProcessing = true;

			GenericUtil<MachineMaintenanceScheduleWorkOrderStatus>.LoadComboBoxCachedData(CachedData.MachineMaintenanceScheduleWorkOrderStatusList, new[] { machineMaintenanceScheduleWorkOrderStatusComboBox.ComboBox });

			machineMaintenanceScheduleWorkOrderStatusComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
			machineMaintenanceScheduleWorkOrderStatusComboBox.ComboBox.DisplayMemberPath = "Description";

			base.IsProcessing = false;
		}

		/// <summary>
		/// The cycle type list is sorted by SortOrder rather than by Description, unlike the other
		/// lookups, and it still shows Description. It feeds the down-time unit combo bound to
		/// MachineMaintenanceCycleType1.
		/// </summary>
		private void LoadMachineMaintenanceCycleTypeComboBoxData()
		{
			base.IsProcessing = true;

			GenericUtil<MachineMaintenanceCycleType>.LoadComboBoxCachedData(CachedData.MachineMaintenanceCycleTypeList, new[] { cycleEstimateDownTimeTypeComboBox.ComboBox });

			cycleEstimateDownTimeTypeComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("SortOrder", ListSortDirection.Ascending));
			cycleEstimateDownTimeTypeComboBox.ComboBox.DisplayMemberPath = "Description";

			base.IsProcessing = false;
		}

		private void LoadMachineMaintenancePriorityComboBoxData()
		{
			base.IsProcessing = true;

			GenericUtil<MachineMaintenancePriority>.LoadComboBoxCachedData(CachedData.MachineMaintenancePriorityList, new[] { machineMaintenancePriorityComboBox.ComboBox });

			machineMaintenancePriorityComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
			machineMaintenancePriorityComboBox.ComboBox.DisplayMemberPath = "Description";

			base.IsProcessing = false;
		}

		/// <summary>
		/// Shows the progress steps from MaintenanceScheduleDictionary as key/value pairs.
		/// SelectedValuePath is "Key", so SelectedValue holds the key itself. SetBinding and
		/// CorrectSaveData treat that key as a MaintenanceScheduleProgressEnum.
		/// </summary>
		private void LoadProgressComboBoxData()
		{
			base.IsProcessing = true;

			progressComboBox.ComboBox.ItemsSource = null;
			progressComboBox.ComboBox.ItemsSource = MaintenanceScheduleDictionary.MaintenanceScheduleProgress;
			progressComboBox.ComboBox.DisplayMemberPath = "Value";
			progressComboBox.ComboBox.SelectedValuePath = "Key";

			base.IsProcessing = false;
		}

		/// <summary>
		/// Two different cached user lists are used. Supervisors fill the supervisor combo (bound
		/// to User2), and all users of the current division fill the employee combo (bound to
		/// User1). Both lists sort and display by FullName.
		/// </summary>
		private void LoadUserComboBoxesData()
		{
			base.IsProcessing = true;

			GenericUtil<User>.LoadComboBoxCachedData(CachedData.SupervisorUserFromCurrentDivisionList, new[] { supervisorComboBox.ComboBox });

			supervisorComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("FullName", ListSortDirection.Ascending));
			supervisorComboBox.ComboBox.DisplayMemberPath = "FullName";

			GenericUtil<User>.LoadComboBoxCachedData(CachedData.UserFromCurrentDivisionList, new[] { employeeComboBox.ComboBox });

			employeeComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("FullName", ListSortDirection.Ascending));
			employeeComboBox.ComboBox.DisplayMemberPath = "FullName";

			base.IsProcessing = false;
		}

		/// <summary>
		/// Contractors come from the current division's party list and are sorted and shown by
		/// Name.
		/// </summary>
		private void LoadPartyComboBoxData()
		{
			base.IsProcessing = true;

			GenericUtil<Party>.LoadComboBoxCachedData(CachedData.PartyFromCurrentDivisionList, new[] { contractorComboBox.ComboBox });

			contractorComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
			contractorComboBox.ComboBox.DisplayMemberPath = "Name";

			base.IsProcessing = false;
		}

		/// <summary>
		/// Builds a blank work order whose progress, hourly rate and hours start at zero rather
		/// than null. When the dialog was opened from a schedule, the machine and schedule type are
		/// looked up by Id in the cached lists. The schedule type combo draws its items from that
		/// same cache, so it can select the assigned instance. An Id that is not in the cache
		/// leaves the property null.
		/// </summary>
		protected override void CreateData()
		{
			MachineMaintenanceScheduleWorkOrder = new MachineMaintenanceScheduleWorkOrder();

			MachineMaintenanceScheduleWorkOrder.Progress = 0;
			MachineMaintenanceScheduleWorkOrder.WorkHourRate = 0.0M;
			MachineMaintenanceScheduleWorkOrder.WorkHours = 0.0M;

			if (_machineMaintenanceSchedule != null)
			{
				if (_machineMaintenanceSchedule.Machine != null)
				{
					MachineMaintenanceScheduleWorkOrder.Machine = CachedData.MachineFromCurrentDivisionList.Where(m => m.Id == _machineMaintenanceSchedule.Machine.Id).FirstOrDefault();
				}

				if (_machineMaintenanceSchedule.MachineMaintenanceScheduleType != null)
				{
					MachineMaintenanceScheduleWorkOrder.MachineMaintenanceScheduleType = CachedData.MachineMaintenanceScheduleTypeList.Where(mst => mst.Id == _machineMaintenanceSchedule.MachineMaintenanceScheduleType.Id).FirstOrDefault();
				}
			}
		}

		#endregion

		#region Base Method Overrides

		/// <summary>
		/// String binding paths such as "DueDateTime" or "User2" resolve against each control's
		/// data context. A renamed entity property fails silently and leaves the control blank. The
		/// machine label and the progress combo are set directly instead of bound, so they only
		/// reflect the work order as it was when this method last ran.
		/// </summary>
		protected override void SetBinding()
		{
			workOrderNumber1Label.SetBinding(ContentControl.ContentProperty, "MachineMaintenanceScheduleWorkOrderNumber");
			machineMaintenanceScheduleWorkOrderStatusComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "MachineMaintenanceScheduleWorkOrderStatus");
			createDateTimeDateContentControl.SetBinding(ContentControl.ContentProperty, "CreateDateTime");
			projectedStartDateTimeDateTimePicker.SetBinding(LorraniaDateTimePicker.ValueProperty, "ProjectedStartDate");
			dueDateTimeDateTimePicker.SetBinding(LorraniaDateTimePicker.ValueProperty, "DueDateTime");
			startDateTimeDateTimePicker.SetBinding(LorraniaDateTimePicker.ValueProperty, "StartDateTime");
			endDateTimeDateTimePicker.SetBinding(LorraniaDateTimePicker.ValueProperty, "EndDateTime");
			failureTypeComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "FailureType");
			machineMaintenanceScheduleTypeComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "MachineMaintenanceScheduleType");
			cycleEstimateDownTimeTextBox.TextBox.SetBinding(TextBox.TextProperty, "CycleEstimateDownTime");
			cycleEstimateDownTimeTypeComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "MachineMaintenanceCycleType1");
			machineMaintenancePriorityComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "MachineMaintenancePriority");

			// The machine is shown as "number - description". When there is no machine, the label
			// keeps whatever content it had before.
			if (MachineMaintenanceScheduleWorkOrder != null && MachineMaintenanceScheduleWorkOrder.Machine != null)
			{
				machineDescriptionLabel.Content = MachineMaintenanceScheduleWorkOrder.Machine.MachineNumber + " - " + MachineMaintenanceScheduleWorkOrder.Machine.MachineDescription;
			}

			descriptionTextBox.TextBox.SetBinding(TextBox.TextProperty, "Description");
			supervisorComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "User2");
			employeeComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "User1");
			contractorComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "Party");
			instructionsTextBox.TextBox.SetBinding(TextBox.TextProperty, "Instructions");
			notesTextBox.TextBox.SetBinding(TextBox.TextProperty, "Notes");
			resultNotesTextBox.TextBox.SetBinding(TextBox.TextProperty, "ResultNotes");
			workHoursTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "WorkHours");
			workHourRateTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "WorkHourRate");
			totalCostTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "TotalCost");

			isLockedCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "IsLocked");

			// A null IsLocked leaves the bound check box indeterminate, so the flag is forced to
			// false and the order always carries a definite value.
			if (!isLockedCheckBox.IsChecked.HasValue)
			{
				MachineMaintenanceScheduleWorkOrder.IsLocked = false;
			}

			// A null Progress counts as 0, so the P0 step gets selected.
			decimal? progress = 0.0M;

			if (MachineMaintenanceScheduleWorkOrder.Progress != null)
			{
				progress = MachineMaintenanceScheduleWorkOrder.Progress.Value;
			}

			// The cast truncates the decimal before the case is chosen. Progress 10.5 becomes 10
			// and selects P10, while 15 or 15.7 matches no case and leaves the combo's current
			// selection as it was. Only whole multiples of 10 from 0 to 100 have a step.
			switch ((int)progress)
			{
				case 0:
					progressComboBox.ComboBox.SelectedValue = MiscellaneousDictionary.MaintenanceScheduleProgressEnum.P0;
					break;
				case 10:
					progressComboBox.ComboBox.SelectedValue = MiscellaneousDictionary.MaintenanceScheduleProgressEnum.P10;
					break;
				case 20:
					progressComboBox.ComboBox.SelectedValue = MiscellaneousDictionary.MaintenanceScheduleProgressEnum.P20;
					break;
				case 30:
					progressComboBox.ComboBox.SelectedValue = MiscellaneousDictionary.MaintenanceScheduleProgressEnum.P30;
					break;
				case 40:
					progressComboBox.ComboBox.SelectedValue = MiscellaneousDictionary.MaintenanceScheduleProgressEnum.P40;
					break;
				case 50:
					progressComboBox.ComboBox.SelectedValue = MiscellaneousDictionary.MaintenanceScheduleProgressEnum.P50;
					break;
				case 60:
					progressComboBox.ComboBox.SelectedValue = MiscellaneousDictionary.MaintenanceScheduleProgressEnum.P60;
					break;
				case 70:
					progressComboBox.ComboBox.SelectedValue = MiscellaneousDictionary.MaintenanceScheduleProgressEnum.P70;
					break;
				case 80:
					progressComboBox.ComboBox.SelectedValue = MiscellaneousDictionary.MaintenanceScheduleProgressEnum.P80;
					break;
				case 90:
					progressComboBox.ComboBox.SelectedValue = MiscellaneousDictionary.MaintenanceScheduleProgressEnum.P90;
					break;
				case 100:
					progressComboBox.ComboBox.SelectedValue = MiscellaneousDictionary.MaintenanceScheduleProgressEnum.P100;
					break;
			}
		}

		/// <summary>
		/// Loads the data that depends on this particular work order: both grids and the
		/// machine-filtered schedule type list. LoadControlsDataForOpenExist performs the same
		/// three steps.
		/// </summary>
		protected override void LoadControlsDataForCreateNew()
		{
			LoadRequiredItemsDataGridData();
			LoadWorkActivityctivitesDataGridData();
			LoadMachineMaintenanceScheduleTypeComboBoxData();
		}

		/// <summary>
		/// Clears ItemsSource first, then loads the items saved for this work order's Id and
		/// replaces the order's list with them. If the manager returns null, or the manager is
		/// missing, any list the order already held is kept. An order with no list gets an empty
		/// one, so the grid always binds to a non-null collection. The selection is reset to none,
		/// and the columns are rebuilt every time.
		/// </summary>
		private void LoadRequiredItemsDataGridData()
		{
			base.IsProcessing = true;

			requiredItemsDataGrid.ItemsSource = null;

			if (MachineMaintenanceScheduleWorkOrder != null &&
				_machineMaintenanceRequiredItemManager != null)
			{
				List<MachineMaintenanceRequiredItem> machineMaintenanceRequiredItemList = _machineMaintenanceRequiredItemManager.FindByMachineMaintenanceScheduleWorkOrderId(MachineMaintenanceScheduleWorkOrder.Id);

				if (machineMaintenanceRequiredItemList != null)
				{
					MachineMaintenanceScheduleWorkOrder.MachineMaintenanceRequiredItemList = new ObservableCollection<MachineMaintenanceRequiredItem>(machineMaintenanceRequiredItemList);
				}

			}

			if (MachineMaintenanceScheduleWorkOrder.MachineMaintenanceRequiredItemList == null)
			{
				MachineMaintenanceScheduleWorkOrder.MachineMaintenanceRequiredItemList = new ObservableCollection<MachineMaintenanceRequiredItem>();
			}

			requiredItemsDataGrid.ItemsSource = MachineMaintenanceScheduleWorkOrder.MachineMaintenanceRequiredItemList;

			// SelectedIndex -1 leaves no item selected, so SetMainButtonsStatus keeps the edit and
			// delete item buttons disabled until the user picks a row.
			requiredItemsDataGrid.SelectedIndex = -1;

			SetupRequiredItemsDataGrid();

			base.IsProcessing = false;
		}

		/// <summary>
		/// Rebuilds the eight columns from scratch in a fixed order, with headers translated
		/// through LorraniaGUILanguage. Supplier and part number bind to nested paths (Party.Name,
		/// Item.PartNumber), and these show empty when the item has no Party or Item.
		/// LoadUserPreferences runs last so that the saved layout is applied to the columns that
		/// now exist.
		/// </summary>
		private void SetupRequiredItemsDataGrid()
		{
			requiredItemsDataGrid.Columns.Clear();

			int columnIndex = 0;

			LorraniaDataGridTextColumn nameColumn = new LorraniaDataGridTextColumn();
			nameColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Name"));
			nameColumn.ColumnMode = ColumnMode.Star;
			nameColumn.Binding = new Binding("Name");
			nameColumn.Width = DataGridLength.Auto;
			requiredItemsDataGrid.Columns.Insert(columnIndex, nameColumn);
			columnIndex++;

			LorraniaDataGridTextColumn supplierNameColumn = new LorraniaDataGridTextColumn();
			supplierNameColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SupplierName"));
			supplierNameColumn.ColumnMode = ColumnMode.Star;
			supplierNameColumn.Binding = new Binding("Party.Name");
			supplierNameColumn.Width = DataGridLength.Auto;
			requiredItemsDataGrid.Columns.Insert(columnIndex, supplierNameColumn);
			columnIndex++;

			LorraniaDataGridQuantityColumn quantityColumn = new LorraniaDataGridQuantityColumn();
			quantityColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
			quantityColumn.ColumnMode = ColumnMode.Star;
			quantityColumn.Binding = new Binding("Quantity");
			quantityColumn.Width = DataGridLength.Auto;
			requiredItemsDataGrid.Columns.Insert(columnIndex, quantityColumn);
			columnIndex++;

			LorraniaDataGridQuantityColumn actualQuantityColumn = new LorraniaDataGridQuantityColumn();
			actualQuantityColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ActualQuantity"));
			actualQuantityColumn.ColumnMode = ColumnMode.Star;
			actualQuantityColumn.Binding = new Binding("ActualQuantity");
			actualQuantityColumn.Width = DataGridLength.Auto;
			requiredItemsDataGrid.Columns.Insert(columnIndex, actualQuantityColumn);
			columnIndex++;

			LorraniaDataGridStandardCurrencyColumn unitPriceColumn = new LorraniaDataGridStandardCurrencyColumn();
			unitPriceColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "UnitPrice"));
			unitPriceColumn.ColumnMode = ColumnMode.Star;
			unitPriceColumn.Binding = new Binding("UnitPrice");
			unitPriceColumn.Width = DataGridLength.Auto;
			requiredItemsDataGrid.Columns.Insert(columnIndex, unitPriceColumn);
			columnIndex++;

			LorraniaDataGridStandardCurrencyColumn extendedPriceColumn = new LorraniaDataGridStandardCurrencyColumn();
			extendedPriceColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ExtendedPrice"));
			extendedPriceColumn.ColumnMode = ColumnMode.Star;
			extendedPriceColumn.Binding = new Binding("ExtendedPrice");
			extendedPriceColumn.Width = DataGridLength.Auto;
			requiredItemsDataGrid.Columns.Insert(columnIndex, extendedPriceColumn);
			columnIndex++;

			LorraniaDataGridTextColumn partNumberColumn = new LorraniaDataGridTextColumn();
			partNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
			partNumberColumn.ColumnMode = ColumnMode.Star;
			partNumberColumn.Binding = new Binding("Item.PartNumber");
			partNumberColumn.Width = DataGridLength.Auto;
			requiredItemsDataGrid.Columns.Insert(columnIndex, partNumberColumn);
			columnIndex++;

			LorraniaDataGridTextColumn notesColumn = new LorraniaDataGridTextColumn();
			notesColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Notes"));
			notesColumn.ColumnMode = ColumnMode.Star;
			notesColumn.Binding = new Binding("Notes");
			notesColumn.Width = DataGridLength.Auto;
			requiredItemsDataGrid.Columns.Insert(columnIndex, notesColumn);
			columnIndex++;

			requiredItemsDataGrid.LoadUserPreferences();
		}

		/// <summary>
		/// Gives the work order a new, empty activity list and then replaces it with the activities
		/// saved under its Id when the manager returns any. If the guard fails, the order keeps the
		/// list it had. The grid is bound to that list and left with no selection.
		/// </summary>
		private void LoadWorkActivityctivitesDataGridData()
		{
			base.IsProcessing = true;

			activitesDataGrid.ItemsSource = null;

			if (MachineMaintenanceScheduleWorkOrder != null &&
				_machineMaintenanceRequiredItemManager != null)
			{
				List<MachineMaintenanceScheduleWorkOrderActivity> machineMaintenanceScheduleWorkOrderActivityList = _machineMaintenanceScheduleWorkOrderActivityManager.FindByMachineMaintenanceScheduleWorkOrderId(MachineMaintenanceScheduleWorkOrder.Id);

				MachineMaintenanceScheduleWorkOrder.MachineMaintenanceScheduleWorkOrderActivityList = new ObservableCollection<MachineMaintenanceScheduleWorkOrderActivity>();

				if (machineMaintenanceScheduleWorkOrderActivityList != null)
				{
					MachineMaintenanceScheduleWorkOrder.MachineMaintenanceScheduleWorkOrderActivityList = new ObservableCollection<MachineMaintenanceScheduleWorkOrderActivity>(machineMaintenanceScheduleWorkOrderActivityList);
				}
			}

			activitesDataGrid.ItemsSource = MachineMaintenanceScheduleWorkOrder.MachineMaintenanceScheduleWorkOrderActivityList;

			activitesDataGrid.SelectedIndex = -1;

			SetupWorkActivityctivitesDataGridData();

			base.IsProcessing = false;
		}

		/// <summary>
		/// Rebuilds the five activity columns (date, employee, hours, hourly rate, comments) and
		/// then applies the user's saved grid preferences. The employee column binds through
		/// User.FullName.
		/// </summary>
		private void SetupWorkActivityctivitesDataGridData()
		{
			activitesDataGrid.Columns.Clear();

			int columnIndex = 0;

			LorraniaDataGridDateColumn dateColumn = new LorraniaDataGridDateColumn();
			dateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Date"));
			dateColumn.ColumnMode = ColumnMode.Star;
			dateColumn.Binding = new Binding("Date");
			dateColumn.Width = DataGridLength.Auto;
			activitesDataGrid.Columns.Insert(columnIndex, dateColumn);
			columnIndex++;

			LorraniaDataGridTextColumn employeeColumn = new LorraniaDataGridTextColumn();
			employeeColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Employee"));
			employeeColumn.ColumnMode = ColumnMode.Star;
			employeeColumn.Binding = new Binding("User.FullName");
			employeeColumn.Width = DataGridLength.Auto;
			activitesDataGrid.Columns.Insert(columnIndex, employeeColumn);
			columnIndex++;

			LorraniaDataGridQuantityColumn hoursColumn = new LorraniaDataGridQuantityColumn();
			hoursColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Hours"));
			hoursColumn.ColumnMode = ColumnMode.Star;
			hoursColumn.Binding = new Binding("Hours");
			hoursColumn.Width = DataGridLength.Auto;
			activitesDataGrid.Columns.Insert(columnIndex, hoursColumn);
			columnIndex++;

			LorraniaDataGridStandardCurrencyColumn hourlyRateColumn = new LorraniaDataGridStandardCurrencyColumn();
			hourlyRateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "HourlyRate"));
			hourlyRateColumn.ColumnMode = ColumnMode.Star;
			hourlyRateColumn.Binding = new Binding("HourlyRate");
			hourlyRateColumn.Width = DataGridLength.Auto;
			activitesDataGrid.Columns.Insert(columnIndex, hourlyRateColumn);
			columnIndex++;

			LorraniaDataGridTextColumn commentsColumn = new LorraniaDataGridTextColumn();
			commentsColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Comments"));
			commentsColumn.ColumnMode = ColumnMode.Star;
			commentsColumn.Binding = new Binding("Comments");
			commentsColumn.Width = DataGridLength.Auto;
			activitesDataGrid.Columns.Insert(columnIndex, commentsColumn);
			columnIndex++;

			activitesDataGrid.LoadUserPreferences();
		}

		/// <summary>
		/// Presets a new order's status, cycle type and priority by their code values in the cache,
		/// and sets its progress to P0. All of this happens under IsProcessing, so the status
		/// combo's change handler returns early and does not start a workflow transition. A code
		/// that is missing from the cache leaves that combo with a null selection.
		/// </summary>
		protected override void SetupControlsForCreateNew()
		{
			base.IsProcessing = true;

			requiredItemsDataGrid.SelectedIndex = -1;
			_machineMaintenanceRequiredItem = null;

			machineMaintenanceScheduleWorkOrderStatusComboBox.ComboBox.SelectedItem = CachedData.MachineMaintenanceScheduleWorkOrderStatusList.Where(mmswos => mmswos.Code == "001").FirstOrDefault();
			cycleEstimateDownTimeTypeComboBox.ComboBox.SelectedItem = CachedData.MachineMaintenanceCycleTypeList.Where(mmct => mmct.Code == "002").FirstOrDefault();
			machineMaintenancePriorityComboBox.ComboBox.SelectedItem = CachedData.MachineMaintenancePriorityList.Where(mmp => mmp.Code == "003").FirstOrDefault();
			progressComboBox.ComboBox.SelectedValue = MiscellaneousDictionary.MaintenanceScheduleProgressEnum.P0;

			base.IsProcessing = false;

			// This runs after IsProcessing is cleared. The loader sets the flag again on its own,
			// and through SetBinding it binds the preset combos to the new order.
			LoadMachineMaintenanceScheduleTypeComboBoxData();

			machineMaintenanceScheduleWorkOrderStatusComboBox.Focus();

			base.SetupControlsForCreateNew();
		}

		/// <summary>
		/// The reset button is enabled only in edit mode, and the edit and delete item buttons only
		/// while a required item row is selected. Activities can be added, edited or deleted only
		/// under status codes 001, 003 and 005; for example, status 004 disables all three activity
		/// buttons. The status must be non-null here, because its Code is read without a check.
		/// </summary>
		protected override void SetMainButtonsStatus()
		{
			if (!base.IsEdit)
			{
				resetButton.IsEnabled = false;
			}
			else
			{
				resetButton.IsEnabled = true;
			}

			addRequiredItemButton.IsEnabled = true;

			if (requiredItemsDataGrid.SelectedIndex < 0)
			{
				editRequiredItemButton.IsEnabled = false;
				deleteRequiredItemButton.IsEnabled = false;
			}
			else
			{
				editRequiredItemButton.IsEnabled = true;
				deleteRequiredItemButton.IsEnabled = true;
			}

			bool canAddRelatedData = MachineMaintenanceScheduleWorkOrder.MachineMaintenanceScheduleWorkOrderStatus.Code == "001" || //New
									  MachineMaintenanceScheduleWorkOrder.MachineMaintenanceScheduleWorkOrderStatus.Code == "003" || //Started
									  MachineMaintenanceScheduleWorkOrder.MachineMaintenanceScheduleWorkOrderStatus.Code == "005";   //Done

			addActivitesItemButton.IsEnabled = canAddRelatedData;
			deleteActivitesItemButton.IsEnabled = canAddRelatedData;
			editActivitesItemButton.IsEnabled = canAddRelatedData;

			SetWorkFlowButtonsStatus();
		}

		/// <summary>
		/// Sets the Workflow buttons status.
		/// </summary>
		private void SetWorkFlowButtonsStatus()
		{
			if (!base.IsEdit)
			{
				if (MachineMaintenanceScheduleWorkOrder.MachineMaintenanceScheduleWorkOrderStatus != null)
				{
					switch (MachineMaintenanceScheduleWorkOrder.MachineMaintenanceScheduleWorkOrderStatus.Code)
					{
						case "001": //New
							startButton.IsEnabled = true;
							holdButton.IsEnabled = true;
							doneButton.IsEnabled = true;
							skipButton.IsEnabled = true;
							cancelButton.IsEnabled = true;
							break;
						case "003": //Started
							startButton.IsEnabled = false;
							holdButton.IsEnabled = true;
							doneButton.IsEnabled = true;
							skipButton.IsEnabled = true;
							cancelButton.IsEnabled = true;
							break;
						case "004": //On Hold
							startButton.IsEnabled = true;
							holdButton.IsEnabled = false;
							doneButton.IsEnabled = true;
							skipButton.IsEnabled = true;
							cancelButton.IsEnabled = true;
							break;
						case "005": //Done
							startButton.IsEnabled = true;
							holdButton.IsEnabled = false;
							doneButton.IsEnabled = false;
							skipButton.IsEnabled = false;
							cancelButton.IsEnabled = false;
							break;
						case "006": //Skipped
							startButton.IsEnabled = true;
							holdButton.IsEnabled = false;
							doneButton.IsEnabled = false;
							skipButton.IsEnabled = false;
							cancelButton.IsEnabled = true;
							break;
						case "007": //Cancelled
							startButton.IsEnabled = true;
							holdButton.IsEnabled = false;
							doneButton.IsEnabled = false;
							skipButton.IsEnabled = false;
							cancelButton.IsEnabled = false;
							break;
					}
				}
			}
			else
			{
				startButton.IsEnabled = false;
				holdButton.IsEnabled = false;
				doneButton.IsEnabled = false;
				skipButton.IsEnabled = false;
				cancelButton.IsEnabled = false;
			}
		}

		/// <summary>
		/// Supplies the record the dialog starts from. An unsaved order is deep-copied, children
		/// included, into a fresh instance. A saved order is reloaded by Id, so the form shows the
		/// stored state rather than the object that was passed in. Anything that is not a work
		/// order, or a saved order when the manager is missing, yields null.
		/// </summary>
		protected override BusinessEntityBase GetData(BusinessEntityBase existData)
		{
			BusinessEntityBase exist = null;

			MachineMaintenanceScheduleWorkOrder machineMaintenanceScheduleWorkOrder = existData as MachineMaintenanceScheduleWorkOrder;

			if (machineMaintenanceScheduleWorkOrder != null)
			{
				if (machineMaintenanceScheduleWorkOrder.IsNew)
				{
					MachineMaintenanceScheduleWorkOrder newMachineMaintenanceScheduleWorkOrder = new MachineMaintenanceScheduleWorkOrder();
					newMachineMaintenanceScheduleWorkOrder.CopyIncludeChildrenFrom(machineMaintenanceScheduleWorkOrder);
					exist = newMachineMaintenanceScheduleWorkOrder;
				}
				else
				{
					if (_machineMaintenanceScheduleWorkOrderManager != null)
					{
						exist = _machineMaintenanceScheduleWorkOrderManager.FindById(machineMaintenanceScheduleWorkOrder.Id);
					}
				}
			}

			return exist;
		}

		protected override void LoadControlsDataForOpenExist()
		{
			LoadRequiredItemsDataGridData();
			LoadWorkActivityctivitesDataGridData();
			LoadMachineMaintenanceScheduleTypeComboBoxData();
		}

		/// <summary>
		/// Selects the first required item when the grid has rows and records it as the current
		/// item; on an empty grid the current item is cleared. The total cost is then recalculated,
		/// so the bound total reflects the loaded hours and rate before the base setup runs.
		/// </summary>
		protected override void SetupControlsForOpenExist()
		{
			base.IsProcessing = true;

			int selectedIndex = -1;
			if (requiredItemsDataGrid.Items.Count > 0)
			{
				selectedIndex = 0;
			}

			requiredItemsDataGrid.SelectedIndex = 0;

			if (selectedIndex != -1)
			{
				_machineMaintenanceRequiredItem = requiredItemsDataGrid.Items.GetItemAt(selectedIndex) as MachineMaintenanceRequiredItem;
			}
			else
			{
				_machineMaintenanceRequiredItem = null;
			}

			base.IsProcessing = false;

			machineMaintenanceScheduleWorkOrderStatusComboBox.ComboBox.Focus();

			RecalculateTotalCost();

			base.SetupControlsForOpenExist();
		}

		/// <summary>
		/// Maps the report type code to a concrete report. Only code 013001 produces
		/// MachineMaintenanceSingleWorkOrderReport, and any other code, a null ReportDivision or a
		/// null Report returns null.
		/// </summary>
		protected override LorraniaReport CreateReport(ReportDivision reportDivision)
		{
			LorraniaReport report = null;

			if (reportDivision != null)
			{
				Report rep = reportDivision.Report;

				if (rep != null)
				{
					ReportType reportType = rep.ReportType;

					switch ((reportType.Code))
					{
						case "013001":
							report = new MachineMaintenanceSingleWorkOrderReport();
							break;
					}
				}
			}

			return report;
		}

		/// <summary>
		/// Wraps the order in a collection, because the report expects a list data source. The
		/// collection holds one order, or none if the lookup by Id finds nothing. The
		/// report-specific lookup does not fill the required items, so they are fetched separately
		/// and attached before the order is added.
		/// </summary>
		protected override object LoadReportData()
		{
			ObservableCollection<MachineMaintenanceScheduleWorkOrder> dataSource = new ObservableCollection<MachineMaintenanceScheduleWorkOrder>();

			MachineMaintenanceScheduleWorkOrder machineMaintenanceScheduleWorkOrder = _machineMaintenanceScheduleWorkOrderManager.FindForMachineMaintenanceSingleWorkOrderReport(MachineMaintenanceScheduleWorkOrder.Id);

			if (machineMaintenanceScheduleWorkOrder != null)
			{
				machineMaintenanceScheduleWorkOrder.MachineMaintenanceRequiredItemList = new ObservableCollection<MachineMaintenanceRequiredItem>(_machineMaintenanceRequiredItemManager.FindByMachineMaintenanceScheduleWorkOrderId(machineMaintenanceScheduleWorkOrder.Id));

				dataSource.Add(machineMaintenanceScheduleWorkOrder);
			}

			return dataSource;
		}

		#endregion

		#region Workflow

		#region Start Wokflow

		/// <summary>
		/// Asks the workflow helper to move the order to status 003. Only a true result closes the
		/// dialog; on false the form stays open and unchanged here.
		/// </summary>
		private void StartButton_Click(object sender, RoutedEventArgs e)
		{
			if (MachineMaintenanceScheduleWorkOrderWorkFlow.SetWorkOrderStatus(MachineMaintenanceScheduleWorkOrder, "003"))
			{
				EndWorkFlow();
			}
		}

		/// <summary>
		/// Reloads the order by Id so the caller receives what was stored after the status change,
		/// not the form's working copy. It then closes the window with an OK result. Every
		/// successful workflow transition in this control ends here.
		/// </summary>
		private void EndWorkFlow()
		{
			base.ReturnData = _machineMaintenanceScheduleWorkOrderManager.FindById(MachineMaintenanceScheduleWorkOrder.Id);
			base.DialogResult = System.Windows.Forms.DialogResult.OK;
			CloseWindow();
		}

		/// <summary>
		/// Requests status 004. A successful change closes the dialog through EndWorkFlow.
		/// </summary>
		private void HoldButton_Click(object sender, RoutedEventArgs e)
		{
			if (MachineMaintenanceScheduleWorkOrderWorkFlow.SetWorkOrderStatus(MachineMaintenanceScheduleWorkOrder, "004"))
			{
				EndWorkFlow();
			}
		}

		/// <summary>
		/// Requests status 005. A successful change closes the dialog through EndWorkFlow.
		/// </summary>
		private void DoneButton_Click(object sender, RoutedEventArgs e)
		{
			if (MachineMaintenanceScheduleWorkOrderWorkFlow.SetWorkOrderStatus(MachineMaintenanceScheduleWorkOrder, "005"))
			{
				EndWorkFlow();
			}
		}

		/// <summary>
		/// Requests status 006. A successful change closes the dialog through EndWorkFlow.
		/// </summary>
		private void SkipButton_Click(object sender, RoutedEventArgs e)
		{
			if (MachineMaintenanceScheduleWorkOrderWorkFlow.SetWorkOrderStatus(MachineMaintenanceScheduleWorkOrder, "006"))
			{
				EndWorkFlow();
			}
		}

		/// <summary>
		/// Requests status 007. A successful change closes the dialog through EndWorkFlow.
		/// </summary>
		private void CancelButton_Click(object sender, RoutedEventArgs e)
		{
			if (MachineMaintenanceScheduleWorkOrderWorkFlow.SetWorkOrderStatus(MachineMaintenanceScheduleWorkOrder, "007"))
			{
				EndWorkFlow();
			}
		}
		#endregion

		#endregion
		#region Required Item DataGrid
		/// <summary>
		/// Handles the SelectionChanged event of the DataGrid control. Stores the selected required item.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="SelectionChangedEventArgs"/> instance containing the event data.</param>
		private void RequiredItemsDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Selection changes raised while the grid is loading or being reset by code are
			// ignored. This keeps the current item and the button states from following those
			// transient selections.
			if (base.IsProcessing)
			{
				return;
			}

			_machineMaintenanceRequiredItem = requiredItemsDataGrid.SelectedItem as MachineMaintenanceRequiredItem;

			SetMainButtonsStatus();
		}

		/// <summary>
		/// Handles the MouseDoubleClick event of the DataGrid control. Edits the selected required item.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
		private void RequiredItemsDataGrid_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			// Double-clicking edits the current item directly. Unlike the edit button, it does not
			// save a pending edit of the work order first.
			EditRequiredItem();
		}

		/// <summary>
		/// Edits the selected required item and saves it when the work order already exists.
		/// </summary>
		private void EditRequiredItem()
		{
			if (_machineMaintenanceRequiredItem == null)
			{
				return;
			}

			// The maintenance dialog returns null when the user cancels, and then nothing changes.
			// An order that has already been saved gets the item stored at once. For an unsaved
			// order the item is not stored here. After a store failure the method returns and the
			// form is not reloaded. OpenExist rebuilds the grids, so the edited item is selected
			// again by reference and becomes the current item.
			MachineMaintenanceRequiredItem editMachineMaintenanceRequiredItem = UIManager.UIManager.ShowMachineMaintenanceRequiredItemMaintenanceDialog(_machineMaintenanceRequiredItem, true);
			
			if (editMachineMaintenanceRequiredItem != null)
			{
				CorrectSaveMachineMaintenanceRequiredItemData(ref editMachineMaintenanceRequiredItem);

				if (!MachineMaintenanceScheduleWorkOrder.IsNew)
				{
					if (!SaveMachineMaintenanceRequiredItemData(ref editMachineMaintenanceRequiredItem))
					{
						return;
					}
				}

				OpenExist(MachineMaintenanceScheduleWorkOrder);

				requiredItemsDataGrid.SelectedItem = editMachineMaintenanceRequiredItem;
				_machineMaintenanceRequiredItem = editMachineMaintenanceRequiredItem;

				// An unsaved order counts as modified, since the change lives only in memory. For
				// a saved order the change is already stored, so only the button states are
				// refreshed.
				if (MachineMaintenanceScheduleWorkOrder.IsNew)
				{
					ChangeEditStatus();
				}
				else
				{
					SetMainButtonsStatus();
				}

				RecalculateTotalCost();
			}
		}

		/// <summary>
		/// Links an item to its work order only when it has no link yet. The link points to the
		/// persisted copy of the order, loaded by the working order's Id, not to the form's working
		/// object.
		/// </summary>
		private void CorrectSaveMachineMaintenanceRequiredItemData(ref MachineMaintenanceRequiredItem machineMaintenanceRequiredItem)
		{
			base.IsProcessing = true;

			if (machineMaintenanceRequiredItem.MachineMaintenanceScheduleWorkOrder == null)
			{
				machineMaintenanceRequiredItem.MachineMaintenanceScheduleWorkOrder = _machineMaintenanceScheduleWorkOrderManager.FindById(MachineMaintenanceScheduleWorkOrder.Id);
			}

			base.IsProcessing = false;
		}

		/// <summary>
		/// Saves the required item data.
		/// </summary>
		/// <returns></returns>
		private bool SaveMachineMaintenanceRequiredItemData(ref MachineMaintenanceRequiredItem machineMaintenanceRequiredItem)
		{
			if (machineMaintenanceRequiredItem != null && _machineMaintenanceRequiredItemManager != null)
			{
				base.IsProcessing = true;

				try
				{
					_machineMaintenanceRequiredItemManager.Save(machineMaintenanceRequiredItem);
					machineMaintenanceRequiredItem = _machineMaintenanceRequiredItemManager.FindById(machineMaintenanceRequiredItem.Id);
				}
				catch (Exception ex)
				{
					Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("MachineMaintenanceScheduleMaintenance", "UnableSaveMachineMaintenanceRequiredItemErrorDialogMessage", ex.ToString()));
					base.IsProcessing = false;
					return false;
				}

				base.IsProcessing = false;
			}

			return true;
		}

		/// <summary>
		/// Handles the Click event of the Add Required Item button. Adds a new required item.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
		private void AddRequiredItemButton_Click(object sender, RoutedEventArgs e)
		{
			// In edit mode the work order is saved first, so the item dialog works against a
			// stored order. A failed save stops here, and no item dialog opens.
			if (base.IsEdit)
			{
				if (!SaveMWOSWO())
				{
					return;
				}
			}

			AddRequiredItem();
		}

		/// <summary>
		/// Adds a new required item.
		/// </summary>
		private void AddRequiredItem()
		{
			// Opens the item dialog with no item, which creates a new one. A cancel (null) does
			// nothing. As with editing, the item is stored only when the order has already been
			// saved, and then the form is reloaded and the new item selected.
			MachineMaintenanceRequiredItem newMachineMaintenanceRequiredItem = UIManager.UIManager.ShowMachineMaintenanceRequiredItemMaintenanceDialog(null, true);

			if (newMachineMaintenanceRequiredItem != null)
			{
				CorrectSaveMachineMaintenanceRequiredItemData(ref newMachineMaintenanceRequiredItem);

				if (!MachineMaintenanceScheduleWorkOrder.IsNew)
				{
					if (!SaveMachineMaintenanceRequiredItemData(ref newMachineMaintenanceRequiredItem))
					{
						return;
					}
				}

				OpenExist(MachineMaintenanceScheduleWorkOrder);

				requiredItemsDataGrid.SelectedItem = newMachineMaintenanceRequiredItem;
				_machineMaintenanceRequiredItem = newMachineMaintenanceRequiredItem;
			}
		}
		#endregion

		#region Item Maintenance

		/// <summary>
		/// Handles the Click event of the Edit Required Item button. Edits the selected required item.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
		private void EditRequiredItemButton_Click(object sender, RoutedEventArgs e)
		{
			// Saves pending changes to the work order before the item is edited, and stops if that
			// save fails.
			if (base.IsEdit)
			{
				if (!SaveMWOSWO())
				{
					return;
				}
			}

			EditRequiredItem();
		}

		/// <summary>
		/// Handles the Click event of the Delete Required Item button. Deletes the selected required item.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
		private void DeleteRequiredItemButton_Click(object sender, RoutedEventArgs e)
		{
			// Saves pending changes to the work order before the item is deleted, and stops if
			// that save fails.
			if (base.IsEdit)
			{
				if (!SaveMWOSWO())
				{
					return;
				}
			}

			DeleteRequiredItem();
		}

		/// <summary>
		/// Deletes the selected required item.
		/// </summary>
		private void DeleteRequiredItem()
		{
			// Runs only with a current item, after the user confirms and the check passes. The row
			// index is taken before the delete, because the item leaves the list during the
			// delete. Afterwards the selection moves one row up, except on the first row. For
			// example, deleting index 2 of five rows selects index 1, deleting index 0 keeps index
			// 0, and deleting the only row selects nothing. A failed delete leaves the form
			// untouched.
			if (_machineMaintenanceRequiredItem != null && ConfirmdeleteRequiredItem()
				&& ValidateDeleteMachineMaintenanceRequiredItemData())
			{
				int selectedIndex = requiredItemsDataGrid.Items.IndexOf(_machineMaintenanceRequiredItem);

				if (!DeleteMachineMaintenanceRequiredItemData())
				{
					return;
				}

				base.IsProcessing = true;

				if (requiredItemsDataGrid.Items.Count > 0)
				{
					if (selectedIndex > 0)
					{
						selectedIndex--;
					}
				}
				else
				{
					selectedIndex = -1;
				}

				OpenExist(MachineMaintenanceScheduleWorkOrder);

				requiredItemsDataGrid.SelectedIndex = selectedIndex;
			}
		}

		/// <summary>
		/// Determines whether to delete the selected required item.
		/// </summary>
		/// <returns></returns>
		private bool ConfirmdeleteRequiredItem()
		{
			// Returns the user's answer to the translated delete confirmation. A negative answer
			// stops DeleteRequiredItem before anything is removed.
			return Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox((LorraniaGUILanguage.GetGUIText("MachineMaintenanceScheduleMaintenance", "DeleteMachineMaintenanceRequiredItemConfirmationDialogMessage")));
		}

		/// <summary>
		/// Accepts every delete, so the deletion depends only on the current item and the user's
		/// confirmation.
		/// </summary>
		private bool ValidateDeleteMachineMaintenanceRequiredItemData()
		{
			return true;
		}

		/// <summary>
		/// Deletes the required item data.
		/// </summary>
		/// <returns></returns>
		private bool DeleteMachineMaintenanceRequiredItemData()
		{
			if (_machineMaintenanceRequiredItem != null && _machineMaintenanceRequiredItemManager != null)
			{
				base.IsProcessing = true;

				try
				{
					_machineMaintenanceRequiredItemManager.Delete(_machineMaintenanceRequiredItem);
					MachineMaintenanceScheduleWorkOrder.MachineMaintenanceRequiredItemList.Remove(_machineMaintenanceRequiredItem);
				}
				catch (Exception ex)
				{
					Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("MachineMaintenanceScheduleMaintenance", "UnableDeleteMachineMaintenanceRequiredItemErrorDialogMessage", ex.ToString()));
					base.IsProcessing = false;
					return false;
				}

				base.IsProcessing = false;
			}

			return true;
		}

		#endregion

		#region MachineMaintenanceScheduleType


		/// <summary>
		/// Opens the schedule type maintenance window. This combo's list changes only when
		/// LoadMachineMaintenanceScheduleTypeComboBoxData runs again, for example through
		/// OpenExist.
		/// </summary>
		private void MachineMaintenanceScheduleTypeComboBox_LookUp(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			UIManager.UIManager.ShowMachineMaintenanceScheduleTypeMaintenanceWindow();
		}

		#endregion

		#region FailureType

		/// <summary>
		/// Opens the failure type maintenance window from the lookup on the failure type combo.
		/// </summary>
		private void FailureTypeComboBox_LookUp(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			Lorrania.Maintenance.UIManager.UIManager.ShowFailureTypeMaintenanceWindow();
		}

		#endregion
		#region Total Cost

		/// <summary>
		/// A change to the hours recomputes the bound total cost and marks the form as modified.
		/// </summary>
		private void WorkHoursTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			RecalculateTotalCost();
			ChangeEditStatus();
		}

		/// <summary>
		/// A change to the hourly rate recomputes the bound total cost and marks the form as
		/// modified.
		/// </summary>
		private void WorkHourRateTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			RecalculateTotalCost();
			ChangeEditStatus();
		}

		/// <summary>
		/// The work order entity computes the cost itself. Writing the result to TotalCost updates
		/// totalCostTextBox through its binding.
		/// </summary>
		private void RecalculateTotalCost()
		{
			MachineMaintenanceScheduleWorkOrder.TotalCost = MachineMaintenanceScheduleWorkOrder.CalculateTotalCost();
		}
		#endregion

		#region Status Changed

		private void MachineMaintenanceScheduleWorkOrderStatusComboBox_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			// Skips status changes that the code itself makes while IsProcessing is set, such as
			// the defaults applied in SetupControlsForCreateNew. Without this check, loading a
			// form could trigger a workflow transition.
			if (base.IsProcessing)
			{
				return;
			}

			MachineMaintenanceScheduleWorkOrderStatus status = machineMaintenanceScheduleWorkOrderStatusComboBox.ComboBox.SelectedItem as MachineMaintenanceScheduleWorkOrderStatus;

			if (status == null)
			{
				return;
			}

			// Choosing status 003 to 007 in the combo is routed through the workflow helper, just
			// like the workflow buttons, and closes the dialog when the change succeeds. Status
			// 001, or any other code, is kept only as a form edit. ChangeEditStatus and
			// SetMainButtonsStatus run after the switch in every case, including after
			// EndWorkFlow.
			switch (status.Code)
			{
				case "007": //Cancelled
					if (MachineMaintenanceScheduleWorkOrderWorkFlow.SetWorkOrderStatus(MachineMaintenanceScheduleWorkOrder, "007"))
					{
						EndWorkFlow();
					}
					break;
				case "005": //Done
					if (MachineMaintenanceScheduleWorkOrderWorkFlow.SetWorkOrderStatus(MachineMaintenanceScheduleWorkOrder, "005"))
					{
						EndWorkFlow();
					}
					break;
				case "004": //On Hold
					if (MachineMaintenanceScheduleWorkOrderWorkFlow.SetWorkOrderStatus(MachineMaintenanceScheduleWorkOrder, "004"))
					{
						EndWorkFlow();
					}
					break;
				case "003": //Started
					if (MachineMaintenanceScheduleWorkOrderWorkFlow.SetWorkOrderStatus(MachineMaintenanceScheduleWorkOrder, "003"))
					{
						EndWorkFlow();
					}
					break;
				case "006": //Skipped
					if (MachineMaintenanceScheduleWorkOrderWorkFlow.SetWorkOrderStatus(MachineMaintenanceScheduleWorkOrder, "006"))
					{
						EndWorkFlow();
					}
					break;
			}

			ChangeEditStatus();

			SetMainButtonsStatus();
		}

		#endregion

		/// <summary>
		/// Copies the chosen progress step back to the numeric Progress field before the save, the
		/// reverse of the mapping in SetBinding. P30, for example, stores 30. The unboxing cast
		/// needs the progress combo to hold a selection.
		/// </summary>
		protected override void CorrectSaveData()
		{
			MiscellaneousDictionary.MaintenanceScheduleProgressEnum progress = (MiscellaneousDictionary.MaintenanceScheduleProgressEnum)progressComboBox.ComboBox.SelectedValue;

			switch (progress)
			{
				case MiscellaneousDictionary.MaintenanceScheduleProgressEnum.P0:
					MachineMaintenanceScheduleWorkOrder.Progress = 0;
					break;
				case MiscellaneousDictionary.MaintenanceScheduleProgressEnum.P10:
					MachineMaintenanceScheduleWorkOrder.Progress = 10;
					break;
				case MiscellaneousDictionary.MaintenanceScheduleProgressEnum.P20:
					MachineMaintenanceScheduleWorkOrder.Progress = 20;
					break;
				case MiscellaneousDictionary.MaintenanceScheduleProgressEnum.P30:
					MachineMaintenanceScheduleWorkOrder.Progress = 30;
					break;
				case MiscellaneousDictionary.MaintenanceScheduleProgressEnum.P40:
					MachineMaintenanceScheduleWorkOrder.Progress = 40;
					break;
				case MiscellaneousDictionary.MaintenanceScheduleProgressEnum.P50:
					MachineMaintenanceScheduleWorkOrder.Progress = 50;
					break;
				case MiscellaneousDictionary.MaintenanceScheduleProgressEnum.P60:
					MachineMaintenanceScheduleWorkOrder.Progress = 60;
					break;
				case MiscellaneousDictionary.MaintenanceScheduleProgressEnum.P70:
					MachineMaintenanceScheduleWorkOrder.Progress = 70;
					break;
				case MiscellaneousDictionary.MaintenanceScheduleProgressEnum.P80:
					MachineMaintenanceScheduleWorkOrder.Progress = 80;
					break;
				case MiscellaneousDictionary.MaintenanceScheduleProgressEnum.P90:
					MachineMaintenanceScheduleWorkOrder.Progress = 90;
					break;
				case MiscellaneousDictionary.MaintenanceScheduleProgressEnum.P100:
					MachineMaintenanceScheduleWorkOrder.Progress = 100;
					break;
			}
		}


		#region EditDescription

		private void editDescButton_Click(object sender, RoutedEventArgs e)
		{
			// The text editor popup returns null when nothing is chosen. The text box is written
			// only when the text actually differs, which avoids a text change, and a binding
			// update, that carries nothing new.
			String text = Lorrania.Client.UIManager.UIManager.ShowTextEditorPopup(descriptionTextBox.TextBox.Text);

			if (text != null && !text.Equals(descriptionTextBox.TextBox.Text))
			{
				descriptionTextBox.TextBox.Text = text;
			}
		}

		#endregion
		#region Activites


		/// <summary>
		/// Handles the SelectionChanged event of the activities DataGrid.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="SelectionChangedEventArgs"/> instance containing the event data.</param>
		private void MachineMaintenanceScheduleWorkOrderActivitysListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// The activity selection is stored even while IsProcessing is set, unlike the required
			// item grid, and it does not refresh the button states.
			_machineMaintenanceScheduleWorkOrderActivity = activitesDataGrid.SelectedItem as MachineMaintenanceScheduleWorkOrderActivity;
		}

		/// <summary>
		/// Handles the MouseDoubleClick event of the activities DataGrid.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
		private void MachineMaintenanceScheduleWorkOrderActivitysListView_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			// A double-click edits the activity only when the user's ModifyPrivilege is explicitly
			// true; a null privilege counts as no permission. No pending edit of the work order is
			// saved on this path.
			if (base.MaintenancePermission.ModifyPrivilege == null || !base.MaintenancePermission.ModifyPrivilege.Value)
			{
				return;
			}

			EditMachineMaintenanceScheduleWorkOrderActivity();
		}

		/// <summary>
		/// Handles the Click event of the AddMachineMaintenanceScheduleWorkOrderActivity control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
		private void AddActivitesItemButton_Click(object sender, RoutedEventArgs e)
		{
			// Saves pending changes to the work order before the activity dialog opens, and stops
			// if that save fails.
			if (base.IsEdit)
			{
				if (!SaveMWOSWO())
				{
					return;
				}
			}

			AddMachineMaintenanceScheduleWorkOrderActivity();
		}

		/// <summary>
		/// Adds the MachineMaintenanceScheduleWorkOrderActivity.
		/// </summary>
		private void AddMachineMaintenanceScheduleWorkOrderActivity()
		{
			// A cancelled dialog returns null and nothing happens. Unlike required items, a new
			// activity is always saved right away, whether or not the order itself has been
			// stored. The form is then reloaded, and the saved activity is selected again.
			MachineMaintenanceScheduleWorkOrderActivity newMachineMaintenanceScheduleWorkOrderActivity = UIManager.UIManager.ShowMachineMaintenanceScheduleWorkOrderActivityDialog(null);

			if (newMachineMaintenanceScheduleWorkOrderActivity != null)
			{
				CorrectSaveMachineMaintenanceScheduleWorkOrderActivityData(ref newMachineMaintenanceScheduleWorkOrderActivity);

				if (!SaveMachineMaintenanceScheduleWorkOrderActivityData(ref newMachineMaintenanceScheduleWorkOrderActivity))
				{
					return;
				}

				OpenExist(MachineMaintenanceScheduleWorkOrder);
				activitesDataGrid.SelectedItem = newMachineMaintenanceScheduleWorkOrderActivity;

				SetMainButtonsStatus();
			}
		}

		/// <summary>
		/// Handles the Click event of the EditMachineMaintenanceScheduleWorkOrderActivity control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
		private void EditActivitesItemButton_Click(object sender, RoutedEventArgs e)
		{
			// Saves pending changes to the work order before the activity is edited, and stops if
			// that save fails.
			if (base.IsEdit)
			{
				if (!SaveMWOSWO())
				{
					return;
				}
			}

			EditMachineMaintenanceScheduleWorkOrderActivity();
		}

		/// <summary>
		/// Edits the MachineMaintenanceScheduleWorkOrderActivity.
		/// </summary>
		private void EditMachineMaintenanceScheduleWorkOrderActivity()
		{
			// Needs a current activity taken from the grid selection, otherwise it does nothing.
			// The edited activity is saved, the form is reloaded, and the reloaded copy is
			// selected again. A cancelled dialog or a failed save leaves the form as it was.
			if (_machineMaintenanceScheduleWorkOrderActivity == null)
			{
				return;
			}

			MachineMaintenanceScheduleWorkOrderActivity updatedMachineMaintenanceScheduleWorkOrderActivity = UIManager.UIManager.ShowMachineMaintenanceScheduleWorkOrderActivityDialog(_machineMaintenanceScheduleWorkOrderActivity);

			if (updatedMachineMaintenanceScheduleWorkOrderActivity != null)
			{
				CorrectSaveMachineMaintenanceScheduleWorkOrderActivityData(ref updatedMachineMaintenanceScheduleWorkOrderActivity);

				if (!SaveMachineMaintenanceScheduleWorkOrderActivityData(ref updatedMachineMaintenanceScheduleWorkOrderActivity))
				{
					return;
				}

				OpenExist(MachineMaintenanceScheduleWorkOrder);

				activitesDataGrid.SelectedItem = updatedMachineMaintenanceScheduleWorkOrderActivity;

				SetMainButtonsStatus();
			}
		}

		/// <summary>
		/// Links the activity to the working order by Id only when it has no link yet, so an
		/// activity that is already linked keeps its own work order.
		/// </summary>
		private void CorrectSaveMachineMaintenanceScheduleWorkOrderActivityData(ref MachineMaintenanceScheduleWorkOrderActivity partyMachineMaintenanceScheduleWorkOrderActivity)
		{
			if (!partyMachineMaintenanceScheduleWorkOrderActivity.MachineMaintenanceScheduleWorkOrderFK.HasValue)
			{
				partyMachineMaintenanceScheduleWorkOrderActivity.MachineMaintenanceScheduleWorkOrderFK = MachineMaintenanceScheduleWorkOrder.Id;
			}
		}

		/// <summary>
		/// Saves the MachineMaintenanceScheduleWorkOrderActivity data.
		/// </summary>
		/// <param name="partyMachineMaintenanceScheduleWorkOrderActivity">The machineMaintenanceScheduleWorkOrderActivity.</param>
		/// <returns></returns>
		private bool SaveMachineMaintenanceScheduleWorkOrderActivityData(ref MachineMaintenanceScheduleWorkOrderActivity partyMachineMaintenanceScheduleWorkOrderActivity)
		{
			// A null activity or a missing manager returns false without saving, unlike the
			// required item save, which returns true in that case.
			if (partyMachineMaintenanceScheduleWorkOrderActivity == null || _machineMaintenanceScheduleWorkOrderActivityManager == null)
			{
				return false;
			}

			try
			{
				// The save runs inside a LorraniaTransaction, and Complete is reached only when
				// Save returns without throwing. The activity is reloaded by Id after the
				// transaction block, and the ref argument hands the stored copy back to the
				// caller.
				using (LorraniaTransaction lorraniaTransaction = new LorraniaTransaction())
				{
					_machineMaintenanceScheduleWorkOrderActivityManager.Save(partyMachineMaintenanceScheduleWorkOrderActivity);
					lorraniaTransaction.Complete();
				}

				partyMachineMaintenanceScheduleWorkOrderActivity = _machineMaintenanceScheduleWorkOrderActivityManager.FindById(partyMachineMaintenanceScheduleWorkOrderActivity.Id);
			}
			catch (Exception ex)
			{
				Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("MachineMaintenanceScheduleMaintenance", "UnableSaveMachineMaintenanceScheduleWorkOrderActivityErrorDialogMessage", ex.ToString()));
				base.IsProcessing = false;
				return false;
			}

			return true;
		}

		/// <summary>
		/// Handles the Click event of the DeleteMachineMaintenanceScheduleWorkOrderActivity control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
		private void DeleteActivitesItemButton_Click(object sender, RoutedEventArgs e)
		{
			// Saves pending changes to the work order before the activity is deleted, and stops if
			// that save fails.
			if (base.IsEdit)
			{
				if (!SaveMWOSWO())
				{
					return;
				}
			}

			DeleteMachineMaintenanceScheduleWorkOrderActivity();
		}

		/// <summary>
		/// Deletes the MachineMaintenanceScheduleWorkOrderActivity.
		/// </summary>
		private void DeleteMachineMaintenanceScheduleWorkOrderActivity()
		{
			// Needs both a current activity and the manager. It then asks for confirmation and
			// applies the check before deleting anything.
			if (_machineMaintenanceScheduleWorkOrderActivity == null ||
				_machineMaintenanceScheduleWorkOrderActivityManager == null)
			{
				return;
			}

			if (ConfirmDeleteMachineMaintenanceScheduleWorkOrderActivity() &&
				ValidateDeleteMachineMaintenanceScheduleWorkOrderActivityData())
			{
				// The index is taken before the delete and corrected after the reload. If it now
				// points past the end, it moves back one. For example, deleting index 2 of three
				// rows leaves two, so index 1 is selected. Deleting index 1 of three keeps index
				// 1, which now holds the next row. Deleting the only row gives -1, which means no
				// selection.
				int selectedIndex = activitesDataGrid.Items.IndexOf(_machineMaintenanceScheduleWorkOrderActivity);

				if (!DeleteMachineMaintenanceScheduleWorkOrderActivityData())
				{
					return;
				}

				OpenExist(MachineMaintenanceScheduleWorkOrder);

				if (selectedIndex + 1 > activitesDataGrid.Items.Count)
				{
					selectedIndex--;
				}

				activitesDataGrid.SelectedIndex = selectedIndex;

				SetMainButtonsStatus();
			}
		}

		/// <summary>
		/// Confirms the delete MachineMaintenanceScheduleWorkOrderActivity.
		/// </summary>
		/// <returns></returns>
		private bool ConfirmDeleteMachineMaintenanceScheduleWorkOrderActivity()
		{
			// Returns the user's answer to the translated delete confirmation. A negative answer
			// stops the activity from being deleted.
			return Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("MachineMaintenanceScheduleMaintenance", "DeleteMachineMaintenanceScheduleWorkOrderActivityConfirmationDialogMessage"));
		}

		/// <summary>
		/// Validates the delete machineMaintenanceScheduleWorkOrderActivity data.
		/// </summary>
		/// <returns></returns>
		private bool ValidateDeleteMachineMaintenanceScheduleWorkOrderActivityData()
		{
			// Accepts every delete, so the deletion depends only on the current activity and the
			// user's confirmation.
			return true;
		}

		/// <summary>
		/// Deletes the machineMaintenanceScheduleWorkOrderActivity data.
		/// </summary>
		/// <returns></returns>
		private bool DeleteMachineMaintenanceScheduleWorkOrderActivityData()
		{
			base.IsProcessing = true;

			try
			{
				_machineMaintenanceScheduleWorkOrderActivityManager.Delete(_machineMaintenanceScheduleWorkOrderActivity);
			}
			catch (Exception ex)
			{
				Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("MachineMaintenanceScheduleWorkOrderMaintenance", "UnableDeleteMachineMaintenanceScheduleWorkOrderActivityErrorDialogMessage", ex.ToString()));
				base.IsProcessing = false;
				return false;
			}

			base.IsProcessing = false;

			return true;
		}


		#endregion

		#region General

		/// <summary>
		/// Stores the working order and then replaces WorkingData with the copy reloaded by Id, so
		/// later item and activity saves link to the stored record. With no order or no manager it
		/// saves nothing and returns true. A failed save shows the error and returns false, and
		/// every caller then aborts its action.
		/// </summary>
		private bool SaveMWOSWO()
		{
			if (MachineMaintenanceScheduleWorkOrder != null && _machineMaintenanceScheduleWorkOrderManager != null)
			{
				base.IsProcessing = true;

				try
				{
					_machineMaintenanceScheduleWorkOrderManager.Save(MachineMaintenanceScheduleWorkOrder);
					MachineMaintenanceScheduleWorkOrder = _machineMaintenanceScheduleWorkOrderManager.FindById(MachineMaintenanceScheduleWorkOrder.Id);
				}
				catch (Exception ex)
				{
					Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
					base.IsProcessing = false;
					return false;
				}

				base.IsProcessing = false;
			}

			return true;
		}
		#endregion

		private void workHoursTextBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
		{

		}

		private void totalCostTextBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
		{

		}
	}
}
