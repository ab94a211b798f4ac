/*
 * Copies what the division maintenance form shows back onto the shared _divisionParameter object,
 * and loads lookup data into the form's lists when an existing record is opened. CorrectSaveData
 * overrides a base maintenance hook and acts only on a parameter object that exists and is not
 * new. It reads each check box, radio button, combo box and text box in turn, converts the value
 * where needed, writes it to the matching property, and finally flags the object as changed.
 * LoadControlsDataForOpenExist is a second override that runs a fixed series of loaders for the
 * account, location, approver, address and user controls.
 */
using System.Linq;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Query;

namespace Lorrania.Maintenance
{
    public partial class DivisionMaintenance : LorraniaMaintenanceWindowUserControl
    {
        #region control events / methods

        /// <summary>
        /// Pulls every control value onto _divisionParameter so the object mirrors the form. It
        /// only assigns properties: it does not validate values or write anything to storage
        /// itself, and it does not read any property back from the object.
        /// </summary>
        protected override void CorrectSaveData()
        {
            // With no parameter object, or one still marked IsNew, the whole body is skipped.
            // Nothing is copied and IsChanged is not set, so a new parameter keeps whatever values
            // it already holds.
            if (_divisionParameter != null && _divisionParameter.IsNew == false)
            {
                // WPF check boxes expose IsChecked as bool?, and these properties take it
                // unchanged, so a three-state box left indeterminate stores null rather than
                // false.
                _divisionParameter.UseQuickBookIntegration = this.useQuickBookIntgrInvoiceCheckBox.IsChecked;
                _divisionParameter.QuickBooksInvoiceExportGeneralLedgerAccount = this.useQuickBookIntgrGLCheckBox.IsChecked;
                _divisionParameter.QuickBooksInvoicesToBePrinted = this.useQuickBookIntgrToBePrintedCheckBox.IsChecked;
                _divisionParameter.QuickBooksIntegrationReceiving = this.useQuickBookIntgrPOsCheckBox.IsChecked;

                // The region buttons are tested in order and the first checked one wins. If none
                // is checked, QuickBookRegion keeps its previous value. Reading IsChecked.Value
                // requires each button's IsChecked to be non-null at this point.
                if (this.lorraniaRadioButton0_CA.IsChecked.Value)
                {
                    // The region is stored as a small integer: the CA button gives 0, USA gives 1
                    // and UK gives 2.
                    _divisionParameter.QuickBookRegion = 0;
                }
                else if (this.lorraniaRadioButton1_USA.IsChecked.Value)
                {
                    _divisionParameter.QuickBookRegion = 1;
                }
                else if (this.lorraniaRadioButton2_UK.IsChecked.Value)
                {
                    _divisionParameter.QuickBookRegion = 2;
                }

                // The version uses the same first-checked-wins chain over four buttons and stores
                // the number itself, so radioV8 gives 8 and radioV11 gives 11. With no button
                // checked, QuickBookVersion is left as it was.
                if (this.radioV6.IsChecked.Value)
                {
                    _divisionParameter.QuickBookVersion = 6;
                }
                else if (this.radioV7.IsChecked.Value)
                {
                    _divisionParameter.QuickBookVersion = 7;
                }
                else if (this.radioV8.IsChecked.Value)
                {
                    _divisionParameter.QuickBookVersion = 8;
                }
                else if (this.radioV11.IsChecked.Value)
                {
                    _divisionParameter.QuickBookVersion = 11;
                }

                //Admin => Companies tab => Supplier Defaults
                _divisionParameter.AccountingMethod = this.accountingMethodComboBox.SelectedItem as AccountingMethod;

                //Admin => Companies tab => Supplier Defaults
                _divisionParameter.ExtendedAmountDecimalDigits = this.extendedAmountDecimalDigitsComboBox.SelectedIndex;
                // Each decimal-digits setting stores the zero-based SelectedIndex of its combo
                // box, not the item's content. The order of the items therefore defines the stored
                // number: picking the third item stores 2. With nothing selected, WPF reports -1,
                // and that -1 is assigned.
                _divisionParameter.CostDecimalDigits = this.costDecimalDigitsComboBox.SelectedIndex;
                _divisionParameter.SellPriceDecimalDigits = this.sellPriceDecimalDigitsComboBox.SelectedIndex;
                _divisionParameter.QuantityDecimalDigits = this.quantityDecimalDigitsComboBox.SelectedIndex;
                _divisionParameter.InventoryQuantityDecimalDigits = this.inventoryQuantityDecimalDigitsComboBox.SelectedIndex;
                _divisionParameter.PurchaseQuantityDecimalDigits = this.purchaseOrderQuantityDecimalDigitsComboBox.SelectedIndex;

                //Purchasing => Purchase Defaults
                _divisionParameter.DoNotCreateNewLocationOnPostingPurchaseOrderReceiving = this.doNoCreateNewLocationOnPostingPurchaseOrderReceivingCheckBox.IsChecked;
                // The explicit (int?) cast unboxes Value. A null gives null and a boxed int gives
                // that int, but a boxed value of any other type, such as a decimal, throws
                // InvalidCastException. The lines that use "as int?" give null in that case
                // instead.
                _divisionParameter.PurchaseOrderMaximumResultCount = (int?)this.purchaseOrderMaximumResultCountTextBox.Value;
                _divisionParameter.PurchaseOrderReceiverMaximumResultCount = (int?)this.purchaseOrderReceivingMaximumResultCountTextBox.Value;
                _divisionParameter.PurchaseRFQMaximumResultCount = (int?)this.purchaseRFQMaximumResultCountTextBox.Value;
                // An "as" cast on SelectedItem gives null when nothing is selected or the item is
                // of another type, so clearing a selection clears the setting. The selected object
                // itself is stored by reference.
                _divisionParameter.POReceiveingImportExportScript = this.poReceivingExportingComboBox.SelectedItem as ImportExportScript;
                _divisionParameter.PurchaseOrderPromiseDateIsBlank = this.poPromiseDateIsBlankCheckBox.IsChecked;

                //Purchasing => Purchase Defaults
                _divisionParameter.ShowLandedCost = this.poShowLandedCostCheckBox.IsChecked;


                //Sales => Sales Defaults
                _divisionParameter.GroupInvoicesByPOs = this.groupInvoiceByPurchaseOrderRadioButton.IsChecked;
                _divisionParameter.OneLineItemPerInvoice = this.oneLineItemPerInvoiceRadioButton.IsChecked;
                _divisionParameter.InvoiceMaximumResultCount = (int?)this.invoiceMaximumResultCountTextBox.Value;
                _divisionParameter.SalesTaxRoundingType = this.salesTaxRoundingTypeComboBox.SelectedItem as SalesTaxRoundingType;
                // The invoice script follows the same null-on-no-selection rule. Next, the kit
                // display type is looked up in CachedData.KitComponentsShowTypeList by code: the
                // show-pricing button picks "001", the do-not-show button picks "003", and any
                // other state falls through to "002". FirstOrDefault gives null if the cached list
                // has no entry with that code.
                _divisionParameter.InvoivceImportExportScript = this.invoiceExportingComboBox.SelectedItem as ImportExportScript;

                //Sales => Sales Defaults
                _divisionParameter.KitComponentsShowType = this.showPricingRadioButton.IsChecked.Value
                                                               ? CachedData.KitComponentsShowTypeList.Where(
                                                                   kitComponentsShowType1 =>
                                                                   kitComponentsShowType1.Code == "001").
                                                                     FirstOrDefault()
                                                               : (this.doNotShowKitsComponentsRadioButton.IsChecked.Value
                                                                      ? CachedData.KitComponentsShowTypeList.Where(
                                                                          kitComponentsShowType1 =>
                                                                          kitComponentsShowType1.Code == "003").
                                                                            FirstOrDefault()
                                                                      : CachedData.KitComponentsShowTypeList.Where(
                                                                          kitComponentsShowType1 =>
                                                                          kitComponentsShowType1.Code == "002").
                                                                            FirstOrDefault()
                                                               );

                //Inventory => Inventory
                _divisionParameter.Location = this.locationComboBox.ComboBox.SelectedItem as Location;
                _divisionParameter.NegativeInventory = this.allowNegativeInventoryCheckBox.IsChecked;
                _divisionParameter.DeleteLocationsZeroInventory = this.deleteZeroInventoryCheckBox.IsChecked;
                // These day counts use "as int?", so Value must already be a boxed int to be kept.
                // A null, or a boxed value of another type such as 3m, yields null rather than an
                // exception, unlike the (int?) casts used for the maximum-result counts.
                _divisionParameter.ExpectReleaseDays = this.expectReleaseDaysTextBox.Value as int?;
                _divisionParameter.OnDockDaysHardware = this.onDockDaysHardwareTextBox.Value as int?;
                _divisionParameter.OnDockDaysMaterial = this.onDockDaysMaterialTextBox.Value as int?;
                _divisionParameter.OnDockDaysOutsideProcessing = this.onDockDaysOutsideProcessingTextBox.Value as int?;
                _divisionParameter.ProductDays = this.productDaysTextBox.Value as int?;
                _divisionParameter.ProjectedDays = this.projectedDaysTextBox.Value as int?;
                _divisionParameter.SelectPartyOnStandardItem = this.selectPartyOnStandardItemCheckBox.IsChecked;

                //Accounting => Accounting
                _divisionParameter.InventoryItem = this.inventoriableCheckBox.IsChecked;
                _divisionParameter.LORRANIASolutionsAccounting = this.lorraniaSolutionsAccountingCheckBox.IsChecked;
                // Each general ledger slot takes the selected GeneralLedgerAccount object itself.
                // The parameter therefore holds references to the items in the combo boxes' lists,
                // and any slot whose box has no selection becomes null.
                _divisionParameter.AccountsReceivableTradeAccount = this.accountsReceivableTradeAccountComboBox.SelectedItem as GeneralLedgerAccount;
                _divisionParameter.AccountsPayableAccount = this.accountsPayableAccountComboBox.SelectedItem as GeneralLedgerAccount;
                _divisionParameter.CashAccount = this.cashAccountComboBox.SelectedItem as GeneralLedgerAccount;
                _divisionParameter.CommissionAccruedAccount = this.commissionAccruedAccountComboBox.SelectedItem as GeneralLedgerAccount;
                _divisionParameter.CommissionExpenseAccount = this.commissionExpenseAccountComboBox.SelectedItem as GeneralLedgerAccount;
                _divisionParameter.FreightAccount = this.freightAccountComboBox.SelectedItem as GeneralLedgerAccount;
                _divisionParameter.HardwareAccount = this.hardwareAccountComboBox.SelectedItem as GeneralLedgerAccount;
                _divisionParameter.MaterialAccount = this.materialAccountComboBox.SelectedItem as GeneralLedgerAccount;
                _divisionParameter.OutsideProcessingAccount = this.outsideProcessingAccountComboBox.SelectedItem as GeneralLedgerAccount;
                _divisionParameter.PurchaseGeneralLedgerAccount = this.purchaseGeneralLedgerAccountComboBox.SelectedItem as GeneralLedgerAccount;
                _divisionParameter.RevenueGeneralLedgerAccount = this.revenueGeneralLedgerAccountComboBox.SelectedItem as GeneralLedgerAccount;
                _divisionParameter.SalesTax1Account = this.salesTax1AccountComboBox.SelectedItem as GeneralLedgerAccount;
                _divisionParameter.SalesTax2Account = this.salesTax2AccountComboBox.SelectedItem as GeneralLedgerAccount;
                _divisionParameter.SalesTax3Account = this.salesTax3AccountComboBox.SelectedItem as GeneralLedgerAccount;
                _divisionParameter.SalesTax4Account = this.salesTax4AccountComboBox.SelectedItem as GeneralLedgerAccount;
                _divisionParameter.StandardAccount = this.standardAccountComboBox.SelectedItem as GeneralLedgerAccount;
                _divisionParameter.UndepositedFundsAccount = this.undepositedAccountComboBox.SelectedItem as GeneralLedgerAccount;
                _divisionParameter.DepositToAccount = this.depositToComboBox.SelectedItem as GeneralLedgerAccount;
                _divisionParameter.RetainedEarningsAccount = this.retainedEarningsAccountComboBox.SelectedItem as GeneralLedgerAccount;
                // CalendarPeriod, like FiscalCalendar and the approver, unit-of-measure and
                // calculation fields below, is read from the inner ComboBox of a wrapper control
                // rather than from a SelectedItem on the control itself.
                _divisionParameter.CalendarPeriod = this.calendarPeriodComboBox.ComboBox.SelectedItem as CalendarPeriod;

                //Engineering => Structure
                _divisionParameter.CopyBOMComments = this.copyBOMCommentsCheckBoxCheckBox.IsChecked;
                _divisionParameter.CopyBOMPrices = this.copyBOMPricesCheckBoxCheckBox.IsChecked;
                _divisionParameter.CopyHeaderComments = this.copyHeaderCommentsCheckBoxCheckBox.IsChecked;
                _divisionParameter.CopyOperationComments = this.copyOperationCommentsCheckBoxCheckBox.IsChecked;
                _divisionParameter.CopyOutsideProcessingPrices = this.copyOutsideProcessingPricesCheckBoxCheckBox.IsChecked;
                _divisionParameter.CopyWorkCenterComments = this.copyWorkCenterCommentsCheckBoxCheckBox.IsChecked;
                _divisionParameter.FiscalCalendar = this.fiscalCalendarComboBox.ComboBox.SelectedItem as FiscalCalendar;
                _divisionParameter.KeepWorkCenterCommentsOnReplace = this.keepWorkCenterCommentsOnReplaceCheckBoxCheckBox.IsChecked;

                //Engineering => Request For Quote
                _divisionParameter.QuoteApprovalRequired = this.quoteApprovalRequiredCheckBox.IsChecked;
                // The default approver is whichever User is selected, or null with no selection.
                // It is stored whether or not QuoteApprovalRequired was checked just above.
                _divisionParameter.QuoteDefaultApprovalBy = this.quoteDefaultApprovalByComboBox.ComboBox.SelectedItem as User;
                _divisionParameter.PriceType = this.defaultRequestForQuotePriceTypeComboBox.ComboBox.SelectedItem as PriceType;
                // Text fields are copied verbatim, with no trimming or empty check, so whatever
                // the box holds, including an empty string, is what gets stored.
                _divisionParameter.Delivery = this.requestForQuoteDeliveryTextBox.Text;
                // DaysValid uses the throwing (int?) cast, the same as the maximum-result counts,
                // so its text box must box an int or null.
                _divisionParameter.DaysValid = (int?)this.requestForQuoteDaysValidTextBox.Value;
                _divisionParameter.FreightOnBoard = this.requestForQuoteFreightOnBoardTextBox.Text;
                _divisionParameter.PrepaidOrCollection = this.requestForQuotePrepaidOrCollectionTextBox.Text;
                _divisionParameter.SetupChargeInclusiveOfMinimum = this.setupChargeInclusiveOfMinimumCheckBox.IsChecked;
                _divisionParameter.DoNotShowMarkupsOnIndividualBOMItems = this.doNotShowMarkupsOnIndividualBOMItemsCheckBox.IsChecked;
                // Only the markup radio button is read. UseMarkup is false whenever that button is
                // unchecked, whichever other pricing option was chosen.
                _divisionParameter.UseMarkup = this.useMarkupRadioButton.IsChecked;

                //Engineering => Request For Quote => Unit Of Measure Set
                _divisionParameter.HardwareUnitOfMeasureSet = this.hardwareUnitOfMeasureSetComboBox.ComboBox.SelectedItem as UnitOfMeasureSet;
                // Each item category has its own unit-of-measure set. Each set is taken by
                // reference from its wrapper's inner ComboBox, or null when nothing is selected.
                _divisionParameter.KitUnitOfMeasureSet = this.kitUnitOfMeasureSetComboBox.ComboBox.SelectedItem as UnitOfMeasureSet;
                _divisionParameter.MaterialUnitOfMeasureSet = this.materialUnitOfMeasureSetComboBox.ComboBox.SelectedItem as UnitOfMeasureSet;
                _divisionParameter.MiscellaneousUnitOfMeasureSet = this.miscellaneousUnitOfMeasureSetComboBox.ComboBox.SelectedItem as UnitOfMeasureSet;
                _divisionParameter.OutsideProcessingUnitOfMeasureSet = this.outsideProcessUnitOfMeasureSetComboBox.ComboBox.SelectedItem as UnitOfMeasureSet;
                _divisionParameter.StandardUnitOfMeasureSet = this.standardUnitOfMeasureSetComboBox.ComboBox.SelectedItem as UnitOfMeasureSet;

                //Engineering => Request For Quote => Calculation Type
                _divisionParameter.HardwareCalculation = this.hardwareCalculationTypeComboBox.ComboBox.SelectedItem as CalculationType;
                // The calculation types follow the same pattern, one per category, each null when
                // its box has no selection.
                _divisionParameter.KitCalculation = this.kitCalculationTypeComboBox.ComboBox.SelectedItem as CalculationType;
                _divisionParameter.MaterialCalculation = this.materialCalculationTypeComboBox.ComboBox.SelectedItem as CalculationType;
                _divisionParameter.MiscellaneousCalculation = this.miscellaneousCalculationTypeComboBox.ComboBox.SelectedItem as CalculationType;
                _divisionParameter.OutsideProcessingCalculation = this.outsideProcessCalculationTypeComboBox.ComboBox.SelectedItem as CalculationType;
                _divisionParameter.StandardCalculation = this.standardCalculationTypeComboBox.ComboBox.SelectedItem as CalculationType;

                // Quotes => Request For Quote => Markups
                _divisionParameter.HardwareMarkupPercentage = this.hardwareMarkupPercentageTextBox.Value as decimal?;
                // The markup percentages use "as decimal?", so only a boxed decimal survives. A
                // boxed double or int coming from the control would be stored as null.
                _divisionParameter.KitMarkupPercentage = this.kitMarkupPercentageTextBox.Value as decimal?;
                _divisionParameter.MaterialMarkupPercentage = this.materialMarkupPercentageTextBox.Value as decimal?;
                _divisionParameter.MiscellaneousMarkupPercentage = this.miscellaneousMarkupPercentageTextBox.Value as decimal?;
                _divisionParameter.OutsideProcessingMarkupPercentage = this.outsideProcessingMarkupPercentageTextBox.Value as decimal?;
                _divisionParameter.StandardMarkupPercentage = this.standardMarkupPercentageTextBox.Value as decimal?;

                //Email => Email
                _divisionParameter.InvoiceAddress = this.invoiceAddressComboBox.SelectedItem as Address;
                // Each document type's address is the selected Address object, or null when its
                // combo box has nothing selected.
                _divisionParameter.PurchaseOrderAddress = this.purchaseOrderAddressComboBox.SelectedItem as Address;
                _divisionParameter.SalesOrderAddress = this.salesOrderAddressComboBox.SelectedItem as Address;
                _divisionParameter.RequestForQuoteAddress = this.requestForQuoteAddressComboBox.SelectedItem as Address;

                _divisionParameter.MaterialMarkupPercentage = this.materialMarkupPercentageTextBox.Value as decimal?;
                _divisionParameter.HardwareMarkupPercentage = this.hardwareMarkupPercentageTextBox.Value as decimal?;
                _divisionParameter.OutsideProcessingMarkupPercentage = this.outsideProcessingMarkupPercentageTextBox.Value as decimal?;

                // ShowAllItemsAcrossDivisions mirrors only the show-all radio button, so selecting
                // any other option in that group stores false.
                _divisionParameter.ShowAllItemsAcrossDivisions = this.showAllRadioButton.IsChecked;
                // The item search limit uses "as int?", so a non-int boxed value stores null
                // instead of throwing.
                _divisionParameter.ItemMaximumResultCount = this.maximumResultCountTextBox.Value as int?;

                _divisionParameter.PartyTaxable = this.taxableCheckBox.IsChecked;
                _divisionParameter.RestYearlyAccrualAtHireDate = this.restYearlyAccrualAtHireDateCheckBox.IsChecked;

                //Human Resources => Work Hours
                _divisionParameter.WorkDayMonday = this.mondayCheckBox.IsChecked;
                // The weekday flags and the hour values below are independent. Nothing here ties
                // them together, so an unchecked day still keeps whatever hours its text box
                // holds.
                _divisionParameter.WorkDayTuesday = this.tuesdayCheckBox.IsChecked;
                _divisionParameter.WorkDayWednesday = this.wednesdayCheckBox.IsChecked;
                _divisionParameter.WorkDayThursday = this.thursdayCheckBox.IsChecked;
                _divisionParameter.WorkDayFriday = this.fridayCheckBox.IsChecked;
                _divisionParameter.WorkDaySaturday = this.saturdayCheckBox.IsChecked;
                _divisionParameter.WorkDaySunday = this.sundayCheckBox.IsChecked;

                // Daily hours use "as decimal?": a null, or any value that is not a boxed decimal,
                // stores null.
                _divisionParameter.MondayHours = this.mondayTextBox.Value as decimal?;
                _divisionParameter.TuesdayHours = this.tuesdayTextBox.Value as decimal?;
                _divisionParameter.WednesdayHours = this.wednesdayTextBox.Value as decimal?;
                _divisionParameter.ThursdayHours = this.thursdayTextBox.Value as decimal?;
                _divisionParameter.FridayHours = this.fridayTextBox.Value as decimal?;
                _divisionParameter.SaturdayHours = this.saturdayTextBox.Value as decimal?;
                _divisionParameter.SundayHours = this.sundayTextBox.Value as decimal?;

                {
                    // Each start time is converted with Convert.ToDateTime, and only its time of
                    // day is kept, as minutes after midnight. For example, 08:30 gives 8 × 60 + 30
                    // = 510, and 08:30:45 gives 510.75, which the int cast truncates to 510. A
                    // null Value stores null, and a value Convert.ToDateTime cannot convert
                    // throws.
                    var mondayStart = this.mondayStartTextBox.Value == null ? (System.DateTime?)null : System.Convert.ToDateTime(this.mondayStartTextBox.Value);
                    // The date part is dropped, so the same clock time on any date yields the same
                    // minute count. The result always falls between 0 and 1439.
                    _divisionParameter.MondayStartTimeMinutes = mondayStart != null ? (int?)mondayStart.Value.TimeOfDay.TotalMinutes : null;
                    var tuesdayStart = this.tuesdayStartTextBox.Value == null ? (System.DateTime?)null : System.Convert.ToDateTime(this.tuesdayStartTextBox.Value);
                    // Each remaining weekday repeats the Monday conversion with its own text box
                    // and property. The locals are scoped to the enclosing block.
                    _divisionParameter.TuesdayStartTimeMinutes = tuesdayStart != null ? (int?)tuesdayStart.Value.TimeOfDay.TotalMinutes : null;
                    var wednesdayStart = wednesdayStartTextBox.Value == null ? (System.DateTime?)null : System.Convert.ToDateTime(wednesdayStartTextBox.Value);
                    _divisionParameter.WednesdayStarTimeMinutes = wednesdayStart != null ? (int?)wednesdayStart.Value.TimeOfDay.TotalMinutes : null;
                    var thursdayStart = thursdayStartTextBox.Value == null ? (System.DateTime?)null : System.Convert.ToDateTime(thursdayStartTextBox.Value);
                    _divisionParameter.ThursdayStartTimeMinutes = thursdayStart != null ? (int?)thursdayStart.Value.TimeOfDay.TotalMinutes : null;
                    var fridayStart = fridayStartTextBox.Value == null ? (System.DateTime?)null : System.Convert.ToDateTime(fridayStartTextBox.Value);
                    _divisionParameter.FridayStartTimeMinutes = fridayStart != null ? (int?)fridayStart.Value.TimeOfDay.TotalMinutes : null;
                    var saturdayStart = saturdayStartTextBox.Value == null ? (System.DateTime?)null : System.Convert.ToDateTime(saturdayStartTextBox.Value);
                    _divisionParameter.SaturdayStartTimeMinutes = saturdayStart != null ? (int?)saturdayStart.Value.TimeOfDay.TotalMinutes : null;
                    var sundayStart = sundayStartTextBox.Value == null ? (System.DateTime?)null : System.Convert.ToDateTime(sundayStartTextBox.Value);
                    _divisionParameter.SundayStartTimeMinutes = sundayStart != null ? (int?)sundayStart.Value.TimeOfDay.TotalMinutes : null;
                }

                _divisionParameter.SmtpServer = smtpServerTextBox.Text;

                //Sales Order => Sales Order Defaults
                _divisionParameter.ChangePromiseDate = changePromiseDateCheckBox.IsChecked;
                _divisionParameter.ChangeExpectedReleaseDate = changeExpectedReleaseDateCheckBox.IsChecked;
                // The sales-order search limit uses the throwing (int?) cast, like the other
                // maximum-result counts.
                _divisionParameter.SalesOrderMaximumResultCount = (int?)this.salesOrderMaximumResultCountTextBox.Value;
                // CurrencyCode takes the selected CurrencyCode object, or null when no currency is
                // selected.
                _divisionParameter.CurrencyCode = this.currencyCodeComboBox.SelectedItem as CurrencyCode;

                //Work Order => Work Order Defaults
                _divisionParameter.AllocationsNormalIssuingExact = this.allocationsNormalIssuingExactCheckBox.IsChecked;
                // The work-order flags store each check box's nullable state directly, the same
                // way as the other check boxes.
                _divisionParameter.AutoCloseWorkOrderCompletions = this.autoCloseWOCompletionCheckBox.IsChecked;
                _divisionParameter.BackFill = this.backFillCheckBox.IsChecked;
                _divisionParameter.FigureExactUsingPartSize = this.figureExactUsingPartSizeCheckBox.IsChecked;
                _divisionParameter.FigureRequirementsExact = this.figureRequirementsExactCheckBox.IsChecked;
                // The work-order limit also uses the (int?) cast, so its text box must box an int
                // or null.
                _divisionParameter.WorkOrderMaximumResultCount = (int?)this.workOrderMaximumResultCountTextBox.Value;

                _divisionParameter.SmtpServer = this.smtpServerTextBox.Text;
                // The port uses "as int?", so a boxed value of another type stores null rather
                // than throwing.
                _divisionParameter.SmtpPort = smtpPortTextBox.Value as int?;
                // The authentication and SSL flags store each box's bool? state directly.
                _divisionParameter.SmtpRequireAuthentication = smtpRequireAuthenticationCheckBox.IsChecked;
                _divisionParameter.SmtpEnableSSL = smtpEnableSSLCheckBox.IsChecked;
                // The sender address and user name are copied as raw text with no format check.
                _divisionParameter.SmtpFromEmail = this.smtpFromEmailTextBox.Text;
                _divisionParameter.SmtpUserName = this.smtpUserNameTextBox.Text;
                _divisionParameter.SmtpPassword = this.smtpPasswordTextBox.Text;

                // IsChanged is set last, after every property has been written, so the object is
                // flagged as modified even when each value equals what it held before.
                _divisionParameter.IsChanged = true;
            }
        }

        /// <summary>
        /// Override of the base hook for opening an existing record. It runs the loaders in a fixed
        /// order, each filling one group of controls.
        /// </summary>
        protected override void LoadControlsDataForOpenExist()
        {
            // The account combo boxes are filled first, before the location, approver, address and
            // user controls.
            this.LoadGeneralLedgerAccountComboBoxesData();
            this.LoadLocationComboBoxData();
            this.LoadQuoteDefaultApprovalByComboBoxData();
            this.LoadAddressesListViewData();
            this.LoadAddressesComboBoxesData();
            this.LoadUsersListViewData();
        }

        #endregion

    }
}
