/*
 * Maps rows of dbo.MachineMaintenanceScheduleWorkOrderStatus for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.MachineMaintenanceScheduleWorkOrderStatus")]
	public partial class MachineMaintenanceScheduleWorkOrderStatus : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A single static args instance with an empty name serves every PropertyChanging raise on
		/// any work order status, which means listeners cannot tell from it which property is
		/// changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _MachineMaintenanceScheduleWorkOrderStatusPK;
		private string _Code;
		private string _Description;
		private Binary _LastAccess;
		/// <summary>
		/// Work orders whose MachineMaintenanceScheduleWorkOrderStatusFK matches this key; the
		/// constructor creates this set, and later assignments only change its contents.
		/// </summary>
		private EntitySet<MachineMaintenanceScheduleWorkOrder> _MachineMaintenanceScheduleWorkOrders;

		public MachineMaintenanceScheduleWorkOrderStatus()
		{
			// Adding a work order to the set calls attach_MachineMaintenanceScheduleWorkOrders and
			// removing one calls the detach method, keeping the work order's reference in step
			// with this collection.
			_MachineMaintenanceScheduleWorkOrders = new EntitySet<MachineMaintenanceScheduleWorkOrder>(new Action<MachineMaintenanceScheduleWorkOrder>(attach_MachineMaintenanceScheduleWorkOrders), new Action<MachineMaintenanceScheduleWorkOrder>(detach_MachineMaintenanceScheduleWorkOrders));
		}

		/// <summary>
		/// The key is an IDENTITY column filled by the database; AutoSync.OnInsert copies the new
		/// value back after insert, so before that it holds the default 0.
		/// </summary>
		[Column(Storage = "_MachineMaintenanceScheduleWorkOrderStatusPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int MachineMaintenanceScheduleWorkOrderStatusPK
		{
			get { return _MachineMaintenanceScheduleWorkOrderStatusPK; }
			// The equality check means setting the same key again raises no notifications at all.
			set { if (_MachineMaintenanceScheduleWorkOrderStatusPK != value) { SendPropertyChanging(); _MachineMaintenanceScheduleWorkOrderStatusPK = value; SendPropertyChanged("MachineMaintenanceScheduleWorkOrderStatusPK"); } }
		}

		[Column(Storage = "_Code", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Code
		{
			get { return _Code; }
			set { if (_Code != value) { SendPropertyChanging(); _Code = value; SendPropertyChanged("Code"); } }
		}

		[Column(Storage = "_Description", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Description
		{
			get { return _Description; }
			set { if (_Description != value) { SendPropertyChanging(); _Description = value; SendPropertyChanged("Description"); } }
		}

		/// <summary>
		/// This rowversion is the concurrency token: every other column uses UpdateCheck.Never, so
		/// updates and deletes compare only this value, and AutoSync.Always reloads it after each
		/// insert and update.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "MachineMaintenanceScheduleWorkOrderStatus_MachineMaintenanceScheduleWorkOrder", Storage = "_MachineMaintenanceScheduleWorkOrders", ThisKey = "MachineMaintenanceScheduleWorkOrderStatusPK", OtherKey = "MachineMaintenanceScheduleWorkOrderStatusFK")]
		public EntitySet<MachineMaintenanceScheduleWorkOrder> MachineMaintenanceScheduleWorkOrders
		{
			get { return _MachineMaintenanceScheduleWorkOrders; }
			// The incoming collection is copied into the existing set through Assign, which keeps
			// the callback wiring from the constructor in place.
			set { _MachineMaintenanceScheduleWorkOrders.Assign(value); }
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if (PropertyChanging != null)
			{
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private void attach_MachineMaintenanceScheduleWorkOrders(MachineMaintenanceScheduleWorkOrder entity)
		{
			// This status raises its own changing notification before the work order is repointed
			// at it.
			SendPropertyChanging();
			// Setting the work order's property leaves the rest of the link to that property's
			// setter.
			entity.MachineMaintenanceScheduleWorkOrderStatus = this;
		}

		private void detach_MachineMaintenanceScheduleWorkOrders(MachineMaintenanceScheduleWorkOrder entity)
		{
			SendPropertyChanging();
			// A work order removed from the set is left referring to no status.
			entity.MachineMaintenanceScheduleWorkOrderStatus = null;
		}

		public override int Id
		{
			get { return MachineMaintenanceScheduleWorkOrderStatusPK; }
			// Lets code that only knows the base class read and write the key; writes pass through
			// the notifying key setter.
			set { MachineMaintenanceScheduleWorkOrderStatusPK = value; }
		}
	}
}
