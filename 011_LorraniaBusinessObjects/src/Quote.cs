/*
 * Maps rows of dbo.Quote for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.Quote")]
	public partial class Quote : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared, nameless PropertyChangingEventArgs instance serves every
		/// SendPropertyChanging call. PropertyChanging listeners are therefore told that the quote
		/// is about to change, but not which property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Backing field of the identity key, which the Id override at the end of the class also
		/// reads and writes.
		/// </summary>
		private int _QuotePK;
		/// <summary>
		/// The nullable foreign keys have two writers. Each association setter writes its key field
		/// directly. The public key property can change it only while the matching EntityRef has
		/// neither loaded nor been given an entity.
		/// </summary>
		private int? _CustomerFK;
		private int? _SalespersonFK;
		private int? _QuoteStatusFK;
		private int? _CurrencyCodeFK;
		private int? _DivisionFK;
		private int? _ItemFK;
		private int? _UserFK;
		private int? _OverheadRateTypeFK;
		private string _QuoteNumber;
		private string _PartNumber;
		private decimal? _SalespersonCommissionPercentage;
		private DateTime _DateStamp;
		private DateTime _LastUpdateDateStamp;
		private bool _Lock;
		private byte _QuoteType;
		private string _Comment;
		private string _Revision;
		private decimal? _QuoteWeight;
		private string _QuotePurpose;
		/// <summary>
		/// Holds the row's rowversion bytes as LINQ to SQL reads them back from the database.
		/// </summary>
		private Binary _LastAccess;
		/// <summary>
		/// _Party and _Party1 both point at Party rows: _Party through CustomerFK and _Party1
		/// through SalespersonFK.
		/// </summary>
		private EntityRef<Party> _Party;
		private EntityRef<Party> _Party1;
		private EntityRef<QuoteStatus> _QuoteStatus;
		private EntityRef<CurrencyCode> _CurrencyCode;
		private EntityRef<Division> _Division;
		private EntityRef<Item> _Item;
		private EntityRef<User> _User;
		private EntityRef<OverheadRateType> _OverheadRateType;
		/// <summary>
		/// Child collections keyed on QuotePK. The constructor gives each one attach and detach
		/// callbacks that set or clear the child's back-reference.
		/// </summary>
		private EntitySet<RequestForQuoteLine> _RequestForQuoteLines;
		private EntitySet<QuoteSalesperson> _QuoteSalespersons;
		private EntitySet<InvoiceLine> _InvoiceLines;
		private EntitySet<QuoteQuantity> _QuoteQuantities;
		private EntitySet<Document> _Documents;
		private EntitySet<SalesOrderLine> _SalesOrderLines;
		private EntitySet<QuoteBuyer> _QuoteBuyers;
		/// <summary>
		/// These three sets all hold QuoteAssembly rows but match different keys on them:
		/// ItemQuoteFK here, ParentQuoteFK for _QuoteAssemblies1 and QuoteFK for _QuoteAssemblies2.
		/// Their callbacks set Quote, Quote1 and Quote2 respectively.
		/// </summary>
		private EntitySet<QuoteAssembly> _QuoteAssemblies;
		private EntitySet<QuoteAssembly> _QuoteAssemblies1;
		private EntitySet<QuoteAssembly> _QuoteAssemblies2;

		/// <summary>
		/// The EntityRefs start as their default, so HasLoadedOrAssignedValue is false and the key
		/// properties can still be set. Until something loads or assigns them, they hold no entity.
		/// </summary>
		public Quote()
		{
			_Party = default(EntityRef<Party>);
			_Party1 = default(EntityRef<Party>);
			_QuoteStatus = default(EntityRef<QuoteStatus>);
			_CurrencyCode = default(EntityRef<CurrencyCode>);
			_Division = default(EntityRef<Division>);
			_Item = default(EntityRef<Item>);
			_User = default(EntityRef<User>);
			_OverheadRateType = default(EntityRef<OverheadRateType>);
			// Wires this set's attach and detach callbacks. Adding a line to the set then points
			// it at this quote, and removing it clears that reference.
			_RequestForQuoteLines = new EntitySet<RequestForQuoteLine>(new Action<RequestForQuoteLine>(attach_RequestForQuoteLines), new Action<RequestForQuoteLine>(detach_RequestForQuoteLines));
			_QuoteSalespersons = new EntitySet<QuoteSalesperson>(new Action<QuoteSalesperson>(attach_QuoteSalespersons), new Action<QuoteSalesperson>(detach_QuoteSalespersons));
			_InvoiceLines = new EntitySet<InvoiceLine>(new Action<InvoiceLine>(attach_InvoiceLines), new Action<InvoiceLine>(detach_InvoiceLines));
			_QuoteQuantities = new EntitySet<QuoteQuantity>(new Action<QuoteQuantity>(attach_QuoteQuantities), new Action<QuoteQuantity>(detach_QuoteQuantities));
			_Documents = new EntitySet<Document>(new Action<Document>(attach_Documents), new Action<Document>(detach_Documents));
			_SalesOrderLines = new EntitySet<SalesOrderLine>(new Action<SalesOrderLine>(attach_SalesOrderLines), new Action<SalesOrderLine>(detach_SalesOrderLines));
			_QuoteBuyers = new EntitySet<QuoteBuyer>(new Action<QuoteBuyer>(attach_QuoteBuyers), new Action<QuoteBuyer>(detach_QuoteBuyers));
			_QuoteAssemblies = new EntitySet<QuoteAssembly>(new Action<QuoteAssembly>(attach_QuoteAssemblies), new Action<QuoteAssembly>(detach_QuoteAssemblies));
			_QuoteAssemblies1 = new EntitySet<QuoteAssembly>(new Action<QuoteAssembly>(attach_QuoteAssemblies1), new Action<QuoteAssembly>(detach_QuoteAssemblies1));
			_QuoteAssemblies2 = new EntitySet<QuoteAssembly>(new Action<QuoteAssembly>(attach_QuoteAssemblies2), new Action<QuoteAssembly>(detach_QuoteAssemblies2));
		}

		/// <summary>
		/// The key is database generated. AutoSync.OnInsert makes LINQ to SQL copy the new identity
		/// into _QuotePK after the insert, so a new quote has QuotePK 0 until it is submitted.
		/// </summary>
		[Column(Storage = "_QuotePK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int QuotePK
		{
			get { return _QuotePK; }
			// When the value is unchanged, the setter neither writes the field nor raises either
			// event. The same guard appears in every scalar setter below.
			set { if (_QuotePK != value) { SendPropertyChanging(); _QuotePK = value; SendPropertyChanged("QuotePK"); } }
		}

		[Column(Storage = "_CustomerFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? CustomerFK
		{
			get { return _CustomerFK; }
			// Once Party has been loaded or assigned, changing the key throws
			// ForeignKeyReferenceAlreadyHasValueException. To change the customer at that point,
			// assign Party or Customer instead; those setters rewrite _CustomerFK themselves.
			set { if (_CustomerFK != value) { if (_Party.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _CustomerFK = value; SendPropertyChanged("CustomerFK"); } }
		}

		[Column(Storage = "_SalespersonFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? SalespersonFK
		{
			get { return _SalespersonFK; }
			// Follows the same rule as CustomerFK, but is checked against _Party1, the salesperson
			// reference.
			set { if (_SalespersonFK != value) { if (_Party1.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _SalespersonFK = value; SendPropertyChanged("SalespersonFK"); } }
		}

		[Column(Storage = "_QuoteStatusFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? QuoteStatusFK
		{
			get { return _QuoteStatusFK; }
			// Throws once QuoteStatus has been loaded or assigned. After that, change the status
			// through the QuoteStatus property.
			set { if (_QuoteStatusFK != value) { if (_QuoteStatus.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _QuoteStatusFK = value; SendPropertyChanged("QuoteStatusFK"); } }
		}

		[Column(Storage = "_CurrencyCodeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? CurrencyCodeFK
		{
			get { return _CurrencyCodeFK; }
			// Throws once CurrencyCode has been loaded or assigned.
			set { if (_CurrencyCodeFK != value) { if (_CurrencyCode.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _CurrencyCodeFK = value; SendPropertyChanged("CurrencyCodeFK"); } }
		}

		[Column(Storage = "_DivisionFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? DivisionFK
		{
			get { return _DivisionFK; }
			// Throws once Division has been loaded or assigned.
			set { if (_DivisionFK != value) { if (_Division.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _DivisionFK = value; SendPropertyChanged("DivisionFK"); } }
		}

		[Column(Storage = "_ItemFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? ItemFK
		{
			get { return _ItemFK; }
			// Throws once Item has been loaded or assigned.
			set { if (_ItemFK != value) { if (_Item.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _ItemFK = value; SendPropertyChanged("ItemFK"); } }
		}

		[Column(Storage = "_UserFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? UserFK
		{
			get { return _UserFK; }
			// Throws once User has been loaded or assigned.
			set { if (_UserFK != value) { if (_User.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _UserFK = value; SendPropertyChanged("UserFK"); } }
		}

		[Column(Storage = "_OverheadRateTypeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? OverheadRateTypeFK
		{
			get { return _OverheadRateTypeFK; }
			// Throws once OverheadRateType has been loaded or assigned.
			set { if (_OverheadRateTypeFK != value) { if (_OverheadRateType.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _OverheadRateTypeFK = value; SendPropertyChanged("OverheadRateTypeFK"); } }
		}

		/// <summary>
		/// The column takes at most 100 characters, and this setter does not check the length.
		/// </summary>
		[Column(Storage = "_QuoteNumber", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string QuoteNumber
		{
			get { return _QuoteNumber; }
			set { if (_QuoteNumber != value) { SendPropertyChanging(); _QuoteNumber = value; SendPropertyChanged("QuoteNumber"); } }
		}

		[Column(Storage = "_PartNumber", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string PartNumber
		{
			get { return _PartNumber; }
			set { if (_PartNumber != value) { SendPropertyChanging(); _PartNumber = value; SendPropertyChanged("PartNumber"); } }
		}

		/// <summary>
		/// The column keeps five decimal places, so finer values do not survive a save and reload.
		/// </summary>
		[Column(Storage = "_SalespersonCommissionPercentage", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? SalespersonCommissionPercentage
		{
			get { return _SalespersonCommissionPercentage; }
			set { if (_SalespersonCommissionPercentage != value) { SendPropertyChanging(); _SalespersonCommissionPercentage = value; SendPropertyChanged("SalespersonCommissionPercentage"); } }
		}

		/// <summary>
		/// This is a non-nullable DateTime. If it is never set, it stays DateTime.MinValue, which
		/// lies outside the range of a SQL datetime, so callers set it before insert.
		/// </summary>
		[Column(Storage = "_DateStamp", DbType = "DateTime NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public DateTime DateStamp
		{
			get { return _DateStamp; }
			set { if (_DateStamp != value) { SendPropertyChanging(); _DateStamp = value; SendPropertyChanged("DateStamp"); } }
		}

		[Column(Storage = "_LastUpdateDateStamp", DbType = "DateTime NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public DateTime LastUpdateDateStamp
		{
			get { return _LastUpdateDateStamp; }
			set { if (_LastUpdateDateStamp != value) { SendPropertyChanging(); _LastUpdateDateStamp = value; SendPropertyChanged("LastUpdateDateStamp"); } }
		}

		[Column(Storage = "_Lock", DbType = "Bit NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public bool Lock
		{
			get { return _Lock; }
			set { if (_Lock != value) { SendPropertyChanging(); _Lock = value; SendPropertyChanged("Lock"); } }
		}

		/// <summary>
		/// Stored as TinyInt, so only values 0 through 255 fit.
		/// </summary>
		[Column(Storage = "_QuoteType", DbType = "TinyInt NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public byte QuoteType
		{
			get { return _QuoteType; }
			set { if (_QuoteType != value) { SendPropertyChanging(); _QuoteType = value; SendPropertyChanged("QuoteType"); } }
		}

		[Column(Storage = "_Comment", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Comment
		{
			get { return _Comment; }
			set { if (_Comment != value) { SendPropertyChanging(); _Comment = value; SendPropertyChanged("Comment"); } }
		}

		[Column(Storage = "_Revision", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Revision
		{
			get { return _Revision; }
			set { if (_Revision != value) { SendPropertyChanging(); _Revision = value; SendPropertyChanged("Revision"); } }
		}

		[Column(Storage = "_QuoteWeight", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? QuoteWeight
		{
			get { return _QuoteWeight; }
			set { if (_QuoteWeight != value) { SendPropertyChanging(); _QuoteWeight = value; SendPropertyChanged("QuoteWeight"); } }
		}

		[Column(Storage = "_QuotePurpose", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string QuotePurpose
		{
			get { return _QuotePurpose; }
			set { if (_QuotePurpose != value) { SendPropertyChanging(); _QuotePurpose = value; SendPropertyChanged("QuotePurpose"); } }
		}

		/// <summary>
		/// IsVersion makes LINQ to SQL compare this rowversion in the WHERE clause of each update
		/// and delete, and reject the change when the row has moved on. Every other column says
		/// UpdateCheck.Never, so this is the only concurrency check. AutoSync.Always rereads it
		/// after every insert and update.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		/// <summary>
		/// This is the customer association. ThisKey CustomerFK matches PartyPK on Party, and the
		/// inverse collection is Party.Quotes.
		/// </summary>
		[Association(Name = "Party_Quote", Storage = "_Party", ThisKey = "CustomerFK", OtherKey = "PartyPK", IsForeignKey = true)]
		public Party Party
		{
			get { return _Party.Entity; }
			set
			{
				Party previousValue = _Party.Entity;
				// The setter also proceeds when nothing has been loaded or assigned yet. Assigning
				// null to a fresh quote therefore still marks the reference as assigned and clears
				// the key.
				if (previousValue != value || _Party.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						// The reference is cleared before the old customer's Quotes.Remove runs.
						// If that removal sets this property back to null, the setter sees no
						// change and returns instead of recursing.
						_Party.Entity = null;
						previousValue.Quotes.Remove(this);
					}
					_Party.Entity = value;
					if (value != null)
					{
						// The reference was stored just before this Add. If the Add assigns the
						// same party back, the setter sees no change and returns.
						value.Quotes.Add(this);
						// The key field is written directly. The CustomerFK setter would throw
						// here, because the reference now has a value.
						_CustomerFK = value.PartyPK;
					}
					else
					{
						_CustomerFK = default(int?);
					}
					SendPropertyChanged("Party");
				}
			}
		}

		/// <summary>
		/// This is the salesperson association, through SalespersonFK. It keeps Party.Quotes1 in
		/// step rather than Party.Quotes.
		/// </summary>
		[Association(Name = "Party_Quote1", Storage = "_Party1", ThisKey = "SalespersonFK", OtherKey = "PartyPK", IsForeignKey = true)]
		public Party Party1
		{
			get { return _Party1.Entity; }
			set
			{
				Party previousValue = _Party1.Entity;
				if (previousValue != value || _Party1.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_Party1.Entity = null;
						previousValue.Quotes1.Remove(this);
					}
					_Party1.Entity = value;
					if (value != null)
					{
						value.Quotes1.Add(this);
						_SalespersonFK = value.PartyPK;
					}
					else
					{
						_SalespersonFK = default(int?);
					}
					SendPropertyChanged("Party1");
				}
			}
		}

		/// <summary>
		/// Keeps QuoteStatus.Quotes and QuoteStatusFK in step, in the same order as the Party
		/// setter.
		/// </summary>
		[Association(Name = "QuoteStatus_Quote", Storage = "_QuoteStatus", ThisKey = "QuoteStatusFK", OtherKey = "QuoteStatusPK", IsForeignKey = true)]
		public QuoteStatus QuoteStatus
		{
			get { return _QuoteStatus.Entity; }
			set
			{
				QuoteStatus previousValue = _QuoteStatus.Entity;
				if (previousValue != value || _QuoteStatus.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_QuoteStatus.Entity = null;
						previousValue.Quotes.Remove(this);
					}
					_QuoteStatus.Entity = value;
					if (value != null)
					{
						value.Quotes.Add(this);
						_QuoteStatusFK = value.QuoteStatusPK;
					}
					else
					{
						_QuoteStatusFK = default(int?);
					}
					SendPropertyChanged("QuoteStatus");
				}
			}
		}

		/// <summary>
		/// Keeps CurrencyCode.Quotes and CurrencyCodeFK in step, in the same order as the Party
		/// setter.
		/// </summary>
		[Association(Name = "CurrencyCode_Quote", Storage = "_CurrencyCode", ThisKey = "CurrencyCodeFK", OtherKey = "CurrencyCodePK", IsForeignKey = true)]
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
						previousValue.Quotes.Remove(this);
					}
					_CurrencyCode.Entity = value;
					if (value != null)
					{
						value.Quotes.Add(this);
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
		/// Keeps Division.Quotes and DivisionFK in step, in the same order as the Party setter.
		/// </summary>
		[Association(Name = "Division_Quote", Storage = "_Division", ThisKey = "DivisionFK", OtherKey = "DivisionPK", IsForeignKey = true)]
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
						previousValue.Quotes.Remove(this);
					}
					_Division.Entity = value;
					if (value != null)
					{
						value.Quotes.Add(this);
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

		/// <summary>
		/// Unlike the setters above, this setter touches no collection on the Item side; only the
		/// reference and ItemFK change. User and OverheadRateType below work the same way.
		/// </summary>
		[Association(Name = "Item_Quote", Storage = "_Item", ThisKey = "ItemFK", OtherKey = "ItemPK", IsForeignKey = true)]
		public Item Item
		{
			get { return _Item.Entity; }
			set
			{
				Item previousValue = _Item.Entity;
				if (previousValue != value || _Item.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_Item.Entity = null;
					}
					_Item.Entity = value;
					if (value != null)
					{
						_ItemFK = value.ItemPK;
					}
					else
					{
						_ItemFK = default(int?);
					}
					SendPropertyChanged("Item");
				}
			}
		}

		[Association(Name = "User_Quote", Storage = "_User", ThisKey = "UserFK", OtherKey = "UserPK", IsForeignKey = true)]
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
						_UserFK = value.UserPK;
					}
					else
					{
						_UserFK = default(int?);
					}
					SendPropertyChanged("User");
				}
			}
		}

		[Association(Name = "OverheadRateType_Quote", Storage = "_OverheadRateType", ThisKey = "OverheadRateTypeFK", OtherKey = "OverheadRateTypePK", IsForeignKey = true)]
		public OverheadRateType OverheadRateType
		{
			get { return _OverheadRateType.Entity; }
			set
			{
				OverheadRateType previousValue = _OverheadRateType.Entity;
				if (previousValue != value || _OverheadRateType.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_OverheadRateType.Entity = null;
					}
					_OverheadRateType.Entity = value;
					if (value != null)
					{
						_OverheadRateTypeFK = value.OverheadRateTypePK;
					}
					else
					{
						_OverheadRateTypeFK = default(int?);
					}
					SendPropertyChanged("OverheadRateType");
				}
			}
		}

		/// <summary>
		/// Assign keeps this EntitySet instance and its attach and detach callbacks, replacing only
		/// its contents. Callers can therefore hand in any set without losing the back-reference
		/// wiring.
		/// </summary>
		[Association(Name = "Quote_RequestForQuoteLine", Storage = "_RequestForQuoteLines", ThisKey = "QuotePK", OtherKey = "QuoteFK")]
		public EntitySet<RequestForQuoteLine> RequestForQuoteLines
		{
			get { return _RequestForQuoteLines; }
			set { _RequestForQuoteLines.Assign(value); }
		}

		[Association(Name = "Quote_QuoteSalesperson", Storage = "_QuoteSalespersons", ThisKey = "QuotePK", OtherKey = "QuoteFK")]
		public EntitySet<QuoteSalesperson> QuoteSalespersons
		{
			get { return _QuoteSalespersons; }
			set { _QuoteSalespersons.Assign(value); }
		}

		[Association(Name = "Quote_InvoiceLine", Storage = "_InvoiceLines", ThisKey = "QuotePK", OtherKey = "QuoteFK")]
		public EntitySet<InvoiceLine> InvoiceLines
		{
			get { return _InvoiceLines; }
			set { _InvoiceLines.Assign(value); }
		}

		[Association(Name = "Quote_QuoteQuantity", Storage = "_QuoteQuantities", ThisKey = "QuotePK", OtherKey = "QuoteFK")]
		public EntitySet<QuoteQuantity> QuoteQuantities
		{
			get { return _QuoteQuantities; }
			set { _QuoteQuantities.Assign(value); }
		}

		[Association(Name = "Quote_Document", Storage = "_Documents", ThisKey = "QuotePK", OtherKey = "QuoteFK")]
		public EntitySet<Document> Documents
		{
			get { return _Documents; }
			set { _Documents.Assign(value); }
		}

		[Association(Name = "Quote_SalesOrderLine", Storage = "_SalesOrderLines", ThisKey = "QuotePK", OtherKey = "QuoteFK")]
		public EntitySet<SalesOrderLine> SalesOrderLines
		{
			get { return _SalesOrderLines; }
			set { _SalesOrderLines.Assign(value); }
		}

		[Association(Name = "Quote_QuoteBuyer", Storage = "_QuoteBuyers", ThisKey = "QuotePK", OtherKey = "QuoteFK")]
		public EntitySet<QuoteBuyer> QuoteBuyers
		{
			get { return _QuoteBuyers; }
			set { _QuoteBuyers.Assign(value); }
		}

		/// <summary>
		/// This set matches QuoteAssembly rows by ItemQuoteFK. DeleteQuoteAssembly removes unsaved
		/// lines from this set only.
		/// </summary>
		[Association(Name = "Quote_QuoteAssembly", Storage = "_QuoteAssemblies", ThisKey = "QuotePK", OtherKey = "ItemQuoteFK")]
		public EntitySet<QuoteAssembly> QuoteAssemblies
		{
			get { return _QuoteAssemblies; }
			set { _QuoteAssemblies.Assign(value); }
		}

		/// <summary>
		/// This set matches QuoteAssembly rows by ParentQuoteFK.
		/// </summary>
		[Association(Name = "Quote_QuoteAssembly1", Storage = "_QuoteAssemblies1", ThisKey = "QuotePK", OtherKey = "ParentQuoteFK")]
		public EntitySet<QuoteAssembly> QuoteAssemblies1
		{
			get { return _QuoteAssemblies1; }
			set { _QuoteAssemblies1.Assign(value); }
		}

		/// <summary>
		/// This set matches QuoteAssembly rows by QuoteFK.
		/// </summary>
		[Association(Name = "Quote_QuoteAssembly2", Storage = "_QuoteAssemblies2", ThisKey = "QuotePK", OtherKey = "QuoteFK")]
		public EntitySet<QuoteAssembly> QuoteAssemblies2
		{
			get { return _QuoteAssemblies2; }
			set { _QuoteAssemblies2.Assign(value); }
		}

		/// <summary>
		/// Customer reads and writes Party, so it keeps Party's key and collection rules.
		/// </summary>
		public Party Customer
		{
			get { return Party; }
			set { Party = value; }
		}

		/// <summary>
		/// Salesperson reads and writes Party1.
		/// </summary>
		public Party Salesperson
		{
			get { return Party1; }
			set { Party1 = value; }
		}

		/// <summary>
		/// These copy options are not mapped to columns. CopyAssembliesAndQuantitiesFrom reads them
		/// from the source quote, not from the copy.
		/// </summary>
		public bool IncludeBillOfMaterialWhenCopy { get; set; }
		public bool IncludeChildQuoteWhenCopy { get; set; }
		public bool IncludeOperationWhenCopy { get; set; }

		/// <summary>
		/// These are in-memory working lists, separate from the mapped EntitySets. Add, Delete, the
		/// copy and all the calculations work on them.
		/// </summary>
		private ObservableCollection<QuoteAssembly> _quoteAssemblyList = new ObservableCollection<QuoteAssembly>();
		private ObservableCollection<QuoteAssembly> _deletedQuoteAssemblyList = new ObservableCollection<QuoteAssembly>();
		public ObservableCollection<QuoteAssembly> QuoteAssemblyList
		{
			get { return _quoteAssemblyList; }
			set
			{
				_quoteAssemblyList = value;
				// Replacing the list also starts a new, empty deleted list, so deletions recorded
				// against the old list are dropped. With null, both lists become null, and the Add
				// and Delete methods would then throw.
				_deletedQuoteAssemblyList = value != null ? new ObservableCollection<QuoteAssembly>() : null;
			}
		}

		/// <summary>
		/// Collects every line removed through DeleteQuoteAssembly, saved or not. It has no setter;
		/// only assigning QuoteAssemblyList resets it.
		/// </summary>
		public ObservableCollection<QuoteAssembly> DeletedQuoteAssemblyList
		{
			get { return _deletedQuoteAssemblyList; }
		}

		private ObservableCollection<QuoteQuantity> _quoteQuantityList = new ObservableCollection<QuoteQuantity>();
		private ObservableCollection<QuoteQuantity> _deletedQuoteQuantityList = new ObservableCollection<QuoteQuantity>();
		public ObservableCollection<QuoteQuantity> QuoteQuantityList
		{
			get { return _quoteQuantityList; }
			set
			{
				_quoteQuantityList = value;
				// Setting QuoteQuantityList resets the deleted quantities to a new empty list, or
				// to null when the value is null.
				_deletedQuoteQuantityList = value != null ? new ObservableCollection<QuoteQuantity>() : null;
			}
		}

		public ObservableCollection<QuoteQuantity> DeletedQuoteQuantityList
		{
			get { return _deletedQuoteQuantityList; }
		}

		/// <summary>
		/// Assemblies of QuoteAssemblyList by kind, filled by the Create…AssemblyList methods and
		/// handed to each quote quantity by CreateQuoteQuantityAssemblyList.
		/// </summary>
		public List<QuoteAssembly> QuoteBillOfMaterialAssemblyList { get; set; }
		public List<QuoteAssembly> QuoteOperationAssemblyList { get; set; }
		public List<QuoteAssembly> QuoteQuoteAssemblyList { get; set; }
		public List<QuoteAssembly> QuoteNotIncludeInPiecePriceAssemblyList { get; set; }
		public List<QuoteAssembly> QuoteMaterialAssemblyList { get; set; }
		public List<QuoteAssembly> QuoteHardwareAssemblyList { get; set; }
		public List<QuoteAssembly> QuoteOutsideProcessingAssemblyList { get; set; }
		public List<QuoteAssembly> QuoteStandardAssemblyList { get; set; }
		public List<QuoteAssembly> QuoteMiscellaneousAssemblyList { get; set; }

		/// <summary>
		/// Points the quantity at this quote through its Quote property, then adds it to the
		/// working list.
		/// </summary>
		public void AddQuoteQuantity(QuoteQuantity quoteQuantity)
		{
			quoteQuantity.Quote = this;
			QuoteQuantityList.Add(quoteQuantity);
		}

		/// <summary>
		/// Onto this copy of the source quote: the lines its copy options take (operations, bill of
		/// material and child quotes with their lines, through QuoteAssembly.CopyQuoteAssembly) and
		/// its quantities.
		/// </summary>
		public void CopyAssembliesAndQuantitiesFrom(Quote sourceQuote)
		{
			// The source's working list is copied with ToList, so the copy sees a fixed snapshot
			// of the source lines. The three flags passed to CopyQuoteAssembly come from the
			// source quote.
			List<QuoteAssembly> quoteAssemblyList = new List<QuoteAssembly>();
			QuoteAssembly.CopyQuoteAssembly(sourceQuote.QuoteAssemblyList.ToList(), quoteAssemblyList, null, null,
				sourceQuote.IncludeOperationWhenCopy, sourceQuote.IncludeChildQuoteWhenCopy, sourceQuote.IncludeBillOfMaterialWhenCopy);
			foreach (QuoteAssembly quoteAssembly in quoteAssemblyList)
			{
				// Each copied line gets MasterQuote set to this quote and enters only the working
				// list. The kind lists are not rebuilt here.
				quoteAssembly.MasterQuote = this;
				AddQuoteAssembly(quoteAssembly);
			}
			foreach (QuoteQuantity sourceQuoteQuantity in sourceQuote.QuoteQuantityList)
			{
				// Each quantity is copied into a new QuoteQuantity through CopyWithOutPKFrom and
				// then attached through AddQuoteQuantity.
				QuoteQuantity quoteQuantity = new QuoteQuantity();
				quoteQuantity.CopyWithOutPKFrom(sourceQuoteQuantity);
				AddQuoteQuantity(quoteQuantity);
			}
		}

		/// <summary>
		/// The quantity is recorded as deleted whether or not it was saved. A quantity with Id 0 is
		/// also taken out of the QuoteQuantities EntitySet, whose detach callback clears its Quote.
		/// A saved one stays in the set.
		/// </summary>
		public void DeleteQuoteQuantity(QuoteQuantity quoteQuantity)
		{
			DeletedQuoteQuantityList.Add(quoteQuantity);
			QuoteQuantityList.Remove(quoteQuantity);
			if (quoteQuantity.Id == 0 && QuoteQuantities != null)
			{
				QuoteQuantities.Remove(quoteQuantity);
			}
		}

		public void AddQuoteAssembly(QuoteAssembly quoteAssembly)
		{
			QuoteAssemblyList.Add(quoteAssembly);
		}

		/// <summary>
		/// Works the same way as DeleteQuoteQuantity. The unsaved line is removed only from
		/// QuoteAssemblies, not from QuoteAssemblies1 or QuoteAssemblies2.
		/// </summary>
		public void DeleteQuoteAssembly(QuoteAssembly quoteAssembly)
		{
			DeletedQuoteAssemblyList.Add(quoteAssembly);
			QuoteAssemblyList.Remove(quoteAssembly);
			if (quoteAssembly.Id == 0 && QuoteAssemblies != null)
			{
				QuoteAssemblies.Remove(quoteAssembly);
			}
		}

		/// <summary>
		/// Keeps bill-of-material lines counted in the piece price whose item type has the given
		/// code. A NotIncludeInPiecePrice of null counts as included. Lines with no Item or
		/// ItemType fall into no kind list, although the full bill-of-material list still holds
		/// them.
		/// </summary>
		private List<QuoteAssembly> BillOfMaterialOfType(string itemTypeCode)
		{
			return QuoteAssemblyList.Where(quoteAssembly => !quoteAssembly.IsQuoteAssemblyOperation && !quoteAssembly.IsQuoteAssemblyQuote
				&& quoteAssembly.NotIncludeInPiecePrice != true && quoteAssembly.Item != null && quoteAssembly.Item.ItemType != null
				&& quoteAssembly.Item.ItemType.Code == itemTypeCode).ToList();
		}

		public void CreateQuoteBillOfMaterialAssemblyList()
		{
			// Takes every line that is neither an operation nor a child quote, including lines
			// kept out of the piece price and lines without an item.
			QuoteBillOfMaterialAssemblyList = QuoteAssemblyList.Where(quoteAssembly => !quoteAssembly.IsQuoteAssemblyOperation && !quoteAssembly.IsQuoteAssemblyQuote).ToList();
		}

		public void CreateQuoteOperationAssemblyList()
		{
			QuoteOperationAssemblyList = QuoteAssemblyList.Where(quoteAssembly => quoteAssembly.IsQuoteAssemblyOperation).ToList();
		}

		public void CreateQuoteQuoteAssemblyList()
		{
			QuoteQuoteAssemblyList = QuoteAssemblyList.Where(quoteAssembly => quoteAssembly.IsQuoteAssemblyQuote).ToList();
		}

		public void CreateQuoteNotIncludeInPiecePriceAssemblyList()
		{
			// Only an explicit true qualifies, so null lines stay in the priced kind lists.
			QuoteNotIncludeInPiecePriceAssemblyList = QuoteAssemblyList.Where(quoteAssembly => !quoteAssembly.IsQuoteAssemblyOperation && !quoteAssembly.IsQuoteAssemblyQuote && quoteAssembly.NotIncludeInPiecePrice == true).ToList();
		}

		public void CreateQuoteMaterialAssemblyList(bool setupChargeInclusiveOfMinimum)
		{
			QuoteMaterialAssemblyList = BillOfMaterialOfType(Code.ItemTypeCode.Material);
		}

		public void CreateQuoteHardwareAssemblyList()
		{
			QuoteHardwareAssemblyList = BillOfMaterialOfType(Code.ItemTypeCode.HardwareSupplies);
		}

		public void CreateQuoteOutsideProcessingAssemblyList()
		{
			QuoteOutsideProcessingAssemblyList = BillOfMaterialOfType(Code.ItemTypeCode.OutsideProcessing);
		}

		public void CreateQuoteStandardAssemblyList()
		{
			QuoteStandardAssemblyList = BillOfMaterialOfType(Code.ItemTypeCode.Standard);
		}

		public void CreateQuoteMiscellaneousAssemblyList()
		{
			QuoteMiscellaneousAssemblyList = BillOfMaterialOfType(Code.ItemTypeCode.Miscellaneous);
		}

		/// <summary>
		/// Rebuilds all nine lists from the current QuoteAssemblyList. The order does not matter,
		/// because each list reads only QuoteAssemblyList. The lists are snapshots: later Add or
		/// Delete calls do not reach them until the next rebuild.
		/// </summary>
		private void CreateAssemblyLists(bool setupChargeInclusiveOfMinimum)
		{
			CreateQuoteBillOfMaterialAssemblyList();
			CreateQuoteNotIncludeInPiecePriceAssemblyList();
			CreateQuoteMaterialAssemblyList(setupChargeInclusiveOfMinimum);
			CreateQuoteHardwareAssemblyList();
			CreateQuoteOutsideProcessingAssemblyList();
			CreateQuoteStandardAssemblyList();
			CreateQuoteMiscellaneousAssemblyList();
			CreateQuoteOperationAssemblyList();
			CreateQuoteQuoteAssemblyList();
		}

		/// <summary>
		/// Hands the quote's assembly lists to every quote quantity and recalculates each one.
		/// </summary>
		public void CreateQuoteQuantityAssemblyList(ObservableCollection<LookupTableValue> lookupTableValueList, bool setupChargeInclusiveOfMinimum, bool useMarkup)
		{
			// Reuses whatever kind lists exist. CalculateOther builds them only when the operation
			// or material list is null, so RecalculateQuantities is the call that rebuilds them
			// first.
			foreach (QuoteQuantity quoteQuantity in QuoteQuantityList)
			{
				RecalculateQuantity(quoteQuantity, lookupTableValueList, useMarkup, setupChargeInclusiveOfMinimum);
			}
		}

		/// <summary>
		/// Per-piece setup and run figures of the operations for the quantity and delivery count
		/// (QuoteAssembly spreads setups over the quantity), the hours for the whole quantity, the
		/// per-piece cost and price of each bill-of-material kind, kits included, and the tooling charge.
		/// </summary>
		public void CalculateOther(QuoteQuantity quoteQuantity, ObservableCollection<LookupTableValue> lookupTableValueList, bool setupChargeInclusiveOfMinimum)
		{
			// The lists are rebuilt only when the operation or material list is missing. When both
			// are present, every list is taken as it stands, even if QuoteAssemblyList has changed
			// since.
			if (QuoteOperationAssemblyList == null || QuoteMaterialAssemblyList == null)
			{
				CreateAssemblyLists(setupChargeInclusiveOfMinimum);
			}
			// The quantity gets references to the quote's own List instances, not copies.
			quoteQuantity.QuoteBillOfMaterialAssemblyList = QuoteBillOfMaterialAssemblyList;
			quoteQuantity.QuoteOperationAssemblyList = QuoteOperationAssemblyList;
			quoteQuantity.QuoteQuoteAssemblyList = QuoteQuoteAssemblyList;
			// A missing quantity counts as 0 and a missing delivery as 1.
			decimal quantity = quoteQuantity.Quantity ?? 0;
			decimal delivery = quoteQuantity.Delivery ?? 1;
			decimal setupTime = 0, setupLaborCost = 0, setupEquipmentCharge = 0, setupCost = 0, setupPrice = 0;
			decimal runTime = 0, runLaborCost = 0, runEquipmentCharge = 0, runCost = 0, runPrice = 0;
			foreach (QuoteAssembly operation in QuoteOperationAssemblyList)
			{
				// An operation of a child quote runs for every piece of it that one piece takes.
				decimal pieces = PiecesPerQuotePiece(operation);
				// The operation is costed for quantity × pieces units and then weighted by pieces.
				// For example, with quantity 100 and an operation under a child-quote line that
				// requires 2, it is costed for 200 and every figure is doubled.
				decimal operationSetupTime = operation.CalculateSetupTime(quantity * pieces, delivery, lookupTableValueList);
				decimal operationSetupLaborCost = operation.CalculateSetupLaborCost(operationSetupTime);
				decimal operationSetupEquipmentCharge = operation.CalculateSetupEquipmentCharge(operationSetupTime);
				setupTime += operationSetupTime * pieces;
				setupLaborCost += operationSetupLaborCost * pieces;
				setupEquipmentCharge += operationSetupEquipmentCharge * pieces;
				setupCost += operation.CalculateSetupCost(operationSetupLaborCost, operationSetupEquipmentCharge) * pieces;
				setupPrice += operation.CalculateSetupPrice(operationSetupTime) * pieces;
				decimal operationRunTime = operation.CalculateRunTime(quantity * pieces, lookupTableValueList);
				decimal operationRunLaborCost = operation.CalculateRunLaborCost(operationRunTime);
				decimal operationRunEquipmentCharge = operation.CalculateRunEquipmentCharge(operationRunTime);
				runTime += operationRunTime * pieces;
				runLaborCost += operationRunLaborCost * pieces;
				runEquipmentCharge += operationRunEquipmentCharge * pieces;
				runCost += operation.CalculateRunCost(operationRunLaborCost, operationRunEquipmentCharge) * pieces;
				runPrice += operation.CalculateRunPrice(operationRunTime) * pieces;
			}
			quoteQuantity.SetupTime = setupTime;
			quoteQuantity.SetupLaborCost = setupLaborCost;
			quoteQuantity.SetupEquipmentCharge = setupEquipmentCharge;
			quoteQuantity.SetupCost = setupCost;
			quoteQuantity.SetupPrice = setupPrice;
			quoteQuantity.RunTime = runTime;
			quoteQuantity.RunLaborCost = runLaborCost;
			quoteQuantity.RunEquipmentCharge = runEquipmentCharge;
			quoteQuantity.RunCost = runCost;
			quoteQuantity.RunPrice = runPrice;
			// The summed setup and run times are per piece. Dividing by 60 gives hours, so the
			// times are taken as minutes. For example, setup 0.5 plus run 2.5 is 3 minutes; times
			// 100 pieces is 300, which gives 5 hours.
			quoteQuantity.EstimatedHours = (setupTime + runTime) * quantity / 60M;
			decimal cost, price;
			CalculateBillOfMaterial(QuoteMaterialAssemblyList, quantity, setupChargeInclusiveOfMinimum, out cost, out price);
			quoteQuantity.MaterialCost = cost;
			quoteQuantity.MaterialPrice = price;
			CalculateBillOfMaterial(QuoteHardwareAssemblyList, quantity, setupChargeInclusiveOfMinimum, out cost, out price);
			quoteQuantity.HardwareCost = cost;
			quoteQuantity.HardwarePrice = price;
			CalculateBillOfMaterial(QuoteOutsideProcessingAssemblyList, quantity, setupChargeInclusiveOfMinimum, out cost, out price);
			quoteQuantity.OutsideProcessingCost = cost;
			quoteQuantity.OutsideProcessingPrice = price;
			CalculateBillOfMaterial(QuoteStandardAssemblyList, quantity, setupChargeInclusiveOfMinimum, out cost, out price);
			quoteQuantity.StandardCost = cost;
			quoteQuantity.StandardPrice = price;
			CalculateBillOfMaterial(QuoteMiscellaneousAssemblyList, quantity, setupChargeInclusiveOfMinimum, out cost, out price);
			quoteQuantity.MiscellaneousCost = cost;
			quoteQuantity.MiscellaneousPrice = price;
			// The kit and tooling lists are not cached. They are filtered afresh from
			// QuoteAssemblyList on every call.
			CalculateBillOfMaterial(BillOfMaterialOfType(Code.ItemTypeCode.Kit), quantity, setupChargeInclusiveOfMinimum, out cost, out price);
			quoteQuantity.KitCost = cost;
			quoteQuantity.KitPrice = price;
			decimal toolingCharge = 0;
			foreach (QuoteAssembly tooling in BillOfMaterialOfType(Code.ItemTypeCode.Tooling))
			{
				// Tooling is bought once for the order: its quantity at its price break, with its markup.
				decimal toolingQuantity = tooling.QuantityRequired ?? 0;
				// The tooling amount is quantity required × matching price at that quantity. For
				// example, 2 × 150 gives 300, passed to CalculatePrice. This amount is not spread
				// per piece or weighted by pieces, and CalculateCost and BasePrice leave it out.
				toolingCharge += tooling.CalculatePrice(quantity, toolingQuantity * tooling.FindMatchingPrice(toolingQuantity));
			}
			quoteQuantity.ToolingCharge = toolingCharge;
		}

		/// <summary>
		/// Pieces of a line that one piece of this quote takes: the product of the quantities
		/// required of the child quote lines above it (1 on the quote itself).
		/// </summary>
		private decimal PiecesPerQuotePiece(QuoteAssembly quoteAssembly)
		{
			// For example, a line under a child quote requiring 2, which sits under one requiring
			// 3, gives 6. A null QuantityRequired anywhere in the chain makes the result 0.
			decimal pieces = 1;
			for (QuoteAssembly parent = ParentOf(quoteAssembly); parent != null; parent = ParentOf(parent))
			{
				pieces *= parent.QuantityRequired ?? 0;
			}
			return pieces;
		}

		private QuoteAssembly ParentOf(QuoteAssembly quoteAssembly)
		{
			// A line with no ParentQuoteAssemblyFK counts as top level, even when its
			// ParentQuoteAssembly reference is set.
			if (quoteAssembly.ParentQuoteAssemblyFK == null)
				return null;
			// The parent is first looked up among the saved lines whose Id equals the key. Lines
			// with Id 0 never match. When there is no match, the line's ParentQuoteAssembly
			// reference is used.
			return QuoteAssemblyList.FirstOrDefault(parent => parent.Id != 0 && parent.Id == quoteAssembly.ParentQuoteAssemblyFK) ?? quoteAssembly.ParentQuoteAssembly;
		}

		/// <summary>
		/// Per-piece cost and price of the lines; a line of a child quote counts once for each piece
		/// of it that one piece takes. A kit line costs its quantity at its price break, with its
		/// setup charge spread over the quantity and its minimum charge.
		/// </summary>
		private void CalculateBillOfMaterial(List<QuoteAssembly> quoteAssemblyList, decimal quantity, bool setupChargeInclusiveOfMinimum, out decimal cost, out decimal price)
		{
			cost = 0;
			price = 0;
			foreach (QuoteAssembly quoteAssembly in quoteAssemblyList)
			{
				decimal pieces = PiecesPerQuotePiece(quoteAssembly);
				decimal lineQuantity = quantity * pieces;
				decimal pieceCost;
				// Every list reaching here comes from BillOfMaterialOfType, so Item and ItemType
				// are non-null.
				if (quoteAssembly.Item.ItemType.Code == Code.ItemTypeCode.Kit)
				{
					decimal requiredQuantity = lineQuantity * (quoteAssembly.QuantityRequired ?? 0);
					decimal lineAmount = requiredQuantity * quoteAssembly.FindMatchingPrice(requiredQuantity) + (quoteAssembly.SetupCharge ?? 0);
					lineAmount = Math.Max(lineAmount, quoteAssembly.MinimumCharge ?? 0);
					// For example, take 100 pieces with pieces 1 and QuantityRequired 3. That
					// gives 300 units at a matching price of 2, which is 600, plus a setup charge
					// of 50, giving 650. A minimum charge of 700 lifts this to 700, so the piece
					// cost is 7. With a line quantity of 0, the piece cost is 0 instead of a
					// division by zero.
					pieceCost = lineQuantity != 0 ? lineAmount / lineQuantity : 0;
				}
				else
					pieceCost = quoteAssembly.CalculateCost(lineQuantity, setupChargeInclusiveOfMinimum);
				cost += pieceCost * pieces;
				// The price is found per piece of the line from its piece cost, then weighted like
				// the cost.
				price += quoteAssembly.CalculatePrice(lineQuantity, pieceCost) * pieces;
			}
		}

		/// <summary>
		/// Per-piece cost: setup, run and every bill-of-material kind that CalculateOther filled
		/// (tooling is charged apart); cost per pound follows from the quote weight.
		/// </summary>
		public void CalculateCost(QuoteQuantity quoteQuantity)
		{
			// Adds up the figures CalculateOther stored, with null counted as 0. Call
			// CalculateOther first, or the sum uses stale values.
			decimal cost = (quoteQuantity.SetupCost ?? 0) + (quoteQuantity.RunCost ?? 0) + (quoteQuantity.MaterialCost ?? 0) + (quoteQuantity.HardwareCost ?? 0)
				+ (quoteQuantity.OutsideProcessingCost ?? 0) + (quoteQuantity.StandardCost ?? 0) + (quoteQuantity.MiscellaneousCost ?? 0) + (quoteQuantity.KitCost ?? 0);
			quoteQuantity.Cost = cost;
			// With QuoteWeight null or 0, the comparison is false and CostPerPound is null. For
			// example, cost 12 with weight 4 gives 3.
			quoteQuantity.CostPerPound = QuoteWeight > 0 ? cost / QuoteWeight : null;
		}

		/// <summary>
		/// This is the same sum as CalculateCost, taken over the price figures. CalculatePrice and
		/// CalculateMarkup share it.
		/// </summary>
		private static decimal BasePrice(QuoteQuantity quoteQuantity)
		{
			return (quoteQuantity.SetupPrice ?? 0) + (quoteQuantity.RunPrice ?? 0) + (quoteQuantity.MaterialPrice ?? 0) + (quoteQuantity.HardwarePrice ?? 0)
				+ (quoteQuantity.OutsideProcessingPrice ?? 0) + (quoteQuantity.StandardPrice ?? 0) + (quoteQuantity.MiscellaneousPrice ?? 0) + (quoteQuantity.KitPrice ?? 0);
		}

		/// <summary>
		/// Per-piece price: the summed prices raised by the quantity's markup (markup on the base
		/// when useMarkup, else a margin on the price, null at a margin of 100), and the extended
		/// price for the quantity.
		/// </summary>
		public void CalculatePrice(QuoteQuantity quoteQuantity, bool useMarkup)
		{
			decimal basePrice = BasePrice(quoteQuantity);
			decimal markupPercentage = quoteQuantity.MarkupPercentage ?? 0;
			// With markup, base 10 and 25% give 12.5. As a margin, 10 / 0.75 gives about 13.33. A
			// margin of 100 gives a null Price, and ExtendedPrice is then null too.
			if (useMarkup)
				quoteQuantity.Price = basePrice * (1 + markupPercentage / 100);
			else
				quoteQuantity.Price = markupPercentage != 100 ? basePrice / (1 - markupPercentage / 100) : (decimal?)null;
			quoteQuantity.ExtendedPrice = quoteQuantity.Price * (quoteQuantity.Quantity ?? 0);
		}

		/// <summary>
		/// The markup (or margin) that turns the quantity's summed prices into the sale price the
		/// user typed; left as it was when there is no sale price or the divisor is zero.
		/// </summary>
		public void CalculateMarkup(QuoteQuantity quoteQuantity, bool useMarkup)
		{
			// Without a typed sale price, the stored percentage is left untouched.
			if (quoteQuantity.SalePrice == null)
				return;
			decimal basePrice = BasePrice(quoteQuantity);
			decimal salePrice = quoteQuantity.SalePrice.Value;
			// This inverts CalculatePrice. With sale 12.5 and base 10, the markup is 25, while the
			// margin is 2.5 / 12.5, which is 20. A zero divisor leaves the percentage as it was.
			// Price itself is not recalculated here.
			if (useMarkup && basePrice != 0)
				quoteQuantity.MarkupPercentage = (salePrice - basePrice) / basePrice * 100;
			else if (!useMarkup && salePrice != 0)
				quoteQuantity.MarkupPercentage = (salePrice - basePrice) / salePrice * 100;
		}

		public void RecalculateQuantity(QuoteQuantity quoteQuantity, ObservableCollection<LookupTableValue> lookupTableValueList, bool useMarkup, bool setupChargeInclusiveOfMinimum)
		{
			// The order matters. CalculateCost and CalculatePrice read only the component figures
			// that CalculateOther has just written.
			CalculateOther(quoteQuantity, lookupTableValueList, setupChargeInclusiveOfMinimum);
			CalculateCost(quoteQuantity);
			CalculatePrice(quoteQuantity, useMarkup);
		}

		public void RecalculateQuantities(ObservableCollection<LookupTableValue> lookupTableValueList, bool useMarkup, bool setupChargeInclusiveOfMinimum)
		{
			// Rebuilds the kind lists first, so lines added or deleted since the last build count.
			// Each quantity is then recalculated.
			CreateAssemblyLists(setupChargeInclusiveOfMinimum);
			CreateQuoteQuantityAssemblyList(lookupTableValueList, setupChargeInclusiveOfMinimum, useMarkup);
		}

		/// <summary>
		/// Weight of one finished piece: the weight of the bill-of-material pieces it takes.
		/// </summary>
		public void RecalculateQuoteWeight()
		{
			// Sums WeightOfPieces over the same lines as the bill-of-material list, including
			// those kept out of the piece price. An empty list gives 0, which then makes
			// CostPerPound null.
			QuoteWeight = QuoteAssemblyList.Where(quoteAssembly => !quoteAssembly.IsQuoteAssemblyOperation && !quoteAssembly.IsQuoteAssemblyQuote).Sum(quoteAssembly => quoteAssembly.WeightOfPieces);
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raised before each change so that a change tracker listening to PropertyChanging can
		/// record the quote's original values.
		/// </summary>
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
				// A new event args object carries the property name each time, unlike the shared
				// one used for PropertyChanging.
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private void attach_RequestForQuoteLines(RequestForQuoteLine entity)
		{
			// Marks the quote as changing before the line's Quote reference is pointed at it. The
			// other attach and detach callbacks follow the same order.
			SendPropertyChanging();
			entity.Quote = this;
		}

		private void detach_RequestForQuoteLines(RequestForQuoteLine entity)
		{
			SendPropertyChanging();
			entity.Quote = null;
		}

		private void attach_QuoteSalespersons(QuoteSalesperson entity)
		{
			SendPropertyChanging();
			entity.Quote = this;
		}

		private void detach_QuoteSalespersons(QuoteSalesperson entity)
		{
			SendPropertyChanging();
			entity.Quote = null;
		}

		private void attach_InvoiceLines(InvoiceLine entity)
		{
			SendPropertyChanging();
			entity.Quote = this;
		}

		private void detach_InvoiceLines(InvoiceLine entity)
		{
			SendPropertyChanging();
			entity.Quote = null;
		}

		private void attach_QuoteQuantities(QuoteQuantity entity)
		{
			SendPropertyChanging();
			entity.Quote = this;
		}

		private void detach_QuoteQuantities(QuoteQuantity entity)
		{
			SendPropertyChanging();
			entity.Quote = null;
		}

		private void attach_Documents(Document entity)
		{
			SendPropertyChanging();
			entity.Quote = this;
		}

		private void detach_Documents(Document entity)
		{
			SendPropertyChanging();
			entity.Quote = null;
		}

		private void attach_SalesOrderLines(SalesOrderLine entity)
		{
			SendPropertyChanging();
			entity.Quote = this;
		}

		private void detach_SalesOrderLines(SalesOrderLine entity)
		{
			SendPropertyChanging();
			entity.Quote = null;
		}

		private void attach_QuoteBuyers(QuoteBuyer entity)
		{
			SendPropertyChanging();
			entity.Quote = this;
		}

		private void detach_QuoteBuyers(QuoteBuyer entity)
		{
			SendPropertyChanging();
			entity.Quote = null;
		}

		private void attach_QuoteAssemblies(QuoteAssembly entity)
		{
			SendPropertyChanging();
			entity.Quote = this;
		}

		private void detach_QuoteAssemblies(QuoteAssembly entity)
		{
			SendPropertyChanging();
			entity.Quote = null;
		}

		private void attach_QuoteAssemblies1(QuoteAssembly entity)
		{
			SendPropertyChanging();
			// Lines in QuoteAssemblies1 are tied through Quote1, not Quote.
			entity.Quote1 = this;
		}

		private void detach_QuoteAssemblies1(QuoteAssembly entity)
		{
			SendPropertyChanging();
			entity.Quote1 = null;
		}

		private void attach_QuoteAssemblies2(QuoteAssembly entity)
		{
			SendPropertyChanging();
			// Lines in QuoteAssemblies2 are tied through Quote2.
			entity.Quote2 = this;
		}

		private void detach_QuoteAssemblies2(QuoteAssembly entity)
		{
			SendPropertyChanging();
			entity.Quote2 = null;
		}

		/// <summary>
		/// Id maps onto QuotePK. Writing it goes through the QuotePK setter and its change events.
		/// </summary>
		public override int Id
		{
			get { return QuotePK; }
			set { QuotePK = value; }
		}
	}
}
