/*
 * A maintenance dialog for one education record of a user: school name, school type, degree, and
 * from, to and graduation dates. It opens either with an existing HREducation, which becomes the
 * working data and supplies the user, or with only a user, for whom CreateData later builds a new
 * record. Initialize fills both code combo boxes from cached lists and sets the module and
 * permission codes before the base initialization runs. The status overrides tie every action
 * button to the maintenance permission, and saving and deleting go through the education manager
 * from the manager factory.
 */
using System;
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.HumanResource.Service;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Client.UIManager;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Services.Cache;
using System.Windows.Controls;

namespace Lorrania.TimeClock.HumanResource
{
    /// <summary>
    /// Interaction logic for EducationWindow.xaml
    /// </summary>
    public partial class EducationWindow : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// Controller key used to look up the localized warning texts in ValidateSaveData.
        /// </summary>
        private const String CONTROLLER_NAME = "HREducationWindow";
        public int Window_Width = 470;
        public int Window_Height = 240;

        /// <summary>
        /// Gets or sets the HR object.
        /// </summary>
        /// <value>The HR object.</value>
        private HREducation HRObject
        {
            // Typed view of the base WorkingData; it yields null when WorkingData holds anything
            // other than an HREducation.
            get { return WorkingData as HREducation; }
            // Writing goes straight into WorkingData, so the base dialog and this class share one
            // object.
            set { WorkingData = value; }
        }

        /// <summary>
        /// Resolved once per dialog instance; GetData, SaveData and DeleteData each skip their work
        /// when it is null.
        /// </summary>
        IHREducationManager _HREducationManager = ManagerFactory.GetInstance().GetManager<IHREducationManager>();
        /// <summary>
        /// Owner of the record, kept so CreateData can attach a new record to it.
        /// </summary>
        private User _User;

        /// <summary>
        /// Initializes a new instance of the <see cref="EducationWindow"/> class.
        /// </summary>
        public EducationWindow(HREducation HREducation)
            : base()
        {
            // HRObject must be set first, because the next two lines read it back.
            HRObject = HREducation;
            this.EditData = HRObject;
            // The argument must be non-null, since its User is read here.
            this._User = this.HRObject.User;
            InitializeComponent();
        }

        public EducationWindow(User user)
            : base()
        {
            // No record exists yet on this path; CreateData builds one for this user.
            this._User = user;
            InitializeComponent();
            
        }

        public override void Initialize()
        {
            // Both code lists are loaded before base.Initialize runs.
            LoadSchoolTypeComboBox();
            LoadDegreeComboBox();


            // Module and permission codes for this dialog, assigned before the base initialization
            // step.
            MaintenanceModuleCode = "416";
            MaintenanceModulePermissionCode = "416001";

            base.Initialize();
            
        }

        private void LoadSchoolTypeComboBox()
        {
            // IsProcessing is raised only for the duration of the combo load.
            IsProcessing = true;
            GenericUtil<UserCodeItem>.LoadComboBoxCachedData(CachedData.HRSchoolTypeList, this.cboSchoolType.ComboBox);
            // Items are UserCodeItem entries shown by their Code property.
            this.cboSchoolType.ComboBox.DisplayMemberPath = "Code";
            IsProcessing = false;
        }

        private void LoadDegreeComboBox()
        {
            IsProcessing = true;
            GenericUtil<UserCodeItem>.LoadComboBoxCachedData(CachedData.HRDegreeTypeList, this.cboDegree.ComboBox);
            this.cboDegree.ComboBox.DisplayMemberPath = "Code";
            IsProcessing = false;
        }

        protected override void CreateData()
        {
            // On the record-based constructor path, _User is the passed record's own user.
            HRObject = new HREducation();
            HRObject.User = _User;
        }

        protected override void LoadControlsData()
        {
            base.LoadControlsData();
        }

        protected override void SetBinding()
        {
            // School type binds to UserCodeItem1 and degree to UserCodeItem, so swapping these
            // paths would cross the two selections.
            cboSchoolType.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "UserCodeItem1");
            cboDegree.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "UserCodeItem");

            txtSchoolName.TextBox.SetBinding(TextBox.TextProperty, "SchoolName");
            
            datePickerFromDate.DatePicker.SetBinding(Lorrania.Controls.LorraniaDatePicker.ValueProperty, "FromDate");
            datePickerToDate.DatePicker.SetBinding(Lorrania.Controls.LorraniaDatePicker.ValueProperty, "ToDate");
            datePickerGraduationDate.DatePicker.SetBinding(Lorrania.Controls.LorraniaDatePicker.ValueProperty, "GraduationDate");
        }

        protected override void SetControlsStatus()
        {
            // The dialog closes unless access privilege is explicitly true; a null value counts as
            // denied.
            if (!this.MaintenancePermission.AccessPrivilege.GetValueOrDefault() || !this.MaintenancePermission.AccessPrivilege.HasValue)
            {
                this.CloseWindow();
                return;
            }

            // The details grid is editable only when SecurityUtil allows it for this record and
            // permission.
            this.detailsInformationGrid.IsEnabled = SecurityUtil.SetControlSecurity(WorkingData, MaintenancePermission);
                        

            // A new record has nothing to delete or reset, so both buttons start disabled.
            if (IsNew)
            {
                this.deleteButton.IsEnabled = false;
                this.resetButton.IsEnabled = false;
            }
        }

        protected override void LoadControlsDataForCreateNew()
        {
            
        }

        protected override void SetupControlsForCreateNew()
        {
            // Focus is set before the base setup runs.
            this.txtSchoolName.Focus();
            base.SetupControlsForCreateNew();
        }

        protected override void LoadControlsDataForOpenExist()
        {
            base.LoadControlsDataForOpenExist();
        }

        protected override void SetupControlsForOpenExist()
        {
            this.txtSchoolName.Focus();
            base.SetupControlsForOpenExist();
        }

        protected override void LoadData()
        {
            IsProcessing = true;

            base.LoadData();

            IsProcessing = false;
        }

        protected override void SetMainButtonsStatus()
        {
            // Example: a new, edited record enables save and reset only when AddPrivilege is true;
            // an existing, edited one uses ModifyPrivilege instead; an unedited record disables
            // both. Delete is enabled only for existing records with DeletePrivilege true, and a
            // null privilege counts as false.
            if (IsNew == true)
            {
                if (IsEdit == false)
                {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                }
                else
                {
                    this.saveButton.IsEnabled = this.MaintenancePermission.AddPrivilege.GetValueOrDefault() && this.MaintenancePermission.AddPrivilege.HasValue;
                    this.resetButton.IsEnabled = this.MaintenancePermission.AddPrivilege.GetValueOrDefault() && this.MaintenancePermission.AddPrivilege.HasValue;
                }

                this.deleteButton.IsEnabled = false;
            }
            else
            {
                if (IsEdit == false)
                {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                }
                else
                {
                    this.saveButton.IsEnabled = this.MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && this.MaintenancePermission.ModifyPrivilege.HasValue;
                    this.resetButton.IsEnabled = this.MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && this.MaintenancePermission.ModifyPrivilege.HasValue;
                }

                this.deleteButton.IsEnabled = this.MaintenancePermission.DeletePrivilege.GetValueOrDefault() && this.MaintenancePermission.DeletePrivilege.HasValue;
            }
        }

        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase entityData = null;

            // Reloads the record by its Id; the result is null when the entity is not an
            // HREducation or no manager exists.
            HREducation HREducation = existData as HREducation;
            if (HREducation != null && _HREducationManager != null)
            {
                entityData = _HREducationManager.FindById(HREducation.Id);
            }
            return entityData;
        }


        protected override bool ValidateSaveData()
        {
            // Checks stop at the first failure and focus the offending control. Only an empty
            // string fails here, so a name of spaces passes, and degree and dates are not
            // required.
            if (this.txtSchoolName.Text == "")
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText(CONTROLLER_NAME, "MissingSchoolNameError"));
                this.txtSchoolName.Focus();
                return false;
            }

            if (this.cboSchoolType.ComboBox.SelectedItem == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText(CONTROLLER_NAME, "MissingSchoolTypeError"));
                this.cboSchoolType.Focus();
                return false;
            }

            return true;
        }

        protected override bool SaveData()
        {
            // When the record or manager is null, nothing is saved but true is still returned.
            if (HRObject != null && _HREducationManager != null)
            {
                IsProcessing = true;
                try
                {
                    _HREducationManager.Save(HRObject);
                    // Cleared only after a successful save, so the dialog no longer counts as
                    // edited.
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    // Any exception is shown with its full text inside the common message,
                    // IsProcessing is reset, and failure is reported.
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }

        protected override bool DeleteData()
        {
            if (HRObject != null && _HREducationManager != null)
            {
                IsProcessing = true;
                try
                {
                    _HREducationManager.Delete(HRObject);
                    // Cleared only after a successful delete.
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    // Same failure handling as in SaveData, but with the delete message.
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }

    }
}
