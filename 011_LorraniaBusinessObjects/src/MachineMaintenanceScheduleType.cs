/*
 * Maps one row of the dbo.MachineMaintenanceScheduleType table for LINQ to SQL: a code, a
 * description, notes and an optional link to a Machine. Each column setter raises PropertyChanging
 * before a real change and PropertyChanged after it, which lets a tracking DataContext record the
 * edit. The schedule, request and work order collections are EntitySets whose attach and detach
 * callbacks set the child's back-reference. The Machine property keeps
 * Machine.MachineMaintenanceScheduleTypes in step from the other side. MachineFK and Machine
 * describe one link, so once the Machine reference is loaded or assigned only the Machine property
 * may change it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using CysaVio;

namespace Lorrania.BusinessObjects {
	#region MachineMaintenanceScheduleType
	[Table(Name="dbo.MachineMaintenanceScheduleType")]
	public class MachineMaintenanceScheduleType : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared argument object with an empty property name goes with every changing event,
		/// so nothing is allocated per change, but listeners cannot tell from it which property is
		/// about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private int _MachineMaintenanceScheduleTypePK;
		private string _Code;
		private string _Description;
		private string _Notes;
		private System.Nullable<int> _MachineFK;
		private System.Data.Linq.Binary _LastAccess;
		private EntitySet<MachineMaintenanceSchedule> _MachineMaintenanceSchedules;
		private EntitySet<MachineMaintenanceScheduleRequest> _MachineMaintenanceScheduleRequests;
		private EntitySet<MachineMaintenanceScheduleWorkOrder> _MachineMaintenanceScheduleWorkOrders;
		private EntityRef<Machine> _Machine;
		/// <summary>
		/// Overrides the base Id and reads and writes through MachineMaintenanceScheduleTypePK, so
		/// changes made through Id still raise the change events.
		/// </summary>
		public override int Id
		{
			get
			{
				return MachineMaintenanceScheduleTypePK;
			}
			set
			{
				MachineMaintenanceScheduleTypePK = value;
			}
		}
		/// <summary>
		/// Each EntitySet gets attach and detach callbacks, so adding or removing a child here also
		/// sets or clears that child's MachineMaintenanceScheduleType. The Machine reference starts
		/// with nothing loaded or assigned.
		/// </summary>
		public MachineMaintenanceScheduleType()
		{
			this._MachineMaintenanceSchedules = new EntitySet<MachineMaintenanceSchedule>(new Action<MachineMaintenanceSchedule>(this.attach_MachineMaintenanceSchedules), new Action<MachineMaintenanceSchedule>(this.detach_MachineMaintenanceSchedules));
			this._MachineMaintenanceScheduleRequests = new EntitySet<MachineMaintenanceScheduleRequest>(new Action<MachineMaintenanceScheduleRequest>(this.attach_MachineMaintenanceScheduleRequests), new Action<MachineMaintenanceScheduleRequest>(this.detach_MachineMaintenanceScheduleRequests));
			this._MachineMaintenanceScheduleWorkOrders = new EntitySet<MachineMaintenanceScheduleWorkOrder>(new Action<MachineMaintenanceScheduleWorkOrder>(this.attach_MachineMaintenanceScheduleWorkOrders), new Action<MachineMaintenanceScheduleWorkOrder>(this.detach_MachineMaintenanceScheduleWorkOrders));
			this._Machine = default(EntityRef<Machine>);
		}
		/// <summary>
		/// Identity column filled by the database and copied back after insert, so a new object
		/// shows 0 until its changes are submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MachineMaintenanceScheduleTypePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int MachineMaintenanceScheduleTypePK
		{
			get
			{
				return this._MachineMaintenanceScheduleTypePK;
			}
			set
			{
				// Only a different value raises events, so assigning the same key again leaves the
				// object unmarked.
				if ((this._MachineMaintenanceScheduleTypePK != value))
				{
					this.SendPropertyChanging();
					this._MachineMaintenanceScheduleTypePK = value;
					this.SendPropertyChanged("MachineMaintenanceScheduleTypePK");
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
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Notes", DbType="Text", UpdateCheck=UpdateCheck.Never)]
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
					// Changing the raw key while a Machine object is loaded or assigned would
					// leave the two out of step, so it throws. For example, after Machine is set
					// to a machine whose MachinePK is 7, setting MachineFK to 8 throws; change
					// Machine instead, which updates this key itself.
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
		/// <summary>
		/// Rowversion the database regenerates on every write and that is read back after each
		/// insert and update. As the version member, it is what LINQ to SQL compares for optimistic
		/// concurrency, since every other column skips update checks.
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
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineMaintenanceScheduleType_MachineMaintenanceSchedule", Storage="_MachineMaintenanceSchedules", ThisKey="MachineMaintenanceScheduleTypePK", OtherKey="MachineMaintenanceScheduleTypeFK")]
		public EntitySet<MachineMaintenanceSchedule> MachineMaintenanceSchedules
		{
			get
			{
				return this._MachineMaintenanceSchedules;
			}
			set
			{
				// Assign replaces the contents rather than the EntitySet object, so the callbacks
				// wired in the constructor stay in place.
				this._MachineMaintenanceSchedules.Assign(value);
			}
		}
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineMaintenanceScheduleType_MachineMaintenanceScheduleRequest", Storage="_MachineMaintenanceScheduleRequests", ThisKey="MachineMaintenanceScheduleTypePK", OtherKey="MachineMaintenanceScheduleTypeFK")]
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
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineMaintenanceScheduleType_MachineMaintenanceScheduleWorkOrder", Storage="_MachineMaintenanceScheduleWorkOrders", ThisKey="MachineMaintenanceScheduleTypePK", OtherKey="MachineMaintenanceScheduleTypeFK")]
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
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Machine_MachineMaintenanceScheduleType", Storage="_Machine", ThisKey="MachineFK", OtherKey="MachinePK", IsForeignKey=true)]
		public Machine Machine
		{
			get
			{
				return this._Machine.Entity;
			}
			set
			{
				Machine previousValue = this._Machine.Entity;
				// Also runs when the value is unchanged but nothing is loaded or assigned yet, so
				// even a first assignment of null marks the reference as set.
				if (((previousValue != value) 
							|| (this._Machine.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Unlinks from the old machine's collection first, so this object is not
						// listed under two machines at once.
						this._Machine.Entity = null;
						previousValue.MachineMaintenanceScheduleTypes.Remove(this);
					}
					this._Machine.Entity = value;
					if ((value != null))
					{
						value.MachineMaintenanceScheduleTypes.Add(this);
						// Writes the field directly, which keeps MachineFK equal to the new
						// machine's key without going through the throwing check in the MachineFK
						// setter.
						this._MachineFK = value.MachinePK;
					}
					else
					{
						// Clearing the machine sets the key to null, not 0.
						this._MachineFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Machine");
				}
			}
		}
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
		/// <summary>
		/// Called by the EntitySet when a schedule is added. It raises changing on this parent so
		/// tracking sees it, then points the child back here.
		/// </summary>
		private void attach_MachineMaintenanceSchedules(MachineMaintenanceSchedule entity)
		{
			this.SendPropertyChanging();
			entity.MachineMaintenanceScheduleType = this;
		}
		/// <summary>
		/// Called when a schedule is removed from the set. The child is left with no type, not
		/// deleted.
		/// </summary>
		private void detach_MachineMaintenanceSchedules(MachineMaintenanceSchedule entity)
		{
			this.SendPropertyChanging();
			entity.MachineMaintenanceScheduleType = null;
		}
		/// <summary>
		/// Same pattern for requests.
		/// </summary>
		private void attach_MachineMaintenanceScheduleRequests(MachineMaintenanceScheduleRequest entity)
		{
			this.SendPropertyChanging();
			entity.MachineMaintenanceScheduleType = this;
		}
		private void detach_MachineMaintenanceScheduleRequests(MachineMaintenanceScheduleRequest entity)
		{
			this.SendPropertyChanging();
			entity.MachineMaintenanceScheduleType = null;
		}
		/// <summary>
		/// Same pattern for work orders.
		/// </summary>
		private void attach_MachineMaintenanceScheduleWorkOrders(MachineMaintenanceScheduleWorkOrder entity)
		{
			this.SendPropertyChanging();
			entity.MachineMaintenanceScheduleType = this;
		}
		private void detach_MachineMaintenanceScheduleWorkOrders(MachineMaintenanceScheduleWorkOrder entity)
		{
			this.SendPropertyChanging();
			entity.MachineMaintenanceScheduleType = null;
		}
	}
	#endregion
}
