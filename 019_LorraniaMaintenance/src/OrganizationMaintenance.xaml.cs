using Lorrania.Client.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Client.Setup;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Lorrania.Services.Cache;

namespace Lorrania.Maintenance
{
    /// <summary>
    /// Interaction logic for OrganizationMaintenance.xaml
    /// </summary>
    public partial class OrganizationMaintenance : LorraniaMaintenanceWindowUserControl
    {
        private IOrganizationManager _organizationManager;

        #region Constructors
        public OrganizationMaintenance()
            : base()
        {
            InitializeComponent();
        }
        #endregion

        #region Properites
        /// <summary>
        /// Gets or sets the organization.
        /// </summary>
        private Organization Organization
        {
            get
            {
                return this.WorkingData as Organization;
            }
            set
            {
                this.WorkingData = value;
            }
        }

        #endregion

        #region Overriden Methods
        /// <summary>Initializes window variables for business process</summary>
        public override void Initialize()
        {
            _organizationManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<IOrganizationManager>();

            this.MaintenanceModuleCode = "006";
            this.MaintenanceModulePermissionCode = "006001";    //Used for maintenance permission checking.

            //Specifies MainListControl.
            this.MainListControl = this.organizationListListView;

            this.EditData = _organizationManager.FindFirst();

            base.Initialize();

        }

        /// <summary>Default logic for load control data. Any default logic must not be remove.</summary>
        protected override void LoadControlsData()
        {

            #region Load Search Filters
            LoadCurrencyCodeComboBoxData();
            #endregion

            base.LoadControlsData();
        }

        private void LoadCurrencyCodeComboBoxData()
        {
            this.IsProcessing = true;

            GenericUtil<CurrencyCode>.LoadComboBoxCachedData(CachedData.CurrencyCodeList, currencyCodeComboBox);
            currencyCodeComboBox.DisplayMemberPath = "Description";
            currencyCodeComboBox.Sort("Description", System.ComponentModel.ListSortDirection.Ascending);

            this.IsProcessing = false;
        }

        /// <summary>Default logic for loading MainListControl data. Any default set up and logic must not be remove.</summary>
        protected override void LoadMainListControlData()
        {
            if (this._organizationManager != null && this.MainListControl != null)
            {
                this.IsProcessing = true;

                #region Load Object List
                GenericUtil<Organization>.LoadListViewCachedData(CachedData.OrganizationList, this.MainListControl as LorraniaListView);
                #endregion

                this.IsProcessing = false;

                #region [Overriden, Default Logic]
                base.LoadMainListControlData();
                #endregion
            }
        }

        /// <summary>Default Lorrania system use, please remove if not use.</summary>
        protected override void SetupMainListControl()
        {
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            GridViewColumn addGridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Std, LorraniaGUILanguage.GetGUIText("Common", "Name"), TextAlignment.Center, "Name", TextAlignment.Left, null);
            gridView.Columns.Insert(0, addGridViewColumn);

            this.organizationListListView.View = gridView;
        }

        /// <summary>Initialize Data</summary>
        /// <remarks>Create a new business entity object and assign into WorkingData.</remarks>
        protected override void CreateData()
        {
            this.Organization = new Organization();
        }

        /// <summary>Setups data binding.</summary>
        protected override void SetBinding()
        {
            //Part 3
            this.nameTextBox.TextBox.SetBinding(TextBox.TextProperty, "Name");
            this.phoneTextBox.TextBox.SetBinding(TextBox.TextProperty, "Phone");
            this.emailTextBox.TextBox.SetBinding(TextBox.TextProperty, "PrimaryContactEmail");
            this.contactTextBox.TextBox.SetBinding(TextBox.TextProperty, "PrimaryContactName");
            this.faxTextBox.SetBinding(TextBox.TextProperty, "Fax");
            this.currencyCodeComboBox.SetBinding(ComboBox.SelectedItemProperty, "CurrencyCode");
            this.IntegrationCheckBox.SetBinding(CheckBox.IsCheckedProperty, "IntegrationEnabled");
            this.LorraniaDashboardConnectionTextBox.SetBinding(TextBox.TextProperty, "LorraniaDashboardConnection");
        }
        #endregion

        #region SetupControlsStatus
        /// <summary>Default logic for controls status setup. Any default set up and logic must not be remove.</summary>
        protected override void SetControlsStatus()
        {
            #region [Overriden, Default Logic]
            #region Logic to enable and disable control - according to LorraniaMaintenancePermission properties

            if (this.MaintenancePermission.AccessPrivilege != true)
            {
                this.CloseWindow();
            }
            else
            {
                if (this.IsNew)
                {
                    this.gridMain.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                }
                else
                {
                    this.gridMain.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                }
            }
            #endregion Logic to enable and disable control - according to LorraniaMaintenancePermission properties
            #endregion
        }

        /// <summary>Default logic for main panel buttons status setup. Any default set up and logic must not be remove.</summary>
        protected override void SetMainButtonsStatus()
        {
            #region [Overriden, Default Logic]
            if (this.IsNew == true)
            {
                if (this.IsEdit == true)
                {
                    //Save and Reset button is depends on AddPrivilege if create new record.
                    this.saveButton.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                    this.resetButton.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                }
                else
                {
                    //Save and Reset button are disable if data not been modified.
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                }
            }
            else
            {
                if (this.IsEdit == true)
                {
                    //Save and Reset button is depends on ModifyPrivilege if modify record.
                    this.saveButton.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                    this.resetButton.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                }
                else
                {
                    //Save and Reset button are disable if data not been modified.
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                }
            }
            #endregion
        }

        /// <summary>Default Lorrania system use, please remove if not use.</summary>
        protected override void SetupControlsForCreateNew()
        {
            #region [Part 4 : User Input Controls]
            this.nameTextBox.Focus();
            #endregion

            base.SetupControlsForCreateNew();
        }

        #region Additional logic for control status
        #endregion Additional logic for control status
        #endregion

        #region Input Correction
        #region Input Correction - For control contents
        private void CorrectInputs()
        {
            this.nameTextBox.TextBox.Text = this.nameTextBox.TextBox.Text.Trim();
            this.phoneTextBox.TextBox.Text = this.phoneTextBox.TextBox.Text.Trim();
            this.emailTextBox.TextBox.Text = this.emailTextBox.TextBox.Text.Trim();
            this.contactTextBox.TextBox.Text = this.contactTextBox.TextBox.Text.Trim();
        }
        #endregion Input Correction - For control contents
        #endregion

        #region Loading and Saving - Loading, Saving and Deleting business object
        /// <summary>Default logic for save data. Any default logic must not be remove.</summary>
        protected override bool ValidateSaveData()
        {
            CorrectInputs();

            bool result = true;

            #region Validate Organization name cannot be empty
            if (this.nameTextBox.TextBox.Text.Trim() == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NameBlankValidationDialogMessage"));
                this.nameTextBox.Focus();
                result = false;
            }

            else if (this.phoneTextBox.TextBox.Text.Trim() == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("OrganizationMaintenance", "PhoneMissingWarningMessage"));
                this.phoneTextBox.Focus();
                result = false;
            }

            else if (this.emailTextBox.TextBox.Text.Trim() == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("OrganizationMaintenance", "EmailMissingWarningMessage"));
                this.emailTextBox.Focus();
                result = false;
            }

            else if (this.contactTextBox.TextBox.Text.Trim() == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("OrganizationMaintenance", "PrimaryContactMissingWarningMessage"));
                this.contactTextBox.Focus();
                result = false;
            }
            #endregion

            return result;
        }

        /// <summary>Default logic for get data. Any default logic must not be remove.</summary>
        /// <param name="existData">Business entity object.</param>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase result = null;

            if (existData is Organization && _organizationManager != null)
            {
                result = this._organizationManager.FindById(((Organization)existData).Id);
            }

            return result;
        }
        #endregion Loading and Saving - Loading, Saving and Deleting business object

        #region SetupControlsForOpenExist
        /// <summary>Default Lorrania system use, please remove if not use.</summary>
        protected override void SetupControlsForOpenExist()
        {
            #region [Part 4 : User Input Controls]
            this.nameTextBox.Focus();
            #endregion

            base.SetupControlsForOpenExist();
        }

        #region Additional logic for control status
        #endregion Additional logic for control status
        #endregion SetupControlsForOpenExist

        #region Save Data
        /// <summary>Default logic for save data. Any default logic must not be remove.</summary>
        protected override bool SaveData()
        {
            if (this.Organization != null && _organizationManager != null)
            {
                this.IsProcessing = true;

                try
                {
                    this._organizationManager.Save(this.Organization);
                    this.IsEdit = false;
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    this.IsProcessing = false;
                    return false;
                }

                this.IsProcessing = false;
            }

            return true;
        }

        /// <summary>Default logic for end save data. Any default logic must not be remove.</summary>
        protected override void EndSaveData()
        {
            CachedData.LoadOrganizationList();

            base.EndSaveData();
        }
        #endregion Save Data

        #region Delete Data
        /// <summary>Default logic for delete data. Any default logic must not be remove.</summary>
        protected override bool DeleteData()
        {
            if (this.Organization != null && _organizationManager != null)
            {
                this.IsProcessing = true;

                try
                {
                    this._organizationManager.Delete(this.Organization);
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

        /// <summary>Default logic for end delete data. Any default logic must not be remove.</summary>
        protected override void EndDeleteData()
        {
            CachedData.LoadOrganizationList();
 
            base.EndDeleteData();
        }
        #endregion Delete Data
    }
}
