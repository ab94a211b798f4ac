/*
 * Maps rows of dbo.RouterStatus for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.RouterStatus")]
	public partial class RouterStatus : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Reused for every PropertyChanging event, so setters create no event data. Its empty name
		/// does not identify the member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _RouterStatusPK;
		private string _Code;
		private string _Description;
		private Binary _LastAccess;
		/// <summary>
		/// Holds the Router rows whose RouterStatusFK matches RouterStatusPK.
		/// </summary>
		private EntitySet<Router> _Routers;

		public RouterStatus()
		{
			// Each Router added to or removed from the set has its RouterStatus reference set or
			// cleared by these callbacks.
			_Routers = new EntitySet<Router>(new Action<Router>(attach_Routers), new Action<Router>(detach_Routers));
		}

		/// <summary>
		/// The database assigns this identity, and AutoSync.OnInsert brings it back into the object
		/// after insert. Before that it is 0.
		/// </summary>
		[Column(Storage = "_RouterStatusPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int RouterStatusPK
		{
			get { return _RouterStatusPK; }
			// A write of the current value does nothing, so no events fire and no update is
			// recorded.
			set { if (_RouterStatusPK != value) { SendPropertyChanging(); _RouterStatusPK = value; SendPropertyChanged("RouterStatusPK"); } }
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
		/// Rowversion serving as the concurrency check. AutoSync.Always reloads it after inserts
		/// and updates.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "RouterStatus_Router", Storage = "_Routers", ThisKey = "RouterStatusPK", OtherKey = "RouterStatusFK")]
		public EntitySet<Router> Routers
		{
			get { return _Routers; }
			// Assign replaces the contents, and the attach and detach callbacks fire for rows
			// entering or leaving.
			set { _Routers.Assign(value); }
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

		/// <summary>
		/// PropertyChanging is raised on this status before the Router is pointed at it.
		/// </summary>
		private void attach_Routers(Router entity)
		{
			SendPropertyChanging();
			entity.RouterStatus = this;
		}

		/// <summary>
		/// Clears the Router's RouterStatus when it is removed from the set.
		/// </summary>
		private void detach_Routers(Router entity)
		{
			SendPropertyChanging();
			entity.RouterStatus = null;
		}

		/// <summary>
		/// Base Id reads and writes RouterStatusPK through its notifying setter.
		/// </summary>
		public override int Id
		{
			get { return RouterStatusPK; }
			set { RouterStatusPK = value; }
		}
	}
}
