/*
 * Maps one row of dbo.CachedTable to an object that LINQ to SQL can query, track and save. The row
 * holds a code, a table name, a last-update time and a nullable refreshable flag. The record has
 * no associations. Each setter skips equal values; otherwise it raises PropertyChanging before the
 * write and PropertyChanged after it, and the change tracker relies on this to detect edits.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;
using System.Data.Common;

namespace Lorrania.BusinessObjects
{
	[Table(Name="dbo.CachedTable")]
	public class CachedTable : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private int _CachedTablePK;

		private string _Code;

		private string _CachedTableName;

		private System.Nullable<System.DateTime> _LastUpdate;

		private System.Nullable<bool> _Refreshable;

		private System.Data.Linq.Binary _LastAccess;

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// There are no collections or references to set up, so every field keeps its default
		/// value.
		/// </summary>
		public CachedTable()
		{
		}

		/// <summary>
		/// Reads and writes go through CachedTablePK, so setting Id raises that property's events.
		/// </summary>
		public override int Id
		{
			get
			{
				return CachedTablePK;
			}
			set
			{
				CachedTablePK = value;
			}
		}

		/// <summary>
		/// Not an identity column: the key must be assigned before insert, and a new record left at
		/// 0 is inserted with key 0.
		/// </summary>
		[Column(Storage="_CachedTablePK", DbType="Int NOT NULL", IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
		public int CachedTablePK
		{
			get
			{
				return this._CachedTablePK;
			}
			set
			{
				if ((this._CachedTablePK != value))
				{
					this.SendPropertyChanging();
					this._CachedTablePK = value;
					this.SendPropertyChanged("CachedTablePK");
				}
			}
		}

		[Column(Storage="_Code", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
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

		[Column(Storage="_CachedTableName", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string CachedTableName
		{
			get
			{
				return this._CachedTableName;
			}
			set
			{
				if ((this._CachedTableName != value))
				{
					this.SendPropertyChanging();
					this._CachedTableName = value;
					this.SendPropertyChanged("CachedTableName");
				}
			}
		}

		/// <summary>
		/// Nullable, so a row may have no update time; assigning null over null counts as equal and
		/// raises nothing.
		/// </summary>
		[Column(Storage="_LastUpdate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> LastUpdate
		{
			get
			{
				return this._LastUpdate;
			}
			set
			{
				if ((this._LastUpdate != value))
				{
					this.SendPropertyChanging();
					this._LastUpdate = value;
					this.SendPropertyChanged("LastUpdate");
				}
			}
		}

		/// <summary>
		/// Has three states (true, false or null), and callers testing it must handle null
		/// themselves.
		/// </summary>
		[Column(Storage="_Refreshable", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Refreshable
		{
			get
			{
				return this._Refreshable;
			}
			set
			{
				if ((this._Refreshable != value))
				{
					this.SendPropertyChanging();
					this._Refreshable = value;
					this.SendPropertyChanged("Refreshable");
				}
			}
		}

		/// <summary>
		/// Maintained by the database and compared on submit; it is the only concurrency check,
		/// since all other columns use UpdateCheck.Never.
		/// </summary>
		[Column(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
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

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Uses the shared empty-name arguments and is raised before the write, so original values
		/// can be captured.
		/// </summary>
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
	}
}
