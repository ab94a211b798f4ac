/*
 * Maps one row of dbo.TimeCard to an object for LINQ to SQL and adds a few computed display values
 * on top. Every mapped setter follows the same order: partial hook, PropertyChanging, field write,
 * PropertyChanged, partial hook. This order lets a DataContext track edits and lets bound views
 * refresh. The scalar foreign-key columns and their entity references share one key field, so the
 * two must be set through one side only. The three child EntitySets run attach and detach
 * callbacks that point each child back at this card. TotalSum adds the regular and overtime hours
 * from TimeCardTotals once and caches the text.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TimeCard")]
	public partial class TimeCard : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		#region Property Changing
		//event that can be trigger whenever the state of this entity changes
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		//Empty Args
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		//indicate that the property are about to be changed
		protected virtual void SendPropertyChanging()
		{
		    if ((this.PropertyChanging != null))
		    {
		        this.PropertyChanging(this, emptyChangingEventArgs);
		    }
		}
		#endregion
		
		/// <summary>
		/// Held only in memory with no column mapping; whatever code computes the card's hours must
		/// set it through TimeCardTotalHours.
		/// </summary>
		private decimal _totalHours;
		/// <summary>
		/// Cache for TotalSum; once filled it is returned on every later read without summing
		/// again.
		/// </summary>
		private string _totalSum;

		/// <summary>
		/// Forwards to TimeCardPK, so reading or writing Id goes through the mapped key property
		/// and its notifications.
		/// </summary>
		public override int Id
		{
			get { return this.TimeCardPK; }
			set { this.TimeCardPK = value; }
		}
		
		/// <summary>
		/// Builds text from whichever dates are present: both gives "start - end", only StartDate
		/// gives the start alone, only EndDate gives " - end", neither gives an empty string.
		/// </summary>
		public string DisplayName
		{
			get
			{
				string ret = "";
				
				if(StartDate != null)
				{
					ret += StartDate.Value.ToShortDateString();
				}

                if (EndDate != null)
				{
                    ret += " - " + EndDate.Value.ToShortDateString();
				}
				
				return ret;
			}
		}
		
		/// <summary>
		/// Both dates must be set, because calling .Value on a null StartDate or EndDate throws
		/// InvalidOperationException; uses a fixed two-digit month, day and year pattern rather
		/// than the culture's short date.
		/// </summary>
		public string StartEndDates
		{
			get
			{
                return StartDate.Value.ToString("MM/dd/yy") + " - " + EndDate.Value.ToString("MM/dd/yy");
			}
		}

        public decimal TimeCardTotalHours
        {
            get { return this._totalHours; }
            set { this._totalHours = value; }
        }
        public string TimeCardTotalHoursText
        {
            get
            {
                // "#0.00" keeps at least one integer digit and exactly two decimals, so 7.5 shows
                // as "7.50" and 0.25 as "0.25".
                return this._totalHours.ToString("#0.00");
            }
        }

        public string TotalSum
        {
            get
            {
                // Sums only on the first read that finds TimeCardTotals non-null; while the cache
                // is empty and TimeCardTotals is null, the getter returns null.
                if(this._totalSum == null && this.TimeCardTotals != null)
                {
                    decimal tmpTotal = 0;

                    foreach(TimeCardTotal c in this.TimeCardTotals)
                    {
                        // Counts a total when its entry type is flagged as regular or any of the
                        // three overtime levels; totals with none of these flags are skipped.
                        // Example: 40 regular plus 5.5 Overtime1 plus 8 of an unflagged type gives
                        // 45.5, stored as "45.50".
                        if (c.TimeClockEntryType.Overtime1 ||
                            c.TimeClockEntryType.Overtime2 ||
                            c.TimeClockEntryType.Overtime3 ||
                            c.TimeClockEntryType.RegularHours 
                            )
                            tmpTotal += c.TotalHours;
                    }

                    this._totalSum = tmpTotal.ToString("0.00");
                }

                return this._totalSum;
            }
        }

		public TimeCard()
		{
			// Each child collection gets callbacks that run when an item is added or removed, so
			// the child's TimeCard reference follows membership in the set.
			this._TimeCardTotals = new EntitySet<TimeCardTotal>(new Action<TimeCardTotal>(this.attach_TimeCardTotals), new Action<TimeCardTotal>(this.detach_TimeCardTotals));
			this._TimeClockEntries = new EntitySet<TimeClockEntry>(new Action<TimeClockEntry>(this.attach_TimeClockEntries), new Action<TimeClockEntry>(this.detach_TimeClockEntries));
			this._UserAccrualLogs = new EntitySet<UserAccrualLog>(new Action<UserAccrualLog>(this.attach_UserAccrualLogs), new Action<UserAccrualLog>(this.detach_UserAccrualLogs));
			// A default EntityRef holds no entity and reports no loaded or assigned value, which
			// is what lets the foreign-key setters below accept a key.
			this._Department = default(EntityRef<Department>);
			this._PayPeriod = default(EntityRef<PayPeriod>);
			this._PayrollCycle = default(EntityRef<PayrollCycle>);
			this._Shift = default(EntityRef<Shift>);
			this._User = default(EntityRef<User>);
			// Runs last so that a partial OnCreated body sees the collections and references
			// already set up.
			OnCreated();
		}
		
		private int _TimeCardPK;
		
		private System.Nullable<int> _UserFK;
		
		private System.Nullable<int> _PayrollCycleFK;
		
		private System.Nullable<int> _PayPeriodFK;
		
		private System.Nullable<int> _ShiftFK;
		
		private System.Nullable<int> _DepartmentFK;
		
		private System.Nullable<System.DateTime> _StartDate;
		
		private System.Nullable<System.DateTime> _EndDate;
		
		private System.Nullable<bool> _Posted;
		
		private System.Nullable<System.DateTime> _PostedDate;
		
		private System.Nullable<double> _HourlyWage;
		
		private System.Nullable<double> _HourlyOverHeadWage;
		
		private string _HourlyOverTimeWage;
		
		private System.Nullable<bool> _PostOverrided;
		
		private Binary _LastAccess;
		
		private EntitySet<TimeCardTotal> _TimeCardTotals;
		
		private EntitySet<TimeClockEntry> _TimeClockEntries;
		
        private EntitySet<UserAccrualLog> _UserAccrualLogs;

		private EntityRef<Department> _Department;
		
		private EntityRef<PayPeriod> _PayPeriod;
		
		private EntityRef<PayrollCycle> _PayrollCycle;
		
		private EntityRef<Shift> _Shift;
		
		private EntityRef<User> _User;
		
		#region Extensibility Method Definitions
		/// <summary>
		/// Partial methods with no body in another part of the class do nothing when called; each
		/// Changing hook receives the new value before the field changes, and each Changed hook
		/// runs after.
		/// </summary>
		partial void OnLoaded();
		partial void OnValidate(System.Data.Linq.ChangeAction action);
		partial void OnCreated();
		partial void OnTimeCardPKChanging(int value);
		partial void OnTimeCardPKChanged();
		partial void OnUserFKChanging(System.Nullable<int> value);
		partial void OnUserFKChanged();
		partial void OnPayrollCycleFKChanging(System.Nullable<int> value);
		partial void OnPayrollCycleFKChanged();
		partial void OnPayPeriodFKChanging(System.Nullable<int> value);
		partial void OnPayPeriodFKChanged();
		partial void OnShiftFKChanging(System.Nullable<int> value);
		partial void OnShiftFKChanged();
		partial void OnDepartmentFKChanging(System.Nullable<int> value);
		partial void OnDepartmentFKChanged();
		partial void OnStartDateChanging(System.Nullable<System.DateTime> value);
		partial void OnStartDateChanged();
		partial void OnEndDateChanging(System.Nullable<System.DateTime> value);
		partial void OnEndDateChanged();
		partial void OnPostedChanging(System.Nullable<bool> value);
		partial void OnPostedChanged();
		partial void OnPostedDateChanging(System.Nullable<System.DateTime> value);
		partial void OnPostedDateChanged();
		partial void OnHourlyWageChanging(System.Nullable<double> value);
		partial void OnHourlyWageChanged();
		partial void OnHourlyOverHeadWageChanging(System.Nullable<double> value);
		partial void OnHourlyOverHeadWageChanged();
		partial void OnHourlyOverTimeWageChanging(string value);
		partial void OnHourlyOverTimeWageChanged();
		partial void OnPostOverrided_Changing(System.Nullable<bool> value);
		partial void OnPostOverrided_Changed();
		partial void OnLastAccessChanging(Binary value);
		partial void OnLastAccessChanged();
		#endregion
		
		/// <summary>
		/// Identity key generated by the database; AutoSync.OnInsert copies the generated value
		/// back into this field after an insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TimeCardPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int TimeCardPK
		{
			get
			{
				return this._TimeCardPK;
			}
			set
			{
				// Equal values return early, so assigning the current key raises no events and
				// calls no hooks.
				if ((this._TimeCardPK != value))
				{
					this.OnTimeCardPKChanging(value);
					this.SendPropertyChanging();
					this._TimeCardPK = value;
					this.SendPropertyChanged("TimeCardPK");
					this.OnTimeCardPKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> UserFK
		{
			get
			{
				return this._UserFK;
			}
			set
			{
				if ((this._UserFK != value))
				{
					// Once the User reference has been loaded or assigned, the scalar key can no
					// longer be changed directly; change the User property instead, which writes
					// _UserFK itself.
					if (this._User.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnUserFKChanging(value);
					this.SendPropertyChanging();
					this._UserFK = value;
					this.SendPropertyChanged("UserFK");
					this.OnUserFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PayrollCycleFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PayrollCycleFK
		{
			get
			{
				return this._PayrollCycleFK;
			}
			set
			{
				if ((this._PayrollCycleFK != value))
				{
					// Same rule as UserFK: while PayrollCycle is loaded or assigned, change the
					// relationship through the PayrollCycle property.
					if (this._PayrollCycle.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnPayrollCycleFKChanging(value);
					this.SendPropertyChanging();
					this._PayrollCycleFK = value;
					this.SendPropertyChanged("PayrollCycleFK");
					this.OnPayrollCycleFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PayPeriodFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PayPeriodFK
		{
			get
			{
				return this._PayPeriodFK;
			}
			set
			{
				if ((this._PayPeriodFK != value))
				{
					// While PayPeriod is loaded or assigned, this throws; set the PayPeriod
					// property to move the card.
					if (this._PayPeriod.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnPayPeriodFKChanging(value);
					this.SendPropertyChanging();
					this._PayPeriodFK = value;
					this.SendPropertyChanged("PayPeriodFK");
					this.OnPayPeriodFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShiftFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ShiftFK
		{
			get
			{
				return this._ShiftFK;
			}
			set
			{
				if ((this._ShiftFK != value))
				{
					// While Shift is loaded or assigned, this throws; assign through the Shift
					// property.
					if (this._Shift.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnShiftFKChanging(value);
					this.SendPropertyChanging();
					this._ShiftFK = value;
					this.SendPropertyChanged("ShiftFK");
					this.OnShiftFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DepartmentFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> DepartmentFK
		{
			get
			{
				return this._DepartmentFK;
			}
			set
			{
				if ((this._DepartmentFK != value))
				{
					// While Department is loaded or assigned, this throws; assign through the
					// Department property.
					if (this._Department.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnDepartmentFKChanging(value);
					this.SendPropertyChanging();
					this._DepartmentFK = value;
					this.SendPropertyChanged("DepartmentFK");
					this.OnDepartmentFKChanged();
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never here and on the other data columns keeps them out of the concurrency
		/// comparison on update, leaving the LastAccess version as the check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StartDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> StartDate
		{
			get
			{
				return this._StartDate;
			}
			set
			{
				if ((this._StartDate != value))
				{
					this.OnStartDateChanging(value);
					this.SendPropertyChanging();
					this._StartDate = value;
					this.SendPropertyChanged("StartDate");
					this.OnStartDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EndDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> EndDate
		{
			get
			{
				return this._EndDate;
			}
			set
			{
				if ((this._EndDate != value))
				{
					this.OnEndDateChanging(value);
					this.SendPropertyChanging();
					this._EndDate = value;
					this.SendPropertyChanged("EndDate");
					this.OnEndDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Posted", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Posted
		{
			get
			{
				return this._Posted;
			}
			set
			{
				if ((this._Posted != value))
				{
					this.OnPostedChanging(value);
					this.SendPropertyChanging();
					this._Posted = value;
					this.SendPropertyChanged("Posted");
					this.OnPostedChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PostedDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> PostedDate
		{
			get
			{
				return this._PostedDate;
			}
			set
			{
				if ((this._PostedDate != value))
				{
					this.OnPostedDateChanging(value);
					this.SendPropertyChanging();
					this._PostedDate = value;
					this.SendPropertyChanged("PostedDate");
					this.OnPostedDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HourlyWage", DbType="Float", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<double> HourlyWage
		{
			get
			{
				return this._HourlyWage;
			}
			set
			{
				if ((this._HourlyWage != value))
				{
					this.OnHourlyWageChanging(value);
					this.SendPropertyChanging();
					this._HourlyWage = value;
					this.SendPropertyChanged("HourlyWage");
					this.OnHourlyWageChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HourlyOverHeadWage", DbType="Float", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<double> HourlyOverHeadWage
		{
			get
			{
				return this._HourlyOverHeadWage;
			}
			set
			{
				if ((this._HourlyOverHeadWage != value))
				{
					this.OnHourlyOverHeadWageChanging(value);
					this.SendPropertyChanging();
					this._HourlyOverHeadWage = value;
					this.SendPropertyChanged("HourlyOverHeadWage");
					this.OnHourlyOverHeadWageChanged();
				}
			}
		}
		
		/// <summary>
		/// NChar(10) is fixed-length, so stored values come back padded with spaces to ten
		/// characters and may not compare equal to the unpadded text.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HourlyOverTimeWage", DbType="NChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string HourlyOverTimeWage
		{
			get
			{
				return this._HourlyOverTimeWage;
			}
			set
			{
				if ((this._HourlyOverTimeWage != value))
				{
					this.OnHourlyOverTimeWageChanging(value);
					this.SendPropertyChanging();
					this._HourlyOverTimeWage = value;
					this.SendPropertyChanged("HourlyOverTimeWage");
					this.OnHourlyOverTimeWageChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PostOverrided", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> PostOverrided
		{
			get
			{
				return this._PostOverrided;
			}
			set
			{
				if ((this._PostOverrided != value))
				{
					this.OnPostOverrided_Changing(value);
					this.SendPropertyChanging();
					this._PostOverrided = value;
					this.SendPropertyChanged("PostOverrided");
					this.OnPostOverrided_Changed();
				}
			}
		}
		
		/// <summary>
		/// Rowversion column that LINQ to SQL uses as the version for optimistic concurrency on
		/// update and delete; AutoSync.Always reloads it after every insert and update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public Binary LastAccess
		{
			get
			{
				return this._LastAccess;
			}
			set
			{
				if ((this._LastAccess != value))
				{
					this.OnLastAccessChanging(value);
					this.SendPropertyChanging();
					this._LastAccess = value;
					this.SendPropertyChanged("LastAccess");
					this.OnLastAccessChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TimeCard_TimeCardTotal", Storage="_TimeCardTotals", ThisKey="TimeCardPK", OtherKey="TimeCardFK")]
		public EntitySet<TimeCardTotal> TimeCardTotals
		{
			get
			{
				return this._TimeCardTotals;
			}
			set
			{
				// Assign replaces the set's contents, so the detach callback runs for removed
				// totals and the attach callback for added ones.
				this._TimeCardTotals.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TimeCard_TimeClockEntry", Storage="_TimeClockEntries", ThisKey="TimeCardPK", OtherKey="TimeCardFK")]
		public EntitySet<TimeClockEntry> TimeClockEntries
		{
			get
			{
				return this._TimeClockEntries;
			}
			set
			{
				// Replaces the clock entries through the set, with the attach and detach callbacks
				// keeping each entry's TimeCard in step.
				this._TimeClockEntries.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TimeCard_UserAccrualLog", Storage="_UserAccrualLogs", ThisKey="TimeCardPK", OtherKey="TimeCardFK")]
		public EntitySet<UserAccrualLog> UserAccrualLogs
		{
			get
			{
				return this._UserAccrualLogs;
			}
			set
			{
				// Replaces the accrual logs through the set, with the attach and detach callbacks
				// keeping each log's TimeCard in step.
				this._UserAccrualLogs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Department_TimeCard", Storage="_Department", ThisKey="DepartmentFK", OtherKey="DepartmentPK", IsForeignKey=true)]
		public Department Department
		{
			get
			{
				return this._Department.Entity;
			}
			set
			{
				Department previousValue = this._Department.Entity;
				// Also proceeds when nothing is loaded yet, so assigning the same value, including
				// null, still marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._Department.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// Clears this side's reference before removing the card from the old
					// department's TimeCards, so both sides drop the link before the new one is
					// made.
					if ((previousValue != null))
					{
						this._Department.Entity = null;
						previousValue.TimeCards.Remove(this);
					}
					this._Department.Entity = value;
					if ((value != null))
					{
						value.TimeCards.Add(this);
						// Writes the field, not the DepartmentFK property, because that property
						// would throw now that the reference holds an assigned value.
						this._DepartmentFK = value.DepartmentPK;
					}
					else
					{
						// Clearing the department also clears the key, so the scalar column and
						// the reference never disagree.
						this._DepartmentFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Department");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PayPeriod_TimeCard", Storage="_PayPeriod", ThisKey="PayPeriodFK", OtherKey="PayPeriodPK", IsForeignKey=true)]
		public PayPeriod PayPeriod
		{
			get
			{
				return this._PayPeriod.Entity;
			}
			set
			{
				PayPeriod previousValue = this._PayPeriod.Entity;
				// Follows the same unlink, relink and key-sync order as Department.
				if (((previousValue != value) 
							|| (this._PayPeriod.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PayPeriod.Entity = null;
						previousValue.TimeCards.Remove(this);
					}
					this._PayPeriod.Entity = value;
					if ((value != null))
					{
						value.TimeCards.Add(this);
						this._PayPeriodFK = value.PayPeriodPK;
					}
					else
					{
						this._PayPeriodFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("PayPeriod");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PayrollCycle_TimeCard", Storage="_PayrollCycle", ThisKey="PayrollCycleFK", OtherKey="PayrollCyclePK", IsForeignKey=true)]
		public PayrollCycle PayrollCycle
		{
			get
			{
				return this._PayrollCycle.Entity;
			}
			set
			{
				PayrollCycle previousValue = this._PayrollCycle.Entity;
				// Follows the Department order: unlink the old cycle, link the new one, then copy
				// its key or null into _PayrollCycleFK.
				if (((previousValue != value) 
							|| (this._PayrollCycle.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PayrollCycle.Entity = null;
						previousValue.TimeCards.Remove(this);
					}
					this._PayrollCycle.Entity = value;
					if ((value != null))
					{
						value.TimeCards.Add(this);
						this._PayrollCycleFK = value.PayrollCyclePK;
					}
					else
					{
						this._PayrollCycleFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("PayrollCycle");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Shift_TimeCard", Storage="_Shift", ThisKey="ShiftFK", OtherKey="ShiftPK", IsForeignKey=true)]
		public Shift Shift
		{
			get
			{
				return this._Shift.Entity;
			}
			set
			{
				Shift previousValue = this._Shift.Entity;
				// Follows the Department order; the key is taken from the new shift's ShiftPK, or
				// set to null when the shift is cleared.
				if (((previousValue != value) 
							|| (this._Shift.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Shift.Entity = null;
						previousValue.TimeCards.Remove(this);
					}
					this._Shift.Entity = value;
					if ((value != null))
					{
						value.TimeCards.Add(this);
						this._ShiftFK = value.ShiftPK;
					}
					else
					{
						this._ShiftFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Shift");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_TimeCard", Storage="_User", ThisKey="UserFK", OtherKey="UserPK", IsForeignKey=true)]
		public User User
		{
			get
			{
				return this._User.Entity;
			}
			set
			{
				User previousValue = this._User.Entity;
				// Follows the Department order; the key is taken from the new user's UserPK, or
				// set to null when the user is cleared.
				if (((previousValue != value) 
							|| (this._User.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._User.Entity = null;
						previousValue.TimeCards.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						value.TimeCards.Add(this);
						this._UserFK = value.UserPK;
					}
					else
					{
						this._UserFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("User");
				}
			}
		}
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Unlike SendPropertyChanging, this creates new args carrying the property name, so
		/// listeners know exactly which property changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Raises PropertyChanging on this card before pointing the added total at it, so tracking
		/// records the card as changed along with the child.
		/// </summary>
		private void attach_TimeCardTotals(TimeCardTotal entity)
		{
			this.SendPropertyChanging();
			entity.TimeCard = this;
		}
		
		/// <summary>
		/// Raises PropertyChanging, then clears the removed total's TimeCard so it no longer points
		/// at this card.
		/// </summary>
		private void detach_TimeCardTotals(TimeCardTotal entity)
		{
			this.SendPropertyChanging();
			entity.TimeCard = null;
		}
		
		/// <summary>
		/// Points an added clock entry at this card after raising PropertyChanging.
		/// </summary>
		private void attach_TimeClockEntries(TimeClockEntry entity)
		{
			this.SendPropertyChanging();
			entity.TimeCard = this;
		}
		
		/// <summary>
		/// Clears a removed clock entry's TimeCard after raising PropertyChanging.
		/// </summary>
		private void detach_TimeClockEntries(TimeClockEntry entity)
		{
			this.SendPropertyChanging();
			entity.TimeCard = null;
		}
		
		/// <summary>
		/// Points an added accrual log at this card after raising PropertyChanging.
		/// </summary>
		private void attach_UserAccrualLogs(UserAccrualLog entity)
		{
			this.SendPropertyChanging();
			entity.TimeCard = this;
		}
		
		/// <summary>
		/// Clears a removed accrual log's TimeCard after raising PropertyChanging.
		/// </summary>
		private void detach_UserAccrualLogs(UserAccrualLog entity)
		{
			this.SendPropertyChanging();
			entity.TimeCard = null;
		}
	}
}
#pragma warning restore 1591
