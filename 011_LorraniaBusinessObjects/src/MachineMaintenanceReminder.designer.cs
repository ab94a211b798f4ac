using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;

namespace Lorrania.BusinessObjects
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MachineMaintenanceReminder")]
	public class MachineMaintenanceReminder : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _MachineMaintenanceReminderPK;
		
		private System.Nullable<bool> _BeforeTask;
		
		private System.Nullable<int> _BeforeTaskHours;
		
		private System.Nullable<int> _BeforeTaskReminderFK;
		
		private System.Nullable<bool> _TaskStarted;
		
		private System.Nullable<int> _TaskStartedReminderFK;
		
		private System.Nullable<bool> _TaskEnded;
		
		private System.Nullable<int> _TaskEndedReminderFK;
		
		private System.Nullable<bool> _BeforeTaskDue;
		
		private System.Nullable<int> _BeforeTaskDueHours;
		
		private System.Nullable<int> _BeforeTaskDueReminderFK;
		
		private System.Nullable<bool> _TaskDued;
		
		private System.Nullable<int> _TaskDuedReminderFK;
		
		private System.Nullable<bool> _TaskPassedDue;
		
		private System.Nullable<int> _TaskPassedDueHours;
		
		private System.Nullable<int> _TaskPassedDueReminderFK;
		
		private System.Data.Linq.Binary _LastAccess;
		
		private EntitySet<MachineMaintenanceSchedule> _MachineMaintenanceSchedules;
		
		private EntitySet<MachineMaintenanceScheduleRequest> _MachineMaintenanceScheduleRequests;
		
		private EntitySet<MachineMaintenanceScheduleWorkOrder> _MachineMaintenanceScheduleWorkOrders;

		private EntityRef<ReminderType> _ReminderType;
		
		private EntityRef<ReminderType> _ReminderType1;
		
		private EntityRef<ReminderType> _ReminderType2;
		
		private EntityRef<ReminderType> _ReminderType3;
		
		private EntityRef<ReminderType> _ReminderType4;
		
		private EntityRef<ReminderType> _ReminderType5;

		#region Constructors
		public MachineMaintenanceReminder()
		{
			this._MachineMaintenanceSchedules = new EntitySet<MachineMaintenanceSchedule>(new Action<MachineMaintenanceSchedule>(this.attach_MachineMaintenanceSchedules), new Action<MachineMaintenanceSchedule>(this.detach_MachineMaintenanceSchedules));
			this._MachineMaintenanceScheduleRequests = new EntitySet<MachineMaintenanceScheduleRequest>(new Action<MachineMaintenanceScheduleRequest>(this.attach_MachineMaintenanceScheduleRequests), new Action<MachineMaintenanceScheduleRequest>(this.detach_MachineMaintenanceScheduleRequests));
			this._MachineMaintenanceScheduleWorkOrders = new EntitySet<MachineMaintenanceScheduleWorkOrder>(new Action<MachineMaintenanceScheduleWorkOrder>(this.attach_MachineMaintenanceScheduleWorkOrders), new Action<MachineMaintenanceScheduleWorkOrder>(this.detach_MachineMaintenanceScheduleWorkOrders));
			this._ReminderType = default(EntityRef<ReminderType>);
			this._ReminderType1 = default(EntityRef<ReminderType>);
			this._ReminderType2 = default(EntityRef<ReminderType>);
			this._ReminderType3 = default(EntityRef<ReminderType>);
			this._ReminderType4 = default(EntityRef<ReminderType>);
			this._ReminderType5 = default(EntityRef<ReminderType>);
		}
		#endregion
		#region Properties

		public override int Id
		{
			get
			{
				return this._MachineMaintenanceReminderPK;
			}
			set
			{
				this.MachineMaintenanceReminderPK = value;
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MachineMaintenanceReminderPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int MachineMaintenanceReminderPK
		{
			get
			{
				return this._MachineMaintenanceReminderPK;
			}
			set
			{
				if ((this._MachineMaintenanceReminderPK != value))
				{
					this.SendPropertyChanging();
					this._MachineMaintenanceReminderPK = value;
					this.SendPropertyChanged("MachineMaintenanceReminderPK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BeforeTask", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> BeforeTask
		{
			get
			{
				return this._BeforeTask;
			}
			set
			{
				if ((this._BeforeTask != value))
				{
					this.SendPropertyChanging();
					this._BeforeTask = value;
					this.SendPropertyChanged("BeforeTask");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BeforeTaskHours", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> BeforeTaskHours
		{
			get
			{
				return this._BeforeTaskHours;
			}
			set
			{
				if ((this._BeforeTaskHours != value))
				{
					this.SendPropertyChanging();
					this._BeforeTaskHours = value;
					this.SendPropertyChanged("BeforeTaskHours");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BeforeTaskReminderFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> BeforeTaskReminderFK
		{
			get
			{
				return this._BeforeTaskReminderFK;
			}
			set
			{
				if ((this._BeforeTaskReminderFK != value))
				{
					if (this._ReminderType1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._BeforeTaskReminderFK = value;
					this.SendPropertyChanged("BeforeTaskReminderFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaskStarted", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> TaskStarted
		{
			get
			{
				return this._TaskStarted;
			}
			set
			{
				if ((this._TaskStarted != value))
				{
					this.SendPropertyChanging();
					this._TaskStarted = value;
					this.SendPropertyChanged("TaskStarted");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaskStartedReminderFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> TaskStartedReminderFK
		{
			get
			{
				return this._TaskStartedReminderFK;
			}
			set
			{
				if ((this._TaskStartedReminderFK != value))
				{
					if (this._ReminderType5.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._TaskStartedReminderFK = value;
					this.SendPropertyChanged("TaskStartedReminderFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaskEnded", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> TaskEnded
		{
			get
			{
				return this._TaskEnded;
			}
			set
			{
				if ((this._TaskEnded != value))
				{
					this.SendPropertyChanging();
					this._TaskEnded = value;
					this.SendPropertyChanged("TaskEnded");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaskEndedReminderFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> TaskEndedReminderFK
		{
			get
			{
				return this._TaskEndedReminderFK;
			}
			set
			{
				if ((this._TaskEndedReminderFK != value))
				{
					if (this._ReminderType3.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._TaskEndedReminderFK = value;
					this.SendPropertyChanged("TaskEndedReminderFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BeforeTaskDue", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> BeforeTaskDue
		{
			get
			{
				return this._BeforeTaskDue;
			}
			set
			{
				if ((this._BeforeTaskDue != value))
				{
					this.SendPropertyChanging();
					this._BeforeTaskDue = value;
					this.SendPropertyChanged("BeforeTaskDue");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BeforeTaskDueHours", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> BeforeTaskDueHours
		{
			get
			{
				return this._BeforeTaskDueHours;
			}
			set
			{
				if ((this._BeforeTaskDueHours != value))
				{
					this.SendPropertyChanging();
					this._BeforeTaskDueHours = value;
					this.SendPropertyChanged("BeforeTaskDueHours");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BeforeTaskDueReminderFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> BeforeTaskDueReminderFK
		{
			get
			{
				return this._BeforeTaskDueReminderFK;
			}
			set
			{
				if ((this._BeforeTaskDueReminderFK != value))
				{
					if (this._ReminderType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._BeforeTaskDueReminderFK = value;
					this.SendPropertyChanged("BeforeTaskDueReminderFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaskDued", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> TaskDued
		{
			get
			{
				return this._TaskDued;
			}
			set
			{
				if ((this._TaskDued != value))
				{
					this.SendPropertyChanging();
					this._TaskDued = value;
					this.SendPropertyChanged("TaskDued");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaskDuedReminderFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> TaskDuedReminderFK
		{
			get
			{
				return this._TaskDuedReminderFK;
			}
			set
			{
				if ((this._TaskDuedReminderFK != value))
				{
					if (this._ReminderType2.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._TaskDuedReminderFK = value;
					this.SendPropertyChanged("TaskDuedReminderFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaskPassedDue", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> TaskPassedDue
		{
			get
			{
				return this._TaskPassedDue;
			}
			set
			{
				if ((this._TaskPassedDue != value))
				{
					this.SendPropertyChanging();
					this._TaskPassedDue = value;
					this.SendPropertyChanged("TaskPassedDue");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaskPassedDueHours", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> TaskPassedDueHours
		{
			get
			{
				return this._TaskPassedDueHours;
			}
			set
			{
				if ((this._TaskPassedDueHours != value))
				{
					this.SendPropertyChanging();
					this._TaskPassedDueHours = value;
					this.SendPropertyChanged("TaskPassedDueHours");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaskPassedDueReminderFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> TaskPassedDueReminderFK
		{
			get
			{
				return this._TaskPassedDueReminderFK;
			}
			set
			{
				if ((this._TaskPassedDueReminderFK != value))
				{
					if (this._ReminderType4.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._TaskPassedDueReminderFK = value;
					this.SendPropertyChanged("TaskPassedDueReminderFK");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineMaintenanceReminder_MachineMaintenanceSchedule", Storage="_MachineMaintenanceSchedules", ThisKey="MachineMaintenanceReminderPK", OtherKey="ReminderFK")]
		public EntitySet<MachineMaintenanceSchedule> MachineMaintenanceSchedules
		{
			get
			{
				return this._MachineMaintenanceSchedules;
			}
			set
			{
				this._MachineMaintenanceSchedules.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineMaintenanceReminder_MachineMaintenanceScheduleRequest", Storage="_MachineMaintenanceScheduleRequests", ThisKey="MachineMaintenanceReminderPK", OtherKey="ReminderFK")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineMaintenanceReminder_MachineMaintenanceScheduleWorkOrder", Storage="_MachineMaintenanceScheduleWorkOrders", ThisKey="MachineMaintenanceReminderPK", OtherKey="ReminderFK")]
		public EntitySet<MachineMaintenanceScheduleWorkOrder> MachineMaintenanceScheduleWorkOrders
		{
			get
			{
				return this._MachineMaintenanceScheduleWorkOrders;
			}
			set
			{
				this._MachineMaintenanceScheduleWorkOrders.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ReminderType_MachineMaintenanceReminder", Storage="_ReminderType", ThisKey="BeforeTaskDueReminderFK", OtherKey="ReminderTypePK", IsForeignKey=true)]
		public ReminderType ReminderType
		{
			get
			{
				return this._ReminderType.Entity;
			}
			set
			{
				ReminderType previousValue = this._ReminderType.Entity;
				if (((previousValue != value) 
							|| (this._ReminderType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ReminderType.Entity = null;
						previousValue.MachineMaintenanceReminders.Remove(this);
					}
					this._ReminderType.Entity = value;
					if ((value != null))
					{
						value.MachineMaintenanceReminders.Add(this);
						this._BeforeTaskDueReminderFK = value.ReminderTypePK;
					}
					else
					{
						this._BeforeTaskDueReminderFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("ReminderType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ReminderType_MachineMaintenanceReminder1", Storage="_ReminderType1", ThisKey="BeforeTaskReminderFK", OtherKey="ReminderTypePK", IsForeignKey=true)]
		public ReminderType ReminderType1
		{
			get
			{
				return this._ReminderType1.Entity;
			}
			set
			{
				ReminderType previousValue = this._ReminderType1.Entity;
				if (((previousValue != value) 
							|| (this._ReminderType1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ReminderType1.Entity = null;
						previousValue.MachineMaintenanceReminders1.Remove(this);
					}
					this._ReminderType1.Entity = value;
					if ((value != null))
					{
						value.MachineMaintenanceReminders1.Add(this);
						this._BeforeTaskReminderFK = value.ReminderTypePK;
					}
					else
					{
						this._BeforeTaskReminderFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("ReminderType1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ReminderType_MachineMaintenanceReminder2", Storage="_ReminderType2", ThisKey="TaskDuedReminderFK", OtherKey="ReminderTypePK", IsForeignKey=true)]
		public ReminderType ReminderType2
		{
			get
			{
				return this._ReminderType2.Entity;
			}
			set
			{
				ReminderType previousValue = this._ReminderType2.Entity;
				if (((previousValue != value) 
							|| (this._ReminderType2.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ReminderType2.Entity = null;
						previousValue.MachineMaintenanceReminders2.Remove(this);
					}
					this._ReminderType2.Entity = value;
					if ((value != null))
					{
						value.MachineMaintenanceReminders2.Add(this);
						this._TaskDuedReminderFK = value.ReminderTypePK;
					}
					else
					{
						this._TaskDuedReminderFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("ReminderType2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ReminderType_MachineMaintenanceReminder3", Storage="_ReminderType3", ThisKey="TaskEndedReminderFK", OtherKey="ReminderTypePK", IsForeignKey=true)]
		public ReminderType ReminderType3
		{
			get
			{
				return this._ReminderType3.Entity;
			}
			set
			{
				ReminderType previousValue = this._ReminderType3.Entity;
				if (((previousValue != value) 
							|| (this._ReminderType3.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ReminderType3.Entity = null;
						previousValue.MachineMaintenanceReminders3.Remove(this);
					}
					this._ReminderType3.Entity = value;
					if ((value != null))
					{
						value.MachineMaintenanceReminders3.Add(this);
						this._TaskEndedReminderFK = value.ReminderTypePK;
					}
					else
					{
						this._TaskEndedReminderFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("ReminderType3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ReminderType_MachineMaintenanceReminder4", Storage="_ReminderType4", ThisKey="TaskPassedDueReminderFK", OtherKey="ReminderTypePK", IsForeignKey=true)]
		public ReminderType ReminderType4
		{
			get
			{
				return this._ReminderType4.Entity;
			}
			set
			{
				ReminderType previousValue = this._ReminderType4.Entity;
				if (((previousValue != value) 
							|| (this._ReminderType4.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ReminderType4.Entity = null;
						previousValue.MachineMaintenanceReminders4.Remove(this);
					}
					this._ReminderType4.Entity = value;
					if ((value != null))
					{
						value.MachineMaintenanceReminders4.Add(this);
						this._TaskPassedDueReminderFK = value.ReminderTypePK;
					}
					else
					{
						this._TaskPassedDueReminderFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("ReminderType4");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ReminderType_MachineMaintenanceReminder5", Storage="_ReminderType5", ThisKey="TaskStartedReminderFK", OtherKey="ReminderTypePK", IsForeignKey=true)]
		public ReminderType ReminderType5
		{
			get
			{
				return this._ReminderType5.Entity;
			}
			set
			{
				ReminderType previousValue = this._ReminderType5.Entity;
				if (((previousValue != value) 
							|| (this._ReminderType5.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ReminderType5.Entity = null;
						previousValue.MachineMaintenanceReminders5.Remove(this);
					}
					this._ReminderType5.Entity = value;
					if ((value != null))
					{
						value.MachineMaintenanceReminders5.Add(this);
						this._TaskStartedReminderFK = value.ReminderTypePK;
					}
					else
					{
						this._TaskStartedReminderFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("ReminderType5");
				}
			}
		}

		#endregion

		#region Implement INotifyPropertyChanging and INotifyPropertyChanged
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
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
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion
		
		#region Attachment handlers
		private void attach_MachineMaintenanceSchedules(MachineMaintenanceSchedule entity)
		{
			this.SendPropertyChanging();
			entity.MachineMaintenanceReminder = this;
		}
		
		private void detach_MachineMaintenanceSchedules(MachineMaintenanceSchedule entity)
		{
			this.SendPropertyChanging();
			entity.MachineMaintenanceReminder = null;
		}
		
		private void attach_MachineMaintenanceScheduleRequests(MachineMaintenanceScheduleRequest entity)
		{
			this.SendPropertyChanging();
			entity.MachineMaintenanceReminder = this;
		}
		
		private void detach_MachineMaintenanceScheduleRequests(MachineMaintenanceScheduleRequest entity)
		{
			this.SendPropertyChanging();
			entity.MachineMaintenanceReminder = null;
		}
		
		private void attach_MachineMaintenanceScheduleWorkOrders(MachineMaintenanceScheduleWorkOrder entity)
		{
			this.SendPropertyChanging();
			entity.MachineMaintenanceReminder = this;
		}
		
		private void detach_MachineMaintenanceScheduleWorkOrders(MachineMaintenanceScheduleWorkOrder entity)
		{
			this.SendPropertyChanging();
			entity.MachineMaintenanceReminder = null;
		}
		#endregion
	}
}
#pragma warning restore 1591
