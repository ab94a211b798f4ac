/*
 * Base dialog for editing a single business entity. Subclasses fill in its empty virtual hooks,
 * and the base methods call those hooks in a fixed order. Initialize creates a new record when
 * EditData is null and otherwise opens EditData through GetData, binding the resulting WorkingData
 * as the DataContext. Change handlers on the controls all funnel into ChangeEditStatus, which
 * marks the entity changed and sets IsEdit. Save and CanClose share one path: validate, correct,
 * save, publish ReturnData and set DialogResult to OK. The IsProcessing flag stops edit tracking
 * while data is being bound or bindings are being cleared.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

using Lorrania.BusinessObjects;
using Lorrania.Client.UIManager;
using Lorrania.Client.Security;
using Lorrania.Controls;
using Lorrania.Controls.Utilities;
using Lorrania.Services.Cache;
using Lorrania.Resources;
#endregion

namespace Lorrania.Client.Controls
{
	public class LorraniaMaintenanceDialogUserControl : LorraniaMaintenanceBaseControl
	{
		private Division _division = null;
		private int _itemSearchType = 0;
		private int _itemSearchBy = 0;
		private int _itemSearchAt = 0;
		private string _itemSearchValue = "";
		private bool _itemIncludeArchive = false;
		private bool _itemIncludeAllDivisions = false;
		private bool _isNew = false;
		private bool _isEdit = false;
		/// <summary>
		/// The entity handed in by the caller; null means the dialog starts a new record.
		/// </summary>
		private BusinessEntityBase _editData = null;
		/// <summary>
		/// Filled by EndSaveData after a successful save so the caller can read the result.
		/// </summary>
		private BusinessEntityBase _returnData = null;
		/// <summary>
		/// The entity the controls are bound to, produced by CreateData or GetData and set as the
		/// DataContext in LoadData.
		/// </summary>
		private BusinessEntityBase _workingData = null;
		private string _maintenanceModuleCode = string.Empty;
		private string _maintenaceModulePermissionCode = string.Empty;
		/// <summary>
		/// Filled by LoadSecurityPermissions from MaintenanceModuleCode and
		/// MaintenanceModulePermissionCode, so both codes must be set before that runs.
		/// </summary>
		private SecurityGroupModulePermission _maintenancePermission = null;

		public LorraniaMaintenanceDialogUserControl() : base(UIManager.UIManager.CurrentUserContext)
		{
		}

		#region Properties
		
		public int ItemSearchType
		{
			get
			{
				return _itemSearchType;
			}
			set
			{
				if (_itemSearchType != value)
				{
					_itemSearchType = value;
				}
			}
		}

		public int ItemSearchBy
		{
			get
			{
				return _itemSearchBy;
			}
			set
			{
				if (_itemSearchBy != value)
				{
					_itemSearchBy = value;
				}
			}
		}

		public int ItemSearchAt
		{
			get
			{
				return _itemSearchAt;
			}
			set
			{
				if (_itemSearchAt != value)
				{
					_itemSearchAt = value;
				}
			}
		}

		public string ItemSearchValue
		{
			get
			{
				return _itemSearchValue;
			}
			set
			{
				if (_itemSearchValue != value)
				{
					_itemSearchValue = value;
				}
			}
		}
		
		public bool ItemIncludeArchive
		{
			get
			{
				return _itemIncludeArchive;
			}
			set
			{
				if (_itemIncludeArchive != value)
				{
					_itemIncludeArchive = value;
				}
			}
		}

		public bool ItemIncludeAllDivisions
		{
			get
			{
				return _itemIncludeAllDivisions;
			}
			set
			{
				if (_itemIncludeAllDivisions != value)
				{
					_itemIncludeAllDivisions = value;
				}
			}
		}

		protected bool IsNew
		{
			get
			{
				return _isNew;
			}
			set
			{
				if (_isNew != value)
				{
					_isNew = value;
				}
			}
		}

		protected bool IsEdit
		{
			get
			{
				return _isEdit;
			}
			set
			{
				if (_isEdit != value)
				{
					_isEdit = value;
				}
			}
		}

		public BusinessEntityBase EditData
		{
			get
			{
				return _editData;
			}
			set
			{
				if (_editData != value)
				{
					_editData = value;
				}
			}
		}

		public BusinessEntityBase ReturnData
		{
			get
			{
				return _returnData;
			}
			set
			{
				if (_returnData != value)
				{
					_returnData = value;
				}
			}
		}

		protected BusinessEntityBase WorkingData
		{
			get
			{
				return _workingData;
			}
			set
			{
				if (_workingData != value)
				{
					_workingData = value;
				}
				// WorkingDataChanged runs on every assignment, including one with the same
				// instance, so subclasses also see reassignments and nulls.
				WorkingDataChanged();
			}
		}

		protected virtual void WorkingDataChanged()
		{
		}

		public string MaintenanceModuleCode
		{
			get
			{
				return _maintenanceModuleCode;
			}
			set
			{
				if (_maintenanceModuleCode != value)
				{
					_maintenanceModuleCode = value;
				}
			}
		}

		public string MaintenanceModulePermissionCode
		{
			get
			{
				return _maintenaceModulePermissionCode;
			}
			set
			{
				if (_maintenaceModulePermissionCode != value)
				{
					_maintenaceModulePermissionCode = value;
				}
			}
		}

		public SecurityGroupModulePermission MaintenancePermission
		{
			get
			{
				return _maintenancePermission;
			}
			set
			{
				if (_maintenancePermission != value)
				{
					_maintenancePermission = value;
				}
			}
		}

		#endregion

		#region Methods

		public override void Initialize()
		{
			Initialize(true);
		}

		/// <summary>
		/// When createEdit is false, no data is created or loaded; only the control and button
		/// states are refreshed against whatever WorkingData already holds.
		/// </summary>
		public virtual void Initialize(bool createEdit)
		{
			// Cached tables are refreshed first so the hooks that fill controls below read current
			// lists.
			CachedData.LoadLatestCachedTableList();
			// The new-or-open decision is fixed here from EditData, before base initialization and
			// the createEdit branch.
			IsNew = EditData == null;
			IsEdit = false;

			base.Initialize();

			if (createEdit)
			{
				if (IsNew)
				{
					CreateNew();
				}
				else
				{
					OpenExist(EditData);
				}
			}
			else
			{
				IsEdit = false;
				SetControlsStatus();
				SetMainButtonsStatus();
			}
		}

		protected override void LoadSecurityPermissions()
		{
			base.LoadSecurityPermissions();
			// Without a current user the lookup is skipped and the permission keeps its earlier
			// value, which starts as null.
			if (UserContext != null && UserContext.CurrentUser != null)
			{
				_maintenancePermission = Security.Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, MaintenanceModuleCode, MaintenanceModulePermissionCode);
			}
		}

		protected override void LoadControlsData()
		{
			base.LoadControlsData();
		}

		protected override void SetupControls()
		{
		}

		/// <summary>
		/// Order matters: CreateData must set WorkingData before LoadData binds it, setup and
		/// defaults run on bound controls, and the flags are set before the status methods read
		/// them, so buttons reflect a new, unedited record.
		/// </summary>
		protected virtual void CreateNew()
		{
			CreateData();
			LoadControlsDataForCreateNew();
			LoadData();
			SetupControlsForCreateNew();
			LoadDefaultParameters();
			IsNew = true;
			IsEdit = false;
			SetControlsStatus();
			SetMainButtonsStatus();
		}

		protected virtual void CreateData()
		{
		}

		protected virtual void LoadControlsDataForCreateNew()
		{
		}

		protected virtual void LoadData()
		{
			// IsProcessing is raised so that change events fired while the DataContext swaps do
			// not reach ChangeEditStatus and mark a freshly loaded record as edited.
			IsProcessing = true;
			// The DataContext is cleared first, so a null WorkingData leaves the controls unbound
			// instead of bound to the previous entity.
			DataContext = null;
			if (WorkingData != null)
			{
				DataContext = WorkingData;
			}
			SetBinding();
			IsProcessing = false;
		}

		protected virtual void SetBinding()
		{
		}

		protected virtual void SetupControlsForCreateNew()
		{
		}

		/// <summary>
		/// Each phase is timed with a debug watch. If GetData yields null, the method falls back to
		/// CreateNew, so the dialog always ends with some WorkingData state.
		/// </summary>
		protected virtual void OpenExist(BusinessEntityBase existData)
		{
			LorraniaDebug.StartWatch((int)LorraniaDebug.Watch.MD_OpenObject, "Open " + this.Name);

			LorraniaDebug.StartWatch((int)LorraniaDebug.Watch.MD_OpenObj_GetData, Name + " - GetData");
			BusinessEntityBase data = GetData(existData);
			LorraniaDebug.StopWatch((int)LorraniaDebug.Watch.MD_OpenObj_GetData, Name + " - GetData - Total Time:");

			if (data != null)
			{
				WorkingData = data;
				// CorrectOpenData runs after WorkingData is set but before controls are filled and
				// bound, so adjustments made there appear on screen.
				CorrectOpenData();

				LorraniaDebug.StartWatch((int)LorraniaDebug.Watch.MD_OpenObj_LoadDataTables, Name + " - LoadControlsDataForOpenExist");
				LoadControlsDataForOpenExist();
				LorraniaDebug.StopWatch((int)LorraniaDebug.Watch.MD_OpenObj_LoadDataTables, Name + " - LoadControlsDataForOpenExist - Total Time:");

				LorraniaDebug.StartWatch((int)LorraniaDebug.Watch.MD_OpenObj_BindControls, Name + " - LoadData");
				LoadData();
				LorraniaDebug.StopWatch((int)LorraniaDebug.Watch.MD_OpenObj_BindControls, Name + " - LoadData - Total Time:");
				LorraniaDebug.StartWatch((int)LorraniaDebug.Watch.MD_OpenObj_SetupControls, Name + " - SetupControlsForOpenExist");

				SetupControlsForOpenExist();
				LorraniaDebug.StopWatch((int)LorraniaDebug.Watch.MD_OpenObj_SetupControls, Name + " - SetupControlsForOpenExist - Total Time:");
				LoadDefaultParameters();
				IsNew = false;
				IsEdit = false;
				SetControlsStatus();
				SetMainButtonsStatus();
			}
			else
			{
				CreateNew();
			}

			LorraniaDebug.StopWatch((int)LorraniaDebug.Watch.MD_OpenObject, "Open " + this.Name + " - Total Time:");
		}

		/// <summary>
		/// The default returns null, so a subclass that does not override this always lands in
		/// CreateNew when OpenExist is called.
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

		protected virtual void SetupControlsForOpenExist()
		{
		}

		protected virtual void LoadDefaultParameters()
		{
		}
		
		/// <summary>
		/// Only unsaved edits trigger a prompt. Declining it leaves retVal true, so the dialog
		/// closes and discards the edits, while a failed validation or save returns false and keeps
		/// it open. Unlike Save, this path neither clears bindings nor calls CloseWindow.
		/// </summary>
		protected override bool CanClose()
		{
			bool retVal = true;

			if (IsEdit == true)
			{
				if (ConfirmSave())
				{
					if (ValidateSaveData())
					{
						CorrectSaveData();
						if (SaveData())
						{
							EndSaveData();
							DialogResult = System.Windows.Forms.DialogResult.OK;
						}
						else
						{
							retVal = false;
						}
					}
					else
					{
						retVal = false;
					}
				}
			}

			return retVal;
		}

		protected virtual bool ConfirmSave()
		{
			return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "SaveConfirmationDialogMessage"));
		}
		
		protected virtual bool ValidateSaveData()
		{
			bool retVal = true;

			return retVal;
		}

		protected virtual void CorrectSaveData()
		{
		}

		/// <summary>
		/// The default reports success and clears IsEdit; overrides that persist data should keep
		/// that reset or CanClose will prompt again.
		/// </summary>
		protected virtual bool SaveData()
		{
			IsEdit = false;
			return true;
		}

		protected virtual void EndSaveData()
		{
			ReturnData = GetReturnData(WorkingData);
		}

		/// <summary>
		/// By default the current WorkingData itself is returned as the result.
		/// </summary>
		protected virtual BusinessEntityBase GetReturnData(BusinessEntityBase workingData)
		{
			BusinessEntityBase returnData = null;
			returnData = WorkingData;
			return returnData;
		}

		protected void SaveButton_Click(object sender, RoutedEventArgs e)
		{
			Save();
		}

		protected virtual void Save()
		{
			if (ValidateSaveData())
			{
				CorrectSaveData();
				// Combo-box selection bindings are removed before saving, so selection changes
				// from here on no longer write into WorkingData.
				ClearBindings();
				if (SaveData())
				{
					EndSaveData();
					DialogResult = System.Windows.Forms.DialogResult.OK;
					CloseWindow();
				}
			}
		}

		protected virtual void ClearBindings()
		{
			IsProcessing = true;
			// The search covers the logical children of this control. For the Adv variants, the
			// binding is cleared on their inner ComboBox rather than on the wrapper.
			List<LorraniaComboBox> comboBoxes = LorraniaControlUtil.FindLogicChilds<LorraniaComboBox>(this);
			int comboBoxesCount = comboBoxes.Count;
			for (int i = 0; i < comboBoxesCount; i++)
			{
				LorraniaComboBox comboBox = comboBoxes[i];
				BindingOperations.ClearBinding(comboBox, Selector.SelectedItemProperty);
			}

			List<LorraniaMultiColumnComboBox> multiColumnComboBoxes = LorraniaControlUtil.FindLogicChilds<LorraniaMultiColumnComboBox>(this);
			comboBoxesCount = multiColumnComboBoxes.Count;
			for (int i = 0; i < comboBoxesCount; i++)
			{
				LorraniaMultiColumnComboBox comboBox = multiColumnComboBoxes[i];
				BindingOperations.ClearBinding(comboBox, Selector.SelectedItemProperty);
			}

			List<LorraniaAdvComboBox> advComboBoxes = LorraniaControlUtil.FindLogicChilds<LorraniaAdvComboBox>(this);
			comboBoxesCount = advComboBoxes.Count;
			for (int i = 0; i < comboBoxesCount; i++)
			{
				LorraniaComboBox comboBox = advComboBoxes[i].ComboBox;
				BindingOperations.ClearBinding(comboBox, Selector.SelectedItemProperty);
			}

			List<LorraniaAdvSearchableComboBox> advSearchableComboBoxes = LorraniaControlUtil.FindLogicChilds<LorraniaAdvSearchableComboBox>(this);
			comboBoxesCount = advSearchableComboBoxes.Count;
			for (int i = 0; i < comboBoxesCount; i++)
			{
				LorraniaComboBox comboBox = advSearchableComboBoxes[i].ComboBox;
				BindingOperations.ClearBinding(comboBox, Selector.SelectedItemProperty);
			}
			IsProcessing = false;
		}

		protected void DeleteButton_Click(object sender, RoutedEventArgs e)
		{
			Delete();
		}

		/// <summary>
		/// A declined confirmation or failed validation does nothing. Once validation passes, the
		/// dialog reopens WorkingData or creates a new record whether or not DeleteData succeeded;
		/// EndDeleteData by default closes the window first.
		/// </summary>
		protected virtual void Delete()
		{
			if (ConfirmDelete())
			{
				if (ValidateDeleteData())
				{
					if (DeleteData())
					{
						EndDeleteData();
					}
					if (WorkingData != null)
					{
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
		/// Default reports success without deleting anything; overrides perform the removal.
		/// </summary>
		protected virtual bool DeleteData()
		{
			return true;
		}

		protected virtual void EndDeleteData()
		{
			CloseWindow();
		}

		protected void AddCommentButton_Click(object sender, RoutedEventArgs e)
		{
			AddComment();
		}

		protected virtual void AddComment()
		{
		}

		/// <summary>
		/// Reopening EditData throws away unsaved edits. With a null EditData the default GetData
		/// gives null, so this becomes CreateNew.
		/// </summary>
		protected virtual void ResetData()
		{
			OpenExist(EditData);
		}

		protected void ResetButton_Click(object sender, RoutedEventArgs e)
		{
			ResetData();
		}

		/// <summary>
		/// Returns early while data is being bound or the cache is loading. Otherwise IsChanged is
		/// set once on WorkingData, and the buttons are refreshed only on the first switch into
		/// edit mode, not on every keystroke.
		/// </summary>
		protected virtual void ChangeEditStatus()
		{
			if (IsProcessing || CachedData.IsLoading)
			{
				return;
			}

			if (WorkingData != null && WorkingData.IsChanged == false)
			{
				WorkingData.IsChanged = true;
			}
			
			if (IsEdit == false)
			{
				IsEdit = true;
				SetMainButtonsStatus();
			}
		}

		/// <summary>
		/// The handlers from here on are for subclasses' controls to attach to; each only forwards
		/// to ChangeEditStatus, so any of them marks the record as edited.
		/// </summary>
		protected void CheckBox_Checked(object sender, RoutedEventArgs e)
		{
			ChangeEditStatus();
		}

		protected void CheckBox_Unchecked(object sender, RoutedEventArgs e)
		{
			ChangeEditStatus();
		}

		protected void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			ChangeEditStatus();
		}

		protected void DateTimePicker_ValueChanged(object sender, RoutedPropertyChangedEventArgs<Object> e)
		{
			ChangeEditStatus();
		}

		protected void DatePicker_ValueChanged(object sender, RoutedEventArgs e)
		{
			ChangeEditStatus();
		}

		protected void RadioButton_Checked(object sender, RoutedEventArgs e)
		{
			ChangeEditStatus();
		}

		protected void RadioButton_Unchecked(object sender, RoutedEventArgs e)
		{
			ChangeEditStatus();
		}
		
		protected void TextBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
		{
			ChangeEditStatus();
		}

		protected void TextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<Object> e)
		{
			ChangeEditStatus();
		}

		protected void AdvControl_Changed(object sender, RoutedPropertyChangedEventArgs<Object> e)
		{
			ChangeEditStatus();
		}

		protected void AdvTextBox_Changed(object sender, RoutedPropertyChangedEventArgs<Object> e)
		{
			ChangeEditStatus();
		}

		protected void AdvTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<Object> e)
		{
			ChangeEditStatus();
		}

		protected void AdvComboBox_Changed(object sender, RoutedPropertyChangedEventArgs<Object> e)
		{
			ChangeEditStatus();
		}

		protected void AdvDatePicker_Changed(object sender, RoutedPropertyChangedEventArgs<Object> e)
		{
			ChangeEditStatus();
		}

		protected void AdvDateTimePicker_Changed(object sender, RoutedPropertyChangedEventArgs<Object> e)
		{
			ChangeEditStatus();
		}

		#endregion
	}
}
