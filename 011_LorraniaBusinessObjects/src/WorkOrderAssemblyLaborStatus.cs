/*
 * Maps rows of dbo.WorkOrderAssemblyLaborStatus for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.WorkOrderAssemblyLaborStatus")]
	public partial class WorkOrderAssemblyLaborStatus : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared args with an empty property name; every PropertyChanging raise reuses them to
		/// tell the tracker the entity is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _WorkOrderAssemblyLaborStatusPK;
		private string _Code;
		private string _Description;
		private Binary _LastAccess;
		private EntitySet<WorkOrderAssembly> _WorkOrderAssemblies;

		public WorkOrderAssemblyLaborStatus()
		{
			// The callbacks run whenever the set changes: adding a WorkOrderAssembly points it at
			// this status, removing one clears that reference.
			_WorkOrderAssemblies = new EntitySet<WorkOrderAssembly>(new Action<WorkOrderAssembly>(attach_WorkOrderAssemblies), new Action<WorkOrderAssembly>(detach_WorkOrderAssemblies));
		}

		/// <summary>
		/// Identity key: 0 until insert, then synced back from the database.
		/// </summary>
		[Column(Storage = "_WorkOrderAssemblyLaborStatusPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int WorkOrderAssemblyLaborStatusPK
		{
			get { return _WorkOrderAssemblyLaborStatusPK; }
			set { if (_WorkOrderAssemblyLaborStatusPK != value) { SendPropertyChanging(); _WorkOrderAssemblyLaborStatusPK = value; SendPropertyChanged("WorkOrderAssemblyLaborStatusPK"); } }
		}

		[Column(Storage = "_Code", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Code
		{
			get { return _Code; }
			// Assigning the current value raises no events, so the entity is not marked modified.
			set { if (_Code != value) { SendPropertyChanging(); _Code = value; SendPropertyChanged("Code"); } }
		}

		/// <summary>
		/// The 100-character limit on Code and Description is enforced by the database on submit,
		/// not here.
		/// </summary>
		[Column(Storage = "_Description", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Description
		{
			get { return _Description; }
			set { if (_Description != value) { SendPropertyChanging(); _Description = value; SendPropertyChanged("Description"); } }
		}

		/// <summary>
		/// Only value compared on update, since the other columns use UpdateCheck.Never; a mismatch
		/// means a change conflict, and the value is reloaded after each insert and update.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "WorkOrderAssemblyLaborStatus_WorkOrderAssembly", Storage = "_WorkOrderAssemblies", ThisKey = "WorkOrderAssemblyLaborStatusPK", OtherKey = "WorkOrderAssemblyLaborStatusFK")]
		public EntitySet<WorkOrderAssembly> WorkOrderAssemblies
		{
			get { return _WorkOrderAssemblies; }
			// Assign swaps in the contents of value, calling detach for removed items and attach
			// for new ones.
			set { _WorkOrderAssemblies.Assign(value); }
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

		private void attach_WorkOrderAssemblies(WorkOrderAssembly entity)
		{
			// The parent raises PropertyChanging before touching the child, so the tracker records
			// this entity as changing too.
			SendPropertyChanging();
			entity.WorkOrderAssemblyLaborStatus = this;
		}

		private void detach_WorkOrderAssemblies(WorkOrderAssembly entity)
		{
			SendPropertyChanging();
			// Clears the child's link; what happens to its foreign key is decided by the child's
			// setter.
			entity.WorkOrderAssemblyLaborStatus = null;
		}

		public override int Id
		{
			// Id forwards to WorkOrderAssemblyLaborStatusPK through its notifying setter.
			get { return WorkOrderAssemblyLaborStatusPK; }
			set { WorkOrderAssemblyLaborStatusPK = value; }
		}
	}
}
