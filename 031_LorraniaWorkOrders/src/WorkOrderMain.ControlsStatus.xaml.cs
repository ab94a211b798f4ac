/*
 * Enables or disables the work order's editing controls and hides two tabs when no work order is
 * loaded. The single method, SetControlsStatus, chooses one of three paths. With no work order, or
 * with a status code of "004" or "005", every input is disabled. Otherwise most inputs follow the
 * modify privilege, while the due-date, customer-on-dock and fab-quantity inputs follow their own
 * permissions in _workOrderPermissions. Once ReleasedDate is set, the due date, fab quantity and
 * required quantity are locked regardless of any permission.
 */
using System.Windows;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Services;
using DevComponents.WpfDock;
using System.Media;
using Lorrania.Client;
using Lorrania.WorkOrders.Util;

namespace Lorrania.WorkOrders
{
    public partial class WorkOrderMain : LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// Every branch assigns IsEnabled on the same set of controls, so no control keeps a state
        /// left over from an earlier call. For example, a work order can move from an open status
        /// to "004" and every field still becomes read-only. When adding a control, set it in all
        /// three paths (null, locked status, editable), or it will keep whatever state it had
        /// before.
        /// </summary>
        protected override void SetControlsStatus()
        {
            // Testing for null first is what makes the later reads of WorkOrder.WorkOrderStatus
            // and WorkOrder.ReleasedDate safe; with no record loaded, nothing can be edited.
            if (WorkOrder == null)
            {
                estimatedCompletionDatePicker.IsEnabled = false;
                estimatedStartDatePicker.IsEnabled = false;
                plannedStartDatePicker.IsEnabled = false;
                releaseToMaufacturingDatePicker.IsEnabled = false;
                startDatePicker.IsEnabled = false;
                quantityRequiredTextBox.IsEnabled = false;
                cellNumberTextBox.IsEnabled = false;
                priorityTextBox.IsEnabled = false;
                expediterIntegerUpDown.IsEnabled = false;
                printedCheckBox.IsEnabled = false;
                // For the combo-box wrappers, the inner ComboBox is disabled rather than the
                // wrapper itself, and the same inner control is used in every branch.
                divisionComboBox.ComboBox.IsEnabled = false;
                workOrderCommentsTextBox.IsEnabled = false;
                doNotShowThoseWithFixedSchedulesCheckBox.IsEnabled = false;
                doNotShowThoseSayingDoNotScheduleCheckBox.IsEnabled = false;
                mpsQuantityTextBox.IsEnabled = false;
                productionDuePicker.IsEnabled = false;
                productionStartPicker.IsEnabled = false;
                hardwareCertificationsComboBox.ComboBox.IsEnabled = false;
                hardwareApprovedSupplierRequiredCheckBox.IsEnabled = false;
                materialCertificationsComboBox.ComboBox.IsEnabled = false;
                materialApprovedSupplierRequiredCheckBox.IsEnabled = false;
                outsideProcessingCertificationComboBox.ComboBox.IsEnabled = false;
                outsideProcessingCertificationCheckBox.IsEnabled = false;
                requiredSourceCheckBox.IsEnabled = false;
                certificationOfPerformanceRequiredCheckBox.IsEnabled = false;
                userDefinedChar1TextBox.IsEnabled = false;
                userDefinedChar2TextBox.IsEnabled = false;
                userDefinedChar3TextBox.IsEnabled = false;
                userDefinedDate1Picker.IsEnabled = false;
                userDefinedDate2Picker.IsEnabled = false;
                userDefinedDate3Picker.IsEnabled = false;
                userDefinedBit1CheckBox.IsEnabled = false;
                userDefinedBit2CheckBox.IsEnabled = false;
                userDefinedBit3CheckBox.IsEnabled = false;
                manufacturingNotesTextBox.IsEnabled = false;
                reworkNotesTextBox.IsEnabled = false;
                shippingNotesTextBox.IsEnabled = false;
                popUpNotifyWOCommentsCheckBox.IsEnabled = false;
                popUpNotifyWOCommentsTextBox.IsEnabled = false;
                dueDatePicker.IsEnabled = false;
                customerOnDockDatePicker.IsEnabled = false;
                quantityFabTextBox.IsEnabled = false;
            }
            else
            {
                // The status codes are compared as exact strings, so a code with different padding
                // or spacing falls through to the editable path. WorkOrderStatus is assumed
                // non-null here, because its Code is read directly.
                if (WorkOrder.WorkOrderStatus.Code == "004" || WorkOrder.WorkOrderStatus.Code == "005")
                {
                    // This disables exactly the same controls as the null branch, whatever the
                    // user's permissions are.
                    estimatedCompletionDatePicker.IsEnabled = false;
                    estimatedStartDatePicker.IsEnabled = false;
                    plannedStartDatePicker.IsEnabled = false;
                    releaseToMaufacturingDatePicker.IsEnabled = false;
                    startDatePicker.IsEnabled = false;
                    quantityRequiredTextBox.IsEnabled = false;
                    cellNumberTextBox.IsEnabled = false;
                    priorityTextBox.IsEnabled = false;
                    expediterIntegerUpDown.IsEnabled = false;
                    printedCheckBox.IsEnabled = false;
                    divisionComboBox.ComboBox.IsEnabled = false;
                    workOrderCommentsTextBox.IsEnabled = false;
                    doNotShowThoseWithFixedSchedulesCheckBox.IsEnabled = false;
                    doNotShowThoseSayingDoNotScheduleCheckBox.IsEnabled = false;
                    mpsQuantityTextBox.IsEnabled = false;
                    productionDuePicker.IsEnabled = false;
                    productionStartPicker.IsEnabled = false;
                    hardwareCertificationsComboBox.ComboBox.IsEnabled = false;
                    hardwareApprovedSupplierRequiredCheckBox.IsEnabled = false;
                    materialCertificationsComboBox.ComboBox.IsEnabled = false;
                    materialApprovedSupplierRequiredCheckBox.IsEnabled = false;
                    outsideProcessingCertificationComboBox.ComboBox.IsEnabled = false;
                    outsideProcessingCertificationCheckBox.IsEnabled = false;
                    requiredSourceCheckBox.IsEnabled = false;
                    certificationOfPerformanceRequiredCheckBox.IsEnabled = false;
                    userDefinedChar1TextBox.IsEnabled = false;
                    userDefinedChar2TextBox.IsEnabled = false;
                    userDefinedChar3TextBox.IsEnabled = false;
                    userDefinedDate1Picker.IsEnabled = false;
                    userDefinedDate2Picker.IsEnabled = false;
                    userDefinedDate3Picker.IsEnabled = false;
                    userDefinedBit1CheckBox.IsEnabled = false;
                    userDefinedBit2CheckBox.IsEnabled = false;
                    userDefinedBit3CheckBox.IsEnabled = false;
                    manufacturingNotesTextBox.IsEnabled = false;
                    reworkNotesTextBox.IsEnabled = false;
                    shippingNotesTextBox.IsEnabled = false;
                    popUpNotifyWOCommentsCheckBox.IsEnabled = false;
                    popUpNotifyWOCommentsTextBox.IsEnabled = false;
                    dueDatePicker.IsEnabled = false;
                    customerOnDockDatePicker.IsEnabled = false;
                    quantityFabTextBox.IsEnabled = false;
                }
                else
                {
                    // Comparing with true means any other value disables the control, including
                    // null if the privilege is a nullable flag. A user without modify privilege
                    // therefore sees every control in this group read-only.
                    estimatedCompletionDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    estimatedStartDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    plannedStartDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    releaseToMaufacturingDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    startDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    cellNumberTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    priorityTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    expediterIntegerUpDown.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    printedCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    divisionComboBox.ComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    workOrderCommentsTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    doNotShowThoseWithFixedSchedulesCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    doNotShowThoseSayingDoNotScheduleCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    mpsQuantityTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    productionDuePicker.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    productionStartPicker.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    hardwareCertificationsComboBox.ComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    hardwareApprovedSupplierRequiredCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    materialCertificationsComboBox.ComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    materialApprovedSupplierRequiredCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    outsideProcessingCertificationComboBox.ComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    outsideProcessingCertificationCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    requiredSourceCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    certificationOfPerformanceRequiredCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    userDefinedChar1TextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    userDefinedChar2TextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    userDefinedChar3TextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true; 
                    userDefinedDate1Picker.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    userDefinedDate2Picker.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    userDefinedDate3Picker.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    userDefinedBit1CheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    userDefinedBit2CheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    userDefinedBit3CheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                       
                    // The notes and pop-up notification inputs follow the same modify privilege as
                    // the fields above them.
                    manufacturingNotesTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    reworkNotesTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    shippingNotesTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    popUpNotifyWOCommentsCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    popUpNotifyWOCommentsTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    // Customer-on-dock is governed by the due-date-change permission, not by the
                    // modify privilege, and it is not locked by release. For example, a user with
                    // ChangeWorkOrderDueDate but without modify privilege can edit this date while
                    // most other fields stay disabled, even after the order is released.
                    customerOnDockDatePicker.IsEnabled = _workOrderPermissions.ChangeWorkOrderDueDate.AccessPrivilege == true;
                    // A null ReleasedDate means the order has not been released, so these three
                    // inputs can still follow permissions; once a date is present, they are forced
                    // off.
                    if (WorkOrder.ReleasedDate == null)
                    {
                        // Before release, the due date uses the same due-date-change permission as
                        // customer-on-dock, independent of the modify privilege.
                        dueDatePicker.IsEnabled = _workOrderPermissions.ChangeWorkOrderDueDate.AccessPrivilege == true;
                        // Fab quantity has its own permission, ChangeWorkOrderFAB, so a user may
                        // hold modify privilege and still be unable to change it, or the other way
                        // round.
                        quantityFabTextBox.IsEnabled = _workOrderPermissions.ChangeWorkOrderFAB.AccessPrivilege == true;
                        // Required quantity is handled here rather than in the main list above
                        // because it also depends on release: before release it follows the modify
                        // privilege.
                        quantityRequiredTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    }
                    else
                    {
                        // After release, these three are disabled even for users who hold the
                        // matching permissions. For example, a released order with both
                        // ChangeWorkOrderDueDate and modify privilege still shows due date, fab
                        // quantity and required quantity as read-only.
                        dueDatePicker.IsEnabled = false;
                        quantityFabTextBox.IsEnabled = false;
                        quantityRequiredTextBox.IsEnabled = false;
                    }
                }
            }
            #region Logic For Quality Control
            // This check runs after the enable/disable logic and only ever hides the tabs; this
            // method does not make them visible again when a work order is present.
            if (WorkOrder == null)
            {
                // Visibility.Hidden keeps the tab's layout space reserved, unlike Collapsed, so
                // the remaining tabs do not shift position.
                qualityControlInformationTabItem.Visibility = Visibility.Hidden;
                trackingTabItem.Visibility = Visibility.Hidden;
            }
            #endregion
        }
    }
}
