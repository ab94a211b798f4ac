/*
 * Maps rows of dbo.SalesOrderCorrespondanceType for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.SalesOrderCorrespondanceType")]
	public partial class SalesOrderCorrespondanceType : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One empty-named argument shared by all PropertyChanging events, so no allocation happens
		/// per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _SalesOrderCorrespondanceTypePK;
		private string _Description;
		private Binary _LastAccess;
		/// <summary>
		/// Holds the SalesOrderCorrespondance rows whose SalesOrderCorrespondanceTypeFK equals this
		/// type's key.
		/// </summary>
		private EntitySet<SalesOrderCorrespondance> _SalesOrderCorrespondances;

		public SalesOrderCorrespondanceType()
		{
			// The attach and detach callbacks set or clear each correspondence's
			// SalesOrderCorrespondanceType as it joins or leaves this set.
			_SalesOrderCorrespondances = new EntitySet<SalesOrderCorrespondance>(new Action<SalesOrderCorrespondance>(attach_SalesOrderCorrespondances), new Action<SalesOrderCorrespondance>(detach_SalesOrderCorrespondances));
		}

		/// <summary>
		/// Identity generated by the database and copied back by AutoSync.OnInsert. It stays 0 on
		/// an unsaved object.
		/// </summary>
		[Column(Storage = "_SalesOrderCorrespondanceTypePK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int SalesOrderCorrespondanceTypePK
		{
			get { return _SalesOrderCorrespondanceTypePK; }
			// Equal values are skipped, so a redundant write raises no events and is not tracked
			// as a change.
			set { if (_SalesOrderCorrespondanceTypePK != value) { SendPropertyChanging(); _SalesOrderCorrespondanceTypePK = value; SendPropertyChanged("SalesOrderCorrespondanceTypePK"); } }
		}

		/// <summary>
		/// Description is the only data column besides the key and version, and it holds up to 100
		/// characters.
		/// </summary>
		[Column(Storage = "_Description", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Description
		{
			get { return _Description; }
			set { if (_Description != value) { SendPropertyChanging(); _Description = value; SendPropertyChanged("Description"); } }
		}

		/// <summary>
		/// Rowversion compared for optimistic concurrency. AutoSync.Always refreshes it after every
		/// insert and update.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "SalesOrderCorrespondanceType_SalesOrderCorrespondance", Storage = "_SalesOrderCorrespondances", ThisKey = "SalesOrderCorrespondanceTypePK", OtherKey = "SalesOrderCorrespondanceTypeFK")]
		public EntitySet<SalesOrderCorrespondance> SalesOrderCorrespondances
		{
			get { return _SalesOrderCorrespondances; }
			// Assign replaces the set's members, and each row moved in or out runs through the
			// matching callback.
			set { _SalesOrderCorrespondances.Assign(value); }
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
		/// Raises PropertyChanging on this type, then makes the added correspondence refer to it.
		/// </summary>
		private void attach_SalesOrderCorrespondances(SalesOrderCorrespondance entity)
		{
			SendPropertyChanging();
			entity.SalesOrderCorrespondanceType = this;
		}

		/// <summary>
		/// Clears the correspondence's reference to this type when it leaves the set.
		/// </summary>
		private void detach_SalesOrderCorrespondances(SalesOrderCorrespondance entity)
		{
			SendPropertyChanging();
			entity.SalesOrderCorrespondanceType = null;
		}

		/// <summary>
		/// The base Id is backed by SalesOrderCorrespondanceTypePK, and writes raise that
		/// property's notifications.
		/// </summary>
		public override int Id
		{
			get { return SalesOrderCorrespondanceTypePK; }
			set { SalesOrderCorrespondanceTypePK = value; }
		}
	}
}
