using CysaVio;

namespace Lorrania.BusinessObjects.LoadOptions
{
    /// <summary>
    /// This class represents the load options for DiviesionParameter to how can we do the query in the
    /// server.
    /// </summary>
    public class DivisionParameterDataLoadOptions : BaseDataLoadOptions<DivisionParameter>
    {
        /// <summary>
        /// Gets or sets a value indicating whether to load CalculationType related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load CalculationType; otherwise, <c>false</c>.
        /// </value>
        public bool HardwareCalculationTypeLoadWithDivisionParameter { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to load KitCalculationType related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load KitCalculationType; otherwise, <c>false</c>.
        /// </value>
        public bool KitCalculationTypeLoadWithDivisionParameter { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to load MaterialCalculationType related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load MaterialCalculationType; otherwise, <c>false</c>.
        /// </value>
        public bool MaterialCalculationTypeLoadWithDivisionParameter { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to load MiscellaneousCalculationType related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load MiscellaneousCalculationType; otherwise, <c>false</c>.
        /// </value>
        public bool MiscellaneousCalculationTypeLoadWithDivisionParameter { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to load OutsideProcessCalculationType related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load OutsideProcessCalculationType; otherwise, <c>false</c>.
        /// </value>
        public bool OutsideProcessCalculationTypeLoadWithDivisionParameter { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to load StandardCalculationType related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load StandardCalculationType; otherwise, <c>false</c>.
        /// </value>
        public bool StandardCalculationTypetLoadWithDivisionParameter { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to load HardwareUnitOfMeasureSet related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load HardwareUnitOfMeasureSet; otherwise, <c>false</c>.
        /// </value>
        public bool HardwareUnitOfMeasureSetLoadWithDivisionParameter { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to load KitUnitOfMeasureSet related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load KitUnitOfMeasureSet; otherwise, <c>false</c>.
        /// </value>
        public bool KitUnitOfMeasureSetLoadWithDivisionParameter { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to load MaterialUnitOfMeasureSet related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load MaterialUnitOfMeasureSet; otherwise, <c>false</c>.
        /// </value>
        public bool MaterialUnitOfMeasureSetLoadWithDivisionParameter { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to load MiscellaneousUnitOfMeasureSet related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load MiscellaneousUnitOfMeasureSet; otherwise, <c>false</c>.
        /// </value>
        public bool MiscellaneousUnitOfMeasureSetLoadWithDivisionParameter { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to load OutsideProcessUnitOfMeasureSet related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load OutsideProcessUnitOfMeasureSet; otherwise, <c>false</c>.
        /// </value>
        public bool OutsideProcessUnitOfMeasureSetLoadWithDivisionParameter { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to load StandardUnitOfMeasureSet related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load StandardUnitOfMeasureSet; otherwise, <c>false</c>.
        /// </value>
        public bool StandardUnitOfMeasureSetLoadWithDivisionParameter { get; set; }


        /// <summary>
        /// Gets or sets a value indicating whether to load InvoiceImportExport related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load InvoiceImportExport; otherwise, <c>false</c>.
        /// </value>
        public bool InvoiceImportExportLoadWithDivisionParameter { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to load POReceivingImportExport related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load POReceivingImportExport; otherwise, <c>false</c>.
        /// </value>
        public bool POReceivingImportExportLoadWithDivisionParameter { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to load InvoiceAddress related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load InvoiceAddress; otherwise, <c>false</c>.
        /// </value>
        public bool InvoiceAddressLoadWidthDivisionParamter { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to load PurchaseOrderAddress related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load PurchaseOrderAddress; otherwise, <c>false</c>.
        /// </value>
        public bool PurchaseOrderAddressLoadWidthDivisionParamter { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to load RequestForQuoteAddress related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load RequestForQuoteAddress; otherwise, <c>false</c>.
        /// </value>
        public bool RequestForQuoteAddressLoadWidthDivisionParamter { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to load SalesOrderAddress related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load SalesOrderAddress; otherwise, <c>false</c>.
        /// </value>
        public bool SalesOrderAddressLoadWidthDivisionParamter { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to load AccountsPayableAccount related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load AccountsPayableAccount; otherwise, <c>false</c>.
        /// </value>
        public bool AccountsPayableAccountLoadWidthDivisionParamter { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to load AccountsPayableTradeAccount related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load AccountsPayableTradeAccount; otherwise, <c>false</c>.
        /// </value>
        public bool AccountsPayableTradeAccountLoadWidthDivisionParamter { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to load AccountsReceivableTradeAccount related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load AccountsReceivableTradeAccount; otherwise, <c>false</c>.
        /// </value>
        public bool AccountsReceivableTradeAccountLoadWidthDivisionParamter { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to load CashAccount related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load CashAccount; otherwise, <c>false</c>.
        /// </value>
        public bool CashAccountLoadWidthDivisionParamter { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to load CommissionAccruedAccount related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load CommissionAccruedAccount; otherwise, <c>false</c>.
        /// </value>
        public bool CommissionAccruedAccountLoadWidthDivisionParamter { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to load CommissionExpenseAccount related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load CommissionExpenseAccount; otherwise, <c>false</c>.
        /// </value>
        public bool CommissionExpenseAccountLoadWidthDivisionParamter { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to load FreightAccount related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load FreightAccount; otherwise, <c>false</c>.
        /// </value>
        public bool FreightAccountLoadWidthDivisionParamter { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to load HardwareAccount related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load HardwareAccount; otherwise, <c>false</c>.
        /// </value>
        public bool HardwareAccountLoadWidthDivisionParamter { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to load MaterialAccount related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load MaterialAccount; otherwise, <c>false</c>.
        /// </value>
        public bool MaterialAccountLoadWidthDivisionParamter { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to load OutsideProcessingAccount related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load OutsideProcessingAccount; otherwise, <c>false</c>.
        /// </value>
        public bool OutsideProcessingAccountLoadWidthDivisionParamter { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to load PurchaseGeneralLedgerAccount related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load PurchaseGeneralLedgerAccount; otherwise, <c>false</c>.
        /// </value>
        public bool PurchaseGeneralLedgerAccountLoadWidthDivisionParamter { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to load RevenueGeneralLedgerAccount related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load RevenueGeneralLedgerAccount; otherwise, <c>false</c>.
        /// </value>
        public bool RevenueGeneralLedgerAccountLoadWidthDivisionParamter { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to load SalesTax1Account related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load SalesTax1Account; otherwise, <c>false</c>.
        /// </value>
        public bool SalesTax1AccountLoadWidthDivisionParamter { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to load SalesTax2Account related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load SalesTax2Account; otherwise, <c>false</c>.
        /// </value>
        public bool SalesTax2AccountLoadWidthDivisionParamter { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to load SalesTax3Account related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load SalesTax3Account; otherwise, <c>false</c>.
        /// </value>
        public bool SalesTax3AccountLoadWidthDivisionParamter { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to load SalesTax4Account related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load SalesTax4Account; otherwise, <c>false</c>.
        /// </value>
        public bool SalesTax4AccountLoadWidthDivisionParamter { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to load StandardGeneralLedgerAccount related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load StandardGeneralLedgerAccount; otherwise, <c>false</c>.
        /// </value>
        public bool StandardGeneralLedgerAccountLoadWidthDivisionParamter { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to load UndepositedAccount related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load UndepositedAccount; otherwise, <c>false</c>.
        /// </value>
        public bool UndepositedAccountLoadWidthDivisionParamter { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to load DepositToAccount related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load DepositToAccount; otherwise, <c>false</c>.
        /// </value>
        public bool DepositToAccountLoadWidthDivisionParamter { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to load RetainedEarningsAccount related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load RetainedEarningsAccount; otherwise, <c>false</c>.
        /// </value>
        public bool RetainedEarningsAccountLoadWidthDivisionParamter { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to load AccountingMethod related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load AccountingMethod; otherwise, <c>false</c>.
        /// </value>
        public bool AccountingMethodLoadWidthDivisionParamter { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to load KitComponentsShow related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load KitComponentsShow; otherwise, <c>false</c>.
        /// </value>
        public bool KitComponentsShowLoadWidthDivisionParamter { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to load Location related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load Location; otherwise, <c>false</c>.
        /// </value>
        public bool LocationLoadWithDivisionParameter { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to load RequestForQuotePriceType related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load RequestForQuotePriceType; otherwise, <c>false</c>.
        /// </value>
        public bool DefaultRequestForQuotePriceTypeLoadWithDivisionParamter { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to load QuoteDefaultApprovalBy related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load QuoteDefaultApprovalBy; otherwise, <c>false</c>.
        /// </value>
        public bool QuoteDefaultApprovalByLoadWidthDivisionParamter { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to load CalendarPeriod related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load CalendarPeriod; otherwise, <c>false</c>.
        /// </value>
        public bool CalendarPeriodLoadWithDivisionParamter { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to load FiscalCalendar related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load FiscalCalendar; otherwise, <c>false</c>.
        /// </value>
        public bool FiscalCalendarLoadWidthDivisionParamter { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to load SalesTaxRoundingType related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load SalesTaxRoundingType; otherwise, <c>false</c>.
        /// </value>
        public bool SalesTaxRoundingTypeLoadWidthDivisionParamter { get; set; }
        public bool CurrencyCodeLoadWithDivisionParamter { get; set; }
    }
}
