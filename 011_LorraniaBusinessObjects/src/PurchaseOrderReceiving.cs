/*
 * Maps rows of dbo.PurchaseOrderReceiving for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.PurchaseOrderReceiving")]
	public partial class PurchaseOrderReceiving : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One instance is shared by all PurchaseOrderReceiving objects. Its empty property name
		/// means listeners learn only that some member is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _PurchaseOrderReceivingPK;
		/// <summary>
		/// SupplierFK holds the key of the supplying Party. It is paired with the Party reference,
		/// which the Supplier alias below also reaches.
		/// </summary>
		private int? _SupplierFK;
		private int? _CurrencyCodeFK;
		private int? _TermFK;
		private int? _DivisionFK;
		/// <summary>
		/// BillingAddressFK is paired with _Address, which the Address property and its
		/// BillingAddress alias expose.
		/// </summary>
		private int? _BillingAddressFK;
		private int? _PurchaseOrderReceivingStatusFK;
		private int? _PurchaseOrderNumber;
		/// <summary>
		/// ReceiveDate maps to a NOT NULL datetime column and starts as DateTime.MinValue. It must
		/// be set before insert, because that value lies below the range of the SQL Server datetime
		/// type.
		/// </summary>
		private DateTime _ReceiveDate;
		private decimal? _SalesTax1Rate;
		private decimal? _SalesTax2Rate;
		private decimal? _SalesTax3Rate;
		private decimal? _SalesTax4Rate;
		/// <summary>
		/// When ShowByHomeCurrency is true, Calculate converts from home freight to foreign
		/// freight. When it is false or null, the conversion runs the other way.
		/// </summary>
		private bool? _ShowByHomeCurrency;
		private DateTime _CreateDate;
		private DateTime? _PostDate;
		private string _SalesTax1Name;
		private string _SalesTax2Name;
		private string _SalesTax3Name;
		private string _SalesTax4Name;
		private string _SalesTaxType1Description;
		private string _SalesTaxType2Description;
		private string _SalesTaxType3Description;
		private string _SalesTaxType4Description;
		private string _BillingAddress1;
		private string _BillingAddress2;
		private string _BillingAddressAlt;
		private string _BillingAddressCity;
		private string _BillingAddressName;
		private string _BillingAddressZipCode;
		/// <summary>
		/// ConversionValue is the home-to-foreign multiplier in Calculate: foreign equals home
		/// times this value. Null counts as 1.
		/// </summary>
		private decimal? _ConversionValue;
		private string _InvoiceNumber;
		private bool _Approved;
		private bool _CertificationsReceived;
		private DateTime? _DueDate;
		private bool _Exported;
		private bool _PaidInFull;
		private bool _Posted;
		/// <summary>
		/// PurchaseOrderReceivingNumber is a plain NOT NULL int and not the identity key. It stays
		/// 0 until something assigns it.
		/// </summary>
		private int _PurchaseOrderReceivingNumber;
		private DateTime? _ConfirmDate;
		private DateTime? _InvoiceDate;
		private DateTime? _DiscountDate;
		private string _ExternalReferenceNumber;
		private decimal? _TaxableAmount;
		private decimal? _NonTaxableAmount;
		private decimal? _MiscellaneousAmount;
		private decimal? _SalesTax1Amount;
		private decimal? _SalesTax2Amount;
		private decimal? _SalesTax3Amount;
		private decimal? _SalesTax4Amount;
		private decimal? _FreightCharge;
		private decimal? _TotalAmount;
		private decimal? _ForeignCurrencyTaxableAmount;
		private decimal? _ForeignCurrencyNonTaxableAmount;
		private decimal? _ForeignCurrencyMiscellaneousAmount;
		private decimal? _ForeignCurrencySalesTax1Amount;
		private decimal? _ForeignCurrencySalesTax2Amount;
		private decimal? _ForeignCurrencySalesTax3Amount;
		private decimal? _ForeignCurrencySalesTax4Amount;
		private decimal? _ForeignCurrencyFreightCharge;
		private decimal? _ForeignCurrencyTotalAmount;
		private string _Voucher;
		/// <summary>
		/// As the version member, this column is what LINQ to SQL compares when updating or
		/// deleting this row.
		/// </summary>
		private Binary _LastAccess;
		/// <summary>
		/// The six references start empty. The foreign-key setters below accept writes until the
		/// matching reference is loaded or assigned.
		/// </summary>
		private EntityRef<Party> _Party;
		private EntityRef<CurrencyCode> _CurrencyCode;
		private EntityRef<Term> _Term;
		private EntityRef<Division> _Division;
		private EntityRef<Address> _Address;
		private EntityRef<PurchaseOrderReceivingStatus> _PurchaseOrderReceivingStatus;
		/// <summary>
		/// These five child collections share the key name PurchaseOrderReceivingFK on their own
		/// rows.
		/// </summary>
		private EntitySet<PurchaseOrderReceivingLine> _PurchaseOrderReceivingLines;
		private EntitySet<Document> _Documents;
		private EntitySet<QualityControl> _QualityControls;
		private EntitySet<GeneralLedgerDetail> _GeneralLedgerDetails;
		private EntitySet<SupplierAging> _SupplierAgings;

		/// <summary>
		/// The references are reset and each collection is given attach and detach handlers. Adding
		/// a child to any set therefore points the child's PurchaseOrderReceiving at this row.
		/// </summary>
		public PurchaseOrderReceiving()
		{
			_Party = default(EntityRef<Party>);
			_CurrencyCode = default(EntityRef<CurrencyCode>);
			_Term = default(EntityRef<Term>);
			_Division = default(EntityRef<Division>);
			_Address = default(EntityRef<Address>);
			_PurchaseOrderReceivingStatus = default(EntityRef<PurchaseOrderReceivingStatus>);
			_PurchaseOrderReceivingLines = new EntitySet<PurchaseOrderReceivingLine>(new Action<PurchaseOrderReceivingLine>(attach_PurchaseOrderReceivingLines), new Action<PurchaseOrderReceivingLine>(detach_PurchaseOrderReceivingLines));
			_Documents = new EntitySet<Document>(new Action<Document>(attach_Documents), new Action<Document>(detach_Documents));
			_QualityControls = new EntitySet<QualityControl>(new Action<QualityControl>(attach_QualityControls), new Action<QualityControl>(detach_QualityControls));
			_GeneralLedgerDetails = new EntitySet<GeneralLedgerDetail>(new Action<GeneralLedgerDetail>(attach_GeneralLedgerDetails), new Action<GeneralLedgerDetail>(detach_GeneralLedgerDetails));
			_SupplierAgings = new EntitySet<SupplierAging>(new Action<SupplierAging>(attach_SupplierAgings), new Action<SupplierAging>(detach_SupplierAgings));
		}

		[Column(Storage = "_PurchaseOrderReceivingPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int PurchaseOrderReceivingPK
		{
			get { return _PurchaseOrderReceivingPK; }
			// Equal keys return early. Otherwise PropertyChanging is raised before the write so
			// the old key is still visible.
			set { if (_PurchaseOrderReceivingPK != value) { SendPropertyChanging(); _PurchaseOrderReceivingPK = value; SendPropertyChanged("PurchaseOrderReceivingPK"); } }
		}

		[Column(Storage = "_SupplierFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? SupplierFK
		{
			get { return _SupplierFK; }
			// SupplierFK is guarded by _Party, the reference mapped on it. Once Party is loaded or
			// assigned, a differing write throws ForeignKeyReferenceAlreadyHasValueException.
			set { if (_SupplierFK != value) { if (_Party.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _SupplierFK = value; SendPropertyChanged("SupplierFK"); } }
		}

		[Column(Storage = "_CurrencyCodeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? CurrencyCodeFK
		{
			get { return _CurrencyCodeFK; }
			// CurrencyCodeFK follows the same rule against _CurrencyCode: once the reference is
			// known, change the CurrencyCode property rather than the key.
			set { if (_CurrencyCodeFK != value) { if (_CurrencyCode.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _CurrencyCodeFK = value; SendPropertyChanged("CurrencyCodeFK"); } }
		}

		[Column(Storage = "_TermFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? TermFK
		{
			get { return _TermFK; }
			// TermFK follows the same rule against _Term. Changing Term through its property also
			// keeps TermFK in step.
			set { if (_TermFK != value) { if (_Term.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _TermFK = value; SendPropertyChanged("TermFK"); } }
		}

		[Column(Storage = "_DivisionFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? DivisionFK
		{
			get { return _DivisionFK; }
			// DivisionFK follows the same rule against _Division. Null over null passes without a
			// check or an event.
			set { if (_DivisionFK != value) { if (_Division.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _DivisionFK = value; SendPropertyChanged("DivisionFK"); } }
		}

		[Column(Storage = "_BillingAddressFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? BillingAddressFK
		{
			get { return _BillingAddressFK; }
			// BillingAddressFK is guarded by _Address, not by a member named after the key.
			set { if (_BillingAddressFK != value) { if (_Address.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _BillingAddressFK = value; SendPropertyChanged("BillingAddressFK"); } }
		}

		[Column(Storage = "_PurchaseOrderReceivingStatusFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? PurchaseOrderReceivingStatusFK
		{
			get { return _PurchaseOrderReceivingStatusFK; }
			// PurchaseOrderReceivingStatusFK follows the same rule against the status reference.
			set { if (_PurchaseOrderReceivingStatusFK != value) { if (_PurchaseOrderReceivingStatus.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _PurchaseOrderReceivingStatusFK = value; SendPropertyChanged("PurchaseOrderReceivingStatusFK"); } }
		}

		[Column(Storage = "_PurchaseOrderNumber", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? PurchaseOrderNumber
		{
			get { return _PurchaseOrderNumber; }
			// PurchaseOrderNumber is a plain nullable int and not a foreign key here, so no
			// reference guards it.
			set { if (_PurchaseOrderNumber != value) { SendPropertyChanging(); _PurchaseOrderNumber = value; SendPropertyChanged("PurchaseOrderNumber"); } }
		}

		[Column(Storage = "_ReceiveDate", DbType = "DateTime NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public DateTime ReceiveDate
		{
			get { return _ReceiveDate; }
			// The DateTime comparison means setting the same instant again raises no events.
			set { if (_ReceiveDate != value) { SendPropertyChanging(); _ReceiveDate = value; SendPropertyChanged("ReceiveDate"); } }
		}

		[Column(Storage = "_SalesTax1Rate", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? SalesTax1Rate
		{
			get { return _SalesTax1Rate; }
			// Decimal(17,5) keeps five places after the point. The four SalesTax rates are stored
			// alongside the names and descriptions copied onto this row.
			set { if (_SalesTax1Rate != value) { SendPropertyChanging(); _SalesTax1Rate = value; SendPropertyChanged("SalesTax1Rate"); } }
		}

		[Column(Storage = "_SalesTax2Rate", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? SalesTax2Rate
		{
			get { return _SalesTax2Rate; }
			set { if (_SalesTax2Rate != value) { SendPropertyChanging(); _SalesTax2Rate = value; SendPropertyChanged("SalesTax2Rate"); } }
		}

		[Column(Storage = "_SalesTax3Rate", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? SalesTax3Rate
		{
			get { return _SalesTax3Rate; }
			set { if (_SalesTax3Rate != value) { SendPropertyChanging(); _SalesTax3Rate = value; SendPropertyChanged("SalesTax3Rate"); } }
		}

		[Column(Storage = "_SalesTax4Rate", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? SalesTax4Rate
		{
			get { return _SalesTax4Rate; }
			set { if (_SalesTax4Rate != value) { SendPropertyChanging(); _SalesTax4Rate = value; SendPropertyChanged("SalesTax4Rate"); } }
		}

		[Column(Storage = "_ShowByHomeCurrency", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? ShowByHomeCurrency
		{
			get { return _ShowByHomeCurrency; }
			// The lifted bool? comparison treats a change between null and false as a change, and
			// raises events for it.
			set { if (_ShowByHomeCurrency != value) { SendPropertyChanging(); _ShowByHomeCurrency = value; SendPropertyChanged("ShowByHomeCurrency"); } }
		}

		[Column(Storage = "_CreateDate", DbType = "DateTime NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public DateTime CreateDate
		{
			get { return _CreateDate; }
			// CreateDate is NOT NULL like ReceiveDate and must be set before insert for the same
			// reason.
			set { if (_CreateDate != value) { SendPropertyChanging(); _CreateDate = value; SendPropertyChanged("CreateDate"); } }
		}

		[Column(Storage = "_PostDate", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
		public DateTime? PostDate
		{
			get { return _PostDate; }
			set { if (_PostDate != value) { SendPropertyChanging(); _PostDate = value; SendPropertyChanged("PostDate"); } }
		}

		[Column(Storage = "_SalesTax1Name", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string SalesTax1Name
		{
			get { return _SalesTax1Name; }
			// The tax names and descriptions are copies held on this row and are not linked to any
			// tax entity. Strings are compared by value.
			set { if (_SalesTax1Name != value) { SendPropertyChanging(); _SalesTax1Name = value; SendPropertyChanged("SalesTax1Name"); } }
		}

		[Column(Storage = "_SalesTax2Name", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string SalesTax2Name
		{
			get { return _SalesTax2Name; }
			set { if (_SalesTax2Name != value) { SendPropertyChanging(); _SalesTax2Name = value; SendPropertyChanged("SalesTax2Name"); } }
		}

		[Column(Storage = "_SalesTax3Name", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string SalesTax3Name
		{
			get { return _SalesTax3Name; }
			set { if (_SalesTax3Name != value) { SendPropertyChanging(); _SalesTax3Name = value; SendPropertyChanged("SalesTax3Name"); } }
		}

		[Column(Storage = "_SalesTax4Name", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string SalesTax4Name
		{
			get { return _SalesTax4Name; }
			set { if (_SalesTax4Name != value) { SendPropertyChanging(); _SalesTax4Name = value; SendPropertyChanged("SalesTax4Name"); } }
		}

		[Column(Storage = "_SalesTaxType1Description", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string SalesTaxType1Description
		{
			get { return _SalesTaxType1Description; }
			set { if (_SalesTaxType1Description != value) { SendPropertyChanging(); _SalesTaxType1Description = value; SendPropertyChanged("SalesTaxType1Description"); } }
		}

		[Column(Storage = "_SalesTaxType2Description", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string SalesTaxType2Description
		{
			get { return _SalesTaxType2Description; }
			set { if (_SalesTaxType2Description != value) { SendPropertyChanging(); _SalesTaxType2Description = value; SendPropertyChanged("SalesTaxType2Description"); } }
		}

		[Column(Storage = "_SalesTaxType3Description", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string SalesTaxType3Description
		{
			get { return _SalesTaxType3Description; }
			set { if (_SalesTaxType3Description != value) { SendPropertyChanging(); _SalesTaxType3Description = value; SendPropertyChanged("SalesTaxType3Description"); } }
		}

		[Column(Storage = "_SalesTaxType4Description", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string SalesTaxType4Description
		{
			get { return _SalesTaxType4Description; }
			set { if (_SalesTaxType4Description != value) { SendPropertyChanging(); _SalesTaxType4Description = value; SendPropertyChanged("SalesTaxType4Description"); } }
		}

		[Column(Storage = "_BillingAddress1", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string BillingAddress1
		{
			get { return _BillingAddress1; }
			// The billing address text fields are stored on this row beside BillingAddressFK.
			// Changing Address does not rewrite them.
			set { if (_BillingAddress1 != value) { SendPropertyChanging(); _BillingAddress1 = value; SendPropertyChanged("BillingAddress1"); } }
		}

		[Column(Storage = "_BillingAddress2", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string BillingAddress2
		{
			get { return _BillingAddress2; }
			set { if (_BillingAddress2 != value) { SendPropertyChanging(); _BillingAddress2 = value; SendPropertyChanged("BillingAddress2"); } }
		}

		[Column(Storage = "_BillingAddressAlt", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string BillingAddressAlt
		{
			get { return _BillingAddressAlt; }
			set { if (_BillingAddressAlt != value) { SendPropertyChanging(); _BillingAddressAlt = value; SendPropertyChanged("BillingAddressAlt"); } }
		}

		[Column(Storage = "_BillingAddressCity", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string BillingAddressCity
		{
			get { return _BillingAddressCity; }
			set { if (_BillingAddressCity != value) { SendPropertyChanging(); _BillingAddressCity = value; SendPropertyChanged("BillingAddressCity"); } }
		}

		[Column(Storage = "_BillingAddressName", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string BillingAddressName
		{
			get { return _BillingAddressName; }
			set { if (_BillingAddressName != value) { SendPropertyChanging(); _BillingAddressName = value; SendPropertyChanged("BillingAddressName"); } }
		}

		[Column(Storage = "_BillingAddressZipCode", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string BillingAddressZipCode
		{
			get { return _BillingAddressZipCode; }
			set { if (_BillingAddressZipCode != value) { SendPropertyChanging(); _BillingAddressZipCode = value; SendPropertyChanged("BillingAddressZipCode"); } }
		}

		[Column(Storage = "_ConversionValue", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? ConversionValue
		{
			get { return _ConversionValue; }
			// Setting ConversionValue only stores it. The home and foreign freight change only on
			// the next Calculate.
			set { if (_ConversionValue != value) { SendPropertyChanging(); _ConversionValue = value; SendPropertyChanged("ConversionValue"); } }
		}

		[Column(Storage = "_InvoiceNumber", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string InvoiceNumber
		{
			get { return _InvoiceNumber; }
			set { if (_InvoiceNumber != value) { SendPropertyChanging(); _InvoiceNumber = value; SendPropertyChanged("InvoiceNumber"); } }
		}

		[Column(Storage = "_Approved", DbType = "Bit NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public bool Approved
		{
			get { return _Approved; }
			// The bit flags are NOT NULL and start false on a new instance.
			set { if (_Approved != value) { SendPropertyChanging(); _Approved = value; SendPropertyChanged("Approved"); } }
		}

		[Column(Storage = "_CertificationsReceived", DbType = "Bit NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public bool CertificationsReceived
		{
			get { return _CertificationsReceived; }
			set { if (_CertificationsReceived != value) { SendPropertyChanging(); _CertificationsReceived = value; SendPropertyChanged("CertificationsReceived"); } }
		}

		[Column(Storage = "_DueDate", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
		public DateTime? DueDate
		{
			get { return _DueDate; }
			set { if (_DueDate != value) { SendPropertyChanging(); _DueDate = value; SendPropertyChanged("DueDate"); } }
		}

		[Column(Storage = "_Exported", DbType = "Bit NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public bool Exported
		{
			get { return _Exported; }
			set { if (_Exported != value) { SendPropertyChanging(); _Exported = value; SendPropertyChanged("Exported"); } }
		}

		[Column(Storage = "_PaidInFull", DbType = "Bit NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public bool PaidInFull
		{
			get { return _PaidInFull; }
			set { if (_PaidInFull != value) { SendPropertyChanging(); _PaidInFull = value; SendPropertyChanged("PaidInFull"); } }
		}

		[Column(Storage = "_Posted", DbType = "Bit NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public bool Posted
		{
			get { return _Posted; }
			set { if (_Posted != value) { SendPropertyChanging(); _Posted = value; SendPropertyChanged("Posted"); } }
		}

		[Column(Storage = "_PurchaseOrderReceivingNumber", DbType = "Int NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public int PurchaseOrderReceivingNumber
		{
			get { return _PurchaseOrderReceivingNumber; }
			// The receiving number is compared as a plain int, so 0 to 0 raises nothing.
			set { if (_PurchaseOrderReceivingNumber != value) { SendPropertyChanging(); _PurchaseOrderReceivingNumber = value; SendPropertyChanged("PurchaseOrderReceivingNumber"); } }
		}

		[Column(Storage = "_ConfirmDate", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
		public DateTime? ConfirmDate
		{
			get { return _ConfirmDate; }
			set { if (_ConfirmDate != value) { SendPropertyChanging(); _ConfirmDate = value; SendPropertyChanged("ConfirmDate"); } }
		}

		[Column(Storage = "_InvoiceDate", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
		public DateTime? InvoiceDate
		{
			get { return _InvoiceDate; }
			set { if (_InvoiceDate != value) { SendPropertyChanging(); _InvoiceDate = value; SendPropertyChanged("InvoiceDate"); } }
		}

		[Column(Storage = "_DiscountDate", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
		public DateTime? DiscountDate
		{
			get { return _DiscountDate; }
			set { if (_DiscountDate != value) { SendPropertyChanging(); _DiscountDate = value; SendPropertyChanged("DiscountDate"); } }
		}

		[Column(Storage = "_ExternalReferenceNumber", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string ExternalReferenceNumber
		{
			get { return _ExternalReferenceNumber; }
			set { if (_ExternalReferenceNumber != value) { SendPropertyChanging(); _ExternalReferenceNumber = value; SendPropertyChanged("ExternalReferenceNumber"); } }
		}

		[Column(Storage = "_TaxableAmount", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? TaxableAmount
		{
			get { return _TaxableAmount; }
			// Calculate overwrites TaxableAmount from the lines, so a value typed in here lasts
			// only until the next Calculate.
			set { if (_TaxableAmount != value) { SendPropertyChanging(); _TaxableAmount = value; SendPropertyChanged("TaxableAmount"); } }
		}

		[Column(Storage = "_NonTaxableAmount", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? NonTaxableAmount
		{
			get { return _NonTaxableAmount; }
			// NonTaxableAmount is also written by Calculate. It is the sum of the extended amounts
			// of lines whose Taxable is not true.
			set { if (_NonTaxableAmount != value) { SendPropertyChanging(); _NonTaxableAmount = value; SendPropertyChanged("NonTaxableAmount"); } }
		}

		[Column(Storage = "_MiscellaneousAmount", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? MiscellaneousAmount
		{
			get { return _MiscellaneousAmount; }
			// MiscellaneousAmount is the sum over all lines of their total miscellaneous amount,
			// taxable or not.
			set { if (_MiscellaneousAmount != value) { SendPropertyChanging(); _MiscellaneousAmount = value; SendPropertyChanged("MiscellaneousAmount"); } }
		}

		[Column(Storage = "_SalesTax1Amount", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? SalesTax1Amount
		{
			get { return _SalesTax1Amount; }
			// SalesTax1Amount through SalesTax4Amount sum only taxable lines' taxes; a non-taxable
			// line's taxes are never added.
			set { if (_SalesTax1Amount != value) { SendPropertyChanging(); _SalesTax1Amount = value; SendPropertyChanged("SalesTax1Amount"); } }
		}

		[Column(Storage = "_SalesTax2Amount", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? SalesTax2Amount
		{
			get { return _SalesTax2Amount; }
			set { if (_SalesTax2Amount != value) { SendPropertyChanging(); _SalesTax2Amount = value; SendPropertyChanged("SalesTax2Amount"); } }
		}

		[Column(Storage = "_SalesTax3Amount", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? SalesTax3Amount
		{
			get { return _SalesTax3Amount; }
			set { if (_SalesTax3Amount != value) { SendPropertyChanging(); _SalesTax3Amount = value; SendPropertyChanged("SalesTax3Amount"); } }
		}

		[Column(Storage = "_SalesTax4Amount", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? SalesTax4Amount
		{
			get { return _SalesTax4Amount; }
			set { if (_SalesTax4Amount != value) { SendPropertyChanging(); _SalesTax4Amount = value; SendPropertyChanged("SalesTax4Amount"); } }
		}

		[Column(Storage = "_FreightCharge", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? FreightCharge
		{
			get { return _FreightCharge; }
			// FreightCharge is an input when ShowByHomeCurrency is true and is recomputed from the
			// foreign freight otherwise.
			set { if (_FreightCharge != value) { SendPropertyChanging(); _FreightCharge = value; SendPropertyChanged("FreightCharge"); } }
		}

		[Column(Storage = "_TotalAmount", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? TotalAmount
		{
			get { return _TotalAmount; }
			// TotalAmount is the sum of every line's extended amount plus FreightCharge.
			set { if (_TotalAmount != value) { SendPropertyChanging(); _TotalAmount = value; SendPropertyChanged("TotalAmount"); } }
		}

		[Column(Storage = "_ForeignCurrencyTaxableAmount", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? ForeignCurrencyTaxableAmount
		{
			get { return _ForeignCurrencyTaxableAmount; }
			set { if (_ForeignCurrencyTaxableAmount != value) { SendPropertyChanging(); _ForeignCurrencyTaxableAmount = value; SendPropertyChanged("ForeignCurrencyTaxableAmount"); } }
		}

		[Column(Storage = "_ForeignCurrencyNonTaxableAmount", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? ForeignCurrencyNonTaxableAmount
		{
			get { return _ForeignCurrencyNonTaxableAmount; }
			set { if (_ForeignCurrencyNonTaxableAmount != value) { SendPropertyChanging(); _ForeignCurrencyNonTaxableAmount = value; SendPropertyChanged("ForeignCurrencyNonTaxableAmount"); } }
		}

		[Column(Storage = "_ForeignCurrencyMiscellaneousAmount", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? ForeignCurrencyMiscellaneousAmount
		{
			get { return _ForeignCurrencyMiscellaneousAmount; }
			set { if (_ForeignCurrencyMiscellaneousAmount != value) { SendPropertyChanging(); _ForeignCurrencyMiscellaneousAmount = value; SendPropertyChanged("ForeignCurrencyMiscellaneousAmount"); } }
		}

		[Column(Storage = "_ForeignCurrencySalesTax1Amount", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? ForeignCurrencySalesTax1Amount
		{
			get { return _ForeignCurrencySalesTax1Amount; }
			set { if (_ForeignCurrencySalesTax1Amount != value) { SendPropertyChanging(); _ForeignCurrencySalesTax1Amount = value; SendPropertyChanged("ForeignCurrencySalesTax1Amount"); } }
		}

		[Column(Storage = "_ForeignCurrencySalesTax2Amount", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? ForeignCurrencySalesTax2Amount
		{
			get { return _ForeignCurrencySalesTax2Amount; }
			set { if (_ForeignCurrencySalesTax2Amount != value) { SendPropertyChanging(); _ForeignCurrencySalesTax2Amount = value; SendPropertyChanged("ForeignCurrencySalesTax2Amount"); } }
		}

		[Column(Storage = "_ForeignCurrencySalesTax3Amount", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? ForeignCurrencySalesTax3Amount
		{
			get { return _ForeignCurrencySalesTax3Amount; }
			set { if (_ForeignCurrencySalesTax3Amount != value) { SendPropertyChanging(); _ForeignCurrencySalesTax3Amount = value; SendPropertyChanged("ForeignCurrencySalesTax3Amount"); } }
		}

		[Column(Storage = "_ForeignCurrencySalesTax4Amount", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? ForeignCurrencySalesTax4Amount
		{
			get { return _ForeignCurrencySalesTax4Amount; }
			set { if (_ForeignCurrencySalesTax4Amount != value) { SendPropertyChanging(); _ForeignCurrencySalesTax4Amount = value; SendPropertyChanged("ForeignCurrencySalesTax4Amount"); } }
		}

		[Column(Storage = "_ForeignCurrencyFreightCharge", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? ForeignCurrencyFreightCharge
		{
			get { return _ForeignCurrencyFreightCharge; }
			// ForeignCurrencyFreightCharge is recomputed from the home freight when
			// ShowByHomeCurrency is true and is an input otherwise.
			set { if (_ForeignCurrencyFreightCharge != value) { SendPropertyChanging(); _ForeignCurrencyFreightCharge = value; SendPropertyChanged("ForeignCurrencyFreightCharge"); } }
		}

		[Column(Storage = "_ForeignCurrencyTotalAmount", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? ForeignCurrencyTotalAmount
		{
			get { return _ForeignCurrencyTotalAmount; }
			// ForeignCurrencyTotalAmount is the sum of foreign extended amounts plus
			// ForeignCurrencyFreightCharge.
			set { if (_ForeignCurrencyTotalAmount != value) { SendPropertyChanging(); _ForeignCurrencyTotalAmount = value; SendPropertyChanged("ForeignCurrencyTotalAmount"); } }
		}

		[Column(Storage = "_Voucher", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Voucher
		{
			get { return _Voucher; }
			set { if (_Voucher != value) { SendPropertyChanging(); _Voucher = value; SendPropertyChanged("Voucher"); } }
		}

		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			// The generated setter exists, but AutoSync.Always replaces the value with the
			// server's after each insert and update.
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "Party_PurchaseOrderReceiving", Storage = "_Party", ThisKey = "SupplierFK", OtherKey = "PartyPK", IsForeignKey = true)]
		public Party Party
		{
			get { return _Party.Entity; }
			set
			{
				Party previousValue = _Party.Entity;
				// The setter also runs when the value equals null and nothing was loaded or
				// assigned, so assigning null to a new row clears SupplierFK.
				if (previousValue != value || _Party.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						// The reference is cleared before removal, so a call back into this setter
						// with null meets the guard and stops.
						_Party.Entity = null;
						previousValue.PurchaseOrderReceivings.Remove(this);
					}
					_Party.Entity = value;
					if (value != null)
					{
						// The row joins the new Party's list only after the reference is stored,
						// so a call back with the same Party is a no-op. SupplierFK, not a
						// PartyFK, receives PartyPK.
						value.PurchaseOrderReceivings.Add(this);
						_SupplierFK = value.PartyPK;
					}
					else
					{
						_SupplierFK = default(int?);
					}
					SendPropertyChanged("Party");
				}
			}
		}

		[Association(Name = "CurrencyCode_PurchaseOrderReceiving", Storage = "_CurrencyCode", ThisKey = "CurrencyCodeFK", OtherKey = "CurrencyCodePK", IsForeignKey = true)]
		public CurrencyCode CurrencyCode
		{
			get { return _CurrencyCode.Entity; }
			set
			{
				CurrencyCode previousValue = _CurrencyCode.Entity;
				// This uses the same steps as Party, but with CurrencyCode.PurchaseOrderReceivings
				// and CurrencyCodeFK.
				if (previousValue != value || _CurrencyCode.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_CurrencyCode.Entity = null;
						previousValue.PurchaseOrderReceivings.Remove(this);
					}
					_CurrencyCode.Entity = value;
					if (value != null)
					{
						value.PurchaseOrderReceivings.Add(this);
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

		[Association(Name = "Term_PurchaseOrderReceiving", Storage = "_Term", ThisKey = "TermFK", OtherKey = "TermPK", IsForeignKey = true)]
		public Term Term
		{
			get { return _Term.Entity; }
			set
			{
				Term previousValue = _Term.Entity;
				// This uses the same steps with Term.PurchaseOrderReceivings and TermFK.
				// CalculateDueDate and CalculateDiscountDate read the Term held here.
				if (previousValue != value || _Term.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_Term.Entity = null;
						previousValue.PurchaseOrderReceivings.Remove(this);
					}
					_Term.Entity = value;
					if (value != null)
					{
						value.PurchaseOrderReceivings.Add(this);
						_TermFK = value.TermPK;
					}
					else
					{
						_TermFK = default(int?);
					}
					SendPropertyChanged("Term");
				}
			}
		}

		[Association(Name = "Division_PurchaseOrderReceiving", Storage = "_Division", ThisKey = "DivisionFK", OtherKey = "DivisionPK", IsForeignKey = true)]
		public Division Division
		{
			get { return _Division.Entity; }
			set
			{
				Division previousValue = _Division.Entity;
				// This uses the same steps with Division.PurchaseOrderReceivings and DivisionFK.
				if (previousValue != value || _Division.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_Division.Entity = null;
						previousValue.PurchaseOrderReceivings.Remove(this);
					}
					_Division.Entity = value;
					if (value != null)
					{
						value.PurchaseOrderReceivings.Add(this);
						_DivisionFK = value.DivisionPK;
					}
					else
					{
						_DivisionFK = default(int?);
					}
					SendPropertyChanged("Division");
				}
			}
		}

		[Association(Name = "Address_PurchaseOrderReceiving", Storage = "_Address", ThisKey = "BillingAddressFK", OtherKey = "AddressPK", IsForeignKey = true)]
		public Address Address
		{
			get { return _Address.Entity; }
			set
			{
				Address previousValue = _Address.Entity;
				// No collection on Address is touched; only the reference and BillingAddressFK
				// change.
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
						_BillingAddressFK = value.AddressPK;
					}
					else
					{
						_BillingAddressFK = default(int?);
					}
					SendPropertyChanged("Address");
				}
			}
		}

		[Association(Name = "PurchaseOrderReceivingStatus_PurchaseOrderReceiving", Storage = "_PurchaseOrderReceivingStatus", ThisKey = "PurchaseOrderReceivingStatusFK", OtherKey = "PurchaseOrderReceivingStatusPK", IsForeignKey = true)]
		public PurchaseOrderReceivingStatus PurchaseOrderReceivingStatus
		{
			get { return _PurchaseOrderReceivingStatus.Entity; }
			set
			{
				PurchaseOrderReceivingStatus previousValue = _PurchaseOrderReceivingStatus.Entity;
				// Like Address, the status setter updates only this side: the reference and
				// PurchaseOrderReceivingStatusFK.
				if (previousValue != value || _PurchaseOrderReceivingStatus.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_PurchaseOrderReceivingStatus.Entity = null;
					}
					_PurchaseOrderReceivingStatus.Entity = value;
					if (value != null)
					{
						_PurchaseOrderReceivingStatusFK = value.PurchaseOrderReceivingStatusPK;
					}
					else
					{
						_PurchaseOrderReceivingStatusFK = default(int?);
					}
					SendPropertyChanged("PurchaseOrderReceivingStatus");
				}
			}
		}

		/// <summary>
		/// The mapped set of lines is distinct from PurchaseOrderReceivingLineList below. Calculate
		/// sums only the list, not this set.
		/// </summary>
		[Association(Name = "PurchaseOrderReceiving_PurchaseOrderReceivingLine", Storage = "_PurchaseOrderReceivingLines", ThisKey = "PurchaseOrderReceivingPK", OtherKey = "PurchaseOrderReceivingFK")]
		public EntitySet<PurchaseOrderReceivingLine> PurchaseOrderReceivingLines
		{
			get { return _PurchaseOrderReceivingLines; }
			// Assign replaces the contents of the existing set, so each incoming line is attached
			// to this row and each outgoing one detached.
			set { _PurchaseOrderReceivingLines.Assign(value); }
		}

		[Association(Name = "PurchaseOrderReceiving_Document", Storage = "_Documents", ThisKey = "PurchaseOrderReceivingPK", OtherKey = "PurchaseOrderReceivingFK")]
		public EntitySet<Document> Documents
		{
			get { return _Documents; }
			set { _Documents.Assign(value); }
		}

		[Association(Name = "PurchaseOrderReceiving_QualityControl", Storage = "_QualityControls", ThisKey = "PurchaseOrderReceivingPK", OtherKey = "PurchaseOrderReceivingFK")]
		public EntitySet<QualityControl> QualityControls
		{
			get { return _QualityControls; }
			set { _QualityControls.Assign(value); }
		}

		[Association(Name = "PurchaseOrderReceiving_GeneralLedgerDetail", Storage = "_GeneralLedgerDetails", ThisKey = "PurchaseOrderReceivingPK", OtherKey = "PurchaseOrderReceivingFK")]
		public EntitySet<GeneralLedgerDetail> GeneralLedgerDetails
		{
			get { return _GeneralLedgerDetails; }
			set { _GeneralLedgerDetails.Assign(value); }
		}

		[Association(Name = "PurchaseOrderReceiving_SupplierAging", Storage = "_SupplierAgings", ThisKey = "PurchaseOrderReceivingPK", OtherKey = "PurchaseOrderReceivingFK")]
		public EntitySet<SupplierAging> SupplierAgings
		{
			get { return _SupplierAgings; }
			set { _SupplierAgings.Assign(value); }
		}

		/// <summary>
		/// BillingAddress is another name for Address, so writes go through that setter and rewrite
		/// BillingAddressFK.
		/// </summary>
		public Address BillingAddress
		{
			get { return Address; }
			set { Address = value; }
		}

		/// <summary>
		/// Supplier is another name for Party, so writes move the row between Party collections and
		/// rewrite SupplierFK.
		/// </summary>
		public Party Supplier
		{
			get { return Party; }
			set { Party = value; }
		}

		public List<PurchaseOrderReceivingLine> PurchaseOrderReceivingPurchaseOrderReceivingLineLabelList { get; set; }

		/// <summary>
		/// This is the working list that ReplacePurchaseOrderReceivingLine,
		/// DeletePurchaseOrderReceivingLine and Calculate operate on. It starts empty.
		/// </summary>
		private ObservableCollection<PurchaseOrderReceivingLine> _purchaseOrderReceivingLineList = new ObservableCollection<PurchaseOrderReceivingLine>();
		/// <summary>
		/// Lines removed through DeletePurchaseOrderReceivingLine collect here in the order they
		/// were deleted.
		/// </summary>
		private ObservableCollection<PurchaseOrderReceivingLine> _deletedPurchaseOrderReceivingLineList = new ObservableCollection<PurchaseOrderReceivingLine>();
		public ObservableCollection<PurchaseOrderReceivingLine> PurchaseOrderReceivingLineList
		{
			get { return _purchaseOrderReceivingLineList; }
			set
			{
				// Swapping the list also replaces the deletion queue: with a fresh empty queue
				// when value is non-null, or with null when it is null. Lines queued before the
				// swap are dropped from the queue.
				_purchaseOrderReceivingLineList = value;
				_deletedPurchaseOrderReceivingLineList = value != null ? new ObservableCollection<PurchaseOrderReceivingLine>() : null;
			}
		}

		/// <summary>
		/// The queue has no setter, so it changes only through DeletePurchaseOrderReceivingLine and
		/// the list setter.
		/// </summary>
		public ObservableCollection<PurchaseOrderReceivingLine> DeletedPurchaseOrderReceivingLineList
		{
			get { return _deletedPurchaseOrderReceivingLineList; }
		}

		public ObservableCollection<QualityControl> QualityControlList { get; set; }

		/// <summary>
		/// Swaps a line in place, keeping its position; an unsaved old line (Id 0) also leaves the
		/// mapped set, as in PurchaseOrder.ReplacePurchaseOrderLine.
		/// </summary>
		public void ReplacePurchaseOrderReceivingLine(PurchaseOrderReceivingLine oldPurchaseOrderReceivingLine, PurchaseOrderReceivingLine newPurchaseOrderReceivingLine)
		{
			// The old line must be in the list. If it is not, IndexOf gives -1 and RemoveAt throws
			// ArgumentOutOfRangeException before anything changes.
			int index = PurchaseOrderReceivingLineList.IndexOf(oldPurchaseOrderReceivingLine);
			PurchaseOrderReceivingLineList.RemoveAt(index);
			// A line with Id 0 has no database row yet, so it is also dropped from the mapped set.
			// A saved line stays in that set.
			if (oldPurchaseOrderReceivingLine.Id == 0 && PurchaseOrderReceivingLines != null)
				PurchaseOrderReceivingLines.Remove(oldPurchaseOrderReceivingLine);
			// The new line goes back in at the old position: replacing B in [A, B, C] with D gives
			// [A, D, C].
			PurchaseOrderReceivingLineList.Insert(index, newPurchaseOrderReceivingLine);
		}

		/// <summary>Queues the line in DeletedPurchaseOrderReceivingLineList, then removes it from the working list.</summary>
		public void DeletePurchaseOrderReceivingLine(PurchaseOrderReceivingLine purchaseOrderReceivingLine)
		{
			// The line is queued before removal. ObservableCollection.Remove returns false instead
			// of throwing for a line not in the list, so such a line is still queued, and deleting
			// one line twice queues it twice.
			DeletedPurchaseOrderReceivingLineList.Add(purchaseOrderReceivingLine);
			PurchaseOrderReceivingLineList.Remove(purchaseOrderReceivingLine);
			// Only an unsaved line leaves the mapped set here; a saved line stays there and is
			// recorded in the deletion queue.
			if (purchaseOrderReceivingLine.Id == 0 && PurchaseOrderReceivingLines != null)
				PurchaseOrderReceivingLines.Remove(purchaseOrderReceivingLine);
		}

		/// <summary>
		/// The supplier's invoice date is the start of the Term's due date; without an invoice date
		/// or a term the due date is left as it is.
		/// </summary>
		public void CalculateDueDate()
		{
			// Both values are checked first, so the cast to DateTime cannot throw. DueDate goes
			// through its setter and raises events only if the date changes.
			if (InvoiceDate != null && Term != null)
				DueDate = Term.CalculateDueDate((DateTime)InvoiceDate);
		}

		/// <summary>As CalculateDueDate; a term without discount days clears the discount date.</summary>
		public void CalculateDiscountDate()
		{
			// Both conditions are checked as in CalculateDueDate. If either is missing,
			// DiscountDate keeps its current value rather than being cleared.
			if (InvoiceDate != null && Term != null)
				DiscountDate = Term.DiscountDays != null ? Term.CalculateDiscountDate((DateTime)InvoiceDate) : (DateTime?)null;
		}

		/// <summary>
		/// Recomputes the totals from PurchaseOrderReceivingLineList as PurchaseOrder.Calculate does for
		/// an order: each line first calculates itself against this receiving, then its amounts are
		/// summed in home and foreign currency. A taxable line adds its extended amount less its
		/// miscellaneous amount and taxes to the taxable amount, any other line its extended amount
		/// to the non-taxable amount. The freight is converted from the currency shown (a null
		/// ConversionValue counts as 1, a 0 leaves the home freight 0) and goes into both totals.
		/// </summary>
		public void Calculate(SalesTaxRoundingType salesTaxRoundingType, int decimalDigits)
		{
			// The nine slots follow AddLineAmounts' layout. Home and foreign sums are kept apart
			// so both sets of totals come from one pass over the lines.
			decimal[] home = new decimal[9];
			decimal[] foreign = new decimal[9];
			foreach (PurchaseOrderReceivingLine line in PurchaseOrderReceivingLineList)
			{
				// The line's own amounts are recomputed before they are read, so the sums below
				// use current values rather than stale stored ones.
				line.Calculate(this, salesTaxRoundingType, decimalDigits);
				// Only true counts as taxable, so a line whose Taxable is null is summed as
				// non-taxable.
				bool taxable = line.Taxable == true;
				// For example, a taxable line with extended amount 110, miscellaneous 5 and tax1 5
				// adds 110 to the total, 5 to miscellaneous, 5 to tax1 and 100 to taxable.
				AddLineAmounts(home, taxable, line.ExtendedAmount, line.TotalMiscellaneousAmount, line.SalesTax1Amount, line.SalesTax2Amount, line.SalesTax3Amount, line.SalesTax4Amount);
				AddLineAmounts(foreign, taxable, line.ForeignCurrencyExtendedAmount, line.ForeignCurrencyTotalMiscellaneousAmount, line.ForeignCurrencySalesTax1Amount,
					line.ForeignCurrencySalesTax2Amount, line.ForeignCurrencySalesTax3Amount, line.ForeignCurrencySalesTax4Amount);
			}

			// Null counts as 1, so freight passes unconverted when no rate is set.
			decimal conversionValue = ConversionValue ?? 1;
			// With home freight 20 and rate 1.25, the foreign freight becomes 25. In the other
			// branch, a foreign 25 divided by 1.25 gives a home 20, and a rate of 0 sets home
			// freight to 0 instead of dividing.
			if (ShowByHomeCurrency == true)
				ForeignCurrencyFreightCharge = (FreightCharge ?? 0) * conversionValue;
			else
				FreightCharge = conversionValue != 0 ? (ForeignCurrencyFreightCharge ?? 0) / conversionValue : 0;
			// Freight is added only to the totals, after the line sums and using the
			// just-converted values. The taxable and non-taxable amounts exclude it.
			home[8] += FreightCharge ?? 0;
			foreign[8] += ForeignCurrencyFreightCharge ?? 0;

			// Each total is written through its setter, so only values that actually differ raise
			// change events. Slot 7 is not read.
			TaxableAmount = home[0]; NonTaxableAmount = home[1]; MiscellaneousAmount = home[2];
			SalesTax1Amount = home[3]; SalesTax2Amount = home[4]; SalesTax3Amount = home[5]; SalesTax4Amount = home[6]; TotalAmount = home[8];
			ForeignCurrencyTaxableAmount = foreign[0]; ForeignCurrencyNonTaxableAmount = foreign[1]; ForeignCurrencyMiscellaneousAmount = foreign[2];
			ForeignCurrencySalesTax1Amount = foreign[3]; ForeignCurrencySalesTax2Amount = foreign[4]; ForeignCurrencySalesTax3Amount = foreign[5];
			ForeignCurrencySalesTax4Amount = foreign[6]; ForeignCurrencyTotalAmount = foreign[8];
		}

		/// <summary>Sums: 0 taxable, 1 non-taxable, 2 miscellaneous, 3-6 taxes, 8 total.</summary>
		private static void AddLineAmounts(decimal[] sums, bool taxable, decimal? extendedAmount, decimal? miscellaneousAmount, params decimal?[] taxes)
		{
			// A null extended amount counts as 0, and the line's total still adds nothing.
			decimal amount = extendedAmount ?? 0;
			sums[8] += amount;
			// The miscellaneous amount is summed for both taxable and non-taxable lines.
			sums[2] += miscellaneousAmount ?? 0;
			if (!taxable)
			{
				// A non-taxable line adds its whole extended amount here and returns, so its taxes
				// never reach slots 3 to 6. For example, extended 50 adds 50 to both the
				// non-taxable sum and the total.
				sums[1] += amount;
				return;
			}
			// The taxable base is the extended amount less the miscellaneous amount and each tax:
			// 110 - 5 - 5 gives 100.
			decimal baseAmount = amount - (miscellaneousAmount ?? 0);
			// Calculate passes four taxes, so tax n lands in slot 2 + n. More taxes would run past
			// slot 6 into slots 7 and 8.
			for (int i = 0; i < taxes.Length; i++)
			{
				sums[3 + i] += taxes[i] ?? 0;
				baseAmount -= taxes[i] ?? 0;
			}
			sums[0] += baseAmount;
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if (PropertyChanging != null)
			{
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				// A new argument object is built per call so each PropertyChanged carries its
				// member name.
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private void attach_PurchaseOrderReceivingLines(PurchaseOrderReceivingLine entity)
		{
			// This row raises PropertyChanging before the child's reference is pointed at it; no
			// PropertyChanged follows.
			SendPropertyChanging();
			entity.PurchaseOrderReceiving = this;
		}

		private void detach_PurchaseOrderReceivingLines(PurchaseOrderReceivingLine entity)
		{
			SendPropertyChanging();
			// Detaching clears the line's PurchaseOrderReceiving. The other four detach handlers
			// below do the same for their own child types.
			entity.PurchaseOrderReceiving = null;
		}

		private void attach_Documents(Document entity)
		{
			SendPropertyChanging();
			entity.PurchaseOrderReceiving = this;
		}

		private void detach_Documents(Document entity)
		{
			SendPropertyChanging();
			entity.PurchaseOrderReceiving = null;
		}

		private void attach_QualityControls(QualityControl entity)
		{
			SendPropertyChanging();
			entity.PurchaseOrderReceiving = this;
		}

		private void detach_QualityControls(QualityControl entity)
		{
			SendPropertyChanging();
			entity.PurchaseOrderReceiving = null;
		}

		private void attach_GeneralLedgerDetails(GeneralLedgerDetail entity)
		{
			SendPropertyChanging();
			entity.PurchaseOrderReceiving = this;
		}

		private void detach_GeneralLedgerDetails(GeneralLedgerDetail entity)
		{
			SendPropertyChanging();
			entity.PurchaseOrderReceiving = null;
		}

		private void attach_SupplierAgings(SupplierAging entity)
		{
			SendPropertyChanging();
			entity.PurchaseOrderReceiving = this;
		}

		private void detach_SupplierAgings(SupplierAging entity)
		{
			SendPropertyChanging();
			entity.PurchaseOrderReceiving = null;
		}

		/// <summary>
		/// The base class's Id reads and writes PurchaseOrderReceivingPK. Code such as
		/// ReplacePurchaseOrderReceivingLine reads Id 0 to spot a row that is not yet saved.
		/// </summary>
		public override int Id
		{
			get { return PurchaseOrderReceivingPK; }
			set { PurchaseOrderReceivingPK = value; }
		}
	}
}
