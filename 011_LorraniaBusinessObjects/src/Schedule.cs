/*
 * Maps rows of dbo.Schedule for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.Schedule")]
	public partial class Schedule : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Empty-named PropertyChanging args shared across all instances.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _SchedulePK;
		private int? _ScheduleTypeFK;
		private string _Description;
		/// <summary>
		/// Not database generated: stays null unless code assigns it.
		/// </summary>
		private DateTime? _CreatedDate;
		private Binary _LastAccess;
		private EntityRef<ScheduleType> _ScheduleType;
		private EntitySet<ScheduleResource> _ScheduleResources;
		private EntitySet<ScheduleDetail> _ScheduleDetails;

		public Schedule()
		{
			// The type reference starts empty, so ScheduleTypeFK may be set directly until
			// ScheduleType is touched; both child sets get attach and detach callbacks that keep
			// each child's Schedule reference in step.
			_ScheduleType = default(EntityRef<ScheduleType>);
			_ScheduleResources = new EntitySet<ScheduleResource>(new Action<ScheduleResource>(attach_ScheduleResources), new Action<ScheduleResource>(detach_ScheduleResources));
			_ScheduleDetails = new EntitySet<ScheduleDetail>(new Action<ScheduleDetail>(attach_ScheduleDetails), new Action<ScheduleDetail>(detach_ScheduleDetails));
		}

		[Column(Storage = "_SchedulePK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int SchedulePK
		{
			get { return _SchedulePK; }
			set { if (_SchedulePK != value) { SendPropertyChanging(); _SchedulePK = value; SendPropertyChanged("SchedulePK"); } }
		}

		[Column(Storage = "_ScheduleTypeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? ScheduleTypeFK
		{
			get { return _ScheduleTypeFK; }
			// Once ScheduleType has been loaded or assigned, changing the raw key throws
			// ForeignKeyReferenceAlreadyHasValueException; switch types through ScheduleType
			// instead.
			set { if (_ScheduleTypeFK != value) { if (_ScheduleType.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _ScheduleTypeFK = value; SendPropertyChanged("ScheduleTypeFK"); } }
		}

		[Column(Storage = "_Description", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Description
		{
			get { return _Description; }
			set { if (_Description != value) { SendPropertyChanging(); _Description = value; SendPropertyChanged("Description"); } }
		}

		[Column(Storage = "_CreatedDate", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
		public DateTime? CreatedDate
		{
			get { return _CreatedDate; }
			set { if (_CreatedDate != value) { SendPropertyChanging(); _CreatedDate = value; SendPropertyChanged("CreatedDate"); } }
		}

		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "ScheduleType_Schedule", Storage = "_ScheduleType", ThisKey = "ScheduleTypeFK", OtherKey = "ScheduleTypePK", IsForeignKey = true)]
		public ScheduleType ScheduleType
		{
			get { return _ScheduleType.Entity; }
			set
			{
				ScheduleType previousValue = _ScheduleType.Entity;
				// The second condition lets a first assignment through even when equal, which
				// marks the reference as assigned.
				if (previousValue != value || _ScheduleType.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						// This setter touches no collection on ScheduleType: it only swaps the
						// reference and the key, so the link is navigable from Schedule alone.
						_ScheduleType.Entity = null;
					}
					_ScheduleType.Entity = value;
					if (value != null)
					{
						// A type with ScheduleTypePK 3 sets the key to 3; assigning null sets it
						// to null, and the field is written directly because the FK setter would
						// now throw.
						_ScheduleTypeFK = value.ScheduleTypePK;
					}
					else
					{
						_ScheduleTypeFK = default(int?);
					}
					SendPropertyChanged("ScheduleType");
				}
			}
		}

		[Association(Name = "Schedule_ScheduleResource", Storage = "_ScheduleResources", ThisKey = "SchedulePK", OtherKey = "ScheduleFK")]
		public EntitySet<ScheduleResource> ScheduleResources
		{
			get { return _ScheduleResources; }
			// Assign fills the existing set from the given items, keeping the set object and its
			// callbacks.
			set { _ScheduleResources.Assign(value); }
		}

		/// <summary>
		/// Details join on ScheduleFK, the same child column name as resources but in a different
		/// table.
		/// </summary>
		[Association(Name = "Schedule_ScheduleDetail", Storage = "_ScheduleDetails", ThisKey = "SchedulePK", OtherKey = "ScheduleFK")]
		public EntitySet<ScheduleDetail> ScheduleDetails
		{
			get { return _ScheduleDetails; }
			set { _ScheduleDetails.Assign(value); }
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

		private void attach_ScheduleResources(ScheduleResource entity)
		{
			// The schedule raises PropertyChanging before a child joins, so listeners on the
			// parent learn that its set is changing.
			SendPropertyChanging();
			// Adding a resource to ScheduleResources points its Schedule back at this schedule.
			entity.Schedule = this;
		}

		private void detach_ScheduleResources(ScheduleResource entity)
		{
			SendPropertyChanging();
			// Removal clears the resource's Schedule reference and leaves the row itself in place.
			entity.Schedule = null;
		}

		private void attach_ScheduleDetails(ScheduleDetail entity)
		{
			SendPropertyChanging();
			// Details follow the same pattern: joining the set makes this the detail's Schedule.
			entity.Schedule = this;
		}

		private void detach_ScheduleDetails(ScheduleDetail entity)
		{
			SendPropertyChanging();
			// A detail removed from the set is left with a null Schedule.
			entity.Schedule = null;
		}

		public override int Id
		{
			// Id reads and writes SchedulePK, so assignments through the base class raise the
			// key's notifications.
			get { return SchedulePK; }
			set { SchedulePK = value; }
		}
	}
}
