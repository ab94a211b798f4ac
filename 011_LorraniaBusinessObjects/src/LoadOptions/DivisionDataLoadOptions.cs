/*
 * Flags choosing which related records are fetched with each Division: its parameter record, its
 * organization, and a long list of lookups beyond those. Most flags name a relation of the
 * division parameter rather than of the division itself, and a few reach through the organization
 * or an address.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
	using System.Data.Linq;
	using System.Linq.Expressions;
	public class DivisionDataLoadOptions : BaseDataLoadOptions<Division>
	{
		public bool DivisionParameterLoadWithDivision { get; set; }
		public bool OrganizationLoadWithDivision { get; set; }
		/// <summary>
		/// This flag reaches through the organization rather than the division, two steps away from
		/// the Division record.
		/// </summary>
		public bool CurrencyCodeLoadWithOrganization { get; set; }
		/// <summary>
		/// Names the state of an address rather than a direct relation of the division.
		/// </summary>
		public bool StateLoadWithAddress { get; set; }
		/// <summary>
		/// The next six flags cover one calculation type per cost category: hardware, kit,
		/// material, miscellaneous, outside process and standard.
		/// </summary>
		public bool HardwareCalculationTypeLoadWithDivisionParameter { get; set; }
		public bool KitCalculationTypeLoadWithDivisionParameter { get; set; }
		public bool MaterialCalculationTypeLoadWithDivisionParameter { get; set; }
		public bool MiscellaneousCalculationTypeLoadWithDivisionParameter { get; set; }
		public bool OutsideProcessCalculationTypeLoadWithDivisionParameter { get; set; }
		public bool StandardCalculationTypetLoadWithDivisionParameter { get; set; }
		/// <summary>
		/// The unit of measure set flags repeat the same six categories, in the same order as the
		/// calculation type flags above.
		/// </summary>
		public bool HardwareUnitOfMeasureSetLoadWithDivisionParameter { get; set; }
		public bool KitUnitOfMeasureSetLoadWithDivisionParameter { get; set; }
		public bool MaterialUnitOfMeasureSetLoadWithDivisionParameter { get; set; }
		public bool MiscellaneousUnitOfMeasureSetLoadWithDivisionParameter { get; set; }
		public bool OutsideProcessUnitOfMeasureSetLoadWithDivisionParameter { get; set; }
		public bool StandardUnitOfMeasureSetLoadWithDivisionParameter { get; set; }
		public bool InvoiceImportExportLoadWithDivisionParameter { get; set; }
		public bool POReceivingImportExportLoadWithDivisionParameter { get; set; }
		public bool InvoiceAddressLoadWidthDivisionParamter { get; set; }
		public bool PurchaseOrderAddressLoadWidthDivisionParamter { get; set; }
		public bool RequestForQuoteAddressLoadWidthDivisionParamter { get; set; }
		public bool SalesOrderAddressLoadWidthDivisionParamter { get; set; }
		/// <summary>
		/// The account flags from here through UndepositedAccount choose, one by one, which
		/// accounts named on the division parameter are loaded.
		/// </summary>
		public bool AccountsReceivableTradeAccountLoadWidthDivisionParamter { get; set; }
		public bool CashAccountLoadWidthDivisionParamter { get; set; }
		public bool CommissionAccruedAccountLoadWidthDivisionParamter { get; set; }
		public bool CommissionExpenseAccountLoadWidthDivisionParamter { get; set; }
		public bool FreightAccountLoadWithDivisionParameter { get; set; }
		public bool HardwareGeneralLedgerAccountLoadWidthDivisionParamter { get; set; }
		public bool MaterialGeneralLedgerAccountLoadWidthDivisionParamter { get; set; }
		public bool OutsideProcessingGeneralLedgerAccountLoadWidthDivisionParamter { get; set; }
		public bool PurchaseGeneralLedgerAccountLoadWidthDivisionParamter { get; set; }
		public bool RevenueGeneralLedgerAccountLoadWidthDivisionParamter { get; set; }
		public bool SalesTax1AccountLoadWidthDivisionParamter { get; set; }
		public bool SalesTax2AccountLoadWidthDivisionParamter { get; set; }
		public bool SalesTax3AccountLoadWidthDivisionParamter { get; set; }
		public bool SalesTax4AccountLoadWidthDivisionParamter { get; set; }
		public bool StandardGeneralLedgerAccountLoadWidthDivisionParamter { get; set; }
		public bool UndepositedAccountLoadWidthDivisionParamter { get; set; }
		/// <summary>
		/// The remaining flags pick other settings held on the division parameter, such as the
		/// accounting method, location, calendar period and fiscal calendar.
		/// </summary>
		public bool AccountingMethodLoadWidthDivisionParamter { get; set; }
		public bool KitComponentsShowLoadWidthDivisionParamter { get; set; }
		public bool LocationLoadWithDivisionParameter { get; set; }
		public bool DefaultRequestForQuotePriceTypeLoadWithDivisionParamter { get; set; }
		public bool QuoteDefaultApprovalByLoadWidthDivisionParamter { get; set; }
		public bool CalendarPeriodLoadWithDivisionParamter { get; set; }
		public bool FiscalCalendarLoadWidthDivisionParamter { get; set; }
	    public bool CurrencyCodeLoadWithDivisionParamter { get; set; }
	}
}
