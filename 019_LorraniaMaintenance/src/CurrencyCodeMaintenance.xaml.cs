/*
 * Maintenance screen for currency codes, built on the generic maintenance base class, which drives
 * the calls to these overrides. The list is filled from the shared CachedData currency list, while
 * single records are fetched, saved and deleted through an ICurrencyCodeManager. Controls are
 * bound to Code, Description and the two conversion factors of the record held in WorkingData.
 * Edit and button states follow the user's add, modify and delete privileges, and each successful
 * save or delete reloads the cached list.
 */
using System;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Client.UIManager;
using Lorrania.Client.Setup;
using Lorrania.Resources;

namespace Lorrania.Maintenance
{
    public partial class CurrencyCodeMaintenance : LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// Typed view of the base class's WorkingData; the "as" cast yields null if WorkingData
        /// holds another type.
        /// </summary>
        private CurrencyCode CurrencyCode { get { return WorkingData as CurrencyCode; } set { WorkingData = value; } }
        /// <summary>
        /// Assigned in Initialize and null before then, which is why the data methods check it
        /// before use.
        /// </summary>
        private ICurrencyCodeManager _currencyCodeManager;

        public CurrencyCodeMaintenance()
        {
            InitializeComponent();
        }

        public override void Initialize()
        {
            // The module codes and the main list control are assigned before base.Initialize is
            // called, so they are already set when that call runs.
            _currencyCodeManager = ManagerFactory.GetInstance().GetManager<ICurrencyCodeManager>();

            MaintenanceModuleCode = "021";
            MaintenanceModulePermissionCode = "021001";

            MainListControl = currencyCodeListListView;

            base.Initialize();
        }

        protected override void LoadMainListControlData()
        {
            if (_currencyCodeManager != null && MainListControl != null)
            {
                IsProcessing = true;

                // Rows come from the cached currency list, not from the manager, so the list shows
                // changes only after the cache is reloaded in EndSaveData or EndDeleteData.
                GenericUtil<CurrencyCode>.LoadListViewCachedData(CachedData.CurrencyCodeList, (MainListControl as LorraniaListView));

                IsProcessing = false;

                base.LoadMainListControlData();
            }
        }

        protected override void SetupMainListControl()
        {
            // Builds four star-sized columns, inserted at indexes 0 to 3 so they read Code,
            // Description, home factor, foreign factor; each header text comes from the language
            // resources and each column binds the named property.
            System.Windows.Controls.GridView view = new System.Windows.Controls.GridView();
            view.AllowsColumnReorder = true;

            view.Columns.Clear();

            System.Windows.Controls.GridViewColumn column = Setup.AddListViewTextColumn(ColumnMode.Star, LorraniaGUILanguage.GetGUIText("Common", "Code"), System.Windows.TextAlignment.Center, "Code", System.Windows.TextAlignment.Left, null, Double.NaN);
            view.Columns.Insert(0, column);

            column = Setup.AddListViewTextColumn(ColumnMode.Star, LorraniaGUILanguage.GetGUIText("Common", "Description"), System.Windows.TextAlignment.Center, "Description", System.Windows.TextAlignment.Left, null, Double.NaN);
            view.Columns.Insert(1, column);

            column = Setup.AddListViewTextColumn(ColumnMode.Star, LorraniaGUILanguage.GetGUIText("CurrencyCodeMaintenance", "ConversionFactorHomeListViewColumnHeader"), System.Windows.TextAlignment.Center, "ConversionFactorHome", System.Windows.TextAlignment.Left, null, Double.NaN);
            view.Columns.Insert(2, column);

            column = Setup.AddListViewTextColumn(ColumnMode.Star, LorraniaGUILanguage.GetGUIText("CurrencyCodeMaintenance", "ConversionFactorForeignListViewColumnHeader"), System.Windows.TextAlignment.Center, "ConversionFactorForeign", System.Windows.TextAlignment.Left, null, Double.NaN);
            view.Columns.Insert(3, column);

            currencyCodeListListView.View = view;
        }

        protected override void CreateData()
        {
            CurrencyCode = new CurrencyCode();
        }

        protected override void SetBinding()
        {
            // Binding paths are relative, so they resolve against the data context; text boxes
            // bind their inner TextBox text, and the decimal boxes bind their Value property.
            codeTextBox.TextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "Code");
            descriptionTextBox.TextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "Description");
            conversionFactorHomeTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ConversionFactorHome");
            conversionFactorForeignTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ConversionFactorForeign");
        }

        protected override void SetControlsStatus()
        {
            // The "!" applies to the nullable bool before "??", so false becomes true and closes
            // the window, null stays null and becomes true, also closing it, and only an explicit
            // true keeps it open.
            if (!MaintenancePermission.AccessPrivilege ?? true)
            {
                CloseWindow();
            }
            else
            {
                // A new record is editable only with the add privilege and an existing one only
                // with the modify privilege; a null privilege counts as none.
                if (IsNew)
                {
                    codeTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                    descriptionTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                    conversionFactorHomeTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                    conversionFactorForeignTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                }
                else
                {
                    codeTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                    descriptionTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                    conversionFactorHomeTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                    conversionFactorForeignTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                }
            }
        }

        protected override void SetMainButtonsStatus()
        {
            // Example: an existing record that has not been edited, with add and delete granted,
            // gets New and Delete enabled while Save and Reset stay off until IsEdit becomes true.
            // A new record never enables New or Delete.
            if (IsNew)
            {
                newButton.IsEnabled = false;
                if (IsEdit)
                {
                    saveButton.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                    resetButton.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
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
                newButton.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                if (IsEdit)
                {
                    saveButton.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                    resetButton.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                }
                else
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
                deleteButton.IsEnabled = MaintenancePermission.DeletePrivilege ?? false;
            }
        }

        protected override void SetupControlsForCreateNew()
        {
            // Focus goes to the code field before the base class finishes its own setup for a new
            // record.
            codeTextBox.Focus();

            base.SetupControlsForCreateNew();
        }

        protected override bool ValidateSaveData()
        {
            // The code is trimmed, so a code of only spaces is rejected as blank.
            if (codeTextBox.TextBox.Text.Trim() == String.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "CodeBlankValidationDialogMessage"));
                codeTextBox.Focus();

                return false;
            }

            // The description is compared without trimming, so only an exactly empty string fails
            // here.
            if (descriptionTextBox.TextBox.Text == String.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DescriptionBlankValidationDialogMessage"));
                descriptionTextBox.Focus();

                return false;
            }

            // isValid starts false, so a null Value fails; otherwise the value is turned into text
            // and parsed as a decimal, and only whether the parse succeeds decides the result.
            Boolean isValid = false;
            decimal conversionFactorHome = 0;
            if(conversionFactorHomeTextBox.Value != null)
                isValid = Decimal.TryParse(conversionFactorHomeTextBox.Value.ToString(), out conversionFactorHome);

            if (isValid == false)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("CurrencyCodeMaintenance", "InvalidConversionFactorHomeValidationDialogMessage"));
                conversionFactorHomeTextBox.Focus();

                return false;
            }

            // Reset so the home factor's result does not carry over to the foreign factor check.
            isValid = false;
            decimal conversionFactorForeign = 0;
            if(conversionFactorForeignTextBox.Value != null)
                isValid = Decimal.TryParse(conversionFactorForeignTextBox.Value.ToString(), out conversionFactorForeign);

            if (isValid == false)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("CurrencyCodeMaintenance", "InvalidateConversionFactorForeignValidationDialogMessage"));
                conversionFactorForeignTextBox.Focus();

                return false;
            }

            return true;
        }

        /// <summary>
        /// Reloads the selected record from the manager by its Id; returns null when the argument
        /// is not a CurrencyCode or the manager is not set.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase data = null;

            CurrencyCode existCurrencyCode = existData as CurrencyCode;

            if (existCurrencyCode != null && _currencyCodeManager != null)
            {
                data = _currencyCodeManager.FindById(existCurrencyCode.Id);
            }

            return data;
        }

        protected override void SetupControlsForOpenExist()
        {
            codeTextBox.Focus();
            
            base.SetupControlsForOpenExist();
        }

        /// <summary>
        /// IsEdit is cleared only after Save succeeds. On an exception the full exception text is
        /// shown, IsProcessing is reset and false is returned. When either the record or the
        /// manager is null, nothing is saved and true is returned.
        /// </summary>
        protected override bool SaveData()
        {
            if (CurrencyCode != null && _currencyCodeManager != null)
            {
                IsProcessing = true;

                try
                {
                    _currencyCodeManager.Save(CurrencyCode);
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", new String[] { ex.ToString() }));

                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        protected override void EndSaveData()
        {
            // Reloading the cache before the base call lets the list, which reads CachedData,
            // include the saved record.
            CachedData.LoadCurrencyCodeList();

            base.EndSaveData();
        }

        /// <summary>
        /// Same flow as SaveData: failure shows the exception text and returns false, and a null
        /// record or manager returns true without deleting.
        /// </summary>
        protected override bool DeleteData()
        {
            if (CurrencyCode != null && _currencyCodeManager != null)
            {
                IsProcessing = true;

                try
                {
                    _currencyCodeManager.Delete(CurrencyCode);
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", new String[] { ex.ToString() }));

                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        protected override void EndDeleteData()
        {
            // Reloads the cached list so the deleted record no longer appears when the list is
            // refilled.
            CachedData.LoadCurrencyCodeList();

            base.EndDeleteData();
        }
    }
}
