/*
 * Edits one dependent record of an employee in a WPF dialog by overriding the hooks of
 * LorraniaMaintenanceDialogUserControl. The record lives in the base class's WorkingData, reached
 * through HRObject: one constructor opens an existing record, while the other keeps only the
 * owning user so CreateData can build a new one. SetBinding ties the name, birth date, dependent
 * type, relationship and note controls to that record. The two combo boxes are filled from cached
 * code lists. Saving, deleting and reloading go through the HR dependent manager from
 * ManagerFactory, and the permission privileges decide which buttons are enabled.
 */
using System;
using Lorrania.Client.Util;
using Lorrania.Services.Cache;
using Lorrania.BusinessObjects;
using Lorrania.Resources;
using Lorrania.Controls;
using System.Windows.Controls;
using Lorrania.Services;
using System.Windows;

using Lorrania.Client.UIManager;
using Lorrania.Client.Controls;
using Lorrania.Services.HumanResource.Service;

namespace Lorrania.TimeClock.HumanResource
{
    /// <summary>
    ///  Maintenance dialog for an employee's dependents.
    /// </summary>
    public partial class DependentsWindow : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// The employee who owns the dependent; CreateData copies it onto each new record.
        /// </summary>
        private User _User;
        /// <summary>
        /// Typed view over WorkingData: setting it replaces the base class's working record, and
        /// the getter's cast returns null if WorkingData holds another type.
        /// </summary>
        private HRDependent HRObject
        {
            get
            {
                return WorkingData as HRDependent; 
            }
            set
            {
                WorkingData = value; 
            }
        }
        public int Window_Width = 470;
        public int Window_Height = 265;

        #region  Variables and Constructors

        /// <summary>
        /// Resolved once per dialog, at field initialization, before either constructor body runs.
        /// </summary>
        private IHRDependentManager _HRDependentManager = ManagerFactory.GetInstance().GetManager<IHRDependentManager>();

        /// <summary>
        /// Opening an existing dependent: the record becomes both the working and the edit data,
        /// and its User is kept as the owner.
        /// </summary>
        public DependentsWindow(HRDependent HRDependent)
        {
            HRObject = HRDependent;
            EditData = HRObject;

            _User = HRObject.User;
            InitializeComponent();
        }

        /// <summary>
        /// For a new dependent: only the owner is stored here, and the HRDependent itself is
        /// created in CreateData.
        /// </summary>
        public DependentsWindow(User user)
        {
            _User = user;
            InitializeComponent();


        }

        /// <summary>
        /// The combos are filled and both codes are set before base.Initialize, so anything the
        /// base does with them sees these values.
        /// </summary>
        public override void Initialize()
        {
            LoadDependentTypeComboBox();
            LoadRelationshipComboBox();
            MaintenanceModuleCode = "416"; //You MUST set the proper module code here.
            MaintenanceModulePermissionCode = "416001"; //Set permission code INSTEAD of window name and maintenance mode for most cases
            base.Initialize();
        }

        private void LoadDependentTypeComboBox()
        {
            IsProcessing = true;
            GenericUtil<UserCodeItem>.LoadComboBoxCachedData(CachedData.HRDependentTypeList, cboDependent.ComboBox);
            // The drop-down shows each UserCodeItem's Code property.
            cboDependent.ComboBox.DisplayMemberPath = "Code";
            IsProcessing = false;
        }

        private void LoadRelationshipComboBox()
        {
            IsProcessing = true;
            GenericUtil<UserCodeItem>.LoadComboBoxCachedData(CachedData.HRRelationshipTypeList, cboRelationship.ComboBox);
            cboRelationship.ComboBox.DisplayMemberPath = "Code";
            IsProcessing = false;
        }


        #endregion

        #region  Method

        protected override void CreateData()
        {
            HRObject = new HRDependent();
            //Add the current user to the HRDependent
            HRObject.User = _User;
        }

        protected override void LoadControlsData()
        {
            base.LoadControlsData();
        }

        protected override void SetBinding()
        {
            // The two combos bind the selected UserCodeItem object itself, not a key, so WPF shows
            // a selection only when the record's object equals one of the cached list items.
            txtDependentName.TextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding("DependentName"));
            datePickerDOB.DatePicker.SetBinding(LorraniaDatePicker.ValueProperty, new System.Windows.Data.Binding("DateOfBirth"));
            cboDependent.ComboBox.SetBinding(System.Windows.Controls.ComboBox.SelectedItemProperty, new System.Windows.Data.Binding("UserCodeItem"));
            cboRelationship.ComboBox.SetBinding(System.Windows.Controls.ComboBox.SelectedItemProperty, new System.Windows.Data.Binding("UserCodeItem1"));
            txtNote.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding("Note")); 
        }

        protected override void SetControlsStatus()
        {
            // The comparison with true means a null privilege also counts as no access, and the
            // dialog closes before any control is set up.
            if (MaintenancePermission.AccessPrivilege != true)
            {
                CloseWindow();
                return;
            }

            // SecurityUtil decides from this record and the permission whether the detail fields
            // can be edited.
            detailsInformationGrid.IsEnabled = SecurityUtil.SetControlSecurity(WorkingData, MaintenancePermission);
            // A record that was never saved has nothing to delete or reset.
            if (IsNew)
            {
                deleteButton.IsEnabled = false;
                resetButton.IsEnabled = false;
            }
        }

        protected override void LoadControlsDataForCreateNew()
        {
           
        }

        protected override void SetupControlsForCreateNew()
        {
            txtDependentName.Focus();
            base.SetupControlsForCreateNew();
        }

        protected override void LoadControlsDataForOpenExist()
        {
            base.LoadControlsDataForOpenExist();
        }

        protected override void SetupControlsForOpenExist()
        {
            txtDependentName.Focus();
            base.SetupControlsForOpenExist();
           
        }

        protected override void LoadData()
        {
            IsProcessing = true;
            base.LoadData();
            IsProcessing = false;
         
        }

        /// <summary>
        /// Save and reset are enabled only while there are edits, and then only with the add
        /// privilege for new records or the modify privilege for existing ones. For example, an
        /// existing record that has been edited, with ModifyPrivilege true and DeletePrivilege
        /// null, gets save and reset enabled and delete disabled.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            if (IsNew)
            {
                if (!IsEdit)
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
                else
                {
                    saveButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    resetButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                }
                deleteButton.IsEnabled = false;
            }
            else
            {
                if (!IsEdit)
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
                else
                {
                    saveButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    resetButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                }
                deleteButton.IsEnabled = MaintenancePermission.DeletePrivilege == true;
            }
        }

        /// <summary>
        /// Fetches a fresh copy by Id from the manager. It returns null when existData is not an
        /// HRDependent or there is no manager.
        /// </summary>
        protected override Lorrania.BusinessObjects.BusinessEntityBase GetData(Lorrania.BusinessObjects.BusinessEntityBase existData)
        {
            BusinessEntityBase data = null;
         

            HRDependent dependent = existData as HRDependent;
            if (dependent != null && _HRDependentManager != null)
            {
                data = _HRDependentManager.FindById(dependent.Id);
            }
          

            return data;
        }

        /// <summary>
        /// Check the required fields and validate the data
        /// </summary>
        protected override bool ValidateSaveData()
        {
            // Only an exactly empty name is rejected, so whitespace passes. The checks run in
            // order, and only the first failure is shown and focused; the dependent type and birth
            // date are not checked here.
            if (txtDependentName.Text == "")
            {
                
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("HRDependentWindow", "MissingDependentNameError"));
            
                txtDependentName.Focus();
                return false;
            }

            if (cboRelationship.ComboBox.SelectedItem == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("HRDependentWindow", "MissingRelationShipError"));
                cboRelationship.ComboBox.Focus();
                return false;
            }

          

            return true;
        }

        protected override bool SaveData()
        {
            // With no record or no manager, nothing is saved and true is still returned. IsEdit is
            // cleared only after a successful save; on an exception, the full exception text is
            // shown, IsProcessing is reset and false is returned with IsEdit unchanged.
            if (HRObject != null && _HRDependentManager != null)
            {
                IsProcessing = true;
                try
                {
                    _HRDependentManager.Save(HRObject);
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

        protected override bool DeleteData()
        {
            // Follows the same pattern as SaveData: true when there is nothing to delete, false
            // with the exception text shown when the manager throws.
            if (HRObject != null && _HRDependentManager != null)
            {
                IsProcessing = true;
                try
                {
                    _HRDependentManager.Delete(HRObject);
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

        private void txtNote_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // Typing in the note reports an edit to the base class, so the save and reset buttons
            // can follow this field as well.
            ChangeEditStatus();
        }

    }
}
