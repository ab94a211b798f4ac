/*
 * Maps one row of the dbo.ScheduleDetail table for LINQ to SQL. Each column is a private field
 * behind a property whose setter runs only when the value differs: it calls the matching partial
 * hook, raises PropertyChanging, stores the value, raises PropertyChanged, then calls the
 * after-hook. Five EntityRef fields hold the machine, schedule, user, assembly and release rows.
 * Their setters keep the foreign key column and the parent's ScheduleDetails collection in step.
 * Two EntitySets hold link rows where this entry is the successor or the predecessor, and their
 * callbacks set the link's back reference. The partial half of the class relies on
 * SendPropertyChanged to mark the entity as changed.
 */
#pragma warning disable 1591

namespace Lorrania.BusinessObjects
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System;
	using Lorrania.BusinessObjects.Enums;
	using Lorrania.BusinessObjects;
	using System.Collections.ObjectModel;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ScheduleDetail")]
	public partial class ScheduleDetail : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Identity key that the database fills in; it stays 0 until the row is inserted and LINQ
		/// to SQL syncs the new value back into this field.
		/// </summary>
		private int _ScheduleDetailPK;

		/// <summary>
		/// Foreign key fields like this one are also written directly by the matching association
		/// setter below, which keeps each equal to the referenced row's key.
		/// </summary>
		private System.Nullable<int> _ScheduleFK;

		private System.Nullable<int> _MachineFK;

		private System.Nullable<int> _WorkOrderReleaseFK;

		private System.Nullable<int> _WorkOrderAssemblyFK;

		private System.Nullable<int> _EmployeeFK;

		private string _Description;

		private System.DateTime _StartTime;

		private int _EffortMinutes;

		private int _CompletedEffortMinutes;

		private string _Customer;

		private string _PartNumber;

		private string _WorkOrderNumber;

		private string _RouterNumber;

		/// <summary>
		/// Both due dates are nullable, so an entry may have neither; the setters compare with !=,
		/// which treats two nulls as equal and a null against a date as different.
		/// </summary>
		private System.Nullable<System.DateTime> _DueDate;

		private System.Nullable<System.DateTime> _SubDueDate;

		private System.Nullable<decimal> _EstimatedHours;

		private string _MaterialDescription;

		private string _HardwareDescription;

		private string _OutsideProcessingDescription;

		/// <summary>
		/// Row version that LINQ to SQL reads back after every insert and update; it is the only
		/// column compared when checking for concurrent edits.
		/// </summary>
		private Binary _LastAccess;

		/// <summary>
		/// Link rows whose SucessorFK equals this entry's key, i.e. the rows that name this entry's
		/// predecessors.
		/// </summary>
		private EntitySet<ScheduleDetailPredecessor> _ScheduleDetailPredecessors;

		/// <summary>
		/// Link rows whose PredecessorFK equals this entry's key, i.e. the rows that name the
		/// entries following this one.
		/// </summary>
		private EntitySet<ScheduleDetailPredecessor> _ScheduleDetailPredecessors1;

		/// <summary>
		/// Parent references start unloaded, so HasLoadedOrAssignedValue is false until the row is
		/// loaded or a value is assigned.
		/// </summary>
		private EntityRef<Machine> _Machine;

		private EntityRef<Schedule> _Schedule;

		private EntityRef<User> _User;

		private EntityRef<WorkOrderAssembly> _WorkOrderAssembly;

		private EntityRef<WorkOrderRelease> _WorkOrderRelease;

		/// <summary>
		/// Editable list of predecessor links, kept apart from the mapped EntitySets;
		/// DeletePredecessor moves links from here into _deletedPredecessorList, which the caller
		/// can read back.
		/// </summary>
		ObservableCollection<ScheduleDetailPredecessor> _predecessorList = new ObservableCollection<ScheduleDetailPredecessor>();
		ObservableCollection<ScheduleDetailPredecessor> _deletedPredecessorList = new ObservableCollection<ScheduleDetailPredecessor>();

		/// <summary>
		/// Same pair of lists for successor links, used by the successor methods.
		/// </summary>
		ObservableCollection<ScheduleDetailPredecessor> _successorList = new ObservableCollection<ScheduleDetailPredecessor>();
		ObservableCollection<ScheduleDetailPredecessor> _deletedSuccessorList = new ObservableCollection<ScheduleDetailPredecessor>();

		#region Extensibility Method Definitions
		/// <summary>
		/// Hooks that each setter calls before and after a change; a partial method with no
		/// implementing declaration is removed together with its calls, so these do nothing unless
		/// implemented.
		/// </summary>
		partial void OnScheduleDetailPKChanging(int value);
		partial void OnScheduleDetailPKChanged();
		partial void OnScheduleFKChanging(System.Nullable<int> value);
		partial void OnScheduleFKChanged();
		partial void OnMachineFKChanging(System.Nullable<int> value);
		partial void OnMachineFKChanged();
		partial void OnWorkOrderReleaseFKChanging(System.Nullable<int> value);
		partial void OnWorkOrderReleaseFKChanged();
		partial void OnWorkOrderAssemblyFKChanging(System.Nullable<int> value);
		partial void OnWorkOrderAssemblyFKChanged();
		partial void OnEmployeeFKChanging(System.Nullable<int> value);
		partial void OnEmployeeFKChanged();
		partial void OnDescriptionChanging(string value);
		partial void OnDescriptionChanged();
		partial void OnStartTimeChanging(System.DateTime value);
		partial void OnStartTimeChanged();
		partial void OnEffortMinutesChanging(int value);
		partial void OnEffortMinutesChanged();
		partial void OnCompletedEffortMinutesChanging(int value);
		partial void OnCompletedEffortMinutesChanged();
		partial void OnCustomerChanging(string value);
		partial void OnCustomerChanged();
		partial void OnPartNumberChanging(string value);
		partial void OnPartNumberChanged();
		partial void OnWorkOrderNumberChanging(string value);
		partial void OnWorkOrderNumberChanged();
		partial void OnRouterNumberChanging(string value);
		partial void OnRouterNumberChanged();
		partial void OnDueDateChanging(System.Nullable<System.DateTime> value);
		partial void OnDueDateChanged();
		partial void OnSubDueDateChanging(System.Nullable<System.DateTime> value);
		partial void OnSubDueDateChanged();
		partial void OnEstimatedHoursChanging(System.Nullable<decimal> value);
		partial void OnEstimatedHoursChanged();
		partial void OnMaterialDescriptionChanging(string value);
		partial void OnMaterialDescriptionChanged();
		partial void OnHardwareDescriptionChanging(string value);
		partial void OnHardwareDescriptionChanged();
		partial void OnOutsideProcessingDescriptionChanging(string value);
		partial void OnOutsideProcessingDescriptionChanged();
		partial void OnLastAccessChanging(Binary value);
		partial void OnLastAccessChanged();
		#endregion

		/// <summary>
		/// Builds the two link sets with attach and detach callbacks, so adding a link to either
		/// set points the link back at this entry and removing it clears that reference.
		/// </summary>
		public ScheduleDetail()
		{
			this._ScheduleDetailPredecessors = new EntitySet<ScheduleDetailPredecessor>(new Action<ScheduleDetailPredecessor>(this.attach_ScheduleDetailPredecessors), new Action<ScheduleDetailPredecessor>(this.detach_ScheduleDetailPredecessors));
			this._ScheduleDetailPredecessors1 = new EntitySet<ScheduleDetailPredecessor>(new Action<ScheduleDetailPredecessor>(this.attach_ScheduleDetailPredecessors1), new Action<ScheduleDetailPredecessor>(this.detach_ScheduleDetailPredecessors1));
			this._Machine = default(EntityRef<Machine>);
			this._Schedule = default(EntityRef<Schedule>);
			this._User = default(EntityRef<User>);
			this._WorkOrderAssembly = default(EntityRef<WorkOrderAssembly>);
			this._WorkOrderRelease = default(EntityRef<WorkOrderRelease>);
			// OnCreated subscribes the handler that sets IsChanged, so from here on every property
			// change marks the entity as changed.
			OnCreated();
		}

		/// <summary>
		/// Assigning Id in the partial half lands here, so it raises change events like any other
		/// column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ScheduleDetailPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int ScheduleDetailPK
		{
			get
			{
				return this._ScheduleDetailPK;
			}
			set
			{
				// An unchanged value returns early, so writing the same value raises no events and
				// does not set IsChanged; every column setter follows this pattern.
				if ((this._ScheduleDetailPK != value))
				{
					this.OnScheduleDetailPKChanging(value);
					this.SendPropertyChanging();
					this._ScheduleDetailPK = value;
					this.SendPropertyChanged("ScheduleDetailPK");
					this.OnScheduleDetailPKChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ScheduleFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ScheduleFK
		{
			get
			{
				return this._ScheduleFK;
			}
			set
			{
				if ((this._ScheduleFK != value))
				{
					// Once the Schedule reference is loaded or assigned, the key can only change
					// through the Schedule property; LINQ to SQL throws here so the key and the
					// reference never disagree.
					if (this._Schedule.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnScheduleFKChanging(value);
					this.SendPropertyChanging();
					this._ScheduleFK = value;
					this.SendPropertyChanged("ScheduleFK");
					this.OnScheduleFKChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MachineFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> MachineFK
		{
			get
			{
				return this._MachineFK;
			}
			set
			{
				if ((this._MachineFK != value))
				{
					// Same rule as ScheduleFK: after Machine has been loaded or assigned, change
					// the machine through the Machine property instead.
					if (this._Machine.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnMachineFKChanging(value);
					this.SendPropertyChanging();
					this._MachineFK = value;
					this.SendPropertyChanged("MachineFK");
					this.OnMachineFKChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderReleaseFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> WorkOrderReleaseFK
		{
			get
			{
				return this._WorkOrderReleaseFK;
			}
			set
			{
				if ((this._WorkOrderReleaseFK != value))
				{
					if (this._WorkOrderRelease.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnWorkOrderReleaseFKChanging(value);
					this.SendPropertyChanging();
					this._WorkOrderReleaseFK = value;
					this.SendPropertyChanged("WorkOrderReleaseFK");
					this.OnWorkOrderReleaseFKChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderAssemblyFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> WorkOrderAssemblyFK
		{
			get
			{
				return this._WorkOrderAssemblyFK;
			}
			set
			{
				if ((this._WorkOrderAssemblyFK != value))
				{
					if (this._WorkOrderAssembly.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnWorkOrderAssemblyFKChanging(value);
					this.SendPropertyChanging();
					this._WorkOrderAssemblyFK = value;
					this.SendPropertyChanged("WorkOrderAssemblyFK");
					this.OnWorkOrderAssemblyFKChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmployeeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> EmployeeFK
		{
			get
			{
				return this._EmployeeFK;
			}
			set
			{
				if ((this._EmployeeFK != value))
				{
					// EmployeeFK is guarded by the User reference, because the User association
					// maps EmployeeFK to UserPK.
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

		/// <summary>
		/// The column holds up to 250 characters; the setter does no length check, so longer text
		/// is only caught by the database when the row is saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(250)", UpdateCheck=UpdateCheck.Never)]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this.OnDescriptionChanging(value);
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
					this.OnDescriptionChanged();
				}
			}
		}

		/// <summary>
		/// NOT NULL, so a new entry needs a real start time before it is saved, since the DateTime
		/// default lies outside the range of SQL datetime.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StartTime", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime StartTime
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

		/// <summary>
		/// Planned effort in minutes; FinishTime is derived from it, so changing it moves the
		/// finish time with no other field to update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EffortMinutes", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int EffortMinutes
		{
			get
			{
				return this._EffortMinutes;
			}
			set
			{
				if ((this._EffortMinutes != value))
				{
					this.OnEffortMinutesChanging(value);
					this.SendPropertyChanging();
					this._EffortMinutes = value;
					this.SendPropertyChanged("EffortMinutes");
					this.OnEffortMinutesChanged();
				}
			}
		}

		/// <summary>
		/// Stored only; FinishTime does not use it, so recording completed work does not move the
		/// finish time.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CompletedEffortMinutes", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int CompletedEffortMinutes
		{
			get
			{
				return this._CompletedEffortMinutes;
			}
			set
			{
				if ((this._CompletedEffortMinutes != value))
				{
					this.OnCompletedEffortMinutesChanging(value);
					this.SendPropertyChanging();
					this._CompletedEffortMinutes = value;
					this.SendPropertyChanged("CompletedEffortMinutes");
					this.OnCompletedEffortMinutesChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Customer", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string Customer
		{
			get
			{
				return this._Customer;
			}
			set
			{
				if ((this._Customer != value))
				{
					this.OnCustomerChanging(value);
					this.SendPropertyChanging();
					this._Customer = value;
					this.SendPropertyChanged("Customer");
					this.OnCustomerChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PartNumber", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string PartNumber
		{
			get
			{
				return this._PartNumber;
			}
			set
			{
				if ((this._PartNumber != value))
				{
					this.OnPartNumberChanging(value);
					this.SendPropertyChanging();
					this._PartNumber = value;
					this.SendPropertyChanged("PartNumber");
					this.OnPartNumberChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderNumber", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string WorkOrderNumber
		{
			get
			{
				return this._WorkOrderNumber;
			}
			set
			{
				if ((this._WorkOrderNumber != value))
				{
					this.OnWorkOrderNumberChanging(value);
					this.SendPropertyChanging();
					this._WorkOrderNumber = value;
					this.SendPropertyChanged("WorkOrderNumber");
					this.OnWorkOrderNumberChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RouterNumber", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string RouterNumber
		{
			get
			{
				return this._RouterNumber;
			}
			set
			{
				if ((this._RouterNumber != value))
				{
					this.OnRouterNumberChanging(value);
					this.SendPropertyChanging();
					this._RouterNumber = value;
					this.SendPropertyChanged("RouterNumber");
					this.OnRouterNumberChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DueDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DueDate
		{
			get
			{
				return this._DueDate;
			}
			set
			{
				if ((this._DueDate != value))
				{
					this.OnDueDateChanging(value);
					this.SendPropertyChanging();
					this._DueDate = value;
					this.SendPropertyChanged("DueDate");
					this.OnDueDateChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubDueDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> SubDueDate
		{
			get
			{
				return this._SubDueDate;
			}
			set
			{
				if ((this._SubDueDate != value))
				{
					this.OnSubDueDateChanging(value);
					this.SendPropertyChanging();
					this._SubDueDate = value;
					this.SendPropertyChanged("SubDueDate");
					this.OnSubDueDateChanged();
				}
			}
		}

		/// <summary>
		/// Decimal(18,5) keeps up to five decimal places in the column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EstimatedHours", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> EstimatedHours
		{
			get
			{
				return this._EstimatedHours;
			}
			set
			{
				if ((this._EstimatedHours != value))
				{
					this.OnEstimatedHoursChanging(value);
					this.SendPropertyChanging();
					this._EstimatedHours = value;
					this.SendPropertyChanged("EstimatedHours");
					this.OnEstimatedHoursChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaterialDescription", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string MaterialDescription
		{
			get
			{
				return this._MaterialDescription;
			}
			set
			{
				if ((this._MaterialDescription != value))
				{
					this.OnMaterialDescriptionChanging(value);
					this.SendPropertyChanging();
					this._MaterialDescription = value;
					this.SendPropertyChanged("MaterialDescription");
					this.OnMaterialDescriptionChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HardwareDescription", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string HardwareDescription
		{
			get
			{
				return this._HardwareDescription;
			}
			set
			{
				if ((this._HardwareDescription != value))
				{
					this.OnHardwareDescriptionChanging(value);
					this.SendPropertyChanging();
					this._HardwareDescription = value;
					this.SendPropertyChanged("HardwareDescription");
					this.OnHardwareDescriptionChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OutsideProcessingDescription", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string OutsideProcessingDescription
		{
			get
			{
				return this._OutsideProcessingDescription;
			}
			set
			{
				if ((this._OutsideProcessingDescription != value))
				{
					this.OnOutsideProcessingDescriptionChanging(value);
					this.SendPropertyChanging();
					this._OutsideProcessingDescription = value;
					this.SendPropertyChanged("OutsideProcessingDescription");
					this.OnOutsideProcessingDescriptionChanged();
				}
			}
		}

		/// <summary>
		/// The database sets this value on every insert and update. Every other column is
		/// UpdateCheck.Never, so an update is rejected as a conflict only when this value no longer
		/// matches the stored row.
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

		/// <summary>
		/// The setter uses Assign, so the EntitySet object itself is never replaced and stays the
		/// one built in the constructor.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ScheduleDetail_ScheduleDetailPredecessor", Storage="_ScheduleDetailPredecessors", ThisKey="ScheduleDetailPK", OtherKey="SucessorFK")]
		public EntitySet<ScheduleDetailPredecessor> ScheduleDetailPredecessors
		{
			get
			{
				return this._ScheduleDetailPredecessors;
			}
			set
			{
				// Assign replaces the set's contents with the given links, running the detach
				// callback for links dropped and the attach callback for links added.
				this._ScheduleDetailPredecessors.Assign(value);
			}
		}

		/// <summary>
		/// OtherKey PredecessorFK: these links name this entry as the predecessor of another entry.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ScheduleDetail_ScheduleDetailPredecessor1", Storage="_ScheduleDetailPredecessors1", ThisKey="ScheduleDetailPK", OtherKey="PredecessorFK")]
		public EntitySet<ScheduleDetailPredecessor> ScheduleDetailPredecessors1
		{
			get
			{
				return this._ScheduleDetailPredecessors1;
			}
			set
			{
				this._ScheduleDetailPredecessors1.Assign(value);
			}
		}

		/// <summary>
		/// The reference and MachineFK are set together; MachineFK is written to its field
		/// directly, because its own setter would throw once the reference is assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Machine_ScheduleDetail", Storage="_Machine", ThisKey="MachineFK", OtherKey="MachinePK", IsForeignKey=true)]
		public Machine Machine
		{
			get
			{
				return this._Machine.Entity;
			}
			set
			{
				Machine previousValue = this._Machine.Entity;
				// Also runs when the value equals the current one but nothing has been loaded or
				// assigned yet, so the first assignment, even of null, marks the reference as
				// assigned.
				if (((previousValue != value) 
							|| (this._Machine.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The reference is cleared before this entry leaves the old machine's list, so
					// if that removal calls back into this setter with null, the setter finds
					// nothing to change and stops.
					if ((previousValue != null))
					{
						this._Machine.Entity = null;
						previousValue.ScheduleDetails.Remove(this);
					}
					// The reference is set before this entry joins the new machine's list, so a
					// call back into this setter with the same machine does nothing.
					this._Machine.Entity = value;
					if ((value != null))
					{
						value.ScheduleDetails.Add(this);
						// Example: assigning a machine whose MachinePK is 7 sets MachineFK to 7,
						// and assigning null sets it to null; only a Machine change event is
						// raised, none for MachineFK.
						this._MachineFK = value.MachinePK;
					}
					else
					{
						this._MachineFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Machine");
				}
			}
		}

		/// <summary>
		/// Schedule, User, WorkOrderAssembly and WorkOrderRelease follow the same steps as Machine:
		/// clear the old reference, leave the old parent's list, set the new reference, join the
		/// new parent's list, and copy its key into the foreign key field.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Schedule_ScheduleDetail", Storage="_Schedule", ThisKey="ScheduleFK", OtherKey="SchedulePK", IsForeignKey=true)]
		public Schedule Schedule
		{
			get
			{
				return this._Schedule.Entity;
			}
			set
			{
				Schedule previousValue = this._Schedule.Entity;
				if (((previousValue != value) 
							|| (this._Schedule.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Schedule.Entity = null;
						previousValue.ScheduleDetails.Remove(this);
					}
					this._Schedule.Entity = value;
					if ((value != null))
					{
						value.ScheduleDetails.Add(this);
						this._ScheduleFK = value.SchedulePK;
					}
					else
					{
						this._ScheduleFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Schedule");
				}
			}
		}

		/// <summary>
		/// Here the key copied is UserPK, and it goes into EmployeeFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_ScheduleDetail", Storage="_User", ThisKey="EmployeeFK", OtherKey="UserPK", IsForeignKey=true)]
		public User User
		{
			get
			{
				return this._User.Entity;
			}
			set
			{
				User previousValue = this._User.Entity;
				if (((previousValue != value) 
							|| (this._User.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._User.Entity = null;
						previousValue.ScheduleDetails.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						value.ScheduleDetails.Add(this);
						this._EmployeeFK = value.UserPK;
					}
					else
					{
						this._EmployeeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("User");
				}
			}
		}

		/// <summary>
		/// DeleteRule SET NULL describes the database rule: deleting the assembly row sets this
		/// entry's WorkOrderAssemblyFK to null instead of deleting the entry.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkOrderAssembly_ScheduleDetail", Storage="_WorkOrderAssembly", ThisKey="WorkOrderAssemblyFK", OtherKey="WorkOrderAssemblyPK", IsForeignKey=true, DeleteRule="SET NULL")]
		public WorkOrderAssembly WorkOrderAssembly
		{
			get
			{
				return this._WorkOrderAssembly.Entity;
			}
			set
			{
				WorkOrderAssembly previousValue = this._WorkOrderAssembly.Entity;
				if (((previousValue != value) 
							|| (this._WorkOrderAssembly.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._WorkOrderAssembly.Entity = null;
						previousValue.ScheduleDetails.Remove(this);
					}
					this._WorkOrderAssembly.Entity = value;
					if ((value != null))
					{
						value.ScheduleDetails.Add(this);
						this._WorkOrderAssemblyFK = value.WorkOrderAssemblyPK;
					}
					else
					{
						this._WorkOrderAssemblyFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("WorkOrderAssembly");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkOrderRelease_ScheduleDetail", Storage="_WorkOrderRelease", ThisKey="WorkOrderReleaseFK", OtherKey="WorkOrderReleasePK", IsForeignKey=true)]
		public WorkOrderRelease WorkOrderRelease
		{
			get
			{
				return this._WorkOrderRelease.Entity;
			}
			set
			{
				WorkOrderRelease previousValue = this._WorkOrderRelease.Entity;
				if (((previousValue != value) 
							|| (this._WorkOrderRelease.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._WorkOrderRelease.Entity = null;
						previousValue.ScheduleDetails.Remove(this);
					}
					this._WorkOrderRelease.Entity = value;
					if ((value != null))
					{
						value.ScheduleDetails.Add(this);
						this._WorkOrderReleaseFK = value.WorkOrderReleasePK;
					}
					else
					{
						this._WorkOrderReleaseFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("WorkOrderRelease");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Passes the single shared emptyChangingEventArgs, whose property name is empty, so
		/// nothing is allocated per change; LINQ to SQL's change tracker listens to this event to
		/// copy original values before the first change.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Unlike the changing event, this one names the property, and every call reaches
		/// ScheduleDetail_PropertyChanged in the partial half, which sets IsChanged.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Called by _ScheduleDetailPredecessors when a link is added; only PropertyChanging is
		/// raised here, so adding or removing links does not by itself set this entry's IsChanged.
		/// </summary>
		private void attach_ScheduleDetailPredecessors(ScheduleDetailPredecessor entity)
		{
			this.SendPropertyChanging();
			entity.ScheduleDetail = this;
		}

		private void detach_ScheduleDetailPredecessors(ScheduleDetailPredecessor entity)
		{
			this.SendPropertyChanging();
			entity.ScheduleDetail = null;
		}

		/// <summary>
		/// Same as above for _ScheduleDetailPredecessors1, but through the link's ScheduleDetail1
		/// reference.
		/// </summary>
		private void attach_ScheduleDetailPredecessors1(ScheduleDetailPredecessor entity)
		{
			this.SendPropertyChanging();
			entity.ScheduleDetail1 = this;
		}

		private void detach_ScheduleDetailPredecessors1(ScheduleDetailPredecessor entity)
		{
			this.SendPropertyChanging();
			entity.ScheduleDetail1 = null;
		}
	}
}
#pragma warning restore 1591
