/*
 * Maintains one emergency-contact record for a user in a maintenance dialog. It works by
 * overriding the hooks of its base dialog class. Initialize fills the relationship list and sets
 * the module and permission codes. CreateData builds a blank record for the stored user.
 * SetBinding ties the input boxes to the record's properties. The permission flags decide whether
 * the dialog stays open and which buttons are enabled. Loading, saving and deleting go through one
 * HR emergency manager. All of these steps share WorkingData (read as HRObject), _User, IsNew,
 * IsEdit and IsProcessing.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Lorrania.Client.Controls;
using Lorrania.Resources;
using Lorrania.BusinessObjects;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Client.Util;
using Lorrania.Client.UIManager;
using Lorrania.Services.HumanResource.Service;

namespace Lorrania.TimeClock.HumanResource
{
    /// <summary>
    /// EmergencyWindow.xaml 的互動邏輯
    /// </summary>
    public partial class EmergencyWindow : LorraniaMaintenanceDialogUserControl
    {
        #region Field

        /// <summary>
        /// The owning user is set by both constructors and copied into each new record by
        /// CreateData.
        /// </summary>
        private User _User;

        #endregion

        #region Properties

        /// <summary>
        /// BusinessObject
        /// </summary>
        private HREmergencyInfo HRObject
        {
            // The as-cast yields null when WorkingData holds anything other than an
            // HREmergencyInfo.
            get { return WorkingData as HREmergencyInfo; }
            set { WorkingData = value; }
        }

        public int Window_Width = 470;

        public int Window_Height = 340;

        //管理物件
        Lorrania.Services.HumanResource.Service.IHREmergencyInfoManager _HREmergencyManager = ManagerFactory.GetInstance().GetManager<Lorrania.Services.HumanResource.Service.IHREmergencyInfoManager>();
        #endregion

        #region Constructor

        /// <summary>
        /// Opens an existing record; WorkingData and EditData get the same object before
        /// InitializeComponent. Passing null makes the read of HRObject.User throw a
        /// NullReferenceException.
        /// </summary>
        public EmergencyWindow(HREmergencyInfo HREmergency)
        {
            this.HRObject = HREmergency;
            this.EditData = HRObject;
            this._User = HRObject.User;
            InitializeComponent();
        }

        /// <summary>
        /// Opens for a new record: only the user is kept, and WorkingData is left for CreateData to
        /// fill.
        /// </summary>
        public EmergencyWindow(User user)
        {
            this._User = user;
            InitializeComponent();
        }
        #endregion

        #region Methods

        #region Initialize Control 相關
        public override void Initialize()
        {
            // Both the list and the codes are set before base.Initialize runs, so anything that
            // call does with them sees these values.
            LoadRelationshipTypeComboBox();

            MaintenanceModuleCode = "416";
            MaintenanceModulePermissionCode = "416001";

            base.Initialize();
        }

        private void LoadRelationshipTypeComboBox()
        {
            IsProcessing = true;
            // IsProcessing stays true while the cached relationship list is loaded into the combo
            // box.
            Lorrania.Client.Util.GenericUtil<UserCodeItem>.LoadComboBoxCachedData(CachedData.HRRelationshipTypeList, cboRelationship.ComboBox);
            // Each list entry is shown by its Code property.
            cboRelationship.ComboBox.DisplayMemberPath = "Code";
            IsProcessing = false;
        }

        #region Create New
        protected override void CreateData()
        {
            HRObject = new HREmergencyInfo();
            // Attaching the stored user is what links the new contact to that user when it is
            // saved.
            HRObject.User = this._User;
        }

        #endregion

        protected override void LoadControlsData()
        {
            base.LoadControlsData();
        }


        protected override void SetBinding()
        {
            // Each binding names only a property path, so it resolves against the control's
            // DataContext.
            txtAddress.TextBox.SetBinding(TextBox.TextProperty, "Address");
            txtCity.TextBox.SetBinding(TextBox.TextProperty, "City");
            txtName.TextBox.SetBinding(TextBox.TextProperty, "Name");
            txtPhone.TextBox.SetBinding(TextBox.TextProperty, "Phone");
            txtZipCode.TextBox.SetBinding(TextBox.TextProperty, "ZipCode");
            txtState.TextBox.SetBinding(TextBox.TextProperty, "State");
            // The selected item itself, a UserCodeItem, is written to the record's UserCodeItem
            // property.
            cboRelationship.ComboBox.SetBinding(Selector.SelectedItemProperty, "UserCodeItem");
            // The note box is bound directly rather than through an inner TextBox; its edits are
            // reported by txtNote_TextChanged.
            txtNote.SetBinding(TextBox.TextProperty, "Note");
        }

        protected override void SetControlsStatus()
        {
            // A null or false AccessPrivilege counts as no access, and the dialog closes before
            // any control state is set.
            if (!MaintenancePermission.AccessPrivilege.GetValueOrDefault(false) || MaintenancePermission.AccessPrivilege == null)
            {
                this.CloseWindow();
                return;
            }
            this.detailsInformationGrid.IsEnabled = SecurityUtil.SetControlSecurity(this.WorkingData, this.MaintenancePermission);

            // A record that has not been saved yet has nothing to delete or reset.
            if (IsNew)
                deleteButton.IsEnabled = resetButton.IsEnabled = false;
        }

        /// <summary>
        /// 載入 CreateNew 時需要放置的 ControlsData
        /// </summary>
        protected override void LoadControlsDataForCreateNew()
        {
        }

        /// <summary>
        /// 初始化 CreateNew 之後的設置
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            this.txtName.Focus();
            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// 載入 OprenExist 時需要放置的 ControlsData
        /// </summary>
        protected override void LoadControlsDataForOpenExist()
        {
            base.LoadControlsDataForOpenExist();
        }
        
        /// <summary>
        /// 初始化 OpenExist 之後的設置
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            this.txtName.Focus();
            base.SetupControlsForOpenExist();
        }

        protected override void LoadData()
        {
            IsProcessing = true;
            base.LoadData();
            IsProcessing = false;
        }

        #endregion

        #region 檢查與驗證
        /// <summary>
        /// For a new record, save and reset need an edit plus AddPrivilege. For an existing record,
        /// they need an edit plus ModifyPrivilege. Delete is enabled only for existing records with
        /// DeletePrivilege. Example: an existing, edited record with ModifyPrivilege true and
        /// DeletePrivilege null gets save and reset on, and delete off.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            if (IsNew)
            {
                if (!IsEdit)
                {
                    this.saveButton.IsEnabled =
                    this.resetButton.IsEnabled = false;
                }
                else
                {
                    this.saveButton.IsEnabled =
                    this.resetButton.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault(false) && MaintenancePermission.AddPrivilege != null;
                }
                this.deleteButton.IsEnabled = false;
            }
            else
            {
                if (!IsEdit)
                {
                    this.saveButton.IsEnabled =
                    this.resetButton.IsEnabled = false;
                }
                else
                {
                    this.saveButton.IsEnabled =
                    this.resetButton.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault(false) && MaintenancePermission.ModifyPrivilege != null;
                }
                this.deleteButton.IsEnabled = MaintenancePermission.DeletePrivilege.GetValueOrDefault(false) && MaintenancePermission.DeletePrivilege != null;
            }
        }

        /// <summary>
        /// Re-reads the record by Id through the manager. It returns null when the input is not an
        /// HREmergencyInfo or the manager is missing.
        /// </summary>
        protected override Lorrania.BusinessObjects.BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            Lorrania.BusinessObjects.BusinessEntityBase resultEntity = null;

            HREmergencyInfo hrEmergencyData = existData as HREmergencyInfo;

            if (hrEmergencyData != null && _HREmergencyManager != null)
            {
                resultEntity = _HREmergencyManager.FindById(hrEmergencyData.Id);
            }
            return resultEntity;
        }

        protected override bool ValidateSaveData()
        {
            // Only an empty name is rejected: a warning is shown and focus returns to the name
            // box.
            if (this.txtName.Text == "")
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("HREmergencyWindow", "MissingNameError"));
                this.txtName.Focus();
                return false;
            }
            return true;
        }

        #endregion

        #region Save Data
        protected override bool SaveData()
        {
            // When either the record or the manager is null, nothing is sent and the method still
            // returns true.
            if (HRObject != null && _HREmergencyManager != null)
            {
                IsProcessing = true;

                try
                {
                    _HREmergencyManager.Save(HRObject);

                    // Clearing IsEdit marks the saved record as having no pending changes.
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    // The full exception text goes into the message, and IsProcessing is cleared
                    // before false is returned.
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
            if (HRObject != null && _HREmergencyManager != null)
            {
                IsProcessing = true;

                try
                {
                    // Follows the same pattern as SaveData: busy flag, manager call, IsEdit
                    // cleared, and false with a message on failure.
                    _HREmergencyManager.Delete(HRObject);

                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }
        #endregion

        #region Speical Events

        private void txtNote_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Marks the dialog as edited whenever the note text changes, which feeds the button
            // states above.
            ChangeEditStatus();
        }
        #endregion

        #endregion
    }
}
