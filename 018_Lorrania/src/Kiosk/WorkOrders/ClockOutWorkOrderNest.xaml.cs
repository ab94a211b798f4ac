/*
 * Shows the work order nests returned by FindClockedIn in one grid and, for the nest selected
 * there, its clocked-in programs in a second grid whose rows each carry a clock-out button.
 * Initialize resolves both managers, SetupControls runs Search, and Search loads nests, selects
 * the first one and then loads that nest's programs. The IsProcessing flag keeps the nest grid's
 * selection handler from reloading programs while the code itself is changing the grids. A
 * clock-out confirmed in its window triggers a full Search, so both grids are rebuilt from fresh
 * queries.
 */
using Lorrania.BusinessObjects;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.Kiosk.UIManager;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.WorkOrders.Service;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;

namespace Lorrania.Kiosk.WorkOrders
{
	public partial class ClockOutWorkOrderNest : LorraniaSearchDialogUserControl
	{
		#region Fields
		/// <summary>
		/// Both managers stay null until Initialize runs; the load methods check for null and leave
		/// their grid empty rather than query, so loading before Initialize shows no rows instead
		/// of throwing.
		/// </summary>
		private IWorkOrderNestManager _workOrderNestManager;
		private IWorkOrderProgramManager _workOrderProgramManager;
		#endregion

		#region Constructor
		public ClockOutWorkOrderNest()
		{
			InitializeComponent();
		}
		#endregion

		#region Overrides
		/// <summary>
		/// Managers are resolved before calling the base so the fields are already set for anything
		/// the base does next.
		/// </summary>
		public override void Initialize()
		{
			_workOrderNestManager = ManagerFactory.GetInstance().GetManager<IWorkOrderNestManager>();
			_workOrderProgramManager = ManagerFactory.GetInstance().GetManager<IWorkOrderProgramManager>();

			base.Initialize();
		}

		/// <summary>
		/// Returns one action per manager, each naming a function for that manager to compile; this
		/// override only builds the list, and its caller decides when the actions run.
		/// </summary>
		protected override List<Action> CreateActionList()
		{
			return new List<Action>() {
				() => {
					_workOrderNestManager.CompileFunction("FindById");
				},
				() => {
					_workOrderProgramManager.CompileFunction("FindClockedInByWorkOrderNestId");
				}
			};
		}

		/// <summary>
		/// Search runs before the base setup, so both grids already have data and columns when
		/// base.SetupControls executes.
		/// </summary>
		protected override void SetupControls()
		{
			Search();

			base.SetupControls();
		}

		/// <summary>
		/// Reloads nests, picks the first row, then loads programs for that row; any earlier nest
		/// selection is not kept.
		/// </summary>
		public override void Search()
		{
			LoadWorkOrderNestDataGridData();

			// Setting SelectedIndex raises SelectionChanged, and the flag makes the handler return
			// early, so programs are loaded once at the end of this method instead of twice. With
			// three nests the index becomes 0 and the first nest's programs load; with none it
			// stays -1, nothing is selected and the program grid shows only its columns.
			IsProcessing = true;
			var selectedIndex = -1;

			if (workOrderNestsDataGrid.Items.Count > 0)
				selectedIndex = 0;

			workOrderNestsDataGrid.SelectedIndex = selectedIndex;
			IsProcessing = false;

			LoadWorkOrderProgramsDataGridData();
		}
		#endregion

		#region Other Methods
		/// <summary>
		/// ItemsSource is cleared first, so a null manager or a null result leaves an empty grid
		/// rather than the previous rows. The query result is wrapped in a new ObservableCollection
		/// for the grid.
		/// </summary>
		private void LoadWorkOrderNestDataGridData()
		{
			IsProcessing = true;
			workOrderNestsDataGrid.ItemsSource = null;

			if (_workOrderNestManager != null)
			{
				var workOrderNests = _workOrderNestManager.FindClockedIn();

				if (workOrderNests != null)
					workOrderNestsDataGrid.ItemsSource = new ObservableCollection<WorkOrderNest>(workOrderNests);
			}

			// Columns are rebuilt on every load, even when no rows were found.
			SetupWorkOrderNestDataGrid();

			IsProcessing = false;
		}

		/// <summary>
		/// Clearing first keeps repeated loads from stacking duplicate columns. Each Insert at the
		/// running index appends, giving the order number, status, due date, create date, close
		/// date.
		/// </summary>
		private void SetupWorkOrderNestDataGrid()
		{
			workOrderNestsDataGrid.Columns.Clear();

			var columnIndex = 0;

			var workOrderNestNumberColumn = new LorraniaDataGridTextColumn();
			workOrderNestNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNestNumberShort"));
			workOrderNestNumberColumn.ColumnMode = ColumnMode.Fill;
			workOrderNestNumberColumn.Binding = new Binding("WorkOrderNestNumber");
			workOrderNestNumberColumn.Width = DataGridLength.Auto;
			workOrderNestsDataGrid.Columns.Insert(columnIndex, workOrderNestNumberColumn);
			columnIndex++;

			var statusColumn = new LorraniaDataGridTextColumn();
			statusColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Status"));
			statusColumn.ColumnMode = ColumnMode.Fill;
			// Binds through the related status object; a row whose status is null shows an empty
			// cell because WPF binding yields no value for a broken path.
			statusColumn.Binding = new Binding("WorkOrderNestStatus.Description");
			statusColumn.Width = DataGridLength.Auto;
			workOrderNestsDataGrid.Columns.Insert(columnIndex, statusColumn);
			columnIndex++;

			var dueDateColumn = new LorraniaDataGridDateColumn();
			dueDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DueDate"));
			dueDateColumn.ColumnMode = ColumnMode.Fill;
			dueDateColumn.Binding = new Binding("DueDate");
			dueDateColumn.Width = DataGridLength.Auto;
			workOrderNestsDataGrid.Columns.Insert(columnIndex, dueDateColumn);
			columnIndex++;

			var createDateColumn = new LorraniaDataGridDateColumn();
			createDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CreateDate"));
			createDateColumn.ColumnMode = ColumnMode.Fill;
			createDateColumn.Binding = new Binding("CreateDate");
			createDateColumn.Width = DataGridLength.Auto;
			workOrderNestsDataGrid.Columns.Insert(columnIndex, createDateColumn);
			columnIndex++;

			var closeDateColumn = new LorraniaDataGridDateColumn();
			closeDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CloseDate"));
			closeDateColumn.ColumnMode = ColumnMode.Fill;
			closeDateColumn.Binding = new Binding("CloseDate");
			closeDateColumn.Width = DataGridLength.Auto;
			workOrderNestsDataGrid.Columns.Insert(columnIndex, closeDateColumn);
			columnIndex++;

			// Called after every column exists, so saved user preferences apply to the complete
			// column set.
			workOrderNestsDataGrid.LoadUserPreferences();
		}

		/// <summary>
		/// Queries programs only for the nest selected in the upper grid; with no selection or no
		/// manager the grid stays empty but still gets its columns.
		/// </summary>
		private void LoadWorkOrderProgramsDataGridData()
		{
			IsProcessing = true;
			workOrderProgramsDataGrid.ItemsSource = null;

			var workOrderNest = workOrderNestsDataGrid.SelectedItem as WorkOrderNest;

			if ((workOrderNest != null) && (_workOrderProgramManager != null))
			{
				var workOrderPrograms = _workOrderProgramManager.FindClockedInByWorkOrderNestId(workOrderNest.Id);

				if (workOrderPrograms != null)
					workOrderProgramsDataGrid.ItemsSource = new ObservableCollection<WorkOrderProgram>(workOrderPrograms);
			}

			SetupWorkOrderProgramsDataGrid();

			IsProcessing = false;
		}

		private void SetupWorkOrderProgramsDataGrid()
		{
			workOrderProgramsDataGrid.Columns.Clear();
			// The row-height floor is reset here along with the columns on each rebuild.
			workOrderProgramsDataGrid.MinRowHeight = 30;

			var columnIndex = 0;

			// The buttons column sits at index 0 and shows only the Custom1 button; its click
			// reaches WorkOrderProgramsDataGrid_Custom1.
			var buttonsColumn = new LorraniaDataGridButtonsColumn();
			buttonsColumn.ColumnMode = ColumnMode.Fill;
			buttonsColumn.ShowCustom1Button = true;
			buttonsColumn.Custom1Caption = LorraniaGUILanguage.GetGUIText("Common", "ClockOut");
			// FindResource throws if no resource with this key is in scope, which would abort the
			// whole column setup.
			buttonsColumn.Custom1Style = (Style)FindResource("BlueDataGridButton");
			buttonsColumn.Width = DataGridLength.Auto;
			workOrderProgramsDataGrid.Columns.Insert(columnIndex, buttonsColumn);
			columnIndex++;

			var programNameColumn = new LorraniaDataGridTextColumn();
			programNameColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ProgramName"));
			programNameColumn.ColumnMode = ColumnMode.Fill;
			programNameColumn.Binding = new Binding("ProgramName");
			programNameColumn.Width = DataGridLength.Auto;
			workOrderProgramsDataGrid.Columns.Insert(columnIndex, programNameColumn);
			columnIndex++;

			var taskNameColumn = new LorraniaDataGridTextColumn();
			taskNameColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "TaskName"));
			taskNameColumn.ColumnMode = ColumnMode.Fill;
			taskNameColumn.Binding = new Binding("TaskName");
			taskNameColumn.Width = DataGridLength.Auto;
			workOrderProgramsDataGrid.Columns.Insert(columnIndex, taskNameColumn);
			columnIndex++;

			var sheetNameColumn = new LorraniaDataGridTextColumn();
			sheetNameColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SheetName"));
			sheetNameColumn.ColumnMode = ColumnMode.Fill;
			sheetNameColumn.Binding = new Binding("SheetName");
			sheetNameColumn.Width = DataGridLength.Auto;
			workOrderProgramsDataGrid.Columns.Insert(columnIndex, sheetNameColumn);
			columnIndex++;

			var machineColumn = new LorraniaDataGridTextColumn();
			machineColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MachineName"));
			machineColumn.ColumnMode = ColumnMode.Fill;
			machineColumn.Binding = new Binding("MachineName");
			machineColumn.Width = DataGridLength.Auto;
			workOrderProgramsDataGrid.Columns.Insert(columnIndex, machineColumn);
			columnIndex++;

			var partColumn = new LorraniaDataGridTextColumn();
			partColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
			partColumn.ColumnMode = ColumnMode.Fill;
			// Part number and the stock dimensions below are read from the program's related Item,
			// so rows whose Item is null show empty cells there.
			partColumn.Binding = new Binding("Item.PartNumber");
			partColumn.Width = DataGridLength.Auto;
			workOrderProgramsDataGrid.Columns.Insert(columnIndex, partColumn);
			columnIndex++;

			var stockLengthColumn = new LorraniaDataGridDecimalColumn();
			stockLengthColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StockLengthShort"));
			stockLengthColumn.ColumnMode = ColumnMode.Fill;
			stockLengthColumn.Binding = new Binding("Item.StockLength");
			stockLengthColumn.Width = DataGridLength.Auto;
			workOrderProgramsDataGrid.Columns.Insert(columnIndex, stockLengthColumn);
			columnIndex++;

			var stockWidthColumn = new LorraniaDataGridDecimalColumn();
			stockWidthColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StockWidthShort"));
			stockWidthColumn.ColumnMode = ColumnMode.Fill;
			stockWidthColumn.Binding = new Binding("Item.StockWidth");
			stockWidthColumn.Width = DataGridLength.Auto;
			workOrderProgramsDataGrid.Columns.Insert(columnIndex, stockWidthColumn);
			columnIndex++;

			var dropColumn = new LorraniaDataGridCheckBoxColumn();
			dropColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Drop"));
			dropColumn.ColumnMode = ColumnMode.Fill;
			dropColumn.Binding = new Binding("Dropped");
			dropColumn.Width = DataGridLength.Auto;
			workOrderProgramsDataGrid.Columns.Insert(columnIndex, dropColumn);
			columnIndex++;

			var quantityRequiredColumn = new LorraniaDataGridQuantityColumn();
			quantityRequiredColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityRequiredShort"));
			quantityRequiredColumn.ColumnMode = ColumnMode.Fill;
			quantityRequiredColumn.Binding = new Binding("QuantityRequired");
			quantityRequiredColumn.Width = DataGridLength.Auto;
			workOrderProgramsDataGrid.Columns.Insert(columnIndex, quantityRequiredColumn);
			columnIndex++;

			var quantityIssuedColumn = new LorraniaDataGridQuantityColumn();
			quantityIssuedColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityIssued"));
			quantityIssuedColumn.ColumnMode = ColumnMode.Fill;
			quantityIssuedColumn.Binding = new Binding("QuantityIssued");
			quantityIssuedColumn.Width = DataGridLength.Auto;
			workOrderProgramsDataGrid.Columns.Insert(columnIndex, quantityIssuedColumn);
			columnIndex++;

			var estimatedHoursColumn = new LorraniaDataGridDecimalColumn();
			estimatedHoursColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "EstimatedHours"));
			estimatedHoursColumn.ColumnMode = ColumnMode.Fill;
			estimatedHoursColumn.Binding = new Binding("EstimatedHours");
			estimatedHoursColumn.Width = DataGridLength.Auto;
			workOrderProgramsDataGrid.Columns.Insert(columnIndex, estimatedHoursColumn);
			columnIndex++;

			var actualHoursColumn = new LorraniaDataGridDecimalColumn();
			actualHoursColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ActualHours"));
			actualHoursColumn.ColumnMode = ColumnMode.Fill;
			actualHoursColumn.Binding = new Binding("ActualHours");
			actualHoursColumn.Width = DataGridLength.Auto;
			workOrderProgramsDataGrid.Columns.Insert(columnIndex, actualHoursColumn);
			columnIndex++;

			var commentColumn = new LorraniaDataGridTextColumn();
			commentColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Comment"));
			commentColumn.ColumnMode = ColumnMode.Fill;
			commentColumn.Binding = new Binding("Comment");
			commentColumn.Width = DataGridLength.Auto;
			workOrderProgramsDataGrid.Columns.Insert(columnIndex, commentColumn);
			columnIndex++;

			// Applied last, as in the nest grid, so preferences see the full column list including
			// the buttons column.
			workOrderProgramsDataGrid.LoadUserPreferences();
		}
		#endregion

		#region Event Methods

		/// <summary>
		/// Returns early whenever IsProcessing is true, which covers Search's own selection change
		/// and the grid resets inside the load methods; otherwise a user's pick of a nest reloads
		/// the programs grid.
		/// </summary>
		private void WorkOrderNestsDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (IsProcessing == true)
				return;

			LoadWorkOrderProgramsDataGridData();
		}

		/// <summary>
		/// Marking the event handled stops the routed event from travelling further up the element
		/// tree.
		/// </summary>
		private void WorkOrderProgramsDataGrid_Custom1(object sender, RoutedEventArgs e)
		{
			e.Handled = true;

			ClockOut();
		}
		#endregion

		#region Button Event Methods
		/// <summary>
		/// Acts on the program grid's SelectedItem, not on the row whose button raised the event;
		/// with no selected program it does nothing.
		/// </summary>
		private void ClockOut()
		{
			var workOrderProgram = workOrderProgramsDataGrid.SelectedItem as WorkOrderProgram;

			if (workOrderProgram == null)
				return;

			// Only a true result from the window triggers Search; false or null leaves both grids
			// unchanged. After Search the nest selection returns to the first row, not the nest
			// that was being worked on.
			if (UIManager.UIManager.ShowClockOutWorkOrderProgramWindow(workOrderProgram) == true)
				Search();
		}
		#endregion
	}
}
