/*
 * Runs a generic maintenance screen. One record is edited at a time, and a main list of records
 * sits beside the form. On Initialize it either creates a new record or opens an existing one,
 * through a fixed chain of overridable hooks: fetch or create the data, correct it, load the
 * controls, bind WorkingData as DataContext, log the view, set up the controls, apply defaults,
 * then refresh control and button status. The main list is held as an object that is either a
 * LorraniaListView or a LorraniaDataGrid, and each helper branches on that exact runtime type.
 * Edit events funnel into ChangeEditStatus to set IsEdit, and the save, new, select and close
 * paths then prompt, validate, correct, save and reload the list. IsProcessing is raised around
 * programmatic list and binding changes so the selection and edit handlers ignore them.
 */
using System;
using System.Collections.Generic;
using Lorrania.Client.UIManager;
using Lorrania.Services.Cache;
using Lorrania.BusinessObjects;
using Lorrania.Client.Util;
using Lorrania.Client.Security;
using Lorrania.Resources;
using Lorrania.Controls;
using Lorrania.Controls.Utilities;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace Lorrania.Client.Controls
{
	public class LorraniaMaintenanceWindowUserControl : LorraniaMaintenanceBaseControl
	{
		#region Properties 

		// Status
		private bool _isNew = false;
		/// <summary>
		/// True while the screen holds a record not yet saved. Initialize first sets it from
		/// whether EditData is null, then CreateNew sets it true and OpenExist sets it false.
		/// </summary>
		protected bool IsNew
		{
			get { return _isNew; }
			set
			{
				if (_isNew != value)
				{
					_isNew = value;
				}
			}
		}

		private int _tabSelected = -1;
		public int TabSelected
		{
			get { return _tabSelected; }
			set
			{
				if (_tabSelected != value)
				{
					_tabSelected = value;
				}
			}
		}

		// Data
		private BusinessEntityBase _editData;
		/// <summary>
		/// The record handed in before Initialize. If it is null, Initialize creates a new record.
		/// Otherwise it is passed to OpenExist as the seed for GetData, and only the fetched result
		/// is edited.
		/// </summary>
		public BusinessEntityBase EditData
		{
			get { return _editData; }
			set
			{
				if (_editData != value)
				{
					_editData = value;
				}
			}
		}

		private BusinessEntityBase _workingData;
		/// <summary>
		/// The record bound as DataContext and acted on by save, delete and reopen. The setter
		/// calls WorkingDataChanged on every assignment, even when the same reference or null is
		/// assigned again.
		/// </summary>
		protected BusinessEntityBase WorkingData
		{
			get { return _workingData; }
			set
			{
				if (_workingData != value)
				{
					_workingData = value;
				}
				WorkingDataChanged();
			}
		}

		/// <summary>
		/// Hook raised by every WorkingData assignment, including EndDeleteData setting it to the
		/// newly selected row or to null.
		/// </summary>
		protected virtual void WorkingDataChanged()
		{
		}

		// Controls
		private object _mainListControl;
		/// <summary>
		/// Held as object. The helpers compare GetType() for equality with exactly LorraniaListView
		/// or LorraniaDataGrid, so a subclass of either, or any other type, is treated as no list:
		/// count 0, index -1, null item, and selection calls do nothing.
		/// </summary>
		protected object MainListControl
		{
			get { return _mainListControl; }
			set
			{
				if (_mainListControl != value)
				{
					_mainListControl = value;
				}
			}
		}

		private string _maintenanceModuleCode = string.Empty;
		public string MaintenanceModuleCode
		{
			get { return _maintenanceModuleCode; }
			set
			{
				if (_maintenanceModuleCode != value)
				{
					_maintenanceModuleCode = value;
				}
			}
		}

		private string _maintenaceModulePermissionCode = string.Empty;
		public string MaintenanceModulePermissionCode
		{
			get { return _maintenaceModulePermissionCode; }
			set
			{
				if (_maintenaceModulePermissionCode != value)
				{
					_maintenaceModulePermissionCode = value;
				}
			}
		}

		public string HelpURL { get; set; }

		public string HelpProgram { get; set; }

		// Security
		private SecurityGroupModulePermission _maintenancePermission;
		/// <summary>
		/// Filled by LoadSecurityPermissions from the current user, division, MaintenanceModuleCode
		/// and MaintenanceModulePermissionCode. Both codes must therefore be set before that runs.
		/// </summary>
		public SecurityGroupModulePermission MaintenancePermission
		{
			get { return _maintenancePermission; }
			set
			{
				if (_maintenancePermission != value)
				{
					_maintenancePermission = value;
				}
			}
		}

		private LockedFile _lockedFile;
		/// <summary>
		/// Lock record for the open data. DeleteLockedFile re-reads it by Id before deleting it,
		/// and the screen calls that whenever it leaves or reloads a record and on close.
		/// </summary>
		public LockedFile LockedFile
		{
			get { return _lockedFile; }
			set
			{
				if (_lockedFile != value)
				{
					_lockedFile = value;
				}
			}
		}

		private int _mainListControlDeletedItemIndex = -1;
		/// <summary>
		/// Row position of WorkingData, taken by Delete before anything is removed. EndDeleteData
		/// reuses it after the reload to pick the row that slid into that place.
		/// </summary>
		protected int MainListControlDeletedItemIndex
		{
			get { return _mainListControlDeletedItemIndex; }
			set
			{
				if (_mainListControlDeletedItemIndex != value)
				{
					_mainListControlDeletedItemIndex = value;
				}
			}
		}
		#endregion

		#region Constructors

		/// <summary>
		/// Hands the current user context from UIManager to the base control, which exposes it as
		/// UserContext.
		/// </summary>
		public LorraniaMaintenanceWindowUserControl()
			: base(UIManager.UIManager.CurrentUserContext)
		{
		}

		#endregion

		#region Initialization

		/// <summary>
		/// Public entry point; it always runs the full path that opens or creates a record.
		/// </summary>
		public override void Initialize()
		{
			Initialize(true);
		}

		/// <summary>
		/// With createEdit true, control returns right after CreateNew or OpenExist, because both
		/// already end with SetControlsStatus and SetMainButtonsStatus. So the two status calls at
		/// the bottom run only on the createEdit false path.
		/// </summary>
		protected virtual void Initialize(bool createEdit)
		{
			// Update cached table and archived list
			CachedData.LoadLatestCachedTableList();

			// Computed before base.Initialize so anything it triggers sees the right IsNew. IsEdit
			// starts false so no save prompt appears before the user changes anything.
			IsNew = EditData == null;
			base.IsEdit = false;
			
			// Base class initialization
			base.Initialize();

			if (createEdit)
			{
				// Open EditData
				if (IsNew)
				{
					CreateNew();
					return;
				}
				else
				{
					// Fill variables with data
					OpenExist(EditData);
					return;
				}
			}
			else
			{
				// No record is opened here: the screen stays in a not-new, not-editing state, and
				// only the view log hook runs before the status refresh.
				IsNew = false;
				base.IsEdit = false;
				CreateAndUpdateViewLog();
			}

			// Set Controls status
			SetControlsStatus();

			// Set Main buttons status
			SetMainButtonsStatus();
		}

		#endregion

		#region Security

		protected override void LoadSecurityPermissions()
		{
			// Get Maintenance Security
			_maintenancePermission = Security.Security.GetPermission(
				UserContext.CurrentUser, UserContext.CurrentDivision,
				this.MaintenanceModuleCode, this.MaintenanceModulePermissionCode);

			// The maintenance permission is filled first, so it is already set when the base
			// permission loading runs.
			base.LoadSecurityPermissions();
		}

		#endregion Security

		#region Data

		#region Load Data

		protected override void LoadControlsData()
		{
			base.LoadControlsData();

			// The main list is filled after the base control data, so list setup can rely on
			// whatever the base loaded.
			LoadMainListControlData();
		}

		/// <summary>
		/// SetupMainListControl runs with IsProcessing raised, so selection changes caused by
		/// refilling the list return early in MainListControl_SelectionChanged instead of opening a
		/// record.
		/// </summary>
		protected virtual void LoadMainListControlData()
		{
			IsProcessing = true;

			// Load Main List Control Data
			SetupMainListControl();

			IsProcessing = false;
		}

		protected virtual void SetupMainListControl()
		{
		}

		/// <summary>
		/// Returns 0 when no list is set or its type is not recognised. EndDeleteData and Search
		/// rely on that count.
		/// </summary>
		protected virtual int GetMainListControlItemCount()
		{
			int count = 0;

			if (_mainListControl != null)
			{
				Type type = _mainListControl.GetType();

				if (type == typeof(LorraniaListView))
				{
					LorraniaListView listControl = _mainListControl as LorraniaListView;
					count = listControl.Items.Count;
				}
				else if (type == typeof(LorraniaDataGrid))
				{
					LorraniaDataGrid listControl = _mainListControl as LorraniaDataGrid;
					count = listControl.Items.Count;
				}
			}

			return count;
		}

		/// <summary>
		/// Returns -1 when no list is set, or when ItemCollection.IndexOf finds no matching item.
		/// Callers pass -1 straight to SelectMainListControlItem, which clears the selection.
		/// </summary>
		protected virtual int GetMainListControlItemIndexOf(BusinessEntityBase selectedItem)
		{
			int index = -1;

			if (_mainListControl != null)
			{
				Type type = _mainListControl.GetType();

				if (type == typeof(LorraniaListView))
				{
					LorraniaListView listControl = _mainListControl as LorraniaListView;
					index = listControl.Items.IndexOf(selectedItem);
				}
				else if (type == typeof(LorraniaDataGrid))
				{
					LorraniaDataGrid listControl = _mainListControl as LorraniaDataGrid;
					index = listControl.Items.IndexOf(selectedItem);
				}
			}

			return index;
		}

		/// <summary>
		/// Only -1 is guarded, and it returns null. Callers pass indexes that come from IndexOf or
		/// SelectedIndex. A row that is not a BusinessEntityBase also comes back null through the
		/// as cast.
		/// </summary>
		protected virtual BusinessEntityBase GetMainListControlItem(int index)
		{
			BusinessEntityBase selectedItem = null;

			if (_mainListControl != null && index != -1)
			{
				Type type = _mainListControl.GetType();

				if (type == typeof(LorraniaListView))
				{
					LorraniaListView listControl = _mainListControl as LorraniaListView;
					selectedItem = listControl.Items.GetItemAt(index) as BusinessEntityBase;
				}
				else if (type == typeof(LorraniaDataGrid))
				{
					LorraniaDataGrid listControl = _mainListControl as LorraniaDataGrid;
					selectedItem = listControl.Items.GetItemAt(index) as BusinessEntityBase;
				}
			}

			return selectedItem;
		}

		/// <summary>
		/// SelectedIndex is -1 when nothing is selected, and MainListControl_SelectionChanged then
		/// creates a new record.
		/// </summary>
		protected virtual int GetMainListControlSelectedIndex()
		{
			int index = -1;

			if (_mainListControl != null)
			{
				Type type = _mainListControl.GetType();

				if (type == typeof(LorraniaListView))
				{
					LorraniaListView listControl = _mainListControl as LorraniaListView;
					index = listControl.SelectedIndex;
				}
				else if (type == typeof(LorraniaDataGrid))
				{
					LorraniaDataGrid listControl = _mainListControl as LorraniaDataGrid;
					index = listControl.SelectedIndex;
				}
			}

			return index;
		}

		protected virtual BusinessEntityBase GetMainListControlSelectedItem()
		{
			BusinessEntityBase selectedItem = null;

			if (_mainListControl != null)
			{
				Type type = _mainListControl.GetType();

				if (type == typeof(LorraniaListView))
				{
					LorraniaListView listControl = _mainListControl as LorraniaListView;
					selectedItem = listControl.SelectedItem as BusinessEntityBase;
				}
				else if (type == typeof(LorraniaDataGrid))
				{
					LorraniaDataGrid listControl = _mainListControl as LorraniaDataGrid;
					selectedItem = listControl.SelectedItem as BusinessEntityBase;
				}
			}

			return selectedItem;
		}

		/// <summary>
		/// Setting -1 clears the selection. This method does not raise IsProcessing: callers that
		/// must not trigger a reopen wrap it themselves, while Search deliberately leaves it
		/// unwrapped.
		/// </summary>
		protected virtual void SelectMainListControlItem(int index)
		{
			if (_mainListControl != null)
			{
				Type type = _mainListControl.GetType();

				if (type == typeof(LorraniaListView))
				{
					LorraniaListView listControl = _mainListControl as LorraniaListView;
					listControl.SelectedIndex = index;
				}
				else if (type == typeof(LorraniaDataGrid))
				{
					LorraniaDataGrid listControl = _mainListControl as LorraniaDataGrid;
					listControl.SelectedIndex = index;
				}
			}
		}

		protected virtual void SelectMainListControlItem(BusinessEntityBase item)
		{
			if (_mainListControl != null)
			{
				Type type = _mainListControl.GetType();

				if (type == typeof(LorraniaListView))
				{
					LorraniaListView listControl = _mainListControl as LorraniaListView;
					listControl.SelectedItem = item;
				}
				else if (type == typeof(LorraniaDataGrid))
				{
					LorraniaDataGrid listControl = _mainListControl as LorraniaDataGrid;
					listControl.SelectedItem = item;
				}
			}
		}

		/// <summary>
		/// CreateData must set WorkingData before LoadData binds it. If it stays null, the
		/// DataContext is left cleared. IsNew and IsEdit are set only after every hook has run, and
		/// then both status refreshes use those values.
		/// </summary>
		protected virtual void CreateNew()
		{
			// Create object
			CreateData();

			// Load controls data for Create New
			LoadControlsDataForCreateNew();

			// Load Data to controls
			LoadData();

			// Create View Log
			CreateAndUpdateViewLog();

			// Setup controls for Create New
			SetupControlsForCreateNew();

			// Load Default parameters
			LoadDefaultParameters();

			IsNew = true;
			base.IsEdit = false;

			// Set controls status
			SetControlsStatus();

			// Set Main Buttons status
			SetMainButtonsStatus();
		}

		/// <summary>
		/// To create and update a View Log for a New, Open, Copy or Back event.
		/// </summary>
		protected virtual void CreateAndUpdateViewLog()
		{
		}

		protected virtual void CreateData()
		{
		}

		protected virtual void LoadControlsDataForCreateNew()
		{
		}

		/// <summary>
		/// DataContext is cleared first so that assigning the same WorkingData instance again is
		/// still a value change and the bindings re-evaluate. SetBinding runs under IsProcessing,
		/// so edit events raised by binding are ignored.
		/// </summary>
		protected virtual void LoadData()
		{
			IsProcessing = true;

            // Clear DataContext
            this.DataContext = null;

			// Set DataContext
			if (WorkingData != null)
			{
                this.DataContext = WorkingData;
			}

			// Set bindings
			SetBinding();

			IsProcessing = false;
		}

		protected virtual void SetBinding()
		{
		}

		/// <summary>
		/// Clears the list selection with -1 under IsProcessing, so the deselect does not fire a
		/// reopen through MainListControl_SelectionChanged.
		/// </summary>
		protected virtual void SetupControlsForCreateNew()
		{
			IsProcessing = true;

			// Clear Main List Control selected item
			int index = -1;
			SelectMainListControlItem(index);

			IsProcessing = false;
		}

		#endregion

		#region Open

		/// <summary>
		/// GetData turns the passed record into the one to edit. A null result falls back to
		/// CreateNew. On success WorkingData is assigned first, so every later hook works on the
		/// fetched record. The StartWatch and StopWatch pairs only time each step.
		/// </summary>
		protected virtual void OpenExist(BusinessEntityBase existData)
		{
			LorraniaDebug.StartWatch(2, "Open " + this.Name);

			LorraniaDebug.StartWatch(3, this.Name + " - GetData");
			// The base GetData returns null, so without an override every open ends in CreateNew.
			BusinessEntityBase openedData = GetData(existData);
			LorraniaDebug.StopWatch(3, this.Name + " - GetData - Total Time:");

			if (openedData != null)
			{
				WorkingData = openedData;

				LorraniaDebug.StartWatch(5, this.Name + " - CorrectOpenData");
				// Correct the display data for open
				CorrectOpenData();
				LorraniaDebug.StopWatch(5, this.Name + " - CorrectOpenData");

				// Load Controls Data for Open Exist
				LorraniaDebug.StartWatch(4, this.Name + " - LoadControlsDataForOpenExist");
				LoadControlsDataForOpenExist();
				LorraniaDebug.StopWatch(4, this.Name + " - LoadControlsDataForOpenExist - Total Time:");

				// Load Data to controls
				LorraniaDebug.StartWatch(5, this.Name + " - LoadData");
				LoadData();
				LorraniaDebug.StopWatch(5, this.Name + " - LoadData - Total Time:");

				// Create View Log
				LorraniaDebug.StartWatch(5, this.Name + " - CreateAndUpdateViewLog");
				CreateAndUpdateViewLog();
				LorraniaDebug.StopWatch(5, this.Name + " - CreateAndUpdateViewLog");

				// Setup for controls
				LorraniaDebug.StartWatch(6, this.Name + " - SetupControlsForOpenExist");
				SetupControlsForOpenExist();
				LorraniaDebug.StopWatch(6, this.Name + " - SetupControlsForOpenExist - Total Time:");

				// Load Default parameters
				LorraniaDebug.StartWatch(6, this.Name + " - LoadDefaultParameters");
				LoadDefaultParameters();
				LorraniaDebug.StopWatch(6, this.Name + " - LoadDefaultParameters - Total Time:");

				IsNew = false;
				base.IsEdit = false;

				// Set controls status
				LorraniaDebug.StartWatch(7, this.Name + " - SetControlsStatus");
				SetControlsStatus();
				LorraniaDebug.StopWatch(7, this.Name + " - SetControlsStatus - Total Time:");

				// Set Main Buttons status
				LorraniaDebug.StartWatch(8, this.Name + " - SetMainButtonsStatus");
				SetMainButtonsStatus();
				LorraniaDebug.StopWatch(8, this.Name + " - SetMainButtonsStatus - Total Time:");
			}
			else
			{
				CreateNew();
			}

			LorraniaDebug.StopWatch(2, "Open " + this.Name + " - Total Time:");
		}

		/// <summary>
		/// Default returns null, which makes OpenExist fall back to CreateNew.
		/// </summary>
		protected virtual BusinessEntityBase GetData(BusinessEntityBase existData)
		{
			BusinessEntityBase workingData = null;

			return workingData;
		}

		protected virtual void CorrectOpenData()
		{
		}

		protected virtual void LoadControlsDataForOpenExist()
		{
		}

		/// <summary>
		/// Selects the list row matching WorkingData under IsProcessing. If the record is not in
		/// the list, the index is -1 and the selection is cleared.
		/// </summary>
		protected virtual void SetupControlsForOpenExist()
		{
			IsProcessing = true;

			// Select selected item in Data Grid
			int index = GetMainListControlItemIndexOf(WorkingData);

			SelectMainListControlItem(index);

			IsProcessing = false;
		}

		protected virtual void LoadDefaultParameters()
		{
		}

		#endregion

		#region Close

		/// <summary>
		/// Closing is refused only when the user agrees to save and then validation or SaveData
		/// fails. Declining the prompt closes without saving. DeleteLockedFile runs whatever the
		/// result, even when closing is refused.
		/// </summary>
		protected override bool CanClose()
		{
			bool result = true;

			if (IsEdit && ConfirmSave())
			{
				if (ValidateSaveData())
				{
					// Correct data before saving
					CorrectSaveData();

					if (SaveData())
					{
						EndSaveData();
					}
					else
					{
						result = false;
					}
				}
				else
				{
					result = false;
				}
			}

			DeleteLockedFile();

			return result;
		}

		#endregion

		#region Save

		protected virtual bool ConfirmSave()
		{
			// Returns the user's answer, and every caller treats true as "save first".
			return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "SaveConfirmationDialogMessage"));
		}

		/// <summary>
		/// Default accepts everything. A false result stops the save in CanClose, New, Save and
		/// selection changes, and stops Copy when editing.
		/// </summary>
		protected virtual bool ValidateSaveData()
		{
			bool result = true;

			return result;
		}

		protected virtual void CorrectSaveData()
		{
		}

		protected virtual bool SaveData()
		{
			return true;
		}

		/// <summary>
		/// Reloads the list, then reselects WorkingData by IndexOf under IsProcessing. If the
		/// reloaded list lacks a matching item, the index is -1 and the selection is cleared.
		/// </summary>
		protected virtual void EndSaveData()
		{
			// Load Main List Control Data
			LoadMainListControlData();
			int index = GetMainListControlItemIndexOf(WorkingData);

			IsProcessing = true;
			SelectMainListControlItem(index);
			IsProcessing = false;
		}

		#endregion

		#region DeleteLockedFile

		/// <summary>
		/// A null LockedFile means there is no lock to release.
		/// </summary>
		protected virtual void DeleteLockedFile()
		{
			if (LockedFile == null)
			{
				return;
			}

			// After this re-read, LockedFile holds whatever FindById returned. When the lock no
			// longer exists, it becomes null and nothing is deleted.
			LockedFile = LockFile.FindById(LockedFile.Id);

			if (LockedFile != null)
			{
				LockFile.DeleteALockedFile(LockedFile);
			}
		}

		#endregion

		#endregion Data

		#region Event Actions

		#region Main Buttons Clicked

		protected virtual void NewButton_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			New();
		}

		/// <summary>
		/// When editing: Yes saves and opens a new record only if validation and SaveData succeed,
		/// otherwise it stays on the current record. No discards through CancelSaveData and creates
		/// the new record. When not editing, the new record is created at once.
		/// </summary>
		protected virtual void New()
		{
			if (IsEdit)
			{
				if (ConfirmSave())
				{
					if (ValidateSaveData())
					{
						CorrectSaveData();

						if (SaveData())
						{
							EndSaveData();
							CreateNew();
						}
					}
				}
				else
				{
					CancelSaveData();
					CreateNew();
				}
			}
			else
			{
				// Create a new
				CreateNew();
			}
		}

		protected virtual void HelpButton_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			// Help is looked up by MaintenanceModuleCode.
			UIManager.UIManager.ShowTrainingHelpWindow(MaintenanceModuleCode);
		}

		protected virtual void NotificationsButton_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			Notifications();
		}

		protected virtual void Notifications()
		{
		}

		protected virtual void CancelSaveData()
		{
		}

		protected virtual void SaveButton_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			Save();
		}

		/// <summary>
		/// Save does not check IsEdit or prompt. If validation fails, nothing else happens and the
		/// bindings stay intact.
		/// </summary>
		protected virtual void Save()
		{
			LorraniaDebug.StartWatch(2, "-- SaveButton clicked");

			if (ValidateSaveData())
			{
				// Correct the data before save
				CorrectSaveData();

				// Combo SelectedItem bindings are removed before SaveData runs. They are rebuilt
				// later through OpenExist, LoadData and SetBinding, after success or after
				// ResetData.
				ClearBindings();

				if (SaveData())
				{
					EndSaveData();

					DeleteLockedFile();

					// Reload saved working data to ensure correct data saved
					OpenExist(WorkingData);
				}
				else
				{
					// A failed save discards the edits by reopening WorkingData.
					ResetData();
					RefreshCachedControlsData();
				}

				// Runs after either outcome, so on failure RefreshCachedControlsData is called
				// twice.
				RefreshCachedControlsData();
			}
		}

		/// <summary>
		/// Handles four combo kinds. The Adv and AdvSearchable variants expose their inner
		/// ComboBox, and that is where the binding is cleared. IsProcessing is raised so that
		/// selection changes caused by unbinding do not reach ChangeEditStatus.
		/// </summary>
		protected virtual void ClearBindings()
		{
			IsProcessing = true;

			List<LorraniaComboBox> comboBoxs = LorraniaControlUtil.FindLogicChilds<LorraniaComboBox>(this);
			int comboBoxCount = comboBoxs.Count;
			LorraniaComboBox comboBox;
			for (int i = 0; i < comboBoxCount; i++)
			{
				comboBox = comboBoxs[i];
				BindingOperations.ClearBinding(comboBox, Selector.SelectedItemProperty);
			}

			List<LorraniaMultiColumnComboBox> multiColcomboBoxs = LorraniaControlUtil.FindLogicChilds<LorraniaMultiColumnComboBox>(this);
			comboBoxCount = multiColcomboBoxs.Count;
			LorraniaMultiColumnComboBox multiColcomboBox;
			for (int i = 0; i < comboBoxCount; i++)
			{
				multiColcomboBox = multiColcomboBoxs[i];
				BindingOperations.ClearBinding(multiColcomboBox, Selector.SelectedItemProperty);
			}

			List<LorraniaAdvComboBox> advComboBoxs = LorraniaControlUtil.FindLogicChilds<LorraniaAdvComboBox>(this);
			comboBoxCount = advComboBoxs.Count;
			LorraniaComboBox c;
			for (int i = 0; i < comboBoxCount; i++)
			{
				c = advComboBoxs[i].ComboBox;
				BindingOperations.ClearBinding(c, Selector.SelectedItemProperty);
			}

			List<LorraniaAdvSearchableComboBox> advComboBoxs1 = LorraniaControlUtil.FindLogicChilds<LorraniaAdvSearchableComboBox>(this);
			comboBoxCount = advComboBoxs1.Count;
			for (int i = 0; i < comboBoxCount; i++)
			{
				LorraniaComboBox c1 = advComboBoxs1[i].ComboBox;
				BindingOperations.ClearBinding(c1, Selector.SelectedItemProperty);
			}

			IsProcessing = false;
		}

		protected virtual void ResetButton_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ResetData();
		}

		/// <summary>
		/// Releases the lock, then reopens WorkingData through GetData, replacing any unsaved
		/// edits.
		/// </summary>
		protected virtual void ResetData()
		{
			DeleteLockedFile();

			OpenExist(WorkingData);
		}

		protected virtual void RefreshButton_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			RefreshData();
		}

		protected virtual void RefreshData()
		{
		}

		protected virtual void SaveAsButton_Click(object sender, System.Windows.RoutedEventArgs e)
		{
		}

		protected void DeleteButton_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			Delete();
		}

		/// <summary>
		/// Nothing runs unless the user confirms. The row index is taken before validation and
		/// deletion so that EndDeleteData can choose the next row. If validation fails, nothing
		/// more happens.
		/// </summary>
		protected virtual void Delete()
		{
			if (ConfirmDelete())
			{
				MainListControlDeletedItemIndex = GetMainListControlItemIndexOf(WorkingData);

				if (ValidateDeleteData())
				{
					// Delete the data
					if (DeleteData())
					{
						// EndDeleteData runs only when DeleteData succeeds. It sets WorkingData to
						// the newly selected row or to null. On failure WorkingData is unchanged,
						// and the record is simply reopened.
						EndDeleteData();
					}

					if (WorkingData != null)
					{
						// Reload the current working data
						OpenExist(WorkingData);
					}
					else
					{
						CreateNew();
					}
				}
			}
		}

		protected virtual bool ConfirmDelete()
		{
			return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteConfirmationDialogMessage"));
		}

		protected virtual bool ValidateDeleteData()
		{
			return true;
		}

		/// <summary>
		/// To delete the main data
		/// </summary>
		protected virtual bool DeleteData()
		{
			return true;
		}

		/// <summary>
		/// Reloads the list, then clamps the saved index to the last row. Example: removing row 4
		/// of 5 leaves 4 rows, so lastIndex 3 is chosen. Removing row 1 of 5 keeps index 1, which
		/// now holds the following record. An emptied list gives -1, so WorkingData becomes null
		/// and Delete creates a new record.
		/// </summary>
		protected virtual void EndDeleteData()
		{
			// Load Main List Control Data
			LoadMainListControlData();
			int newIndex = MainListControlDeletedItemIndex;
			int lastIndex = GetMainListControlItemCount() - 1;

			if (newIndex > lastIndex)
			{
				newIndex = lastIndex;
			}

			IsProcessing = true;
			SelectMainListControlItem(newIndex);
			IsProcessing = false;

			// Update Working Data with the new main list control data
			WorkingData = GetMainListControlSelectedItem();
		}

		protected void AddCommentButton_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			AddComment();
		}

		protected virtual void AddComment()
		{
		}
		#endregion

		protected void CopyButton_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			Copy();
		}

		protected virtual void Copy()
		{
			// Pending edits are only validated here, never saved, before the copy.
			if (IsEdit && !ValidateSaveData())
			{
				return;
			}

			if (!UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "CopyDataConfirmationMessage")))
			{
				return;
			}

			// The base CopyData returns null, so without an override a confirmed copy does
			// nothing.
			BusinessEntityBase result = CopyData();

			if (result != null)
			{
				// The copy is opened as the working record first, so EndCopyData can find and
				// select it in the reloaded list.
				OpenExist(result);
				EndCopyData();
			}
		}

		protected virtual BusinessEntityBase CopyData()
		{
			BusinessEntityBase entity = null;

			return entity;
		}

		protected virtual void EndCopyData()
		{
			// Load Main List Control Data
			LoadMainListControlData();
			int index = GetMainListControlItemIndexOf(WorkingData);

			IsProcessing = true;
			SelectMainListControlItem(index);
			IsProcessing = false;
		}

		#region Main Data Grid Action

		/// <summary>
		/// Programmatic selection changes raise IsProcessing and are ignored here. The new index is
		/// read before any save, because EndSaveData reloads the list and reselects WorkingData.
		/// </summary>
		protected void MainListControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (IsProcessing)
			{
				return;
			}

			// Get selected index
			int index = GetMainListControlSelectedIndex();

			// Confirm save if need
			if (IsEdit)
			{
				// Get select value
				BusinessEntityBase selectedItem = GetMainListControlItem(index);

				if (ConfirmSave())
				{
					if (ValidateSaveData())
					{
						// Correct data before saving
						CorrectSaveData();

						if (SaveData())
						{
							EndSaveData();
						}
						else
						{
							// A failed SaveData still lets the selection proceed, after
							// CancelSaveData.
							CancelSaveData();
						}

						// If the target is missing from the reloaded list, the index becomes -1
						// and a new record is created below.
						index = GetMainListControlItemIndexOf(selectedItem);
					}
					else
					{
						// On failed validation the row of the record being edited is reselected
						// under IsProcessing, and the handler returns without opening anything.
						index = GetMainListControlItemIndexOf(WorkingData);
						// Make the list control continue selecting the old item
						IsProcessing = true;
						SelectMainListControlItem(index);
						IsProcessing = false;
						return;
					}
				}
				else
				{
					CancelSaveData();
				}
			}

			// Delete Locked file
			DeleteLockedFile();

			// An index of -1, or a row that is not a BusinessEntityBase, leads to a new record
			// instead of an open.
			if (index != -1)
			{
				BusinessEntityBase selectedItem = GetMainListControlItem(index);

				if (selectedItem != null)
				{
					OpenExist(selectedItem);
				}
				else
				{
					CreateNew();
				}
			}
			else
			{
				CreateNew();
			}
		}

		#endregion

		/// <summary>
		/// Marks WorkingData changed without switching on IsEdit or touching the buttons.
		/// </summary>
		protected virtual void ChangeDataStatus()
		{
			if (IsProcessing) return;

			// Change IsChanged status
			if (WorkingData != null && !WorkingData.IsChanged)
			{
				WorkingData.IsChanged = true;
			}
		}

		/// <summary>
		/// Ignored during programmatic updates and while cached data is loading. The first real
		/// change sets IsEdit, and the button status is refreshed only on that transition.
		/// </summary>
		protected virtual void ChangeEditStatus()
		{
			if (IsProcessing || CachedData.IsLoading) return;

			#region Change IsChanged status

			if (WorkingData != null && !WorkingData.IsChanged)
			{
				WorkingData.IsChanged = true;
			}

			#endregion Change IsChanged status

			#region Change IsEdit status

			if (!IsEdit)
			{
				IsEdit = true;

				SetMainButtonsStatus();
			}

			#endregion Change IsEdit status
		}

		/// <summary>
		/// Each control event handler from here on only forwards to ChangeEditStatus.
		/// </summary>
		protected void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			ChangeEditStatus();
		}

		protected void CheckBox_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			ChangeEditStatus();
		}

		protected void CheckBox_Unchecked(object sender, System.Windows.RoutedEventArgs e)
		{
			ChangeEditStatus();
		}

		/// <summary>
		/// Only committed edits count. The grid's selected row is marked changed, which may be a
		/// child row rather than WorkingData, and then the screen enters edit mode.
		/// </summary>
		protected virtual void DataGrid_CellEditEnding(object sender, System.Windows.Controls.DataGridCellEditEndingEventArgs e)
		{
			if (e.EditAction == System.Windows.Controls.DataGridEditAction.Commit)
			{
				LorraniaDataGrid dataGrid = sender as LorraniaDataGrid;
				BusinessEntityBase selectedItem = dataGrid.SelectedItem as BusinessEntityBase;

				#region Change IsChanged status

				if (selectedItem != null && !selectedItem.IsChanged)
				{
					selectedItem.IsChanged = true;
				}

				#endregion Change IsChanged status

				ChangeEditStatus();
			}
		}

		protected void DatePicker_ValueChanged(object sender, System.Windows.RoutedEventArgs e)
		{
			ChangeEditStatus();
		}

		protected void DateTimePicker_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
		{
			ChangeEditStatus();
		}

		protected void DateRangePicker_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
		{
			ChangeEditStatus();
		}

		protected void RadioButton_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			ChangeEditStatus();
		}

		protected void RadioButton_Unchecked(object sender, System.Windows.RoutedEventArgs e)
		{
			ChangeEditStatus();
		}

		protected void TextBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
		{
			ChangeEditStatus();
		}

		protected void TextBox_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
		{
			ChangeEditStatus();
		}

		protected void DateRangePicker_StartDateChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
		{
			ChangeEditStatus();
		}

		protected void DateRangePicker_EndDateChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
		{
			ChangeEditStatus();
		}

		protected void AdvControl_Changed(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
		{
			ChangeEditStatus();
		}

		protected void AdvControl_TextChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
		{
			ChangeEditStatus();
		}

		protected void AdvTextBox_Changed(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
		{
			ChangeEditStatus();
		}

		protected void AdvTextBox_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
		{
			ChangeEditStatus();
		}

		protected void AdvComboBox_Changed(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
		{
			ChangeEditStatus();
		}

		protected void AdvDatePicker_Changed(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
		{
			ChangeEditStatus();
		}

		protected void AdvDateTimePicker_Changed(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
		{
			ChangeEditStatus();
		}

		#region Find Data

		protected void FirstButton_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			GetFirst();
		}

		/// <summary>
		/// The First, Previous, Next and Last buttons call these navigation hooks, which do nothing
		/// by default.
		/// </summary>
		protected virtual void GetFirst()
		{
		}

		protected void PreviousButton_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			GetPrevious();
		}

		protected virtual void GetPrevious()
		{
		}

		protected void NextButton_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			GetNext();
		}

		protected virtual void GetNext()
		{
		}

		protected void LastButton_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			GetLast();
		}

		protected virtual void GetLast()
		{
		}

		protected void SearchTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
		{
			// In WPF, Key.Return and Key.Enter share one value, so this test matches the Enter
			// key.
			if (e.Key == System.Windows.Input.Key.Return || e.Key == System.Windows.Input.Key.Enter)
			{
				Search();
			}
		}

		protected void SearchButton_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			Search();
		}

		/// <summary>
		/// The list is reloaded only when search validation passes. The single-result check runs
		/// either way, so an unchanged one-row list is also selected.
		/// </summary>
		protected virtual void Search()
		{
			if (ValidateSearchData())
			{
				CorrectSearchData();
				LoadMainListControlData();
			}

			// If only one result returned, select it to start work with it
			if (GetMainListControlItemCount() == 1)
			{
				// Not wrapped in IsProcessing, so selecting the only row fires
				// MainListControl_SelectionChanged and opens it, with a save prompt first if
				// editing. If row 0 was already selected, SelectedIndex does not change and no
				// open happens.
				SelectMainListControlItem(0);
			}
		}

		protected virtual bool ValidateSearchData()
		{
			return true;
		}

		protected virtual void CorrectSearchData()
		{
		}

		protected void ResetSearchButton_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			// Only resets the search controls; the list is not reloaded until the next search.
			SetupSearchControls();
		}

		protected virtual void SetupSearchControls()
		{
		}

		#endregion //Find Data

		#endregion Event Actions
	}
}
