/*
 * Maps rows of dbo.UnitOfMeasureSet for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.UnitOfMeasureSet")]
	public partial class UnitOfMeasureSet : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared args object with an empty property name is raised for every pending change in
		/// this class, so no allocation happens per setter call and listeners are not told which
		/// member changes.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _UnitOfMeasureSetPK;
		/// <summary>
		/// Five nullable keys into UnitOfMeasure. Following each association's ThisKey, Base pairs
		/// with _UnitOfMeasure, Inventory with _UnitOfMeasure1, Purchase with _UnitOfMeasure2,
		/// Quoting with _UnitOfMeasure3 and Shipping with _UnitOfMeasure4.
		/// </summary>
		private int? _BaseUnitOfMeasureFK;
		private int? _InventoryUnitOfMeasureFK;
		private int? _PurchaseUnitOfMeasureFK;
		private int? _QuotingUnitOfMeasureFK;
		private int? _ShippingUnitOfMeasureFK;
		/// <summary>
		/// Quoting and Shipping values may be null, while Purchase and Base values are non-nullable
		/// decimals that start at 0 on a new object.
		/// </summary>
		private decimal? _QuotingUnitOfMeasureValue;
		private decimal? _ShippingUnitOfMeasureValue;
		private decimal _PurchaseUnitOfMeasureValue;
		/// <summary>
		/// PurchaseUnitOfMeasureOverride has three states (null, true, false). The Quoting and
		/// Shipping overrides are NOT NULL bits that start as false.
		/// </summary>
		private bool? _PurchaseUnitOfMeasureOverride;
		private bool _QuotingUnitOfMeasureOverride;
		private decimal _BaseUnitOfMeasureValue;
		private bool _ShippingUnitOfMeasureOverride;
		private string _Code;
		private string _Name;
		private Binary _LastAccess;
		/// <summary>
		/// Five references all point to UnitOfMeasure; only the numeric suffix tells their roles
		/// apart, and each suffix must stay matched to its key column and to the same-numbered
		/// collection on UnitOfMeasure.
		/// </summary>
		private EntityRef<UnitOfMeasure> _UnitOfMeasure;
		private EntityRef<UnitOfMeasure> _UnitOfMeasure1;
		private EntityRef<UnitOfMeasure> _UnitOfMeasure2;
		private EntityRef<UnitOfMeasure> _UnitOfMeasure3;
		private EntityRef<UnitOfMeasure> _UnitOfMeasure4;
		/// <summary>
		/// Two collections of the same child type. The first joins on the child's
		/// AlternativeUnitOfMeasureSetFK and the second on its UnitOfMeasureSetFK, so one line can
		/// appear in both.
		/// </summary>
		private EntitySet<RequestForQuoteLine> _RequestForQuoteLines;
		private EntitySet<RequestForQuoteLine> _RequestForQuoteLines1;
		private EntitySet<PurchaseOrderReceivingLine> _PurchaseOrderReceivingLines;
		private EntitySet<InvoiceLine> _InvoiceLines;
		private EntitySet<ManifestLine> _ManifestLines;
		private EntitySet<SalesOrderLine> _SalesOrderLines;
		private EntitySet<WorkOrderAssembly> _WorkOrderAssemblies;
		private EntitySet<QuoteAssembly> _QuoteAssemblies;
		private EntitySet<RequestForQuoteLineQuantity> _RequestForQuoteLineQuantities;
		private EntitySet<PurchaseOrderLine> _PurchaseOrderLines;
		private EntitySet<RouterWorkCenter> _RouterWorkCenters;

		/// <summary>
		/// The references start empty, which lets the five key setters accept values on a new
		/// object. Every child collection is wired to attach and detach callbacks that set or clear
		/// the child's back-reference.
		/// </summary>
		public UnitOfMeasureSet()
		{
			_UnitOfMeasure = default(EntityRef<UnitOfMeasure>);
			_UnitOfMeasure1 = default(EntityRef<UnitOfMeasure>);
			_UnitOfMeasure2 = default(EntityRef<UnitOfMeasure>);
			_UnitOfMeasure3 = default(EntityRef<UnitOfMeasure>);
			_UnitOfMeasure4 = default(EntityRef<UnitOfMeasure>);
			_RequestForQuoteLines = new EntitySet<RequestForQuoteLine>(new Action<RequestForQuoteLine>(attach_RequestForQuoteLines), new Action<RequestForQuoteLine>(detach_RequestForQuoteLines));
			_RequestForQuoteLines1 = new EntitySet<RequestForQuoteLine>(new Action<RequestForQuoteLine>(attach_RequestForQuoteLines1), new Action<RequestForQuoteLine>(detach_RequestForQuoteLines1));
			_PurchaseOrderReceivingLines = new EntitySet<PurchaseOrderReceivingLine>(new Action<PurchaseOrderReceivingLine>(attach_PurchaseOrderReceivingLines), new Action<PurchaseOrderReceivingLine>(detach_PurchaseOrderReceivingLines));
			_InvoiceLines = new EntitySet<InvoiceLine>(new Action<InvoiceLine>(attach_InvoiceLines), new Action<InvoiceLine>(detach_InvoiceLines));
			_ManifestLines = new EntitySet<ManifestLine>(new Action<ManifestLine>(attach_ManifestLines), new Action<ManifestLine>(detach_ManifestLines));
			_SalesOrderLines = new EntitySet<SalesOrderLine>(new Action<SalesOrderLine>(attach_SalesOrderLines), new Action<SalesOrderLine>(detach_SalesOrderLines));
			_WorkOrderAssemblies = new EntitySet<WorkOrderAssembly>(new Action<WorkOrderAssembly>(attach_WorkOrderAssemblies), new Action<WorkOrderAssembly>(detach_WorkOrderAssemblies));
			_QuoteAssemblies = new EntitySet<QuoteAssembly>(new Action<QuoteAssembly>(attach_QuoteAssemblies), new Action<QuoteAssembly>(detach_QuoteAssemblies));
			_RequestForQuoteLineQuantities = new EntitySet<RequestForQuoteLineQuantity>(new Action<RequestForQuoteLineQuantity>(attach_RequestForQuoteLineQuantities), new Action<RequestForQuoteLineQuantity>(detach_RequestForQuoteLineQuantities));
			_PurchaseOrderLines = new EntitySet<PurchaseOrderLine>(new Action<PurchaseOrderLine>(attach_PurchaseOrderLines), new Action<PurchaseOrderLine>(detach_PurchaseOrderLines));
			_RouterWorkCenters = new EntitySet<RouterWorkCenter>(new Action<RouterWorkCenter>(attach_RouterWorkCenters), new Action<RouterWorkCenter>(detach_RouterWorkCenters));
		}

		/// <summary>
		/// Identity key generated by the database; AutoSync.OnInsert copies it back after insert,
		/// so it is 0 until the object has been submitted.
		/// </summary>
		[Column(Storage = "_UnitOfMeasureSetPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int UnitOfMeasureSetPK
		{
			get { return _UnitOfMeasureSetPK; }
			set { if (_UnitOfMeasureSetPK != value) { SendPropertyChanging(); _UnitOfMeasureSetPK = value; SendPropertyChanged("UnitOfMeasureSetPK"); } }
		}

		[Column(Storage = "_BaseUnitOfMeasureFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? BaseUnitOfMeasureFK
		{
			get { return _BaseUnitOfMeasureFK; }
			// Changing BaseUnitOfMeasureFK throws once _UnitOfMeasure is loaded or assigned,
			// because key and object would then disagree. Setting an equal value, null to null
			// included, raises nothing.
			set { if (_BaseUnitOfMeasureFK != value) { if (_UnitOfMeasure.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _BaseUnitOfMeasureFK = value; SendPropertyChanged("BaseUnitOfMeasureFK"); } }
		}

		[Column(Storage = "_InventoryUnitOfMeasureFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? InventoryUnitOfMeasureFK
		{
			get { return _InventoryUnitOfMeasureFK; }
			// Guarded by _UnitOfMeasure1, the inventory reference; each key is checked only
			// against its own paired reference.
			set { if (_InventoryUnitOfMeasureFK != value) { if (_UnitOfMeasure1.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _InventoryUnitOfMeasureFK = value; SendPropertyChanged("InventoryUnitOfMeasureFK"); } }
		}

		[Column(Storage = "_PurchaseUnitOfMeasureFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? PurchaseUnitOfMeasureFK
		{
			get { return _PurchaseUnitOfMeasureFK; }
			// Guarded by _UnitOfMeasure2, the purchase reference.
			set { if (_PurchaseUnitOfMeasureFK != value) { if (_UnitOfMeasure2.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _PurchaseUnitOfMeasureFK = value; SendPropertyChanged("PurchaseUnitOfMeasureFK"); } }
		}

		[Column(Storage = "_QuotingUnitOfMeasureFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? QuotingUnitOfMeasureFK
		{
			get { return _QuotingUnitOfMeasureFK; }
			// Guarded by _UnitOfMeasure3, the quoting reference.
			set { if (_QuotingUnitOfMeasureFK != value) { if (_UnitOfMeasure3.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _QuotingUnitOfMeasureFK = value; SendPropertyChanged("QuotingUnitOfMeasureFK"); } }
		}

		[Column(Storage = "_ShippingUnitOfMeasureFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? ShippingUnitOfMeasureFK
		{
			get { return _ShippingUnitOfMeasureFK; }
			// Guarded by _UnitOfMeasure4, the shipping reference.
			set { if (_ShippingUnitOfMeasureFK != value) { if (_UnitOfMeasure4.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _ShippingUnitOfMeasureFK = value; SendPropertyChanged("ShippingUnitOfMeasureFK"); } }
		}

		/// <summary>
		/// Decimal(17,5) allows 17 digits with 5 after the point, so the largest value is
		/// 999999999999.99999. A C# decimal can hold more, and this setter does not check the
		/// range.
		/// </summary>
		[Column(Storage = "_QuotingUnitOfMeasureValue", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? QuotingUnitOfMeasureValue
		{
			get { return _QuotingUnitOfMeasureValue; }
			set { if (_QuotingUnitOfMeasureValue != value) { SendPropertyChanging(); _QuotingUnitOfMeasureValue = value; SendPropertyChanged("QuotingUnitOfMeasureValue"); } }
		}

		[Column(Storage = "_ShippingUnitOfMeasureValue", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? ShippingUnitOfMeasureValue
		{
			get { return _ShippingUnitOfMeasureValue; }
			set { if (_ShippingUnitOfMeasureValue != value) { SendPropertyChanging(); _ShippingUnitOfMeasureValue = value; SendPropertyChanged("ShippingUnitOfMeasureValue"); } }
		}

		/// <summary>
		/// CanBeNull = false matches the non-nullable decimal. A new object submits 0 here unless a
		/// value has been set.
		/// </summary>
		[Column(Storage = "_PurchaseUnitOfMeasureValue", DbType = "Decimal(17,5) NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public decimal PurchaseUnitOfMeasureValue
		{
			get { return _PurchaseUnitOfMeasureValue; }
			set { if (_PurchaseUnitOfMeasureValue != value) { SendPropertyChanging(); _PurchaseUnitOfMeasureValue = value; SendPropertyChanged("PurchaseUnitOfMeasureValue"); } }
		}

		/// <summary>
		/// Mapped as a nullable Bit, so null is stored as SQL NULL rather than as false.
		/// </summary>
		[Column(Storage = "_PurchaseUnitOfMeasureOverride", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? PurchaseUnitOfMeasureOverride
		{
			get { return _PurchaseUnitOfMeasureOverride; }
			set { if (_PurchaseUnitOfMeasureOverride != value) { SendPropertyChanging(); _PurchaseUnitOfMeasureOverride = value; SendPropertyChanged("PurchaseUnitOfMeasureOverride"); } }
		}

		/// <summary>
		/// NOT NULL bit; a new object submits false unless it is set.
		/// </summary>
		[Column(Storage = "_QuotingUnitOfMeasureOverride", DbType = "Bit NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public bool QuotingUnitOfMeasureOverride
		{
			get { return _QuotingUnitOfMeasureOverride; }
			set { if (_QuotingUnitOfMeasureOverride != value) { SendPropertyChanging(); _QuotingUnitOfMeasureOverride = value; SendPropertyChanged("QuotingUnitOfMeasureOverride"); } }
		}

		/// <summary>
		/// Non-nullable Decimal(17,5), with the same range as the purchase value and 0 as its
		/// starting value.
		/// </summary>
		[Column(Storage = "_BaseUnitOfMeasureValue", DbType = "Decimal(17,5) NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public decimal BaseUnitOfMeasureValue
		{
			get { return _BaseUnitOfMeasureValue; }
			set { if (_BaseUnitOfMeasureValue != value) { SendPropertyChanging(); _BaseUnitOfMeasureValue = value; SendPropertyChanged("BaseUnitOfMeasureValue"); } }
		}

		[Column(Storage = "_ShippingUnitOfMeasureOverride", DbType = "Bit NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public bool ShippingUnitOfMeasureOverride
		{
			get { return _ShippingUnitOfMeasureOverride; }
			set { if (_ShippingUnitOfMeasureOverride != value) { SendPropertyChanging(); _ShippingUnitOfMeasureOverride = value; SendPropertyChanged("ShippingUnitOfMeasureOverride"); } }
		}

		/// <summary>
		/// Code and Name are NVarChar(100); the setters compare by string content, so an equal
		/// string raises no events.
		/// </summary>
		[Column(Storage = "_Code", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Code
		{
			get { return _Code; }
			set { if (_Code != value) { SendPropertyChanging(); _Code = value; SendPropertyChanged("Code"); } }
		}

		[Column(Storage = "_Name", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Name
		{
			get { return _Name; }
			set { if (_Name != value) { SendPropertyChanging(); _Name = value; SendPropertyChanged("Name"); } }
		}

		/// <summary>
		/// Rowversion rewritten by the database on each write and read back after inserts and
		/// updates by AutoSync.Always. As the version column it is the only concurrency check,
		/// because all other columns use UpdateCheck.Never.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		/// <summary>
		/// Despite its plain name, this reference is the base unit: its ThisKey is
		/// BaseUnitOfMeasureFK, and on the other side it lives in UnitOfMeasureSets.
		/// </summary>
		[Association(Name = "UnitOfMeasure_UnitOfMeasureSet", Storage = "_UnitOfMeasure", ThisKey = "BaseUnitOfMeasureFK", OtherKey = "UnitOfMeasurePK", IsForeignKey = true)]
		public UnitOfMeasure UnitOfMeasure
		{
			get { return _UnitOfMeasure.Entity; }
			set
			{
				UnitOfMeasure previousValue = _UnitOfMeasure.Entity;
				// The second condition lets the first assignment run even when it equals the
				// current value, such as null on a new object, so the reference is marked as
				// assigned.
				if (previousValue != value || _UnitOfMeasure.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						// The reference is cleared before leaving the old unit's collection. If
						// that removal calls back into this setter with null, both values are null
						// on an assigned reference and the guard stops the recursion.
						_UnitOfMeasure.Entity = null;
						previousValue.UnitOfMeasureSets.Remove(this);
					}
					_UnitOfMeasure.Entity = value;
					if (value != null)
					{
						value.UnitOfMeasureSets.Add(this);
						// The key follows the object: a unit with UnitOfMeasurePK 5 stores 5 in
						// BaseUnitOfMeasureFK, and null stores null. The field is written
						// directly, bypassing the key setter's exception.
						_BaseUnitOfMeasureFK = value.UnitOfMeasurePK;
					}
					else
					{
						_BaseUnitOfMeasureFK = default(int?);
					}
					SendPropertyChanged("UnitOfMeasure");
				}
			}
		}

		/// <summary>
		/// Inventory role: ThisKey is InventoryUnitOfMeasureFK, and the reverse collection is
		/// UnitOfMeasureSets1. If the suffixes are mixed, the same set would be listed under the
		/// wrong role on the unit.
		/// </summary>
		[Association(Name = "UnitOfMeasure_UnitOfMeasureSet1", Storage = "_UnitOfMeasure1", ThisKey = "InventoryUnitOfMeasureFK", OtherKey = "UnitOfMeasurePK", IsForeignKey = true)]
		public UnitOfMeasure UnitOfMeasure1
		{
			get { return _UnitOfMeasure1.Entity; }
			set
			{
				UnitOfMeasure previousValue = _UnitOfMeasure1.Entity;
				if (previousValue != value || _UnitOfMeasure1.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_UnitOfMeasure1.Entity = null;
						previousValue.UnitOfMeasureSets1.Remove(this);
					}
					_UnitOfMeasure1.Entity = value;
					if (value != null)
					{
						// Adds to UnitOfMeasureSets1 and copies the unit's key into
						// InventoryUnitOfMeasureFK, so a unit with key 8 leaves 8 there.
						value.UnitOfMeasureSets1.Add(this);
						_InventoryUnitOfMeasureFK = value.UnitOfMeasurePK;
					}
					else
					{
						_InventoryUnitOfMeasureFK = default(int?);
					}
					SendPropertyChanged("UnitOfMeasure1");
				}
			}
		}

		/// <summary>
		/// Purchase role: ThisKey is PurchaseUnitOfMeasureFK, and the reverse collection is
		/// UnitOfMeasureSets2.
		/// </summary>
		[Association(Name = "UnitOfMeasure_UnitOfMeasureSet2", Storage = "_UnitOfMeasure2", ThisKey = "PurchaseUnitOfMeasureFK", OtherKey = "UnitOfMeasurePK", IsForeignKey = true)]
		public UnitOfMeasure UnitOfMeasure2
		{
			get { return _UnitOfMeasure2.Entity; }
			set
			{
				UnitOfMeasure previousValue = _UnitOfMeasure2.Entity;
				if (previousValue != value || _UnitOfMeasure2.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_UnitOfMeasure2.Entity = null;
						previousValue.UnitOfMeasureSets2.Remove(this);
					}
					_UnitOfMeasure2.Entity = value;
					if (value != null)
					{
						value.UnitOfMeasureSets2.Add(this);
						_PurchaseUnitOfMeasureFK = value.UnitOfMeasurePK;
					}
					else
					{
						_PurchaseUnitOfMeasureFK = default(int?);
					}
					SendPropertyChanged("UnitOfMeasure2");
				}
			}
		}

		/// <summary>
		/// Quoting role: ThisKey is QuotingUnitOfMeasureFK, and the reverse collection is
		/// UnitOfMeasureSets3.
		/// </summary>
		[Association(Name = "UnitOfMeasure_UnitOfMeasureSet3", Storage = "_UnitOfMeasure3", ThisKey = "QuotingUnitOfMeasureFK", OtherKey = "UnitOfMeasurePK", IsForeignKey = true)]
		public UnitOfMeasure UnitOfMeasure3
		{
			get { return _UnitOfMeasure3.Entity; }
			set
			{
				UnitOfMeasure previousValue = _UnitOfMeasure3.Entity;
				if (previousValue != value || _UnitOfMeasure3.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_UnitOfMeasure3.Entity = null;
						previousValue.UnitOfMeasureSets3.Remove(this);
					}
					_UnitOfMeasure3.Entity = value;
					if (value != null)
					{
						value.UnitOfMeasureSets3.Add(this);
						_QuotingUnitOfMeasureFK = value.UnitOfMeasurePK;
					}
					else
					{
						_QuotingUnitOfMeasureFK = default(int?);
					}
					SendPropertyChanged("UnitOfMeasure3");
				}
			}
		}

		/// <summary>
		/// Shipping role: ThisKey is ShippingUnitOfMeasureFK, and the reverse collection is
		/// UnitOfMeasureSets4.
		/// </summary>
		[Association(Name = "UnitOfMeasure_UnitOfMeasureSet4", Storage = "_UnitOfMeasure4", ThisKey = "ShippingUnitOfMeasureFK", OtherKey = "UnitOfMeasurePK", IsForeignKey = true)]
		public UnitOfMeasure UnitOfMeasure4
		{
			get { return _UnitOfMeasure4.Entity; }
			set
			{
				UnitOfMeasure previousValue = _UnitOfMeasure4.Entity;
				if (previousValue != value || _UnitOfMeasure4.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_UnitOfMeasure4.Entity = null;
						previousValue.UnitOfMeasureSets4.Remove(this);
					}
					_UnitOfMeasure4.Entity = value;
					if (value != null)
					{
						value.UnitOfMeasureSets4.Add(this);
						_ShippingUnitOfMeasureFK = value.UnitOfMeasurePK;
					}
					else
					{
						// Clearing the shipping unit also clears ShippingUnitOfMeasureFK, but
						// ShippingUnitOfMeasureValue keeps its value.
						_ShippingUnitOfMeasureFK = default(int?);
					}
					SendPropertyChanged("UnitOfMeasure4");
				}
			}
		}

		/// <summary>
		/// Joins on the child's AlternativeUnitOfMeasureSetFK. Assign replaces the contents,
		/// running detach for children that drop out and attach for new ones.
		/// </summary>
		[Association(Name = "UnitOfMeasureSet_RequestForQuoteLine", Storage = "_RequestForQuoteLines", ThisKey = "UnitOfMeasureSetPK", OtherKey = "AlternativeUnitOfMeasureSetFK")]
		public EntitySet<RequestForQuoteLine> RequestForQuoteLines
		{
			get { return _RequestForQuoteLines; }
			set { _RequestForQuoteLines.Assign(value); }
		}

		/// <summary>
		/// Joins on the child's UnitOfMeasureSetFK; this is the second of the two
		/// RequestForQuoteLine collections.
		/// </summary>
		[Association(Name = "UnitOfMeasureSet_RequestForQuoteLine1", Storage = "_RequestForQuoteLines1", ThisKey = "UnitOfMeasureSetPK", OtherKey = "UnitOfMeasureSetFK")]
		public EntitySet<RequestForQuoteLine> RequestForQuoteLines1
		{
			get { return _RequestForQuoteLines1; }
			set { _RequestForQuoteLines1.Assign(value); }
		}

		[Association(Name = "UnitOfMeasureSet_PurchaseOrderReceivingLine", Storage = "_PurchaseOrderReceivingLines", ThisKey = "UnitOfMeasureSetPK", OtherKey = "UnitOfMeasureSetFK")]
		public EntitySet<PurchaseOrderReceivingLine> PurchaseOrderReceivingLines
		{
			get { return _PurchaseOrderReceivingLines; }
			set { _PurchaseOrderReceivingLines.Assign(value); }
		}

		[Association(Name = "UnitOfMeasureSet_InvoiceLine", Storage = "_InvoiceLines", ThisKey = "UnitOfMeasureSetPK", OtherKey = "UnitOfMeasureSetFK")]
		public EntitySet<InvoiceLine> InvoiceLines
		{
			get { return _InvoiceLines; }
			set { _InvoiceLines.Assign(value); }
		}

		[Association(Name = "UnitOfMeasureSet_ManifestLine", Storage = "_ManifestLines", ThisKey = "UnitOfMeasureSetPK", OtherKey = "UnitOfMeasureSetFK")]
		public EntitySet<ManifestLine> ManifestLines
		{
			get { return _ManifestLines; }
			set { _ManifestLines.Assign(value); }
		}

		/// <summary>
		/// OtherKey names the child's UnitOfMessureSetFK member exactly as written, since the
		/// mapping resolves it by member name.
		/// </summary>
		[Association(Name = "UnitOfMeasureSet_SalesOrderLine", Storage = "_SalesOrderLines", ThisKey = "UnitOfMeasureSetPK", OtherKey = "UnitOfMessureSetFK")]
		public EntitySet<SalesOrderLine> SalesOrderLines
		{
			get { return _SalesOrderLines; }
			set { _SalesOrderLines.Assign(value); }
		}

		[Association(Name = "UnitOfMeasureSet_WorkOrderAssembly", Storage = "_WorkOrderAssemblies", ThisKey = "UnitOfMeasureSetPK", OtherKey = "UnitOfMeasureSetFK")]
		public EntitySet<WorkOrderAssembly> WorkOrderAssemblies
		{
			get { return _WorkOrderAssemblies; }
			set { _WorkOrderAssemblies.Assign(value); }
		}

		[Association(Name = "UnitOfMeasureSet_QuoteAssembly", Storage = "_QuoteAssemblies", ThisKey = "UnitOfMeasureSetPK", OtherKey = "UnitOfMeasureSetFK")]
		public EntitySet<QuoteAssembly> QuoteAssemblies
		{
			get { return _QuoteAssemblies; }
			set { _QuoteAssemblies.Assign(value); }
		}

		/// <summary>
		/// Joins on the child's AlternativeUnitOfMeasureSetFK, like RequestForQuoteLines.
		/// </summary>
		[Association(Name = "UnitOfMeasureSet_RequestForQuoteLineQuantity", Storage = "_RequestForQuoteLineQuantities", ThisKey = "UnitOfMeasureSetPK", OtherKey = "AlternativeUnitOfMeasureSetFK")]
		public EntitySet<RequestForQuoteLineQuantity> RequestForQuoteLineQuantities
		{
			get { return _RequestForQuoteLineQuantities; }
			set { _RequestForQuoteLineQuantities.Assign(value); }
		}

		[Association(Name = "UnitOfMeasureSet_PurchaseOrderLine", Storage = "_PurchaseOrderLines", ThisKey = "UnitOfMeasureSetPK", OtherKey = "UnitOfMeasureSetFK")]
		public EntitySet<PurchaseOrderLine> PurchaseOrderLines
		{
			get { return _PurchaseOrderLines; }
			set { _PurchaseOrderLines.Assign(value); }
		}

		[Association(Name = "UnitOfMeasureSet_RouterWorkCenter", Storage = "_RouterWorkCenters", ThisKey = "UnitOfMeasureSetPK", OtherKey = "UnitOfMeasureSetFK")]
		public EntitySet<RouterWorkCenter> RouterWorkCenters
		{
			get { return _RouterWorkCenters; }
			set { _RouterWorkCenters.Assign(value); }
		}

		/// <summary>
		/// Role-named alias that forwards to UnitOfMeasure, so key sync and notifications still
		/// run. The change event names "UnitOfMeasure", and this member has no mapping attribute,
		/// so LINQ queries must use the mapped name.
		/// </summary>
		public UnitOfMeasure BaseUnitOfMeasure
		{
			get { return UnitOfMeasure; }
			set { UnitOfMeasure = value; }
		}

		/// <summary>
		/// Alias for UnitOfMeasure1; it updates InventoryUnitOfMeasureFK and raises events named
		/// "UnitOfMeasure1".
		/// </summary>
		public UnitOfMeasure InventoryUnitOfMeasure
		{
			get { return UnitOfMeasure1; }
			set { UnitOfMeasure1 = value; }
		}

		/// <summary>
		/// Alias for UnitOfMeasure2; it updates PurchaseUnitOfMeasureFK.
		/// </summary>
		public UnitOfMeasure PurchaseUnitOfMeasure
		{
			get { return UnitOfMeasure2; }
			set { UnitOfMeasure2 = value; }
		}

		/// <summary>
		/// Alias for UnitOfMeasure3; it updates QuotingUnitOfMeasureFK.
		/// </summary>
		public UnitOfMeasure QuotingUnitOfMeasure
		{
			get { return UnitOfMeasure3; }
			set { UnitOfMeasure3 = value; }
		}

		/// <summary>
		/// Alias for UnitOfMeasure4; it updates ShippingUnitOfMeasureFK.
		/// </summary>
		public UnitOfMeasure ShippingUnitOfMeasure
		{
			get { return UnitOfMeasure4; }
			set { UnitOfMeasure4 = value; }
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raised before every field write and before each collection attach or detach, so change
		/// tracking sees the entity as touched.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if (PropertyChanging != null)
			{
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Unlike PropertyChanging, this creates fresh args on each call, carrying the property
		/// name given by the setter.
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Callback for RequestForQuoteLines: it sets the child's UnitOfMeasureSet member to this
		/// set.
		/// </summary>
		private void attach_RequestForQuoteLines(RequestForQuoteLine entity)
		{
			SendPropertyChanging();
			entity.UnitOfMeasureSet = this;
		}

		private void detach_RequestForQuoteLines(RequestForQuoteLine entity)
		{
			SendPropertyChanging();
			entity.UnitOfMeasureSet = null;
		}

		/// <summary>
		/// Callback for RequestForQuoteLines1: it uses the child's UnitOfMeasureSet1 member, so the
		/// two RequestForQuoteLine collections write different back-references.
		/// </summary>
		private void attach_RequestForQuoteLines1(RequestForQuoteLine entity)
		{
			SendPropertyChanging();
			entity.UnitOfMeasureSet1 = this;
		}

		/// <summary>
		/// Removing a line from RequestForQuoteLines1 clears only UnitOfMeasureSet1 on it.
		/// </summary>
		private void detach_RequestForQuoteLines1(RequestForQuoteLine entity)
		{
			SendPropertyChanging();
			entity.UnitOfMeasureSet1 = null;
		}

		/// <summary>
		/// Each remaining callback pair works the same way: attach sets the child's
		/// UnitOfMeasureSet to this set, and detach sets it to null.
		/// </summary>
		private void attach_PurchaseOrderReceivingLines(PurchaseOrderReceivingLine entity)
		{
			SendPropertyChanging();
			entity.UnitOfMeasureSet = this;
		}

		private void detach_PurchaseOrderReceivingLines(PurchaseOrderReceivingLine entity)
		{
			SendPropertyChanging();
			entity.UnitOfMeasureSet = null;
		}

		private void attach_InvoiceLines(InvoiceLine entity)
		{
			SendPropertyChanging();
			entity.UnitOfMeasureSet = this;
		}

		private void detach_InvoiceLines(InvoiceLine entity)
		{
			SendPropertyChanging();
			entity.UnitOfMeasureSet = null;
		}

		private void attach_ManifestLines(ManifestLine entity)
		{
			SendPropertyChanging();
			entity.UnitOfMeasureSet = this;
		}

		private void detach_ManifestLines(ManifestLine entity)
		{
			SendPropertyChanging();
			entity.UnitOfMeasureSet = null;
		}

		/// <summary>
		/// Attaching a sales order line points its UnitOfMeasureSet at this set.
		/// </summary>
		private void attach_SalesOrderLines(SalesOrderLine entity)
		{
			SendPropertyChanging();
			entity.UnitOfMeasureSet = this;
		}

		private void detach_SalesOrderLines(SalesOrderLine entity)
		{
			SendPropertyChanging();
			entity.UnitOfMeasureSet = null;
		}

		private void attach_WorkOrderAssemblies(WorkOrderAssembly entity)
		{
			SendPropertyChanging();
			entity.UnitOfMeasureSet = this;
		}

		private void detach_WorkOrderAssemblies(WorkOrderAssembly entity)
		{
			SendPropertyChanging();
			entity.UnitOfMeasureSet = null;
		}

		private void attach_QuoteAssemblies(QuoteAssembly entity)
		{
			SendPropertyChanging();
			entity.UnitOfMeasureSet = this;
		}

		private void detach_QuoteAssemblies(QuoteAssembly entity)
		{
			SendPropertyChanging();
			entity.UnitOfMeasureSet = null;
		}

		/// <summary>
		/// Attaching a quantity row points its UnitOfMeasureSet at this set.
		/// </summary>
		private void attach_RequestForQuoteLineQuantities(RequestForQuoteLineQuantity entity)
		{
			SendPropertyChanging();
			entity.UnitOfMeasureSet = this;
		}

		private void detach_RequestForQuoteLineQuantities(RequestForQuoteLineQuantity entity)
		{
			SendPropertyChanging();
			entity.UnitOfMeasureSet = null;
		}

		private void attach_PurchaseOrderLines(PurchaseOrderLine entity)
		{
			SendPropertyChanging();
			entity.UnitOfMeasureSet = this;
		}

		private void detach_PurchaseOrderLines(PurchaseOrderLine entity)
		{
			SendPropertyChanging();
			entity.UnitOfMeasureSet = null;
		}

		/// <summary>
		/// Attaching a router work center points its UnitOfMeasureSet at this set.
		/// </summary>
		private void attach_RouterWorkCenters(RouterWorkCenter entity)
		{
			SendPropertyChanging();
			entity.UnitOfMeasureSet = this;
		}

		private void detach_RouterWorkCenters(RouterWorkCenter entity)
		{
			SendPropertyChanging();
			entity.UnitOfMeasureSet = null;
		}

		/// <summary>
		/// Exposes the identity key as the base class's Id. Setting it goes through the notifying
		/// setter, so the same events fire as for UnitOfMeasureSetPK.
		/// </summary>
		public override int Id
		{
			get { return UnitOfMeasureSetPK; }
			set { UnitOfMeasureSetPK = value; }
		}
	}
}
