/*
 * Builds the LINQ to SQL eager-loading plan for DivisionParameter records, deciding which related
 * records are fetched together with each DivisionParameter instead of being requested later. The
 * constructor stores a plan built from a null argument as the DAO's LoadOptions, and a null
 * argument means every association the method knows is loaded up front. A flag object can instead
 * be passed to get a narrower plan, where each true flag adds exactly one association and each
 * false flag leaves it out. The flag branch and the null branch name the same 46 associations, so
 * the null case behaves like a flag object with every flag set.
 */
namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    using System.Data.Linq;
    using System.Linq.Expressions;

    using LinqKit;

    using Lorrania.Persistence.Maintenance.Dao;

    using BusinessObjects;
    using BusinessObjects.LoadOptions;

    /// <summary>
    /// Contain all operation regarding to DivisionParameter class.
    /// Repository class in Maintenance Module
    /// </summary>
    public class DivisionParameterDao : BaseDao<DivisionParameter>, IDivisionParameterDao
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="DivisionParameterDao"/> class.
        /// </summary>
        public DivisionParameterDao()
            : base()
        {
            // Passing null picks the full plan, so a DivisionParameterDao created through this
            // constructor starts with all 46 associations marked for eager loading. This runs
            // after the base constructor, so the value set here replaces whatever LoadOptions the
            // base left behind.
            LoadOptions = this.SetupLoadOptions(null);
        }
        #endregion
        #region SetupLoadOptions

        /// <summary>
        /// Setups the load options.
        /// </summary>
        /// <param name="loadOptions">The load options.</param>
        /// <returns></returns>
        public DataLoadOptions SetupLoadOptions(DivisionParameterDataLoadOptions loadOptions)
        {
            // A new DataLoadOptions is created on each call and is only returned, never stored
            // here. Calling this method with a flag object therefore does not change this DAO's
            // LoadOptions unless the caller assigns the result.
            var options = new DataLoadOptions();
            // The two branches exist so that a missing flag object means "load everything", while
            // a present one means "load only what is asked for". For example, a flag object with
            // only HardwareCalculationTypeLoadWithDivisionParameter and
            // CurrencyCodeLoadWithDivisionParamter set yields a plan that registers just
            // CalculationType and CurrencyCode, and the other 44 associations are left out.
            if (loadOptions != null)
            {
                // The six calculation type flags map by position onto the numbered properties.
                // Hardware maps to CalculationType, Kit to CalculationType1, Material to
                // CalculationType2, Miscellaneous to CalculationType3, OutsideProcess to
                // CalculationType4 and Standard to CalculationType5. The flag name is the only
                // thing telling the numbered members apart, so the pairing must be kept when
                // editing.
                if (loadOptions.HardwareCalculationTypeLoadWithDivisionParameter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.CalculationType);
                }
                if (loadOptions.KitCalculationTypeLoadWithDivisionParameter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.CalculationType1);
                }
                if (loadOptions.MaterialCalculationTypeLoadWithDivisionParameter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.CalculationType2);
                }
                if (loadOptions.MiscellaneousCalculationTypeLoadWithDivisionParameter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.CalculationType3);
                }
                if (loadOptions.OutsideProcessCalculationTypeLoadWithDivisionParameter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.CalculationType4);
                }
                if (loadOptions.StandardCalculationTypetLoadWithDivisionParameter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.CalculationType5);
                }
                // The unit of measure set flags follow the same order as the calculation types.
                // Hardware maps to UnitOfMeasureSet, then Kit, Material, Miscellaneous and
                // OutsideProcess to suffixes 1 through 4, and Standard to UnitOfMeasureSet5.
                if (loadOptions.HardwareUnitOfMeasureSetLoadWithDivisionParameter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.UnitOfMeasureSet);
                }
                if (loadOptions.KitUnitOfMeasureSetLoadWithDivisionParameter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.UnitOfMeasureSet1);
                }
                if (loadOptions.MaterialUnitOfMeasureSetLoadWithDivisionParameter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.UnitOfMeasureSet2);
                }
                if (loadOptions.MiscellaneousUnitOfMeasureSetLoadWithDivisionParameter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.UnitOfMeasureSet3);
                }
                if (loadOptions.OutsideProcessUnitOfMeasureSetLoadWithDivisionParameter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.UnitOfMeasureSet4);
                }
                if (loadOptions.StandardUnitOfMeasureSetLoadWithDivisionParameter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.UnitOfMeasureSet5);
                }
                // The four address flags map as follows: Invoice to Address, SalesOrder to
                // Address1, PurchaseOrder to Address2 and RequestForQuote to Address3.
                if (loadOptions.InvoiceAddressLoadWidthDivisionParamter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.Address);
                }
                if (loadOptions.SalesOrderAddressLoadWidthDivisionParamter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.Address1);
                }
                if (loadOptions.PurchaseOrderAddressLoadWidthDivisionParamter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.Address2);
                }
                if (loadOptions.RequestForQuoteAddressLoadWidthDivisionParamter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.Address3);
                }
                // Invoice maps to ImportExportScript and POReceiving maps to ImportExportScript1.
                if (loadOptions.InvoiceImportExportLoadWithDivisionParameter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.ImportExportScript);
                }
                if (loadOptions.POReceivingImportExportLoadWithDivisionParameter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.ImportExportScript1);
                }
                // Nineteen general ledger account flags follow, one per numbered property from
                // GeneralLedgerAccount up to GeneralLedgerAccount18. The order runs
                // AccountsPayable, AccountsReceivableTrade, Cash, CommissionAccrued,
                // CommissionExpense, Freight, Hardware, Material, OutsideProcessing, Purchase,
                // Revenue, SalesTax1 to SalesTax4, Standard, Undeposited, DepositTo and
                // RetainedEarnings. Each flag adds only its own account, so setting one leaves the
                // other eighteen unloaded.
                if (loadOptions.AccountsPayableAccountLoadWidthDivisionParamter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.GeneralLedgerAccount);
                }
                if (loadOptions.AccountsReceivableTradeAccountLoadWidthDivisionParamter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.GeneralLedgerAccount1);
                }
                if (loadOptions.CashAccountLoadWidthDivisionParamter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.GeneralLedgerAccount2);
                }
                if (loadOptions.CommissionAccruedAccountLoadWidthDivisionParamter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.GeneralLedgerAccount3);
                }
                if (loadOptions.CommissionExpenseAccountLoadWidthDivisionParamter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.GeneralLedgerAccount4);
                }
                if (loadOptions.FreightAccountLoadWidthDivisionParamter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.GeneralLedgerAccount5);
                }
                if (loadOptions.HardwareAccountLoadWidthDivisionParamter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.GeneralLedgerAccount6);
                }
                if (loadOptions.MaterialAccountLoadWidthDivisionParamter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.GeneralLedgerAccount7);
                }
                if (loadOptions.OutsideProcessingAccountLoadWidthDivisionParamter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.GeneralLedgerAccount8);
                }
                if (loadOptions.PurchaseGeneralLedgerAccountLoadWidthDivisionParamter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.GeneralLedgerAccount9);
                }
                if (loadOptions.RevenueGeneralLedgerAccountLoadWidthDivisionParamter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.GeneralLedgerAccount10);
                }
                if (loadOptions.SalesTax1AccountLoadWidthDivisionParamter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.GeneralLedgerAccount11);
                }
                if (loadOptions.SalesTax2AccountLoadWidthDivisionParamter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.GeneralLedgerAccount12);
                }
                if (loadOptions.SalesTax3AccountLoadWidthDivisionParamter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.GeneralLedgerAccount13);
                }
                if (loadOptions.SalesTax4AccountLoadWidthDivisionParamter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.GeneralLedgerAccount14);
                }
                if (loadOptions.StandardGeneralLedgerAccountLoadWidthDivisionParamter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.GeneralLedgerAccount15);
                }
                if (loadOptions.UndepositedAccountLoadWidthDivisionParamter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.GeneralLedgerAccount16);
                }
                if (loadOptions.DepositToAccountLoadWidthDivisionParamter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.GeneralLedgerAccount17);
                }
                if (loadOptions.RetainedEarningsAccountLoadWidthDivisionParamter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.GeneralLedgerAccount18);
                }
                // From here each flag maps to a single, unnumbered association.
                if (loadOptions.AccountingMethodLoadWidthDivisionParamter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.AccountingMethod);
                }
                if (loadOptions.KitComponentsShowLoadWidthDivisionParamter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.KitComponentsShowType);
                }
                // This flag does not share its property's name: QuoteDefaultApprovalBy loads the
                // User association.
                if (loadOptions.QuoteDefaultApprovalByLoadWidthDivisionParamter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.User);
                }
                if (loadOptions.LocationLoadWithDivisionParameter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.Location);
                }
                // This flag also does not share its property's name:
                // DefaultRequestForQuotePriceType loads the PriceType association.
                if (loadOptions.DefaultRequestForQuotePriceTypeLoadWithDivisionParamter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.PriceType);
                }
                if (loadOptions.CalendarPeriodLoadWithDivisionParamter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.CalendarPeriod);
                }
                if (loadOptions.FiscalCalendarLoadWidthDivisionParamter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.FiscalCalendar);
                }
                if (loadOptions.SalesTaxRoundingTypeLoadWidthDivisionParamter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.SalesTaxRoundingType);
                }
                if (loadOptions.CurrencyCodeLoadWithDivisionParamter)
                {
                    options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.CurrencyCode);
                }
            }
            else
            {
                // The null branch registers all 46 associations that the flag branch can register,
                // with no conditions. It lists ImportExportScript before the addresses, and
                // Location, PriceType and User in a different order than the flag checks. Any
                // association added to or removed from the flag branch has to be changed here as
                // well, or the two branches stop matching.
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.CalculationType);
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.CalculationType1);
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.CalculationType2);
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.CalculationType3);
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.CalculationType4);
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.CalculationType5);
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.UnitOfMeasureSet);
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.UnitOfMeasureSet1);
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.UnitOfMeasureSet2);
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.UnitOfMeasureSet3);
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.UnitOfMeasureSet4);
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.UnitOfMeasureSet5);
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.ImportExportScript);
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.ImportExportScript1);
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.Address);
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.Address1);
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.Address2);
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.Address3);
                // All nineteen general ledger account associations, from GeneralLedgerAccount to
                // GeneralLedgerAccount18, are added here, the same set the nineteen account flags
                // cover one by one.
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.GeneralLedgerAccount);
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.GeneralLedgerAccount1);
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.GeneralLedgerAccount2);
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.GeneralLedgerAccount3);
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.GeneralLedgerAccount4);
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.GeneralLedgerAccount5);
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.GeneralLedgerAccount6);
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.GeneralLedgerAccount7);
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.GeneralLedgerAccount8);
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.GeneralLedgerAccount9);
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.GeneralLedgerAccount10);
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.GeneralLedgerAccount11);
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.GeneralLedgerAccount12);
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.GeneralLedgerAccount13);
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.GeneralLedgerAccount14);
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.GeneralLedgerAccount15);
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.GeneralLedgerAccount16);
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.GeneralLedgerAccount17);
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.GeneralLedgerAccount18);
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.AccountingMethod);
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.KitComponentsShowType);
                // Location, PriceType and User are the associations that the flag branch enables
                // through LocationLoadWithDivisionParameter,
                // DefaultRequestForQuotePriceTypeLoadWithDivisionParamter and
                // QuoteDefaultApprovalByLoadWidthDivisionParamter.
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.Location);
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.PriceType);
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.User);
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.CalendarPeriod);
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.FiscalCalendar);
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.SalesTaxRoundingType);
                options.LoadWith<DivisionParameter>(divisionParameter1 => divisionParameter1.CurrencyCode);
            }
            // The returned plan holds only LoadWith rules for DivisionParameter itself, nothing
            // for the related types, so loading does not cascade past the first level. When a flag
            // object has every flag false, the result is an empty DataLoadOptions, just like the
            // plan the sibling DAOs in this module return.
            return options;
        }
        #endregion
    }
}
