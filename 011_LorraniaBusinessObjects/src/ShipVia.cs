/*
 * Maps rows of dbo.ShipVia for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.ShipVia")]
	public partial class ShipVia : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A shared argument object with an empty name, reused by every PropertyChanging this
		/// entity raises.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _ShipViaPK;
		/// <summary>
		/// Nullable: null means no shipping method is linked. It is kept in step with
		/// _ShippingMethodType by the association setter.
		/// </summary>
		private int? _ShippingMethodTypeFK;
		private string _Code;
		private string _Description;
		private string _ShipToCode;
		private Binary _LastAccess;
		/// <summary>
		/// Starts unloaded. While it is unloaded and unassigned, ShippingMethodTypeFK may be
		/// changed directly.
		/// </summary>
		private EntityRef<ShippingMethodType> _ShippingMethodType;
		private EntitySet<Invoice> _Invoices;
		private EntitySet<Party> _Parties;
		private EntitySet<PurchaseOrder> _PurchaseOrders;
		private EntitySet<RequestForQuote> _RequestForQuotes;
		private EntitySet<Manifest> _Manifests;
		private EntitySet<SalesOrder> _SalesOrders;

		public ShipVia()
		{
			_ShippingMethodType = default(EntityRef<ShippingMethodType>);
			// EntitySet runs the first callback when an entity is added and the second when one is
			// removed. This is how each child's ShipVia reference follows changes to these
			// collections.
			_Invoices = new EntitySet<Invoice>(new Action<Invoice>(attach_Invoices), new Action<Invoice>(detach_Invoices));
			_Parties = new EntitySet<Party>(new Action<Party>(attach_Parties), new Action<Party>(detach_Parties));
			_PurchaseOrders = new EntitySet<PurchaseOrder>(new Action<PurchaseOrder>(attach_PurchaseOrders), new Action<PurchaseOrder>(detach_PurchaseOrders));
			_RequestForQuotes = new EntitySet<RequestForQuote>(new Action<RequestForQuote>(attach_RequestForQuotes), new Action<RequestForQuote>(detach_RequestForQuotes));
			_Manifests = new EntitySet<Manifest>(new Action<Manifest>(attach_Manifests), new Action<Manifest>(detach_Manifests));
			_SalesOrders = new EntitySet<SalesOrder>(new Action<SalesOrder>(attach_SalesOrders), new Action<SalesOrder>(detach_SalesOrders));
		}

		[Column(Storage = "_ShipViaPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int ShipViaPK
		{
			get { return _ShipViaPK; }
			set { if (_ShipViaPK != value) { SendPropertyChanging(); _ShipViaPK = value; SendPropertyChanged("ShipViaPK"); } }
		}

		[Column(Storage = "_ShippingMethodTypeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? ShippingMethodTypeFK
		{
			get { return _ShippingMethodTypeFK; }
			// After the ShippingMethodType reference has been loaded or assigned, a direct key
			// change throws. Assign ShippingMethodType instead, which updates both.
			set { if (_ShippingMethodTypeFK != value) { if (_ShippingMethodType.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _ShippingMethodTypeFK = value; SendPropertyChanged("ShippingMethodTypeFK"); } }
		}

		[Column(Storage = "_Code", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Code
		{
			get { return _Code; }
			set { if (_Code != value) { SendPropertyChanging(); _Code = value; SendPropertyChanged("Code"); } }
		}

		[Column(Storage = "_Description", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Description
		{
			get { return _Description; }
			set { if (_Description != value) { SendPropertyChanging(); _Description = value; SendPropertyChanged("Description"); } }
		}

		[Column(Storage = "_ShipToCode", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string ShipToCode
		{
			get { return _ShipToCode; }
			set { if (_ShipToCode != value) { SendPropertyChanging(); _ShipToCode = value; SendPropertyChanged("ShipToCode"); } }
		}

		/// <summary>
		/// The server sets this rowversion and AutoSync.Always rereads it after inserts and
		/// updates. It is the only column compared when detecting a conflicting update.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "ShippingMethodType_ShipVia", Storage = "_ShippingMethodType", ThisKey = "ShippingMethodTypeFK", OtherKey = "ShippingMethodTypePK", IsForeignKey = true)]
		public ShippingMethodType ShippingMethodType
		{
			get { return _ShippingMethodType.Entity; }
			set
			{
				ShippingMethodType previousValue = _ShippingMethodType.Entity;
				// The first assignment passes even if it matches the unloaded value, which marks
				// the reference as assigned.
				if (previousValue != value || _ShippingMethodType.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						// The old value is only cleared from the reference. ShippingMethodType
						// keeps no collection of ShipVia, so there is no other side to update.
						_ShippingMethodType.Entity = null;
					}
					_ShippingMethodType.Entity = value;
					if (value != null)
					{
						// The field is written directly because the FK property's setter would
						// throw now that the reference holds a value. No event is raised for the
						// key itself.
						_ShippingMethodTypeFK = value.ShippingMethodTypePK;
					}
					else
					{
						_ShippingMethodTypeFK = default(int?);
					}
					SendPropertyChanged("ShippingMethodType");
				}
			}
		}

		[Association(Name = "ShipVia_Invoice", Storage = "_Invoices", ThisKey = "ShipViaPK", OtherKey = "ShipViaFK")]
		public EntitySet<Invoice> Invoices
		{
			get { return _Invoices; }
			// Assign replaces the contents of the existing set rather than swapping the instance,
			// so the attach and detach callbacks from the constructor stay wired.
			set { _Invoices.Assign(value); }
		}

		[Association(Name = "ShipVia_Party", Storage = "_Parties", ThisKey = "ShipViaPK", OtherKey = "ShipViaFK")]
		public EntitySet<Party> Parties
		{
			get { return _Parties; }
			set { _Parties.Assign(value); }
		}

		[Association(Name = "ShipVia_PurchaseOrder", Storage = "_PurchaseOrders", ThisKey = "ShipViaPK", OtherKey = "ShipViaFK")]
		public EntitySet<PurchaseOrder> PurchaseOrders
		{
			get { return _PurchaseOrders; }
			set { _PurchaseOrders.Assign(value); }
		}

		[Association(Name = "ShipVia_RequestForQuote", Storage = "_RequestForQuotes", ThisKey = "ShipViaPK", OtherKey = "ShipViaFK")]
		public EntitySet<RequestForQuote> RequestForQuotes
		{
			get { return _RequestForQuotes; }
			set { _RequestForQuotes.Assign(value); }
		}

		[Association(Name = "ShipVia_Manifest", Storage = "_Manifests", ThisKey = "ShipViaPK", OtherKey = "ShipViaFK")]
		public EntitySet<Manifest> Manifests
		{
			get { return _Manifests; }
			set { _Manifests.Assign(value); }
		}

		[Association(Name = "ShipVia_SalesOrder", Storage = "_SalesOrders", ThisKey = "ShipViaPK", OtherKey = "ShipViaFK")]
		public EntitySet<SalesOrder> SalesOrders
		{
			get { return _SalesOrders; }
			set { _SalesOrders.Assign(value); }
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

		private void attach_Invoices(Invoice entity)
		{
			// Raised on this ShipVia before the child changes, so a tracking DataContext treats
			// this parent as changing as well.
			SendPropertyChanging();
			// Setting the child's ShipVia property, rather than its key, lets that entity update
			// its reference and key together.
			entity.ShipVia = this;
		}

		private void detach_Invoices(Invoice entity)
		{
			SendPropertyChanging();
			// Detaching only clears the child's back-reference; this code does not delete the
			// child.
			entity.ShipVia = null;
		}

		private void attach_Parties(Party entity)
		{
			SendPropertyChanging();
			entity.ShipVia = this;
		}

		private void detach_Parties(Party entity)
		{
			SendPropertyChanging();
			entity.ShipVia = null;
		}

		private void attach_PurchaseOrders(PurchaseOrder entity)
		{
			SendPropertyChanging();
			// Same pattern as the invoices: announce the change on this entity, then point the
			// purchase order at it.
			entity.ShipVia = this;
		}

		private void detach_PurchaseOrders(PurchaseOrder entity)
		{
			SendPropertyChanging();
			entity.ShipVia = null;
		}

		private void attach_RequestForQuotes(RequestForQuote entity)
		{
			SendPropertyChanging();
			// Setting the request for quote's ShipVia here keeps both sides of the association
			// pointing at each other.
			entity.ShipVia = this;
		}

		private void detach_RequestForQuotes(RequestForQuote entity)
		{
			SendPropertyChanging();
			entity.ShipVia = null;
		}

		private void attach_Manifests(Manifest entity)
		{
			SendPropertyChanging();
			// Each manifest added to Manifests ends up referencing this ShipVia through its own
			// property setter.
			entity.ShipVia = this;
		}

		private void detach_Manifests(Manifest entity)
		{
			SendPropertyChanging();
			entity.ShipVia = null;
		}

		private void attach_SalesOrders(SalesOrder entity)
		{
			SendPropertyChanging();
			// Sales orders follow the same attach rule as every other collection on this class.
			entity.ShipVia = this;
		}

		private void detach_SalesOrders(SalesOrder entity)
		{
			SendPropertyChanging();
			entity.ShipVia = null;
		}

		public override int Id
		{
			// Id maps to ShipViaPK, so writes go through that property's guard and events.
			get { return ShipViaPK; }
			set { ShipViaPK = value; }
		}
	}
}
