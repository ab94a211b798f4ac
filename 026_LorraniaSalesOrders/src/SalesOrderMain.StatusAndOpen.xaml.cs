/*
 * Sets which parts of the sales order window are enabled or visible, and loads an existing order
 * for display. The settings depend on the loaded SalesOrder, the shared _mode field and the user's
 * permission objects. GetData reloads the order by id and records that it was viewed.
 * CorrectOpenData turns null yes/no flags into false. LoadControlsDataForOpenExist puts the window
 * back into NotDefined mode and fills the lines grid, the salesperson list and the correspondence
 * list. SetControlsStatus and SetMainButtonsStatus both branch on _mode and SalesOrder, so they
 * show the right state only after those fields reflect the current order and mode.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Lorrania.BusinessObjects;
using Lorrania.Client.Log;
using Lorrania.Services.Cache;

namespace Lorrania.SalesOrders
{
    /// <summary>
    /// Interaction logic for SalesOrderMain.xaml
    /// </summary>
    public partial class SalesOrderMain
    {
        #region Overrides

        /// <summary>
        /// Sets the state of the controls.
        /// </summary>
        protected override void SetControlsStatus()
        {
            // Reads RMA.Value directly, so RMA must already be non-null; CorrectOpenData replaces
            // a null RMA with false. Hidden keeps the label's layout space, so the surrounding
            // controls do not shift when it toggles.
            RMALabel.Visibility = (SalesOrder != null && SalesOrder.RMA.Value) ? Visibility.Visible : Visibility.Hidden;

            // With no order loaded, or in NotDefined mode (where editing is entered through the
            // edit button), every editable field is locked, including the project controls.
            if (SalesOrder == null || _mode == BusinessObjects.Enums.FileMode.NotDefined)
            {
                searchCustomerButton.IsEnabled = false;
                editCustomerButton.IsEnabled = false;
                statusComboBox.IsEnabled = false;
                purchaseOrderTextBox.IsEnabled = false;
                fobTextBox.IsEnabled = false;
                userDefinedTextBox.IsEnabled = false;
                freightTextBox.IsEnabled = false;
                buyerComboBox.IsEnabled = false;
                currencyCodeComboBox.IsEnabled = false;
                divisionComboBox.IsEnabled = false;
                shipViaComboBox.IsEnabled = false;
                termsComboBox.IsEnabled = false;
                poReceivedCheckBox.IsEnabled = false;
                chargeFreightCheckBox.IsEnabled = false;
                addBillingAddressButton.IsEnabled = false;
                addShippingAddressButton.IsEnabled = false;
                billToComboBox.IsEnabled = false;
                editBillingAddressButton.IsEnabled = false;
                editShippingAddressButton.IsEnabled = false;
                shipToComboBox.IsEnabled = false;
                correspondenceTypeComboBox.IsEnabled = false;
                correspondenceTextBox.IsEnabled = false;
                ediOrderCheckBox.IsEnabled = false;
                expediterIntegerUpDown.IsEnabled = false;
                lorraniaExchangeCheckBox.IsEnabled = false;
                shippingNotesTextBox.IsEnabled = false;
                manufacturingNotesTextBox.IsEnabled = false;
                commentsTextBox.IsEnabled = false;
                shippingNotesTextBoxEditButton.IsEnabled = false;
                manufacturingNotesTextBoxEditButton.IsEnabled = false;
                commentsTextBoxEditButton.IsEnabled = false;

                ProjectTextBox.IsEnabled = false;
                ProjectCreateButton.IsEnabled = false;
                ProjectViewButton.IsEnabled = false;
                ProjectFindButton.IsEnabled = false;
            }
            else
            {
                // Once an order is open for editing, the project controls are enabled for every
                // status and permission, unlike the fields below.
                ProjectTextBox.IsEnabled = true;
                ProjectCreateButton.IsEnabled = true;
                ProjectViewButton.IsEnabled = true;
                ProjectFindButton.IsEnabled = true;

                // If here access was given to view even if denied to modify.
                if (((SalesOrder.SalesOrderStatus != null) && (SalesOrder.SalesOrderStatus.Code != _status.Code)))
                {
                    // Only a true ModifyPrivilege enables a field, so a user who may view but not
                    // modify sees the order with these fields locked.
                    searchCustomerButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    editCustomerButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    statusComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    purchaseOrderTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    fobTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    userDefinedTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    freightTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    buyerComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    currencyCodeComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    divisionComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    shipViaComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    termsComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    poReceivedCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    chargeFreightCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    addBillingAddressButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    addShippingAddressButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    billToComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    editBillingAddressButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    editShippingAddressButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    shipToComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    // The correspondence type and text stay editable without modify privilege, so
                    // notes can still be added to an order the user cannot otherwise change.
                    correspondenceTypeComboBox.IsEnabled = true;
                    correspondenceTextBox.IsEnabled = true;
                    ediOrderCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    expediterIntegerUpDown.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    lorraniaExchangeCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    shippingNotesTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    manufacturingNotesTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    commentsTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    shippingNotesTextBoxEditButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    manufacturingNotesTextBoxEditButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    commentsTextBoxEditButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                }
                else
                {
                    // Reached when the order has no status or its status code matches
                    // _status.Code. Every field is then locked, including the correspondence
                    // controls.
                    searchCustomerButton.IsEnabled = false;
                    editCustomerButton.IsEnabled = false;
                    statusComboBox.IsEnabled = false;
                    purchaseOrderTextBox.IsEnabled = false;
                    fobTextBox.IsEnabled = false;
                    userDefinedTextBox.IsEnabled = false;
                    freightTextBox.IsEnabled = false;
                    buyerComboBox.IsEnabled = false;
                    currencyCodeComboBox.IsEnabled = false;
                    divisionComboBox.IsEnabled = false;
                    shipViaComboBox.IsEnabled = false;
                    termsComboBox.IsEnabled = false;
                    poReceivedCheckBox.IsEnabled = false;
                    chargeFreightCheckBox.IsEnabled = false;
                    addBillingAddressButton.IsEnabled = false;
                    addShippingAddressButton.IsEnabled = false;
                    billToComboBox.IsEnabled = false;
                    editBillingAddressButton.IsEnabled = false;
                    editShippingAddressButton.IsEnabled = false;
                    shipToComboBox.IsEnabled = false;
                    correspondenceTypeComboBox.IsEnabled = false;
                    correspondenceTextBox.IsEnabled = false;
                    ediOrderCheckBox.IsEnabled = false;
                    expediterIntegerUpDown.IsEnabled = false;
                    lorraniaExchangeCheckBox.IsEnabled = false;
                    shippingNotesTextBox.IsEnabled = false;
                    manufacturingNotesTextBox.IsEnabled = false;
                    commentsTextBox.IsEnabled = false;
                    shippingNotesTextBoxEditButton.IsEnabled = false;
                    manufacturingNotesTextBoxEditButton.IsEnabled = false;
                    commentsTextBoxEditButton.IsEnabled = false;
                }

                // Must come after the if/else. It re-enables the status combo for users with
                // modify privilege even when the branch above locked it, so the status can still
                // be changed away from the locking status.
                statusComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
            }

            // Change Price
            if (_salesOrderPermissions.SalesOrderChangePrice.AccessPrivilege == true)
            {
                // The price check runs even when no order is loaded, so this group's visibility
                // depends only on the change-price permission.
                orderAmountGroupBox.Visibility = Visibility.Visible;
            }
            else
            {
                orderAmountGroupBox.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Sets the state of the main buttons.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            // In NotDefined mode the window is read-only. Edit and print need a loaded order, and
            // every line, salesperson, correspondence and quality control action is disabled.
            if (_mode == BusinessObjects.Enums.FileMode.NotDefined)
            {
                editButton.IsEnabled = SalesOrder == null ? false : true;
                saveButton.IsEnabled = false;
                resetButton.IsEnabled = false;
                documentButton.IsEnabled = false;
                addDebitCreditButton.IsEnabled = false;
                printButton.IsEnabled = SalesOrder == null ? false : true;
                
                if (SalesOrder == null)
                {
                    createWorkOrderButton.IsEnabled = false;
                }
                else
                {
                    // A work order can be created only when the order has a status and its code is
                    // not "005". A null status disables the button as well.
                    if (SalesOrder.SalesOrderStatus != null && SalesOrder.SalesOrderStatus.Code != "005")
                    {
                        createWorkOrderButton.IsEnabled = true;
                    }
                    else
                    {
                        createWorkOrderButton.IsEnabled = false;
                    }
                }

                addLineByStandardItemButton.IsEnabled = false;
                addLineByMiscellaneousChargeButton.IsEnabled = false;

                addSalespersonButton.IsEnabled = false;
                deleteSalespersonButton.IsEnabled = false;
                editSalespersonButton.IsEnabled = false;

                saveCorrespondenceButton.IsEnabled = false;
                newCorrespondenceButton.IsEnabled = false;
                editCorrespondenceButton.IsEnabled = false;
                deleteCorrespondenceButton.IsEnabled = false;

                addQualityControlButton.IsEnabled = false;
                editQualityControlButton.IsEnabled = false;
                deleteQualityControlButton.IsEnabled = false;

                explodeButton.IsEnabled = false;
            }
            else
            {
                // In any editing mode, edit is disabled because editing is already active. This
                // branch reads SalesOrder without a null check, so an order must be loaded
                // whenever _mode is not NotDefined.
                editButton.IsEnabled = false;

                // Save follows IsEdit, so it can stay disabled in an editing mode until IsEdit
                // becomes true.
                if (IsEdit == true)
                {
                    saveButton.IsEnabled = true;
                }
                else
                {

                    saveButton.IsEnabled = false;
                }

                resetButton.IsEnabled = true;
                documentButton.IsEnabled = true;
                printButton.IsEnabled = true;
                // Same work-order rule as the read-only branch: a non-null status whose code is
                // not "005".
                if (SalesOrder.SalesOrderStatus != null && SalesOrder.SalesOrderStatus.Code != "005")
                {
                    createWorkOrderButton.IsEnabled = true;
                }
                else
                {
                    createWorkOrderButton.IsEnabled = false;
                }
                addDebitCreditButton.IsEnabled = true;
                addLineByStandardItemButton.IsEnabled = true;
                addLineByMiscellaneousChargeButton.IsEnabled = true;

                // Change Sales Person
                if (_salesOrderPermissions.SalesOrderChangeSalesPerson.AccessPrivilege == true)
                {
                    // Salesperson maintenance depends on its own change-salesperson permission,
                    // separate from the general modify privilege.
                    addSalespersonButton.IsEnabled = true;
                    deleteSalespersonButton.IsEnabled = true;
                    editSalespersonButton.IsEnabled = true;
                }
                else
                {
                    addSalespersonButton.IsEnabled = false;
                    deleteSalespersonButton.IsEnabled = false;
                    editSalespersonButton.IsEnabled = false;
                }

                // The correspondence buttons are enabled in every editing mode without a
                // permission check.
                saveCorrespondenceButton.IsEnabled = true;
                newCorrespondenceButton.IsEnabled = true;
                editCorrespondenceButton.IsEnabled = true;
                deleteCorrespondenceButton.IsEnabled = true;

                // The quality control buttons follow the quality control maintenance permission,
                // not a sales order permission.
                if (_qualityControlPermissions.QualityControlMaintenance.AccessPrivilege == true)
                {
                    addQualityControlButton.IsEnabled = true;
                    editQualityControlButton.IsEnabled = true;
                    deleteQualityControlButton.IsEnabled = true;
                }
                else
                {
                    addQualityControlButton.IsEnabled = false;
                    editQualityControlButton.IsEnabled = false;
                    deleteQualityControlButton.IsEnabled = false;
                }
                
                explodeButton.IsEnabled = true;
            }

        }

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <returns>A <see cref="BusinessEntityBase"/></returns>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            // Stays null, and is returned as null, when existData is not a SalesOrder, when the
            // manager is missing, or when FindById finds nothing. No view is logged in those
            // cases.
            BusinessEntityBase data = null;

            var salesOrder = existData as SalesOrder;
            if (salesOrder != null)
            {
                if (_salesOrderManager != null)
                {
                    // Fetches the order again by the id of the one passed in, so the window works
                    // on a fresh copy rather than the caller's object.
                    data = _salesOrderManager.FindById(salesOrder.Id);
                }
            }

            if (data == null)
            {
                return data;
            }

            // The view log gets the order id as text and the customer name, or an empty string
            // when there is no customer. For example, order 1234 with no customer is logged as
            // (current user, "029", "1234", "").
            string salesOrderNo = ((SalesOrder)data).Id.ToString();
            string name = string.Empty;
            if (((SalesOrder)data).Customer != null)
            {
                name = ((SalesOrder)data).Customer.Name;
            }
            Client.Log.ViewLog.CreateViewLog(UserContext.CurrentUser, "029", salesOrderNo, name);
            // Runs after the view is logged, so the recent-view window is shown only after a
            // successful load.
            UIManager.UIManager.ShowSalesOrderRecentViewWindow();

            return data;
        }

        /// <summary>
        /// Replaces each null yes/no flag on the opened order with false. Later code can then read
        /// .Value and bind the check boxes without a null state. SalesOrder must be non-null here
        /// because it is dereferenced directly.
        /// </summary>
        protected override void CorrectOpenData()
        {
            if (SalesOrder.ChargeFreight == null)
            {
                SalesOrder.ChargeFreight = false;
            }

            if (SalesOrder.CodPrepayedFlag == null)
            {
                SalesOrder.CodPrepayedFlag = false;
            }

            if (SalesOrder.EdiOrder == null)
            {
                SalesOrder.EdiOrder = false;
            }

            if (SalesOrder.LORRANIAExchangeOrder == null)
            {
                SalesOrder.LORRANIAExchangeOrder = false;
            }

            if (SalesOrder.RMA == null)
            {
                SalesOrder.RMA = false;
            }

            // Must follow the RMA null check above. _isRMA keeps the RMA flag as it was when the
            // order was opened.
            _isRMA = SalesOrder.RMA.Value;

            if (SalesOrder.ReceivedPurchaseOrder == null)
            {
                SalesOrder.ReceivedPurchaseOrder = false;
            }
        }


        /// <summary>
        /// Loads the sales order data.
        /// </summary>
        protected override void LoadControlsDataForOpenExist()
        {
            // Opening an existing order always starts in NotDefined mode, so the status methods
            // show it with editing locked until edit is chosen.
            _mode = BusinessObjects.Enums.FileMode.NotDefined;

            if (SalesOrder != null && SalesOrder.SalesOrderStatus != null)
            {
                // Keeps the cached status entry whose code matches the order's, or null if no
                // cached entry matches. When the order or its status is null, _originalStatus is
                // left unchanged.
                _originalStatus = CachedData.SalesOrderStatusList.Where(salesOrderStatus1 => salesOrderStatus1.Code.Equals(SalesOrder.SalesOrderStatus.Code)).FirstOrDefault();
            }

            // Starts a new, empty activity log for each opened order.
            _activityLogs = new List<ActivityLog>();

            LoadSalesOrderLineDataGridData();
            LoadSalesPersonsListViewData();
            LoadSalesOrderCorrespondencesListViewData();
        }

        /// <summary>
        /// Loads the sales order line data grid data.
        /// </summary>
        private void LoadSalesOrderLineDataGridData()
        {
            // IsProcessing stays true while the grid's source is swapped and the grid is set up.
            IsProcessing = true;

            // Clears the binding first, so when no order is loaded the grid ends up with no rows.
            salesOrderLinesDataGrid.ItemsSource = null;

            if (SalesOrder != null)
            {
                var salesOrderLineList = _salesOrderLineManager.FindBySalesOrderId(SalesOrder.Id);
                if (salesOrderLineList != null)
                {
                    // A non-null result replaces the order's line list with a new
                    // ObservableCollection, which notifies the grid when rows are added or removed
                    // later.
                    SalesOrder.SalesOrderLineList = new ObservableCollection<SalesOrderLine>(salesOrderLineList);
                }

                // If the manager returned null, the existing list is kept; only a list that is
                // still null is replaced with an empty one, so the grid is never bound to null for
                // a loaded order.
                if (SalesOrder.SalesOrderLineList == null)
                {
                    SalesOrder.SalesOrderLineList = new ObservableCollection<SalesOrderLine>();
                }
                
                salesOrderLinesDataGrid.ItemsSource = SalesOrder.SalesOrderLineList;
            }

            // Runs even when no order is loaded, so the grid is set up in both cases.
            SetupSalesOrderLineDataGrid();

            IsProcessing = false;
        }
        #endregion
    }
}
