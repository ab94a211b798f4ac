/*
 * Drives a maintenance screen for general journal entries. Users search entries by status and date
 * range into a main list, open one to see its header fields and its lines in a data grid, and from
 * there edit, add, change or delete lines, save, delete or post the entry. The loaded entry (held
 * in WorkingData), _mode and _criteria are shared by most methods: _mode is View after opening and
 * Edit once Edit() has taken the file lock, and it decides which grid columns and buttons are
 * usable. Lines of an already stored entry are saved or deleted as soon as the line dialog or
 * delete confirms, while lines of a new entry are only changed in memory. The IsProcessing flag is
 * raised around programmatic control changes so the event handlers ignore them.
 */
using System;
using System.Collections.Generic;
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
using Lorrania.Persistence.AccountingParameters;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Accounting.Service;
using Lorrania.Services.Cache;
using Lorrania.Accounting.Util;

namespace Lorrania.Accounting
{
	/// <summary>
	/// GeneralJournalEntry Window User Control.
	/// </summary>
	public partial class GeneralJournalEntryMaintenance : LorraniaMaintenanceWindowUserControl 
	{
		#region Global Variables

		/// <summary>
		/// Both managers are fetched in Initialize; LoadMainListControlData and GetData test the
		/// entry manager for null before using it.
		/// </summary>
		private IGeneralJournalEntryManager _generalJournalEntryManager;
		private IGeneralJournalEntryLineManager _generalJournalEntryLineManager;

		/// <summary>
		/// The grid line the user last selected; EditLine replaces it, DeleteLine removes it and
		/// CellValueChanged marks it changed. Programmatic selections set it directly because the
		/// SelectionChanged handler skips them while IsProcessing is true.
		/// </summary>
		private GeneralJournalEntryLine _generalJournalEntryLine;
		/// <summary>
		/// The cached status matching the entry's status when it was opened, or null for a new
		/// entry. SaveData compares it with the current status code to decide whether to log a
		/// status change.
		/// </summary>
		private GeneralJournalEntryStatus _originalStatus;

		/// <summary>
		/// Entry-level activity logs gathered between opening and saving or deleting; recreated on
		/// open and on create, and written through CreateLineActivityLogs.
		/// </summary>
		private List<ActivityLog> _activityLogs;

		/// <summary>
		/// Search filter; created by SetupSearchControls and rebuilt from the controls by
		/// CorrectSearchData before each search.
		/// </summary>
		private GeneralJournalEntrySearchCriteria _criteria;
		/// <summary>
		/// View or Edit; set to View by LoadControlsDataForOpenExist and to Edit by Edit(), then
		/// read when building grid columns and setting control and button states.
		/// </summary>
		private FileMode _mode;

		/// <summary>
		/// Holds the unlock and post permissions, which come on top of the standard
		/// MaintenancePermission used elsewhere in this class.
		/// </summary>
		private GeneralJournalEntryPermissions _generalJournalEntryPermissions;

		#endregion

		#region Properties

		/// <summary>
		/// GeneralJournalEntry object
		/// </summary>
		private GeneralJournalEntry GeneralJournalEntry
		{
			get
			{
				// The as cast yields null when WorkingData is null or holds another type, which is
				// why most methods test this property for null first.
				return WorkingData as GeneralJournalEntry;
			}

			set
			{
				WorkingData = value;
			}
		}

		#endregion

		#region Initialization

		/// <summary>
		/// Entry point of GeneralJournalEntry Maintenance when opened by other program
		/// </summary>
		/// <param name="generalJournalEntry">Parameter to be passed to GeneralJournalEntry maintenance.</param>
		public GeneralJournalEntryMaintenance(GeneralJournalEntry generalJournalEntry)
		{
			// Stored before InitializeComponent; Initialize later passes EditData != null to the
			// base initialization to say whether an entry was handed in.
			EditData = generalJournalEntry;

			InitializeComponent();
		}

		/// <summary>
		/// Initializes window.
		/// </summary>
		public override void Initialize()
		{
			_generalJournalEntryManager = ManagerFactory.GetInstance().GetManager<IGeneralJournalEntryManager>();
			_generalJournalEntryLineManager = ManagerFactory.GetInstance().GetManager<IGeneralJournalEntryLineManager>();

			// The same module code "1603" is used again in LoadSecurityPermissions for the unlock
			// and post permissions.
			MaintenanceModuleCode = "1603";
			MaintenanceModulePermissionCode = "1603001";

			MainListControl = mainListView;
			base.Initialize(EditData != null);
		}

		/// <summary>
		/// Initialize all actions compile list.
		/// </summary>
		protected override List<Action> CreateActionList()
		{
			// Each delegate asks one manager to compile the finder functions this screen later
			// calls: FindById for entries (CorrectSaveData, GetData) and FindById and
			// FindByGeneralJournalEntryId for lines.
			List<Action> actionList = new List<Action>{
				delegate
				{					
					_generalJournalEntryManager.CompileFunction("FindById");
				},
				delegate
				{					
					_generalJournalEntryLineManager.CompileFunction("FindById");
					_generalJournalEntryLineManager.CompileFunction("FindByGeneralJournalEntryId");
				}
			   };

			return actionList;
		}

		/// <summary>
		/// Loads security permissions.
		/// </summary>
		protected override void LoadSecurityPermissions()
		{
			// Edit() reads the unlock permission to decide whether a lock held by another user may
			// be taken over; SetMainButtonsStatus reads the post permission for the Post button.
			_generalJournalEntryPermissions = new GeneralJournalEntryPermissions();
			_generalJournalEntryPermissions.GeneralJournalEntryUnlockGeneralJournalEntry = Lorrania.Client.Security.Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "1603", "1603002");
			_generalJournalEntryPermissions.GeneralJournalEntryPostGeneralJournalEntry = Lorrania.Client.Security.Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "1603", "1603003");

			base.LoadSecurityPermissions();
		}

		#endregion

		#region Interface Implementation

		#region MaintenanceWindowUserControl

		/// <summary>
		/// Loads main list control data.
		/// </summary>
		protected override void LoadMainListControlData()
		{
			IsProcessing = true;

			// Cleared first so the list shows nothing when the criteria or manager are missing or
			// FindByCriteria returns null.
			mainListView.ItemsSource = null;

			if (_criteria != null && _generalJournalEntryManager != null)
			{
				List<GeneralJournalEntry> generalJournalEntries = _generalJournalEntryManager.FindByCriteria(_criteria);

				if (generalJournalEntries != null)
				{
					// A new ObservableCollection is built over the results so the list view gets
					// change notifications for this result set.
					mainListView.ItemsSource = new System.Collections.ObjectModel.ObservableCollection<GeneralJournalEntry>(generalJournalEntries);
				}
			}

			IsProcessing = false;
			base.LoadMainListControlData();
		}



		/// <summary>
		/// Setups the main list control.
		/// </summary>
		protected override void SetupMainListControl()
		{
			// Builds three columns in order: entry number, create date and the status description,
			// the last bound through the nested path GeneralJournalEntryStatus.Description.
			GridView gridView = new GridView();
			gridView.AllowsColumnReorder = true;

			gridView.Columns.Clear();
			int columnIndex = 0;

			GridViewColumn column = Setup.AddListViewTextColumn(ColumnMode.General, LorraniaGUILanguage.GetGUIText("Common", "GeneralJournalEntryNumber"), TextAlignment.Center, "GeneralJournalEntryNumber", TextAlignment.Left, null, double.NaN);
			gridView.Columns.Insert(columnIndex, column);
			columnIndex++;

			column = Setup.AddListViewDateColumn(ColumnMode.General, LorraniaGUILanguage.GetGUIText("Common", "CreateDate"), TextAlignment.Center, "CreateDate", TextAlignment.Right, null, double.NaN);
			gridView.Columns.Insert(columnIndex, column);
			columnIndex++;

			column = Setup.AddListViewTextColumn(ColumnMode.General, LorraniaGUILanguage.GetGUIText("Common", "Status"), TextAlignment.Center, "GeneralJournalEntryStatus.Description", TextAlignment.Left, null, double.NaN);
			gridView.Columns.Insert(columnIndex, column);
			columnIndex++;

			mainListView.View = gridView;

		}
		/// <summary>
		/// Setups controls.
		/// </summary>
		protected override void SetupControls()
		{
			// Search controls are set up first so _criteria exists, then the lines grid is filled
			// for whatever entry is loaded.
			SetupSearchControls();

			LoadGeneralJournalEntryLinesDataGridData();
		}

		/// <summary>
		/// Setups the search controls.
		/// </summary>
		protected override void SetupSearchControls()
		{
			IsProcessing = true;

			_criteria = new GeneralJournalEntrySearchCriteria();
			// The default status filter is the first cached status whose code is "002";
			// FirstOrDefault leaves it null when no such status is cached.
			_criteria.GeneralJournalEntryStatus = CachedData.GeneralJournalEntryStatusList.Where(delegate(GeneralJournalEntryStatus generalJournalEntryStatus1) { return generalJournalEntryStatus1.Code == "002"; }).FirstOrDefault();

			// Set while IsProcessing is true so the SelectionChanged handler does not write the
			// same value back into the criteria.
			searchGeneralJournalEntryStatusComboBox.SelectedItem = _criteria.GeneralJournalEntryStatus;

			IsProcessing = false;
		}

		/// <summary>
		/// Loads the general journal entry lines data grid data.
		/// </summary>
		private void LoadGeneralJournalEntryLinesDataGridData()
		{
			IsProcessing = true;

			generalJournalEntryLinesDataGrid.ItemsSource = null;

			// With no entry loaded the grid stays empty, but its columns are still rebuilt below.
			if (GeneralJournalEntry != null)
			{
				List<GeneralJournalEntryLine> generalJournalEntryLines = _generalJournalEntryLineManager.FindByGeneralJournalEntryId(GeneralJournalEntry.Id);

				if (generalJournalEntryLines != null)
				{
					// The fetched lines replace the entry's list; if the finder returns null the
					// existing list is kept instead.
					GeneralJournalEntry.GeneralJournalEntryLineList = new System.Collections.ObjectModel.ObservableCollection<GeneralJournalEntryLine>(generalJournalEntryLines);
				}

				// Ensures the grid always binds to a non-null collection, e.g. an entry whose
				// lines were never loaded and whose finder returned null gets an empty list.
				if (GeneralJournalEntry.GeneralJournalEntryLineList == null)
				{
					GeneralJournalEntry.GeneralJournalEntryLineList = new System.Collections.ObjectModel.ObservableCollection<GeneralJournalEntryLine>();
				}

				// The grid is bound to the entry's own collection, so adding to or removing from
				// that list on the entry shows up in the grid.
				generalJournalEntryLinesDataGrid.ItemsSource = GeneralJournalEntry.GeneralJournalEntryLineList;
			}

			// Columns are rebuilt on every load so their editability follows the current _mode.
			SetupGeneralJournalEntryLinesDataGrid();

			IsProcessing = false;
		}

		/// <summary>
		/// Setups the general journal entry lines data grid.
		/// </summary>
		private void SetupGeneralJournalEntryLinesDataGrid()
		{
			// Clearing first lets this method run repeatedly, for example from Edit() after the
			// mode changes, without duplicating columns.
			generalJournalEntryLinesDataGrid.Columns.Clear();

			int columnIndex = 0;


			LorraniaDataGridTextColumn textColumn = new LorraniaDataGridTextColumn();
			textColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Account"));
			textColumn.ColumnMode = ColumnMode.General;
			// The account column is read-only in every mode.
			textColumn.Binding = new Binding("GeneralLedgerAccount.AccountNumberAndDescription");
			textColumn.Width = DataGridLength.Auto;

            generalJournalEntryLinesDataGrid.Columns.Insert(columnIndex, textColumn);
            columnIndex++;

            LorraniaDataGridStandardCurrencyColumn decimalColumn = new LorraniaDataGridStandardCurrencyColumn();
            decimalColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DebitAmount"));
            // Debit, credit, memo and billable columns are editable only outside View mode.
            decimalColumn.ColumnMode = (_mode == FileMode.View) ? ColumnMode.General : ColumnMode.Editable;
            decimalColumn.Binding = new Binding("DebitAmount");
            decimalColumn.Width = DataGridLength.Auto;

            generalJournalEntryLinesDataGrid.Columns.Insert(columnIndex, decimalColumn);
            columnIndex++;

            decimalColumn = new LorraniaDataGridStandardCurrencyColumn();
            decimalColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CreditAmount"));
            decimalColumn.ColumnMode = (_mode == FileMode.View) ? ColumnMode.General : ColumnMode.Editable;
            decimalColumn.Binding = new Binding("CreditAmount");
            decimalColumn.Width = DataGridLength.Auto;

            generalJournalEntryLinesDataGrid.Columns.Insert(columnIndex, decimalColumn);
            columnIndex++;

            textColumn = new LorraniaDataGridTextColumn();
            textColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Memo"));
            textColumn.ColumnMode = (_mode == FileMode.View) ? ColumnMode.General : ColumnMode.Editable;
            textColumn.Binding = new Binding("Memo");
            textColumn.Width = DataGridLength.Auto;

            generalJournalEntryLinesDataGrid.Columns.Insert(columnIndex, textColumn);
            columnIndex++;

            textColumn = new LorraniaDataGridTextColumn();
            textColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Name"));
            textColumn.ColumnMode = ColumnMode.General;
            Binding nameBinding = new Binding("Name");
            nameBinding.Mode = BindingMode.OneWay; // Avoid always say property changed is null.
            textColumn.Binding = nameBinding;
            textColumn.Width = DataGridLength.Auto;

            generalJournalEntryLinesDataGrid.Columns.Insert(columnIndex, textColumn);
            columnIndex++;

            LorraniaDataGridCheckBoxColumn checkBoxColumn = new LorraniaDataGridCheckBoxColumn();
            checkBoxColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Billable"));
            checkBoxColumn.ColumnMode = (_mode == FileMode.View) ? ColumnMode.General : ColumnMode.Editable;
            checkBoxColumn.Binding = new Binding("Billable");
            checkBoxColumn.Width = DataGridLength.Auto;

            generalJournalEntryLinesDataGrid.Columns.Insert(columnIndex, checkBoxColumn);
            columnIndex++;



            // In Edit mode the grid's add, modify and delete buttons each need their privilege and
            // a status other than "003", the code Post assigns; a null status hides all three.
            if (_mode == FileMode.Edit)
            {
                bool showButton = false;

                if (GeneralJournalEntry.GeneralJournalEntryStatus != null)
                {
                    showButton = (GeneralJournalEntry.GeneralJournalEntryStatus.Code != "003");
                }

                generalJournalEntryLinesDataGrid.ShowButtons((MaintenancePermission.AddPrivilege ?? false) && showButton, (MaintenancePermission.ModifyPrivilege ?? false) && showButton, (MaintenancePermission.DeletePrivilege ?? false) && showButton);
            }
            else
            {
                // In View mode only the modify button shows; EditLine then opens the line dialog
                // in View mode because it passes _mode on.
                generalJournalEntryLinesDataGrid.ShowButtons(false, true, false);
            }

            // User preferences are applied after all columns exist.
            generalJournalEntryLinesDataGrid.LoadUserPreferences();
        }

		/// <summary>
		/// Loads cached controls data.
		/// </summary>
		protected override void LoadCachedControlsData()
		{
			LoadSearchGeneralJournalEntryStatusComboBoxData();
		}
		#endregion

		#region Search

		/// <summary>
		/// Loads the search General Journal Entry Status combo box data.
		/// </summary>
		private void LoadSearchGeneralJournalEntryStatusComboBoxData()
		{
			IsProcessing = true;

			// The combo box is filled from the cached status list, sorted by Description and shows
			// Description as its text.
			GenericUtil<GeneralJournalEntryStatus>.LoadComboBoxCachedData(CachedData.GeneralJournalEntryStatusList, searchGeneralJournalEntryStatusComboBox);

			searchGeneralJournalEntryStatusComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
            searchGeneralJournalEntryStatusComboBox.DisplayMemberPath = "Description";

			IsProcessing = false;
		}

		/// <summary>
		/// Sets the cached controls.
		/// </summary>
		protected override void SetCachedControls()
		{
			IsProcessing = true;

			// Needs _criteria to have been created by SetupSearchControls; IsProcessing keeps the
			// SelectionChanged handler from reacting to this assignment.
			searchGeneralJournalEntryStatusComboBox.SelectedItem = _criteria.GeneralJournalEntryStatus;

			IsProcessing = false;
		}

		/// <summary>
		/// Handles the SelectionChanged event of the searchGeneralJournalEntryStatusComboBox control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.Controls.SelectionChangedEventArgs"/> instance containing the event data.</param>
		private void SearchGeneralJournalEntryStatusComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Programmatic changes made while IsProcessing is true are ignored.
			if (IsProcessing)
			{
				return;
			}

			_criteria.GeneralJournalEntryStatus = searchGeneralJournalEntryStatusComboBox.SelectedItem as GeneralJournalEntryStatus;
		}

		/// <summary>
		/// Handles the StartDateChanged event of the searchDateRangePicker control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.RoutedPropertyChangedEventArgs&lt;System.Object&gt;"/> instance containing the event data.</param>
		private void SearchDateRangePicker_StartDateChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			if (IsProcessing)
			{
				return;
			}

			// A cleared picker leaves the criteria's earlier value here; CorrectSearchData resets
			// the criteria before searching anyway.
			if (searchDateRangePicker.StartDate != null)
			{
				_criteria.DateRangeFrom = new DateTime?(searchDateRangePicker.StartDate.Value);
			}
		}

		/// <summary>
		/// Handles the EndDateChanged event of the searchDateRangePicker control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.RoutedPropertyChangedEventArgs&lt;System.Object&gt;"/> instance containing the event data.</param>
		private void SearchDateRangePicker_EndDateChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			if (IsProcessing)
			{
				return;
			}

			if (searchDateRangePicker.EndDate != null)
			{
				// The stored upper bound is the day after the picked end date, e.g. picking day N
				// stores day N+1 at midnight.
				_criteria.DateRangeTo = new DateTime?(searchDateRangePicker.EndDate.Value.AddDays(1));
			}
		}

		private void SearchButton_Click(object sender, RoutedEventArgs e)
		{
			Search();
		}


		/// <summary>
		/// Searches this instance.
		/// </summary>
		public void Search()
		{
			// Criteria are rebuilt from the controls first, then both dates are required before
			// the list is reloaded; a failed validation leaves the list as it was.
			CorrectSearchData();

			if (ValidateSearchData())
			{
				LoadMainListControlData();
			}
		}

		/// <summary>
		/// Corrects the search data.
		/// </summary>
		protected virtual void CorrectSearchData()
		{
			// ResetAll clears every field first so a value from an earlier search cannot carry
			// over into this one.
			_criteria.ResetAll();

			_criteria.GeneralJournalEntryStatus = searchGeneralJournalEntryStatusComboBox.SelectedItem as GeneralJournalEntryStatus;

			if (searchDateRangePicker.StartDate != null)
			{
				_criteria.DateRangeFrom = new DateTime?(searchDateRangePicker.StartDate.Value);
			}
			if (searchDateRangePicker.EndDate != null)
			{
				_criteria.DateRangeTo = new DateTime?(searchDateRangePicker.EndDate.Value.AddDays(1));
			}
			// Reversed ranges are swapped. Example: start day 20 and end day 5 give From = 20 and
			// To = 6 (end plus one day); since 6 < 20 they swap to From = 6, To = 20.
			if ((_criteria.DateRangeTo.HasValue && _criteria.DateRangeFrom.HasValue) && _criteria.DateRangeTo < _criteria.DateRangeFrom)
			{
				DateTime swapDate = _criteria.DateRangeTo.Value;
				_criteria.DateRangeTo = _criteria.DateRangeFrom;
				_criteria.DateRangeFrom = swapDate;
			}
		}

		/// <summary>
		/// Validates the search data.
		/// </summary>
		/// <returns>True if success</returns>
		protected virtual bool ValidateSearchData()
		{
			// Checks the pickers rather than the criteria, so either blank date stops the search
			// with an error message.
			if (searchDateRangePicker.StartDate == null)
			{
				Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "FromDateBlankValidationDialogMessage"));

				return false;
			}

			if (searchDateRangePicker.EndDate == null)
			{
				Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "ToDateBlankValidationDialogMessage"));

				return false;
			}

			return true;
		}

		#endregion

		#region Add New

		/// <summary>
		/// Creates the data.
		/// </summary>
		protected override void CreateData()
		{
			// The new entry is created by AccountingParameter for the user's current division.
			GeneralJournalEntry = AccountingParameter.CreateGeneralJournalEntry(UserContext.CurrentDivision);
		}

		/// <summary>
		/// Sets the data binding.
		/// </summary>
		protected override void SetBinding()
		{
			// Debit and credit boxes show the entry's DebitAmount and CreditAmount totals, the
			// same values ValidatePostData compares before posting.
			generalJournalEntryStatusTextBox.SetBinding(TextBox.TextProperty, "GeneralJournalEntryStatus.Description");
			createDateDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "CreateDate");
			generalJournalEntryNumberTextBox.SetBinding(TextBox.TextProperty, "GeneralJournalEntryNumber");
			debitAmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "DebitAmount");
			creditAmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "CreditAmount");
		}

		/// <summary>
		/// Sets the controls status.
		/// </summary>
		protected override void SetControlsStatus()
		{
			// The create date is editable only in Edit mode with the modify privilege and a status
			// other than "003"; no entry, View mode or a null status disables it.
			if (GeneralJournalEntry != null)
			{
                if (_mode == FileMode.View)
                {
                    createDateDatePicker.IsEnabled = false;
                }
                else
                {
                    bool showButton = false;

                    if (GeneralJournalEntry.GeneralJournalEntryStatus != null)
                    {
                        showButton = (GeneralJournalEntry.GeneralJournalEntryStatus.Code != "003");
                    }

                    createDateDatePicker.IsEnabled = (MaintenancePermission.ModifyPrivilege ?? false) && showButton;
                }
			}
			else
			{
				createDateDatePicker.IsEnabled = false;
			}
		}

		/// <summary>
		/// Sets the main buttons status.
		/// </summary>
		protected override void SetMainButtonsStatus()
		{
            // The New button depends only on the add privilege, whether or not an entry is loaded.
            newButton.IsEnabled = (MaintenancePermission.AddPrivilege ?? false);

			if (GeneralJournalEntry != null)
			{
				bool showButton = false;
				if (GeneralJournalEntry.GeneralJournalEntryStatus != null)
				{
					showButton = (GeneralJournalEntry.GeneralJournalEntryStatus.Code != "003");
				}

				// In View mode, Edit needs the modify privilege and a status other than "003";
				// Post needs the post permission and the same status rule; save, delete and reset
				// are off.
				if (_mode == FileMode.View)
				{
                    editButton.IsEnabled = (MaintenancePermission.ModifyPrivilege ?? false) && showButton;
					saveButton.IsEnabled = false;
					deleteButton.IsEnabled = false;
					resetButton.IsEnabled = false;

                    if ((_generalJournalEntryPermissions.GeneralJournalEntryPostGeneralJournalEntry.AccessPrivilege ?? false) && showButton != false)
                    {
                        postButton.IsEnabled = true;
                    }
                    else
                    {
                        postButton.IsEnabled = false;
                    }
					printButton.IsEnabled = false;
				}
				else
				{
					editButton.IsEnabled = false;
					// In Edit mode Save is enabled only when IsEdit reports pending changes.
					if (IsEdit)
					{
                        saveButton.IsEnabled = true;
					}
					else
					{
						saveButton.IsEnabled = false;
					}

                    // Delete in Edit mode depends only on the delete privilege, not on the status.
                    deleteButton.IsEnabled = (MaintenancePermission.DeletePrivilege ?? false);
					resetButton.IsEnabled = true;
					postButton.IsEnabled = false;
				}
				// Runs after both branches, so Print ends up enabled whenever an entry is loaded,
				// including in View mode.
				printButton.IsEnabled = true;
			}
			else
			{
				editButton.IsEnabled = false;
				saveButton.IsEnabled = false;
				deleteButton.IsEnabled = false;
				resetButton.IsEnabled = false;
				postButton.IsEnabled = false;
				printButton.IsEnabled = false;
			}
		}

		/// <summary>
		/// Loads the controls data for create new data.
		/// </summary>
		protected override void LoadControlsDataForCreateNew()
		{
			// A new entry has no original status, so SaveData logs no status change for it.
			_originalStatus = null;
			_activityLogs = new List<ActivityLog>();

			LoadGeneralJournalEntryLinesDataGridData();
		}

		/// <summary>
		/// Setups the controls for create new data.
		/// </summary>
		protected override void SetupControlsForCreateNew()
		{
			// A new entry goes straight into Edit, which locks it by its Id and switches to Edit
			// mode, before its totals are recalculated.
			Edit();

			RecalculateGeneralJournalEntry();
		}

		/// <summary>
		/// Recalculates the general journal entry.
		/// </summary>
		private void RecalculateGeneralJournalEntry()
		{
			// IsProcessing is raised while Recalculate updates the bound totals so change handlers
			// ignore those updates.
			IsProcessing = true;

			GeneralJournalEntry.Recalculate();

			IsProcessing = false;
		}
		#endregion

		#region Save

		/// <summary>
		/// Validates the save data.
		/// </summary>
		/// <returns>True if success</returns>
		protected override bool ValidateSaveData()
		{
			return true;
		}

		/// <summary>
		/// Corrects the save data.
		/// </summary>
		protected override void CorrectSaveData()
		{
			// For a stored entry, lines are linked to a fresh copy from FindById instead of the
			// working object; a new entry links its lines to the working object itself.
			GeneralJournalEntry generalJournalEntry = GeneralJournalEntry;

			if (!GeneralJournalEntry.IsNew)
			{
				generalJournalEntry = _generalJournalEntryManager.FindById(GeneralJournalEntry.Id);
			}

			int count = GeneralJournalEntry.GeneralJournalEntryLineList.Count;
			for (int i = 0; i < count; i++)
			{
				GeneralJournalEntryLine generalJournalEntryLine = GeneralJournalEntry.GeneralJournalEntryLineList[i];

				// Only lines without a parent are linked and marked changed; lines that already
				// have one are left as they are.
				if (generalJournalEntryLine.GeneralJournalEntry == null)
				{
					generalJournalEntryLine.GeneralJournalEntry = generalJournalEntry;
					generalJournalEntryLine.IsChanged = true;
				}
			}
		}

		/// <summary>
		/// Saves the data.
		/// </summary>
		/// <returns>True if success</returns>
		protected override bool SaveData()
		{
			if (GeneralJournalEntry != null)
			{
				// Captured before saving, so the creation log below follows the state the entry
				// had going in.
				bool isNew = GeneralJournalEntry.IsNew;

				// Logs a status change when the entry had an original status and its code now
				// differs, e.g. posting an entry opened in another status adds this log after the
				// one Post added.
				if (_originalStatus != null && _originalStatus.Code != GeneralJournalEntry.GeneralJournalEntryStatus.Code)
				{
					_activityLogs.Add(LogActivity.CreatedBasicLog("106", GeneralJournalEntry.GeneralJournalEntryStatus.Description, _originalStatus.Description, string.Empty));
				}

				IsProcessing = true;

				try
				{
					// On failure the error text is shown, IsProcessing is cleared and false is
					// returned; logs gathered so far stay in _activityLogs.
					AccountingParameter.SaveGeneralJournalEntry(GeneralJournalEntry);
				}
				catch (Exception ex)
				{
					Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("GeneralJournalEntryMaintenance", "UnableSaveGeneralJournalEntryErrorDialogMessage", ex.ToString()));
					IsProcessing = false;

					return false;
				}

				if (isNew)
				{
					// The creation log is built after the save and records the entry Id as text.
					_activityLogs.Add(LogActivity.CreatedBasicLog("104", GeneralJournalEntry.Id.ToString(), string.Empty, string.Empty));
				}

				if (_activityLogs.Count > 0)
				{
					// Writes the pending entry logs, each tagged with the entry Id and no line.
					CreateLineActivityLogs(_activityLogs, null);
				}

				IsEdit = false;
				IsProcessing = false;
			}

			return true;
		}
		/// <summary>
		/// Create Activity Logs For Details
		/// </summary>
		/// <param name="logs">The activity logs to save.</param>
		/// <param name="generalJournalEntryApply">The general journal entry line the logs belong to, if any.</param>
		private void CreateLineActivityLogs(List<ActivityLog> logs, GeneralJournalEntryLine generalJournalEntryApply)
		{
			// Every log gets the entry Id; the line key is set only when a line is passed in, as
			// AddLine and EditLine do.
			for (int i = 0; i < logs.Count; i++)
			{
				logs[i].GeneralJournalEntryFK = GeneralJournalEntry.Id;
				if (generalJournalEntryApply != null)
				{
					logs[i].GeneralJournalEntryLineFK = generalJournalEntryApply.Id;
				}
			}
			// A failure to store logs only shows a message; callers carry on as if it succeeded.
			try
			{
				LogActivity.SaveActivityLogs(logs);
			}
			catch (Exception ex)
			{
				Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveActivityLogsErrorDialogMessage", ex.ToString()));
			}
		}
		#endregion

		#region Delete

		/// <summary>
		/// Confirms the delete.
		/// </summary>
		/// <returns>True if success</returns>
		protected override bool ConfirmDelete()
		{
			// Returns the user's answer; the delete goes ahead only if it is true.
			return Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("GeneralJournalEntryMaintenance", "DeleteGeneralJournalEntryConfirmationDialogMessage"));
		}

		/// <summary>
		/// Deletes the data.
		/// </summary>
		/// <returns>True if success</returns>
		protected override bool DeleteData()
		{
			// The delete log is added before the delete is attempted, so it remains in the list if
			// the delete fails.
			_activityLogs.Add(LogActivity.CreatedBasicLog("105", string.Empty, string.Empty, string.Empty));

			if (GeneralJournalEntry != null)
			{
				IsProcessing = true;

				try
				{
					AccountingParameter.DeleteGeneralJournalEntry(GeneralJournalEntry);
				}
				catch (Exception ex)
				{
					Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("GeneralJournalEntryMaintenance", "UnableDeleteGeneralJournalEntryErrorDialogMessage", ex.ToString()));
					IsProcessing = false;

					return false;
				}

				IsEdit = false;
				IsProcessing = false;
			}

			// Pending logs are written after a successful delete, and also when no entry was
			// loaded.
			if (_activityLogs.Count > 0)
			{
				CreateLineActivityLogs(_activityLogs, null);
			}

			return true;
		}
		#endregion

		#region Activity Log

		private void EditButton_Click(object sender, RoutedEventArgs e)
		{
			Edit();
		}

		/// <summary>
		/// Editing first needs the file lock kept under code "008" and the entry Id. With no lock
		/// one is taken; a lock held by this user is reused.
		/// </summary>
		private void Edit()
		{
			if (GeneralJournalEntry == null)
			{
				return;
			}

			LockedFile = LockFile.FindLockedFile("008", GeneralJournalEntry.Id);

			if (LockedFile == null)
			{
				LockedFile = LockFile.LockAFile("008", UserContext, GeneralJournalEntry.Id);
			}
			else
			{
				// For another user's lock, a user with the unlock permission may confirm taking it
				// over (the lock is deleted and retaken); declining, or lacking the permission,
				// leaves the screen unchanged.
				if (LockedFile.User.Id != UserContext.CurrentUser.Id)
				{
					string showLockMessage = LorraniaGUILanguage.GetGUIText("Common", "ShowLockedUserPartOneDialogMessage");
					showLockMessage += LockedFile.User.FullName;

					if (_generalJournalEntryPermissions.GeneralJournalEntryUnlockGeneralJournalEntry.AccessPrivilege ?? false)
					{
						showLockMessage += LorraniaGUILanguage.GetGUIText("Common", "ShowLockedUserPartFourDialogMessage");
						bool showMessage = Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(showLockMessage);

						if (showMessage)
						{
							LockFile.DeleteALockedFile(LockedFile);
							LockedFile = LockFile.LockAFile("008", UserContext, GeneralJournalEntry.Id);
						}
						else
						{
							return;
						}
					}
					else
					{
						showLockMessage += LorraniaGUILanguage.GetGUIText("Common", "ShowLockedUserPartThreeDialogMessage");
						Lorrania.Client.UIManager.UIManager.ShowInformationMessageBox(showLockMessage);

						return;
					}
				}
			}

			// Only after the lock is settled does the screen switch to Edit mode and rebuild the
			// grid columns as editable.
			_mode = FileMode.Edit;

			IsProcessing = true;

			// The selected row index is saved, cleared while the columns are rebuilt and then
			// restored, with IsProcessing keeping SelectionChanged quiet.
			GeneralJournalEntryLine generalJournalEntryLine = generalJournalEntryLinesDataGrid.SelectedItem as GeneralJournalEntryLine;
			int index = generalJournalEntryLinesDataGrid.Items.IndexOf(generalJournalEntryLine);
			generalJournalEntryLinesDataGrid.SelectedIndex = -1;

			SetupGeneralJournalEntryLinesDataGrid();
			generalJournalEntryLinesDataGrid.SelectedIndex = index;
			
			IsProcessing = false;

			// Control and button states are refreshed afterwards to reflect the new Edit mode.
			SetControlsStatus();
			SetMainButtonsStatus();
		}

		/// <summary>
		/// Gets the data.
		/// </summary>
		/// <param name="existData">The exist data.</param>
		/// <returns>The general journal entry reloaded from the data store.</returns>
		protected override BusinessEntityBase GetData(BusinessEntityBase existData)
		{
			// Reloads the entry by Id; returns null when the argument is not a journal entry or
			// the manager is not yet set.
			BusinessEntityBase result = null;

			GeneralJournalEntry generalGeneralJournalEntry = existData as GeneralJournalEntry;

			if (generalGeneralJournalEntry != null && _generalJournalEntryManager != null)
			{
				GeneralJournalEntry generalJournalEntry = _generalJournalEntryManager.FindById(generalGeneralJournalEntry.Id);

				result = generalJournalEntry;
			}

			return result;
		}

		/// <summary>
		/// Loads the controls data for open exist data.
		/// </summary>
		protected override void LoadControlsDataForOpenExist()
		{
			// Opening an existing entry always starts in View mode; Edit() must be called to
			// change it.
			_mode = FileMode.View;

			if (GeneralJournalEntry != null && GeneralJournalEntry.GeneralJournalEntryStatus != null)
			{
				// The original status is the cached status with the same code, kept for the
				// status-change check in SaveData.
				_originalStatus = CachedData.GeneralJournalEntryStatusList.Where(delegate(GeneralJournalEntryStatus generalJournalEntryStatus1) { return generalJournalEntryStatus1.Code == GeneralJournalEntry.GeneralJournalEntryStatus.Code; }).FirstOrDefault();
			}

			_activityLogs = new List<ActivityLog>();

			LoadGeneralJournalEntryLinesDataGridData();
		}

		/// <summary>
		/// Setups the controls for open exist data.
		/// </summary>
		protected override void SetupControlsForOpenExist()
		{
			// Totals are recalculated, then the first line is selected if there is one and
			// recorded directly, since the selection handler skips it during IsProcessing.
			RecalculateGeneralJournalEntry();

			IsProcessing = true;

			generalJournalEntryLinesDataGrid.SelectedIndex = -1;

			if (generalJournalEntryLinesDataGrid.Items.Count > 0)
			{
				generalJournalEntryLinesDataGrid.SelectedIndex = 0;
			}

			_generalJournalEntryLine = generalJournalEntryLinesDataGrid.SelectedItem as GeneralJournalEntryLine;

			IsProcessing = false;

			base.SetupControlsForOpenExist();
		}

		private void PostButton_Click(object sender, RoutedEventArgs e)
		{
			Post();
		}

		/// <summary>
		/// Posting needs a loaded entry, the user's confirmation and balanced totals, checked in
		/// that order.
		/// </summary>
		private void Post()
		{
			if (GeneralJournalEntry == null)
			{
				return;
			}

			if (ConfirmPost() && ValidatePostData())
			{
				// An existing post date is kept; only a missing one is set to today.
				if (!GeneralJournalEntry.PostDate.HasValue)
				{
					GeneralJournalEntry.PostDate = new DateTime?(DateTime.Today);
				}

				// Sets the status to the cached status with code "003" (null if none is cached),
				// flags the entry changed, logs the post and saves it.
				GeneralJournalEntry.GeneralJournalEntryStatus = CachedData.GeneralJournalEntryStatusList.Where(delegate(GeneralJournalEntryStatus generalJournalEntryStatus1) { return generalJournalEntryStatus1.Code == "003"; }).FirstOrDefault();
				GeneralJournalEntry.IsChanged = true;

				_activityLogs.Add(LogActivity.CreatedBasicLog("109", string.Empty, string.Empty, string.Empty));

				Save();
			}
		}

		/// <summary>
		/// Confirms the post.
		/// </summary>
		/// <returns>True if success</returns>
		private bool ConfirmPost()
		{
			return Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("GeneralJournalEntryMaintenance", "PostGeneralJournalEntryConfirmationDialogMessage"));
		}

		/// <summary>
		/// Validates the post data.
		/// </summary>
		/// <returns>True if success</returns>
		private bool ValidatePostData()
		{
			// Debit and credit totals must match exactly, e.g. 100 against 90 shows the
			// not-balanced error and focuses the grid.
			if (GeneralJournalEntry.DebitAmount != GeneralJournalEntry.CreditAmount)
			{
				Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NotBalanceValidationDialogMessage"));
				generalJournalEntryLinesDataGrid.Focus();

				return false;
			}

			return true;
		}
		#endregion

		#endregion

		/// <summary>
		/// Only user-made selections update the current line and buttons; programmatic selections
		/// are skipped while IsProcessing is true.
		/// </summary>
		private void GeneralJournalEntryLinesDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (IsProcessing)
			{
				return;
			}

			_generalJournalEntryLine = generalJournalEntryLinesDataGrid.SelectedItem as GeneralJournalEntryLine;

			SetMainButtonsStatus();
		}

		#region Detail Grid

		private void GeneralJournalEntryLinesDataGrid_Add(object sender, RoutedEventArgs e)
		{
			// Marking the routed event handled keeps it from reaching further handlers that only
			// listen for unhandled events.
			e.Handled = true;

			AddLine();
		}

		/// <summary>
		/// Adds the new line.
		/// </summary>
		private void AddLine()
		{
			// The dialog returns the new line or null when cancelled; line logs come back through
			// the ref list.
			if (GeneralJournalEntry == null)
			{
				return;
			}

			List<ActivityLog> logs = new List<ActivityLog>();
			GeneralJournalEntryLine generalJournalEntryLine = UIManager.UIManager.ShowGeneralJournalEntryLineMaintenanceDialog(null, GeneralJournalEntry, FileMode.Edit, _generalJournalEntryPermissions, ref logs);
			if (generalJournalEntryLine != null)
			{
				// The parent is linked first; for a stored entry the line is saved and reloaded at
				// once, and a failed save returns without adding it to the grid.
				CorrectSaveGeneralJournalEntryLineData(ref generalJournalEntryLine);

				if (!GeneralJournalEntry.IsNew)
				{
					if (!SaveGeneralJournalEntryLineData(ref generalJournalEntryLine))
					{
						return;
					}
				}

				if (logs.Count > 0)
				{
					// Line logs are written with the entry Id and the line's Id after any save
					// above.
					CreateLineActivityLogs(logs, generalJournalEntryLine);
				}

				IsProcessing = true;

				GeneralJournalEntry.AddGeneralJournalEntryLine(generalJournalEntryLine);

				// The new line is found among the grid items to select it; if it is not found
				// IndexOf gives -1 and the selection is cleared.
				int index = generalJournalEntryLinesDataGrid.Items.IndexOf(generalJournalEntryLine);
				generalJournalEntryLinesDataGrid.SelectedIndex = index;
				_generalJournalEntryLine = generalJournalEntryLinesDataGrid.SelectedItem as GeneralJournalEntryLine;
				IsProcessing = false;

				RecalculateGeneralJournalEntry();
				SetMainButtonsStatus();
			}
		}

		/// <summary>
		/// Corrects the save general journal entry line data.
		/// </summary>
		/// <param name="generalJournalEntryLine">The general journal entry line.</param>
		private void CorrectSaveGeneralJournalEntryLineData(ref GeneralJournalEntryLine generalJournalEntryLine)
		{
			// Unlike CorrectSaveData, this always overwrites the line's parent: a fresh FindById
			// copy for a stored entry, the working object for a new one.
			GeneralJournalEntry generalJournalEntry = GeneralJournalEntry;

			if (!GeneralJournalEntry.IsNew)
			{
				generalJournalEntry = _generalJournalEntryManager.FindById(GeneralJournalEntry.Id);
			}

			generalJournalEntryLine.GeneralJournalEntry = generalJournalEntry;
		}

		/// <summary>
		/// Saves the general journal entry line data.
		/// </summary>
		/// <param name="generalJournalEntryLine">The general journal entry line.</param>
		/// <returns>True if success</returns>
		private bool SaveGeneralJournalEntryLineData(ref GeneralJournalEntryLine generalJournalEntryLine)
		{
			// A null line does nothing and returns true.
			if (generalJournalEntryLine != null)
			{
				IsProcessing = true;

				try
				{
					AccountingParameter.SaveGeneralJournalEntryLine(generalJournalEntryLine);
					// The ref parameter is replaced with the stored version from FindById, so the
					// caller adds or replaces the reloaded line.
					generalJournalEntryLine = _generalJournalEntryLineManager.FindById(generalJournalEntryLine.Id);
				}
				catch (Exception ex)
				{
					Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("GeneralJournalEntryMaintenance", "UnableSaveGeneralJournalEntryLineErrorDialogMessage", ex.ToString()));
					IsProcessing = false;

					return false;
				}

				IsProcessing = false;
			}

			return true;
		}

		private void GeneralJournalEntryLinesDataGrid_Edit(object sender, RoutedEventArgs e)
		{
			e.Handled = true;

			EditLine();
		}

		/// <summary>
		/// Edits the line.
		/// </summary>
		private void EditLine()
		{
			// Returns only when neither the access nor the modify privilege is true.
			if ((MaintenancePermission.AccessPrivilege != true) && (MaintenancePermission.ModifyPrivilege != true))
			{
				return;
			}

			List<ActivityLog> logs = new List<ActivityLog>();

            // The dialog opens in the screen's mode, lowered to View when the screen is in Edit
            // mode but the status is "003".
            FileMode status = _mode;
            if (status == FileMode.Edit && GeneralJournalEntry.GeneralJournalEntryStatus != null)
            {
                if (GeneralJournalEntry.GeneralJournalEntryStatus.Code == "003")
                {
                    status = FileMode.View;
                }
            }

            GeneralJournalEntryLine generalJournalEntryLine = UIManager.UIManager.ShowGeneralJournalEntryLineMaintenanceDialog(_generalJournalEntryLine, GeneralJournalEntry, status, _generalJournalEntryPermissions, ref logs);

			if (generalJournalEntryLine != null)
			{
				CorrectSaveGeneralJournalEntryLineData(ref generalJournalEntryLine);

				if (!GeneralJournalEntry.IsNew)
				{
					if (!SaveGeneralJournalEntryLineData(ref generalJournalEntryLine))
					{
						return;
					}
				}

				if (logs.Count > 0)
				{
					CreateLineActivityLogs(logs, generalJournalEntryLine);
				}

				IsProcessing = true;

				// The previously selected line is replaced by the returned one (the reloaded copy
				// for a stored entry), which is then reselected; CurrentItem follows the
				// selection.
				GeneralJournalEntry.ReplaceGeneralJournalEntryLine(_generalJournalEntryLine, generalJournalEntryLine);

				int index = generalJournalEntryLinesDataGrid.Items.IndexOf(generalJournalEntryLine);
				generalJournalEntryLinesDataGrid.SelectedIndex = index;
                generalJournalEntryLinesDataGrid.CurrentItem = generalJournalEntryLinesDataGrid.SelectedItem;
				_generalJournalEntryLine = generalJournalEntryLinesDataGrid.SelectedItem as GeneralJournalEntryLine;
				IsProcessing = false;

				RecalculateGeneralJournalEntry();
				SetMainButtonsStatus();
			}
		}

		private void GeneralJournalEntryLinesDataGrid_Delete(object sender, RoutedEventArgs e)
		{
			e.Handled = true;

			DeleteLine();
		}

		/// <summary>
		/// Deletes the line.
		/// </summary>
		private void DeleteLine()
		{
			// Deleting needs a selected line and a status other than "003".
			if (_generalJournalEntryLine == null)
			{
				return;
			}

            if (GeneralJournalEntry.GeneralJournalEntryStatus.Code == "003")
            {
                return;
            }

			if (ConfirmDeleteLine())
			{
				if (!ValidateDeletePurchaseOrderLineData())
				{
					return;
				}

				// The index is taken before removal so a neighbouring row can be selected
				// afterwards.
				int index = generalJournalEntryLinesDataGrid.Items.IndexOf(_generalJournalEntryLine);

				if (!GeneralJournalEntry.IsNew)
				{
					// For a stored entry the line is deleted from storage first; if that fails the
					// line stays in the grid.
					if (!DeleteGeneralJournalEntryLineData())
					{
						return;
					}
				}

				IsProcessing = true;

				// A stored entry removes the line from its list directly, while a new entry goes
				// through DeleteGeneralJournalEntryLine.
				if (!GeneralJournalEntry.IsNew)
				{
					GeneralJournalEntry.GeneralJournalEntryLineList.Remove(_generalJournalEntryLine);
				}
				else
				{
					GeneralJournalEntry.DeleteGeneralJournalEntryLine(_generalJournalEntryLine);
				}

				// Picks the row above the deleted one, e.g. deleting row 3 of 5 selects row 2,
				// deleting row 0 selects the new row 0, and deleting the only row selects nothing.
				if (generalJournalEntryLinesDataGrid.Items.Count > 0)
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

				GeneralJournalEntryLine selectedGeneralJournalEntryLine = null;
				if (index >= 0)
				{
					selectedGeneralJournalEntryLine = generalJournalEntryLinesDataGrid.Items.GetItemAt(index) as GeneralJournalEntryLine;
				}

				generalJournalEntryLinesDataGrid.SelectedItem = selectedGeneralJournalEntryLine;
				_generalJournalEntryLine = selectedGeneralJournalEntryLine;
				IsProcessing = false;

				RecalculateGeneralJournalEntry();

				// For a new entry the removal exists only in memory, so ChangeEditStatus flags
				// unsaved changes; a stored entry has already been updated, so only buttons are
				// refreshed.
				if (GeneralJournalEntry.IsNew)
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
		/// Confirms the delete line.
		/// </summary>
		/// <returns>True if success</returns>
		private bool ConfirmDeleteLine()
		{
			return Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("GeneralJournalEntryMaintenance", "DeleteGeneralJournalEntryLineConfirmationDialogMessage"));
		}

		/// <summary>
		/// Validates the delete data.
		/// </summary>
		/// <returns>True if success</returns>
		private bool ValidateDeletePurchaseOrderLineData()
		{
			// No checks; always returns true.
			return true;
		}

		/// <summary>
		/// Deletes the general journal entry line data.
		/// </summary>
		/// <returns>True if success</returns>
		private bool DeleteGeneralJournalEntryLineData()
		{
			if (_generalJournalEntryLine != null)
			{
				IsProcessing = true;

				try
				{
					// Failure shows an error and returns false, so DeleteLine keeps the line.
					AccountingParameter.DeleteGeneralJournalEntryLine(_generalJournalEntryLine);
				}
				catch (Exception ex)
				{
					Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("GeneralJournalEntryMaintenance", "UnableDeleteGeneralJournalEntryErrorDialogMessage", ex.ToString()));
					IsProcessing = false;

					return false;
				}

				IsProcessing = false;
			}

			return true;
		}

		private void GeneralJournalEntryLinesDataGrid_CellValueChanged(object sender, RoutedEventArgs e)
		{
			if (IsProcessing)
			{
				return;
			}

			// An inline cell edit marks the currently tracked line as changed and flags the screen
			// as having pending edits.
			_generalJournalEntryLine.IsChanged = true;
			ChangeEditStatus();
		}
		#endregion
	}
}
