namespace Lorrania.BusinessObjects
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MachineMaintenanceScheduleWorkOrder")]
	public class MachineMaintenanceScheduleWorkOrder : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Collections.ObjectModel.ObservableCollection<MachineMaintenanceRequiredItem> _machineMaintenanceRequiredItemList = new System.Collections.ObjectModel.ObservableCollection<MachineMaintenanceRequiredItem>();

		private System.Collections.ObjectModel.ObservableCollection<MachineMaintenanceRequiredItem> _deleteMachineMaintenanceRequiredItemList = new System.Collections.ObjectModel.ObservableCollection<MachineMaintenanceRequiredItem>();

		private System.Collections.ObjectModel.ObservableCollection<MachineMaintenanceScheduleWorkOrderActivity> _machineMaintenanceScheduleWorkOrderActivityList = new System.Collections.ObjectModel.ObservableCollection<MachineMaintenanceScheduleWorkOrderActivity>();

		private System.Collections.ObjectModel.ObservableCollection<MachineMaintenanceScheduleWorkOrderActivity> _deleteMachineMaintenanceScheduleWorkOrderActivityList = new System.Collections.ObjectModel.ObservableCollection<MachineMaintenanceScheduleWorkOrderActivity>();
		
		private int _MachineMaintenanceScheduleWorkOrderPK;
		
		private System.Nullable<int> _ContractorFK;
		
		private System.Nullable<int> _CreatorFK;
		
		private System.Nullable<int> _CycleDueByTypeFK;
		
		private System.Nullable<int> _CycleEstimateDownTimeTypeFK;
		
		private System.Nullable<int> _CycleRepeatTypeFK;
		
		private System.Nullable<int> _FailureTypeFK;
		
		private System.Nullable<int> _InternalWorkerFK;
		
		private System.Nullable<int> _MachineFK;
		
		private System.Nullable<int> _MachineMaintenancePriorityFK;
		
		private System.Nullable<int> _MachineMaintenanceScheduleFK;
		
		private System.Nullable<int> _MachineMaintenanceScheduleTypeFK;
		
		private System.Nullable<int> _MachineMaintenanceScheduleWorkOrderStatusFK;
		
		private System.Nullable<int> _ReminderFK;
		
		private System.Nullable<int> _SupervisorFK;
		
		private System.Nullable<int> _CycleDueBy;
		
		private System.Nullable<int> _CycleEstimateDownTime;
		
		private System.Nullable<int> _CycleRepeats;
		
		private System.Nullable<int> _MachineMaintenanceScheduleWorkOrderNumber;
		
		private System.Nullable<bool> _IsLocked;
		
		private string _DisplayKey;
		
		private string _Code;
		
		private string _CycleStartAt;
		
		private string _Name;
		
		private string _Description;
		
		private System.Nullable<decimal> _TotalCost;
		
		private System.Nullable<decimal> _Progress;
		
		private System.Nullable<decimal> _WorkHours;
		
		private System.Nullable<decimal> _WorkHourRate;
		
		private System.Nullable<System.DateTime> _CycleStartFrom;
		
		private System.Nullable<System.DateTime> _CreateDateTime;
		
		private System.Nullable<System.DateTime> _DueDateTime;
		
		private System.Nullable<System.DateTime> _EndDateTime;
		
		private System.Nullable<System.DateTime> _LastRunDateTime;
		
		private System.Nullable<System.DateTime> _ProjectedStartDate;
		
		private System.Nullable<System.DateTime> _StartDateTime;
		
		private string _Instructions;
		
		private string _Notes;
		
		private string _ResultNotes;
		
		private System.Data.Linq.Binary _LastAccess;
		
		private EntitySet<MachineMaintenanceRequiredItem> _MachineMaintenanceRequiredItems;
		
		private EntitySet<MachineMaintenanceScheduleRequest> _MachineMaintenanceScheduleRequests;
		
		private EntitySet<MachineMaintenanceScheduleWorkOrderActivity> _MachineMaintenanceScheduleWorkOrderActivities;
		
		private EntityRef<FailureType> _FailureType;
		
		private EntityRef<Machine> _Machine;
		
		private EntityRef<MachineMaintenanceCycleType> _MachineMaintenanceCycleType;
		
		private EntityRef<MachineMaintenanceCycleType> _MachineMaintenanceCycleType1;
		
		private EntityRef<MachineMaintenanceCycleType> _MachineMaintenanceCycleType2;
		
		private EntityRef<MachineMaintenancePriority> _MachineMaintenancePriority;
		
		private EntityRef<MachineMaintenanceReminder> _MachineMaintenanceReminder;
		
		private EntityRef<MachineMaintenanceSchedule> _MachineMaintenanceSchedule;
		
		private EntityRef<MachineMaintenanceScheduleType> _MachineMaintenanceScheduleType;
		
		private EntityRef<MachineMaintenanceScheduleWorkOrderStatus> _MachineMaintenanceScheduleWorkOrderStatus;
		
		private EntityRef<Party> _Party;
		
		private EntityRef<User> _User;
		
		private EntityRef<User> _User1;
		
		private EntityRef<User> _User2;

		private PropertyChangingEventHandler _PropertyChanging;
		
		private PropertyChangedEventHandler _PropertyChanged;
		
		public MachineMaintenanceScheduleWorkOrder()
		{
			this._MachineMaintenanceRequiredItems = new EntitySet<MachineMaintenanceRequiredItem>(new Action<MachineMaintenanceRequiredItem>(this.attach_MachineMaintenanceRequiredItems), new Action<MachineMaintenanceRequiredItem>(this.detach_MachineMaintenanceRequiredItems));
			this._MachineMaintenanceScheduleRequests = new EntitySet<MachineMaintenanceScheduleRequest>(new Action<MachineMaintenanceScheduleRequest>(this.attach_MachineMaintenanceScheduleRequests), new Action<MachineMaintenanceScheduleRequest>(this.detach_MachineMaintenanceScheduleRequests));
			this._MachineMaintenanceScheduleWorkOrderActivities = new EntitySet<MachineMaintenanceScheduleWorkOrderActivity>(new Action<MachineMaintenanceScheduleWorkOrderActivity>(this.attach_MachineMaintenanceScheduleWorkOrderActivities), new Action<MachineMaintenanceScheduleWorkOrderActivity>(this.detach_MachineMaintenanceScheduleWorkOrderActivities));
			this._FailureType = default(EntityRef<FailureType>);
			this._Machine = default(EntityRef<Machine>);
			this._MachineMaintenanceCycleType = default(EntityRef<MachineMaintenanceCycleType>);
			this._MachineMaintenanceCycleType1 = default(EntityRef<MachineMaintenanceCycleType>);
			this._MachineMaintenanceCycleType2 = default(EntityRef<MachineMaintenanceCycleType>);
			this._MachineMaintenancePriority = default(EntityRef<MachineMaintenancePriority>);
			this._MachineMaintenanceReminder = default(EntityRef<MachineMaintenanceReminder>);
			this._MachineMaintenanceSchedule = default(EntityRef<MachineMaintenanceSchedule>);
			this._MachineMaintenanceScheduleType = default(EntityRef<MachineMaintenanceScheduleType>);
			this._MachineMaintenanceScheduleWorkOrderStatus = default(EntityRef<MachineMaintenanceScheduleWorkOrderStatus>);
			this._Party = default(EntityRef<Party>);
			this._User = default(EntityRef<User>);
			this._User1 = default(EntityRef<User>);
			this._User2 = default(EntityRef<User>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MachineMaintenanceScheduleWorkOrderPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int MachineMaintenanceScheduleWorkOrderPK
		{
			get
			{
				return this._MachineMaintenanceScheduleWorkOrderPK;
			}
			set
			{
				if ((this._MachineMaintenanceScheduleWorkOrderPK != value))
				{
					this.SendPropertyChanging();
					this._MachineMaintenanceScheduleWorkOrderPK = value;
					this.SendPropertyChanged("MachineMaintenanceScheduleWorkOrderPK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContractorFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ContractorFK
		{
			get
			{
				return this._ContractorFK;
			}
			set
			{
				if ((this._ContractorFK != value))
				{
					if (this._Party.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ContractorFK = value;
					this.SendPropertyChanged("ContractorFK");
				}
			}
		}		

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatorFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CreatorFK
		{
			get
			{
				return this._CreatorFK;
			}
			set
			{
				if ((this._CreatorFK != value))
				{
					if (this._User.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CreatorFK = value;
					this.SendPropertyChanged("CreatorFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CycleDueByTypeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CycleDueByTypeFK
		{
			get
			{
				return this._CycleDueByTypeFK;
			}
			set
			{
				if ((this._CycleDueByTypeFK != value))
				{
					if (this._MachineMaintenanceCycleType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CycleDueByTypeFK = value;
					this.SendPropertyChanged("CycleDueByTypeFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CycleEstimateDownTimeTypeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CycleEstimateDownTimeTypeFK
		{
			get
			{
				return this._CycleEstimateDownTimeTypeFK;
			}
			set
			{
				if ((this._CycleEstimateDownTimeTypeFK != value))
				{
					if (this._MachineMaintenanceCycleType1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CycleEstimateDownTimeTypeFK = value;
					this.SendPropertyChanged("CycleEstimateDownTimeTypeFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CycleRepeatTypeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CycleRepeatTypeFK
		{
			get
			{
				return this._CycleRepeatTypeFK;
			}
			set
			{
				if ((this._CycleRepeatTypeFK != value))
				{
					if (this._MachineMaintenanceCycleType2.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CycleRepeatTypeFK = value;
					this.SendPropertyChanged("CycleRepeatTypeFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FailureTypeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> FailureTypeFK
		{
			get
			{
				return this._FailureTypeFK;
			}
			set
			{
				if ((this._FailureTypeFK != value))
				{
					if (this._FailureType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._FailureTypeFK = value;
					this.SendPropertyChanged("FailureTypeFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InternalWorkerFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> InternalWorkerFK
		{
			get
			{
				return this._InternalWorkerFK;
			}
			set
			{
				if ((this._InternalWorkerFK != value))
				{
					if (this._User1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._InternalWorkerFK = value;
					this.SendPropertyChanged("InternalWorkerFK");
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
					if (this._Machine.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._MachineFK = value;
					this.SendPropertyChanged("MachineFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MachineMaintenancePriorityFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> MachineMaintenancePriorityFK
		{
			get
			{
				return this._MachineMaintenancePriorityFK;
			}
			set
			{
				if ((this._MachineMaintenancePriorityFK != value))
				{
					if (this._MachineMaintenancePriority.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._MachineMaintenancePriorityFK = value;
					this.SendPropertyChanged("MachineMaintenancePriorityFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MachineMaintenanceScheduleFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> MachineMaintenanceScheduleFK
		{
			get
			{
				return this._MachineMaintenanceScheduleFK;
			}
			set
			{
				if ((this._MachineMaintenanceScheduleFK != value))
				{
					if (this._MachineMaintenanceSchedule.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._MachineMaintenanceScheduleFK = value;
					this.SendPropertyChanged("MachineMaintenanceScheduleFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MachineMaintenanceScheduleTypeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> MachineMaintenanceScheduleTypeFK
		{
			get
			{
				return this._MachineMaintenanceScheduleTypeFK;
			}
			set
			{
				if ((this._MachineMaintenanceScheduleTypeFK != value))
				{
					if (this._MachineMaintenanceScheduleType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._MachineMaintenanceScheduleTypeFK = value;
					this.SendPropertyChanged("MachineMaintenanceScheduleTypeFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MachineMaintenanceScheduleWorkOrderStatusFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> MachineMaintenanceScheduleWorkOrderStatusFK
		{
			get
			{
				return this._MachineMaintenanceScheduleWorkOrderStatusFK;
			}
			set
			{
				if ((this._MachineMaintenanceScheduleWorkOrderStatusFK != value))
				{
					if (this._MachineMaintenanceScheduleWorkOrderStatus.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._MachineMaintenanceScheduleWorkOrderStatusFK = value;
					this.SendPropertyChanged("MachineMaintenanceScheduleWorkOrderStatusFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReminderFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ReminderFK
		{
			get
			{
				return this._ReminderFK;
			}
			set
			{
				if ((this._ReminderFK != value))
				{
					if (this._MachineMaintenanceReminder.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ReminderFK = value;
					this.SendPropertyChanged("ReminderFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SupervisorFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SupervisorFK
		{
			get
			{
				return this._SupervisorFK;
			}
			set
			{
				if ((this._SupervisorFK != value))
				{
					if (this._User2.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SupervisorFK = value;
					this.SendPropertyChanged("SupervisorFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CycleDueBy", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CycleDueBy
		{
			get
			{
				return this._CycleDueBy;
			}
			set
			{
				if ((this._CycleDueBy != value))
				{
					this.SendPropertyChanging();
					this._CycleDueBy = value;
					this.SendPropertyChanged("CycleDueBy");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CycleEstimateDownTime", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CycleEstimateDownTime
		{
			get
			{
				return this._CycleEstimateDownTime;
			}
			set
			{
				if ((this._CycleEstimateDownTime != value))
				{
					this.SendPropertyChanging();
					this._CycleEstimateDownTime = value;
					this.SendPropertyChanged("CycleEstimateDownTime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CycleRepeats", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CycleRepeats
		{
			get
			{
				return this._CycleRepeats;
			}
			set
			{
				if ((this._CycleRepeats != value))
				{
					this.SendPropertyChanging();
					this._CycleRepeats = value;
					this.SendPropertyChanged("CycleRepeats");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MachineMaintenanceScheduleWorkOrderNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> MachineMaintenanceScheduleWorkOrderNumber
		{
			get
			{
				return this._MachineMaintenanceScheduleWorkOrderNumber;
			}
			set
			{
				if ((this._MachineMaintenanceScheduleWorkOrderNumber != value))
				{
					this.SendPropertyChanging();
					this._MachineMaintenanceScheduleWorkOrderNumber = value;
					this.SendPropertyChanged("MachineMaintenanceScheduleWorkOrderNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsLocked", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> IsLocked
		{
			get
			{
				return this._IsLocked;
			}
			set
			{
				if ((this._IsLocked != value))
				{
					this.SendPropertyChanging();
					this._IsLocked = value;
					this.SendPropertyChanged("IsLocked");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DisplayKey", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string DisplayKey
		{
			get
			{
				return this._DisplayKey;
			}
			set
			{
				if ((this._DisplayKey != value))
				{
					this.SendPropertyChanging();
					this._DisplayKey = value;
					this.SendPropertyChanged("DisplayKey");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if ((this._Code != value))
				{
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CycleStartAt", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string CycleStartAt
		{
			get
			{
				return this._CycleStartAt;
			}
			set
			{
				if ((this._CycleStartAt != value))
				{
					this.SendPropertyChanging();
					this._CycleStartAt = value;
					this.SendPropertyChanged("CycleStartAt");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(200)", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalCost", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> TotalCost
		{
			get
			{
				return this._TotalCost;
			}
			set
			{
				if ((this._TotalCost != value))
				{
					this.SendPropertyChanging();
					this._TotalCost = value;
					this.SendPropertyChanged("TotalCost");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Progress", DbType="Decimal(9,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Progress
		{
			get
			{
				return this._Progress;
			}
			set
			{
				if ((this._Progress != value))
				{
					this.SendPropertyChanging();
					this._Progress = value;
					this.SendPropertyChanged("Progress");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkHours", DbType="Decimal(5,2)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> WorkHours
		{
			get
			{
				return this._WorkHours;
			}
			set
			{
				if ((this._WorkHours != value))
				{
					this.SendPropertyChanging();
					this._WorkHours = value;
					this.SendPropertyChanged("WorkHours");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkHourRate", DbType="Decimal(5,2)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> WorkHourRate
		{
			get
			{
				return this._WorkHourRate;
			}
			set
			{
				if ((this._WorkHourRate != value))
				{
					this.SendPropertyChanging();
					this._WorkHourRate = value;
					this.SendPropertyChanged("WorkHourRate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CycleStartFrom", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> CycleStartFrom
		{
			get
			{
				return this._CycleStartFrom;
			}
			set
			{
				if ((this._CycleStartFrom != value))
				{
					this.SendPropertyChanging();
					this._CycleStartFrom = value;
					this.SendPropertyChanged("CycleStartFrom");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreateDateTime", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> CreateDateTime
		{
			get
			{
				return this._CreateDateTime;
			}
			set
			{
				if ((this._CreateDateTime != value))
				{
					this.SendPropertyChanging();
					this._CreateDateTime = value;
					this.SendPropertyChanged("CreateDateTime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DueDateTime", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DueDateTime
		{
			get
			{
				return this._DueDateTime;
			}
			set
			{
				if ((this._DueDateTime != value))
				{
					this.SendPropertyChanging();
					this._DueDateTime = value;
					this.SendPropertyChanged("DueDateTime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EndDateTime", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> EndDateTime
		{
			get
			{
				return this._EndDateTime;
			}
			set
			{
				if ((this._EndDateTime != value))
				{
					this.SendPropertyChanging();
					this._EndDateTime = value;
					this.SendPropertyChanged("EndDateTime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastRunDateTime", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> LastRunDateTime
		{
			get
			{
				return this._LastRunDateTime;
			}
			set
			{
				if ((this._LastRunDateTime != value))
				{
					this.SendPropertyChanging();
					this._LastRunDateTime = value;
					this.SendPropertyChanged("LastRunDateTime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProjectedStartDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> ProjectedStartDate
		{
			get
			{
				return this._ProjectedStartDate;
			}
			set
			{
				if ((this._ProjectedStartDate != value))
				{
					this.SendPropertyChanging();
					this._ProjectedStartDate = value;
					this.SendPropertyChanged("ProjectedStartDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StartDateTime", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> StartDateTime
		{
			get
			{
				return this._StartDateTime;
			}
			set
			{
				if ((this._StartDateTime != value))
				{
					this.SendPropertyChanging();
					this._StartDateTime = value;
					this.SendPropertyChanged("StartDateTime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Instructions", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Instructions
		{
			get
			{
				return this._Instructions;
			}
			set
			{
				if ((this._Instructions != value))
				{
					this.SendPropertyChanging();
					this._Instructions = value;
					this.SendPropertyChanged("Instructions");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Notes", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Notes
		{
			get
			{
				return this._Notes;
			}
			set
			{
				if ((this._Notes != value))
				{
					this.SendPropertyChanging();
					this._Notes = value;
					this.SendPropertyChanged("Notes");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ResultNotes", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string ResultNotes
		{
			get
			{
				return this._ResultNotes;
			}
			set
			{
				if ((this._ResultNotes != value))
				{
					this.SendPropertyChanging();
					this._ResultNotes = value;
					this.SendPropertyChanged("ResultNotes");
				}
			}
		}
		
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineMaintenanceScheduleWorkOrder_MachineMaintenanceRequiredItem", Storage="_MachineMaintenanceRequiredItems", ThisKey="MachineMaintenanceScheduleWorkOrderPK", OtherKey="MachineMaintenanceScheduleWorkOrderFK")]
		public EntitySet<MachineMaintenanceRequiredItem> MachineMaintenanceRequiredItems
		{
			get
			{
				return this._MachineMaintenanceRequiredItems;
			}
			set
			{
				this._MachineMaintenanceRequiredItems.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineMaintenanceScheduleWorkOrder_MachineMaintenanceScheduleRequest", Storage="_MachineMaintenanceScheduleRequests", ThisKey="MachineMaintenanceScheduleWorkOrderPK", OtherKey="MachineMaintenanceScheduleWorkOrderFK")]
		public EntitySet<MachineMaintenanceScheduleRequest> MachineMaintenanceScheduleRequests
		{
			get
			{
				return this._MachineMaintenanceScheduleRequests;
			}
			set
			{
				this._MachineMaintenanceScheduleRequests.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineMaintenanceScheduleWorkOrder_MachineMaintenanceScheduleWorkOrderActivity", Storage="_MachineMaintenanceScheduleWorkOrderActivities", ThisKey="MachineMaintenanceScheduleWorkOrderPK", OtherKey="MachineMaintenanceScheduleWorkOrderFK")]
		public EntitySet<MachineMaintenanceScheduleWorkOrderActivity> MachineMaintenanceScheduleWorkOrderActivities
		{
			get
			{
				return this._MachineMaintenanceScheduleWorkOrderActivities;
			}
			set
			{
				this._MachineMaintenanceScheduleWorkOrderActivities.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FailureType_MachineMaintenanceScheduleWorkOrder", Storage="_FailureType", ThisKey="FailureTypeFK", OtherKey="FailureTypePK", IsForeignKey=true)]
		public FailureType FailureType
		{
			get
			{
				return this._FailureType.Entity;
			}
			set
			{
				FailureType previousValue = this._FailureType.Entity;
				if (((previousValue != value) 
							|| (this._FailureType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._FailureType.Entity = null;
						previousValue.MachineMaintenanceScheduleWorkOrders.Remove(this);
					}
					this._FailureType.Entity = value;
					if ((value != null))
					{
						value.MachineMaintenanceScheduleWorkOrders.Add(this);
						this._FailureTypeFK = value.FailureTypePK;
					}
					else
					{
						this._FailureTypeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("FailureType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Machine_MachineMaintenanceScheduleWorkOrder", Storage="_Machine", ThisKey="MachineFK", OtherKey="MachinePK", IsForeignKey=true)]
		public Machine Machine
		{
			get
			{
				return this._Machine.Entity;
			}
			set
			{
				Machine previousValue = this._Machine.Entity;
				if (((previousValue != value) 
							|| (this._Machine.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Machine.Entity = null;
						previousValue.MachineMaintenanceScheduleWorkOrders.Remove(this);
					}
					this._Machine.Entity = value;
					if ((value != null))
					{
						value.MachineMaintenanceScheduleWorkOrders.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineMaintenanceCycleType_MachineMaintenanceScheduleWorkOrder", Storage="_MachineMaintenanceCycleType", ThisKey="CycleDueByTypeFK", OtherKey="MachineMaintenanceCycleTypePK", IsForeignKey=true)]
		public MachineMaintenanceCycleType MachineMaintenanceCycleType
		{
			get
			{
				return this._MachineMaintenanceCycleType.Entity;
			}
			set
			{
				MachineMaintenanceCycleType previousValue = this._MachineMaintenanceCycleType.Entity;
				if (((previousValue != value) 
							|| (this._MachineMaintenanceCycleType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MachineMaintenanceCycleType.Entity = null;
						previousValue.MachineMaintenanceScheduleWorkOrders.Remove(this);
					}
					this._MachineMaintenanceCycleType.Entity = value;
					if ((value != null))
					{
						value.MachineMaintenanceScheduleWorkOrders.Add(this);
						this._CycleDueByTypeFK = value.MachineMaintenanceCycleTypePK;
					}
					else
					{
						this._CycleDueByTypeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("MachineMaintenanceCycleType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineMaintenanceCycleType_MachineMaintenanceScheduleWorkOrder1", Storage="_MachineMaintenanceCycleType1", ThisKey="CycleEstimateDownTimeTypeFK", OtherKey="MachineMaintenanceCycleTypePK", IsForeignKey=true)]
		public MachineMaintenanceCycleType MachineMaintenanceCycleType1
		{
			get
			{
				return this._MachineMaintenanceCycleType1.Entity;
			}
			set
			{
				MachineMaintenanceCycleType previousValue = this._MachineMaintenanceCycleType1.Entity;
				if (((previousValue != value) 
							|| (this._MachineMaintenanceCycleType1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MachineMaintenanceCycleType1.Entity = null;
						previousValue.MachineMaintenanceScheduleWorkOrders1.Remove(this);
					}
					this._MachineMaintenanceCycleType1.Entity = value;
					if ((value != null))
					{
						value.MachineMaintenanceScheduleWorkOrders1.Add(this);
						this._CycleEstimateDownTimeTypeFK = value.MachineMaintenanceCycleTypePK;
					}
					else
					{
						this._CycleEstimateDownTimeTypeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("MachineMaintenanceCycleType1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineMaintenanceCycleType_MachineMaintenanceScheduleWorkOrder2", Storage="_MachineMaintenanceCycleType2", ThisKey="CycleRepeatTypeFK", OtherKey="MachineMaintenanceCycleTypePK", IsForeignKey=true)]
		public MachineMaintenanceCycleType MachineMaintenanceCycleType2
		{
			get
			{
				return this._MachineMaintenanceCycleType2.Entity;
			}
			set
			{
				MachineMaintenanceCycleType previousValue = this._MachineMaintenanceCycleType2.Entity;
				if (((previousValue != value) 
							|| (this._MachineMaintenanceCycleType2.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MachineMaintenanceCycleType2.Entity = null;
						previousValue.MachineMaintenanceScheduleWorkOrders2.Remove(this);
					}
					this._MachineMaintenanceCycleType2.Entity = value;
					if ((value != null))
					{
						value.MachineMaintenanceScheduleWorkOrders2.Add(this);
						this._CycleRepeatTypeFK = value.MachineMaintenanceCycleTypePK;
					}
					else
					{
						this._CycleRepeatTypeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("MachineMaintenanceCycleType2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineMaintenancePriority_MachineMaintenanceScheduleWorkOrder", Storage="_MachineMaintenancePriority", ThisKey="MachineMaintenancePriorityFK", OtherKey="MachineMaintenancePriorityPK", IsForeignKey=true)]
		public MachineMaintenancePriority MachineMaintenancePriority
		{
			get
			{
				return this._MachineMaintenancePriority.Entity;
			}
			set
			{
				MachineMaintenancePriority previousValue = this._MachineMaintenancePriority.Entity;
				if (((previousValue != value) 
							|| (this._MachineMaintenancePriority.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MachineMaintenancePriority.Entity = null;
						previousValue.MachineMaintenanceScheduleWorkOrders.Remove(this);
					}
					this._MachineMaintenancePriority.Entity = value;
					if ((value != null))
					{
						value.MachineMaintenanceScheduleWorkOrders.Add(this);
						this._MachineMaintenancePriorityFK = value.MachineMaintenancePriorityPK;
					}
					else
					{
						this._MachineMaintenancePriorityFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("MachineMaintenancePriority");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineMaintenanceReminder_MachineMaintenanceScheduleWorkOrder", Storage="_MachineMaintenanceReminder", ThisKey="ReminderFK", OtherKey="MachineMaintenanceReminderPK", IsForeignKey=true)]
		public MachineMaintenanceReminder MachineMaintenanceReminder
		{
			get
			{
				return this._MachineMaintenanceReminder.Entity;
			}
			set
			{
				MachineMaintenanceReminder previousValue = this._MachineMaintenanceReminder.Entity;
				if (((previousValue != value) 
							|| (this._MachineMaintenanceReminder.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MachineMaintenanceReminder.Entity = null;
						previousValue.MachineMaintenanceScheduleWorkOrders.Remove(this);
					}
					this._MachineMaintenanceReminder.Entity = value;
					if ((value != null))
					{
						value.MachineMaintenanceScheduleWorkOrders.Add(this);
						this._ReminderFK = value.MachineMaintenanceReminderPK;
					}
					else
					{
						this._ReminderFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("MachineMaintenanceReminder");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineMaintenanceSchedule_MachineMaintenanceScheduleWorkOrder", Storage="_MachineMaintenanceSchedule", ThisKey="MachineMaintenanceScheduleFK", OtherKey="MachineMaintenanceSchedulePK", IsForeignKey=true, DeleteRule="CASCADE")]
		public MachineMaintenanceSchedule MachineMaintenanceSchedule
		{
			get
			{
				return this._MachineMaintenanceSchedule.Entity;
			}
			set
			{
				MachineMaintenanceSchedule previousValue = this._MachineMaintenanceSchedule.Entity;
				if (((previousValue != value) 
							|| (this._MachineMaintenanceSchedule.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MachineMaintenanceSchedule.Entity = null;
						previousValue.MachineMaintenanceScheduleWorkOrders.Remove(this);
					}
					this._MachineMaintenanceSchedule.Entity = value;
					if ((value != null))
					{
						value.MachineMaintenanceScheduleWorkOrders.Add(this);
						this._MachineMaintenanceScheduleFK = value.MachineMaintenanceSchedulePK;
					}
					else
					{
						this._MachineMaintenanceScheduleFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("MachineMaintenanceSchedule");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineMaintenanceScheduleType_MachineMaintenanceScheduleWorkOrder", Storage="_MachineMaintenanceScheduleType", ThisKey="MachineMaintenanceScheduleTypeFK", OtherKey="MachineMaintenanceScheduleTypePK", IsForeignKey=true)]
		public MachineMaintenanceScheduleType MachineMaintenanceScheduleType
		{
			get
			{
				return this._MachineMaintenanceScheduleType.Entity;
			}
			set
			{
				MachineMaintenanceScheduleType previousValue = this._MachineMaintenanceScheduleType.Entity;
				if (((previousValue != value) 
							|| (this._MachineMaintenanceScheduleType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MachineMaintenanceScheduleType.Entity = null;
						previousValue.MachineMaintenanceScheduleWorkOrders.Remove(this);
					}
					this._MachineMaintenanceScheduleType.Entity = value;
					if ((value != null))
					{
						value.MachineMaintenanceScheduleWorkOrders.Add(this);
						this._MachineMaintenanceScheduleTypeFK = value.MachineMaintenanceScheduleTypePK;
					}
					else
					{
						this._MachineMaintenanceScheduleTypeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("MachineMaintenanceScheduleType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineMaintenanceScheduleWorkOrderStatus_MachineMaintenanceScheduleWorkOrder", Storage="_MachineMaintenanceScheduleWorkOrderStatus", ThisKey="MachineMaintenanceScheduleWorkOrderStatusFK", OtherKey="MachineMaintenanceScheduleWorkOrderStatusPK", IsForeignKey=true)]
		public MachineMaintenanceScheduleWorkOrderStatus MachineMaintenanceScheduleWorkOrderStatus
		{
			get
			{
				return this._MachineMaintenanceScheduleWorkOrderStatus.Entity;
			}
			set
			{
				MachineMaintenanceScheduleWorkOrderStatus previousValue = this._MachineMaintenanceScheduleWorkOrderStatus.Entity;
				if (((previousValue != value) 
							|| (this._MachineMaintenanceScheduleWorkOrderStatus.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MachineMaintenanceScheduleWorkOrderStatus.Entity = null;
						previousValue.MachineMaintenanceScheduleWorkOrders.Remove(this);
					}
					this._MachineMaintenanceScheduleWorkOrderStatus.Entity = value;
					if ((value != null))
					{
						value.MachineMaintenanceScheduleWorkOrders.Add(this);
						this._MachineMaintenanceScheduleWorkOrderStatusFK = value.MachineMaintenanceScheduleWorkOrderStatusPK;
					}
					else
					{
						this._MachineMaintenanceScheduleWorkOrderStatusFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("MachineMaintenanceScheduleWorkOrderStatus");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_MachineMaintenanceScheduleWorkOrder", Storage="_Party", ThisKey="ContractorFK", OtherKey="PartyPK", IsForeignKey=true)]
		public Party Party
		{
			get
			{
				return this._Party.Entity;
			}
			set
			{
				Party previousValue = this._Party.Entity;
				if (((previousValue != value) 
							|| (this._Party.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Party.Entity = null;
						previousValue.MachineMaintenanceScheduleWorkOrders.Remove(this);
					}
					this._Party.Entity = value;
					if ((value != null))
					{
						value.MachineMaintenanceScheduleWorkOrders.Add(this);
						this._ContractorFK = value.PartyPK;
					}
					else
					{
						this._ContractorFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Party");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_MachineMaintenanceScheduleWorkOrder", Storage="_User", ThisKey="CreatorFK", OtherKey="UserPK", IsForeignKey=true)]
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
						previousValue.MachineMaintenanceScheduleWorkOrders.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						value.MachineMaintenanceScheduleWorkOrders.Add(this);
						this._CreatorFK = value.UserPK;
					}
					else
					{
						this._CreatorFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("User");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_MachineMaintenanceScheduleWorkOrder1", Storage="_User1", ThisKey="InternalWorkerFK", OtherKey="UserPK", IsForeignKey=true)]
		public User User1
		{
			get
			{
				return this._User1.Entity;
			}
			set
			{
				User previousValue = this._User1.Entity;
				if (((previousValue != value) 
							|| (this._User1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._User1.Entity = null;
						previousValue.MachineMaintenanceScheduleWorkOrders1.Remove(this);
					}
					this._User1.Entity = value;
					if ((value != null))
					{
						value.MachineMaintenanceScheduleWorkOrders1.Add(this);
						this._InternalWorkerFK = value.UserPK;
					}
					else
					{
						this._InternalWorkerFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("User1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_MachineMaintenanceScheduleWorkOrder2", Storage="_User2", ThisKey="SupervisorFK", OtherKey="UserPK", IsForeignKey=true)]
		public User User2
		{
			get
			{
				return this._User2.Entity;
			}
			set
			{
				User previousValue = this._User2.Entity;
				if (((previousValue != value) 
							|| (this._User2.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._User2.Entity = null;
						previousValue.MachineMaintenanceScheduleWorkOrders2.Remove(this);
					}
					this._User2.Entity = value;
					if ((value != null))
					{
						value.MachineMaintenanceScheduleWorkOrders2.Add(this);
						this._SupervisorFK = value.UserPK;
					}
					else
					{
						this._SupervisorFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("User2");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				PropertyChangingEventHandler h = this._PropertyChanging;
				PropertyChangingEventHandler g;

				do 
				{
					g = h;
					PropertyChangingEventHandler u = (PropertyChangingEventHandler)System.Delegate.Combine(g, value);
					h = System.Threading.Interlocked.CompareExchange(ref this._PropertyChanging, u, g);
				} 
				while (h != g);
			}
			remove
			{
				PropertyChangingEventHandler h = this._PropertyChanging;
				PropertyChangingEventHandler g;

				do 
				{
					g = h;
					PropertyChangingEventHandler u = (PropertyChangingEventHandler)System.Delegate.Remove(g, value);
					h = System.Threading.Interlocked.CompareExchange(ref this._PropertyChanging, u, g);
				} 
				while (h != g);
			}
		}
		
		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				PropertyChangedEventHandler h = this._PropertyChanged;
				PropertyChangedEventHandler g;

				do 
				{
					g = h;
					PropertyChangedEventHandler u = (PropertyChangedEventHandler)System.Delegate.Combine(g, value);
					h = System.Threading.Interlocked.CompareExchange(ref this._PropertyChanged, u, g);
				} 
				while (h != g);
			}
			remove
			{
				PropertyChangedEventHandler h = this._PropertyChanged;
				PropertyChangedEventHandler g;

				do 
				{
					g = h;
					PropertyChangedEventHandler u = (PropertyChangedEventHandler)System.Delegate.Remove(g, value);
					h = System.Threading.Interlocked.CompareExchange(ref this._PropertyChanged, u, g);
				} 
				while (h != g);
			}
		}
		
		protected virtual void SendPropertyChanging()
		{
			if ((this._PropertyChanging != null))
			{
				this._PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this._PropertyChanged != null))
			{
				this._PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_MachineMaintenanceRequiredItems(MachineMaintenanceRequiredItem entity)
		{
			this.SendPropertyChanging();
			entity.MachineMaintenanceScheduleWorkOrder = this;
		}
		
		private void detach_MachineMaintenanceRequiredItems(MachineMaintenanceRequiredItem entity)
		{
			this.SendPropertyChanging();
			entity.MachineMaintenanceScheduleWorkOrder = null;
		}
		
		private void attach_MachineMaintenanceScheduleRequests(MachineMaintenanceScheduleRequest entity)
		{
			this.SendPropertyChanging();
			entity.MachineMaintenanceScheduleWorkOrder = this;
		}
		
		private void detach_MachineMaintenanceScheduleRequests(MachineMaintenanceScheduleRequest entity)
		{
			this.SendPropertyChanging();
			entity.MachineMaintenanceScheduleWorkOrder = null;
		}
		
		private void attach_MachineMaintenanceScheduleWorkOrderActivities(MachineMaintenanceScheduleWorkOrderActivity entity)
		{
			this.SendPropertyChanging();
			entity.MachineMaintenanceScheduleWorkOrder = this;
		}
		
		private void detach_MachineMaintenanceScheduleWorkOrderActivities(MachineMaintenanceScheduleWorkOrderActivity entity)
		{
			this.SendPropertyChanging();
			entity.MachineMaintenanceScheduleWorkOrder = null;
		}
		
		public override int Id
        {
            get
            {
                return _MachineMaintenanceScheduleWorkOrderPK;
            }
            set
            {
                _MachineMaintenanceScheduleWorkOrderPK = value;
                
            }
        }

        public MachineMaintenanceCycleType CycleRepeatType
        {
            get { return MachineMaintenanceCycleType2; }
            set { MachineMaintenanceCycleType2 = value; }
        }

        public MachineMaintenanceCycleType CycleDueByType
        {
            get { return MachineMaintenanceCycleType; }
            set { MachineMaintenanceCycleType = value; }
        }

        public MachineMaintenanceCycleType CycleEstimateDownTimeType
        {
            get { return MachineMaintenanceCycleType1; }
            set { MachineMaintenanceCycleType1 = value; }
        }

        public User Creator
        {
            get { return User; }
            set { User = value; }
        }
        public User Supervisor
        {
            get { return User2; }
            set { User2 = value; }
        }
        public User InternalWorker
        {
            get { return User1; }
            set { User1 = value; }
        }
        
        public string EstimatedDownTime
        {
            get {
                string returnEstimatedDownTime;
                if (CycleEstimateDownTime != null)
                    returnEstimatedDownTime = CycleEstimateDownTime.ToString() + " " + MachineMaintenanceCycleType1.Description;
                else
                    returnEstimatedDownTime = string.Empty;

                return returnEstimatedDownTime;
                }
        }

        /// <summary>
        /// The work order's cost: its work hours at the work hour rate plus the extended prices of its required items.
        /// </summary>
        public decimal CalculateTotalCost()
        {
            decimal totalCost = (WorkHours ?? 0) * (WorkHourRate ?? 0);
            if (MachineMaintenanceRequiredItemList != null)
                foreach (MachineMaintenanceRequiredItem requiredItem in MachineMaintenanceRequiredItemList)
                    totalCost += requiredItem.ExtendedPrice ?? 0;
            return totalCost;
        }

        public System.Collections.ObjectModel.ObservableCollection<MachineMaintenanceRequiredItem> MachineMaintenanceRequiredItemList
        {
            get { return _machineMaintenanceRequiredItemList; }
            set
            {
                _machineMaintenanceRequiredItemList = value;
                if (_machineMaintenanceRequiredItemList != null)
                {
                    _deleteMachineMaintenanceRequiredItemList = new System.Collections.ObjectModel.ObservableCollection<MachineMaintenanceRequiredItem>();
                }
                else
                    _deleteMachineMaintenanceRequiredItemList = null;
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<MachineMaintenanceRequiredItem> DeleteMachineMaintenanceRequiredItemList
        {
            get
            {
                return _deleteMachineMaintenanceRequiredItemList;
            }
        }

        public void AddMachineMaintenanceRequiredItem(MachineMaintenanceRequiredItem machineMaintenanceRequiredItem)
        {
            MachineMaintenanceRequiredItemList.Add(machineMaintenanceRequiredItem);

        }

        public void ReplaceMachineMaintenanceRequiredItem(MachineMaintenanceRequiredItem oldMachineMaintenanceRequiredItem, MachineMaintenanceRequiredItem newMachineMaintenanceRequiredItem)
        {
            int index = MachineMaintenanceRequiredItemList.IndexOf(oldMachineMaintenanceRequiredItem);
            MachineMaintenanceRequiredItemList.RemoveAt(index);

            if ((oldMachineMaintenanceRequiredItem.Id == 0) && (this.MachineMaintenanceRequiredItems != null))
                this.MachineMaintenanceRequiredItems.Remove(oldMachineMaintenanceRequiredItem);

            MachineMaintenanceRequiredItemList.Insert(index, newMachineMaintenanceRequiredItem);

        }

        public void DeleteMachineMaintenanceRequiredItem(MachineMaintenanceRequiredItem machineMaintenanceRequiredItem)
        {
            DeleteMachineMaintenanceRequiredItemList.Add(machineMaintenanceRequiredItem);
            MachineMaintenanceRequiredItemList.Remove(machineMaintenanceRequiredItem);

            if ((machineMaintenanceRequiredItem.Id == 0) && (this.MachineMaintenanceRequiredItems != null))
                this.MachineMaintenanceRequiredItems.Remove(machineMaintenanceRequiredItem);
        }

        public System.Collections.ObjectModel.ObservableCollection<MachineMaintenanceScheduleWorkOrderActivity> MachineMaintenanceScheduleWorkOrderActivityList
        {
            get { return _machineMaintenanceScheduleWorkOrderActivityList; }
            set
            {
                _machineMaintenanceScheduleWorkOrderActivityList = value;
                if (_machineMaintenanceScheduleWorkOrderActivityList != null)
                {
                    _deleteMachineMaintenanceScheduleWorkOrderActivityList = new System.Collections.ObjectModel.ObservableCollection<MachineMaintenanceScheduleWorkOrderActivity>();
                }
                else
                    _deleteMachineMaintenanceScheduleWorkOrderActivityList = null;
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<MachineMaintenanceScheduleWorkOrderActivity> DeleteMachineMaintenanceScheduleWorkOrderActivityList
        {
            get
            {
                return _deleteMachineMaintenanceScheduleWorkOrderActivityList;
            }
        }

        public void AddMachineMaintenanceScheduleWorkOrderActivity(MachineMaintenanceScheduleWorkOrderActivity machineMaintenanceScheduleWorkOrderActivity)
        {
            MachineMaintenanceScheduleWorkOrderActivityList.Add(machineMaintenanceScheduleWorkOrderActivity);

        }

        public void ReplaceMachineMaintenanceScheduleWorkOrderActivity(MachineMaintenanceScheduleWorkOrderActivity oldMachineMaintenanceScheduleWorkOrderActivity, MachineMaintenanceScheduleWorkOrderActivity newMachineMaintenanceScheduleWorkOrderActivity)
        {
            int index = MachineMaintenanceScheduleWorkOrderActivityList.IndexOf(oldMachineMaintenanceScheduleWorkOrderActivity);
            MachineMaintenanceScheduleWorkOrderActivityList.RemoveAt(index);

            if ((oldMachineMaintenanceScheduleWorkOrderActivity.Id == 0) && (this.MachineMaintenanceScheduleWorkOrderActivities != null))
                this.MachineMaintenanceScheduleWorkOrderActivities.Remove(oldMachineMaintenanceScheduleWorkOrderActivity);

            MachineMaintenanceScheduleWorkOrderActivityList.Insert(index, newMachineMaintenanceScheduleWorkOrderActivity);
        }

        public void DeleteMachineMaintenanceScheduleWorkOrderActivity(MachineMaintenanceScheduleWorkOrderActivity machineMaintenanceScheduleWorkOrderActivity)
        {
            DeleteMachineMaintenanceScheduleWorkOrderActivityList.Add(machineMaintenanceScheduleWorkOrderActivity);
            MachineMaintenanceScheduleWorkOrderActivityList.Remove(machineMaintenanceScheduleWorkOrderActivity);
            if ((machineMaintenanceScheduleWorkOrderActivity.Id == 0) && (this.MachineMaintenanceScheduleWorkOrderActivities != null))
                this.MachineMaintenanceScheduleWorkOrderActivities.Remove(machineMaintenanceScheduleWorkOrderActivity);
        }

        public void CopyIncludeChildrenFrom(MachineMaintenanceSchedule machineMaintenanceSchedule, DateTime? startDateTime)
        {

            IsChanged = true;
            this.Code = machineMaintenanceSchedule.Code;
            this.Name = machineMaintenanceSchedule.Name;
            this.Description = machineMaintenanceSchedule.Description;
            this.Name = machineMaintenanceSchedule.Name;
            if (IsNew)


                this.IsLocked= false;


            this.MachineMaintenanceSchedule = machineMaintenanceSchedule;


            this.Machine = machineMaintenanceSchedule.Machine;


            this.CycleDueBy = machineMaintenanceSchedule.CycleDueBy;


            this.CycleEstimateDownTimeType = machineMaintenanceSchedule.CycleEstimateDownTimeType;


            this.MachineMaintenancePriority = machineMaintenanceSchedule.MachineMaintenancePriority;

            Progress = 0;
            Creator = machineMaintenanceSchedule.Creator;
            Supervisor = machineMaintenanceSchedule.Supervisor;
            Creator = machineMaintenanceSchedule.Creator;
            this.Party = machineMaintenanceSchedule.Party;
            this.InternalWorkerFK = machineMaintenanceSchedule.InternalWorkerFK;
            this.SupervisorFK = machineMaintenanceSchedule.SupervisorFK;
            this.Notes = machineMaintenanceSchedule.Notes;
            this.Instructions = machineMaintenanceSchedule.Instructions;
            this.ResultNotes = "";
            Progress = 0;
            MachineMaintenanceScheduleWorkOrderStatusFK = 1;

            this.CreateDateTime = machineMaintenanceSchedule.CreateDateTime;
            ProjectedStartDate = startDateTime;
            int i;



            switch (machineMaintenanceSchedule.MachineMaintenanceCycleType.Code)
            {
                //every X hours
                case "001":
                        this.DueDateTime = startDateTime.Value.AddHours(CycleDueBy.Value);
                    break;
                //every X days
                case "002":
                        if (CycleDueBy > 1)
                        {
                            this.DueDateTime = machineMaintenanceSchedule.MachineMaintenanceCycleType.GetDueByDateTime(startDateTime, CycleDueBy.Value);
                        int addDays = 0;
                            for (int x = 0; x < CycleDueBy.Value; x++)
                            {
                                if (!Machine.IsWorkDay(Machine, DueDateTime.Value.AddDays(-x)))
                                    addDays++;

                            }
                            this.DueDateTime = this.DueDateTime.Value.AddDays(addDays - 1).AddHours(9);
                        }
                        else
                            this.DueDateTime = startDateTime.Value.AddHours(9);
                    
                    break;
                //every X weeks
                case "003":
                    this.DueDateTime = startDateTime.Value.AddDays(7 * CycleDueBy.Value).AddHours(9);
                    break;
                //every X months, quarters or years
                default:
                    this.DueDateTime = machineMaintenanceSchedule.MachineMaintenanceCycleType.GetDueByDateTime(startDateTime, CycleDueBy);
                    break;
            }
            
            


            this.StartDateTime = null;
            this.EndDateTime = null;

            this.CycleEstimateDownTime = machineMaintenanceSchedule.CycleEstimateDownTime;


            this.MachineMaintenanceCycleType = machineMaintenanceSchedule.MachineMaintenanceCycleType;

            for (i=0; i < machineMaintenanceSchedule.MachineMaintenanceRequiredItemList.Count; i++)
            {
                MachineMaintenanceRequiredItem machineMaintenanceScheduleRequiredItemOriginal = machineMaintenanceSchedule.MachineMaintenanceRequiredItemList[i];
                MachineMaintenanceRequiredItem machineMaintenanceScheduleRequiredItemWorkOrder = new MachineMaintenanceRequiredItem();
                machineMaintenanceScheduleRequiredItemWorkOrder.CopyWithOutPKFrom(machineMaintenanceScheduleRequiredItemOriginal);
                machineMaintenanceScheduleRequiredItemWorkOrder.MachineMaintenanceSchedule = null;
                machineMaintenanceScheduleRequiredItemWorkOrder.MachineMaintenanceScheduleWorkOrder = this;
                machineMaintenanceScheduleRequiredItemWorkOrder.ExtendedPrice = 0;
                this.MachineMaintenanceRequiredItemList.Add(machineMaintenanceScheduleRequiredItemWorkOrder);
            }


        }

        public void CopyIncludeChildrenFrom(MachineMaintenanceScheduleRequest machineMaintenanceScheduleRequest, DateTime? startDateTime)
        {
            IsChanged = true;
            this.Code= machineMaintenanceScheduleRequest.Code;
            this.CodeField= machineMaintenanceScheduleRequest.CodeField;
            this.ContractorFK= machineMaintenanceScheduleRequest.ContractorFK;
            this.CreateDateTime = machineMaintenanceScheduleRequest.CreateDateTime;
            this.Creator = machineMaintenanceScheduleRequest.Creator;
            this.CycleDueBy= machineMaintenanceScheduleRequest.CycleDueBy;
            this.CycleDueByType= machineMaintenanceScheduleRequest.CycleDueByType;
            this.CycleEstimateDownTime= machineMaintenanceScheduleRequest.CycleEstimateDownTime;
            this.CycleEstimateDownTimeType = machineMaintenanceScheduleRequest.CycleEstimateDownTimeType;
            this.CycleRepeats = machineMaintenanceScheduleRequest.CycleRepeats;
            this.CycleRepeatType= machineMaintenanceScheduleRequest.CycleRepeatType;
            this.CycleStartAt= machineMaintenanceScheduleRequest.CycleStartAt;
            this.CycleStartFrom= machineMaintenanceScheduleRequest.CycleStartFrom;
            this.Description= machineMaintenanceScheduleRequest.Description;
            this.Name= machineMaintenanceScheduleRequest.Name;
            this.DueDateTime = machineMaintenanceScheduleRequest.NeededByDate.Value.AddHours(1);
            this.EndDateTime= null;
            this.FailureTypeFK= machineMaintenanceScheduleRequest.FailureTypeFK;
            this.MachineMaintenanceScheduleTypeFK= machineMaintenanceScheduleRequest.MachineMaintenanceScheduleTypeFK;
            this.Instructions = machineMaintenanceScheduleRequest.Instructions;
            this.InternalWorker= machineMaintenanceScheduleRequest.InternalWorker;
            this.LastRunDateTime= machineMaintenanceScheduleRequest.LastRunDateTime;
            this.Machine= machineMaintenanceScheduleRequest.Machine;
            this.MachineMaintenanceCycleType= machineMaintenanceScheduleRequest.CycleDueByType;
            this.MachineMaintenancePriority= machineMaintenanceScheduleRequest.MachineMaintenancePriority;
            this.MachineMaintenanceReminder= machineMaintenanceScheduleRequest.MachineMaintenanceReminder;
            this.MachineMaintenanceScheduleWorkOrderStatusFK=1;
            this.Name= machineMaintenanceScheduleRequest.Name;
            this.Notes= machineMaintenanceScheduleRequest.Notes;
            this.Party= machineMaintenanceScheduleRequest.Party;
            this.Progress= 0;
            this.ReminderFK= machineMaintenanceScheduleRequest.ReminderFK;
            this.ResultNotes = "";
            this.StartDateTime = null;
            if (startDateTime != null)
            {
                ProjectedStartDate = startDateTime;
               
            }
            else
                ProjectedStartDate = DateTime.Now;

            this.Supervisor = machineMaintenanceScheduleRequest.Supervisor;
            for (int i = 0; i < machineMaintenanceScheduleRequest.MachineMaintenanceRequiredItemList.Count; i++)
            {
                MachineMaintenanceRequiredItem machineMaintenanceScheduleRequiredItemOriginal = machineMaintenanceScheduleRequest.MachineMaintenanceRequiredItemList[i];
                MachineMaintenanceRequiredItem machineMaintenanceScheduleRequiredItemWorkOrder = new MachineMaintenanceRequiredItem();
                machineMaintenanceScheduleRequiredItemWorkOrder.CopyWithOutPKFrom(machineMaintenanceScheduleRequiredItemOriginal);
                machineMaintenanceScheduleRequiredItemWorkOrder.MachineMaintenanceScheduleWorkOrder = this;
                machineMaintenanceScheduleRequiredItemWorkOrder.ExtendedPrice = 0;
                this.MachineMaintenanceRequiredItemList.Add(machineMaintenanceScheduleRequiredItemWorkOrder);
            }

        }
	}
}
