/*
 * Dialog that creates, edits or deletes one HR certificate record for a user by overriding the
 * hooks of the maintenance dialog base class. HRObject is a typed view of the base's WorkingData,
 * so the record lives in that shared slot. Initialize sets the module permission codes and fills
 * the certificate type combo box from a cached code list before calling the base. SetBinding ties
 * the expiry date, type and number controls to the record, permission flags decide which buttons
 * are enabled, and saving and deleting go through the certificate manager from ManagerFactory.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Client.UIManager;
using Lorrania.Services;
using Lorrania.Services.HumanResource.Service;
using Lorrania.Services.Cache;
using Lorrania.Resources;

namespace Lorrania.TimeClock.HumanResource
{
    /// <summary>
    /// Interaction logic for CertificateWindow.xaml
    /// </summary>
    public partial class CertificateWindow : LorraniaMaintenanceDialogUserControl
    {
        #region Private Instance Variables

        private User _User;
        /// <summary>
        /// Yields null whenever WorkingData is not an HRCertificate; SaveData and DeleteData check
        /// for that.
        /// </summary>
        private HRCertificate HRObject
        {
            get { return WorkingData as HRCertificate; }
            set { WorkingData = value; }
        }

        #endregion

        #region Default Property

        public int Window_Width = 470;
        public int Window_Height = 165;

        #endregion

        #region Private Instance Variables

        private IHRCertificateManager _HRCertificateManager = ManagerFactory.GetInstance().GetManager<IHRCertificateManager>();

        #endregion

        #region Constructors and Destructor

        /// <summary>
        /// Opens an existing certificate as both working and edit data. A null argument throws
        /// here, since its User is read before InitializeComponent.
        /// </summary>
        public CertificateWindow(HRCertificate HRCertificate)
        {
            this.HRObject = HRCertificate;
            this.EditData = HRObject;
            _User = HRObject.User;

            this.InitializeComponent();
        }

        /// <summary>
        /// Starts a new certificate for this user; CreateData later attaches _User to the fresh
        /// record.
        /// </summary>
        public CertificateWindow(User user)
        {
            this._User = user;

            this.InitializeComponent();
        }

        #endregion

        #region Public Mehtods

        public override void Initialize()
        {
            // Module codes are set first here, then the combo box is loaded, and only then does
            // the base initialization run.
            this.MaintenanceModuleCode = "416";
            this.MaintenanceModulePermissionCode = "416001";

            LoadCertificateTypeComboBox();

            base.Initialize();
        }
        
        #endregion

        #region Controls Utility Methods

        private void LoadCertificateTypeComboBox()
        {
            // IsProcessing is raised only for the duration of the combo box load.
            this.IsProcessing = true;

            GenericUtil<BusinessObjects.UserCodeItem>.LoadComboBoxCachedData(CachedData.HRCertificateTypeList, cboCertificateType.ComboBox);
            // Items are UserCodeItem entries from the certificate type cache, shown by their Code
            // property.
            cboCertificateType.ComboBox.DisplayMemberPath = "Code";

            this.IsProcessing = false;
        }

        #endregion

        #region Maintenance Process Methods

        protected override void CreateData()
        {
            // Only the user is set; expiry date, type and number start empty.
            HRObject = new HRCertificate();
            HRObject.User = _User;
        }

        protected override void LoadControlsData()
        {
            base.LoadControlsData();
        }

        protected override void SetBinding()
        {
            // Paths are resolved against the controls' data context and must match HRCertificate
            // property names; the type combo binds its selected item to the record's UserCodeItem.
            dataPickerExpire.DatePicker.SetBinding(Lorrania.Controls.LorraniaDatePicker.ValueProperty, "ExpireDate");
            cboCertificateType.ComboBox.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, "UserCodeItem");
            txtCertificationNumber.SetBinding(TextBox.TextProperty, "CertificationNumber");
        }

        protected override void SetControlsStatus()
        {
            // Anything but an explicit true for access closes the dialog and leaves the controls
            // untouched.
            if (this.MaintenancePermission.AccessPrivilege != true)
            {
                this.CloseWindow();
            }
            else
            {
                // SecurityUtil decides from the record and permission whether the details grid can
                // be edited.
                detailsInformationGrid.IsEnabled = SecurityUtil.SetControlSecurity(this.WorkingData, this.MaintenancePermission);
                // An unsaved record cannot be deleted or reset.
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
            cboCertificateType.Focus();

            base.SetupControlsForCreateNew();
        }

        protected override void LoadControlsDataForOpenExist()
        {
            base.LoadControlsDataForOpenExist();
        }

        protected override void SetupControlsForOpenExist()
        {
            cboCertificateType.Focus();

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
            // New records use AddPrivilege and existing ones ModifyPrivilege for save and reset,
            // and both stay off until there are edits. Example: a new record with edits and
            // AddPrivilege false leaves save, reset and delete all disabled.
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

            // A fresh copy is fetched by Id only for an HRCertificate with a manager available;
            // otherwise null is returned.
            if (existData is HRCertificate && _HRCertificateManager != null)
            {
                retData = _HRCertificateManager.FindById(existData.Id);
            }

            return retData;
        }

        protected override bool ValidateSaveData()
        {
            // A certificate type is the only required field; the number and expiry date may be
            // empty.
            if (cboCertificateType.ComboBox.SelectedItem == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("HRCertificateWindow", "MissingCertificateTypeError"));
                cboCertificateType.Focus();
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
            // If the record or manager is missing, the save is skipped and true is returned.
            if (HRObject != null && _HRCertificateManager != null)
            {
                this.IsProcessing = true;

                try
                {
                    _HRCertificateManager.Save(HRObject);

                    // IsEdit is cleared only when the manager's save returns without throwing.
                    this.IsEdit = false;
                }
                catch (Exception ex)
                {
                    // The error dialog shows the full exception text; IsProcessing is reset before
                    // returning false, and the edits stay pending.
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
            // Mirrors SaveData: nothing happens and true is returned without a record or manager,
            // and a thrown exception is shown and yields false.
            if (HRObject != null && _HRCertificateManager != null)
            {
                this.IsProcessing = true;

                try
                {
                    _HRCertificateManager.Delete(HRObject);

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

        private void txtCertificationNumber_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Typing in the certification number box reports an edit through ChangeEditStatus.
            ChangeEditStatus();
        }
        #endregion
    }
}
