/*
 * Maps rows of dbo.Address for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.Address")]
	public partial class Address : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One args object shared by every instance and reused on each PropertyChanging raise, so
		/// notifying a change allocates nothing and listeners always receive the same object.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _AddressPK;
		/// <summary>
		/// Each nullable key below pairs with one EntityRef field further down; null means no
		/// related row, and the pairing decides which reference guards which key setter.
		/// </summary>
		private int? _PartyFK;
		private int? _DivisionFK;
		private int? _RegionFK;
		/// <summary>
		/// The tax type numbering is offset by one: SalesTax1TypeFK pairs with _SalesTaxType,
		/// SalesTax2TypeFK with _SalesTaxType1, SalesTax3TypeFK with _SalesTaxType2 and
		/// SalesTax4TypeFK with _SalesTaxType3.
		/// </summary>
		private int? _SalesTax1TypeFK;
		private int? _SalesTax2TypeFK;
		private int? _SalesTax3TypeFK;
		private int? _SalesTax4TypeFK;
		private int? _AddressTypeFK;
		private int? _StateFK;
		private int? _CountryFK;
		/// <summary>
		/// Same offset as the tax type keys: SalesTax1FK pairs with _SalesTax, SalesTax2FK with
		/// _SalesTax1, SalesTax3FK with _SalesTax2 and SalesTax4FK with _SalesTax3.
		/// </summary>
		private int? _SalesTax1FK;
		private int? _SalesTax2FK;
		private int? _SalesTax3FK;
		private int? _SalesTax4FK;
		private string _City;
		private string _Address1;
		private string _Address2;
		private string _ZipCode;
		private string _AddressAlt;
		private string _Name;
		private bool _DefaultShipping;
		private Binary _LastAccess;
		/// <summary>
		/// Hold the related objects once loaded or assigned; their HasLoadedOrAssignedValue flag is
		/// what makes the matching key setter throw.
		/// </summary>
		private EntityRef<Party> _Party;
		private EntityRef<Division> _Division;
		private EntityRef<Region> _Region;
		private EntityRef<SalesTaxType> _SalesTaxType;
		private EntityRef<SalesTaxType> _SalesTaxType1;
		private EntityRef<SalesTaxType> _SalesTaxType2;
		private EntityRef<SalesTaxType> _SalesTaxType3;
		private EntityRef<AddressType> _AddressType;
		private EntityRef<State> _State;
		private EntityRef<SalesTax> _SalesTax;
		private EntityRef<SalesTax> _SalesTax1;
		private EntityRef<SalesTax> _SalesTax2;
		private EntityRef<SalesTax> _SalesTax3;
		private EntityRef<Country> _Country;
		/// <summary>
		/// Where a child type has two sets here, the unsuffixed set follows the child's
		/// BillingAddressFK and the 1-suffixed set its ShippingAddressFK, as the Association
		/// attributes below state.
		/// </summary>
		private EntitySet<Invoice> _Invoices;
		private EntitySet<Invoice> _Invoices1;
		private EntitySet<InvoiceLine> _InvoiceLines;
		private EntitySet<PurchaseOrder> _PurchaseOrders;
		private EntitySet<PurchaseOrder> _PurchaseOrders1;
		private EntitySet<BillPaymentCheck> _BillPaymentChecks;
		private EntitySet<RequestForQuote> _RequestForQuotes;
		private EntitySet<RequestForQuote> _RequestForQuotes1;
		private EntitySet<PickList> _PickLists;
		private EntitySet<SalesOrderLine> _SalesOrderLines;
		private EntitySet<ManifestDropLocation> _ManifestDropLocations;
		private EntitySet<Manifest> _Manifests;
		private EntitySet<Manifest> _Manifests1;
		private EntitySet<SalesOrder> _SalesOrders;
		private EntitySet<SalesOrder> _SalesOrders1;

		public Address()
		{
			// EntityRef is a struct and its default holds no loaded or assigned value, so each key
			// setter accepts direct writes until the matching reference is loaded or set.
			_Party = default(EntityRef<Party>);
			_Division = default(EntityRef<Division>);
			_Region = default(EntityRef<Region>);
			_SalesTaxType = default(EntityRef<SalesTaxType>);
			_SalesTaxType1 = default(EntityRef<SalesTaxType>);
			_SalesTaxType2 = default(EntityRef<SalesTaxType>);
			_SalesTaxType3 = default(EntityRef<SalesTaxType>);
			_AddressType = default(EntityRef<AddressType>);
			_State = default(EntityRef<State>);
			_SalesTax = default(EntityRef<SalesTax>);
			_SalesTax1 = default(EntityRef<SalesTax>);
			_SalesTax2 = default(EntityRef<SalesTax>);
			_SalesTax3 = default(EntityRef<SalesTax>);
			_Country = default(EntityRef<Country>);
			// Each collection gets its own attach and detach pair, so adding or removing a child
			// updates the one reference property on that child that belongs to this collection.
			_Invoices = new EntitySet<Invoice>(new Action<Invoice>(attach_Invoices), new Action<Invoice>(detach_Invoices));
			_Invoices1 = new EntitySet<Invoice>(new Action<Invoice>(attach_Invoices1), new Action<Invoice>(detach_Invoices1));
			_InvoiceLines = new EntitySet<InvoiceLine>(new Action<InvoiceLine>(attach_InvoiceLines), new Action<InvoiceLine>(detach_InvoiceLines));
			_PurchaseOrders = new EntitySet<PurchaseOrder>(new Action<PurchaseOrder>(attach_PurchaseOrders), new Action<PurchaseOrder>(detach_PurchaseOrders));
			_PurchaseOrders1 = new EntitySet<PurchaseOrder>(new Action<PurchaseOrder>(attach_PurchaseOrders1), new Action<PurchaseOrder>(detach_PurchaseOrders1));
			_BillPaymentChecks = new EntitySet<BillPaymentCheck>(new Action<BillPaymentCheck>(attach_BillPaymentChecks), new Action<BillPaymentCheck>(detach_BillPaymentChecks));
			_RequestForQuotes = new EntitySet<RequestForQuote>(new Action<RequestForQuote>(attach_RequestForQuotes), new Action<RequestForQuote>(detach_RequestForQuotes));
			_RequestForQuotes1 = new EntitySet<RequestForQuote>(new Action<RequestForQuote>(attach_RequestForQuotes1), new Action<RequestForQuote>(detach_RequestForQuotes1));
			_PickLists = new EntitySet<PickList>(new Action<PickList>(attach_PickLists), new Action<PickList>(detach_PickLists));
			_SalesOrderLines = new EntitySet<SalesOrderLine>(new Action<SalesOrderLine>(attach_SalesOrderLines), new Action<SalesOrderLine>(detach_SalesOrderLines));
			_ManifestDropLocations = new EntitySet<ManifestDropLocation>(new Action<ManifestDropLocation>(attach_ManifestDropLocations), new Action<ManifestDropLocation>(detach_ManifestDropLocations));
			_Manifests = new EntitySet<Manifest>(new Action<Manifest>(attach_Manifests), new Action<Manifest>(detach_Manifests));
			_Manifests1 = new EntitySet<Manifest>(new Action<Manifest>(attach_Manifests1), new Action<Manifest>(detach_Manifests1));
			_SalesOrders = new EntitySet<SalesOrder>(new Action<SalesOrder>(attach_SalesOrders), new Action<SalesOrder>(detach_SalesOrders));
			_SalesOrders1 = new EntitySet<SalesOrder>(new Action<SalesOrder>(attach_SalesOrders1), new Action<SalesOrder>(detach_SalesOrders1));
		}

		/// <summary>
		/// The database assigns the identity value; AutoSync.OnInsert copies it into the field
		/// after the insert, so a new Address reads 0 until saved.
		/// </summary>
		[Column(Storage = "_AddressPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int AddressPK
		{
			get { return _AddressPK; }
			// Assigning an equal value raises nothing; otherwise PropertyChanging goes out before
			// the field changes so the change tracker can keep the old value.
			set { if (_AddressPK != value) { SendPropertyChanging(); _AddressPK = value; SendPropertyChanged("AddressPK"); } }
		}

		[Column(Storage = "_PartyFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? PartyFK
		{
			get { return _PartyFK; }
			// Once the Party reference has been loaded or assigned, writing a different key throws
			// ForeignKeyReferenceAlreadyHasValueException; change Party instead, whose setter
			// writes the key itself. Writing the same key value passes, since the comparison comes
			// first.
			set { if (_PartyFK != value) { if (_Party.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _PartyFK = value; SendPropertyChanged("PartyFK"); } }
		}

		[Column(Storage = "_DivisionFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? DivisionFK
		{
			get { return _DivisionFK; }
			// Guarded by _Division in the same way: after Division is loaded or assigned, only the
			// Division setter may change this key.
			set { if (_DivisionFK != value) { if (_Division.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _DivisionFK = value; SendPropertyChanged("DivisionFK"); } }
		}

		[Column(Storage = "_RegionFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? RegionFK
		{
			get { return _RegionFK; }
			// Guarded by _Region; after Region is loaded or assigned, change the key through
			// Region.
			set { if (_RegionFK != value) { if (_Region.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _RegionFK = value; SendPropertyChanged("RegionFK"); } }
		}

		[Column(Storage = "_SalesTax1TypeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? SalesTax1TypeFK
		{
			get { return _SalesTax1TypeFK; }
			// Because of the numbering offset this key is guarded by the unsuffixed _SalesTaxType
			// reference, not by one numbered 1.
			set { if (_SalesTax1TypeFK != value) { if (_SalesTaxType.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _SalesTax1TypeFK = value; SendPropertyChanged("SalesTax1TypeFK"); } }
		}

		[Column(Storage = "_SalesTax2TypeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? SalesTax2TypeFK
		{
			get { return _SalesTax2TypeFK; }
			// Guarded by _SalesTaxType1, the reference the SalesTaxType1 setter writes this key
			// from.
			set { if (_SalesTax2TypeFK != value) { if (_SalesTaxType1.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _SalesTax2TypeFK = value; SendPropertyChanged("SalesTax2TypeFK"); } }
		}

		[Column(Storage = "_SalesTax3TypeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? SalesTax3TypeFK
		{
			get { return _SalesTax3TypeFK; }
			// Guarded by _SalesTaxType2, the reference the SalesTaxType2 setter writes this key
			// from.
			set { if (_SalesTax3TypeFK != value) { if (_SalesTaxType2.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _SalesTax3TypeFK = value; SendPropertyChanged("SalesTax3TypeFK"); } }
		}

		[Column(Storage = "_SalesTax4TypeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? SalesTax4TypeFK
		{
			get { return _SalesTax4TypeFK; }
			// Guarded by _SalesTaxType3, the reference the SalesTaxType3 setter writes this key
			// from.
			set { if (_SalesTax4TypeFK != value) { if (_SalesTaxType3.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _SalesTax4TypeFK = value; SendPropertyChanged("SalesTax4TypeFK"); } }
		}

		[Column(Storage = "_AddressTypeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? AddressTypeFK
		{
			get { return _AddressTypeFK; }
			// Guarded by _AddressType; after AddressType is loaded or assigned, change the key
			// through AddressType.
			set { if (_AddressTypeFK != value) { if (_AddressType.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _AddressTypeFK = value; SendPropertyChanged("AddressTypeFK"); } }
		}

		[Column(Storage = "_StateFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? StateFK
		{
			get { return _StateFK; }
			// Guarded by _State; the State setter writes this field directly, bypassing this
			// check.
			set { if (_StateFK != value) { if (_State.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _StateFK = value; SendPropertyChanged("StateFK"); } }
		}

		[Column(Storage = "_CountryFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? CountryFK
		{
			get { return _CountryFK; }
			// Guarded by _Country; the Country setter writes this field directly, bypassing this
			// check.
			set { if (_CountryFK != value) { if (_Country.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _CountryFK = value; SendPropertyChanged("CountryFK"); } }
		}

		[Column(Storage = "_SalesTax1FK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? SalesTax1FK
		{
			get { return _SalesTax1FK; }
			// Guarded by the unsuffixed _SalesTax reference, following the same offset as the tax
			// type keys.
			set { if (_SalesTax1FK != value) { if (_SalesTax.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _SalesTax1FK = value; SendPropertyChanged("SalesTax1FK"); } }
		}

		[Column(Storage = "_SalesTax2FK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? SalesTax2FK
		{
			get { return _SalesTax2FK; }
			// Guarded by _SalesTax1, whose setter writes this key.
			set { if (_SalesTax2FK != value) { if (_SalesTax1.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _SalesTax2FK = value; SendPropertyChanged("SalesTax2FK"); } }
		}

		[Column(Storage = "_SalesTax3FK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? SalesTax3FK
		{
			get { return _SalesTax3FK; }
			// Guarded by _SalesTax2, whose setter writes this key.
			set { if (_SalesTax3FK != value) { if (_SalesTax2.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _SalesTax3FK = value; SendPropertyChanged("SalesTax3FK"); } }
		}

		[Column(Storage = "_SalesTax4FK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? SalesTax4FK
		{
			get { return _SalesTax4FK; }
			// Guarded by _SalesTax3, whose setter writes this key.
			set { if (_SalesTax4FK != value) { if (_SalesTax3.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _SalesTax4FK = value; SendPropertyChanged("SalesTax4FK"); } }
		}

		[Column(Storage = "_City", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string City
		{
			get { return _City; }
			// String inequality compares contents, so reassigning an equal string raises no events
			// and marks nothing changed.
			set { if (_City != value) { SendPropertyChanging(); _City = value; SendPropertyChanged("City"); } }
		}

		[Column(Storage = "_Address1", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Address1
		{
			get { return _Address1; }
			set { if (_Address1 != value) { SendPropertyChanging(); _Address1 = value; SendPropertyChanged("Address1"); } }
		}

		[Column(Storage = "_Address2", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Address2
		{
			get { return _Address2; }
			set { if (_Address2 != value) { SendPropertyChanging(); _Address2 = value; SendPropertyChanged("Address2"); } }
		}

		[Column(Storage = "_ZipCode", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string ZipCode
		{
			get { return _ZipCode; }
			set { if (_ZipCode != value) { SendPropertyChanging(); _ZipCode = value; SendPropertyChanged("ZipCode"); } }
		}

		[Column(Storage = "_AddressAlt", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string AddressAlt
		{
			get { return _AddressAlt; }
			set { if (_AddressAlt != value) { SendPropertyChanging(); _AddressAlt = value; SendPropertyChanged("AddressAlt"); } }
		}

		[Column(Storage = "_Name", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Name
		{
			get { return _Name; }
			set { if (_Name != value) { SendPropertyChanging(); _Name = value; SendPropertyChanged("Name"); } }
		}

		/// <summary>
		/// CanBeNull = false matches Bit NOT NULL; a new Address starts with false here until set.
		/// </summary>
		[Column(Storage = "_DefaultShipping", DbType = "Bit NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public bool DefaultShipping
		{
			get { return _DefaultShipping; }
			set { if (_DefaultShipping != value) { SendPropertyChanging(); _DefaultShipping = value; SendPropertyChanged("DefaultShipping"); } }
		}

		/// <summary>
		/// Row version for optimistic concurrency; AutoSync.Always reloads it after each insert and
		/// update so the next update is checked against the newest version.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "Party_Address", Storage = "_Party", ThisKey = "PartyFK", OtherKey = "PartyPK", IsForeignKey = true)]
		public Party Party
		{
			get { return _Party.Entity; }
			set
			{
				Party previousValue = _Party.Entity;
				// The second test lets the first assignment run even when nothing differs, e.g.
				// setting null on a fresh Address, which marks the reference assigned and from
				// then on blocks direct writes to PartyFK.
				if (previousValue != value || _Party.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						// The reference is cleared before Remove, so if removing from the old
						// Party's Addresses comes back into this setter with null, old and new
						// value are both null, the reference is already assigned, and the call
						// does nothing.
						_Party.Entity = null;
						previousValue.Addresses.Remove(this);
					}
					_Party.Entity = value;
					if (value != null)
					{
						// Add runs after _Party.Entity already holds value, so a call back into
						// this setter with the same Party finds nothing to change.
						value.Addresses.Add(this);
						// The key goes straight into the field, skipping the PartyFK setter whose
						// guard would now throw; assigning a Party whose PartyPK is 42 leaves
						// PartyFK at 42.
						_PartyFK = value.PartyPK;
					}
					else
					{
						// Clearing the reference also sets the key to null, so PartyFK and Party
						// never disagree after this setter.
						_PartyFK = default(int?);
					}
					SendPropertyChanged("Party");
				}
			}
		}

		/// <summary>
		/// Same steps as Party: leave the old Division's Addresses, join the new one's, and copy
		/// DivisionPK into DivisionFK or null it.
		/// </summary>
		[Association(Name = "Division_Address", Storage = "_Division", ThisKey = "DivisionFK", OtherKey = "DivisionPK", IsForeignKey = true)]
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
						previousValue.Addresses.Remove(this);
					}
					_Division.Entity = value;
					if (value != null)
					{
						value.Addresses.Add(this);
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
		/// Same steps as Party against Region.Addresses, copying RegionPK into RegionFK or nulling
		/// it.
		/// </summary>
		[Association(Name = "Region_Address", Storage = "_Region", ThisKey = "RegionFK", OtherKey = "RegionPK", IsForeignKey = true)]
		public Region Region
		{
			get { return _Region.Entity; }
			set
			{
				Region previousValue = _Region.Entity;
				if (previousValue != value || _Region.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_Region.Entity = null;
						previousValue.Addresses.Remove(this);
					}
					_Region.Entity = value;
					if (value != null)
					{
						value.Addresses.Add(this);
						_RegionFK = value.RegionPK;
					}
					else
					{
						_RegionFK = default(int?);
					}
					SendPropertyChanged("Region");
				}
			}
		}

		/// <summary>
		/// First tax type slot: joined on SalesTax1TypeFK and kept in the tax type's Addresses
		/// collection.
		/// </summary>
		[Association(Name = "SalesTaxType_Address", Storage = "_SalesTaxType", ThisKey = "SalesTax1TypeFK", OtherKey = "SalesTaxTypePK", IsForeignKey = true)]
		public SalesTaxType SalesTaxType
		{
			get { return _SalesTaxType.Entity; }
			set
			{
				// Follows the Party steps: the reference is cleared before the old side's Remove
				// and set before the new side's Add, so a call back into this setter finds nothing
				// to do.
				SalesTaxType previousValue = _SalesTaxType.Entity;
				if (previousValue != value || _SalesTaxType.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_SalesTaxType.Entity = null;
						previousValue.Addresses.Remove(this);
					}
					_SalesTaxType.Entity = value;
					if (value != null)
					{
						value.Addresses.Add(this);
						_SalesTax1TypeFK = value.SalesTaxTypePK;
					}
					else
					{
						_SalesTax1TypeFK = default(int?);
					}
					SendPropertyChanged("SalesTaxType");
				}
			}
		}

		/// <summary>
		/// Second tax type slot: joined on SalesTax2TypeFK and kept in the tax type's Addresses1
		/// collection, so one SalesTaxType lists addresses separately for each slot that points at
		/// it.
		/// </summary>
		[Association(Name = "SalesTaxType_Address1", Storage = "_SalesTaxType1", ThisKey = "SalesTax2TypeFK", OtherKey = "SalesTaxTypePK", IsForeignKey = true)]
		public SalesTaxType SalesTaxType1
		{
			get { return _SalesTaxType1.Entity; }
			set
			{
				SalesTaxType previousValue = _SalesTaxType1.Entity;
				if (previousValue != value || _SalesTaxType1.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_SalesTaxType1.Entity = null;
						previousValue.Addresses1.Remove(this);
					}
					_SalesTaxType1.Entity = value;
					if (value != null)
					{
						value.Addresses1.Add(this);
						_SalesTax2TypeFK = value.SalesTaxTypePK;
					}
					else
					{
						_SalesTax2TypeFK = default(int?);
					}
					SendPropertyChanged("SalesTaxType1");
				}
			}
		}

		/// <summary>
		/// Third tax type slot: joined on SalesTax3TypeFK and kept in the tax type's Addresses2
		/// collection.
		/// </summary>
		[Association(Name = "SalesTaxType_Address2", Storage = "_SalesTaxType2", ThisKey = "SalesTax3TypeFK", OtherKey = "SalesTaxTypePK", IsForeignKey = true)]
		public SalesTaxType SalesTaxType2
		{
			get { return _SalesTaxType2.Entity; }
			set
			{
				SalesTaxType previousValue = _SalesTaxType2.Entity;
				if (previousValue != value || _SalesTaxType2.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_SalesTaxType2.Entity = null;
						previousValue.Addresses2.Remove(this);
					}
					_SalesTaxType2.Entity = value;
					if (value != null)
					{
						value.Addresses2.Add(this);
						_SalesTax3TypeFK = value.SalesTaxTypePK;
					}
					else
					{
						_SalesTax3TypeFK = default(int?);
					}
					SendPropertyChanged("SalesTaxType2");
				}
			}
		}

		/// <summary>
		/// Fourth tax type slot: joined on SalesTax4TypeFK and kept in the tax type's Addresses3
		/// collection.
		/// </summary>
		[Association(Name = "SalesTaxType_Address3", Storage = "_SalesTaxType3", ThisKey = "SalesTax4TypeFK", OtherKey = "SalesTaxTypePK", IsForeignKey = true)]
		public SalesTaxType SalesTaxType3
		{
			get { return _SalesTaxType3.Entity; }
			set
			{
				SalesTaxType previousValue = _SalesTaxType3.Entity;
				if (previousValue != value || _SalesTaxType3.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_SalesTaxType3.Entity = null;
						previousValue.Addresses3.Remove(this);
					}
					_SalesTaxType3.Entity = value;
					if (value != null)
					{
						value.Addresses3.Add(this);
						_SalesTax4TypeFK = value.SalesTaxTypePK;
					}
					else
					{
						_SalesTax4TypeFK = default(int?);
					}
					SendPropertyChanged("SalesTaxType3");
				}
			}
		}

		/// <summary>
		/// Same steps as Party against AddressType.Addresses, copying AddressTypePK into
		/// AddressTypeFK or nulling it.
		/// </summary>
		[Association(Name = "AddressType_Address", Storage = "_AddressType", ThisKey = "AddressTypeFK", OtherKey = "AddressTypePK", IsForeignKey = true)]
		public AddressType AddressType
		{
			get { return _AddressType.Entity; }
			set
			{
				AddressType previousValue = _AddressType.Entity;
				if (previousValue != value || _AddressType.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_AddressType.Entity = null;
						previousValue.Addresses.Remove(this);
					}
					_AddressType.Entity = value;
					if (value != null)
					{
						value.Addresses.Add(this);
						_AddressTypeFK = value.AddressTypePK;
					}
					else
					{
						_AddressTypeFK = default(int?);
					}
					SendPropertyChanged("AddressType");
				}
			}
		}

		/// <summary>
		/// Unlike Party, this setter touches no collection on the State object; only the reference
		/// and StateFK change, with StatePK copied in or the key nulled.
		/// </summary>
		[Association(Name = "State_Address", Storage = "_State", ThisKey = "StateFK", OtherKey = "StatePK", IsForeignKey = true)]
		public State State
		{
			get { return _State.Entity; }
			set
			{
				State previousValue = _State.Entity;
				if (previousValue != value || _State.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_State.Entity = null;
					}
					_State.Entity = value;
					if (value != null)
					{
						_StateFK = value.StatePK;
					}
					else
					{
						_StateFK = default(int?);
					}
					SendPropertyChanged("State");
				}
			}
		}

		/// <summary>
		/// First sales tax slot, joined on SalesTax1FK; like State, no collection on the SalesTax
		/// side is updated.
		/// </summary>
		[Association(Name = "SalesTax_Address", Storage = "_SalesTax", ThisKey = "SalesTax1FK", OtherKey = "SalesTaxPK", IsForeignKey = true)]
		public SalesTax SalesTax
		{
			get { return _SalesTax.Entity; }
			set
			{
				SalesTax previousValue = _SalesTax.Entity;
				if (previousValue != value || _SalesTax.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_SalesTax.Entity = null;
					}
					_SalesTax.Entity = value;
					if (value != null)
					{
						_SalesTax1FK = value.SalesTaxPK;
					}
					else
					{
						_SalesTax1FK = default(int?);
					}
					SendPropertyChanged("SalesTax");
				}
			}
		}

		/// <summary>
		/// Second sales tax slot, joined on SalesTax2FK; only the reference and that key change.
		/// </summary>
		[Association(Name = "SalesTax_Address_SalesTax1", Storage = "_SalesTax1", ThisKey = "SalesTax2FK", OtherKey = "SalesTaxPK", IsForeignKey = true)]
		public SalesTax SalesTax1
		{
			get { return _SalesTax1.Entity; }
			set
			{
				SalesTax previousValue = _SalesTax1.Entity;
				if (previousValue != value || _SalesTax1.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_SalesTax1.Entity = null;
					}
					_SalesTax1.Entity = value;
					if (value != null)
					{
						_SalesTax2FK = value.SalesTaxPK;
					}
					else
					{
						_SalesTax2FK = default(int?);
					}
					SendPropertyChanged("SalesTax1");
				}
			}
		}

		/// <summary>
		/// Third sales tax slot, joined on SalesTax3FK; only the reference and that key change.
		/// </summary>
		[Association(Name = "SalesTax_Address_SalesTax2", Storage = "_SalesTax2", ThisKey = "SalesTax3FK", OtherKey = "SalesTaxPK", IsForeignKey = true)]
		public SalesTax SalesTax2
		{
			get { return _SalesTax2.Entity; }
			set
			{
				SalesTax previousValue = _SalesTax2.Entity;
				if (previousValue != value || _SalesTax2.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_SalesTax2.Entity = null;
					}
					_SalesTax2.Entity = value;
					if (value != null)
					{
						_SalesTax3FK = value.SalesTaxPK;
					}
					else
					{
						_SalesTax3FK = default(int?);
					}
					SendPropertyChanged("SalesTax2");
				}
			}
		}

		/// <summary>
		/// Fourth sales tax slot, joined on SalesTax4FK; only the reference and that key change.
		/// </summary>
		[Association(Name = "SalesTax_Address_SalesTax3", Storage = "_SalesTax3", ThisKey = "SalesTax4FK", OtherKey = "SalesTaxPK", IsForeignKey = true)]
		public SalesTax SalesTax3
		{
			get { return _SalesTax3.Entity; }
			set
			{
				SalesTax previousValue = _SalesTax3.Entity;
				if (previousValue != value || _SalesTax3.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_SalesTax3.Entity = null;
					}
					_SalesTax3.Entity = value;
					if (value != null)
					{
						_SalesTax4FK = value.SalesTaxPK;
					}
					else
					{
						_SalesTax4FK = default(int?);
					}
					SendPropertyChanged("SalesTax3");
				}
			}
		}

		/// <summary>
		/// Only the reference and CountryFK change here; no collection on the Country object is
		/// touched.
		/// </summary>
		[Association(Name = "Country_Address", Storage = "_Country", ThisKey = "CountryFK", OtherKey = "CountryPK", IsForeignKey = true)]
		public Country Country
		{
			get { return _Country.Entity; }
			set
			{
				Country previousValue = _Country.Entity;
				if (previousValue != value || _Country.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_Country.Entity = null;
					}
					_Country.Entity = value;
					if (value != null)
					{
						_CountryFK = value.CountryPK;
					}
					else
					{
						_CountryFK = default(int?);
					}
					SendPropertyChanged("Country");
				}
			}
		}

		/// <summary>
		/// Invoices whose BillingAddressFK equals AddressPK; attach_Invoices points each one's
		/// Address property here.
		/// </summary>
		[Association(Name = "Address_Invoice", Storage = "_Invoices", ThisKey = "AddressPK", OtherKey = "BillingAddressFK")]
		public EntitySet<Invoice> Invoices
		{
			get { return _Invoices; }
			// Assign replaces the contents of the existing set rather than the set itself, so the
			// callbacks wired in the constructor stay in force.
			set { _Invoices.Assign(value); }
		}

		/// <summary>
		/// Invoices whose ShippingAddressFK equals AddressPK; their Address1 property is the one
		/// kept in step.
		/// </summary>
		[Association(Name = "Address_Invoice1", Storage = "_Invoices1", ThisKey = "AddressPK", OtherKey = "ShippingAddressFK")]
		public EntitySet<Invoice> Invoices1
		{
			get { return _Invoices1; }
			set { _Invoices1.Assign(value); }
		}

		/// <summary>
		/// Invoice lines link through ShippingAddressFK only, and attach sets each line's Address
		/// property.
		/// </summary>
		[Association(Name = "Address_InvoiceLine", Storage = "_InvoiceLines", ThisKey = "AddressPK", OtherKey = "ShippingAddressFK")]
		public EntitySet<InvoiceLine> InvoiceLines
		{
			get { return _InvoiceLines; }
			set { _InvoiceLines.Assign(value); }
		}

		/// <summary>
		/// Purchase orders billed to this address; their Address property is kept in step.
		/// </summary>
		[Association(Name = "Address_PurchaseOrder", Storage = "_PurchaseOrders", ThisKey = "AddressPK", OtherKey = "BillingAddressFK")]
		public EntitySet<PurchaseOrder> PurchaseOrders
		{
			get { return _PurchaseOrders; }
			set { _PurchaseOrders.Assign(value); }
		}

		/// <summary>
		/// Purchase orders shipped to this address; their Address1 property is kept in step.
		/// </summary>
		[Association(Name = "Address_PurchaseOrder1", Storage = "_PurchaseOrders1", ThisKey = "AddressPK", OtherKey = "ShippingAddressFK")]
		public EntitySet<PurchaseOrder> PurchaseOrders1
		{
			get { return _PurchaseOrders1; }
			set { _PurchaseOrders1.Assign(value); }
		}

		/// <summary>
		/// Checks linked through BillingAddressFK; only one set exists for this type.
		/// </summary>
		[Association(Name = "Address_BillPaymentCheck", Storage = "_BillPaymentChecks", ThisKey = "AddressPK", OtherKey = "BillingAddressFK")]
		public EntitySet<BillPaymentCheck> BillPaymentChecks
		{
			get { return _BillPaymentChecks; }
			set { _BillPaymentChecks.Assign(value); }
		}

		/// <summary>
		/// Quotes billed here, via their Address property; RequestForQuotes1 below holds those
		/// shipped here, via Address1.
		/// </summary>
		[Association(Name = "Address_RequestForQuote", Storage = "_RequestForQuotes", ThisKey = "AddressPK", OtherKey = "BillingAddressFK")]
		public EntitySet<RequestForQuote> RequestForQuotes
		{
			get { return _RequestForQuotes; }
			set { _RequestForQuotes.Assign(value); }
		}

		[Association(Name = "Address_RequestForQuote1", Storage = "_RequestForQuotes1", ThisKey = "AddressPK", OtherKey = "ShippingAddressFK")]
		public EntitySet<RequestForQuote> RequestForQuotes1
		{
			get { return _RequestForQuotes1; }
			set { _RequestForQuotes1.Assign(value); }
		}

		/// <summary>
		/// Pick lists link through a plain AddressFK rather than a billing or shipping key.
		/// </summary>
		[Association(Name = "Address_PickList", Storage = "_PickLists", ThisKey = "AddressPK", OtherKey = "AddressFK")]
		public EntitySet<PickList> PickLists
		{
			get { return _PickLists; }
			set { _PickLists.Assign(value); }
		}

		[Association(Name = "Address_SalesOrderLine", Storage = "_SalesOrderLines", ThisKey = "AddressPK", OtherKey = "ShippingAddressFK")]
		public EntitySet<SalesOrderLine> SalesOrderLines
		{
			get { return _SalesOrderLines; }
			set { _SalesOrderLines.Assign(value); }
		}

		/// <summary>
		/// Drop locations also link through a plain AddressFK.
		/// </summary>
		[Association(Name = "Address_ManifestDropLocation", Storage = "_ManifestDropLocations", ThisKey = "AddressPK", OtherKey = "AddressFK")]
		public EntitySet<ManifestDropLocation> ManifestDropLocations
		{
			get { return _ManifestDropLocations; }
			set { _ManifestDropLocations.Assign(value); }
		}

		/// <summary>
		/// Manifests billed here use Address; Manifests1 below holds those shipped here, using
		/// Address1.
		/// </summary>
		[Association(Name = "Address_Manifest", Storage = "_Manifests", ThisKey = "AddressPK", OtherKey = "BillingAddressFK")]
		public EntitySet<Manifest> Manifests
		{
			get { return _Manifests; }
			set { _Manifests.Assign(value); }
		}

		[Association(Name = "Address_Manifest1", Storage = "_Manifests1", ThisKey = "AddressPK", OtherKey = "ShippingAddressFK")]
		public EntitySet<Manifest> Manifests1
		{
			get { return _Manifests1; }
			set { _Manifests1.Assign(value); }
		}

		/// <summary>
		/// Sales orders billed here use Address; SalesOrders1 below holds those shipped here, using
		/// Address1.
		/// </summary>
		[Association(Name = "Address_SalesOrder", Storage = "_SalesOrders", ThisKey = "AddressPK", OtherKey = "BillingAddressFK")]
		public EntitySet<SalesOrder> SalesOrders
		{
			get { return _SalesOrders; }
			set { _SalesOrders.Assign(value); }
		}

		[Association(Name = "Address_SalesOrder1", Storage = "_SalesOrders1", ThisKey = "AddressPK", OtherKey = "ShippingAddressFK")]
		public EntitySet<SalesOrder> SalesOrders1
		{
			get { return _SalesOrders1; }
			set { _SalesOrders1.Assign(value); }
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raised by every setter and attach or detach callback before state changes, always with
		/// the shared args object.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if (PropertyChanging != null)
			{
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Allocates fresh args carrying the property name passed in, which for the association
		/// setters is the reference property's name, not the key's.
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Each attach and detach pair first raises PropertyChanging on this Address, then sets or
		/// clears the child's reference that matches the collection's key.
		/// </summary>
		private void attach_Invoices(Invoice entity)
		{
			SendPropertyChanging();
			entity.Address = this;
		}

		private void detach_Invoices(Invoice entity)
		{
			SendPropertyChanging();
			entity.Address = null;
		}

		/// <summary>
		/// Invoices1 callbacks work on Address1, the reference that goes with ShippingAddressFK.
		/// </summary>
		private void attach_Invoices1(Invoice entity)
		{
			SendPropertyChanging();
			entity.Address1 = this;
		}

		private void detach_Invoices1(Invoice entity)
		{
			SendPropertyChanging();
			entity.Address1 = null;
		}

		/// <summary>
		/// InvoiceLines callbacks use the line's Address property, tied to its ShippingAddressFK.
		/// </summary>
		private void attach_InvoiceLines(InvoiceLine entity)
		{
			SendPropertyChanging();
			entity.Address = this;
		}

		private void detach_InvoiceLines(InvoiceLine entity)
		{
			SendPropertyChanging();
			entity.Address = null;
		}

		/// <summary>
		/// Billing-side purchase orders: the child's Address is set here or cleared on removal.
		/// </summary>
		private void attach_PurchaseOrders(PurchaseOrder entity)
		{
			SendPropertyChanging();
			entity.Address = this;
		}

		private void detach_PurchaseOrders(PurchaseOrder entity)
		{
			SendPropertyChanging();
			entity.Address = null;
		}

		/// <summary>
		/// Shipping-side purchase orders use Address1 on the child.
		/// </summary>
		private void attach_PurchaseOrders1(PurchaseOrder entity)
		{
			SendPropertyChanging();
			entity.Address1 = this;
		}

		private void detach_PurchaseOrders1(PurchaseOrder entity)
		{
			SendPropertyChanging();
			entity.Address1 = null;
		}

		/// <summary>
		/// Checks have one reference back, Address, tied to BillingAddressFK.
		/// </summary>
		private void attach_BillPaymentChecks(BillPaymentCheck entity)
		{
			SendPropertyChanging();
			entity.Address = this;
		}

		private void detach_BillPaymentChecks(BillPaymentCheck entity)
		{
			SendPropertyChanging();
			entity.Address = null;
		}

		/// <summary>
		/// Billing-side quotes use Address; the 1-suffixed pair below uses Address1.
		/// </summary>
		private void attach_RequestForQuotes(RequestForQuote entity)
		{
			SendPropertyChanging();
			entity.Address = this;
		}

		private void detach_RequestForQuotes(RequestForQuote entity)
		{
			SendPropertyChanging();
			entity.Address = null;
		}

		private void attach_RequestForQuotes1(RequestForQuote entity)
		{
			SendPropertyChanging();
			entity.Address1 = this;
		}

		private void detach_RequestForQuotes1(RequestForQuote entity)
		{
			SendPropertyChanging();
			entity.Address1 = null;
		}

		/// <summary>
		/// Pick lists and drop locations set the child's Address, tied to its AddressFK.
		/// </summary>
		private void attach_PickLists(PickList entity)
		{
			SendPropertyChanging();
			entity.Address = this;
		}

		private void detach_PickLists(PickList entity)
		{
			SendPropertyChanging();
			entity.Address = null;
		}

		/// <summary>
		/// Sales order lines set the child's Address, tied to ShippingAddressFK.
		/// </summary>
		private void attach_SalesOrderLines(SalesOrderLine entity)
		{
			SendPropertyChanging();
			entity.Address = this;
		}

		private void detach_SalesOrderLines(SalesOrderLine entity)
		{
			SendPropertyChanging();
			entity.Address = null;
		}

		private void attach_ManifestDropLocations(ManifestDropLocation entity)
		{
			SendPropertyChanging();
			entity.Address = this;
		}

		private void detach_ManifestDropLocations(ManifestDropLocation entity)
		{
			SendPropertyChanging();
			entity.Address = null;
		}

		/// <summary>
		/// Billing-side manifests use Address; the next pair uses Address1 for the shipping side.
		/// </summary>
		private void attach_Manifests(Manifest entity)
		{
			SendPropertyChanging();
			entity.Address = this;
		}

		private void detach_Manifests(Manifest entity)
		{
			SendPropertyChanging();
			entity.Address = null;
		}

		private void attach_Manifests1(Manifest entity)
		{
			SendPropertyChanging();
			entity.Address1 = this;
		}

		private void detach_Manifests1(Manifest entity)
		{
			SendPropertyChanging();
			entity.Address1 = null;
		}

		/// <summary>
		/// Billing-side sales orders use Address; the last pair uses Address1 for the shipping
		/// side.
		/// </summary>
		private void attach_SalesOrders(SalesOrder entity)
		{
			SendPropertyChanging();
			entity.Address = this;
		}

		private void detach_SalesOrders(SalesOrder entity)
		{
			SendPropertyChanging();
			entity.Address = null;
		}

		private void attach_SalesOrders1(SalesOrder entity)
		{
			SendPropertyChanging();
			entity.Address1 = this;
		}

		private void detach_SalesOrders1(SalesOrder entity)
		{
			SendPropertyChanging();
			entity.Address1 = null;
		}

		public override int Id
		{
			// Id forwards to AddressPK through the property, so a write through Id raises the same
			// notifications and passes the same equality check.
			get { return AddressPK; }
			set { AddressPK = value; }
		}
	}
}
