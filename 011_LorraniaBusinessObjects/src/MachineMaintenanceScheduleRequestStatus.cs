/*
 * Maps rows of dbo.MachineMaintenanceScheduleRequestStatus for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.MachineMaintenanceScheduleRequestStatus")]
	public partial class MachineMaintenanceScheduleRequestStatus : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared args object with an empty property name is reused for every PropertyChanging
		/// raise, so listeners learn that this status is about to change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _MachineMaintenanceScheduleRequestStatusPK;
		private string _Code;
		private string _Description;
		private Binary _LastAccess;
		/// <summary>
		/// Holds the requests whose MachineMaintenanceScheduleRequestStatusFK equals this row's
		/// key; the set is built once in the constructor and is only refilled through Assign after
		/// that.
		/// </summary>
		private EntitySet<MachineMaintenanceScheduleRequest> _MachineMaintenanceScheduleRequests;

		public MachineMaintenanceScheduleRequestStatus()
		{
			// The two callbacks run as requests enter or leave the set, so each request's back
			// reference follows its membership here.
			_MachineMaintenanceScheduleRequests = new EntitySet<MachineMaintenanceScheduleRequest>(new Action<MachineMaintenanceScheduleRequest>(attach_MachineMaintenanceScheduleRequests), new Action<MachineMaintenanceScheduleRequest>(detach_MachineMaintenanceScheduleRequests));
		}

		/// <summary>
		/// The database issues the identity value, and AutoSync.OnInsert copies it back after the
		/// insert, so a new status keeps the default 0 until it is submitted.
		/// </summary>
		[Column(Storage = "_MachineMaintenanceScheduleRequestStatusPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int MachineMaintenanceScheduleRequestStatusPK
		{
			get { return _MachineMaintenanceScheduleRequestStatusPK; }
			set { if (_MachineMaintenanceScheduleRequestStatusPK != value) { SendPropertyChanging(); _MachineMaintenanceScheduleRequestStatusPK = value; SendPropertyChanged("MachineMaintenanceScheduleRequestStatusPK"); } }
		}

		/// <summary>
		/// The setter does not check the 100-character limit of the column; that check happens at
		/// the database when changes are submitted.
		/// </summary>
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
		/// IsVersion plus UpdateCheck.Never on every other column makes this rowversion the only
		/// value compared in concurrency checks on update and delete; AutoSync.Always reloads it
		/// after each insert and update.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "MachineMaintenanceScheduleRequestStatus_MachineMaintenanceScheduleRequest", Storage = "_MachineMaintenanceScheduleRequests", ThisKey = "MachineMaintenanceScheduleRequestStatusPK", OtherKey = "MachineMaintenanceScheduleRequestStatusFK")]
		public EntitySet<MachineMaintenanceScheduleRequest> MachineMaintenanceScheduleRequests
		{
			get { return _MachineMaintenanceScheduleRequests; }
			// Assign refills the existing set rather than swapping in a new one, so the attach and
			// detach callbacks still run for the requests that go out and come in.
			set { _MachineMaintenanceScheduleRequests.Assign(value); }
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

		private void attach_MachineMaintenanceScheduleRequests(MachineMaintenanceScheduleRequest entity)
		{
			// Listeners of this status hear of a change first; the assignment then leaves the rest
			// of the link to the request's own property setter.
			SendPropertyChanging();
			entity.MachineMaintenanceScheduleRequestStatus = this;
		}

		private void detach_MachineMaintenanceScheduleRequests(MachineMaintenanceScheduleRequest entity)
		{
			SendPropertyChanging();
			// The detach counterpart: a request taken out of the set is left pointing at no
			// status.
			entity.MachineMaintenanceScheduleRequestStatus = null;
		}

		public override int Id
		{
			// Maps the base class Id onto this table's key; a set goes through the key's setter,
			// so it raises the same notifications.
			get { return MachineMaintenanceScheduleRequestStatusPK; }
			set { MachineMaintenanceScheduleRequestStatusPK = value; }
		}
	}
}
