/*
 * Maps one row of the dbo.MachineMaintenanceScheduleWorkOrderActivity table: a labour entry on a
 * maintenance work order, with the employee, a date, hours worked, an hourly rate and free-text
 * comments. Every column setter compares first, then raises PropertyChanging, stores the value and
 * raises PropertyChanged, so LINQ to SQL sees only real changes. The work order and employee links
 * each exist twice, as a raw key and as an association. The association setter writes the raw key
 * and keeps the parent's collection of activities in step. The raw key setter refuses changes once
 * the association holds an entity.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using CysaVio;




namespace Lorrania.BusinessObjects
{
	[Table(Name = @"dbo.MachineMaintenanceScheduleWorkOrderActivity")]
	public class MachineMaintenanceScheduleWorkOrderActivity : BusinessEntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{		
		#region Variables declaration

		/// <summary>
		/// A single static args object with an empty property name serves every PropertyChanging
		/// raised by this class.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);

		private int _MachineMaintenanceScheduleWorkOrderActivityPK;
		private System.Nullable<int> _MachineMaintenanceScheduleWorkOrderFK;
		private System.Nullable<int> _EmployeeFK;
		private System.Nullable<System.DateTime> _Date;
		private System.Nullable<decimal> _Hours;
		private System.Nullable<decimal> _HourlyRate;
		private string _Comments;
		private Binary _LastAccess;
		private EntityRef<MachineMaintenanceScheduleWorkOrder> _MachineMaintenanceScheduleWorkOrder;
		private EntityRef<User> _User;

		#endregion

		/// <summary>
		/// Lets base class code read and write the identity key generically; writes go through the
		/// key's own setter, so they raise change events.
		/// </summary>
		public override int Id
		{
			get
			{
				return MachineMaintenanceScheduleWorkOrderActivityPK;
			}
			set
			{
				MachineMaintenanceScheduleWorkOrderActivityPK = value;
			}
		}

		
		/// <summary>
		/// A default EntityRef has nothing loaded or assigned, so both raw key setters stay open
		/// until an association is set.
		/// </summary>
		public MachineMaintenanceScheduleWorkOrderActivity()
		{
			this._MachineMaintenanceScheduleWorkOrder = default(EntityRef<MachineMaintenanceScheduleWorkOrder>);
			this._User = default(EntityRef<User>);
		}
		
		/// <summary>
		/// An identity column: zero on a new object until the insert, after which AutoSync.OnInsert
		/// copies the generated value back.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MachineMaintenanceScheduleWorkOrderActivityPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int MachineMaintenanceScheduleWorkOrderActivityPK
		{
			get
			{
				return this._MachineMaintenanceScheduleWorkOrderActivityPK;
			}
			set
			{
				if ((this._MachineMaintenanceScheduleWorkOrderActivityPK != value))
				{
					this.SendPropertyChanging();
					this._MachineMaintenanceScheduleWorkOrderActivityPK = value;
					this.SendPropertyChanged("MachineMaintenanceScheduleWorkOrderActivityPK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MachineMaintenanceScheduleWorkOrderFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> MachineMaintenanceScheduleWorkOrderFK
		{
			get
			{
				return this._MachineMaintenanceScheduleWorkOrderFK;
			}
			set
			{
				if ((this._MachineMaintenanceScheduleWorkOrderFK != value))
				{
					// Refuses a differing key once the work order reference holds an entity,
					// because the two would then disagree. Change the link through the
					// MachineMaintenanceScheduleWorkOrder property instead.
					if (this._MachineMaintenanceScheduleWorkOrder.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._MachineMaintenanceScheduleWorkOrderFK = value;
					this.SendPropertyChanged("MachineMaintenanceScheduleWorkOrderFK");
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
					// The same lock as the work order key, tied to the User reference, since
					// EmployeeFK is the key behind User.
					if (this._User.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._EmployeeFK = value;
					this.SendPropertyChanged("EmployeeFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Date
		{
			get
			{
				return this._Date;
			}
			set
			{
				if ((this._Date != value))
				{
					this.SendPropertyChanging();
					this._Date = value;
					this.SendPropertyChanged("Date");
				}
			}
		}
		
		/// <summary>
		/// Both Hours and HourlyRate are nullable, and their column holds five decimal places. This
		/// class never multiplies them; any cost figure is worked out elsewhere.
		/// </summary>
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
					this.SendPropertyChanging();
					this._Hours = value;
					this.SendPropertyChanged("Hours");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HourlyRate", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> HourlyRate
		{
			get
			{
				return this._HourlyRate;
			}
			set
			{
				if ((this._HourlyRate != value))
				{
					this.SendPropertyChanging();
					this._HourlyRate = value;
					this.SendPropertyChanged("HourlyRate");
				}
			}
		}
		
		/// <summary>
		/// String inequality compares contents, so assigning an equal string raises no events. Null
		/// and an empty string count as different.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Comments", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Comments
		{
			get
			{
				return this._Comments;
			}
			set
			{
				if ((this._Comments != value))
				{
					this.SendPropertyChanging();
					this._Comments = value;
					this.SendPropertyChanged("Comments");
				}
			}
		}
		
		/// <summary>
		/// The database rewrites this rowversion on every insert or update, and AutoSync.Always
		/// reloads it afterwards. All other columns use UpdateCheck.Never, so this value alone
		/// drives the concurrency check.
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
					this.SendPropertyChanging();
					this._LastAccess = value;
					this.SendPropertyChanged("LastAccess");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineMaintenanceScheduleWorkOrder_MachineMaintenanceScheduleWorkOrderActivity", Storage="_MachineMaintenanceScheduleWorkOrder", ThisKey="MachineMaintenanceScheduleWorkOrderFK", OtherKey="MachineMaintenanceScheduleWorkOrderPK", IsForeignKey=true)]
		public MachineMaintenanceScheduleWorkOrder MachineMaintenanceScheduleWorkOrder
		{
			get
			{
				return this._MachineMaintenanceScheduleWorkOrder.Entity;
			}
			set
			{
				MachineMaintenanceScheduleWorkOrder previousValue = this._MachineMaintenanceScheduleWorkOrder.Entity;
				// Also runs when nothing has been loaded or assigned yet, so a first assignment of
				// null still counts as assigned and locks the raw key.
				if (((previousValue != value) 
							|| (this._MachineMaintenanceScheduleWorkOrder.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is emptied before the old work order's collection drops
						// this activity, so it no longer points at the old parent while that
						// collection changes.
						this._MachineMaintenanceScheduleWorkOrder.Entity = null;
						previousValue.MachineMaintenanceScheduleWorkOrderActivities.Remove(this);
					}
					this._MachineMaintenanceScheduleWorkOrder.Entity = value;
					if ((value != null))
					{
						value.MachineMaintenanceScheduleWorkOrderActivities.Add(this);
						// Writes the backing field directly, which skips the raw key setter's lock
						// and its events. Only the MachineMaintenanceScheduleWorkOrder change is
						// announced. A null work order sets the key to null.
						this._MachineMaintenanceScheduleWorkOrderFK = value.MachineMaintenanceScheduleWorkOrderPK;
					}
					else
					{
						this._MachineMaintenanceScheduleWorkOrderFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("MachineMaintenanceScheduleWorkOrder");
				}
			}
		}
		
		/// <summary>
		/// EmployeeFK joins to User.UserPK, so the employee on an activity is a User. Assigning a
		/// User overwrites EmployeeFK with that user's key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_MachineMaintenanceScheduleWorkOrderActivity", Storage="_User", ThisKey="EmployeeFK", OtherKey="UserPK", IsForeignKey=true)]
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
						previousValue.MachineMaintenanceScheduleWorkOrderActivities.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						value.MachineMaintenanceScheduleWorkOrderActivities.Add(this);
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

        public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Creates new args for each change so that listeners receive the name of the property that
        /// changed.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
