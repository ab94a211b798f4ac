/*
 * Maps rows of dbo.HRWarning for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.HRWarning")]
	public partial class HRWarning : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared PropertyChanging args instance serves every setter. Its empty property name
		/// tells listeners that the object is about to change without saying which member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Database identity key. AutoSync.OnInsert copies the generated value back into this field
		/// after an insert, so a warning that has not been inserted still holds 0.
		/// </summary>
		private int _HRWarningPK;
		private int? _UserCodeItemFK;
		private int? _UserFK;
		private int? _IssuedByUserFK;
		private string _IssuedByDescription;
		private DateTime? _IssuedDate;
		private string _Summary;
		private string _ActionTaken;
		private string _EmployeeComments;
		private Binary _LastAccess;
		/// <summary>
		/// Holds the warning-type row that UserCodeItemFK points at. It keeps no loaded or assigned
		/// value until the UserCodeItem setter runs or LINQ to SQL loads it.
		/// </summary>
		private EntityRef<UserCodeItem> _UserCodeItem;
		private EntityRef<User> _User;
		/// <summary>
		/// The second User reference, for the issuer. It is kept apart from _User so that the
		/// subject and the issuer can differ, and it is tied to IssuedByUserFK.
		/// </summary>
		private EntityRef<User> _User1;

		public HRWarning()
		{
			// Each reference starts unloaded and unassigned. That is the only state in which the
			// matching FK setter accepts a raw key value.
			_UserCodeItem = default(EntityRef<UserCodeItem>);
			_User = default(EntityRef<User>);
			_User1 = default(EntityRef<User>);
		}

		[Column(Storage = "_HRWarningPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int HRWarningPK
		{
			get { return _HRWarningPK; }
			set { if (_HRWarningPK != value) { SendPropertyChanging(); _HRWarningPK = value; SendPropertyChanged("HRWarningPK"); } }
		}

		[Column(Storage = "_UserCodeItemFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? UserCodeItemFK
		{
			get { return _UserCodeItemFK; }
			// Changing the raw key once the UserCodeItem object has been loaded or assigned
			// throws, because key and object would then disagree; change the UserCodeItem property
			// instead. Assigning the current value is a no-op and raises no events.
			set { if (_UserCodeItemFK != value) { if (_UserCodeItem.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _UserCodeItemFK = value; SendPropertyChanged("UserCodeItemFK"); } }
		}

		[Column(Storage = "_UserFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? UserFK
		{
			get { return _UserFK; }
			set { if (_UserFK != value) { if (_User.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _UserFK = value; SendPropertyChanged("UserFK"); } }
		}

		[Column(Storage = "_IssuedByUserFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? IssuedByUserFK
		{
			get { return _IssuedByUserFK; }
			// The guard checks _User1, not _User, because the User1 association is the one whose
			// ThisKey is IssuedByUserFK.
			set { if (_IssuedByUserFK != value) { if (_User1.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _IssuedByUserFK = value; SendPropertyChanged("IssuedByUserFK"); } }
		}

		[Column(Storage = "_IssuedByDescription", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string IssuedByDescription
		{
			get { return _IssuedByDescription; }
			set { if (_IssuedByDescription != value) { SendPropertyChanging(); _IssuedByDescription = value; SendPropertyChanged("IssuedByDescription"); } }
		}

		[Column(Storage = "_IssuedDate", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
		public DateTime? IssuedDate
		{
			get { return _IssuedDate; }
			set { if (_IssuedDate != value) { SendPropertyChanging(); _IssuedDate = value; SendPropertyChanged("IssuedDate"); } }
		}

		[Column(Storage = "_Summary", DbType = "NVarChar(MAX)", UpdateCheck = UpdateCheck.Never)]
		public string Summary
		{
			get { return _Summary; }
			set { if (_Summary != value) { SendPropertyChanging(); _Summary = value; SendPropertyChanged("Summary"); } }
		}

		[Column(Storage = "_ActionTaken", DbType = "NVarChar(MAX)", UpdateCheck = UpdateCheck.Never)]
		public string ActionTaken
		{
			get { return _ActionTaken; }
			set { if (_ActionTaken != value) { SendPropertyChanging(); _ActionTaken = value; SendPropertyChanged("ActionTaken"); } }
		}

		[Column(Storage = "_EmployeeComments", DbType = "NVarChar(MAX)", UpdateCheck = UpdateCheck.Never)]
		public string EmployeeComments
		{
			get { return _EmployeeComments; }
			set { if (_EmployeeComments != value) { SendPropertyChanging(); _EmployeeComments = value; SendPropertyChanged("EmployeeComments"); } }
		}

		/// <summary>
		/// IsVersion makes LINQ to SQL compare this rowversion on update and delete for optimistic
		/// concurrency. AutoSync.Always reloads it after each insert and update, so the value held
		/// here stays current.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "UserCodeItem_HRWarning", Storage = "_UserCodeItem", ThisKey = "UserCodeItemFK", OtherKey = "UserCodeItemPK", IsForeignKey = true)]
		public UserCodeItem UserCodeItem
		{
			get { return _UserCodeItem.Entity; }
			set
			{
				UserCodeItem previousValue = _UserCodeItem.Entity;
				// The setter also runs when the value is unchanged but the reference was never
				// loaded or assigned. Assigning null to a fresh warning therefore still marks the
				// reference as assigned and clears the FK.
				if (previousValue != value || _UserCodeItem.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						// The reference is cleared before Remove. If the collection's callback
						// sets this property back to null, it then finds null already assigned and
						// returns at the check above instead of recursing.
						_UserCodeItem.Entity = null;
						previousValue.HRWarnings.Remove(this);
					}
					_UserCodeItem.Entity = value;
					if (value != null)
					{
						value.HRWarnings.Add(this);
						// The parent's key is written to the field directly, because the
						// UserCodeItemFK setter would now throw. A parent whose UserCodeItemPK is
						// 7 leaves UserCodeItemFK at 7.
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

		[Association(Name = "User_HRWarning", Storage = "_User", ThisKey = "UserFK", OtherKey = "UserPK", IsForeignKey = true)]
		public User User
		{
			get { return _User.Entity; }
			set
			{
				User previousValue = _User.Entity;
				// Only the reference and UserFK change here; no collection on User is touched,
				// unlike the UserCodeItem setter.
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

		[Association(Name = "User_HRWarning_User1", Storage = "_User1", ThisKey = "IssuedByUserFK", OtherKey = "UserPK", IsForeignKey = true)]
		public User User1
		{
			get { return _User1.Entity; }
			set
			{
				// Same pattern as User, but it writes IssuedByUserFK. User and User1 may hold the
				// same User instance.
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
						_IssuedByUserFK = value.UserPK;
					}
					else
					{
						_IssuedByUserFK = default(int?);
					}
					SendPropertyChanged("User1");
				}
			}
		}

		/// <summary>
		/// Alias for User1. Setting it runs the User1 setter, so listeners receive "User1" rather
		/// than "IssuedByUser".
		/// </summary>
		public User IssuedByUser
		{
			get { return User1; }
			set { User1 = value; }
		}

		/// <summary>
		/// Alias for UserCodeItem. It includes that setter's collection bookkeeping and raises
		/// "UserCodeItem".
		/// </summary>
		public UserCodeItem WarningType
		{
			get { return UserCodeItem; }
			set { UserCodeItem = value; }
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Every setter calls this before writing its field. It is virtual so that a derived class
		/// can add behaviour.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if (PropertyChanging != null)
			{
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Unlike the changing event, this one builds new args on each call so that the property
		/// name reaches listeners.
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Maps the base-class Id onto HRWorkHistoryPK's counterpart here, HRWarningPK. Setting Id
		/// goes through the notifying key setter.
		/// </summary>
		public override int Id
		{
			get { return HRWarningPK; }
			set { HRWarningPK = value; }
		}
	}
}
