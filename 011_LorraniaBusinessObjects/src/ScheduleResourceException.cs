/*
 * Maps rows of dbo.ScheduleResourceException for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	/// <summary>
	/// Stored in an Int NOT NULL column, so rows hold each member's implicit number: Adjust is 0,
	/// Exclude is 1 and Unavailable is 2. Reordering the members or inserting one before another
	/// changes what existing rows mean.
	/// </summary>
	public enum ScheduleResourceExceptionType
	{
		Adjust,
		Exclude,
		Unavailable
	}

	[Table(Name = "dbo.ScheduleResourceException")]
	public partial class ScheduleResourceException : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name is passed on every PropertyChanging.
		/// Listeners learn only that the entity is about to change, not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _ScheduleResourceExceptionPK;
		private int? _ScheduleResourceFK;
		private DateTime _ExceptionDate;
		private ScheduleResourceExceptionType _ScheduleResourceExceptionType;
		private int _DurationMinute;
		private string _Description;
		private Binary _LastAccess;
		private EntityRef<ScheduleResource> _ScheduleResource;

		public ScheduleResourceException()
		{
			_ScheduleResource = default(EntityRef<ScheduleResource>);
		}

		/// <summary>
		/// The database assigns this key on insert, and AutoSync.OnInsert copies it back. A new
		/// entity therefore reads 0 until it has been submitted.
		/// </summary>
		[Column(Storage = "_ScheduleResourceExceptionPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int ScheduleResourceExceptionPK
		{
			get { return _ScheduleResourceExceptionPK; }
			set { if (_ScheduleResourceExceptionPK != value) { SendPropertyChanging(); _ScheduleResourceExceptionPK = value; SendPropertyChanged("ScheduleResourceExceptionPK"); } }
		}

		[Column(Storage = "_ScheduleResourceFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? ScheduleResourceFK
		{
			get { return _ScheduleResourceFK; }
			// Once the ScheduleResource reference has been loaded or assigned, changing the raw
			// key throws ForeignKeyReferenceAlreadyHasValueException. Change the association
			// through ScheduleResource instead, so the key and the object cannot disagree.
			set { if (_ScheduleResourceFK != value) { if (_ScheduleResource.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _ScheduleResourceFK = value; SendPropertyChanged("ScheduleResourceFK"); } }
		}

		[Column(Storage = "_ExceptionDate", DbType = "DateTime NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public DateTime ExceptionDate
		{
			get { return _ExceptionDate; }
			// DateTime inequality compares ticks only, so assigning the same instant with a
			// different Kind raises no change events.
			set { if (_ExceptionDate != value) { SendPropertyChanging(); _ExceptionDate = value; SendPropertyChanged("ExceptionDate"); } }
		}

		[Column(Storage = "_ScheduleResourceExceptionType", DbType = "Int NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public ScheduleResourceExceptionType ScheduleResourceExceptionType
		{
			get { return _ScheduleResourceExceptionType; }
			set { if (_ScheduleResourceExceptionType != value) { SendPropertyChanging(); _ScheduleResourceExceptionType = value; SendPropertyChanged("ScheduleResourceExceptionType"); } }
		}

		[Column(Storage = "_DurationMinute", DbType = "Int NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public int DurationMinute
		{
			get { return _DurationMinute; }
			set { if (_DurationMinute != value) { SendPropertyChanging(); _DurationMinute = value; SendPropertyChanged("DurationMinute"); } }
		}

		[Column(Storage = "_Description", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Description
		{
			get { return _Description; }
			set { if (_Description != value) { SendPropertyChanging(); _Description = value; SendPropertyChanged("Description"); } }
		}

		/// <summary>
		/// The server generates the rowversion and it is reread after every insert and update.
		/// Because every other column says UpdateCheck.Never, this column alone decides whether an
		/// update meets a concurrency conflict.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "ScheduleResource_ScheduleResourceException", Storage = "_ScheduleResource", ThisKey = "ScheduleResourceFK", OtherKey = "ScheduleResourcePK", IsForeignKey = true)]
		public ScheduleResource ScheduleResource
		{
			get { return _ScheduleResource.Entity; }
			set
			{
				ScheduleResource previousValue = _ScheduleResource.Entity;
				// The second test lets an assignment through even when it equals the current, not
				// yet loaded value, so the reference becomes marked as assigned.
				if (previousValue != value || _ScheduleResource.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						// The reference is cleared before the old parent's collection is told to
						// drop this entity. If that removal calls back into this setter with null,
						// the guard sees null equal to null on an assigned reference and does
						// nothing.
						_ScheduleResource.Entity = null;
						previousValue.ScheduleResourceExceptions.Remove(this);
					}
					_ScheduleResource.Entity = value;
					if (value != null)
					{
						value.ScheduleResourceExceptions.Add(this);
						// The key field is written directly because the public ScheduleResourceFK
						// setter would throw now that the reference holds a value. No separate
						// change event is raised for the key.
						_ScheduleResourceFK = value.ScheduleResourcePK;
					}
					else
					{
						_ScheduleResourceFK = default(int?);
					}
					SendPropertyChanged("ScheduleResource");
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

		public decimal DurationHours
		{
			// The minutes are divided by 60.0 as a double and then cast, e.g. 90 minutes gives
			// 1.5.
			get { return (decimal)(DurationMinute / 60.0); }
			// The cast to int truncates toward zero: 1.26 hours gives 75.6 and stores 75 minutes,
			// so reading DurationHours back yields 1.25.
			set { DurationMinute = (int)(value * 60); }
		}

		public override int Id
		{
			// Id goes through the key property, so setting it raises the same events as setting
			// ScheduleResourceExceptionPK.
			get { return ScheduleResourceExceptionPK; }
			set { ScheduleResourceExceptionPK = value; }
		}
	}
}
