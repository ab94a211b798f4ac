/*
 * Dialog that creates, edits or deletes one HR benefit record for a user by overriding the hooks
 * of the maintenance dialog base class. HRObject is a typed view of the base's WorkingData, so
 * every read and write of the record goes through that shared slot. Initialize fills the benefit
 * type combo box from cached company benefits and sets the module permission codes before handing
 * off to the base. SetBinding ties the controls to the record's properties, permission flags
 * decide which buttons are enabled, and saving and deleting go through the benefit manager
 * obtained from ManagerFactory.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.HumanResource.Service;
using Lorrania.Services.Cache;


namespace Lorrania.TimeClock.HumanResource
{
    /// <summary>
    /// Interaction logic for BenefitWindow.xaml
    /// </summary>
    public partial class BenefitWindow : LorraniaMaintenanceDialogUserControl 
    { 
        #region Private Instance Variables

        private User _User;
        /// <summary>
        /// Returns null when WorkingData holds anything other than an HRBenefit, a case the null
        /// checks in SaveData and DeleteData cover.
        /// </summary>
        private HRBenefit HRObject
        {
            get { return WorkingData as HRBenefit; }
            set { WorkingData = value; }
        }

        #endregion

        #region Default Property

        public int Window_Width = 470;
        public int Window_Height = 265;

        #endregion

        #region Private Instance Variables

        private IHRBenefitManager _HRBenefitManager = ManagerFactory.GetInstance().GetManager<IHRBenefitManager>();

        #endregion

        #region Constructors and Destructor

        /// <summary>
        /// Opens an existing benefit, which becomes both working and edit data. The argument must
        /// not be null, because its User is read before InitializeComponent.
        /// </summary>
        public BenefitWindow(HRBenefit HRBenefit)
        {
            this.HRObject = HRBenefit;
            this.EditData = HRObject;
            _User = HRObject.User;

            this.InitializeComponent();
        }

        /// <summary>
        /// Starts a new benefit for the given user; no working data is set here, and CreateData
        /// builds the record around _User.
        /// </summary>
        public BenefitWindow(User user)
        {
            _User = user;

            this.InitializeComponent();
        }

        #endregion

        #region Public Mehtods

        public override void Initialize()
        {
            // The manager is fetched again here and replaces the one from the field initializer;
            // the combo box and module codes are then set before base initialization runs.
            _HRBenefitManager = ManagerFactory.GetInstance().GetManager<IHRBenefitManager>();

            LoadBenefitTypeComboBox();

            this.MaintenanceModuleCode = "416";
            this.MaintenanceModulePermissionCode = "416001";

            base.Initialize();
        }

        #endregion

        #region Controls Utility Methods

        private void LoadBenefitTypeComboBox()
        {
            // IsProcessing stays true only while the cached list is copied into the combo box.
            this.IsProcessing = true;

            GenericUtil<CompanyBenefit>.LoadComboBoxCachedData(CachedData.CompanyBenefitList, cboBenefitType.ComboBox);

            // Items are CompanyBenefit objects, shown by their Description property.
            cboBenefitType.ComboBox.DisplayMemberPath = "Description";

            this.IsProcessing = false;
        }
        #endregion

        #region Maintenance Process Methods

        protected override void CreateData()
        {
            HRObject = new HRBenefit();
            HRObject.User = _User;
            // Both dates default to today; StopDate and ReasonStop are left unset for the user to
            // fill in.
            HRObject.EnrolledDate = DateTime.Today;
            HRObject.EligibleDate = DateTime.Today;
        }

        protected override void LoadControlsData()
        {
            base.LoadControlsData();
        }

        protected override void SetBinding()
        {
            // Each path is resolved against the controls' data context, so the strings must match
            // HRBenefit property names exactly; a misspelt path is not caught at compile time.
            datePickerEligible.DatePicker.SetBinding(Lorrania.Controls.LorraniaDatePicker.ValueProperty, "EligibleDate");
            datePickerStop.DatePicker.SetBinding(Lorrania.Controls.LorraniaDatePicker.ValueProperty, "StopDate");
            dataPickerEnroll.DatePicker.SetBinding(Lorrania.Controls.LorraniaDatePicker.ValueProperty, "EnrolledDate");
            cboBenefitType.ComboBox.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, "CompanyBenefit");

            txtReasonStopped.SetBinding(TextBox.TextProperty, "ReasonStop");
        }

        protected override void SetControlsStatus()
        {
            // Only an explicit true grants access; otherwise the dialog closes and no control
            // state is set.
            if (this.MaintenancePermission.AccessPrivilege != true)
            {
                this.CloseWindow();
            }
            else
            {
                // The details grid is editable only when SecurityUtil approves the current record
                // against the permission.
                detailsInformationGrid.IsEnabled = SecurityUtil.SetControlSecurity(this.WorkingData, this.MaintenancePermission);
                // A new record has nothing stored yet to delete or reset.
                if (this.IsNew)
                {
                    deleteButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
            }
        }

        protected override void LoadControlsDataForCreateNew()
        {
        }

        protected override void SetupControlsForCreateNew()
        {
            cboBenefitType.Focus();

            base.SetupControlsForCreateNew();
        }

        protected override void LoadControlsDataForOpenExist()
        {
            base.LoadControlsDataForOpenExist();
        }

        protected override void SetupControlsForOpenExist()
        {
            cboBenefitType.Focus();

            base.SetupControlsForOpenExist();
        }

        protected override void LoadData()
        {
            this.IsProcessing = true;

            base.LoadData();

            this.IsProcessing = false;
        }

        protected override void SetMainButtonsStatus()
        {
            // Save and reset need pending edits plus the Add privilege for a new record or Modify
            // for an existing one. Example: an existing record with edits, ModifyPrivilege true
            // and DeletePrivilege false enables save and reset but leaves delete off.
            if (this.IsNew)
            {
                if (!this.IsEdit)
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
                else
                {
                    saveButton.IsEnabled = this.MaintenancePermission.AddPrivilege == true;
                    resetButton.IsEnabled = this.MaintenancePermission.AddPrivilege == true;
                }

                deleteButton.IsEnabled = false;
            }
            else
            {
                if (!this.IsEdit)
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
                else
                {
                    saveButton.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
                    resetButton.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
                }

                deleteButton.IsEnabled = (this.MaintenancePermission.DeletePrivilege == true);
            }
        }

        #endregion

        #region ModelData process Methods

        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase retData = null;

            // Reloads the stored copy by Id; for any other entity type or a missing manager the
            // result is null.
            if (existData is HRBenefit && _HRBenefitManager != null)
            {
                retData = _HRBenefitManager.FindById(existData.Id);
            }

            return retData;
        }

        protected override bool ValidateSaveData()
        {
            // Only the benefit type is required; the dates and stop reason are not checked here.
            if (cboBenefitType.ComboBox.SelectedItem == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("HRBenefitWindow", "MissingBenefitTypeError"));
                cboBenefitType.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Save current Data
        /// </summary>
        /// <returns></returns>
        protected override bool SaveData()
        {
            // With no record or no manager nothing is saved, yet true is still returned.
            if (HRObject != null && _HRBenefitManager != null)
            {
                this.IsProcessing = true;

                try
                {
                    _HRBenefitManager.Save(HRObject);

                    // IsEdit is cleared only after the save succeeds.
                    this.IsEdit = false;
                }
                catch (Exception ex)
                {
                    // The full exception text is passed into the message; IsEdit stays set, so the
                    // edits remain pending after a failure.
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));

                    this.IsProcessing = false;

                    return false;
                }

                this.IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Delete current data
        /// </summary>
        /// <returns></returns>
        protected override bool DeleteData()
        {
            // Same flow as SaveData: a missing record or manager skips the delete and still
            // returns true, while a failure shows the error and returns false.
            if (HRObject != null && _HRBenefitManager != null)
            {
                this.IsProcessing = true;

                try
                {
                    _HRBenefitManager.Delete(HRObject);

                    this.IsEdit = false;
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", ex.ToString()));

                    this.IsProcessing = false;

                    return false;
                }

                this.IsProcessing = false;
            }

            return true;
        }
        #endregion

        #region Event Handlers

        private void txtReasonStopped_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Each keystroke in the stop reason box reports an edit through ChangeEditStatus.
            ChangeEditStatus();
        }
        #endregion
    }
}
