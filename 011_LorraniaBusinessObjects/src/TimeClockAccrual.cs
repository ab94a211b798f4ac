/*
 * Maps rows of dbo.TimeClockAccrual for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.TimeClockAccrual")]
	public partial class TimeClockAccrual : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared args object with an empty property name serves every PropertyChanging raise
		/// in this class. Listeners learn that a change is coming but not which member, and no new
		/// args object is created per setter call.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _TimeClockAccrualPK;
		private int? _TimClockEntryTypeFK;
		private string _Name;
		private Binary _LastAccess;
		/// <summary>
		/// Lazily loaded TimeClockEntryType paired with TimClockEntryTypeFK. Once it holds a loaded
		/// or assigned value, the raw key setter refuses to change the key.
		/// </summary>
		private EntityRef<TimeClockEntryType> _TimeClockEntryType;
		private EntitySet<UserAccrual> _UserAccruals;
		private EntitySet<TimeClockEntryType> _TimeClockEntryTypes;
		private EntitySet<EmploymentTypeAccrual> _EmploymentTypeAccruals;

		/// <summary>
		/// Each EntitySet gets attach and detach callbacks. Adding a child to one of these
		/// collections points the child back at this accrual, and removing it clears that
		/// back-reference.
		/// </summary>
		public TimeClockAccrual()
		{
			_TimeClockEntryType = default(EntityRef<TimeClockEntryType>);
			_UserAccruals = new EntitySet<UserAccrual>(new Action<UserAccrual>(attach_UserAccruals), new Action<UserAccrual>(detach_UserAccruals));
			_TimeClockEntryTypes = new EntitySet<TimeClockEntryType>(new Action<TimeClockEntryType>(attach_TimeClockEntryTypes), new Action<TimeClockEntryType>(detach_TimeClockEntryTypes));
			_EmploymentTypeAccruals = new EntitySet<EmploymentTypeAccrual>(new Action<EmploymentTypeAccrual>(attach_EmploymentTypeAccruals), new Action<EmploymentTypeAccrual>(detach_EmploymentTypeAccruals));
		}

		/// <summary>
		/// Identity key generated by the database. AutoSync.OnInsert copies the generated number
		/// into this field after an insert, so a new object reads 0 until it has been submitted.
		/// </summary>
		[Column(Storage = "_TimeClockAccrualPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int TimeClockAccrualPK
		{
			get { return _TimeClockAccrualPK; }
			set { if (_TimeClockAccrualPK != value) { SendPropertyChanging(); _TimeClockAccrualPK = value; SendPropertyChanged("TimeClockAccrualPK"); } }
		}

		[Column(Storage = "_TimClockEntryTypeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? TimClockEntryTypeFK
		{
			get { return _TimClockEntryTypeFK; }
			// The raw key may change only while the TimeClockEntryType reference is neither loaded
			// nor assigned; otherwise key and object could disagree, so the exception is thrown.
			// Setting an equal value, null to null included, skips the check and raises no events.
			set { if (_TimClockEntryTypeFK != value) { if (_TimeClockEntryType.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _TimClockEntryTypeFK = value; SendPropertyChanged("TimClockEntryTypeFK"); } }
		}

		[Column(Storage = "_Name", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Name
		{
			get { return _Name; }
			set { if (_Name != value) { SendPropertyChanging(); _Name = value; SendPropertyChanged("Name"); } }
		}

		/// <summary>
		/// Rowversion column that the database rewrites on every write. AutoSync.Always reads it
		/// back after inserts and updates, and IsVersion makes it the concurrency check, which is
		/// why the other columns use UpdateCheck.Never.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "TimeClockEntryType_TimeClockAccrual", Storage = "_TimeClockEntryType", ThisKey = "TimClockEntryTypeFK", OtherKey = "TimeClockEntryTypePK", IsForeignKey = true)]
		public TimeClockEntryType TimeClockEntryType
		{
			get { return _TimeClockEntryType.Entity; }
			set
			{
				TimeClockEntryType previousValue = _TimeClockEntryType.Entity;
				// The second condition lets the first assignment run even when the value equals
				// the current entity, such as null on a fresh object, so the reference becomes
				// marked as assigned.
				if (previousValue != value || _TimeClockEntryType.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						// The reference is cleared before leaving the old parent's collection. If
						// that removal calls back into this setter with null, previousValue and
						// value are then both null and the reference is already assigned, so the
						// guard above ends the recursion.
						_TimeClockEntryType.Entity = null;
						previousValue.TimeClockAccruals.Remove(this);
					}
					_TimeClockEntryType.Entity = value;
					if (value != null)
					{
						value.TimeClockAccruals.Add(this);
						// Keeps the key column in step with the object. Assigning an entry type
						// whose TimeClockEntryTypePK is 12 stores 12 here, and assigning null
						// stores null. The field is written directly, so the key setter's
						// exception check is not hit.
						_TimClockEntryTypeFK = value.TimeClockEntryTypePK;
					}
					else
					{
						_TimClockEntryTypeFK = default(int?);
					}
					SendPropertyChanged("TimeClockEntryType");
				}
			}
		}

		[Association(Name = "TimeClockAccrual_UserAccrual", Storage = "_UserAccruals", ThisKey = "TimeClockAccrualPK", OtherKey = "TimeClockAccrualFK")]
		public EntitySet<UserAccrual> UserAccruals
		{
			get { return _UserAccruals; }
			// Assign replaces the collection's contents, so the detach callback runs for children
			// that drop out and the attach callback for children that come in.
			set { _UserAccruals.Assign(value); }
		}

		[Association(Name = "TimeClockAccrual_TimeClockEntryType", Storage = "_TimeClockEntryTypes", ThisKey = "TimeClockAccrualPK", OtherKey = "TimeClockAccrualFK")]
		public EntitySet<TimeClockEntryType> TimeClockEntryTypes
		{
			get { return _TimeClockEntryTypes; }
			set { _TimeClockEntryTypes.Assign(value); }
		}

		[Association(Name = "TimeClockAccrual_EmploymentTypeAccrual", Storage = "_EmploymentTypeAccruals", ThisKey = "TimeClockAccrualPK", OtherKey = "TimeClockAccrualFK")]
		public EntitySet<EmploymentTypeAccrual> EmploymentTypeAccruals
		{
			get { return _EmploymentTypeAccruals; }
			set { _EmploymentTypeAccruals.Assign(value); }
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
		/// Called by the EntitySet when a UserAccrual is added. PropertyChanging is raised first so
		/// change tracking sees this entity as touched before the child's back-reference is set.
		/// </summary>
		private void attach_UserAccruals(UserAccrual entity)
		{
			SendPropertyChanging();
			entity.TimeClockAccrual = this;
		}

		/// <summary>
		/// Called when a UserAccrual is removed; it clears the child's reference to this accrual.
		/// </summary>
		private void detach_UserAccruals(UserAccrual entity)
		{
			SendPropertyChanging();
			entity.TimeClockAccrual = null;
		}

		/// <summary>
		/// The TimeClockEntryTypes callbacks set and clear TimeClockAccrual on the child, which is
		/// a different member from the TimeClockEntryType reference this class holds.
		/// </summary>
		private void attach_TimeClockEntryTypes(TimeClockEntryType entity)
		{
			SendPropertyChanging();
			entity.TimeClockAccrual = this;
		}

		private void detach_TimeClockEntryTypes(TimeClockEntryType entity)
		{
			SendPropertyChanging();
			entity.TimeClockAccrual = null;
		}

		private void attach_EmploymentTypeAccruals(EmploymentTypeAccrual entity)
		{
			SendPropertyChanging();
			entity.TimeClockAccrual = this;
		}

		private void detach_EmploymentTypeAccruals(EmploymentTypeAccrual entity)
		{
			SendPropertyChanging();
			entity.TimeClockAccrual = null;
		}

		/// <summary>
		/// Exposes the identity key through the base class's Id. Setting Id goes through the
		/// notifying key setter, so it raises the same events as setting TimeClockAccrualPK.
		/// </summary>
		public override int Id
		{
			get { return TimeClockAccrualPK; }
			set { TimeClockAccrualPK = value; }
		}
	}
}
