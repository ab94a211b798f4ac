/*
 * Maps one row of EmploymentTypeAccrual to an object that holds accrual settings and links an
 * employment type to a time-clock accrual. Each link is stored twice: as a nullable foreign-key
 * column and as an object reference loaded through an EntityRef. The reference setters keep the
 * two forms and the parent's EmploymentTypeAccruals collection in agreement. The raw key setters
 * refuse changes once a reference has been loaded or assigned. Every setter raises
 * PropertyChanging before a write and PropertyChanged after it, so a data context can track edits
 * for saving.
 */
#pragma warning disable 1591

namespace Lorrania.BusinessObjects
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.EmploymentTypeAccrual")]
	public class EmploymentTypeAccrual : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared empty-name arguments let PropertyChanging fire without an allocation. Listeners
		/// are told only that the object is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _EmploymentTypeAccrualPK;
		
		private System.Nullable<int> _EmploymentTypeFK;
		
		private System.Nullable<int> _TimeClockAccrualFK;
		
		private System.Nullable<int> _AccrualIntervalType;
		
		private System.Nullable<int> _DaysToActivate;
		
		private System.Nullable<decimal> _AccrualRate;
		
		private System.Nullable<decimal> _AccrualInterval;
		
		private System.Nullable<decimal> _InitialAccrualAmount;
		
		private System.Nullable<decimal> _MaxAmount;
		
		private System.Nullable<decimal> _TotalAccrualAmount;
		
		private System.Nullable<bool> _CarryBalanceForwardYearly;
		
		private System.Nullable<bool> _EnableMax;
		
		private System.Data.Linq.Binary _LastAccess;
		
		/// <summary>
		/// Each EntityRef holds the related object, which may be loaded lazily, and records whether
		/// a value has been loaded or assigned.
		/// </summary>
		private EntityRef<EmploymentType> _EmploymentType;

        private EntityRef<TimeClockAccrual> _TimeClockAccrual;
		
		public EmploymentTypeAccrual()
		{
			// A default EntityRef has no loaded or assigned value. Until one of the association
			// properties is used, the raw foreign-key setters may still change the key.
			this._EmploymentType = default(EntityRef<EmploymentType>);
			this._TimeClockAccrual = default(EntityRef<TimeClockAccrual>);
		}
		
		/// <summary>
		/// The database assigns the key and it is read back after an insert. On an unsaved object
		/// it stays 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmploymentTypeAccrualPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int EmploymentTypeAccrualPK
		{
			get
			{
				return this._EmploymentTypeAccrualPK;
			}
			set
			{
				if ((this._EmploymentTypeAccrualPK != value))
				{
					this.SendPropertyChanging();
					this._EmploymentTypeAccrualPK = value;
					this.SendPropertyChanged("EmploymentTypeAccrualPK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmploymentTypeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> EmploymentTypeFK
		{
			get
			{
				return this._EmploymentTypeFK;
			}
			set
			{
				// The comparison lifts over nullable values: null against null counts as no
				// change, and null against 5 counts as a change.
				if ((this._EmploymentTypeFK != value))
				{
					// Once the EmploymentType reference has been read or set, changing only the
					// key would leave the key and the object out of step, so this throws. Change
					// the link through the EmploymentType property instead.
					if (this._EmploymentType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._EmploymentTypeFK = value;
					this.SendPropertyChanged("EmploymentTypeFK");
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
					// The same guard applies to the time-clock accrual: after its reference is
					// loaded or assigned, change the link through TimeClockAccrual, not through
					// the key.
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
		/// This stores a plain integer; nothing here limits which values it may take.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AccrualIntervalType", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> AccrualIntervalType
		{
			get
			{
				return this._AccrualIntervalType;
			}
			set
			{
				if ((this._AccrualIntervalType != value))
				{
					this.SendPropertyChanging();
					this._AccrualIntervalType = value;
					this.SendPropertyChanged("AccrualIntervalType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DaysToActivate", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> DaysToActivate
		{
			get
			{
				return this._DaysToActivate;
			}
			set
			{
				if ((this._DaysToActivate != value))
				{
					this.SendPropertyChanging();
					this._DaysToActivate = value;
					this.SendPropertyChanged("DaysToActivate");
				}
			}
		}
		
		/// <summary>
		/// The column holds at most eight digits before the decimal point and two after it, for
		/// example 12345678.25.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AccrualRate", DbType="Decimal(10,2)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> AccrualRate
		{
			get
			{
				return this._AccrualRate;
			}
			set
			{
				if ((this._AccrualRate != value))
				{
					this.SendPropertyChanging();
					this._AccrualRate = value;
					this.SendPropertyChanged("AccrualRate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AccrualInterval", DbType="Decimal(10,2)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> AccrualInterval
		{
			get
			{
				return this._AccrualInterval;
			}
			set
			{
				if ((this._AccrualInterval != value))
				{
					this.SendPropertyChanging();
					this._AccrualInterval = value;
					this.SendPropertyChanged("AccrualInterval");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InitialAccrualAmount", DbType="Decimal(10,2)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> InitialAccrualAmount
		{
			get
			{
				return this._InitialAccrualAmount;
			}
			set
			{
				if ((this._InitialAccrualAmount != value))
				{
					this.SendPropertyChanging();
					this._InitialAccrualAmount = value;
					this.SendPropertyChanged("InitialAccrualAmount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaxAmount", DbType="Decimal(10,2)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> MaxAmount
		{
			get
			{
				return this._MaxAmount;
			}
			set
			{
				if ((this._MaxAmount != value))
				{
					this.SendPropertyChanging();
					this._MaxAmount = value;
					this.SendPropertyChanged("MaxAmount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalAccrualAmount", DbType="Decimal(10,2)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> TotalAccrualAmount
		{
			get
			{
				return this._TotalAccrualAmount;
			}
			set
			{
				if ((this._TotalAccrualAmount != value))
				{
					this.SendPropertyChanging();
					this._TotalAccrualAmount = value;
					this.SendPropertyChanged("TotalAccrualAmount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CarryBalanceForwardYearly", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> CarryBalanceForwardYearly
		{
			get
			{
				return this._CarryBalanceForwardYearly;
			}
			set
			{
				if ((this._CarryBalanceForwardYearly != value))
				{
					this.SendPropertyChanging();
					this._CarryBalanceForwardYearly = value;
					this.SendPropertyChanged("CarryBalanceForwardYearly");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EnableMax", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> EnableMax
		{
			get
			{
				return this._EnableMax;
			}
			set
			{
				if ((this._EnableMax != value))
				{
					this.SendPropertyChanging();
					this._EnableMax = value;
					this.SendPropertyChanged("EnableMax");
				}
			}
		}
		
		/// <summary>
		/// The database supplies this row version, and it is the only column checked for
		/// concurrency when the row is saved. It is refreshed after every insert and update.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="EmploymentType_EmploymentTypeAccrual", Storage="_EmploymentType", ThisKey="EmploymentTypeFK", OtherKey="EmploymentTypePK", IsForeignKey=true)]
		public EmploymentType EmploymentType
		{
			get
			{
				return this._EmploymentType.Entity;
			}
			set
			{
				// The body also runs when the new value equals the old one, provided nothing has
				// been loaded or assigned yet. For example, setting null on a fresh object still
				// marks the reference as assigned and clears the key.
				EmploymentType previousValue = this._EmploymentType.Entity;
				if (((previousValue != value) 
							|| (this._EmploymentType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old parent's collection is changed.
						// If that removal sets this property to null again, the re-entrant call
						// sees null equal to null with a value already assigned, and it returns
						// without doing anything.
						this._EmploymentType.Entity = null;
						previousValue.EmploymentTypeAccruals.Remove(this);
					}
					this._EmploymentType.Entity = value;
					if ((value != null))
					{
						// Adding to the new parent's collection happens after the reference is
						// stored. A re-entrant call back to this setter therefore finds the same
						// value and does nothing.
						value.EmploymentTypeAccruals.Add(this);
						// The key is copied directly into the field, so the guard in the
						// EmploymentTypeFK setter is skipped. For a parent that has not been saved
						// yet, this copies its key as it stands now, which is 0.
						this._EmploymentTypeFK = value.EmploymentTypePK;
					}
					else
					{
						// Removing the link also clears the foreign key, and the row is saved with
						// a null reference.
						this._EmploymentTypeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("EmploymentType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TimeClockAccrual_EmploymentTypeAccrual", Storage="_TimeClockAccrual", ThisKey="TimeClockAccrualFK", OtherKey="TimeClockAccrualPK", IsForeignKey=true)]
		public TimeClockAccrual TimeClockAccrual
		{
			get
			{
				return this._TimeClockAccrual.Entity;
			}
			set
			{
				TimeClockAccrual previousValue = this._TimeClockAccrual.Entity;
				// This follows the same steps as the EmploymentType setter: clear the old
				// reference and then remove from the old parent's collection, store the new
				// reference and then add to the new parent's collection, and finally copy the new
				// parent's key or null.
				if (((previousValue != value) 
							|| (this._TimeClockAccrual.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TimeClockAccrual.Entity = null;
						previousValue.EmploymentTypeAccruals.Remove(this);
					}
					this._TimeClockAccrual.Entity = value;
					if ((value != null))
					{
						value.EmploymentTypeAccruals.Add(this);
						this._TimeClockAccrualFK = value.TimeClockAccrualPK;
					}
					else
					{
						this._TimeClockAccrualFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("TimeClockAccrual");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// This is called by every setter before its write, always with the shared empty-name
		/// arguments.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Each call creates new arguments that name the changed property, so listeners can tell
		/// which value changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

        /// <summary>
        /// Code that works through the base type reaches the identity key here. A write goes
        /// through the key property's setter and raises the same change events.
        /// </summary>
        public override int Id
        {
            get { return this.EmploymentTypeAccrualPK; }
            set { this.EmploymentTypeAccrualPK = value; }
        }
	}
}
#pragma warning restore 1591
