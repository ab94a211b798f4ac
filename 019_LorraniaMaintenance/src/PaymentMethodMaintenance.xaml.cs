/*
 * Maintains payment method records: it lists cached payment methods in a two-column grid, binds
 * the current record's code, description and ledger account type to editing controls, and saves or
 * deletes it through a manager obtained from ManagerFactory. The current record lives in the base
 * class's WorkingData and is read through the PaymentMethod property. The manager is set only in
 * Initialize, so list loading, GetData, SaveData and DeleteData do nothing until it has run. After
 * a save or delete the cached payment method list is reloaded. MaintenancePermission flags decide
 * which fields and buttons are enabled.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Forms;
using System.Windows.Markup;

using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Client.UIManager;
using Lorrania.Client.Setup;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Resources;

using Lorrania.Controls;
using UserControl = System.Windows.Controls.UserControl;

using PaymentMethod = Lorrania.BusinessObjects.PaymentMethod;

namespace Lorrania.Maintenance
{
    /// <summary>
    /// Interaction logic for PaymentMethodMaintenance.xaml
    /// </summary>
    public partial class PaymentMethodMaintenance : LorraniaMaintenanceWindowUserControl
    {
        #region Local Properties

        private IPaymentMethodManager _paymentMethodManager;

        /// <summary>
        /// Typed view over WorkingData. The getter uses `as`, so it returns null when WorkingData
        /// is empty or holds another type. SaveData and DeleteData treat null as nothing to do and
        /// still report success.
        /// </summary>
        private PaymentMethod PaymentMethod
        {
            get { return WorkingData as PaymentMethod; }
            set { WorkingData = value; }
        }

        #endregion Local Properties

        #region Constructor

        public PaymentMethodMaintenance()
        {
            InitializeComponent();
        }

        #endregion Constructor       

        #region Event Handlers

        public override void Initialize()
        {
            #region Instantiate Persistence Facade Manager

            // Resolved here rather than in the constructor, so the control can be built before any
            // manager lookup happens.
            _paymentMethodManager = ManagerFactory.GetInstance().GetManager<IPaymentMethodManager>();

            #endregion Instantiate Persistence Facade Manager

            // The module codes and MainListControl are assigned before base.Initialize() runs, so
            // they are already in place for anything it does.
            MaintenanceModuleCode = "008";
            MaintenanceModulePermissionCode = "008001";
            MainListControl = paymentMethodListListView;

            base.Initialize();
        }

        #endregion Event Handlers

        #region Windows Form Setup & Binding Methods      

        protected override void LoadControlsData()
        {
            // The account type combo box is filled before base.LoadControlsData() runs.
            LoadAccountTypeComboBox();
            base.LoadControlsData();            
        }

        private void LoadAccountTypeComboBox()
        {
            IsProcessing = true;

            // The items come from the cached ledger account type list. The sort description then
            // orders the view by Code ascending, while DisplayMemberPath shows each item's
            // Description.
            GenericUtil<GeneralLedgerAccountType>.LoadComboBoxCachedData(CachedData.GeneralLedgerAccountTypeList, new System.Windows.Controls.ComboBox[] { accountTypeComboBox.ComboBox });
            
            accountTypeComboBox.ComboBox.Items.SortDescriptions.Add(
                new System.ComponentModel.SortDescription("Code", System.ComponentModel.ListSortDirection.Ascending));

            accountTypeComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        protected override void LoadMainListControlData()
        {
            // The list loads only after Initialize has set both values. Otherwise the base list
            // loading is skipped as well.
            if (_paymentMethodManager != null && MainListControl != null)
            {
                IsProcessing = true;

                // If MainListControl is not a LorraniaListView, the `as` cast passes null.
                GenericUtil<PaymentMethod>.LoadListViewCachedData(
                    CachedData.PaymentMethodList, MainListControl as Lorrania.Controls.LorraniaListView);

                IsProcessing = false;

                base.LoadMainListControlData();
            }
        }

        protected override void SetupMainListControl()
        {
            // Builds a new grid with Code in column 0 and Description in column 1. colIndex is
            // incremented after each insert, giving 0 and then 1. Both headers are localized texts
            // from the "Common" group.
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            int colIndex = 0;

            GridViewColumn column = Setup.AddListViewTextColumn(
                ColumnMode.AutoFill, LorraniaGUILanguage.GetGUIText("Common", "Code"), TextAlignment.Center,
                "Code",
                TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(colIndex++, column);

            column = Setup.AddListViewTextColumn(
                ColumnMode.AutoFill, LorraniaGUILanguage.GetGUIText("Common", "Description"), TextAlignment.Center,
                "Description",
                TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(colIndex++, column);

            paymentMethodListListView.View = gridView;
        }                           

        protected override void CreateData()
        {
            // Replaces WorkingData with a fresh, empty record for the create-new flow.
            PaymentMethod = new PaymentMethod();
        }

        protected override void SetBinding()
        {
            // Each binding names only a path, so WPF resolves "Code", "Description" and
            // "GeneralLedgerAccountType" against the element's data context.
            codeTextBox.SetBinding(LorraniaTextBox.TextProperty, "Code");

            descriptionTextBox.TextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "Description");

            // Binds the selection to the record's account type. The combo box can show it only
            // when that object is one of the loaded items.
            accountTypeComboBox.ComboBox.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, "GeneralLedgerAccountType");
        }

        protected override void SetControlsStatus()
        {
            #region Check Permissions

            // Any value other than true closes the window and skips the rest of the setup.
            if (MaintenancePermission.AccessPrivilege != true)
            {
                // If not allow to access, close window and return
                CloseWindow();
                return;
            }

            #endregion Check Permissions

            #region Setup Controls Status

            // Editing a new record needs Add privilege, and editing an existing one needs Modify
            // privilege. The account type combo box is not changed here.
            if (IsNew == true)
            {
                this.codeTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                this.descriptionTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
            }
            else
            {
                this.codeTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                this.descriptionTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
            }

            #endregion Setup Controls Status
        }

        protected override void SetMainButtonsStatus()
        {
            #region Setup Controls Status

            // For a new record, New and Delete are off, and Save and Reset need both IsEdit and
            // Add privilege. For an existing record, New follows Add and Delete follows Delete
            // privilege, and Save and Reset need IsEdit and Modify privilege. For example, an
            // unedited existing record with all privileges has New and Delete enabled and Save and
            // Reset disabled.
            if (IsNew == true)
            {
                this.newButton.IsEnabled = false;

                if (IsEdit != true)
                {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                }
                else
                {
                    this.saveButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    this.resetButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                }

                this.deleteButton.IsEnabled = false;
            }
            else
            {
                this.newButton.IsEnabled = MaintenancePermission.AddPrivilege == true; ;

                if (IsEdit != true)
                {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                }
                else
                {
                    this.saveButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    this.resetButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                }

                this.deleteButton.IsEnabled = MaintenancePermission.DeletePrivilege == true;
            }

            #endregion Setup Controls Status
        }

        protected override void SetupControlsForCreateNew()
        {
            #region Set Up Element Style & Focus            

            // Focus moves to the code box before the base setup runs.
            codeTextBox.Focus();

            #endregion Set Up Element Style & Focus

            base.SetupControlsForCreateNew();
        }

        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase businessEntity = null;
            // Fetches a fresh copy by Id from the manager instead of reusing the list item. The
            // result is null if existData is not a PaymentMethod or the manager is missing.
            PaymentMethod searchBusinessEntity = existData as PaymentMethod;

            if (searchBusinessEntity != null && this._paymentMethodManager != null)
            {
                businessEntity = this._paymentMethodManager.FindById(searchBusinessEntity.Id);
            }

            return businessEntity;
        }

        protected override void SetupControlsForOpenExist()
        {
            #region Set Up Element Style & Focus

            codeTextBox.Focus();

            #endregion Set Up Element Style & Focus            

            base.SetupControlsForOpenExist();
        }

        protected override bool ValidateSaveData()
        {
            bool isValidate = true;

            #region Validate

            // Only an exactly empty description fails, so a description of spaces passes. The code
            // field is not checked here.
            if (descriptionTextBox.TextBox.Text == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(
                    LorraniaGUILanguage.GetGUIText(
                    "Common",
                    "DescriptionBlankValidationDialogMessage"));
                // Focus returns to the blank field, and false is returned after the warning.
                descriptionTextBox.Focus();
                
                return false;
            }

            #endregion Validate

            return isValidate;
        }

        protected override bool SaveData()
        {
            #region Save

            #region Step 1: Save Data

            // With no record or no manager nothing is saved, yet true is returned.
            if (PaymentMethod != null && this._paymentMethodManager != null)
            {
                IsProcessing = true;
                try
                {
                    _paymentMethodManager.Save(PaymentMethod);
                    // IsEdit is cleared only when the save succeeds. On an exception the full
                    // exception text is shown, IsProcessing is reset, and false is returned.
                    this.IsEdit = false;
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(
                        LorraniaGUILanguage.GetGUIText(
                        "Common",
                        "UnableSaveDataErrorDialogMessage",
                        ex.ToString()));
                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            #endregion Step 1: Save Data

            #endregion Save

            return true;
        }

        protected override void EndSaveData()
        {
            // The payment method cache is reloaded before the base end-of-save step runs.
            CachedData.LoadPaymentMethodList();

            base.EndSaveData();
        }

        protected override bool DeleteData()
        {
            #region Delete

            #region Step 1: Delete Data

            // Same guard as saving: with nothing to delete, true is still returned.
            if (PaymentMethod != null && this._paymentMethodManager != null)
            {
                IsProcessing = true;
                try
                {
                    _paymentMethodManager.Delete(PaymentMethod);
                    // IsEdit is cleared only on a successful delete. A failure shows the exception
                    // text and returns false.
                    this.IsEdit = false;
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(
                        LorraniaGUILanguage.GetGUIText(
                        "Common",
                        "UnableDeleteDataErrorDialogMessage",
                        ex.ToString()));
                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            #endregion Step 1: Delete Data

            #endregion Delete

            return true;
        }

        protected override void EndDeleteData()
        {
            // The cached list is reloaded after a delete, before the base end-of-delete step runs.
            CachedData.LoadPaymentMethodList();

            base.EndDeleteData();
        }

        #endregion Windows Form Setup & Binding Methods
    }
}
