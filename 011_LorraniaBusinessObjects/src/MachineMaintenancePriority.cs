/*
 * Maps a row of the MachineMaintenancePriority table to an object that LINQ to SQL can track, and
 * holds three child collections (schedules, requests and work orders) joined to it through their
 * MachineMaintenancePriorityFK. Every setter raises PropertyChanging before storing a value and
 * PropertyChanged after it, and only when the value really differs. Adding a child to one of the
 * EntitySets runs the matching attach callback, which points the child back at this priority.
 * Removing a child runs detach, which clears that reference, so both ends of the relation change
 * together.
 */
namespace Lorrania.BusinessObjects {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MachineMaintenancePriority")]
	public class MachineMaintenancePriority : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by all instances, so every PropertyChanging raise reuses one argument object; its
		/// empty property name means listeners are not told which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _MachineMaintenancePriorityPK;
		
		private string _Code;
		
		private string _Description;
		
		private System.Data.Linq.Binary _LastAccess;
		
		private EntitySet<MachineMaintenanceSchedule> _MachineMaintenanceSchedules;
		
		private EntitySet<MachineMaintenanceScheduleRequest> _MachineMaintenanceScheduleRequests;
		
		private EntitySet<MachineMaintenanceScheduleWorkOrder> _MachineMaintenanceScheduleWorkOrders;
		
    public MachineMaintenancePriority()
		{
			// Each EntitySet gets attach and detach callbacks, so adding or removing a child here
			// also updates the child's own reference to this priority; without them only this side
			// of the relation would change.
			this._MachineMaintenanceSchedules = new EntitySet<MachineMaintenanceSchedule>(new Action<MachineMaintenanceSchedule>(this.attach_MachineMaintenanceSchedules), new Action<MachineMaintenanceSchedule>(this.detach_MachineMaintenanceSchedules));
			this._MachineMaintenanceScheduleRequests = new EntitySet<MachineMaintenanceScheduleRequest>(new Action<MachineMaintenanceScheduleRequest>(this.attach_MachineMaintenanceScheduleRequests), new Action<MachineMaintenanceScheduleRequest>(this.detach_MachineMaintenanceScheduleRequests));
			this._MachineMaintenanceScheduleWorkOrders = new EntitySet<MachineMaintenanceScheduleWorkOrder>(new Action<MachineMaintenanceScheduleWorkOrder>(this.attach_MachineMaintenanceScheduleWorkOrders), new Action<MachineMaintenanceScheduleWorkOrder>(this.detach_MachineMaintenanceScheduleWorkOrders));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MachineMaintenancePriorityPK", DbType="Int NOT NULL", IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
		public int MachineMaintenancePriorityPK
		{
			get
			{
				return this._MachineMaintenancePriorityPK;
			}
			set
			{
				// The equality check skips both events when the same key is assigned again, so
				// writing an unchanged value raises no change notifications.
				if ((this._MachineMaintenancePriorityPK != value))
				{
					this.SendPropertyChanging();
					this._MachineMaintenancePriorityPK = value;
					this.SendPropertyChanged("MachineMaintenancePriorityPK");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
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
		
		/// <summary>
		/// Row version column: the database generates it and AutoSync.Always refreshes it after
		/// each insert or update. IsVersion makes LINQ to SQL compare it on update and delete for
		/// optimistic concurrency; the other columns, all marked UpdateCheck.Never, take no part in
		/// that check.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineMaintenancePriority_MachineMaintenanceSchedule", Storage="_MachineMaintenanceSchedules", ThisKey="MachineMaintenancePriorityPK", OtherKey="MachineMaintenancePriorityFK")]
		public EntitySet<MachineMaintenanceSchedule> MachineMaintenanceSchedules
		{
			get
			{
				return this._MachineMaintenanceSchedules;
			}
			set
			{
				// Assign replaces the set's contents with the given sequence instead of replacing
				// the EntitySet instance, so the callbacks wired in the constructor still run for
				// each child that enters or leaves.
				this._MachineMaintenanceSchedules.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineMaintenancePriority_MachineMaintenanceScheduleRequest", Storage="_MachineMaintenanceScheduleRequests", ThisKey="MachineMaintenancePriorityPK", OtherKey="MachineMaintenancePriorityFK")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineMaintenancePriority_MachineMaintenanceScheduleWorkOrder", Storage="_MachineMaintenanceScheduleWorkOrders", ThisKey="MachineMaintenancePriorityPK", OtherKey="MachineMaintenancePriorityFK")]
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
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before any field changes, so a subscribed LINQ to SQL change tracker can keep the
		/// original values before they are overwritten.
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
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by the EntitySet when a schedule is added. SendPropertyChanging runs first, so
		/// listeners hear of the change before the child's priority reference is set to this
		/// instance.
		/// </summary>
		private void attach_MachineMaintenanceSchedules(MachineMaintenanceSchedule entity)
		{
			this.SendPropertyChanging();
			entity.MachineMaintenancePriority = this;
		}
		
		private void detach_MachineMaintenanceSchedules(MachineMaintenanceSchedule entity)
		{
			this.SendPropertyChanging();
			entity.MachineMaintenancePriority = null;
		}
		
		private void attach_MachineMaintenanceScheduleRequests(MachineMaintenanceScheduleRequest entity)
		{
			this.SendPropertyChanging();
			entity.MachineMaintenancePriority = this;
		}
		
		private void detach_MachineMaintenanceScheduleRequests(MachineMaintenanceScheduleRequest entity)
		{
			this.SendPropertyChanging();
			entity.MachineMaintenancePriority = null;
		}
		
		private void attach_MachineMaintenanceScheduleWorkOrders(MachineMaintenanceScheduleWorkOrder entity)
		{
			this.SendPropertyChanging();
			entity.MachineMaintenancePriority = this;
		}
		
		private void detach_MachineMaintenanceScheduleWorkOrders(MachineMaintenanceScheduleWorkOrder entity)
		{
			this.SendPropertyChanging();
			entity.MachineMaintenancePriority = null;
		}

        /// <summary>
        /// Exposes the primary key through the base type's Id, so reading or writing Id reads or
        /// writes MachineMaintenancePriorityPK and raises the same change events.
        /// </summary>
        public override int Id
        {
            get
            {
                return this.MachineMaintenancePriorityPK;
            }

            set
            {
                this.MachineMaintenancePriorityPK = value;
            }
        }
    }
}
