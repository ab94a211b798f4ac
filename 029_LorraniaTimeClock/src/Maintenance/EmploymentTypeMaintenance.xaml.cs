/*
 * Maintains employment types and the time-clock accruals attached to each one, inside a
 * maintenance window whose base class drives the open, create, save and delete cycle through the
 * overrides below. Picking a row in the accrual list copies that accrual into the detail controls.
 * Before the user switches rows, adds an accrual or saves, the detail values are copied back into
 * the accrual and swapped into the employment type's list. _employmentTypeAccrual is the accrual
 * being edited and _oldEmploymentTypeAccrual is the list entry it replaces. The IsProcessing flag
 * is raised around every programmatic control load, so the change and selection handlers ignore
 * those loads and react only to the user.
 */
using System;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Services;
using Lorrania.Services.TimeClock.Service;
using Lorrania.Services.Cache;
using TimeClockDictionaryConstants = Lorrania.Client.Dictionary.TimeClockDictionary;
using AccrualIntervalTypeEnum = Lorrania.BusinessObjects.Enums.TimeClockDictionary.AccrualIntervalTypeEnum;
using Lorrania.Client.Dictionary;
using Lorrania.Client.Util;
using Lorrania.Client.Setup;
using Lorrania.Client.UIManager;
using Lorrania.Resources;

namespace Lorrania.TimeClock.Maintenance
{
	/// <summary>
	/// Interaction logic for EmploymentTypeMaintenance.xaml
	/// </summary>
	public partial class EmploymentTypeMaintenance : LorraniaMaintenanceWindowUserControl
	{
		#region :: Fields ::

        /// <summary>
        /// Assigned in Initialize, so it is null before then; GetData, LoadMainListControlData,
        /// SaveData and DeleteData skip their work while it is null.
        /// </summary>
        private IEmploymentTypeManager _employmentTypeManager;
        /// <summary>
        /// Handles single accrual rows: lookup by employment type or by id, plus the immediate
        /// saves and deletes made when the user adds or removes an accrual.
        /// </summary>
        private IEmploymentTypeAccrualManager _employmentTypeAccrualManager;
        /// <summary>
        /// The accrual whose values fill the detail controls; null means none is selected, and the
        /// detail fields are blanked.
        /// </summary>
        private EmploymentTypeAccrual _employmentTypeAccrual = null;
        /// <summary>
        /// The list entry selected when the current accrual was loaded. When both point to the same
        /// TimeClockAccrual Id, control values are written into the current accrual and it replaces
        /// this entry in the employment type's list.
        /// </summary>
        private EmploymentTypeAccrual _oldEmploymentTypeAccrual = null;

		#endregion

		#region :: Properties ::
       
        /// <summary>
        /// The as-cast returns null when WorkingData is missing or is not an EmploymentType, which
        /// LoadAccrualListView and SaveData check for.
        /// </summary>
        private EmploymentType EmploymentType
        {
            get { return WorkingData as EmploymentType; }
            set { WorkingData = value; }
        }

		#endregion

        #region :: Constructor ::

		public EmploymentTypeMaintenance()
		{           
            this.InitializeComponent();            
        }

        #endregion 

        #region :: Initialize ::

        /// <summary>
        /// Assigns the managers, module codes and main list control, then calls base.Initialize
        /// last.
        /// </summary>
        public override void Initialize()
        {
            this._employmentTypeManager = ManagerFactory.GetInstance().GetManager<IEmploymentTypeManager>();
            this._employmentTypeAccrualManager = ManagerFactory.GetInstance().GetManager<IEmploymentTypeAccrualManager>();
            this.MaintenanceModuleCode = "403"; 
            this.MaintenanceModulePermissionCode = "403001";
            this.MainListControl = this.employmentTypeListView;     

            base.Initialize();
        }
        #endregion

		/// <summary>
		/// Accrual row remembered by EmploymentTypeMaintenance's EndSaveData.
		/// SetEmploymentTypeAccrual reselects and reloads that row after the save, then resets this
		/// to -1, meaning nothing is pending.
		/// </summary>
		private int _index = -1;
		/// <summary>
		/// Row that SetupControlsForOpenExist reselects at its end: the clicked row, the last row
		/// after an add, or -1 after a removal.
		/// </summary>
		private int _accrualListViewIndex = -1;

        #region :: Load/Create/Open/Save/Delete Data Methods ::

        protected override void LoadControlsData()
        {
            LoadAccrualIntervalTypeComboBox();

            base.LoadControlsData();
        }

        /// <summary>
        /// The dictionary items expose Key and Value; the Key is the SelectedValue that
        /// SetEmploymentTypeAccrual and SetupSaveEmploymentTypeAccrual treat as an
        /// AccrualIntervalTypeEnum. Clearing ItemsSource first makes the assignment take effect
        /// even when the same collection is assigned again.
        /// </summary>
        private void LoadAccrualIntervalTypeComboBox()
        {
            IsProcessing = true;

            this.accrualIntervalTypeComboBox.ComboBox.ItemsSource = null;
            this.accrualIntervalTypeComboBox.ComboBox.ItemsSource = TimeClockDictionaryConstants.AccrualIntervalType;
            this.accrualIntervalTypeComboBox.ComboBox.DisplayMemberPath = "Value";
            this.accrualIntervalTypeComboBox.ComboBox.SelectedValuePath = "Key";

            IsProcessing = false;
        }

        /// <summary>
        /// Both accrual references are cleared so nothing from the previously shown record carries
        /// into the new one.
        /// </summary>
        protected override void CreateData()
        {
            EmploymentType = new EmploymentType();

            this._employmentTypeAccrual = null;
            this._oldEmploymentTypeAccrual = null;
        }

        /// <summary>
        /// Reloads the record by Id from the manager instead of using the list's copy; returns null
        /// when the input is not an EmploymentType or the manager is missing.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase returnedItem = null;
            EmploymentType workingItem = existData as EmploymentType;

            if (workingItem != null && this._employmentTypeManager != null)
            {
                returnedItem = this._employmentTypeManager.FindById(workingItem.Id);
            }

            return returnedItem;
        }

        /// <summary>
        /// Only the current accrual is cleared, so the detail fields start blank after opening;
        /// _oldEmploymentTypeAccrual is left as it was.
        /// </summary>
        protected override void CorrectOpenData()
        {
            this._employmentTypeAccrual = null;
        }

        /// <summary>
        /// Fills the list from the cached employment types rather than a query; EndSaveData and
        /// EndDeleteData reload that cache. The base call runs only when both the manager and the
        /// list control exist.
        /// </summary>
        protected override void LoadMainListControlData()
        {
            if (this._employmentTypeManager != null && this.MainListControl != null)
            {
                IsProcessing = true;
                GenericUtil<EmploymentType>.LoadListViewCachedData(CachedData.EmploymentTypeList, this.MainListControl as LorraniaListView);

                IsProcessing = false;

                base.LoadMainListControlData();
            }
        }

        #endregion     

        #region :: Setup/SetBinding Control Methods ::

        /// <summary>
        /// Builds two auto-fill columns bound to Name and Description, with localized headers.
        /// </summary>
        protected override void SetupMainListControl()
        {
            GridView mainGridView = new GridView();

            mainGridView.AllowsColumnReorder = true;
            mainGridView.Columns.Clear();

            GridViewColumn gvc = Setup.AddListViewTextColumn(ColumnMode.AutoFill, LorraniaGUILanguage.GetGUIText("Common", "Name"), TextAlignment.Center, "Name", TextAlignment.Left, null, double.NaN);
            mainGridView.Columns.Insert(0, gvc);

            gvc = Setup.AddListViewTextColumn(ColumnMode.AutoFill, LorraniaGUILanguage.GetGUIText("Common", "Description"), TextAlignment.Center, "Description", TextAlignment.Left, null, double.NaN);
            mainGridView.Columns.Insert(1, gvc);

            this.employmentTypeListView.View = mainGridView;
        }

        /// <summary>
        /// Path-only bindings resolve against each text box's data context.
        /// </summary>
        protected override void SetBinding()
        {
            this.nameTextBox.SetBinding(TextBox.TextProperty, "Name");
            this.descriptionTextBox.SetBinding(TextBox.TextProperty, "Description");
        }

        #endregion

        #region :: LoadDataForControls Methods ::

        /// <summary>
        /// The accrual list must load first: the combo box excludes accruals already in that list,
        /// and SetEmploymentTypeAccrual selects rows from it.
        /// </summary>
        protected override void LoadControlsDataForOpenExist()
        {
            IsProcessing = true;

            LoadAccrualListView();
            LoadAccrualComboBox();  
            SetEmploymentTypeAccrual();

            IsProcessing = false;
        }

        /// <summary>
        /// Same order as for an existing record, for the same reasons.
        /// </summary>
        protected override void LoadControlsDataForCreateNew()
        {
            IsProcessing = true;
            
            LoadAccrualListView();
            LoadAccrualComboBox();            
            SetEmploymentTypeAccrual();

            IsProcessing = false;
        }

        /// <summary>
        /// Clears the view first, so a null employment type leaves an empty list.
        /// </summary>
        private void LoadAccrualListView()
        {
            this.accrualListView.ItemsSource = null;

            if (this.EmploymentType == null)
            {
                return;
            }

            // Queries the store only when the in-memory list is empty, so accruals added in memory
            // to an unsaved type are not overwritten. A null result leaves the list as it is.
            if (this.EmploymentType.EmploymentTypeAccrualList.Count == 0 && this._employmentTypeAccrualManager != null)
            {
                List<EmploymentTypeAccrual> employmentTypeAccrualList = this._employmentTypeAccrualManager.FindByEmploymentType(EmploymentType.Id);

                if (employmentTypeAccrualList != null)
                {
                    this.EmploymentType.EmploymentTypeAccrualList = new ObservableCollection<EmploymentTypeAccrual>(employmentTypeAccrualList);
                }
            }

            // Ensures the view and later Add calls always have a collection to work on.
            if (this.EmploymentType.EmploymentTypeAccrualList == null)
            {
                this.EmploymentType.EmploymentTypeAccrualList = new ObservableCollection<EmploymentTypeAccrual>();
            }

            this.accrualListView.ItemsSource = this.EmploymentType.EmploymentTypeAccrualList;
            SetupAccrualListView();
        }

        /// <summary>
        /// Rebuilt on every load; the single column uses the nested path TimeClockAccrual.Name.
        /// </summary>
        private void SetupAccrualListView()
        {
            GridView gridView = new GridView();

            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            GridViewColumn gvc = Setup.AddListViewTextColumn(ColumnMode.AutoFill, LorraniaGUILanguage.GetGUIText("Common", "Name"), TextAlignment.Center, "TimeClockAccrual.Name", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(0, gvc);

            this.accrualListView.View = gridView;
        }

        /// <summary>
        /// Offers only accruals not yet attached. Example: the cache holds A, B and C and the type
        /// already has B, so the combo shows A and C, sorted by Name.
        /// </summary>
        private void LoadAccrualComboBox()
        {
            List<TimeClockAccrual> list =  CachedData.TimeClockAccrualList.ToList<TimeClockAccrual>();

            if (this.EmploymentType.EmploymentTypeAccrualList != null)
            {
                foreach (EmploymentTypeAccrual employmentTypeAccrual in this.EmploymentType.EmploymentTypeAccrualList)
                {
                    foreach (TimeClockAccrual timeClockAccrual in list)
                    {
                        // The HasValue test stops an accrual with no foreign key from matching a
                        // cached item.
                        if (employmentTypeAccrual.TimeClockAccrualFK == timeClockAccrual.TimeClockAccrualPK && employmentTypeAccrual.TimeClockAccrualFK.HasValue)
                        {
                            list.Remove(timeClockAccrual);
                            // Leaving the inner loop right after Remove matters, because
                            // continuing a foreach over a list that has just been modified throws.
                            break;
                        }
                    }
                }
            }

            ObservableCollection<TimeClockAccrual> accrualList = new ObservableCollection<TimeClockAccrual>(list);

            GenericUtil<TimeClockAccrual>.LoadComboBoxCachedData(accrualList, this.accrualComboBox.ComboBox);
            this.accrualComboBox.DisplayMemberPath = "Name";

            // Sorting is done in the items view, so the cache order does not matter.
            this.accrualComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
        }

        /// <summary>
        /// Fills the detail controls from the current accrual, or blanks them when there is none.
        /// The interval type defaults to Year first, so a stored value other than 0 or 1 also shows
        /// Year.
        /// </summary>
        private void SetEmploymentTypeAccrual()
        {
            this.accrualIntervalTypeComboBox.ComboBox.SelectedValue = AccrualIntervalTypeEnum.Year;

            // After a save, reselects the remembered row and fetches that accrual again by Id, so
            // the fields show the stored values.
            if (this._index > -1)
            {
                this.accrualListView.SelectedIndex = this._index;
                this._employmentTypeAccrual = this.accrualListView.SelectedItem as EmploymentTypeAccrual;
                this._employmentTypeAccrual = this._employmentTypeAccrualManager.FindById(this._employmentTypeAccrual.Id);
                this._index = -1;
            }

            if (this._employmentTypeAccrual == null)
            {
                // Empty fields are set through Text, while loaded values go through Value.
                this.daysToActivateTextBox.Text = "";
                this.hoursStartWithTextBox.Text = "";
                this.accrualAmountTextBox.Text = "";
                this.forEveryTextBox.Text = "";
                this.stopAccrualAtTextBox.Text = "";
                this.totalAccrualHoursTextBox.Text = "";
                this.maxAmountCheckBox.IsChecked = false;
                this.carryBalanceForwardCheckBox.IsChecked = false;

                return;
            }

            this.daysToActivateTextBox.Value = this._employmentTypeAccrual.DaysToActivate;
            this.hoursStartWithTextBox.Value = this._employmentTypeAccrual.InitialAccrualAmount;
            this.accrualAmountTextBox.Value = this._employmentTypeAccrual.AccrualRate;
            this.forEveryTextBox.Value = this._employmentTypeAccrual.AccrualInterval;
            this.stopAccrualAtTextBox.Value = this._employmentTypeAccrual.MaxAmount;
            this.totalAccrualHoursTextBox.Value = this._employmentTypeAccrual.TotalAccrualAmount;
            this.maxAmountCheckBox.IsChecked = this._employmentTypeAccrual.EnableMax;
            this.carryBalanceForwardCheckBox.IsChecked = this._employmentTypeAccrual.CarryBalanceForwardYearly;

            // Stored code 0 maps to Year and 1 to Hours, the reverse of the mapping in
            // SetupSaveEmploymentTypeAccrual.
            if (this._employmentTypeAccrual.AccrualIntervalType == 0)
            {
                this.accrualIntervalTypeComboBox.ComboBox.SelectedValue = AccrualIntervalTypeEnum.Year;
            }
            else if (this._employmentTypeAccrual.AccrualIntervalType == 1)
            {
                this.accrualIntervalTypeComboBox.ComboBox.SelectedValue = AccrualIntervalTypeEnum.Hours;
            }
        }
        #endregion     

        #region :: SetupControls Methods ::

        /// <summary>
        /// Reselects the current accrual and gives focus to the name box while handlers are muted,
        /// then restores the row index once handlers are live again.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            IsProcessing = true;

            SetEmploymentTypeAccrual();

			if(this._employmentTypeAccrual != null) 
			{
				// Selects by reference, so the object must be the one held in the employment
				// type's list.
				this.accrualListView.SelectedItem = this._employmentTypeAccrual;
			}

            this.nameTextBox.Focus();

            base.SetupControlsForOpenExist();
            IsProcessing = false;

			// Runs after IsProcessing is cleared. An index equal to the current selection raises
			// no SelectionChanged, while -1 clears the selection, which the handler treats as
			// hiding the details.
			accrualListView.SelectedIndex = this._accrualListViewIndex;
        }

        protected override void SetupControlsForCreateNew()
        {
            IsProcessing = true;

            SetEmploymentTypeAccrual();

            this.nameTextBox.Focus();

            base.SetupControlsForCreateNew();
            IsProcessing = false;
        }

        /// <summary>
        /// A false or null access privilege closes the window; otherwise SecurityUtil decides
        /// whether the details grid is editable.
        /// </summary>
        protected override void SetControlsStatus()
        {
            if (MaintenancePermission.AccessPrivilege == false || MaintenancePermission.AccessPrivilege == null)
            {
                CloseWindow();
                return;
            }

            this.detailsInformationGrid.IsEnabled = SecurityUtil.SetControlSecurity(WorkingData, MaintenancePermission);
        }

        /// <summary>
        /// For a new record, New and Delete are off and Save and Reset need edits plus
        /// AddPrivilege. For an existing record, New follows AddPrivilege, Save and Reset need
        /// edits plus ModifyPrivilege, and Delete follows DeletePrivilege. Comparing with == true
        /// treats a null privilege as denied.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            if (IsNew)
            {
                this.newButton.IsEnabled = false;
                if (IsEdit)
                {
                    this.saveButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    this.resetButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                }
                else
                {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                }
                this.deleteButton.IsEnabled = false;
            }
            else
            {
                this.newButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                if (IsEdit)
                {
                    this.saveButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    this.resetButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                }
                else
                {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                }
                this.deleteButton.IsEnabled = MaintenancePermission.DeletePrivilege == true;
            }
        }

        #endregion

        #region :: SaveData Methods ::

        protected override bool ValidateSaveData()
        {
            return true;
        }

        /// <summary>
        /// Returns false only when the manager throws, after showing the error text. It returns
        /// true without saving when the type or the manager is null.
        /// </summary>
        protected override bool SaveData()
        {
            // Example: the user opened accrual X and changed its rate, so the current and old
            // accruals both refer to X. The control values are copied in and the list entry is
            // replaced before saving.
            if (this._employmentTypeAccrual != null && this._oldEmploymentTypeAccrual != null && this._employmentTypeAccrual.TimeClockAccrual.Id == this._oldEmploymentTypeAccrual.TimeClockAccrual.Id)
            {
                SetupSaveEmploymentTypeAccrual();

                this.EmploymentType.ReplaceEmploymentTypeAccrual(this._oldEmploymentTypeAccrual, this._employmentTypeAccrual);
            }

            if (this.EmploymentType != null && this._employmentTypeManager != null)
            {
                IsProcessing = true;

                try
                {
                    if (this.EmploymentType.IsNew)
                    {
                        // Accruals added to an unsaved type carry no EmploymentType, because
                        // AddAccrualToEmploymentType sets it only for existing types, so the link
                        // is filled in here.
                        for (int index = 0; index < this.EmploymentType.EmploymentTypeAccrualList.Count; index++)
                        {
							 this.EmploymentType.EmploymentTypeAccrualList[index].EmploymentType = this.EmploymentType;
                        }
                    }

                    this._employmentTypeManager.Save(this.EmploymentType);
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));

                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }
            return true;
        }

        /// <summary>
        /// Saves only the current accrual through the accrual manager, after copying in the control
        /// values; returns false if the save throws.
        /// </summary>
        private bool SaveEmploymentType()
        {
            IsProcessing = true;

            if (this._employmentTypeAccrual != null && this._employmentTypeAccrualManager != null)
            {
                IsProcessing = true;
         
				try
				{
                    SetupSaveEmploymentTypeAccrual();
					this._employmentTypeAccrualManager.Save(this._employmentTypeAccrual);
					IsEdit = false;
				}
				catch (Exception ex)
				{
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));

					IsProcessing = false;
					return false;
				}

				IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Copies every detail control into the current accrual, which must be non-null. The casts
        /// assume each control holds a value of the matching type, and IsChecked.Value throws if a
        /// check box is indeterminate.
        /// </summary>
        private void SetupSaveEmploymentTypeAccrual()
        {
            this._employmentTypeAccrual.AccrualInterval = (decimal)this.forEveryTextBox.Value;
            this._employmentTypeAccrual.AccrualRate = (decimal)this.accrualAmountTextBox.Value;
            this._employmentTypeAccrual.DaysToActivate = (int)this.daysToActivateTextBox.Value;
            this._employmentTypeAccrual.InitialAccrualAmount = (decimal)this.hoursStartWithTextBox.Value;
            this._employmentTypeAccrual.MaxAmount = (decimal)this.stopAccrualAtTextBox.Value;
            this._employmentTypeAccrual.TotalAccrualAmount = (decimal)this.totalAccrualHoursTextBox.Value;
            this._employmentTypeAccrual.CarryBalanceForwardYearly = this.carryBalanceForwardCheckBox.IsChecked.Value;
            this._employmentTypeAccrual.EnableMax = this.maxAmountCheckBox.IsChecked.Value;

            AccrualIntervalTypeEnum selectedValue = (AccrualIntervalTypeEnum)this.accrualIntervalTypeComboBox.ComboBox.SelectedValue;

            // Year is stored as 0 and Hours as 1; any other selection leaves the stored code
            // unchanged.
            switch (selectedValue)
            {
                case AccrualIntervalTypeEnum.Year:
                    this._employmentTypeAccrual.AccrualIntervalType = 0;
                    break;
                case AccrualIntervalTypeEnum.Hours:
                    this._employmentTypeAccrual.AccrualIntervalType = 1;
                    break;
                default:
                    break;
            }
        }

        #endregion     

        #region :: DeleteData Methods ::

        /// <summary>
        /// Returns false only when the delete throws; this error message carries no exception
        /// details.
        /// </summary>
        protected override bool DeleteData()
        {
            if (this.EmploymentType != null && this._employmentTypeManager != null)
            {
                IsProcessing = true;

                try
                {
                    this._employmentTypeManager.Delete(this.EmploymentType);
                    IsEdit = false;
                }
                catch
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage"));

                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }
            return true;
        }
        #endregion     

        #region :: End ProcessData Methods ::

        /// <summary>
        /// The selected row is stored before the cache reloads, so SetEmploymentTypeAccrual can
        /// bring it back when the controls refill.
        /// </summary>
        protected override void EndSaveData()
        {
            this._index = this.accrualListView.SelectedIndex;
            CachedData.LoadEmploymentTypeList();
            base.EndSaveData();
        }

        /// <summary>
        /// Reloads the cached employment types so the main list drops the deleted record.
        /// </summary>
        protected override void EndDeleteData()
        {
            CachedData.LoadEmploymentTypeList();
            base.EndDeleteData();
        }
        #endregion  

        #region :: Events ::

        /// <summary>
        /// Ignored during programmatic loads. Rebuilding the list's ItemsSource clears the
        /// selection while IsProcessing is set, so no event is handled then.
        /// </summary>
        private void AccrualListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            if (this.accrualListView.SelectedIndex == -1)
            {
                this._employmentTypeAccrual = null;
                this.accrualDetailGrid.Visibility = Visibility.Hidden;

                return;
            }

            this.accrualDetailGrid.Visibility = Visibility.Visible;
            
            // Before moving to another row, folds the edits for the previously shown accrual into
            // the list, using the same Id match as SaveData.
            if (this._employmentTypeAccrual != null && this._oldEmploymentTypeAccrual != null && this._employmentTypeAccrual.TimeClockAccrual.Id == this._oldEmploymentTypeAccrual.TimeClockAccrual.Id)
            {
                SetupSaveEmploymentTypeAccrual();

                this.EmploymentType.ReplaceEmploymentTypeAccrual(this._oldEmploymentTypeAccrual, this._employmentTypeAccrual);
            }

            // The new selection becomes both the current and the old accrual, so a later switch or
            // save writes its edits back to this same entry.
            this._employmentTypeAccrual = this.accrualListView.SelectedItem as EmploymentTypeAccrual;

            if (this._employmentTypeAccrual != null)
            {
                // Recorded before the reload, because the reload rebuilds the list and
                // SetupControlsForOpenExist uses this index to select the row again.
                this._accrualListViewIndex = this.accrualListView.SelectedIndex;
                this._oldEmploymentTypeAccrual = this.accrualListView.SelectedItem as EmploymentTypeAccrual;
                LoadControlsDataForOpenExist();
                SetupControlsForOpenExist();
            }
        }

        /// <summary>
        /// Keeps any edits to the accrual being shown before a new one replaces it in the detail
        /// controls.
        /// </summary>
        private void AddAccrualButton_Click(object sender, RoutedEventArgs e)
        {
            if (this._employmentTypeAccrual != null)
            {
                SetupSaveEmploymentTypeAccrual();

                if (this._oldEmploymentTypeAccrual != null && this._employmentTypeAccrual != null && this._oldEmploymentTypeAccrual.TimeClockAccrual.Id == this._employmentTypeAccrual.TimeClockAccrual.Id)
                {
                    this.EmploymentType.ReplaceEmploymentTypeAccrual(this._oldEmploymentTypeAccrual, this._employmentTypeAccrual);
                }
            }

            AddAccrualToEmploymentType();
        }

        
        /// <summary>
        /// Does nothing without a combo selection and a loaded employment type.
        /// </summary>
        private void AddAccrualToEmploymentType()
        {
            if (this.accrualComboBox.ComboBox.SelectedItem == null || this.EmploymentType == null)
            {
                return;
            }

            // New accruals start with carry-forward on and every other value at zero.
            this._employmentTypeAccrual = new EmploymentTypeAccrual();

            this._employmentTypeAccrual.TimeClockAccrual = (TimeClockAccrual)this.accrualComboBox.ComboBox.SelectedItem;
            this._employmentTypeAccrual.AccrualInterval = 0;
            this._employmentTypeAccrual.AccrualIntervalType = 0;
            this._employmentTypeAccrual.AccrualRate = 0;
            this._employmentTypeAccrual.CarryBalanceForwardYearly = true;
            this._employmentTypeAccrual.DaysToActivate = 0;
            this._employmentTypeAccrual.EnableMax = false;
            this._employmentTypeAccrual.InitialAccrualAmount = 0;
            this._employmentTypeAccrual.MaxAmount = 0;

            // For a stored type, the accrual is saved at once against a freshly loaded employment
            // type, then read back by Id; for an unsaved type it stays in memory until SaveData.
            if (this.EmploymentType.IsNew == false)
            {
                this._employmentTypeAccrual.EmploymentType = this._employmentTypeManager.FindById(this.EmploymentType.Id);
                this._employmentTypeAccrualManager.Save(this._employmentTypeAccrual);
                this._employmentTypeAccrual = this._employmentTypeAccrualManager.FindById(this._employmentTypeAccrual.Id);
            }

            this.EmploymentType.EmploymentTypeAccrualList.Add(this._employmentTypeAccrual);
            // Example: with two accruals already listed, the new one lands at index 2, and that
            // row is selected after the reload.
            this._accrualListViewIndex = this.EmploymentType.EmploymentTypeAccrualList.Count - 1;

            // The reload also rebuilds the combo box, so the accrual just added is no longer
            // offered.
            LoadControlsDataForOpenExist();
            SetupControlsForOpenExist();
        }

        /// <summary>
        /// Acts only when an accrual is selected.
        /// </summary>
        private void RemoveAccrualButton_Click(object sender, RoutedEventArgs e)
        {
            if (this._employmentTypeAccrual != null)
            {
                RemoveAccrual();
            }
        }

        /// <summary>
        /// After confirmation, deletes the accrual from the store at once and from the in-memory
        /// list, then clears the selection state. The reload offers the removed accrual in the
        /// combo box again.
        /// </summary>
        private void RemoveAccrual()
        {
            if (ConfirmRemovalAccrual())
            {
                this._employmentTypeAccrualManager.Delete(_employmentTypeAccrual);
                this.EmploymentType.EmploymentTypeAccrualList.Remove(this._employmentTypeAccrual);

                this._employmentTypeAccrual = null;
                this._oldEmploymentTypeAccrual = null;
                this._accrualListViewIndex = -1;

                IsEdit = false;

                LoadControlsDataForOpenExist();
                SetupControlsForOpenExist();
            }
        }

        private bool ConfirmRemovalAccrual()
        {
            return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "RemoveAccrualConfirmationDialogMessage"));
        }

        /// <summary>
        /// User edits mark the window as being edited and flag the current accrual as changed; this
        /// handler expects an accrual to be current when it runs.
        /// </summary>
        private void TextBox_TextChangedOverRide(object sender, TextChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            ChangeEditStatus();

            this._employmentTypeAccrual.IsChanged = true;
        }

        /// <summary>
        /// Same rule as the text handler, for a check box being checked.
        /// </summary>
        private void CheckBox_CheckedOverRide(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            ChangeEditStatus();

            this._employmentTypeAccrual.IsChanged = true;
        }

        /// <summary>
        /// Same rule, for a check box being cleared.
        /// </summary>
        private void CheckBox_UncheckedOverRide(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            ChangeEditStatus();

            this._employmentTypeAccrual.IsChanged = true;
        }

        /// <summary>
        /// Same rule, for controls that report a property value change.
        /// </summary>
        private void AdvControl_ChangedOverRide(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (IsProcessing)
            {
                return;
            }

            ChangeEditStatus();

            this._employmentTypeAccrual.IsChanged = true;
        }

        #endregion
	}
}
