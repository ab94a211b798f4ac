using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.ComponentModel;
using DevComponents.WpfRibbon;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Setup;
using Lorrania.Client.Util;
using Lorrania.Controls;
using CysaVio;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.TimeClock.Service;
using Lorrania.TimeClock.UIManager;
using Lorrania.Client.UIManager;

namespace Lorrania.TimeClock.Maintenance
{
    /// <summary>
    /// Interaction logic for DaysOffMaintenance.xaml
    /// </summary>
    public partial class DaysOffMaintenance : LorraniaMaintenanceWindowUserControl
    {
        #region Fields

        private IDaysOffManager _daysOffManager;
        private IDaysOffDivisionManager _daysOffDivisionManager;

        private DaysOffDivision _daysOffDivision;

        #endregion

        #region Properties

        private DaysOff DaysOff
        {
            get { return WorkingData as DaysOff; }
            set { WorkingData = value; }
        }

        #endregion

        #region Constructors

        public DaysOffMaintenance()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Initialize user control.
        /// </summary>
        public override void Initialize()
        {
            // Instantiate manager objects.
            this._daysOffManager = ManagerFactory.GetInstance().GetManager<IDaysOffManager>();
            this._daysOffDivisionManager = ManagerFactory.GetInstance().GetManager<IDaysOffDivisionManager>();

            // Setup maintenance identity.
            MaintenanceModuleCode = "401";
            MaintenanceModulePermissionCode = "401001";

            // Setup main list control.
            this.MainListControl = this.daysOffListListView;

            // Load data when initialize.
            base.Initialize();
        }

        /// <summary>
        /// Load data to main list control.
        /// </summary>
        protected override void LoadMainListControlData()
        {
            if (this._daysOffManager != null && this.MainListControl != null)
            {
                IsProcessing = true;

                // Load all.
                if (this.showAllRadioButton.IsChecked.Value)
                {
                    GenericUtil<DaysOff>.LoadListViewCachedData(CachedData.DaysOffList, this.MainListControl as LorraniaListView);
                }
                // Load all from current division.
                else
                {
                    GenericUtil<DaysOff>.LoadListViewCachedData(CachedData.DaysOffFromCurrentDivisionList, this.MainListControl as LorraniaListView);
                }

                IsProcessing = false;

                // Setup default sort.
                this.daysOffListListView.Items.SortDescriptions.Add(new SortDescription("Date", ListSortDirection.Ascending));

                // Load main list control data.
                base.LoadMainListControlData();
            }
        }

        /// <summary>
        /// Setup main list control.
        /// </summary>
        protected override void SetupMainListControl()
        {
            // GRIDVIEW

            // Create columns.
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            int gridViewColumnIndex = 0;

            // Name.
            GridViewColumn newGridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Resizable,
                LorraniaGUILanguage.GetGUIText("Common", "Name"), TextAlignment.Center, "Name",
                TextAlignment.Left);
            gridView.Columns.Insert(gridViewColumnIndex, newGridViewColumn);
            gridViewColumnIndex += 1;

            // Date.
            newGridViewColumn = Setup.AddListViewDateColumn(ColumnMode.Resizable,
                LorraniaGUILanguage.GetGUIText("Common", "Date"), TextAlignment.Center, "Date",
                TextAlignment.Left);
            gridView.Columns.Insert(gridViewColumnIndex, newGridViewColumn);
            gridViewColumnIndex += 1;

            // Yearly.
            newGridViewColumn = Setup.AddListViewBooleanColumn(ColumnMode.Resizable,
                LorraniaGUILanguage.GetGUIText("Common", "Yearly"), TextAlignment.Center, "Yearly");
            gridView.Columns.Insert(gridViewColumnIndex, newGridViewColumn);
            gridViewColumnIndex += 1;

            // Setup view with gridview.
            this.daysOffListListView.View = gridView;
        }

        /// <summary>
        /// Create default data.
        /// </summary>
        protected override void CreateData()
        {
            DaysOff = new DaysOff();
            // Setup today as default date.
            DaysOff.Date = DateTime.Today;
            // Setup yearly as default.
            DaysOff.Yearly = true;
        }

        /// <summary>
        /// Bind user control.
        /// </summary>
        protected override void SetBinding()
        {
            this.nameTextBox.TextBox.SetBinding(TextBox.TextProperty, "Name");
            this.dateDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "Date");
            this.yearlyCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "Yearly");
            this.commentTextBox.SetBinding(TextBox.TextProperty, "Comment");
        }

        /// <summary>
        /// Setup controls's status.
        /// </summary>
        protected override void SetControlsStatus()
        {
            if (!MaintenancePermission.AccessPrivilege.GetValueOrDefault() ||
                !MaintenancePermission.AccessPrivilege.HasValue)
            {
                this.CloseWindow();
            }
            else
            {
                this.detailsInformationGrid.IsEnabled = Lorrania.Client.Util.SecurityUtil.SetControlSecurity(WorkingData,
                     MaintenancePermission);
            }
        }

        /// <summary>
        /// Setup control's status.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            if (IsNew)
            {
                this.newButton.IsEnabled = false;

                if (!IsEdit)
                {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                }
                else
                {
                    this.saveButton.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault() && MaintenancePermission.AddPrivilege.HasValue;
                    this.resetButton.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault() && MaintenancePermission.AddPrivilege.HasValue;
                }

                this.deleteButton.IsEnabled = false;
            }
            else
            {
                this.newButton.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault() && MaintenancePermission.AddPrivilege.HasValue;

                if (!IsEdit)
                {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                }
                else
                {
                    this.saveButton.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
                    this.resetButton.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
                }

                this.deleteButton.IsEnabled = MaintenancePermission.DeletePrivilege.GetValueOrDefault() && MaintenancePermission.DeletePrivilege.HasValue;
            }
        }

        /// <summary>
        /// Setup controls for create new item.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            this.nameTextBox.Focus();

            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// Validate data before save.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            // Check name blank.
            if (this.nameTextBox.Text.Trim() == string.Empty)
            {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                    "NameBlankValidationErrorMessage"));
                this.nameTextBox.Focus();
                return false;
            }

            // Check date blank.
            if (!this.dateDatePicker.Value.HasValue)
            {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                    "DateBlankValidationDialogMessage"));
                this.dateDatePicker.Focus();
                return false;
            }

            // Check is off day.
            if (DaysOff.IsOffDay(this.dateDatePicker.Value.Value) && this.IsNew)
            {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("DaysOffMaintenance",
                    "DuplicatedValidationErrorMessage"));
                this.dateDatePicker.Focus();
                return false;
            }

            // All validation is passed.
            return true;
        }

        /// <summary>
        /// Get data from source.
        /// </summary>
        /// <param name="existData">Exist data to get data.</param>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase resultData = null;
            DaysOff data = existData as DaysOff;

            if (data != null && this._daysOffManager != null)
            {
                resultData = this._daysOffManager.FindById(data.Id);
            }

            return resultData;
        }

        /// <summary>
        /// Load controls data for open exist.
        /// </summary>
        protected override void LoadControlsDataForOpenExist()
        {
            this.LoadDivisionsListViewData();
        }

        /// <summary>
        /// Setup controls for open exist item.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            this.nameTextBox.Focus();

            base.SetupControlsForOpenExist();
        }

        /// <summary>
        /// Save data to database.
        /// </summary>
        protected override bool SaveData()
        {
            if (DaysOff != null && this._daysOffManager != null)
            {
                IsProcessing = true;

                try
                {
                    // Save data.
                    this._daysOffManager.Save(DaysOff);

                    // Set edit status to false.
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                        "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            // Return true means save data successful.
            return true;
        }

        /// <summary>
        /// End save data.
        /// </summary>
        protected override void EndSaveData()
        {
            // Reload cache control data.
            CachedData.LoadDaysOffList();
            CachedData.LoadDaysOffFromCurrentDivisionList();

            base.EndSaveData();
        }

        /// <summary>
        /// Delete data from database.
        /// </summary>
        protected override bool DeleteData()
        {
            if (DaysOff != null && this._daysOffManager != null)
            {
                IsProcessing = true;

                try
                {
                    // Delete data.
                    this._daysOffManager.Delete(DaysOff);

                    // Set edit status to false.
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                        "UnableDeleteDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            // Return true means delete data successful.
            return true;
        }

        /// <summary>
        /// End delete data.
        /// </summary>
        protected override void EndDeleteData()
        {
            // Reload cache control data.
            CachedData.LoadDaysOffList();
            CachedData.LoadDaysOffFromCurrentDivisionList();

            base.EndDeleteData();
        }

        #endregion

        #region Controls's methods

        /// <summary>
        /// Load divisions.
        /// </summary>
        private void LoadDivisionsListViewData()
        {
            IsProcessing = true;

            // Clear current data first.
            this.divisionsListView.ItemsSource = null;

            if (DaysOff == null)
            {
                return;
            }

            // Case data is not new.
            if (!DaysOff.IsNew && this._daysOffDivisionManager != null)
            {
                List<DaysOffDivision> daysOffDivisionList = this._daysOffDivisionManager.FindByDaysOffId(DaysOff.Id);

                if (daysOffDivisionList != null)
                {
                    DaysOff.DaysOffDivisionList = new ObservableCollection<DaysOffDivision>(daysOffDivisionList);
                }
            }

            // Setup list object.
            if (DaysOff.DaysOffDivisionList == null)
            {
                DaysOff.DaysOffDivisionList = new ObservableCollection<DaysOffDivision>();
            }

            // Setup list view source.
            this.divisionsListView.ItemsSource = DaysOff.DaysOffDivisionList;

            // Setup columns.
            this.SetupDivisionsListView();

            IsProcessing = false;
        }

        /// <summary>
        /// Setup columns in divisions list.
        /// </summary>
        private void SetupDivisionsListView()
        {
            // GRIDVIEW

            // Create columns.
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            // Division.
            GridViewColumn newGridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Resizable,
                LorraniaGUILanguage.GetGUIText("Common", "Division"), TextAlignment.Center, "Division.Name",
                TextAlignment.Left);
            gridView.Columns.Insert(0, newGridViewColumn);

            // Setup view with gridview.
            this.divisionsListView.View = gridView;
        }

        /// <summary>
        /// Division list view selection changed.
        /// </summary>
        private void DivisionsListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            this._daysOffDivision = this.divisionsListView.SelectedItem as DaysOffDivision;
            this.SetMainButtonsStatus();
        }

        /// <summary>
        /// Division list double click.
        /// </summary>
        private void DivisionsListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            this.EditDivision();
        }

        /// <summary>
        /// Edit division.
        /// </summary>
        private void EditDivision()
        {
            if (this._daysOffDivision != null)
            {
                DaysOffDivision updatedData = Lorrania.TimeClock.UIManager.UIManager.ShowDaysOffDivisionMaintenanceDialog(this._daysOffDivision);

                if (updatedData != null)
                {
                    // Save data if days off is not new.
                    this.CorrectSaveDaysOffDivisionData(ref updatedData);

                    if (!DaysOff.IsNew && !this.SaveDaysOffDivisionData(ref updatedData))
                    {
                        return;
                    }

                    IsProcessing = true;

                    // Update list in days off.
                    DaysOff.ReplaceDaysOffDivision(this._daysOffDivision, updatedData);

                    // Update list view display.
                    this.divisionsListView.SelectedItem = updatedData;
                    this._daysOffDivision = updatedData;

                    IsProcessing = false;

                    // Update main buttons status for case days off is new.
                    if (DaysOff.IsNew)
                    {
                        this.ChangeEditStatus();
                    }
                    // Update main buttons status for case days off is not new.
                    else
                    {
                        this.SetMainButtonsStatus();
                    }
                }
            }
        }

        /// <summary>
        /// Setup days off for days off division.
        /// </summary>
        /// <param name="daysOffDivision">Days off division data.</param>
        private void CorrectSaveDaysOffDivisionData(ref DaysOffDivision daysOffDivision)
        {
            IsProcessing = true;

            if (daysOffDivision.DaysOff == null)
            {
                daysOffDivision.DaysOff = CachedData.DaysOffList.Where(d => d.Id == DaysOff.Id).FirstOrDefault();
            }

            IsProcessing = false;
        }

        /// <summary>
        /// Save division's days off data.
        /// </summary>
        /// <param name="daysOffDivision">Days off division data.</param>
        /// <returns>Return true if save success. Return false if save fail.</returns>
        private bool SaveDaysOffDivisionData(ref DaysOffDivision daysOffDivision)
        {
            if (daysOffDivision != null && this._daysOffDivisionManager != null)
            {
                IsProcessing = true;

                try
                {
                    // Save data.
                    this._daysOffDivisionManager.Save(daysOffDivision);

                    // Reload new saved data.
                    daysOffDivision = this._daysOffDivisionManager.FindById(daysOffDivision.Id);

                    // Reload cache.
                    CachedData.LoadDaysOffFromCurrentDivisionList();
                }
                catch (Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("DaysOffMaintenance",
                        "UnableSaveDaysOffDivisionErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            // Return true means save data successful.
            return true;
        }

        /// <summary>
        /// Add division in list.
        /// </summary>
        private void AddDivisionButton_Click(object sender, RoutedEventArgs e)
        {
            this.AddDivision();
        }

        /// <summary>
        /// Add division in list.
        /// </summary>
        private void AddDivision()
        {
            // Call edit dialog with null data to open add dialog.
            DaysOffDivision newData = Lorrania.TimeClock.UIManager.UIManager.ShowDaysOffDivisionMaintenanceDialog(null);

            if (newData != null)
            {
                // Save data if days off is not new.
                if (!DaysOff.IsNew)
                {
                    this.CorrectSaveDaysOffDivisionData(ref newData);
                }
                // Setup new daysofff data.
                else
                {
                    newData.DaysOff = DaysOff;
                }

                if (!DaysOff.IsNew && !this.SaveDaysOffDivisionData(ref newData))
                {
                    return;
                }

                IsProcessing = true;

                // Add in list.
                DaysOff.AddDaysOffDivision(newData);

                // Clear selection and set new is selected.
                this.divisionsListView.SelectedItem = newData;
                this._daysOffDivision = newData;

                IsProcessing = false;

                // Update main buttons status for case days off is new.
                if (DaysOff.IsNew)
                {
                    this.ChangeEditStatus();
                }
                // Update main buttons status for case days off is not new.
                else
                {
                    this.SetMainButtonsStatus();
                }
            }
        }

        /// <summary>
        /// Edit division in list.
        /// </summary>
        private void EditDivisionButton_Click(object sender, RoutedEventArgs e)
        {
            this.EditDivision();
        }

        /// <summary>
        /// Delete division in list.
        /// </summary>
        private void DeleteDivisionButton_Click(object sender, RoutedEventArgs e)
        {
            this.DeleteDivision();
        }

        /// <summary>
        /// Delete division in list.
        /// </summary>
        private void DeleteDivision()
        {
            if (this._daysOffDivision != null && this.ConfirmDeleteDivision() && this.ValidateDeleteDaysOffDivisionData())
            {
                // Get index before delete.
                int itemIndex = this.divisionsListView.Items.IndexOf(this._daysOffDivision);

                // Delete from data.
                if (!DaysOff.IsNew && !this.DeleteDaysOffDivisionData())
                {
                    return;
                }

                IsProcessing = true;

                // Delete from DaysOff's list.
                DaysOff.DeleteDaysOffDivision(this._daysOffDivision);

                // Calculate select new itme.
                if (this.divisionsListView.Items.Count > 0)
                {
                    if (itemIndex > 0)
                    {
                        itemIndex -= 1;
                    }
                }
                else
                {
                    itemIndex = -1;
                }

                DaysOffDivision newSelectItem = null;

                if (itemIndex >= 0)
                {
                    newSelectItem = this.divisionsListView.Items.GetItemAt(itemIndex) as DaysOffDivision;
                }

                // Update new selected item.
                this.divisionsListView.SelectedItem = newSelectItem;
                this._daysOffDivision = newSelectItem;

                IsProcessing = false;

                // Update main buttons status for case days off is new.
                if (DaysOff.IsNew)
                {
                    this.ChangeEditStatus();
                }
                // Update main buttons status for case days off is not new.
                else
                {
                    this.SetMainButtonsStatus();
                }
            }
        }

        /// <summary>
        /// Confirm delete division.
        /// </summary>
        private bool ConfirmDeleteDivision()
        {
            return Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(
                LorraniaGUILanguage.GetGUIText("DaysOffMaintenance",
                "DeleteDaysOffDivisionConfirmationDialogMessage"));
        }

        /// <summary>
        /// Validate delete data in division.
        /// </summary>
        private bool ValidateDeleteDaysOffDivisionData()
        {
            return true;
        }

        /// <summary>
        /// Delete division's days off data.
        /// </summary>
        /// <returns>Return true if delete success. Return false if delete fail.</returns>
        private bool DeleteDaysOffDivisionData()
        {
            if (this._daysOffDivision != null && this._daysOffDivisionManager != null)
            {
                IsProcessing = true;

                try
                {
                    // Delete data.
                    this._daysOffDivisionManager.Delete(this._daysOffDivision);
                }
                catch (Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("DaysOffMaintenance",
                        "UnableDeleteDaysOffDivisionErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            // Return true means delete data successful.
            return true;
        }

        /// <summary>
        /// Radio button checked.
        /// </summary>
        private void ShowRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // Check processing or not.
            if (IsProcessing)
            {
                return;
            }

            this.LoadMainListControlData();
        }

        #endregion
    }
}
