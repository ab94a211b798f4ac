/*
 * Carries the save, reload and open steps for a party record in a maintenance window, and sets
 * which controls and buttons a user may use. Before a save, the email address and name are
 * checked, and a missing priority is filled in for customers. When a record is opened, its missing
 * priority and document-keeping flag get default values, and its related list views are filled.
 * For a saved party, the addresses are queried by party id and bound to a list. The screen's
 * access, add, modify and delete permissions decide which fields, tabs and buttons are enabled,
 * and whether an existing or new record is shown decides which permission applies.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using DevComponents.WpfDock;
using Lorrania.BusinessObjects;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using CysaVio;
using Lorrania.Resources;
using Lorrania.Services;

namespace Lorrania.Maintenance
{
    public partial class PartyMaintenance
    {
        #region Protected Functions

        /************************************************************/
        /// <summary>
        /// Override to validate save data.
        /// </summary>
        /// <returns>A true or false value.</returns>
        /// <LastUpdated>September 12, 2008</LastUpdated>
        /************************************************************/
        protected override bool ValidateSaveData()
        {
            // An empty email is allowed; the format check runs only when the user has typed
            // something.
            if ( emailTextBox.Text.Length > 0 && 
                !StringUtility.ValidEmailAddress(emailTextBox.Text) )
            {
                // The warning text is looked up by section and key, so it appears in the user's
                // language.
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "InvalidEmailValidationDialogMessage"));
                // Focus moves to the field that failed so the user can correct it straight away.
                emailTextBox.Focus();
                // Validation stops at the first failure, so the name is checked only after the
                // email passes.
                return false;
            }

            // Only an exactly empty name is rejected; a name made only of spaces passes this
            // check.
            if (nameTextBox.Text == string.Empty)
            {
                // As with the email check, the method returns false right after the warning and
                // focus change.
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NameBlankValidationDialogMessage"));
                nameTextBox.Focus();
                return false;
            }

            // Both checks passed, so the save may go on.
            return true;
        }

        /************************************************************/
        /// <summary>
        /// If required, correct the data.
        /// </summary>
        /// <LastUpdated>August 20, 2008</LastUpdated>
        /************************************************************/
        protected override void CorrectSaveData()
        {
            // Only a customer with no priority gets the default of 500. A priority that is already
            // set, including zero, is kept, and non-customers are left with no priority.
            if (Party.Customer == true) 
            {
                if (!Party.Priority.HasValue) 
                {
                    Party.Priority = 500;
                }
            }
        }

        /************************************************************/
        /// <summary>
        /// Fetch the data from database.
        /// </summary>
        /// <param name="existData">The existed data.</param>
        /// <returns>The current data.</returns>
        /// <LastUpdated>September 16, 2008</LastUpdated>
        /************************************************************/
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            // Stays null when the given data is not a Party or no party manager is available, so
            // callers get null rather than an exception.
            BusinessEntityBase currentData = null;

            // The "as" cast gives null for anything that is not a Party, and the check below
            // handles that case.
            Party exData = existData as Party;

            if (exData != null && _partyManager != null) 
            {
                // Reads the party again by the id of the copy already held, so the caller gets the
                // stored version rather than the edited one.
                currentData = _partyManager.FindById(exData.Id);
            }

            return currentData;
        }

        /************************************************************/
        /// <summary>
        /// Correct the data.
        /// </summary>
        /// <LastUpdated>September 10, 2008</LastUpdated>
        /************************************************************/
        protected override void CorrectOpenData()
        {
            // Gives the same priority default as CorrectSaveData, but with the tests in the other
            // order: the record must have no priority and be a customer before 500 is set.
            if (!Party.Priority.HasValue)
            {
                if (Party.Customer == true) 
                {
                    Party.Priority = 500;
                }
            }

            // An unset KeepDocumentOnFile becomes true when the record is opened; an explicit
            // false is kept.
            if (!Party.KeepDocumentOnFile.HasValue) 
            {
                Party.KeepDocumentOnFile = true;
            }
        }

        /************************************************************/
        /// <summary>
        /// Load data for all ListView controls.
        /// </summary>
        /// <LastUpdated>September 16, 2008</LastUpdated>
        /************************************************************/
        protected override void LoadControlsDataForOpenExist()
        {
            // Fills the six related list views of an existing party one after the other; each
            // loader reads the current Party.
            this.LoadAddressesListViewData();
            this.LoadBuyersListViewData();
            this.LoadCustomerGroupListViewData();
            this.LoadDivisionsListViewData();
            this.LoadSalespersonsListViewData();
            this.LoadSuppliersListViewData();
        }

        /************************************************************/
        /// <summary>
        /// Load data for addresses list view.
        /// </summary>
        /// <LastUpdated>August 21, 2008</LastUpdated>
        /************************************************************/
        private void LoadAddressesListViewData()
        {
            // IsProcessing stays true while the list loads, and every return path below sets it
            // back to false.
            IsProcessing = true;

            // Clears the old binding first, so the view never shows the addresses of an earlier
            // party, including when Party is null.
            addressesListView.ItemsSource = null;

            // With no party loaded, the list stays empty and the method ends early.
            if (Party == null)
            {
                IsProcessing = false;
                return;
            }

            // A new party has no stored addresses, so the query is skipped. If the address manager
            // is null, the list the Party already holds is used.
            if (!Party.IsNew && _addressManager != null)
            {
                List<Address> addressList = _addressManager.FindByPartyId(Party.Id);

                // A null query result leaves the party's current AddressList as it was.
                if (addressList != null)
                {
                    // Wrapping the result in an ObservableCollection lets the list view see
                    // addresses that are added or removed later.
                    Party.AddressList = new ObservableCollection<Address>(addressList);
                }
            }

            // Be sure the address list is not a null list.
            if (Party.AddressList == null)
            {
                // Falls back to an empty collection, so the binding below and later edits never
                // meet a null list.
                Party.AddressList = new ObservableCollection<Address>();
            }

            // Binds the view to the party's own collection, so changes to Party.AddressList show
            // in the view.
            this.addressesListView.ItemsSource = this.Party.AddressList;

            // Called after the binding is set, so the list's setup can work on the items just
            // bound.
            SetupAddressesListView();

            IsProcessing = false;
        }

        #endregion

        #region Screen Permission

        /************************************************************/
        /// <summary>
        /// Set main screen controls status.
        /// </summary>
        /// <LastUpdated>November 22, 2008</LastUpdated>
        /************************************************************/
        protected override void SetControlsStatus()
        {
            //Test if user has permission
            if (!(MaintenancePermission.AccessPrivilege == true))
            {
                // Access is granted only when AccessPrivilege is exactly true. Otherwise the
                // window closes, and none of the control setup below runs.
                CloseWindow();
                return;
            }

            // For a new party, the tabs for related data are hidden, and the fields are enabled
            // only if the user may add records. The addresses tab is not changed in this branch,
            // so it keeps its current visibility.
            if (IsNew) 
            {
                buyersInformationTabItem.Visibility = Visibility.Hidden;
                // The customer group tab is shown or hidden through a SetVisibility method instead
                // of its Visibility property.
                customerGroupInformationTabItem.SetVisibility(Visibility.Hidden);
                divisionsInformationTabItem.Visibility = Visibility.Hidden;
                miscellaneousInformationTabItem.Visibility = Visibility.Hidden;
                salespersonsInformationTabItem.Visibility = Visibility.Hidden;
                supplierInformationTabItem.Visibility = Visibility.Hidden;

                // Every editable field below follows AddPrivilege. The same controls are listed
                // again in the else branch, so a field added here needs a matching line there.
                buyerCheckBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                cellPhoneTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                customerCheckBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                daysEarlyTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                daysLateTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                emailTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                faxTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                inactiveDateDatePicker.IsEnabled = MaintenancePermission.AddPrivilege == true;
                lastAuditPicker.IsEnabled = MaintenancePermission.AddPrivilege == true;
                lastReviewDatePicker.IsEnabled = MaintenancePermission.AddPrivilege == true;
                onHoldDatePicker.IsEnabled = MaintenancePermission.AddPrivilege == true;
                nameTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                paymentMethodComboBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                phoneTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                priorityTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                referenceIdTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                salespersonCheckBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                woShipDaysTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                shipViaComboBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                shortNameTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                supplierCheckBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                termComboBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                notesTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                woSchedulingDaysTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                certificationOfPerformanceRequiredCheckbox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                hardwareApprovedRequiredCheckBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                hardwareCertificationComboBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                materialApprovedRequiredCheckBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                materialCertificationComboBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                outsideProcessingApprovedRequiredCheckBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                outsideProcessingCertificationComboBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                requiresSourceCheckBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                invoiceToBeEmailedCheckBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                // This control is enabled through its inner ComboBox, not through the control that
                // wraps it.
                qualityLevelComboBox.ComboBox.IsEnabled = MaintenancePermission.AddPrivilege == true;

                taxIDOrSSNTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                webSiteAddressTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
            }
            else
            {
                // For an existing party, every related tab is shown, including the addresses tab
                // that the new-record branch does not touch.
                addressesInformationTabItem.Visibility = Visibility.Visible;
                buyersInformationTabItem.Visibility = Visibility.Visible;
                customerGroupInformationTabItem.SetVisibility(Visibility.Visible);
                divisionsInformationTabItem.Visibility = Visibility.Visible;
                miscellaneousInformationTabItem.Visibility = Visibility.Visible;
                salespersonsInformationTabItem.Visibility = Visibility.Visible;
                supplierInformationTabItem.Visibility = Visibility.Visible;

                // The same set of fields as in the new-record branch, but here ModifyPrivilege
                // decides whether they are enabled.
                buyerCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                cellPhoneTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                customerCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                daysEarlyTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                daysLateTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                emailTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                faxTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                inactiveDateDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                lastAuditPicker.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                lastReviewDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                onHoldDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                nameTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                paymentMethodComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                phoneTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                priorityTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                referenceIdTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                salespersonCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                shipViaComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                woShipDaysTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                shortNameTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                supplierCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                termComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                notesTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                woSchedulingDaysTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                certificationOfPerformanceRequiredCheckbox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                hardwareApprovedRequiredCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                hardwareCertificationComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                materialApprovedRequiredCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                materialCertificationComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                outsideProcessingApprovedRequiredCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                outsideProcessingCertificationComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                requiresSourceCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                invoiceToBeEmailedCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                qualityLevelComboBox.ComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;

                taxIDOrSSNTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                webSiteAddressTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
            }
        }

        /************************************************************/
        /// <summary>
        /// Set main screen buttons status.
        /// </summary>
        /// <LastUpdated>November 22, 2008</LastUpdated>
        /************************************************************/
        protected override void SetMainButtonsStatus()
        {
            // For a new record, New and Delete are always disabled, and the buttons of the related
            // lists are not changed at all.
            if (IsNew)
            {
                newButton.IsEnabled = false;
                // Save and Reset are enabled only while the record is being edited, and then only
                // if the user may add records.
                if (IsEdit)
                {
                    saveButton.IsEnabled = (MaintenancePermission.AddPrivilege == true);
                    resetButton.IsEnabled = (MaintenancePermission.AddPrivilege == true);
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
                // For an existing record, New follows AddPrivilege, and Save and Reset follow
                // ModifyPrivilege, but only while the record is in edit mode.
                newButton.IsEnabled = (MaintenancePermission.AddPrivilege == true);
                if (IsEdit)
                {
                    saveButton.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
                    resetButton.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
                }
                else
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }

                // Delete follows DeletePrivilege and does not depend on edit mode.
                deleteButton.IsEnabled = (MaintenancePermission.DeletePrivilege == true);

                // Address controls' status
                addAddressButton.IsEnabled = (_addressMaintenancePermission.AddPrivilege == true);
                // The address buttons use the separate address permission instead of the party
                // permission. Edit and Delete need a selected row, because SelectedIndex is -1
                // when nothing is selected.
                if (addressesListView.SelectedIndex < 0)
                {
                    editAddressButton.IsEnabled = false;
                    deleteAddressButton.IsEnabled = false;
                }
                else
                {
                    editAddressButton.IsEnabled = (_addressMaintenancePermission.ModifyPrivilege == true);
                    deleteAddressButton.IsEnabled = (_addressMaintenancePermission.DeletePrivilege == true);
                }            

                // Salesperson controls' status
                addSalespersonButton.IsEnabled = (MaintenancePermission.AddPrivilege == true);

                // The salesperson buttons use the party's own permission, and Edit and Delete need
                // a selected row.
                if (salespersonsListView.SelectedIndex < 0)
                {
                    editSalespersonButton.IsEnabled = false;
                    deleteSalespersonButton.IsEnabled = false;
                }
                else
                {
                    editSalespersonButton.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
                    deleteSalespersonButton.IsEnabled = (MaintenancePermission.DeletePrivilege == true);
                }

                // Buyer controls' status
                addBuyerButton.IsEnabled = (MaintenancePermission.AddPrivilege == true);
                // The buyer buttons follow the same rule: Add follows AddPrivilege, and Edit and
                // Delete need a selected buyer.
                if (buyersListView.SelectedIndex < 0)
                {
                    editBuyerButton.IsEnabled = false;
                    deleteBuyerButton.IsEnabled = false;
                }
                else
                {
                    editBuyerButton.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
                    deleteBuyerButton.IsEnabled = (MaintenancePermission.DeletePrivilege == true);
                }

                // Adding a customer group link follows the party's AddPrivilege.
                addPartyCustomerGroupButton.IsEnabled = (MaintenancePermission.AddPrivilege == true);

                if (customerGroupsListView.SelectedIndex < 0)
                {
                    editPartyCustomerGroupButton.IsEnabled = false;
                    deletePartyCustomerGroupButton.IsEnabled = false;

                    // The method returns early here. This is the last block now, but any status
                    // code added after it would be skipped when no customer group is selected.
                    return;
                }
                else
                {
                    // With a group selected, Edit follows ModifyPrivilege and Delete follows
                    // DeletePrivilege.
                    editPartyCustomerGroupButton.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
                    deletePartyCustomerGroupButton.IsEnabled = (MaintenancePermission.DeletePrivilege == true);
                }
            }
        }

        #endregion
        
    }
}
