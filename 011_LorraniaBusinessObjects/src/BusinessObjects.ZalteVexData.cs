/*
 * Maps a row of the ZalteVexData table: a database version number, a minimum client version,
 * script and last-update timestamps, three string columns named KT, KQ and KM, a kiosk
 * announcement and a row version. It has plain columns only and no links to other entities, so
 * each setter just compares, raises PropertyChanging, stores the value and raises PropertyChanged
 * with the property's name. The key is assigned by the database on insert, and it and the row
 * version are read back after writes.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.ComponentModel;

namespace Lorrania.BusinessObjects
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ZalteVexData")]
	public  class ZalteVexData : BusinessEntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// One shared args instance is reused for every PropertyChanging event, whichever property
		/// is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		
		private int _ZalteVexDataPK;
		
		private System.Nullable<int> _DBVersion;
		
		private System.Nullable<decimal> _MinClientVersion;
		
		private System.Nullable<System.DateTime> _DBScriptDate;
		
		private System.Nullable<System.DateTime> _DBLastUpdate;
		
		private string _KT;
		
		private string _KQ;
		
		private string _KM;
		
		private string _KioskAnnouncement;
		
		private System.Data.Linq.Binary _LastAccess;

		/// <summary>
		/// The programs by the project code the database version check takes (Trak is 1).
		/// </summary>
		public enum Application { Trak = 1 }

		/// <summary>
		/// No associations to set up, so every field keeps its default: the key is 0 and all
		/// nullable columns are null.
		/// </summary>
		public ZalteVexData()
		{
		}
		
		/// <summary>
		/// IDENTITY column: the database assigns the key on insert and AutoSync.OnInsert copies it
		/// back, so a new object reads 0 here until it is saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZalteVexDataPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int ZalteVexDataPK
		{
			get
			{
				return this._ZalteVexDataPK;
			}

			set
			{
				// Only a real change raises events, so writing back the same key is ignored by
				// change tracking.
				if ((this._ZalteVexDataPK != value))
				{
					this.SendPropertyChanging();
					this._ZalteVexDataPK = value;
					this.SendPropertyChanged("ZalteVexDataPK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DBVersion", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> DBVersion
		{
			get
			{
				return this._DBVersion;
			}

			set
			{
				if ((this._DBVersion != value))
				{
					this.SendPropertyChanging();
					this._DBVersion = value;
					this.SendPropertyChanged("DBVersion");
				}
			}
		}
		
		/// <summary>
		/// Decimal(18,3) keeps three digits after the point, so 2.5 comes back from the database as
		/// 2.500; decimal equality treats the two as the same value, so the setter raises nothing
		/// for that write.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MinClientVersion", DbType="Decimal(18,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> MinClientVersion
		{
			get
			{
				return this._MinClientVersion;
			}

			set
			{
				if ((this._MinClientVersion != value))
				{
					this.SendPropertyChanging();
					this._MinClientVersion = value;
					this.SendPropertyChanged("MinClientVersion");
				}
			}
		}
		
		/// <summary>
		/// Both timestamps are nullable DateTime columns; the setter's lifted comparison treats a
		/// move from null to a date, or back, as a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DBScriptDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DBScriptDate
		{
			get
			{
				return this._DBScriptDate;
			}

			set
			{
				if ((this._DBScriptDate != value))
				{
					this.SendPropertyChanging();
					this._DBScriptDate = value;
					this.SendPropertyChanged("DBScriptDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DBLastUpdate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DBLastUpdate
		{
			get
			{
				return this._DBLastUpdate;
			}

			set
			{
				if ((this._DBLastUpdate != value))
				{
					this.SendPropertyChanging();
					this._DBLastUpdate = value;
					this.SendPropertyChanged("DBLastUpdate");
				}
			}
		}
		
		/// <summary>
		/// KT, KQ and KM are each a nullable NVarChar(2000) column with the same
		/// compare-then-notify setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KT", DbType="NVarChar(2000)", UpdateCheck=UpdateCheck.Never)]
		public string KT
		{
			get
			{
				return this._KT;
			}

			set
			{
				if ((this._KT != value))
				{
					this.SendPropertyChanging();
					this._KT = value;
					this.SendPropertyChanged("KT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KQ", DbType="NVarChar(2000)", UpdateCheck=UpdateCheck.Never)]
		public string KQ
		{
			get
			{
				return this._KQ;
			}

			set
			{
				if ((this._KQ != value))
				{
					this.SendPropertyChanging();
					this._KQ = value;
					this.SendPropertyChanged("KQ");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KM", DbType="NVarChar(2000)", UpdateCheck=UpdateCheck.Never)]
		public string KM
		{
			get
			{
				return this._KM;
			}

			set
			{
				if ((this._KM != value))
				{
					this.SendPropertyChanging();
					this._KM = value;
					this.SendPropertyChanged("KM");
				}
			}
		}
		
		/// <summary>
		/// Mapped to the Text type, so unlike the NVarChar columns no length is given in the
		/// mapping.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KioskAnnouncement", DbType="Text", UpdateCheck=UpdateCheck.Never)]
		public string KioskAnnouncement
		{
			get
			{
				return this._KioskAnnouncement;
			}

			set
			{
				if ((this._KioskAnnouncement != value))
				{
					this.SendPropertyChanging();
					this._KioskAnnouncement = value;
					this.SendPropertyChanged("KioskAnnouncement");
				}
			}
		}
		
		/// <summary>
		/// The database writes this rowversion on every insert and update, and AutoSync.Always
		/// reads it back each time; as the version member it is the value compared on update.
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
		
		public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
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
		/// Maps the base class's Id onto the identity key; writing Id goes through the key setter
		/// and raises its notifications.
		/// </summary>
		public override int Id {
			get {
				return this.ZalteVexDataPK;
			}
			set {
				this.ZalteVexDataPK = value;
			}
		}
	}
}
