/*
 * Maps one row of dbo.WorkOrderProgramCollection through LINQ to SQL and tracks its edits. Every
 * column setter follows the same path: skip equal values, call the partial Changing hook, raise
 * PropertyChanging, store the field, raise PropertyChanged, then call the Changed hook. Each of
 * the three nullable key fields is paired with an EntityRef link. Once a link is loaded or
 * assigned, the key can only change through the association property, which also moves this entry
 * between parent collections. LastAccess is the only column used for concurrency checks, and Id
 * exposes the primary key to BusinessEntityBase.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.WorkOrderProgramCollection")]
	public partial class WorkOrderProgramCollection : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name is passed on every PropertyChanging
		/// raise, so no allocation happens per edit and listeners are not told which property is
		/// about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
		
		/// <summary>
		/// Identity key that the database assigns. It stays 0 on a new object until an insert
		/// succeeds and the value is read back.
		/// </summary>
		private int _WorkOrderProgramCollectionPK;
		
		/// <summary>
		/// Key of the linked User row. It is kept equal to _User's UserPK by the User setter
		/// whenever that link is assigned.
		/// </summary>
		private System.Nullable<int> _EmployeeFK;
		
		private System.Nullable<int> _WorkOrderProgramFK;
		
		private System.Nullable<int> _WorkOrderTypeOfHourFK;
		
		private System.Nullable<bool> _CompletedFlag;
		
		private System.Nullable<bool> _HelperFlag;
		
		private System.Nullable<bool> _ReworkFlag;
		
		private System.Nullable<bool> _UnattendedFlag;
		
		private System.Nullable<System.DateTime> _StartTime;
		
		private System.Nullable<System.DateTime> _EndTime;
		
		private System.Nullable<decimal> _UnattendedPercentage;
		
		private System.Nullable<decimal> _EmployeeOverheadRate;
		
		private System.Nullable<decimal> _EmployeeRate;
		
		private System.Nullable<decimal> _Hours;
		
		private System.Nullable<decimal> _OverTimeHours;
		
		private System.Nullable<decimal> _WorkCenterOverheadRate;
		
		/// <summary>
		/// Row version bytes from the database, compared on update and delete to detect concurrent
		/// changes.
		/// </summary>
		private System.Data.Linq.Binary _LastAccess;
		
		/// <summary>
		/// Until something loads or assigns the link, HasLoadedOrAssignedValue is false, which is
		/// what lets the matching key setter run.
		/// </summary>
		private EntityRef<User> _User;
		
		private EntityRef<WorkOrderProgram> _WorkOrderProgram;
		
		private EntityRef<WorkOrderTypeOfHour> _WorkOrderTypeOfHour;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Hooks for the other part of this partial class. A partial method with no body anywhere is
    /// removed by the language along with its calls, so an unused hook costs nothing.
    /// </summary>
    partial void OnCreated();
    partial void OnWorkOrderProgramCollectionPKChanging(int value);
    partial void OnWorkOrderProgramCollectionPKChanged();
    partial void OnEmployeeFKChanging(System.Nullable<int> value);
    partial void OnEmployeeFKChanged();
    partial void OnWorkOrderProgramFKChanging(System.Nullable<int> value);
    partial void OnWorkOrderProgramFKChanged();
    partial void OnWorkOrderTypeOfHourFKChanging(System.Nullable<int> value);
    partial void OnWorkOrderTypeOfHourFKChanged();
    partial void OnCompletedFlagChanging(System.Nullable<bool> value);
    partial void OnCompletedFlagChanged();
    partial void OnHelperFlagChanging(System.Nullable<bool> value);
    partial void OnHelperFlagChanged();
    partial void OnReworkFlagChanging(System.Nullable<bool> value);
    partial void OnReworkFlagChanged();
    partial void OnUnattendedFlagChanging(System.Nullable<bool> value);
    partial void OnUnattendedFlagChanged();
    partial void OnStartTimeChanging(System.Nullable<System.DateTime> value);
    partial void OnStartTimeChanged();
    partial void OnEndTimeChanging(System.Nullable<System.DateTime> value);
    partial void OnEndTimeChanged();
    partial void OnUnattendedPercentageChanging(System.Nullable<decimal> value);
    partial void OnUnattendedPercentageChanged();
    partial void OnEmployeeOverheadRateChanging(System.Nullable<decimal> value);
    partial void OnEmployeeOverheadRateChanged();
    partial void OnEmployeeRateChanging(System.Nullable<decimal> value);
    partial void OnEmployeeRateChanged();
    partial void OnHoursChanging(System.Nullable<decimal> value);
    partial void OnHoursChanged();
    partial void OnOverTimeHoursChanging(System.Nullable<decimal> value);
    partial void OnOverTimeHoursChanged();
    partial void OnWorkCenterOverheadRateChanging(System.Nullable<decimal> value);
    partial void OnWorkCenterOverheadRateChanged();
    partial void OnLastAccessChanging(System.Data.Linq.Binary value);
    partial void OnLastAccessChanged();
    #endregion
		
		/// <summary>
		/// Leaves all three links empty, then calls OnCreated last so any hook body sees the fields
		/// already initialized.
		/// </summary>
		public WorkOrderProgramCollection()
		{
			this._User = default(EntityRef<User>);
			this._WorkOrderProgram = default(EntityRef<WorkOrderProgram>);
			this._WorkOrderTypeOfHour = default(EntityRef<WorkOrderTypeOfHour>);
			OnCreated();
		}
		
		/// <summary>
		/// AutoSync.OnInsert makes LINQ to SQL read the identity value back into this property
		/// after an insert. IsDbGenerated keeps it out of the INSERT column list.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderProgramCollectionPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int WorkOrderProgramCollectionPK
		{
			get
			{
				return this._WorkOrderProgramCollectionPK;
			}
			set
			{
				// Setting the current value again is a no-op, so no hooks fire and the tracker
				// sees no change.
				if ((this._WorkOrderProgramCollectionPK != value))
				{
					this.OnWorkOrderProgramCollectionPKChanging(value);
					// PropertyChanging must be raised before the field changes, because the
					// tracker of LINQ to SQL subscribes to it to capture the original values.
					// Swapping the order would record the new value as the original.
					this.SendPropertyChanging();
					this._WorkOrderProgramCollectionPK = value;
					this.SendPropertyChanged("WorkOrderProgramCollectionPK");
					this.OnWorkOrderProgramCollectionPKChanged();
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never keeps this column out of the optimistic concurrency WHERE clause;
		/// LastAccess alone decides conflicts.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmployeeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> EmployeeFK
		{
			get
			{
				return this._EmployeeFK;
			}
			set
			{
				// This lifted comparison treats null and null as equal, while null and 5 differ.
				// For example, clearing a key of 5 to null does go through the setter.
				if ((this._EmployeeFK != value))
				{
					// Once User has been loaded or assigned, changing the raw key would leave it
					// out of step with the linked object, so this throws. For example, reading
					// entry.User and then setting EmployeeFK = 7 raises
					// ForeignKeyReferenceAlreadyHasValueException; assign the User property
					// instead.
					if (this._User.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnEmployeeFKChanging(value);
					this.SendPropertyChanging();
					this._EmployeeFK = value;
					this.SendPropertyChanged("EmployeeFK");
					this.OnEmployeeFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderProgramFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> WorkOrderProgramFK
		{
			get
			{
				return this._WorkOrderProgramFK;
			}
			set
			{
				if ((this._WorkOrderProgramFK != value))
				{
					// Same guard as EmployeeFK: after WorkOrderProgram is loaded or assigned,
					// change the program only through that property.
					if (this._WorkOrderProgram.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnWorkOrderProgramFKChanging(value);
					this.SendPropertyChanging();
					this._WorkOrderProgramFK = value;
					this.SendPropertyChanged("WorkOrderProgramFK");
					this.OnWorkOrderProgramFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderTypeOfHourFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> WorkOrderTypeOfHourFK
		{
			get
			{
				return this._WorkOrderTypeOfHourFK;
			}
			set
			{
				if ((this._WorkOrderTypeOfHourFK != value))
				{
					// Same guard for the hour type link.
					if (this._WorkOrderTypeOfHour.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnWorkOrderTypeOfHourFKChanging(value);
					this.SendPropertyChanging();
					this._WorkOrderTypeOfHourFK = value;
					this.SendPropertyChanged("WorkOrderTypeOfHourFK");
					this.OnWorkOrderTypeOfHourFKChanged();
				}
			}
		}
		
		/// <summary>
		/// These flags are nullable bits, so null is a distinct state from false. Setting false
		/// over null counts as a change and raises notifications.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CompletedFlag", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> CompletedFlag
		{
			get
			{
				return this._CompletedFlag;
			}
			set
			{
				if ((this._CompletedFlag != value))
				{
					this.OnCompletedFlagChanging(value);
					this.SendPropertyChanging();
					this._CompletedFlag = value;
					this.SendPropertyChanged("CompletedFlag");
					this.OnCompletedFlagChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HelperFlag", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> HelperFlag
		{
			get
			{
				return this._HelperFlag;
			}
			set
			{
				if ((this._HelperFlag != value))
				{
					this.OnHelperFlagChanging(value);
					this.SendPropertyChanging();
					this._HelperFlag = value;
					this.SendPropertyChanged("HelperFlag");
					this.OnHelperFlagChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReworkFlag", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> ReworkFlag
		{
			get
			{
				return this._ReworkFlag;
			}
			set
			{
				if ((this._ReworkFlag != value))
				{
					this.OnReworkFlagChanging(value);
					this.SendPropertyChanging();
					this._ReworkFlag = value;
					this.SendPropertyChanged("ReworkFlag");
					this.OnReworkFlagChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnattendedFlag", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> UnattendedFlag
		{
			get
			{
				return this._UnattendedFlag;
			}
			set
			{
				if ((this._UnattendedFlag != value))
				{
					this.OnUnattendedFlagChanging(value);
					this.SendPropertyChanging();
					this._UnattendedFlag = value;
					this.SendPropertyChanged("UnattendedFlag");
					this.OnUnattendedFlagChanged();
				}
			}
		}
		
		/// <summary>
		/// The setter accepts any value or null. No ordering against EndTime, and no relation to
		/// Hours, is enforced here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StartTime", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> StartTime
		{
			get
			{
				return this._StartTime;
			}
			set
			{
				if ((this._StartTime != value))
				{
					this.OnStartTimeChanging(value);
					this.SendPropertyChanging();
					this._StartTime = value;
					this.SendPropertyChanged("StartTime");
					this.OnStartTimeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EndTime", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> EndTime
		{
			get
			{
				return this._EndTime;
			}
			set
			{
				if ((this._EndTime != value))
				{
					this.OnEndTimeChanging(value);
					this.SendPropertyChanging();
					this._EndTime = value;
					this.SendPropertyChanged("EndTime");
					this.OnEndTimeChanged();
				}
			}
		}
		
		/// <summary>
		/// The column keeps three decimal places and at most six integer digits. A value such as
		/// 12.34567 will not be stored exactly, and anything of 1,000,000 or more will not fit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnattendedPercentage", DbType="Decimal(9,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> UnattendedPercentage
		{
			get
			{
				return this._UnattendedPercentage;
			}
			set
			{
				if ((this._UnattendedPercentage != value))
				{
					this.OnUnattendedPercentageChanging(value);
					this.SendPropertyChanging();
					this._UnattendedPercentage = value;
					this.SendPropertyChanged("UnattendedPercentage");
					this.OnUnattendedPercentageChanged();
				}
			}
		}
		
		/// <summary>
		/// Rates and hours use five decimal places and up to thirteen integer digits in the
		/// database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmployeeOverheadRate", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> EmployeeOverheadRate
		{
			get
			{
				return this._EmployeeOverheadRate;
			}
			set
			{
				if ((this._EmployeeOverheadRate != value))
				{
					this.OnEmployeeOverheadRateChanging(value);
					this.SendPropertyChanging();
					this._EmployeeOverheadRate = value;
					this.SendPropertyChanged("EmployeeOverheadRate");
					this.OnEmployeeOverheadRateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmployeeRate", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> EmployeeRate
		{
			get
			{
				return this._EmployeeRate;
			}
			set
			{
				if ((this._EmployeeRate != value))
				{
					this.OnEmployeeRateChanging(value);
					this.SendPropertyChanging();
					this._EmployeeRate = value;
					this.SendPropertyChanged("EmployeeRate");
					this.OnEmployeeRateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Hours", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Hours
		{
			get
			{
				return this._Hours;
			}
			set
			{
				if ((this._Hours != value))
				{
					this.OnHoursChanging(value);
					this.SendPropertyChanging();
					this._Hours = value;
					this.SendPropertyChanged("Hours");
					this.OnHoursChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OverTimeHours", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> OverTimeHours
		{
			get
			{
				return this._OverTimeHours;
			}
			set
			{
				if ((this._OverTimeHours != value))
				{
					this.OnOverTimeHoursChanging(value);
					this.SendPropertyChanging();
					this._OverTimeHours = value;
					this.SendPropertyChanged("OverTimeHours");
					this.OnOverTimeHoursChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkCenterOverheadRate", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> WorkCenterOverheadRate
		{
			get
			{
				return this._WorkCenterOverheadRate;
			}
			set
			{
				if ((this._WorkCenterOverheadRate != value))
				{
					this.OnWorkCenterOverheadRateChanging(value);
					this.SendPropertyChanging();
					this._WorkCenterOverheadRate = value;
					this.SendPropertyChanged("WorkCenterOverheadRate");
					this.OnWorkCenterOverheadRateChanged();
				}
			}
		}
		
		/// <summary>
		/// IsVersion puts this value in the WHERE clause of every UPDATE and DELETE, so a row
		/// changed elsewhere since loading makes the submit fail with a change conflict.
		/// AutoSync.Always reloads it after each insert and update.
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
					this.OnLastAccessChanging(value);
					this.SendPropertyChanging();
					this._LastAccess = value;
					this.SendPropertyChanged("LastAccess");
					this.OnLastAccessChanged();
				}
			}
		}
		
		/// <summary>
		/// Joins EmployeeFK on this row to UserPK on the User row. This side holds the foreign key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_WorkOrderProgramCollection", Storage="_User", ThisKey="EmployeeFK", OtherKey="UserPK", IsForeignKey=true)]
		public User User
		{
			get
			{
				return this._User.Entity;
			}
			set
			{
				User previousValue = this._User.Entity;
				// The second condition lets a first assignment go ahead even when it equals the
				// empty value. Assigning null to a never-touched link still marks it as assigned
				// and clears the key.
				if (((previousValue != value) 
							|| (this._User.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The link is cleared before removal, so any call back into this setter
						// from the old parent's collection finds nothing left to detach.
						this._User.Entity = null;
						previousValue.WorkOrderProgramCollections.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						// The entry is added to the new parent's collection so both sides agree in
						// memory.
						value.WorkOrderProgramCollections.Add(this);
						// The key is written to the field directly rather than through EmployeeFK,
						// whose guard would throw now that the link is assigned. As a result, no
						// EmployeeFK notification or hook fires here.
						this._EmployeeFK = value.UserPK;
					}
					else
					{
						// Detaching clears the key to null, so a save writes no employee for this
						// entry.
						this._EmployeeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("User");
				}
			}
		}
		
		/// <summary>
		/// Joins WorkOrderProgramFK to WorkOrderProgramPK and records a cascade delete rule for the
		/// relation. Otherwise the setter works exactly like the User one.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkOrderProgram_WorkOrderProgramCollection", Storage="_WorkOrderProgram", ThisKey="WorkOrderProgramFK", OtherKey="WorkOrderProgramPK", IsForeignKey=true, DeleteRule="CASCADE")]
		public WorkOrderProgram WorkOrderProgram
		{
			get
			{
				return this._WorkOrderProgram.Entity;
			}
			set
			{
				// This uses the same detach-then-attach sequence as User, keeping
				// _WorkOrderProgramFK equal to the new program's key, or null when none is
				// assigned.
				WorkOrderProgram previousValue = this._WorkOrderProgram.Entity;
				if (((previousValue != value) 
							|| (this._WorkOrderProgram.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._WorkOrderProgram.Entity = null;
						previousValue.WorkOrderProgramCollections.Remove(this);
					}
					this._WorkOrderProgram.Entity = value;
					if ((value != null))
					{
						value.WorkOrderProgramCollections.Add(this);
						this._WorkOrderProgramFK = value.WorkOrderProgramPK;
					}
					else
					{
						this._WorkOrderProgramFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("WorkOrderProgram");
				}
			}
		}
		
		/// <summary>
		/// Joins WorkOrderTypeOfHourFK to WorkOrderTypeOfHourPK, which is the hour type this entry
		/// is booked under.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkOrderTypeOfHour_WorkOrderProgramCollection", Storage="_WorkOrderTypeOfHour", ThisKey="WorkOrderTypeOfHourFK", OtherKey="WorkOrderTypeOfHourPK", IsForeignKey=true)]
		public WorkOrderTypeOfHour WorkOrderTypeOfHour
		{
			get
			{
				return this._WorkOrderTypeOfHour.Entity;
			}
			set
			{
				WorkOrderTypeOfHour previousValue = this._WorkOrderTypeOfHour.Entity;
				if (((previousValue != value) 
							|| (this._WorkOrderTypeOfHour.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._WorkOrderTypeOfHour.Entity = null;
						previousValue.WorkOrderProgramCollections.Remove(this);
					}
					this._WorkOrderTypeOfHour.Entity = value;
					if ((value != null))
					{
						value.WorkOrderProgramCollections.Add(this);
						// The key is copied straight to the field for the same reason as in the
						// User setter: the public key setter would now throw.
						this._WorkOrderTypeOfHourFK = value.WorkOrderTypeOfHourPK;
					}
					else
					{
						this._WorkOrderTypeOfHourFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("WorkOrderTypeOfHour");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so subclasses can change how notifications are raised. With no subscribers,
		/// nothing is raised and no work is done.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Unlike the changing event, each raise builds fresh args carrying the property
				// name, so bound listeners know what changed.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Maps the base type's Id onto the identity key. Setting Id goes through the key setter,
		/// so it raises the same notifications and hooks.
		/// </summary>
		public override int Id 
		{ 
		    get { return WorkOrderProgramCollectionPK; } 
		    set { WorkOrderProgramCollectionPK = value; } 
		}
	}
}
#pragma warning restore 1591
