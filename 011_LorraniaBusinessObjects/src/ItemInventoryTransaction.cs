/*
 * Maps rows of dbo.ItemInventoryTransaction for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.ItemInventoryTransaction")]
	public partial class ItemInventoryTransaction : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One args object with an empty property name is shared by every PropertyChanging raise,
		/// so nothing is allocated per change. Listeners learn that some value is about to change,
		/// but not which one.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Starts at 0 on a new object and gets the database identity only after insert.
		/// </summary>
		private int _ItemInventoryTransactionPK;
		/// <summary>
		/// The invoice, location, item, transaction type and user keys are each paired with an
		/// EntityRef below, and the association setters also write them. WorkOrderFK and
		/// PurchaseOrderReceivingFK have no reference here, so only their own properties change
		/// them.
		/// </summary>
		private int? _InvoiceFK;
		private int? _LocationFK;
		private int? _WorkOrderFK;
		private int? _ItemFK;
		private int? _PurchaseOrderReceivingFK;
		private int? _ItemInventoryTransactionTypeFK;
		private int? _UserFK;
		/// <summary>
		/// Nullable fields map null to SQL NULL. The lifted != in the setters treats null and 0 as
		/// different, so going from null to 0 raises both notifications.
		/// </summary>
		private decimal? _Quantity;
		private string _Container;
		private bool? _SetAsStandardCost;
		private string _LotNumber;
		/// <summary>
		/// Cost, SetAsLastCost and TransactionDate map to NOT NULL columns and so are plain value
		/// types. A new object starts with 0, false and DateTime.MinValue.
		/// </summary>
		private decimal _Cost;
		private bool _SetAsLastCost;
		/// <summary>
		/// DateTime.MinValue lies below the range of the SQL datetime type, so TransactionDate must
		/// be set before an insert is submitted or the write fails.
		/// </summary>
		private DateTime _TransactionDate;
		private string _Comment;
		private string _PartNumber;
		private string _Revision;
		private decimal? _AverageCost;
		private decimal? _LastCost;
		private decimal? _StandardCost;
		private decimal? _QuantityOnHand;
		private string _LocationDescription;
		private Binary _LastAccess;
		/// <summary>
		/// Each EntityRef holds the related entity and also records whether it has been loaded or
		/// assigned. Both the key setters and the association setters test that flag.
		/// </summary>
		private EntityRef<Invoice> _Invoice;
		private EntityRef<Location> _Location;
		private EntityRef<ItemInventoryTransactionType> _ItemInventoryTransactionType;
		private EntityRef<Item> _Item;
		private EntityRef<User> _User;

		public ItemInventoryTransaction()
		{
			// default(EntityRef) holds no entity and reports HasLoadedOrAssignedValue as false.
			// Until a reference is loaded or assigned, the matching key property can be set
			// freely.
			_Invoice = default(EntityRef<Invoice>);
			_Location = default(EntityRef<Location>);
			_ItemInventoryTransactionType = default(EntityRef<ItemInventoryTransactionType>);
			_Item = default(EntityRef<Item>);
			_User = default(EntityRef<User>);
		}

		/// <summary>
		/// IsDbGenerated keeps the key out of the INSERT, and AutoSync.OnInsert reads the identity
		/// back afterwards, so a value set before insert is not what gets stored. UpdateCheck.Never
		/// on every column leaves conflict detection to the LastAccess version column.
		/// </summary>
		[Column(Storage = "_ItemInventoryTransactionPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int ItemInventoryTransactionPK
		{
			get { return _ItemInventoryTransactionPK; }
			// Every setter here follows the same steps. It compares, raises PropertyChanging
			// before the write so a change tracker can capture the old state, assigns, then raises
			// PropertyChanged with the property name. An equal value raises nothing.
			set { if (_ItemInventoryTransactionPK != value) { SendPropertyChanging(); _ItemInventoryTransactionPK = value; SendPropertyChanged("ItemInventoryTransactionPK"); } }
		}

		[Column(Storage = "_InvoiceFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? InvoiceFK
		{
			get { return _InvoiceFK; }
			// Once the Invoice reference has been loaded or assigned, changing this key throws
			// ForeignKeyReferenceAlreadyHasValueException; set the Invoice property instead, which
			// writes the key itself. The guard runs only when the value differs, so re-setting the
			// same key does not throw.
			set { if (_InvoiceFK != value) { if (_Invoice.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _InvoiceFK = value; SendPropertyChanged("InvoiceFK"); } }
		}

		[Column(Storage = "_LocationFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? LocationFK
		{
			get { return _LocationFK; }
			// Same guard as InvoiceFK, tied to the Location reference.
			set { if (_LocationFK != value) { if (_Location.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _LocationFK = value; SendPropertyChanged("LocationFK"); } }
		}

		[Column(Storage = "_WorkOrderFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? WorkOrderFK
		{
			get { return _WorkOrderFK; }
			// No EntityRef is paired with this key, so its setter has no guard.
			set { if (_WorkOrderFK != value) { SendPropertyChanging(); _WorkOrderFK = value; SendPropertyChanged("WorkOrderFK"); } }
		}

		[Column(Storage = "_ItemFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? ItemFK
		{
			get { return _ItemFK; }
			set { if (_ItemFK != value) { if (_Item.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _ItemFK = value; SendPropertyChanged("ItemFK"); } }
		}

		[Column(Storage = "_PurchaseOrderReceivingFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? PurchaseOrderReceivingFK
		{
			get { return _PurchaseOrderReceivingFK; }
			set { if (_PurchaseOrderReceivingFK != value) { SendPropertyChanging(); _PurchaseOrderReceivingFK = value; SendPropertyChanged("PurchaseOrderReceivingFK"); } }
		}

		[Column(Storage = "_ItemInventoryTransactionTypeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? ItemInventoryTransactionTypeFK
		{
			get { return _ItemInventoryTransactionTypeFK; }
			set { if (_ItemInventoryTransactionTypeFK != value) { if (_ItemInventoryTransactionType.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _ItemInventoryTransactionTypeFK = value; SendPropertyChanged("ItemInventoryTransactionTypeFK"); } }
		}

		[Column(Storage = "_UserFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? UserFK
		{
			get { return _UserFK; }
			set { if (_UserFK != value) { if (_User.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _UserFK = value; SendPropertyChanged("UserFK"); } }
		}

		/// <summary>
		/// Decimal(17,5) keeps 5 digits after the point and so at most 12 before it. The setter
		/// passes any decimal through without a range check.
		/// </summary>
		[Column(Storage = "_Quantity", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? Quantity
		{
			get { return _Quantity; }
			set { if (_Quantity != value) { SendPropertyChanging(); _Quantity = value; SendPropertyChanged("Quantity"); } }
		}

		/// <summary>
		/// NVarChar(100) limits the column to 100 characters. The setter passes any string through,
		/// and null stores NULL.
		/// </summary>
		[Column(Storage = "_Container", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Container
		{
			get { return _Container; }
			set { if (_Container != value) { SendPropertyChanging(); _Container = value; SendPropertyChanged("Container"); } }
		}

		[Column(Storage = "_SetAsStandardCost", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? SetAsStandardCost
		{
			get { return _SetAsStandardCost; }
			set { if (_SetAsStandardCost != value) { SendPropertyChanging(); _SetAsStandardCost = value; SendPropertyChanged("SetAsStandardCost"); } }
		}

		[Column(Storage = "_LotNumber", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string LotNumber
		{
			get { return _LotNumber; }
			set { if (_LotNumber != value) { SendPropertyChanging(); _LotNumber = value; SendPropertyChanged("LotNumber"); } }
		}

		[Column(Storage = "_Cost", DbType = "Decimal(17,5) NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public decimal Cost
		{
			get { return _Cost; }
			set { if (_Cost != value) { SendPropertyChanging(); _Cost = value; SendPropertyChanged("Cost"); } }
		}

		[Column(Storage = "_SetAsLastCost", DbType = "Bit NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public bool SetAsLastCost
		{
			get { return _SetAsLastCost; }
			set { if (_SetAsLastCost != value) { SendPropertyChanging(); _SetAsLastCost = value; SendPropertyChanged("SetAsLastCost"); } }
		}

		[Column(Storage = "_TransactionDate", DbType = "DateTime NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public DateTime TransactionDate
		{
			get { return _TransactionDate; }
			set { if (_TransactionDate != value) { SendPropertyChanging(); _TransactionDate = value; SendPropertyChanged("TransactionDate"); } }
		}

		[Column(Storage = "_Comment", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Comment
		{
			get { return _Comment; }
			set { if (_Comment != value) { SendPropertyChanging(); _Comment = value; SendPropertyChanged("Comment"); } }
		}

		[Column(Storage = "_PartNumber", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string PartNumber
		{
			get { return _PartNumber; }
			set { if (_PartNumber != value) { SendPropertyChanging(); _PartNumber = value; SendPropertyChanged("PartNumber"); } }
		}

		[Column(Storage = "_Revision", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Revision
		{
			get { return _Revision; }
			set { if (_Revision != value) { SendPropertyChanging(); _Revision = value; SendPropertyChanged("Revision"); } }
		}

		[Column(Storage = "_AverageCost", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? AverageCost
		{
			get { return _AverageCost; }
			set { if (_AverageCost != value) { SendPropertyChanging(); _AverageCost = value; SendPropertyChanged("AverageCost"); } }
		}

		[Column(Storage = "_LastCost", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? LastCost
		{
			get { return _LastCost; }
			set { if (_LastCost != value) { SendPropertyChanging(); _LastCost = value; SendPropertyChanged("LastCost"); } }
		}

		[Column(Storage = "_StandardCost", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? StandardCost
		{
			get { return _StandardCost; }
			set { if (_StandardCost != value) { SendPropertyChanging(); _StandardCost = value; SendPropertyChanged("StandardCost"); } }
		}

		[Column(Storage = "_QuantityOnHand", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? QuantityOnHand
		{
			get { return _QuantityOnHand; }
			set { if (_QuantityOnHand != value) { SendPropertyChanging(); _QuantityOnHand = value; SendPropertyChanged("QuantityOnHand"); } }
		}

		[Column(Storage = "_LocationDescription", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string LocationDescription
		{
			get { return _LocationDescription; }
			set { if (_LocationDescription != value) { SendPropertyChanging(); _LocationDescription = value; SendPropertyChanged("LocationDescription"); } }
		}

		/// <summary>
		/// The database writes this rowversion. IsVersion makes LINQ to SQL compare it on update
		/// and delete to detect concurrent edits, and AutoSync.Always reads the new value back
		/// after each insert and update. Setting it by hand changes the token that this check
		/// compares.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "Invoice_ItemInventoryTransaction", Storage = "_Invoice", ThisKey = "InvoiceFK", OtherKey = "InvoicePK", IsForeignKey = true)]
		public Invoice Invoice
		{
			get { return _Invoice.Entity; }
			set
			{
				Invoice previousValue = _Invoice.Entity;
				// The second test lets the first assignment through even when old and new are both
				// null. The reference is then marked as assigned, and from then on the InvoiceFK
				// guard applies.
				if (previousValue != value || _Invoice.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					// The reference is cleared before the old invoice's collection drops this
					// object. If that removal calls back into this setter with null, it finds the
					// reference already null and does nothing.
					if (previousValue != null)
					{
						_Invoice.Entity = null;
						previousValue.ItemInventoryTransactions.Remove(this);
					}
					_Invoice.Entity = value;
					if (value != null)
					{
						// Adding this object to the invoice's collection keeps both sides in step.
						// The key is copied straight into the field, bypassing the InvoiceFK
						// setter, whose guard would now throw. Example: assigning an invoice whose
						// InvoicePK is 42 leaves InvoiceFK at 42, with this object in that
						// invoice's ItemInventoryTransactions.
						value.ItemInventoryTransactions.Add(this);
						_InvoiceFK = value.InvoicePK;
					}
					else
					{
						// Assigning null clears the key as well, so the row is saved with a NULL
						// invoice.
						_InvoiceFK = default(int?);
					}
					// Only the name "Invoice" is announced; the key field changed above raises no
					// notification of its own.
					SendPropertyChanged("Invoice");
				}
			}
		}

		[Association(Name = "Location_ItemInventoryTransaction", Storage = "_Location", ThisKey = "LocationFK", OtherKey = "LocationPK", IsForeignKey = true)]
		public Location Location
		{
			get { return _Location.Entity; }
			set
			{
				Location previousValue = _Location.Entity;
				// Runs the same steps as the Invoice setter, using Location, its
				// ItemInventoryTransactions collection and LocationPK.
				if (previousValue != value || _Location.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_Location.Entity = null;
						previousValue.ItemInventoryTransactions.Remove(this);
					}
					_Location.Entity = value;
					if (value != null)
					{
						value.ItemInventoryTransactions.Add(this);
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

		[Association(Name = "ItemInventoryTransactionType_ItemInventoryTransaction", Storage = "_ItemInventoryTransactionType", ThisKey = "ItemInventoryTransactionTypeFK", OtherKey = "ItemInventoryTransactionTypePK", IsForeignKey = true)]
		public ItemInventoryTransactionType ItemInventoryTransactionType
		{
			get { return _ItemInventoryTransactionType.Entity; }
			set
			{
				ItemInventoryTransactionType previousValue = _ItemInventoryTransactionType.Entity;
				// Unlike Invoice and Location, this setter changes only this side. No collection
				// on the transaction type is updated, and the old type is simply let go.
				if (previousValue != value || _ItemInventoryTransactionType.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_ItemInventoryTransactionType.Entity = null;
					}
					_ItemInventoryTransactionType.Entity = value;
					if (value != null)
					{
						// Copying the type's key into the field keeps the stored column in step
						// with the reference; null clears it.
						_ItemInventoryTransactionTypeFK = value.ItemInventoryTransactionTypePK;
					}
					else
					{
						_ItemInventoryTransactionTypeFK = default(int?);
					}
					SendPropertyChanged("ItemInventoryTransactionType");
				}
			}
		}

		[Association(Name = "Item_ItemInventoryTransaction", Storage = "_Item", ThisKey = "ItemFK", OtherKey = "ItemPK", IsForeignKey = true)]
		public Item Item
		{
			get { return _Item.Entity; }
			set
			{
				Item previousValue = _Item.Entity;
				// Item follows the same one-sided steps: only the reference and ItemFK change,
				// nothing on the item.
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

		[Association(Name = "User_ItemInventoryTransaction", Storage = "_User", ThisKey = "UserFK", OtherKey = "UserPK", IsForeignKey = true)]
		public User User
		{
			get { return _User.Entity; }
			set
			{
				User previousValue = _User.Entity;
				// User follows the same one-sided steps: only the reference and UserFK change.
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

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Every setter calls this before its write. The null check skips the call when nothing is
		/// subscribed.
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
				// Each call builds a new args object carrying the property name, unlike the shared
				// empty one used for PropertyChanging.
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// The base class's Id reads and writes the identity key. Setting Id goes through that
		/// key's setter, so it raises the same notifications.
		/// </summary>
		public override int Id
		{
			get { return ItemInventoryTransactionPK; }
			set { ItemInventoryTransactionPK = value; }
		}
	}
}
