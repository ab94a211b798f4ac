/*
 * Maps one failure-category row of the FailureType table to an object that a LINQ to SQL data
 * context can query, track and save. Scalar edits go through setters that raise PropertyChanging
 * before the field changes and PropertyChanged after it. Five child collections hold the
 * maintenance requests, work orders and quality checks whose foreign keys point at this row. Their
 * attach and detach callbacks set or clear each child's back-reference whenever an item enters or
 * leaves a collection. The base Id property maps onto the identity key.
 */
#pragma warning disable 1591

namespace Lorrania.BusinessObjects
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.FailureType")]
	public class FailureType : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is reused for every PropertyChanging
		/// event, so a change notification does not allocate; listeners learn only that something
		/// is about to change, not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _FailureTypePK;
		
		private string _Code;
		
		private string _Description;
		
		private string _Notes;
		
		private System.Data.Linq.Binary _LastAccess;

        private EntitySet<MachineMaintenanceScheduleRequest> _MachineMaintenanceScheduleRequests;

        private EntitySet<MachineMaintenanceScheduleWorkOrder> _MachineMaintenanceScheduleWorkOrders;

        /// <summary>
        /// Three separate collections of QualityControl exist because that table refers to this one
        /// through three different foreign-key columns; each collection follows exactly one of
        /// those columns.
        /// </summary>
        private EntitySet<QualityControl> _QualityControls;

        private EntitySet<QualityControl> _QualityControls1;

        private EntitySet<QualityControl> _QualityControls2;

        public FailureType()
		{
			// Each EntitySet gets an attach and a detach callback, which run when an item is added
			// to or removed from that set, including through Assign. Without them the child's own
			// reference to this failure type would not follow the collection.
			this._MachineMaintenanceScheduleRequests = new EntitySet<MachineMaintenanceScheduleRequest>(new Action<MachineMaintenanceScheduleRequest>(this.attach_MachineMaintenanceScheduleRequests), new Action<MachineMaintenanceScheduleRequest>(this.detach_MachineMaintenanceScheduleRequests));
			this._MachineMaintenanceScheduleWorkOrders = new EntitySet<MachineMaintenanceScheduleWorkOrder>(new Action<MachineMaintenanceScheduleWorkOrder>(this.attach_MachineMaintenanceScheduleWorkOrders), new Action<MachineMaintenanceScheduleWorkOrder>(this.detach_MachineMaintenanceScheduleWorkOrders));
			this._QualityControls = new EntitySet<QualityControl>(new Action<QualityControl>(this.attach_QualityControls), new Action<QualityControl>(this.detach_QualityControls));
			this._QualityControls1 = new EntitySet<QualityControl>(new Action<QualityControl>(this.attach_QualityControls1), new Action<QualityControl>(this.detach_QualityControls1));
			this._QualityControls2 = new EntitySet<QualityControl>(new Action<QualityControl>(this.attach_QualityControls2), new Action<QualityControl>(this.detach_QualityControls2));
		}
		
		/// <summary>
		/// The database assigns the key. It is left out of inserts and read back only after an
		/// insert, so a new, unsaved object reports 0 here until it is saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FailureTypePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int FailureTypePK
		{
			get
			{
				return this._FailureTypePK;
			}
			set
			{
				// Assigning the value the property already holds raises no events and marks
				// nothing as changed.
				if ((this._FailureTypePK != value))
				{
					// PropertyChanging must fire before the field is written, so that a tracking
					// context can still capture the unchanged state.
					this.SendPropertyChanging();
					this._FailureTypePK = value;
					this.SendPropertyChanged("FailureTypePK");
				}
			}
		}
		
		/// <summary>
		/// The setter does not check length; only the column limits Code to 50 characters.
		/// </summary>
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
		
		/// <summary>
		/// This row-version column is the only one used for optimistic concurrency, because every
		/// other column has UpdateCheck.Never. It is refreshed from the database after every insert
		/// and update, so callers should not set it themselves.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FailureType_MachineMaintenanceScheduleRequest", Storage="_MachineMaintenanceScheduleRequests", ThisKey="FailureTypePK", OtherKey="FailureTypeFK")]
		public EntitySet<MachineMaintenanceScheduleRequest> MachineMaintenanceScheduleRequests
		{
			get
			{
				return this._MachineMaintenanceScheduleRequests;
			}
			set
			{
				// Assign replaces the set's contents with the given sequence. Items removed and
				// added on the way pass through the detach and attach callbacks below.
				this._MachineMaintenanceScheduleRequests.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FailureType_MachineMaintenanceScheduleWorkOrder", Storage="_MachineMaintenanceScheduleWorkOrders", ThisKey="FailureTypePK", OtherKey="FailureTypeFK")]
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
		
		/// <summary>
		/// Children in this set are those whose FailureTypeOneFK equals this row's key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FailureType_QualityControl", Storage="_QualityControls", ThisKey="FailureTypePK", OtherKey="FailureTypeOneFK")]
		public EntitySet<QualityControl> QualityControls
		{
			get
			{
				return this._QualityControls;
			}
			set
			{
				this._QualityControls.Assign(value);
			}
		}
		
		/// <summary>
		/// Children in this set are those whose FailureTypeThreeFK equals this row's key. The set's
		/// numeric suffix and the column's do not match.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FailureType_QualityControl1", Storage="_QualityControls1", ThisKey="FailureTypePK", OtherKey="FailureTypeThreeFK")]
		public EntitySet<QualityControl> QualityControls1
		{
			get
			{
				return this._QualityControls1;
			}
			set
			{
				this._QualityControls1.Assign(value);
			}
		}
		
		/// <summary>
		/// Children in this set are those whose FailureTypeTwoFK equals this row's key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FailureType_QualityControl2", Storage="_QualityControls2", ThisKey="FailureTypePK", OtherKey="FailureTypeTwoFK")]
		public EntitySet<QualityControl> QualityControls2
		{
			get
			{
				return this._QualityControls2;
			}
			set
			{
				this._QualityControls2.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised by every setter and by every attach or detach, always with the shared empty-name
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
		/// Builds new arguments that carry the property's name, so binding listeners can refresh a
		/// single value.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Adding a child counts as a change to this parent, so PropertyChanging fires on this
		/// object before the child's FailureType reference is pointed back here.
		/// </summary>
		private void attach_MachineMaintenanceScheduleRequests(MachineMaintenanceScheduleRequest entity)
		{
			this.SendPropertyChanging();
			entity.FailureType = this;
		}
		
		private void detach_MachineMaintenanceScheduleRequests(MachineMaintenanceScheduleRequest entity)
		{
			this.SendPropertyChanging();
			entity.FailureType = null;
		}
		
		private void attach_MachineMaintenanceScheduleWorkOrders(MachineMaintenanceScheduleWorkOrder entity)
		{
			this.SendPropertyChanging();
			entity.FailureType = this;
		}
		
		private void detach_MachineMaintenanceScheduleWorkOrders(MachineMaintenanceScheduleWorkOrder entity)
		{
			this.SendPropertyChanging();
			entity.FailureType = null;
		}
		
		private void attach_QualityControls(QualityControl entity)
		{
			this.SendPropertyChanging();
			entity.FailureType = this;
		}
		
		private void detach_QualityControls(QualityControl entity)
		{
			this.SendPropertyChanging();
			entity.FailureType = null;
		}
		
		/// <summary>
		/// This collection is paired with the child's FailureType1 reference rather than
		/// FailureType, so attach and detach set and clear that property instead.
		/// </summary>
		private void attach_QualityControls1(QualityControl entity)
		{
			this.SendPropertyChanging();
			entity.FailureType1 = this;
		}
		
		private void detach_QualityControls1(QualityControl entity)
		{
			this.SendPropertyChanging();
			entity.FailureType1 = null;
		}
		
		private void attach_QualityControls2(QualityControl entity)
		{
			this.SendPropertyChanging();
			entity.FailureType2 = this;
		}
		
		private void detach_QualityControls2(QualityControl entity)
		{
			this.SendPropertyChanging();
			entity.FailureType2 = null;
		}

        /// <summary>
        /// Code that works through the base type reads and writes the identity key here. Setting Id
        /// goes through the FailureTypePK setter, so it raises the same change events.
        /// </summary>
        public override int Id
        {
            get { return this.FailureTypePK; }
            set { this.FailureTypePK = value; }
        }
	}
}
#pragma warning restore 1591
