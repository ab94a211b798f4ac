/*
 * Maps rows of dbo.UserStartupWidget for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.UserStartupWidget")]
	public partial class UserStartupWidget : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Every PropertyChanging raise reuses this one instance; its empty property name only says
		/// that the entity is about to change, which is enough for LINQ to SQL's change tracker to
		/// copy the original values before the first edit.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _UserStartupWidgetPK;
		private int? _UserFK;
		private int? _StartupWidgetFK;
		private int _Col;
		private string _ParamXML;
		private string _Title;
		private int _Page;
		private int _Row;
		private string _SQLQuery;
		private Binary _LastAccess;
		/// <summary>
		/// Handles to the two parent rows; each must agree with its foreign key field above, and
		/// the FK and association setters below keep the two in step.
		/// </summary>
		private EntityRef<StartupWidget> _StartupWidget;
		private EntityRef<User> _User;

		public UserStartupWidget()
		{
			// A default EntityRef has no loaded or assigned value, so UserFK and StartupWidgetFK
			// can be set directly until the matching association is read or assigned.
			_StartupWidget = default(EntityRef<StartupWidget>);
			_User = default(EntityRef<User>);
		}

		/// <summary>
		/// Identity key: it stays 0 on a new object and is read back from the database after the
		/// insert (AutoSync.OnInsert).
		/// </summary>
		[Column(Storage = "_UserStartupWidgetPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int UserStartupWidgetPK
		{
			get { return _UserStartupWidgetPK; }
			// Each setter compares first, so assigning the current value raises no events and
			// leaves the entity unmodified.
			set { if (_UserStartupWidgetPK != value) { SendPropertyChanging(); _UserStartupWidgetPK = value; SendPropertyChanged("UserStartupWidgetPK"); } }
		}

		[Column(Storage = "_UserFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? UserFK
		{
			get { return _UserFK; }
			// Once the User reference has been loaded or assigned, a raw key change would
			// contradict it, so this throws; change the User property instead, which rewrites the
			// key itself.
			set { if (_UserFK != value) { if (_User.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _UserFK = value; SendPropertyChanged("UserFK"); } }
		}

		[Column(Storage = "_StartupWidgetFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? StartupWidgetFK
		{
			get { return _StartupWidgetFK; }
			// Same guard as UserFK: after StartupWidget is loaded or assigned, the key can only
			// change through that property.
			set { if (_StartupWidgetFK != value) { if (_StartupWidget.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _StartupWidgetFK = value; SendPropertyChanged("StartupWidgetFK"); } }
		}

		/// <summary>
		/// NOT NULL int with no default here, so a new entity saves 0 for Col, Page and Row unless
		/// they are set.
		/// </summary>
		[Column(Storage = "_Col", DbType = "Int NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public int Col
		{
			get { return _Col; }
			set { if (_Col != value) { SendPropertyChanging(); _Col = value; SendPropertyChanged("Col"); } }
		}

		/// <summary>
		/// The 100-character limit is not checked in this class; longer values only fail when the
		/// database receives them.
		/// </summary>
		[Column(Storage = "_ParamXML", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string ParamXML
		{
			get { return _ParamXML; }
			set { if (_ParamXML != value) { SendPropertyChanging(); _ParamXML = value; SendPropertyChanged("ParamXML"); } }
		}

		[Column(Storage = "_Title", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Title
		{
			get { return _Title; }
			set { if (_Title != value) { SendPropertyChanging(); _Title = value; SendPropertyChanged("Title"); } }
		}

		[Column(Storage = "_Page", DbType = "Int NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public int Page
		{
			get { return _Page; }
			set { if (_Page != value) { SendPropertyChanging(); _Page = value; SendPropertyChanged("Page"); } }
		}

		[Column(Storage = "_Row", DbType = "Int NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public int Row
		{
			get { return _Row; }
			set { if (_Row != value) { SendPropertyChanging(); _Row = value; SendPropertyChanged("Row"); } }
		}

		[Column(Storage = "_SQLQuery", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string SQLQuery
		{
			get { return _SQLQuery; }
			set { if (_SQLQuery != value) { SendPropertyChanging(); _SQLQuery = value; SendPropertyChanged("SQLQuery"); } }
		}

		/// <summary>
		/// Sole concurrency token: every other column uses UpdateCheck.Never, so an update is
		/// checked against this rowversion alone and a mismatch raises a change conflict;
		/// AutoSync.Always reloads it after each insert and update.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "StartupWidget_UserStartupWidget", Storage = "_StartupWidget", ThisKey = "StartupWidgetFK", OtherKey = "StartupWidgetPK", IsForeignKey = true)]
		public StartupWidget StartupWidget
		{
			get { return _StartupWidget.Entity; }
			set
			{
				StartupWidget previousValue = _StartupWidget.Entity;
				// The second test lets even a same-value or null assignment through on a reference
				// that was never loaded or set, marking it assigned so that the raw FK setter
				// starts refusing changes.
				if (previousValue != value || _StartupWidget.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						// The old entity is detached before the new one is stored; only this side
						// of the relation is updated here.
						_StartupWidget.Entity = null;
					}
					_StartupWidget.Entity = value;
					if (value != null)
					{
						// The key is copied when the reference is assigned: a StartupWidget whose
						// StartupWidgetPK is 7 sets StartupWidgetFK to 7, and null clears it.
						_StartupWidgetFK = value.StartupWidgetPK;
					}
					else
					{
						_StartupWidgetFK = default(int?);
					}
					// The event names the association, not StartupWidgetFK, even though both have
					// changed.
					SendPropertyChanged("StartupWidget");
				}
			}
		}

		[Association(Name = "User_UserStartupWidget", Storage = "_User", ThisKey = "UserFK", OtherKey = "UserPK", IsForeignKey = true)]
		public User User
		{
			get { return _User.Entity; }
			set
			{
				User previousValue = _User.Entity;
				// Same rule as StartupWidget: a first assignment always goes through, and later
				// ones only when the reference differs.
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
						// For example, a User with UserPK 42 leaves UserFK at 42; assigning null
						// resets UserFK to null.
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
		/// Called before each field is written so listeners still see the old values.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if (PropertyChanging != null)
			{
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Unlike PropertyChanging, each raise creates its own args carrying the actual property
		/// name.
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Id forwards to UserStartupWidgetPK through its notifying setter, so setting Id raises
		/// the same events as setting the key directly.
		/// </summary>
		public override int Id
		{
			get { return UserStartupWidgetPK; }
			set { UserStartupWidgetPK = value; }
		}
	}
}
