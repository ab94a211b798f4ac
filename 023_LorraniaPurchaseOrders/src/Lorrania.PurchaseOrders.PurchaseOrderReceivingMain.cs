/*
 * Implements the editing and lifecycle behaviour of the purchase order receiving maintenance
 * screen, which enables or disables its fields and action buttons and loads a receiving with its
 * lines. GetData fetches the receiving by id and attaches its line list. CorrectOpenData
 * recalculates totals and defaults the nullable flags. LoadControlsDataForOpenExist switches to
 * View mode, records the loaded status and term, and binds the lines grid. SetControlsStatus and
 * SetMainButtonsStatus then read the shared _mode field, the header status code, each line's
 * status code and the permission objects to decide which controls are usable.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;

using Lorrania.Client.Controls;
using Lorrania.Controls;

using Lorrania.Persistence;
using Lorrania.PurchaseOrders.Util;
using Lorrania.Services;

using Lorrania.Services.PurchaseOrders.Service;



#pragma warning disable 1591
namespace Lorrania.PurchaseOrders
{
    public partial class PurchaseOrderReceivingMain : LorraniaMaintenanceWindowUserControl
    {

        #region View's Metods



        /// <summary>
        /// Decides field editability in three tiers by header status code and mode. With no
        /// receiving loaded, every field is disabled. The ModifyPrivilege == true comparisons treat
        /// a null privilege the same as false.
        /// </summary>
        protected override void SetControlsStatus()
        {
            #region Set controls for Edit mode

            if (PurchaseOrderReceiving != null)
            {
                // View mode or status "004" locks every field, including the date, invoice number
                // and term controls handled further down, and returns early so the privilege-based
                // block below is never reached.
                if (_mode == FileMode.View || PurchaseOrderReceiving.PurchaseOrderReceivingStatus.Code == "004")
                {
                    approvedCheckBox.IsEnabled = false;
                    certificationsReceivedCheckBox.IsEnabled = false;
                    conversionValueTextBox.IsEnabled = false;
                    divisionComboBox.IsEnabled = false;
                    editSupplierButton.IsEnabled = false;
                    exportedCheckBox.IsEnabled = false;
                    externalReferenceNumberTextBox.IsEnabled = false;
                    paidInFullCheckBox.IsEnabled = false;
                    purchaseOrderNumberTextBox.IsEnabled = false;
                    purchaseOrderReceivingNumberTextBox.IsEnabled = false;
                    searchSupplierButton.IsEnabled = false;
                    showByHomeCurrencyCheckBox.IsEnabled = false;
                    currencyCodeComboBox.IsEnabled = false;
                    freightChargeTextBox.IsEnabled = false;
                    dueDateDatePicker.IsEnabled = false;
                    discountDateDatePicker.IsEnabled = false;
                    invoiceDateDatePicker.IsEnabled = false;
                    receiveDateTextBox.IsEnabled = false;
                    postDateDatePicker.IsEnabled = false;
                    invoiceNumberTextBox.IsEnabled = false;
                    termComboBox.IsEnabled = false;
                    return;
                }

                // Status "003" in edit mode locks the header fields but still lets the dates,
                // invoice number and term follow ModifyPrivilege below. The freight charge box is
                // the exception here: it is turned on without any privilege check.
                if (PurchaseOrderReceiving.PurchaseOrderReceivingStatus.Code == "003")
                {
                    approvedCheckBox.IsEnabled = false;
                    certificationsReceivedCheckBox.IsEnabled = false;
                    conversionValueTextBox.IsEnabled = false;
                    divisionComboBox.IsEnabled = false;
                    editSupplierButton.IsEnabled = false;
                    exportedCheckBox.IsEnabled = false;
                    externalReferenceNumberTextBox.IsEnabled = false;
                    paidInFullCheckBox.IsEnabled = false;
                    purchaseOrderNumberTextBox.IsEnabled = false;
                    purchaseOrderReceivingNumberTextBox.IsEnabled = false;
                    searchSupplierButton.IsEnabled = false;
                    showByHomeCurrencyCheckBox.IsEnabled = false;
                    currencyCodeComboBox.IsEnabled = false;
                    if (!freightChargeTextBox.IsEnabled)
                    {
                        freightChargeTextBox.IsEnabled = true;
                    }
                }

                
                else 
                {
                    // Any other status in edit mode opens every header field, including freight
                    // charge, to users whose ModifyPrivilege is true.
                    approvedCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    certificationsReceivedCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    conversionValueTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    divisionComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    editSupplierButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    exportedCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    externalReferenceNumberTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    paidInFullCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    purchaseOrderNumberTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    purchaseOrderReceivingNumberTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    searchSupplierButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    showByHomeCurrencyCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    currencyCodeComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    freightChargeTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                }

                // Shared by the "003" branch and the other-status branch, so these controls follow
                // the modify privilege in both cases.
                dueDateDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                discountDateDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                invoiceDateDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                receiveDateTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                postDateDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                invoiceNumberTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                termComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;

                #endregion
            }
            else
            {
                // No receiving is loaded, so every field is disabled.
                approvedCheckBox.IsEnabled = false;
                certificationsReceivedCheckBox.IsEnabled = false;
                conversionValueTextBox.IsEnabled = false;
                divisionComboBox.IsEnabled = false;
                editSupplierButton.IsEnabled = false;
                externalReferenceNumberTextBox.IsEnabled = false;
                exportedCheckBox.IsEnabled = false;
                paidInFullCheckBox.IsEnabled = false;
                purchaseOrderNumberTextBox.IsEnabled = false;
                purchaseOrderReceivingNumberTextBox.IsEnabled = false;
                searchSupplierButton.IsEnabled = false;
                showByHomeCurrencyCheckBox.IsEnabled = false;
                freightChargeTextBox.IsEnabled = false;
                currencyCodeComboBox.IsEnabled = false;
                dueDateDatePicker.IsEnabled = false;
                discountDateDatePicker.IsEnabled = false;
                invoiceDateDatePicker.IsEnabled = false;
                receiveDateTextBox.IsEnabled = false;
                postDateDatePicker.IsEnabled = false;
                invoiceNumberTextBox.IsEnabled = false;
                termComboBox.IsEnabled = false;
            }

        }

        /// <summary>
        /// Sets the toolbar buttons from the mode, the header and line status codes, and the
        /// permission objects. New depends only on AddPrivilege. View mode enables the workflow
        /// buttons (confirm, post, unpost). Edit mode enables save, delete, reset and the quality
        /// control buttons instead.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            #region Set main buttons for Edit mode

            newButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
            if (PurchaseOrderReceiving != null)
            {
                #region Set main buttons for Edit mode


                // The document button follows its own permission from _purchaseOrderPermissions,
                // not MaintenancePermission.
                documentButton.IsEnabled = _purchaseOrderPermissions
                    .PurchaseOrderReceivingDocument.AccessPrivilege == true;

                if (_mode == FileMode.View)
                {
                    editButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    saveButton.IsEnabled = false;
                    deleteButton.IsEnabled = false;
                    resetButton.IsEnabled = false;

                    // Confirm requires header status "002" and no line carrying a different status
                    // code. For example, lines with status codes [002, null] allow confirm, while
                    // [002, 003] block it.
                    bool enableConfirm = true;
                    if (PurchaseOrderReceiving.PurchaseOrderReceivingStatus.Code ==
                            "002")
                    {
                        foreach (var purchaseOrderReceivingLine in
                                PurchaseOrderReceiving.PurchaseOrderReceivingLineList)
                        {
                            // A line whose status object is null does not block the action; only a
                            // line whose status object is present with a different code does.
                            if ((purchaseOrderReceivingLine.PurchaseOrderReceivingLineStatus
                                    != null) &&
                                (purchaseOrderReceivingLine.
                                        PurchaseOrderReceivingLineStatus.
                                        Code != "002"))
                            {
                                enableConfirm = false;
                            }
                        }

                        // An empty line list blocks confirm. This relies on
                        // GetPurchaseOrderLineList having made the list non-null.
                        if (PurchaseOrderReceiving.PurchaseOrderReceivingLineList.Count == 0)
                        {
                            enableConfirm = false;
                        }
                    }
                    else
                    {
                        enableConfirm = false;
                    }

                    confirmButton.IsEnabled = (enableConfirm && (_purchaseOrderPermissions
                        .PurchaseOrderReceivingConfirm.AccessPrivilege == true));



                    // Post follows the same rule with code "003". Unlike confirm, an empty line
                    // list does not block post.
                    bool enablePost=true;
                    if (PurchaseOrderReceiving.PurchaseOrderReceivingStatus.Code ==
                        "003")
                    {
                        foreach (var linePor in
                                PurchaseOrderReceiving.PurchaseOrderReceivingLineList)
                        {
                            if ((linePor.PurchaseOrderReceivingLineStatus
                                    != null) &&
                                (linePor.
                                        PurchaseOrderReceivingLineStatus.
                                        Code != "003"))
                            {
                                enablePost = false;
                            }
                        }
                    }
                    else
                    {
                        enablePost = false;
                    }

                    postButton.IsEnabled = (enablePost && (_purchaseOrderPermissions
                        .PurchaseOrderReceivingPost.AccessPrivilege == true));
                    


                    // Unpost follows the same rule with code "004" on the header and on every line
                    // that has a status.
                    bool enableUnPost=true;
                    if (PurchaseOrderReceiving.PurchaseOrderReceivingStatus.Code ==
                        "004")
                    {
                        foreach (var linePor in
                                PurchaseOrderReceiving.PurchaseOrderReceivingLineList)
                        {
                            if ((linePor.PurchaseOrderReceivingLineStatus
                                    != null) &&
                                (linePor.
                                        PurchaseOrderReceivingLineStatus.
                                        Code != "004"))
                            {
                                enableUnPost = false;
                            }
                        }
                    }
                    else
                    {
                        enableUnPost = false;
                    }
                    

                    // Both the status rule and the unpost permission must hold for the button to
                    // be enabled.
                    unpostButton.IsEnabled = (enableUnPost && (_purchaseOrderPermissions
                        .PurchaseOrderReceivingUnpost.AccessPrivilege == true));

                    // Visibility swaps on the status rule alone, not on the permission. A user
                    // without the unpost privilege on a qualifying receiving therefore sees a
                    // disabled unpost button while post is hidden.
                    if (enableUnPost)
                    {
                        unpostButton.Visibility = Visibility.Visible;
                        postButton.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        unpostButton.Visibility = Visibility.Hidden;
                        postButton.Visibility = Visibility.Visible;
                    }

                    // In View mode the quality control buttons stay off, so quality control
                    // records can only change in edit mode.
                    addQualityControlButton.IsEnabled = false;
                    editQualityControlButton.IsEnabled = false;
                    deleteQualityControlButton.IsEnabled = false;
                }
                else
                {
                    // In edit mode, save depends on IsEdit and delete on DeletePrivilege. Confirm
                    // is switched off here, but post and unpost keep whatever state they had
                    // before.
                    editButton.IsEnabled = false;
                    if (IsEdit)
                    {
                        saveButton.IsEnabled = true;
                    }
                    else
                    {
                        saveButton.IsEnabled = false;
                    }
                    deleteButton.IsEnabled = MaintenancePermission.DeletePrivilege == true;
                    resetButton.IsEnabled = true;

                    confirmButton.IsEnabled = false;

                    addQualityControlButton.IsEnabled = true;
                    editQualityControlButton.IsEnabled = true;
                    deleteQualityControlButton.IsEnabled = true;
                }
                // This always evaluates to true inside this branch, because the receiving has
                // already been checked for null.
                printButton.IsEnabled = PurchaseOrderReceiving != null;
                #endregion
            }
            else
            {
                #region Set main buttons for OnNew mode

                // With no receiving loaded, every button except new is disabled.
                editButton.IsEnabled = false;
                saveButton.IsEnabled = false;
                documentButton.IsEnabled = false;
                deleteButton.IsEnabled = false;
                resetButton.IsEnabled = false;
                confirmButton.IsEnabled = false;
                postButton.IsEnabled = false;
                unpostButton.IsEnabled = false;
                printButton.IsEnabled = false;
                addQualityControlButton.IsEnabled = false;
                editQualityControlButton.IsEnabled = false;
                deleteQualityControlButton.IsEnabled = false;
                #endregion
            }

            #endregion
        }




        #endregion

        #region Maintenance's Methods
		
        /// <summary>
        /// Reloads the receiving by the id of the entity passed in, rather than using that entity
        /// directly, then attaches its lines. The result is null when the argument is not a
        /// PurchaseOrderReceiving, when the manager is null, or when FindById returns null, because
        /// the line lookup skips a null receiving.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase returnData = null;
            PurchaseOrderReceiving purchaseOrderReceiving =
                    existData as PurchaseOrderReceiving;

            if (purchaseOrderReceiving != null && _purchaseOrderReceivingManager != null)
            {
                var purchaseOrderReceivingBase =
                        _purchaseOrderReceivingManager.FindById(purchaseOrderReceiving.Id);
                GetPurchaseOrderLineList(purchaseOrderReceivingBase);
                returnData = purchaseOrderReceivingBase;
            }
            return returnData;
        }

        /// <summary>
        /// Guarantees that PurchaseOrderReceivingLineList is non-null after the call for any
        /// non-null receiving, which the Count check in SetMainButtonsStatus depends on.
        /// </summary>
        private void GetPurchaseOrderLineList(PurchaseOrderReceiving 
            purchaseOrderReceiving)
        {
            if (purchaseOrderReceiving != null)
            {

                List<PurchaseOrderReceivingLine> purchaseOrderReceivingLines =
                        _purchaseOrderReceivingLineManager.
                        FindByPurchaseOrderReceivingId(
                        purchaseOrderReceiving.Id);
                // When the line manager returns null, the receiving keeps any list it already had.
                // Otherwise a new observable collection wraps the returned lines, so the grid can
                // observe later additions and removals.
                if (purchaseOrderReceivingLines != null)
                {
                    purchaseOrderReceiving.PurchaseOrderReceivingLineList =
                            new System.Collections.ObjectModel.
                            ObservableCollection<PurchaseOrderReceivingLine>(
                                     purchaseOrderReceivingLines);
                }

                // If neither the receiving nor the line manager supplied a list, an empty
                // collection is used instead.
                if (purchaseOrderReceiving.PurchaseOrderReceivingLineList == null)
                {
                    purchaseOrderReceiving.PurchaseOrderReceivingLineList =
                            new System.Collections.ObjectModel.
                            ObservableCollection<PurchaseOrderReceivingLine>();
                }
            }
        }
        /// <summary>
        /// Recalculates the totals before any flag defaults are applied, then turns each null
        /// checkbox flag into false so that bound checkboxes always show a definite state.
        /// </summary>
        protected override void CorrectOpenData()
        {
            RecalculcatePurchaseOrderReceiving();
            if (PurchaseOrderReceiving.Approved == null)
            {
                PurchaseOrderReceiving.Approved = false;
            }
            if (PurchaseOrderReceiving.CertificationsReceived == null)
            {
                PurchaseOrderReceiving.CertificationsReceived = false;
            }

            if (PurchaseOrderReceiving.Exported == null)
            {
                PurchaseOrderReceiving.Exported = false;
            }

            if (PurchaseOrderReceiving.ShowByHomeCurrency == null)
            {
                PurchaseOrderReceiving.ShowByHomeCurrency = false;
            }
        }

        /// <summary>
        /// Reads the sales tax rounding type and the extended amount decimal digits from the
        /// current division's parameters and passes them to Calculate. IsProcessing is raised for
        /// the duration of the calculation.
        /// </summary>
        private void RecalculcatePurchaseOrderReceiving()
        {
            IsProcessing = true;
            SalesTaxRoundingType salesTaxRoundingType = null;
            // The default is 2 digits. It is kept when the division parameter is null or
            // ExtendedAmountDecimalDigits is unset, and in the first case the rounding type stays
            // null. For example, a division configured with 4 digits makes the call
            // Calculate(roundingType, 4).
            Int32 homeDigits = 2;
            var division = this.UserContext.CurrentDivision.DivisionParameter;
            if (division != null)
            {
                salesTaxRoundingType = division.SalesTaxRoundingType;
                if (division.ExtendedAmountDecimalDigits != null)
                {
                    homeDigits = division.ExtendedAmountDecimalDigits.Value;
                }
            }


            PurchaseOrderReceiving.Calculate(salesTaxRoundingType, homeDigits);
            IsProcessing = false;
        }

        /// <summary>
        /// Always opens an existing receiving in View mode. It records the status and term exactly
        /// as loaded and starts each opened record with an empty activity log list and
        /// _updateLastCost set to false.
        /// </summary>
        protected override void LoadControlsDataForOpenExist()
        {
            _mode = FileMode.View;
            _originalPurchaseOrderReceivingStatus =
                    this.PurchaseOrderReceiving.PurchaseOrderReceivingStatus;
            _originalTerm =
                    this.PurchaseOrderReceiving.Term;
            _activityLogs = new List<ActivityLog>();
            _updateLastCost = false;

            LoadPurchaseOrderReceivingLinesDataGridData();
        }




        /// <summary>
        /// Refreshes the landed cost flag from the division and rebinds the lines grid to the
        /// receiving's line collection, then configures the grid columns.
        /// </summary>
        private void LoadPurchaseOrderReceivingLinesDataGridData()
        {
            IsProcessing = true;
            DivisionParameter division = this.UserContext.
                    CurrentDivision.DivisionParameter;

            if (division != null)
            {
                // _showLandedCost changes only when both the division parameter and its
                // ShowLandedCost value are present. Otherwise it keeps its previous value.
                if (division.ShowLandedCost != null)
                {
                    _showLandedCost = division.ShowLandedCost.Value;
                }
            }

            // Clearing ItemsSource first forces the grid to rebind even when the receiving still
            // holds the same collection instance. If no receiving is loaded, the grid stays empty.
            this.purchaseOrderReceivingLinesDataGrid.ItemsSource = null;

            if (PurchaseOrderReceiving != null)
            {
                this.purchaseOrderReceivingLinesDataGrid.ItemsSource =
                        PurchaseOrderReceiving.PurchaseOrderReceivingLineList;
            }

            // Runs after the binding, so the grid setup can use the current items and the
            // _showLandedCost value set above.
            SetupPurchaseOrderReceivingLinesDataGrid();

            IsProcessing = false;
        }



        #endregion
    }
}


#pragma warning restore 1591
