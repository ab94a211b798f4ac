/*
 * Maps rows of dbo.PurchaseOrderRequest for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.PurchaseOrderRequest")]
	public partial class PurchaseOrderRequest : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared empty-name changing args, so each PropertyChanging raise reuses one object.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _PurchaseOrderRequestPK;
		/// <summary>
		/// These five foreign-key fields are paired with the five EntityRef fields below. Each key
		/// can only be changed through its property while its paired reference is neither loaded
		/// nor assigned.
		/// </summary>
		private int? _StatusFK;
		private int? _DivisionFK;
		private int? _ApprovedByFK;
		private int? _ItemFK;
		private int? _RequestedByFK;
		private DateTime? _DueByDate;
		private bool _SelectForPo;
		private DateTime? _DateApproved;
		private DateTime? _RequestDate;
		private string _Comment;
		private decimal _QuantityRequested;
		private decimal _QuantityApproved;
		private string _ReasonNeed;
		private Binary _LastAccess;
		/// <summary>
		/// _User backs ApprovedByFK and _User1 backs RequestedByFK. Both point at the User table.
		/// </summary>
		private EntityRef<PurchaseOrderRequestStatus> _PurchaseOrderRequestStatus;
		private EntityRef<Division> _Division;
		private EntityRef<Item> _Item;
		private EntityRef<User> _User;
		private EntityRef<User> _User1;

		/// <summary>
		/// Each reference starts as an empty EntityRef, so HasLoadedOrAssignedValue is false until
		/// the reference is loaded or set.
		/// </summary>
		public PurchaseOrderRequest()
		{
			_PurchaseOrderRequestStatus = default(EntityRef<PurchaseOrderRequestStatus>);
			_Division = default(EntityRef<Division>);
			_Item = default(EntityRef<Item>);
			_User = default(EntityRef<User>);
			_User1 = default(EntityRef<User>);
		}

		/// <summary>
		/// Identity key generated by the database and copied back on insert. It is 0 before the
		/// first submit.
		/// </summary>
		[Column(Storage = "_PurchaseOrderRequestPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int PurchaseOrderRequestPK
		{
			get { return _PurchaseOrderRequestPK; }
			set { if (_PurchaseOrderRequestPK != value) { SendPropertyChanging(); _PurchaseOrderRequestPK = value; SendPropertyChanged("PurchaseOrderRequestPK"); } }
		}

		[Column(Storage = "_StatusFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? StatusFK
		{
			get { return _StatusFK; }
			// Once the status reference is loaded or assigned, changing StatusFK throws
			// ForeignKeyReferenceAlreadyHasValueException. After that, the status must be changed
			// through PurchaseOrderRequestStatus, which keeps the key and the reference in step.
			// Assigning the key's current value does not throw.
			set { if (_StatusFK != value) { if (_PurchaseOrderRequestStatus.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _StatusFK = value; SendPropertyChanged("StatusFK"); } }
		}

		[Column(Storage = "_DivisionFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? DivisionFK
		{
			get { return _DivisionFK; }
			set { if (_DivisionFK != value) { if (_Division.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _DivisionFK = value; SendPropertyChanged("DivisionFK"); } }
		}

		[Column(Storage = "_ApprovedByFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? ApprovedByFK
		{
			get { return _ApprovedByFK; }
			// ApprovedByFK is guarded by _User, not by a reference named after approval.
			set { if (_ApprovedByFK != value) { if (_User.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _ApprovedByFK = value; SendPropertyChanged("ApprovedByFK"); } }
		}

		[Column(Storage = "_ItemFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? ItemFK
		{
			get { return _ItemFK; }
			set { if (_ItemFK != value) { if (_Item.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _ItemFK = value; SendPropertyChanged("ItemFK"); } }
		}

		[Column(Storage = "_RequestedByFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? RequestedByFK
		{
			get { return _RequestedByFK; }
			// RequestedByFK is guarded by _User1.
			set { if (_RequestedByFK != value) { if (_User1.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _RequestedByFK = value; SendPropertyChanged("RequestedByFK"); } }
		}

		[Column(Storage = "_DueByDate", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
		public DateTime? DueByDate
		{
			get { return _DueByDate; }
			set { if (_DueByDate != value) { SendPropertyChanging(); _DueByDate = value; SendPropertyChanged("DueByDate"); } }
		}

		/// <summary>
		/// Declared NOT NULL and not nullable, so a new request starts with this flag false.
		/// </summary>
		[Column(Storage = "_SelectForPo", DbType = "Bit NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public bool SelectForPo
		{
			get { return _SelectForPo; }
			set { if (_SelectForPo != value) { SendPropertyChanging(); _SelectForPo = value; SendPropertyChanged("SelectForPo"); } }
		}

		[Column(Storage = "_DateApproved", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
		public DateTime? DateApproved
		{
			get { return _DateApproved; }
			set { if (_DateApproved != value) { SendPropertyChanging(); _DateApproved = value; SendPropertyChanged("DateApproved"); } }
		}

		[Column(Storage = "_RequestDate", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
		public DateTime? RequestDate
		{
			get { return _RequestDate; }
			set { if (_RequestDate != value) { SendPropertyChanging(); _RequestDate = value; SendPropertyChanged("RequestDate"); } }
		}

		[Column(Storage = "_Comment", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Comment
		{
			get { return _Comment; }
			set { if (_Comment != value) { SendPropertyChanging(); _Comment = value; SendPropertyChanged("Comment"); } }
		}

		/// <summary>
		/// Decimal(17,5) leaves 12 digits before the point and 5 after. For example,
		/// 123456789012.12345 fits, and a sixth decimal place is rounded away by the column.
		/// </summary>
		[Column(Storage = "_QuantityRequested", DbType = "Decimal(17,5) NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public decimal QuantityRequested
		{
			get { return _QuantityRequested; }
			set { if (_QuantityRequested != value) { SendPropertyChanging(); _QuantityRequested = value; SendPropertyChanged("QuantityRequested"); } }
		}

		[Column(Storage = "_QuantityApproved", DbType = "Decimal(17,5) NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public decimal QuantityApproved
		{
			get { return _QuantityApproved; }
			set { if (_QuantityApproved != value) { SendPropertyChanging(); _QuantityApproved = value; SendPropertyChanged("QuantityApproved"); } }
		}

		[Column(Storage = "_ReasonNeed", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string ReasonNeed
		{
			get { return _ReasonNeed; }
			set { if (_ReasonNeed != value) { SendPropertyChanging(); _ReasonNeed = value; SendPropertyChanged("ReasonNeed"); } }
		}

		/// <summary>
		/// The server-maintained rowversion is re-read after every save. With UpdateCheck.Never on
		/// all other columns, updates are checked for conflicts only against this value.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "PurchaseOrderRequestStatus_PurchaseOrderRequest", Storage = "_PurchaseOrderRequestStatus", ThisKey = "StatusFK", OtherKey = "PurchaseOrderRequestStatusPK", IsForeignKey = true)]
		public PurchaseOrderRequestStatus PurchaseOrderRequestStatus
		{
			get { return _PurchaseOrderRequestStatus.Entity; }
			set
			{
				PurchaseOrderRequestStatus previousValue = _PurchaseOrderRequestStatus.Entity;
				// The body also runs when the value is unchanged but the reference was never
				// loaded or assigned. For example, setting null on a fresh request still records
				// the reference as assigned and sets StatusFK to null.
				if (previousValue != value || _PurchaseOrderRequestStatus.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						// The reference is cleared before Remove, so any call back into this
						// setter during Remove finds nothing left to detach.
						_PurchaseOrderRequestStatus.Entity = null;
						// Removes this request from the old status's collection so that side no
						// longer lists it.
						previousValue.PurchaseOrderRequests.Remove(this);
					}
					_PurchaseOrderRequestStatus.Entity = value;
					if (value != null)
					{
						// Adds this request to the new status's collection, keeping both ends of
						// the association in step.
						value.PurchaseOrderRequests.Add(this);
						// The backing field is written directly because the StatusFK setter would
						// now throw, since the reference has just been assigned. No separate
						// StatusFK change notification is raised.
						_StatusFK = value.PurchaseOrderRequestStatusPK;
					}
					else
					{
						// Clearing the status also clears the stored foreign key, so the saved row
						// gets NULL.
						_StatusFK = default(int?);
					}
					// Listeners are notified under the association's name, not under StatusFK.
					SendPropertyChanged("PurchaseOrderRequestStatus");
				}
			}
		}

		[Association(Name = "Division_PurchaseOrderRequest", Storage = "_Division", ThisKey = "DivisionFK", OtherKey = "DivisionPK", IsForeignKey = true)]
		public Division Division
		{
			get { return _Division.Entity; }
			set
			{
				Division previousValue = _Division.Entity;
				// Same pattern as the status setter, but it also runs when the reference is still
				// unloaded even if the value looks equal.
				if (previousValue != value || _Division.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_Division.Entity = null;
						previousValue.PurchaseOrderRequests.Remove(this);
					}
					_Division.Entity = value;
					if (value != null)
					{
						value.PurchaseOrderRequests.Add(this);
						// Written to the field, bypassing DivisionFK, whose guard would throw now
						// that the reference is assigned.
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

		[Association(Name = "Item_PurchaseOrderRequest", Storage = "_Item", ThisKey = "ItemFK", OtherKey = "ItemPK", IsForeignKey = true)]
		public Item Item
		{
			get { return _Item.Entity; }
			set
			{
				Item previousValue = _Item.Entity;
				// Item, User and User1 update only this side: no collection on the related entity
				// is touched here.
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
						// Copies the item's key into the field, because the ItemFK setter would
						// refuse the change now that the reference is assigned.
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

		/// <summary>
		/// The association named User is keyed on ApprovedByFK, so this reference is the approving
		/// user.
		/// </summary>
		[Association(Name = "User_PurchaseOrderRequest", Storage = "_User", ThisKey = "ApprovedByFK", OtherKey = "UserPK", IsForeignKey = true)]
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
						// The approving user's key goes straight into the field, avoiding the
						// ApprovedByFK guard.
						_ApprovedByFK = value.UserPK;
					}
					else
					{
						_ApprovedByFK = default(int?);
					}
					SendPropertyChanged("User");
				}
			}
		}

		/// <summary>
		/// Second association to User, keyed on RequestedByFK, so User1 is the requesting user.
		/// </summary>
		[Association(Name = "User_PurchaseOrderRequest_User1", Storage = "_User1", ThisKey = "RequestedByFK", OtherKey = "UserPK", IsForeignKey = true)]
		public User User1
		{
			get { return _User1.Entity; }
			set
			{
				User previousValue = _User1.Entity;
				if (previousValue != value || _User1.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_User1.Entity = null;
					}
					_User1.Entity = value;
					if (value != null)
					{
						// The requesting user's key is written directly, bypassing RequestedByFK's
						// guard.
						_RequestedByFK = value.UserPK;
					}
					else
					{
						_RequestedByFK = default(int?);
					}
					SendPropertyChanged("User1");
				}
			}
		}

		/// <summary>
		/// ApprovedBy is an alias for User. Setting it raises changing and a changed event named
		/// User, not ApprovedBy.
		/// </summary>
		public User ApprovedBy
		{
			get { return User; }
			set { User = value; }
		}

		/// <summary>
		/// RequestedBy is an alias for User1. Its notifications are raised under the name User1.
		/// </summary>
		public User RequestedBy
		{
			get { return User1; }
			set { User1 = value; }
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

		/// <summary>
		/// Id reads and writes PurchaseOrderRequestPK through its notifying setter.
		/// </summary>
		public override int Id
		{
			get { return PurchaseOrderRequestPK; }
			set { PurchaseOrderRequestPK = value; }
		}
	}
}
