/*
 * Loads one division's settings into the maintenance form's controls. The division's own fields
 * (Name, Phone, Fax, Organization, Enabled) are attached through WPF data bindings, which resolve
 * their paths against the controls' DataContext and carry edits back to it. Everything else comes
 * from the separately held `_divisionParameter` record and is copied into the controls once by
 * direct assignment, so edits to those controls are not written back into the record by this code.
 * The copied fields cover decimal precision, QuickBooks options, result limits, general-ledger
 * accounts, work-week hours and start times, per-category units, calculations and markups,
 * addresses and SMTP settings. Nullable flags are handled per field: some become false on null,
 * while others are passed through as a null (indeterminate) check state.
 */
using System;
using System.Windows;
using Lorrania.Persistence;
using DevComponents.WpfDock;

namespace Lorrania.Maintenance
{
    public partial class DivisionMaintenance
    {
        /// <summary>
        /// The string paths are resolved against each control's DataContext. The combo boxes that
        /// receive `SelectedItem` assignments below must already hold their item lists when this
        /// runs. `SelectedItem` only selects a value that matches an entry already in the list, so
        /// running this earlier leaves those combos without a selection.
        /// </summary>
        protected override void SetBinding()
        {
            // `nameTextBox` wraps an inner TextBox, so the binding goes on `.TextBox`. A
            // misspelled or renamed path does not throw; WPF only reports a binding error in trace
            // output and leaves the control empty.
            nameTextBox.TextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "Name");
            phoneTextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "Phone");
            faxTextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "Fax");
            // The inner ComboBox of the wrapper is bound by `SelectedItem`, so the `Organization`
            // value must be one of the items in that list to appear selected.
            organizationComboBox.ComboBox.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, "Organization");
            enabledCheckBox.SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, "Enabled");

            // The bound `Enabled` value can be null, or the DataContext may not supply one, which
            // leaves the check box in its indeterminate state. Forcing false makes the box show a
            // definite unchecked state. Because IsChecked binds two-way by default, the false is
            // also written back through the binding.
            if (enabledCheckBox.IsChecked == null)
            {
                enabledCheckBox.IsChecked = false;
            }

            // With no parameter record, every statement below is skipped, including the
            // `CurrencyCode` binding and the two clock-in bindings at the end. Those controls then
            // keep whatever state they already had.
            if (_divisionParameter != null)
            {
                // Selection by item identity: if the stored `AccountingMethod` is not one of the
                // combo's items, nothing is selected.
                accountingMethodComboBox.SelectedItem = _divisionParameter.AccountingMethod;

                // The stored digit count is used directly as the list position, so the combo's
                // entries must be ordered so that position equals digit count. For example, a
                // stored 3 selects the fourth entry. The nullable value is cast to int only after
                // the null check; when it is null, index 2 (the third entry) is used instead.
                if (_divisionParameter.ExtendedAmountDecimalDigits != null)
                {
                    extendedAmountDecimalDigitsComboBox.SelectedIndex = (int)_divisionParameter.ExtendedAmountDecimalDigits;
                }
                else
                {
                    extendedAmountDecimalDigitsComboBox.SelectedIndex = 2;
                }
                // The same position-equals-value rule applies to each precision combo below. The
                // null fallbacks differ by field: cost, sell price, inventory quantity and
                // purchase-order quantity fall back to index 5, while quantity falls back to index
                // 0.
                if (_divisionParameter.CostDecimalDigits != null)
                {
                    costDecimalDigitsComboBox.SelectedIndex = _divisionParameter.CostDecimalDigits;
                }
                else
                {
                    costDecimalDigitsComboBox.SelectedIndex = 5;
                }
                if (_divisionParameter.SellPriceDecimalDigits != null)
                {
                    sellPriceDecimalDigitsComboBox.SelectedIndex = _divisionParameter.SellPriceDecimalDigits;
                }
                else
                {
                    sellPriceDecimalDigitsComboBox.SelectedIndex = 5;
                }
                if (_divisionParameter.QuantityDecimalDigits != null)
                {
                    quantityDecimalDigitsComboBox.SelectedIndex = _divisionParameter.QuantityDecimalDigits;
                }
                else
                {
                    quantityDecimalDigitsComboBox.SelectedIndex = 0;
                }
                if (_divisionParameter.InventoryQuantityDecimalDigits != null)
                {
                    inventoryQuantityDecimalDigitsComboBox.SelectedIndex = _divisionParameter.InventoryQuantityDecimalDigits;
                }
                else
                {
                    inventoryQuantityDecimalDigitsComboBox.SelectedIndex = 5;
                }
                if (_divisionParameter.PurchaseQuantityDecimalDigits != null)
                {
                    purchaseOrderQuantityDecimalDigitsComboBox.SelectedIndex = _divisionParameter.PurchaseQuantityDecimalDigits;
                }
                else
                {
                    purchaseOrderQuantityDecimalDigitsComboBox.SelectedIndex = 5;
                }
                // Comparing with `== true` collapses a null flag to false, so these five check
                // boxes never show the indeterminate state.
                lorraniaSolutionsAccountingCheckBox.IsChecked = _divisionParameter.LORRANIASolutionsAccounting == true;
                useQuickBookIntgrInvoiceCheckBox.IsChecked = _divisionParameter.UseQuickBookIntegration == true;
                useQuickBookIntgrGLCheckBox.IsChecked = _divisionParameter.QuickBooksInvoiceExportGeneralLedgerAccount == true;
                useQuickBookIntgrToBePrintedCheckBox.IsChecked = _divisionParameter.QuickBooksInvoicesToBePrinted == true;
                useQuickBookIntgrPOsCheckBox.IsChecked = _divisionParameter.QuickBooksIntegrationReceiving == true;

                // Exactly one region radio button is checked for a stored 0, 1 or 2. A null or any
                // other value leaves all three unchecked.
                lorraniaRadioButton0_CA.IsChecked = _divisionParameter.QuickBookRegion == 0;
                lorraniaRadioButton1_USA.IsChecked = _divisionParameter.QuickBookRegion == 1;
                lorraniaRadioButton2_UK.IsChecked = _divisionParameter.QuickBookRegion == 2;

                // Only versions 6, 7, 8 and 11 have a button. A stored 9, 10 or null leaves every
                // version button unchecked.
                radioV6.IsChecked = _divisionParameter.QuickBookVersion == 6;
                radioV7.IsChecked = _divisionParameter.QuickBookVersion == 7;
                radioV8.IsChecked = _divisionParameter.QuickBookVersion == 8;
                radioV11.IsChecked = _divisionParameter.QuickBookVersion == 11;

                // This nullable flag is assigned as-is, unlike those above, so a null shows the
                // check box as indeterminate. The same holds for the other directly assigned flags
                // further down.
                doNoCreateNewLocationOnPostingPurchaseOrderReceivingCheckBox.IsChecked = _divisionParameter.DoNotCreateNewLocationOnPostingPurchaseOrderReceiving;

                // Result-count limits are pushed into the numeric text boxes once; a later edit in
                // these boxes does not update `_divisionParameter` here.
                purchaseOrderMaximumResultCountTextBox.Value = _divisionParameter.PurchaseOrderMaximumResultCount;
                purchaseOrderReceivingMaximumResultCountTextBox.Value = _divisionParameter.PurchaseOrderReceiverMaximumResultCount;
                purchaseRFQMaximumResultCountTextBox.Value = _divisionParameter.PurchaseRFQMaximumResultCount;

                poReceivingExportingComboBox.SelectedItem = _divisionParameter.POReceiveingImportExportScript;
                poPromiseDateIsBlankCheckBox.IsChecked = _divisionParameter.PurchaseOrderPromiseDateIsBlank;

                // The raw value is assigned first and then replaced with false when it is null.
                // The net effect matches the `== true` pattern: null shows as unchecked rather
                // than indeterminate.
                poShowLandedCostCheckBox.IsChecked = _divisionParameter.ShowLandedCost;
                if (_divisionParameter.ShowLandedCost == null)
                {
                    poShowLandedCostCheckBox.IsChecked = false;
                }

                changePromiseDateCheckBox.IsChecked = _divisionParameter.ChangePromiseDate;
                changeExpectedReleaseDateCheckBox.IsChecked = _divisionParameter.ChangeExpectedReleaseDate;

                salesOrderMaximumResultCountTextBox.Value = _divisionParameter.SalesOrderMaximumResultCount;

                // This is the only binding made inside the parameter block. Its `CurrencyCode`
                // path resolves against the combo's DataContext, not against `_divisionParameter`,
                // and binding `SelectedValue` matches the item's selected-value property rather
                // than the item object itself.
                currencyCodeComboBox.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedValueProperty, "CurrencyCode");

                // The two invoice-grouping radio buttons are set independently from two separate
                // fields rather than one being derived from the other.
                groupInvoiceByPurchaseOrderRadioButton.IsChecked = _divisionParameter.GroupInvoicesByPOs;
                oneLineItemPerInvoiceRadioButton.IsChecked = _divisionParameter.OneLineItemPerInvoice;
                invoiceMaximumResultCountTextBox.Value = _divisionParameter.InvoiceMaximumResultCount;
                invoiceExportingComboBox.SelectedItem = _divisionParameter.InvoivceImportExportScript;
                salesTaxRoundingTypeComboBox.SelectedItem = _divisionParameter.SalesTaxRoundingType;

                // The default location, inventory flags and lead-day counts below are copied one
                // value per control, with null flags shown as indeterminate.
                locationComboBox.ComboBox.SelectedItem = _divisionParameter.Location;
                allowNegativeInventoryCheckBox.IsChecked = _divisionParameter.NegativeInventory;
                deleteZeroInventoryCheckBox.IsChecked = _divisionParameter.DeleteLocationsZeroInventory;

                expectReleaseDaysTextBox.Value = _divisionParameter.ExpectReleaseDays;
                onDockDaysHardwareTextBox.Value = _divisionParameter.OnDockDaysHardware;
                onDockDaysMaterialTextBox.Value = _divisionParameter.OnDockDaysMaterial;
                onDockDaysOutsideProcessingTextBox.Value = _divisionParameter.OnDockDaysOutsideProcessing;
                productDaysTextBox.Value = _divisionParameter.ProductDays;
                projectedDaysTextBox.Value = _divisionParameter.ProjectedDays;
                selectPartyOnStandardItemCheckBox.IsChecked = _divisionParameter.SelectPartyOnStandardItem;

                inventoriableCheckBox.IsChecked = _divisionParameter.InventoryItem;

                // Each general-ledger account combo is selected by the account object stored in
                // the record. This relies on each combo's list holding matching account items,
                // otherwise that combo shows no selection.
                accountsReceivableTradeAccountComboBox.SelectedItem = _divisionParameter.AccountsReceivableTradeAccount;
                accountsPayableAccountComboBox.SelectedItem = _divisionParameter.AccountsPayableAccount;
                retainedEarningsAccountComboBox.SelectedItem = _divisionParameter.RetainedEarningsAccount;
                purchaseGeneralLedgerAccountComboBox.SelectedItem = _divisionParameter.PurchaseGeneralLedgerAccount;
                revenueGeneralLedgerAccountComboBox.SelectedItem = _divisionParameter.RevenueGeneralLedgerAccount;
                cashAccountComboBox.SelectedItem = _divisionParameter.CashAccount;
                commissionAccruedAccountComboBox.SelectedItem = _divisionParameter.CommissionAccruedAccount;
                commissionExpenseAccountComboBox.SelectedItem = _divisionParameter.CommissionExpenseAccount;
                undepositedAccountComboBox.SelectedItem = _divisionParameter.UndepositedFundsAccount;
                depositToComboBox.SelectedItem = _divisionParameter.DepositToAccount;

                salesTax1AccountComboBox.SelectedItem = _divisionParameter.SalesTax1Account;
                salesTax2AccountComboBox.SelectedItem = _divisionParameter.SalesTax2Account;
                salesTax3AccountComboBox.SelectedItem = _divisionParameter.SalesTax3Account;
                salesTax4AccountComboBox.SelectedItem = _divisionParameter.SalesTax4Account;
                materialAccountComboBox.SelectedItem = _divisionParameter.MaterialAccount;
                hardwareAccountComboBox.SelectedItem = _divisionParameter.HardwareAccount;
                outsideProcessingAccountComboBox.SelectedItem = _divisionParameter.OutsideProcessingAccount;
                standardAccountComboBox.SelectedItem = _divisionParameter.StandardAccount;
                freightAccountComboBox.SelectedItem = _divisionParameter.FreightAccount;

                // Copy-option flags are assigned as nullable values, so a null shows indeterminate
                // rather than unchecked.
                copyBOMCommentsCheckBoxCheckBox.IsChecked = _divisionParameter.CopyBOMComments;
                copyBOMPricesCheckBoxCheckBox.IsChecked = _divisionParameter.CopyBOMPrices;
                copyHeaderCommentsCheckBoxCheckBox.IsChecked = _divisionParameter.CopyHeaderComments;
                copyOperationCommentsCheckBoxCheckBox.IsChecked = _divisionParameter.CopyOperationComments;
                copyOutsideProcessingPricesCheckBoxCheckBox.IsChecked = _divisionParameter.CopyOutsideProcessingPrices;
                copyWorkCenterCommentsCheckBoxCheckBox.IsChecked = _divisionParameter.CopyWorkCenterComments;
                keepWorkCenterCommentsOnReplaceCheckBoxCheckBox.IsChecked = _divisionParameter.KeepWorkCenterCommentsOnReplace;
                // Only approval-required, setup-charge-inclusive and hide-BOM-markups use `==
                // true` here; the other flags in this group pass null through.
                quoteApprovalRequiredCheckBox.IsChecked = _divisionParameter.QuoteApprovalRequired == true;
                quoteDefaultApprovalByComboBox.ComboBox.SelectedItem = _divisionParameter.QuoteDefaultApprovalBy;
                defaultRequestForQuotePriceTypeComboBox.ComboBox.SelectedItem = _divisionParameter.PriceType;
                // The request-for-quote delivery and prepaid-or-collection strings go straight
                // into the Text properties, while days valid goes into a numeric Value.
                requestForQuoteDeliveryTextBox.Text = _divisionParameter.Delivery;
                requestForQuoteDaysValidTextBox.Value = _divisionParameter.DaysValid;
                requestForQuotePrepaidOrCollectionTextBox.Text = _divisionParameter.PrepaidOrCollection;
                setupChargeInclusiveOfMinimumCheckBox.IsChecked = _divisionParameter.SetupChargeInclusiveOfMinimum == true;
                doNotShowMarkupsOnIndividualBOMItemsCheckBox.IsChecked = _divisionParameter.DoNotShowMarkupsOnIndividualBOMItems == true;

                allocationsNormalIssuingExactCheckBox.IsChecked = _divisionParameter.AllocationsNormalIssuingExact;
                autoCloseWOCompletionCheckBox.IsChecked = _divisionParameter.AutoCloseWorkOrderCompletions;
                backFillCheckBox.IsChecked = _divisionParameter.BackFill;
                figureExactUsingPartSizeCheckBox.IsChecked = _divisionParameter.FigureExactUsingPartSize;
                figureRequirementsExactCheckBox.IsChecked = _divisionParameter.FigureRequirementsExact;

                workOrderMaximumResultCountTextBox.Value = _divisionParameter.WorkOrderMaximumResultCount;

                taxableCheckBox.IsChecked = _divisionParameter.PartyTaxable;
                restYearlyAccrualAtHireDateCheckBox.IsChecked = _divisionParameter.RestYearlyAccrualAtHireDate;

                calendarPeriodComboBox.ComboBox.SelectedItem = _divisionParameter.CalendarPeriod;
                fiscalCalendarComboBox.ComboBox.SelectedItem = _divisionParameter.FiscalCalendar;

                // Each working-day flag drives a check box beside a matching hours box, pairing a
                // flag with a number of hours for each weekday.
                mondayCheckBox.IsChecked = _divisionParameter.WorkDayMonday;
                tuesdayCheckBox.IsChecked = _divisionParameter.WorkDayTuesday;
                wednesdayCheckBox.IsChecked = _divisionParameter.WorkDayWednesday;
                thursdayCheckBox.IsChecked = _divisionParameter.WorkDayThursday;
                fridayCheckBox.IsChecked = _divisionParameter.WorkDayFriday;
                saturdayCheckBox.IsChecked = _divisionParameter.WorkDaySaturday;
                sundayCheckBox.IsChecked = _divisionParameter.WorkDaySunday;

                mondayTextBox.Value = _divisionParameter.MondayHours;
                tuesdayTextBox.Value = _divisionParameter.TuesdayHours;
                wednesdayTextBox.Value = _divisionParameter.WednesdayHours;
                thursdayTextBox.Value = _divisionParameter.ThursdayHours;
                fridayTextBox.Value = _divisionParameter.FridayHours;
                saturdayTextBox.Value = _divisionParameter.SaturdayHours;
                sundayTextBox.Value = _divisionParameter.SundayHours;

                // The date is captured once so that every start time below is placed on the same
                // calendar day, even if the method runs across midnight. The stored values are
                // minutes counted from midnight, and the time boxes show them as times of day.
                DateTime today = DateTime.Today;

                // For example, 450 minutes becomes today at 07:30. A value of 1500 would roll over
                // to 01:00 on the following day, because `AddMinutes` does not wrap at 24 hours. A
                // null clears the box instead. Note that the Wednesday field's spelling differs
                // from the others and must be matched exactly.
                if (_divisionParameter.MondayStartTimeMinutes != null)
                {
                    mondayStartTextBox.Value = today.AddMinutes((int)_divisionParameter.MondayStartTimeMinutes);
                }
                else
                {
                    mondayStartTextBox.Value = null;
                }
                if (_divisionParameter.TuesdayStartTimeMinutes != null)
                {
                    tuesdayStartTextBox.Value = today.AddMinutes((int)_divisionParameter.TuesdayStartTimeMinutes);
                }
                else
                {
                    tuesdayStartTextBox.Value = null;
                }
                if (_divisionParameter.WednesdayStarTimeMinutes != null)
                {
                    wednesdayStartTextBox.Value = today.AddMinutes((int)_divisionParameter.WednesdayStarTimeMinutes);
                }
                else
                {
                    wednesdayStartTextBox.Value = null;
                }
                if (_divisionParameter.ThursdayStartTimeMinutes != null)
                {
                    thursdayStartTextBox.Value = today.AddMinutes((int)_divisionParameter.ThursdayStartTimeMinutes);
                }
                else
                {
                    thursdayStartTextBox.Value = null;
                }
                if (_divisionParameter.FridayStartTimeMinutes != null)
                {
                    fridayStartTextBox.Value = today.AddMinutes((int)_divisionParameter.FridayStartTimeMinutes);
                }
                else
                {
                    fridayStartTextBox.Value = null;
                }
                if (_divisionParameter.SaturdayStartTimeMinutes != null)
                {
                    saturdayStartTextBox.Value = today.AddMinutes((int)_divisionParameter.SaturdayStartTimeMinutes);
                }
                else
                {
                    saturdayStartTextBox.Value = null;
                }
                if (_divisionParameter.SundayStartTimeMinutes != null)
                {
                    sundayStartTextBox.Value = today.AddMinutes((int)_divisionParameter.SundayStartTimeMinutes);
                }
                else
                {
                    sundayStartTextBox.Value = null;
                }

                // Six item categories each receive three settings in the blocks that follow: a
                // unit-of-measure set, a calculation type and a markup percentage.
                hardwareUnitOfMeasureSetComboBox.ComboBox.SelectedItem = _divisionParameter.HardwareUnitOfMeasureSet;
                kitUnitOfMeasureSetComboBox.ComboBox.SelectedItem = _divisionParameter.KitUnitOfMeasureSet;
                materialUnitOfMeasureSetComboBox.ComboBox.SelectedItem = _divisionParameter.MaterialUnitOfMeasureSet;
                miscellaneousUnitOfMeasureSetComboBox.ComboBox.SelectedItem = _divisionParameter.MiscellaneousUnitOfMeasureSet;
                outsideProcessUnitOfMeasureSetComboBox.ComboBox.SelectedItem = _divisionParameter.OutsideProcessingUnitOfMeasureSet;
                standardUnitOfMeasureSetComboBox.ComboBox.SelectedItem = _divisionParameter.StandardUnitOfMeasureSet;

                // Calculation types are selected by item object in the wrapped combos, so each
                // must match an entry already in that combo's list.
                hardwareCalculationTypeComboBox.ComboBox.SelectedItem = _divisionParameter.HardwareCalculation;
                kitCalculationTypeComboBox.ComboBox.SelectedItem = _divisionParameter.KitCalculation;
                materialCalculationTypeComboBox.ComboBox.SelectedItem = _divisionParameter.MaterialCalculation;
                miscellaneousCalculationTypeComboBox.ComboBox.SelectedItem = _divisionParameter.MiscellaneousCalculation;
                outsideProcessCalculationTypeComboBox.ComboBox.SelectedItem = _divisionParameter.OutsideProcessingCalculation;
                standardCalculationTypeComboBox.ComboBox.SelectedItem = _divisionParameter.StandardCalculation;

                hardwareMarkupPercentageTextBox.Value = _divisionParameter.HardwareMarkupPercentage;
                kitMarkupPercentageTextBox.Value = _divisionParameter.KitMarkupPercentage;
                materialMarkupPercentageTextBox.Value = _divisionParameter.MaterialMarkupPercentage;
                miscellaneousMarkupPercentageTextBox.Value = _divisionParameter.MiscellaneousMarkupPercentage;
                outsideProcessingMarkupPercentageTextBox.Value = _divisionParameter.OutsideProcessingMarkupPercentage;
                standardMarkupPercentageTextBox.Value = _divisionParameter.StandardMarkupPercentage;

                // Default document addresses for invoices, purchase orders, sales orders and
                // requests for quote are selected by object in their combos.
                invoiceAddressComboBox.SelectedItem = _divisionParameter.InvoiceAddress;
                purchaseOrderAddressComboBox.SelectedItem = _divisionParameter.PurchaseOrderAddress;
                salesOrderAddressComboBox.SelectedItem = _divisionParameter.SalesOrderAddress;
                requestForQuoteAddressComboBox.SelectedItem = _divisionParameter.RequestForQuoteAddress;

                materialMarkupPercentageTextBox.Value = _divisionParameter.MaterialMarkupPercentage;
                hardwareMarkupPercentageTextBox.Value = _divisionParameter.HardwareMarkupPercentage;
                outsideProcessingMarkupPercentageTextBox.Value = _divisionParameter.OutsideProcessingMarkupPercentage;

                // The margin button is derived as the inverse of `UseMarkup`. For example, false
                // checks margin and unchecks markup. A null leaves both buttons in a null state
                // rather than choosing one.
                useMarkupRadioButton.IsChecked = _divisionParameter.UseMarkup;
                useMarginRadioButton.IsChecked = _divisionParameter.UseMarkup == null ? (bool?)null : (bool)!_divisionParameter.UseMarkup;

                requestForQuoteFreightOnBoardTextBox.Text = _divisionParameter.FreightOnBoard;
                // The same inverse pairing applies here: true checks show-all, false checks
                // show-by-division, and null sets neither button.
                showAllRadioButton.IsChecked = _divisionParameter.ShowAllItemsAcrossDivisions;
                showByDivisionRadioButton.IsChecked = _divisionParameter.ShowAllItemsAcrossDivisions == null ? (bool?)null : (bool)!_divisionParameter.ShowAllItemsAcrossDivisions;

                maximumResultCountTextBox.Value = _divisionParameter.ItemMaximumResultCount;

                // Mail settings are copied verbatim into text and numeric boxes.
                smtpServerTextBox.Text = _divisionParameter.SmtpServer;
                smtpServerTextBox.Text = _divisionParameter.SmtpServer;
                smtpPortTextBox.Value = _divisionParameter.SmtpPort;
                smtpRequireAuthenticationCheckBox.IsChecked = _divisionParameter.SmtpRequireAuthentication;
                smtpEnableSSLCheckBox.IsChecked = _divisionParameter.SmtpEnableSSL;
                smtpFromEmailTextBox.Text = _divisionParameter.SmtpFromEmail;
                smtpUserNameTextBox.Text = _divisionParameter.SmtpUserName;
                smtpPasswordTextBox.Text = _divisionParameter.SmtpPassword;

                // These two clock-in options are bound rather than copied, so unlike the flags
                // above, their edits flow back through the DataContext. They are bound only when a
                // parameter record exists.
                machineAskWithJobClockInCheckBox.SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, "MachineAskWithJobClockIn");
                checkTimeClockWithJobClockInCheckBox.SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, "CheckTimeClockWithJobClockIn");
            }
        }
    }
}
