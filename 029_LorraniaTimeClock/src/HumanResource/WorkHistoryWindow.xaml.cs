/*
 * A WPF maintenance dialog for viewing, creating, editing and deleting one HR work history record
 * that belongs to a user. It overrides hooks of the base maintenance dialog: Initialize fills six
 * lookup combo boxes and sets the module and permission codes, SetBinding ties controls to record
 * properties, and the status methods enable controls from MaintenancePermission. The record lives
 * in the base WorkingData property and is reached through HRObject. Loading, saving and deleting
 * go through the work history manager taken from the ManagerFactory.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using DM = Lorrania.BusinessObjects;
using UIManager = Lorrania.Client.UIManager.UIManager;
using HRManager = Lorrania.Services.HumanResource.Service;
using MaintainManager = Lorrania.Services.Maintenance.Service;

namespace Lorrania.TimeClock.HumanResource
{
    /// <summary>
    /// Interaction logic for WorkHistoryWindow.xaml
    /// </summary>
    public partial class WorkHistoryWindow : Client.Controls.LorraniaMaintenanceDialogUserControl
    {
        #region variable define
        /// <summary>
        /// Owner of the record; set by either constructor and attached to every record built in
        /// CreateData.
        /// </summary>
        private DM.User _User;

        public int Window_Width = 650;
        public int Window_Height = 525;

        /// <summary>
        /// Resolved when the field initializes, before the constructor body runs; GetData, SaveData
        /// and DeleteData skip their work when it is null.
        /// </summary>
        private HRManager.IHRWorkHistoryManager _HRWorkHistoryManager = Services.ManagerFactory.GetInstance().GetManager<HRManager.IHRWorkHistoryManager>();
        
        private MaintainManager.IUserManager _UserManager = Services.ManagerFactory.GetInstance().GetManager<MaintainManager.IUserManager>();

        /// <summary>
        /// Typed view of WorkingData; the as cast yields null when WorkingData holds anything other
        /// than an HRWorkHistory.
        /// </summary>
        private DM.HRWorkHistory HRObject
        {
            get { return WorkingData as DM.HRWorkHistory; }
            set { WorkingData = value; }
        }
        #endregion

        #region define
        /// <summary>
        /// Opens an existing record, storing it as both working and edit data before the XAML
        /// loads. The argument must not be null, because its User is read directly.
        /// </summary>
        public WorkHistoryWindow(DM.HRWorkHistory HRWorkHistory)
        {
            HRObject = HRWorkHistory;
            EditData = HRObject;
            _User = HRObject.User;

            InitializeComponent();
        }
        /// <summary>
        /// Opens the dialog for a new record; WorkingData is left unset here and CreateData
        /// supplies the record.
        /// </summary>
        public WorkHistoryWindow(DM.User user)
        {
            _User = user;

            InitializeComponent();
        }

        /// <summary>
        /// The lookup lists are filled before base.Initialize runs, so the combo boxes already hold
        /// their items when the base class continues.
        /// </summary>
        public override void Initialize()
        {
            LoadDepartmentComboBox();
            LoadTitleComboBox();
            LoadJobPositionComboBox();
            LoadJobStatusComboBox();
            LoadWorkChangeReasonComboBox();
            LoadPayRateComboBox();
            
            // Both codes are assigned before base.Initialize so the base class sees them.
            MaintenanceModuleCode = "416";
            MaintenanceModulePermissionCode = "416001";

            base.Initialize();
        }

        /// <summary>
        /// A new record starts with IsCurrent false and is owned by the user passed to the
        /// constructor.
        /// </summary>
        protected override void CreateData()
        {
            HRObject = new DM.HRWorkHistory();
            HRObject.IsCurrent = false;
            HRObject.User = this._User;
        }
        protected override void LoadControlsData()
        {
            base.LoadControlsData();
        }
        /// <summary>
        /// Each loader brackets its fill with IsProcessing; if the utility throws, the flag is left
        /// true.
        /// </summary>
        private void LoadPayRateComboBox()
        {
            IsProcessing = true;
            Client.Util.LoadControlDataUtil.HRPayRateComboBox(this.payRateComboBox);
            IsProcessing = false;
        }
        private void LoadWorkChangeReasonComboBox()
        {
            IsProcessing = true;
            Client.Util.LoadControlDataUtil.HRWorkChangeReasonComboBox(this.reasonForChangeComboBox);
            IsProcessing = false;
        }
        private void LoadJobStatusComboBox()
        {
            IsProcessing = true;
            Client.Util.LoadControlDataUtil.HRJobStatusComboBox(this.jobStatusComboBox);
            IsProcessing = false;
        }
        private void LoadJobPositionComboBox()
        {
            IsProcessing = true;
            Client.Util.LoadControlDataUtil.HRJobPositionComboBox(this.jobPositionComboBox);
            IsProcessing = false;
        }
        private void LoadTitleComboBox()
        {
            IsProcessing = true;
            Client.Util.LoadControlDataUtil.HRTitleComboBox(this.titleComboBox);
            IsProcessing = false;
        }
        private void LoadDepartmentComboBox()
        {
            IsProcessing = true;
            Client.Util.LoadControlDataUtil.DepartmentComboBox(this.departmentComboBox);
            IsProcessing = false;
        }
        #endregion

        #region UI
        /// <summary>
        /// Binding paths are property names on the HRWorkHistory record. The combo boxes bind Text,
        /// so the record stores each choice as text, not as a selected item.
        /// </summary>
        protected override void SetBinding()
        {
            departmentComboBox.SetBinding(ComboBox.TextProperty, new Binding("Department"));
            titleComboBox.SetBinding(ComboBox.TextProperty, new Binding("Title"));
            jobPositionComboBox.SetBinding(ComboBox.TextProperty, new Binding("Position"));
            jobStatusComboBox.SetBinding(ComboBox.TextProperty, new Binding("JobStatus"));
            reasonForChangeComboBox.SetBinding(ComboBox.TextProperty, new Binding("Reason"));

            supervisorTextBox.SetBinding(TextBox.TextProperty, new Binding("Supervisor"));
            // The decimal text box and the date pickers bind their own Value properties instead of
            // Text.
            payAmountTextBox.SetBinding(Lorrania.Controls.LorraniaDecimalTextBox.ValueProperty, new Binding("PayAmount"));
            payRateComboBox.SetBinding(ComboBox.TextProperty, new Binding("PayRate"));
            
            currentCheckBox.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsCurrent"));

            jobDescriptionTextBox.SetBinding(TextBox.TextProperty, new Binding("JobDescription"));

            commentTextBox.SetBinding(TextBox.TextProperty, new Binding("Comment"));

            fromDatePicker.SetBinding(Lorrania.Controls.LorraniaDatePicker.ValueProperty, new Binding("FromDate"));
            toDatePicker.SetBinding(Lorrania.Controls.LorraniaDatePicker.ValueProperty, new Binding("ToDate"));
        }
        protected override void SetControlsStatus()
        {
            // AccessPrivilege is a nullable bool; both null and false close the window and return
            // before any other control is touched.
            if (MaintenancePermission.AccessPrivilege == null || !(bool)MaintenancePermission.AccessPrivilege)
            {
                this.CloseWindow();
                return;
            }

            // The whole details grid is enabled or disabled as one block, based on the security
            // check of the record against the permission.
            this.detailsInformationGrid.IsEnabled = Client.Util.SecurityUtil.SetControlSecurity(WorkingData, MaintenancePermission);

            // A new record has nothing to delete or reset to, so both buttons start disabled.
            if (IsNew)
            {
                deleteButton.IsEnabled = false;
                resetButton.IsEnabled = false;
            }
        }
        #endregion UI

        #region base override methods
        protected override void LoadControlsDataForCreateNew()
        {
        }
        protected override void SetupControlsForCreateNew()
        {
            departmentComboBox.Focus();

            base.SetupControlsForCreateNew();
        }
        protected override void LoadControlsDataForOpenExist()
        {
            base.LoadControlsDataForOpenExist();
        }
        protected override void SetupControlsForOpenExist()
        {
            departmentComboBox.Focus();

            base.SetupControlsForOpenExist();
        }
        protected override void LoadData()
        {
            IsProcessing = true;

            base.LoadData();

            IsProcessing = false;
        }

        /// <summary>
        /// Save and reset need both edit state and the matching privilege: add for new records,
        /// modify for existing ones. Delete depends only on DeletePrivilege and is always off for
        /// new records. Comparing with == true treats a null privilege as denied. Example: an
        /// existing, unedited record with DeletePrivilege true gets save and reset off and delete
        /// on.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            if (IsNew)
            {
                if (IsEdit)
                {
                    saveButton.IsEnabled = this.MaintenancePermission.AddPrivilege == true;
                    resetButton.IsEnabled = this.MaintenancePermission.AddPrivilege == true;
                }
                else
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }

                deleteButton.IsEnabled = false;
            }
            else
            {
                if (IsEdit)
                {
                    saveButton.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
                    resetButton.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
                }
                else
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }

                deleteButton.IsEnabled = this.MaintenancePermission.DeletePrivilege == true;
            }
        }

        /// <summary>
        /// Re-reads the record from the manager by its Id. Returns null when existData is not an
        /// HRWorkHistory or the manager is missing.
        /// </summary>
        protected override DM.BusinessEntityBase GetData(DM.BusinessEntityBase existData)
        {
            DM.BusinessEntityBase result = null;

            DM.HRWorkHistory userEntity = existData as DM.HRWorkHistory;
            if (userEntity != null && _HRWorkHistoryManager != null)
            {
                result = _HRWorkHistoryManager.FindById(userEntity.Id);
            }

            return result;
        }
        #endregion

        #region save methods
        /// <summary>
        /// No field checks; every save is allowed to proceed.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            return true;
        }
        /// <summary>
        /// Returns true also when nothing was saved because the record or the manager was null.
        /// After a successful save IsEdit is cleared. On an exception the full exception text is
        /// shown, IsProcessing is reset and false is returned.
        /// </summary>
        protected override bool SaveData()
        {
            if (HRObject != null && _HRWorkHistoryManager != null)
            {
                IsProcessing = true;
                try
                {
                    _HRWorkHistoryManager.Save(HRObject);
                    IsEdit = false;
                }
                catch (Exception exp)
                {
                    UIManager.UIManager.ShowErrorMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", exp.ToString()));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }

            return true;
        }
        /// <summary>
        /// Mirrors SaveData: true when the record or the manager is null, false with an error box
        /// when Delete throws, and IsEdit is cleared on success.
        /// </summary>
        protected override bool DeleteData()
        {
            if (HRObject != null && _HRWorkHistoryManager != null)
            {
                IsProcessing = true;
                try
                {
                    _HRWorkHistoryManager.Delete(HRObject);
                    IsEdit = false;
                }
                catch (Exception exp)
                {
                    UIManager.UIManager.ShowErrorMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", exp.ToString()));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Changes to the pay amount value and to the job position selection are reported to the
        /// base class as edits through ChangeEditStatus.
        /// </summary>
        private void payAmountTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ChangeEditStatus();
        }

        private void jobPositionComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ChangeEditStatus();
        }

    }
}
