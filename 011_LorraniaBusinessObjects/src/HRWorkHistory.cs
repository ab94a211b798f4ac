/*
 * Maps rows of dbo.HRWorkHistory for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.HRWorkHistory")]
	public partial class HRWorkHistory : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared, name-less PropertyChanging args, reused by every setter so that raising the
		/// event allocates nothing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Identity key written back by the database on insert. It stays 0 until the row has been
		/// inserted.
		/// </summary>
		private int _HRWorkHistoryPK;
		private int? _UserFK;
		private bool _IsCurrent;
		private decimal? _PayAmount;
		private string _Comment;
		private string _Department;
		private DateTime? _FromDate;
		private string _JobDescription;
		private string _JobStatus;
		private string _PayRate;
		private string _Position;
		private string _Reason;
		private string _Supervisor;
		private string _Title;
		private DateTime? _ToDate;
		private Binary _LastAccess;
		/// <summary>
		/// Reference to the owning User. Until it is loaded or assigned, UserFK can still be set as
		/// a raw number.
		/// </summary>
		private EntityRef<User> _User;

		public HRWorkHistory()
		{
			// Starts the User reference unloaded and unassigned, so the UserFK setter accepts a
			// plain key at first.
			_User = default(EntityRef<User>);
		}

		[Column(Storage = "_HRWorkHistoryPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int HRWorkHistoryPK
		{
			get { return _HRWorkHistoryPK; }
			set { if (_HRWorkHistoryPK != value) { SendPropertyChanging(); _HRWorkHistoryPK = value; SendPropertyChanged("HRWorkHistoryPK"); } }
		}

		[Column(Storage = "_UserFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? UserFK
		{
			get { return _UserFK; }
			// Throws once the User object has been loaded or assigned, because the key would then
			// contradict it; set User instead. Equal values are ignored without events.
			set { if (_UserFK != value) { if (_User.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _UserFK = value; SendPropertyChanged("UserFK"); } }
		}

		/// <summary>
		/// Non-nullable bit column, so a new record starts with IsCurrent false until it is set.
		/// The setters do not coordinate it across a user's other work-history rows.
		/// </summary>
		[Column(Storage = "_IsCurrent", DbType = "Bit NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public bool IsCurrent
		{
			get { return _IsCurrent; }
			set { if (_IsCurrent != value) { SendPropertyChanging(); _IsCurrent = value; SendPropertyChanged("IsCurrent"); } }
		}

		/// <summary>
		/// Decimal(17,5) allows 12 digits before the point and 5 after, for example
		/// 123456789012.12345. Null means no amount was recorded.
		/// </summary>
		[Column(Storage = "_PayAmount", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? PayAmount
		{
			get { return _PayAmount; }
			set { if (_PayAmount != value) { SendPropertyChanging(); _PayAmount = value; SendPropertyChanged("PayAmount"); } }
		}

		/// <summary>
		/// The setter accepts strings of any length. The 100-character limit of NVarChar(100)
		/// applies only in the database.
		/// </summary>
		[Column(Storage = "_Comment", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Comment
		{
			get { return _Comment; }
			set { if (_Comment != value) { SendPropertyChanging(); _Comment = value; SendPropertyChanged("Comment"); } }
		}

		[Column(Storage = "_Department", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Department
		{
			get { return _Department; }
			set { if (_Department != value) { SendPropertyChanging(); _Department = value; SendPropertyChanged("Department"); } }
		}

		/// <summary>
		/// FromDate and ToDate are each nullable and set independently. Nothing here checks their
		/// order, so an open-ended period is simply a null ToDate.
		/// </summary>
		[Column(Storage = "_FromDate", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
		public DateTime? FromDate
		{
			get { return _FromDate; }
			set { if (_FromDate != value) { SendPropertyChanging(); _FromDate = value; SendPropertyChanged("FromDate"); } }
		}

		[Column(Storage = "_JobDescription", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string JobDescription
		{
			get { return _JobDescription; }
			set { if (_JobDescription != value) { SendPropertyChanging(); _JobDescription = value; SendPropertyChanged("JobDescription"); } }
		}

		[Column(Storage = "_JobStatus", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string JobStatus
		{
			get { return _JobStatus; }
			set { if (_JobStatus != value) { SendPropertyChanging(); _JobStatus = value; SendPropertyChanged("JobStatus"); } }
		}

		/// <summary>
		/// PayRate is free text, unlike the numeric PayAmount. Nothing here links the two fields.
		/// </summary>
		[Column(Storage = "_PayRate", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string PayRate
		{
			get { return _PayRate; }
			set { if (_PayRate != value) { SendPropertyChanging(); _PayRate = value; SendPropertyChanged("PayRate"); } }
		}

		[Column(Storage = "_Position", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Position
		{
			get { return _Position; }
			set { if (_Position != value) { SendPropertyChanging(); _Position = value; SendPropertyChanged("Position"); } }
		}

		[Column(Storage = "_Reason", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Reason
		{
			get { return _Reason; }
			set { if (_Reason != value) { SendPropertyChanging(); _Reason = value; SendPropertyChanged("Reason"); } }
		}

		[Column(Storage = "_Supervisor", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Supervisor
		{
			get { return _Supervisor; }
			set { if (_Supervisor != value) { SendPropertyChanging(); _Supervisor = value; SendPropertyChanged("Supervisor"); } }
		}

		[Column(Storage = "_Title", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Title
		{
			get { return _Title; }
			set { if (_Title != value) { SendPropertyChanging(); _Title = value; SendPropertyChanged("Title"); } }
		}

		[Column(Storage = "_ToDate", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
		public DateTime? ToDate
		{
			get { return _ToDate; }
			set { if (_ToDate != value) { SendPropertyChanging(); _ToDate = value; SendPropertyChanged("ToDate"); } }
		}

		/// <summary>
		/// Rowversion used for optimistic concurrency and refreshed after every insert and update
		/// (AutoSync.Always). Callers normally leave it to the database.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "User_HRWorkHistory", Storage = "_User", ThisKey = "UserFK", OtherKey = "UserPK", IsForeignKey = true)]
		public User User
		{
			get { return _User.Entity; }
			set
			{
				User previousValue = _User.Entity;
				// Also runs when the value is unchanged but the reference has never been loaded or
				// assigned, so the first assignment always marks the reference as assigned.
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
						// Copies the user's key straight into the field, bypassing the UserFK
						// setter, which would now throw. Only this side changes; no collection on
						// User is updated.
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
		/// Exposes HRWorkHistoryPK through the base class's Id. Writes go through the notifying key
		/// setter.
		/// </summary>
		public override int Id
		{
			get { return HRWorkHistoryPK; }
			set { HRWorkHistoryPK = value; }
		}
	}
}
