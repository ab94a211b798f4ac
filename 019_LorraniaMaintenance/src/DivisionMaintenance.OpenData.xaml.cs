/*
 * Overrides the maintenance window's hooks for a Division record: button enablement, save
 * validation, reloading the record and preparing its parameter settings. GetData re-reads the
 * division from its manager by Id. CorrectOpenData either builds a new DivisionParameter with
 * fixed defaults or loads the stored one and replaces each null flag or result limit with a
 * default. SetMainButtonsStatus maps IsNew, IsEdit, the selections in the address and user lists
 * and the nullable privileges of two permission objects to the enabled state of every toolbar and
 * list button. ValidateSaveData stops a save on a blank name or, for an existing record, a missing
 * location.
 */
#region

using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;

#endregion

namespace Lorrania.Maintenance
{
    public partial class DivisionMaintenance : LorraniaMaintenanceWindowUserControl
    {
        #region Methods
        
        /// <summary>
        /// Every privilege test below uses "== true", which is false for both null and false, so a
        /// privilege that was never set disables its button. For example, ModifyPrivilege null with
        /// IsEdit true leaves Save and Reset disabled.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            // For new.
            if (IsNew)
            {
                // A record that is still new cannot start another new one.
                newButton.IsEnabled = false;
                // Save and Reset are offered only once something has been edited; a new record
                // with no edits keeps both disabled whatever the permissions.
                if (IsEdit)
                {
                    // A new record is saved as an insert, so the Add privilege governs Save and
                    // Reset here rather than Modify.
                    saveButton.IsEnabled = MaintenancePermission.AddPrivilege == true && MaintenancePermission.AddPrivilege.HasValue;
                    resetButton.IsEnabled = MaintenancePermission.AddPrivilege == true && MaintenancePermission.AddPrivilege.HasValue;
                }
                else
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }

                // A record that does not exist yet has nothing to delete.
                deleteButton.IsEnabled = false;
            }
            else
            {
                // For an existing record the New button follows the Add privilege, and Save and
                // Reset below follow Modify.
                newButton.IsEnabled = MaintenancePermission.AddPrivilege == true && MaintenancePermission.AddPrivilege.HasValue;

                if (IsEdit)
                {
                    saveButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true && MaintenancePermission.ModifyPrivilege.HasValue;
                    resetButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true && MaintenancePermission.ModifyPrivilege.HasValue;
                }
                else
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }

                // The address and user buttons are set only in this existing-record branch; while
                // IsNew is true this method leaves them in whatever state they were in.
                deleteButton.IsEnabled = MaintenancePermission.DeletePrivilege == true && MaintenancePermission.DeletePrivilege.HasValue;

                //调整Address的按钮的状态
                addAddressButton.IsEnabled = _addressMaintenancePermission.AddPrivilege == true && _addressMaintenancePermission.AddPrivilege.HasValue;
                // A SelectedIndex below zero means no address row is selected, so edit and delete
                // have no target and stay disabled regardless of privileges.
                if (addressesListView.SelectedIndex < 0)
                {
                    editAddressButton.IsEnabled = false;
                    deleteAddressButton.IsEnabled = false;
                }
                else
                {
                    // Address buttons take their privileges from _addressMaintenancePermission,
                    // separate from the division's own MaintenancePermission.
                    editAddressButton.IsEnabled = _addressMaintenancePermission.ModifyPrivilege == true && _addressMaintenancePermission.ModifyPrivilege.HasValue;
                    deleteAddressButton.IsEnabled = _addressMaintenancePermission.DeletePrivilege == true && _addressMaintenancePermission.DeletePrivilege.HasValue;
                }

                //调整User的按钮的状态
                addUserButton.IsEnabled = MaintenancePermission.AddPrivilege == true && MaintenancePermission.AddPrivilege.HasValue;
                // The user buttons, including Add just above, are governed by the division's
                // MaintenancePermission rather than a separate permission object; edit and delete
                // also need a selected row.
                if (usersListView.SelectedIndex < 0)
                {
                    editUserButton.IsEnabled = false;
                    deleteUserButton.IsEnabled = false;
                }
                else
                {
                    editUserButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true && MaintenancePermission.ModifyPrivilege.HasValue;
                    deleteUserButton.IsEnabled = MaintenancePermission.DeletePrivilege == true && MaintenancePermission.DeletePrivilege.HasValue;
                }
            }
        }

        
        /// <summary>
        /// Returns false at the first failed check after showing a warning and moving focus to the
        /// offending control, so the user sees only one message per attempt.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            // Only an exactly empty string fails here; a name made only of spaces passes this
            // check.
            if (nameTextBox.TextBox.Text == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NameBlankValidationDialogMessage"));
                nameTextBox.Focus();
                return false;
            }

            // 納入位置はnew以外でチェックする
            if (!IsNew && (locationComboBox.ComboBox.SelectedItem == null))
            {
                // The location is required only for an existing division; a new one may be saved
                // with no location selected.
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "LocationBlankValidationDialogMessage"));
                // Focus moves to each tab item in turn and ends on the location combo box, so the
                // last call decides where the caret lands.
                parametersInformationTabItem.Focus();
                inventoryInformationTabItem.Focus();
                locationComboBox.Focus();
                return false;
            }
            
            // Reaching here means the name is non-empty and, for an existing record, a location is
            // selected.
            return true;
        }

        /// <summary>
        /// 該当業務オブジェクトデータを取得する。
        /// </summary>
        /// <param name="existData">元画面から受けしたコード</param>
        /// <returns>検索条件にある業務オブジェクト</returns>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            // Stays null when the incoming entity is not a Division or no manager is available, so
            // callers must handle a null result.
            BusinessEntityBase data = null;
            // The "as" cast yields null for any other entity type instead of throwing.
            Division dataObject = existData as Division;
            if (dataObject != null && _divisionManager != null)
            {
                // Only the Id of the passed object is used; the returned entity is a fresh read
                // from the manager, so changes held on the passed object are not carried over.
                data = _divisionManager.FindById(dataObject.Id);
            }
 
            return data;
        }

        /// <summary>
        /// Leaves _divisionParameter ready for binding: either a new object with every flag and
        /// limit set, or the stored parameters with their nulls replaced by defaults.
        /// </summary>
        protected override void CorrectOpenData()
        {
            // A division with no linked parameter record gets a new in-memory DivisionParameter;
            // nothing here saves it.
            if (Division.DivisionParameter == null)
            {
                // Most flags default to false; SelectPartyOnStandardItem and UseMargin are the
                // ones set to true in this branch.
                _divisionParameter = new DivisionParameter();

                _divisionParameter.AllocationsNormalIssuingExact = false;
                _divisionParameter.AutoCloseWorkOrderCompletions = false;
                _divisionParameter.BackFill = false;
                _divisionParameter.ChangePromiseDate = false;
                _divisionParameter.ChangeExpectedReleaseDate = false;
                _divisionParameter.CopyBOMComments = false;
                _divisionParameter.CopyBOMPrices = false;
                _divisionParameter.CopyHeaderComments = false;
                _divisionParameter.CopyOperationComments = false;
                _divisionParameter.CopyOutsideProcessingPrices = false;
                _divisionParameter.CopyWorkCenterComments = false;
                _divisionParameter.DeleteLocationsZeroInventory = false;
                _divisionParameter.FigureExactUsingPartSize = false;
                _divisionParameter.FigureRequirementsExact = false;
                _divisionParameter.GroupInvoicesByPOs = false;
                _divisionParameter.KeepWorkCenterCommentsOnReplace = false;
                _divisionParameter.LORRANIASolutionsAccounting = false;
                _divisionParameter.NegativeInventory = false;
                _divisionParameter.OneLineItemPerInvoice = false;
                _divisionParameter.QuoteApprovalRequired = false;
                // Matches the default used for a null value in the stored-record branch.
                _divisionParameter.SelectPartyOnStandardItem = true;
                _divisionParameter.SetupChargeInclusiveOfMinimum = false;
                _divisionParameter.ShowAllItemsAcrossDivisions = false;
                _divisionParameter.SmtpEnableSSL = false;
                _divisionParameter.SmtpRequireAuthentication = false;
                _divisionParameter.UseMarkup = false;
                // UseMargin starts true while UseMarkup starts false.
                _divisionParameter.UseMargin = true;
                _divisionParameter.WorkDayMonday = false;
                _divisionParameter.WorkDayTuesday = false;
                _divisionParameter.WorkDayWednesday = false;
                _divisionParameter.WorkDayThursday = false;
                _divisionParameter.WorkDayFriday = false;
                _divisionParameter.WorkDaySaturday = false;
                _divisionParameter.WorkDaySunday = false;

                // FirstOrDefault yields null when no cached rounding type has Code "001", so
                // SalesTaxRoundingType may be null afterwards.
                _divisionParameter.SalesTaxRoundingType = CachedData.SalesTaxRoundingTypeList.Where(salesTaxRoundingType1 => salesTaxRoundingType1.Code == "001").FirstOrDefault();

                // Each of the seven result limits starts at 1000, the same value the stored-record
                // branch uses to fill nulls.
                _divisionParameter.InvoiceMaximumResultCount = 1000;
                _divisionParameter.ItemMaximumResultCount = 1000;
                _divisionParameter.PurchaseOrderMaximumResultCount = 1000;
                _divisionParameter.PurchaseOrderReceiverMaximumResultCount = 1000;
                _divisionParameter.PurchaseRFQMaximumResultCount = 1000;
                _divisionParameter.SalesOrderMaximumResultCount = 1000;
                _divisionParameter.WorkOrderMaximumResultCount = 1000;
            }
            else
            {
                // The returned object is read on the next line without a null check, so this
                // branch expects a stored record to exist for the linked Id.
                _divisionParameter = _divisionParameterManager.FindById(Division.DivisionParameter.Id);
                // Each check below touches only a null value; a stored false or true is kept as
                // is, so a saved false survives even where the default would be true.
                if (_divisionParameter.AllocationsNormalIssuingExact == null)
                {
                    _divisionParameter.AllocationsNormalIssuingExact = false;
                }
                if (_divisionParameter.AutoCloseWorkOrderCompletions == null)
                {
                    _divisionParameter.AutoCloseWorkOrderCompletions = false;
                }
                if (_divisionParameter.BackFill == null)
                {
                    _divisionParameter.BackFill = false;
                }
                if (_divisionParameter.ChangePromiseDate == null)
                {
                    _divisionParameter.ChangePromiseDate = false;
                }
                if (_divisionParameter.ChangeExpectedReleaseDate == null)
                {
                    _divisionParameter.ChangeExpectedReleaseDate = false;
                }
                if (_divisionParameter.CopyBOMComments == null)
                {
                    _divisionParameter.CopyBOMComments = false;
                }
                if (_divisionParameter.CopyBOMPrices == null)
                {
                    _divisionParameter.CopyBOMPrices = false;
                }
                if (_divisionParameter.CopyHeaderComments == null)
                {
                    // A stored null here becomes true, whereas a new parameter record starts this
                    // flag at false.
                    _divisionParameter.CopyHeaderComments = true;
                }
                if (_divisionParameter.CopyOperationComments == null)
                {
                    _divisionParameter.CopyOperationComments = false;
                }
                if (_divisionParameter.CopyOutsideProcessingPrices == null)
                {
                    _divisionParameter.CopyOutsideProcessingPrices = false;
                }
                if (_divisionParameter.CopyWorkCenterComments == null)
                {
                    _divisionParameter.CopyWorkCenterComments = false;
                }
                if (_divisionParameter.DeleteLocationsZeroInventory == null)
                {
                    _divisionParameter.DeleteLocationsZeroInventory = false;
                }
                if (_divisionParameter.FigureExactUsingPartSize == null)
                {
                    _divisionParameter.FigureExactUsingPartSize = false;
                }
                if (_divisionParameter.FigureRequirementsExact == null)
                {
                    _divisionParameter.FigureRequirementsExact = false;
                }
                if (_divisionParameter.GroupInvoicesByPOs == null)
                {
                    _divisionParameter.GroupInvoicesByPOs = false;
                }
                if (_divisionParameter.KeepWorkCenterCommentsOnReplace == null)
                {
                    _divisionParameter.KeepWorkCenterCommentsOnReplace = false;
                }
                // InventoryItem, PartyTaxable, RestYearlyAccrualAtHireDate and the two
                // purchase-order flags at the end are defaulted only in this branch; the
                // new-record branch does not set them.
                if (_divisionParameter.InventoryItem == null)
                {
                    // A null InventoryItem becomes true.
                    _divisionParameter.InventoryItem = true;
                }
                if (_divisionParameter.LORRANIASolutionsAccounting == null)
                {
                    _divisionParameter.LORRANIASolutionsAccounting = false;
                }
                if (_divisionParameter.NegativeInventory == null)
                {
                    _divisionParameter.NegativeInventory = false;
                }
                if (_divisionParameter.OneLineItemPerInvoice == null)
                {
                    _divisionParameter.OneLineItemPerInvoice = false;
                }
                if (_divisionParameter.PartyTaxable == null)
                {
                    _divisionParameter.PartyTaxable = false;
                }
                if (_divisionParameter.QuoteApprovalRequired == null)
                {
                    _divisionParameter.QuoteApprovalRequired = false;
                }
                if (_divisionParameter.RestYearlyAccrualAtHireDate == null)
                {
                    _divisionParameter.RestYearlyAccrualAtHireDate = false;
                }
                if (_divisionParameter.SelectPartyOnStandardItem == null)
                {
                    // As with UseMargin below, a null here becomes true, matching the new-record
                    // default.
                    _divisionParameter.SelectPartyOnStandardItem = true;
                }
                if (_divisionParameter.SetupChargeInclusiveOfMinimum == null)
                {
                    _divisionParameter.SetupChargeInclusiveOfMinimum = false;
                }
                if (_divisionParameter.ShowAllItemsAcrossDivisions == null)
                {
                    _divisionParameter.ShowAllItemsAcrossDivisions = false;
                }
                if (_divisionParameter.SmtpEnableSSL == null)
                {
                    _divisionParameter.SmtpEnableSSL = false;
                }
                if (_divisionParameter.SmtpRequireAuthentication == null)
                {
                    _divisionParameter.SmtpRequireAuthentication = false;
                }
                if (_divisionParameter.UseMarkup == null)
                {
                    _divisionParameter.UseMarkup = false;
                }
                if (_divisionParameter.UseMargin == null)
                {
                    _divisionParameter.UseMargin = true;
                }
                if (_divisionParameter.WorkDayMonday == null)
                {
                    _divisionParameter.WorkDayMonday = false;
                }
                if (_divisionParameter.WorkDayTuesday == null)
                {
                    _divisionParameter.WorkDayTuesday = false;
                }
                if (_divisionParameter.WorkDayWednesday == null)
                {
                    _divisionParameter.WorkDayWednesday = false;
                }
                if (_divisionParameter.WorkDayThursday == null)
                {
                    _divisionParameter.WorkDayThursday = false;
                }
                if (_divisionParameter.WorkDayFriday == null)
                {
                    _divisionParameter.WorkDayFriday = false;
                }
                if (_divisionParameter.WorkDaySaturday == null)
                {
                    _divisionParameter.WorkDaySaturday = false;
                }
                if (_divisionParameter.WorkDaySunday == null)
                {
                    _divisionParameter.WorkDaySunday = false;
                }
                // The two purchase-order flags here default to false when null.
                if (_divisionParameter.DoNotCreateNewLocationOnPostingPurchaseOrderReceiving == null)
                {
                    _divisionParameter.DoNotCreateNewLocationOnPostingPurchaseOrderReceiving = false;
                }
                if (_divisionParameter.PurchaseOrderPromiseDateIsBlank == null)
                {
                    _divisionParameter.PurchaseOrderPromiseDateIsBlank = false;
                }

                #region 検索上限はPreferencesに移したので、すべてNullのValueを1000に設定する

                // A stored non-null limit is left unchanged; only null limits become 1000, so a
                // saved 500 stays 500.
                if (_divisionParameter.InvoiceMaximumResultCount == null)
                {
                    _divisionParameter.InvoiceMaximumResultCount = 1000;
                }
                if (_divisionParameter.ItemMaximumResultCount == null)
                {
                    _divisionParameter.ItemMaximumResultCount = 1000;
                }
                if (_divisionParameter.PurchaseOrderMaximumResultCount == null)
                {
                    _divisionParameter.PurchaseOrderMaximumResultCount = 1000;
                }
                if (_divisionParameter.PurchaseOrderReceiverMaximumResultCount == null)
                {
                    _divisionParameter.PurchaseOrderReceiverMaximumResultCount = 1000;
                }
                if (_divisionParameter.PurchaseRFQMaximumResultCount == null)
                {
                    _divisionParameter.PurchaseRFQMaximumResultCount = 1000;
                }
                if (_divisionParameter.SalesOrderMaximumResultCount == null)
                {
                    _divisionParameter.SalesOrderMaximumResultCount = 1000;
                }
                if (_divisionParameter.WorkOrderMaximumResultCount == null)
                {
                    _divisionParameter.WorkOrderMaximumResultCount = 1000;
                }

                #endregion
            }
        }

        #endregion
    }
}
