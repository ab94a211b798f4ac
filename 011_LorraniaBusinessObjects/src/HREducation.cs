/*
 * Maps rows of dbo.HREducation for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.HREducation")]
	public partial class HREducation : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A shared args object with an empty property name serves every HREducation, so
		/// PropertyChanging does not say which property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _HREducationPK;
		/// <summary>
		/// DegreeFK and SchoolTypeFK both hold UserCodeItem keys. The degree is guarded and set
		/// through _UserCodeItem, and the school type through _UserCodeItem1.
		/// </summary>
		private int? _DegreeFK;
		private int? _SchoolTypeFK;
		private int? _UserFK;
		/// <summary>
		/// Unlike the address and award entities, both FromDate and ToDate are nullable here, as is
		/// GraduationDate.
		/// </summary>
		private DateTime? _FromDate;
		private DateTime? _GraduationDate;
		private string _SchoolName;
		private DateTime? _ToDate;
		private Binary _LastAccess;
		private EntityRef<UserCodeItem> _UserCodeItem;
		private EntityRef<UserCodeItem> _UserCodeItem1;
		private EntityRef<User> _User;

		/// <summary>
		/// All three references start unloaded and unassigned, so the three key setters accept
		/// values until an association is touched.
		/// </summary>
		public HREducation()
		{
			_UserCodeItem = default(EntityRef<UserCodeItem>);
			_UserCodeItem1 = default(EntityRef<UserCodeItem>);
			_User = default(EntityRef<User>);
		}

		[Column(Storage = "_HREducationPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int HREducationPK
		{
			get { return _HREducationPK; }
			set { if (_HREducationPK != value) { SendPropertyChanging(); _HREducationPK = value; SendPropertyChanged("HREducationPK"); } }
		}

		[Column(Storage = "_DegreeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? DegreeFK
		{
			get { return _DegreeFK; }
			// DegreeFK is locked by _UserCodeItem. Once UserCodeItem, or its Degree alias, is
			// loaded or assigned, a different DegreeFK throws
			// ForeignKeyReferenceAlreadyHasValueException.
			set { if (_DegreeFK != value) { if (_UserCodeItem.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _DegreeFK = value; SendPropertyChanged("DegreeFK"); } }
		}

		[Column(Storage = "_SchoolTypeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? SchoolTypeFK
		{
			get { return _SchoolTypeFK; }
			// SchoolTypeFK is locked by the second reference, _UserCodeItem1, which is the one
			// behind UserCodeItem1 and SchoolType.
			set { if (_SchoolTypeFK != value) { if (_UserCodeItem1.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _SchoolTypeFK = value; SendPropertyChanged("SchoolTypeFK"); } }
		}

		[Column(Storage = "_UserFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? UserFK
		{
			get { return _UserFK; }
			set { if (_UserFK != value) { if (_User.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _UserFK = value; SendPropertyChanged("UserFK"); } }
		}

		[Column(Storage = "_FromDate", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
		public DateTime? FromDate
		{
			get { return _FromDate; }
			set { if (_FromDate != value) { SendPropertyChanging(); _FromDate = value; SendPropertyChanged("FromDate"); } }
		}

		[Column(Storage = "_GraduationDate", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
		public DateTime? GraduationDate
		{
			get { return _GraduationDate; }
			set { if (_GraduationDate != value) { SendPropertyChanging(); _GraduationDate = value; SendPropertyChanged("GraduationDate"); } }
		}

		[Column(Storage = "_SchoolName", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string SchoolName
		{
			get { return _SchoolName; }
			set { if (_SchoolName != value) { SendPropertyChanging(); _SchoolName = value; SendPropertyChanged("SchoolName"); } }
		}

		[Column(Storage = "_ToDate", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
		public DateTime? ToDate
		{
			get { return _ToDate; }
			set { if (_ToDate != value) { SendPropertyChanging(); _ToDate = value; SendPropertyChanged("ToDate"); } }
		}

		/// <summary>
		/// The version column: it is checked on update and delete and refreshed after each insert
		/// and update.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "UserCodeItem_HREducation", Storage = "_UserCodeItem", ThisKey = "DegreeFK", OtherKey = "UserCodeItemPK", IsForeignKey = true)]
		public UserCodeItem UserCodeItem
		{
			get { return _UserCodeItem.Entity; }
			set
			{
				UserCodeItem previousValue = _UserCodeItem.Entity;
				// This also runs for an unchanged value while the reference has never been loaded
				// or assigned.
				if (previousValue != value || _UserCodeItem.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_UserCodeItem.Entity = null;
						// The degree role uses the item's HREducations collection; the school-type
						// role below uses HREducations1, so the two roles stay in separate lists.
						previousValue.HREducations.Remove(this);
					}
					_UserCodeItem.Entity = value;
					if (value != null)
					{
						value.HREducations.Add(this);
						// For example, assigning an item with key 12 adds this record to that
						// item's HREducations and sets DegreeFK to 12. SchoolTypeFK stays as it
						// was.
						_DegreeFK = value.UserCodeItemPK;
					}
					else
					{
						_DegreeFK = default(int?);
					}
					SendPropertyChanged("UserCodeItem");
				}
			}
		}

		[Association(Name = "UserCodeItem_HREducation1", Storage = "_UserCodeItem1", ThisKey = "SchoolTypeFK", OtherKey = "UserCodeItemPK", IsForeignKey = true)]
		public UserCodeItem UserCodeItem1
		{
			get { return _UserCodeItem1.Entity; }
			set
			{
				UserCodeItem previousValue = _UserCodeItem1.Entity;
				if (previousValue != value || _UserCodeItem1.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_UserCodeItem1.Entity = null;
						previousValue.HREducations1.Remove(this);
					}
					_UserCodeItem1.Entity = value;
					if (value != null)
					{
						value.HREducations1.Add(this);
						// One item can hold both roles: assigned to both, it lists this record in
						// both HREducations and HREducations1, and DegreeFK and SchoolTypeFK both
						// equal its key.
						_SchoolTypeFK = value.UserCodeItemPK;
					}
					else
					{
						_SchoolTypeFK = default(int?);
					}
					SendPropertyChanged("UserCodeItem1");
				}
			}
		}

		[Association(Name = "User_HREducation", Storage = "_User", ThisKey = "UserFK", OtherKey = "UserPK", IsForeignKey = true)]
		public User User
		{
			get { return _User.Entity; }
			set
			{
				// Only the User reference and UserFK change; no collection on User is updated.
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

		/// <summary>
		/// Degree has no mapping of its own. Reads and writes go through UserCodeItem, so the
		/// PropertyChanged name is "UserCodeItem", not "Degree".
		/// </summary>
		public UserCodeItem Degree
		{
			get { return UserCodeItem; }
			set { UserCodeItem = value; }
		}

		/// <summary>
		/// SchoolType is the same kind of alias for UserCodeItem1, and changes are reported as
		/// "UserCodeItem1".
		/// </summary>
		public UserCodeItem SchoolType
		{
			get { return UserCodeItem1; }
			set { UserCodeItem1 = value; }
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// The event is raised only when a handler is subscribed.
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
		/// Id reads and writes HREducationPK, so a write goes through the notifying setter.
		/// </summary>
		public override int Id
		{
			get { return HREducationPK; }
			set { HREducationPK = value; }
		}
	}
}
