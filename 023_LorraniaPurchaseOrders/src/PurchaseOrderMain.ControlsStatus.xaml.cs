/*
 * Decides which purchase order tabs are shown and which editing controls are enabled. It works
 * from three inputs: whether an order is loaded, whether it is new, and the form's mode together
 * with the user's maintenance privileges. With no order loaded, the four detail tabs collapse and
 * every control is disabled. A new order gates each control on the add privilege. A saved order is
 * either fully locked in view-only mode or gated on the modify privilege and its status code, and
 * the blanket number and good-until fields also require the blanket flag. Every branch assigns the
 * same set of controls, so state left by an earlier call is overwritten.
 */
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Controls;
using System.Windows;

namespace Lorrania.PurchaseOrders
{
    /// <summary>
    /// PurchaseOrderMain.xaml 的交互逻辑
    /// </summary>
    public partial class PurchaseOrderMain
    {
        #region 方法

        /// <summary>
        /// Recomputes the enabled and visibility state from scratch on each call rather than
        /// adjusting it, so it can be run again after the order, its status or the mode changes. A
        /// control added to the form must be assigned in all four leaf branches (no order, new,
        /// view-only, editable), or it keeps whatever an earlier call gave it.
        /// </summary>
        protected override void SetControlsStatus()
        {
            // A null order means nothing is loaded; that case is handled by the final else, which
            // hides the detail tabs and disables everything.
            if (PurchaseOrder != null)
            {
                // Status code compared with the loaded order's PurchaseOrderStatus.Code below; a
                // saved order whose code equals it has nearly every field locked, even for a user
                // who holds the modify privilege.
                const string editedStatus = "003";

                // The four detail tabs are shown for any loaded order, whether new or saved and in
                // any mode; only the null case collapses them, so a view-only user can still open
                // them.
                shippingInformationTabItem.Visibility = Visibility.Visible;
                suppliersInformationTabItem.Visibility = Visibility.Visible;
                activityLogTabItem.Visibility = Visibility.Visible;
                commentsTabItem.Visibility = Visibility.Visible;
                // New orders are gated on the add privilege alone; the mode and the status code
                // are not consulted in this branch, so the view-only check further down never
                // applies to a new order.
                if (PurchaseOrder.IsNew)
                {
                    // Comparing with true means only an explicit true enables the control; if the
                    // privilege property is a nullable bool, null is treated the same as false.
                    // For example, AddPrivilege false disables every control in this branch, the
                    // status combo box included.
                    searchMainSupplierButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    editMainSupplierButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    searchSalesPersonButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    editSalesPersonButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    // Unlike the saved-order branch, the status combo box here follows the add
                    // privilege exactly like every other field, with no status-based exception.
                    purchaseOrderStatusComboBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    closedDateDatePicker.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    confirmingStatementComboBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    purchaseOrderPrintedCheckBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    receivingHoldCheckBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    purchaseOrderRejectedCheckBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    purchaseOrderRejectedReferenceTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    externalReferenceNumberTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    poDateRequiredPicker.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    // The blanket number and good-until date are editable only when the order is
                    // flagged as blanket and the user has the add privilege. A flagged order with
                    // AddPrivilege false still disables both fields.
                    if (PurchaseOrder.BlanketPurchaseOrder == true)
                    {
                        blanketPurchaseOrderNumberTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                        blanketPurchaseOrderGoodUntilDatePicker.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    }
                    else
                    {
                        // A non-blanket order disables both fields regardless of privilege, so no
                        // blanket number or good-until date can be entered on an order that is not
                        // marked as blanket.
                        blanketPurchaseOrderNumberTextBox.IsEnabled = false;
                        blanketPurchaseOrderGoodUntilDatePicker.IsEnabled = false;
                    }
                    // The remaining lookup, shipping, billing, currency and comment controls
                    // follow the same add-privilege rule as the fields above, with no further
                    // condition.
                    weightTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    salesPersonTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    searchRequisitionerButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    editRequisitionerButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    freightOnBoardTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    searchOrderByButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    editOrderByButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    shipViaComboBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    termComboBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    freightCodeComboBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    currencyCodeComboBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    conversionValueTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    showByHomeCurrencyCheckBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    divisionComboBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    billToComboBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    editBillingAddressButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    addBillingAddressButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    searchDropShipmentButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    resetDropShipmentButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    shipToComboBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    editShippingAddressButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    addShippingAddressButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    commentTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    popupNotifyCommentCheckBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    notifyCommentTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    freightChargeTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    commentTextBoxEditButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    notifyCommentTextBoxEditButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                }
                else
                {
                    // For saved orders, view-only mode overrides privileges entirely: even a user
                    // holding the modify privilege gets every control disabled.
                    if (_mode == FileMode.ViewOnly)
                    {
                        searchMainSupplierButton.IsEnabled = false;
                        editMainSupplierButton.IsEnabled = false;
                        searchSalesPersonButton.IsEnabled = false;
                        editSalesPersonButton.IsEnabled = false;
                        purchaseOrderStatusComboBox.IsEnabled = false;
                        closedDateDatePicker.IsEnabled = false;
                        confirmingStatementComboBox.IsEnabled = false;
                        purchaseOrderPrintedCheckBox.IsEnabled = false;
                        receivingHoldCheckBox.IsEnabled = false;
                        purchaseOrderRejectedCheckBox.IsEnabled = false;
                        purchaseOrderRejectedReferenceTextBox.IsEnabled = false;
                        externalReferenceNumberTextBox.IsEnabled = false;
                        // The blanket fields are disabled here without reading the blanket flag,
                        // because nothing is editable in this mode.
                        blanketPurchaseOrderNumberTextBox.IsEnabled = false;
                        blanketPurchaseOrderGoodUntilDatePicker.IsEnabled = false;
                        weightTextBox.IsEnabled = false;
                        salesPersonTextBox.IsEnabled = false;
                        searchRequisitionerButton.IsEnabled = false;
                        editRequisitionerButton.IsEnabled = false;
                        freightOnBoardTextBox.IsEnabled = false;
                        searchOrderByButton.IsEnabled = false;
                        editOrderByButton.IsEnabled = false;
                        shipViaComboBox.IsEnabled = false;
                        termComboBox.IsEnabled = false;
                        freightCodeComboBox.IsEnabled = false;
                        currencyCodeComboBox.IsEnabled = false;
                        conversionValueTextBox.IsEnabled = false;
                        showByHomeCurrencyCheckBox.IsEnabled = false;
                        divisionComboBox.IsEnabled = false;
                        billToComboBox.IsEnabled = false;
                        editBillingAddressButton.IsEnabled = false;
                        addBillingAddressButton.IsEnabled = false;
                        searchDropShipmentButton.IsEnabled = false;
                        resetDropShipmentButton.IsEnabled = false;
                        shipToComboBox.IsEnabled = false;
                        editShippingAddressButton.IsEnabled = false;
                        addShippingAddressButton.IsEnabled = false;
                        commentTextBox.IsEnabled = false;
                        popupNotifyCommentCheckBox.IsEnabled = false;
                        notifyCommentTextBox.IsEnabled = false;
                        freightChargeTextBox.IsEnabled = false;
                        commentTextBoxEditButton.IsEnabled = false;
                        notifyCommentTextBoxEditButton.IsEnabled = false;
                        // The required-date picker is assigned last here but earlier in the other
                        // branches; the assignments are independent of each other, so their order
                        // has no effect.
                        poDateRequiredPicker.IsEnabled = false;
                    }
                    else
                    {
                        // canModified is false exactly when the status code equals the constant
                        // above. String inequality in C# is an ordinal comparison, so a code
                        // differing only in case or padding counts as modifiable.
                        // PurchaseOrderStatus is dereferenced without a null check, so a saved
                        // order reaching this branch must carry a status.
                        bool canModified = PurchaseOrder.PurchaseOrderStatus.Code != editedStatus;
                        searchMainSupplierButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true && canModified;
                        editMainSupplierButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true && canModified;
                        searchSalesPersonButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true && canModified;
                        editSalesPersonButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true && canModified;
                        // The status combo box is the one control that ignores canModified. For
                        // example, with ModifyPrivilege true and Code "003", only this combo box
                        // is enabled; with any other code, every field follows the privilege, and
                        // the blanket fields also follow the flag. Changing the status away from
                        // the locked code therefore lets a later call re-enable the other fields.
                        purchaseOrderStatusComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                        closedDateDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege == true && canModified;
                        confirmingStatementComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true && canModified;
                        purchaseOrderPrintedCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true && canModified;
                        receivingHoldCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true && canModified;
                        purchaseOrderRejectedCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true && canModified;
                        purchaseOrderRejectedReferenceTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true && canModified;
                        externalReferenceNumberTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true && canModified;
                        poDateRequiredPicker.IsEnabled = MaintenancePermission.ModifyPrivilege == true && canModified;
                        // Same blanket rule as for new orders, with the modify privilege and
                        // canModified taking the place of the add privilege.
                        if (PurchaseOrder.BlanketPurchaseOrder == true)
                        {
                            blanketPurchaseOrderNumberTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true && canModified;
                            blanketPurchaseOrderGoodUntilDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege == true && canModified;
                        }
                        else
                        {
                            // A non-blanket saved order keeps both blanket fields disabled even
                            // when the rest of the order is editable.
                            blanketPurchaseOrderNumberTextBox.IsEnabled = false;
                            blanketPurchaseOrderGoodUntilDatePicker.IsEnabled = false;
                        }
                        weightTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true && canModified;
                        salesPersonTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true && canModified;
                        searchRequisitionerButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true && canModified;
                        editRequisitionerButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true && canModified;
                        freightOnBoardTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true && canModified;
                        searchOrderByButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true && canModified;
                        editOrderByButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true && canModified;
                        shipViaComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true && canModified;
                        termComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true && canModified;
                        freightCodeComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true && canModified;
                        currencyCodeComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true && canModified;
                        conversionValueTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true && canModified;
                        showByHomeCurrencyCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true && canModified;
                        divisionComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true && canModified;
                        billToComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true && canModified;
                        editBillingAddressButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true && canModified;
                        addBillingAddressButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true && canModified;
                        searchDropShipmentButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true && canModified;
                        resetDropShipmentButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true && canModified;
                        shipToComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true && canModified;
                        editShippingAddressButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true && canModified;
                        addShippingAddressButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true && canModified;
                        // Comment fields and their edit buttons are locked by the status as well.
                        // On an order in the locked status, notes cannot be changed until its
                        // status is changed and this method is called again.
                        commentTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true && canModified;
                        popupNotifyCommentCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true && canModified;
                        notifyCommentTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true && canModified;
                        freightChargeTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true && canModified;
                        commentTextBoxEditButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true && canModified;
                        notifyCommentTextBoxEditButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true && canModified;
                    }
                }
            }
            else
            {
                // With no order loaded, the detail tabs collapse and every input is disabled, so
                // nothing can be typed or looked up until a later call sees a loaded order.
                shippingInformationTabItem.Visibility = Visibility.Collapsed;
                suppliersInformationTabItem.Visibility = Visibility.Collapsed;
                activityLogTabItem.Visibility = Visibility.Collapsed;
                commentsTabItem.Visibility = Visibility.Collapsed;
                searchMainSupplierButton.IsEnabled = false;
                editMainSupplierButton.IsEnabled = false;
                searchSalesPersonButton.IsEnabled = false;
                editSalesPersonButton.IsEnabled = false;
                purchaseOrderStatusComboBox.IsEnabled = false;
                closedDateDatePicker.IsEnabled = false;
                confirmingStatementComboBox.IsEnabled = false;
                purchaseOrderPrintedCheckBox.IsEnabled = false;
                receivingHoldCheckBox.IsEnabled = false;
                purchaseOrderRejectedCheckBox.IsEnabled = false;
                purchaseOrderRejectedReferenceTextBox.IsEnabled = false;
                externalReferenceNumberTextBox.IsEnabled = false;
                // The blanket fields are disabled here without consulting BlanketPurchaseOrder,
                // which could not be read on a null order anyway.
                blanketPurchaseOrderNumberTextBox.IsEnabled = false;
                blanketPurchaseOrderGoodUntilDatePicker.IsEnabled = false;
                weightTextBox.IsEnabled = false;
                salesPersonTextBox.IsEnabled = false;
                searchRequisitionerButton.IsEnabled = false;
                editRequisitionerButton.IsEnabled = false;
                freightOnBoardTextBox.IsEnabled = false;
                searchOrderByButton.IsEnabled = false;
                editOrderByButton.IsEnabled = false;
                shipViaComboBox.IsEnabled = false;
                termComboBox.IsEnabled = false;
                freightCodeComboBox.IsEnabled = false;
                currencyCodeComboBox.IsEnabled = false;
                conversionValueTextBox.IsEnabled = false;
                showByHomeCurrencyCheckBox.IsEnabled = false;
                divisionComboBox.IsEnabled = false;
                billToComboBox.IsEnabled = false;
                editBillingAddressButton.IsEnabled = false;
                addBillingAddressButton.IsEnabled = false;
                searchDropShipmentButton.IsEnabled = false;
                resetDropShipmentButton.IsEnabled = false;
                shipToComboBox.IsEnabled = false;
                editShippingAddressButton.IsEnabled = false;
                addShippingAddressButton.IsEnabled = false;
                commentTextBox.IsEnabled = false;
                popupNotifyCommentCheckBox.IsEnabled = false;
                notifyCommentTextBox.IsEnabled = false;
                freightChargeTextBox.IsEnabled = false;
                commentTextBoxEditButton.IsEnabled = false;
                notifyCommentTextBoxEditButton.IsEnabled = false;
                poDateRequiredPicker.IsEnabled = false;
            }
        }

        #endregion
    }
}
