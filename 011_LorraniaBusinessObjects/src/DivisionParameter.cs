/*
 * Maps rows of dbo.DivisionParameter for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.DivisionParameter")]
	public partial class DivisionParameter : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A single PropertyChangingEventArgs is built once for the type. It is passed on every
		/// PropertyChanging raise, including those from the association setters and the Divisions
		/// callbacks, so raising the event allocates nothing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Identity key backing field. It is 0 on a new object until SubmitChanges inserts the row
		/// and AutoSync.OnInsert copies back the generated value.
		/// </summary>
		private int _DivisionParameterPK;
		/// <summary>
		/// Six keys into CalculationType. Each pairs with the EntityRef in the same position of the
		/// _CalculationType.._CalculationType5 run: Hardware with _CalculationType, Kit with
		/// _CalculationType1, and so on through Standard with _CalculationType5. That ref is the
		/// one its setter checks before accepting a write.
		/// </summary>
		private int? _HardwareCalculationTypeFK;
		private int? _KitCalculationTypeFK;
		private int? _MaterialCalculationTypeFK;
		private int? _MiscellaneousCalculationTypeFK;
		private int? _OutsideProcessingCalculationTypeFK;
		private int? _StandardCalculationTypeFK;
		/// <summary>
		/// Key into KitComponentsShowType, paired with _KitComponentsShowType.
		/// </summary>
		private int? _KitComponentsShowTypeFK;
		/// <summary>
		/// Nineteen keys into GeneralLedgerAccount, paired with _GeneralLedgerAccount through
		/// _GeneralLedgerAccount18 in declaration order. So _AccountsPayableAccountFK goes with the
		/// unnumbered ref and _RetainedEarningsAccountFK with _GeneralLedgerAccount18. The readable
		/// aliases near the end of the class follow the same pairing.
		/// </summary>
		private int? _AccountsPayableAccountFK;
		private int? _AccountsReceivableTradeAccountFK;
		private int? _CashAccountFK;
		private int? _CommissionAccruedAccountFK;
		private int? _CommissionExpenseAccountFK;
		private int? _FreightAccountFK;
		private int? _HardwareAccountFK;
		private int? _MaterialAccountFK;
		private int? _OutsideProcessingAccountFK;
		private int? _PurchaseGeneralLedgerAccountFK;
		private int? _RevenueGeneralLedgerAccountFK;
		private int? _SalesTax1AccountFK;
		private int? _SalesTax2AccountFK;
		private int? _SalesTax3AccountFK;
		private int? _SalesTax4AccountFK;
		private int? _StandardAccountFK;
		private int? _UndepositedFundsAccountFK;
		private int? _DepositToAccountFK;
		private int? _RetainedEarningsAccountFK;
		/// <summary>
		/// These seven keys each pair with the EntityRef of the matching type name
		/// (_FiscalCalendar, _Location, _CurrencyCode and so on).
		/// </summary>
		private int? _FiscalCalendarFK;
		private int? _LocationFK;
		private int? _CurrencyCodeFK;
		private int? _SalesTaxRoundingTypeFK;
		private int? _AccountingMethodFK;
		private int? _CalendarPeriodFK;
		private int? _PriceTypeFK;
		/// <summary>
		/// Key into User, paired with _User. The mapped association is called User, and
		/// QuoteDefaultApprovalBy is its readable alias.
		/// </summary>
		private int? _QuoteDefaultApprovalByFK;
		/// <summary>
		/// Four keys into Address, paired in order with _Address, _Address1, _Address2 and
		/// _Address3.
		/// </summary>
		private int? _InvoiceAddressFK;
		private int? _PurchaseOrderAddressFK;
		private int? _RequestForQuoteAddressFK;
		private int? _SalesOrderAddressFK;
		/// <summary>
		/// Two keys into ImportExportScript. The invoice key pairs with _ImportExportScript and the
		/// PO receiving key with _ImportExportScript1.
		/// </summary>
		private int? _InvoiceImportExportScriptFK;
		private int? _POReceivingImportExportScriptFK;
		/// <summary>
		/// Six keys into UnitOfMeasureSet, in the same category order as the calculation types:
		/// Hardware with _UnitOfMeasureSet, through Standard with _UnitOfMeasureSet5.
		/// </summary>
		private int? _HardwareUnitOfMeasureSetFK;
		private int? _KitUnitOfMeasureSetFK;
		private int? _MaterialUnitOfMeasureSetFK;
		private int? _MiscellaneousUnitOfMeasureSetFK;
		private int? _OutsideProcessingUnitOfMeasureSetFK;
		private int? _StandardUnitOfMeasureSetFK;
		/// <summary>
		/// From here down to _CheckTimeClockWithJobClockIn the fields back plain columns with no
		/// related entity. Their setters therefore never throw, and a null in a nullable field is
		/// written as NULL.
		/// </summary>
		private int? _ItemMaximumResultCount;
		private int? _ExtendedAmountDecimalDigits;
		/// <summary>
		/// Non-nullable because its column is Int NOT NULL. A new object carries 0 here and inserts
		/// 0 unless it is set first. The same holds for _QuickBookVersion, for _UseMargin (false)
		/// and for the five non-nullable DecimalDigits fields.
		/// </summary>
		private int _QuickBookRegion;
		/// <summary>
		/// Nullable Bit columns, so each flag has three states: null, false and true. Readers must
		/// choose how to treat null, for example GetValueOrDefault() reads it as false.
		/// </summary>
		private bool? _ShowAllItemsAcrossDivisions;
		private bool? _UseMarkup;
		private bool? _WorkDayFriday;
		private bool? _WorkDayMonday;
		private bool? _WorkDaySaturday;
		private bool? _WorkDaySunday;
		private bool? _WorkDayThursday;
		private bool? _WorkDayTuesday;
		private bool? _WorkDayWednesday;
		private bool? _AutoCloseWorkOrderCompletions;
		private int _QuickBookVersion;
		private bool? _SetupChargeInclusiveOfMinimum;
		private bool? _InventoryItem;
		private bool? _AllocationsNormalIssuingExact;
		private bool? _BackFill;
		private bool? _ChangeExpectedReleaseDate;
		private bool? _ChangePromiseDate;
		private bool? _CopyBOMComments;
		private bool? _CopyBOMPrices;
		private bool? _CopyHeaderComments;
		private bool? _CopyOperationComments;
		private bool? _CopyOutsideProcessingPrices;
		private bool? _CopyWorkCenterComments;
		private bool? _DeleteLocationsZeroInventory;
		private bool? _FigureExactUsingPartSize;
		private bool? _FigureRequirementsExact;
		private bool? _GroupInvoicesByPOs;
		private bool? _KeepWorkCenterCommentsOnReplace;
		private bool? _LORRANIASolutionsAccounting;
		private bool? _NegativeInventory;
		private bool? _OneLineItemPerInvoice;
		private bool? _PartyTaxable;
		private bool? _QuickBooksInvoiceExportGeneralLedgerAccount;
		private bool? _QuoteApprovalRequired;
		private bool? _SelectPartyOnStandardItem;
		private bool? _SmtpEnableSSL;
		private bool? _SmtpRequireAuthentication;
		private bool? _DoNotCreateNewLocationOnPostingPurchaseOrderReceiving;
		private int? _InvoiceMaximumResultCount;
		private int? _PurchaseOrderMaximumResultCount;
		private bool? _PurchaseOrderPromiseDateIsBlank;
		private int? _PurchaseOrderReceiverMaximumResultCount;
		private int? _PurchaseRFQMaximumResultCount;
		private int? _SalesOrderMaximumResultCount;
		private bool? _ShowLandedCost;
		private int? _WorkOrderMaximumResultCount;
		private int? _ExpectReleaseDays;
		/// <summary>
		/// Markup and hours fields map to Decimal(17,5), which allows at most 12 digits before the
		/// point and 5 after it.
		/// </summary>
		private decimal? _HardwareMarkupPercentage;
		private decimal? _MaterialMarkupPercentage;
		private decimal? _OutsideProcessingMarkupPercentage;
		private int? _ProductDays;
		private int? _ProjectedDays;
		private bool? _QuickBooksInvoicesToBePrinted;
		private bool? _RestYearlyAccrualAtHireDate;
		/// <summary>
		/// A plain bool for a Bit NOT NULL column, unlike the bool? flags around it. A new object
		/// starts at false.
		/// </summary>
		private bool _UseMargin;
		/// <summary>
		/// Non-nullable digit counts. _ExtendedAmountDecimalDigits, further up, is the only
		/// nullable one of the DecimalDigits group.
		/// </summary>
		private int _CostDecimalDigits;
		private int? _FridayStartTimeMinutes;
		private int _InventoryQuantityDecimalDigits;
		private int? _MondayStartTimeMinutes;
		private int _PurchaseQuantityDecimalDigits;
		private int _QuantityDecimalDigits;
		private int? _SaturdayStartTimeMinutes;
		private int _SellPriceDecimalDigits;
		private int? _SmtpPort;
		private int? _SundayStartTimeMinutes;
		private int? _ThursdayStartTimeMinutes;
		private int? _TuesdayStartTimeMinutes;
		/// <summary>
		/// The field, its column and its property all spell the name WednesdayStarTimeMinutes,
		/// while the other six days use StartTime. Queries and bindings must use this exact
		/// spelling.
		/// </summary>
		private int? _WednesdayStarTimeMinutes;
		private int? _CheckNumber;
		private int? _DaysValid;
		private bool? _DoNotShowMarkupsOnIndividualBOMItems;
		private decimal? _FridayHours;
		private decimal? _KitMarkupPercentage;
		private decimal? _MiscellaneousMarkupPercentage;
		private decimal? _MondayHours;
		private int? _OnDockDaysHardware;
		private int? _OnDockDaysMaterial;
		private int? _OnDockDaysOutsideProcessing;
		private bool? _QuickBooksIntegrationReceiving;
		private decimal? _SaturdayHours;
		private decimal? _StandardMarkupPercentage;
		private decimal? _SundayHours;
		private decimal? _ThursdayHours;
		private decimal? _TuesdayHours;
		private bool? _UseQuickBookIntegration;
		private decimal? _WednesdayHours;
		/// <summary>
		/// Text settings, each NVarChar(100). The setters do not check length, so a longer value
		/// reaches the database unchanged and is limited there.
		/// </summary>
		private string _SmtpServer;
		private string _SmtpFromEmail;
		private string _SmtpPassword;
		private string _SmtpUserName;
		private string _Delivery;
		private string _FreightOnBoard;
		private string _PrepaidOrCollection;
		private bool? _CheckTimeClockWithJobClockIn;
		/// <summary>
		/// Backing field for the rowversion token described on the LastAccess mapping.
		/// </summary>
		private Binary _LastAccess;
		/// <summary>
		/// Six references to CalculationType, one for each calculation key above. Each EntityRef
		/// holds the related object once it is loaded or assigned. While it holds nothing, the
		/// matching FK setter still accepts direct writes.
		/// </summary>
		private EntityRef<CalculationType> _CalculationType;
		private EntityRef<CalculationType> _CalculationType1;
		private EntityRef<CalculationType> _CalculationType2;
		private EntityRef<CalculationType> _CalculationType3;
		private EntityRef<CalculationType> _CalculationType4;
		private EntityRef<CalculationType> _CalculationType5;
		/// <summary>
		/// Reference behind KitComponentsShowTypeFK.
		/// </summary>
		private EntityRef<KitComponentsShowType> _KitComponentsShowType;
		/// <summary>
		/// Nineteen references to GeneralLedgerAccount. The number suffix is the only link to their
		/// meaning, and each Association attribute below names the FK it uses.
		/// </summary>
		private EntityRef<GeneralLedgerAccount> _GeneralLedgerAccount;
		private EntityRef<GeneralLedgerAccount> _GeneralLedgerAccount1;
		private EntityRef<GeneralLedgerAccount> _GeneralLedgerAccount2;
		private EntityRef<GeneralLedgerAccount> _GeneralLedgerAccount3;
		private EntityRef<GeneralLedgerAccount> _GeneralLedgerAccount4;
		private EntityRef<GeneralLedgerAccount> _GeneralLedgerAccount5;
		private EntityRef<GeneralLedgerAccount> _GeneralLedgerAccount6;
		private EntityRef<GeneralLedgerAccount> _GeneralLedgerAccount7;
		private EntityRef<GeneralLedgerAccount> _GeneralLedgerAccount8;
		private EntityRef<GeneralLedgerAccount> _GeneralLedgerAccount9;
		private EntityRef<GeneralLedgerAccount> _GeneralLedgerAccount10;
		private EntityRef<GeneralLedgerAccount> _GeneralLedgerAccount11;
		private EntityRef<GeneralLedgerAccount> _GeneralLedgerAccount12;
		private EntityRef<GeneralLedgerAccount> _GeneralLedgerAccount13;
		private EntityRef<GeneralLedgerAccount> _GeneralLedgerAccount14;
		private EntityRef<GeneralLedgerAccount> _GeneralLedgerAccount15;
		private EntityRef<GeneralLedgerAccount> _GeneralLedgerAccount16;
		private EntityRef<GeneralLedgerAccount> _GeneralLedgerAccount17;
		private EntityRef<GeneralLedgerAccount> _GeneralLedgerAccount18;
		/// <summary>
		/// Single references behind FiscalCalendarFK, LocationFK, CurrencyCodeFK,
		/// SalesTaxRoundingTypeFK, AccountingMethodFK, CalendarPeriodFK and PriceTypeFK.
		/// </summary>
		private EntityRef<FiscalCalendar> _FiscalCalendar;
		private EntityRef<Location> _Location;
		private EntityRef<CurrencyCode> _CurrencyCode;
		private EntityRef<SalesTaxRoundingType> _SalesTaxRoundingType;
		private EntityRef<AccountingMethod> _AccountingMethod;
		private EntityRef<CalendarPeriod> _CalendarPeriod;
		private EntityRef<PriceType> _PriceType;
		/// <summary>
		/// Reference behind QuoteDefaultApprovalByFK, even though the field is named after the User
		/// type.
		/// </summary>
		private EntityRef<User> _User;
		/// <summary>
		/// References behind the four address keys, in invoice, purchase order, request for quote
		/// and sales order order.
		/// </summary>
		private EntityRef<Address> _Address;
		private EntityRef<Address> _Address1;
		private EntityRef<Address> _Address2;
		private EntityRef<Address> _Address3;
		/// <summary>
		/// References behind InvoiceImportExportScriptFK and POReceivingImportExportScriptFK, in
		/// that order.
		/// </summary>
		private EntityRef<ImportExportScript> _ImportExportScript;
		private EntityRef<ImportExportScript> _ImportExportScript1;
		/// <summary>
		/// References behind the six unit-of-measure-set keys, Hardware first and Standard last.
		/// </summary>
		private EntityRef<UnitOfMeasureSet> _UnitOfMeasureSet;
		private EntityRef<UnitOfMeasureSet> _UnitOfMeasureSet1;
		private EntityRef<UnitOfMeasureSet> _UnitOfMeasureSet2;
		private EntityRef<UnitOfMeasureSet> _UnitOfMeasureSet3;
		private EntityRef<UnitOfMeasureSet> _UnitOfMeasureSet4;
		private EntityRef<UnitOfMeasureSet> _UnitOfMeasureSet5;
		/// <summary>
		/// Reverse side: the Division rows whose DivisionParameterFK equals this object's key.
		/// </summary>
		private EntitySet<Division> _Divisions;

		/// <summary>
		/// Starts every reference empty and builds the one collection with its callbacks. Nothing
		/// is loaded until LINQ to SQL fills the refs when it materializes a row, or until code
		/// assigns them.
		/// </summary>
		public DivisionParameter()
		{
			// Each ref is reset to its default, so HasLoadedOrAssignedValue is false and direct
			// writes to the matching FK properties are accepted until a related object is loaded
			// or assigned.
			_CalculationType = default(EntityRef<CalculationType>);
			_CalculationType1 = default(EntityRef<CalculationType>);
			_CalculationType2 = default(EntityRef<CalculationType>);
			_CalculationType3 = default(EntityRef<CalculationType>);
			_CalculationType4 = default(EntityRef<CalculationType>);
			_CalculationType5 = default(EntityRef<CalculationType>);
			_KitComponentsShowType = default(EntityRef<KitComponentsShowType>);
			_GeneralLedgerAccount = default(EntityRef<GeneralLedgerAccount>);
			_GeneralLedgerAccount1 = default(EntityRef<GeneralLedgerAccount>);
			_GeneralLedgerAccount2 = default(EntityRef<GeneralLedgerAccount>);
			_GeneralLedgerAccount3 = default(EntityRef<GeneralLedgerAccount>);
			_GeneralLedgerAccount4 = default(EntityRef<GeneralLedgerAccount>);
			_GeneralLedgerAccount5 = default(EntityRef<GeneralLedgerAccount>);
			_GeneralLedgerAccount6 = default(EntityRef<GeneralLedgerAccount>);
			_GeneralLedgerAccount7 = default(EntityRef<GeneralLedgerAccount>);
			_GeneralLedgerAccount8 = default(EntityRef<GeneralLedgerAccount>);
			_GeneralLedgerAccount9 = default(EntityRef<GeneralLedgerAccount>);
			_GeneralLedgerAccount10 = default(EntityRef<GeneralLedgerAccount>);
			_GeneralLedgerAccount11 = default(EntityRef<GeneralLedgerAccount>);
			_GeneralLedgerAccount12 = default(EntityRef<GeneralLedgerAccount>);
			_GeneralLedgerAccount13 = default(EntityRef<GeneralLedgerAccount>);
			_GeneralLedgerAccount14 = default(EntityRef<GeneralLedgerAccount>);
			_GeneralLedgerAccount15 = default(EntityRef<GeneralLedgerAccount>);
			_GeneralLedgerAccount16 = default(EntityRef<GeneralLedgerAccount>);
			_GeneralLedgerAccount17 = default(EntityRef<GeneralLedgerAccount>);
			_GeneralLedgerAccount18 = default(EntityRef<GeneralLedgerAccount>);
			_FiscalCalendar = default(EntityRef<FiscalCalendar>);
			_Location = default(EntityRef<Location>);
			_CurrencyCode = default(EntityRef<CurrencyCode>);
			_SalesTaxRoundingType = default(EntityRef<SalesTaxRoundingType>);
			_AccountingMethod = default(EntityRef<AccountingMethod>);
			_CalendarPeriod = default(EntityRef<CalendarPeriod>);
			_PriceType = default(EntityRef<PriceType>);
			_User = default(EntityRef<User>);
			_Address = default(EntityRef<Address>);
			_Address1 = default(EntityRef<Address>);
			_Address2 = default(EntityRef<Address>);
			_Address3 = default(EntityRef<Address>);
			_ImportExportScript = default(EntityRef<ImportExportScript>);
			_ImportExportScript1 = default(EntityRef<ImportExportScript>);
			_UnitOfMeasureSet = default(EntityRef<UnitOfMeasureSet>);
			_UnitOfMeasureSet1 = default(EntityRef<UnitOfMeasureSet>);
			_UnitOfMeasureSet2 = default(EntityRef<UnitOfMeasureSet>);
			_UnitOfMeasureSet3 = default(EntityRef<UnitOfMeasureSet>);
			_UnitOfMeasureSet4 = default(EntityRef<UnitOfMeasureSet>);
			_UnitOfMeasureSet5 = default(EntityRef<UnitOfMeasureSet>);
			// The callbacks keep each Division's DivisionParameter in step with membership of this
			// set. The set is created once and kept, because the Divisions setter copies into it.
			_Divisions = new EntitySet<Division>(new Action<Division>(attach_Divisions), new Action<Division>(detach_Divisions));
		}

		/// <summary>
		/// Identity key. It is excluded from INSERT, read back by AutoSync.OnInsert, and left out
		/// of the concurrency check.
		/// </summary>
		[Column(Storage = "_DivisionParameterPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int DivisionParameterPK
		{
			get { return _DivisionParameterPK; }
			set { if (_DivisionParameterPK != value) { SendPropertyChanging(); _DivisionParameterPK = value; SendPropertyChanged("DivisionParameterPK"); } }
		}

		/// <summary>
		/// Key of the hardware CalculationType row. _CalculationType guards it, and the
		/// CalculationType association (alias HardwareCalculation) writes its field directly.
		/// </summary>
		[Column(Storage = "_HardwareCalculationTypeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? HardwareCalculationTypeFK
		{
			get { return _HardwareCalculationTypeFK; }
			// An equal value, including null to null, returns without events. A different value
			// throws ForeignKeyReferenceAlreadyHasValueException once _CalculationType has been
			// loaded or assigned, so the key and the object cannot disagree. For example, with
			// CalculationType loaded as the row keyed 3, writing 5 here throws, and the change
			// must go through CalculationType instead.
			set { if (_HardwareCalculationTypeFK != value) { if (_CalculationType.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _HardwareCalculationTypeFK = value; SendPropertyChanged("HardwareCalculationTypeFK"); } }
		}

		/// <summary>
		/// Kit calculation key, guarded by _CalculationType1. CalculationType1 and its alias
		/// KitCalculation write the field without raising a KitCalculationTypeFK notification.
		/// </summary>
		[Column(Storage = "_KitCalculationTypeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? KitCalculationTypeFK
		{
			get { return _KitCalculationTypeFK; }
			set { if (_KitCalculationTypeFK != value) { if (_CalculationType1.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _KitCalculationTypeFK = value; SendPropertyChanged("KitCalculationTypeFK"); } }
		}

		/// <summary>
		/// Material calculation key. Once CalculationType2 (alias MaterialCalculation) has been
		/// read while attached, or has been assigned, writes here throw unless they equal the
		/// current value.
		/// </summary>
		[Column(Storage = "_MaterialCalculationTypeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? MaterialCalculationTypeFK
		{
			get { return _MaterialCalculationTypeFK; }
			set { if (_MaterialCalculationTypeFK != value) { if (_CalculationType2.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _MaterialCalculationTypeFK = value; SendPropertyChanged("MaterialCalculationTypeFK"); } }
		}

		/// <summary>
		/// Miscellaneous calculation key, paired with _CalculationType3 and the CalculationType3
		/// association, alias MiscellaneousCalculation.
		/// </summary>
		[Column(Storage = "_MiscellaneousCalculationTypeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? MiscellaneousCalculationTypeFK
		{
			get { return _MiscellaneousCalculationTypeFK; }
			set { if (_MiscellaneousCalculationTypeFK != value) { if (_CalculationType3.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _MiscellaneousCalculationTypeFK = value; SendPropertyChanged("MiscellaneousCalculationTypeFK"); } }
		}

		/// <summary>
		/// Outside processing calculation key, paired with _CalculationType4. CalculationType4 and
		/// OutsideProcessingCalculation are the route once that ref holds a value.
		/// </summary>
		[Column(Storage = "_OutsideProcessingCalculationTypeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? OutsideProcessingCalculationTypeFK
		{
			get { return _OutsideProcessingCalculationTypeFK; }
			set { if (_OutsideProcessingCalculationTypeFK != value) { if (_CalculationType4.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _OutsideProcessingCalculationTypeFK = value; SendPropertyChanged("OutsideProcessingCalculationTypeFK"); } }
		}

		/// <summary>
		/// Standard calculation key, the last of the six, paired with _CalculationType5 and the
		/// StandardCalculation alias.
		/// </summary>
		[Column(Storage = "_StandardCalculationTypeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? StandardCalculationTypeFK
		{
			get { return _StandardCalculationTypeFK; }
			set { if (_StandardCalculationTypeFK != value) { if (_CalculationType5.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _StandardCalculationTypeFK = value; SendPropertyChanged("StandardCalculationTypeFK"); } }
		}

		/// <summary>
		/// KitComponentsShowType key. It has no alias, because its association already carries the
		/// type's name.
		/// </summary>
		[Column(Storage = "_KitComponentsShowTypeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? KitComponentsShowTypeFK
		{
			get { return _KitComponentsShowTypeFK; }
			set { if (_KitComponentsShowTypeFK != value) { if (_KitComponentsShowType.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _KitComponentsShowTypeFK = value; SendPropertyChanged("KitComponentsShowTypeFK"); } }
		}

		/// <summary>
		/// Accounts payable key, guarded by _GeneralLedgerAccount. On a new object, setting it to
		/// 12 before touching GeneralLedgerAccount succeeds. After GeneralLedgerAccount or
		/// AccountsPayableAccount has been assigned, the same write throws.
		/// </summary>
		[Column(Storage = "_AccountsPayableAccountFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? AccountsPayableAccountFK
		{
			get { return _AccountsPayableAccountFK; }
			set { if (_AccountsPayableAccountFK != value) { if (_GeneralLedgerAccount.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _AccountsPayableAccountFK = value; SendPropertyChanged("AccountsPayableAccountFK"); } }
		}

		/// <summary>
		/// Accounts receivable trade key, guarded by _GeneralLedgerAccount1 and written by
		/// GeneralLedgerAccount1, alias AccountsReceivableTradeAccount.
		/// </summary>
		[Column(Storage = "_AccountsReceivableTradeAccountFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? AccountsReceivableTradeAccountFK
		{
			get { return _AccountsReceivableTradeAccountFK; }
			set { if (_AccountsReceivableTradeAccountFK != value) { if (_GeneralLedgerAccount1.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _AccountsReceivableTradeAccountFK = value; SendPropertyChanged("AccountsReceivableTradeAccountFK"); } }
		}

		/// <summary>
		/// Cash account key, paired with _GeneralLedgerAccount2, alias CashAccount.
		/// </summary>
		[Column(Storage = "_CashAccountFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? CashAccountFK
		{
			get { return _CashAccountFK; }
			set { if (_CashAccountFK != value) { if (_GeneralLedgerAccount2.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _CashAccountFK = value; SendPropertyChanged("CashAccountFK"); } }
		}

		/// <summary>
		/// Commission accrued key, paired with _GeneralLedgerAccount3, alias
		/// CommissionAccruedAccount.
		/// </summary>
		[Column(Storage = "_CommissionAccruedAccountFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? CommissionAccruedAccountFK
		{
			get { return _CommissionAccruedAccountFK; }
			set { if (_CommissionAccruedAccountFK != value) { if (_GeneralLedgerAccount3.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _CommissionAccruedAccountFK = value; SendPropertyChanged("CommissionAccruedAccountFK"); } }
		}

		/// <summary>
		/// Commission expense key, paired with _GeneralLedgerAccount4, alias
		/// CommissionExpenseAccount.
		/// </summary>
		[Column(Storage = "_CommissionExpenseAccountFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? CommissionExpenseAccountFK
		{
			get { return _CommissionExpenseAccountFK; }
			set { if (_CommissionExpenseAccountFK != value) { if (_GeneralLedgerAccount4.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _CommissionExpenseAccountFK = value; SendPropertyChanged("CommissionExpenseAccountFK"); } }
		}

		/// <summary>
		/// Freight key, paired with _GeneralLedgerAccount5, alias FreightAccount.
		/// </summary>
		[Column(Storage = "_FreightAccountFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? FreightAccountFK
		{
			get { return _FreightAccountFK; }
			set { if (_FreightAccountFK != value) { if (_GeneralLedgerAccount5.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _FreightAccountFK = value; SendPropertyChanged("FreightAccountFK"); } }
		}

		/// <summary>
		/// Hardware account key, paired with _GeneralLedgerAccount6, alias HardwareAccount.
		/// </summary>
		[Column(Storage = "_HardwareAccountFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? HardwareAccountFK
		{
			get { return _HardwareAccountFK; }
			set { if (_HardwareAccountFK != value) { if (_GeneralLedgerAccount6.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _HardwareAccountFK = value; SendPropertyChanged("HardwareAccountFK"); } }
		}

		/// <summary>
		/// Material account key, paired with _GeneralLedgerAccount7, alias MaterialAccount.
		/// </summary>
		[Column(Storage = "_MaterialAccountFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? MaterialAccountFK
		{
			get { return _MaterialAccountFK; }
			set { if (_MaterialAccountFK != value) { if (_GeneralLedgerAccount7.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _MaterialAccountFK = value; SendPropertyChanged("MaterialAccountFK"); } }
		}

		/// <summary>
		/// Outside processing account key, paired with _GeneralLedgerAccount8, alias
		/// OutsideProcessingAccount.
		/// </summary>
		[Column(Storage = "_OutsideProcessingAccountFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? OutsideProcessingAccountFK
		{
			get { return _OutsideProcessingAccountFK; }
			set { if (_OutsideProcessingAccountFK != value) { if (_GeneralLedgerAccount8.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _OutsideProcessingAccountFK = value; SendPropertyChanged("OutsideProcessingAccountFK"); } }
		}

		/// <summary>
		/// Purchase ledger key, paired with _GeneralLedgerAccount9, alias
		/// PurchaseGeneralLedgerAccount.
		/// </summary>
		[Column(Storage = "_PurchaseGeneralLedgerAccountFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? PurchaseGeneralLedgerAccountFK
		{
			get { return _PurchaseGeneralLedgerAccountFK; }
			set { if (_PurchaseGeneralLedgerAccountFK != value) { if (_GeneralLedgerAccount9.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _PurchaseGeneralLedgerAccountFK = value; SendPropertyChanged("PurchaseGeneralLedgerAccountFK"); } }
		}

		/// <summary>
		/// Revenue ledger key, paired with _GeneralLedgerAccount10, alias
		/// RevenueGeneralLedgerAccount.
		/// </summary>
		[Column(Storage = "_RevenueGeneralLedgerAccountFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? RevenueGeneralLedgerAccountFK
		{
			get { return _RevenueGeneralLedgerAccountFK; }
			set { if (_RevenueGeneralLedgerAccountFK != value) { if (_GeneralLedgerAccount10.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _RevenueGeneralLedgerAccountFK = value; SendPropertyChanged("RevenueGeneralLedgerAccountFK"); } }
		}

		/// <summary>
		/// First of four sales-tax keys, paired with _GeneralLedgerAccount11. The next three use
		/// refs 12, 13 and 14 in order.
		/// </summary>
		[Column(Storage = "_SalesTax1AccountFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? SalesTax1AccountFK
		{
			get { return _SalesTax1AccountFK; }
			set { if (_SalesTax1AccountFK != value) { if (_GeneralLedgerAccount11.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _SalesTax1AccountFK = value; SendPropertyChanged("SalesTax1AccountFK"); } }
		}

		/// <summary>
		/// Second sales-tax key, paired with _GeneralLedgerAccount12, alias SalesTax2Account.
		/// </summary>
		[Column(Storage = "_SalesTax2AccountFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? SalesTax2AccountFK
		{
			get { return _SalesTax2AccountFK; }
			set { if (_SalesTax2AccountFK != value) { if (_GeneralLedgerAccount12.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _SalesTax2AccountFK = value; SendPropertyChanged("SalesTax2AccountFK"); } }
		}

		/// <summary>
		/// Third sales-tax key, paired with _GeneralLedgerAccount13, alias SalesTax3Account.
		/// </summary>
		[Column(Storage = "_SalesTax3AccountFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? SalesTax3AccountFK
		{
			get { return _SalesTax3AccountFK; }
			set { if (_SalesTax3AccountFK != value) { if (_GeneralLedgerAccount13.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _SalesTax3AccountFK = value; SendPropertyChanged("SalesTax3AccountFK"); } }
		}

		/// <summary>
		/// Fourth sales-tax key, paired with _GeneralLedgerAccount14, alias SalesTax4Account.
		/// </summary>
		[Column(Storage = "_SalesTax4AccountFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? SalesTax4AccountFK
		{
			get { return _SalesTax4AccountFK; }
			set { if (_SalesTax4AccountFK != value) { if (_GeneralLedgerAccount14.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _SalesTax4AccountFK = value; SendPropertyChanged("SalesTax4AccountFK"); } }
		}

		/// <summary>
		/// Standard account key, paired with _GeneralLedgerAccount15, alias StandardAccount.
		/// </summary>
		[Column(Storage = "_StandardAccountFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? StandardAccountFK
		{
			get { return _StandardAccountFK; }
			set { if (_StandardAccountFK != value) { if (_GeneralLedgerAccount15.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _StandardAccountFK = value; SendPropertyChanged("StandardAccountFK"); } }
		}

		/// <summary>
		/// Undeposited funds key, paired with _GeneralLedgerAccount16, alias
		/// UndepositedFundsAccount.
		/// </summary>
		[Column(Storage = "_UndepositedFundsAccountFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? UndepositedFundsAccountFK
		{
			get { return _UndepositedFundsAccountFK; }
			set { if (_UndepositedFundsAccountFK != value) { if (_GeneralLedgerAccount16.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _UndepositedFundsAccountFK = value; SendPropertyChanged("UndepositedFundsAccountFK"); } }
		}

		/// <summary>
		/// Deposit-to key, paired with _GeneralLedgerAccount17, alias DepositToAccount.
		/// </summary>
		[Column(Storage = "_DepositToAccountFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? DepositToAccountFK
		{
			get { return _DepositToAccountFK; }
			set { if (_DepositToAccountFK != value) { if (_GeneralLedgerAccount17.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _DepositToAccountFK = value; SendPropertyChanged("DepositToAccountFK"); } }
		}

		/// <summary>
		/// Retained earnings key, the last ledger key, paired with _GeneralLedgerAccount18, alias
		/// RetainedEarningsAccount.
		/// </summary>
		[Column(Storage = "_RetainedEarningsAccountFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? RetainedEarningsAccountFK
		{
			get { return _RetainedEarningsAccountFK; }
			set { if (_RetainedEarningsAccountFK != value) { if (_GeneralLedgerAccount18.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _RetainedEarningsAccountFK = value; SendPropertyChanged("RetainedEarningsAccountFK"); } }
		}

		/// <summary>
		/// Fiscal calendar key, guarded by _FiscalCalendar and written by the FiscalCalendar
		/// association.
		/// </summary>
		[Column(Storage = "_FiscalCalendarFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? FiscalCalendarFK
		{
			get { return _FiscalCalendarFK; }
			set { if (_FiscalCalendarFK != value) { if (_FiscalCalendar.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _FiscalCalendarFK = value; SendPropertyChanged("FiscalCalendarFK"); } }
		}

		/// <summary>
		/// Location key, guarded by _Location and written by the Location association.
		/// </summary>
		[Column(Storage = "_LocationFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? LocationFK
		{
			get { return _LocationFK; }
			set { if (_LocationFK != value) { if (_Location.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _LocationFK = value; SendPropertyChanged("LocationFK"); } }
		}

		/// <summary>
		/// Currency key, guarded by _CurrencyCode. Its association updates this side only, as noted
		/// on that association.
		/// </summary>
		[Column(Storage = "_CurrencyCodeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? CurrencyCodeFK
		{
			get { return _CurrencyCodeFK; }
			set { if (_CurrencyCodeFK != value) { if (_CurrencyCode.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _CurrencyCodeFK = value; SendPropertyChanged("CurrencyCodeFK"); } }
		}

		/// <summary>
		/// Sales tax rounding type key, guarded by _SalesTaxRoundingType.
		/// </summary>
		[Column(Storage = "_SalesTaxRoundingTypeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? SalesTaxRoundingTypeFK
		{
			get { return _SalesTaxRoundingTypeFK; }
			set { if (_SalesTaxRoundingTypeFK != value) { if (_SalesTaxRoundingType.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _SalesTaxRoundingTypeFK = value; SendPropertyChanged("SalesTaxRoundingTypeFK"); } }
		}

		/// <summary>
		/// Accounting method key, guarded by _AccountingMethod.
		/// </summary>
		[Column(Storage = "_AccountingMethodFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? AccountingMethodFK
		{
			get { return _AccountingMethodFK; }
			set { if (_AccountingMethodFK != value) { if (_AccountingMethod.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _AccountingMethodFK = value; SendPropertyChanged("AccountingMethodFK"); } }
		}

		/// <summary>
		/// Calendar period key, guarded by _CalendarPeriod. The association matches it against
		/// CalenderPeriodPK, spelled as in the mapping.
		/// </summary>
		[Column(Storage = "_CalendarPeriodFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? CalendarPeriodFK
		{
			get { return _CalendarPeriodFK; }
			set { if (_CalendarPeriodFK != value) { if (_CalendarPeriod.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _CalendarPeriodFK = value; SendPropertyChanged("CalendarPeriodFK"); } }
		}

		/// <summary>
		/// Price type key, guarded by _PriceType.
		/// </summary>
		[Column(Storage = "_PriceTypeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? PriceTypeFK
		{
			get { return _PriceTypeFK; }
			set { if (_PriceTypeFK != value) { if (_PriceType.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _PriceTypeFK = value; SendPropertyChanged("PriceTypeFK"); } }
		}

		/// <summary>
		/// Key of the quote default approval User, guarded by _User and written by the User
		/// association or its alias QuoteDefaultApprovalBy.
		/// </summary>
		[Column(Storage = "_QuoteDefaultApprovalByFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? QuoteDefaultApprovalByFK
		{
			get { return _QuoteDefaultApprovalByFK; }
			set { if (_QuoteDefaultApprovalByFK != value) { if (_User.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _QuoteDefaultApprovalByFK = value; SendPropertyChanged("QuoteDefaultApprovalByFK"); } }
		}

		/// <summary>
		/// Invoice address key, guarded by _Address. It is written through Address or
		/// InvoiceAddress once that ref holds a value.
		/// </summary>
		[Column(Storage = "_InvoiceAddressFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? InvoiceAddressFK
		{
			get { return _InvoiceAddressFK; }
			set { if (_InvoiceAddressFK != value) { if (_Address.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _InvoiceAddressFK = value; SendPropertyChanged("InvoiceAddressFK"); } }
		}

		/// <summary>
		/// Purchase order address key, guarded by _Address1, alias PurchaseOrderAddress.
		/// </summary>
		[Column(Storage = "_PurchaseOrderAddressFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? PurchaseOrderAddressFK
		{
			get { return _PurchaseOrderAddressFK; }
			set { if (_PurchaseOrderAddressFK != value) { if (_Address1.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _PurchaseOrderAddressFK = value; SendPropertyChanged("PurchaseOrderAddressFK"); } }
		}

		/// <summary>
		/// Request for quote address key, guarded by _Address2, alias RequestForQuoteAddress.
		/// </summary>
		[Column(Storage = "_RequestForQuoteAddressFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? RequestForQuoteAddressFK
		{
			get { return _RequestForQuoteAddressFK; }
			set { if (_RequestForQuoteAddressFK != value) { if (_Address2.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _RequestForQuoteAddressFK = value; SendPropertyChanged("RequestForQuoteAddressFK"); } }
		}

		/// <summary>
		/// Sales order address key, guarded by _Address3, alias SalesOrderAddress.
		/// </summary>
		[Column(Storage = "_SalesOrderAddressFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? SalesOrderAddressFK
		{
			get { return _SalesOrderAddressFK; }
			set { if (_SalesOrderAddressFK != value) { if (_Address3.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _SalesOrderAddressFK = value; SendPropertyChanged("SalesOrderAddressFK"); } }
		}

		/// <summary>
		/// Invoice import/export script key, guarded by _ImportExportScript and aliased as
		/// InvoivceImportExportScript.
		/// </summary>
		[Column(Storage = "_InvoiceImportExportScriptFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? InvoiceImportExportScriptFK
		{
			get { return _InvoiceImportExportScriptFK; }
			set { if (_InvoiceImportExportScriptFK != value) { if (_ImportExportScript.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _InvoiceImportExportScriptFK = value; SendPropertyChanged("InvoiceImportExportScriptFK"); } }
		}

		/// <summary>
		/// PO receiving import/export script key, guarded by _ImportExportScript1 and aliased as
		/// POReceiveingImportExportScript.
		/// </summary>
		[Column(Storage = "_POReceivingImportExportScriptFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? POReceivingImportExportScriptFK
		{
			get { return _POReceivingImportExportScriptFK; }
			set { if (_POReceivingImportExportScriptFK != value) { if (_ImportExportScript1.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _POReceivingImportExportScriptFK = value; SendPropertyChanged("POReceivingImportExportScriptFK"); } }
		}

		/// <summary>
		/// Hardware unit-of-measure set key, guarded by _UnitOfMeasureSet, alias
		/// HardwareUnitOfMeasureSet.
		/// </summary>
		[Column(Storage = "_HardwareUnitOfMeasureSetFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? HardwareUnitOfMeasureSetFK
		{
			get { return _HardwareUnitOfMeasureSetFK; }
			set { if (_HardwareUnitOfMeasureSetFK != value) { if (_UnitOfMeasureSet.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _HardwareUnitOfMeasureSetFK = value; SendPropertyChanged("HardwareUnitOfMeasureSetFK"); } }
		}

		/// <summary>
		/// Kit unit-of-measure set key, guarded by _UnitOfMeasureSet1.
		/// </summary>
		[Column(Storage = "_KitUnitOfMeasureSetFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? KitUnitOfMeasureSetFK
		{
			get { return _KitUnitOfMeasureSetFK; }
			set { if (_KitUnitOfMeasureSetFK != value) { if (_UnitOfMeasureSet1.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _KitUnitOfMeasureSetFK = value; SendPropertyChanged("KitUnitOfMeasureSetFK"); } }
		}

		/// <summary>
		/// Material unit-of-measure set key, guarded by _UnitOfMeasureSet2.
		/// </summary>
		[Column(Storage = "_MaterialUnitOfMeasureSetFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? MaterialUnitOfMeasureSetFK
		{
			get { return _MaterialUnitOfMeasureSetFK; }
			set { if (_MaterialUnitOfMeasureSetFK != value) { if (_UnitOfMeasureSet2.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _MaterialUnitOfMeasureSetFK = value; SendPropertyChanged("MaterialUnitOfMeasureSetFK"); } }
		}

		/// <summary>
		/// Miscellaneous unit-of-measure set key, guarded by _UnitOfMeasureSet3.
		/// </summary>
		[Column(Storage = "_MiscellaneousUnitOfMeasureSetFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? MiscellaneousUnitOfMeasureSetFK
		{
			get { return _MiscellaneousUnitOfMeasureSetFK; }
			set { if (_MiscellaneousUnitOfMeasureSetFK != value) { if (_UnitOfMeasureSet3.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _MiscellaneousUnitOfMeasureSetFK = value; SendPropertyChanged("MiscellaneousUnitOfMeasureSetFK"); } }
		}

		/// <summary>
		/// Outside processing unit-of-measure set key, guarded by _UnitOfMeasureSet4.
		/// </summary>
		[Column(Storage = "_OutsideProcessingUnitOfMeasureSetFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? OutsideProcessingUnitOfMeasureSetFK
		{
			get { return _OutsideProcessingUnitOfMeasureSetFK; }
			set { if (_OutsideProcessingUnitOfMeasureSetFK != value) { if (_UnitOfMeasureSet4.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _OutsideProcessingUnitOfMeasureSetFK = value; SendPropertyChanged("OutsideProcessingUnitOfMeasureSetFK"); } }
		}

		/// <summary>
		/// Standard unit-of-measure set key, guarded by _UnitOfMeasureSet5. This is the last
		/// guarded column, and the properties below it only compare and notify.
		/// </summary>
		[Column(Storage = "_StandardUnitOfMeasureSetFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? StandardUnitOfMeasureSetFK
		{
			get { return _StandardUnitOfMeasureSetFK; }
			set { if (_StandardUnitOfMeasureSetFK != value) { if (_UnitOfMeasureSet5.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _StandardUnitOfMeasureSetFK = value; SendPropertyChanged("StandardUnitOfMeasureSetFK"); } }
		}

		/// <summary>
		/// A plain nullable Int with no range check, so zero or negative counts are stored as
		/// given.
		/// </summary>
		[Column(Storage = "_ItemMaximumResultCount", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? ItemMaximumResultCount
		{
			get { return _ItemMaximumResultCount; }
			// The int? comparison is lifted: null to null counts as equal and raises nothing,
			// while null to 0 counts as a change and raises both events.
			set { if (_ItemMaximumResultCount != value) { SendPropertyChanging(); _ItemMaximumResultCount = value; SendPropertyChanged("ItemMaximumResultCount"); } }
		}

		/// <summary>
		/// The only nullable DecimalDigits column. Null and 0 are distinct values here.
		/// </summary>
		[Column(Storage = "_ExtendedAmountDecimalDigits", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? ExtendedAmountDecimalDigits
		{
			get { return _ExtendedAmountDecimalDigits; }
			set { if (_ExtendedAmountDecimalDigits != value) { SendPropertyChanging(); _ExtendedAmountDecimalDigits = value; SendPropertyChanged("ExtendedAmountDecimalDigits"); } }
		}

		/// <summary>
		/// Int NOT NULL mapped with CanBeNull = false. A new object inserts 0 unless a value is set
		/// first.
		/// </summary>
		[Column(Storage = "_QuickBookRegion", DbType = "Int NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public int QuickBookRegion
		{
			get { return _QuickBookRegion; }
			set { if (_QuickBookRegion != value) { SendPropertyChanging(); _QuickBookRegion = value; SendPropertyChanged("QuickBookRegion"); } }
		}

		/// <summary>
		/// A nullable Bit. Moving from null to false counts as a change, so both notifications fire
		/// even though neither value is true.
		/// </summary>
		[Column(Storage = "_ShowAllItemsAcrossDivisions", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? ShowAllItemsAcrossDivisions
		{
			get { return _ShowAllItemsAcrossDivisions; }
			set { if (_ShowAllItemsAcrossDivisions != value) { SendPropertyChanging(); _ShowAllItemsAcrossDivisions = value; SendPropertyChanged("ShowAllItemsAcrossDivisions"); } }
		}

		[Column(Storage = "_UseMarkup", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? UseMarkup
		{
			get { return _UseMarkup; }
			set { if (_UseMarkup != value) { SendPropertyChanging(); _UseMarkup = value; SendPropertyChanged("UseMarkup"); } }
		}

		/// <summary>
		/// The seven WorkDay flags are independent columns. Nothing in this class ties them to the
		/// day's hours or start-minute values.
		/// </summary>
		[Column(Storage = "_WorkDayFriday", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? WorkDayFriday
		{
			get { return _WorkDayFriday; }
			set { if (_WorkDayFriday != value) { SendPropertyChanging(); _WorkDayFriday = value; SendPropertyChanged("WorkDayFriday"); } }
		}

		[Column(Storage = "_WorkDayMonday", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? WorkDayMonday
		{
			get { return _WorkDayMonday; }
			set { if (_WorkDayMonday != value) { SendPropertyChanging(); _WorkDayMonday = value; SendPropertyChanged("WorkDayMonday"); } }
		}

		[Column(Storage = "_WorkDaySaturday", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? WorkDaySaturday
		{
			get { return _WorkDaySaturday; }
			set { if (_WorkDaySaturday != value) { SendPropertyChanging(); _WorkDaySaturday = value; SendPropertyChanged("WorkDaySaturday"); } }
		}

		[Column(Storage = "_WorkDaySunday", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? WorkDaySunday
		{
			get { return _WorkDaySunday; }
			set { if (_WorkDaySunday != value) { SendPropertyChanging(); _WorkDaySunday = value; SendPropertyChanged("WorkDaySunday"); } }
		}

		[Column(Storage = "_WorkDayThursday", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? WorkDayThursday
		{
			get { return _WorkDayThursday; }
			set { if (_WorkDayThursday != value) { SendPropertyChanging(); _WorkDayThursday = value; SendPropertyChanged("WorkDayThursday"); } }
		}

		[Column(Storage = "_WorkDayTuesday", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? WorkDayTuesday
		{
			get { return _WorkDayTuesday; }
			set { if (_WorkDayTuesday != value) { SendPropertyChanging(); _WorkDayTuesday = value; SendPropertyChanged("WorkDayTuesday"); } }
		}

		[Column(Storage = "_WorkDayWednesday", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? WorkDayWednesday
		{
			get { return _WorkDayWednesday; }
			set { if (_WorkDayWednesday != value) { SendPropertyChanging(); _WorkDayWednesday = value; SendPropertyChanged("WorkDayWednesday"); } }
		}

		[Column(Storage = "_AutoCloseWorkOrderCompletions", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? AutoCloseWorkOrderCompletions
		{
			get { return _AutoCloseWorkOrderCompletions; }
			set { if (_AutoCloseWorkOrderCompletions != value) { SendPropertyChanging(); _AutoCloseWorkOrderCompletions = value; SendPropertyChanged("AutoCloseWorkOrderCompletions"); } }
		}

		/// <summary>
		/// Also Int NOT NULL, so the same rule applies: 0 on a new object until set.
		/// </summary>
		[Column(Storage = "_QuickBookVersion", DbType = "Int NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public int QuickBookVersion
		{
			get { return _QuickBookVersion; }
			set { if (_QuickBookVersion != value) { SendPropertyChanging(); _QuickBookVersion = value; SendPropertyChanged("QuickBookVersion"); } }
		}

		[Column(Storage = "_SetupChargeInclusiveOfMinimum", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? SetupChargeInclusiveOfMinimum
		{
			get { return _SetupChargeInclusiveOfMinimum; }
			set { if (_SetupChargeInclusiveOfMinimum != value) { SendPropertyChanging(); _SetupChargeInclusiveOfMinimum = value; SendPropertyChanged("SetupChargeInclusiveOfMinimum"); } }
		}

		[Column(Storage = "_InventoryItem", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? InventoryItem
		{
			get { return _InventoryItem; }
			set { if (_InventoryItem != value) { SendPropertyChanging(); _InventoryItem = value; SendPropertyChanged("InventoryItem"); } }
		}

		[Column(Storage = "_AllocationsNormalIssuingExact", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? AllocationsNormalIssuingExact
		{
			get { return _AllocationsNormalIssuingExact; }
			set { if (_AllocationsNormalIssuingExact != value) { SendPropertyChanging(); _AllocationsNormalIssuingExact = value; SendPropertyChanged("AllocationsNormalIssuingExact"); } }
		}

		/// <summary>
		/// A nullable Bit like the other flags. The setter raises events only on an actual change
		/// among null, false and true.
		/// </summary>
		[Column(Storage = "_BackFill", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? BackFill
		{
			get { return _BackFill; }
			set { if (_BackFill != value) { SendPropertyChanging(); _BackFill = value; SendPropertyChanged("BackFill"); } }
		}

		[Column(Storage = "_ChangeExpectedReleaseDate", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? ChangeExpectedReleaseDate
		{
			get { return _ChangeExpectedReleaseDate; }
			set { if (_ChangeExpectedReleaseDate != value) { SendPropertyChanging(); _ChangeExpectedReleaseDate = value; SendPropertyChanged("ChangeExpectedReleaseDate"); } }
		}

		[Column(Storage = "_ChangePromiseDate", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? ChangePromiseDate
		{
			get { return _ChangePromiseDate; }
			set { if (_ChangePromiseDate != value) { SendPropertyChanging(); _ChangePromiseDate = value; SendPropertyChanged("ChangePromiseDate"); } }
		}

		[Column(Storage = "_CopyBOMComments", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? CopyBOMComments
		{
			get { return _CopyBOMComments; }
			set { if (_CopyBOMComments != value) { SendPropertyChanging(); _CopyBOMComments = value; SendPropertyChanged("CopyBOMComments"); } }
		}

		[Column(Storage = "_CopyBOMPrices", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? CopyBOMPrices
		{
			get { return _CopyBOMPrices; }
			set { if (_CopyBOMPrices != value) { SendPropertyChanging(); _CopyBOMPrices = value; SendPropertyChanged("CopyBOMPrices"); } }
		}

		[Column(Storage = "_CopyHeaderComments", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? CopyHeaderComments
		{
			get { return _CopyHeaderComments; }
			set { if (_CopyHeaderComments != value) { SendPropertyChanging(); _CopyHeaderComments = value; SendPropertyChanged("CopyHeaderComments"); } }
		}

		[Column(Storage = "_CopyOperationComments", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? CopyOperationComments
		{
			get { return _CopyOperationComments; }
			set { if (_CopyOperationComments != value) { SendPropertyChanging(); _CopyOperationComments = value; SendPropertyChanged("CopyOperationComments"); } }
		}

		[Column(Storage = "_CopyOutsideProcessingPrices", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? CopyOutsideProcessingPrices
		{
			get { return _CopyOutsideProcessingPrices; }
			set { if (_CopyOutsideProcessingPrices != value) { SendPropertyChanging(); _CopyOutsideProcessingPrices = value; SendPropertyChanged("CopyOutsideProcessingPrices"); } }
		}

		[Column(Storage = "_CopyWorkCenterComments", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? CopyWorkCenterComments
		{
			get { return _CopyWorkCenterComments; }
			set { if (_CopyWorkCenterComments != value) { SendPropertyChanging(); _CopyWorkCenterComments = value; SendPropertyChanged("CopyWorkCenterComments"); } }
		}

		[Column(Storage = "_DeleteLocationsZeroInventory", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? DeleteLocationsZeroInventory
		{
			get { return _DeleteLocationsZeroInventory; }
			set { if (_DeleteLocationsZeroInventory != value) { SendPropertyChanging(); _DeleteLocationsZeroInventory = value; SendPropertyChanged("DeleteLocationsZeroInventory"); } }
		}

		[Column(Storage = "_FigureExactUsingPartSize", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? FigureExactUsingPartSize
		{
			get { return _FigureExactUsingPartSize; }
			set { if (_FigureExactUsingPartSize != value) { SendPropertyChanging(); _FigureExactUsingPartSize = value; SendPropertyChanged("FigureExactUsingPartSize"); } }
		}

		[Column(Storage = "_FigureRequirementsExact", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? FigureRequirementsExact
		{
			get { return _FigureRequirementsExact; }
			set { if (_FigureRequirementsExact != value) { SendPropertyChanging(); _FigureRequirementsExact = value; SendPropertyChanged("FigureRequirementsExact"); } }
		}

		[Column(Storage = "_GroupInvoicesByPOs", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? GroupInvoicesByPOs
		{
			get { return _GroupInvoicesByPOs; }
			set { if (_GroupInvoicesByPOs != value) { SendPropertyChanging(); _GroupInvoicesByPOs = value; SendPropertyChanged("GroupInvoicesByPOs"); } }
		}

		[Column(Storage = "_KeepWorkCenterCommentsOnReplace", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? KeepWorkCenterCommentsOnReplace
		{
			get { return _KeepWorkCenterCommentsOnReplace; }
			set { if (_KeepWorkCenterCommentsOnReplace != value) { SendPropertyChanging(); _KeepWorkCenterCommentsOnReplace = value; SendPropertyChanged("KeepWorkCenterCommentsOnReplace"); } }
		}

		/// <summary>
		/// The flag name is kept exactly as the column spells it.
		/// </summary>
		[Column(Storage = "_LORRANIASolutionsAccounting", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? LORRANIASolutionsAccounting
		{
			get { return _LORRANIASolutionsAccounting; }
			set { if (_LORRANIASolutionsAccounting != value) { SendPropertyChanging(); _LORRANIASolutionsAccounting = value; SendPropertyChanged("LORRANIASolutionsAccounting"); } }
		}

		[Column(Storage = "_NegativeInventory", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? NegativeInventory
		{
			get { return _NegativeInventory; }
			set { if (_NegativeInventory != value) { SendPropertyChanging(); _NegativeInventory = value; SendPropertyChanged("NegativeInventory"); } }
		}

		[Column(Storage = "_OneLineItemPerInvoice", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? OneLineItemPerInvoice
		{
			get { return _OneLineItemPerInvoice; }
			set { if (_OneLineItemPerInvoice != value) { SendPropertyChanging(); _OneLineItemPerInvoice = value; SendPropertyChanged("OneLineItemPerInvoice"); } }
		}

		[Column(Storage = "_PartyTaxable", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? PartyTaxable
		{
			get { return _PartyTaxable; }
			set { if (_PartyTaxable != value) { SendPropertyChanging(); _PartyTaxable = value; SendPropertyChanged("PartyTaxable"); } }
		}

		[Column(Storage = "_QuickBooksInvoiceExportGeneralLedgerAccount", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? QuickBooksInvoiceExportGeneralLedgerAccount
		{
			get { return _QuickBooksInvoiceExportGeneralLedgerAccount; }
			set { if (_QuickBooksInvoiceExportGeneralLedgerAccount != value) { SendPropertyChanging(); _QuickBooksInvoiceExportGeneralLedgerAccount = value; SendPropertyChanged("QuickBooksInvoiceExportGeneralLedgerAccount"); } }
		}

		[Column(Storage = "_QuoteApprovalRequired", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? QuoteApprovalRequired
		{
			get { return _QuoteApprovalRequired; }
			set { if (_QuoteApprovalRequired != value) { SendPropertyChanging(); _QuoteApprovalRequired = value; SendPropertyChanged("QuoteApprovalRequired"); } }
		}

		[Column(Storage = "_SelectPartyOnStandardItem", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? SelectPartyOnStandardItem
		{
			get { return _SelectPartyOnStandardItem; }
			set { if (_SelectPartyOnStandardItem != value) { SendPropertyChanging(); _SelectPartyOnStandardItem = value; SendPropertyChanged("SelectPartyOnStandardItem"); } }
		}

		/// <summary>
		/// The SMTP flags, strings and port are only stored here. No member of this class reads
		/// them.
		/// </summary>
		[Column(Storage = "_SmtpEnableSSL", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? SmtpEnableSSL
		{
			get { return _SmtpEnableSSL; }
			set { if (_SmtpEnableSSL != value) { SendPropertyChanging(); _SmtpEnableSSL = value; SendPropertyChanged("SmtpEnableSSL"); } }
		}

		[Column(Storage = "_SmtpRequireAuthentication", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? SmtpRequireAuthentication
		{
			get { return _SmtpRequireAuthentication; }
			set { if (_SmtpRequireAuthentication != value) { SendPropertyChanging(); _SmtpRequireAuthentication = value; SendPropertyChanged("SmtpRequireAuthentication"); } }
		}

		[Column(Storage = "_DoNotCreateNewLocationOnPostingPurchaseOrderReceiving", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? DoNotCreateNewLocationOnPostingPurchaseOrderReceiving
		{
			get { return _DoNotCreateNewLocationOnPostingPurchaseOrderReceiving; }
			set { if (_DoNotCreateNewLocationOnPostingPurchaseOrderReceiving != value) { SendPropertyChanging(); _DoNotCreateNewLocationOnPostingPurchaseOrderReceiving = value; SendPropertyChanged("DoNotCreateNewLocationOnPostingPurchaseOrderReceiving"); } }
		}

		/// <summary>
		/// One of several result-count columns. All are nullable Int with no bounds checks in this
		/// class.
		/// </summary>
		[Column(Storage = "_InvoiceMaximumResultCount", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? InvoiceMaximumResultCount
		{
			get { return _InvoiceMaximumResultCount; }
			set { if (_InvoiceMaximumResultCount != value) { SendPropertyChanging(); _InvoiceMaximumResultCount = value; SendPropertyChanged("InvoiceMaximumResultCount"); } }
		}

		[Column(Storage = "_PurchaseOrderMaximumResultCount", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? PurchaseOrderMaximumResultCount
		{
			get { return _PurchaseOrderMaximumResultCount; }
			set { if (_PurchaseOrderMaximumResultCount != value) { SendPropertyChanging(); _PurchaseOrderMaximumResultCount = value; SendPropertyChanged("PurchaseOrderMaximumResultCount"); } }
		}

		/// <summary>
		/// A nullable Bit flag despite its name. Null, false and true are all accepted.
		/// </summary>
		[Column(Storage = "_PurchaseOrderPromiseDateIsBlank", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? PurchaseOrderPromiseDateIsBlank
		{
			get { return _PurchaseOrderPromiseDateIsBlank; }
			set { if (_PurchaseOrderPromiseDateIsBlank != value) { SendPropertyChanging(); _PurchaseOrderPromiseDateIsBlank = value; SendPropertyChanged("PurchaseOrderPromiseDateIsBlank"); } }
		}

		[Column(Storage = "_PurchaseOrderReceiverMaximumResultCount", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? PurchaseOrderReceiverMaximumResultCount
		{
			get { return _PurchaseOrderReceiverMaximumResultCount; }
			set { if (_PurchaseOrderReceiverMaximumResultCount != value) { SendPropertyChanging(); _PurchaseOrderReceiverMaximumResultCount = value; SendPropertyChanged("PurchaseOrderReceiverMaximumResultCount"); } }
		}

		[Column(Storage = "_PurchaseRFQMaximumResultCount", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? PurchaseRFQMaximumResultCount
		{
			get { return _PurchaseRFQMaximumResultCount; }
			set { if (_PurchaseRFQMaximumResultCount != value) { SendPropertyChanging(); _PurchaseRFQMaximumResultCount = value; SendPropertyChanged("PurchaseRFQMaximumResultCount"); } }
		}

		[Column(Storage = "_SalesOrderMaximumResultCount", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? SalesOrderMaximumResultCount
		{
			get { return _SalesOrderMaximumResultCount; }
			set { if (_SalesOrderMaximumResultCount != value) { SendPropertyChanging(); _SalesOrderMaximumResultCount = value; SendPropertyChanged("SalesOrderMaximumResultCount"); } }
		}

		[Column(Storage = "_ShowLandedCost", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? ShowLandedCost
		{
			get { return _ShowLandedCost; }
			set { if (_ShowLandedCost != value) { SendPropertyChanging(); _ShowLandedCost = value; SendPropertyChanged("ShowLandedCost"); } }
		}

		[Column(Storage = "_WorkOrderMaximumResultCount", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? WorkOrderMaximumResultCount
		{
			get { return _WorkOrderMaximumResultCount; }
			set { if (_WorkOrderMaximumResultCount != value) { SendPropertyChanging(); _WorkOrderMaximumResultCount = value; SendPropertyChanged("WorkOrderMaximumResultCount"); } }
		}

		/// <summary>
		/// A nullable Int. A null leaves the column NULL, which is distinct from 0.
		/// </summary>
		[Column(Storage = "_ExpectReleaseDays", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? ExpectReleaseDays
		{
			get { return _ExpectReleaseDays; }
			set { if (_ExpectReleaseDays != value) { SendPropertyChanging(); _ExpectReleaseDays = value; SendPropertyChanged("ExpectReleaseDays"); } }
		}

		/// <summary>
		/// Decimal(17,5), so values need at most 12 integer digits. The setter does not round, and
		/// any scaling happens at the database.
		/// </summary>
		[Column(Storage = "_HardwareMarkupPercentage", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? HardwareMarkupPercentage
		{
			get { return _HardwareMarkupPercentage; }
			set { if (_HardwareMarkupPercentage != value) { SendPropertyChanging(); _HardwareMarkupPercentage = value; SendPropertyChanged("HardwareMarkupPercentage"); } }
		}

		[Column(Storage = "_MaterialMarkupPercentage", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? MaterialMarkupPercentage
		{
			get { return _MaterialMarkupPercentage; }
			set { if (_MaterialMarkupPercentage != value) { SendPropertyChanging(); _MaterialMarkupPercentage = value; SendPropertyChanged("MaterialMarkupPercentage"); } }
		}

		[Column(Storage = "_OutsideProcessingMarkupPercentage", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? OutsideProcessingMarkupPercentage
		{
			get { return _OutsideProcessingMarkupPercentage; }
			set { if (_OutsideProcessingMarkupPercentage != value) { SendPropertyChanging(); _OutsideProcessingMarkupPercentage = value; SendPropertyChanged("OutsideProcessingMarkupPercentage"); } }
		}

		[Column(Storage = "_ProductDays", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? ProductDays
		{
			get { return _ProductDays; }
			set { if (_ProductDays != value) { SendPropertyChanging(); _ProductDays = value; SendPropertyChanged("ProductDays"); } }
		}

		[Column(Storage = "_ProjectedDays", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? ProjectedDays
		{
			get { return _ProjectedDays; }
			set { if (_ProjectedDays != value) { SendPropertyChanging(); _ProjectedDays = value; SendPropertyChanged("ProjectedDays"); } }
		}

		[Column(Storage = "_QuickBooksInvoicesToBePrinted", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? QuickBooksInvoicesToBePrinted
		{
			get { return _QuickBooksInvoicesToBePrinted; }
			set { if (_QuickBooksInvoicesToBePrinted != value) { SendPropertyChanging(); _QuickBooksInvoicesToBePrinted = value; SendPropertyChanged("QuickBooksInvoicesToBePrinted"); } }
		}

		[Column(Storage = "_RestYearlyAccrualAtHireDate", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? RestYearlyAccrualAtHireDate
		{
			get { return _RestYearlyAccrualAtHireDate; }
			set { if (_RestYearlyAccrualAtHireDate != value) { SendPropertyChanging(); _RestYearlyAccrualAtHireDate = value; SendPropertyChanged("RestYearlyAccrualAtHireDate"); } }
		}

		/// <summary>
		/// Bit NOT NULL. The property is a plain bool, so it can never hold null, and a new object
		/// saves false.
		/// </summary>
		[Column(Storage = "_UseMargin", DbType = "Bit NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public bool UseMargin
		{
			get { return _UseMargin; }
			set { if (_UseMargin != value) { SendPropertyChanging(); _UseMargin = value; SendPropertyChanged("UseMargin"); } }
		}

		/// <summary>
		/// One of the five non-nullable digit counts, each defaulting to 0 on a new object.
		/// </summary>
		[Column(Storage = "_CostDecimalDigits", DbType = "Int NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public int CostDecimalDigits
		{
			get { return _CostDecimalDigits; }
			set { if (_CostDecimalDigits != value) { SendPropertyChanging(); _CostDecimalDigits = value; SendPropertyChanged("CostDecimalDigits"); } }
		}

		/// <summary>
		/// A nullable Int with no range check. A null is stored as NULL, not as 0.
		/// </summary>
		[Column(Storage = "_FridayStartTimeMinutes", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? FridayStartTimeMinutes
		{
			get { return _FridayStartTimeMinutes; }
			set { if (_FridayStartTimeMinutes != value) { SendPropertyChanging(); _FridayStartTimeMinutes = value; SendPropertyChanged("FridayStartTimeMinutes"); } }
		}

		[Column(Storage = "_InventoryQuantityDecimalDigits", DbType = "Int NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public int InventoryQuantityDecimalDigits
		{
			get { return _InventoryQuantityDecimalDigits; }
			set { if (_InventoryQuantityDecimalDigits != value) { SendPropertyChanging(); _InventoryQuantityDecimalDigits = value; SendPropertyChanged("InventoryQuantityDecimalDigits"); } }
		}

		[Column(Storage = "_MondayStartTimeMinutes", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? MondayStartTimeMinutes
		{
			get { return _MondayStartTimeMinutes; }
			set { if (_MondayStartTimeMinutes != value) { SendPropertyChanging(); _MondayStartTimeMinutes = value; SendPropertyChanged("MondayStartTimeMinutes"); } }
		}

		[Column(Storage = "_PurchaseQuantityDecimalDigits", DbType = "Int NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public int PurchaseQuantityDecimalDigits
		{
			get { return _PurchaseQuantityDecimalDigits; }
			set { if (_PurchaseQuantityDecimalDigits != value) { SendPropertyChanging(); _PurchaseQuantityDecimalDigits = value; SendPropertyChanged("PurchaseQuantityDecimalDigits"); } }
		}

		[Column(Storage = "_QuantityDecimalDigits", DbType = "Int NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public int QuantityDecimalDigits
		{
			get { return _QuantityDecimalDigits; }
			set { if (_QuantityDecimalDigits != value) { SendPropertyChanging(); _QuantityDecimalDigits = value; SendPropertyChanged("QuantityDecimalDigits"); } }
		}

		[Column(Storage = "_SaturdayStartTimeMinutes", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? SaturdayStartTimeMinutes
		{
			get { return _SaturdayStartTimeMinutes; }
			set { if (_SaturdayStartTimeMinutes != value) { SendPropertyChanging(); _SaturdayStartTimeMinutes = value; SendPropertyChanged("SaturdayStartTimeMinutes"); } }
		}

		[Column(Storage = "_SellPriceDecimalDigits", DbType = "Int NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public int SellPriceDecimalDigits
		{
			get { return _SellPriceDecimalDigits; }
			set { if (_SellPriceDecimalDigits != value) { SendPropertyChanging(); _SellPriceDecimalDigits = value; SendPropertyChanged("SellPriceDecimalDigits"); } }
		}

		/// <summary>
		/// A nullable Int with no range check. Null is stored as NULL.
		/// </summary>
		[Column(Storage = "_SmtpPort", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? SmtpPort
		{
			get { return _SmtpPort; }
			set { if (_SmtpPort != value) { SendPropertyChanging(); _SmtpPort = value; SendPropertyChanged("SmtpPort"); } }
		}

		[Column(Storage = "_SundayStartTimeMinutes", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? SundayStartTimeMinutes
		{
			get { return _SundayStartTimeMinutes; }
			set { if (_SundayStartTimeMinutes != value) { SendPropertyChanging(); _SundayStartTimeMinutes = value; SendPropertyChanged("SundayStartTimeMinutes"); } }
		}

		[Column(Storage = "_ThursdayStartTimeMinutes", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? ThursdayStartTimeMinutes
		{
			get { return _ThursdayStartTimeMinutes; }
			set { if (_ThursdayStartTimeMinutes != value) { SendPropertyChanging(); _ThursdayStartTimeMinutes = value; SendPropertyChanged("ThursdayStartTimeMinutes"); } }
		}

		[Column(Storage = "_TuesdayStartTimeMinutes", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? TuesdayStartTimeMinutes
		{
			get { return _TuesdayStartTimeMinutes; }
			set { if (_TuesdayStartTimeMinutes != value) { SendPropertyChanging(); _TuesdayStartTimeMinutes = value; SendPropertyChanged("TuesdayStartTimeMinutes"); } }
		}

		/// <summary>
		/// The spelling WednesdayStarTimeMinutes appears in the storage field, the column and the
		/// change notification alike.
		/// </summary>
		[Column(Storage = "_WednesdayStarTimeMinutes", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? WednesdayStarTimeMinutes
		{
			get { return _WednesdayStarTimeMinutes; }
			set { if (_WednesdayStarTimeMinutes != value) { SendPropertyChanging(); _WednesdayStarTimeMinutes = value; SendPropertyChanged("WednesdayStarTimeMinutes"); } }
		}

		/// <summary>
		/// A plain nullable Int. Nothing here increments or validates it.
		/// </summary>
		[Column(Storage = "_CheckNumber", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? CheckNumber
		{
			get { return _CheckNumber; }
			set { if (_CheckNumber != value) { SendPropertyChanging(); _CheckNumber = value; SendPropertyChanged("CheckNumber"); } }
		}

		[Column(Storage = "_DaysValid", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? DaysValid
		{
			get { return _DaysValid; }
			set { if (_DaysValid != value) { SendPropertyChanging(); _DaysValid = value; SendPropertyChanged("DaysValid"); } }
		}

		[Column(Storage = "_DoNotShowMarkupsOnIndividualBOMItems", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? DoNotShowMarkupsOnIndividualBOMItems
		{
			get { return _DoNotShowMarkupsOnIndividualBOMItems; }
			set { if (_DoNotShowMarkupsOnIndividualBOMItems != value) { SendPropertyChanging(); _DoNotShowMarkupsOnIndividualBOMItems = value; SendPropertyChanged("DoNotShowMarkupsOnIndividualBOMItems"); } }
		}

		/// <summary>
		/// The hours columns are Decimal(17,5), and each day is stored and notified on its own.
		/// </summary>
		[Column(Storage = "_FridayHours", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? FridayHours
		{
			get { return _FridayHours; }
			set { if (_FridayHours != value) { SendPropertyChanging(); _FridayHours = value; SendPropertyChanged("FridayHours"); } }
		}

		[Column(Storage = "_KitMarkupPercentage", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? KitMarkupPercentage
		{
			get { return _KitMarkupPercentage; }
			set { if (_KitMarkupPercentage != value) { SendPropertyChanging(); _KitMarkupPercentage = value; SendPropertyChanged("KitMarkupPercentage"); } }
		}

		[Column(Storage = "_MiscellaneousMarkupPercentage", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? MiscellaneousMarkupPercentage
		{
			get { return _MiscellaneousMarkupPercentage; }
			set { if (_MiscellaneousMarkupPercentage != value) { SendPropertyChanging(); _MiscellaneousMarkupPercentage = value; SendPropertyChanged("MiscellaneousMarkupPercentage"); } }
		}

		[Column(Storage = "_MondayHours", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? MondayHours
		{
			get { return _MondayHours; }
			set { if (_MondayHours != value) { SendPropertyChanging(); _MondayHours = value; SendPropertyChanged("MondayHours"); } }
		}

		/// <summary>
		/// One of three OnDockDays counts, all nullable Int without range checks.
		/// </summary>
		[Column(Storage = "_OnDockDaysHardware", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? OnDockDaysHardware
		{
			get { return _OnDockDaysHardware; }
			set { if (_OnDockDaysHardware != value) { SendPropertyChanging(); _OnDockDaysHardware = value; SendPropertyChanged("OnDockDaysHardware"); } }
		}

		[Column(Storage = "_OnDockDaysMaterial", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? OnDockDaysMaterial
		{
			get { return _OnDockDaysMaterial; }
			set { if (_OnDockDaysMaterial != value) { SendPropertyChanging(); _OnDockDaysMaterial = value; SendPropertyChanged("OnDockDaysMaterial"); } }
		}

		[Column(Storage = "_OnDockDaysOutsideProcessing", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? OnDockDaysOutsideProcessing
		{
			get { return _OnDockDaysOutsideProcessing; }
			set { if (_OnDockDaysOutsideProcessing != value) { SendPropertyChanging(); _OnDockDaysOutsideProcessing = value; SendPropertyChanged("OnDockDaysOutsideProcessing"); } }
		}

		/// <summary>
		/// A nullable Bit like the other QuickBooks flags, and independent of
		/// UseQuickBookIntegration.
		/// </summary>
		[Column(Storage = "_QuickBooksIntegrationReceiving", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? QuickBooksIntegrationReceiving
		{
			get { return _QuickBooksIntegrationReceiving; }
			set { if (_QuickBooksIntegrationReceiving != value) { SendPropertyChanging(); _QuickBooksIntegrationReceiving = value; SendPropertyChanged("QuickBooksIntegrationReceiving"); } }
		}

		[Column(Storage = "_SaturdayHours", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? SaturdayHours
		{
			get { return _SaturdayHours; }
			set { if (_SaturdayHours != value) { SendPropertyChanging(); _SaturdayHours = value; SendPropertyChanged("SaturdayHours"); } }
		}

		[Column(Storage = "_StandardMarkupPercentage", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? StandardMarkupPercentage
		{
			get { return _StandardMarkupPercentage; }
			set { if (_StandardMarkupPercentage != value) { SendPropertyChanging(); _StandardMarkupPercentage = value; SendPropertyChanged("StandardMarkupPercentage"); } }
		}

		[Column(Storage = "_SundayHours", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? SundayHours
		{
			get { return _SundayHours; }
			set { if (_SundayHours != value) { SendPropertyChanging(); _SundayHours = value; SendPropertyChanged("SundayHours"); } }
		}

		[Column(Storage = "_ThursdayHours", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? ThursdayHours
		{
			get { return _ThursdayHours; }
			set { if (_ThursdayHours != value) { SendPropertyChanging(); _ThursdayHours = value; SendPropertyChanged("ThursdayHours"); } }
		}

		[Column(Storage = "_TuesdayHours", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? TuesdayHours
		{
			get { return _TuesdayHours; }
			set { if (_TuesdayHours != value) { SendPropertyChanging(); _TuesdayHours = value; SendPropertyChanged("TuesdayHours"); } }
		}

		[Column(Storage = "_UseQuickBookIntegration", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? UseQuickBookIntegration
		{
			get { return _UseQuickBookIntegration; }
			set { if (_UseQuickBookIntegration != value) { SendPropertyChanging(); _UseQuickBookIntegration = value; SendPropertyChanged("UseQuickBookIntegration"); } }
		}

		[Column(Storage = "_WednesdayHours", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? WednesdayHours
		{
			get { return _WednesdayHours; }
			set { if (_WednesdayHours != value) { SendPropertyChanging(); _WednesdayHours = value; SendPropertyChanged("WednesdayHours"); } }
		}

		/// <summary>
		/// NVarChar(100). The setter compares by string value, so assigning equal text in a new
		/// string instance raises nothing.
		/// </summary>
		[Column(Storage = "_SmtpServer", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string SmtpServer
		{
			get { return _SmtpServer; }
			set { if (_SmtpServer != value) { SendPropertyChanging(); _SmtpServer = value; SendPropertyChanged("SmtpServer"); } }
		}

		[Column(Storage = "_SmtpFromEmail", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string SmtpFromEmail
		{
			get { return _SmtpFromEmail; }
			set { if (_SmtpFromEmail != value) { SendPropertyChanging(); _SmtpFromEmail = value; SendPropertyChanged("SmtpFromEmail"); } }
		}

		[Column(Storage = "_SmtpPassword", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string SmtpPassword
		{
			get { return _SmtpPassword; }
			set { if (_SmtpPassword != value) { SendPropertyChanging(); _SmtpPassword = value; SendPropertyChanged("SmtpPassword"); } }
		}

		[Column(Storage = "_SmtpUserName", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string SmtpUserName
		{
			get { return _SmtpUserName; }
			set { if (_SmtpUserName != value) { SendPropertyChanging(); _SmtpUserName = value; SendPropertyChanged("SmtpUserName"); } }
		}

		/// <summary>
		/// One of three NVarChar(100) text defaults. Length is enforced only by the column.
		/// </summary>
		[Column(Storage = "_Delivery", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Delivery
		{
			get { return _Delivery; }
			set { if (_Delivery != value) { SendPropertyChanging(); _Delivery = value; SendPropertyChanged("Delivery"); } }
		}

		[Column(Storage = "_FreightOnBoard", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string FreightOnBoard
		{
			get { return _FreightOnBoard; }
			set { if (_FreightOnBoard != value) { SendPropertyChanging(); _FreightOnBoard = value; SendPropertyChanged("FreightOnBoard"); } }
		}

		[Column(Storage = "_PrepaidOrCollection", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string PrepaidOrCollection
		{
			get { return _PrepaidOrCollection; }
			set { if (_PrepaidOrCollection != value) { SendPropertyChanging(); _PrepaidOrCollection = value; SendPropertyChanged("PrepaidOrCollection"); } }
		}

		/// <summary>
		/// The last plain column. Like the flags above it, it is a nullable Bit.
		/// </summary>
		[Column(Storage = "_CheckTimeClockWithJobClockIn", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? CheckTimeClockWithJobClockIn
		{
			get { return _CheckTimeClockWithJobClockIn; }
			set { if (_CheckTimeClockWithJobClockIn != value) { SendPropertyChanging(); _CheckTimeClockWithJobClockIn = value; SendPropertyChanged("CheckTimeClockWithJobClockIn"); } }
		}

		/// <summary>
		/// Rowversion token. Every other column is UpdateCheck.Never, so updates and deletes match
		/// the row on key and this value alone. A stale value surfaces as a
		/// ChangeConflictException, and AutoSync.Always reloads it after each insert and update.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		/// <summary>
		/// Many-to-one link to the CalculationType row whose CalculationTypePK equals
		/// HardwareCalculationTypeFK. IsForeignKey marks this side as holding the key. The setter
		/// keeps three things in step: the EntityRef, the FK field and the other side's
		/// DivisionParameters collection.
		/// </summary>
		[Association(Name = "CalculationType_DivisionParameter", Storage = "_CalculationType", ThisKey = "HardwareCalculationTypeFK", OtherKey = "CalculationTypePK", IsForeignKey = true)]
		public CalculationType CalculationType
		{
			get { return _CalculationType.Entity; }
			set
			{
				// Reading Entity may run the deferred load of the current row when the object came
				// from a DataContext, and that also makes HasLoadedOrAssignedValue true.
				CalculationType previousValue = _CalculationType.Entity;
				// The setter proceeds when the object differs or when nothing has been loaded or
				// assigned yet. The second case lets null clear a directly set key: after
				// HardwareCalculationTypeFK = 4 on a new object, CalculationType = null leaves the
				// FK null.
				if (previousValue != value || _CalculationType.HasLoadedOrAssignedValue == false)
				{
					// Raised before any field changes, so a tracking DataContext records the old
					// state.
					SendPropertyChanging();
					if (previousValue != null)
					{
						// The ref is cleared before Remove, so any call back into this setter with
						// null finds previousValue already null and does nothing.
						_CalculationType.Entity = null;
						// Takes this object out of the old CalculationType's DivisionParameters,
						// the collection used for this first (hardware) link. The numbered links
						// use DivisionParameters1 to DivisionParameters5.
						previousValue.DivisionParameters.Remove(this);
					}
					// Stored before Add for the same reason: a re-entrant call with this value
					// finds it in place and returns.
					_CalculationType.Entity = value;
					if (value != null)
					{
						value.DivisionParameters.Add(this);
						// Writes the field, not the FK property. The property would throw here
						// because the ref now holds a value. Assigning a CalculationType keyed 7
						// leaves HardwareCalculationTypeFK at 7, and no notification fires under
						// that name.
						_HardwareCalculationTypeFK = value.CalculationTypePK;
					}
					else
					{
						// Null clears the key, so the next save writes NULL to the column.
						_HardwareCalculationTypeFK = default(int?);
					}
					// Only the association name is announced. Listeners on
					// HardwareCalculationTypeFK or on the HardwareCalculation alias hear nothing.
					SendPropertyChanged("CalculationType");
				}
			}
		}

		/// <summary>
		/// Kit calculation link. It takes the same steps as CalculationType, but uses
		/// _CalculationType1, KitCalculationTypeFK and the DivisionParameters1 collection on the
		/// related object.
		/// </summary>
		[Association(Name = "CalculationType_DivisionParameter1", Storage = "_CalculationType1", ThisKey = "KitCalculationTypeFK", OtherKey = "CalculationTypePK", IsForeignKey = true)]
		public CalculationType CalculationType1
		{
			get { return _CalculationType1.Entity; }
			set
			{
				CalculationType previousValue = _CalculationType1.Entity;
				if (previousValue != value || _CalculationType1.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_CalculationType1.Entity = null;
						previousValue.DivisionParameters1.Remove(this);
					}
					_CalculationType1.Entity = value;
					if (value != null)
					{
						value.DivisionParameters1.Add(this);
						// As with the hardware link, the field is written directly because
						// KitCalculationTypeFK would now throw.
						_KitCalculationTypeFK = value.CalculationTypePK;
					}
					else
					{
						_KitCalculationTypeFK = default(int?);
					}
					SendPropertyChanged("CalculationType1");
				}
			}
		}

		/// <summary>
		/// Material calculation link on _CalculationType2. It moves this object between
		/// DivisionParameters2 collections and copies CalculationTypePK into
		/// MaterialCalculationTypeFK.
		/// </summary>
		[Association(Name = "CalculationType_DivisionParameter2", Storage = "_CalculationType2", ThisKey = "MaterialCalculationTypeFK", OtherKey = "CalculationTypePK", IsForeignKey = true)]
		public CalculationType CalculationType2
		{
			get { return _CalculationType2.Entity; }
			set
			{
				CalculationType previousValue = _CalculationType2.Entity;
				if (previousValue != value || _CalculationType2.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_CalculationType2.Entity = null;
						previousValue.DivisionParameters2.Remove(this);
					}
					_CalculationType2.Entity = value;
					if (value != null)
					{
						value.DivisionParameters2.Add(this);
						_MaterialCalculationTypeFK = value.CalculationTypePK;
					}
					else
					{
						_MaterialCalculationTypeFK = default(int?);
					}
					SendPropertyChanged("CalculationType2");
				}
			}
		}

		/// <summary>
		/// Miscellaneous calculation link on _CalculationType3, using DivisionParameters3 and
		/// MiscellaneousCalculationTypeFK.
		/// </summary>
		[Association(Name = "CalculationType_DivisionParameter3", Storage = "_CalculationType3", ThisKey = "MiscellaneousCalculationTypeFK", OtherKey = "CalculationTypePK", IsForeignKey = true)]
		public CalculationType CalculationType3
		{
			get { return _CalculationType3.Entity; }
			set
			{
				CalculationType previousValue = _CalculationType3.Entity;
				if (previousValue != value || _CalculationType3.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_CalculationType3.Entity = null;
						previousValue.DivisionParameters3.Remove(this);
					}
					_CalculationType3.Entity = value;
					if (value != null)
					{
						value.DivisionParameters3.Add(this);
						_MiscellaneousCalculationTypeFK = value.CalculationTypePK;
					}
					else
					{
						_MiscellaneousCalculationTypeFK = default(int?);
					}
					SendPropertyChanged("CalculationType3");
				}
			}
		}

		/// <summary>
		/// Outside processing calculation link on _CalculationType4, using DivisionParameters4 and
		/// OutsideProcessingCalculationTypeFK.
		/// </summary>
		[Association(Name = "CalculationType_DivisionParameter4", Storage = "_CalculationType4", ThisKey = "OutsideProcessingCalculationTypeFK", OtherKey = "CalculationTypePK", IsForeignKey = true)]
		public CalculationType CalculationType4
		{
			get { return _CalculationType4.Entity; }
			set
			{
				CalculationType previousValue = _CalculationType4.Entity;
				if (previousValue != value || _CalculationType4.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_CalculationType4.Entity = null;
						previousValue.DivisionParameters4.Remove(this);
					}
					_CalculationType4.Entity = value;
					if (value != null)
					{
						value.DivisionParameters4.Add(this);
						_OutsideProcessingCalculationTypeFK = value.CalculationTypePK;
					}
					else
					{
						_OutsideProcessingCalculationTypeFK = default(int?);
					}
					SendPropertyChanged("CalculationType4");
				}
			}
		}

		/// <summary>
		/// Standard calculation link on _CalculationType5, using DivisionParameters5 and
		/// StandardCalculationTypeFK.
		/// </summary>
		[Association(Name = "CalculationType_DivisionParameter5", Storage = "_CalculationType5", ThisKey = "StandardCalculationTypeFK", OtherKey = "CalculationTypePK", IsForeignKey = true)]
		public CalculationType CalculationType5
		{
			get { return _CalculationType5.Entity; }
			set
			{
				CalculationType previousValue = _CalculationType5.Entity;
				if (previousValue != value || _CalculationType5.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_CalculationType5.Entity = null;
						previousValue.DivisionParameters5.Remove(this);
					}
					_CalculationType5.Entity = value;
					if (value != null)
					{
						value.DivisionParameters5.Add(this);
						_StandardCalculationTypeFK = value.CalculationTypePK;
					}
					else
					{
						_StandardCalculationTypeFK = default(int?);
					}
					SendPropertyChanged("CalculationType5");
				}
			}
		}

		/// <summary>
		/// Link to KitComponentsShowType by KitComponentsShowTypePK. It follows the same remove,
		/// assign, add and copy-key order as the calculation links, using the DivisionParameters
		/// collection on that type.
		/// </summary>
		[Association(Name = "KitComponentsShowType_DivisionParameter", Storage = "_KitComponentsShowType", ThisKey = "KitComponentsShowTypeFK", OtherKey = "KitComponentsShowTypePK", IsForeignKey = true)]
		public KitComponentsShowType KitComponentsShowType
		{
			get { return _KitComponentsShowType.Entity; }
			set
			{
				KitComponentsShowType previousValue = _KitComponentsShowType.Entity;
				if (previousValue != value || _KitComponentsShowType.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_KitComponentsShowType.Entity = null;
						previousValue.DivisionParameters.Remove(this);
					}
					_KitComponentsShowType.Entity = value;
					if (value != null)
					{
						value.DivisionParameters.Add(this);
						_KitComponentsShowTypeFK = value.KitComponentsShowTypePK;
					}
					else
					{
						_KitComponentsShowTypeFK = default(int?);
					}
					SendPropertyChanged("KitComponentsShowType");
				}
			}
		}

		/// <summary>
		/// Accounts payable link, matched on GeneralLedgerAccountPK. It maintains the
		/// DivisionParameters collection of the account and the AccountsPayableAccountFK field.
		/// </summary>
		[Association(Name = "GeneralLedgerAccount_DivisionParameter", Storage = "_GeneralLedgerAccount", ThisKey = "AccountsPayableAccountFK", OtherKey = "GeneralLedgerAccountPK", IsForeignKey = true)]
		public GeneralLedgerAccount GeneralLedgerAccount
		{
			get { return _GeneralLedgerAccount.Entity; }
			set
			{
				GeneralLedgerAccount previousValue = _GeneralLedgerAccount.Entity;
				if (previousValue != value || _GeneralLedgerAccount.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_GeneralLedgerAccount.Entity = null;
						previousValue.DivisionParameters.Remove(this);
					}
					_GeneralLedgerAccount.Entity = value;
					if (value != null)
					{
						value.DivisionParameters.Add(this);
						// Copies the account key into the field. Assigning an account keyed 40
						// leaves AccountsPayableAccountFK at 40.
						_AccountsPayableAccountFK = value.GeneralLedgerAccountPK;
					}
					else
					{
						_AccountsPayableAccountFK = default(int?);
					}
					SendPropertyChanged("GeneralLedgerAccount");
				}
			}
		}

		/// <summary>
		/// Accounts receivable trade link, using DivisionParameters1 on the account.
		/// </summary>
		[Association(Name = "GeneralLedgerAccount_DivisionParameter1", Storage = "_GeneralLedgerAccount1", ThisKey = "AccountsReceivableTradeAccountFK", OtherKey = "GeneralLedgerAccountPK", IsForeignKey = true)]
		public GeneralLedgerAccount GeneralLedgerAccount1
		{
			get { return _GeneralLedgerAccount1.Entity; }
			set
			{
				GeneralLedgerAccount previousValue = _GeneralLedgerAccount1.Entity;
				if (previousValue != value || _GeneralLedgerAccount1.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_GeneralLedgerAccount1.Entity = null;
						previousValue.DivisionParameters1.Remove(this);
					}
					_GeneralLedgerAccount1.Entity = value;
					if (value != null)
					{
						value.DivisionParameters1.Add(this);
						_AccountsReceivableTradeAccountFK = value.GeneralLedgerAccountPK;
					}
					else
					{
						_AccountsReceivableTradeAccountFK = default(int?);
					}
					SendPropertyChanged("GeneralLedgerAccount1");
				}
			}
		}

		/// <summary>
		/// Cash account link, using DivisionParameters2 and CashAccountFK.
		/// </summary>
		[Association(Name = "GeneralLedgerAccount_DivisionParameter2", Storage = "_GeneralLedgerAccount2", ThisKey = "CashAccountFK", OtherKey = "GeneralLedgerAccountPK", IsForeignKey = true)]
		public GeneralLedgerAccount GeneralLedgerAccount2
		{
			get { return _GeneralLedgerAccount2.Entity; }
			set
			{
				GeneralLedgerAccount previousValue = _GeneralLedgerAccount2.Entity;
				if (previousValue != value || _GeneralLedgerAccount2.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_GeneralLedgerAccount2.Entity = null;
						previousValue.DivisionParameters2.Remove(this);
					}
					_GeneralLedgerAccount2.Entity = value;
					if (value != null)
					{
						value.DivisionParameters2.Add(this);
						_CashAccountFK = value.GeneralLedgerAccountPK;
					}
					else
					{
						_CashAccountFK = default(int?);
					}
					SendPropertyChanged("GeneralLedgerAccount2");
				}
			}
		}

		/// <summary>
		/// Commission accrued link, using DivisionParameters3 and CommissionAccruedAccountFK.
		/// </summary>
		[Association(Name = "GeneralLedgerAccount_DivisionParameter3", Storage = "_GeneralLedgerAccount3", ThisKey = "CommissionAccruedAccountFK", OtherKey = "GeneralLedgerAccountPK", IsForeignKey = true)]
		public GeneralLedgerAccount GeneralLedgerAccount3
		{
			get { return _GeneralLedgerAccount3.Entity; }
			set
			{
				GeneralLedgerAccount previousValue = _GeneralLedgerAccount3.Entity;
				if (previousValue != value || _GeneralLedgerAccount3.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_GeneralLedgerAccount3.Entity = null;
						previousValue.DivisionParameters3.Remove(this);
					}
					_GeneralLedgerAccount3.Entity = value;
					if (value != null)
					{
						value.DivisionParameters3.Add(this);
						_CommissionAccruedAccountFK = value.GeneralLedgerAccountPK;
					}
					else
					{
						_CommissionAccruedAccountFK = default(int?);
					}
					SendPropertyChanged("GeneralLedgerAccount3");
				}
			}
		}

		/// <summary>
		/// Commission expense link, using DivisionParameters4 and CommissionExpenseAccountFK.
		/// </summary>
		[Association(Name = "GeneralLedgerAccount_DivisionParameter4", Storage = "_GeneralLedgerAccount4", ThisKey = "CommissionExpenseAccountFK", OtherKey = "GeneralLedgerAccountPK", IsForeignKey = true)]
		public GeneralLedgerAccount GeneralLedgerAccount4
		{
			get { return _GeneralLedgerAccount4.Entity; }
			set
			{
				GeneralLedgerAccount previousValue = _GeneralLedgerAccount4.Entity;
				if (previousValue != value || _GeneralLedgerAccount4.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_GeneralLedgerAccount4.Entity = null;
						previousValue.DivisionParameters4.Remove(this);
					}
					_GeneralLedgerAccount4.Entity = value;
					if (value != null)
					{
						value.DivisionParameters4.Add(this);
						_CommissionExpenseAccountFK = value.GeneralLedgerAccountPK;
					}
					else
					{
						_CommissionExpenseAccountFK = default(int?);
					}
					SendPropertyChanged("GeneralLedgerAccount4");
				}
			}
		}

		/// <summary>
		/// Freight link, using DivisionParameters5 and FreightAccountFK.
		/// </summary>
		[Association(Name = "GeneralLedgerAccount_DivisionParameter5", Storage = "_GeneralLedgerAccount5", ThisKey = "FreightAccountFK", OtherKey = "GeneralLedgerAccountPK", IsForeignKey = true)]
		public GeneralLedgerAccount GeneralLedgerAccount5
		{
			get { return _GeneralLedgerAccount5.Entity; }
			set
			{
				GeneralLedgerAccount previousValue = _GeneralLedgerAccount5.Entity;
				if (previousValue != value || _GeneralLedgerAccount5.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_GeneralLedgerAccount5.Entity = null;
						previousValue.DivisionParameters5.Remove(this);
					}
					_GeneralLedgerAccount5.Entity = value;
					if (value != null)
					{
						value.DivisionParameters5.Add(this);
						_FreightAccountFK = value.GeneralLedgerAccountPK;
					}
					else
					{
						_FreightAccountFK = default(int?);
					}
					SendPropertyChanged("GeneralLedgerAccount5");
				}
			}
		}

		/// <summary>
		/// Hardware account link, using DivisionParameters6 and HardwareAccountFK.
		/// </summary>
		[Association(Name = "GeneralLedgerAccount_DivisionParameter6", Storage = "_GeneralLedgerAccount6", ThisKey = "HardwareAccountFK", OtherKey = "GeneralLedgerAccountPK", IsForeignKey = true)]
		public GeneralLedgerAccount GeneralLedgerAccount6
		{
			get { return _GeneralLedgerAccount6.Entity; }
			set
			{
				GeneralLedgerAccount previousValue = _GeneralLedgerAccount6.Entity;
				if (previousValue != value || _GeneralLedgerAccount6.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_GeneralLedgerAccount6.Entity = null;
						previousValue.DivisionParameters6.Remove(this);
					}
					_GeneralLedgerAccount6.Entity = value;
					if (value != null)
					{
						value.DivisionParameters6.Add(this);
						_HardwareAccountFK = value.GeneralLedgerAccountPK;
					}
					else
					{
						_HardwareAccountFK = default(int?);
					}
					SendPropertyChanged("GeneralLedgerAccount6");
				}
			}
		}

		/// <summary>
		/// Material account link, using DivisionParameters7 and MaterialAccountFK.
		/// </summary>
		[Association(Name = "GeneralLedgerAccount_DivisionParameter7", Storage = "_GeneralLedgerAccount7", ThisKey = "MaterialAccountFK", OtherKey = "GeneralLedgerAccountPK", IsForeignKey = true)]
		public GeneralLedgerAccount GeneralLedgerAccount7
		{
			get { return _GeneralLedgerAccount7.Entity; }
			set
			{
				GeneralLedgerAccount previousValue = _GeneralLedgerAccount7.Entity;
				if (previousValue != value || _GeneralLedgerAccount7.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_GeneralLedgerAccount7.Entity = null;
						previousValue.DivisionParameters7.Remove(this);
					}
					_GeneralLedgerAccount7.Entity = value;
					if (value != null)
					{
						value.DivisionParameters7.Add(this);
						_MaterialAccountFK = value.GeneralLedgerAccountPK;
					}
					else
					{
						_MaterialAccountFK = default(int?);
					}
					SendPropertyChanged("GeneralLedgerAccount7");
				}
			}
		}

		/// <summary>
		/// Outside processing account link, using DivisionParameters8 and
		/// OutsideProcessingAccountFK.
		/// </summary>
		[Association(Name = "GeneralLedgerAccount_DivisionParameter8", Storage = "_GeneralLedgerAccount8", ThisKey = "OutsideProcessingAccountFK", OtherKey = "GeneralLedgerAccountPK", IsForeignKey = true)]
		public GeneralLedgerAccount GeneralLedgerAccount8
		{
			get { return _GeneralLedgerAccount8.Entity; }
			set
			{
				GeneralLedgerAccount previousValue = _GeneralLedgerAccount8.Entity;
				if (previousValue != value || _GeneralLedgerAccount8.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_GeneralLedgerAccount8.Entity = null;
						previousValue.DivisionParameters8.Remove(this);
					}
					_GeneralLedgerAccount8.Entity = value;
					if (value != null)
					{
						value.DivisionParameters8.Add(this);
						_OutsideProcessingAccountFK = value.GeneralLedgerAccountPK;
					}
					else
					{
						_OutsideProcessingAccountFK = default(int?);
					}
					SendPropertyChanged("GeneralLedgerAccount8");
				}
			}
		}

		/// <summary>
		/// Purchase ledger link, using DivisionParameters9 and PurchaseGeneralLedgerAccountFK.
		/// </summary>
		[Association(Name = "GeneralLedgerAccount_DivisionParameter9", Storage = "_GeneralLedgerAccount9", ThisKey = "PurchaseGeneralLedgerAccountFK", OtherKey = "GeneralLedgerAccountPK", IsForeignKey = true)]
		public GeneralLedgerAccount GeneralLedgerAccount9
		{
			get { return _GeneralLedgerAccount9.Entity; }
			set
			{
				GeneralLedgerAccount previousValue = _GeneralLedgerAccount9.Entity;
				if (previousValue != value || _GeneralLedgerAccount9.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_GeneralLedgerAccount9.Entity = null;
						previousValue.DivisionParameters9.Remove(this);
					}
					_GeneralLedgerAccount9.Entity = value;
					if (value != null)
					{
						value.DivisionParameters9.Add(this);
						_PurchaseGeneralLedgerAccountFK = value.GeneralLedgerAccountPK;
					}
					else
					{
						_PurchaseGeneralLedgerAccountFK = default(int?);
					}
					SendPropertyChanged("GeneralLedgerAccount9");
				}
			}
		}

		/// <summary>
		/// Revenue ledger link, using DivisionParameters10 and RevenueGeneralLedgerAccountFK.
		/// </summary>
		[Association(Name = "GeneralLedgerAccount_DivisionParameter10", Storage = "_GeneralLedgerAccount10", ThisKey = "RevenueGeneralLedgerAccountFK", OtherKey = "GeneralLedgerAccountPK", IsForeignKey = true)]
		public GeneralLedgerAccount GeneralLedgerAccount10
		{
			get { return _GeneralLedgerAccount10.Entity; }
			set
			{
				GeneralLedgerAccount previousValue = _GeneralLedgerAccount10.Entity;
				if (previousValue != value || _GeneralLedgerAccount10.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_GeneralLedgerAccount10.Entity = null;
						previousValue.DivisionParameters10.Remove(this);
					}
					_GeneralLedgerAccount10.Entity = value;
					if (value != null)
					{
						value.DivisionParameters10.Add(this);
						_RevenueGeneralLedgerAccountFK = value.GeneralLedgerAccountPK;
					}
					else
					{
						_RevenueGeneralLedgerAccountFK = default(int?);
					}
					SendPropertyChanged("GeneralLedgerAccount10");
				}
			}
		}

		/// <summary>
		/// First sales-tax link. The collection suffix (11) matches the ref suffix rather than the
		/// tax number.
		/// </summary>
		[Association(Name = "GeneralLedgerAccount_DivisionParameter11", Storage = "_GeneralLedgerAccount11", ThisKey = "SalesTax1AccountFK", OtherKey = "GeneralLedgerAccountPK", IsForeignKey = true)]
		public GeneralLedgerAccount GeneralLedgerAccount11
		{
			get { return _GeneralLedgerAccount11.Entity; }
			set
			{
				GeneralLedgerAccount previousValue = _GeneralLedgerAccount11.Entity;
				if (previousValue != value || _GeneralLedgerAccount11.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_GeneralLedgerAccount11.Entity = null;
						previousValue.DivisionParameters11.Remove(this);
					}
					_GeneralLedgerAccount11.Entity = value;
					if (value != null)
					{
						value.DivisionParameters11.Add(this);
						_SalesTax1AccountFK = value.GeneralLedgerAccountPK;
					}
					else
					{
						_SalesTax1AccountFK = default(int?);
					}
					SendPropertyChanged("GeneralLedgerAccount11");
				}
			}
		}

		/// <summary>
		/// Second sales-tax link, using DivisionParameters12 and SalesTax2AccountFK.
		/// </summary>
		[Association(Name = "GeneralLedgerAccount_DivisionParameter12", Storage = "_GeneralLedgerAccount12", ThisKey = "SalesTax2AccountFK", OtherKey = "GeneralLedgerAccountPK", IsForeignKey = true)]
		public GeneralLedgerAccount GeneralLedgerAccount12
		{
			get { return _GeneralLedgerAccount12.Entity; }
			set
			{
				GeneralLedgerAccount previousValue = _GeneralLedgerAccount12.Entity;
				if (previousValue != value || _GeneralLedgerAccount12.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_GeneralLedgerAccount12.Entity = null;
						previousValue.DivisionParameters12.Remove(this);
					}
					_GeneralLedgerAccount12.Entity = value;
					if (value != null)
					{
						value.DivisionParameters12.Add(this);
						_SalesTax2AccountFK = value.GeneralLedgerAccountPK;
					}
					else
					{
						_SalesTax2AccountFK = default(int?);
					}
					SendPropertyChanged("GeneralLedgerAccount12");
				}
			}
		}

		/// <summary>
		/// Third sales-tax link, using DivisionParameters13 and SalesTax3AccountFK.
		/// </summary>
		[Association(Name = "GeneralLedgerAccount_DivisionParameter13", Storage = "_GeneralLedgerAccount13", ThisKey = "SalesTax3AccountFK", OtherKey = "GeneralLedgerAccountPK", IsForeignKey = true)]
		public GeneralLedgerAccount GeneralLedgerAccount13
		{
			get { return _GeneralLedgerAccount13.Entity; }
			set
			{
				GeneralLedgerAccount previousValue = _GeneralLedgerAccount13.Entity;
				if (previousValue != value || _GeneralLedgerAccount13.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_GeneralLedgerAccount13.Entity = null;
						previousValue.DivisionParameters13.Remove(this);
					}
					_GeneralLedgerAccount13.Entity = value;
					if (value != null)
					{
						value.DivisionParameters13.Add(this);
						_SalesTax3AccountFK = value.GeneralLedgerAccountPK;
					}
					else
					{
						_SalesTax3AccountFK = default(int?);
					}
					SendPropertyChanged("GeneralLedgerAccount13");
				}
			}
		}

		/// <summary>
		/// Fourth sales-tax link, using DivisionParameters14 and SalesTax4AccountFK.
		/// </summary>
		[Association(Name = "GeneralLedgerAccount_DivisionParameter14", Storage = "_GeneralLedgerAccount14", ThisKey = "SalesTax4AccountFK", OtherKey = "GeneralLedgerAccountPK", IsForeignKey = true)]
		public GeneralLedgerAccount GeneralLedgerAccount14
		{
			get { return _GeneralLedgerAccount14.Entity; }
			set
			{
				GeneralLedgerAccount previousValue = _GeneralLedgerAccount14.Entity;
				if (previousValue != value || _GeneralLedgerAccount14.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_GeneralLedgerAccount14.Entity = null;
						previousValue.DivisionParameters14.Remove(this);
					}
					_GeneralLedgerAccount14.Entity = value;
					if (value != null)
					{
						value.DivisionParameters14.Add(this);
						_SalesTax4AccountFK = value.GeneralLedgerAccountPK;
					}
					else
					{
						_SalesTax4AccountFK = default(int?);
					}
					SendPropertyChanged("GeneralLedgerAccount14");
				}
			}
		}

		/// <summary>
		/// Standard account link, using DivisionParameters15 and StandardAccountFK.
		/// </summary>
		[Association(Name = "GeneralLedgerAccount_DivisionParameter15", Storage = "_GeneralLedgerAccount15", ThisKey = "StandardAccountFK", OtherKey = "GeneralLedgerAccountPK", IsForeignKey = true)]
		public GeneralLedgerAccount GeneralLedgerAccount15
		{
			get { return _GeneralLedgerAccount15.Entity; }
			set
			{
				GeneralLedgerAccount previousValue = _GeneralLedgerAccount15.Entity;
				if (previousValue != value || _GeneralLedgerAccount15.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_GeneralLedgerAccount15.Entity = null;
						previousValue.DivisionParameters15.Remove(this);
					}
					_GeneralLedgerAccount15.Entity = value;
					if (value != null)
					{
						value.DivisionParameters15.Add(this);
						_StandardAccountFK = value.GeneralLedgerAccountPK;
					}
					else
					{
						_StandardAccountFK = default(int?);
					}
					SendPropertyChanged("GeneralLedgerAccount15");
				}
			}
		}

		/// <summary>
		/// Undeposited funds link, using DivisionParameters16 and UndepositedFundsAccountFK.
		/// </summary>
		[Association(Name = "GeneralLedgerAccount_DivisionParameter16", Storage = "_GeneralLedgerAccount16", ThisKey = "UndepositedFundsAccountFK", OtherKey = "GeneralLedgerAccountPK", IsForeignKey = true)]
		public GeneralLedgerAccount GeneralLedgerAccount16
		{
			get { return _GeneralLedgerAccount16.Entity; }
			set
			{
				GeneralLedgerAccount previousValue = _GeneralLedgerAccount16.Entity;
				if (previousValue != value || _GeneralLedgerAccount16.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_GeneralLedgerAccount16.Entity = null;
						previousValue.DivisionParameters16.Remove(this);
					}
					_GeneralLedgerAccount16.Entity = value;
					if (value != null)
					{
						value.DivisionParameters16.Add(this);
						_UndepositedFundsAccountFK = value.GeneralLedgerAccountPK;
					}
					else
					{
						_UndepositedFundsAccountFK = default(int?);
					}
					SendPropertyChanged("GeneralLedgerAccount16");
				}
			}
		}

		/// <summary>
		/// Deposit-to link, using DivisionParameters17 and DepositToAccountFK.
		/// </summary>
		[Association(Name = "GeneralLedgerAccount_DivisionParameter17", Storage = "_GeneralLedgerAccount17", ThisKey = "DepositToAccountFK", OtherKey = "GeneralLedgerAccountPK", IsForeignKey = true)]
		public GeneralLedgerAccount GeneralLedgerAccount17
		{
			get { return _GeneralLedgerAccount17.Entity; }
			set
			{
				GeneralLedgerAccount previousValue = _GeneralLedgerAccount17.Entity;
				if (previousValue != value || _GeneralLedgerAccount17.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_GeneralLedgerAccount17.Entity = null;
						previousValue.DivisionParameters17.Remove(this);
					}
					_GeneralLedgerAccount17.Entity = value;
					if (value != null)
					{
						value.DivisionParameters17.Add(this);
						_DepositToAccountFK = value.GeneralLedgerAccountPK;
					}
					else
					{
						_DepositToAccountFK = default(int?);
					}
					SendPropertyChanged("GeneralLedgerAccount17");
				}
			}
		}

		/// <summary>
		/// Retained earnings link, the last ledger link, using DivisionParameters18 and
		/// RetainedEarningsAccountFK.
		/// </summary>
		[Association(Name = "GeneralLedgerAccount_DivisionParameter18", Storage = "_GeneralLedgerAccount18", ThisKey = "RetainedEarningsAccountFK", OtherKey = "GeneralLedgerAccountPK", IsForeignKey = true)]
		public GeneralLedgerAccount GeneralLedgerAccount18
		{
			get { return _GeneralLedgerAccount18.Entity; }
			set
			{
				GeneralLedgerAccount previousValue = _GeneralLedgerAccount18.Entity;
				if (previousValue != value || _GeneralLedgerAccount18.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_GeneralLedgerAccount18.Entity = null;
						previousValue.DivisionParameters18.Remove(this);
					}
					_GeneralLedgerAccount18.Entity = value;
					if (value != null)
					{
						value.DivisionParameters18.Add(this);
						_RetainedEarningsAccountFK = value.GeneralLedgerAccountPK;
					}
					else
					{
						_RetainedEarningsAccountFK = default(int?);
					}
					SendPropertyChanged("GeneralLedgerAccount18");
				}
			}
		}

		/// <summary>
		/// Fiscal calendar link. It moves this object between FiscalCalendar.DivisionParameters
		/// collections and copies FiscalCalendarPK into FiscalCalendarFK.
		/// </summary>
		[Association(Name = "FiscalCalendar_DivisionParameter", Storage = "_FiscalCalendar", ThisKey = "FiscalCalendarFK", OtherKey = "FiscalCalendarPK", IsForeignKey = true)]
		public FiscalCalendar FiscalCalendar
		{
			get { return _FiscalCalendar.Entity; }
			set
			{
				FiscalCalendar previousValue = _FiscalCalendar.Entity;
				if (previousValue != value || _FiscalCalendar.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_FiscalCalendar.Entity = null;
						previousValue.DivisionParameters.Remove(this);
					}
					_FiscalCalendar.Entity = value;
					if (value != null)
					{
						value.DivisionParameters.Add(this);
						_FiscalCalendarFK = value.FiscalCalendarPK;
					}
					else
					{
						_FiscalCalendarFK = default(int?);
					}
					SendPropertyChanged("FiscalCalendar");
				}
			}
		}

		/// <summary>
		/// Location link. It keeps Location.DivisionParameters and LocationFK in step with the ref.
		/// </summary>
		[Association(Name = "Location_DivisionParameter", Storage = "_Location", ThisKey = "LocationFK", OtherKey = "LocationPK", IsForeignKey = true)]
		public Location Location
		{
			get { return _Location.Entity; }
			set
			{
				Location previousValue = _Location.Entity;
				if (previousValue != value || _Location.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_Location.Entity = null;
						previousValue.DivisionParameters.Remove(this);
					}
					_Location.Entity = value;
					if (value != null)
					{
						value.DivisionParameters.Add(this);
						_LocationFK = value.LocationPK;
					}
					else
					{
						_LocationFK = default(int?);
					}
					SendPropertyChanged("Location");
				}
			}
		}

		/// <summary>
		/// From this link to the end of the association list, the setters change only this object,
		/// meaning the ref and the FK field. No collection on the related CurrencyCode, or on the
		/// later related types, is added to or removed from.
		/// </summary>
		[Association(Name = "CurrencyCode_DivisionParameter", Storage = "_CurrencyCode", ThisKey = "CurrencyCodeFK", OtherKey = "CurrencyCodePK", IsForeignKey = true)]
		public CurrencyCode CurrencyCode
		{
			get { return _CurrencyCode.Entity; }
			set
			{
				CurrencyCode previousValue = _CurrencyCode.Entity;
				if (previousValue != value || _CurrencyCode.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_CurrencyCode.Entity = null;
					}
					_CurrencyCode.Entity = value;
					if (value != null)
					{
						// The key is copied from CurrencyCodePK. Null clears it, as in the
						// two-sided links.
						_CurrencyCodeFK = value.CurrencyCodePK;
					}
					else
					{
						_CurrencyCodeFK = default(int?);
					}
					SendPropertyChanged("CurrencyCode");
				}
			}
		}

		/// <summary>
		/// One-sided link to SalesTaxRoundingType. Only the ref and SalesTaxRoundingTypeFK change.
		/// </summary>
		[Association(Name = "SalesTaxRoundingType_DivisionParameter", Storage = "_SalesTaxRoundingType", ThisKey = "SalesTaxRoundingTypeFK", OtherKey = "SalesTaxRoundingTypePK", IsForeignKey = true)]
		public SalesTaxRoundingType SalesTaxRoundingType
		{
			get { return _SalesTaxRoundingType.Entity; }
			set
			{
				SalesTaxRoundingType previousValue = _SalesTaxRoundingType.Entity;
				if (previousValue != value || _SalesTaxRoundingType.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_SalesTaxRoundingType.Entity = null;
					}
					_SalesTaxRoundingType.Entity = value;
					if (value != null)
					{
						_SalesTaxRoundingTypeFK = value.SalesTaxRoundingTypePK;
					}
					else
					{
						_SalesTaxRoundingTypeFK = default(int?);
					}
					SendPropertyChanged("SalesTaxRoundingType");
				}
			}
		}

		/// <summary>
		/// One-sided link to AccountingMethod, writing AccountingMethodFK.
		/// </summary>
		[Association(Name = "AccountingMethod_DivisionParameter", Storage = "_AccountingMethod", ThisKey = "AccountingMethodFK", OtherKey = "AccountingMethodPK", IsForeignKey = true)]
		public AccountingMethod AccountingMethod
		{
			get { return _AccountingMethod.Entity; }
			set
			{
				AccountingMethod previousValue = _AccountingMethod.Entity;
				if (previousValue != value || _AccountingMethod.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_AccountingMethod.Entity = null;
					}
					_AccountingMethod.Entity = value;
					if (value != null)
					{
						_AccountingMethodFK = value.AccountingMethodPK;
					}
					else
					{
						_AccountingMethodFK = default(int?);
					}
					SendPropertyChanged("AccountingMethod");
				}
			}
		}

		/// <summary>
		/// One-sided link to CalendarPeriod. The key is read from CalenderPeriodPK, the spelling
		/// used on the CalendarPeriod side.
		/// </summary>
		[Association(Name = "CalendarPeriod_DivisionParameter", Storage = "_CalendarPeriod", ThisKey = "CalendarPeriodFK", OtherKey = "CalenderPeriodPK", IsForeignKey = true)]
		public CalendarPeriod CalendarPeriod
		{
			get { return _CalendarPeriod.Entity; }
			set
			{
				CalendarPeriod previousValue = _CalendarPeriod.Entity;
				if (previousValue != value || _CalendarPeriod.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_CalendarPeriod.Entity = null;
					}
					_CalendarPeriod.Entity = value;
					if (value != null)
					{
						_CalendarPeriodFK = value.CalenderPeriodPK;
					}
					else
					{
						_CalendarPeriodFK = default(int?);
					}
					SendPropertyChanged("CalendarPeriod");
				}
			}
		}

		/// <summary>
		/// One-sided link to PriceType, writing PriceTypeFK.
		/// </summary>
		[Association(Name = "PriceType_DivisionParameter", Storage = "_PriceType", ThisKey = "PriceTypeFK", OtherKey = "PriceTypePK", IsForeignKey = true)]
		public PriceType PriceType
		{
			get { return _PriceType.Entity; }
			set
			{
				PriceType previousValue = _PriceType.Entity;
				if (previousValue != value || _PriceType.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_PriceType.Entity = null;
					}
					_PriceType.Entity = value;
					if (value != null)
					{
						_PriceTypeFK = value.PriceTypePK;
					}
					else
					{
						_PriceTypeFK = default(int?);
					}
					SendPropertyChanged("PriceType");
				}
			}
		}

		/// <summary>
		/// One-sided link to User through QuoteDefaultApprovalByFK. The PropertyChanged name is
		/// "User", not the alias name.
		/// </summary>
		[Association(Name = "User_DivisionParameter", Storage = "_User", ThisKey = "QuoteDefaultApprovalByFK", OtherKey = "UserPK", IsForeignKey = true)]
		public User User
		{
			get { return _User.Entity; }
			set
			{
				User previousValue = _User.Entity;
				if (previousValue != value || _User.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_User.Entity = null;
					}
					_User.Entity = value;
					if (value != null)
					{
						_QuoteDefaultApprovalByFK = value.UserPK;
					}
					else
					{
						_QuoteDefaultApprovalByFK = default(int?);
					}
					SendPropertyChanged("User");
				}
			}
		}

		/// <summary>
		/// One-sided link for the invoice address, writing InvoiceAddressFK from AddressPK.
		/// </summary>
		[Association(Name = "Address_DivisionParameter", Storage = "_Address", ThisKey = "InvoiceAddressFK", OtherKey = "AddressPK", IsForeignKey = true)]
		public Address Address
		{
			get { return _Address.Entity; }
			set
			{
				Address previousValue = _Address.Entity;
				if (previousValue != value || _Address.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_Address.Entity = null;
					}
					_Address.Entity = value;
					if (value != null)
					{
						_InvoiceAddressFK = value.AddressPK;
					}
					else
					{
						_InvoiceAddressFK = default(int?);
					}
					SendPropertyChanged("Address");
				}
			}
		}

		/// <summary>
		/// One-sided link for the purchase order address on _Address1.
		/// </summary>
		[Association(Name = "Address_DivisionParameter_Address1", Storage = "_Address1", ThisKey = "PurchaseOrderAddressFK", OtherKey = "AddressPK", IsForeignKey = true)]
		public Address Address1
		{
			get { return _Address1.Entity; }
			set
			{
				Address previousValue = _Address1.Entity;
				if (previousValue != value || _Address1.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_Address1.Entity = null;
					}
					_Address1.Entity = value;
					if (value != null)
					{
						_PurchaseOrderAddressFK = value.AddressPK;
					}
					else
					{
						_PurchaseOrderAddressFK = default(int?);
					}
					SendPropertyChanged("Address1");
				}
			}
		}

		/// <summary>
		/// One-sided link for the request for quote address on _Address2.
		/// </summary>
		[Association(Name = "Address_DivisionParameter_Address2", Storage = "_Address2", ThisKey = "RequestForQuoteAddressFK", OtherKey = "AddressPK", IsForeignKey = true)]
		public Address Address2
		{
			get { return _Address2.Entity; }
			set
			{
				Address previousValue = _Address2.Entity;
				if (previousValue != value || _Address2.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_Address2.Entity = null;
					}
					_Address2.Entity = value;
					if (value != null)
					{
						_RequestForQuoteAddressFK = value.AddressPK;
					}
					else
					{
						_RequestForQuoteAddressFK = default(int?);
					}
					SendPropertyChanged("Address2");
				}
			}
		}

		/// <summary>
		/// One-sided link for the sales order address on _Address3.
		/// </summary>
		[Association(Name = "Address_DivisionParameter_Address3", Storage = "_Address3", ThisKey = "SalesOrderAddressFK", OtherKey = "AddressPK", IsForeignKey = true)]
		public Address Address3
		{
			get { return _Address3.Entity; }
			set
			{
				Address previousValue = _Address3.Entity;
				if (previousValue != value || _Address3.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_Address3.Entity = null;
					}
					_Address3.Entity = value;
					if (value != null)
					{
						_SalesOrderAddressFK = value.AddressPK;
					}
					else
					{
						_SalesOrderAddressFK = default(int?);
					}
					SendPropertyChanged("Address3");
				}
			}
		}

		/// <summary>
		/// One-sided link to the invoice ImportExportScript, writing InvoiceImportExportScriptFK.
		/// </summary>
		[Association(Name = "ImportExportScript_DivisionParameter", Storage = "_ImportExportScript", ThisKey = "InvoiceImportExportScriptFK", OtherKey = "ImportExportScriptPK", IsForeignKey = true)]
		public ImportExportScript ImportExportScript
		{
			get { return _ImportExportScript.Entity; }
			set
			{
				ImportExportScript previousValue = _ImportExportScript.Entity;
				if (previousValue != value || _ImportExportScript.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_ImportExportScript.Entity = null;
					}
					_ImportExportScript.Entity = value;
					if (value != null)
					{
						_InvoiceImportExportScriptFK = value.ImportExportScriptPK;
					}
					else
					{
						_InvoiceImportExportScriptFK = default(int?);
					}
					SendPropertyChanged("ImportExportScript");
				}
			}
		}

		/// <summary>
		/// One-sided link to the PO receiving ImportExportScript, writing
		/// POReceivingImportExportScriptFK.
		/// </summary>
		[Association(Name = "ImportExportScript_DivisionParameter_ImportExportScript1", Storage = "_ImportExportScript1", ThisKey = "POReceivingImportExportScriptFK", OtherKey = "ImportExportScriptPK", IsForeignKey = true)]
		public ImportExportScript ImportExportScript1
		{
			get { return _ImportExportScript1.Entity; }
			set
			{
				ImportExportScript previousValue = _ImportExportScript1.Entity;
				if (previousValue != value || _ImportExportScript1.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_ImportExportScript1.Entity = null;
					}
					_ImportExportScript1.Entity = value;
					if (value != null)
					{
						_POReceivingImportExportScriptFK = value.ImportExportScriptPK;
					}
					else
					{
						_POReceivingImportExportScriptFK = default(int?);
					}
					SendPropertyChanged("ImportExportScript1");
				}
			}
		}

		/// <summary>
		/// One-sided link to the hardware UnitOfMeasureSet, writing HardwareUnitOfMeasureSetFK.
		/// </summary>
		[Association(Name = "UnitOfMeasureSet_DivisionParameter", Storage = "_UnitOfMeasureSet", ThisKey = "HardwareUnitOfMeasureSetFK", OtherKey = "UnitOfMeasureSetPK", IsForeignKey = true)]
		public UnitOfMeasureSet UnitOfMeasureSet
		{
			get { return _UnitOfMeasureSet.Entity; }
			set
			{
				UnitOfMeasureSet previousValue = _UnitOfMeasureSet.Entity;
				if (previousValue != value || _UnitOfMeasureSet.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_UnitOfMeasureSet.Entity = null;
					}
					_UnitOfMeasureSet.Entity = value;
					if (value != null)
					{
						_HardwareUnitOfMeasureSetFK = value.UnitOfMeasureSetPK;
					}
					else
					{
						_HardwareUnitOfMeasureSetFK = default(int?);
					}
					SendPropertyChanged("UnitOfMeasureSet");
				}
			}
		}

		/// <summary>
		/// One-sided link to the kit UnitOfMeasureSet on _UnitOfMeasureSet1.
		/// </summary>
		[Association(Name = "UnitOfMeasureSet_DivisionParameter_UnitOfMeasureSet1", Storage = "_UnitOfMeasureSet1", ThisKey = "KitUnitOfMeasureSetFK", OtherKey = "UnitOfMeasureSetPK", IsForeignKey = true)]
		public UnitOfMeasureSet UnitOfMeasureSet1
		{
			get { return _UnitOfMeasureSet1.Entity; }
			set
			{
				UnitOfMeasureSet previousValue = _UnitOfMeasureSet1.Entity;
				if (previousValue != value || _UnitOfMeasureSet1.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_UnitOfMeasureSet1.Entity = null;
					}
					_UnitOfMeasureSet1.Entity = value;
					if (value != null)
					{
						_KitUnitOfMeasureSetFK = value.UnitOfMeasureSetPK;
					}
					else
					{
						_KitUnitOfMeasureSetFK = default(int?);
					}
					SendPropertyChanged("UnitOfMeasureSet1");
				}
			}
		}

		/// <summary>
		/// One-sided link to the material UnitOfMeasureSet on _UnitOfMeasureSet2.
		/// </summary>
		[Association(Name = "UnitOfMeasureSet_DivisionParameter_UnitOfMeasureSet2", Storage = "_UnitOfMeasureSet2", ThisKey = "MaterialUnitOfMeasureSetFK", OtherKey = "UnitOfMeasureSetPK", IsForeignKey = true)]
		public UnitOfMeasureSet UnitOfMeasureSet2
		{
			get { return _UnitOfMeasureSet2.Entity; }
			set
			{
				UnitOfMeasureSet previousValue = _UnitOfMeasureSet2.Entity;
				if (previousValue != value || _UnitOfMeasureSet2.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_UnitOfMeasureSet2.Entity = null;
					}
					_UnitOfMeasureSet2.Entity = value;
					if (value != null)
					{
						_MaterialUnitOfMeasureSetFK = value.UnitOfMeasureSetPK;
					}
					else
					{
						_MaterialUnitOfMeasureSetFK = default(int?);
					}
					SendPropertyChanged("UnitOfMeasureSet2");
				}
			}
		}

		/// <summary>
		/// One-sided link to the miscellaneous UnitOfMeasureSet on _UnitOfMeasureSet3.
		/// </summary>
		[Association(Name = "UnitOfMeasureSet_DivisionParameter_UnitOfMeasureSet3", Storage = "_UnitOfMeasureSet3", ThisKey = "MiscellaneousUnitOfMeasureSetFK", OtherKey = "UnitOfMeasureSetPK", IsForeignKey = true)]
		public UnitOfMeasureSet UnitOfMeasureSet3
		{
			get { return _UnitOfMeasureSet3.Entity; }
			set
			{
				UnitOfMeasureSet previousValue = _UnitOfMeasureSet3.Entity;
				if (previousValue != value || _UnitOfMeasureSet3.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_UnitOfMeasureSet3.Entity = null;
					}
					_UnitOfMeasureSet3.Entity = value;
					if (value != null)
					{
						_MiscellaneousUnitOfMeasureSetFK = value.UnitOfMeasureSetPK;
					}
					else
					{
						_MiscellaneousUnitOfMeasureSetFK = default(int?);
					}
					SendPropertyChanged("UnitOfMeasureSet3");
				}
			}
		}

		/// <summary>
		/// One-sided link to the outside processing UnitOfMeasureSet on _UnitOfMeasureSet4.
		/// </summary>
		[Association(Name = "UnitOfMeasureSet_DivisionParameter_UnitOfMeasureSet4", Storage = "_UnitOfMeasureSet4", ThisKey = "OutsideProcessingUnitOfMeasureSetFK", OtherKey = "UnitOfMeasureSetPK", IsForeignKey = true)]
		public UnitOfMeasureSet UnitOfMeasureSet4
		{
			get { return _UnitOfMeasureSet4.Entity; }
			set
			{
				UnitOfMeasureSet previousValue = _UnitOfMeasureSet4.Entity;
				if (previousValue != value || _UnitOfMeasureSet4.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_UnitOfMeasureSet4.Entity = null;
					}
					_UnitOfMeasureSet4.Entity = value;
					if (value != null)
					{
						_OutsideProcessingUnitOfMeasureSetFK = value.UnitOfMeasureSetPK;
					}
					else
					{
						_OutsideProcessingUnitOfMeasureSetFK = default(int?);
					}
					SendPropertyChanged("UnitOfMeasureSet4");
				}
			}
		}

		/// <summary>
		/// One-sided link to the standard UnitOfMeasureSet on _UnitOfMeasureSet5.
		/// </summary>
		[Association(Name = "UnitOfMeasureSet_DivisionParameter_UnitOfMeasureSet5", Storage = "_UnitOfMeasureSet5", ThisKey = "StandardUnitOfMeasureSetFK", OtherKey = "UnitOfMeasureSetPK", IsForeignKey = true)]
		public UnitOfMeasureSet UnitOfMeasureSet5
		{
			get { return _UnitOfMeasureSet5.Entity; }
			set
			{
				UnitOfMeasureSet previousValue = _UnitOfMeasureSet5.Entity;
				if (previousValue != value || _UnitOfMeasureSet5.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_UnitOfMeasureSet5.Entity = null;
					}
					_UnitOfMeasureSet5.Entity = value;
					if (value != null)
					{
						_StandardUnitOfMeasureSetFK = value.UnitOfMeasureSetPK;
					}
					else
					{
						_StandardUnitOfMeasureSetFK = default(int?);
					}
					SendPropertyChanged("UnitOfMeasureSet5");
				}
			}
		}

		/// <summary>
		/// One-to-many reverse side, matching Division.DivisionParameterFK to this key. There is no
		/// IsForeignKey, because the key lives on Division.
		/// </summary>
		[Association(Name = "DivisionParameter_Division", Storage = "_Divisions", ThisKey = "DivisionParameterPK", OtherKey = "DivisionParameterFK")]
		public EntitySet<Division> Divisions
		{
			get { return _Divisions; }
			// Assign copies into the existing set, so each Division removed or added passes
			// through detach_Divisions or attach_Divisions.
			set { _Divisions.Assign(value); }
		}

		/// <summary>
		/// The aliases below are not mapped, so a LINQ to SQL query that filters on one cannot be
		/// translated to SQL. Such queries must use the numbered association or the FK column. This
		/// alias reads and writes GeneralLedgerAccount, whose key is AccountsPayableAccountFK.
		/// </summary>
		public GeneralLedgerAccount AccountsPayableAccount
		{
			get { return GeneralLedgerAccount; }
			set { GeneralLedgerAccount = value; }
		}

		/// <summary>
		/// Routes to CalculationType, whose key is HardwareCalculationTypeFK. Notifications still
		/// carry the name "CalculationType".
		/// </summary>
		public CalculationType HardwareCalculation
		{
			get { return CalculationType; }
			set { CalculationType = value; }
		}

		/// <summary>
		/// Routes to CalculationType2, whose key is MaterialCalculationTypeFK.
		/// </summary>
		public CalculationType MaterialCalculation
		{
			get { return CalculationType2; }
			set { CalculationType2 = value; }
		}

		/// <summary>
		/// Routes to CalculationType4, whose key is OutsideProcessingCalculationTypeFK.
		/// </summary>
		public CalculationType OutsideProcessingCalculation
		{
			get { return CalculationType4; }
			set { CalculationType4 = value; }
		}

		/// <summary>
		/// Routes to CalculationType5, whose key is StandardCalculationTypeFK.
		/// </summary>
		public CalculationType StandardCalculation
		{
			get { return CalculationType5; }
			set { CalculationType5 = value; }
		}

		/// <summary>
		/// Routes to GeneralLedgerAccount6, whose key is HardwareAccountFK.
		/// </summary>
		public GeneralLedgerAccount HardwareAccount
		{
			get { return GeneralLedgerAccount6; }
			set { GeneralLedgerAccount6 = value; }
		}

		/// <summary>
		/// Routes to GeneralLedgerAccount7, whose key is MaterialAccountFK.
		/// </summary>
		public GeneralLedgerAccount MaterialAccount
		{
			get { return GeneralLedgerAccount7; }
			set { GeneralLedgerAccount7 = value; }
		}

		/// <summary>
		/// Routes to GeneralLedgerAccount8, whose key is OutsideProcessingAccountFK.
		/// </summary>
		public GeneralLedgerAccount OutsideProcessingAccount
		{
			get { return GeneralLedgerAccount8; }
			set { GeneralLedgerAccount8 = value; }
		}

		/// <summary>
		/// Routes to GeneralLedgerAccount9, whose key is PurchaseGeneralLedgerAccountFK.
		/// </summary>
		public GeneralLedgerAccount PurchaseGeneralLedgerAccount
		{
			get { return GeneralLedgerAccount9; }
			set { GeneralLedgerAccount9 = value; }
		}

		/// <summary>
		/// Routes to GeneralLedgerAccount10, whose key is RevenueGeneralLedgerAccountFK.
		/// </summary>
		public GeneralLedgerAccount RevenueGeneralLedgerAccount
		{
			get { return GeneralLedgerAccount10; }
			set { GeneralLedgerAccount10 = value; }
		}

		/// <summary>
		/// Routes to GeneralLedgerAccount15, whose key is StandardAccountFK.
		/// </summary>
		public GeneralLedgerAccount StandardAccount
		{
			get { return GeneralLedgerAccount15; }
			set { GeneralLedgerAccount15 = value; }
		}

		/// <summary>
		/// Routes to CalculationType1, whose key is KitCalculationTypeFK.
		/// </summary>
		public CalculationType KitCalculation
		{
			get { return CalculationType1; }
			set { CalculationType1 = value; }
		}

		/// <summary>
		/// Routes to CalculationType3, whose key is MiscellaneousCalculationTypeFK.
		/// </summary>
		public CalculationType MiscellaneousCalculation
		{
			get { return CalculationType3; }
			set { CalculationType3 = value; }
		}

		/// <summary>
		/// Routes to GeneralLedgerAccount16, whose key is UndepositedFundsAccountFK.
		/// </summary>
		public GeneralLedgerAccount UndepositedFundsAccount
		{
			get { return GeneralLedgerAccount16; }
			set { GeneralLedgerAccount16 = value; }
		}

		/// <summary>
		/// Routes to GeneralLedgerAccount1, whose key is AccountsReceivableTradeAccountFK.
		/// </summary>
		public GeneralLedgerAccount AccountsReceivableTradeAccount
		{
			get { return GeneralLedgerAccount1; }
			set { GeneralLedgerAccount1 = value; }
		}

		/// <summary>
		/// Routes to GeneralLedgerAccount2, whose key is CashAccountFK.
		/// </summary>
		public GeneralLedgerAccount CashAccount
		{
			get { return GeneralLedgerAccount2; }
			set { GeneralLedgerAccount2 = value; }
		}

		/// <summary>
		/// Routes to GeneralLedgerAccount3, whose key is CommissionAccruedAccountFK.
		/// </summary>
		public GeneralLedgerAccount CommissionAccruedAccount
		{
			get { return GeneralLedgerAccount3; }
			set { GeneralLedgerAccount3 = value; }
		}

		/// <summary>
		/// Routes to GeneralLedgerAccount4, whose key is CommissionExpenseAccountFK.
		/// </summary>
		public GeneralLedgerAccount CommissionExpenseAccount
		{
			get { return GeneralLedgerAccount4; }
			set { GeneralLedgerAccount4 = value; }
		}

		/// <summary>
		/// Routes to GeneralLedgerAccount17, whose key is DepositToAccountFK.
		/// </summary>
		public GeneralLedgerAccount DepositToAccount
		{
			get { return GeneralLedgerAccount17; }
			set { GeneralLedgerAccount17 = value; }
		}

		/// <summary>
		/// Routes to GeneralLedgerAccount5, whose key is FreightAccountFK.
		/// </summary>
		public GeneralLedgerAccount FreightAccount
		{
			get { return GeneralLedgerAccount5; }
			set { GeneralLedgerAccount5 = value; }
		}

		/// <summary>
		/// Routes to GeneralLedgerAccount18, whose key is RetainedEarningsAccountFK.
		/// </summary>
		public GeneralLedgerAccount RetainedEarningsAccount
		{
			get { return GeneralLedgerAccount18; }
			set { GeneralLedgerAccount18 = value; }
		}

		/// <summary>
		/// Routes to GeneralLedgerAccount11, whose key is SalesTax1AccountFK.
		/// </summary>
		public GeneralLedgerAccount SalesTax1Account
		{
			get { return GeneralLedgerAccount11; }
			set { GeneralLedgerAccount11 = value; }
		}

		/// <summary>
		/// Routes to GeneralLedgerAccount12, whose key is SalesTax2AccountFK.
		/// </summary>
		public GeneralLedgerAccount SalesTax2Account
		{
			get { return GeneralLedgerAccount12; }
			set { GeneralLedgerAccount12 = value; }
		}

		/// <summary>
		/// Routes to GeneralLedgerAccount13, whose key is SalesTax3AccountFK.
		/// </summary>
		public GeneralLedgerAccount SalesTax3Account
		{
			get { return GeneralLedgerAccount13; }
			set { GeneralLedgerAccount13 = value; }
		}

		/// <summary>
		/// Routes to GeneralLedgerAccount14, whose key is SalesTax4AccountFK.
		/// </summary>
		public GeneralLedgerAccount SalesTax4Account
		{
			get { return GeneralLedgerAccount14; }
			set { GeneralLedgerAccount14 = value; }
		}

		/// <summary>
		/// Routes to the User association, whose key is QuoteDefaultApprovalByFK. Setting it never
		/// updates a collection on User.
		/// </summary>
		public User QuoteDefaultApprovalBy
		{
			get { return User; }
			set { User = value; }
		}

		/// <summary>
		/// Routes to Address, whose key is InvoiceAddressFK.
		/// </summary>
		public Address InvoiceAddress
		{
			get { return Address; }
			set { Address = value; }
		}

		/// <summary>
		/// Routes to Address1, whose key is PurchaseOrderAddressFK.
		/// </summary>
		public Address PurchaseOrderAddress
		{
			get { return Address1; }
			set { Address1 = value; }
		}

		/// <summary>
		/// Routes to Address2, whose key is RequestForQuoteAddressFK.
		/// </summary>
		public Address RequestForQuoteAddress
		{
			get { return Address2; }
			set { Address2 = value; }
		}

		/// <summary>
		/// Routes to Address3, whose key is SalesOrderAddressFK.
		/// </summary>
		public Address SalesOrderAddress
		{
			get { return Address3; }
			set { Address3 = value; }
		}

		/// <summary>
		/// The alias name is used exactly as declared. It routes to ImportExportScript, whose key
		/// is InvoiceImportExportScriptFK.
		/// </summary>
		public ImportExportScript InvoivceImportExportScript
		{
			get { return ImportExportScript; }
			set { ImportExportScript = value; }
		}

		/// <summary>
		/// The alias name is used exactly as declared. It routes to ImportExportScript1, whose key
		/// is POReceivingImportExportScriptFK.
		/// </summary>
		public ImportExportScript POReceiveingImportExportScript
		{
			get { return ImportExportScript1; }
			set { ImportExportScript1 = value; }
		}

		/// <summary>
		/// Routes to UnitOfMeasureSet, whose key is HardwareUnitOfMeasureSetFK.
		/// </summary>
		public UnitOfMeasureSet HardwareUnitOfMeasureSet
		{
			get { return UnitOfMeasureSet; }
			set { UnitOfMeasureSet = value; }
		}

		/// <summary>
		/// Routes to UnitOfMeasureSet1, whose key is KitUnitOfMeasureSetFK.
		/// </summary>
		public UnitOfMeasureSet KitUnitOfMeasureSet
		{
			get { return UnitOfMeasureSet1; }
			set { UnitOfMeasureSet1 = value; }
		}

		/// <summary>
		/// Routes to UnitOfMeasureSet2, whose key is MaterialUnitOfMeasureSetFK.
		/// </summary>
		public UnitOfMeasureSet MaterialUnitOfMeasureSet
		{
			get { return UnitOfMeasureSet2; }
			set { UnitOfMeasureSet2 = value; }
		}

		/// <summary>
		/// Routes to UnitOfMeasureSet3, whose key is MiscellaneousUnitOfMeasureSetFK.
		/// </summary>
		public UnitOfMeasureSet MiscellaneousUnitOfMeasureSet
		{
			get { return UnitOfMeasureSet3; }
			set { UnitOfMeasureSet3 = value; }
		}

		/// <summary>
		/// Routes to UnitOfMeasureSet4, whose key is OutsideProcessingUnitOfMeasureSetFK.
		/// </summary>
		public UnitOfMeasureSet OutsideProcessingUnitOfMeasureSet
		{
			get { return UnitOfMeasureSet4; }
			set { UnitOfMeasureSet4 = value; }
		}

		/// <summary>
		/// Routes to UnitOfMeasureSet5, whose key is StandardUnitOfMeasureSetFK, the last alias.
		/// </summary>
		public UnitOfMeasureSet StandardUnitOfMeasureSet
		{
			get { return UnitOfMeasureSet5; }
			set { UnitOfMeasureSet5 = value; }
		}

		/// <summary>
		/// A DataContext subscribes to PropertyChanging when it tracks the object, and bindings may
		/// use either event. Both events may have no handlers.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Skips the raise when nobody is subscribed. Otherwise it passes the shared args, so
		/// handlers cannot tell which member is about to change.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if (PropertyChanging != null)
			{
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Builds new args carrying the changed member's name, for example "GeneralLedgerAccount"
		/// after AccountsPayableAccount is assigned.
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Called by _Divisions when a Division joins the set. It raises this object's
		/// PropertyChanging first, then points the Division back here.
		/// </summary>
		private void attach_Divisions(Division entity)
		{
			SendPropertyChanging();
			entity.DivisionParameter = this;
		}

		/// <summary>
		/// Called by _Divisions when a Division leaves the set. It raises PropertyChanging, then
		/// nulls the Division's DivisionParameter.
		/// </summary>
		private void detach_Divisions(Division entity)
		{
			SendPropertyChanging();
			entity.DivisionParameter = null;
		}

		/// <summary>
		/// Exposes DivisionParameterPK as the base type's Id. Writes go through the notifying
		/// setter, and LINQ to SQL rejects a key change on an object it already tracks when changes
		/// are submitted.
		/// </summary>
		public override int Id
		{
			get { return DivisionParameterPK; }
			set { DivisionParameterPK = value; }
		}
	}
}
