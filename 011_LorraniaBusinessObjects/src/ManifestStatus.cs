/*
 * Maps rows of dbo.ManifestStatus for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.ManifestStatus")]
	public partial class ManifestStatus : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Every changing notification shares this one args instance, which carries an empty
		/// property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _ManifestStatusPK;
		private string _Code;
		private string _Description;
		private Binary _LastAccess;
		/// <summary>
		/// Manifests whose ManifestStatusFK equals this key; the constructor creates this set once,
		/// and it is refilled only through Assign.
		/// </summary>
		private EntitySet<Manifest> _Manifests;

		public ManifestStatus()
		{
			// These callbacks keep each manifest's ManifestStatus property in step with membership
			// in this set.
			_Manifests = new EntitySet<Manifest>(new Action<Manifest>(attach_Manifests), new Action<Manifest>(detach_Manifests));
		}

		/// <summary>
		/// The database generates the key, and AutoSync.OnInsert copies it back after insert; until
		/// then a new status has the default 0.
		/// </summary>
		[Column(Storage = "_ManifestStatusPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int ManifestStatusPK
		{
			get { return _ManifestStatusPK; }
			set { if (_ManifestStatusPK != value) { SendPropertyChanging(); _ManifestStatusPK = value; SendPropertyChanged("ManifestStatusPK"); } }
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
		/// Acts as the only concurrency check, because all other columns use UpdateCheck.Never; it
		/// is reloaded after inserts and updates.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "ManifestStatus_Manifest", Storage = "_Manifests", ThisKey = "ManifestStatusPK", OtherKey = "ManifestStatusFK")]
		public EntitySet<Manifest> Manifests
		{
			get { return _Manifests; }
			// Copies the given manifests into the existing set, and the attach and detach
			// callbacks run for each one that goes out or comes in.
			set { _Manifests.Assign(value); }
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

		private void attach_Manifests(Manifest entity)
		{
			SendPropertyChanging();
			// The manifest's own setter takes over the rest of the link once it is pointed at this
			// status.
			entity.ManifestStatus = this;
		}

		private void detach_Manifests(Manifest entity)
		{
			SendPropertyChanging();
			// A manifest removed from the set is left with no status.
			entity.ManifestStatus = null;
		}

		public override int Id
		{
			get { return ManifestStatusPK; }
			// Gives base class code access to ManifestStatusPK through its notifying setter.
			set { ManifestStatusPK = value; }
		}
	}
}
