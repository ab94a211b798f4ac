/*
 * Maps rows of dbo.TimeClockEntryType to objects that LINQ to SQL can track, load and save. Each
 * column property wraps a private field. Its setter raises PropertyChanging before a real change
 * and PropertyChanged after it, and the change tracker relies on that order. The constructor wires
 * each child EntitySet to attach and detach callbacks, so adding or removing a child also updates
 * that child's back-reference. The EntityRef setters keep both ends of each link pointing at each
 * other and copy key values into the key fields.
 */
namespace Lorrania.BusinessObjects
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TimeClockEntryType")]
	public class TimeClockEntryType : BusinessEntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// One args object with an empty property name is shared by every PropertyChanging raise in
		/// every instance, so listeners are never told which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _TimeClockEntryTypePK;
		
		private System.Nullable<int> _TimeClockAccrualFK;
		
		private string _Name;
		
		private bool _PaidHours;
		
		private bool _CalculateTowardsOverTimeHours;
		
		private bool _CalculateTowardsAccruals;
		
		private bool _RegularHours;
		
		private bool _Overtime1;
		
		private bool _Overtime2;
		
		private bool _Overtime3;
		
		private System.Data.Linq.Binary _LastAccess;
		
		private EntitySet<TimeCardTotal> _TimeCardTotals;

		private EntitySet<TimeClockAccrual> _TimeClockAccruals;
		
		private EntitySet<TimeClockEntry> _TimeClockEntries;
		
		/// <summary>
		/// TimeClockEntryType2 and TimeClockEntryType1 are the two ends of one self-association
		/// that joins the primary key to itself, so setting one end on an object sets the other end
		/// on its partner.
		/// </summary>
		private EntityRef<TimeClockEntryType> _TimeClockEntryType2;
		
		private EntityRef<TimeClockAccrual> _TimeClockAccrual;
		
		private EntityRef<TimeClockEntryType> _TimeClockEntryType1;

		public TimeClockEntryType()
		{
			// Adding an item to one of these sets runs the attach callback, which points the item
			// back at this entity, and removing an item runs the detach callback, which clears
			// that pointer.
			this._TimeCardTotals = new EntitySet<TimeCardTotal>(new Action<TimeCardTotal>(this.attach_TimeCardTotals), new Action<TimeCardTotal>(this.detach_TimeCardTotals));
			this._TimeClockAccruals = new EntitySet<TimeClockAccrual>(new Action<TimeClockAccrual>(this.attach_TimeClockAccruals), new Action<TimeClockAccrual>(this.detach_TimeClockAccruals));
			this._TimeClockEntries = new EntitySet<TimeClockEntry>(new Action<TimeClockEntry>(this.attach_TimeClockEntries), new Action<TimeClockEntry>(this.detach_TimeClockEntries));
			// A default EntityRef holds no entity and reports HasLoadedOrAssignedValue as false
			// until it is loaded or assigned, including an assignment of null.
			this._TimeClockEntryType2 = default(EntityRef<TimeClockEntryType>);
			this._TimeClockAccrual = default(EntityRef<TimeClockAccrual>);
			this._TimeClockEntryType1 = default(EntityRef<TimeClockEntryType>);
		}
		
		/// <summary>
		/// The database generates this identity value, and AutoSync.OnInsert copies it back after
		/// an insert. UpdateCheck.Never keeps it, like every column here, out of the concurrency
		/// check, which leaves that check to LastAccess.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TimeClockEntryTypePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int TimeClockEntryTypePK
		{
			get
			{
				return this._TimeClockEntryTypePK;
			}
			set
			{
				if ((this._TimeClockEntryTypePK != value))
				{
					// Once TimeClockEntryType1 has been loaded or assigned, that reference
					// controls the key because its setter copies the partner's key. Changing the
					// key directly then throws, unless the new value equals the current one.
					if (this._TimeClockEntryType1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._TimeClockEntryTypePK = value;
					this.SendPropertyChanged("TimeClockEntryTypePK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TimeClockAccrualFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> TimeClockAccrualFK
		{
			get
			{
				return this._TimeClockAccrualFK;
			}
			set
			{
				if ((this._TimeClockAccrualFK != value))
				{
					// Once the TimeClockAccrual reference has been loaded or assigned, the foreign
					// key must be changed through that reference, which writes this field itself.
					// A direct change then throws.
					if (this._TimeClockAccrual.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._TimeClockAccrualFK = value;
					this.SendPropertyChanged("TimeClockAccrualFK");
				}
			}
		}
		
		/// <summary>
		/// The setter checks neither null nor the 50-character limit that the column declares.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(50) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				// The != operator on strings compares values ordinally, so changing "Abc" to "abc"
				// counts as a change and raises both events.
				if ((this._Name != value))
				{
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaidHours", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool PaidHours
		{
			get
			{
				return this._PaidHours;
			}
			set
			{
				if ((this._PaidHours != value))
				{
					this.SendPropertyChanging();
					this._PaidHours = value;
					this.SendPropertyChanged("PaidHours");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CalculateTowardsOverTimeHours", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool CalculateTowardsOverTimeHours
		{
			get
			{
				return this._CalculateTowardsOverTimeHours;
			}
			set
			{
				if ((this._CalculateTowardsOverTimeHours != value))
				{
					this.SendPropertyChanging();
					this._CalculateTowardsOverTimeHours = value;
					this.SendPropertyChanged("CalculateTowardsOverTimeHours");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CalculateTowardsAccruals", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool CalculateTowardsAccruals
		{
			get
			{
				return this._CalculateTowardsAccruals;
			}
			set
			{
				if ((this._CalculateTowardsAccruals != value))
				{
					this.SendPropertyChanging();
					this._CalculateTowardsAccruals = value;
					this.SendPropertyChanged("CalculateTowardsAccruals");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RegularHours", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool RegularHours
		{
			get
			{
				return this._RegularHours;
			}
			set
			{
				if ((this._RegularHours != value))
				{
					this.SendPropertyChanging();
					this._RegularHours = value;
					this.SendPropertyChanged("RegularHours");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Overtime1", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool Overtime1
		{
			get
			{
				return this._Overtime1;
			}
			set
			{
				if ((this._Overtime1 != value))
				{
					this.SendPropertyChanging();
					this._Overtime1 = value;
					this.SendPropertyChanged("Overtime1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Overtime2", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool Overtime2
		{
			get
			{
				return this._Overtime2;
			}
			set
			{
				if ((this._Overtime2 != value))
				{
					this.SendPropertyChanging();
					this._Overtime2 = value;
					this.SendPropertyChanged("Overtime2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Overtime3", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool Overtime3
		{
			get
			{
				return this._Overtime3;
			}
			set
			{
				if ((this._Overtime3 != value))
				{
					this.SendPropertyChanging();
					this._Overtime3 = value;
					this.SendPropertyChanged("Overtime3");
				}
			}
		}
		
		/// <summary>
		/// The database replaces a rowversion on every insert and update. AutoSync.Always reloads
		/// it after each submit, and IsVersion makes updates and deletes check it against the
		/// stored row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary LastAccess
		{
			get
			{
				return this._LastAccess;
			}
			set
			{
				if ((this._LastAccess != value))
				{
					this.SendPropertyChanging();
					this._LastAccess = value;
					this.SendPropertyChanged("LastAccess");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TimeClockEntryType_TimeCardTotal", Storage="_TimeCardTotals", ThisKey="TimeClockEntryTypePK", OtherKey="TimeClockEntryTypeFK")]
		public EntitySet<TimeCardTotal> TimeCardTotals
		{
			get
			{
				return this._TimeCardTotals;
			}
			set
			{
				// Assign replaces the set's contents with the given sequence, so the attach and
				// detach callbacks run for the items that are added and removed.
				this._TimeCardTotals.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TimeClockEntryType_TimeClockAccrual", Storage="_TimeClockAccruals", ThisKey="TimeClockEntryTypePK", OtherKey="TimClockEntryTypeFK")]
		public EntitySet<TimeClockAccrual> TimeClockAccruals
		{
			get
			{
				return this._TimeClockAccruals;
			}
			set
			{
				this._TimeClockAccruals.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TimeClockEntryType_TimeClockEntry", Storage="_TimeClockEntries", ThisKey="TimeClockEntryTypePK", OtherKey="TimeClockEntryTypeFK")]
		public EntitySet<TimeClockEntry> TimeClockEntries
		{
			get
			{
				return this._TimeClockEntries;
			}
			set
			{
				this._TimeClockEntries.Assign(value);
			}
		}
		
		/// <summary>
		/// IsForeignKey=false marks this as the end that owns no column, so its setter changes no
		/// key here. It sets the partner's TimeClockEntryType1 to this object, and that setter
		/// copies this object's key into the partner.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TimeClockEntryType_TimeClockEntryType", Storage="_TimeClockEntryType2", ThisKey="TimeClockEntryTypePK", OtherKey="TimeClockEntryTypePK", IsUnique=true, IsForeignKey=false)]
		public TimeClockEntryType TimeClockEntryType2
		{
			get
			{
				return this._TimeClockEntryType2.Entity;
			}
			set
			{
				TimeClockEntryType previousValue = this._TimeClockEntryType2.Entity;
				// The second test lets a first assignment go through even when it equals the
				// current value, which marks the reference as assigned. After that, assigning the
				// same value again does nothing.
				if (((previousValue != value) 
							|| (this._TimeClockEntryType2.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// This reference is cleared before the old partner is told. When the
						// partner's setter calls back here, it finds a null previous value and a
						// null new value on an assigned reference, so it returns and the recursion
						// stops.
						this._TimeClockEntryType2.Entity = null;
						previousValue.TimeClockEntryType1 = null;
					}
					// If value is X, X.TimeClockEntryType1 becomes this. X's setter calls back
					// here, finds X already stored and returns, then copies this object's key into
					// X.
					this._TimeClockEntryType2.Entity = value;
					if ((value != null))
					{
						value.TimeClockEntryType1 = this;
					}
					this.SendPropertyChanged("TimeClockEntryType2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TimeClockAccrual_TimeClockEntryType", Storage="_TimeClockAccrual", ThisKey="TimeClockAccrualFK", OtherKey="TimeClockAccrualPK", IsForeignKey=true)]
		public TimeClockAccrual TimeClockAccrual
		{
			get
			{
				return this._TimeClockAccrual.Entity;
			}
			set
			{
				TimeClockAccrual previousValue = this._TimeClockAccrual.Entity;
				if (((previousValue != value) 
							|| (this._TimeClockAccrual.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TimeClockAccrual.Entity = null;
						// This reference is cleared before the old accrual's collection is
						// changed. Any call back into this setter then finds the same value
						// already stored and does nothing.
						previousValue.TimeClockEntryTypes.Remove(this);
					}
					this._TimeClockAccrual.Entity = value;
					if ((value != null))
					{
						value.TimeClockEntryTypes.Add(this);
						// The key is copied from the accrual as it is at this moment. An accrual
						// whose TimeClockAccrualPK is still 0 therefore gives a foreign key of 0.
						this._TimeClockAccrualFK = value.TimeClockAccrualPK;
					}
					else
					{
						// The nullable column takes null when the accrual is removed, not 0.
						this._TimeClockAccrualFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("TimeClockAccrual");
				}
			}
		}
		
		/// <summary>
		/// IsForeignKey=true makes this the end that owns the key. Because the association joins
		/// primary key to primary key, this setter writes the partner's key into this row's own
		/// primary key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TimeClockEntryType_TimeClockEntryType", Storage="_TimeClockEntryType1", ThisKey="TimeClockEntryTypePK", OtherKey="TimeClockEntryTypePK", IsForeignKey=true)]
		public TimeClockEntryType TimeClockEntryType1
		{
			get
			{
				return this._TimeClockEntryType1.Entity;
			}
			set
			{
				TimeClockEntryType previousValue = this._TimeClockEntryType1.Entity;
				if (((previousValue != value) 
							|| (this._TimeClockEntryType1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TimeClockEntryType1.Entity = null;
						previousValue.TimeClockEntryType2 = null;
					}
					this._TimeClockEntryType1.Entity = value;
					if ((value != null))
					{
						value.TimeClockEntryType2 = this;
						// A partner with key 7 sets this field to 7. The field is written
						// directly, so no TimeClockEntryTypePK event is raised and the check in
						// that property's setter is skipped.
						this._TimeClockEntryTypePK = value.TimeClockEntryTypePK;
					}
					else
					{
						// Clearing this reference resets the primary key to 0. This also happens
						// to the old partner when TimeClockEntryType2 is reassigned, because that
						// path clears the partner's TimeClockEntryType1.
						this._TimeClockEntryTypePK = default(int);
					}
					this.SendPropertyChanged("TimeClockEntryType1");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// The change tracker reads this event as "this entity is about to change", so every setter
		/// calls this method before it writes a field.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new args object is created for each raise, so it can carry the name of the property
		/// that changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Raising PropertyChanging marks this entity as changing before the child's back-reference
		/// is set to this entity.
		/// </summary>
		private void attach_TimeCardTotals(TimeCardTotal entity)
		{
			this.SendPropertyChanging();
			entity.TimeClockEntryType = this;
		}
		
		/// <summary>
		/// The child's back-reference is set to null, which detaches it from this entity.
		/// </summary>
		private void detach_TimeCardTotals(TimeCardTotal entity)
		{
			this.SendPropertyChanging();
			entity.TimeClockEntryType = null;
		}
		
		private void attach_TimeClockAccruals(TimeClockAccrual entity)
		{
			this.SendPropertyChanging();
			entity.TimeClockEntryType = this;
		}
		
		private void detach_TimeClockAccruals(TimeClockAccrual entity)
		{
			this.SendPropertyChanging();
			entity.TimeClockEntryType = null;
		}
		
		private void attach_TimeClockEntries(TimeClockEntry entity)
		{
			this.SendPropertyChanging();
			entity.TimeClockEntryType = this;
		}
		
		private void detach_TimeClockEntries(TimeClockEntry entity)
		{
			this.SendPropertyChanging();
			entity.TimeClockEntryType = null;
		}	

		/// <summary>
		/// Id goes through the TimeClockEntryTypePK property, not the field, so setting Id raises
		/// the same events. It also throws once TimeClockEntryType1 has been loaded or assigned and
		/// the value differs.
		/// </summary>
		public override int Id
		{
			get
			{
				return this.TimeClockEntryTypePK;
			}
			set
			{
				this.TimeClockEntryTypePK = value;
			}
		}
	}
}
