/*
 * Lets an employee clock in against a work order nest and saves one time-collection record per
 * work order in the chosen program. The nest passed to the constructor is reloaded with its
 * programs in GetData, after Initialize has resolved the managers, and the programs are bound to
 * the upper grid. A Clock In press checks the employee, program and type of hour, then builds
 * WorkOrderCollection records in the _workOrderCollection field and shows them in the lower grid;
 * SaveData later writes that same list inside one LorraniaTransaction. The IsProcessing flag is
 * shared by the loaders and the selection handlers, so that selections made in code do not trigger
 * button updates or automatic selection.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Persistence;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.WorkOrders.Service;

#endregion

namespace Lorrania.WorkOrders {
	/// <summary> UserControl: ClockInWorkOrderNest </summary>
	public partial class ClockInWorkOrderNest : LorraniaMaintenanceDialogUserControl {
		#region DATA

		/// <summary>
		/// The managers stay null until Initialize resolves them, and several methods test for null
		/// before using them.
		/// </summary>
		private IItemManager _itemManager;
		private IWorkOrderNestManager _workOrderNestManager;

		private IWorkOrderProgramManager _workOrderProgramManager;
		private IWorkOrderProgramWorkOrderManager _workOrderProgramWorkOrderManager;
		private IWorkOrderReleaseManager _workOrderReleaseManager;

		private IWorkOrderCollectionManager _workOrderCollectionManager;
		private IWorkOrderManager _workOrderManager;
		private IWorkOrderAssemblyManager _workOrderAssemblyManager;

		/// <summary>
		/// Holds the records built by the last clock-in that passed validation. It stays null until
		/// then. Each clock-in that passes validation replaces it with a new list, and SaveData
		/// persists whatever it holds.
		/// </summary>
		private List<WorkOrderCollection> _workOrderCollection;

		#endregion

		#region Properties

		/// <summary>
		/// Gives a typed view of the base WorkingData. It yields null when the working data is not
		/// a WorkOrderNest.
		/// </summary>
		private WorkOrderNest WorkOrderNest {
			get { return WorkingData as WorkOrderNest; }
			set { WorkingData = value; }
		}

		#endregion

		#region Constructor

		/// <summary>
		/// EditData is set before InitializeComponent, so the nest is already in place when
		/// Initialize later passes EditData != null to the base.
		/// </summary>
		public ClockInWorkOrderNest(WorkOrderNest workOrderNest) {
			EditData = workOrderNest;
			InitializeComponent();
		}

		#endregion

		#region Initialize

		/// <summary>
		/// Every manager is resolved from the shared ManagerFactory before base.Initialize runs,
		/// because GetData and the clock-in code read these fields afterwards.
		/// </summary>
		public override void Initialize() {
			_itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
			_workOrderNestManager = ManagerFactory.GetInstance().GetManager<IWorkOrderNestManager>();

			_workOrderProgramManager = ManagerFactory.GetInstance().GetManager<IWorkOrderProgramManager>();
			_workOrderProgramWorkOrderManager = ManagerFactory.GetInstance().GetManager<IWorkOrderProgramWorkOrderManager>();

			_workOrderReleaseManager = ManagerFactory.GetInstance().GetManager<IWorkOrderReleaseManager>();

			_workOrderCollectionManager = ManagerFactory.GetInstance().GetManager<IWorkOrderCollectionManager>();
			_workOrderManager = ManagerFactory.GetInstance().GetManager<IWorkOrderManager>();
			_workOrderAssemblyManager = ManagerFactory.GetInstance().GetManager<IWorkOrderAssemblyManager>();

			base.Initialize(EditData != null);
		}

		/// <summary>
		/// Each delegate calls CompileFunction on the finder names this control calls later, for
		/// example FindByWorkOrderNestId in GetData and CountClockInByUserIdAndWorkOrderNestId
		/// before a clock-in. The delegates are grouped by manager.
		/// </summary>
		protected override List<Action> CreateActionList() {
			var actionList = new List<Action> {
				delegate { _workOrderNestManager.CompileFunction("FindById"); },

				delegate {
					_workOrderProgramManager.CompileFunction("FindById");
					_workOrderProgramManager.CompileFunction("FindByWorkOrderNestId");
				},

				delegate { _workOrderProgramWorkOrderManager.CompileFunction("FindByWorkOrderProgramId"); },

				delegate { _workOrderManager.CompileFunction("FindById"); },

				delegate { _workOrderCollectionManager.CompileFunction("CountClockInByUserIdAndWorkOrderNestId"); }
			};

			return actionList;
		}

		/// <summary>
		/// Reloads the nest by the Id of the passed entity rather than using that entity directly.
		/// It returns null when the argument is not a WorkOrderNest, when the nest manager is
		/// missing, or when the Id is not found.
		/// </summary>
		protected override BusinessEntityBase GetData(BusinessEntityBase existData) {
			BusinessEntityBase dataFound = null;
			var workOrderNest = existData as WorkOrderNest;

			if (workOrderNest != null && _workOrderNestManager != null) {
				var workOrderNestData = _workOrderNestManager.FindById(workOrderNest.Id);

				if (workOrderNestData != null) {
					var workOrderProgramList = _workOrderProgramManager.FindByWorkOrderNestId(workOrderNestData.Id);

					// A program list from the manager replaces whatever list the reloaded nest
					// carried.
					if (workOrderProgramList != null) workOrderNestData.WorkOrderProgramList = new ObservableCollection<WorkOrderProgram>(workOrderProgramList);

					// A null list becomes an empty collection, so the programs grid is always
					// bound to a collection and its Items.Count checks see zero rows.
					if (workOrderNestData.WorkOrderProgramList == null) workOrderNestData.WorkOrderProgramList = new ObservableCollection<WorkOrderProgram>();
				}

				dataFound = workOrderNestData;
			}

			return dataFound;
		}

		/// <summary>
		/// Both combo boxes and both grids are filled before the base step runs.
		/// SetupControlsForOpenExist reads their Items afterwards to choose selections.
		/// </summary>
		protected override void LoadControlsDataForOpenExist() {
			LoadEmployeeComboBoxData();
			LoadTypeOfHourComboBox();
			LoadWorkOrderProgramsDataGridData();
			LoadWorkOrderCollectionsDataGrid();
			base.LoadControlsDataForOpenExist();
		}

		/// <summary>
		/// IsProcessing is raised while the box is filled, so EmployeeComboBox_SelectionChanged
		/// ignores any selection changes caused by loading.
		/// </summary>
		private void LoadEmployeeComboBoxData() {
			//Process
			IsProcessing = true;

			// Employees come from the cached list of users in the current division. They are
			// sorted and displayed by FullName.
			GenericUtil<User>.LoadComboBoxCachedData(CachedData.UserFromCurrentDivisionList, employeeComboBox);

			employeeComboBox.Sort("FullName", System.ComponentModel.ListSortDirection.Ascending);
			employeeComboBox.DisplayMemberPath = "FullName";

			IsProcessing = false;
		}

		private void LoadTypeOfHourComboBox() {
			// The types of hour come from the cache and are shown and sorted by Description.
			GenericUtil<WorkOrderTypeOfHour>.LoadComboBoxCachedData(CachedData.WorkOrderTypeOfHourList, typeOfHoursComboBox);
			typeOfHoursComboBox.DisplayMemberPath = "Description";
			typeOfHoursComboBox.Sort("Description", System.ComponentModel.ListSortDirection.Ascending);
		}

		private void LoadWorkOrderProgramsDataGridData() {
			//Process
			IsProcessing = true;

			// ItemsSource is cleared before it is reassigned, which makes the grid re-read the
			// source even when the same collection instance is assigned again.
			workOrderProgramsDataGrid.ItemsSource = null;
			workOrderProgramsDataGrid.ItemsSource = WorkOrderNest.WorkOrderProgramList;

			SetupWorkOrderProgramsDataGrid();

			//Process
			IsProcessing = false;
		}

		/// <summary>
		/// The columns are rebuilt from scratch on every load. columnDisplayIndex grows by one per
		/// insert, so the columns appear in the order they are written here. Nested paths such as
		/// Item.PartNumber show nothing when the middle object is null.
		/// </summary>
		private void SetupWorkOrderProgramsDataGrid() {
			workOrderProgramsDataGrid.Columns.Clear();
			int columnDisplayIndex = 0;

			//Status
			var statusColumn = new LorraniaDataGridTextColumn {
				Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Status")),
				ColumnMode = Lorrania.Controls.ColumnMode.Fixed,
				Binding = new Binding("WorkOrderNestStatus.Description"),
				Width = DataGridLength.Auto
			};
			workOrderProgramsDataGrid.Columns.Insert(columnDisplayIndex, statusColumn);
			columnDisplayIndex += 1;

			//Name
			var nameColumn = new LorraniaDataGridTextColumn {
				Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ProgramName")),
				ColumnMode = Lorrania.Controls.ColumnMode.Fixed,
				Binding = new Binding("ProgramName"),
				Width = DataGridLength.Auto
			};
			workOrderProgramsDataGrid.Columns.Insert(columnDisplayIndex, nameColumn);
			columnDisplayIndex += 1;

			//Task Name
			var taskNameColumn = new LorraniaDataGridTextColumn {
				Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "TaskName")),
				ColumnMode = Lorrania.Controls.ColumnMode.Fixed,
				Binding = new Binding("TaskName"),
				Width = DataGridLength.Auto
			};
			workOrderProgramsDataGrid.Columns.Insert(columnDisplayIndex, taskNameColumn);
			columnDisplayIndex += 1;

			//Sheet Name
			var sheetNameColumn = new LorraniaDataGridTextColumn {
				Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SheetName")),
				ColumnMode = Lorrania.Controls.ColumnMode.Fixed,
				Binding = new Binding("SheetName"),
				Width = DataGridLength.Auto
			};
			workOrderProgramsDataGrid.Columns.Insert(columnDisplayIndex, sheetNameColumn);
			columnDisplayIndex += 1;

			//Machine Name
			var machineNameColumn = new LorraniaDataGridTextColumn {
				Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MachineName")),
				ColumnMode = Lorrania.Controls.ColumnMode.Fixed,
				Binding = new Binding("MachineName"),
				Width = DataGridLength.Auto
			};
			workOrderProgramsDataGrid.Columns.Insert(columnDisplayIndex, machineNameColumn);
			columnDisplayIndex += 1;

			var itemPartNumberColumn = new LorraniaDataGridTextColumn {
				Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common","PartNumber")),
				ColumnMode = Lorrania.Controls.ColumnMode.Fixed,
				Binding = new Binding("Item.PartNumber"),
				Width = DataGridLength.Auto
			};
			workOrderProgramsDataGrid.Columns.Insert(columnDisplayIndex, itemPartNumberColumn);
			columnDisplayIndex += 1;

			//Stock Length
			var itemStockLengthColumn = new LorraniaDataGridDecimalColumn {
				Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StockLengthShort")),
				ColumnMode = Lorrania.Controls.ColumnMode.Fixed,
				Binding = new Binding("Item.StockLength"),
				Width = DataGridLength.Auto
			};
			workOrderProgramsDataGrid.Columns.Insert(columnDisplayIndex, itemStockLengthColumn);
			columnDisplayIndex += 1;

			//Stock Width
			var itemStockWidthColumn = new LorraniaDataGridDecimalColumn {
				Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StockWidthShort")),
				ColumnMode = Lorrania.Controls.ColumnMode.Fixed,
				Binding = new Binding("Item.StockWidth"),
				Width = DataGridLength.Auto
			};
			workOrderProgramsDataGrid.Columns.Insert(columnDisplayIndex, itemStockWidthColumn);
			columnDisplayIndex += 1;

			//Drop Out
			var dropColumn = new LorraniaDataGridCheckBoxColumn {
				Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Drop")),
				ColumnMode = Lorrania.Controls.ColumnMode.Fixed,
				Binding = new Binding("Dropped"),
				Width = DataGridLength.Auto
			};
			workOrderProgramsDataGrid.Columns.Insert(columnDisplayIndex, dropColumn);
			columnDisplayIndex += 1;

			//Production Qty
			var quantityRequiredColumn = new LorraniaDataGridQuantityColumn {
				Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityRequiredShort")),
				ColumnMode = Lorrania.Controls.ColumnMode.Fixed,
				Binding = new Binding("QuantityRequired"),
				Width = DataGridLength.Auto
			};
			workOrderProgramsDataGrid.Columns.Insert(columnDisplayIndex, quantityRequiredColumn);
			columnDisplayIndex += 1;

			//Qty Issued
			var quantityIssuedColumn = new LorraniaDataGridQuantityColumn {
				Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityIssued")),
				ColumnMode = Lorrania.Controls.ColumnMode.Fixed,
				Binding = new Binding("QuantityIssued"),
				Width = DataGridLength.Auto
			};
			workOrderProgramsDataGrid.Columns.Insert(columnDisplayIndex, quantityIssuedColumn);
			columnDisplayIndex += 1;

			//Estimated Hours
			var estimatedHoursColumn = new LorraniaDataGridDecimalColumn {
				Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "EstimatedHoursShort")),
				ColumnMode = Lorrania.Controls.ColumnMode.Fixed,
				Binding = new Binding("EstimatedHours"),
				Width = DataGridLength.Auto
			};
			workOrderProgramsDataGrid.Columns.Insert(columnDisplayIndex, estimatedHoursColumn);
			columnDisplayIndex += 1;


			//Actual Hours
			var actualHoursColumn = new LorraniaDataGridDecimalColumn {
				Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ActualHours")),
				ColumnMode = Lorrania.Controls.ColumnMode.Fixed,
				Binding = new Binding("ActualHours"),
				Width = DataGridLength.Auto
			};
			workOrderProgramsDataGrid.Columns.Insert(columnDisplayIndex, actualHoursColumn);
			columnDisplayIndex += 1;


			//Comment
			var labelColumn = new LorraniaDataGridTextColumn {
				Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Comment")),
				ColumnMode = Lorrania.Controls.ColumnMode.Fixed,
				Binding = new Binding("Comment"),
				Width = DataGridLength.Auto
			};
			workOrderProgramsDataGrid.Columns.Insert(columnDisplayIndex, labelColumn);
			columnDisplayIndex += 1;

			//Buttons
			workOrderProgramsDataGrid.ShowButtons(false, false, false);

			// Called after every column has been inserted, so the user preferences see the full
			// column set.
			workOrderProgramsDataGrid.LoadUserPreferences();
		}

		protected override void SetupControlsForOpenExist() {
			//Process
			IsProcessing = true;


			// IndexOf returns -1 when the current user is not among the loaded employees, and that
			// index leaves the box with no selection.
			int selectedIndex = employeeComboBox.Items.IndexOf(UserContext.CurrentUser);
			// Picks the cached type of hour whose Code is "004". FirstOrDefault yields null when
			// there is none, which keeps Clock In disabled until the user chooses a type.
			typeOfHoursComboBox.SelectedItem =
				CachedData.WorkOrderTypeOfHourList.Where(workOrderTypeOfHour1 => workOrderTypeOfHour1.Code == "004").FirstOrDefault();
			employeeComboBox.SelectedIndex = selectedIndex;

			// The first row of each grid is selected when the grid has rows. Otherwise -1 clears
			// the selection.
			selectedIndex = -1;

			if (workOrderProgramsDataGrid.Items.Count > 0) {
				selectedIndex = 0;
			}

			workOrderProgramsDataGrid.SelectedIndex = selectedIndex;

			selectedIndex = -1;

			if (workOrderCollectionsDataGrid.Items.Count > 0) {
				selectedIndex = 0;
			}

			workOrderCollectionsDataGrid.SelectedIndex = selectedIndex;

			//Process
			IsProcessing = false;

			base.SetupControlsForOpenExist();
		}

		/// <summary>
		/// Clock In needs at least one program row, an employee and a type of hour. Ok needs a
		/// selected row in the collections grid, which exists only after a clock-in has produced
		/// records.
		/// </summary>
		protected override void SetMainButtonsStatus() {
			//ClockIn Button
			if (workOrderProgramsDataGrid.Items.Count > 0) {
				if (employeeComboBox.SelectedItem != null && typeOfHoursComboBox.SelectedItem != null) {
					clockInButton.IsEnabled = true;
				} else {
					clockInButton.IsEnabled = false;
				}
			} else {
				clockInButton.IsEnabled = false;
			}

			//ClockIn Grid Details
			if (workOrderCollectionsDataGrid.SelectedItem != null) {
				okButton.IsEnabled = true;
			} else {
				okButton.IsEnabled = false;
			}
		}
		#endregion

		#region WorkOrderCollectionsDataGrid

		private void ClockInButton_Click(object sender, RoutedEventArgs e) {
			ClockIn();
		}

		/// <summary>
		/// The order matters: the records are built first, then the lower grid is rebound to the
		/// new list, and then the buttons are re-evaluated. The reload does not select a row, so Ok
		/// stays disabled until the user picks one.
		/// </summary>
		private void ClockIn() {
			CreateClockInWorkOrderNestData();
			LoadWorkOrderCollectionsDataGrid();
			SetMainButtonsStatus();
		}

		/// <summary>
		/// When any check fails, the method returns before the list is replaced. The grid then
		/// shows the previous records, or nothing if no clock-in has succeeded yet.
		/// </summary>
		protected void CreateClockInWorkOrderNestData() {
			if (_workOrderProgramWorkOrderManager == null
				|| _workOrderManager == null
				|| _workOrderAssemblyManager == null
				|| WorkOrderNest == null) return;

			var selectedEmployee = employeeComboBox.SelectedItem as User;
			if (selectedEmployee == null) return;

			// A count above zero means the employee already has a clock-in on this nest. A prompt
			// is shown and no records are built.
			if (_workOrderCollectionManager.CountClockInByUserIdAndWorkOrderNestId(selectedEmployee.Id, WorkOrderNest.Id) > 0) {
				UIManager.UIManager.ShowPromptMessageBox(LorraniaGUILanguage.GetGUIText("Common", "AlreadyClockInValidationDialogMessage"));
				return;
			}

			var selectedWorkOrderProgram = workOrderProgramsDataGrid.SelectedItem as WorkOrderProgram;
			if (selectedWorkOrderProgram == null) return;

			var selectedTypeOfHour = typeOfHoursComboBox.SelectedItem as WorkOrderTypeOfHour;
			if (selectedTypeOfHour == null) return;

			_workOrderCollection = new List<WorkOrderCollection>();

			// The time comes from the server date rather than the local clock. "HH:mm" is a
			// 24-hour format, so for example 2:05 PM is stored as "14:05".
			var serverDate = Lorrania.Client.Util.Util.GetServerDate();
			var timeOn = serverDate.ToString("HH:mm");

			// The program's estimated hours, with null counted as 0, are the total that each work
			// order's share is divided by below.
			decimal totalEstimatedHours = selectedWorkOrderProgram.EstimatedHours ?? 0;

			var workOrderAssemblies = _workOrderProgramWorkOrderManager.FindByWorkOrderProgramId(selectedWorkOrderProgram.Id);
			// Produces one record for each program/work-order link returned for the selected
			// program. The count is captured once, before the loop starts.
			for (int index = workOrderAssemblies.Count, i = 0; i < index; i++) {
				WorkOrderProgramWorkOrder workOrderAssembly = workOrderAssemblies[i];
				decimal partialEstimatedHours = workOrderAssembly.EstimatedHours ?? 0;

				var workOrder = workOrderAssembly.WorkOrder; //Passo 1
				var currentWorkOrderAssembly = workOrderAssembly.WorkOrderAssembly; //Passo 2

				// The factory builds the base record from the assembly and the employee. The
				// assignments below then fill in or override its remaining fields.
				var workOrderCollection = WorkOrderParameter.CreateWorkOrderCollection(currentWorkOrderAssembly, selectedEmployee);

				//Piece Number: Pegar no Work Order Release caso exista
				WorkOrderRelease workOrderRelease = null;
				// The release is looked up only when the assembly exists and has a release key.
				// The release is used only to find the item.
				if (currentWorkOrderAssembly != null && currentWorkOrderAssembly.WorkOrderReleaseFK != null) workOrderRelease = _workOrderReleaseManager.FindById((int) currentWorkOrderAssembly.WorkOrderReleaseFK);


				//Helper
				workOrderCollection.Helper = helperCheckBox.IsChecked ?? false ? true : false;

				if (workOrderRelease != null) {
					// The record gets the release's item only when the release names one.
					// Otherwise the Item stays as the factory left it.
					if (workOrderRelease.ItemFK != null) workOrderCollection.Item = _itemManager.FindById((int) workOrderRelease.ItemFK);
				}

				workOrderCollection.IsActive = true;
				workOrderCollection.IsOvertime = isOvertimeCheckBox.IsChecked ?? false ? true : false;

				workOrderCollection.Machine = selectedWorkOrderProgram.Machine;
				workOrderCollection.Rework = reworkCheckBox.IsChecked ?? false ? true : false;
				workOrderCollection.TimeOn = timeOn;
				workOrderCollection.Unattended = unattendedCheckBox.IsChecked ?? false ? true : false;
				workOrderCollection.UnattendedPercentage = (decimal?)unattendedPercentTextBox.Value;


				if (currentWorkOrderAssembly != null) {
					// The work center is taken from the cached list by id. FirstOrDefault leaves
					// it null if that id is not cached.
					if (currentWorkOrderAssembly.WorkCenterFK != null) workOrderCollection.WorkCenter = CachedData.WorkCenterList.Where(wc => wc.Id == (int) currentWorkOrderAssembly.WorkCenterFK).FirstOrDefault();
				}

				workOrderCollection.WorkOrderTypeOfHour = selectedTypeOfHour;
				// The nest and program ids are stored on every record, linking each record back to
				// this clock-in.
				workOrderCollection.WorkOrderNestNumber = WorkOrderNest.Id;
				workOrderCollection.WorkOrderProgramNumber = selectedWorkOrderProgram.Id;

				//Fator Multiplicador
				workOrderCollection.MultiplePercent = 0;
				// The share is this work order's hours divided by the program total. For example,
				// 2.5 of 10 hours gives 0.25. When the total is 0 the share stays 0, which also
				// avoids dividing by zero.
				if (totalEstimatedHours != 0) workOrderCollection.MultiplePercent = partialEstimatedHours/totalEstimatedHours;

				_workOrderCollection.Add(workOrderCollection);
			}
		}

		private void LoadWorkOrderCollectionsDataGrid() {
			//Process
			IsProcessing = true;

			// The grid is cleared and then reassigned for the same reason as the programs grid.
			// This matters when a failed clock-in leaves the same list instance in place.
			workOrderCollectionsDataGrid.ItemsSource = null;
			workOrderCollectionsDataGrid.ItemsSource = _workOrderCollection;

			SetupWorkOrderCollectionsDataGrid();

			//Process
			IsProcessing = false;
		}

		/// <summary>
		/// Like the programs grid, the columns are recreated in written order on every load. Only
		/// the MultiplePercent column uses ColumnMode.Consumes; every other column is Fixed.
		/// </summary>
		private void SetupWorkOrderCollectionsDataGrid() {
			workOrderCollectionsDataGrid.Columns.Clear();
			int columnDisplayIndex = 0;

			//Work Order Nest Number
			var workOrderNestdNumberColumn = new LorraniaDataGridTextColumn {
				Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNestNumberShort")),
				ColumnMode = Lorrania.Controls.ColumnMode.Fixed,
				Binding = new Binding("WorkOrderNestNumber"),
				Width = DataGridLength.Auto
			};
			workOrderCollectionsDataGrid.Columns.Insert(columnDisplayIndex, workOrderNestdNumberColumn);
			columnDisplayIndex += 1;

			//Work Order Number
			var workOrderNumberColumn = new LorraniaDataGridTextColumn {
				Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNumberShort")),
				ColumnMode = Lorrania.Controls.ColumnMode.Fixed,
				Binding = new Binding("WorkOrderNumber"),
				Width = DataGridLength.Auto
			};
			workOrderCollectionsDataGrid.Columns.Insert(columnDisplayIndex, workOrderNumberColumn);
			columnDisplayIndex += 1;

			//PartNumber
			var itemPartNumberColumn = new LorraniaDataGridTextColumn {
				Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber")),
				ColumnMode = Lorrania.Controls.ColumnMode.Fixed,
				Binding = new Binding("Item.PartNumber"),
				Width = DataGridLength.Auto
			};
			workOrderCollectionsDataGrid.Columns.Insert(columnDisplayIndex, itemPartNumberColumn);
			columnDisplayIndex += 1;

			//Quantity To Fabricate
			var quantityToFabricateColumn = new LorraniaDataGridQuantityColumn {
				Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityToFabricateShort")),
				ColumnMode = Lorrania.Controls.ColumnMode.Fixed,
				Binding = new Binding("QuantityToFabricate"),
				Width = DataGridLength.Auto
			};
			workOrderCollectionsDataGrid.Columns.Insert(columnDisplayIndex, quantityToFabricateColumn);
			columnDisplayIndex += 1;


			//Estimated Hours
			var estimatedHoursColumn = new LorraniaDataGridCommonDecimalColumn {
				Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "EstimatedHoursShort")),
				ColumnMode = Lorrania.Controls.ColumnMode.Fixed,
				Binding = new Binding("EstimatedRunTime"),
				Width = DataGridLength.Auto
			};
			workOrderCollectionsDataGrid.Columns.Insert(columnDisplayIndex, estimatedHoursColumn);
			columnDisplayIndex += 1;

			//Multiple Percent
			var multiplePercentColumn = new LorraniaDataGridPercentColumn {
				Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MultiplePercent")),
				ColumnMode = Lorrania.Controls.ColumnMode.Consumes,
				Binding = new Binding("MultiplePercent"),
				Width = DataGridLength.Auto
			};
			workOrderCollectionsDataGrid.Columns.Insert(columnDisplayIndex, multiplePercentColumn);
			columnDisplayIndex += 1;

			//Time On
			var timeOnColumn = new LorraniaDataGridTextColumn {
				Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "TimeOn")),
				ColumnMode = Lorrania.Controls.ColumnMode.Fixed,
				Binding = new Binding("TimeOn"),
				Width = DataGridLength.Auto
			};
			workOrderCollectionsDataGrid.Columns.Insert(columnDisplayIndex, timeOnColumn);
			columnDisplayIndex += 1;

			// Called after all columns exist, so the stored preferences see the complete column
			// set.
			workOrderCollectionsDataGrid.LoadUserPreferences();
		}
		#endregion

		#region Action

		/// <summary>
		/// Returns false when the collection manager was never resolved. Otherwise every record in
		/// the current list is saved inside one transaction.
		/// </summary>
		protected override bool SaveData() {
			if (_workOrderCollectionManager == null) return false;

			try {
				using (var transaction = new LorraniaTransaction()) {
					for (int index = _workOrderCollection.Count, i = 0; i < index; i++) {
						WorkOrderCollection workOrderCollection = _workOrderCollection[i];

						// Each record is flagged as changed just before Save is called on it.
						workOrderCollection.IsChanged = true;

						_workOrderCollectionManager.Save(workOrderCollection);
					}

					// Complete is reached only when every Save has returned without throwing. An
					// exception skips it and goes to the catch block.
					transaction.Complete();
				}
			} catch (Exception exception) {
				// The exception text is passed into the localized error message. IsProcessing is
				// then cleared and false is returned, so a failed save leaves IsEdit unchanged.
				UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", exception.ToString()));

				//Process
				IsProcessing = false;

				return false;
			}
			IsEdit = false; //Desbloqueia as alterações anteriores

			return true;
		}

		#endregion

		#region SelectionChanged

		/// <summary>
		/// The IsProcessing guard skips this handler while the employee box is being filled or set
		/// in code.
		/// </summary>
		private void EmployeeComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
			//Dont execute if Processing
			if (IsProcessing) return;

			//Select first WorkOrderProgram automatically
			if (workOrderProgramsDataGrid.SelectedIndex < 0 && workOrderProgramsDataGrid.Items.Count > 0) {
				// IsProcessing is raised around the automatic selection of the first program, so
				// handlers triggered by that change see a load in progress. The button states are
				// recalculated afterwards.
				IsProcessing = true;

				workOrderProgramsDataGrid.SelectedIndex = 0;

				IsProcessing = false;
			}
			SetMainButtonsStatus();
		}

		/// <summary>
		/// Only the button states depend on the type of hour, so this handler just refreshes them,
		/// except while loading.
		/// </summary>
		private void TypeOfHoursComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
			//Dont execute if Processing
			if (IsProcessing) return;

			SetMainButtonsStatus();
		}

		private void WorkOrderCollectionsDataGrid_CellValueChanged(object sender, RoutedEventArgs e) {
		}
		#endregion
	}
}
