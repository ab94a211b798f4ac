/*
 * Sets which editing controls of the request-for-quote maintenance window are enabled, and whether
 * the lines tab is shown. The decision uses the user's permissions, whether the record is new, the
 * record's status code and the _disableControls flag. The single override first closes the window
 * when access is not granted. It then takes one of three paths: a new record is gated on the add
 * privilege, an existing record is gated on the modify privilege unless its status is missing or
 * "003", and when no record is loaded everything is disabled. The approve, submit and close
 * buttons are gated on the separate _approveRequestForQuotePermission object instead of
 * MaintenancePermission.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Persistence;
using Lorrania.Controls;
using Lorrania.Maintenance;

namespace Lorrania.Quoting
{
	/// <summary>
	/// Interaction logic for RequestForQuoteMaintenance.xaml
	/// </summary>
	public partial class RequestForQuoteMaintenance : LorraniaMaintenanceWindowUserControl
	{
		/// <summary>
		/// Rebuilds the state from the current values of MaintenancePermission,
		/// _approveRequestForQuotePermission, RequestForQuote, IsNew and _disableControls each time
		/// it runs. It reads them only at call time, so it has to run again after any of them
		/// changes for the screen to match. Every path assigns a value to most controls explicitly
		/// rather than relying on a previous call.
		/// </summary>
		protected override void SetControlsStatus()
		{
			// AccessPrivilege is a nullable bool, and both null and false count as no access: null
			// closes the window, false closes it, and only true continues. The || short-circuits,
			// so Value is read only when HasValue is true and never throws on a null privilege.
			if (MaintenancePermission.AccessPrivilege.HasValue.Equals(false) || MaintenancePermission.AccessPrivilege.Value.Equals(false))
			{
				// Closing ends the method through the return below, so no control is touched on a
				// window the user may not use.
				CloseWindow();
				return;
			}

			// A null RequestForQuote skips straight to the final else branch, which disables
			// everything including the project controls.
			if (RequestForQuote != null)
			{
				// A new record has not been saved yet, so only the add privilege matters here; the
				// modify privilege is not consulted at all in this branch.
				if (IsNew.Equals(true))
				{
					// The lines tab stays collapsed for a new record and becomes visible only once
					// the record is no longer new.
					linesInformationTabItem.Visibility = Visibility.Collapsed;

					// Each field in this branch uses the same three-part test: AddPrivilege is
					// non-null, it is true, and _disableControls is false. For example,
					// AddPrivilege true with _disableControls true gives disabled. AddPrivilege
					// null gives disabled without reading Value, because the != null check
					// short-circuits first.
					searchCustomerButton.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value && !_disableControls;
					showCustomerSummaryButton.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value && !_disableControls;
					customerRequestForQuoteNumberTextBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value && !_disableControls;
					externalReferenceNumberTextBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value && !_disableControls;
					discountComboBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value && !_disableControls;
					currencyCodeComboBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value && !_disableControls;
					dueDateDatePicker.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value && !_disableControls;
					inquiryDateDatePicker.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value && !_disableControls;
					closeDateDatePicker.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value && !_disableControls;
					followUpDateDatePicker.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value && !_disableControls;
					receiveDateDatePicker.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value && !_disableControls;
					purchaseOrderNumberTextBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value && !_disableControls;
					receivePurchaseOrderCheckBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value && !_disableControls;
					searchSalespersonButton.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value && !_disableControls;
					editSalespersonButton.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value && !_disableControls;
					salespersonCommissionPercentageTextBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value && !_disableControls;
					divisionComboBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value && !_disableControls;
					// These three buttons test _approveRequestForQuotePermission.AccessPrivilege
					// rather than AddPrivilege. A user can therefore hold approve, submit and
					// close rights without add rights, or the reverse, and _disableControls still
					// overrides both.
					approveRequestForQuoteButton.IsEnabled = _approveRequestForQuotePermission.AccessPrivilege != null && _approveRequestForQuotePermission.AccessPrivilege.Value && !_disableControls;
					submitRequestForQuoteButton.IsEnabled = _approveRequestForQuotePermission.AccessPrivilege != null && _approveRequestForQuotePermission.AccessPrivilege.Value && !_disableControls;
					closeRequestForQuoteButton.IsEnabled = _approveRequestForQuotePermission.AccessPrivilege != null && _approveRequestForQuotePermission.AccessPrivilege.Value && !_disableControls;
					// The bill-to and ship-to combo boxes follow the same add-privilege rule as
					// the customer fields above.
					billToComboBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value && !_disableControls;
					shipToComboBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value && !_disableControls;
					searchBuyerButton.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value && !_disableControls;
					editBuyerButton.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value && !_disableControls;
					daysValidTextBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value && !_disableControls;
					freightOnBoardTextBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value && !_disableControls;
					prepaidOrCollectionTextBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value && !_disableControls;
					shipViaComboBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value && !_disableControls;
					termComboBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value && !_disableControls;
					deliveryTextBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value && !_disableControls;
					faxDateDatePicker.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value && !_disableControls;
					assignedEstimatorComboBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value && !_disableControls;
					nobidCheckBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value && !_disableControls;
					commentsTextBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value && !_disableControls;
					didNotGetCheckBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value && !_disableControls;
					lorraniaExchangeCheckBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value && !_disableControls;
					followUpTextBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value && !_disableControls;
					greetingTextBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value && !_disableControls;
					// The assignments are independent of each other, so their order within the
					// branch does not change the outcome.
					salutationTextBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value && !_disableControls;
				}
				else
				{
					// The lines tab is shown for every existing record, including one whose status
					// leads to the fully disabled branch, so lines remain viewable there.
					linesInformationTabItem.Visibility = Visibility.Visible;

					// The RequestForQuote null test repeats the check already made above. A null
					// status, like the status code "003", falls to the else branch and locks every
					// field regardless of privileges. For example, a status code other than "003"
					// with ModifyPrivilege true and _disableControls false enables the fields.
					if (RequestForQuote != null && RequestForQuote.RequestForQuoteStatus != null && !RequestForQuote.RequestForQuoteStatus.Code.Equals("003"))
					{
						// This branch applies the same three-part test as the new-record branch,
						// but with ModifyPrivilege in place of AddPrivilege, so a user with add
						// rights alone cannot edit a saved record.
						searchCustomerButton.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value && !_disableControls;
						showCustomerSummaryButton.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value && !_disableControls; 
						customerRequestForQuoteNumberTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value && !_disableControls; 
						externalReferenceNumberTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value && !_disableControls; 
						discountComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value && !_disableControls; 
						currencyCodeComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value && !_disableControls; 
						dueDateDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value && !_disableControls; 
						inquiryDateDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value && !_disableControls; 
						closeDateDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value && !_disableControls; 
						followUpDateDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value && !_disableControls; 
						receiveDateDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value && !_disableControls; 
						// The salesperson and buyer search and edit buttons share the modify rule
						// with the text fields, so the people on the quote cannot be changed when
						// editing is disabled.
						searchSalespersonButton.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value && !_disableControls; 
						editSalespersonButton.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value && !_disableControls; 
						salespersonCommissionPercentageTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value && !_disableControls; 
						divisionComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value && !_disableControls; 
						billToComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value && !_disableControls; 
						shipToComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value && !_disableControls; 
						searchBuyerButton.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value && !_disableControls; 
						editBuyerButton.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value && !_disableControls; 
						daysValidTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value && !_disableControls; 
						freightOnBoardTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value && !_disableControls; 
						prepaidOrCollectionTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value && !_disableControls; 
						shipViaComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value && !_disableControls; 
						termComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value && !_disableControls; 
						deliveryTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value && !_disableControls; 
						faxDateDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value && !_disableControls; 
						// The assigned estimator and the no-bid and did-not-get check boxes are
						// editable under the same modify rule as the header fields.
						assignedEstimatorComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value && !_disableControls; 
						nobidCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value && !_disableControls; 
						commentsTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value && !_disableControls; 
						didNotGetCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value && !_disableControls; 
						lorraniaExchangeCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value && !_disableControls; 
						followUpTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value && !_disableControls;
						greetingTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value && !_disableControls;
						salutationTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value && !_disableControls;
						// These two controls come last in this branch but first-to-last order has
						// no effect; they get the same modify rule as in the new-record branch.
						purchaseOrderNumberTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value && !_disableControls;
						// The approve, submit and close buttons are not assigned anywhere in this
						// branch, so they keep whatever enabled state the previous call or the
						// XAML left them with.
						receivePurchaseOrderCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value && !_disableControls;
					}
					else
					{
						// disable all the items.
						searchCustomerButton.IsEnabled = false;
						// This branch ignores both permission objects and _disableControls: status
						// null or "003" alone makes every field read-only.
						showCustomerSummaryButton.IsEnabled = false;
						customerRequestForQuoteNumberTextBox.IsEnabled = false;
						externalReferenceNumberTextBox.IsEnabled = false;
						discountComboBox.IsEnabled = false;
						currencyCodeComboBox.IsEnabled = false;
						dueDateDatePicker.IsEnabled = false;
						inquiryDateDatePicker.IsEnabled = false;
						closeDateDatePicker.IsEnabled = false;
						followUpDateDatePicker.IsEnabled = false;
						receiveDateDatePicker.IsEnabled = false;
						purchaseOrderNumberTextBox.IsEnabled = false;
						receivePurchaseOrderCheckBox.IsEnabled = false;
						searchSalespersonButton.IsEnabled = false;
						editSalespersonButton.IsEnabled = false;
						salespersonCommissionPercentageTextBox.IsEnabled = false;
						divisionComboBox.IsEnabled = false;
						// Unlike the modify branch, this branch does set the approve, submit and
						// close buttons, turning them off.
						approveRequestForQuoteButton.IsEnabled = false;
						submitRequestForQuoteButton.IsEnabled = false;
						closeRequestForQuoteButton.IsEnabled = false;
						billToComboBox.IsEnabled = false;
						shipToComboBox.IsEnabled = false;
						searchBuyerButton.IsEnabled = false;
						editBuyerButton.IsEnabled = false;
						daysValidTextBox.IsEnabled = false;
						freightOnBoardTextBox.IsEnabled = false;
						prepaidOrCollectionTextBox.IsEnabled = false;
						shipViaComboBox.IsEnabled = false;
						termComboBox.IsEnabled = false;
						deliveryTextBox.IsEnabled = false;
						faxDateDatePicker.IsEnabled = false;
						assignedEstimatorComboBox.IsEnabled = false;
						nobidCheckBox.IsEnabled = false;
						commentsTextBox.IsEnabled = false;
						didNotGetCheckBox.IsEnabled = false;
						lorraniaExchangeCheckBox.IsEnabled = false;
						followUpTextBox.IsEnabled = false;
						greetingTextBox.IsEnabled = false;
						// The project controls are not included in this list; they are handled
						// after the if/else so that they apply to both new and existing records.
						salutationTextBox.IsEnabled = false;
					}
				}

				// enable project buttons.
				projectTextBox.IsEnabled = true;
				// The project controls are enabled for any loaded record without checking
				// privileges, IsNew, status or _disableControls. A record with status "003"
				// therefore still allows creating and viewing a project.
				projectCreateButton.IsEnabled = true;
				projectViewButton.IsEnabled = true;
			}
			else
			{
				// When no record is loaded, the access check above has still run, so a user
				// without access has already had the window closed before reaching this point.
				linesInformationTabItem.Visibility = Visibility.Collapsed;

				// disable all the items.
				searchCustomerButton.IsEnabled = false;
				// Every field is disabled here without reading any privilege, so nothing can be
				// entered until a record is present.
				showCustomerSummaryButton.IsEnabled = false;
				customerRequestForQuoteNumberTextBox.IsEnabled = false;
				externalReferenceNumberTextBox.IsEnabled = false;
				discountComboBox.IsEnabled = false;
				currencyCodeComboBox.IsEnabled = false;
				dueDateDatePicker.IsEnabled = false;
				inquiryDateDatePicker.IsEnabled = false;
				closeDateDatePicker.IsEnabled = false;
				followUpDateDatePicker.IsEnabled = false;
				receiveDateDatePicker.IsEnabled = false;
				purchaseOrderNumberTextBox.IsEnabled = false;
				receivePurchaseOrderCheckBox.IsEnabled = false;
				searchSalespersonButton.IsEnabled = false;
				editSalespersonButton.IsEnabled = false;
				salespersonCommissionPercentageTextBox.IsEnabled = false;
				divisionComboBox.IsEnabled = false;
				// The approve, submit and close buttons are disabled here as well, whatever
				// _approveRequestForQuotePermission holds.
				approveRequestForQuoteButton.IsEnabled = false;
				submitRequestForQuoteButton.IsEnabled = false;
				closeRequestForQuoteButton.IsEnabled = false;
				billToComboBox.IsEnabled = false;
				shipToComboBox.IsEnabled = false;
				searchBuyerButton.IsEnabled = false;
				editBuyerButton.IsEnabled = false;
				daysValidTextBox.IsEnabled = false;
				freightOnBoardTextBox.IsEnabled = false;
				prepaidOrCollectionTextBox.IsEnabled = false;
				shipViaComboBox.IsEnabled = false;
				termComboBox.IsEnabled = false;
				deliveryTextBox.IsEnabled = false;
				faxDateDatePicker.IsEnabled = false;
				assignedEstimatorComboBox.IsEnabled = false;
				nobidCheckBox.IsEnabled = false;
				commentsTextBox.IsEnabled = false;
				didNotGetCheckBox.IsEnabled = false;
				lorraniaExchangeCheckBox.IsEnabled = false;
				followUpTextBox.IsEnabled = false;
				greetingTextBox.IsEnabled = false;
				// This list matches the one in the status branch, so a null record and a record
				// with status "003" show the same read-only fields. The difference is that here
				// the lines tab stays collapsed.
				salutationTextBox.IsEnabled = false;

				// disable project buttons.
				projectTextBox.IsEnabled = false;
				// This is the only path that disables the project controls, so they are
				// unavailable only when RequestForQuote is null.
				projectCreateButton.IsEnabled = false;
				projectViewButton.IsEnabled = false;
			}
		}
	}
}
