/*
 * Maps rows of dbo.HRAward for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.HRAward")]
	public partial class HRAward : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A single args object with an empty property name is shared by all HRAward instances and
		/// properties. PropertyChanging handlers therefore cannot tell which property is about to
		/// change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Identity key; it is zero until an insert copies the generated value back.
		/// </summary>
		private int _HRAwardPK;
		private int? _UserCodeItemFK;
		private int? _UserFK;
		private DateTime _FromDate;
		private string _AuthorizedBy;
		private string _Note;
		/// <summary>
		/// Rowversion bytes from the database; the field is null until the entity is loaded or
		/// inserted.
		/// </summary>
		private Binary _LastAccess;
		private EntityRef<UserCodeItem> _UserCodeItem;
		private EntityRef<User> _User;

		/// <summary>
		/// Both EntityRef fields start unloaded and unassigned, which leaves UserCodeItemFK and
		/// UserFK free to be set directly.
		/// </summary>
		public HRAward()
		{
			_UserCodeItem = default(EntityRef<UserCodeItem>);
			_User = default(EntityRef<User>);
		}

		[Column(Storage = "_HRAwardPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int HRAwardPK
		{
			get { return _HRAwardPK; }
			set { if (_HRAwardPK != value) { SendPropertyChanging(); _HRAwardPK = value; SendPropertyChanged("HRAwardPK"); } }
		}

		[Column(Storage = "_UserCodeItemFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? UserCodeItemFK
		{
			get { return _UserCodeItemFK; }
			// After UserCodeItem is loaded or assigned, a different UserCodeItemFK throws
			// ForeignKeyReferenceAlreadyHasValueException; writing the same value passes, since
			// equal values skip the whole block.
			set { if (_UserCodeItemFK != value) { if (_UserCodeItem.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _UserCodeItemFK = value; SendPropertyChanged("UserCodeItemFK"); } }
		}

		[Column(Storage = "_UserFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? UserFK
		{
			get { return _UserFK; }
			// UserFK is locked in the same way by the User reference.
			set { if (_UserFK != value) { if (_User.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _UserFK = value; SendPropertyChanged("UserFK"); } }
		}

		[Column(Storage = "_FromDate", DbType = "DateTime NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public DateTime FromDate
		{
			get { return _FromDate; }
			// FromDate maps to a NOT NULL column with a non-nullable type, so an award whose
			// FromDate was never set is saved with DateTime's default.
			set { if (_FromDate != value) { SendPropertyChanging(); _FromDate = value; SendPropertyChanged("FromDate"); } }
		}

		[Column(Storage = "_AuthorizedBy", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string AuthorizedBy
		{
			get { return _AuthorizedBy; }
			// String != compares text, so assigning an equal AuthorizedBy or Note raises no
			// events.
			set { if (_AuthorizedBy != value) { SendPropertyChanging(); _AuthorizedBy = value; SendPropertyChanged("AuthorizedBy"); } }
		}

		[Column(Storage = "_Note", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Note
		{
			get { return _Note; }
			set { if (_Note != value) { SendPropertyChanging(); _Note = value; SendPropertyChanged("Note"); } }
		}

		/// <summary>
		/// The version column: updates and deletes are checked against it, and it is re-read after
		/// every insert and update.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "UserCodeItem_HRAward", Storage = "_UserCodeItem", ThisKey = "UserCodeItemFK", OtherKey = "UserCodeItemPK", IsForeignKey = true)]
		public UserCodeItem UserCodeItem
		{
			get { return _UserCodeItem.Entity; }
			set
			{
				UserCodeItem previousValue = _UserCodeItem.Entity;
				// The setter also proceeds when the same value is given but the reference is still
				// unloaded, so assigning null on a new award marks the reference assigned.
				if (previousValue != value || _UserCodeItem.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_UserCodeItem.Entity = null;
						// The old item's reference is cleared first, then this award leaves that
						// item's HRAwards collection.
						previousValue.HRAwards.Remove(this);
					}
					_UserCodeItem.Entity = value;
					if (value != null)
					{
						value.HRAwards.Add(this);
						// For example, assigning an item whose key is 5 adds this award to its
						// HRAwards and writes 5 into the key field directly, bypassing the
						// UserCodeItemFK setter that would now throw.
						_UserCodeItemFK = value.UserCodeItemPK;
					}
					else
					{
						_UserCodeItemFK = default(int?);
					}
					SendPropertyChanged("UserCodeItem");
				}
			}
		}

		[Association(Name = "User_HRAward", Storage = "_User", ThisKey = "UserFK", OtherKey = "UserPK", IsForeignKey = true)]
		public User User
		{
			get { return _User.Entity; }
			set
			{
				// Only this award's side changes here, the reference and UserFK; no collection on
				// User is updated.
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

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// This is raised once per changing setter call and only when handlers are subscribed.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if (PropertyChanging != null)
			{
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// The args carry the property's name.
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Exposes HRAwardPK as the base class's Id; writes pass through the notifying key setter.
		/// </summary>
		public override int Id
		{
			get { return HRAwardPK; }
			set { HRAwardPK = value; }
		}
	}
}
