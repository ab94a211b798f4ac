/*
 * Sets which tabs of the division maintenance form are shown and which of its input controls can
 * be edited, based on the user's permissions and on whether the record is new. A single override,
 * SetControlsStatus, reads MaintenancePermission, IsNew and UserContext.Project and writes only UI
 * state; it never reads or changes the values held in the controls. A user without access has the
 * window closed. For a new record the related-data tabs are hidden and editing follows the add
 * privilege. For an existing record those tabs are shown and editing follows the modify privilege.
 */
namespace Lorrania.Maintenance
{
    using System.Windows;
    using Lorrania.Client.Controls;
    using Lorrania.BusinessObjects;
    using Lorrania.Services;
    using CysaVio;
    using Lorrania.Controls;

    /// <summary>
    /// Interaction logic for DivisionMaintenance.xaml
    /// </summary>
    public partial class DivisionMaintenance : LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// Chooses one of three branches in order, and the access check comes first so that a user
        /// without access never reaches the code that enables controls. Each enabled flag is a
        /// plain comparison with true, so a control is editable only when the relevant privilege is
        /// exactly true; false, or null if the privilege is nullable, disables it. Each call sets
        /// the same controls again. Calling it after IsNew or the permissions change therefore
        /// brings every control named in both branches in line with the new state.
        /// </summary>
        protected override void SetControlsStatus()
        {
            // Any value other than true counts as no access, including null if the flag is
            // nullable.
            if (this.MaintenancePermission.AccessPrivilege != true)
            {
                // The method ends here without touching any tab or control, so their visibility
                // and enabled states stay as they were when the window closes.
                this.CloseWindow();
            }
            else if (this.IsNew)
            {
                // The addresses and users tabs stay hidden until the method runs again with IsNew
                // false. That branch is the only path that sets them back to Visible.
                this.addressesInformationTabItem.Visibility = System.Windows.Visibility.Collapsed;
                this.usersInformationTabItem.Visibility = System.Windows.Visibility.Collapsed; 
                // The parameters tab goes through SetVisibility rather than the Visibility
                // property, the same call the existing-record branch uses. Here it is collapsed
                // whatever UserContext.Project holds.
                this.parametersInformationTabItem.SetVisibility(System.Windows.Visibility.Collapsed);          
                // From here to the end of this branch, every input control is enabled only when
                // AddPrivilege is exactly true. A user who has access but not add rights therefore
                // sees a read-only new form. For example, AddPrivilege false makes the name,
                // phone, fax and account controls all disabled alike.
                this.accountingMethodComboBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.allowNegativeInventoryCheckBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.doNotShowKitsComponentsRadioButton.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.doNotShowPricingRadioButton.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.faxTextBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.groupInvoiceByPurchaseOrderRadioButton.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.hardwareUnitOfMeasureSetComboBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.locationComboBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.nameTextBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.noInvoiceRequirmentsRadioButton.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.oneLineItemPerInvoiceRadioButton.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.organizationComboBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.phoneTextBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.showPricingRadioButton.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.selectPartyOnStandardItemCheckBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.inventoriableCheckBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);

                // The posting account pickers, the deposit target and the day-count text boxes
                // follow the same add rule as the general fields above.
                this.hardwareAccountComboBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.materialAccountComboBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.outsideProcessingAccountComboBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.standardAccountComboBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.depositToComboBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.expectReleaseDaysTextBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.onDockDaysHardwareTextBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.onDockDaysMaterialTextBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.onDockDaysOutsideProcessingTextBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.productDaysTextBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.projectedDaysTextBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);

                // Each item category has a calculation type picker and a unit of measure set
                // picker, and all of them follow the add rule.
                this.hardwareCalculationTypeComboBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.kitCalculationTypeComboBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.materialCalculationTypeComboBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.miscellaneousCalculationTypeComboBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.outsideProcessCalculationTypeComboBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.standardCalculationTypeComboBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.hardwareUnitOfMeasureSetComboBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.kitUnitOfMeasureSetComboBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.materialUnitOfMeasureSetComboBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.miscellaneousUnitOfMeasureSetComboBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.outsideProcessUnitOfMeasureSetComboBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.standardUnitOfMeasureSetComboBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);

                // The taxable flag shares the add rule, so for a new record it is editable exactly
                // when the other general fields are.
                this.taxableCheckBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);

                // The accrual flag and the weekly schedule follow the add rule. The schedule has
                // three controls per day (a check box, a text box and a start text box), which
                // with the accrual flag makes 22 controls from here to the end of the branch.
                this.restYearlyAccrualAtHireDateCheckBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.mondayCheckBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.tuesdayCheckBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.wednesdayCheckBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.thursdayCheckBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.fridayCheckBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.saturdayCheckBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.sundayCheckBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.mondayTextBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.tuesdayTextBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.wednesdayTextBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.thursdayTextBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.fridayTextBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.saturdayTextBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.sundayTextBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.mondayStartTextBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.tuesdayStartTextBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.wednesdayStartTextBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.thursdayStartTextBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.fridayStartTextBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.saturdayStartTextBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.sundayStartTextBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
            }
            else
            {
                // For an existing record both tabs are made visible. This undoes the collapse
                // applied while the record was new.
                this.addressesInformationTabItem.Visibility = System.Windows.Visibility.Visible;
                this.usersInformationTabItem.Visibility = System.Windows.Visibility.Visible; 

                // The parameters tab depends on UserContext.Project: any value other than 8 shows
                // it, and 8 hides it. For Project 8 the tab therefore stays collapsed whether the
                // record is new or existing.
                if (this.UserContext.Project != 8)
                {
                    this.parametersInformationTabItem.SetVisibility(System.Windows.Visibility.Visible);
                }
                else 
                {
                    this.parametersInformationTabItem.SetVisibility(System.Windows.Visibility.Collapsed);
                } 

                // Editing now follows ModifyPrivilege instead of AddPrivilege. A user with add but
                // not modify rights can fill in a new division but sees an existing one read-only.
                // The controls listed mirror the new-record branch. A control added to only one
                // branch keeps whatever IsEnabled value it had before whenever the other branch
                // runs, so new controls belong in both.
                this.accountingMethodComboBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.allowNegativeInventoryCheckBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.doNotShowKitsComponentsRadioButton.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.doNotShowPricingRadioButton.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.faxTextBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.groupInvoiceByPurchaseOrderRadioButton.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.locationComboBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.miscellaneousUnitOfMeasureSetComboBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.nameTextBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.noInvoiceRequirmentsRadioButton.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.oneLineItemPerInvoiceRadioButton.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.organizationComboBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.phoneTextBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.showPricingRadioButton.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.selectPartyOnStandardItemCheckBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.inventoriableCheckBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);

                // The posting account pickers, the deposit target and the day-count text boxes
                // take the modify rule. With ModifyPrivilege false, none of the lead-time or
                // on-dock values can be changed on an existing division.
                this.hardwareAccountComboBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.materialAccountComboBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.outsideProcessingAccountComboBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.standardAccountComboBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.depositToComboBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.expectReleaseDaysTextBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.onDockDaysHardwareTextBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.onDockDaysMaterialTextBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.onDockDaysOutsideProcessingTextBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.productDaysTextBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.projectedDaysTextBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);

                // The per-category calculation type and unit of measure set pickers take the
                // modify rule, matching the same group in the new-record branch.
                this.hardwareCalculationTypeComboBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.kitCalculationTypeComboBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.materialCalculationTypeComboBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.miscellaneousCalculationTypeComboBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.outsideProcessCalculationTypeComboBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.standardCalculationTypeComboBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.hardwareUnitOfMeasureSetComboBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.kitUnitOfMeasureSetComboBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.materialUnitOfMeasureSetComboBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.miscellaneousUnitOfMeasureSetComboBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.outsideProcessUnitOfMeasureSetComboBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.standardUnitOfMeasureSetComboBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);

                // The taxable flag follows ModifyPrivilege together with the general fields above.
                this.taxableCheckBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);

                // The accrual flag and the weekly schedule take the modify rule: seven days, each
                // with a check box, a text box and a start text box, matching the 22 controls of
                // the new-record branch.
                this.restYearlyAccrualAtHireDateCheckBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.mondayCheckBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.tuesdayCheckBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.wednesdayCheckBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.thursdayCheckBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.fridayCheckBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.saturdayCheckBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.sundayCheckBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.mondayTextBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.tuesdayTextBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.wednesdayTextBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.thursdayTextBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.fridayTextBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.saturdayTextBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.sundayTextBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.mondayStartTextBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.tuesdayStartTextBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.wednesdayStartTextBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.thursdayStartTextBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.fridayStartTextBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.saturdayStartTextBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.sundayStartTextBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
            }
        }
    }
}
