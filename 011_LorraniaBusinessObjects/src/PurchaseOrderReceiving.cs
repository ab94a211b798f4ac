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
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _PurchaseOrderReceivingPK;
		private int? _SupplierFK;
		private int? _CurrencyCodeFK;
		private int? _TermFK;
		private int? _DivisionFK;
		private int? _BillingAddressFK;
		private int? _PurchaseOrderReceivingStatusFK;
		private int? _PurchaseOrderNumber;
		private DateTime _ReceiveDate;
		private decimal? _SalesTax1Rate;
		private decimal? _SalesTax2Rate;
		private decimal? _SalesTax3Rate;
		private decimal? _SalesTax4Rate;
		private bool? _ShowByHomeCurrency;
		private DateTime _CreateDate;
		private DateTime _PostDate;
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
		private decimal? _ConversionValue;
		private string _InvoiceNumber;
		private bool _Approved;
		private bool _CertificationsReceived;
		private DateTime? _DueDate;
		private bool _Exported;
		private bool _PaidInFull;
		private bool _Posted;
		private int _PurchaseOrderReceivingNumber;
		private Binary _LastAccess;
		private EntityRef<Party> _Party;
		private EntityRef<CurrencyCode> _CurrencyCode;
		private EntityRef<Term> _Term;
		private EntityRef<Division> _Division;
		private EntityRef<Address> _Address;
		private EntityRef<PurchaseOrderReceivingStatus> _PurchaseOrderReceivingStatus;
		private EntitySet<PurchaseOrderReceivingLine> _PurchaseOrderReceivingLines;
		private EntitySet<Document> _Documents;
		private EntitySet<QualityControl> _QualityControls;
		private EntitySet<GeneralLedgerDetail> _GeneralLedgerDetails;
		private EntitySet<SupplierAging> _SupplierAgings;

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
			set { if (_PurchaseOrderReceivingPK != value) { SendPropertyChanging(); _PurchaseOrderReceivingPK = value; SendPropertyChanged("PurchaseOrderReceivingPK"); } }
		}

		[Column(Storage = "_SupplierFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? SupplierFK
		{
			get { return _SupplierFK; }
			set { if (_SupplierFK != value) { if (_Party.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _SupplierFK = value; SendPropertyChanged("SupplierFK"); } }
		}

		[Column(Storage = "_CurrencyCodeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? CurrencyCodeFK
		{
			get { return _CurrencyCodeFK; }
			set { if (_CurrencyCodeFK != value) { if (_CurrencyCode.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _CurrencyCodeFK = value; SendPropertyChanged("CurrencyCodeFK"); } }
		}

		[Column(Storage = "_TermFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? TermFK
		{
			get { return _TermFK; }
			set { if (_TermFK != value) { if (_Term.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _TermFK = value; SendPropertyChanged("TermFK"); } }
		}

		[Column(Storage = "_DivisionFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? DivisionFK
		{
			get { return _DivisionFK; }
			set { if (_DivisionFK != value) { if (_Division.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _DivisionFK = value; SendPropertyChanged("DivisionFK"); } }
		}

		[Column(Storage = "_BillingAddressFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? BillingAddressFK
		{
			get { return _BillingAddressFK; }
			set { if (_BillingAddressFK != value) { if (_Address.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _BillingAddressFK = value; SendPropertyChanged("BillingAddressFK"); } }
		}

		[Column(Storage = "_PurchaseOrderReceivingStatusFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? PurchaseOrderReceivingStatusFK
		{
			get { return _PurchaseOrderReceivingStatusFK; }
			set { if (_PurchaseOrderReceivingStatusFK != value) { if (_PurchaseOrderReceivingStatus.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _PurchaseOrderReceivingStatusFK = value; SendPropertyChanged("PurchaseOrderReceivingStatusFK"); } }
		}

		[Column(Storage = "_PurchaseOrderNumber", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? PurchaseOrderNumber
		{
			get { return _PurchaseOrderNumber; }
			set { if (_PurchaseOrderNumber != value) { SendPropertyChanging(); _PurchaseOrderNumber = value; SendPropertyChanged("PurchaseOrderNumber"); } }
		}

		[Column(Storage = "_ReceiveDate", DbType = "DateTime NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public DateTime ReceiveDate
		{
			get { return _ReceiveDate; }
			set { if (_ReceiveDate != value) { SendPropertyChanging(); _ReceiveDate = value; SendPropertyChanged("ReceiveDate"); } }
		}

		[Column(Storage = "_SalesTax1Rate", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? SalesTax1Rate
		{
			get { return _SalesTax1Rate; }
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
			set { if (_ShowByHomeCurrency != value) { SendPropertyChanging(); _ShowByHomeCurrency = value; SendPropertyChanged("ShowByHomeCurrency"); } }
		}

		[Column(Storage = "_CreateDate", DbType = "DateTime NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public DateTime CreateDate
		{
			get { return _CreateDate; }
			set { if (_CreateDate != value) { SendPropertyChanging(); _CreateDate = value; SendPropertyChanged("CreateDate"); } }
		}

		[Column(Storage = "_PostDate", DbType = "DateTime NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public DateTime PostDate
		{
			get { return _PostDate; }
			set { if (_PostDate != value) { SendPropertyChanging(); _PostDate = value; SendPropertyChanged("PostDate"); } }
		}

		[Column(Storage = "_SalesTax1Name", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string SalesTax1Name
		{
			get { return _SalesTax1Name; }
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
			set { if (_PurchaseOrderReceivingNumber != value) { SendPropertyChanging(); _PurchaseOrderReceivingNumber = value; SendPropertyChanged("PurchaseOrderReceivingNumber"); } }
		}

		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "Party_PurchaseOrderReceiving", Storage = "_Party", ThisKey = "SupplierFK", OtherKey = "PartyPK", IsForeignKey = true)]
		public Party Party
		{
			get { return _Party.Entity; }
			set
			{
				Party previousValue = _Party.Entity;
				if (previousValue != value || _Party.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_Party.Entity = null;
						previousValue.PurchaseOrderReceivings.Remove(this);
					}
					_Party.Entity = value;
					if (value != null)
					{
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

		[Association(Name = "PurchaseOrderReceiving_PurchaseOrderReceivingLine", Storage = "_PurchaseOrderReceivingLines", ThisKey = "PurchaseOrderReceivingPK", OtherKey = "PurchaseOrderReceivingFK")]
		public EntitySet<PurchaseOrderReceivingLine> PurchaseOrderReceivingLines
		{
			get { return _PurchaseOrderReceivingLines; }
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

		public Address BillingAddress
		{
			get { return Address; }
			set { Address = value; }
		}

		public Party Supplier
		{
			get { return Party; }
			set { Party = value; }
		}

		public List<PurchaseOrderReceivingLine> PurchaseOrderReceivingPurchaseOrderReceivingLineLabelList { get; set; }

		private ObservableCollection<PurchaseOrderReceivingLine> _purchaseOrderReceivingLineList = new ObservableCollection<PurchaseOrderReceivingLine>();
		private ObservableCollection<PurchaseOrderReceivingLine> _deletedPurchaseOrderReceivingLineList = new ObservableCollection<PurchaseOrderReceivingLine>();
		public ObservableCollection<PurchaseOrderReceivingLine> PurchaseOrderReceivingLineList
		{
			get { return _purchaseOrderReceivingLineList; }
			set
			{
				_purchaseOrderReceivingLineList = value;
				_deletedPurchaseOrderReceivingLineList = value != null ? new ObservableCollection<PurchaseOrderReceivingLine>() : null;
			}
		}

		public ObservableCollection<PurchaseOrderReceivingLine> DeletedPurchaseOrderReceivingLineList
		{
			get { return _deletedPurchaseOrderReceivingLineList; }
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
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private void attach_PurchaseOrderReceivingLines(PurchaseOrderReceivingLine entity)
		{
			SendPropertyChanging();
			entity.PurchaseOrderReceiving = this;
		}

		private void detach_PurchaseOrderReceivingLines(PurchaseOrderReceivingLine entity)
		{
			SendPropertyChanging();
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

		public override int Id
		{
			get { return PurchaseOrderReceivingPK; }
			set { PurchaseOrderReceivingPK = value; }
		}
	}
}
