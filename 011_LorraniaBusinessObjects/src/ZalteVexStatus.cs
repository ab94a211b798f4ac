/*
 * Maps rows of dbo.ZalteVexStatus for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.ZalteVexStatus")]
	public partial class ZalteVexStatus : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared args with an empty property name; each PropertyChanging raise reuses them, since
		/// the tracker only needs to know the entity is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _ZalteVexStatusPK;
		private string _CU;
		private Binary _LastAccess;

		public ZalteVexStatus()
		{
		}

		/// <summary>
		/// Identity key: 0 until the row is inserted, then read back from the database.
		/// </summary>
		[Column(Storage = "_ZalteVexStatusPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int ZalteVexStatusPK
		{
			get { return _ZalteVexStatusPK; }
			// Nothing is raised when the value is unchanged, so no-op assignments do not mark the
			// entity modified.
			set { if (_ZalteVexStatusPK != value) { SendPropertyChanging(); _ZalteVexStatusPK = value; SendPropertyChanged("ZalteVexStatusPK"); } }
		}

		/// <summary>
		/// Holds up to 100 characters; the limit is not checked here, so an overlong value only
		/// fails when the database receives it.
		/// </summary>
		[Column(Storage = "_CU", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string CU
		{
			get { return _CU; }
			set { if (_CU != value) { SendPropertyChanging(); _CU = value; SendPropertyChanged("CU"); } }
		}

		/// <summary>
		/// The only concurrency token, since the other columns use UpdateCheck.Never; a mismatch on
		/// update is a change conflict, and the value is refreshed after each insert and update.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Called before each field write so listeners still see the old values.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if (PropertyChanging != null)
			{
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Each call creates new args that carry the actual property name.
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		public override int Id
		{
			// Id forwards to ZalteVexStatusPK through its setter, so setting it raises the same
			// events as setting the key directly.
			get { return ZalteVexStatusPK; }
			set { ZalteVexStatusPK = value; }
		}
	}
}
