/*
 * Maps rows of dbo.ItemInventoryLocation for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.ItemInventoryLocation")]
	public partial class ItemInventoryLocation : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One instance serves every changing notification, and its empty name signals a change to
		/// the entity as a whole rather than to one column.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// This holds the identity key, which is 0 until insert and is refreshed from the server by
		/// AutoSync.OnInsert.
		/// </summary>
		private int _ItemInventoryLocationPK;
		/// <summary>
		/// The foreign keys to Location and Item are nullable and become read-only once the
		/// matching EntityRef holds a loaded or assigned entity.
		/// </summary>
		private int? _LocationFK;
		private int? _ItemFK;
		/// <summary>
		/// Quantity is decimal with five places, while QuantityReserved is a whole int, so
		/// reservations cannot express fractions of a unit.
		/// </summary>
		private decimal? _Quantity;
		private string _Container;
		private bool? _DefaultLocation;
		private string _LotNumber;
		private string _Revision;
		private int? _QuantityReserved;
		/// <summary>
		/// CreateDate is the one non-nullable DateTime, and a value must be assigned before insert,
		/// because default(DateTime) lies below the earliest value SQL datetime accepts.
		/// </summary>
		private DateTime _CreateDate;
		private DateTime? _LastTransactionDate;
		private DateTime? _ExpirationDate;
		private string _Comment;
		/// <summary>
		/// The server writes this rowversion and it serves as the concurrency token, which is why
		/// every other column uses UpdateCheck.Never.
		/// </summary>
		private Binary _LastAccess;
		private EntityRef<Location> _Location;
		private EntityRef<Item> _Item;
		private EntitySet<PurchaseOrderReceivingLine> _PurchaseOrderReceivingLines;
		private EntitySet<SalesOrderLineItemInventoryLocation> _SalesOrderLineItemInventoryLocations;
		private EntitySet<WorkOrderCompletion> _WorkOrderCompletions;
		private EntitySet<WorkOrderIssuing> _WorkOrderIssuings;

		public ItemInventoryLocation()
		{
			// Default EntityRefs report no loaded or assigned value, so LocationFK and ItemFK can
			// be set directly until an association is touched.
			_Location = default(EntityRef<Location>);
			_Item = default(EntityRef<Item>);
			// Each child set is wired to an attach and a detach callback, so adding or removing a
			// child sets or clears that child's ItemInventoryLocation reference.
			_PurchaseOrderReceivingLines = new EntitySet<PurchaseOrderReceivingLine>(new Action<PurchaseOrderReceivingLine>(attach_PurchaseOrderReceivingLines), new Action<PurchaseOrderReceivingLine>(detach_PurchaseOrderReceivingLines));
			_SalesOrderLineItemInventoryLocations = new EntitySet<SalesOrderLineItemInventoryLocation>(new Action<SalesOrderLineItemInventoryLocation>(attach_SalesOrderLineItemInventoryLocations), new Action<SalesOrderLineItemInventoryLocation>(detach_SalesOrderLineItemInventoryLocations));
			_WorkOrderCompletions = new EntitySet<WorkOrderCompletion>(new Action<WorkOrderCompletion>(attach_WorkOrderCompletions), new Action<WorkOrderCompletion>(detach_WorkOrderCompletions));
			_WorkOrderIssuings = new EntitySet<WorkOrderIssuing>(new Action<WorkOrderIssuing>(attach_WorkOrderIssuings), new Action<WorkOrderIssuing>(detach_WorkOrderIssuings));
		}

		[Column(Storage = "_ItemInventoryLocationPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int ItemInventoryLocationPK
		{
			get { return _ItemInventoryLocationPK; }
			set { if (_ItemInventoryLocationPK != value) { SendPropertyChanging(); _ItemInventoryLocationPK = value; SendPropertyChanged("ItemInventoryLocationPK"); } }
		}

		[Column(Storage = "_LocationFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? LocationFK
		{
			get { return _LocationFK; }
			// This throws once Location has been loaded or assigned; from then on the Location
			// setter owns this key.
			set { if (_LocationFK != value) { if (_Location.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _LocationFK = value; SendPropertyChanged("LocationFK"); } }
		}

		[Column(Storage = "_ItemFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? ItemFK
		{
			get { return _ItemFK; }
			set { if (_ItemFK != value) { if (_Item.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _ItemFK = value; SendPropertyChanged("ItemFK"); } }
		}

		[Column(Storage = "_Quantity", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? Quantity
		{
			get { return _Quantity; }
			// The lifted != compares values, so null to null raises nothing, and setting 1.00 over
			// 1.0 is treated as equal and keeps the stored value.
			set { if (_Quantity != value) { SendPropertyChanging(); _Quantity = value; SendPropertyChanged("Quantity"); } }
		}

		[Column(Storage = "_Container", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Container
		{
			get { return _Container; }
			set { if (_Container != value) { SendPropertyChanging(); _Container = value; SendPropertyChanged("Container"); } }
		}

		[Column(Storage = "_DefaultLocation", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? DefaultLocation
		{
			get { return _DefaultLocation; }
			set { if (_DefaultLocation != value) { SendPropertyChanging(); _DefaultLocation = value; SendPropertyChanged("DefaultLocation"); } }
		}

		[Column(Storage = "_LotNumber", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string LotNumber
		{
			get { return _LotNumber; }
			set { if (_LotNumber != value) { SendPropertyChanging(); _LotNumber = value; SendPropertyChanged("LotNumber"); } }
		}

		[Column(Storage = "_Revision", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Revision
		{
			get { return _Revision; }
			set { if (_Revision != value) { SendPropertyChanging(); _Revision = value; SendPropertyChanged("Revision"); } }
		}

		[Column(Storage = "_QuantityReserved", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? QuantityReserved
		{
			get { return _QuantityReserved; }
			set { if (_QuantityReserved != value) { SendPropertyChanging(); _QuantityReserved = value; SendPropertyChanged("QuantityReserved"); } }
		}

		/// <summary>
		/// CanBeNull = false matches the NOT NULL column, so LINQ to SQL always sends a value for
		/// it.
		/// </summary>
		[Column(Storage = "_CreateDate", DbType = "DateTime NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public DateTime CreateDate
		{
			get { return _CreateDate; }
			set { if (_CreateDate != value) { SendPropertyChanging(); _CreateDate = value; SendPropertyChanged("CreateDate"); } }
		}

		[Column(Storage = "_LastTransactionDate", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
		public DateTime? LastTransactionDate
		{
			get { return _LastTransactionDate; }
			set { if (_LastTransactionDate != value) { SendPropertyChanging(); _LastTransactionDate = value; SendPropertyChanged("LastTransactionDate"); } }
		}

		[Column(Storage = "_ExpirationDate", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
		public DateTime? ExpirationDate
		{
			get { return _ExpirationDate; }
			set { if (_ExpirationDate != value) { SendPropertyChanging(); _ExpirationDate = value; SendPropertyChanged("ExpirationDate"); } }
		}

		[Column(Storage = "_Comment", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Comment
		{
			get { return _Comment; }
			set { if (_Comment != value) { SendPropertyChanging(); _Comment = value; SendPropertyChanged("Comment"); } }
		}

		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "Location_ItemInventoryLocation", Storage = "_Location", ThisKey = "LocationFK", OtherKey = "LocationPK", IsForeignKey = true)]
		public Location Location
		{
			get { return _Location.Entity; }
			set
			{
				Location previousValue = _Location.Entity;
				// The second test lets the first assignment proceed even when both sides are null,
				// which marks the reference as assigned and writes a null LocationFK.
				if (previousValue != value || _Location.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						// The reference is cleared before Remove, so a callback from the old
						// location's collection that re-enters this setter finds nothing to
						// change.
						_Location.Entity = null;
						previousValue.ItemInventoryLocations.Remove(this);
					}
					_Location.Entity = value;
					if (value != null)
					{
						// Add runs after the entity is stored, so a callback assigning this same
						// location back is a no-op.
						value.ItemInventoryLocations.Add(this);
						// This writes the field because the property would throw now that the
						// reference is assigned; a location with PK 12 yields LocationFK 12, and
						// an unsaved one yields 0.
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

		[Association(Name = "Item_ItemInventoryLocation", Storage = "_Item", ThisKey = "ItemFK", OtherKey = "ItemPK", IsForeignKey = true)]
		public Item Item
		{
			get { return _Item.Entity; }
			set
			{
				Item previousValue = _Item.Entity;
				// Like Location, this runs on the first assignment even for null, but it only
				// updates the reference and ItemFK and touches no collection on Item.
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

		[Association(Name = "ItemInventoryLocation_PurchaseOrderReceivingLine", Storage = "_PurchaseOrderReceivingLines", ThisKey = "ItemInventoryLocationPK", OtherKey = "ItemInventoryLocationFK")]
		public EntitySet<PurchaseOrderReceivingLine> PurchaseOrderReceivingLines
		{
			get { return _PurchaseOrderReceivingLines; }
			// Assign swaps the whole contents, and each removed child passes through its detach
			// callback and each added child through its attach callback. The other three child
			// sets behave the same way.
			set { _PurchaseOrderReceivingLines.Assign(value); }
		}

		[Association(Name = "ItemInventoryLocation_SalesOrderLineItemInventoryLocation", Storage = "_SalesOrderLineItemInventoryLocations", ThisKey = "ItemInventoryLocationPK", OtherKey = "ItemInventoryLocationFK")]
		public EntitySet<SalesOrderLineItemInventoryLocation> SalesOrderLineItemInventoryLocations
		{
			get { return _SalesOrderLineItemInventoryLocations; }
			set { _SalesOrderLineItemInventoryLocations.Assign(value); }
		}

		[Association(Name = "ItemInventoryLocation_WorkOrderCompletion", Storage = "_WorkOrderCompletions", ThisKey = "ItemInventoryLocationPK", OtherKey = "ItemInventoryLocationFK")]
		public EntitySet<WorkOrderCompletion> WorkOrderCompletions
		{
			get { return _WorkOrderCompletions; }
			set { _WorkOrderCompletions.Assign(value); }
		}

		[Association(Name = "ItemInventoryLocation_WorkOrderIssuing", Storage = "_WorkOrderIssuings", ThisKey = "ItemInventoryLocationPK", OtherKey = "ItemInventoryLocationFK")]
		public EntitySet<WorkOrderIssuing> WorkOrderIssuings
		{
			get { return _WorkOrderIssuings; }
			set { _WorkOrderIssuings.Assign(value); }
		}

		/// <summary>
		/// These two properties carry no Column attribute, so they are never loaded or saved and
		/// raise no change events; they live only on the in-memory object.
		/// </summary>
		public bool ShipOut { get; set; }
		public decimal? QuantityToShip { get; set; }

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// This runs before every field write, and LINQ to SQL listens for it to record the
		/// entity's state before the change.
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
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Each attach callback marks this entity as changing and points the child back here; each
		/// detach callback clears the child's reference, so both ends stay consistent.
		/// </summary>
		private void attach_PurchaseOrderReceivingLines(PurchaseOrderReceivingLine entity)
		{
			SendPropertyChanging();
			entity.ItemInventoryLocation = this;
		}

		private void detach_PurchaseOrderReceivingLines(PurchaseOrderReceivingLine entity)
		{
			SendPropertyChanging();
			entity.ItemInventoryLocation = null;
		}

		private void attach_SalesOrderLineItemInventoryLocations(SalesOrderLineItemInventoryLocation entity)
		{
			SendPropertyChanging();
			entity.ItemInventoryLocation = this;
		}

		private void detach_SalesOrderLineItemInventoryLocations(SalesOrderLineItemInventoryLocation entity)
		{
			SendPropertyChanging();
			entity.ItemInventoryLocation = null;
		}

		private void attach_WorkOrderCompletions(WorkOrderCompletion entity)
		{
			SendPropertyChanging();
			entity.ItemInventoryLocation = this;
		}

		private void detach_WorkOrderCompletions(WorkOrderCompletion entity)
		{
			SendPropertyChanging();
			entity.ItemInventoryLocation = null;
		}

		private void attach_WorkOrderIssuings(WorkOrderIssuing entity)
		{
			SendPropertyChanging();
			entity.ItemInventoryLocation = this;
		}

		private void detach_WorkOrderIssuings(WorkOrderIssuing entity)
		{
			SendPropertyChanging();
			entity.ItemInventoryLocation = null;
		}

		/// <summary>
		/// LotNumberShort is an unmapped alias for LotNumber, so setting it runs the LotNumber
		/// setter and raises events under the name LotNumber.
		/// </summary>
		public string LotNumberShort
		{
			get { return LotNumber; }
			set { LotNumber = value; }
		}

		/// <summary>
		/// This maps the base class Id onto the identity key, and its setter goes through
		/// ItemInventoryLocationPK so notifications are raised.
		/// </summary>
		public override int Id
		{
			get { return ItemInventoryLocationPK; }
			set { ItemInventoryLocationPK = value; }
		}
	}
}
